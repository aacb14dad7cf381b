/*
 * Records one step of an execution, with its timing, outcome, message and step type, plus the
 * errors raised under it in Errors.
 */
using System;
using System.Collections.Generic;

namespace Eltazo.Domain.Api.Logging.AI
{
	public class AIExecutionStep
	{
		public Guid Id { get; set; }
		public Guid AIExecutionId { get; set; }
		public Guid AIExecutionStepTypeId { get; set; }
		public DateTime StartTime { get; set; }
		public DateTime EndTime { get; set; }
		public Enums.Logging.AIExecutionStepOutcome Outcome { get; set; }
		public string Message { get; set; }

		public AIExecution AIExecution { get; set; }
		public AIExecutionStepType AIExecutionStepType { get; set; }
		public ICollection<AIExecutionError> Errors { get; set; }
	}
}
