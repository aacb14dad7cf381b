/*
 * Command payload for creating a task under a project, holding its name, source, target and
 * context variables, origin type and external id, each marked Required.
 */
using System;
using System.Collections.Generic;
using Eltazo.Domain.Api.Config.Enums;
using System.ComponentModel.DataAnnotations;
using Eltazo.Domain.Api.Config;

namespace Eltazo.API.Config.Commands.Tasks
{
    public class CreateTaskCommand
    {
        [Required]
        public Guid ProjectId { get; set; }
        [Required]
        public string Name { get; set; }

        /// <summary>
        /// These lists are typed with the variable base classes, unlike the update command.
        /// </summary>
        [Required]
        public List<TaskSourceVariableBase> SourceVariables { get; set; }

        [Required]
        public List<TaskTargetVariableBase> TargetVariables { get; set; }

        [Required]
        public List<TaskContextVariableBase> ContextVariables { get; set; }

        [Required]
        public OriginType OriginType { get; set; }

        [Required]
        public string ExternalId { get; set; }
    }
}
