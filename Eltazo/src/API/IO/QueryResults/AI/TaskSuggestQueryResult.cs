/*
 * Adds a list of closed-list suggestions to the ApiQueryResult base type.
 */
using System.Collections.Generic;
using Eltazo.API.Base;
using Eltazo.Domain.Api.IO;

namespace Eltazo.API.IO.QueryResults.AI
{
    public class TaskSuggestQueryResult : ApiQueryResult
    {
        public List<ClosedListSuggestion> Suggestions { get; set; }
    }
}
