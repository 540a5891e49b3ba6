/*
 * Looks up coordinates for an address through the Google geocoding web service and opens that
 * position in the Google Maps app. GetLatLocationFromAddress runs the request on a worker task and
 * blocks on its result. Any failure is written to the console and yields 0,0. ShowMapFromAddress
 * builds a geo URI from those coordinates and starts the maps app by its package name.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using Android.Content;
using Java.Net;
using Newtonsoft.Json.Linq;

namespace Droid2
{
  public static partial class Globals
  {
    public static class GoogleMaps
    {
      public struct Point
      {
        public double Latitude;
        public double Longitude;
      }

      public static Point GetLatLocationFromAddress(string address)
      {
        // Blocks the caller until the request has finished.
        return System.Threading.Tasks.Task.Run(() =>
        {
          double Latitude = 0, Longitude = 0;

          try
          {
            // URL-encodes the address so that spaces and symbols are valid in the query string.
            address = WebUtility.UrlEncode(address);

            HttpURLConnection httpConnection = (HttpURLConnection)new URL("https://maps.google.com/maps/api/geocode/json?address=" + address + "&ka&sensor=false").OpenConnection();

            httpConnection.RequestMethod = "GET";
            httpConnection.DoInput = true;
            httpConnection.Connect();
            // Closed when the request ends, whether it succeeds or fails.
            using Stream Response = httpConnection.InputStream;

            if (Response != null)
            {
              byte[] Buffer = new byte[10000];
              int Size = 0, Received = 0;

              // Reads one byte per call until the stream ends or 10000 bytes are in, so at most
              // 10000 bytes are kept.
              do
              {
                Size = Response.Read(Buffer, Received, 1);
                Received += Size;
              }
              while (Size > 0 && Received < Buffer.Length);

              string Json = WebUtility.UrlDecode(System.Text.Encoding.ASCII.GetString(Buffer));

              // Takes the location of the first result. With no results, Results is null and the
              // reads below throw, which the catch turns into 0,0.
              JToken Results = JObject.Parse(Json).SelectToken("results[ 0 ].geometry.location");

              Latitude = (double)Results.SelectToken("lat");
              Longitude = (double)Results.SelectToken("lng");
            }
          }
          catch (Exception Ex)
          {
            Console.WriteLine(Ex);
          }

          return new Point { Longitude = Longitude, Latitude = Latitude };
        }).Result;
      }

      public static void ShowMapFromAddress(string companyName, string address)
      {
        Point Pos = GetLatLocationFromAddress(address);
        // The geo URI puts the coordinates in the query, with the company name and address as the
        // label. The coordinates use a dot for decimals whatever the device's language, and the
        // label is escaped.
        global::Android.Net.Uri Uri = global::Android.Net.Uri.Parse(string.Format(CultureInfo.InvariantCulture, "geo:0,0,?q={0},{1}({2})", Pos.Latitude, Pos.Longitude, global::System.Uri.EscapeDataString(companyName + "\r\n" + address)));

        Intent IntUri = new Intent(Intent.ActionView, Uri);

        // Restricts the intent to the Google Maps package. If that app is not installed,
        // StartActivity throws ActivityNotFoundException.
        IntUri.SetPackage("com.google.android.apps.maps");

        Debug.Activity.StartActivity(IntUri);
      }
    }
  }
}
