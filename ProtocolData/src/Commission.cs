/*
 * Holds one decimal that is serialized as D; DistanceInMetres is an alias that is left out of the
 * JSON.
 */
using Newtonsoft.Json;

namespace Protocol.Data
{
  public class Commission
  {
    public decimal D { get; set; }

    [JsonIgnore]
    public decimal DistanceInMetres { get => D; set { D = value; } }
  }
}
