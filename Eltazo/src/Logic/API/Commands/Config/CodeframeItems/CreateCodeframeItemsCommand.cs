/*
 * Body for adding codeframe items, carrying a long DateUpdated and an item list that starts empty.
 */
using System.Collections.Generic;
using Eltazo.Domain.Api.IO.Codeframes;

namespace Eltazo.Logic.API.Commands.Config.CodeframeItems
{
    public class CreateCodeframeItemsCommand
    {
        public long DateUpdated { get; set; }
        public List<CodeframeItemBase> CodeframeItems { get; set; } = new List<CodeframeItemBase>();
    }
}
