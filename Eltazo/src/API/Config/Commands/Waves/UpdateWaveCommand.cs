/*
 * Body for ConfigServer.UpdateWave; Id selects the wave, since the PUT path has none.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltazo.API.Config.Commands.Waves
{
    public class UpdateWaveCommand
    {
        [Required]
        public int Id { get; set; }

        [Required]
        public string Name { get; set; }
    }
}
