/*
 * Wraps the remote API behind BaseServer's Endpoint for one access key: starting, filling and
 * committing upload sessions, reading wave data and coded records, marking workloads as synced,
 * text analytics, project levels and updated record data. Each method builds and disposes its own
 * HttpClient and handler, adds the X-Eltazo-Access-Key header, and blocks on the async call with
 * .Result, so every call is synchronous and no connection is reused between calls. Upload calls
 * share an int session id: StartUploadSession returns one, WriteBatch sends batch.UploadSessionId
 * and CommitUploadSession sends sessionId. Because .Result is used, transport failures such as
 * timeouts arrive wrapped in AggregateException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Eltazo.API.IO.Commands;
using Eltazo.API.IO.QueryResults.AI;
using Eltazo.API.IO.Queries;
using Eltazo.API.IO.Queries.AI;
using Eltazo.API.IO.Queries.TA;
using Eltazo.API.Server;
using Eltazo.Domain.Api.IO;
using Eltazo.Domain.Api.IO.TA;
using Newtonsoft.Json;

namespace Eltazo.API.IO
{
    public class IoServer : BaseServer
    {

        public IoServer(string accessKey) : base(accessKey) { }

        /// <summary>
        /// Returns the int the server sends back as the session id; a non-success status throws
        /// HttpRequestException via EnsureSuccessStatusCode, and the body is never read into the
        /// message.
        /// </summary>
        public int StartUploadSession(Guid projectId)
        {
            using (HttpClientHandler httpClientHandler = new HttpClientHandler())
            using (HttpClient client = new HttpClient(httpClientHandler))
            {
                client.BaseAddress = new Uri(Endpoint);
                client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                var response = client.GetAsync("projects/" + projectId + "/startuploadsession").Result;
                response.EnsureSuccessStatusCode();

                return response.Content.ReadAsAsync<int>().Result;
            }
        }

        public void CommitUploadSession(Guid projectId, int sessionId, TimeSpan? timeout = null)
        {
            using (HttpClientHandler httpClientHandler = new HttpClientHandler())
            using (HttpClient client = new HttpClient(httpClientHandler))
            {
                client.BaseAddress = new Uri(Endpoint);
                // A null timeout gives five minutes, and a positive value up to int.MaxValue
                // milliseconds is used as is. Zero, negative or larger values leave HttpClient's
                // default of 100 seconds. For example, 30 minutes is 1,800,000 ms and is applied,
                // while 30 days is 2,592,000,000 ms and is ignored.
                if (!timeout.HasValue)
                    client.Timeout = TimeSpan.FromMinutes(5);
                else if (timeout.Value > TimeSpan.Zero && timeout.Value.TotalMilliseconds <= int.MaxValue)
                    client.Timeout = timeout.Value;
                client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                var response = client.PostAsync("projects/" + projectId + "/commituploadsession/" + sessionId, null).Result;
                // Unlike StartUploadSession, a failure here throws a plain Exception whose message
                // is the server's response text.
                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception(GetResponseContent(response));
                }
            }
        }

        public void WriteBatch(Guid projectId, UploadBatch batch)
        {
            using (HttpClientHandler httpClientHandler = new HttpClientHandler())
            using (HttpClient client = new HttpClient(httpClientHandler))
            {
                // Only the records go in the body, giving JSON like {"Records":[...]}; the session
                // id travels in the URL instead.
                var command = new UploadBatchCommand
                    {
                        Records = batch.Records
                    };

                client.BaseAddress = new Uri(Endpoint);
                client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                var jsonContent = JsonConvert.SerializeObject(command);
                var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                // A Guid concatenates in its default hyphenated form, so session 7 posts to
                // projects/<guid>/uploadinputbatch/7.
                var response = client.PostAsync("projects/" + projectId + "/uploadinputbatch/" + batch.UploadSessionId, content).Result;
                if (!response.IsSuccessStatusCode)
                    throw new Exception(GetResponseContent(response));
            }
        }

        public DataTable WaveData(Guid projectId, int waveId)
        {
            using (HttpClientHandler httpClientHandler = new HttpClientHandler())
            using (HttpClient client = new HttpClient(httpClientHandler))
            {
                client.BaseAddress = new Uri(Endpoint);
                client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                var response = client.GetAsync("projects/" + projectId + "/Waves/" + waveId + "/WaveData").Result;
                if (!response.IsSuccessStatusCode)
                    throw new Exception(GetResponseContent(response));

                return response.Content.ReadAsAsync<DataTable>().Result;
            }
        }

        public List<CodingRecord> GetCodedRecords(Guid projectId, int taskId, int waveId, bool excludeSyncedRecords)
        {
            using (HttpClientHandler httpClientHandler = new HttpClientHandler())
            using (HttpClient client = new HttpClient(httpClientHandler))
            {
                client.BaseAddress = new Uri(Endpoint);
                client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                // The bool concatenates as True or False, so the query string ends in
                // excludeSyncedRecords=True or excludeSyncedRecords=False.
                var response = client.GetAsync("projects/" + projectId + "/tasks/" + taskId + "/waves/" + waveId + "/GetCodedRecords?excludeSyncedRecords=" + excludeSyncedRecords).Result;
                if (!response.IsSuccessStatusCode)
                    throw new Exception(GetResponseContent(response));

                return response.Content.ReadAsAsync<List<CodingRecord>>().Result;
            }
        }

        /// <summary>
        /// Nothing is returned, so success is known only by the absence of an exception.
        /// </summary>
        public void MarkAsSynced(Guid projectId, MarkAsSyncedCommand command)
        {
            using (HttpClientHandler httpClientHandler = new HttpClientHandler())
            using (HttpClient client = new HttpClient(httpClientHandler))
            {
                client.BaseAddress = new Uri(Endpoint);
                client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                
                var jsonContent = JsonConvert.SerializeObject(command);
                var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                var response = client.PostAsync("projects/" + projectId + "/MarkAsSynced", content).Result;
                if (!response.IsSuccessStatusCode)
                    throw new Exception(GetResponseContent(response));
            }
        }

        public List<TaResult> ApplyTextAnalytics(ApplyTaQuery query)
        {
            using (HttpClientHandler httpClientHandler = new HttpClientHandler())
            using (HttpClient client = new HttpClient(httpClientHandler))
            {
                client.BaseAddress = new Uri(Endpoint);
                client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                var jsonContent = JsonConvert.SerializeObject(query);
                var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                // This route is not project-scoped: it sits under Ai/ rather than projects/{id}/.
                var response = client.PostAsync("Ai/ApplyTextAnalytics", content).Result;

                if (!response.IsSuccessStatusCode)
                    throw new Exception(GetResponseContent(response));

                return response.Content.ReadAsAsync<List<TaResult>>().Result;
            }
        }

        public List<ProjectLevel> GetProjectLevels(Guid projectId)
        {
            using (HttpClientHandler httpClientHandler = new HttpClientHandler())
            using (HttpClient client = new HttpClient(httpClientHandler))
            {
                client.BaseAddress = new Uri(Endpoint);
                client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                var response = client.GetAsync("projects/" + projectId + "/projectLevels").Result;
                // Like StartUploadSession, failure throws HttpRequestException without the
                // response text, unlike the methods that wrap the body in an Exception.
                response.EnsureSuccessStatusCode();

                return response.Content.ReadAsAsync<List<ProjectLevel>>().Result;
            }
        }

        public List<ProjectLevel> UpdateProjectLevels(Guid projectId, UpdateProjectLevelsCommand command)
        {
            using (HttpClientHandler httpClientHandler = new HttpClientHandler())
            using (HttpClient client = new HttpClient(httpClientHandler))
            {
                client.BaseAddress = new Uri(Endpoint);
                client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                var jsonContent = JsonConvert.SerializeObject(command);
                var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                // Uses PUT, and the reply is read back as the resulting list of project levels.
                var response = client.PutAsync("projects/" + projectId + "/projectlevels", content).Result;

                if (!response.IsSuccessStatusCode)
                    throw new Exception(GetResponseContent(response));

                return response.Content.ReadAsAsync<List<ProjectLevel>>().Result;
            }
        }

        public List<UpdatedRecordData> GetUpdatedRecordData(GetUpdatedRecordDataQuery query)
        {
            using (HttpClientHandler httpClientHandler = new HttpClientHandler())
            using (HttpClient client = new HttpClient(httpClientHandler))
            {
                client.BaseAddress = new Uri(Endpoint);
                client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                var jsonContent = JsonConvert.SerializeObject(query);
                var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                // The project id is sent twice, once in the URL and once inside the serialized
                // query.
                var response = client.PostAsync("projects/" + query.ProjectId + "/GetUpdatedRecordData", content).Result;
                if (!response.IsSuccessStatusCode)
                    throw new Exception(GetResponseContent(response));

                return response.Content.ReadAsAsync<List<UpdatedRecordData>>().Result;
            }
        }
    }
}
