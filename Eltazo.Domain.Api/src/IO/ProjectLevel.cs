/*
 * A labelled project level with an ordinal, a level number and a custom data string.
 */
namespace Eltazo.Domain.Api.IO
{
  public class ProjectLevel
  {
    public string CustomData { get; set; }
    public string Label { get; set; }
    public int Ordinal { get; set; }
    public int Level { get; set; }
  }
}
