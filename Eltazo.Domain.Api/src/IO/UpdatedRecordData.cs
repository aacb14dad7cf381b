/*
 * A record data value extended with an update id and a surrogate key.
 */
namespace Eltazo.Domain.Api.IO
{
  public class UpdatedRecordData : RecordData
  {
    public int UpdateId { get; set; }
    public string SurrogateKey { get; set; }
  }
}
