/*
 * Describes an interaction by RightNow id, sender email and media type; the transfer variant adds
 * a target group, email and agent name.
 */
namespace Quavanor.RightNow.Freedom.CtiLib.Modules.Interactions.CommandItems
{
    public class RnInteractionItem
    {
        public string RightnowId { get; set; }

        public string FromEmail { get; set; }
        public MediaType MediaType { get; set; }
    }

    public class RnInteractionTransferItem : RnInteractionItem
    {
        public string ToGroupName { get; set; }
        public string ToEmail { get; set; }
        public string ToAgentName { get; set; }
    }
}
