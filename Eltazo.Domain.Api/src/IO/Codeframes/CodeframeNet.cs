/*
 * Nets group codeframe items. Each net can point to a parent net by id, and each net item links
 * one codeframe item id to a net id with its own ordinal.
 */
using System;
using System.Collections.Generic;

namespace Eltazo.Domain.Api.IO.Codeframes
{
  public class CodeframeNet
  {
    public Guid Id { get; set; }
    public string Text { get; set; }
    public Guid? ParentId { get; set; }
    public DateTime DateCreated { get; set; }
    public DateTime? DateDeleted { get; set; }
    public int Ordinal { get; set; }
    public bool NoSort { get; set; }
    public List<CodeframeNetItem> CodeframeNetItems { get; set; } = new List<CodeframeNetItem>();
  }

  public class CodeframeNetItem
  {
    public int CodeframeItemId { get; set; }
    public Guid CodeframeNetId { get; set; }
    public int Ordinal { get; set; }
  }
}
