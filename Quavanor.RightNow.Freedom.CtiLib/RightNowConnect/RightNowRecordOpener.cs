/*
 * Opens or focuses a record workspace for a record type and id, and passes the resulting workspace
 * to TabChangeEventHandler.WorkspaceSelected. It first builds a key such as "IId-42" for Incident
 * 42 and compares it with the current workspace. It then either edits an editor that is already
 * open or opens a new one and waits for its data. A new workspace is kept in WorkspaceStorage
 * under that key until its DataLoaded event fires.
 */
using System;
using System.Collections.Generic;
using RightNow.AddIns.AddInViews;
using RightNow.AddIns.Common;
using Quavanor.RightNow.Freedom.CtiLib.TabHandlers;
using log4net;

namespace Quavanor.RightNow.Freedom.CtiLib.RightNowConnect
{
  internal class RightNowRecordOpener
  {
    static private readonly ILog log = LogManager.GetLogger(typeof(RightNowRecordOpener));

    /// <summary>
    /// Only these five record types can be opened. Any other type is logged and ignored, and the
    /// same prefixes are used both to build the new key and to identify the current workspace.
    /// </summary>
    static public readonly Dictionary<WorkspaceRecordType, string> WorkspaceToIdMap = new Dictionary<WorkspaceRecordType, string>()
    {
          { WorkspaceRecordType.Contact      , "CId" },
          { WorkspaceRecordType.Answer       , "AId" },
          { WorkspaceRecordType.Incident     , "IId" },
          { WorkspaceRecordType.Opportunity  , "OpId" },
          { WorkspaceRecordType.Organization , "OrgId" }
        };

    public static void OpenWorkspaceRecord( WorkspaceRecordType workspaceType, long recId)
    {
      log.InfoFormat("OpenWorkspaceRecord. workspaceType:{0}, recId:{1}", workspaceType, recId);

      if ( WorkspaceToIdMap.ContainsKey(workspaceType) )
      {
        var newWorkspaceId = string.Format("{0}-{1}", WorkspaceToIdMap[workspaceType], recId);

        IRecordContext wrkSpace = Five9CtiLibContext.Instance.RightNowGlobalContext.AutomationContext.CurrentWorkspace;
        // A current workspace whose type has no prefix here is skipped, so the method goes on to
        // the open-editor check.
        if ( (wrkSpace != null) && WorkspaceToIdMap.ContainsKey(wrkSpace.WorkspaceType) )
        {
          IWorkspaceRecord wr = wrkSpace.GetWorkspaceRecord(wrkSpace.WorkspaceType);
          // The dynamic access resolves ID at run time. A record type without a readable ID
          // property throws RuntimeBinderException instead of failing at compile time.
          long curRecId = ((dynamic)wr).ID;
          var currWrkSpaceId = string.Format("{0}-{1}", WorkspaceToIdMap[wrkSpace.WorkspaceType], curRecId);
          if (currWrkSpaceId.Equals(newWorkspaceId))
          {
            log.InfoFormat("Select current workspace {0}", newWorkspaceId);
            TabChangeEventHandler.WorkspaceSelected(Five9CtiLibContext.Instance.RightNowGlobalContext.AutomationContext.CurrentWorkspace);
            return;
          }
        }
        


        // For an editor that is already open, the record is still requested through
        // EditWorkspaceRecord, and the returned context is selected at once with no wait for
        // DataLoaded.
        if (Five9CtiLibContext.Instance.RightNowGlobalContext.AutomationContext.IsEditorOpen(newWorkspaceId))
        {
          log.InfoFormat("Workspace found. Edit workspace:{0}-{1}", workspaceType, recId);
          var wrk = Five9CtiLibContext.Instance.RightNowGlobalContext.AutomationContext.EditWorkspaceRecord(workspaceType, recId);
          if (wrk != null)
          {
            TabChangeEventHandler.WorkspaceSelected(wrk);
          }
          else
          {
            log.InfoFormat("Workspace null ??? : {0}", newWorkspaceId);
          }
        }
        else
        {
          log.InfoFormat("Workspace not found. Edit workspace:{0}-{1}", workspaceType, recId);
          var workspace = Five9CtiLibContext.Instance.RightNowGlobalContext.AutomationContext.EditWorkspaceRecord(workspaceType, recId);
          if (workspace != null)
          {
            // The delegate is declared as null first so the lambda can refer to itself and
            // unsubscribe, which makes it run only once for this workspace.
            EventHandler dataLoadedHandler = null;
            dataLoadedHandler = (sender, e) =>
            {
              log.InfoFormat("Workspace: {0} data loaded", newWorkspaceId);
              workspace.DataLoaded -= dataLoadedHandler;
              // Selection waits until the data has loaded; the storage entry for this key is
              // removed at the same moment.
              WorkspaceStorage.removeWorkspace(newWorkspaceId);
              TabChangeEventHandler.WorkspaceSelected(workspace);
           };

            workspace.DataLoaded += dataLoadedHandler;
            WorkspaceStorage.addWorkspace(workspace, newWorkspaceId);
          }
          else
          {
            log.InfoFormat("Workspace null ??? : {0}", newWorkspaceId);
          }
        }
      }
      else
      {
        log.Info("Wrong workspace for search: " + workspaceType + ":" + recId);
      }

    }
  }
}
