/*
 * Text of one codeframe item in one language, linked to the item by its integer id and to the
 * language by a Guid.
 */
using System;


namespace Eltazo.Domain.Api.IO.Codeframes
{
  public class CodeframeItemTranslation
  {
    public Guid Id { get; set; }
    public int CodeFrameItemId { get; set; }
    public string Text { get; set; }
    public Guid LanguageId { get; set; }
    public string ExternalId { get; set; }
  }
}
