/*
 * Exercises the IO, config and logging servers end to end against the service started once by the
 * StandIn fixture. The constructor runs again for every test and creates a project, a wave and a
 * Comment variable through the config server. The Record, Comment and Upload helpers turn
 * surrogate keys and values into upload records and push them through one start, write, commit
 * sequence. Each test then reads the results back through wave data, coded records, updated record
 * data or the fixture's Store, and checks both their order and their content.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Eltazo.API.Config;
using Eltazo.API.Config.Commands.Tasks;
using Eltazo.API.IO;
using Eltazo.API.IO.Commands;
using Eltazo.API.IO.Queries;
using Eltazo.API.IO.Queries.TA;
using Eltazo.API.Logs;
using Eltazo.Domain.Api.Config;
using Eltazo.Domain.Api.Config.Enums;
using Eltazo.Domain.Api.Enums;
using Eltazo.Domain.Api.IO;
using Eltazo.Domain.Api.IO.TA;
using Eltazo.Domain.Api.Logging.Sync;
using Eltazo.Logic.API.Commands.Config.Projects;
using Eltazo.Logic.API.Commands.Config.Variables;
using Eltazo.Logic.API.Commands.Config.Waves;
using Xunit;

namespace Eltazo.Tests
{
    /// <summary>
    /// Joining the "service" collection gets the shared StandIn injected into the constructor, and
    /// xUnit runs the tests of one collection one after another rather than in parallel.
    /// </summary>
    [Collection("service")]
    public class IoServerTests
    {
        private readonly StandIn _standIn;
        private readonly ConfigServer _config;
        private readonly IoServer _io;
        /// <summary>
        /// These ids are what every helper and test builds on.
        /// </summary>
        private readonly Project _project;
        private readonly Wave _wave;
        private readonly Variable _comment;

        /// <summary>
        /// Both servers use the fixture's access key, and the project must be created first because
        /// the wave and the variable are created under its id.
        /// </summary>
        public IoServerTests(StandIn standIn)
        {
            _standIn = standIn;
            _config = new ConfigServer(standIn.AccessKey);
            _io = new IoServer(standIn.AccessKey);
            _project = _config.CreateProject(new CreateProjectCommand { ProjectName = "IO", OriginType = OriginType.Eltazo, ExternalId = "io" });
            _wave = _config.CreateWave(_project.Id, new CreateWaveCommand { Name = "Wave 1", OriginType = OriginType.Eltazo });
            _comment = _config.CreateVariable(_project.Id, new CreateVariableCommand { Name = "Comment", OriginType = OriginType.Eltazo });
        }

        /// <summary>
        /// RecordData is a new list built from the params array, so a call with no values gives an
        /// empty list.
        /// </summary>
        private UploadRecord Record(string surrogateKey, params UploadRecordData[] values) =>
            new UploadRecord { WaveId = _wave.Id, SurrogateKey = surrogateKey, RecordData = values.ToList() };

        /// <summary>
        /// Index defaults to 0; passing a higher index puts several values of one variable into one
        /// record.
        /// </summary>
        private UploadRecordData Comment(string value, short index = 0) =>
            new UploadRecordData { VariableId = _comment.Id, Value = value, Index = index };

        /// <summary>
        /// Any exception from the three calls reaches the caller unhandled, which the refusal test
        /// relies on.
        /// </summary>
        private void Upload(params UploadRecord[] records)
        {
            var session = _io.StartUploadSession(_project.Id);
            _io.WriteBatch(_project.Id, new UploadBatch { UploadSessionId = session, Records = records.ToList() });
            _io.CommitUploadSession(_project.Id, session);
        }

        [Fact]
        public void Upload_records()
        {
            var session = _io.StartUploadSession(_project.Id);
            // Two batches in one session show that records accumulate until the commit.
            _io.WriteBatch(_project.Id, new UploadBatch { UploadSessionId = session, Records = { Record("R1", Comment("Too slow")) } });
            _io.WriteBatch(_project.Id, new UploadBatch
            {
                UploadSessionId = session,
                Records = { Record("R2", Comment("Kind"), new UploadRecordData { Variable = "Region", Value = "North" }) }
            });
            _io.CommitUploadSession(_project.Id, session);

            // The commit created the Region variable from that name alone.
            Assert.Contains(_config.Variables(_project.Id), v => v.Name == "Region");
            var rows = _io.WaveData(_project.Id, _wave.Id).Rows.Cast<DataRow>();
            // Rows come back in upload order across both batches.
            Assert.Equal(new[] { "R1", "R2" }, rows.Select(r => r["SurrogateKey"]));
        }

        [Fact]
        public void Wave_data()
        {
            // R1 gets its values out of index order, index 1 before index 0.
            Upload(Record("R1", Comment("second", 1), Comment("first", 0)), Record("R2", Comment("only")));

            var table = _io.WaveData(_project.Id, _wave.Id);

            // The columns are SurrogateKey plus one per variable; R1's two values are joined with
            // a comma in index order, giving "first,second" rather than upload order.
            Assert.Equal(new[] { "SurrogateKey", "Comment" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { "R1", "first,second" }, table.Rows[0].ItemArray);
            Assert.Equal(new object[] { "R2", "only" }, table.Rows[1].ItemArray);
        }

        [Fact]
        public void Coded_records_and_mark_as_synced()
        {
            var task = _config.CreateTask(new CreateTaskCommand
            {
                ProjectId = _project.Id, Name = "Code comments", OriginType = OriginType.Eltazo, ExternalId = "t",
                SourceVariables = new List<TaskSourceVariableBase> { new TaskSourceVariableBase { VariableId = _comment.Id } },
                TargetVariables = new List<TaskTargetVariableBase>(), ContextVariables = new List<TaskContextVariableBase>()
            });
            // R3 holds only Region, which is not a source variable of the task, so the coded
            // records cover only R1 and R2, each with its single Comment value.
            Upload(Record("R1", Comment("Too slow")), Record("R2", Comment("Kind")), Record("R3", new UploadRecordData { Variable = "Region", Value = "North" }));

            var coded = _io.GetCodedRecords(_project.Id, task.Id, _wave.Id, false);
            Assert.Equal(new[] { "Too slow", "Kind" }, coded.Select(r => r.RecordData.Single().Value));

            // This marks only R1's workload as synced.
            _io.MarkAsSynced(_project.Id, new MarkAsSyncedCommand { WorkloadIds = new List<Guid> { coded[0].WorkloadId } });

            // With true, the synced R1 drops out and only R2 remains.
            Assert.Equal(new[] { "R2" }, _io.GetCodedRecords(_project.Id, task.Id, _wave.Id, true).Select(r => r.SurrogateKey));
            // With false, the synced state is ignored and both workloads come back in the same
            // order as before.
            Assert.Equal(coded.Select(r => r.WorkloadId), _io.GetCodedRecords(_project.Id, task.Id, _wave.Id, false).Select(r => r.WorkloadId));
        }

        [Fact]
        public void Project_levels()
        {
            var levels = new List<ProjectLevel>
            {
                new ProjectLevel { Label = "Country", Ordinal = 0, Level = 1 },
                new ProjectLevel { Label = "City", Ordinal = 1, Level = 2, CustomData = "x" }
            };

            // The returned count of 2 shows that both items were stored.
            Assert.Equal(2, _io.UpdateProjectLevels(_project.Id, new UpdateProjectLevelsCommand { Items = levels }).Count);

            var stored = _io.GetProjectLevels(_project.Id);
            // The levels come back in ordinal order, with each label still tied to its level.
            Assert.Equal(new[] { ("Country", 1), ("City", 2) }, stored.Select(l => (l.Label, l.Level)));
            Assert.Equal("x", stored[1].CustomData);
        }

        [Fact]
        public void Updated_record_data()
        {
            Upload(Record("R1", Comment("Too slow")), Record("R2", Comment("Kind")));

            var updates = _io.GetUpdatedRecordData(new GetUpdatedRecordDataQuery { ProjectId = _project.Id });

            // UpdateIds count up from 1 in upload order, one per uploaded value, and each update
            // carries the Comment variable's id.
            Assert.Equal(new[] { (1, "R1", "Too slow"), (2, "R2", "Kind") }, updates.Select(u => (u.UpdateId, u.SurrogateKey, u.Value)));
            Assert.All(updates, u => Assert.Equal(_comment.Id, u.VariableId));
        }

        [Fact]
        public void Text_analytics()
        {
            var results = _io.ApplyTextAnalytics(new ApplyTaQuery
            {
                Records = new List<TaInputRecord>
                {
                    new TaInputRecord { Id = "1", Values = new List<string> { "Great food", "Slow service" } },
                    new TaInputRecord { Id = "2", Values = new List<string> { "Fine" } }
                }
            });

            // Each value of an input record yields its own result with the record's Id as RowId:
            // record 1 with two values gives two rows and record 2 gives one, in input order.
            Assert.Equal(new[] { ("1", "Great food"), ("1", "Slow service"), ("2", "Fine") }, results.Select(r => (r.RowId, r.OriginalText)));
        }

        [Fact]
        public void Log_sync_execution()
        {
            // Details uses a collection initializer, which calls Add on the list the object
            // already holds.
            var execution = new SyncExecution
            {
                Id = Guid.NewGuid(), Type = "Nightly", Outcome = SyncOutcome.Warning, ErrorCount = 1,
                Details = { new SyncProject { ProjectName = "A" }, new SyncProject { ProjectName = "B" } }
            };

            // The execution is logged through a separate LoggingServer and read back directly from
            // the fixture's Store; its fresh Guid picks it out from executions logged by other
            // tests.
            new LoggingServer(_standIn.AccessKey).LogSyncExecution(execution);

            var received = _standIn.Store.SyncExecutions.Single(e => e.Id == execution.Id);
            // The order of the details survives the round trip.
            Assert.Equal(new[] { "A", "B" }, received.Details.Select(d => d.ProjectName));
        }

        [Fact]
        public void Upload_commit_refusals()
        {
            // Committing a session id that was never started fails with a "not open" message.
            var unknown = Assert.Throws<Exception>(() => _io.CommitUploadSession(_project.Id, 99999));
            Assert.Contains("not open", unknown.Message);

            Upload(Record("R1", Comment("Too slow")));
            // Uploading the same surrogate key into the same default wave again is refused.
            var held = Assert.Throws<Exception>(() => Upload(Record("R1", Comment("Again"))));
            Assert.Contains("already holds record R1", held.Message);

            // With IsOverwriteAllowed set, a second upload of R1 replaces its value and leaves one
            // row holding "new".
            var overwritable = _config.CreateWave(_project.Id, new CreateWaveCommand { Name = "Wave 2", OriginType = OriginType.Eltazo, IsOverwriteAllowed = true });
            Upload(new UploadRecord { WaveId = overwritable.Id, SurrogateKey = "R1", RecordData = { Comment("old") } });
            Upload(new UploadRecord { WaveId = overwritable.Id, SurrogateKey = "R1", RecordData = { Comment("new") } });
            Assert.Equal(new object[] { "R1", "new" }, _io.WaveData(_project.Id, overwritable.Id).Rows.Cast<DataRow>().Single().ItemArray);

            // With IsImportAllowed false, even a record with no values is refused.
            var closed = _config.CreateWave(_project.Id, new CreateWaveCommand { Name = "Wave 3", OriginType = OriginType.Eltazo, IsImportAllowed = false });
            var refused = Assert.Throws<Exception>(() => Upload(new UploadRecord { WaveId = closed.Id, SurrogateKey = "R1" }));
            Assert.Contains("does not allow import", refused.Message);
        }
    }
}
