/*
 * Finalises Lanvaria audit trips as BellaDor pickups. It also shows an exit button that returns to
 * the BellaDor operating mode.
 */
using IdsService;

using CommsDb.Database;

using Service.Interfaces;

namespace Droid2.Fragments._Customers.Lanvaria.BellaDor
{
    public class BellaDorAudit : Fragments.Customers.Lanvaria.LanvariaAudit
    {
        private const string BELLADOR_PICKED_UP = "Belladorpu";

        /// <summary>
        /// Before a trip is sent, its driver is replaced with the BellaDor picked-up marker and its
        /// status is set to finalised, whoever scanned it.
        /// </summary>
        protected override void BeforeUpdateRemoteTrip(ITrip t)
        {
            t.Driver = BELLADOR_PICKED_UP;
            t.Status = STATUS.FINALISED;
        }

        /// <summary>
        /// Virtual, so a subclass can send the exit button to another operating mode.
        /// </summary>
        protected virtual Globals.OperatingMode.OPERATING_MODE OnExit() => Globals.OperatingMode.OPERATING_MODE.LANVARIA_BELLADOR;

        protected override void OnCreateFragment()
        {
            base.OnCreateFragment();

            ExitButton.Visibility = Android.Views.ViewStates.Visible;
            ExitButton.Click += (object sender, System.EventArgs args) => Return(OnExit());
        }
    }
}
