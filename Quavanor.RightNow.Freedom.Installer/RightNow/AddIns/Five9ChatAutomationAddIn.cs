/*
 * Proxy chat automation add-in that hands Initialize and the ChatSession setter to the CTI type
 * named in className, through AssemblyProxy.
 */
using RightNow.AddIns.AddInViews;
using System.AddIn;

namespace Quavanor.RightNow.Freedom.Installer.RightNow.AddIns
{
    [AddIn("Quavanor Chat Automation", Version="1.0.0.0", Publisher="Quavanor, Inc.")]
    public class Five9ChatAutomationAddIn : AssemblyProxy, IChatAutomationClient
    {
        private const string className = "Quavanor.RightNow.Freedom.Cti.RightNow.AddIns.Five9ChatAutomationAddIn";
        public Five9ChatAutomationAddIn() : base(className) { }

        public bool Initialize( IGlobalContext context)
        {
            return Initialize(context, className);
        }

        /// <summary>
        /// Set-only: the session is written to the inner property by reflection, and it is dropped
        /// with a log entry if no instance exists.
        /// </summary>
        public IChatSession ChatSession
        {
            set { SetProperty("ChatSession", value); }
        }
    }
}
