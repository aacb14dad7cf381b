/*
 * Wraps the input records that ApplyTextAnalytics serializes as its JSON body.
 */
using System.Collections.Generic;
using Eltazo.Domain.Api.IO.TA;

namespace Eltazo.API.IO.Queries.TA
{
    public class ApplyTaQuery
    {
        public IList<TaInputRecord> Records { get; set; }
    }
}
