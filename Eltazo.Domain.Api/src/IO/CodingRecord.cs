/*
 * A record in a wave, keyed by a surrogate key and holding its data values; CodingRecord adds a
 * workload id.
 */
using System;
using System.Collections.Generic;

namespace Eltazo.Domain.Api.IO
{
  public class Record
  {
    public Guid RecordId { get; set; }
    public int WaveId { get; set; }
    public string SurrogateKey { get; set; }
    public List<RecordData> RecordData { get; set; } = new List<RecordData>();
  }

  public class CodingRecord: Record
  {
    public Guid WorkloadId { get; set; }
  }
}
