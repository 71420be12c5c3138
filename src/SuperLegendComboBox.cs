/*
 * Lets code create the combo-box control with new, which yields SuperLegendComboBoxClass and
 * exposes its methods and events together.
 */
namespace SuperLegendLib
{
    using System.Runtime.InteropServices;

    [ComImport, 
     Guid("8E5B27C5-847C-4BFB-9F10-F02D018D6E2D"), 
     CoClass(typeof(SuperLegendComboBoxClass)), 
     TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public interface SuperLegendComboBox : _DSuperLegendComboBox, _DSuperLegendComboBoxEvents_Event
    {
    }
}
