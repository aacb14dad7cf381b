/*
 * Request body for updating a variable; ConfigServer.UpdateVariable serializes the whole object
 * with Json.NET and PUTs it to the project's variable collection path.
 */
using Eltazo.Domain.Api.Config.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace Eltazo.API.Config.Commands.Variables
{
    public class UpdateVariableCommand
    {
        /// <summary>
        /// The PUT path carries no variable id, so this Id alone selects the variable to change.
        /// </summary>
        [Required]
        public int Id { get; set; }

        [Required]
        public string Name { get; set; }

        public string Description { get; set; }

        public Guid? CodeFrameId { get; set; }

        public bool IncludeInExport { get; set; }

        public bool ShowInProjectSelector { get; set; }

        public MultiCodeExportType MultiIndexExportType { get; set; }

        public string MultiIndexExportDelimiter { get; set; }

        public ExportFormatType ExportFormat { get; set; }
    }
}
