/*
 * Log of a configuration sync. It holds an overall outcome, one entry for the project and lists of
 * entries for waves, variables, tasks and codeframes. Each ConfigLog records the action taken, the
 * outcome, any errors and a message, and CodeframeLog adds one log per codeframe item.
 */
using System.Collections.Generic;
using Eltazo.Domain.Api.Config;
using Eltazo.Domain.Api.Enums;
using Eltazo.Domain.Api.IO.Codeframes;


namespace Eltazo.Domain.Api.Logging.Sync
{
  public class ConfigSync
  {
    public SyncOutcome Outcome { get; set; }
    /// <summary>
    /// Created up front, like every list here, so callers can fill it in without null checks.
    /// </summary>
    public ConfigLog Project { get; set; } = new ConfigLog();
    public List<ConfigLog> Waves { get; set; } = new List<ConfigLog>();
    public List<ConfigLog> Variables { get; set; } = new List<ConfigLog>();
    public List<ConfigLog> Tasks { get; set; } = new List<ConfigLog>();
    public List<CodeframeLog> Codeframes { get; set; } = new List<CodeframeLog>();
  }


  public class ConfigLog
  {
    public string Name { get; set; }
    public string Id { get; set; }
    public string ExternalId { get; set; }

    // Eltazo values
    public CrudAction Action { get; set; }
    public SyncOutcome Outcome { get; set; }

    public List<SyncError> Errors { get; set; } = new List<SyncError>();
    /// <summary>
    /// Defaults to an empty string rather than null.
    /// </summary>
    public string Message { get; set; } = "";
  }

  public class CodeframeLog : ConfigLog
  {
    public List<ConfigLog> CodeframeItems { get; set; } = new List<ConfigLog>();
  }
}
