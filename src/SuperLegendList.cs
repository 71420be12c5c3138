/*
 * Creatable interface for the list control; new on it yields SuperLegendListClass, with methods
 * and events together.
 */
namespace SuperLegendLib
{
    using System.Runtime.InteropServices;

    [ComImport, 
     Guid("7420C697-3ACE-45FF-9AE5-4887B3CA89F7"), 
     CoClass(typeof(SuperLegendListClass)), 
     TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public interface SuperLegendList : _DSuperLegendList, _DSuperLegendListEvents_Event
    {
    }
}
