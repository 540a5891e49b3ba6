// Stands in for Android.Views, Android.Views.Animations and Android.Views.InputMethods of
// Mono.Android: views that hold their state and raise their events, view groups, the layout
// inflater, key and touch events, the window and animations (nothing is drawn).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.StandIn;
using Android.Views.Animations;

namespace Android.Views
{
  /// <summary>
  /// Views hold their state in properties and raise their events only when the Perform and Dispatch
  /// methods are called. Focus is kept on the view's activity, which is Platform.Top when the
  /// context is not an activity. Keys go to the KeyPress handlers before the view's own OnKey.
  /// Nothing is measured or drawn. Animations post their start and end events to UiThread at once,
  /// whatever their Duration.
  /// </summary>
  public class ContextThemeWrapper : ContextWrapper { }

  public enum ViewStates
  {
    Visible = 0,
    Invisible = 4,
    Gone = 8,
  }

  [Flags]
  public enum GravityFlags
  {
    NoGravity = 0,
    Left = 3,
    Top = 48,
    Center = 17,
  }

  public enum TextAlignment
  {
    Inherit = 0,
    Gravity = 1,
    TextStart = 2,
    TextEnd = 3,
    Center = 4,
  }

  public enum MotionEventActions
  {
    Down = 0,
    Up = 1,
    Move = 2,
    Cancel = 3,
  }

  public enum KeyEventActions
  {
    Down = 0,
    Up = 1,
    Multiple = 2,
  }

  public enum Keycode
  {
    Unknown = 0,
    Back = 4,
    Num0 = 7, Num1, Num2, Num3, Num4, Num5, Num6, Num7, Num8, Num9,
    Star = 17,
    Pound = 18,
    A = 29, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    Comma = 55,
    Period = 56,
    Tab = 61,
    Space = 62,
    Enter = 66,
    Del = 67,
    Minus = 69,
    Equals = 70,
    Slash = 76,
    At = 77,
    Plus = 81,
  }

  public class KeyEvent : Java.Lang.Object
  {
    public KeyEvent(KeyEventActions action, Keycode code)
    {
      Action = action;
      KeyCode = code;
      UnicodeChar = CharOf(code);
    }

    /// <summary>A key that types the given character (a hardware scanner's key press).</summary>
    public KeyEvent(KeyEventActions action, char character) : this(action, CodeOf(character))
    {
      UnicodeChar = character;
    }

    public KeyEventActions Action { get; }
    public Keycode KeyCode { get; }
    public int UnicodeChar { get; }
    public char DisplayLabel => char.ToUpperInvariant((char)UnicodeChar);
    public bool IsPrintingKey => UnicodeChar != 0 && !char.IsControl((char)UnicodeChar);

    private static char CharOf(Keycode code)
    {
      if (code >= Keycode.Num0 && code <= Keycode.Num9)
        return (char)('0' + (code - Keycode.Num0));
      if (code >= Keycode.A && code <= Keycode.Z)
        return (char)('a' + (code - Keycode.A));
      switch (code)
      {
        case Keycode.Space: return ' ';
        case Keycode.Enter: return '\n';
        case Keycode.Minus: return '-';
        case Keycode.Period: return '.';
        case Keycode.Comma: return ',';
        case Keycode.Slash: return '/';
        case Keycode.Star: return '*';
        case Keycode.Pound: return '#';
        case Keycode.At: return '@';
        case Keycode.Plus: return '+';
        case Keycode.Equals: return '=';
        default: return '\0';
      }
    }

    private static Keycode CodeOf(char c)
    {
      if (c >= '0' && c <= '9')
        return Keycode.Num0 + (c - '0');
      if (char.ToLowerInvariant(c) >= 'a' && char.ToLowerInvariant(c) <= 'z')
        return Keycode.A + (char.ToLowerInvariant(c) - 'a');
      foreach (Keycode K in Enum.GetValues(typeof(Keycode)))
        if (K != Keycode.Unknown && CharOf(K) == c)
          return K;
      return Keycode.Unknown;
    }
  }

  public sealed class MotionEvent : Java.Lang.Object
  {
    private MotionEvent(MotionEventActions action, float x, float y)
    {
      Action = action;
      X = x;
      Y = y;
    }

    public MotionEventActions Action { get; }
    public float X { get; }
    public float Y { get; }

    /// <summary>
    /// Only the action and the coordinates are kept; the times and the meta state are dropped.
    /// </summary>
    public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) =>
      new MotionEvent(action, x, y);
  }

  public interface IViewParent
  {
    IViewParent Parent { get; }
  }

  public class Window : Java.Lang.Object
  {
    private readonly Activity Activity;
    private ViewGroup _DecorView;

    internal Window(Activity activity) { Activity = activity; }

    /// <summary>The root every content view goes into.</summary>
    public ViewGroup DecorView => _DecorView ?? (_DecorView = new Widget.FrameLayout(Activity));

    /// <summary>The focused view, while it is still on the screen.</summary>
    public View CurrentFocus
    {
      get
      {
        View F = Activity.Focused;
        return F != null && F.IsInside(DecorView) ? F : null;
      }
    }
  }

  public class View : Java.Lang.Object
  {
    public const int NoId = -1;

    private ViewStates _Visibility = ViewStates.Visible;
    private EventHandler _Click;

    public View(Context context)
    {
      Context = context;
    }

    public Context Context { get; }
    public int Id { get; set; } = NoId;
    public Java.Lang.Object Tag { get; set; }
    public bool Enabled { get; set; } = true;
    public bool Focusable { get; set; }
    public bool FocusableInTouchMode { get; set; }
    public ViewGroup.LayoutParams LayoutParameters { get; set; }
    public Drawable Background { get; set; }
    public TextAlignment TextAlignment { get; set; }
    public IViewParent Parent { get; internal set; }
    public Animation Animation { get; private set; }
    /// <summary>
    /// Width and Height are always 0 here, where Android gives the laid-out size.
    /// </summary>
    public int Width => 0;
    public int Height => 0;
    public int PaddingLeft { get; private set; }
    public int PaddingTop { get; private set; }
    public int PaddingRight { get; private set; }
    public int PaddingBottom { get; private set; }
    public IBinder WindowToken { get; } = new Binder();

    public ViewStates Visibility
    {
      get => _Visibility;
      set
      {
        _Visibility = value;
        if (value != ViewStates.Visible && HasFocus)
          Activity.Focused = null;
      }
    }

    /// <summary>The activity the view belongs to.</summary>
    private Activity Activity => Context as Activity ?? Platform.Top;

    /// <summary>Raised by a tap on the view (never by setting its state).</summary>
    public event EventHandler Click
    {
      add => _Click += value;
      remove => _Click -= value;
    }

    public event EventHandler<LongClickEventArgs> LongClick;
    public event EventHandler<TouchEventArgs> Touch;
    public event EventHandler<KeyEventArgs> KeyPress;

    public bool HasFocus => Activity?.Focused is View F && F.IsInside(this);

    internal bool IsInside(View ancestor)
    {
      for (View V = this; V != null; V = V.Parent as View)
        if (V == ancestor)
          return true;
      return false;
    }

    public View FindViewById(int id) => FindView(id);

    public T FindViewById<T>(int id) where T : View => (T)FindView(id);

    internal virtual View FindView(int id) => id != NoId && Id == id ? this : null;

    /// <summary>
    /// A view whose Visibility is Invisible or Gone can still take focus here; Android refuses
    /// focus to a view that is not visible.
    /// </summary>
    public bool RequestFocus()
    {
      if (!Focusable || !Enabled || Activity == null)
        return false;
      Activity.Focused = this;
      return true;
    }

    /// <summary>A tap: the click handlers run when the view is enabled.</summary>
    public virtual bool PerformClick()
    {
      if (!Enabled)
        return false;
      _Click?.Invoke(this, EventArgs.Empty);
      return _Click != null;
    }

    public bool PerformLongClick()
    {
      if (!Enabled || LongClick == null)
        return false;
      var Args = new LongClickEventArgs(true);
      LongClick(this, Args);
      return Args.Handled;
    }

    /// <summary>Gives a touch to the view's Touch handlers; true when they handled it.</summary>
    public bool DispatchTouchEvent(MotionEvent e)
    {
      if (Touch == null)
        return false;
      var Args = new TouchEventArgs(true, e);
      Touch(this, Args);
      return Args.Handled;
    }

    /// <summary>Gives a key to the view's KeyPress handlers, then to the view itself.</summary>
    internal bool DispatchKey(KeyEvent e)
    {
      if (KeyPress != null)
      {
        var Args = new KeyEventArgs(true, e.KeyCode, e);
        KeyPress(this, Args);
        if (Args.Handled)
          return true;
      }
      return OnKey(e);
    }

    internal virtual bool OnKey(KeyEvent e) => false;

    public void BringToFront() => (Parent as ViewGroup)?.BringChildToFront(this);

    public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

    public void SetBackgroundResource(int resid) => Background = AndroidX.Core.Content.ContextCompat.GetDrawable(Context, resid);

    public void SetPadding(int left, int top, int right, int bottom)
    {
      PaddingLeft = left;
      PaddingTop = top;
      PaddingRight = right;
      PaddingBottom = bottom;
    }

    /// <summary>
    /// Always writes 0, 0, because no view is placed on a screen.
    /// </summary>
    public void GetLocationOnScreen(int[] location)
    {
      location[0] = 0;
      location[1] = 0;
    }

    /// <summary>Runs the animation: AnimationStart, then AnimationEnd, on the UI thread.</summary>
    public void StartAnimation(Animation animation)
    {
      Animation = animation;
      UiThread.Post(() => animation.RaiseStart());
      UiThread.Post(() =>
      {
        if (Animation == animation)
          Animation = null;
        animation.RaiseEnd();
      });
    }

    public void ClearAnimation() => Animation = null;

    public void Invalidate() { }

    public class LongClickEventArgs : EventArgs
    {
      public LongClickEventArgs(bool handled) { Handled = handled; }

      public bool Handled { get; set; }
    }

    public class TouchEventArgs : EventArgs
    {
      public TouchEventArgs(bool handled, MotionEvent e)
      {
        Handled = handled;
        Event = e;
      }

      public bool Handled { get; set; }
      public MotionEvent Event { get; }
    }

    public class KeyEventArgs : EventArgs
    {
      public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e)
      {
        Handled = handled;
        KeyCode = keyCode;
        Event = e;
      }

      public bool Handled { get; set; }
      public Keycode KeyCode { get; }
      public KeyEvent Event { get; }
    }
  }

  public abstract class ViewGroup : View, IViewParent
  {
    private readonly List<View> Children = new List<View>();

    protected ViewGroup(Context context) : base(context) { }

    public int ChildCount
    {
      get { lock (Children) return Children.Count; }
    }

    public View GetChildAt(int index)
    {
      lock (Children)
        return index >= 0 && index < Children.Count ? Children[index] : null;
    }

    public virtual void AddView(View child)
    {
      lock (Children)
        Children.Add(child);
      child.Parent = this;
    }

    public virtual void RemoveView(View view)
    {
      lock (Children)
        Children.Remove(view);
      if (view.Parent == this)
        view.Parent = null;
    }

    public virtual void RemoveAllViews()
    {
      foreach (View Child in ChildrenCopy())
        RemoveView(Child);
    }

    internal List<View> ChildrenCopy()
    {
      lock (Children)
        return new List<View>(Children);
    }

    internal void BringChildToFront(View child)
    {
      lock (Children)
        if (Children.Remove(child))
          Children.Add(child);
    }

    internal override View FindView(int id)
    {
      View Found = base.FindView(id);
      if (Found != null)
        return Found;
      foreach (View Child in ChildrenCopy())
        if ((Found = Child.FindView(id)) != null)
          return Found;
      return null;
    }

    IViewParent IViewParent.Parent => Parent;

    public class LayoutParams : Java.Lang.Object
    {
      public const int MatchParent = -1;
      public const int WrapContent = -2;

      public LayoutParams(int width, int height)
      {
        Width = width;
        Height = height;
      }

      public int Width { get; set; }
      public int Height { get; set; }

      /// <summary>The layout_weight the layout gave (a weighted view with size 0 still gets space).</summary>
      internal float Weight { get; set; }
    }
  }

  /// <summary>Builds views from the app's layout XML (Resources/layout/&lt;name&gt;.xml).</summary>
  public class LayoutInflater : Java.Lang.Object
  {
    private readonly Context Context;

    internal LayoutInflater(Context context) { Context = context; }

    public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

    public View Inflate(int resource, ViewGroup root, bool attachToRoot)
    {
      View Made = Inflater.Build(Context, AppResources.Layout(resource), root);
      if (root != null && attachToRoot)
      {
        if (Made != root)
          root.AddView(Made);
        return root;
      }
      return Made;
    }
  }
}

namespace Android.Views.Animations
{
  public abstract class Animation : Java.Lang.Object
  {
    public long Duration { get; set; }

    public event EventHandler<AnimationStartEventArgs> AnimationStart;
    public event EventHandler<AnimationEndEventArgs> AnimationEnd;

    internal void RaiseStart() => AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));

    internal void RaiseEnd() => AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));

    public class AnimationStartEventArgs : EventArgs
    {
      public AnimationStartEventArgs(Animation animation) { Animation = animation; }

      public Animation Animation { get; }
    }

    public class AnimationEndEventArgs : EventArgs
    {
      public AnimationEndEventArgs(Animation animation) { Animation = animation; }

      public Animation Animation { get; }
    }
  }

  /// <summary>An animation resource, known by its name.</summary>
  internal class ResourceAnimation : Animation
  {
    public ResourceAnimation(string name) { Name = name; }

    public string Name { get; }

    public override string ToString() => Name;
  }

  public class AnimationUtils : Java.Lang.Object
  {
    public static Animation LoadAnimation(Context context, int id) =>
      new ResourceAnimation(AppResources.NameOf("Animation", id)
                            ?? throw new Content.Res.Resources.NotFoundException("Unknown animation id " + id));
  }
}

namespace Android.Views.InputMethods
{
  [Flags]
  public enum HideSoftInputFlags
  {
    None = 0,
    ImplicitOnly = 1,
    NotAlways = 2,
  }

  /// <summary>The device has no soft keyboard: hiding it always succeeds.</summary>
  public sealed class InputMethodManager : Java.Lang.Object
  {
    internal InputMethodManager() { }

    public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => true;
  }
}
