/*
 * Command payload carrying a codeframe id, an update stamp and a list of item translations.
 */
using System;
using System.Collections.Generic;
using Eltazo.Domain.Api.IO.Codeframes;

namespace Eltazo.API.Config.Commands.CodeframeItemTranslations
{
    public class CodeframeItemTranslationsCommand
    {
        public long DateUpdated { get; set; }
        public Guid CodeframeId { get; set; }
        public List<CodeframeItemTranslation> Items { get; set; }
    }
}
