/*
 * Input for creating a variable; only Name and OriginType are marked Required, while CodeframeId
 * may be null and ExternalId may be left unset.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Eltazo.Domain.Api.Config.Enums;

namespace Eltazo.Logic.API.Commands.Config.Variables
{
    public class CreateVariableCommand
    {
        [Required]
        public string Name { get; set; }
        public Guid? CodeframeId { get; set; }
        [Required]
        public OriginType OriginType { get; set; }
        public string ExternalId { get; set; }
    }
}
