/*
 * Stores distances in kilometres and converts them to miles on demand.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Protocol.Data
{
  public class Distances : List<double>
  {
    [JsonIgnore]
    public List<double> AsKilometres => this;
    [JsonIgnore]
    public List<double> AsMiles => this.Select((distance) => { return distance * 0.621371; }).ToList();
  }
}
