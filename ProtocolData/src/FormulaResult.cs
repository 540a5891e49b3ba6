/*
 * The outcome of a formula: a decimal value V and a list E of error strings, which is empty by
 * default.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Protocol.Data
{
  public class FormulaResult
  {
    public decimal V { get; set; }

    [JsonIgnore]
    public decimal Value { get => V; set { V = value; } }
    [JsonIgnore]
    public List<string> ErrorList { get => E; set { E = value; } }

    public List<string> E { get; set; } = new List<string>();
  }
}
