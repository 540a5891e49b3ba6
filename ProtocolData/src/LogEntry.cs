/*
 * Holds one log record whose JSON form uses the short property names, while each long-named
 * property reads and writes the same short property. Code can use readable names without changing
 * the serialized output.
 */
using System;
using Newtonsoft.Json;

namespace Protocol.Data
{
    public class LogEntry
    {
        public string P { get; set; }
        /// <summary>
        /// Json.NET skips the long-named aliases, so each value is serialized only once, under its
        /// short name.
        /// </summary>
        [JsonIgnore]
        public string PartitionKey { get { return P; } set { P = value; } }

        public string R { get; set; }
        [JsonIgnore]
        public string RowKey { get { return R; } set { R = value; } }
        public DateTimeOffset T { get; set; }
        [JsonIgnore]
        public DateTimeOffset Timestamp { get { return T; } set { T = value; } }

        public string O { get; set; }
        [JsonIgnore]
        public string Operation { get { return O; } set { O = value; } }
        public string D { get; set; }
        [JsonIgnore]
        public string Description { get { return D; } set { D = value; } }

        public string Pg { get; set; }
        [JsonIgnore]
        public string Program { get { return Pg; } set { Pg = value; } }
        public string Da { get; set; }
        [JsonIgnore]
        public string Data { get { return Da; } set { Da = value; } }
        public int To { get; set; }
        [JsonIgnore]
        public int TimeZoneOffset { get { return To; } set { To = value; } }

        public LogEntry() { }
        /// <summary>
        /// Copies all eight short properties from e. A null e throws NullReferenceException at the
        /// first read.
        /// </summary>
        public LogEntry(LogEntry e)
        {
            this.P = e.P;
            this.R = e.R;
            this.T = e.T;
            this.O = e.O;
            this.D = e.D;
            this.Pg = e.Pg;
            this.Da = e.Da;
            this.To = e.To;
        }
    }
}
