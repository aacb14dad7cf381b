/*
 * Wraps one text string for a suggestion query.
 */
namespace Eltazo.API.IO.Queries.AI
{
    public class SuggestSingleTextQuery
    {
        public string Text { get; set; }
    }
}
