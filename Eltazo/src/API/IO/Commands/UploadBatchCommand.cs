/*
 * Body for IoServer.WriteBatch; Records starts as an empty list.
 */
using System.Collections.Generic;
using Eltazo.Domain.Api.IO;

namespace Eltazo.API.IO.Commands
{
    public class UploadBatchCommand
    {
        public List<UploadRecord> Records { get; set; } = new List<UploadRecord>();
    }
}
