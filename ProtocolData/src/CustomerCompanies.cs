/*
 * Pairs a customer code with its Companies. Only the short names C and Cu reach the JSON, and both
 * start non-null.
 */
using Newtonsoft.Json;

namespace Protocol.Data
{
  public class CustomerCompanies
  {
    [JsonIgnore]
    public Companies Companies { get => C; set { C = value; } }
    [JsonIgnore]
    public string CustomerCode { get => Cu; set { Cu = value; } }

    public Companies C { get; set; } = new Companies();
    public string Cu { get; set; } = "";
  }
}
