/*
 * Starts an upload session for a project fixed at construction, returning the int session id the
 * server sends back; internal to this assembly.
 */
using System;
using System.Net.Http;
using Eltazo.API.IO.Commands;
using Eltazo.Domain.Api.IO;
using Newtonsoft.Json;

namespace Eltazo.API.Server
{
    internal class WriteServer : BaseServer
    {
        /// <summary>
        /// Set once in the constructor and used in every URL, so one instance only ever targets one
        /// project.
        /// </summary>
        private readonly Guid _selectedProject;

        public WriteServer(string accessKey, Guid selectedProject) : base(accessKey)
        {
            _selectedProject = selectedProject;
        }

        public int StartUploadSession()
        {
            using (HttpClientHandler httpClientHandler = new HttpClientHandler())
            using (HttpClient client = new HttpClient(httpClientHandler))
            {
                client.BaseAddress = new Uri(Endpoint);
                client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                var response = client.GetAsync("projects/" + _selectedProject + "/startuploadsession").Result;
                response.EnsureSuccessStatusCode();

                return response.Content.ReadAsAsync<int>().Result;
            }
        }
    }
}
