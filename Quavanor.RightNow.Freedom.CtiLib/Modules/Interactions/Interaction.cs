/*
 * Holds one offered interaction and lets a toast accept or reject it. Both commands send the
 * ItemId, with an action of "accept" or "reject", through the OfferedInteraction JavaScript
 * callback. InteractionInfo carries the displayed details as well as that ItemId.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Quavanor.RightNow.Freedom.CtiLib.Common;
using Quavanor.RightNow.Freedom.CtiLib.WebBrowserInteraction;
using log4net;

namespace Quavanor.RightNow.Freedom.CtiLib.Modules.Interactions {
    public class Interaction : BindableObject {
        private static readonly ILog log = LogManager.GetLogger(typeof(Interaction));

        public InteractionInfo InteractionInfo { get; set; }

        private ICommand _acceptCommand;
        public ICommand AcceptCommand {
            get {
                // The command is built lazily once and cached, and CanExecute is always true, so
                // accepting stays enabled.
                return _acceptCommand ?? (_acceptCommand = new RelayCommand(param => AcceptCommand_Executed(param), param => AcceptCommand_CanExecute()));
            }
        }

        bool AcceptCommand_CanExecute() {
            return true;
        }

        void AcceptCommand_Executed(object state) {
            log.Info("Accept - Executed: " + state);
            Dictionary<string, string> data = new Dictionary<string, string> { { "action", "accept" }, { "itemId", this.InteractionInfo.ItemId } };
            JavascriptInvoker.ExecuteCallback(JavascriptInvoker.CallbackType.OfferedInteraction, data);
        }

        private ICommand _rejectCommand;
        public ICommand RejectCommand {
            get {
                return _rejectCommand ?? (_rejectCommand = new RelayCommand(param => RejectCommand_Executed(param), param => RejectCommand_CanExecute()));
            }
        }

        bool RejectCommand_CanExecute() {
            return true;
        }

        void RejectCommand_Executed(object reason) {
            log.Info("Reject - Executed: " + reason);
            Dictionary<string, string> data = new Dictionary<string, string> { { "action", "reject" }, { "itemId", this.InteractionInfo.ItemId } };
            // The command parameter is the reject reason. When the binding supplies one, its
            // ToString value is sent under "reason"; when the parameter is null, the key is left
            // out.
            if(reason != null) {
                data.Add("reason", reason.ToString());
            }
            JavascriptInvoker.ExecuteCallback(JavascriptInvoker.CallbackType.OfferedInteraction, data);
        }
    };

    /// <summary>
    /// These are plain auto-properties: setting them raises no PropertyChanged, so bindings see
    /// only the values present when they read them.
    /// </summary>
    public class InteractionInfo : BindableObject {
        public string ItemId { get; set; }
        public string ContactName { get; set; }
        public string ContactEmail { get; set; }
        public string Subject { get; set; }
        public string RightnowId { get; set; }
        public MediaType MediaType { get; set; }
    }
}
