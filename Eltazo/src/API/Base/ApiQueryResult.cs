using Eltazo.Domain.Api.Config.Enums;

namespace Eltazo.API.Base
{
    /// <summary>
    /// Query result to be return on any query operation
    /// </summary>
    public abstract class ApiQueryResult
    {
        /// <summary>
        /// Abstract, so each query result subclass passes its own code and message.
        /// </summary>
        protected ApiQueryResult(ResultCode result, string message)
        {
            Result = result;
            Message = message;
        }

        /// <summary>
        /// Defaults to success with an empty message, matching ApiCommandResult.
        /// </summary>
        protected ApiQueryResult()
        {
            Result = ResultCode.Ok;
            Message = "";
        }

        public ResultCode Result { get; set; }
        public string Message { get; set; }
    }
}
