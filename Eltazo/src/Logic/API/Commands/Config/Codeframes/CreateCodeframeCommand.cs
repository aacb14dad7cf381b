/*
 * Input for creating a codeframe; every property is marked Required for DataAnnotations
 * validation, including the project and language ids.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Eltazo.Logic.API.Commands.Config.Codeframes
{
    public class CreateCodeframeCommand
    {
        [Required]
        public Guid ProjectId { get; set; }
        [Required]
        public string Name { get; set; }
        [Required]
        public Guid LanguageId { get; set; }
        [Required]
        public bool ReadOnly { get; set; }
    }
}
