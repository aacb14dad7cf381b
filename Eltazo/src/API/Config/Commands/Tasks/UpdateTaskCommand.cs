/*
 * Command payload for replacing a task's name, variables, origin type and external id, addressed
 * by the integer task id, with every property marked Required.
 */
using System.Collections.Generic;
using Eltazo.Domain.Api.Config.Enums;
using System.ComponentModel.DataAnnotations;
using Eltazo.Domain.Api.Config;

namespace Eltazo.API.Config.Commands.Tasks
{
    public class UpdateTaskCommand
    {
        [Required]
        public int Id { get; set; }
        [Required]
        public string Name { get; set; }

        /// <summary>
        /// These lists take the concrete variable types, not the base types used on create.
        /// </summary>
        [Required]
        public List<TaskSourceVariable> SourceVariables { get; set; }

        [Required]
        public List<TaskTargetVariable> TargetVariables { get; set; }

        [Required]
        public List<TaskContextVariable> ContextVariables { get; set; }

        [Required]
        public OriginType OriginType { get; set; }

        [Required]
        public string ExternalId { get; set; }
    }
}
