/*
 * Turns interaction events from the page into toast popups and workspace actions, and sends
 * disposition and transfer requests back to the page. InteractionItemEvent routes each event name
 * to a handler; email and chat share the new, rejected and terminated handlers. A new offer adds a
 * toast for each distinct ItemId. Assignment opens the incident for emails, rejection closes and
 * rejects every toast, and termination closes only the matching toast. Handlers read their fields
 * from messageDict by key, so a missing key throws KeyNotFoundException.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using Quavanor.RightNow.Freedom.CtiLib.WebBrowserInteraction;
using log4net.Repository.Hierarchy;
using Quavanor.RightNow.Freedom.CtiLib.Common;
using Quavanor.RightNow.Localization;
using Quavanor.RightNow.Freedom.CtiLib.Modules.Chat;
using System.Windows;
using RightNow.AddIns.AddInViews;
using RightNow.AddIns.Common;
using Quavanor.RightNow.Freedom.CtiLib.UI.Toast;
using Quavanor.RightNow.Freedom.CtiLib.Modules.Interactions.CommandItems;

namespace Quavanor.RightNow.Freedom.CtiLib.Modules.Interactions
{
    public class InteractionViewModel
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(InteractionViewModel));

        /// <summary>
        /// Toasts currently shown, at most one per ItemId; the rejection and termination handlers
        /// remove entries from it.
        /// </summary>
        private List<ToastInteractionView> toastInteraction = new List<ToastInteractionView>();

        #region RightNow event handlers

        /// <summary>
        /// Event handler for rnLib interaction events call from the SCC of the hub.v3.js
        /// </summary>
        /// <param name="eventName">Name of the event. Supported only AgentAid events.</param>
        /// <param name="messageDict">AgenAid event information:
        /// {
        ///     "ContactEmail": {string},
        ///     "ContactName": {string},
        ///     "Source": {string},
        ///     "Subject": {string},
        ///     "ItemId": {string}
        /// }
        /// </param>
        public void InteractionItemEvent(string eventName, Dictionary<string, string> messageDict)
        {
            switch (eventName)
            {
                case "scc:email:acd:new": // fallthrough
                case "scc:chat:acd:new":
                    AgentAidNew(messageDict); break;
                case "scc:email:acd:assigned":
                    AgentAidAssigned(messageDict); break;
                case "scc:chat:acd:assigned":
                    // Chat assignment needs no action here; RightnowId is only logged.
                    log.InfoFormat("Chat {0} assigned. No action is reqiured.", messageDict["RightnowId"]);
                    break;
                case "scc:email:acd:rejected": // fallthrough
                case "scc:chat:acd:rejected":
                    AgentAidRejected(messageDict); break;
                case "scc:email:terminated": // fall through
                case "scc:chat:terminated":
                    AgentAidTerminated(messageDict);
                    break;
                default:
                    log.ErrorFormat("Wrong event name: {0}, message: {1}", eventName, messageDict.ToString());
                    break;
            }
        }
        #endregion

        #region Interface methods

        /// <summary>
        /// Builds an action dictionary and sends it through the AssignedInteraction callback
        /// without changing any local state; the two transfer methods below work the same way.
        /// </summary>
        public void SetDisposition(string id, string rnDispositionId)
        {
            Dictionary<string, string> rsp = new Dictionary<string, string>
            {
                { "action", "setDisposition" },
                { "RightnowId", id },
                { "dispositionId", rnDispositionId }
            };
            JavascriptInvoker.ExecuteCallback(JavascriptInvoker.CallbackType.AssignedInteraction, rsp);
        }

        public void TransferToAgent(string id, string rnAgentName)
        {
            Dictionary<string, string> rsp = new Dictionary<string, string>
            {
                { "action", "transferToAgent" },
                { "RightnowId", id },
                { "agentName", rnAgentName }
            };
            JavascriptInvoker.ExecuteCallback(JavascriptInvoker.CallbackType.AssignedInteraction, rsp);
        }

        public void TransferToGroup(string id, string queueName)
        {
            Dictionary<string, string> rsp = new Dictionary<string, string>
            {
                { "action", "transferToGroup" },
                { "RightnowId", id },
                { "groupName", queueName }
            };
            JavascriptInvoker.ExecuteCallback(JavascriptInvoker.CallbackType.AssignedInteraction, rsp);
        }

        /// <summary>
        /// Runs each toast's reject command with reason, which is null when no argument is given,
        /// closes the toast, then empties the list. List.ForEach requires that the command does not
        /// modify toastInteraction while it runs.
        /// </summary>
        public void RejectAllToasts(object reason = null)
        {
            log.Info("Remove all interaction toasts. Count: " + toastInteraction.Count);
            toastInteraction.ForEach(el =>
            {
                el.Interaction.RejectCommand.Execute(reason);
                el.Close();
            });
            toastInteraction.Clear();
        }

        #endregion

        private InteractionInfo CreateInteractionInfo(Dictionary<string, string> messageDict)
        {
            InteractionInfo ii = new InteractionInfo()
            {
                ContactEmail = messageDict["ContactEmail"],
                ContactName = messageDict["ContactName"],
                Subject = messageDict["Subject"],
                ItemId = messageDict["ItemId"],
                RightnowId = messageDict["RightnowId"]
            };

            // Source is compared case-insensitively, so "email" and "EMAIL" both give EMAIL; any
            // other source leaves MediaType at its default.
            if (string.Compare(messageDict["Source"], "Email", true) == 0)
            {
                ii.MediaType = MediaType.EMAIL;
                log.Info("Created email interaction info : " + ii.ToString());
            }
            else if (string.Compare(messageDict["Source"], "Chat", true) == 0)
            {
                ii.MediaType = MediaType.CHAT;
                log.Info("Created chat interaction info: " + ii.ToString());
            }

            return ii;
        }

        private void AgentAidNew(Dictionary<string, string> messageDict)
        {
            log.InfoFormat("Interaction offer arrived from SoCoCare: {0}, itemId: {1}", messageDict["Source"], messageDict["ItemId"]);

            InteractionInfo ii = CreateInteractionInfo(messageDict);

            Interaction i = new Interaction{ InteractionInfo = ii};
            
            // A repeated offer whose ItemId already has a toast is ignored, so the same
            // interaction is not shown twice.
            if (toastInteraction.FirstOrDefault(el => el.Interaction.InteractionInfo.ItemId == messageDict["ItemId"]) == null)
            {
                log.Info("Add and show interaction toast");
                // The toast receives the InteractionPopupTimeoutSec configured in the shared
                // context.
                toastInteraction.Add(new ToastInteractionView(Five9CtiLibContext.Instance.InteractionPopupTimeoutSec, i));
            }
        }

        private void AgentAidAssigned(Dictionary<string, string> messageDict)
        {
            log.InfoFormat("Interaction assigned: {0}, itemId: {1}", messageDict["Source"], messageDict["ItemId"]);

            // Unlike CreateInteractionInfo, this comparison is case-sensitive, so only the exact
            // text "Email" opens the incident. long.Parse throws if RightnowId is not a number.
            if (messageDict["Source"].Equals("Email"))
            {
                Five9CtiLibContext.Instance.RightNowGlobalContext.AutomationContext.EditWorkspaceRecord(WorkspaceRecordType.Incident, long.Parse(messageDict["RightnowId"]));
            }
            else
            {
                // do no add any actions for chat. RN will ping incident
                log.Error("No interaction for assigning: " + messageDict["ItemId"]);
            }
        }

        private void AgentAidRejected(Dictionary<string, string> messageDict)
        {
            log.InfoFormat("Interaction rejected: {0}, itemId: {1}", messageDict["Source"], messageDict["ItemId"]);

            ToastInteractionView ti = toastInteraction.FirstOrDefault(el => el.Interaction.InteractionInfo.ItemId == messageDict["ItemId"]);

            if (ti != null)
            {
                // The matching toast is removed before RejectAllToasts runs, so it is closed
                // without executing its reject command.
                toastInteraction.Remove(ti);
                ti.Close();
            }
            // Every remaining toast is then rejected and closed, so one rejection clears all
            // pending offers.
            RejectAllToasts();
        }

        private void AgentAidTerminated(Dictionary<string, string> messageDict)
        {
            log.InfoFormat("Interaction terminated: {0}, itemId: {1}", messageDict["Source"], messageDict["ItemId"]);

            // only for user canceled chat
            ToastInteractionView ti = toastInteraction.FirstOrDefault(el => el.Interaction.InteractionInfo.ItemId == messageDict["ItemId"]);

            // Unlike rejection, only the matching toast is closed, its reject command is not run,
            // and other toasts stay open.
            if (ti != null)
            {
                toastInteraction.Remove(ti);
                ti.Close();
            }
        }
    }
}
