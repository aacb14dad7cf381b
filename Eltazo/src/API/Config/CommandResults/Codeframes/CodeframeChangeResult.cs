/*
 * Command result carrying an update stamp beside the inherited code and message.
 */
using Eltazo.API.Base;
using Eltazo.Domain.Api.Config.Enums;

namespace Eltazo.API.Config.CommandResults.Codeframes
{
    public class CodeframeChangeResult : ApiCommandResult
    {
        public long DateUpdated { get; set; }
    }
}
