/*
 * Lists the eighteen events that callers of the tree legend can subscribe to, each typed by its
 * own handler delegate. The interface holds no state. Every add and remove goes to
 * _DSuperLegendEvents_EventProvider, which gives each subscription its own advised sink and drops
 * one sink per removal.
 */
namespace SuperLegendLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// One event per method of _DSuperLegendEvents; ComEventInterface names the provider that
    /// turns a subscription into an Advise on the control's connection point.
    /// </summary>
    [ComEventInterface(typeof(_DSuperLegendEvents), typeof(_DSuperLegendEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DSuperLegendEvents_Event
    {
        event _DSuperLegendEvents_ReadyStateChangeEventHandler ReadyStateChange;
        event _DSuperLegendEvents_MouseDownEventHandler MouseDown;
        event _DSuperLegendEvents_MouseMoveEventHandler MouseMove;
        event _DSuperLegendEvents_MouseUpEventHandler MouseUp;
        event _DSuperLegendEvents_ClickEventHandler Click;
        event _DSuperLegendEvents_DblClickEventHandler DblClick;
        event _DSuperLegendEvents_KeyDownEventHandler KeyDown;
        event _DSuperLegendEvents_KeyPressEventHandler KeyPress;
        event _DSuperLegendEvents_KeyUpEventHandler KeyUp;
        event _DSuperLegendEvents_ModifiedEventHandler Modified;
        event _DSuperLegendEvents_EditableLayerChangedEventHandler EditableLayerChanged;
        event _DSuperLegendEvents_BeforeLabelEditEventHandler BeforeLabelEdit;
        event _DSuperLegendEvents_AfterLabelEditEventHandler AfterLabelEdit;
        event _DSuperLegendEvents_CollapsedEventHandler Collapsed;
        event _DSuperLegendEvents_ExpandedEventHandler Expanded;
        event _DSuperLegendEvents_NodeCheckEventHandler NodeCheck;
        /// <summary>
        /// The example host's treeEvents.NodeClick subscription goes through this event; the
        /// handler receives whatever node object the control raises with it.
        /// </summary>
        event _DSuperLegendEvents_NodeClickEventHandler NodeClick;
        event _DSuperLegendEvents_AfterRefreshEventHandler AfterRefresh;
    }
}
