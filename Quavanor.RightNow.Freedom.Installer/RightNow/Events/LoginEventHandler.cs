/*
 * Proxy login notification that only forwards Initialize to the CTI handler named in className.
 */
using RightNow.AddIns.AddInViews;
using System.AddIn;
using System.Windows;

namespace Quavanor.RightNow.Freedom.Installer.RightNow.Events
{
    [AddIn("Quavanor Proxy Notification Login", Version = "1.0.0.0", Publisher = "Quavanor, Inc.")]
    public class LoginEventHandler : AssemblyProxy, IEventLogin
    {
        private const string className = "Quavanor.RightNow.Freedom.Cti.RightNow.Events.LoginEventHandler";
        /// <summary>
        /// Instance field initializers run before the base constructor, so this reads the shared
        /// context, creating it if needed, before AssemblyProxy does.
        /// </summary>
        private Five9InstallerContext appContext = Five9InstallerContext.Instance;

        public LoginEventHandler() : base(className) { }

        public bool Initialize(IGlobalContext context)
        {
           return Initialize(context, className);
        }
    }
}
