/*
 * Stores a duration as separate hours, minutes and seconds, serialized as H, M and S.
 */
using Newtonsoft.Json;
using System;

namespace Protocol.Data
{
  public class SignOut
  {
    public uint H { get; set; }
    [JsonIgnore]
    public uint Hours { get => H; set { H = value; } }

    public byte M { get; set; }
    [JsonIgnore]
    public byte Minutes { get => M; set { M = value; } }

    public byte S { get; set; }
    [JsonIgnore]
    public byte Seconds { get => S; set { S = value; } }

    [JsonIgnore]
    public TimeSpan Time { set { H = (uint)value.Hours; M = (byte)value.Minutes; S = (byte)value.Seconds; } }
  }
}
