// Stands in for the Xamarin.Controls.SignaturePad package: the signature pad view (strokes come
// from the device's sign command) and the resource ids the app's Resource.designer.cs assigns.
using System.Collections.Generic;
using System.Drawing;
using Android.Content;
using Android.Widget;
using Color = Android.Graphics.Color;

namespace Xamarin.Controls
{
  /// <summary>
  /// Keeps a signature as a locked list of strokes fed through AddStroke, and joins them on each
  /// read of Points. The Resource classes below only hold ids for the app to set; nothing here
  /// reads them.
  /// </summary>
  public class SignaturePadView : RelativeLayout
  {
    private readonly List<PointF[]> Strokes = new List<PointF[]>();

    public SignaturePadView(Context context) : base(context)
    {
      Caption = new TextView(context);
      SignaturePrompt = new TextView(context) { Text = "X" };
      AddView(Caption);
      AddView(SignaturePrompt);
    }

    public TextView Caption { get; }
    public TextView SignaturePrompt { get; }
    public Color BackgroundColor { get; set; }
    public Color StrokeColor { get; set; }
    public float StrokeWidth { get; set; }

    /// <summary>Every stroke's points, with PointF.Empty between strokes.</summary>
    public PointF[] Points
    {
      get
      {
        var All = new List<PointF>();
        lock (Strokes)
          foreach (PointF[] Stroke in Strokes)
          {
            if (All.Count > 0)
              All.Add(PointF.Empty);
            All.AddRange(Stroke);
          }
        return All.ToArray();
      }
    }

    public bool IsBlank
    {
      get { lock (Strokes) return Strokes.Count == 0; }
    }

    /// <summary>A stroke drawn on the pad.</summary>
    public void AddStroke(PointF[] stroke)
    {
      lock (Strokes)
        Strokes.Add(stroke);
    }

    public void Clear()
    {
      lock (Strokes)
        Strokes.Clear();
    }
  }

  /// <summary>The library's resource ids, set by the app's Resource.UpdateIdValues.</summary>
  public static class Resource
  {
    public static class Attribute
    {
      public static int captionText;
      public static int captionTextColor;
      public static int captionTextSize;
      public static int clearLabelText;
      public static int clearLabelTextColor;
      public static int clearLabelTextSize;
      public static int signatureLineColor;
      public static int signatureLineSpacing;
      public static int signatureLineWidth;
      public static int signaturePromptText;
      public static int signaturePromptTextColor;
      public static int signaturePromptTextSize;
      public static int strokeColor;
      public static int strokeWidth;
    }

    public static class Color
    {
      public static int signature_pad_dark_color;
      public static int signature_pad_light_color;
    }

    public static class Dimension
    {
      public static int signature_pad_font_size;
      public static int signature_pad_line_thickness;
      public static int signature_pad_narrow_spacing;
      public static int signature_pad_wide_spacing;
    }

    public static class Drawable
    {
      public static int signature_pad_background;
    }

    public static class Id
    {
      public static int background_image;
      public static int caption;
      public static int clear_label;
      public static int signature_canvas;
      public static int signature_line;
      public static int signature_prompt;
    }

    public static class Layout
    {
      public static int signature_pad_layout;
    }

    public static class String
    {
      public static int signature_pad_caption_text;
      public static int signature_pad_clear_label_text;
      public static int signature_pad_prompt_text;
    }

    public static class Styleable
    {
      public static int[] SignaturePadView;
      public static int SignaturePadView_captionText;
      public static int SignaturePadView_captionTextColor;
      public static int SignaturePadView_captionTextSize;
      public static int SignaturePadView_clearLabelText;
      public static int SignaturePadView_clearLabelTextColor;
      public static int SignaturePadView_clearLabelTextSize;
      public static int SignaturePadView_signatureLineColor;
      public static int SignaturePadView_signatureLineSpacing;
      public static int SignaturePadView_signatureLineWidth;
      public static int SignaturePadView_signaturePromptText;
      public static int SignaturePadView_signaturePromptTextColor;
      public static int SignaturePadView_signaturePromptTextSize;
      public static int SignaturePadView_strokeColor;
      public static int SignaturePadView_strokeWidth;
    }
  }
}
