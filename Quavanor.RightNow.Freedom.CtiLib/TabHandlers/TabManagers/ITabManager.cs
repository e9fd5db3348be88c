/*
 * Declares an assembly-internal contract with two void methods: one receives an IRecordContext,
 * the other takes no input.
 */
using RightNow.AddIns.AddInViews;

namespace Quavanor.RightNow.Freedom.CtiLib.TabHandlers.TabManagers
{
    interface ITabManager
    {
        void Selected(IRecordContext currentWorkspace);
        void EnqueueAll();
    }
}
