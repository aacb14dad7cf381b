/*
 * A batch of upload records tagged with the id of their upload session.
 */
using System.Collections.Generic;


namespace Eltazo.Domain.Api.IO
{
  public class UploadBatch
  {
    public int UploadSessionId { get; set; }
    public List<UploadRecord> Records { get; set; } = new List<UploadRecord>();
  }
}
