// Stand-in for a legend control's side of the events: these machines have no COM and no
// ActiveX host. It serves one connection point for the source interface it is made for, keeps
// the sinks advised on it, calls them when the control raises an event, and gets a control's
// events interface as the COM runtime does. It is no COM object, creates no coclass and passes
// no licence check.
namespace Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    public sealed class LegendControl : IConnectionPointContainer, IConnectionPoint
    {
        /// <summary>
        /// CONNECT_E_NOCONNECTION: no connection point for that IID, or no sink for that cookie.
        /// </summary>
        private const int CONNECT_E_NOCONNECTION = unchecked((int) 0x80040200);

        private readonly Type m_SourceInterface;
        private readonly Dictionary<int, object> m_Sinks = new Dictionary<int, object>();
        private int m_LastCookie;

        public LegendControl(Type sourceInterface)
        {
            this.m_SourceInterface = sourceInterface;
        }

        /// <summary>
        /// As the COM runtime does on a caller's first subscription: creates the provider that the
        /// events interface's ComEventInterface attribute names, with this control as its argument.
        /// </summary>
        public TEvents Events<TEvents>() where TEvents : class
        {
            ComEventInterfaceAttribute join = typeof(TEvents).GetCustomAttribute<ComEventInterfaceAttribute>();
            return (TEvents) Activator.CreateInstance(join.EventProvider, this);
        }

        /// <summary>
        /// The control's part: calls the source interface's method with this DispId on every
        /// advised sink. By-ref values that the sinks set come back in args.
        /// </summary>
        public void Raise(int dispId, params object[] args)
        {
            MethodInfo method = this.m_SourceInterface.GetMethods().Single(m => m.GetCustomAttribute<DispIdAttribute>().Value == dispId);
            foreach (object sink in this.m_Sinks.Values.ToArray())
            {
                method.Invoke(sink, args);
            }
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != this.m_SourceInterface.GUID)
            {
                throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
            }
            ppCP = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++this.m_LastCookie;
            this.m_Sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!this.m_Sinks.Remove(dwCookie))
            {
                throw new COMException("No sink for cookie " + dwCookie, CONNECT_E_NOCONNECTION);
            }
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotSupportedException();
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            throw new NotSupportedException();
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            throw new NotSupportedException();
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotSupportedException();
        }
    }
}
