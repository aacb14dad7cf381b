/*
 * One result row that ties a row id and a source id to an entity's type and text, a topic, an
 * expression, a sentiment, a rating and the original text.
 */
namespace Eltazo.Domain.Api.IO.TA
{
	public class TaResult
	{
		public string RowId { get; set; }
		public string SourceId { get; set; }
		public string EntityType { get; set; }
		public string Sentiment { get; set; }
		public int Rating { get; set; }
		public string Expression { get; set; }
		public string Topic { get; set; }
		public string EntityText { get; set; }
		public string OriginalText { get; set; }
	}
}
