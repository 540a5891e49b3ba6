/*
 * Carries an expression, a data type and named string variables, with getters that read a variable
 * as text or as a decimal. FormulaVariables is a string list whose AddRange returns the list so
 * calls can be chained.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Protocol.Data
{
  public class FormulaVariables : List<string>
  {
    /// <summary>
    /// Hides the base AddRange with a version that returns this.
    /// </summary>
    public FormulaVariables AddRange(IEnumerable<string> values)
    {
      base.AddRange(values);

      return this;
    }
  }

  public class EvaluateFormula
  {
    [JsonIgnore]
    public Dictionary<string, string> Variables { get => V; set { V = value; } }
    [JsonIgnore]
    public string Expression { get => E; set { E = value; } }
    [JsonIgnore]
    public string DataType { get => D; set { D = value; } }


    /// <summary>
    /// An unknown name gives an empty string instead of throwing.
    /// </summary>
    public string GetVariableAsString(string name)
    {
      if (!V.TryGetValue(name, out string value))
        value = "";

      return value;
    }
    /// <summary>
    /// Builds on GetVariableAsString: a missing name yields "", which fails to parse, so the result
    /// is 0. Any other text that does not parse also gives 0.
    /// </summary>
    public decimal GetVariableAsDecimal(string name)
    {
      if (!decimal.TryParse(GetVariableAsString(name), out decimal value))
        value = 0;

      return value;
    }

    public Dictionary<string, string> V { get; set; } = new Dictionary<string, string>();
    public string E { get; set; } = "";
    public string D { get; set; } = "";
  }
}
