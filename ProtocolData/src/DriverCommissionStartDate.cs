/*
 * Wraps one start date, serialized as D, which stays at DateTimeOffset.MinValue until it is set.
 */
using Newtonsoft.Json;
using System;

namespace Protocol.Data
{
  public class DriverCommissionStartDate
  {
    [JsonIgnore]
    public DateTimeOffset StartDate { get => D; set { D = value; } }

    public DateTimeOffset D { get; set; } = DateTimeOffset.MinValue;
  }
}
