// Host example: a stand-in for the console (the host program, not rebuilt), Windows only because the
// add-ins' views are WPF. It loads the installer's proxy add-ins as the console does, initializes them,
// then applies their server configuration defaults (a proxy forwards them once its target exists),
// shows the navigation section and the two workspace components of a stand-in contact in one window,
// and raises login, console open, logout and console close. An optional argument replaces the
// NetworkDomain setting, e.g. the address of a local agent page.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RightNow.AddIns.AddInViews;
using RightNow.AddIns.Common;

namespace ConsoleHost
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // The console is a WPF application, and the add-ins use its dispatcher.
            new System.Windows.Application { ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown };

            var context = new StandInGlobalContext { AccountId = 1, LanguageId = 1 };
            var folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            var installer = Assembly.LoadFrom(Path.Combine(folder, "Quavanor.RightNow.Freedom.Installer.dll"));
            var addIns = installer.GetTypes()
                .Where(type => type.IsClass && !type.IsAbstract && typeof(IAddInBase).IsAssignableFrom(type))
                .Select(type => (IAddInBase)Activator.CreateInstance(type)).ToList();

            // Login and console open: their handlers do their work in Initialize, after the others.
            foreach (var addIn in addIns.OrderBy(a => a is IEventLogin ? 1 : a is IEventConsoleOpen ? 2 : 0))
            {
                addIn.Initialize(context);
            }

            foreach (var addIn in addIns)
            {
                foreach (var property in addIn.GetType().GetProperties())
                {
                    var config = (ServerConfigPropertyAttribute)Attribute.GetCustomAttribute(property, typeof(ServerConfigPropertyAttribute));
                    if (config != null)
                    {
                        var value = property.Name == "NetworkDomain" && args.Length > 0 ? args[0] : config.DefaultValue;
                        property.SetValue(addIn, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture), null);
                    }
                }
            }

            var contact = new StandInRecordContext(WorkspaceRecordType.Contact,
                new StandInContact { ID = 1, NameFirst = "Pat", NameLast = "Lee", PhOffice = "5550100" });
            context.Automation.Records.Add(contact);

            var form = new Form { Text = "Console host example", Width = 1000, Height = 700 };
            foreach (var factory in addIns.OfType<IWorkspaceComponentFactory2>())
            {
                var component = factory.CreateControl(false, contact).GetControl();
                component.Dock = DockStyle.Top;
                form.Controls.Add(component);
            }
            var navigation = addIns.OfType<INavigationSectionFactory2>().Single().CreateControl(false).GetControl();
            navigation.Dock = DockStyle.Left;
            navigation.Width = 400;
            form.Controls.Add(navigation);

            form.Shown += (sender, e) =>
            {
                context.Automation.SelectTab(string.Empty, "CId-1", contact);
                contact.LoadData();
            };
            form.FormClosed += (sender, e) =>
            {
                addIns.OfType<IEventLogout>().ToList().ForEach(handler => handler.Notify());
                addIns.OfType<IEventConsoleClose>().ToList().ForEach(handler => handler.Notify(CloseReason.UserClosing));
            };
            Application.Run(form);
        }
    }
}
