/*
 * Wraps the project levels that IoServer.UpdateProjectLevels sends as its PUT body.
 */
using System.Collections.Generic;
using Eltazo.Domain.Api.IO;

namespace Eltazo.API.IO.Commands
{
    public class UpdateProjectLevelsCommand
    {
        public List<ProjectLevel> Items { get; set; }
    }
}
