/*
 * Describes stock items and barcode lookups. Inventory holds a code, a barcode, a description and
 * a package quantity under short JSON names. It can be copied field by field and compares by
 * value, so two separately built items with the same four fields are equal. InventoryList is a
 * plain list of items, and InventoryBarcode reports whether a barcode was found along with its
 * owner and description.
 */
using Newtonsoft.Json;
using System.Collections.Generic;


namespace Protocol.Data
{
  public class Inventory
  {
    [JsonIgnore]
    public string InventoryCode { get => I; set { I = value; } }
    [JsonIgnore]
    public string Barcode { get => B; set { B = value; } }
    [JsonIgnore]
    public string Description { get => D; set { D = value; } }

    public decimal Pq { get; set; }
    [JsonIgnore]
    public decimal PackageQuantity { get => Pq; set { Pq = value; } }

    public string I { get; set; } = "";
    public string B { get; set; } = "";
    public string D { get; set; } = "";

    public Inventory() { }
    /// <summary>
    /// Copies the four values into the new object. Strings are immutable, so later edits to either
    /// object do not affect the other.
    /// </summary>
    public Inventory(Inventory i)
    {
      InventoryCode = i.InventoryCode;
      Barcode = i.Barcode;
      Description = i.Description;
      PackageQuantity = i.PackageQuantity;
    }

    public override bool Equals(object obj)
    {
      // All four fields must match. A null or non-Inventory argument fails the pattern test and
      // gives false.
      return obj is Inventory o &&
             InventoryCode == o.InventoryCode &&
             Barcode == o.Barcode &&
             Description == o.Description &&
             PackageQuantity == o.PackageQuantity;
    }

    /// <summary>
    /// The hash comes from the same fields as Equals, so equal items hash alike.
    /// </summary>
    public override int GetHashCode()
    {
      return (InventoryCode, Barcode, Description, PackageQuantity).GetHashCode();
    }
  }
  public class InventoryList : List<Inventory>
  {
  }

  public class InventoryBarcode
  {
    public bool F { get; set; }
    [JsonIgnore]
    public bool Found { get => F; set { F = value; } }


    [JsonIgnore]
    public string Barcode { get => B; set { B = value; } }
    [JsonIgnore]
    public string Owner { get => O; set { O = value; } }
    [JsonIgnore]
    public string Description { get => D; set { D = value; } }

    public string B { get; set; } = "";
    public string O { get; set; } = "";
    public string D { get; set; } = "";
  }
}
