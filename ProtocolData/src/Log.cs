/*
 * LogLookup holds a LOG value, a key and a date range, and Log is a plain list of LogEntry.
 * DriverLog records a driver event with a program, prefix, time, position and description, plus a
 * JSON payload. ToJson stores any object as JSON text in LogData, and FromJson<T> parses that text
 * into the type the caller asks for.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Protocol.Data
{
  /// <summary>
  /// Unlike the other types here, these properties have no initial values and no JSON aliases, so
  /// Key starts as null.
  /// </summary>
  public class LogLookup
  {
    public LOG Log { get; set; }
    public string Key { get; set; }
    public DateTimeOffset FromDate { get; set; }
    public DateTimeOffset ToDate { get; set; }
  }

  public class Log : List<LogEntry>
  {
  }

  public class DriverLog
  {
    [JsonIgnore]
    public string Program { get => P; set { P = value; } }
    [JsonIgnore]
    public string Prefix { get => Pr; set { Pr = value; } }
    [JsonIgnore]
    public string DriverName { get => N; set { N = value; } }
    [JsonIgnore]
    public DateTimeOffset DateTime { get => D; set { D = value; } }
    public double La { get; set; }
    [JsonIgnore]
    public double Latitude { get => La; set { La = value; } }
    public double Lo { get; set; }
    [JsonIgnore]
    public double Longitude { get => Lo; set { Lo = value; } }
    [JsonIgnore]
    public string Description { get => De; set { De = value; } }
    [JsonIgnore]
    public string LogData { get => L; set { L = value; } }

    public string P { get; set; } = "";
    public string Pr { get; set; } = "";
    public string N { get; set; } = "";
    public DateTimeOffset D { get; set; } = DateTimeOffset.MinValue;
    public string De { get; set; } = "";
    public string L { get; set; } = "";

    /// <summary>
    /// Parses LogData again on every call. The result depends on the T that is passed, not on the
    /// type that was stored.
    /// </summary>
    public T FromJson<T>()
    {
      return JsonConvert.DeserializeObject<T>(LogData);

    }

    public void ToJson<T>(T data)
    {
      // Replaces any earlier payload. Formatting.Indented adds line breaks and indentation to the
      // stored text.
      LogData = JsonConvert.SerializeObject(data, Formatting.Indented);
    }
  }

}
