/*
 * Enumerates interaction media kinds (social, chat, agent chat, email) with fixed numeric codes.
 */
namespace Quavanor.RightNow.Freedom.CtiLib.Modules.Interactions
{
    public enum MediaType
    {
        SOCIAL = 1,
        CHAT = 1000,
        AGENT_CHAT = 1010,
        EMAIL = 2000
    }
}
