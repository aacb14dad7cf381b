/*
 * Input for renaming a project by id; UpdateType is set to ProjectUpdateType.All by the
 * constructor and has no setter, so callers cannot choose another value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Eltazo.Domain.Api.Enums;

namespace Eltazo.Logic.API.Commands.Config.Projects
{
    public class UpdateProjectCommand
    {
        public UpdateProjectCommand()
        {
            UpdateType = ProjectUpdateType.All;
        }
        [Required]
        public Guid Id { get; set; }
        
        [Required]
        public string ProjectName { get; set; }

        public ProjectUpdateType UpdateType { get; }
    }
}
