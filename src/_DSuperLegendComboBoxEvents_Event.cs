namespace SuperLegendLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events side of the combo legend; its source interface has no events, so neither has this.
    /// </summary>
    [ComEventInterface(typeof(_DSuperLegendComboBoxEvents), typeof(_DSuperLegendComboBoxEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DSuperLegendComboBoxEvents_Event
    {
    }
}
