/*
 * Handles messages that ExternalPort raises from script. For a doHttpRequest request it reads a
 * url and payload from the request args, passes them to ClientProxy.UploadString, parses the reply
 * as JSON and posts back a message with the original id and either the response or an error text.
 * Other attribute names get no reply. ExternalPort creates one processor in its constructor,
 * subscribes it to its event and is the port every reply goes through.
 */
using Newtonsoft.Json;
using System;
using System.Windows.Threading;

namespace WelviVio.MsgBus
{
    class MessageProcessor
    {
        /// <summary>
        /// The logger is keyed to ExternalPort, so entries from here appear under that logger name.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger
         (typeof(ExternalPort));
        private ExternalPort msgBus;

        public MessageProcessor(ExternalPort msgBus)
        {
            this.msgBus = msgBus;
        }

        public void OnExternalPortMessage(object sender, EventArgsEx ea)
        {
            log.Debug("OnExternalPortMessage:" + ea.data);
            Message message = ea.data;

            // Any other AttrName falls through silently, so the caller never hears back for it.
            if (message.Request.AttrName == "doHttpRequest")
            {
                // This runs outside the try, so bad args throw to the event raiser, where
                // PostMessageDelegateImpl logs and swallows the exception with no reply.
                DoHttpRequestMethod o = JsonConvert.DeserializeObject<DoHttpRequestMethod>
                  (message.Request.Args.ToString());

                // A null payload is sent as an empty string. Otherwise the payload's ToString is
                // sent, which for a JSON token is its JSON text.
                try
                {
                    // Make http request
                    string postResponse = ClientProxy.UploadString
                      (o.Url, o.Payload != null ? o.Payload.ToString() : "");

                    log.Debug("postResponse: " + postResponse);

                    {
                        // Parse throws when the reply is not a JSON object, such as plain text or
                        // an array, and the catch then sends an error reply.
                        Newtonsoft.Json.Linq.JObject jsonTmp =
                          Newtonsoft.Json.Linq.JObject.Parse(postResponse);
                        log.Debug("parsedPostResponse: " + jsonTmp);

                        // Builds {"message":{"id":<id>,"response":<parsed reply>}} so the script
                        // side can match the reply to its request by id.
                        Newtonsoft.Json.Linq.JObject tmpMessage =
                          new Newtonsoft.Json.Linq.JObject(
                          new Newtonsoft.Json.Linq.JProperty("message",
                             new Newtonsoft.Json.Linq.JObject(
                                new Newtonsoft.Json.Linq.JProperty("id", message.Id),
                                new Newtonsoft.Json.Linq.JProperty("response", jsonTmp)
                          )));
                        log.Debug("PostMessageToJs response: " + tmpMessage);
                        msgBus.PostMessageToJs(tmpMessage.ToString());
                    }
                }
                catch (Exception e)
                {
                    log.Error("Exception: " + e);

                    // Builds {"message":{"id":<id>,"error":{"what":"failed to do http
                    // request:<exception text>"}}}, with the full exception text included.
                    Newtonsoft.Json.Linq.JObject tmpMessage =
                      new Newtonsoft.Json.Linq.JObject(
                      new Newtonsoft.Json.Linq.JProperty("message",
                         new Newtonsoft.Json.Linq.JObject(
                            new Newtonsoft.Json.Linq.JProperty("id", message.Id),
                            new Newtonsoft.Json.Linq.JProperty("error",
                               new Newtonsoft.Json.Linq.JObject(
                                  new Newtonsoft.Json.Linq.JProperty("what",
                                    "failed to do http request:" + e.ToString()))))));
                    log.Debug("exception PostMessageToJs response: " + tmpMessage);
                    msgBus.PostMessageToJs(tmpMessage.ToString());
                }
            }
        }

    }
}
