/*
 * Per-project sync log that combines the configuration sync details with a list of data transfer
 * logs, one IoLog per entry.
 */
using System;
using System.Collections.Generic;


namespace Eltazo.Domain.Api.Logging.Sync
{
  public class SyncProject
  {
    public Guid ProjectId { get; set; }
    public string ProjectName { get; set; }
    public string ProjectExternalId { get; set; }
    public ConfigSync ConfigSyncDetails { get; set; } = new ConfigSync();
    public List<IoLog> IoSyncDetails { get; set; } = new List<IoLog>();
  }
}
