/*
 * Exercises ConfigServer's calls for projects, tasks, codeframes, variables, waves and languages,
 * and checks how refusals surface as exceptions. Each test works only on a project it creates
 * through NewProject, or only reads languages, so no test relies on data left by another. Each
 * test creates what it needs, changes it through the client, then reads it back and asserts on
 * what the service returns. Listing checks use Contains and DoesNotContain, so they hold whatever
 * other projects the list also contains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Eltazo.API.Config;
using Eltazo.API.Config.Commands.CodeframeItemTranslations;
using Eltazo.API.Config.Commands.Tasks;
using Eltazo.API.Config.Commands.Variables;
using Eltazo.API.Config.Commands.Waves;
using Eltazo.Domain.Api.Config;
using Eltazo.Domain.Api.Config.Enums;
using Eltazo.Domain.Api.Enums;
using Eltazo.Domain.Api.IO.Codeframes;
using Eltazo.Logic.API.Commands.Config.CodeframeItems;
using Eltazo.Logic.API.Commands.Config.Codeframes;
using Eltazo.Logic.API.Commands.Config.Projects;
using Eltazo.Logic.API.Commands.Config.Variables;
using Eltazo.Logic.API.Commands.Config.Waves;
using Xunit;

namespace Eltazo.Tests
{
    /// <summary>
    /// Being in the "service" collection keeps these tests from running in parallel with the
    /// collection's other tests.
    /// </summary>
    [Collection("service")]
    public class ConfigServerTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own client made with
        /// the StandIn's access key.
        /// </summary>
        private readonly ConfigServer _server;

        public ConfigServerTests(StandIn standIn)
        {
            _server = new ConfigServer(standIn.AccessKey);
        }

        /// <summary>
        /// The name doubles as ExternalId, which Projects checks on Alpha; an empty name is how the
        /// last test provokes a validation refusal.
        /// </summary>
        private Project NewProject(string name) =>
            _server.CreateProject(new CreateProjectCommand { ProjectName = name, OriginType = OriginType.Eltazo, ExternalId = name });

        /// <summary>
        /// The first listed language is taken only to supply a valid LanguageId; Languages checks
        /// that the list has more than one.
        /// </summary>
        private Codeframe NewCodeframe(Guid projectId) =>
            _server.CreateCodeframe(new CreateCodeframeCommand { ProjectId = projectId, Name = "Reasons", LanguageId = _server.ListLanguages()[0].Id });

        [Fact]
        public void Projects()
        {
            var alpha = NewProject("Alpha");
            var beta = NewProject("Beta");

            // UpdateProject answers with the renamed project, so its new Name is checked straight
            // from the answer before any listing.
            Assert.Equal("Gamma", _server.UpdateProject(beta.Id, "Gamma").Name);
            var listed = _server.ListProjects();
            // Alpha keeps its name and the ExternalId that NewProject set, while Beta is listed
            // under its new name.
            Assert.Contains(listed, p => p.Id == alpha.Id && p.Name == "Alpha" && p.ExternalId == "Alpha");
            Assert.Contains(listed, p => p.Id == beta.Id && p.Name == "Gamma");

            // DeleteProject answers with the removed project, which is why its Name can be checked
            // before confirming it is no longer listed.
            Assert.Equal("Alpha", _server.DeleteProject(alpha.Id).Name);
            Assert.DoesNotContain(_server.ListProjects(), p => p.Id == alpha.Id);
        }

        [Fact]
        public void Tasks()
        {
            var project = NewProject("Tasks");
            var codeframe = NewCodeframe(project.Id);
            // Comment becomes the source, Coded the target tied to the codeframe and Age the
            // context, so each task variable can be matched back to a named variable.
            var comment = _server.CreateVariable(project.Id, new CreateVariableCommand { Name = "Comment", OriginType = OriginType.Eltazo });
            var coded = _server.CreateVariable(project.Id, new CreateVariableCommand { Name = "Coded", OriginType = OriginType.Eltazo, CodeframeId = codeframe.Id });
            var age = _server.CreateVariable(project.Id, new CreateVariableCommand { Name = "Age", OriginType = OriginType.Eltazo });

            var first = _server.CreateTask(new CreateTaskCommand
            {
                ProjectId = project.Id, Name = "Code comments", OriginType = OriginType.Eltazo, ExternalId = "t1",
                SourceVariables = new List<TaskSourceVariableBase> { new TaskSourceVariableBase { VariableId = comment.Id } },
                TargetVariables = new List<TaskTargetVariableBase> { new TaskTargetVariableBase { VariableId = coded.Id } },
                ContextVariables = new List<TaskContextVariableBase> { new TaskContextVariableBase { VariableId = age.Id, Ordinal = 1 } }
            });
            // The command sent only VariableIds, so these Names and the target's CodeframeId must
            // be filled in from the project's variables.
            Assert.Equal("Comment", first.SourceVariables.Single().Name);
            Assert.Equal(codeframe.Id, first.TargetVariables.Single().CodeframeId);
            Assert.Equal("Age", first.ContextVariables.Single().Name);

            // A task with empty target and context lists must still be accepted and receive an Id
            // different from the first task's.
            var second = _server.CreateTask(new CreateTaskCommand
            {
                ProjectId = project.Id, Name = "Code ages", OriginType = OriginType.Eltazo, ExternalId = "t2",
                SourceVariables = new List<TaskSourceVariableBase> { new TaskSourceVariableBase { VariableId = age.Id } },
                TargetVariables = new List<TaskTargetVariableBase>(), ContextVariables = new List<TaskContextVariableBase>()
            });
            Assert.NotEqual(first.Id, second.Id);

            // Unlike CreateTask, UpdateTask takes the project id as a separate argument; here the
            // source list grows to two variables while first's targets are sent back unchanged.
            var updated = _server.UpdateTask(project.Id, new UpdateTaskCommand
            {
                Id = first.Id, Name = "Code all", OriginType = OriginType.Eltazo, ExternalId = "t1",
                SourceVariables = new List<TaskSourceVariable> { new TaskSourceVariable { VariableId = comment.Id }, new TaskSourceVariable { VariableId = age.Id } },
                TargetVariables = first.TargetVariables, ContextVariables = new List<TaskContextVariable>()
            });
            // Names come back in the order the sources were sent, Comment then Age, which shows
            // the update replaced the source list.
            Assert.Equal(new[] { "Comment", "Age" }, updated.SourceVariables.Select(v => v.Name));

            // Deleting the second task answers with it; Assert.Single then shows that only the
            // renamed first task is left.
            Assert.Equal("Code ages", _server.DeleteTask(project.Id, second.Id).Name);
            var task = Assert.Single(_server.Tasks(project.Id));
            Assert.Equal("Code all", task.Name);
        }

        [Fact]
        public void Codeframes()
        {
            var codeframe = NewCodeframe(NewProject("Codeframes").Id);

            // CodeframeItems is filled by a collection initializer, which calls Add on the
            // command's existing list, so that list must not be null; no item Ids are sent.
            var added = _server.AddCodeframeItems(codeframe.Id, new CreateCodeframeItemsCommand
            {
                CodeframeItems = { new CodeframeItemBase { Code = "1", Text = "Price" }, new CodeframeItemBase { Code = "2", Text = "Service", Ordinal = 1 } }
            });
            // Each change answers with the codeframe's DateUpdated, which must be later than the
            // value it had at creation.
            Assert.True(added.DateUpdated > codeframe.DateUpdated);
            var items = _server.Codeframe(codeframe.Id).Items;
            // Items come back in the order they were added: Price, then Service.
            Assert.Equal(new[] { "Price", "Service" }, items.Select(i => i.Text));

            // The item read back is edited in place and sent whole, so only its Text differs from
            // what the service holds.
            items[0].Text = "Cost";
            _server.UpdateCodeframeItems(codeframe.Id, new UpdateCodeframeItemsCommand { CodeframeItems = { items[0] } });
            // Deleting Service only marks it; the final check expects it still listed with Deleted
            // true.
            var deleted = _server.DeleteCodeframeItems(codeframe.Id, new DeleteCodeframeItemsCommand { Ids = { items[1].Id } });
            // Every change must move DateUpdated forward again, so the delete's value must exceed
            // the add's.
            Assert.True(deleted.DateUpdated > added.DateUpdated);

            // One translation per item goes up in a single call, tied to its item by
            // CodeFrameItemId; because items[0] was renamed, the texts are "Cost (fr)" and
            // "Service (fr)".
            _server.AddCodeframeItemTranslations(new CodeframeItemTranslationsCommand
            {
                CodeframeId = codeframe.Id,
                Items = items.Select(i => new CodeframeItemTranslation { CodeFrameItemId = i.Id, Text = i.Text + " (fr)" }).ToList()
            });
            // Translations are read back so that the later update and delete can send the Ids the
            // service gave them.
            var translations = _server.Codeframe(codeframe.Id).Translations;
            // The first translation, "Cost (fr)", is renamed; the second, "Service (fr)", is
            // removed by sending it to the delete call.
            translations[0].Text = "Coût";
            _server.UpdateCodeframeItemTranslations(new CodeframeItemTranslationsCommand { CodeframeId = codeframe.Id, Items = new List<CodeframeItemTranslation> { translations[0] } });
            _server.DeleteCodeframeItemTranslations(new CodeframeItemTranslationsCommand { CodeframeId = codeframe.Id, Items = new List<CodeframeItemTranslation> { translations[1] } });

            var result = _server.Codeframe(codeframe.Id);
            // Expected end state: Cost, updated and not deleted; Service, still present but marked
            // deleted; and just the renamed translation left.
            Assert.Equal(new[] { ("Cost", false), ("Service", true) }, result.Items.Select(i => (i.Text, i.Deleted)));
            Assert.Equal("Coût", Assert.Single(result.Translations).Text);
        }

        [Fact]
        public void Variables()
        {
            var project = NewProject("Variables");
            var comment = _server.CreateVariable(project.Id, new CreateVariableCommand { Name = "Comment", OriginType = OriginType.Eltazo });
            // Age gets an ExternalId so that, after Comment is deleted, the last assertion can
            // check it came through unchanged.
            var age = _server.CreateVariable(project.Id, new CreateVariableCommand { Name = "Age", OriginType = OriginType.SurveySystem, ExternalId = "Q1" });

            // Only some fields are set; the variable read back is compared as a tuple so all four
            // values are checked at once.
            _server.UpdateVariable(project.Id, new UpdateVariableCommand
            {
                Id = comment.Id, Name = "Remark", IncludeInExport = true, MultiIndexExportType = MultiCodeExportType.Expanded, MultiIndexExportDelimiter = ";"
            });
            var remark = _server.Variables(project.Id).Single(v => v.Id == comment.Id);
            Assert.Equal(("Remark", true, MultiCodeExportType.Expanded, ";"), (remark.Name, remark.IncludeInExport, remark.MultiIndexExportType, remark.MultiIndexExportDelimiter));

            // DeleteVariable answers with the variable as it stood after the update, hence Remark
            // and IncludeInExport true.
            var deleted = _server.DeleteVariable(project.Id, comment.Id);
            Assert.Equal(("Remark", true), (deleted.Name, deleted.IncludeInExport));
            // Only Age remains, still carrying ExternalId Q1.
            Assert.Equal(new[] { (age.Id, "Q1") }, _server.Variables(project.Id).Select(v => (v.Id, v.ExternalId)));
        }

        [Fact]
        public void Waves()
        {
            var project = NewProject("Waves");
            var first = _server.CreateWave(project.Id, new CreateWaveCommand { Name = "Spring", OriginType = OriginType.Eltazo });
            var second = _server.CreateWave(project.Id, new CreateWaveCommand { Name = "Autumn", OriginType = OriginType.Eltazo });
            // The command sets no status, yet a new wave must start InProgress.
            Assert.Equal(WaveStatus.InProgress, first.Status);

            _server.UpdateWave(project.Id, new UpdateWaveCommand { Id = first.Id, Name = "Summer" });
            // Waves list in creation order, with only the first one renamed, from Spring to
            // Summer.
            Assert.Equal(new[] { "Summer", "Autumn" }, _server.Waves(project.Id).Select(w => w.Name));

            // Deleting Autumn must leave only the first wave, identified by Id.
            _server.DeleteWave(project.Id, second.Id);
            Assert.Equal(new[] { first.Id }, _server.Waves(project.Id).Select(w => w.Id));
        }

        [Fact]
        public void Languages()
        {
            var languages = _server.ListLanguages();
            // More than one language is expected, and each needs an IsoCode and a non-empty Id.
            Assert.True(languages.Count > 1);
            Assert.All(languages, l => Assert.False(string.IsNullOrEmpty(l.IsoCode) || l.Id == Guid.Empty));
        }

        [Fact]
        public void Refusals_reach_the_caller_as_the_clients_exceptions()
        {
            // A call that reads the body puts the service's message into its exception.
            var invalid = Assert.Throws<Exception>(() => NewProject(""));
            // Only a fragment of the message is matched, so any surrounding wording may vary.
            Assert.Contains("ProjectName field is required", invalid.Message);

            // A call that uses EnsureSuccessStatusCode throws HttpRequestException.
            Assert.Throws<HttpRequestException>(() => _server.Codeframe(Guid.NewGuid()));

            // A client made with a key the service does not accept is refused on its first call,
            // and the service's text becomes the exception's message.
            var refused = Assert.Throws<Exception>(() => new ConfigServer("wrong key").ListProjects());
            Assert.Equal("The access key is not valid.", refused.Message);
        }
    }
}
