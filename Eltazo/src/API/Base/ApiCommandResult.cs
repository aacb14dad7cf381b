using Eltazo.Domain.Api.Config.Enums;

namespace Eltazo.API.Base
{
    /// <summary>
    /// Command result to be return on any command operation
    /// </summary>
    public class ApiCommandResult
    {
        /// <summary>
        /// The message is stored as given, so null stays null.
        /// </summary>
        public ApiCommandResult(ResultCode result, string message)
        {
            Result = result;
            Message = message;
        }

        /// <summary>
        /// Defaults to success with an empty message rather than null.
        /// </summary>
        public ApiCommandResult()
        {
            Result = ResultCode.Ok;
            Message = "";
        }

        public ResultCode Result { get; set; }
        public string Message { get; set; }
    }
}
