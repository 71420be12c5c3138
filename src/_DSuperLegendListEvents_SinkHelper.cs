/*
 * Receives the list control's event calls as the object given to Advise and passes each one to the
 * delegate stored for it. Every instance starts with all fields null. The event provider then
 * fills in exactly one delegate and the cookie, so each method either calls that one handler or
 * does nothing.
 */
namespace SuperLegendLib
{
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _DSuperLegendListEvents_SinkHelper : _DSuperLegendListEvents
    {
        public _DSuperLegendListEvents_ItemSelectedEventHandler m_ItemSelectedDelegate;
        public _DSuperLegendListEvents_DblClickEventHandler m_DblClickDelegate;
        public _DSuperLegendListEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _DSuperLegendListEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _DSuperLegendListEvents_MouseUpEventHandler m_MouseUpDelegate;
        public _DSuperLegendListEvents_ClickEventHandler m_ClickDelegate;
        /// <summary>
        /// The cookie returned by Advise, which the provider passes to Unadvise when the handler is
        /// removed. It is 0 only until Advise assigns it.
        /// </summary>
        public int m_dwCookie;

        internal _DSuperLegendListEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ItemSelectedDelegate = null;
            this.m_DblClickDelegate = null;
            this.m_MouseDownDelegate = null;
            this.m_MouseMoveDelegate = null;
            this.m_MouseUpDelegate = null;
            this.m_ClickDelegate = null;
        }

        /// <summary>
        /// Called when the control raises Click. A helper created for another event has this field
        /// null and returns without doing anything.
        /// </summary>
        public void Click()
        {
            if (this.m_ClickDelegate != null)
            {
                this.m_ClickDelegate.Invoke();
            }
        }

        public void DblClick()
        {
            if (this.m_DblClickDelegate != null)
            {
                this.m_DblClickDelegate.Invoke();
            }
        }

        /// <summary>
        /// The item object from the control is passed through unchanged.
        /// </summary>
        public void ItemSelected(object item)
        {
            if (this.m_ItemSelectedDelegate != null)
            {
                this.m_ItemSelectedDelegate.Invoke(item);
            }
        }

        /// <summary>
        /// The arguments reach the handler exactly as received, with button and shift as short and
        /// x and y as int.
        /// </summary>
        public void MouseDown(short button, short shift, int x, int y)
        {
            if (this.m_MouseDownDelegate != null)
            {
                this.m_MouseDownDelegate.Invoke(button, shift, x, y);
            }
        }

        public void MouseMove(short button, short shift, int x, int y)
        {
            if (this.m_MouseMoveDelegate != null)
            {
                this.m_MouseMoveDelegate.Invoke(button, shift, x, y);
            }
        }

        public void MouseUp(short button, short shift, int x, int y)
        {
            if (this.m_MouseUpDelegate != null)
            {
                this.m_MouseUpDelegate.Invoke(button, shift, x, y);
            }
        }
    }
}
