/*
 * Proxy console-open notification that only forwards Initialize to the CTI handler named in
 * className, creating and initializing that handler through AssemblyProxy.
 */
using RightNow.AddIns.AddInViews;
using System.AddIn;

namespace Quavanor.RightNow.Freedom.Installer.RightNow.Events
{
    [AddIn("Quavanor Proxy Notification Console Open", Version="1.0.0.0", Publisher="Quavanor, Inc.")]
    public class ConsoleOpenEventHandler : AssemblyProxy, IEventConsoleOpen
    {
        private const string className = "Quavanor.RightNow.Freedom.Cti.RightNow.Events.ConsoleOpenEventHandler";
        public ConsoleOpenEventHandler() : base(className) { }

        public bool Initialize(IGlobalContext context)
        {
            return Initialize(context, className);
        }
    }
}
