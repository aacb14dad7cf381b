/*
 * Variable descriptors for a task. A shared base holds the variable id and name, and it is
 * specialised into source, target and context roles. Each role has a Base class with a Matches
 * check and a derived class that adds an origin and an external id; the target class also adds a
 * codeframe id. Source and target Matches compare only the variable id, while context Matches can
 * also compare the ordinal. Task.Matches uses these checks to pair up variables between two tasks.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Eltazo.Domain.Api.Config.Enums;
using Eltazo.Domain.Api.Enums;


namespace Eltazo.Domain.Api.Config
{
  public class TaskContextVariableBase : TaskVariable
  {
    [Required]
    public DisplayRelativity DisplayRelativity { get; set; }
    [Required]
    public short Ordinal { get; set; }

    /// <summary>
    /// With ignoreVariableOrdinal true, context variables with id 5 and ordinals 1 and 2 match;
    /// with it false they do not.
    /// </summary>
    public virtual bool Matches(TaskContextVariableBase source, bool ignoreVariableOrdinal)
    {
      if (ignoreVariableOrdinal) return VariableId == source.VariableId;
      return VariableId == source.VariableId && Ordinal == source.Ordinal;
    }
  }


  public class TaskContextVariable : TaskContextVariableBase
  {
    public OriginType OriginType { get; set; }
    public string ExternalId { get; set; }
  }


  public class TaskSourceVariableBase : TaskVariable
  {
    public virtual bool Matches(TaskSourceVariableBase source)
    {
      return VariableId == source.VariableId;
    }
  }


  public class TaskSourceVariable : TaskSourceVariableBase
  {
    public OriginType OriginType { get; set; }
    public string ExternalId { get; set; }
  }


  public class TaskTargetVariableBase : TaskVariable
  {
    public virtual bool Matches(TaskTargetVariableBase source)
    {
      return VariableId == source.VariableId;
    }
  }


  public class TaskTargetVariable : TaskTargetVariableBase
  {
    public Guid CodeframeId { get; set; }
    public OriginType OriginType { get; set; }
    public string ExternalId { get; set; }
  }


  public class TaskVariable
  {
    public int VariableId { get; set; }
    // Readonly, returns variable name during retrival
    public string Name { get; set; }
  }
}
