/*
 * Holds the workload Guids that IoServer.MarkAsSynced posts as its JSON body.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltazo.API.IO.Commands
{
    public class MarkAsSyncedCommand
    {
        [Required]
        public List<Guid> WorkloadIds { get; set; }
    }
}
