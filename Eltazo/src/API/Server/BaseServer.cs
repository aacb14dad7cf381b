/*
 * Base for the HTTP server wrappers: it stores the access key, picks the endpoint once at
 * construction from the EltazoEndpoint app setting or a built-in default, and offers a helper that
 * reads a response body as text for error messages.
 */
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace Eltazo.API.Server
{
    public abstract class BaseServer
    {
        public string Endpoint { get; private set; }
        /// <summary>
        /// Has a public setter, so callers can change this flag without changing Endpoint itself.
        /// </summary>
        public bool EndpointOverridden { get; set; }

        protected BaseServer(string accessKey)
        {
            AccessKey = accessKey;

            // A present but empty EltazoEndpoint setting counts as absent, so the default
            // endpoint is used.
            if (ConfigurationManager.AppSettings.AllKeys.Contains("EltazoEndpoint")
                && ConfigurationManager.AppSettings["EltazoEndpoint"] != "")
            {
                Endpoint = ConfigurationManager.AppSettings["EltazoEndpoint"];
                EndpointOverridden = true;
            }
            else
            {
                Endpoint = "https://api.coding-service.example/";
                EndpointOverridden = false;
            }

        }

        protected string AccessKey { get; }

        /// <summary>
        /// Reads the whole body by blocking on the stream task; derived classes use it to turn a
        /// failed response into an exception message.
        /// </summary>
        protected string GetResponseContent(HttpResponseMessage response)
        {
            using (Stream stream = response.Content.ReadAsStreamAsync().Result)
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
