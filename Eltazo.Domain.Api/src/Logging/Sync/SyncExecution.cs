/*
 * Top-level log of one sync run: its type, instance prefix, start and end times, overall outcome,
 * error count, message and per-project details.
 */
using System;
using System.Collections.Generic;
using Eltazo.Domain.Api.Enums;


namespace Eltazo.Domain.Api.Logging.Sync
{
  public class SyncExecution
  {
    public Guid Id { get; set; }
    public string Type { get; set; }
    public string InstancePrefix { get; set; }
    public DateTime StartTime { get; set; }
    public DateTime EndTime { get; set; }
    public SyncOutcome Outcome { get; set; }
    public int ErrorCount { get; set; }
    public string Message { get; set; } = "";
    public List<SyncProject> Details { get; set; } = new List<SyncProject>();
  }
}
