/*
 * Wraps a Required list of long update ids for a request body.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltazo.API.IO.Commands
{
    public class MarkRecordDataUpdatesAsSyncedCommand
    {
        [Required]
        public List<long> UpdateIds { get; set; }
    }
}
