/*
 * Plain data holder pairing a points string with integer height and width; it has no logic of its
 * own.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Droid2.Signature
{
    public class SigantureResult
    {
        public string Points;
        public int Height;
        public int Width;
    }
}
