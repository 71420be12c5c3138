namespace SuperLegendLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// One event per method of _DSuperLegendListEvents; ComEventInterface names the provider that
    /// turns a subscription into an Advise on the control's connection point.
    /// </summary>
    [ComEventInterface(typeof(_DSuperLegendListEvents), typeof(_DSuperLegendListEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DSuperLegendListEvents_Event
    {
        event _DSuperLegendListEvents_ItemSelectedEventHandler ItemSelected;
        event _DSuperLegendListEvents_DblClickEventHandler DblClick;
        event _DSuperLegendListEvents_MouseDownEventHandler MouseDown;
        event _DSuperLegendListEvents_MouseMoveEventHandler MouseMove;
        event _DSuperLegendListEvents_MouseUpEventHandler MouseUp;
        event _DSuperLegendListEvents_ClickEventHandler Click;
    }
}
