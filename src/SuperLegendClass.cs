/*
 * Describes the legend control to .NET as a dispatch interface of methods and a creatable class
 * whose extern members the runtime implements by calling the native control. The class implements
 * the dispatch interface, the combined SuperLegend interface and the event interface, so one
 * instance serves both method calls and event subscription. Connect receives the map control as a
 * late-bound IDispatch object, and ShowThemeWizard works on a soLayer from SuperMapLib with a
 * seThemeType value.
 */
namespace SuperLegendLib
{
    using SuperMapLib;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because this is InterfaceIsIDispatch, each call goes through IDispatch::Invoke with the
    /// member's DispId. The DispId, not the method's name or position, selects the native member,
    /// so changing a DispId sends the call to a different member or to none at all.
    /// </summary>
    [ComImport, 
     Guid("444D9DDA-C663-4C5E-B659-7A2498DC2E21"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DSuperLegend
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(9)]
        bool Clear();
        /// <summary>
        /// -550 is the standard stock DISPID for Refresh, so hosts that invoke the stock refresh
        /// reach this same method.
        /// </summary>
        [DispId(-550), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void Refresh();
        /// <summary>
        /// The map control is typed as object and marshalled as IDispatch, so the compiler accepts
        /// any object here; only the native control can decide at run time whether the object is
        /// usable.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        bool Connect([MarshalAs(UnmanagedType.IDispatch)] object objSuperMapCtrl);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void Disconnect();
        [DispId(12), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Expand();
        /// <summary>
        /// The layer is marshalled as a COM interface pointer rather than as IDispatch. bModify and
        /// nThemeType are handed over unchanged, with the theme type taken from SuperMapLib's
        /// seThemeType enumeration.
        /// </summary>
        [PreserveSig, DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ShowThemeWizard([MarshalAs(UnmanagedType.Interface)] soLayer objLayer, bool bModify, seThemeType nThemeType);
        /// <summary>
        /// DispIds 14 and 15 are not used in this interface.
        /// </summary>
        [PreserveSig, DispId(16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InitAllWmsLayer(bool bInitAll);
        /// <summary>
        /// -552 is the stock DISPID for AboutBox, the standard entry that hosts call to show a
        /// control's about dialog.
        /// </summary>
        [DispId(-552), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void AboutBox();
    }

    /// <summary>
    /// Calling new on this class asks COM to create the object registered under this Guid.
    /// FLicensed marks the class as licensed, so creation can fail where no license is available,
    /// and FControl marks it as a control. ComSourceInterfaces names _DSuperLegendEvents as the
    /// outgoing interface that the events below come through.
    /// </summary>
    [ComImport, 
     Guid("B1016559-233B-4520-9A66-E2A2834B476C"), 
     TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl), 
     ClassInterface(ClassInterfaceType.None), 
     ComSourceInterfaces(typeof(_DSuperLegendEvents))]
    public class SuperLegendClass : _DSuperLegend, SuperLegend, _DSuperLegendEvents_Event
    {
        /// <summary>
        /// Each extern method carries the same DispId as its counterpart in _DSuperLegend, and the
        /// runtime supplies the body that forwards the call to the native object. If a DispId here
        /// and in the interface ever differ, the two ways of calling the control reach different
        /// members.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        public virtual extern bool Clear();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-550)]
        public virtual extern void Refresh();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        public virtual extern bool Connect([MarshalAs(UnmanagedType.IDispatch)] object objSuperMapCtrl);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        public virtual extern void Disconnect();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        public virtual extern void Expand();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        public virtual extern bool ShowThemeWizard([MarshalAs(UnmanagedType.Interface)] soLayer objLayer, bool bModify, seThemeType nThemeType);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(16)]
        public virtual extern void InitAllWmsLayer(bool bInitAll);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-552)]
        public virtual extern void AboutBox();
        /// <summary>
        /// All eighteen events are extern as well, so adding and removing handlers is done by the
        /// runtime against the outgoing _DSuperLegendEvents interface, with no managed code in this
        /// class.
        /// </summary>
        public virtual extern event _DSuperLegendEvents_ReadyStateChangeEventHandler ReadyStateChange;
        public virtual extern event _DSuperLegendEvents_MouseDownEventHandler MouseDown;
        public virtual extern event _DSuperLegendEvents_MouseMoveEventHandler MouseMove;
        public virtual extern event _DSuperLegendEvents_MouseUpEventHandler MouseUp;
        public virtual extern event _DSuperLegendEvents_ClickEventHandler Click;
        public virtual extern event _DSuperLegendEvents_DblClickEventHandler DblClick;
        public virtual extern event _DSuperLegendEvents_KeyDownEventHandler KeyDown;
        public virtual extern event _DSuperLegendEvents_KeyPressEventHandler KeyPress;
        public virtual extern event _DSuperLegendEvents_KeyUpEventHandler KeyUp;
        /// <summary>
        /// From here on the events are specific to the legend: edits, the editable layer, label
        /// edits, expand and collapse, node check and click, and AfterRefresh. The ones above
        /// mirror the standard ReadyStateChange, mouse and key notifications.
        /// </summary>
        public virtual extern event _DSuperLegendEvents_ModifiedEventHandler Modified;
        public virtual extern event _DSuperLegendEvents_EditableLayerChangedEventHandler EditableLayerChanged;
        public virtual extern event _DSuperLegendEvents_BeforeLabelEditEventHandler BeforeLabelEdit;
        public virtual extern event _DSuperLegendEvents_AfterLabelEditEventHandler AfterLabelEdit;
        public virtual extern event _DSuperLegendEvents_CollapsedEventHandler Collapsed;
        public virtual extern event _DSuperLegendEvents_ExpandedEventHandler Expanded;
        public virtual extern event _DSuperLegendEvents_NodeCheckEventHandler NodeCheck;
        public virtual extern event _DSuperLegendEvents_NodeClickEventHandler NodeClick;
        public virtual extern event _DSuperLegendEvents_AfterRefreshEventHandler AfterRefresh;
    }
}
