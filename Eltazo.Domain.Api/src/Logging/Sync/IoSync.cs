/*
 * Log of data transfer for one task and wave. It is split into an input log and an output log, and
 * each records a record count, an outcome, errors and a message.
 */
using System.Collections.Generic;
using Eltazo.Domain.Api.Enums;


namespace Eltazo.Domain.Api.Logging.Sync
{
  public class IoLog
  {
    public int TaskId { get; set; }
    public string TaskName { get; set; }
    /// <summary>
    /// Stored as a string here, although Wave.Id is an int.
    /// </summary>
    public string WaveId { get; set; }
    public string WaveName { get; set; }
    // Surrogate data
    public IoActionLog Input { get; set; } = new IoActionLog(); // To client
    public IoActionLog Output { get; set; } = new IoActionLog(); // From client
  }


  public class IoActionLog
  {
    public int RecordCount { get; set; }
    public SyncOutcome Outcome { get; set; }
    public List<SyncError> Errors { get; set; } = new List<SyncError>();
    public string Message { get; set; } = "";
  }
}
