/*
 * Drives both clients from setup through upload to read-back: ConfigServer makes the project, wave
 * and variable, and IoServer then uses their ids to open a session, send and commit a batch, and
 * fetch the wave's data.
 */
using System;
using System.Data;
using System.Linq;
using Eltazo.API.Config;
using Eltazo.API.IO;
using Eltazo.Domain.Api.Config.Enums;
using Eltazo.Domain.Api.IO;
using Eltazo.Logic.API.Commands.Config.Projects;
using Eltazo.Logic.API.Commands.Config.Variables;
using Eltazo.Logic.API.Commands.Config.Waves;

namespace Eltazo.Example
{
    /// <summary>
    /// Calls the service at App.config's EltazoEndpoint with the access key given as argument: creates
    /// a project, a wave and a variable, uploads two records in one session, prints the wave data and
    /// lists the projects.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var accessKey = args.Length > 0 ? args[0] : "";
            var configServer = new ConfigServer(accessKey);
            var ioServer = new IoServer(accessKey);
            try
            {
                // The wave and the variable are both created under project.Id, so the project has
                // to exist first.
                var project = configServer.CreateProject(new CreateProjectCommand { ProjectName = "Example", OriginType = OriginType.Eltazo, ExternalId = "example-1" });
                var wave = configServer.CreateWave(project.Id, new CreateWaveCommand { Name = "Wave 1", OriginType = OriginType.Eltazo });
                var variable = configServer.CreateVariable(project.Id, new CreateVariableCommand { Name = "Comment", OriginType = OriginType.Eltazo });

                // The batch carries the session id that StartUploadSession returned, and the same
                // id is committed once the batch has been written.
                var batch = new UploadBatch { UploadSessionId = ioServer.StartUploadSession(project.Id) };
                batch.Records.Add(Record(wave.Id, "R1", variable.Id, "Friendly staff"));
                batch.Records.Add(Record(wave.Id, "R2", variable.Id, "Long queue at the till"));
                ioServer.WriteBatch(project.Id, batch);
                ioServer.CommitUploadSession(project.Id, batch.UploadSessionId);

                var waveData = ioServer.WaveData(project.Id, wave.Id);
                Console.WriteLine($"Wave data of {wave.Name}:");
                // The wave data comes back as a DataTable; its column names become a header line,
                // joined with " | " like each row below.
                Console.WriteLine("  " + string.Join(" | ", waveData.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow row in waveData.Rows)
                    Console.WriteLine("  " + string.Join(" | ", row.ItemArray));

                Console.WriteLine("Projects:");
                foreach (var listed in configServer.ListProjects())
                    Console.WriteLine($"  {listed.Name} ({listed.Id})");
                return 0;
            }
            catch (Exception e)
            {
                // A failure in any call above lands here: its message is printed and the exit code
                // becomes 1 instead of 0.
                Console.WriteLine(e.Message);
                return 1;
            }
        }

        /// <summary>
        /// Builds a record for one wave, keyed by its SurrogateKey, holding a single value for one
        /// variable.
        /// </summary>
        private static UploadRecord Record(int waveId, string surrogateKey, int variableId, string value)
        {
            var record = new UploadRecord { WaveId = waveId, SurrogateKey = surrogateKey };
            record.RecordData.Add(new UploadRecordData { VariableId = variableId, Value = value });
            return record;
        }
    }
}
