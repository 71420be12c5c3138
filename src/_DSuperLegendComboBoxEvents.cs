namespace SuperLegendLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The combo legend's dispatch source interface; it declares no events. Its Guid is the IID
    /// that _DSuperLegendComboBoxEvents_EventProvider asks the control for.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("76F72AFC-4330-4BA1-BC81-03B7176639C1"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DSuperLegendComboBoxEvents
    {
    }
}
