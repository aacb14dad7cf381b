// In-memory data of the stand-in for the coding service (see Program.cs), with the helpers its
// routes share. Not the real service.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Eltazo.Domain.Api.Config;
using Eltazo.Domain.Api.Config.Enums;
using Eltazo.Domain.Api.IO;
using Eltazo.Domain.Api.IO.Codeframes;
using Eltazo.Domain.Api.Logging.Sync;
using Eltazo.Logic.API.Commands.Config.Waves;
using Microsoft.AspNetCore.Http;

namespace EltazoService
{
    /// <summary>
    /// Everything the stand-in holds, for the life of the process.
    /// </summary>
    public class Store
    {
        public List<ProjectData> Projects { get; } = new List<ProjectData>();
        public List<Codeframe> Codeframes { get; } = new List<Codeframe>();
        public List<SyncExecution> SyncExecutions { get; } = new List<SyncExecution>();
        public int LastSessionId { get; set; }

        public List<Language> Languages { get; } = new List<Language>
        {
            new Language { Id = Guid.NewGuid(), Name = "English", IsoCode = "en", LocaleId = 1033 },
            new Language { Id = Guid.NewGuid(), Name = "French", IsoCode = "fr", LocaleId = 1036 },
            new Language { Id = Guid.NewGuid(), Name = "German", IsoCode = "de", LocaleId = 1031 }
        };

        public IResult Project(Guid id, Func<ProjectData, IResult> then) => Find(Projects, d => d.Project.Id == id, $"Project {id}", then);

        public static IResult NotFound(string what) => Results.Text(what + " was not found.", statusCode: StatusCodes.Status404NotFound);

        public static IResult BadRequest(string message) => Results.Text(message, statusCode: StatusCodes.Status400BadRequest);

        /// <summary>
        /// Runs then when the command passes its DataAnnotations, else answers 400 with the messages.
        /// </summary>
        public static IResult Valid(object command, Func<IResult> then)
        {
            var errors = new List<ValidationResult>();
            if (Validator.TryValidateObject(command, new ValidationContext(command), errors, true))
                return then();
            return BadRequest(string.Join(" ", errors.Select(e => e.ErrorMessage)));
        }

        public static IResult Find<T>(IEnumerable<T> items, Func<T, bool> match, string what, Func<T, IResult> then) where T : class
        {
            var item = items.FirstOrDefault(match);
            return item == null ? NotFound(what) : then(item);
        }

        public static IResult Remove<T>(List<T> items, Func<T, bool> match, string what) where T : class =>
            Find(items, match, what, item =>
            {
                items.Remove(item);
                return Results.Ok(item);
            });

        /// <summary>
        /// Null when every id is known, else 404 naming the unknown ones.
        /// </summary>
        public static IResult Missing<TId>(string what, IEnumerable<TId> ids, IEnumerable<TId> known)
        {
            var missing = ids.Except(known).ToList();
            return missing.Count == 0 ? null : NotFound($"{what} {string.Join(", ", missing)}");
        }

        /// <summary>
        /// Puts each of the given items in the place of the item with its id; all ids must be known.
        /// </summary>
        public static IResult Replace<T, TId>(string what, List<T> items, List<T> with, Func<T, TId> id)
        {
            var missing = Missing(what, with.Select(id), items.Select(id));
            if (missing != null) return missing;
            foreach (var item in with)
                items[items.FindIndex(x => id(x).Equals(id(item)))] = item;
            return null;
        }

        public static int NextId<T>(List<T> items, Func<T, int> id) => items.Count == 0 ? 1 : items.Max(id) + 1;
    }

    /// <summary>
    /// One project and all that the service holds under it.
    /// </summary>
    public class ProjectData
    {
        public Project Project { get; set; }
        public List<Task> Tasks { get; } = new List<Task>();
        public List<Variable> Variables { get; } = new List<Variable>();
        public List<Wave> Waves { get; } = new List<Wave>();
        public Dictionary<int, CreateWaveCommand> WaveSettings { get; } = new Dictionary<int, CreateWaveCommand>();
        public List<Record> Records { get; } = new List<Record>();
        public Dictionary<int, List<UploadRecord>> Sessions { get; } = new Dictionary<int, List<UploadRecord>>();
        public List<ProjectLevel> Levels { get; set; } = new List<ProjectLevel>();
        public List<UpdatedRecordData> Updates { get; } = new List<UpdatedRecordData>();
        public Dictionary<(Guid RecordId, int TaskId), Guid> Workloads { get; } = new Dictionary<(Guid, int), Guid>();
        public HashSet<Guid> SyncedWorkloads { get; } = new HashSet<Guid>();

        public Variable AddVariable(string name, OriginType originType, string externalId, Guid? codeframeId)
        {
            var variable = new Variable { Id = Store.NextId(Variables, v => v.Id), ProjectId = Project.Id, Name = name, OriginType = originType, ExternalId = externalId, CodeframeId = codeframeId };
            Variables.Add(variable);
            return variable;
        }

        /// <summary>
        /// Gives each task variable the name of the project's variable, and a target its codeframe,
        /// then adds the task or replaces the one with its Id.
        /// </summary>
        public IResult SaveTask(Task task)
        {
            var taskVariables = TaskVariables(task);
            var missing = Store.Missing("Variable", taskVariables.Select(v => v.VariableId), Variables.Select(v => v.Id));
            if (missing != null) return missing;
            foreach (var taskVariable in taskVariables)
            {
                var variable = Variables.First(v => v.Id == taskVariable.VariableId);
                taskVariable.Name = variable.Name;
                if (taskVariable is TaskTargetVariable target) target.CodeframeId = variable.CodeframeId ?? Guid.Empty;
            }
            var index = Tasks.FindIndex(t => t.Id == task.Id);
            if (index < 0) Tasks.Add(task);
            else Tasks[index] = task;
            return Results.Ok(task);
        }

        /// <summary>
        /// The task's source, target and context variables, in that order.
        /// </summary>
        public static List<TaskVariable> TaskVariables(Task task) =>
            task.SourceVariables.Concat<TaskVariable>(task.TargetVariables).Concat(task.ContextVariables).ToList();

        public IResult Session(int sessionId, Func<List<UploadRecord>, IResult> then) =>
            Sessions.TryGetValue(sessionId, out var records) ? then(records) : Store.BadRequest($"Upload session {sessionId} is not open.");

        /// <summary>
        /// Writes the session's records into their waves and closes it, unless a wave refuses them.
        /// </summary>
        public IResult Commit(int sessionId, List<UploadRecord> records)
        {
            foreach (var waveRecords in records.GroupBy(r => r.WaveId))
            {
                var wave = Waves.FirstOrDefault(w => w.Id == waveRecords.Key);
                if (wave == null) return Store.NotFound($"Wave {waveRecords.Key}");
                var settings = WaveSettings[wave.Id];
                if (!settings.IsImportAllowed) return Store.BadRequest($"Wave {wave.Name} does not allow import.");
                var held = waveRecords.FirstOrDefault(r => Records.Any(x => x.WaveId == wave.Id && x.SurrogateKey == r.SurrogateKey));
                if (held != null && !settings.IsOverwriteAllowed) return Store.BadRequest($"Wave {wave.Name} already holds record {held.SurrogateKey}.");
            }
            var values = records.SelectMany(r => r.RecordData).ToList();
            var missing = Store.Missing("Variable", values.Where(v => v.VariableId.HasValue).Select(v => v.VariableId.Value), Variables.Select(v => v.Id));
            if (missing != null) return missing;

            foreach (var upload in records)
            {
                var record = Records.FirstOrDefault(r => r.WaveId == upload.WaveId && r.SurrogateKey == upload.SurrogateKey);
                if (record == null) Records.Add(record = new Record { RecordId = Guid.NewGuid(), WaveId = upload.WaveId, SurrogateKey = upload.SurrogateKey });
                record.RecordData = upload.RecordData.Select(v => Write(record.SurrogateKey, v)).ToList();
            }
            Sessions.Remove(sessionId);
            return Results.Ok();
        }

        /// <summary>
        /// Logs one uploaded value as an update and gives it back as the record's data.
        /// </summary>
        private RecordData Write(string surrogateKey, UploadRecordData value)
        {
            var variable = value.VariableId.HasValue
                ? Variables.First(v => v.Id == value.VariableId)
                : Variables.FirstOrDefault(v => v.Name == value.Variable) ?? AddVariable(value.Variable, OriginType.Eltazo, null, null);
            var update = new UpdatedRecordData
            {
                Id = Updates.Count + 1, UpdateId = Updates.Count + 1, SurrogateKey = surrogateKey,
                Variable = variable.Name, VariableId = variable.Id, Value = value.Value,
                Index = value.Index, Ordinal = value.Ordinal, Level = (short)value.Level, ProjectLevel = value.ProjectLevel
            };
            Updates.Add(update);
            return update;
        }
    }
}
