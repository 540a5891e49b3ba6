/*
 * A time-stamped latitude and longitude sample, passed in lists to UpdateGps.
 */
using System;

namespace Service.Interfaces
{
    public class GpsPoint
    {
        public DateTimeOffset Time { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
