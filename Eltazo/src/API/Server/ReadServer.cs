/*
 * Fetches one project by Guid from projects/{id} and deserializes it; internal, so only this
 * assembly can use it.
 */
using System;
using System.Net.Http;
using Eltazo.Domain.Api.Config;

namespace Eltazo.API.Server
{
    internal class ReadServer : BaseServer
    {
        public ReadServer(string accessKey) : base(accessKey){}

        public Project GetProject(Guid projectId)
        {
            using (HttpClientHandler httpClientHandler = new HttpClientHandler())
            using (HttpClient client = new HttpClient(httpClientHandler))
            {
                client.BaseAddress = new Uri(Endpoint);
                client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);
                    
                var response = client.GetAsync("projects/" + projectId).Result;
                // A non-success status throws HttpRequestException before any attempt to read the
                // body as a Project.
                response.EnsureSuccessStatusCode();

                return response.Content.ReadAsAsync<Project>().Result;
            }
        }
    }
}
