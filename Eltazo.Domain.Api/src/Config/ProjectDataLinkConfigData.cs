/*
 * Settings for linking project data: a list of source-to-target variable mappings, each with
 * context variable names, plus a switch and a name for a wave variable.
 */
using System.Collections.Generic;


namespace Eltazo.Domain.Api.Config
{
  public class ProjectDataLinkConfigData
  {
    public List<VariableMapping> Mappings { get; set; }
    public bool UseWaveVariable { get; set; }
    public string WaveVariable { get; set; }
  }


  public class VariableMapping
  {
    public string ExternalId { get; set; }
    public string SourceVariableName { get; set; }
    public string TargetVariableName { get; set; }
    /// <summary>
    /// Starts as an empty list, not null, so names can be added straight away.
    /// </summary>
    public List<string> ContextVariables { get; set; } = new List<string>();
  }
}
