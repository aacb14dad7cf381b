namespace Eltazo.Domain.Api.IO
{
  /// <summary>
  /// One stored value of a record; Variable or VariableId identifies the column.
  /// </summary>
  public class RecordData
  {
    public long Id { get; set; }
    public string Variable { get; set; } // Used when client is uploading new columns
    public int VariableId { get; set; } // When client is uploading existing columns
    public string Value { get; set; }
    /// <summary>
    /// Ordinal, Index and Level are short, so each stays within -32768 to 32767.
    /// </summary>
    public short Ordinal { get; set; }
    public short Index { get; set; }
    public short Level { get; set; }
    public int? ProjectLevel { get; set; }
    public int? CodeFrameItemId { get; set; } // This will always be null for original values of CiGraph transforms
  }
}
