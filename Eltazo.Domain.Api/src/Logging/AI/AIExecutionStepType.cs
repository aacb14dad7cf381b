/*
 * Describes a kind of step, giving it a classification and a text description.
 */
using System;

namespace Eltazo.Domain.Api.Logging.AI
{
	public class AIExecutionStepType
	{
		public Guid Id { get; set; }
		public Enums.Logging.AIExecutionStepTypeClassification Classification { get; set; }
		public string Description { get; set; }
	}
}
