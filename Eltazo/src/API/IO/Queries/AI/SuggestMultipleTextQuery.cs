/*
 * Wraps a list of text strings for a suggestion query.
 */
using System.Collections.Generic;

namespace Eltazo.API.IO.Queries.AI
{
    public class SuggestMultipleTextQuery
    {
        public List<string> Text { get; set; }
    }
}
