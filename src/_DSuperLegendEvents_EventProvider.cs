/*
 * Turns .NET subscriptions on _DSuperLegendEvents_Event into COM connection-point calls on the
 * tree legend control. The constructor only stores the container; an add that finds no connection
 * point calls Init, which fetches the connection point and creates the sink list. Each add advises
 * a new _DSuperLegendEvents_SinkHelper that holds one delegate and its cookie. Each remove
 * unadvises and drops the first matching sink, and releases the connection point when the last one
 * goes. Dispose, through Finalize, unadvises whatever remains. Every accessor and Finalize lock on
 * the provider instance, so the list and the connection point only change under that one lock.
 */
namespace SuperLegendLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    /// <summary>
    /// Tree legend event provider: each subscription advises its own sink on the control's
    /// _DSuperLegendEvents connection point, as the list legend's provider does.
    /// </summary>
    internal sealed class _DSuperLegendEvents_EventProvider : _DSuperLegendEvents_Event, IDisposable
    {
        /// <summary>
        /// Holds the advised sinks, one per subscription whatever event it is for. It is null until
        /// Init runs, and null again after the last remove or after Finalize, which is why remove
        /// checks it for null first.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected: add tests this field, not the list, to decide whether Init
        /// must run first. Init sets it, and it is always cleared together with the list.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Cast from the constructor argument and kept for the provider's whole lifetime. Init
        /// queries it each time a new connection is needed, so reconnecting after the last remove
        /// goes back to the same control.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Like every event below, ReadyStateChange has no delegate field on the provider. Each
        /// handler lives in its own sink helper, and the helper slot that is filled shows which
        /// event the sink serves.
        /// </summary>
        public event _DSuperLegendEvents_ReadyStateChangeEventHandler ReadyStateChange
        {
            add
            {
                // Taken on the provider itself, as in every accessor and in Finalize, so an add
                // cannot interleave with a remove or with Finalize clearing the fields.
                Monitor.Enter(this);
                try
                {
                    // Connects lazily. Right after construction, after the last handler was
                    // removed, or after Finalize, this field is null and Init fetches a fresh
                    // connection point and an empty list.
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    // A new sink per handler, not one shared sink. Adding the same handler twice
                    // gives two sinks and two cookies, and the handler is called twice per event.
                    _DSuperLegendEvents_SinkHelper helper = new _DSuperLegendEvents_SinkHelper();
                    int pdwCookie = 0;
                    // Advise runs before anything is stored. If it throws, the helper never joins
                    // the list and the finally still releases the lock.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    // Remove and Finalize later pass this cookie to Unadvise, so it is stored on
                    // the helper before the helper joins the list.
                    helper.m_dwCookie = pdwCookie;
                    helper.m_ReadyStateChangeDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    // The list is null before any add, after the last remove and after Finalize.
                    // Removing in that state does nothing, and so does removing a handler that is
                    // not found.
                    if (this.m_aEventSinkHelpers != null)
                    {
                        // Read once. The loop returns right after its only RemoveAt, so the
                        // shortened list is never indexed with the old bound.
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DSuperLegendEvents_SinkHelper helper = (_DSuperLegendEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Matches by Delegate.Equals, that is, the same target and method. The
                            // null check passes over sinks that serve other events, whose
                            // ReadyStateChange slot is empty. Only the first match is removed, so
                            // a handler added twice needs two removes.
                            if ((helper.m_ReadyStateChangeDelegate != null) && helper.m_ReadyStateChangeDelegate.Equals(value))
                            {
                                // Example: three sinks with the match at index 1. RemoveAt(1)
                                // leaves two, Unadvise uses that sink's cookie, and since count
                                // was 3 the connection stays open.
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count is the size before RemoveAt, so 1 means the list has just
                                // become empty. The connection point is then released and both
                                // fields are nulled, and the next add runs Init again.
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Returning here stops after one match, which also keeps i from
                                // running past the shortened list.
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same scheme as ReadyStateChange, with m_MouseDownDelegate as the slot. A MouseDown
        /// handler and a ReadyStateChange handler added one after the other become two list entries
        /// with separate cookies on one shared connection point.
        /// </summary>
        public event _DSuperLegendEvents_MouseDownEventHandler MouseDown
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSuperLegendEvents_SinkHelper helper = new _DSuperLegendEvents_SinkHelper();
                    int pdwCookie = 0;
                    // The control is handed the helper object itself to call back into; the
                    // provider keeps only the cookie, which it needs to undo the Advise.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_MouseDownDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DSuperLegendEvents_SinkHelper helper = (_DSuperLegendEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Only sinks created by MouseDown's add have this slot set, so sinks
                            // of every other event are passed over here.
                            if ((helper.m_MouseDownDelegate != null) && helper.m_MouseDownDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Slot m_MouseMoveDelegate. Each add costs an Advise call to the control and one list
        /// entry. A handler that is removed and added again gets a new cookie, not its old one.
        /// </summary>
        public event _DSuperLegendEvents_MouseMoveEventHandler MouseMove
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSuperLegendEvents_SinkHelper helper = new _DSuperLegendEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_MouseMoveDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DSuperLegendEvents_SinkHelper helper = (_DSuperLegendEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_MouseMoveDelegate != null) && helper.m_MouseMoveDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: one MouseMove sink alone in the list. count is 1, so
                                // after Unadvise the connection point is released and the provider
                                // is back in its just-constructed state.
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Writes and tests m_MouseUpDelegate; apart from that the accessors match the ones above,
        /// including the lazy Init and the release on the last remove.
        /// </summary>
        public event _DSuperLegendEvents_MouseUpEventHandler MouseUp
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSuperLegendEvents_SinkHelper helper = new _DSuperLegendEvents_SinkHelper();
                    int pdwCookie = 0;
                    // If the control rejects the Advise, the exception reaches the subscriber. A
                    // connection point and list that Init has just set up stay in place, so a
                    // later add reuses them.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_MouseUpDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DSuperLegendEvents_SinkHelper helper = (_DSuperLegendEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_MouseUpDelegate != null) && helper.m_MouseUpDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Slot m_ClickDelegate. The order of subscriptions across events only sets list positions,
        /// because remove searches from index 0 upward.
        /// </summary>
        public event _DSuperLegendEvents_ClickEventHandler Click
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSuperLegendEvents_SinkHelper helper = new _DSuperLegendEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_ClickDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DSuperLegendEvents_SinkHelper helper = (_DSuperLegendEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_ClickDelegate != null) && helper.m_ClickDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                // Unadvise comes after RemoveAt. If it throws, the sink is already
                                // out of the list, and the finally still releases the lock.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Slot m_DblClickDelegate. Example: handlers h1 and h2 added in that order. Removing h2
        /// checks index 0 (no match), then index 1, removes it and unadvises its cookie, and h1
        /// stays connected.
        /// </summary>
        public event _DSuperLegendEvents_DblClickEventHandler DblClick
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSuperLegendEvents_SinkHelper helper = new _DSuperLegendEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_DblClickDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DSuperLegendEvents_SinkHelper helper = (_DSuperLegendEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_DblClickDelegate != null) && helper.m_DblClickDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count == 1)
                                {
                                    // The runtime wrapper released here is replaced by a new one
                                    // from Init on the next add. Nothing else in this class holds
                                    // the connection point.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Slot m_KeyDownDelegate. Subscribing and unsubscribing are serialized with every other
        /// event's accessors by the same monitor on this provider.
        /// </summary>
        public event _DSuperLegendEvents_KeyDownEventHandler KeyDown
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSuperLegendEvents_SinkHelper helper = new _DSuperLegendEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // The delegate is stored only after Advise has returned a cookie, while the
                    // lock is still held.
                    helper.m_KeyDownDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DSuperLegendEvents_SinkHelper helper = (_DSuperLegendEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_KeyDownDelegate != null) && helper.m_KeyDownDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Slot m_KeyPressDelegate. Removing a KeyPress handler never touches the sinks of other
        /// events, but if it is the only sink left, the shared connection point goes with it.
        /// </summary>
        public event _DSuperLegendEvents_KeyPressEventHandler KeyPress
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSuperLegendEvents_SinkHelper helper = new _DSuperLegendEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_KeyPressDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DSuperLegendEvents_SinkHelper helper = (_DSuperLegendEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Equality is by delegate value, so removing the same method on the
                            // same target matches even when a different delegate instance was
                            // passed to add.
                            if ((helper.m_KeyPressDelegate != null) && helper.m_KeyPressDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Slot m_KeyUpDelegate. An add with null still advises a sink whose slot stays null; no
        /// remove can match that sink, because of the null check, and only Finalize unadvises it.
        /// </summary>
        public event _DSuperLegendEvents_KeyUpEventHandler KeyUp
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSuperLegendEvents_SinkHelper helper = new _DSuperLegendEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_KeyUpDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DSuperLegendEvents_SinkHelper helper = (_DSuperLegendEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_KeyUpDelegate != null) && helper.m_KeyUpDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // With more than one sink before the removal, the connection point
                                // and list stay, and other events' handlers remain advised on it.
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Slot m_ModifiedDelegate. These accessors differ from ReadyStateChange's only in the
        /// helper field they write and compare.
        /// </summary>
        public event _DSuperLegendEvents_ModifiedEventHandler Modified
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSuperLegendEvents_SinkHelper helper = new _DSuperLegendEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_ModifiedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DSuperLegendEvents_SinkHelper helper = (_DSuperLegendEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_ModifiedDelegate != null) && helper.m_ModifiedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count was read before RemoveAt. With two sinks it is 2 here, so
                                // the remaining sink keeps the connection point alive.
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Slot m_EditableLayerChangedDelegate. A subscription made after the last handler of any
        /// event was removed reconnects through Init, since that removal nulled the connection
        /// point.
        /// </summary>
        public event _DSuperLegendEvents_EditableLayerChangedEventHandler EditableLayerChanged
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSuperLegendEvents_SinkHelper helper = new _DSuperLegendEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_EditableLayerChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DSuperLegendEvents_SinkHelper helper = (_DSuperLegendEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Handlers stored for other events leave this slot null, so only
                            // EditableLayerChanged sinks are compared.
                            if ((helper.m_EditableLayerChangedDelegate != null) && helper.m_EditableLayerChangedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Slot m_BeforeLabelEditDelegate. The helper gets its cookie and delegate before it joins
        /// the list, all under the lock, so remove and Finalize never see a half-built entry.
        /// </summary>
        public event _DSuperLegendEvents_BeforeLabelEditEventHandler BeforeLabelEdit
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSuperLegendEvents_SinkHelper helper = new _DSuperLegendEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_BeforeLabelEditDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DSuperLegendEvents_SinkHelper helper = (_DSuperLegendEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_BeforeLabelEditDelegate != null) && helper.m_BeforeLabelEditDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Slot m_AfterLabelEditDelegate. Each remove scans from the start until the first match,
        /// so its cost grows with the number of sinks across all events.
        /// </summary>
        public event _DSuperLegendEvents_AfterLabelEditEventHandler AfterLabelEdit
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSuperLegendEvents_SinkHelper helper = new _DSuperLegendEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_AfterLabelEditDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DSuperLegendEvents_SinkHelper helper = (_DSuperLegendEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_AfterLabelEditDelegate != null) && helper.m_AfterLabelEditDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Slot m_CollapsedDelegate. As with the other events, the provider does not track how many
        /// handlers belong to Collapsed, only the total sink count.
        /// </summary>
        public event _DSuperLegendEvents_CollapsedEventHandler Collapsed
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSuperLegendEvents_SinkHelper helper = new _DSuperLegendEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_CollapsedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DSuperLegendEvents_SinkHelper helper = (_DSuperLegendEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_CollapsedDelegate != null) && helper.m_CollapsedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // This is the total across all events, so the last Collapsed
                                // handler releases the connection only when no sink of any event
                                // is left.
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Slot m_ExpandedDelegate. Subscriptions to Expanded and Collapsed are separate sinks,
        /// each advised and unadvised on its own.
        /// </summary>
        public event _DSuperLegendEvents_ExpandedEventHandler Expanded
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSuperLegendEvents_SinkHelper helper = new _DSuperLegendEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_ExpandedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DSuperLegendEvents_SinkHelper helper = (_DSuperLegendEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_ExpandedDelegate != null) && helper.m_ExpandedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Slot m_NodeCheckDelegate. The same lazy connect on add and release on the last remove
        /// apply here.
        /// </summary>
        public event _DSuperLegendEvents_NodeCheckEventHandler NodeCheck
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSuperLegendEvents_SinkHelper helper = new _DSuperLegendEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_NodeCheckDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DSuperLegendEvents_SinkHelper helper = (_DSuperLegendEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_NodeCheckDelegate != null) && helper.m_NodeCheckDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: a NodeCheck sink and a NodeClick sink are listed.
                                // Removing the NodeCheck handler sees count 2, so the NodeClick
                                // sink keeps the connection.
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Slot m_NodeClickDelegate. Each NodeClick handler gets its own sink and cookie, like
        /// every other event here.
        /// </summary>
        public event _DSuperLegendEvents_NodeClickEventHandler NodeClick
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSuperLegendEvents_SinkHelper helper = new _DSuperLegendEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_NodeClickDelegate = value;
                    // The entry is appended at the end, so an earlier handler of the same event is
                    // found and removed first.
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DSuperLegendEvents_SinkHelper helper = (_DSuperLegendEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_NodeClickDelegate != null) && helper.m_NodeClickDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Slot m_AfterRefreshDelegate, the last of the eighteen events; its accessors follow the
        /// same pattern as the others.
        /// </summary>
        public event _DSuperLegendEvents_AfterRefreshEventHandler AfterRefresh
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DSuperLegendEvents_SinkHelper helper = new _DSuperLegendEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_AfterRefreshDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DSuperLegendEvents_SinkHelper helper = (_DSuperLegendEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_AfterRefreshDelegate != null) && helper.m_AfterRefreshDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count == 1)
                                {
                                    // Reached only when this was the final sink, whichever event
                                    // it served.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Only casts and stores the container, and makes no COM call until the first add. An
        /// object that does not implement IConnectionPointContainer fails this cast with
        /// InvalidCastException.
        /// </summary>
        public _DSuperLegendEvents_EventProvider(object connectionPointContainer)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) connectionPointContainer;
        }

        public void Dispose()
        {
            // Finalize does the unadvising and the release. A second call finds the connection
            // point null and only re-nulls the fields.
            this.Finalize();
            // Stops the runtime from finalizing this object once Dispose has released the COM
            // resources.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every sink still in the list and releases the connection point, leaving the
        /// provider with no live connection; being finalization, it lets no exception out.
        /// </summary>
        public void Finalize()
        {
            Monitor.Enter(this);
            try
            {
                // With no connection point there is nothing to unadvise, and the list is null in
                // that state as well, so it is not read.
                if (this.m_ConnectionPoint != null)
                {
                    // Example: two sinks remain. Both cookies are unadvised in list order, then
                    // the wrapper is released once.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DSuperLegendEvents_SinkHelper helper = (_DSuperLegendEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // If an Unadvise throws, the catch below swallows it, the remaining sinks
                        // are not unadvised and the release is skipped; the finally still clears
                        // both fields.
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Cleared on the empty and the failing paths as well, so afterwards the provider
                // looks unconnected and a later add starts over through Init.
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Asks the control for the connection point of the tree events interface identified by
        /// riid; the sink list is created at the same time.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ppCP = null;
            // typeof(...).GUID reads the interface's Guid attribute, the IID under which the
            // control's connection point is looked up.
            Guid riid = typeof(_DSuperLegendEvents).GUID;
            // A failing HRESULT surfaces as an exception before either field is assigned, so
            // m_ConnectionPoint stays null and the next add retries Init.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            // Created only once the connection point is in hand, because add relies on both fields
            // being non-null together.
            this.m_aEventSinkHelpers = new ArrayList();
        }
    }
}
