/*
 * Lists codeframe item ids to delete; the force flag defaults to false and Ids starts empty.
 */
using System.Collections.Generic;

namespace Eltazo.Logic.API.Commands.Config.CodeframeItems
{
    public class DeleteCodeframeItemsCommand
    {
        public long DateUpdated { get; set; }
        public bool ForceDeleteOfCodesInUse { get; set; }
        public List<int> Ids { get; set; } = new List<int>();
    }
}
