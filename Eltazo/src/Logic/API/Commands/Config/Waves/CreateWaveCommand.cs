/*
 * Input for creating a wave; Name and OriginType are Required, and unless set otherwise a new wave
 * allows imports but not overwrites.
 */
using System.ComponentModel.DataAnnotations;
using Eltazo.Domain.Api.Config.Enums;

namespace Eltazo.Logic.API.Commands.Config.Waves
{
    public class CreateWaveCommand
    {
        [Required]
        public string Name { get; set; }
        [Required]
        public OriginType OriginType { get; set; }
        public string ExternalId { get; set; }
        public bool IsImportAllowed { get; set; } = true;
        public bool IsOverwriteAllowed { get; set; } = false;
    }
}
