/*
 * Holds one error description attached to a single execution step through AIExecutionStepId.
 */
using System;

namespace Eltazo.Domain.Api.Logging.AI
{
	public class AIExecutionError
	{
		public Guid Id { get; set; }
		public Guid AIExecutionStepId { get; set; }
		public string Description { get; set; }

		public AIExecutionStep AIExecutionStep { get; set; }
	}
}
