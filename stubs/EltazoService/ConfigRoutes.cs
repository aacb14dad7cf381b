// Routes of the stand-in for the coding service that ConfigServer calls (see Program.cs). Not the
// real service.
using System;
using System.Linq;
using Eltazo.API.Config.CommandResults.Codeframes;
using Eltazo.API.Config.Commands.CodeframeItemTranslations;
using Eltazo.API.Config.Commands.Tasks;
using Eltazo.API.Config.Commands.Variables;
using Eltazo.API.Config.Commands.Waves;
using Eltazo.Domain.Api.Config;
using Eltazo.Domain.Api.Enums;
using Eltazo.Domain.Api.IO.Codeframes;
using Eltazo.Logic.API.Commands.Config.CodeframeItems;
using Eltazo.Logic.API.Commands.Config.Codeframes;
using Eltazo.Logic.API.Commands.Config.Projects;
using Eltazo.Logic.API.Commands.Config.Variables;
using Eltazo.Logic.API.Commands.Config.Waves;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace EltazoService
{
    /// <summary>
    /// Projects, tasks, codeframes, variables, waves and languages.
    /// </summary>
    public static class ConfigRoutes
    {
        public static void Map(WebApplication app, Store store)
        {
            app.MapGet("projects", () => Results.Ok(store.Projects.Select(d => d.Project)));
            app.MapPost("projects", (CreateProjectCommand c) => Store.Valid(c, () =>
            {
                var data = new ProjectData { Project = new Project { Id = Guid.NewGuid(), Name = c.ProjectName, OriginType = c.OriginType, ExternalId = c.ExternalId } };
                store.Projects.Add(data);
                return Results.Ok(data.Project);
            }));
            app.MapPut("projects/{id:guid}", (Guid id, UpdateProjectCommand c) => Store.Valid(c, () => store.Project(id, data =>
            {
                data.Project.Name = c.ProjectName;
                return Results.Ok(data.Project);
            })));
            app.MapDelete("projects/{id:guid}", (Guid id) =>
                Store.Find(store.Projects, d => d.Project.Id == id, $"Project {id}", data =>
                {
                    store.Projects.Remove(data);
                    return Results.Ok(data.Project);
                }));

            app.MapGet("projects/{p:guid}/tasks", (Guid p) => store.Project(p, data => Results.Ok(data.Tasks)));
            app.MapPost("projects/{p:guid}/tasks", (Guid p, CreateTaskCommand c) => Store.Valid(c, () => store.Project(p, data =>
                data.SaveTask(new Task
                {
                    Id = Store.NextId(data.Tasks, t => t.Id), ProjectId = p, Name = c.Name, OriginType = c.OriginType, ExternalId = c.ExternalId,
                    SourceVariables = c.SourceVariables.Select(v => new TaskSourceVariable { VariableId = v.VariableId }).ToList(),
                    TargetVariables = c.TargetVariables.Select(v => new TaskTargetVariable { VariableId = v.VariableId }).ToList(),
                    ContextVariables = c.ContextVariables.Select(v => new TaskContextVariable { VariableId = v.VariableId, DisplayRelativity = v.DisplayRelativity, Ordinal = v.Ordinal }).ToList()
                }))));
            app.MapPut("projects/{p:guid}/tasks", (Guid p, UpdateTaskCommand c) => Store.Valid(c, () => store.Project(p, data =>
                Store.Find(data.Tasks, t => t.Id == c.Id, $"Task {c.Id}", task => data.SaveTask(new Task
                {
                    Id = c.Id, ProjectId = p, Name = c.Name, OriginType = c.OriginType, ExternalId = c.ExternalId,
                    SourceVariables = c.SourceVariables, TargetVariables = c.TargetVariables, ContextVariables = c.ContextVariables
                })))));
            app.MapDelete("projects/{p:guid}/tasks/{id:int}", (Guid p, int id) => store.Project(p, data => Store.Remove(data.Tasks, t => t.Id == id, $"Task {id}")));

            app.MapPost("codeframes", (CreateCodeframeCommand c) => Store.Valid(c, () => store.Project(c.ProjectId, data =>
            {
                var codeframe = new Codeframe { Id = Guid.NewGuid(), Name = c.Name, LanguageId = c.LanguageId, ReadOnly = c.ReadOnly, DateUpdated = DateTime.UtcNow.Ticks };
                store.Codeframes.Add(codeframe);
                return Results.Ok(codeframe);
            })));
            app.MapGet("codeframes/{id:guid}", (Guid id) => Codeframe(store, id, Results.Ok));
            app.MapPost("codeframes/{id:guid}/codeframeitems", (Guid id, CreateCodeframeItemsCommand c) => Change(store, id, codeframe =>
            {
                foreach (var item in c.CodeframeItems)
                    codeframe.Items.Add(new CodeframeItem
                    {
                        Id = Store.NextId(codeframe.Items, i => i.Id), Code = item.Code, Ordinal = item.Ordinal, IsExclusive = item.IsExclusive,
                        OriginType = item.OriginType, ExternalId = item.ExternalId, Text = item.Text
                    });
                return null;
            }));
            app.MapPut("codeframes/{id:guid}/codeframeitems", (Guid id, UpdateCodeframeItemsCommand c) => Change(store, id, codeframe =>
                Store.Replace("Codeframe item", codeframe.Items, c.CodeframeItems, i => i.Id)));
            app.MapPost("codeframes/{id:guid}/codeframeitems/deletebatch", (Guid id, DeleteCodeframeItemsCommand c) => Change(store, id, codeframe =>
            {
                var missing = Store.Missing("Codeframe item", c.Ids, codeframe.Items.Select(i => i.Id));
                if (missing != null) return missing;
                codeframe.Items.Where(i => c.Ids.Contains(i.Id)).ToList().ForEach(i => i.Deleted = true);
                return null;
            }));
            app.MapPost("codeframes/{id:guid}/codeframeitemtranslations", (Guid id, CodeframeItemTranslationsCommand c) => Change(store, id, codeframe =>
            {
                var missing = Store.Missing("Codeframe item", c.Items.Select(t => t.CodeFrameItemId), codeframe.Items.Select(i => i.Id));
                if (missing != null) return missing;
                c.Items.ForEach(t => t.Id = Guid.NewGuid());
                codeframe.Translations.AddRange(c.Items);
                return null;
            }));
            app.MapPut("codeframes/{id:guid}/codeframeitemtranslations", (Guid id, CodeframeItemTranslationsCommand c) => Change(store, id, codeframe =>
                Store.Replace("Codeframe item translation", codeframe.Translations, c.Items, t => t.Id)));
            app.MapPost("codeframes/{id:guid}/codeframeitemtranslations/deletebatch", (Guid id, CodeframeItemTranslationsCommand c) => Change(store, id, codeframe =>
            {
                var missing = Store.Missing("Codeframe item translation", c.Items.Select(t => t.Id), codeframe.Translations.Select(t => t.Id));
                if (missing != null) return missing;
                codeframe.Translations.RemoveAll(t => c.Items.Any(x => x.Id == t.Id));
                return null;
            }));

            app.MapGet("projects/{p:guid}/variables", (Guid p) => store.Project(p, data => Results.Ok(data.Variables)));
            app.MapPost("projects/{p:guid}/variables", (Guid p, CreateVariableCommand c) => Store.Valid(c, () => store.Project(p, data =>
                Results.Ok(data.AddVariable(c.Name, c.OriginType, c.ExternalId, c.CodeframeId)))));
            app.MapPut("projects/{p:guid}/variables", (Guid p, UpdateVariableCommand c) => Store.Valid(c, () => store.Project(p, data =>
                Store.Find(data.Variables, v => v.Id == c.Id, $"Variable {c.Id}", variable =>
                {
                    variable.Name = c.Name;
                    variable.CodeframeId = c.CodeFrameId;
                    variable.IncludeInExport = c.IncludeInExport;
                    variable.ShowInProjectSelector = c.ShowInProjectSelector;
                    variable.MultiIndexExportType = c.MultiIndexExportType;
                    variable.MultiIndexExportDelimiter = c.MultiIndexExportDelimiter;
                    variable.ExportFormat = c.ExportFormat;
                    return Results.Ok(variable);
                }))));
            app.MapDelete("projects/{p:guid}/variables/{id:int}", (Guid p, int id) => store.Project(p, data => Store.Remove(data.Variables, v => v.Id == id, $"Variable {id}")));

            app.MapGet("projects/{p:guid}/waves", (Guid p) => store.Project(p, data => Results.Ok(data.Waves)));
            app.MapPost("projects/{p:guid}/waves", (Guid p, CreateWaveCommand c) => Store.Valid(c, () => store.Project(p, data =>
            {
                var wave = new Wave { Id = Store.NextId(data.Waves, w => w.Id), ProjectId = p, Name = c.Name, ExternalId = c.ExternalId, OriginType = c.OriginType, Status = WaveStatus.InProgress };
                data.Waves.Add(wave);
                data.WaveSettings[wave.Id] = c;
                return Results.Ok(wave);
            })));
            app.MapPut("projects/{p:guid}/waves", (Guid p, UpdateWaveCommand c) => Store.Valid(c, () => store.Project(p, data =>
                Store.Find(data.Waves, w => w.Id == c.Id, $"Wave {c.Id}", wave =>
                {
                    wave.Name = c.Name;
                    return Results.Ok(wave);
                }))));
            app.MapDelete("projects/{p:guid}/waves/{id:int}", (Guid p, int id) => store.Project(p, data =>
            {
                data.Records.RemoveAll(r => r.WaveId == id);
                return Store.Remove(data.Waves, w => w.Id == id, $"Wave {id}");
            }));

            app.MapGet("languages", () => Results.Ok(store.Languages));
        }

        private static IResult Codeframe(Store store, Guid id, Func<Codeframe, IResult> then) =>
            Store.Find(store.Codeframes, c => c.Id == id, $"Codeframe {id}", then);

        /// <summary>
        /// Applies a change that answers null when done, then gives the codeframe a new DateUpdated.
        /// </summary>
        private static IResult Change(Store store, Guid id, Func<Codeframe, IResult> change) => Codeframe(store, id, codeframe =>
        {
            var refused = change(codeframe);
            if (refused != null) return refused;
            codeframe.DateUpdated = Math.Max(DateTime.UtcNow.Ticks, codeframe.DateUpdated + 1);
            return Results.Ok(new CodeframeChangeResult { DateUpdated = codeframe.DateUpdated });
        });
    }
}
