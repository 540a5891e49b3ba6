/*
 * Names a driver and a time range, serialized as D, F and T. Both times default to the moment the
 * object is created.
 */
using Newtonsoft.Json;
using System;

namespace Protocol.Data
{
  public class GpsDriverDateRange
  {
    [JsonIgnore]
    public string Driver { get => D; set { D = value; } }
    [JsonIgnore]
    public DateTimeOffset FromDateTime { get => F; set { F = value; } }
    [JsonIgnore]
    public DateTimeOffset ToDateTime { get => T; set { T = value; } }

    public string D { get; set; } = "";
    /// <summary>
    /// Each default reads the clock separately, so F and T can differ by a few ticks.
    /// </summary>
    public DateTimeOffset F { get; set; } = DateTimeOffset.Now;
    public DateTimeOffset T { get; set; } = DateTimeOffset.Now;
  }
}
