namespace Quavanor.RightNow.Freedom.Cti.RightNow.AddIns
{
    using log4net;
    using global::RightNow.AddIns.AddInViews;
    using System;
    using System.Windows.Forms;
    using Quavanor.RightNow.Freedom.Cti.UI;
    using Quavanor.RightNow.Freedom.Cti.Properties;
    using Quavanor.RightNow.Freedom.Cti.RightNow;
    using Quavanor.RightNow.Localization;

    /// <summary>
    /// A workspace component whose visible part is a WorkspaceEventGeneratorComponentElementHost.
    /// The host is built once, in the constructor.
    /// </summary>
    public class Five9WorkspaceEventGeneratorAddIn : IWorkspaceComponent2
    {
        private readonly WorkspaceEventGeneratorComponentElementHost _elementHost;
        private static readonly ILog log = LogManager.GetLogger(typeof(Five9WorkspaceAddIn));

        public Five9WorkspaceEventGeneratorAddIn(bool inDesignMode, IRecordContext context)
        {            
            // The record context is handed to the host; this class keeps no reference of its own.
            _elementHost = new WorkspaceEventGeneratorComponentElementHost(inDesignMode, context);            
        }

        public bool ReadOnly { get; set; }

        /// <summary>
        /// Method that is invoked when the conditions of a rule have been met.
        /// </summary>
        /// <param name="actionName">
        /// The name of the action.  This is the unique name given to a display action within a rule behavior in the Behavior Editor.
        /// </param>
        public void RuleActionInvoked(string actionName)
        {                     
        }

        /// <summary>
        /// Method that evaluates a condition and returns a boolean value, which determines if the rule should trigger.
        /// </summary>
        /// <param name="conditionName">
        /// The name of the condition.  This is the unique name given to a Boolean condition within a rule behavior in the Behavior Editor.
        /// </param>
        /// <returns>Determines if the rule action should be invoked (true) or not (false).</returns>
        public string RuleConditionInvoked(string conditionName)
        {       
            // Every condition name yields an empty string; no condition is evaluated.
            return string.Empty;
        }

        public Control GetControl()
        {
            // The same host instance is returned on every call.
            return _elementHost;
        }
    }
}
