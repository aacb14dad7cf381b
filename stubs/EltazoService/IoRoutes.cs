// Routes of the stand-in for the coding service that IoServer and LoggingServer call (see
// Program.cs). Not the real service.
using System;
using System.Collections.Generic;
using System.Linq;
using Eltazo.API.IO.Commands;
using Eltazo.API.IO.Queries;
using Eltazo.API.IO.Queries.TA;
using Eltazo.Domain.Api.IO;
using Eltazo.Domain.Api.IO.TA;
using Eltazo.Domain.Api.Logging.Sync;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace EltazoService
{
    /// <summary>
    /// Upload sessions, wave data, coded records, project levels, updates, text analytics and logs.
    /// </summary>
    public static class IoRoutes
    {
        public static void Map(WebApplication app, Store store)
        {
            app.MapGet("projects/{p:guid}/startuploadsession", (Guid p) => store.Project(p, data =>
            {
                data.Sessions.Add(++store.LastSessionId, new List<UploadRecord>());
                return Results.Ok(store.LastSessionId);
            }));
            app.MapPost("projects/{p:guid}/uploadinputbatch/{session:int}", (Guid p, int session, UploadBatchCommand c) => store.Project(p, data =>
                data.Session(session, records =>
                {
                    records.AddRange(c.Records);
                    return Results.Ok();
                })));
            app.MapPost("projects/{p:guid}/commituploadsession/{session:int}", (Guid p, int session) => store.Project(p, data =>
                data.Session(session, records => data.Commit(session, records))));

            // One row per record: its SurrogateKey and, per variable name, its values in Index order.
            app.MapGet("projects/{p:guid}/waves/{w:int}/wavedata", (Guid p, int w) => store.Project(p, data =>
                Store.Find(data.Waves, x => x.Id == w, $"Wave {w}", wave => Results.Ok(data.Records.Where(r => r.WaveId == w).Select(r =>
                {
                    var row = new Dictionary<string, string> { ["SurrogateKey"] = r.SurrogateKey };
                    foreach (var values in r.RecordData.GroupBy(v => v.Variable))
                        row[values.Key] = string.Join(",", values.OrderBy(v => v.Index).Select(v => v.Value));
                    return row;
                })))));

            app.MapGet("projects/{p:guid}/tasks/{t:int}/waves/{w:int}/getcodedrecords", (Guid p, int t, int w, bool excludeSyncedRecords) => store.Project(p, data =>
                Store.Find(data.Tasks, x => x.Id == t, $"Task {t}", task => Store.Find(data.Waves, x => x.Id == w, $"Wave {w}", wave =>
                {
                    var variableIds = ProjectData.TaskVariables(task).Select(v => v.VariableId).ToList();
                    var coded = new List<CodingRecord>();
                    foreach (var record in data.Records.Where(r => r.WaveId == w))
                    {
                        var values = record.RecordData.Where(v => variableIds.Contains(v.VariableId)).ToList();
                        if (values.Count == 0) continue;
                        if (!data.Workloads.TryGetValue((record.RecordId, t), out var workload))
                            data.Workloads.Add((record.RecordId, t), workload = Guid.NewGuid());
                        if (excludeSyncedRecords && data.SyncedWorkloads.Contains(workload)) continue;
                        coded.Add(new CodingRecord { RecordId = record.RecordId, WaveId = w, SurrogateKey = record.SurrogateKey, RecordData = values, WorkloadId = workload });
                    }
                    return Results.Ok(coded);
                }))));
            app.MapPost("projects/{p:guid}/markassynced", (Guid p, MarkAsSyncedCommand c) => Store.Valid(c, () => store.Project(p, data =>
            {
                var missing = Store.Missing("Workload", c.WorkloadIds, data.Workloads.Values);
                if (missing != null) return missing;
                data.SyncedWorkloads.UnionWith(c.WorkloadIds);
                return Results.Ok();
            })));

            app.MapGet("projects/{p:guid}/projectlevels", (Guid p) => store.Project(p, data => Results.Ok(data.Levels)));
            app.MapPut("projects/{p:guid}/projectlevels", (Guid p, UpdateProjectLevelsCommand c) => store.Project(p, data =>
            {
                data.Levels = c.Items;
                return Results.Ok(data.Levels);
            }));

            app.MapPost("projects/{p:guid}/getupdatedrecorddata", (Guid p, GetUpdatedRecordDataQuery q) => store.Project(p, data => Results.Ok(data.Updates)));

            // No package does text analytics here: a plain stand-in that answers one TaResult per
            // value, with the value as both its original and its entity text.
            app.MapPost("ai/applytextanalytics", (ApplyTaQuery q) =>
                Results.Ok(q.Records.SelectMany(r => r.Values.Select(v => new TaResult { RowId = r.Id, OriginalText = v, EntityText = v }))));

            app.MapPost("logs/logsyncexecution", (SyncExecution e) =>
            {
                store.SyncExecutions.Add(e);
                Console.WriteLine($"Sync execution {e.Type}: {e.Outcome}, {e.ErrorCount} errors, projects: {string.Join(", ", e.Details.Select(d => d.ProjectName))}");
                return Results.Ok();
            });
        }
    }
}
