/*
 * Project record that pairs a Guid id and a name with an external id and an origin.
 */
using System;
using Eltazo.Domain.Api.Config.Enums;

namespace Eltazo.Domain.Api.Config
{
  public class Project
  {
    public Guid Id { get; set; }
    public string Name { get; set; }
    public string ExternalId { get; set; }
    public OriginType OriginType { get; set; }
  }
}
