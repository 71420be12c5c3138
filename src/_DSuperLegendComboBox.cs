/*
 * Dispatch interface for the combo box: four methods, each reached through IDispatch by the DispId
 * shown. Refresh and AboutBox use the stock -550 and -552, so hosts can call them without knowing
 * this interface.
 */
namespace SuperLegendLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, 
     Guid("F32CFC80-F19F-4935-AE74-71621D355C64"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DSuperLegendComboBox
    {
        /// <summary>
        /// The map object is passed late-bound as IDispatch, so its type is checked only by the
        /// native control.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(3)]
        bool Connect([MarshalAs(UnmanagedType.IDispatch)] object objSupermap);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(4)]
        bool Disconnect();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(-550)]
        void Refresh();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(-552)]
        void AboutBox();
    }
}
