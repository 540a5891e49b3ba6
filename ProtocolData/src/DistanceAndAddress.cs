/*
 * Links a from Company and a to Company with a decimal distance and a Maps.Route.Route. The JSON
 * names are F, T, D and R, and DistancesAndAddresses is a plain list of these entries.
 */
using Newtonsoft.Json;
using Protocol.Data.Maps.Route;
using System.Collections.Generic;

namespace Protocol.Data
{
  public class DistanceAndAddress
  {
    [JsonIgnore]
    public Company FromCompany { get => F; set { F = value; } }
    [JsonIgnore]
    public Company ToCompany { get => T; set { T = value; } }
    public decimal D { get; set; }
    [JsonIgnore]
    public decimal DistanceInKilometres { get => D; set { D = value; } }
    [JsonIgnore]
    public Maps.Route.Route Route { get => R; set { R = value; } }

    /// <summary>
    /// These defaults mean a new entry has non-null companies and a non-null route until a caller
    /// replaces them.
    /// </summary>
    public Company F { get; set; } = new Company();
    public Company T { get; set; } = new Company();
    public Maps.Route.Route R { get; set; } = new Maps.Route.Route();
  }

  public class DistancesAndAddresses : List<DistanceAndAddress>
  {

  }
}
