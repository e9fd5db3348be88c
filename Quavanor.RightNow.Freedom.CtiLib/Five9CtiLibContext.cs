/*
 * Holds the add-in's shared settings and RightNow handles in one lazily created instance, and
 * shows message boxes owned by whichever console window is present. The settings are plain
 * properties set from outside. The global context can be assigned only once, and that assignment
 * wires the editor tab change handler. The utilities object, the event generator component and the
 * main WPF window are created or looked up on first access and then reused, but the click-to-dial
 * component is new on every read. ShowMessageInMainApp keeps a list of boxes still open, so the
 * same text and caption are not shown twice at the same time.
 */
using Quavanor.RightNow.Freedom.CtiLib.TabHandlers;
using Quavanor.RightNow.Freedom.CtiLib.UI;
using log4net;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using MessageBox = System.Windows.MessageBox;

namespace Quavanor.RightNow.Freedom.CtiLib
{
    using global::RightNow.AddIns.AddInViews;
    using System;

    [Serializable]
    public class Five9CtiLibContext
    {
        /// <summary>
        /// Each key is the message text joined to the caption of a box that is still open; an entry
        /// lives from just before the modal call until after it returns.
        /// </summary>
        private readonly List<string> messageBoxes = new List<string>();

        private static readonly ILog log = LogManager.GetLogger(typeof(Five9CtiLibContext));

        public string CreateNewObjectIfNotFound { get; set; }
        public string IncidentIDFields { get; set; }
        public string ContactIDFields { get; set; }
        public int MyCallsTodayReportId { get; set; }
        public int MultipleSearchContactReportId { get; set; }
        public int InteractionPopupTimeoutSec { get; set; }
        public bool EnableWildcardSearch { get; set; }
        public bool ScreenpopC2DSearch { get; set; }
        public bool LogPrivateNoteToIncident { get; set; }
        public bool IncidentMandatoryForCallLog { get; set; }
        public bool HideJavascriptErrors { get; set; }
        public bool SaveJavascriptLogs { get; set; }

        private IGlobalContext rightNowGlobalContext;

        public IGlobalContext RightNowGlobalContext
        {
            get
            {
                return rightNowGlobalContext;
            }
            set
            {
                // Only the first assignment is stored and later sets are ignored, so the tab
                // change handler is subscribed once.
                if (rightNowGlobalContext == null)
                {
                    rightNowGlobalContext = value;
                    rightNowGlobalContext.AutomationContext.CurrentEditorTabChanged += TabChangeEventHandler.AutomationContext_CurrentEditorTabChanged;
                }
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to get an object of this class.
        /// </summary>
        private Five9CtiLibContext()
        {
        }

        private static Five9CtiUtilities ctiUtils = null;

        /// <summary>
        /// Created on first read and shared by every caller afterwards.
        /// </summary>
        public static Five9CtiUtilities CtiUtils
        {
            get
            {
                if (ctiUtils == null)
                {
                    ctiUtils = new Five9CtiUtilities();
                }
                return ctiUtils;
            }
        }

        private static Five9CtiLibContext _instance = null;

        /// <summary>
        /// Created on first read; every later read returns that same object.
        /// </summary>
        public static Five9CtiLibContext Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Five9CtiLibContext();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Returns a new view on every read, unlike the cached WorkspaceEventGeneratorComponent
        /// below.
        /// </summary>
        public UI.WorkspaceC2DComponentView NewWorkspaceC2DComponent
        {
            get
            {
                return new UI.WorkspaceC2DComponentView();
            }
        }

 
        private UI.WorkspaceEventGeneratorComponent workspaceEventGeneratorComponent;
        public UI.WorkspaceEventGeneratorComponent WorkspaceEventGeneratorComponent
        {
            get
            {
                if (workspaceEventGeneratorComponent == null)
                {
                    workspaceEventGeneratorComponent = new UI.WorkspaceEventGeneratorComponent();
                }
                return workspaceEventGeneratorComponent;
            }
        }

        private Window mainWpfWindow;

        public Window MainWpfWindow
        {
            get
            {
                // Until a match is found, every read scans the application's windows again; once a
                // match is found, the window is cached.
                if(mainWpfWindow == null)
                {
                    foreach (Window window in System.Windows.Application.Current.Windows)
                    {
                        // Matches on a substring of the type's full name, so the first window in
                        // enumeration order whose type name contains this text is used.
                        if ( window.GetType().FullName.Contains("RightNow.Presentation.UI.Console.CxConsole"))
                        {
                            mainWpfWindow = window;
                            break;
                        }
                    }
                }
                return mainWpfWindow;
            }
        }

        public MessageBoxResult ShowMessageInMainApp(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon,  MessageBoxResult? defResult = null)
        {
            string id = messageBoxText + caption;
            // A box with the same text and caption is still waiting for the user, for example when
            // a second failure arrives before the first box is closed; the call then returns None
            // without showing anything.
            if (messageBoxes.Contains(id))
            {
                log.Info("Message box is already displayed. Content: " + messageBoxText);
                return MessageBoxResult.None;
            }
            else
            {
                messageBoxes.Add(id);
            }

            log.Debug("Count of displayed message boxes: " + messageBoxes.Count);

            MessageBoxResult result = MessageBoxResult.None;

            // RN solution contains WinForms and WPF
            if (System.Windows.Forms.Application.OpenForms.Count > 0)
            {
                log.Info("Display Message box for WinForm RN app. Message: " + messageBoxText);
                // The first open form owns the box. The casts rely on the WinForms button, icon
                // and result enums sharing numeric values with the WPF ones, for example OK = 1
                // and Yes = 6 in both result enums. The default result is only applied in the WPF
                // branches.
                result = (MessageBoxResult)System.Windows.Forms.MessageBox.Show(System.Windows.Forms.Application.OpenForms[0], messageBoxText, caption, (MessageBoxButtons)button, (MessageBoxIcon)icon);
            }
            else
            {
                log.Info("Display Message box with WPF RN owner. Message: " + messageBoxText);
                if (MainWpfWindow != null)
                    if(defResult != null)
                    {
                       result = MessageBox.Show(MainWpfWindow, messageBoxText, caption, button, icon, defResult.Value);
                    }
                    else
                    {
                        result = MessageBox.Show(MainWpfWindow, messageBoxText, caption, button, icon);
                    }
                else
                {
                    // With no console window found, the WPF box is shown without an owner.
                    log.Error("Could not get WPF RN window. Message: " + messageBoxText);
                    if (defResult != null)
                    {
                        result = MessageBox.Show(messageBoxText, caption, button, icon, defResult.Value);
                    }
                    else
                    {
                        result = MessageBox.Show(messageBoxText, caption, button, icon);
                    }
                }
            }
            // Removed only after the modal call returns, so the same message can be shown again
            // later.
            messageBoxes.Remove(id);

            return result;
        }
    }
}
