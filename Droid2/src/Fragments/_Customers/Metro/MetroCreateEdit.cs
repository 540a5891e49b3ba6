using System.Collections.Generic;

namespace Droid2.Fragments._Customers.Metro
{
    /// <summary>
    /// MetroBuild for an existing bin, which the server creates when it does not have it yet.
    /// </summary>
    public class MetroCreateEdit : MetroBuild
    {
        protected override string Title => "Create / Edit";

        protected override void OnUpdate(List<string> references, string bin) =>
            Globals.Database.Service.NorletoUpdateEditCreateWithBin(references, bin);
    }
}
