/*
 * Base for every proxy add-in: it resolves a named type in the CTI assembly by reflection, creates
 * one instance and forwards initialization, method calls and property access to it. When the first
 * add-in is constructed the assembly is usually not loaded yet, so type and instance stay null and
 * Initialize loads the assembly and resolves the type. Add-ins constructed after that load resolve
 * the type in their constructor. Forwarding calls log failures through the shared context and
 * return null instead of throwing.
 */
using RightNow.AddIns.AddInViews;
using System;
using System.Reflection;
using System.Windows;

namespace Quavanor.RightNow.Freedom.Installer.RightNow
{
    public class AssemblyProxy
    {
        /// <summary>
        /// Both fields stay null until the type is found in the loaded assembly.
        /// </summary>
        protected Type type = null;
        protected object instance = null;

        private AssemblyProxy() { }
        /// <summary>
        /// The type is resolved only if the shared context already holds an assembly; a name not
        /// found there leaves both fields null. Activator.CreateInstance needs a public
        /// parameterless constructor on the type.
        /// </summary>
        public AssemblyProxy(string typeFullName)
        {
            if (Five9InstallerContext.Instance.Assembly != null)
            {
                type = Five9InstallerContext.Instance.Assembly.GetType(typeFullName);
                if (type != null)
                {
                    instance = Activator.CreateInstance(type);
                }
            }
        }

        private IGlobalContext context;

        /// <summary>
        /// Loads the CTI assembly at most once per process. The context is stored before
        /// InitAssembly because loading logs through it. Returns false, after a message box, when
        /// neither the version folder nor the add-in folder yields the assembly.
        /// </summary>
        private bool InitAssembly(IGlobalContext context)
        {
            if (!Five9InstallerContext.Instance.IsAssemblyInitialized())
            {
                context.LogMessage("Quavanor RightNow CTI " + Assembly.GetExecutingAssembly().GetName().Version + " initializing");
                Five9InstallerContext.Instance.RightNowGlobalContext = context;
                Five9InstallerContext.Instance.InitAssembly();
                if (!Five9InstallerContext.Instance.IsAssemblyInitialized())
                {
                    context.LogMessage("Quavanor RightNow adapter is not installed!");
                    MessageBox.Show("Quavanor RightNow CTI adapter is not installed.\nPlease install it and restart the RightNow client", "Quavanor CTI adapter is missed", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }

                context.LogMessage("Quavanor RightNow CTI assembly Initialized");

            }
            else
            {
                context.LogMessage("Quavanor RightNow CTI assembly was Initialized before");
            }

            return true;
        }

        /// <summary>
        /// Returns false when the assembly is missing or the type name is not found. Otherwise it
        /// returns the bool from the inner type's public Initialize, called with the same context.
        /// Any exception from lookup or the call is logged, shown in a message box and turned into
        /// false.
        /// </summary>
        public bool Initialize(IGlobalContext context, string typeFullName)
        {
            this.context = context;

            if (!InitAssembly(context))
                return false;

            if (type == null)
            {
                if (Five9InstallerContext.Instance.Assembly != null)
                {
                    context.LogMessage("It is the first run of Quavanor RN plugin. Initialize it.");
                    type = Five9InstallerContext.Instance.Assembly.GetType(typeFullName);
                    if (type != null)
                    {
                        instance = Activator.CreateInstance(type);
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            context.LogMessage(typeFullName + " version " + Assembly.GetExecutingAssembly().GetName().Version + " initializing...");
            try
            {
                // GetMethod by name alone throws AmbiguousMatchException when several public
                // Initialize overloads exist, and the catch below reports it.
                var method = type.GetMethod("Initialize");
                var parameters = new object[] { context };
                bool ret = (bool)method.Invoke(instance, parameters);
                context.LogMessage(typeFullName + " initialized");
                return ret;
            }
            catch (Exception e)
            {
                context.LogMessage(e.Message + e.StackTrace);
                MessageBox.Show(@"Cannot initialize type " + typeFullName, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
        }

        /// <summary>
        /// Invokes a public method of the inner instance by name, passing the arguments by
        /// position. Returns its result, or null when there is no instance, the method is not found
        /// or the call throws; failures are logged, not rethrown.
        /// </summary>
        public object CallMethod(string method, object[] param)
        {
            object ret = null;
            try
            {
                if (this.instance == null)
                {
                    var msg = "Instance is empty. Cannot call method" + method;
                    Five9InstallerContext.Instance.RightNowGlobalContext.LogMessage(msg);

                    return ret;
                }
                var methodInfo = type.GetMethod(method);
                ret = methodInfo.Invoke(instance, param);
            }
            catch (Exception e)
            {
                Five9InstallerContext.Instance.RightNowGlobalContext?.LogMessage("Cannot call method " + method);
                Five9InstallerContext.Instance.RightNowGlobalContext?.LogMessage(e.Message + e.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// Returns null, after logging, when there is no instance, the name is unknown or the read
        /// throws.
        /// </summary>
        public object GetProperty(string property)
        {
            object ret = null;
            try
            {
                if (this.instance == null)
                {
                    var msg = "Instance is empty. Cannot get property " + property;
                    Five9InstallerContext.Instance.RightNowGlobalContext.LogMessage(msg);
                    return ret;
                }

                var propertyInfo = type.GetProperty(property);
                ret = propertyInfo.GetValue(instance, null);
            }
            catch (Exception e)
            {
                Five9InstallerContext.Instance.RightNowGlobalContext?.LogMessage("Cannot get property " + property);
                Five9InstallerContext.Instance.RightNowGlobalContext?.LogMessage(e.Message + e.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// On the same failures the value is dropped and only a log entry remains.
        /// </summary>
        public void SetProperty(string property, object value)
        {
            try
            {
                if (this.instance == null)
                {
                    var msg = "Instance is empty. Cannot set property " + property;
                    Five9InstallerContext.Instance.RightNowGlobalContext.LogMessage(msg);
                    return;
                }

                var propertyInfo = type.GetProperty(property);
                propertyInfo.SetValue(instance, value, null);
            }
            catch (Exception e)
            {
                Five9InstallerContext.Instance.RightNowGlobalContext?.LogMessage("Cannot set property " + property);
                Five9InstallerContext.Instance.RightNowGlobalContext?.LogMessage(e.Message + e.StackTrace);
            }
        }
    }
}
