/*
 * Turns call events, each a string-keyed message dictionary, into bindable call state and a toast.
 * CallEvent sends each event name to the create, update or delete handler. Each handler refreshes
 * CallInfo, CanReject and IsActive from the message, then opens or closes the one toast held in
 * toastCall. The Answer and Reject commands send the current CallInfo.Id back through the
 * JavaScript callback bridge. An update that marks the call active closes its toast and asks the
 * interaction view model to reject its toasts.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Quavanor.RightNow.Freedom.CtiLib.Common;
using Quavanor.RightNow.Freedom.CtiLib.UI.Toast;
using Quavanor.RightNow.Freedom.CtiLib.WebBrowserInteraction;
using log4net;

namespace Quavanor.RightNow.Freedom.CtiLib.Modules.Call {
    public class CallViewModel : BindableObject {
        private static readonly ILog log = LogManager.GetLogger(typeof(CallViewModel));


        /// <summary>
        /// At most one call toast is tracked: CallCreated sets it, and CloseToast releases it only
        /// when the call id matches.
        /// </summary>
        private ToastWindow toastCall;

        private bool _canReject;
        public bool CanReject {
            get {
                return _canReject;
            }
            set {
                _canReject = value;
                OnPropertyChanged(() => CanReject);
            }
        }

        private bool _isActive;
        public bool IsActive {
            get {
                return _isActive;
            }
            set {
                _isActive = value;
                OnPropertyChanged(() => IsActive);
            }
        }
        

        private CallInfo _callInfo;
        public CallInfo CallInfo {
            get {
                return _callInfo;
            }
            set {
                _callInfo = value;
                OnPropertyChanged(() => this.CallInfo);
            }
        }

        public void CallEvent(string eventName, Dictionary<string, string> messageDict) {
            switch (eventName) {
                case "vcc:call:created":
                    CallCreated(messageDict);
                    break;
                case "vcc:call:deleted":
                    CallDeleted(messageDict);
                    break;
                case "vcc:call:updated":
                    CallUpdated(messageDict);
                    break;
                default:
                    // An unknown event name is only logged, and no property changes.
                    log.ErrorFormat("Wrong event name: {0}, message: {1}", eventName, messageDict.ToString());
                    break;
            }
        }

        public void CallCreated(Dictionary<string, string> messageDict) {
            log.Info("Call created " + messageDict["Id"]);
            // A toast still open for an earlier call is closed, as its buttons would act on this call.
            if (toastCall != null && toastCall.IsLoaded) {
                toastCall.Close();
            }
            UpdateCallProperties(messageDict);
            log.Info("Add call toast");
            // The toast is built after UpdateCallProperties, so the view model it receives already
            // holds the new CallInfo and flags.
            toastCall = new ToastCallView(15, this);
        }

        public void CallUpdated(Dictionary<string, string> messageDict) {
            log.Info("Call updated " + messageDict["Id"]);
            UpdateCallProperties(messageDict);
            // Only an active call clears toasts: its own toast closes if the id matches, then the
            // interaction view model rejects its toasts with CallTaskActive.
            if (IsActive) {
                CloseToast(messageDict["Id"]);
                Five9CtiModules.InteractionViewModel.RejectAllToasts(ToastReason.CallTaskActive);
            }
        }

        public void CallDeleted(Dictionary<string, string> messageDict) {
            log.Info("Call deleted " + messageDict["Id"]);
            CloseToast(messageDict["Id"]);
        }

        private void UpdateCallProperties(Dictionary<string, string> messageDict) {
            this.CallInfo = CreateCallInfo(messageDict);
            // bool.Parse accepts "True" or "true" and throws FormatException on other text. A
            // missing key throws KeyNotFoundException after CallInfo has already been replaced,
            // which leaves the flags unchanged.
            this.CanReject = bool.Parse(messageDict["CanReject"]);
            this.IsActive = bool.Parse(messageDict["IsActive"]);
        }

        private void CloseToast(string id) {
            // The id check stops an event for another call from closing this call's toast, and
            // IsLoaded skips a toast whose window is no longer loaded.
            if (toastCall != null && toastCall.IsLoaded && this.CallInfo.Id.Equals(id)) {
                log.Info("Close toast for call: " + id);
                toastCall.Close();
                toastCall = null;
            } else {
                log.InfoFormat("No toast for call or call id is wrong. CallInfo.id:{0}, call deleted id:{1}", this.CallInfo?.Id, id);
            }
        }
        
        private CallInfo CreateCallInfo(Dictionary<string, string> messageDict) {
            CallInfo info = new CallInfo();
            info.Ani = messageDict["Ani"];
            info.CallType = messageDict["CallType"];
            info.Id = messageDict["Id"];
            // Campaign is optional, and a message without it gets the literal "None". Ani,
            // CallType and Id are required, and a missing one throws KeyNotFoundException.
            if(messageDict.ContainsKey("Campaign")) {
                info.Campaign = messageDict["Campaign"];
            } else {
                info.Campaign = "None";
            }
            return info;
        }

        private ICommand _answerCommand;
        public ICommand AnswerCommand {
            get {
                // The command is created on first read and then reused, so every binding sees the
                // same instance.
                return _answerCommand ?? (_answerCommand = new RelayCommand(param => AnswerCommand_Executed(param), param => AnswerCommand_CanExecute()));
            }
        }

        bool AnswerCommand_CanExecute() {
            return true;
        }

        void AnswerCommand_Executed(object state) {
            log.Info("Answer - Executed: " + state);
            // Answer sends the id of the latest created or updated call, whatever CallInfo holds
            // at that moment.
            Dictionary<string, string> data = new Dictionary<string, string> { { "id", this.CallInfo.Id } };
            JavascriptInvoker.ExecuteCallback(JavascriptInvoker.CallbackType.MakeAnswer, data);
        }

        private ICommand _rejectCommand;
        public ICommand RejectCommand {
            get {
                return _rejectCommand ?? (_rejectCommand = new RelayCommand(param => RejectCommand_Executed(param), param => RejectCommand_CanExecute()));
            }
        }

        bool RejectCommand_CanExecute() {
            // Reject is enabled by CanReject, which each create or update message sets.
            return this.CanReject;
        }

        void RejectCommand_Executed(object state) {
            log.Info("Reject - Executed: " + state);
            Dictionary<string, string> data = new Dictionary<string, string> { { "id", this.CallInfo.Id } };
            JavascriptInvoker.ExecuteCallback(JavascriptInvoker.CallbackType.RejectCall, data);
        }
    }
}
