// Stands in for Android's layout inflation (Mono.Android): builds views from plain Android layout
// XML. The element name is the view class; android:id="@+id/name" gives the view the app's
// Resource.Id value of that name; text, hint, visibility, enabled, checked, tag, focusable,
// inputType, orientation, background, textColor, src and layout_width/height are read.
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using Android.Widget;

namespace Android.StandIn
{
  public static class Inflater
  {
    private static readonly ConditionalWeakTable<View, string> XmlIds = new ConditionalWeakTable<View, string>();

    /// <summary>The id name of a view: its name in Resource.Id, else the name its layout gave it.</summary>
    public static string IdName(View view)
    {
      if (view.Id != View.NoId && AppResources.NameOf("Id", view.Id) is string Name)
        return Name;
      return XmlIds.TryGetValue(view, out string Xml) ? Xml : null;
    }

    /// <summary>True when the view takes no room: width or height 0 with no layout_weight.</summary>
    public static bool Collapsed(View view)
    {
      ViewGroup.LayoutParams P = view.LayoutParameters;
      return P != null && P.Weight == 0 && (P.Width == 0 || P.Height == 0);
    }

    /// <summary>Builds the view tree of one layout element (a merge adds its children to root).</summary>
    public static View Build(Context context, XElement element, ViewGroup root)
    {
      string Tag = element.Name.LocalName;
      if (Tag == "merge")
      {
        if (root == null)
          throw new InvalidOperationException("<merge /> needs a parent view");
        AddChildren(context, element, root);
        return root;
      }
      if (Tag == "include")
      {
        string Layout = ((string)element.Attribute("layout") ?? "").Split('/').Last();
        // A layout whose root is a merge throws here, because root is null, while Android adds its
        // children to the include's parent.
        View Included = Build(context, AppResources.LayoutByName(Layout), null);
        // Every attribute on the include is applied, text and tag too, where Android takes only
        // its id, visibility and layout_* attributes.
        Apply(Included, element);
        return Included;
      }
      View Made = (View)Activator.CreateInstance(ViewType(Tag), context);
      Apply(Made, element);
      if (Made is ViewGroup Group)
        AddChildren(context, element, Group);
      return Made;
    }

    private static void AddChildren(Context context, XElement element, ViewGroup group)
    {
      foreach (XElement Child in element.Elements())
      {
        View Made = Build(context, Child, group);
        if (Made != group)
          group.AddView(Made);
      }
    }

    private static Type ViewType(string tag)
    {
      if (tag == "Space")
        tag = "View";
      Type Found = tag.Contains(".")
        ? AppDomain.CurrentDomain.GetAssemblies().Select(A => A.GetType(tag)).FirstOrDefault(T => T != null)
        : typeof(View).Assembly.GetType("Android.Widget." + tag) ?? typeof(View).Assembly.GetType("Android.Views." + tag);
      if (Found == null || !typeof(View).IsAssignableFrom(Found) || Found.IsAbstract)
        throw new InvalidOperationException("Unknown view class in layout: " + tag);
      return Found;
    }

    private static string Attr(XElement element, string name) => (string)element.Attribute(AppResources.AndroidNs + name);

    private static void Apply(View view, XElement element)
    {
      string Value;
      if ((Value = Attr(element, "id")) != null && Value.Contains("/"))
      {
        string Name = Value.Split('/').Last();
        view.Id = AppResources.IdOf("Id", Name) ?? View.NoId;
        XmlIds.Remove(view);
        XmlIds.Add(view, Name);
      }
      if ((Value = Attr(element, "visibility")) != null)
        view.Visibility = Value == "gone" ? ViewStates.Gone : Value == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
      if ((Value = Attr(element, "enabled")) != null)
        view.Enabled = Value != "false";
      if ((Value = Attr(element, "focusable")) != null)
        view.Focusable = Value != "false";
      if ((Value = Attr(element, "tag")) != null)
        view.Tag = AppResources.Value(Value);
      if ((Value = Attr(element, "background")) != null)
        view.Background = Drawable(Value);
      int? Width = Size(Attr(element, "layout_width")), Height = Size(Attr(element, "layout_height"));
      if (Width != null || Height != null)
        view.LayoutParameters = new ViewGroup.LayoutParams(Width ?? ViewGroup.LayoutParams.WrapContent, Height ?? ViewGroup.LayoutParams.WrapContent)
        {
          Weight = float.TryParse(Attr(element, "layout_weight"), System.Globalization.NumberStyles.Float,
                                  System.Globalization.CultureInfo.InvariantCulture, out float W) ? W : 0,
        };
      if (view is LinearLayout Linear && (Value = Attr(element, "orientation")) != null)
        Linear.Orientation = Value == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
      if (view is TextView Text)
      {
        if ((Value = Attr(element, "text")) != null)
          Text.Text = AppResources.Value(Value);
        if ((Value = Attr(element, "hint")) != null)
          Text.Hint = AppResources.Value(Value);
        if ((Value = Attr(element, "textColor")) != null)
          Text.SetTextColor(Colour(Value));
        if ((Value = Attr(element, "inputType")) != null)
          Text.InputType = Value.Contains("Password") ? InputTypes.ClassText | InputTypes.TextVariationPassword
                         : Value.StartsWith("number") ? InputTypes.ClassNumber : InputTypes.ClassText;
      }
      if (view is CompoundButton Compound && (Value = Attr(element, "checked")) != null)
        Compound.Checked = Value == "true";
      if (view is ImageView Image && (Value = Attr(element, "src")) != null && AppResources.IdOf("Drawable", Value.Split('/').Last()) is int Src)
        Image.SetImageResource(Src);
    }

    private static int? Size(string text)
    {
      if (text == null)
        return null;
      if (text == "match_parent" || text == "fill_parent")
        return ViewGroup.LayoutParams.MatchParent;
      if (text == "wrap_content")
        return ViewGroup.LayoutParams.WrapContent;
      string Number = new string(text.TakeWhile(C => char.IsDigit(C) || C == '.').ToArray());
      // The size is truncated and only dp or dip is scaled; Android rounds to the nearest pixel
      // and also scales sp, pt, in and mm.
      return float.TryParse(Number, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float F)
        ? (int)(text.EndsWith("dp") || text.EndsWith("dip") ? F * DeviceState.Density : F)
        : (int?)null;
    }

    private static Color Colour(string text) =>
      text.StartsWith("@") ? Color.ParseColor(AppResources.Value(text)) : Color.ParseColor(text);

    private static Drawable Drawable(string text)
    {
      if (text.StartsWith("#") || text.StartsWith("@color/"))
        return new ColorDrawable(Colour(text));
      return new BitmapDrawable(text.Split('/').Last());
    }
  }
}
