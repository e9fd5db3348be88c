using System.Collections.Generic;
using System.Linq;
using log4net;
using RightNow.AddIns.AddInViews;
using RightNow.AddIns.Common;

namespace Quavanor.RightNow.Freedom.CtiLib.TabHandlers.TabManagers
{
    /// <summary>
    /// Keeps the incident workspaces that the agent visits while they stay open, and returns them
    /// to their queues on request.
    /// </summary>
    class IncidentTabManager : ITabManager
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(IncidentTabManager));

        private readonly Dictionary<long, IRecordContext> incidents = new Dictionary<long, IRecordContext>();

        public void Selected(IRecordContext currentWorkspace)
        {
            var incidentId = currentWorkspace.GetWorkspaceRecord(WorkspaceRecordType.Incident).ID;
            if (incidents.ContainsKey(incidentId))
            {
                return;
            }

            incidents.Add(incidentId, currentWorkspace);
            System.ComponentModel.CancelEventHandler closingHandler = null;
            closingHandler = (sender, e) =>
            {
                currentWorkspace.Closing -= closingHandler;
                incidents.Remove(incidentId);
            };
            currentWorkspace.Closing += closingHandler;
        }

        /// <summary>
        /// Unassigns each kept incident from the agent and saves it, which leaves it in its queue.
        /// </summary>
        public void EnqueueAll()
        {
            foreach (var workspace in incidents.Values.ToList())
            {
                var incident = (IIncident)workspace.GetWorkspaceRecord(WorkspaceRecordType.Incident);
                log.Info("Enqueue incident: " + incident.ID);
                incident.AssignedAccountID = null;
                workspace.ExecuteEditorCommand(EditorCommand.Save);
            }
        }
    }
}
