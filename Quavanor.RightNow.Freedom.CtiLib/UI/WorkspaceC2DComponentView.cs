/*
 * Handles a click-to-dial request. It checks that dialing is allowed and a number is given, looks
 * up a preselected campaign name in the current contact's custom fields, and hands the call
 * details to the page's ClickToDial JavaScript callback. MakeCall packs the number, campaign,
 * screen-pop setting and a description of the current workspace record into a ClickToDialInfo,
 * which JavascriptInvoker serializes to JSON. Every failure is logged and shown to the user as a
 * warning in the main application instead of being rethrown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using log4net;
using System.ComponentModel.Composition;
using Quavanor.RightNow.Freedom.CtiLib.TabHandlers;
using Quavanor.RightNow.Freedom.CtiLib.WebBrowserInteraction;
using Quavanor.RightNow.Localization;

namespace Quavanor.RightNow.Freedom.CtiLib.UI
{
    public class WorkspaceC2DComponentView
    {
        /// <summary>
        /// The log.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(WorkspaceC2DComponentView));

        /// <summary>
        /// Carries the click-to-dial details that JavascriptInvoker serializes to JSON before they
        /// reach the page's callback.
        /// </summary>
        private class ClickToDialInfo
        {
            public string number;
            public string preselectedCampaignName;
            public bool screenpopC2DSearch;
            public RnObjectTab tabObject;
        }

        public void btnMakeCall_Click(string phoneNumber)
        {
            try
            {
                if (!CanClickToDial())
                {
                    ProcessError(Five9Localization.GetLocalizedString("MessageBox.NotLoggedIn.Content"));
                    return;
                }

                // These checks run before any workspace lookup, so a call with no number never
                // touches the workspace.
                if (string.IsNullOrEmpty(phoneNumber))
                {
                    ProcessError(Five9Localization.GetLocalizedString("MessageBox.PhoneNotSpecified.Content"));
                    return;
                }

	            // Stays null when there is no current workspace, no contact record or no matching
	            // custom field value, and is passed on as null.
	            string preselectedCampaignName = null;
				//get preselectedCampaignName
	            var rnGlobalContext = Five9CtiLibContext.Instance.RightNowGlobalContext;
	            var currentWorkspace = rnGlobalContext.AutomationContext.CurrentWorkspace;
				if (currentWorkspace != null)
				{
					log.DebugFormat("currentWorkspace type: {0}", currentWorkspace.WorkspaceTypeName);
					var currentContact = currentWorkspace.GetWorkspaceRecord(global::RightNow.AddIns.Common.WorkspaceRecordType.Contact) as global::RightNow.AddIns.AddInViews.IContact;
					if (currentContact != null)
					{
						var cfOptlist = rnGlobalContext.GetOptlist(92); //c$custom_field
						// Finds the option whose label is quavanor_preselectedcampaign, ignoring
						// case, then takes the string value of the contact's custom field with the
						// same ID.
						foreach (var option in cfOptlist)
						{
							if (option.Label.Equals("quavanor_preselectedcampaign", StringComparison.InvariantCultureIgnoreCase))
							{
								log.DebugFormat("quavanor_preselectedcampaign custom field found: parentId:{0}, parentType:{1}", option.ParentID, option.ParentType);
								foreach (var val in currentContact.CustomField)
								{
									if (option.ID != null && val.CfId == option.ID) {
										log.DebugFormat("set preselectedCampaignName to: {0}", val.ValStr);
										preselectedCampaignName = val.ValStr;
					                    // Break leaves only the inner loop; if several options
					                    // carry the label, a later match overwrites the value.
					                    break;
					                }
								}
							}
						}
					}
				}

                MakeCall(phoneNumber, preselectedCampaignName);
            }
            catch (Exception ex)
            {
                // Any exception from the lookup or the callback dispatch is logged with its stack
                // trace and reported to the user instead of reaching the caller.
                ProcessError(Five9Localization.GetLocalizedString("MessageBox.MakingCallError.Content") + ex.Message, ex);
            }
        }

        private void MakeCall(string number, string preselectedCampaignName)
        {
            ClickToDialInfo info = new ClickToDialInfo();
            info.number = number;
            info.preselectedCampaignName = preselectedCampaignName;
            info.screenpopC2DSearch = Five9CtiLibContext.Instance.ScreenpopC2DSearch;
            // Null when the current record could not be described, and the callback gets it as
            // null.
            info.tabObject = GetTabObject();

            JavascriptInvoker.ExecuteCallback(JavascriptInvoker.CallbackType.ClickToDial, info);
        }

        /// <summary>
        /// Describes the current workspace record for the page. It returns null when the record ID
        /// is not positive, when the workspace name is empty, or when any lookup throws, for
        /// example when there is no current workspace.
        /// </summary>
        private RnObjectTab GetTabObject()
        {
            var tabObj = new RnObjectTab();
            try
            {
                var recContext = Five9CtiLibContext.Instance.RightNowGlobalContext.AutomationContext.CurrentWorkspace;
                var workspaceRecord = recContext.GetWorkspaceRecord(recContext.WorkspaceType);
                var workspaceType = recContext.WorkspaceType;
                long objId = workspaceRecord.ID; //long for RN 14.5 (altered from int in 14.2)
                if (objId > 0)
                {
                    log.InfoFormat("GetTabObject id:{0}, type:{1} ", objId, workspaceType.ToString());
                    var objName = Five9CtiUtilities.GetWorkspaceName(workspaceType, workspaceRecord);
                    if (!string.IsNullOrEmpty(objName))
                    {
                        // recid consists of 2 parts: [record_id] below ten billion, [workspace_type] above it, as for visited records
                        tabObj.objectId = (objId + (int)workspaceType * RightNowConnect.RnTypes.WORKSPACE_BASE_ID).ToString();
                        tabObj.objectName = objName;
                        tabObj.objectType = workspaceType.ToString();
                        return tabObj;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception: " + ex);
            }
            return null;
        }

        private void ProcessError(string additional, Exception exception = null)
        {
            if (exception != null)
            {
                log.Error(additional, exception);
            }
            else
            {
                log.Error(additional);
            }

            // Joining a single string returns it unchanged, so the message shown is exactly the
            // logged text.
            Five9CtiLibContext.Instance.ShowMessageInMainApp(string.Join(" ", additional),
                Five9Localization.GetLocalizedString("MessageBox.Error.Caption"),
                MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private bool CanClickToDial()
        {
            return true;
        }
    }
}
