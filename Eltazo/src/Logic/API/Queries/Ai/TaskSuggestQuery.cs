/*
 * Carries the Required input values for a suggestion query; the list starts empty rather than
 * null.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Eltazo.Domain.Api.IO;

namespace Eltazo.Logic.API.Queries.Ai
{
    public class TaskSuggestQuery
    {
        [Required]
        public List<InputValue> InputValues { get; set; } = new List<InputValue>();
    }
}
