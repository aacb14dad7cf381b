/*
 * Upload payload for one record: a wave id, a surrogate key, a language and its data values. Each
 * value names its variable either by an existing VariableId or by a new variable name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;


namespace Eltazo.Domain.Api.IO
{
  public class UploadRecord
  {
    [Required]
    public int WaveId { get; set; }
    [Required]
    public string SurrogateKey { get; set; }
    public Guid LanguageId { get; set; }
    [Required]
    public List<UploadRecordData> RecordData { get; set; } = new List<UploadRecordData>();
  }


  public class UploadRecordData
  {
    /// <summary>
    /// Nullable, so a value can be identified by name alone.
    /// </summary>
    public int? VariableId { get; set; }
    // Used when the variable is new and not recorded in the EltaZo system yet
    public string Variable { get; set; }
    [Required]
    public string Value { get; set; }
    [Required]
    public short Index { get; set; }
    [Required]
    public short Ordinal { get; set; }
    [Required]
    public int Level { get; set; }
    /// <summary>
    /// Optional, unlike Level, which is required.
    /// </summary>
    public int? ProjectLevel { get; set;}
  }
}
