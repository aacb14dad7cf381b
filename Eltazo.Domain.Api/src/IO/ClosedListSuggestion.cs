/*
 * A suggested closed-list code for one input and variable, with its text, an external id and a
 * confidence score.
 */
namespace Eltazo.Domain.Api.IO
{

  public class ClosedListSuggestion
  {
    public int InputId { get; set; }
    public int VariableId { get; set; }
    public string Code { get; set; }
    public string Text { get; set; }
    public string ExternalId { get; set; }
    public double Confidence { get; set; }

  }




}
