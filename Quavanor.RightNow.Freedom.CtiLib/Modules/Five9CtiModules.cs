/*
 * Creates one call, interaction and chat view model when the class is first used, and shares them
 * through static fields.
 */
using Quavanor.RightNow.Freedom.CtiLib.Modules.Call;
using Quavanor.RightNow.Freedom.CtiLib.Modules.Chat;
using Quavanor.RightNow.Freedom.CtiLib.Modules.Interactions;

namespace Quavanor.RightNow.Freedom.CtiLib.Modules
{
    class Five9CtiModules
    {
        public static CallViewModel CallViewModel = new CallViewModel();
        public static InteractionViewModel InteractionViewModel = new InteractionViewModel();
        public static RnChatBarViewModel ChatViewModel = new RnChatBarViewModel();
    }
}
