/*
 * An input record made of a string id and a list of text values.
 */
using System.Collections.Generic;


namespace Eltazo.Domain.Api.IO.TA
{
  public class TaInputRecord
  {
    public string Id { get; set; }
    public List<string> Values { get; set; }
  }
}
