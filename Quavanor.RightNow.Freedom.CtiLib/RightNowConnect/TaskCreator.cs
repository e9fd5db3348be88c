/*
 * Builds a finished Task record from the values set on a TaskCreator and creates it through the
 * Connect service, then optionally adds a private note to a linked incident. The caller sets Name,
 * Comment, WhoId, WhatId and CustomFields, then calls Push. Each id is decoded into a record type
 * and a plain id that decide which link on the task is filled. After creation, OnTaskCreated
 * reuses the same task object to update the incident.
 */
using System;
using System.Collections.Generic;
using log4net;
using RightNow.AddIns.AddInViews;
using RightNow.AddIns.Common;
using Quavanor.RightNow.Freedom.CtiLib.RightNowConnect.CustomFields;
using Quavanor.RightNow.Freedom.CtiLib.RightNowConnect.RnObject;

namespace Quavanor.RightNow.Freedom.CtiLib.RightNowConnect
{
    internal class TaskCreator
    {
        /// <summary>
        /// Values longer than 1333 characters are cut, so a 1500-character comment keeps its first
        /// 1333; the setter reads value.Length, so null must not be assigned.
        /// </summary>
        public string Comment
        {
            private get { return this._comment; }
            set
            {
                if (value.Length > COMMENT_MAX_LENGTH)
                { this._comment = value.Substring(0, COMMENT_MAX_LENGTH); }
                else
                { this._comment = value; }
            }
        }

        /// <summary>
        /// Same rule as Comment with a 240-character limit.
        /// </summary>
        public string Name
        {
            private get { return this._name; }
            set
            {
                if (value.Length > NAME_MAX_LENGTH)
                { this._name = value.Substring(0, NAME_MAX_LENGTH); }
                else
                { this._name = value; }
            }
        }
        /// <summary>
        /// Numeric strings encoding a record type and id; null or empty skips the link. The getters
        /// are private, so only Push reads these.
        /// </summary>
        public string WhoId { private get; set; }
        public string WhatId { private get; set; }

        public Dictionary<string, string> CustomFields { private get; set; }

        private static readonly ILog log = LogManager.GetLogger(typeof(TaskCreator));
        private const int NAME_MAX_LENGTH = 240;
        private const int COMMENT_MAX_LENGTH = 1333;
        private string _comment;
        private string _name;


        public TaskCreator()
        {
            
        }

        /// <summary>
        /// Links WhoId first and WhatId second, so when both fill the same slot WhatId's link
        /// remains. The task is marked done now at 100 percent, assigned to the current account,
        /// with a fixed status id. Returns whether Create got back a positive id; OnTaskCreated
        /// runs whatever that result is.
        /// </summary>
        public bool Push()
        {
            var newTask = new Task()
            {
                Comment = Comment,
                Name = Name,
            };
            if (!String.IsNullOrEmpty(WhoId))
            {
                AssignRnObject(WhoId, newTask);
            }
            if (!String.IsNullOrEmpty(WhatId))
            {
                AssignRnObject(WhatId, newTask);
            }
            SetCustomField.SetCustomFieldValues(newTask, CustomFields);

            // Local time is adjusted to the server's time before being stored as the completion
            // time.
            newTask.CompletedTime = Five9CtiUtilities.AdjustTimeToRnServer(DateTime.Now);
            newTask.CompletedTimeSpecified = true;
            newTask.PercentComplete = 100;
            newTask.PercentCompleteSpecified = true;

            newTask.AssignedToAccount = RnTypes.CreateNamedID(Five9CtiLibContext.Instance.RightNowGlobalContext.AccountId);
            newTask.StatusWithType = new StatusWithType { Status = new NamedID{ ID = new ID{ idSpecified = true, id=18 }}};

            var ret = RnObjectAccessor.Create(newTask);
            OnTaskCreated(newTask);
            return ret;
        }

        /// <summary>
        /// long.Parse throws on a non-numeric string and nothing here catches it, so Push stops
        /// before any request. The type found for the id picks the modulus: workspace ids keep the
        /// remainder by WORKSPACE_BASE_ID, editor ids by EDITOR_BASE_ID, and an id of any other
        /// type sets no link.
        /// </summary>
        private void AssignRnObject(string IdStr, Task newTask)
        {
            var id = long.Parse(IdStr);
            var objType = RnTypes.GetObjectType(id);
            log.Info("Rn tab type selected: " + objType);

            if (objType is WorkspaceRecordType)
            {
                // Advice from RN. Dropping RN namespace.
                var namedId = RnTypes.CreateNamedID(id % RnTypes.WORKSPACE_BASE_ID);
                AssignWorkspaceType((WorkspaceRecordType)objType, namedId, newTask);
            }
            else if (objType is RnTypes.EditorTypes)
            {
                // Dropping RN namespace and workspace type (we're using only 12 lowest digits).
                var namedId = RnTypes.CreateNamedID(id % RnTypes.EDITOR_BASE_ID);
                AssignEditorType((RnTypes.EditorTypes)objType, namedId, newTask);
            }
        }

        /// <summary>
        /// Incident and Answer each replace ServiceSettings with a new object, so only the last one
        /// assigned survives; Opportunity replaces SalesSettings, while Contact and Organization
        /// are set directly on the task.
        /// </summary>
        private void AssignWorkspaceType(WorkspaceRecordType workspace, NamedID namedID, Task newTask)
        {
            switch (workspace)
            {
                case WorkspaceRecordType.Incident:
                    var incidentSettings = new TaskServiceSettings { Incident = namedID };
                    newTask.ServiceSettings = incidentSettings;
                    break;

                case WorkspaceRecordType.Answer:
                    var answerSettings = new TaskServiceSettings { Answer = namedID };
                    newTask.ServiceSettings = answerSettings;
                    break;

                case WorkspaceRecordType.Contact:
                    newTask.Contact = namedID;
                    break;

                case WorkspaceRecordType.Opportunity:
                    var opportunitySettings = new TaskSalesSettings { Opportunity = namedID };
                    newTask.SalesSettings = opportunitySettings;
                    break;

                case WorkspaceRecordType.Organization:
                    newTask.Organization = namedID;
                    break;

                default:
                    log.Error("Unknown workspace type:" + workspace);
                    break;
            }
        }

        /// <summary>
        /// Every case replaces MarketingSettings with a fresh object holding one link, so a second
        /// editor id overwrites the first.
        /// </summary>
        private void AssignEditorType(RnTypes.EditorTypes type, NamedID namedID, Task newTask)
        {
            switch (type)
            {
                case RnTypes.EditorTypes.CampaignFlowEditor:
                    {
                        var settings = new TaskMarketingSettings { Campaign = namedID };
                        newTask.MarketingSettings = settings;
                    }
                    break;

                case RnTypes.EditorTypes.MailingEditor:
                    {
                        var settings = new TaskMarketingSettings { Mailing = namedID };
                        newTask.MarketingSettings = settings;
                    }
                    break;

                case RnTypes.EditorTypes.SurveyEditor:
                    {
                        var settings = new TaskMarketingSettings { Survey = namedID };
                        newTask.MarketingSettings = settings;
                    }
                    break;

                case RnTypes.EditorTypes.DocumentEditor:
                    {
                        var settings = new TaskMarketingSettings { Document = namedID };
                        newTask.MarketingSettings = settings;
                    }
                    break;

                default:
                    log.Error("Unknown editor type:" + type);
                    break;
            }
        }

        /// <summary>
        /// Runs only when LogPrivateNoteToIncident is set and the task links an incident. It sends
        /// an update holding just the incident id and one added thread with fixed channel and entry
        /// type ids, whose text is the task's already truncated comment. RnObjectAccessor.Update
        /// logs and swallows failures, so nothing is reported back.
        /// </summary>
        private void OnTaskCreated(Task newTask)
        {
            log.Info("OnTaskCreated");
            if (Five9CtiLibContext.Instance.LogPrivateNoteToIncident && newTask.ServiceSettings != null && newTask.ServiceSettings.Incident != null)
            {
                log.Info("Create private note of a call in incident");
                var updatedIncident = new Incident
                {
                    ID = new ID { id = newTask.ServiceSettings.Incident.ID.id, idSpecified = true}, 
                    Threads = new Thread[] { new Thread() }
                };
                updatedIncident.Threads[0].action = ActionEnum.add;
                updatedIncident.Threads[0].actionSpecified = true;
                updatedIncident.Threads[0].Channel = RnTypes.CreateNamedID(3);
                updatedIncident.Threads[0].EntryType = RnTypes.CreateNamedID(1);
                updatedIncident.Threads[0].Text = newTask.Comment;
                RnObjectAccessor.Update(updatedIncident);   
            }
        }

        
    }
}
