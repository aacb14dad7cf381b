/*
 * Configuration of a project variable, with export settings and an optional codeframe id. Matches
 * treats two variables as the same when their names are equal and ignores every other field.
 */
using System;
using Eltazo.Domain.Api.Config.Enums;

namespace Eltazo.Domain.Api.Config
{
  public class Variable
  {
    public int Id { get; set; }
    public bool IsRid { get; set; }
    public Guid ProjectId { get; set; }
    public string Name { get; set; }
    public OriginType OriginType { get; set; }
    public string ExternalId { get; set; }
    public Guid? CodeframeId { get; set; }
    public bool IncludeInExport { get; set; }
    public bool ShowInProjectSelector { get; set; }
    public MultiCodeExportType MultiIndexExportType { get; set; }
    public string MultiIndexExportDelimiter { get; set; }
    public ExportFormatType ExportFormat { get; set; }

    /// <summary>
    /// The string comparison is ordinal and case-sensitive, so "Age" and "age" do not match.
    /// </summary>
    public virtual bool Matches(Variable source)
    {
      return Name == source.Name;
    }
  }
}
