/*
 * Wraps a configuration HTTP API in blocking methods for projects, tasks, codeframes with their
 * items and translations, variables, waves and languages. Each call builds a fresh
 * HttpClientHandler and HttpClient, points it at the inherited Endpoint, attaches the access key
 * header, sends one request on a relative path and disposes both before returning. Request bodies
 * are command objects serialized with Json.NET as UTF-8 JSON, and response bodies are read back
 * into domain types with ReadAsAsync. Calls share no state beyond the base class's Endpoint and
 * AccessKey, so they can be made in any order.
 */
using Eltazo.API.Server;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using Eltazo.API.Config.CommandResults.Codeframes;
using Newtonsoft.Json;
using Eltazo.Logic.API.Commands.Config.CodeframeItems;
using Eltazo.API.Config.Commands.CodeframeItemTranslations;
using Eltazo.API.Config.Commands.Tasks;
using Eltazo.Logic.API.Commands.Config.Codeframes;
using Eltazo.Logic.API.Commands.Config.Projects;
using Eltazo.Logic.API.Commands.Config.Waves;
using Eltazo.Logic.API.Commands.Config.Variables;
using Eltazo.Domain.Api.Config;
using Eltazo.Domain.Api.IO.Codeframes;
using Eltazo.API.Config.Commands.Variables;
using Eltazo.API.Config.Commands.Waves;

namespace Eltazo.API.Config
{
    /// <summary>
    /// Two failure conventions coexist, decided per method: the methods that set an Accept header
    /// throw a plain Exception whose message is the text from GetResponseContent, while all the
    /// others call EnsureSuccessStatusCode, which throws HttpRequestException.
    /// </summary>
    public class ConfigServer : BaseServer
    {
        /// <summary>
        /// The access key is passed to the base class and sent on every request as the
        /// X-Eltazo-Access-Key header.
        /// </summary>
        public ConfigServer(string accessKey) : base(accessKey)
        {
        }

        #region Projects
        /// <summary>
        /// GETs projects and turns the JSON array into a list; an empty array gives an empty list,
        /// not null.
        /// </summary>
        public List<Project> ListProjects()
        {
            // A new handler per call also means a new connection pool, so no connection is reused
            // from one call to the next.
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    // TryAddWithoutValidation skips format checks on the value, so the key is sent
                    // exactly as given.
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);
                    // Asks the server for JSON responses; only the methods that raise a plain
                    // Exception on failure set this header.
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    // .Result blocks the calling thread until the response arrives; a transport
                    // failure or timeout therefore surfaces as an AggregateException wrapping the
                    // real error.
                    var response = client.GetAsync($"projects").Result;

                    // The status is checked before the body is read, so an error response is never
                    // deserialized as data; its text becomes the exception message instead.
                    if (!response.IsSuccessStatusCode)
                        throw new Exception(GetResponseContent(response));

                    // Reading the body is also blocked on with .Result, so a body that cannot be
                    // deserialized surfaces wrapped in AggregateException too.
                    return response.Content.ReadAsAsync<List<Project>>().Result;
                }
            }
        }

        /// <summary>
        /// POSTs the serialized command and returns the Project the server sends back, not anything
        /// built locally from the command.
        /// </summary>
        public Project CreateProject(CreateProjectCommand command)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    // Json.NET with default settings writes every public member, and null members
                    // are sent as JSON null rather than left out.
                    var content = new StringContent(JsonConvert.SerializeObject(command), System.Text.Encoding.UTF8, "application/json");

                    var response = client.PostAsync($"projects", content).Result;

                    if (!response.IsSuccessStatusCode)
                        throw new Exception(GetResponseContent(response));

                    return response.Content.ReadAsAsync<Project>().Result;
                }
            }
        }

        /// <summary>
        /// Builds the UpdateProjectCommand itself from the two arguments, so the id in the path and
        /// the id in the body always agree.
        /// </summary>
        public Project UpdateProject(Guid id, string projectName)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    var command = new UpdateProjectCommand { Id = id, ProjectName = projectName };

                    var content = new StringContent(JsonConvert.SerializeObject(command), System.Text.Encoding.UTF8, "application/json");

                    var response = client.PutAsync($"projects/{id}", content).Result;

                    if (!response.IsSuccessStatusCode)
                        throw new Exception(GetResponseContent(response));

                    return response.Content.ReadAsAsync<Project>().Result;
                }
            }
        }

        /// <summary>
        /// Sends DELETE projects/{id} and returns whatever Project the server puts in the response
        /// body.
        /// </summary>
        public Project DeleteProject(Guid id)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    var response = client.DeleteAsync($"projects/{id}").Result;

                    if (!response.IsSuccessStatusCode)
                        throw new Exception(GetResponseContent(response));

                    return response.Content.ReadAsAsync<Project>().Result;
                }
            }
        }
        #endregion

        #region Tasks

        /// <summary>
        /// Task here is a type from the imported config namespaces, not
        /// System.Threading.Tasks.Task, whose namespace is not imported; the list holds the tasks
        /// under projects/{projectId}/tasks.
        /// </summary>
        public List<Task> Tasks(Guid projectId)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    var response = client.GetAsync($"projects/{projectId}/tasks").Result;

                    if (!response.IsSuccessStatusCode)
                        throw new Exception(GetResponseContent(response));

                    return response.Content.ReadAsAsync<List<Task>>().Result;
                }
            }
        }

        /// <summary>
        /// The project segment of the path comes from command.ProjectId, so the command must carry
        /// it; the same value is also serialized into the body.
        /// </summary>
        public Task CreateTask(CreateTaskCommand command)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    var content = new StringContent(JsonConvert.SerializeObject(command), System.Text.Encoding.UTF8, "application/json");

                    var response = client.PostAsync($"projects/{command.ProjectId}/tasks", content).Result;

                    if (!response.IsSuccessStatusCode)
                        throw new Exception(GetResponseContent(response));

                    return response.Content.ReadAsAsync<Task>().Result;
                }
            }
        }

        /// <summary>
        /// PUTs to the project's task collection path with no task id in it, so the task to change
        /// is identified only by what the serialized command carries.
        /// </summary>
        public Task UpdateTask(Guid projectId, UpdateTaskCommand command)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    var content = new StringContent(JsonConvert.SerializeObject(command), System.Text.Encoding.UTF8, "application/json");

                    var response = client.PutAsync($"projects/{projectId}/tasks", content).Result;

                    if (!response.IsSuccessStatusCode)
                        throw new Exception(GetResponseContent(response));

                    return response.Content.ReadAsAsync<Task>().Result;
                }
            }
        }

        /// <summary>
        /// Unlike UpdateTask, the task id is part of the path, and the deleted task is read back
        /// from the response.
        /// </summary>
        public Task DeleteTask(Guid projectId, int taskId)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    var response = client.DeleteAsync($"projects/{projectId}/tasks/{taskId}").Result;

                    if (!response.IsSuccessStatusCode)
                        throw new Exception(GetResponseContent(response));

                    return response.Content.ReadAsAsync<Task>().Result;
                }
            }
        }
        #endregion

        #region CodeFrame

        /// <summary>
        /// Fetches one codeframe by id; no Accept header is set here, so the response format is
        /// left to the server's default.
        /// </summary>
        public Codeframe Codeframe(Guid codeframeId)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                    var response = client.GetAsync($"codeframes/{codeframeId}").Result;

                    // EnsureSuccessStatusCode throws HttpRequestException for any status outside
                    // 200–299; its message names the status but not the response body, unlike the
                    // GetResponseContent convention used for projects and tasks.
                    response.EnsureSuccessStatusCode();

                    return response.Content.ReadAsAsync<Codeframe>().Result;
                }
            }
        }

        /// <summary>
        /// Creates a codeframe from the command and returns the codeframe the server sends back.
        /// </summary>
        public Codeframe CreateCodeframe(CreateCodeframeCommand command)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                    var content = new StringContent(JsonConvert.SerializeObject(command), System.Text.Encoding.UTF8, "application/json");
                    var response = client.PostAsync($"codeframes", content).Result;

                    response.EnsureSuccessStatusCode();

                    return response.Content.ReadAsAsync<Codeframe>().Result;
                }
            }
        }

        /// <summary>
        /// Adds items to the codeframe named in the path and returns a CodeframeChangeResult, the
        /// result type shared by every item and translation batch call below.
        /// </summary>
        public CodeframeChangeResult AddCodeframeItems(Guid codeframeId, CreateCodeframeItemsCommand command)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                    var content = new StringContent(JsonConvert.SerializeObject(command), System.Text.Encoding.UTF8, "application/json");
                    var response = client.PostAsync($"codeframes/{codeframeId}/codeframeitems", content).Result;

                    response.EnsureSuccessStatusCode();

                    return response.Content.ReadAsAsync<CodeframeChangeResult>().Result;
                }
            }
        }

        /// <summary>
        /// Same path as AddCodeframeItems but with PUT, so the HTTP verb alone decides between
        /// adding and updating items.
        /// </summary>
        public CodeframeChangeResult UpdateCodeframeItems(Guid codeframeId, UpdateCodeframeItemsCommand command)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                    var content = new StringContent(JsonConvert.SerializeObject(command), System.Text.Encoding.UTF8, "application/json");
                    var response = client.PutAsync($"codeframes/{codeframeId}/codeframeitems", content).Result;

                    response.EnsureSuccessStatusCode();

                    return response.Content.ReadAsAsync<CodeframeChangeResult>().Result;
                }
            }
        }

        /// <summary>
        /// Deletion is a POST to the deletebatch path rather than a DELETE: the batch travels in
        /// the request body, and HttpClient.DeleteAsync has no content parameter.
        /// </summary>
        public CodeframeChangeResult DeleteCodeframeItems(Guid codeframeId, DeleteCodeframeItemsCommand command)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                    var content = new StringContent(JsonConvert.SerializeObject(command), System.Text.Encoding.UTF8, "application/json");
                    var response = client.PostAsync($"codeframes/{codeframeId}/codeframeitems/deletebatch", content).Result;

                    response.EnsureSuccessStatusCode();

                    return response.Content.ReadAsAsync<CodeframeChangeResult>().Result;
                }
            }
        }

        /// <summary>
        /// Unlike the item calls, the codeframe id comes from command.CodeframeId rather than from
        /// a parameter. One command type serves add, update and delete of translations; only the
        /// verb and path differ: POST, PUT, and POST to deletebatch.
        /// </summary>
        public CodeframeChangeResult AddCodeframeItemTranslations(CodeframeItemTranslationsCommand command)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                    var content = new StringContent(JsonConvert.SerializeObject(command), System.Text.Encoding.UTF8, "application/json");
                    var response = client.PostAsync($"codeframes/{command.CodeframeId}/codeframeitemtranslations/", content).Result;

                    response.EnsureSuccessStatusCode();

                    return response.Content.ReadAsAsync<CodeframeChangeResult>().Result;
                }
            }
        }

        /// <summary>
        /// Differs from AddCodeframeItemTranslations only in using PUT on the same path.
        /// </summary>
        public CodeframeChangeResult UpdateCodeframeItemTranslations(CodeframeItemTranslationsCommand command)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                    var content = new StringContent(JsonConvert.SerializeObject(command), System.Text.Encoding.UTF8, "application/json");
                    var response = client.PutAsync($"codeframes/{command.CodeframeId}/codeframeitemtranslations/", content).Result;

                    response.EnsureSuccessStatusCode();

                    return response.Content.ReadAsAsync<CodeframeChangeResult>().Result;
                }
            }
        }

        /// <summary>
        /// Mirrors DeleteCodeframeItems: a POST to the deletebatch path, with the translations to
        /// remove carried in the body.
        /// </summary>
        public CodeframeChangeResult DeleteCodeframeItemTranslations(CodeframeItemTranslationsCommand command)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                    var content = new StringContent(JsonConvert.SerializeObject(command), System.Text.Encoding.UTF8, "application/json");
                    var response = client.PostAsync($"codeframes/{command.CodeframeId}/codeframeitemtranslations/deletebatch", content).Result;

                    response.EnsureSuccessStatusCode();

                    return response.Content.ReadAsAsync<CodeframeChangeResult>().Result;
                }
            }
        }
        
        #endregion

        #region Variables

        /// <summary>
        /// Lists a project's variables; a failure throws HttpRequestException, unlike
        /// DeleteVariable in this same region, which throws Exception with the body text.
        /// </summary>
        public List<Variable> Variables(Guid projectId)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                    var response = client.GetAsync($"projects/{projectId}/variables").Result;

                    response.EnsureSuccessStatusCode();

                    return response.Content.ReadAsAsync<List<Variable>>().Result;
                }
            }
        }

        /// <summary>
        /// The project id comes from the parameter, not the command, and picks the collection the
        /// variable is created in; the created variable is read back from the response.
        /// </summary>
        public Variable CreateVariable(Guid projectId, CreateVariableCommand command)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                    var content = new StringContent(JsonConvert.SerializeObject(command), System.Text.Encoding.UTF8, "application/json");
                    var response = client.PostAsync($"projects/{projectId}/variables", content).Result;

                    response.EnsureSuccessStatusCode();

                    return response.Content.ReadAsAsync<Variable>().Result;
                }
            }
        }

        /// <summary>
        /// PUTs to the project's variable collection with no variable id in the path, so
        /// UpdateVariableCommand.Id selects the variable; no body is read, so returning without an
        /// exception is the only sign of success.
        /// </summary>
        public void UpdateVariable(Guid projectId, UpdateVariableCommand command)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                    var content = new StringContent(JsonConvert.SerializeObject(command), System.Text.Encoding.UTF8, "application/json");
                    var response = client.PutAsync($"projects/{projectId}/variables", content).Result;

                    response.EnsureSuccessStatusCode();
                }
            }
        }

        /// <summary>
        /// The deleted variable is read back from the response body.
        /// </summary>
        public Variable DeleteVariable(Guid projectId, int variableId)
        {
            // Unlike the other variable calls, this one sets the Accept header and reports failure
            // as an Exception carrying the text from GetResponseContent.
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    // The variable id goes into the path as an int, the same type as the Id on
                    // UpdateVariableCommand and DeleteVariableCommand.
                    var response = client.DeleteAsync($"projects/{projectId}/variables/{variableId}").Result;

                    if (!response.IsSuccessStatusCode)
                        throw new Exception(GetResponseContent(response));

                    return response.Content.ReadAsAsync<Variable>().Result;
                }
            }
        }

        #endregion

        #region Waves

        /// <summary>
        /// Lists a project's waves; no Accept header is set, and a failure surfaces as
        /// HttpRequestException.
        /// </summary>
        public List<Wave> Waves(Guid projectId)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                    var response = client.GetAsync($"projects/{projectId}/Waves").Result;

                    response.EnsureSuccessStatusCode();

                    return response.Content.ReadAsAsync<List<Wave>>().Result;
                }
            }
        }

        /// <summary>
        /// Creates a wave in the project named by the parameter and returns the wave the server
        /// sends back.
        /// </summary>
        public Wave CreateWave(Guid projectId, CreateWaveCommand command)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                    var content = new StringContent(JsonConvert.SerializeObject(command), System.Text.Encoding.UTF8, "application/json");
                    var response = client.PostAsync($"projects/{projectId}/waves", content).Result;

                    response.EnsureSuccessStatusCode();

                    return response.Content.ReadAsAsync<Wave>().Result;
                }
            }
        }

        /// <summary>
        /// As with UpdateVariable, the path has no wave id, so UpdateWaveCommand.Id selects the
        /// wave, and nothing is read from the response.
        /// </summary>
        public void UpdateWave(Guid projectId, UpdateWaveCommand command)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                    var content = new StringContent(JsonConvert.SerializeObject(command), System.Text.Encoding.UTF8, "application/json");
                    var response = client.PutAsync($"projects/{projectId}/waves", content).Result;

                    response.EnsureSuccessStatusCode();
                }
            }
        }

        /// <summary>
        /// Deletes by the id in the path; unlike DeleteVariable and DeleteTask it returns nothing,
        /// so the only outcome is success or HttpRequestException.
        /// </summary>
        public void DeleteWave(Guid projectId, int waveId)
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);

                    var response = client.DeleteAsync($"projects/{projectId}/waves/{waveId}").Result;

                    response.EnsureSuccessStatusCode();
                }
            }
        }

        #endregion

        #region Languages

        /// <summary>
        /// The only call here not scoped to a project or codeframe: GET languages returns the list
        /// the server sends, and a failure raises Exception with the text from GetResponseContent.
        /// </summary>
        public List<Language> ListLanguages()
        {
            using (var handler = new HttpClientHandler())
            {
                using (var client = new HttpClient(handler))
                {
                    client.BaseAddress = new System.Uri(Endpoint);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Eltazo-Access-Key", AccessKey);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    var response = client.GetAsync($"languages").Result;

                    if (!response.IsSuccessStatusCode)
                        throw new Exception(GetResponseContent(response));

                    // As in the other list calls, the JSON array is turned into a List, and a body
                    // that cannot be read surfaces wrapped in AggregateException through .Result.
                    return response.Content.ReadAsAsync<List<Language>>().Result;
                }
            }
        }

        #endregion
    }
}
