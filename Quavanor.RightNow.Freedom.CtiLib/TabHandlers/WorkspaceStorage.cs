using System.Collections.Concurrent;
using RightNow.AddIns.AddInViews;

namespace Quavanor.RightNow.Freedom.CtiLib.TabHandlers
{
    /// <summary>
    /// Holds the workspaces that wait for their DataLoaded event, each under its tab key, until the
    /// event has been handled.
    /// </summary>
    public class WorkspaceStorage
    {
        private static readonly ConcurrentDictionary<string, IRecordContext> workspaces = new ConcurrentDictionary<string, IRecordContext>();

        public static void addWorkspace(IRecordContext workspace, string key)
        {
            workspaces[key] = workspace;
        }

        public static void removeWorkspace(string key)
        {
            IRecordContext workspace;
            workspaces.TryRemove(key, out workspace);
        }
    }
}
