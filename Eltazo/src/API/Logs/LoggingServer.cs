/*
 * Posts a sync-execution record as JSON to Logs/LogSyncExecution, using the endpoint and access
 * key that BaseServer sets up; each call creates and disposes its own HttpClient and blocks until
 * the response arrives.
 */
using System;
using System.Net.Http;
using System.Text;
using Eltazo.API.Server;
using Eltazo.Domain.Api.Logging.Sync;
using Newtonsoft.Json;

namespace Eltazo.API.Logs
{
    public class LoggingServer : BaseServer
    {
        public LoggingServer(string accessKey) : base(accessKey) { }

        public void LogSyncExecution(SyncExecution item)
        {
            using (HttpClientHandler httpClientHandler = new HttpClientHandler())
            using (HttpClient client = new HttpClient(httpClientHandler))
            {
                client.BaseAddress = new Uri(Endpoint);
                client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);
                
                var jsonContent = JsonConvert.SerializeObject(item);
                var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                var response = client.PostAsync("Logs/LogSyncExecution", content).Result;

                // A failed log call throws with the response body as its message, so the error
                // reaches the caller rather than being swallowed.
                if (!response.IsSuccessStatusCode)
                    throw new Exception(GetResponseContent(response));
            }
        }
    }
}
