/*
 * Runtime-implemented class for the list control. Its methods reach the native object by DispId,
 * and its six events are the same six that the list sink helper forwards.
 */
namespace SuperLegendLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(_DSuperLegendListEvents)), Guid("7420C697-3ACE-45FF-9AE5-4887B3CA89F7"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    public class SuperLegendListClass : _DSuperLegendList, SuperLegendList, _DSuperLegendListEvents_Event
    {
        /// <summary>
        /// Here Connect is DispId 4 and Disconnect is 5, while the legend uses 10 and 11 and the
        /// combo box 3 and 4. DispIds must therefore never be copied from one control to another.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern bool Connect([MarshalAs(UnmanagedType.IDispatch)] object objSuperMapCtrl);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern bool Disconnect();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-550)]
        public virtual extern void Refresh();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-552)]
        public virtual extern void AboutBox();
        /// <summary>
        /// ItemSelected delivers the chosen item as an object, and the mouse events deliver button,
        /// shift, x and y, matching the sink helper's method signatures.
        /// </summary>
        public virtual extern event _DSuperLegendListEvents_ItemSelectedEventHandler ItemSelected;
        public virtual extern event _DSuperLegendListEvents_DblClickEventHandler DblClick;
        public virtual extern event _DSuperLegendListEvents_MouseDownEventHandler MouseDown;
        public virtual extern event _DSuperLegendListEvents_MouseMoveEventHandler MouseMove;
        public virtual extern event _DSuperLegendListEvents_MouseUpEventHandler MouseUp;
        public virtual extern event _DSuperLegendListEvents_ClickEventHandler Click;
    }
}
