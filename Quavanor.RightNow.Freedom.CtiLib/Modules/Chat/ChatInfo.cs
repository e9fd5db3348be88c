/*
 * Payload of the ChatLoggedIn callback; a chat id of -1 marks a failed login.
 */
namespace Quavanor.RightNow.Freedom.CtiLib.Modules.Chat
{
    class ChatInfo
    {
        public long rightNowId { get; set; }
        public long rightNowChatId { get; set; }
    }
}
