/*
 * A latitude and longitude fix with a local time, serialized as La, Lo and L. GpsPoints is a plain
 * list of these points.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;


namespace Protocol.Data
{
  public class GpsPoint
  {
    public double La { get; set; }
    [JsonIgnore]
    public double Latitude { get => La; set { La = value; } }

    public double Lo { get; set; }
    [JsonIgnore]
    public double Longitude { get => Lo; set { Lo = value; } }


    [JsonIgnore]
    public DateTimeOffset LocalDateTime { get => L; set { L = value; } }


    /// <summary>
    /// The time stays at DateTimeOffset.MinValue until it is set.
    /// </summary>
    public DateTimeOffset L { get; set; } = DateTimeOffset.MinValue;
  }

  public class GpsPoints : List<GpsPoint>
  {
  }
}
