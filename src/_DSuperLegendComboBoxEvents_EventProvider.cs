/*
 * Keeps the combo box's connection point container. Once Init has run, it also holds the
 * connection point for _DSuperLegendComboBoxEvents and an empty list of sink helpers. The
 * constructor only stores the container, so looking up the connection point waits until Init.
 */
namespace SuperLegendLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class _DSuperLegendComboBoxEvents_EventProvider : _DSuperLegendComboBoxEvents_Event, IDisposable
    {
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        private IConnectionPointContainer m_ConnectionPointContainer;

        public _DSuperLegendComboBoxEvents_EventProvider(object connectionPointContainer)
        {
            // The cast throws InvalidCastException if the object passed in does not implement
            // IConnectionPointContainer.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) connectionPointContainer;
        }

        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }

        private void Init()
        {
            IConnectionPoint ppCP = null;
            Guid riid = typeof(_DSuperLegendComboBoxEvents).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }
    }
}
