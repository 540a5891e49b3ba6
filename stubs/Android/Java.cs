// Stands in for the Java bindings of Mono.Android: Java.Lang, Java.IO and Java.Net (URL over real
// HTTP through System.Net, so the proxy setting applies).
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Java.Lang
{
  /// <summary>
  /// Base of the bound Java types. A plain value (int, string...) converts to and from it, as
  /// Xamarin's Java.Lang.Object does.
  /// </summary>
  public class Object : IDisposable
  {
    private readonly object Value;

    public Object() { }

    private Object(object value) { Value = value; }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) { }

    public override string ToString() => Value?.ToString() ?? base.ToString();

    public override bool Equals(object obj) =>
      Value != null ? obj is Object O && Equals(Value, O.Value) : base.Equals(obj);

    public override int GetHashCode() => Value?.GetHashCode() ?? base.GetHashCode();

    /// <summary>Wraps any value, or returns it when it already is an Object.</summary>
    public static Object FromValue(object value) => value == null ? null : value as Object ?? new Object(value);

    /// <summary>The wrapped value, or the object itself.</summary>
    public static object ToValue(Object o) => o == null ? null : o.Value ?? o;

    public static implicit operator Object(int value) => new Object(value);
    public static implicit operator Object(string value) => FromValue(value);
    public static explicit operator int(Object o) => Convert.ToInt32(o.Value);
    public static explicit operator string(Object o) => o == null ? null : o.Value as string ?? o.ToString();
  }

  public class Throwable : System.Exception
  {
    public Throwable() { }
    public Throwable(string message) : base(message) { }
  }

  public class Exception : Throwable
  {
    public Exception() { }
    public Exception(string message) : base(message) { }
  }

  public static class Math
  {
    public static float Abs(float a) => System.Math.Abs(a);
  }

  public class Thread : Object
  {
    public static void Sleep(long millis) => System.Threading.Thread.Sleep((int)millis);
  }
}

namespace Java.IO
{
  public class File : Java.Lang.Object
  {
    public File(string path) { AbsolutePath = System.IO.Path.GetFullPath(path); }

    public string AbsolutePath { get; }

    public override string ToString() => AbsolutePath;
  }

  public class IOException : Java.Lang.Exception
  {
    public IOException(string message) : base(message) { }
  }
}

namespace Java.Net
{
  public class URL : Java.Lang.Object
  {
    private readonly Uri Address;

    public URL(string spec) { Address = new Uri(spec); }

    public URLConnection OpenConnection() => new HttpURLConnection(this);

    public override string ToString() => Address.ToString();

    internal Uri Uri => Address;
  }

  public abstract class URLConnection : Java.Lang.Object
  {
    protected URLConnection(URL url) { Url = url; }

    public URL Url { get; }
    public bool DoInput { get; set; } = true;
    public abstract void Connect();
    public abstract Stream InputStream { get; }
  }

  /// <summary>
  /// An HTTP request made with System.Net (which honours the http_proxy setting). Over https the
  /// device trusts, besides the usual authorities, the back-office replacement's certificate
  /// (geocoder.cer beside this library), as if it were installed on it.
  /// </summary>
  public class HttpURLConnection : URLConnection
  {
    private static readonly string Trusted =
      new X509Certificate2(Path.Combine(Path.GetDirectoryName(typeof(URL).Assembly.Location), "geocoder.cer")).GetCertHashString();

    private HttpWebResponse Response;

    public HttpURLConnection(URL url) : base(url) { }

    public string RequestMethod { get; set; } = "GET";

    public override void Connect()
    {
      if (Response != null)
        return;
      var Request = (HttpWebRequest)WebRequest.Create(Url.Uri);
      Request.Method = RequestMethod;
      Request.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
        errors == SslPolicyErrors.None || certificate?.GetCertHashString() == Trusted;
      try
      {
        Response = (HttpWebResponse)Request.GetResponse();
      }
      catch (WebException E) when (E.Response is HttpWebResponse R)
      {
        Response = R;
      }
    }

    public override Stream InputStream
    {
      get
      {
        Connect();
        if ((int)Response.StatusCode >= 400)
          throw new Java.IO.IOException(Response.StatusCode.ToString());
        return Response.GetResponseStream();
      }
    }
  }
}
