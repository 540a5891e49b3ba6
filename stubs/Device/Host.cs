// The device: stands in for an Android phone running the app. It starts the app's activity, takes
// the user's actions as text commands and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.StandIn;
using Android.Views;
using Android.Widget;
using Xamarin.Controls;
using ZXing.Mobile;

namespace Device
{
  /// <summary>
  /// Runs the device's commands against the app in this process and prints the screen after each.
  /// </summary>
  public class Host
  {
    /// <summary>How long the UI thread must stay quiet before the screen is printed.</summary>
    public int SettleMs { get; set; } = int.TryParse(Environment.GetEnvironmentVariable("DEVICE_SETTLE_MS"), out int Ms) ? Ms : 500;

    /// <summary>The longest a command waits for the UI thread to become quiet.</summary>
    public int TimeoutMs { get; set; } = 30000;

    /// <summary>True once quit was given.</summary>
    public bool Quit { get; private set; }

    public Host()
    {
      UiThread.OnError = E =>
      {
        Console.Error.WriteLine(E);
        Android.StandIn.DeviceState.Record("error: " + E.GetType().Name + ": " + E.Message);
      };
    }

    /// <summary>Starts the app's launcher activity ([Activity(MainLauncher = true)]).</summary>
    public string Start(Assembly app)
    {
      Type Launcher = app.GetTypes().FirstOrDefault(T => T.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                      ?? throw new InvalidOperationException("No [Activity(MainLauncher = true)] in " + app.GetName().Name);
      return Start(Launcher);
    }

    /// <summary>Starts the given activity of the app and returns the first screen.</summary>
    public string Start(Type activity)
    {
      AppResources.App = activity.Assembly;
      Platform.Launch(activity);
      return Screen();
    }

    /// <summary>Runs one command line and returns the screen printed after it.</summary>
    public string Run(string command)
    {
      string Line = command?.Trim() ?? "";
      if (Line.Length == 0)
        return "";
      int Space = Line.IndexOf(' ');
      string Verb = (Space < 0 ? Line : Line.Substring(0, Space)).ToLowerInvariant();
      string Rest = Space < 0 ? "" : Line.Substring(Space + 1).Trim();
      string[] Args = Rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
      string Problem;
      try
      {
        Problem = Do(Verb, Rest, Args);
      }
      catch (Exception E)
      {
        Console.Error.WriteLine(E);
        Problem = (E.InnerException ?? E).GetType().Name + ": " + (E.InnerException ?? E).Message;
      }
      if (Quit)
        return "";
      string Shown = Screen();
      return Problem == null ? Shown : "! " + Problem + "\n" + Shown;
    }

    private string Do(string verb, string rest, string[] args)
    {
      switch (verb)
      {
        case "screen":
          return null;
        case "quit":
          Quit = true;
          return null;
        case "wait":
          System.Threading.Thread.Sleep(int.Parse(Need(args, 1)[0]));
          return null;
        case "tap":
          return OnView(Need(args, 1)[0], V =>
          {
            // Both the down and up events sit at (0, 0) with zero down and event times, whereas an
            // Android tap carries the touch position and the uptime, so a view that reads where it
            // was touched always sees its top-left corner.
            if (V.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 0, 0, 0))
                | V.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, 0, 0, 0)))
              return null;
            if (V.FocusableInTouchMode)
              V.RequestFocus();
            return V.PerformClick() || V is EditText ? null : Name(V) + " does nothing when tapped";
          });
        case "longtap":
          return OnView(Need(args, 1)[0], V => V.PerformLongClick() ? null : Name(V) + " does nothing when long-tapped");
        case "type":
          {
            string Id = Need(args, 1)[0];
            string Text = rest.Substring(rest.IndexOf(Id, StringComparison.Ordinal) + Id.Length).TrimStart(' ');
            return OnView(Id, V =>
            {
              if (!(V is EditText Edit))
                return Name(V) + " is not a text field";
              Edit.RequestFocus();
              Edit.Text = Text;
              return null;
            });
          }
        case "check":
          return OnView(Need(args, 1)[0], V => V is CompoundButton B ? (B.PerformClick() ? null : Name(V) + " is disabled") : Name(V) + " is not a check box or radio button");
        case "row":
        case "longrow":
          {
            int N = int.Parse(Need(args, 2)[1]);
            return OnView(args[0], V =>
            {
              if (!(V is ListView List))
                return Name(V) + " is not a list";
              View Row = List.GetChildAt(N);
              if (Row == null)
                return "the list has no row " + N;
              if (verb == "row")
                return Row.PerformClick() ? null : "row " + N + " does nothing when tapped";
              return Row.PerformLongClick() ? null : "row " + N + " does nothing when long-tapped";
            });
          }
        case "pick":
          {
            int N = int.Parse(Need(args, 2)[1]);
            return OnView(args[0], V =>
            {
              if (!(V is Spinner S))
                return Name(V) + " is not a spinner";
              if (N < 0 || N >= (S.Adapter?.Count ?? 0))
                return "the spinner has no item " + N;
              S.SetSelection(N);
              return null;
            });
          }
        case "button":
          {
            Need(args, 1);
            string Label = rest;
            return UiThread.Invoke(() =>
            {
              AlertDialog Dialog = TopDialog() as AlertDialog;
              if (Dialog == null)
                return "no dialog is open";
              return Dialog.Press(Label) ? null : "the dialog has no button " + Label;
            });
          }
        case "scan":
          {
            Need(args, 1);
            string Code = rest;
            foreach (char C in Code)
              Key(new KeyEvent(KeyEventActions.Down, C), new KeyEvent(KeyEventActions.Up, C));
            Key(new KeyEvent(KeyEventActions.Down, Keycode.Enter), new KeyEvent(KeyEventActions.Up, Keycode.Enter));
            return null;
          }
        case "camera":
          return MobileBarcodeScanner.Read(rest.Length == 0 ? null : rest) ? null : "no camera scanner is open";
        case "sign":
          return OnView(Need(args, 1)[0], V =>
          {
            if (!(V is SignaturePadView Pad))
              return Name(V) + " is not a signature pad";
            // The signature is always this one fixed four-point stroke, where a user on a real pad
            // would draw whatever they like.
            Pad.AddStroke(new[] { new PointF(10, 40), new PointF(30, 20), new PointF(50, 45), new PointF(80, 15) });
            return null;
          });
        case "gps":
          {
            Need(args, 2);
            double Lat = double.Parse(args[0], CultureInfo.InvariantCulture);
            double Lon = double.Parse(args[1], CultureInfo.InvariantCulture);
            return Android.Locations.LocationManager.Deliver(Lat, Lon) == 0 ? "nothing is listening for GPS fixes" : null;
          }
        case "back":
          if (MobileBarcodeScanner.Read(null))
            return null;
          return UiThread.Invoke(() =>
          {
            Dialog Open = TopDialog();
            if (Open != null)
            {
              Open.Cancel();
              return null;
            }
            Activity Top = Platform.Top;
            if (Top == null)
              return "no screen is open";
            Top.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, Keycode.Back));
            Top.DispatchKeyEvent(new KeyEvent(KeyEventActions.Up, Keycode.Back));
            return (string)null;
          });
        default:
          return "unknown command " + verb
                 + " (screen, tap, longtap, type, check, row, longrow, pick, button, scan, camera, sign, gps, back, wait, quit)";
      }
    }

    private static string[] Need(string[] args, int count)
    {
      if (args.Length < count)
        throw new ArgumentException("the command needs " + count + " argument" + (count > 1 ? "s" : ""));
      return args;
    }

    /// <summary>Gives one key press (down and up) to the top activity, on the UI thread.</summary>
    private static void Key(KeyEvent down, KeyEvent up) =>
      UiThread.Invoke(() =>
      {
        Activity Top = Platform.Top;
        Top?.DispatchKeyEvent(down);
        Top?.DispatchKeyEvent(up);
      });

    private static Dialog TopDialog()
    {
      Activity Top = Platform.Top;
      return Platform.Dialogs.LastOrDefault(D => D.Owner == Top || D.Owner == null || D.Owner.IsDestroyed);
    }

    /// <summary>Finds the shown view with that id name on the top screen and acts on it (UI thread).</summary>
    private static string OnView(string idName, Func<View, string> action) =>
      UiThread.Invoke(() =>
      {
        Activity Top = Platform.Top;
        if (Top == null)
          return "no screen is open";
        if (TopDialog() != null)
          return "a dialog is open (use button <label> or back)";
        List<View> Found = Walk(Top.Window.DecorView).Where(V => Inflater.IdName(V) == idName).ToList();
        if (Found.Count == 0)
          return "no view " + idName + " on this screen";
        View Target = Found.FirstOrDefault(Shown);
        if (Target == null)
          return idName + " is not shown";
        if (!Target.Enabled)
          return idName + " is disabled";
        return action(Target);
      });

    private static IEnumerable<View> Walk(View view)
    {
      yield return view;
      if (view is ViewGroup Group && !(view is SignaturePadView) && !(view is Spinner))
        for (int I = 0; I < Group.ChildCount; I++)
          foreach (View Inner in Walk(Group.GetChildAt(I)))
            yield return Inner;
    }

    private static bool Shown(View view)
    {
      for (View V = view; V != null; V = V.Parent as View)
        if (V.Visibility != ViewStates.Visible || Inflater.Collapsed(V))
          return false;
      return true;
    }

    private static string Name(View view) => Inflater.IdName(view) ?? view.GetType().Name;

    /// <summary>Waits until the UI thread is quiet, then prints the top screen, its dialog and the events since the last print.</summary>
    public string Screen()
    {
      // A UI thread the app only polls (a worker reading a view every few hundred ms) never goes
      // quiet: it counts as quiet once the screen stays the same for SettleMs.
      DateTime Limit = DateTime.UtcNow.AddMilliseconds(TimeoutMs);
      string Shown = null;
      while (!UiThread.WaitIdle(SettleMs, SettleMs))
      {
        string Now = UiThread.Invoke(() => Print(false));
        if (Now == Shown)
          break;
        Shown = Now;
        // A UI thread that stays busy is read from here rather than waited for.
        if (DateTime.UtcNow > Limit)
          return "! the UI thread is still busy\n" + Print();
      }
      return UiThread.Invoke(() => Print());
    }

    /// <summary>Closes every screen and dialog the app has open (the app ends).</summary>
    public void Stop()
    {
      MobileBarcodeScanner.Read(null);
      UiThread.Invoke(() =>
      {
        foreach (Dialog D in Platform.Dialogs)
          D.Dismiss();
        foreach (Activity A in Platform.Activities)
          A.Finish();
      });
      UiThread.WaitIdle(SettleMs, TimeoutMs);
      Android.StandIn.DeviceState.TakeEvents();
    }

    private static string Print(bool events = true)
    {
      var Out = new StringBuilder();
      Activity Top = Platform.Top;
      if (Top == null)
        Out.AppendLine("== (no screen: the app has ended) ==");
      else
      {
        Out.AppendLine("== " + Top.GetType().Name + " ==");
        Print(Top.Window.DecorView, Out, 1);
      }
      if (MobileBarcodeScanner.IsScanning)
        Out.AppendLine("-- camera scanner open (camera <code> reads one, back cancels) --");
      Dialog Open = TopDialog();
      if (Open is AlertDialog Alert)
      {
        Out.AppendLine("-- dialog: " + Alert.Title + " --");
        if (!string.IsNullOrEmpty(Alert.Message))
          foreach (string Line in Alert.Message.Split('\n'))
            Out.AppendLine("  " + Line.TrimEnd('\r'));
        Out.AppendLine("  buttons: " + string.Join(" ", Alert.Buttons.Select(B => "[" + B.Label + "]")));
      }
      foreach (string Event in events ? Android.StandIn.DeviceState.TakeEvents() : new List<string>())
        Out.AppendLine("* " + Event);
      return Out.ToString();
    }

    private static void Print(View view, StringBuilder output, int depth)
    {
      if (view.Visibility != ViewStates.Visible || Inflater.Collapsed(view))
        return;
      string Line = Describe(view);
      if (Line != null)
        output.Append(' ', depth * 2).AppendLine(Line);
      if (view is ListView List)
      {
        for (int I = 0; I < List.ChildCount; I++)
          output.Append(' ', depth * 2 + 2).AppendLine("[" + I + "] " + RowText(List.GetChildAt(I)));
        return;
      }
      if (view is ViewGroup Group && !(view is SignaturePadView) && !(view is Spinner))
        for (int I = 0; I < Group.ChildCount; I++)
          Print(Group.GetChildAt(I), output, Line != null ? depth + 1 : depth);
    }

    /// <summary>One view as text: type, id name, text or hint, checked and enabled state; null for an unnamed empty container.</summary>
    private static string Describe(View view)
    {
      string Id = Inflater.IdName(view);
      var Text = new StringBuilder(view.GetType().Name);
      if (Id != null)
        Text.Append(' ').Append(Id);
      switch (view)
      {
        case CompoundButton Compound:
          Text.Append(Compound.Checked ? " [x]" : " [ ]").Append(" \"").Append(Compound.Text).Append('"');
          break;
        case TextView Tv when Id == null && Tv.Text.Length == 0 && string.IsNullOrEmpty(Tv.Hint):
          return null;
        case TextView Tv:
          bool Password = (Tv.InputType & Android.Text.InputTypes.TextVariationPassword) != 0;
          Text.Append(" \"").Append(Password ? new string('*', Tv.Text.Length) : Tv.Text).Append('"');
          if (Tv.Text.Length == 0 && !string.IsNullOrEmpty(Tv.Hint))
            Text.Append(" hint \"").Append(Tv.Hint).Append('"');
          break;
        case ImageView Image when Image.Image != null:
          Text.Append(" (").Append(Image.Image).Append(')');
          break;
        case SignaturePadView Pad:
          int Strokes = Pad.Points.Count(P => P.IsEmpty) + (Pad.IsBlank ? 0 : 1);
          Text.Append(Pad.IsBlank ? " (blank)" : " (" + Strokes + " stroke" + (Strokes > 1 ? "s" : "") + ")");
          break;
        case Spinner S:
          int Count = S.Adapter?.Count ?? 0;
          Text.Append(" \"").Append(S.SelectedItem).Append("\" of ")
              .Append(string.Join(" | ", Enumerable.Range(0, Count).Select(I => I + ":" + S.GetItemAtPosition(I))));
          break;
        case ListView List:
          Text.Append(" (" + List.ChildCount + " row" + (List.ChildCount == 1 ? "" : "s") + ")");
          break;
        case ViewGroup _ when Id == null:
          return null;
        case ViewGroup _:
          break;
        default:
          if (Id == null)
            return null;
          break;
      }
      if (!view.Enabled)
        Text.Append(" (disabled)");
      if (view.HasFocus && view is EditText)
        Text.Append(" (focus)");
      return Text.ToString();
    }

    /// <summary>A list row on one line: the text of each shown view in it.</summary>
    private static string RowText(View row)
    {
      var Parts = new List<string>();
      foreach (View V in Walk(row).Where(Shown))
      {
        string Id = Inflater.IdName(V);
        if (V is CompoundButton C)
          Parts.Add((Id ?? "check") + (C.Checked ? " [x]" : " [ ]") + (C.Text.Length > 0 ? " \"" + C.Text + "\"" : ""));
        else if (V is TextView T && T.Text.Length > 0)
          Parts.Add((Id != null ? Id + " " : "") + "\"" + T.Text + "\"");
      }
      return string.Join(" | ", Parts);
    }
  }
}
