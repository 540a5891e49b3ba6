using System.Linq;
using Android.App;
using Android.Widget;

namespace Droid2.Adapters._Customers.Lanvaria.BellaDor
{
    /// <summary>
    /// The BellaDor dispatch list. Customers with a product table look their barcodes up through
    /// SearchBarcodes.
    /// </summary>
    public class BellaDorClaimsPiecesAdapter : LanvariaClaimsPiecesAdapter
    {
        public BellaDorClaimsPiecesAdapter(Activity context, ListView owner) : base(context, owner)
        {
        }

        /// <summary>
        /// Finds the barcode in a (barcode, description) table. The description's colon-separated
        /// parts, less blank and "." parts, give the pack type (the last part) and the description
        /// (the others, joined by spaces): "MARLBORO 25PK CIGARETTES:RED:.:25 PACK" gives
        /// ("MARLBORO 25PK CIGARETTES RED", "25 PACK"), and text with no colon is all description.
        /// </summary>
        protected static (string Description, string PackType, bool Valid) SearchBarcodes((string, string)[] table, string barcode)
        {
            foreach (var (Code, Text) in table)
            {
                if (Code != barcode)
                    continue;

                var Parts = Text.Split(':').Select(P => P.Trim(' ', '.')).Where(P => P != "").ToList();
                if (Parts.Count < 2)
                    return (Parts.FirstOrDefault() ?? "", "", true);

                return (string.Join(" ", Parts.Take(Parts.Count - 1)), Parts[Parts.Count - 1], true);
            }

            return ("", "", false);
        }
    }
}
