/*
 * Holds two latitude/longitude points in degrees and measures the great-circle distance between
 * them by the spherical law of cosines, computing statute miles first and converting to the
 * requested unit at the end.
 */
namespace CommsDb.Database
{
	public class Points
	{
		public bool IsZero{ get{ return From.IsZero && To.IsZero; }}
		
		public class Point
		{
			public double Latitude{ get; set; }
			public double Longitude{ get; set; }

			public override string ToString ()
			{
				return Latitude.ToString () + "," + Longitude.ToString ();
			}

			public bool IsZero{ get{ return Latitude == 0 && Longitude == 0; }}
		}
		public Point From = new Point ();
        public Point To = new Point ();
        public enum MEASUREMENT
        {
            KILOMETRES,
            MILES,
            NAUTICAL_MILES,
            METRES
        }

        public double DistanceTo(MEASUREMENT measurement = MEASUREMENT.KILOMETRES)
        {
            double lat1 = System.Math.PI * From.Latitude / 180.0;
            double lat2 = System.Math.PI * To.Latitude / 180.0;
            double theta = From.Longitude - To.Longitude;
            double rTheta = System.Math.PI * theta / 180.0;

            double dist = System.Math.Sin(lat1) * System.Math.Sin(lat2) + System.Math.Cos(lat1) * System.Math.Cos(lat2) * System.Math.Cos(rTheta);
            dist = System.Math.Acos(dist);
            dist = dist * 180 / System.Math.PI;
            // Each degree of arc is 60 nautical miles, times 1.1515 statute miles each; e.g. (0,0)
            // to (0,1) gives 69.09 miles, which becomes 111.19 km.
            dist = dist * 60 * 1.1515;

			// For near-identical points, rounding can push the cosine just past 1, which makes
			// Acos return NaN, so the distance is reported as 0.
			if (double.IsNaN (dist))
				dist = 0;
			
            switch (measurement)
			{
				case MEASUREMENT.KILOMETRES:
					return dist * 1.609344;
                case MEASUREMENT.METRES:
					return dist * 1.609344 * 1000;
                case MEASUREMENT.NAUTICAL_MILES:
					return dist * 0.8684;
                default:
					return dist;
			}
		}
    }
}
