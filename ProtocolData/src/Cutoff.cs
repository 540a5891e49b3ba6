/*
 * Describes a cutoff: a decimal amount C, a CUTOFF_TYPE T, and a package type given by id Pi and
 * by name P. Only these short names reach the JSON.
 */
using Newtonsoft.Json;


namespace Protocol.Data
{
  public class Cutoff
  {
    public decimal C { get; set; }
    [JsonIgnore]
    public decimal CutoffAmount { get => C; set { C = value; } }
    [JsonIgnore]
    public string ToPackageType { get => P; set { P = value; } }
    public int Pi { get; set; }
    [JsonIgnore]
    public int PackageTypeId { get => Pi; set { Pi = value; } }
    public CUTOFF_TYPE T { get; set; }
    [JsonIgnore]
    public CUTOFF_TYPE CutoffType { get => T; set { T = value; } }

    public string P { get; set; } = "";

    /// <summary>
    /// There is no parameterless constructor, so every caller has to supply a package type id.
    /// </summary>
    public Cutoff(int id)
    {
      PackageTypeId = id;
    }
  }
}
