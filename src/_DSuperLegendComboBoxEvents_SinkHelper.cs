/*
 * Sink object for combo-box events. It holds only the cookie from Advise, which stays 0 until one
 * is assigned.
 */
namespace SuperLegendLib
{
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _DSuperLegendComboBoxEvents_SinkHelper : _DSuperLegendComboBoxEvents
    {
        public int m_dwCookie;

        internal _DSuperLegendComboBoxEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}
