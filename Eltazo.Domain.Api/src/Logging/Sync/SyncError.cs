/*
 * A single sync error holding a message that is empty by default.
 */
namespace Eltazo.Domain.Api.Logging.Sync
{
  public class SyncError
  {
    public string Message { get; set; } = "";
  }
}
