/*
 * Body for changing codeframe items, carrying a long DateUpdated and an item list that starts
 * empty.
 */
using System.Collections.Generic;
using Eltazo.Domain.Api.IO.Codeframes;

namespace Eltazo.Logic.API.Commands.Config.CodeframeItems
{
    public class UpdateCodeframeItemsCommand
    {
        public long DateUpdated { get; set; }
        public List<CodeframeItem> CodeframeItems { get; set; } = new List<CodeframeItem>();
    }
}
