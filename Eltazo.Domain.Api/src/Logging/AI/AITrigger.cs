/*
 * Names a trigger by id and description, referenced from each execution.
 */
using System;

namespace Eltazo.Domain.Api.Logging.AI
{
	public class AITrigger
	{
		public Guid Id { get; set; }
		public string Description { get; set; }
	}
}
