/*
 * Drives the event providers through the LegendControl stub: each test gets a provider from
 * Events, subscribes handlers, raises DispIds with Raise and checks what reached the handlers.
 * Together the tests cover argument passing, by-ref values coming back, routing by DispId, removal
 * of a single handler, and Dispose.
 */
namespace SuperLegendLib.Tests
{
    using System;
    using System.Collections.Generic;
    using Stubs;
    using SuperMapLib;
    using Xunit;

    public class EventProviderTests
    {
        // DispIds by which the controls raise these events.
        private const int BeforeLabelEdit = 3;
        private const int AfterLabelEdit = 4;
        private const int NodeClick = 8;
        private const int ItemSelected = 1;
        /// <summary>
        /// The standard OLE DispIds for click and double-click.
        /// </summary>
        private const int Click = -600;
        private const int DblClick = -601;

        private sealed class Node : soTreeNode
        {
        }

        [Fact]
        public void TreeLegendHandlersGetTheControlsArgumentsAndSendByRefValuesBack()
        {
            LegendControl control = new LegendControl(typeof(_DSuperLegendEvents));
            _DSuperLegendEvents_Event events = control.Events<_DSuperLegendEvents_Event>();
            soTreeNode clicked = null;
            string newString = null;
            events.NodeClick += node => clicked = node;
            events.BeforeLabelEdit += (ref bool cancel) => cancel = true;
            events.AfterLabelEdit += (ref bool cancel, string value) => newString = value;

            Node raised = new Node();
            // Because before is already an object[], Raise uses it as its args array, so the value
            // the handler writes to the by-ref cancel can be read back from before[0].
            object[] before = { false };
            control.Raise(NodeClick, raised);
            control.Raise(BeforeLabelEdit, before);
            // Here a fresh args array is built, so only the string argument reaching the handler
            // is checked.
            control.Raise(AfterLabelEdit, false, "Rivers");

            Assert.Same(raised, clicked);
            Assert.Equal(true, before[0]);
            Assert.Equal("Rivers", newString);
        }

        [Fact]
        public void ListLegendEventsReachOnlyTheirOwnHandlers()
        {
            LegendControl control = new LegendControl(typeof(_DSuperLegendListEvents));
            _DSuperLegendListEvents_Event events = control.Events<_DSuperLegendListEvents_Event>();
            List<string> fired = new List<string>();
            object selected = null;
            events.ItemSelected += item => selected = item;
            events.Click += () => fired.Add("Click");
            events.DblClick += () => fired.Add("DblClick");
            // MouseDown is subscribed but never raised, so fired must end up holding only Click.
            events.MouseDown += (button, shift, x, y) => fired.Add("MouseDown");

            // Declared as object so that Raise gets the array as one argument; a string[] would
            // convert to object[] and be spread over the parameters.
            object names = new[] { "Roads", "Rivers" };
            control.Raise(ItemSelected, names);
            control.Raise(Click);

            Assert.Same(names, selected);
            Assert.Equal(new[] { "Click" }, fired);
        }

        [Fact]
        public void RemovingOneOfTwoHandlersUnadvisesOnlyItsSink()
        {
            LegendControl control = new LegendControl(typeof(_DSuperLegendEvents));
            _DSuperLegendEvents_Event events = control.Events<_DSuperLegendEvents_Event>();
            int first = 0, second = 0;
            _DSuperLegendEvents_ClickEventHandler removed = () => first++;
            events.Click += removed;
            events.Click += () => second++;

            // Each += advises its own sink with its own cookie, so removing one handler leaves the
            // other sink advised, and it fires once.
            events.Click -= removed;
            control.Raise(Click);

            Assert.Equal(0, first);
            Assert.Equal(1, second);
        }

        [Fact]
        public void DisposeUnadvisesEverySinkLeft()
        {
            LegendControl control = new LegendControl(typeof(_DSuperLegendListEvents));
            _DSuperLegendListEvents_Event events = control.Events<_DSuperLegendListEvents_Event>();
            int fired = 0;
            events.Click += () => fired++;
            events.DblClick += () => fired++;

            ((IDisposable) events).Dispose();
            // Dispose is expected to have unadvised both sinks, so neither raise reaches a
            // handler.
            control.Raise(Click);
            control.Raise(DblClick);

            Assert.Equal(0, fired);
        }
    }
}
