/*
 * A wave that belongs to a project and has a status. Matches requires equal name, project id,
 * external id and status, and ignores Id and OriginType.
 */
using System;
using Eltazo.Domain.Api.Config.Enums;
using Eltazo.Domain.Api.Enums;

namespace Eltazo.Domain.Api.Config
{
  public class Wave
  {
    public int Id { get; set; }
    public Guid ProjectId { get; set; }
    public string Name { get; set; }
    public string ExternalId { get; set; }
    public OriginType OriginType { get; set; }
    public WaveStatus Status { get; set; }

    public virtual bool Matches(Wave source)
    {
      return Name == source.Name && ProjectId == source.ProjectId && ExternalId == source.ExternalId && Status == source.Status;
    }
  }
}
