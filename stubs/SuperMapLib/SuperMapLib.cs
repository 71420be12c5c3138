// Stand-in for the map control's interop assembly, a host program that no registry serves.
// It holds only the three types that the legend signatures name; nothing in the library calls a
// member of them, so none is declared.
namespace SuperMapLib
{
    /// <summary>
    /// A node of the legend tree, passed to the tree legend's node events.
    /// </summary>
    public interface soTreeNode
    {
    }

    /// <summary>
    /// A map layer, passed to ShowThemeWizard.
    /// </summary>
    public interface soLayer
    {
    }

    /// <summary>
    /// The kind of theme ShowThemeWizard builds.
    /// </summary>
    public enum seThemeType
    {
    }
}
