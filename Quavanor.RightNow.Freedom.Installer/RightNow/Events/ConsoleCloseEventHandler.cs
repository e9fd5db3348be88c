/*
 * Proxy console-close notification that forwards Initialize and Notify to the CTI handler named in
 * className.
 */
using RightNow.AddIns.AddInViews;
using System.AddIn;
using System.Windows.Forms;

namespace Quavanor.RightNow.Freedom.Installer.RightNow.Events
{
    [AddIn("Quavanor Proxy Notification Console Close", Version = "1.0.0.0", Publisher = "Quavanor, Inc.")]
    public class ConsoleCloseEventHandler : AssemblyProxy, IEventConsoleClose
    {
        private const string className = "Quavanor.RightNow.Freedom.Cti.RightNow.Events.ConsoleCloseEventHandler";
        public ConsoleCloseEventHandler() : base(className) { }

        public bool Initialize(IGlobalContext context)
        {
            return Initialize(context, className);
        }

        /// <summary>
        /// The Windows Forms close reason passes through unchanged; a missing or failing inner
        /// handler is only logged.
        /// </summary>
        public void Notify(CloseReason reason)
        {
            CallMethod("Notify", new object[] { reason });
        }
    }
}
