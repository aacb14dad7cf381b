/*
 * Data holder for a language, with a Guid id, a display name, an ISO code and a numeric locale id.
 */
using System;

namespace Eltazo.Domain.Api.Config
{
  public class Language
  {
    public Guid Id { get; set; }
    public string Name { get; set; }
    public string IsoCode { get; set; }
    public int LocaleId { get; set; }
  }
}
