namespace Quavanor.RightNow.Freedom.Cti
{
    /// <summary>
    /// The server configuration settings that the navigation section factory stores. CtiLib's
    /// context has properties of the same names and gets these values.
    /// </summary>
    public class Five9AddInSettings
    {
        public string CreateNewObjectIfNotFound { get; set; }
        public string IncidentIDFields { get; set; }
        public string ContactIDFields { get; set; }
        public int MyCallsTodayReportId { get; set; }
        public string IdpLoginUrl { get; set; }
        public int InteractionPopupTimeoutSec { get; set; }
        public bool EnableWildcardSearch { get; set; }
        public bool ScreenpopC2DSearch { get; set; }
        public bool LogPrivateNoteToIncident { get; set; }
        public int MultipleSearchContactReportId { get; set; }
        public bool IncidentMandatoryForCallLog { get; set; }
    }
}
