/*
 * Combines the legend's dispatch methods and its events into one type; new on this interface
 * creates SuperLegendClass.
 */
namespace SuperLegendLib
{
    using System.Runtime.InteropServices;

    [ComImport, 
     Guid("B1016559-233B-4520-9A66-E2A2834B476C"), 
     CoClass(typeof(SuperLegendClass)), 
     TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public interface SuperLegend : _DSuperLegend, _DSuperLegendEvents_Event
    {
    }
}
