using System.Net;
using System.Text;

namespace WelviVio.MsgBus
{
    /// <summary>
    /// HTTP requests that the page asks the side window to make.
    /// </summary>
    class ClientProxy
    {
        /// <summary>
        /// POSTs the JSON payload to url and returns the reply body.
        /// </summary>
        public static string UploadString(string url, string payload)
        {
            using (var client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                return client.UploadString(url, "POST", payload);
            }
        }
    }
}
