/*
 * Drives the agent's login to RightNow chat and reports the outcome to the page through the
 * ChatLoggedIn callback. Login asks the session to log in and starts a ten-second timer. A status
 * event with a positive client id before the timer fires counts as success. The timer firing, an
 * exception, an invalid client id or a logged-out event during the wait counts as failure.
 * Engagement assignment and removal events maintain a dictionary of open chats, which Logout and
 * HasActiveChat consult. The session must be given through ChatSession before Login is called.
 */
using log4net;
using RightNow.AddIns.AddInViews;
using RightNow.AddIns.Common;
using System;
using Quavanor.RightNow.Freedom.CtiLib.WebBrowserInteraction;
using System.Timers;
using Quavanor.RightNow.Localization;
using System.Linq;
using Quavanor.RightNow.Freedom.CtiLib.Common;

namespace Quavanor.RightNow.Freedom.CtiLib.Modules.Chat
{
    public class RnChatBarViewModel
    {
        // Maximum amount of time to login to RN chat.
        private const int CHAT_LOGIN_TIMEOUT = 10000;
        private static readonly ILog log = LogManager.GetLogger(typeof(RnChatBarViewModel));

        /// <summary>
        /// Started by Login and fires CHAT_LOGIN_TIMEOUT milliseconds (10 s) later; it is stopped
        /// by a logged-in status event, by a failure or by Logout.
        /// </summary>
        Timer chatLoginTimer;
        /// <summary>
        /// Counts Logoff retries after unexpected logged-out events; each Login resets it, and
        /// retries stop after five.
        /// </summary>
        int logoutCounter = 0;
        /// <summary>
        /// Mirrors the LoggedIn flag of the last status event, except after an invalid client id,
        /// when it stays false.
        /// </summary>
        bool isLoggedIn = false;

        private bool chatAddIn = true;

        IChatSession _chatSession;
        /// <summary>
        /// Open chat engagements keyed by EngagementId; Logout refuses to log off while any remain.
        /// </summary>
        private readonly ObservableDictionary<long, ChatEngagementAssignmentEventArgs> _chats = new ObservableDictionary<long, ChatEngagementAssignmentEventArgs>();

        public RnChatBarViewModel()
        {
            chatLoginTimer = new Timer(CHAT_LOGIN_TIMEOUT);
            chatLoginTimer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
        }

        public IChatSession ChatSession
        {
            set
            {
                // Only the first session is kept and subscribed, and later assignments are
                // ignored, so its handlers are attached once.
                if(!chatAddIn || _chatSession != null)
                {
                    return;
                }
                this._chatSession = value;
                this._chatSession.EngagementAssignmentEvent += new EventHandler<ChatEngagementAssignmentEventArgs>(chatSession_EngagementAssignmentEvent);
                this._chatSession.EngagementRemovedEvent += new EventHandler<ChatEngagementRemovedEventArgs>(chatSession_EngagementRemovedEvent);
                this._chatSession.SessionStatusEvent += new EventHandler<ChatSessionStatusEventArgs>(chatSession_SessionStatusEvent);
                this._chatSession.SystemErrorEvent += new EventHandler<ChatSystemErrorEventArgs>(chatSession_SystemErrorEvent);
            }
        }

        /// <summary>
        /// Login to RN chat.
        /// </summary>
        public void Login()
        {
            log.InfoFormat("chatAddIn:{0}, isLoggedIn:{1} ", chatAddIn, this.isLoggedIn);
            // Calling Login again while already logged in does nothing.
            if (!chatAddIn || this.isLoggedIn) 
            {
                return;
            }

            logoutCounter = 0;

            try
            {
                // If no session was set or Login throws, the exception is caught and handled as a
                // failed login.
                this._chatSession.Login(true);
                chatLoginTimer.Start();
            }
            catch (Exception e)
            {
                log.Error("Exception: " + e.ToString());
                ChatLoginFailed();
            }
        }

        /// <summary>
        /// Logout from RN chat.
        /// </summary>
        public void Logout()
        {
            log.InfoFormat("Logout. logged: {0}, chats count: {1}", isLoggedIn, _chats.Count);
            // Skipped while any chat is still open, so an agent with active chats stays logged in.
            if (!chatAddIn || !this.isLoggedIn || _chats.Count > 0)
                return;
            chatLoginTimer.Stop();
            _chatSession.Logoff(true);
        }

        public bool HasActiveChat()
        {
            log.InfoFormat("HasActiveChat. logged: {0}, chats count: {1}", isLoggedIn, _chats.Count);
            if (chatAddIn && this.isLoggedIn && _chats.Count > 0)
            {
                return true;
            }
            return false;
        }

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread pool thread, so the handler re-queues
            // itself on the WPF dispatcher and state and UI are only touched there.
            if (!System.Windows.Application.Current.Dispatcher.CheckAccess())
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new ElapsedEventHandler(this.timer_Elapsed), sender, e);
                return;
            }
            chatLoginTimer.Stop();
            log.Info(String.Format("Check if chat session is created. IsLoggedIn: {0}", isLoggedIn));

            // No successful status event arrived within the ten-second wait.
            if (!isLoggedIn)
            {
                ChatLoginFailed();
            }
        }

        /// <summary>
        /// Tells the page that login failed by sending chat id -1 with the account id, then shows a
        /// localized warning; ShowMessageInMainApp suppresses the box if an identical one is
        /// already open.
        /// </summary>
        private void ChatLoginFailed()
        {
            chatLoginTimer.Stop();
            
            log.Error("Failed to login to RN chat");
            ChatInfo chatInfo = new ChatInfo();
            chatInfo.rightNowChatId = -1;
            chatInfo.rightNowId = Five9CtiLibContext.Instance.RightNowGlobalContext.AccountId;
            log.InfoFormat("Set rightNowId:{0}", chatInfo.rightNowId);
            JavascriptInvoker.ExecuteCallback(JavascriptInvoker.CallbackType.ChatLoggedIn, chatInfo);

            Five9CtiLibContext.Instance.ShowMessageInMainApp(Five9Localization.GetLocalizedString("MessageBox.Chat.LoginFailed.Content"),
                                                             Five9Localization.GetLocalizedString("MessageBox.Chat.LoginFailed.Caption"),
                                                              System.Windows.MessageBoxButton.OK,
                                                              System.Windows.MessageBoxImage.Exclamation);
        }

        private void chatSession_SystemErrorEvent(object sender, ChatSystemErrorEventArgs e)
        {
            log.ErrorFormat("Chat System Error Event received. Condition: {0}, Text: {1}",
                e.ErrorCondition,
                e.Text);
        }
                
        private void chatSession_SessionStatusEvent(object sender, ChatSessionStatusEventArgs e)
        {
            log.Info(String.Format("Chat Session Status Event received: clientId[{0}], e.loggedIn[{1}], IsLoggedIn[{2}], statusType[{3}]",
                e.ClientId, e.LoggedIn, isLoggedIn, e.StatusType.ToString()));
            if (e.LoggedIn)
            {
                // Only the change from logged out to logged in is handled here; repeated logged-in
                // events just keep isLoggedIn true.
                if (!this.isLoggedIn)
                {
                    chatLoginTimer.Stop();
                    // A client id of zero or less is treated as a failed login.
                    if (e.ClientId > 0)
                    {
                        ChatInfo chatInfo = new ChatInfo();
                        chatInfo.rightNowChatId = e.ClientId;
                        chatInfo.rightNowId = Five9CtiLibContext.Instance.RightNowGlobalContext.AccountId;

                        log.InfoFormat("Logged in to chat. rightNowChatId:{0}, rightNowId:{1}", chatInfo.rightNowChatId, chatInfo.rightNowId);

                        JavascriptInvoker.ExecuteCallback(JavascriptInvoker.CallbackType.ChatLoggedIn, chatInfo);

                        // For a fresh login, the agent is switched to the first status whose type
                        // is Availiable.
                        if (e.StatusType == global::RightNow.AddIns.Common.ChatActivityState.LoggedIn)
                        {
                            log.InfoFormat("ChangeState to AVAILABLE");
                            var lst = _chatSession.EnumerateAgentStatuses().ToList();
                            _chatSession.SetAgentStatus(global::RightNow.AddIns.Common.ChatActivityState.Availiable, lst.First(st => st.StatusType == global::RightNow.AddIns.Common.ChatActivityState.Availiable).StatusId);
                        }
                    }
                    else
                    {
                        log.Info("Invalid chat client ID");
                        ChatLoginFailed();
                        // Left logged out, so a later Login can try again.
                        return;
                    }
                }
            }
            else
            {
                //Logged out
                if (!isLoggedIn)
                {
                    // The logged-out event came while the login timer was still waiting, so the
                    // login attempt is reported as failed.
                    if (chatLoginTimer.Enabled)
                    {
                        ChatLoginFailed();
                    }
                    else
                    {
                        // Otherwise the event is treated as a failed logoff and Logoff(false) is
                        // retried. From the sixth unexpected event until the next Login, it is
                        // only logged.
                        log.Error("Error during loggin out from chat. Try one more time.");
                        try
                        {
                            logoutCounter++;
                            if (logoutCounter <= 5)
                            {
                                _chatSession.Logoff(false);
                            }
                            else
                            {
                                log.Info("Maximum attempts is reached");
                            }
                        }
                        catch (Exception ex)
                        {
                            log.Error("Exception: " + ex.ToString());
                        }
                    }
                }
            }
            // Stored last, because the checks above compare the new state with the previous value.
            isLoggedIn = e.LoggedIn;
        }
        
        private void chatSession_EngagementAssignmentEvent(object sender, ChatEngagementAssignmentEventArgs e)
        {
            log.Info("Chat assigned to agent: " + e.EngagementId);
            // Makes HasActiveChat return true and blocks Logout until the matching removal event
            // arrives.
            this._chats.Add(e.EngagementId, e);
        }

        private void chatSession_EngagementRemovedEvent(object sender, ChatEngagementRemovedEventArgs e)
        {
            log.Info("Chat removed from agent: " + e.EngagementId);
            this._chats.Remove(e.EngagementId);
        }
    }
}
