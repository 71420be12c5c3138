// A host of the tree and list legends: with no COM here, the controls' side of the events is the
// stand-in in stubs/LegendControl.
namespace LegendEvents
{
    using System;
    using Stubs;
    using SuperLegendLib;
    using SuperMapLib;

    internal static class Program
    {
        // DispIds by which the controls raise these events.
        private const int NodeClick = 8;
        private const int ItemSelected = 1;

        private static void Main(string[] layerNames)
        {
            LegendControl tree = new LegendControl(typeof(_DSuperLegendEvents));
            LegendControl list = new LegendControl(typeof(_DSuperLegendListEvents));
            _DSuperLegendEvents_Event treeEvents = tree.Events<_DSuperLegendEvents_Event>();
            _DSuperLegendListEvents_Event listEvents = list.Events<_DSuperLegendListEvents_Event>();
            treeEvents.NodeClick += node => Console.WriteLine("NodeClick: " + node);
            listEvents.ItemSelected += names => Console.WriteLine("ItemSelected: " + string.Join(", ", (string[]) names));

            foreach (string name in layerNames)
            {
                tree.Raise(NodeClick, new LayerNode(name));
            }
            list.Raise(ItemSelected, (object) layerNames);

            ((IDisposable) treeEvents).Dispose();
            ((IDisposable) listEvents).Dispose();
        }

        private sealed class LayerNode : soTreeNode
        {
            private readonly string m_Name;

            public LayerNode(string name)
            {
                this.m_Name = name;
            }

            public override string ToString()
            {
                return this.m_Name;
            }
        }
    }
}
