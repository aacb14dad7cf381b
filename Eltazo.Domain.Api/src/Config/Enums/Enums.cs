/*
 * Enumerations for display relativity, source and target kinds, export format, multi-code export
 * style, origin, result codes and custom task types; some are stored as short or byte.
 */
namespace Eltazo.Domain.Api.Config.Enums
{
  public enum DisplayRelativity : short
  {
    Record = 0,
    Relative = 1
  }

  public enum SourceType : short
  {
    OpenText = 1
  }

  public enum TargetType : short
  {
    ClosedList = 1
  }


  public enum ExportFormatType : byte
  {
    Code = 0,
    /// <summary>
    /// Implicitly 1, following Code.
    /// </summary>
    Label
  }

  public enum MultiCodeExportType : byte
  {
    Concatenated = 0,
    Expanded
  }

  public enum OriginType : byte
  {
    Eltazo = 1,
    SurveySystem
  }

  public enum ResultCode
  {
    Ok = 0,
    BadRequest = 1,
    UnexpectedError = 2
  }

  public enum CustomTaskType
  {
    None = 0,
    AskiaAutoCompleteList = 1
  }
}
