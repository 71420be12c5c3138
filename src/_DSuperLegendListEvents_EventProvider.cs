/*
 * Turns managed event subscriptions on the list control into COM connection-point advises. The
 * constructor only stores the container, and the first add of any event calls Init, which finds
 * the _DSuperLegendListEvents connection point and starts an empty helper list. Each add creates a
 * new sink helper that holds only that one delegate, advises it and keeps the returned cookie.
 * Each remove finds the first helper with an equal delegate and unadvises its cookie; if that was
 * the last helper, it releases the connection point so that the next add starts over. All six
 * events share the one connection point and helper list, and every add and remove locks on the
 * provider.
 */
namespace SuperLegendLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed partial class _DSuperLegendListEvents_EventProvider : _DSuperLegendListEvents_Event, IDisposable
    {
        /// <summary>
        /// One sink helper per subscribed handler, for all six events together. It is null before
        /// the first add and again after the last remove, and the remove accessors check for that.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until Init runs and again after the last helper is removed; each add tests it to
        /// decide whether Init must run first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Set once in the constructor and kept for the provider's lifetime, so Init can find the
        /// connection point again after it has been released.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Click's add and remove hold the full pattern; the other five events repeat it, each with
        /// its own delegate field on the helper.
        /// </summary>
        public event _DSuperLegendListEvents_ClickEventHandler Click
        {
            add
            {
                // Locking on the provider makes every add and remove of every event take turns,
                // since they all change the same connection point and helper list.
                Monitor.Enter(this);
                try
                {
                    // This is the first subscription, or the first since the last one was removed.
                    // Init fetches the connection point and puts a new, empty helper list in place
                    // of the old one.
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    // A separate helper per handler means two Click handlers give two advises, and
                    // the control calls each sink once per click. Subscribing the same delegate
                    // twice likewise creates two helpers.
                    _DSuperLegendListEvents_SinkHelper helper = new _DSuperLegendListEvents_SinkHelper();
                    int pdwCookie = 0;
                    // If Advise throws, the helper is never added to the list, and the finally
                    // block still releases the lock; the connection point found by Init stays
                    // held.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    // The cookie has to be kept on the helper, because remove passes it to
                    // Unadvise to end this particular advise.
                    helper.m_dwCookie = pdwCookie;
                    // Only the Click field is set, so this helper ignores every other event the
                    // control raises through it.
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
                    // A null list means nothing is subscribed, so remove does nothing. Removing a
                    // handler that was never added also falls through the loop without effect.
                    if (this.m_aEventSinkHelpers != null)
                    {
                        // count is read once before the loop and also shows whether the matched
                        // helper is the last one. The loop returns right after RemoveAt, so it
                        // never reads the shifted indices.
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DSuperLegendListEvents_SinkHelper helper = (_DSuperLegendListEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Delegates are equal when they have the same target and method, so a
                            // new delegate built from the same method and object still matches.
                            // The first equal helper is the one removed, so a handler added twice
                            // needs two removes.
                            if ((helper.m_ClickDelegate != null) && helper.m_ClickDelegate.Equals(value))
                            {
                                // Example: after adding Click h1 and then MouseDown h2, the list
                                // is [A(h1), B(h2)]. Removing h1 finds A at i = 0 with count 2, so
                                // A is unadvised and the connection point is kept.
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Continuing the example, removing h2 then sees count 1, so after
                                // unadvising B it releases the connection point and sets the list
                                // to null; the next add calls Init again.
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
        /// DblClick repeats the Click pattern with m_DblClickDelegate; a helper created here
        /// answers only the control's DblClick calls.
        /// </summary>
        public event _DSuperLegendListEvents_DblClickEventHandler DblClick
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
                    _DSuperLegendListEvents_SinkHelper helper = new _DSuperLegendListEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Only the DblClick field is filled in, so the other forwarding methods on
                    // this helper find null and return.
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
                            _DSuperLegendListEvents_SinkHelper helper = (_DSuperLegendListEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Only helpers created by a DblClick add have this field set; helpers
                            // for the other events are skipped.
                            if ((helper.m_DblClickDelegate != null) && helper.m_DblClickDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count includes helpers for all six events, so the shared
                                // connection point is released only when no handler for any event
                                // remains.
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
        /// Same pattern for ItemSelected. The helper's ItemSelected method passes the control's
        /// item object on to this delegate.
        /// </summary>
        public event _DSuperLegendListEvents_ItemSelectedEventHandler ItemSelected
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
                    _DSuperLegendListEvents_SinkHelper helper = new _DSuperLegendListEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // A helper created here forwards only ItemSelected; the control still calls
                    // its other methods, but they return without doing anything.
                    helper.m_ItemSelectedDelegate = value;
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
                            _DSuperLegendListEvents_SinkHelper helper = (_DSuperLegendListEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Helpers from the other events have a null ItemSelected field, so
                            // they cannot be removed by mistake.
                            if ((helper.m_ItemSelectedDelegate != null) && helper.m_ItemSelectedDelegate.Equals(value))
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
        /// Same pattern for MouseDown; the delegate receives button, shift, x and y exactly as the
        /// sink helper gets them.
        /// </summary>
        public event _DSuperLegendListEvents_MouseDownEventHandler MouseDown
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
                    _DSuperLegendListEvents_SinkHelper helper = new _DSuperLegendListEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Only the MouseDown field is set on this helper.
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
                            _DSuperLegendListEvents_SinkHelper helper = (_DSuperLegendListEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // The first helper whose MouseDown delegate equals value is the one
                            // that gets unadvised.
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
        /// Same pattern for MouseMove. Each MouseMove handler has its own advise, so every move the
        /// control reports goes to each handler separately.
        /// </summary>
        public event _DSuperLegendListEvents_MouseMoveEventHandler MouseMove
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
                    _DSuperLegendListEvents_SinkHelper helper = new _DSuperLegendListEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Only the MouseMove field is set on this helper.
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
                            _DSuperLegendListEvents_SinkHelper helper = (_DSuperLegendListEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Helpers for the other events have this field null and are passed
                            // over.
                            if ((helper.m_MouseMoveDelegate != null) && helper.m_MouseMoveDelegate.Equals(value))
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
        /// Same pattern for MouseUp, with the same button, shift, x and y arguments as MouseDown.
        /// </summary>
        public event _DSuperLegendListEvents_MouseUpEventHandler MouseUp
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
                    _DSuperLegendListEvents_SinkHelper helper = new _DSuperLegendListEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // Only the MouseUp field is set on this helper.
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
                            _DSuperLegendListEvents_SinkHelper helper = (_DSuperLegendListEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // The first equal MouseUp delegate is removed; any later duplicates
                            // stay advised.
                            if ((helper.m_MouseUpDelegate != null) && helper.m_MouseUpDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count == 1)
                                {
                                    // The connection point is released here only when this MouseUp
                                    // helper was the only one left in the list.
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
        /// Stores the container without querying it. The cast throws InvalidCastException for an
        /// object that is not an IConnectionPointContainer, and no connection point is looked up
        /// until the first add.
        /// </summary>
        public _DSuperLegendListEvents_EventProvider(object connectionPointContainer)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) connectionPointContainer;
        }

        /// <summary>
        /// Calls Finalize directly, then tells the garbage collector not to call it again for this
        /// object.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs only while m_ConnectionPoint is null, a state that remove sets at the same time as
        /// it sets the list to null. Replacing the list therefore never drops helpers that are
        /// still advised.
        /// </summary>
        private void Init()
        {
            IConnectionPoint ppCP = null;
            Guid riid = typeof(_DSuperLegendListEvents).GUID;
            // The connection point is looked up by the GUID of _DSuperLegendListEvents. If the
            // container does not offer that interface, the call throws a COMException,
            // m_ConnectionPoint stays null and no helper list is created.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }
    }
}
