/*
 * Records one delivery at a location: the driver, the delivery time, a reseller id, the location
 * name, the coordinates and the delivered items. Each item is a barcode with a decimal quantity.
 * Only the short names reach the JSON; the delivery time defaults to the moment of creation and
 * the item list starts empty.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;


namespace Protocol.Data
{
  public class LocationDeliveryItem
  {
    [JsonIgnore]
    public string Barcode { get => B; set { B = value; } }

    public decimal Q { get; set; }
    [JsonIgnore]
    public decimal Quantity { get => Q; set { Q = value; } }

    public string B { get; set; } = "";
  }

  public class LocationDeliveries
  {
    [JsonIgnore]
    public string Driver { get => Dr; set { Dr = value; } }
    [JsonIgnore]
    public DateTimeOffset DeliveryTime { get => D; set { D = value; } }
    [JsonIgnore]
    public string ResellerId { get => R; set { R = value; } }
    [JsonIgnore]
    public string Location { get => L; set { L = value; } }
    public double La { get; set; }
    [JsonIgnore]
    public double Latitude { get => La; set { La = value; } }
    public double Lo { get; set; }
    [JsonIgnore]
    public double Longitude { get => Lo; set { Lo = value; } }
    [JsonIgnore]
    public List<LocationDeliveryItem> Items { get => I; set { I = value; } }

    /// <summary>
    /// Dr holds the driver, because D is already taken by the delivery time.
    /// </summary>
    public string Dr { get; set; } = "";
    public DateTimeOffset D { get; set; } = DateTimeOffset.Now;
    public string R { get; set; } = "";
    public string L { get; set; } = "";
    public List<LocationDeliveryItem> I { get; set; } = new List<LocationDeliveryItem>();
  }
}
