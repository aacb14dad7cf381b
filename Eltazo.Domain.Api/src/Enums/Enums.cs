/*
 * Shared enumerations for CRUD actions, project update scope, sync outcome and status, task sync
 * status, variable kinds and wave status.
 */
namespace Eltazo.Domain.Api.Enums
{
  public enum CrudAction
  {
    UpToDate = 0,
    /// <summary>
    /// Created through Undeleted take the values 1 to 4 implicitly.
    /// </summary>
    Created,
    Updated,
    Deleted,
    Undeleted
  }

  public enum ProjectUpdateType
  {
    NameOnly = 0,
    All
  }

  public enum SyncOutcome : byte
  {
    Success = 0,
    Failure = 1,
    Warning = 2,
    None = 3,
    SkippedDueToPreviousError = 4
  }

  public enum SyncStatus : byte
  {
    None = 0,
    Syncronised,
    Created,
    Updated,
    Deleted
  }

  public enum TaskSyncStatus : byte
  {
    None = 0,
    Syncronised,
    Created,
    Updated,
    Deleted
  }

  public enum VariableType
  {
    SurveyOpen = 1,
    SurveyClosed,
    SurveyOther
  }

  public enum WaveStatus
  {
    /// <summary>
    /// The values are powers of two (2, 4, 8), but the enum has no Flags attribute.
    /// </summary>
    InProgress = 2,
    Verifying = 4,
    Closed = 8
  }
}
