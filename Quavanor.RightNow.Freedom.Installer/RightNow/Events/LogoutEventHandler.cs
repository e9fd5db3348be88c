/*
 * Proxy logout notification that forwards Initialize and a parameterless Notify to the CTI handler
 * named in className.
 */
using RightNow.AddIns.AddInViews;
using System.AddIn;

namespace Quavanor.RightNow.Freedom.Installer.RightNow.Events
{
    [AddIn("Quavanor Proxy Notification Logout", Version="1.0.0.0", Publisher="Quavanor, Inc.")]
    public class LogoutEventHandler : AssemblyProxy, IEventLogout
    {
        private const string className = "Quavanor.RightNow.Freedom.Cti.RightNow.Events.LogoutEventHandler";
        public LogoutEventHandler() : base(className) { }

        public bool Initialize(IGlobalContext context)
        {
            return Initialize(context, className);
        }

        public void Notify()
        {
            // Reflection takes a null argument array for a method with no parameters.
            CallMethod("Notify", null);
        }
    }
}
