/*
 * Codeframe change kinds, nested inside an Enums class rather than declared at namespace level.
 */
namespace Eltazo.Domain.Api.IO
{
  public class Enums
  {
    public enum CodeframeChangeType
    {
      AddCodeframeItems = 1,
      DeleteCodeframeItems = 2,
      EditCodeframeItem = 3
    }
  }
}
