/*
 * Holds a trip's status and delivery flags for JSON exchange; only the short-named properties are
 * serialized, and each JsonIgnore alias reads and writes one of them.
 */
using Protocol.Data;
using Newtonsoft.Json;

namespace Protocol.Data
{
    public class TripStatusUpdate
    {
        /// <summary>
        /// TripId wraps T, declared last, so JSON carries the trip id only under "T".
        /// </summary>
        [JsonIgnore]
        public string TripId { get { return T; } set { T = value; } }
        public STATUS S { get; set; }
        [JsonIgnore]
        public STATUS Status { get { return S; } set { S = value; } }
        public STATUS1 S1 { get; set; }
        [JsonIgnore]
        public STATUS1 Status1 { get { return S1; } set { S1 = value; } }
        public bool Rc { get; set; }
        [JsonIgnore]
        public bool ReceivedByDevice { get { return Rc; } set { Rc = value; } }
        public bool Rd { get; set; }
        [JsonIgnore]
        public bool ReadByDriver { get { return Rd; } set { Rd = value; } }
        public string T { get; set; } = "";
    }
}
