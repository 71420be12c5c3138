/*
 * Runtime-implemented class for the combo-box control. Each extern method is sent by its DispId to
 * the native object created from this Guid.
 */
namespace SuperLegendLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Unlike the legend class, TypeLibType here has no FLicensed flag. _DSuperLegendComboBoxEvents
    /// is named as the event source, but no event members are declared in this class.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(_DSuperLegendComboBoxEvents)), Guid("8E5B27C5-847C-4BFB-9F10-F02D018D6E2D"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    public class SuperLegendComboBoxClass : _DSuperLegendComboBox, SuperLegendComboBox, _DSuperLegendComboBoxEvents_Event
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern bool Connect([MarshalAs(UnmanagedType.IDispatch)] object objSupermap);
        /// <summary>
        /// Returns bool, unlike the legend's Disconnect, which returns void, so callers here
        /// receive the control's result.
        /// </summary>
        [PreserveSig, DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Disconnect();
        [PreserveSig, DispId(-550), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Refresh();
        [DispId(-552), PreserveSig, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AboutBox();
    }
}
