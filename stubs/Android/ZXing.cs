// Stands in for the ZXing.Net.Mobile package (camera barcode scanner): Scan waits until the device
// reads a code (its camera command) or the scan is cancelled (null).
using System.Threading.Tasks;
using Android.App;
using Android.StandIn;

namespace ZXing
{
  public class Result
  {
    public Result(string text) { Text = text; }

    public string Text { get; }
  }
}

namespace ZXing.Mobile
{
  public class MobileBarcodeScanningOptions { }

  public class MobileBarcodeScanner
  {
    private static readonly object Lock = new object();
    private static TaskCompletionSource<Result> Pending;

    public static void Initialize(Application application) { }

    /// <summary>True while a scanner is open waiting for a code.</summary>
    public static bool IsScanning
    {
      get { lock (Lock) return Pending != null; }
    }

    /// <summary>Opens the camera scanner: the result is the code the device reads, or null when cancelled.</summary>
    public Task<Result> Scan(MobileBarcodeScanningOptions options)
    {
      lock (Lock)
      {
        Pending?.TrySetResult(null);
        Pending = new TaskCompletionSource<Result>(TaskCreationOptions.RunContinuationsAsynchronously);
        return Pending.Task;
      }
    }

    public void AutoFocus() { }

    public void Cancel() => Read(null);

    /// <summary>The open scanner reads a code (null cancels it); false when no scanner is open.</summary>
    public static bool Read(string code)
    {
      TaskCompletionSource<Result> Done;
      lock (Lock)
      {
        Done = Pending;
        Pending = null;
      }
      return Done != null && Done.TrySetResult(code == null ? null : new Result(code));
    }
  }

  /// <summary>The library's resource ids, set by the app's Resource.UpdateIdValues.</summary>
  public static class Resource
  {
    public static class Id
    {
      public static int contentFrame;
    }

    public static class Layout
    {
      public static int zxingscanneractivitylayout;
      public static int zxingscannerfragmentlayout;
    }
  }
}
