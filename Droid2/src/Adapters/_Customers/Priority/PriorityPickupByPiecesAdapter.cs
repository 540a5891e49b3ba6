using Android.App;

namespace Droid2.Adapters._Customers.Priority
{
    /// <summary>
    /// The package barcodes of one Priority pickup, each listed once.
    /// </summary>
    public class PriorityPickupByPiecesAdapter : StringAdapter
    {
        public PriorityPickupByPiecesAdapter(Activity context) : base(context)
        {
        }

        /// <summary>
        /// Lists prefix + barcode. Returns false, listing nothing, when it is already listed.
        /// </summary>
        public bool Add(string prefix, string barcode)
        {
            string Text = prefix + barcode;
            if (StringList.Contains(Text))
                return false;

            Add(Text);
            return true;
        }
    }
}
