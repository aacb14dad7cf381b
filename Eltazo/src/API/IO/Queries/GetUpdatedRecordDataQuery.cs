/*
 * Carries the project id that GetUpdatedRecordData puts into both URL and body.
 */
using System;

namespace Eltazo.API.IO.Queries
{
    public class GetUpdatedRecordDataQuery
    {
        public Guid ProjectId { get; set; }
    }
}
