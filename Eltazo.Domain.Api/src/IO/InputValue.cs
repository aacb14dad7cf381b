/*
 * The value of one input for a given variable id.
 */
namespace Eltazo.Domain.Api.IO
{
  public class InputValue
  {
    public int InputId { get; set; }
    public int VariableId { get; set; }
    public string Value { get; set; }
  }
}
