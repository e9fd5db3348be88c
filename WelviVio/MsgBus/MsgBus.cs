/*
 * Defines the JSON message shapes and ExternalPort, the bridge between script callbacks and the
 * host. Script registers callbacks through OnMessageFromAddon and sends JSON through
 * PostMessageToAddon. Both calls are queued on the current thread's Dispatcher, so the callback
 * list and message handling run there. A "connect" message is answered to every callback, and
 * anything else is deserialized into a Message and raised on OnMessageFromJs for the
 * MessageProcessor. Replies go out through PostMessageToJs, which calls each COM callback and
 * drops any that throw.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace WelviVio.MsgBus
{
    class Message
    {
        public string HostId { get; set; }
        /// <summary>
        /// Echoed back in every reply so the sender can pair it with its request.
        /// </summary>
        public string Id { get; set; }
        public Request Request { get; set; }
    }

    class Request
    {
        public string ObjectId { get; set; }
        public string Verb { get; set; }
        /// <summary>
        /// Chooses the action. MessageProcessor only acts on "doHttpRequest".
        /// </summary>
        public string AttrName { get; set; }
        /// <summary>
        /// Typed as object so Json.NET keeps the raw JSON token, which is later deserialized into
        /// an action-specific type such as DoHttpRequestMethod.
        /// </summary>
        public Object Args { get; set; }
    }

    class DoHttpRequestMethod
    {
        public string Url { get; set; }
        public Object Payload { get; set; }
    }

    class EventArgsEx : EventArgs
    {
        private readonly Message m_data;

        public EventArgsEx(Message data)
        {
            m_data = data;
        }

        public Message data
        {
            get
            {
                return m_data;
            }
        }

    }

    class ExternalPort
    {
        private OnMessageDelegate onMessageHandler;
        private PostMessageDelegate postMessageHandler;
        /// <summary>
        /// Holds script function objects. OnMessageDelegateImpl keeps out duplicates, and
        /// PostMessageToJs removes callbacks that fail.
        /// </summary>
        private List<object> jsCallbacks = new List<object>();
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger
          (typeof(ExternalPort));

        public event EventHandler<EventArgsEx> OnMessageFromJs;

        private delegate void OnMessageDelegate(object callback);
        private delegate void PostMessageDelegate(Object data);

        public ExternalPort()
        {
            onMessageHandler = OnMessageDelegateImpl;
            postMessageHandler = PostMessageDelegateImpl;
            MessageProcessor mp = new MessageProcessor(this);
            OnMessageFromJs += mp.OnExternalPortMessage;
        }

        public void PostMessageToJs(string data)
        {
            // Failed callbacks are removed after the loop, because removing from a List during
            // foreach throws InvalidOperationException.
            List<object> unused_callbacks = new List<object>();
            foreach (dynamic jsCallback in jsCallbacks)
            {
                // Only COM objects are invoked. Other entries are skipped but stay in the list.
                if (jsCallback != null && jsCallback.GetType().FullName.Equals("System.__ComObject"))
                {
                    try
                    {
                        log.Debug("PostMessageToJs: " + data);
                        jsCallback(data);
                    }
                    catch (Exception e)
                    {
                        log.Error("Exception:" + e);
                        // connection is lost, remove from list.
                        unused_callbacks.Add(jsCallback);
                    }
                }
            }
            foreach (var cb in unused_callbacks)
            {
                jsCallbacks.Remove(cb);
            }
        }

        public void OnMessageFromAddon(Object callback)
        {
            // BeginInvoke queues the registration and returns at once, so the callback is not in
            // the list until the dispatcher runs it.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.
                BeginInvoke(onMessageHandler, callback);
        }

        public void PostMessageToAddon(Object data)
        {
            System.Windows.Threading.Dispatcher.CurrentDispatcher.
                BeginInvoke(postMessageHandler, data);
        }

        private void OnMessageDelegateImpl(Object callback)
        {
            if (!jsCallbacks.Contains(callback))
            {
                jsCallbacks.Add(callback);
            }
        }

        private void PostMessageDelegateImpl(Object data)
        {
            // Takes the string form of whatever the script passed. The text is parsed as JSON
            // below.
            string tmp = ((dynamic)data).ToString();

            // With no subscriber nothing is handled, not even connect. The constructor always
            // subscribes one.
            if (OnMessageFromJs != null)
            {
                log.Debug("PostMessageDelegateImpl:" + data);
                try
                {
                    Newtonsoft.Json.Linq.JObject jsonTmp = Newtonsoft.Json.Linq.JObject.Parse(tmp);
                    // For example, {"message":"connect"} sends {"message":"connected:"} to every
                    // callback. A missing "message" key gives null here and throws into the catch.
                    if (jsonTmp["message"].ToString() == "connect")
                    {
                        Newtonsoft.Json.Linq.JObject tmp_msg = new Newtonsoft.Json.Linq.JObject(new Newtonsoft.Json.Linq.JProperty("message", "connected:"));
                        log.Debug("PostMessageToJs:" + tmp_msg);
                        PostMessageToJs(tmp_msg.ToString());
                    }
                    else
                    {
                        // For example,
                        // {"message":{"id":"7","request":{"attrName":"doHttpRequest","args":{...}}}}.
                        // The inner object is reserialized and bound to Message, and Json.NET
                        // matches property names without regard to case.
                        Message o = JsonConvert.DeserializeObject<Message>(jsonTmp["message"].ToString());
                        log.Debug("OnMessageFromJs:" + o);
                        OnMessageFromJs(this, new EventArgsEx(o));
                    }
                }
                catch (Exception e)
                {
                    // Parse failures and exceptions from handlers are only logged. The script side
                    // gets no reply.
                    log.Error("Exception: " + e);
                }
            }
        }

    }
}
