/*
 * Records one run: the project, IoMap and trigger it belongs to, its start and end times and
 * status, with each step kept in Steps.
 */
using System;
using System.Collections.Generic;

namespace Eltazo.Domain.Api.Logging.AI
{
	public class AIExecution
	{
		public Guid Id { get; set; }
		public Guid ProjectId { get; set; }
		public int IoMapId { get; set; }
		public Guid AITriggerId { get; set; }
		/// <summary>
		/// Only an id is kept for this user; no matching reference property exists.
		/// </summary>
		public Guid TriggerCompanyUserId { get; set; }
		public DateTime StartTime { get; set; }
		public DateTime EndTime { get; set; }
		public Enums.Logging.AIExecutionStatus Status { get; set; }

		public AITrigger AITrigger { get; set; }
		public ICollection<AIExecutionStep> Steps { get; set; }
		public Config.Project Project { get; set; }
		public Config.IoMap IoMap { get; set; }
	}
}
