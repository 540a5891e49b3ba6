/*
 * A menu fragment with two scan buttons, each of which passes an operating mode to Return when
 * clicked. The modes come from two virtual methods, so a subclass keeps this layout and wiring
 * while sending the buttons to different programs.
 */
using System;
using Android.Widget;
using Droid2.Fragments.Standard;
using OPERATING_MODE = Droid2.Globals.OperatingMode.OPERATING_MODE;

namespace Droid2.Fragments._Standard_Customers.Lanvaria.BellaDor
{
    /// <summary>
    /// The BellaDor menu: Scan 1 starts the dispatch scan and Scan 2 the audit. Subclasses choose
    /// other programs for the two buttons.
    /// </summary>
    public class BellaDor : AFragment
    {
        public BellaDor() : base(Resource.Layout.Lanvaria_Activity_Bellador) { }

        protected virtual OPERATING_MODE OnScan1() => OPERATING_MODE.LANVARIA_BELLADOR_PICKUPS;
        protected virtual OPERATING_MODE OnScan2() => OPERATING_MODE.LANVARIA_BELLADOR_AUDIT;

        protected override void OnExecute(object arg = null)
        {
        }

        protected override void OnCreateFragment()
        {
            // OnScan1 is called on each click, not when the handler is attached, so an override
            // chooses the mode.
            FindViewById<Button>(Resource.Id.scan1Button).Click += (_, _) => Return(OnScan1());
            FindViewById<Button>(Resource.Id.scan2Button).Click += (_, _) => Return(OnScan2());
        }

        protected override void OnDestroyFragment()
        {
        }

        [Obsolete]
        protected override void OnCreateDynamicFragments()
        {
        }
    }
}
