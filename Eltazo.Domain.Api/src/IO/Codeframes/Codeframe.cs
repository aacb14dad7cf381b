/*
 * A codeframe with its items, item translations and nets, plus a Matches check for comparing two
 * codeframes. Matches requires an equal name and external id, and every item on each side must
 * have a matching item on the other side. Translations, nets, language, ReadOnly and DateUpdated
 * are not compared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltazo.Domain.Api.Config.Enums;

namespace Eltazo.Domain.Api.IO.Codeframes
{
  public class Codeframe
  {
    public Codeframe() { }

    public Guid Id { get; set; }
    public Guid LanguageId { get; set; }
    public string Name { get; set; }
    public long DateUpdated { get; set; }
    public bool ReadOnly { get; set; }
    public OriginType OriginType { get; set; }
    public string ExternalId { get; set; }
    public List<CodeframeItem> Items { get; set; } = new List<CodeframeItem>();
    public List<CodeframeItemTranslation> Translations { get; set; } = new List<CodeframeItemTranslation>();
    /// <summary>
    /// Unlike Items and Translations, this list is not initialised, so it stays null unless it is
    /// set.
    /// </summary>
    public List<CodeframeNet> CodeframeNets { get; set; }


    public bool Matches(Codeframe codeframe)
    {
      if (Name != codeframe.Name || ExternalId != codeframe.ExternalId) return false;
      // Item matching ignores Id, Text and OriginType, so an item whose text changed still
      // matches.
      if (!Items.All(i => codeframe.Items.Any(x => x.Matches(i)))) return false;
      if (!codeframe.Items.All(i => Items.Any(x => x.Matches(i)))) return false;
      return true;
    }
  }


  public class CodeframeItemBase
  {
    public string Code { get; set; }
    public int Ordinal { get; set; }
    public bool IsExclusive { get; set; }
    public OriginType OriginType { get; set; }
    public string ExternalId { get; set; }
    public string Text { get; set; }
  }

  public class CodeframeItem : CodeframeItemBase
  {
    public int Id { get; set; }
    public bool Deleted { get; set; }

    /// <summary>
    /// Deleted is compared, so an item marked deleted does not match the same item that is not
    /// deleted.
    /// </summary>
    public bool Matches(CodeframeItem item)
    {
      return Code == item.Code && Ordinal == item.Ordinal && IsExclusive == item.IsExclusive && Deleted == item.Deleted && ExternalId == item.ExternalId;
    }
  }
}
