/*
 * Input for creating a project; name, origin type and external id are all marked Required.
 */
using System.ComponentModel.DataAnnotations;
using Eltazo.Domain.Api.Config.Enums;

namespace Eltazo.Logic.API.Commands.Config.Projects
{
    public class CreateProjectCommand
    {
        [Required]
        public string ProjectName { get; set; }
        [Required]
        public OriginType OriginType { get; set; }
        [Required]
        public string ExternalId { get; set; }
    }
}
