/*
 * Reports which RightNow record workspace or marketing editor tab the agent has switched to, by
 * sending a VisitedPage callback through JavascriptInvoker. The tab-changed handler splits the tab
 * identifier on '-'. It then matches the first part against RightNowRecordOpener.WorkspaceToIdMap
 * for workspaces, or parses its last dotted segment into EditorTypes for editors. A workspace
 * whose record is not available yet is parked in tabDataLoading and WorkspaceStorage until its
 * DataLoaded event fires, and further tab events for it are ignored meanwhile. Records with a
 * non-positive ID get Saving, Closing and Saved handlers, so they are reported again once saved.
 * All state is static and shared across every workspace.
 */
using Quavanor.RightNow.Freedom.CtiLib.RightNowConnect;
using static Quavanor.RightNow.Freedom.CtiLib.RightNowConnect.RnTypes;
using Quavanor.RightNow.Freedom.CtiLib.RightNowConnect.RnObject;
using Quavanor.RightNow.Freedom.CtiLib.TabHandlers.TabManagers;
using Quavanor.RightNow.Freedom.CtiLib.WebBrowserInteraction;
using log4net;
using RightNow.AddIns.AddInViews;
using RightNow.AddIns.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Quavanor.RightNow.Freedom.CtiLib.TabHandlers
{
    public class TabChangeEventHandler
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(TabChangeEventHandler));
        /// <summary>
        /// Negative IDs of new, unsaved records that already have handlers attached;
        /// AddEventHandlers checks it so handlers are attached once per ID, and Saving or Closing
        /// removes the entry.
        /// </summary>
        private static Dictionary<long, Boolean> newWorkspaceCollection = new Dictionary<long, Boolean>();
        /// <summary>
        /// Used as a set of tab identifiers still waiting for DataLoaded; the byte value carries no
        /// meaning.
        /// </summary>
        private static readonly ConcurrentDictionary<string, byte> tabDataLoading = new ConcurrentDictionary<string, byte>();
        /// <summary>
        /// Only Incident has a manager, so other workspace types skip the Selected call in
        /// WorkspaceSelected but are still reported to the page.
        /// </summary>
        private static readonly Dictionary<WorkspaceRecordType, ITabManager> tabManagers = new Dictionary<WorkspaceRecordType, ITabManager>
        {
            { WorkspaceRecordType.Incident, new IncidentTabManager() }
        };

        /// <summary>
        /// An editor tab identifier must contain this prefix, besides a type listed in EditorNames,
        /// to be reported as an editor.
        /// </summary>
        private const string EDITOR_NAMESPACE = "RightNow.Applications.EM.Marketing.Forms.";

        public static void AutomationContext_CurrentEditorTabChanged(object sender, EditorTabChangedEventArgs e)
        {
            try
            {
                log.InfoFormat("AutomationContext_CurrentEditorTabChanged from {0} to {1}", e.OldTabIdentifier, e.NewTabIdentifier);
                // Moving into a chat tab from a non-chat tab only refocuses the chat; BeginInvoke
                // queues that call on the UI dispatcher instead of running it inside this event,
                // and nothing is reported.
                if (e.NewTabIdentifier.Contains("ChatId") && !e.OldTabIdentifier.Contains("ChatId"))
                {
                    log.Info("Focus chat: " + e.NewTabIdentifier);
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(
                        new System.Action(() => Five9CtiLibContext.Instance.RightNowGlobalContext.AutomationContext.FindAndFocus(e.NewTabIdentifier)));
                    return;
                }
                // A tab still waiting for its data is skipped here; the DataLoaded handler
                // attached below reports it once loading ends.
                if (tabDataLoading.ContainsKey(e.NewTabIdentifier))
                {
                    log.InfoFormat("Ignore change tab event as {0} is dataloading yet", e.NewTabIdentifier);
                    return;
                }

                // For "Prefix-42" parts is ["Prefix", "42"]: parts[0] is looked up among the map's
                // values and the last part is used as an editor ID.
                var parts = e.NewTabIdentifier.Split('-');
                var workspace = RightNowRecordOpener.WorkspaceToIdMap.FirstOrDefault(el => el.Value == parts[0]);
                bool isWorkspace = workspace.Value != null;

                var editorType = EditorTypes.None;
                // Takes the text after the last '.', or the whole first part when there is none,
                // because LastIndexOf then returns -1; a failed parse leaves editorType at the
                // enum's zero value.
                var typeName = parts[0].Substring(parts[0].LastIndexOf('.') + 1);
                Enum.TryParse(typeName, out editorType);

                if (isWorkspace)
                {
                    var currentWorkspace = Five9CtiLibContext.Instance.RightNowGlobalContext.AutomationContext.CurrentWorkspace;
                    if(currentWorkspace != null)
                    {
                        // dataloading is completed if current workspace is loaded
                        var currentWorkspaceRecord = currentWorkspace.GetWorkspaceRecord(currentWorkspace.WorkspaceType);
                        if (currentWorkspaceRecord != null)
                        {
                            // Rebuilds the identifier of the current workspace in the same
                            // "prefix-ID" form, so only a tab event that names the workspace
                            // actually in focus is reported.
                            string tabId = string.Format("{0}-{1}", RightNowRecordOpener.WorkspaceToIdMap[currentWorkspace.WorkspaceType], ((dynamic)currentWorkspaceRecord).ID);
                            if (tabId.Equals(e.NewTabIdentifier))
                            {
                                log.Info("Select Workspace:  " + e.NewTabIdentifier);
                                WorkspaceSelected(currentWorkspace);
                            }
                            else
                            {
                                log.InfoFormat(" e.NewTabIdentifier:{0} differs from CurrentWorkspace:{1}. Do nothing.", e.NewTabIdentifier, tabId);
                            }
                        }
                        // wait for dataloaded event of current workspace
                        else
                        {
                            // Record not available yet: the tab is marked as loading and a
                            // one-shot DataLoaded handler is attached, which clears the mark,
                            // detaches itself, drops the WorkspaceStorage entry and then reports
                            // the workspace.
                            if(!tabDataLoading.ContainsKey(e.NewTabIdentifier))
                            {
                                log.InfoFormat("tabDataLoading.Add e.NewTabIdentifier: {0}", e.NewTabIdentifier);
                                tabDataLoading.TryAdd(e.NewTabIdentifier, 0);
                                // Declared as null first so the lambda can refer to itself when it
                                // unsubscribes.
                                EventHandler dataLoadedHandler = null;
                                dataLoadedHandler = new EventHandler((_s, _e) =>
                                {
                                    byte b;
                                    tabDataLoading.TryRemove(e.NewTabIdentifier, out b);
                                    log.InfoFormat("Workspace: {0}-{1} data loaded", currentWorkspace.WorkspaceType, ((dynamic)currentWorkspace.GetWorkspaceRecord(currentWorkspace.WorkspaceType)).ID);
                                    currentWorkspace.DataLoaded -= dataLoadedHandler;

                                    WorkspaceStorage.removeWorkspace(e.NewTabIdentifier);
                                    WorkspaceSelected(currentWorkspace);
                                });

                                currentWorkspace.DataLoaded += dataLoadedHandler;
                                WorkspaceStorage.addWorkspace(currentWorkspace, e.NewTabIdentifier);
                            }
                            else
                            {
                                log.InfoFormat("Data Load event already attached to {0}", e.NewTabIdentifier);
                            }
                        }
                    }
                    else
                    {
                        log.Info("What The Fail? We must be non empty workspace : " + e.NewTabIdentifier);
                    }
                }
                else if (EditorNames.ContainsKey(editorType) && e.NewTabIdentifier.Contains(EDITOR_NAMESPACE))
                {
                    log.InfoFormat("tabDataLoading.Remove e.NewTabIdentifier: {0}", e.NewTabIdentifier);
                    byte dummy;
                    tabDataLoading.TryRemove(e.NewTabIdentifier, out dummy);

                    // A trailing "-17" gives 17, which is turned back into a string because
                    // EditorSelected takes the ID as text.
                    var editorId = long.Parse(parts[parts.Length - 1]);
                    log.Info(string.Format("Editor of type:{0} with id:{1} is opened", editorType, editorId));
                    EditorSelected(editorType, editorId.ToString());
                }
            }
            catch (Exception ex)
            {
                // Every exception is logged and swallowed, so no failure propagates out of the
                // tab-changed handler.
                log.Error("Exception: " + ex);
            }
        }

        /// <summary>
        /// Reports a workspace with a positive record ID and hands it to its type's tab manager; a
        /// zero or negative ID marks a record not yet saved, which is passed to AddEventHandlers
        /// instead.
        /// </summary>
        public static void WorkspaceSelected(IRecordContext currentWorkspace)
        {
            try
            {
                var currentWorkspaceRecord = currentWorkspace.GetWorkspaceRecord(currentWorkspace.WorkspaceType);
                var workspaceType = currentWorkspace.WorkspaceType;
                // Read through dynamic, so a record type without an ID property fails at run time
                // and lands in the catch below.
                long workspaceId = ((dynamic)currentWorkspaceRecord).ID;
                if (workspaceId > 0)
                {
                    log.Info("Workspace selected: " + workspaceId);

                    if (tabManagers.ContainsKey(workspaceType))
                    {
                        tabManagers[workspaceType].Selected(currentWorkspace);
                    }

                    var workspaceName = Five9CtiUtilities.GetWorkspaceName(workspaceType, currentWorkspaceRecord);
                    if (!string.IsNullOrEmpty(workspaceName))
                    {
                        // objectId adds the type's enum value times WORKSPACE_BASE_ID to the
                        // record ID, keeping IDs of different types apart while record IDs stay
                        // below that base; nothing is sent when the workspace name is empty.
                        var selectedTab = new RnObjectTab
                        {
                            objectId = (workspaceId + (int)workspaceType * WORKSPACE_BASE_ID).ToString(),
                            objectName = workspaceName,
                            objectType = workspaceType.ToString()
                        };
                        JavascriptInvoker.ExecuteCallback(JavascriptInvoker.CallbackType.VisitedPage, selectedTab);
                    }
                }
                else
                {
                    log.Info("New workspace selected: " + workspaceType);
                    AddEventHandlers(currentWorkspace);
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception: " + ex);
            }
        }

        /// <summary>
        /// Forwards EnqueueAll to each registered tab manager in turn.
        /// </summary>
        public static void EnqueueAll()
        {
            // enqueue all process records to have recordids from contacts, etc.
            log.Info("EnqueueAll");
            foreach (var kvp in tabManagers)
            {
                kvp.Value.EnqueueAll();
            }
        }
        /// <summary>
        /// Only negative IDs not yet tracked get handlers; each -= before += drops an earlier
        /// subscription of the same static method, so at most one of each stays attached.
        /// </summary>
        private static void AddEventHandlers(IRecordContext currentWorkspace)
        {
            var currentWorkspaceRecord = currentWorkspace.GetWorkspaceRecord(currentWorkspace.WorkspaceType);
            long workspaceId = ((dynamic)currentWorkspaceRecord).ID;
            if(workspaceId < 0 && !newWorkspaceCollection.ContainsKey(workspaceId))
            {
                newWorkspaceCollection.Add(workspaceId,true);
                currentWorkspace.Saving -= new System.ComponentModel.CancelEventHandler(currentWorkspace_Saving);
                currentWorkspace.Saving += new System.ComponentModel.CancelEventHandler(currentWorkspace_Saving);
                currentWorkspace.Closing -= new System.ComponentModel.CancelEventHandler(currentWorkspace_Closing);
                currentWorkspace.Closing += new System.ComponentModel.CancelEventHandler(currentWorkspace_Closing);
                currentWorkspace.Saved -= new EventHandler(currentWorkspace_Saved);
                currentWorkspace.Saved += new EventHandler(currentWorkspace_Saved);
            }
            log.Info("AddEventHandlers for workspace id: " + workspaceId);
        }

        #region Handle Workspace Events

        /// <summary>
        /// Acts on the current workspace rather than the sender, unsubscribes itself, and calls
        /// WorkspaceSelected, which now sees the saved, positive ID and reports the record.
        /// </summary>
        private static void currentWorkspace_Saved(object sender, EventArgs e)
        {
            var currentWorkspace = Five9CtiLibContext.Instance.RightNowGlobalContext.AutomationContext.CurrentWorkspace;

            currentWorkspace.Saved -= new EventHandler(currentWorkspace_Saved);
            log.Info("currentWorkspace_Saved, currentWorkspace.WorkspaceTypeName: " + currentWorkspace.WorkspaceTypeName);

            WorkspaceSelected(currentWorkspace);
        }

        /// <summary>
        /// Detaches Saving and Closing from the current workspace but leaves Saved attached, so the
        /// Saved handler still runs after the save finishes.
        /// </summary>
        private static void currentWorkspace_Saving(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var currentWorkspace = Five9CtiLibContext.Instance.RightNowGlobalContext.AutomationContext.CurrentWorkspace;
            currentWorkspace.Saving -= new System.ComponentModel.CancelEventHandler(currentWorkspace_Saving);
            currentWorkspace.Closing -= new System.ComponentModel.CancelEventHandler(currentWorkspace_Closing);
            
            // The ID comes from the sender object; only a negative ID that is still tracked is
            // removed.
            var workspaceId = RnObjectAccessor.GetObjectDatabaseId(sender);
            if(workspaceId < 0 && newWorkspaceCollection.ContainsKey(workspaceId))
            {
                newWorkspaceCollection.Remove(workspaceId);
            }
            log.InfoFormat("currentWorkspace_Saving, currentWorkspace.WorkspaceTypeName: {0}, id:{1}", currentWorkspace.WorkspaceTypeName, workspaceId);
            
        }

        /// <summary>
        /// Removes the tracking entry for the sender's ID whatever its sign; the subscriptions on
        /// the workspace are left as they are.
        /// </summary>
        private static void currentWorkspace_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var workspaceId = RnObjectAccessor.GetObjectDatabaseId(sender);
            if (newWorkspaceCollection.ContainsKey(workspaceId))
            {
                newWorkspaceCollection.Remove(workspaceId);
            }

            log.InfoFormat("currentWorkspace_Closing, id:{0}", workspaceId);
        }

        #endregion

        #region select object event handler



        /// <summary>
        /// Reports an editor tab with objectId equal to the ID plus the type's enum value times
        /// EDITOR_BASE_ID, a name of "Id " plus the ID, and the type's entry in EditorNames; an
        /// empty ID is only logged.
        /// </summary>
        private static void EditorSelected(EditorTypes type, string editorId)
        {
            try
            {
                if (!string.IsNullOrEmpty(editorId))
                {
                    var id = long.Parse(editorId);
                    log.Info("Editor selected: " + id);
                    var selectedTab = new RnObjectTab
                    {
                        objectId = (id + (int)type * EDITOR_BASE_ID).ToString(),
                        objectName = "Id " + id,
                        objectType = EditorNames[type]
                    };
                    // EditorNames[type] must contain the type; the caller checks ContainsKey
                    // before calling, and any other failure is caught and logged below.
                    JavascriptInvoker.ExecuteCallback(JavascriptInvoker.CallbackType.VisitedPage, selectedTab);
                }
                else
                {
                    log.Info("New Editor selected: " + type);
                }

            }
            catch (System.Exception ex)
            {
                log.Error("Exception: " + ex);
            }
        }



        #endregion
    }
}
