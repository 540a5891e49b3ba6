/*
 * Holds keys for Bing Maps, Google Maps and Azure Maps. They are serialized only as B, G and A,
 * and each is empty by default.
 */
using Newtonsoft.Json;

namespace Protocol.Data
{
  public class MapApiKeys
  {
    [JsonIgnore]
    public string BingMapsKey { get => B; set { B = value; } }
    [JsonIgnore]
    public string GoogleMapsKey { get => G; set { G = value; } }
    [JsonIgnore]
    public string AzureMapKey { get => A; set { A = value; } }

    public string B { get; set; } = "";
    public string G { get; set; } = "";
    public string A { get; set; } = "";
  }
}
