namespace Quavanor.RightNow.Freedom.CtiLib.TabHandlers
{
    /// <summary>
    /// A console record as the page sees it; sent to the page as JSON.
    /// </summary>
    public class RnObjectTab
    {
        public string objectId { get; set; }
        public string objectName { get; set; }
        public string objectType { get; set; }
    }
}
