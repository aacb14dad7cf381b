/*
 * A task configured within a project, with lists of source, target and context variables and a
 * Matches check that decides whether two tasks describe the same setup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltazo.Domain.Api.Config.Enums;
using Eltazo.Domain.Api.Enums;


namespace Eltazo.Domain.Api.Config
{
  public class Task
  {
    public int Id { get; set; }
    public Guid ProjectId { get; set; }
    public string Name { get; set; }
    public OriginType OriginType { get; set; }
    public string ExternalId { get; set; }
    public TaskSyncStatus SyncStatus { get; set; }
    public CustomTaskType CustomType { get; set; }

    public List<TaskSourceVariable> SourceVariables { get; set; } = new List<TaskSourceVariable>();
    public List<TaskTargetVariable> TargetVariables { get; set; } = new List<TaskTargetVariable>();
    public List<TaskContextVariable> ContextVariables { get; set; } = new List<TaskContextVariable>();


    /// <summary>
    /// Returns true only when the names are equal and each of the three variable lists holds the
    /// same set of variables as the other task's list. Order and duplicates are ignored, so [A, A]
    /// matches [A]. Id, ProjectId, OriginType, SyncStatus and CustomType are not compared.
    /// </summary>
    public bool Matches(Task task, bool ignoreVariableOrdinal)
    {
      if (task == null) return false;
      // A null list on either side makes the result false, even when both sides are null.
      if (task.SourceVariables == null || SourceVariables == null) return false;
      if (task.TargetVariables == null || TargetVariables == null) return false;
      if (task.ContextVariables == null || ContextVariables == null) return false;
      if (task.Name != Name) return false;
      // The checks run in both directions: this one finds a variable in the other task that is
      // missing here, and the next finds a variable here that is missing there.
      if (task.SourceVariables.Any(source => SourceVariables.All(s => !s.Matches(source)))) return false;
      if (SourceVariables.Any(source => task.SourceVariables.All(s => !s.Matches(source)))) return false;

      // Only context variables use ignoreVariableOrdinal; source and target variables are always
      // compared by variable id alone.
      if (task.ContextVariables.Any(context => ContextVariables.All(c => !c.Matches(context, ignoreVariableOrdinal)))) return false;
      if (ContextVariables.Any(context => task.ContextVariables.All(c => !c.Matches(context, ignoreVariableOrdinal)))) return false;

      if (task.TargetVariables.Any(target => TargetVariables.All(t => !t.Matches(target)))) return false;
      if (TargetVariables.Any(target => task.TargetVariables.All(t => !t.Matches(target)))) return false;

      // Don't need to check ExternalId, since it will be the same if the task name, source, target, and context variable external ids are the same
      return true;
    }
  }
}
