/*
 * Receives events through the _DSuperLegendEvents interface and relays each one to a managed
 * delegate. Every interface method checks its own public delegate field and, if one is assigned,
 * calls it with the same arguments. If none is assigned, the call does nothing. Code in this
 * assembly creates the sink and fills the fields it needs; the class itself only ever sets
 * m_dwCookie to zero.
 */
namespace SuperLegendLib
{
	/// <summary>
	/// FHidden hides the type in the type library, and ClassInterfaceType.None means COM sees only
	/// the implemented event interface, not a class interface of its own.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class _DSuperLegendEvents_SinkHelper : SuperLegendLib._DSuperLegendEvents
	{
		
		/// <summary>
		/// A delegate field may hold a chain of handlers, which run in order when it is invoked;
		/// setting a field back to null makes its event a no-op again.
		/// </summary>
		public SuperLegendLib._DSuperLegendEvents_ReadyStateChangeEventHandler m_ReadyStateChangeDelegate;
		
		public SuperLegendLib._DSuperLegendEvents_MouseDownEventHandler m_MouseDownDelegate;
		
		public SuperLegendLib._DSuperLegendEvents_MouseMoveEventHandler m_MouseMoveDelegate;
		
		public SuperLegendLib._DSuperLegendEvents_MouseUpEventHandler m_MouseUpDelegate;
		
		public SuperLegendLib._DSuperLegendEvents_ClickEventHandler m_ClickDelegate;
		
		public SuperLegendLib._DSuperLegendEvents_DblClickEventHandler m_DblClickDelegate;
		
		public SuperLegendLib._DSuperLegendEvents_KeyDownEventHandler m_KeyDownDelegate;
		
		public SuperLegendLib._DSuperLegendEvents_KeyPressEventHandler m_KeyPressDelegate;
		
		public SuperLegendLib._DSuperLegendEvents_KeyUpEventHandler m_KeyUpDelegate;
		
		public SuperLegendLib._DSuperLegendEvents_ModifiedEventHandler m_ModifiedDelegate;
		
		public SuperLegendLib._DSuperLegendEvents_EditableLayerChangedEventHandler m_EditableLayerChangedDelegate;
		
		public SuperLegendLib._DSuperLegendEvents_BeforeLabelEditEventHandler m_BeforeLabelEditDelegate;
		
		public SuperLegendLib._DSuperLegendEvents_AfterLabelEditEventHandler m_AfterLabelEditDelegate;
		
		public SuperLegendLib._DSuperLegendEvents_CollapsedEventHandler m_CollapsedDelegate;
		
		public SuperLegendLib._DSuperLegendEvents_ExpandedEventHandler m_ExpandedDelegate;
		
		public SuperLegendLib._DSuperLegendEvents_NodeCheckEventHandler m_NodeCheckDelegate;
		
		public SuperLegendLib._DSuperLegendEvents_NodeClickEventHandler m_NodeClickDelegate;
		
		public SuperLegendLib._DSuperLegendEvents_AfterRefreshEventHandler m_AfterRefreshDelegate;
		
		/// <summary>
		/// Set to zero on construction and never read in this class.
		/// </summary>
		public int m_dwCookie;
		
		public void ReadyStateChange()
		{
			if (m_ReadyStateChangeDelegate != null)
			{
				m_ReadyStateChangeDelegate();
			}
		}
		
		public void MouseDown(short Button, short Shift, int X, int Y)
		{
			if (m_MouseDownDelegate != null)
			{
				m_MouseDownDelegate(Button, Shift, X, Y);
			}
		}
		
		public void MouseMove(short Button, short Shift, int X, int Y)
		{
			if (m_MouseMoveDelegate != null)
			{
				m_MouseMoveDelegate(Button, Shift, X, Y);
			}
		}
		
		public void MouseUp(short Button, short Shift, int X, int Y)
		{
			if (m_MouseUpDelegate != null)
			{
				m_MouseUpDelegate(Button, Shift, X, Y);
			}
		}
		
		public void Click()
		{
			if (m_ClickDelegate != null)
			{
				m_ClickDelegate();
			}
		}
		
		public void DblClick()
		{
			if (m_DblClickDelegate != null)
			{
				m_DblClickDelegate();
			}
		}
		
		/// <summary>
		/// KeyCode is passed by reference, so a handler can change it and the caller of KeyDown
		/// sees the new value. With chained handlers, each one sees the value the previous one
		/// left.
		/// </summary>
		public void KeyDown(ref short KeyCode, short Shift)
		{
			if (m_KeyDownDelegate != null)
			{
				m_KeyDownDelegate(ref KeyCode, Shift);
			}
		}
		
		/// <summary>
		/// If KeyAscii arrives as 97 and a handler sets it to 0, the caller reads back 0. With no
		/// handler attached it stays 97.
		/// </summary>
		public void KeyPress(ref short KeyAscii)
		{
			if (m_KeyPressDelegate != null)
			{
				m_KeyPressDelegate(ref KeyAscii);
			}
		}
		
		public void KeyUp(ref short KeyCode, short Shift)
		{
			if (m_KeyUpDelegate != null)
			{
				m_KeyUpDelegate(ref KeyCode, Shift);
			}
		}
		
		public void Modified()
		{
			if (m_ModifiedDelegate != null)
			{
				m_ModifiedDelegate();
			}
		}
		
		public void EditableLayerChanged(int LayerIndex)
		{
			if (m_EditableLayerChangedDelegate != null)
			{
				m_EditableLayerChangedDelegate(LayerIndex);
			}
		}
		
		/// <summary>
		/// When no handler is attached, Cancel keeps the value the caller passed. A handler that
		/// sets it to true reports that back through the reference.
		/// </summary>
		public void BeforeLabelEdit(ref bool Cancel)
		{
			if (m_BeforeLabelEditDelegate != null)
			{
				m_BeforeLabelEditDelegate(ref Cancel);
			}
		}
		
		/// <summary>
		/// NewString is passed by value, so only Cancel can flow back from the handler.
		/// </summary>
		public void AfterLabelEdit(ref bool Cancel, string NewString)
		{
			if (m_AfterLabelEditDelegate != null)
			{
				m_AfterLabelEditDelegate(ref Cancel, NewString);
			}
		}
		
		public void Collapsed(SuperMapLib.soTreeNode Node)
		{
			if (m_CollapsedDelegate != null)
			{
				m_CollapsedDelegate(Node);
			}
		}
		
		public void Expanded(SuperMapLib.soTreeNode Node)
		{
			if (m_ExpandedDelegate != null)
			{
				m_ExpandedDelegate(Node);
			}
		}
		
		public void NodeCheck(SuperMapLib.soTreeNode Node)
		{
			if (m_NodeCheckDelegate != null)
			{
				m_NodeCheckDelegate(Node);
			}
		}
		
		public void NodeClick(SuperMapLib.soTreeNode Node)
		{
			if (m_NodeClickDelegate != null)
			{
				m_NodeClickDelegate(Node);
			}
		}
		
		public void AfterRefresh()
		{
			if (m_AfterRefreshDelegate != null)
			{
				m_AfterRefreshDelegate();
			}
		}
		
		/// <summary>
		/// Internal, so only this assembly can create the sink. It starts with every delegate null,
		/// so no event reaches a handler until a field is assigned.
		/// </summary>
		internal _DSuperLegendEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_ReadyStateChangeDelegate = null;
			m_MouseDownDelegate = null;
			m_MouseMoveDelegate = null;
			m_MouseUpDelegate = null;
			m_ClickDelegate = null;
			m_DblClickDelegate = null;
			m_KeyDownDelegate = null;
			m_KeyPressDelegate = null;
			m_KeyUpDelegate = null;
			m_ModifiedDelegate = null;
			m_EditableLayerChangedDelegate = null;
			m_BeforeLabelEditDelegate = null;
			m_AfterLabelEditDelegate = null;
			m_CollapsedDelegate = null;
			m_ExpandedDelegate = null;
			m_NodeCheckDelegate = null;
			m_NodeClickDelegate = null;
			m_AfterRefreshDelegate = null;
		}
	}
}
