/*
 * Proxy navigation section add-in that forwards the control factory, its icon and labels, and a
 * set of server-configured settings to the CTI type named in className. Each setting declares a
 * string default on ServerConfigProperty and reads and writes the inner property of the same name,
 * except NetworkDomain. Until Initialize has resolved the inner instance, getters return null and
 * setters are dropped, each with a log entry.
 */
using RightNow.AddIns.AddInViews;
using System.AddIn;
using System.Drawing;

namespace Quavanor.RightNow.Freedom.Installer.RightNow.AddIns
{
    [AddIn("Quavanor Proxy Navigation Section Add-In", Version="1.0.0.0", Publisher="Quavanor, Inc.")]
    public class Five9NavigationSectionFactory : AssemblyProxy, INavigationSectionFactory2
    {
        private const string className = "Quavanor.RightNow.Freedom.Cti.RightNow.AddIns.Five9NavigationSectionFactory";
        public Five9NavigationSectionFactory() : base(className) { }

        /// <summary>
        /// The flag is wrapped in an object array because CallMethod passes arguments by position
        /// to the inner CreateControl.
        /// </summary>
        public INavigationSection2 CreateControl(bool inDesignMode)
        {
            return (INavigationSection2) CallMethod("CreateControl", new object[]{inDesignMode});
        }

        public Image Image16
        {
            get { return (Image) GetProperty("Image16"); }
        }

        public string Text
        {
            get { return (string)GetProperty("Text"); }
        }

        public string Tooltip
        {
            get { return (string) GetProperty("Tooltip"); }
        }

        public bool Initialize(IGlobalContext context)
        {
            return Initialize(context, className);
        }

        /// <summary>
        /// Defaults are written as strings even for int and bool settings, such as "0", "60" and
        /// "false".
        /// </summary>
        [ServerConfigProperty( DefaultValue = "Contact")]
        public string CreateNewObjectIfNotFound
        {
            get => (string)GetProperty("CreateNewObjectIfNotFound");
            set => SetProperty("CreateNewObjectIfNotFound", value);
        }

        /// <summary>
        /// Both get and set go to the inner property FreedomURL, not to a property named
        /// NetworkDomain.
        /// </summary>
        [ServerConfigProperty(DefaultValue = ".com")]
        public string NetworkDomain
        {
            get => (string)GetProperty("FreedomURL");
            set => SetProperty("FreedomURL", value);
        }

        /// <summary>
        /// The default lists two field names separated by a comma.
        /// </summary>
        [ServerConfigProperty(DefaultValue = "Custom.IncidentId,Customer.IncidentId")]
        public string IncidentIDFields { get => (string)GetProperty("IncidentIDFields");
            set => SetProperty("IncidentIDFields", value);
        }
        [ServerConfigProperty(DefaultValue = "Call.number,Customer.number1")]
        public string ContactIDFields
        {
            get => (string)GetProperty("ContactIDFields");
            set => SetProperty("ContactIDFields", value);
        }

        /// <summary>
        /// Casting the returned object to int unboxes it, so the inner property has to hold an int.
        /// </summary>
        [ServerConfigProperty(DefaultValue = "0")]
        public int MyCallsTodayReportId
        {
            get => (int)GetProperty("MyCallsTodayReportId");
            set => SetProperty("MyCallsTodayReportId", value);
        }

        /// <summary>
        /// Defaults to an empty string.
        /// </summary>
        [ServerConfigProperty(DefaultValue = "")]
        public string IdpLoginUrl
        {
            get => (string)GetProperty("IdpLoginUrl");
            set => SetProperty("IdpLoginUrl", value);
        }

        [ServerConfigProperty(DefaultValue = "60")]
        public int InteractionPopupTimeoutSec
        {
            get => (int)GetProperty("InteractionPopupTimeoutSec");
            set => SetProperty("InteractionPopupTimeoutSec", value);
        }

        /// <summary>
        /// Unboxing to bool likewise needs the inner property to hold a bool.
        /// </summary>
        [ServerConfigProperty(DefaultValue = "false")]
        public bool EnableWildcardSearch
        {
            get => (bool)GetProperty("EnableWildcardSearch");
            set => SetProperty("EnableWildcardSearch", value);
        }

        [ServerConfigProperty(DefaultValue = "false")]
        public bool ScreenpopC2DSearch
        {
            get => (bool)GetProperty("ScreenpopC2DSearch");
            set => SetProperty("ScreenpopC2DSearch", value);
        }

        [ServerConfigProperty(DefaultValue = "false")]
        public bool LogPrivateNoteToIncident
        {
            get => (bool)GetProperty("LogPrivateNoteToIncident");
            set => SetProperty("LogPrivateNoteToIncident", value);
        }

        [ServerConfigProperty(DefaultValue = "124")]
        public int MultipleSearchContactReportId
        {
            get => (int)GetProperty("MultipleSearchContactReportId");
            set => SetProperty("MultipleSearchContactReportId", value);
        }

        [ServerConfigProperty(DefaultValue = "false")]
        public bool IncidentMandatoryForCallLog
        {
            get => (bool)GetProperty("IncidentMandatoryForCallLog");
            set => SetProperty("IncidentMandatoryForCallLog", value);
        }
    }
}
