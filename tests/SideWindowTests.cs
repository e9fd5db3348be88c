/*
 * Tests for the side-window toolbar assembly. They check that a doHttpRequest bus message makes a
 * POST with its payload, that a cookie string becomes cookies for an address, and that settings
 * are read from the registry with built-in defaults. The HTTP test runs a local HttpListener on a
 * background task. It sends the message through the internal bus port by reflection and waits for
 * the request to arrive.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using Five9IEToolbar;
using Five9IEToolbar.Settings;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Quavanor.Tests
{
    public class SideWindowTests
    {
        /// <summary>
        /// Storage reads its settings from this key under the current user. The storage test
        /// deletes the key before and after it runs.
        /// </summary>
        private const string SETTINGS_KEY = @"HKEY_CURRENT_USER\SOFTWARE\Quavanor\Adapter";

        [Fact]
        public void DoHttpRequestMessageIsPostedWithItsPayload()
        {
            // A random port between 20000 and 40000 lowers the chance of clashing with a listener
            // from another run. HttpListener requires the prefix to end with a slash.
            var port = new Random().Next(20000, 40000);
            var url = string.Format("http://127.0.0.1:{0}/relay/", port);
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();
                // The task serves exactly one request. It reads the whole body, answers with a
                // small JSON reply and returns the method and body for the asserts.
                var received = Task.Run(() =>
                {
                    var context = listener.GetContext();
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream))
                    {
                        body = reader.ReadToEnd();
                    }
                    var reply = System.Text.Encoding.UTF8.GetBytes("{\"ok\":true}");
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                    return Tuple.Create(context.Request.HttpMethod, body);
                });

                // The message must have this nesting: an Id, and a Request whose AttrName selects
                // doHttpRequest and whose Args carry the target Url and the Payload to send.
                var message = new JObject(new JProperty("message", new JObject(
                    new JProperty("Id", "7"),
                    new JProperty("Request", new JObject(
                        new JProperty("AttrName", "doHttpRequest"),
                        new JProperty("Args", new JObject(
                            new JProperty("Url", url),
                            new JProperty("Payload", new JObject(new JProperty("agent", "jdoe"))))))))));
                PostMessageToAddon(message.ToString());

                // The ten-second wait keeps the test from hanging if no request ever comes.
                // Disposing the listener at the end of the using block stops the pending
                // GetContext.
                Assert.True(received.Wait(TimeSpan.FromSeconds(10)));
                Assert.Equal("POST", received.Result.Item1);
                Assert.Equal("jdoe", (string)JObject.Parse(received.Result.Item2)["agent"]);
            }
        }

        /// <summary>
        /// What ExternalPort.PostMessageToAddon queues on the dispatcher, run at once: Mono's
        /// Dispatcher does not implement BeginInvoke(Delegate, params object[]).
        /// </summary>
        private static void PostMessageToAddon(string data)
        {
            // ExternalPort is internal, so it is looked up by name in the toolbar assembly and its
            // private handler is invoked on a new instance.
            var port = typeof(Five9ToolbarScriptingObject).Assembly.GetType("WelviVio.MsgBus.ExternalPort");
            port.GetMethod("PostMessageDelegateImpl", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Activator.CreateInstance(port), new object[] { data });
        }

        [Fact]
        public void CookieEntryGivesItsCookiesForTheAddress()
        {
            var address = new Uri("https://agent.example.test/clients/");
            var cookies = CookieHelper.GetIECookieContainer(address, "session=abc; lang=en").GetCookies(address);

            // The cookies are sorted before comparing so the result does not depend on the order
            // of the cookie collection.
            Assert.Equal(new[] { "lang=en", "session=abc" }, cookies.Cast<Cookie>().Select(c => c.ToString()).OrderBy(c => c));
        }

        [Fact]
        public void StorageReadsInstalledSettingsElseDefaults()
        {
            // Deleting the key first makes every property fall back to its default. Passing false
            // means a missing key does not throw.
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Quavanor\Adapter", false);
            Assert.Equal("app.quavanor.com", Storage.FreedomHost);
            Assert.Equal(string.Empty, Storage.IdpLoginUrl);
            Assert.Equal("ie.main.html", Storage.GetPage("ie_braranix"));

            Registry.SetValue(SETTINGS_KEY, "FreedomHost", "localhost:8443");
            Registry.SetValue(SETTINGS_KEY, "IdpLoginUrl", "https://idp.example.test/login");
            Registry.SetValue(SETTINGS_KEY, "ie_braranix", "braranix.main.html");
            try
            {
                // The same properties were read before the writes, so these asserts show that they
                // read the registry again on each access rather than caching.
                Assert.Equal("localhost:8443", Storage.FreedomHost);
                Assert.Equal("https://idp.example.test/login", Storage.IdpLoginUrl);
                Assert.Equal("braranix.main.html", Storage.GetPage("ie_braranix"));
                Assert.False(Storage.AllUsers);
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Quavanor\Adapter", false);
            }
        }
    }
}
