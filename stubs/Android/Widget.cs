// Stands in for Android.Widget of Mono.Android: text views and buttons that hold their state and
// raise their events, layouts, list views and spinners fed by adapters, and toasts.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.StandIn;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
  /// <summary>
  /// Text, check and list state is kept in plain fields. Events fire synchronously from setters and
  /// Perform calls, while adapter views and spinners post their refresh and selection work to
  /// UiThread. No layout or drawing happens.
  /// </summary>
  public class TextView : View
  {
    private string _Text = "";

    public TextView(Context context) : base(context) { }

    /// <summary>Setting the text raises TextChanged, then AfterTextChanged.</summary>
    public string Text
    {
      get => _Text;
      set
      {
        string Before = _Text;
        _Text = value ?? "";
        TextChanged?.Invoke(this, new TextChangedEventArgs(_Text, 0, Before.Length, _Text.Length));
        AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs());
      }
    }

    public string Hint { get; set; }
    public InputTypes InputType { get; set; } = InputTypes.ClassText;
    public Typeface Typeface { get; set; } = Typeface.Default;
    public Color TextColor { get; private set; } = Color.Black;
    public float TextSize { get; private set; } = 14;

    public event EventHandler<TextChangedEventArgs> TextChanged;
    public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

    public void SetTextColor(Color color) => TextColor = color;

    /// <summary>
    /// The style argument is dropped; Android applies it to the typeface.
    /// </summary>
    public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = tf;

    /// <summary>
    /// The unit is ignored, so TextSize keeps the number as given; Android converts it to pixels.
    /// </summary>
    public void SetTextSize(ComplexUnitType unit, float size) => TextSize = size;
  }

  public class EditText : TextView
  {
    public EditText(Context context) : base(context)
    {
      Focusable = true;
      FocusableInTouchMode = true;
    }

    /// <summary>A printing key types its character at the end of the text.</summary>
    internal override bool OnKey(KeyEvent e)
    {
      if (e.Action != KeyEventActions.Down || !e.IsPrintingKey || !Enabled)
        return false;
      // Characters always go at the end of the text; Android inserts them at the cursor.
      Text += (char)e.UnicodeChar;
      return true;
    }
  }

  public class Button : TextView
  {
    public Button(Context context) : base(context) { Focusable = true; }
  }

  public abstract class CompoundButton : Button
  {
    private bool _Checked;

    protected CompoundButton(Context context) : base(context) { }

    /// <summary>Setting it never raises Click; a checked radio button unchecks the others of its group.</summary>
    public bool Checked
    {
      get => _Checked;
      set
      {
        if (_Checked == value)
          return;
        _Checked = value;
        if (value && this is RadioButton Radio && Parent is RadioGroup Group)
          Group.Checked(Radio);
      }
    }

    public virtual void Toggle() => Checked = !Checked;

    /// <summary>A tap toggles the button, then its click handlers run.</summary>
    public override bool PerformClick()
    {
      if (!Enabled)
        return false;
      Toggle();
      base.PerformClick();
      return true;
    }
  }

  public class CheckBox : CompoundButton
  {
    public CheckBox(Context context) : base(context) { }
  }

  public class RadioButton : CompoundButton
  {
    public RadioButton(Context context) : base(context) { }

    /// <summary>A tap checks a radio button; it never unchecks it.</summary>
    public override void Toggle()
    {
      if (!Checked)
        Checked = true;
    }
  }

  public class LinearLayout : ViewGroup
  {
    public LinearLayout(Context context) : base(context) { }

    public Orientation Orientation { get; set; } = Orientation.Horizontal;
  }

  public enum Orientation
  {
    Horizontal = 0,
    Vertical = 1,
  }

  public class RadioGroup : LinearLayout
  {
    public RadioGroup(Context context) : base(context) { Orientation = Orientation.Vertical; }

    internal void Checked(RadioButton button)
    {
      foreach (RadioButton Other in ChildrenCopy().OfType<RadioButton>())
        if (Other != button)
          Other.Checked = false;
    }
  }

  public class RelativeLayout : ViewGroup
  {
    public RelativeLayout(Context context) : base(context) { }
  }

  public class FrameLayout : ViewGroup
  {
    public FrameLayout(Context context) : base(context) { }
  }

  public class ScrollView : FrameLayout
  {
    public ScrollView(Context context) : base(context) { }
  }

  public class HorizontalScrollView : FrameLayout
  {
    public HorizontalScrollView(Context context) : base(context) { }
  }

  public class TableLayout : LinearLayout
  {
    public TableLayout(Context context) : base(context) { Orientation = Orientation.Vertical; }
  }

  public class TableRow : LinearLayout
  {
    public TableRow(Context context) : base(context) { }
  }

  public class ImageView : View
  {
    public ImageView(Context context) : base(context) { }

    /// <summary>The name of the image shown.</summary>
    public string Image { get; private set; }

    public void SetImageResource(int resId) => Image = AppResources.NameOf("Drawable", resId) ?? resId.ToString();
  }

  public class ImageButton : ImageView
  {
    public ImageButton(Context context) : base(context) { Focusable = true; }
  }

  public interface IAdapter
  {
    int Count { get; }
    Java.Lang.Object GetItem(int position);
    long GetItemId(int position);
    View GetView(int position, View convertView, ViewGroup parent);
  }

  public interface IListAdapter : IAdapter { }

  public interface ISpinnerAdapter : IAdapter { }

  public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
  {
    /// <summary>Raised by NotifyDataSetChanged; the list views showing the adapter listen.</summary>
    internal event Action Changed;

    public abstract int Count { get; }
    public abstract Java.Lang.Object GetItem(int position);
    public abstract long GetItemId(int position);
    public abstract View GetView(int position, View convertView, ViewGroup parent);

    public virtual void NotifyDataSetChanged() => Changed?.Invoke();
  }

  public abstract class BaseAdapter<T> : BaseAdapter
  {
    public abstract T this[int position] { get; }

    public override Java.Lang.Object GetItem(int position) => Java.Lang.Object.FromValue(this[position]);
  }

  public class ArrayAdapter<T> : BaseAdapter<T>
  {
    private readonly Context Context;
    private readonly List<T> Items;

    public ArrayAdapter(Context context, int textViewResourceId, T[] objects) : this(context, textViewResourceId, (IList<T>)objects) { }

    /// <summary>
    /// textViewResourceId is ignored, and GetView makes plain TextViews where Android inflates that
    /// layout.
    /// </summary>
    public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
    {
      Context = context;
      Items = objects.ToList();
    }

    public override int Count => Items.Count;

    public override T this[int position] => Items[position];

    public override long GetItemId(int position) => position;

    public override View GetView(int position, View convertView, ViewGroup parent)
    {
      var Row = convertView as TextView ?? new TextView(Context);
      Row.Text = Items[position]?.ToString();
      return Row;
    }

    /// <summary>
    /// The drop-down layout is ignored.
    /// </summary>
    public void SetDropDownViewResource(int resource) { }
  }

  public abstract class AdapterView : ViewGroup
  {
    protected AdapterView(Context context) : base(context) { }

    internal abstract IAdapter RawAdapter { get; }

    public int SelectedItemPosition { get; protected set; } = -1;

    public Java.Lang.Object GetItemAtPosition(int position) => RawAdapter?.GetItem(position);

    public class ItemSelectedEventArgs : EventArgs
    {
      public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
      {
        Parent = parent;
        View = view;
        Position = position;
        Id = id;
      }

      public AdapterView Parent { get; }
      public View View { get; }
      public int Position { get; }
      public long Id { get; }
    }
  }

  public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
  {
    private T _Adapter;

    protected AdapterView(Context context) : base(context) { }

    /// <summary>Setting the adapter (or a change it notifies) refreshes the rows on the UI thread.</summary>
    public virtual T Adapter
    {
      get => _Adapter;
      set
      {
        if (_Adapter is BaseAdapter Old)
          Old.Changed -= PostRefresh;
        _Adapter = value;
        if (value is BaseAdapter New)
          New.Changed += PostRefresh;
        NewAdapter = true;
        PostRefresh();
      }
    }

    // A new adapter gets no row views of the old one to reuse, as Android clears its recycler.
    private bool NewAdapter;

    internal override IAdapter RawAdapter => _Adapter;

    public event EventHandler<ItemSelectedEventArgs> ItemSelected;

    private void PostRefresh() => UiThread.Post(Refresh);

    /// <summary>Asks the adapter for Count and each row's view (reusing the row views it had).</summary>
    protected virtual void Refresh()
    {
      List<View> Old = NewAdapter ? new List<View>() : ChildrenCopy();
      NewAdapter = false;
      RemoveAllViews();
      IAdapter Source = _Adapter;
      int Count = Source?.Count ?? 0;
      for (int I = 0; I < Count; I++)
      {
        View Row = Source.GetView(I, I < Old.Count ? Old[I] : null, this);
        if (Row != null)
          AddView(Row);
      }
    }

    public virtual void SetSelection(int position) => SelectedItemPosition = position;

    /// <summary>
    /// Passes null as the view, where Android passes the selected row's view.
    /// </summary>
    protected void RaiseItemSelected(int position) =>
      ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, null, position, RawAdapter?.GetItemId(position) ?? position));
  }

  public abstract class AbsListView : AdapterView<IListAdapter>
  {
    protected AbsListView(Context context) : base(context) { }

    public bool FastScrollEnabled { get; set; }
  }

  public class ListView : AbsListView
  {
    public ListView(Context context) : base(context) { }
  }

  public abstract class AbsSpinner : AdapterView<ISpinnerAdapter>
  {
    protected AbsSpinner(Context context) : base(context) { }

    public override ISpinnerAdapter Adapter
    {
      get => base.Adapter;
      set
      {
        SelectedItemPosition = -1;
        base.Adapter = value;
      }
    }

    /// <summary>A spinner shows only its selected item; a new selection raises ItemSelected.</summary>
    protected override void Refresh()
    {
      int Count = Adapter?.Count ?? 0;
      if (SelectedItemPosition >= Count)
        SelectedItemPosition = -1;
      if (SelectedItemPosition < 0 && Count > 0)
        SetSelection(0);
    }

    public override void SetSelection(int position)
    {
      if (position == SelectedItemPosition)
        return;
      SelectedItemPosition = position;
      UiThread.Post(() => RaiseItemSelected(position));
    }

    public Java.Lang.Object SelectedItem => SelectedItemPosition >= 0 ? GetItemAtPosition(SelectedItemPosition) : null;
  }

  public class Spinner : AbsSpinner
  {
    public Spinner(Context context) : base(context) { }
  }

  public enum ToastLength
  {
    Short = 0,
    Long = 1,
  }

  /// <summary>A toast is shown as a line beside the next screen the device prints.</summary>
  public class Toast : Java.Lang.Object
  {
    private readonly string Text;

    private Toast(string text) { Text = text; }

    /// <summary>
    /// The context and duration are dropped, SetGravity does nothing, and Show only records the
    /// text in DeviceState.
    /// </summary>
    public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

    public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) { }

    public void Show() => DeviceState.Record("toast: " + Text);
  }
}
