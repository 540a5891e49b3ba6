using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Widget;
using Service.Interfaces;

namespace Droid2.Fragments.Standard
{
    /// <summary>
    /// Sign-in screen. It stays up until the server accepts the account, user and password, and
    /// then returns the signed-in user (an IdsService.User) as its Result. The login is saved as
    /// the next defaults.
    /// </summary>
    public class Login : AFragment
    {
        private const string FILTER = "FILTER";
        private const string FAX = "FAX";

        private EditText AccountId;
        private EditText UserName;
        private EditText Password;
        private CheckBox UseTestingServer;
        private Button SignInButton;

        public Login() : base(Resource.Layout.Fragment_Login) { }

        protected override void OnCreateFragment()
        {
            AccountId = FindViewById<EditText>(Resource.Id.accountId);
            UserName = FindViewById<EditText>(Resource.Id.userName);
            Password = FindViewById<EditText>(Resource.Id.password);
            UseTestingServer = FindViewById<CheckBox>(Resource.Id.useTestingServerCheckBox);
            SignInButton = FindViewById<Button>(Resource.Id.signInButton);

            SignInButton.Click += (sender, args) => SignIn(AccountId.Text.Trim(), UserName.Text.Trim(), Password.Text);
        }

        protected override void OnExecute(object arg = null)
        {
            Globals.Settings.GetLoginDefaults(out string Account, out string User);

            RunOnUiThread(() =>
            {
                AccountId.Text = Account ?? "";
                UserName.Text = User ?? "";
                Password.Text = "";
                UseTestingServer.Checked = IdsService.Globals.EndPoints.UseTestingServer;
            });
        }

        /// <summary>
        /// Runs on a worker, because the server call and the preference read block. A refused login
        /// shows an error and leaves the screen up for another try.
        /// </summary>
        private void SignIn(string account, string user, string password)
        {
            SignInButton.Enabled = false;
            IdsService.Globals.EndPoints.UseTestingServer = UseTestingServer.Checked;

            Task.Run(async () =>
            {
                try
                {
                    var (Status, SignedIn) = await Globals.RemoteService.Login(account, user, password);

                    if (Status == CONNECTION_STATUS.OK)
                    {
                        // The driver's own settings come with the server preferences: the filter that picks
                        // the program buttons shown, and the Fax field that some programs read.
                        var Preferences = Globals.RemoteService.Preferences;
                        Globals.Modifications.Filter = Preferences.TryGetValue(FILTER, out string Filter) ? Filter.Trim() : "";
                        Globals.Modifications.Fax = Preferences.TryGetValue(FAX, out string Fax) ? Fax.Trim() : "";

                        var Config = Globals.Database.Config;
                        Globals.Settings.SaveLogin(account, user, password, (ushort)Globals.Settings.PollingInterval, Config.StartHour, Config.EndHour,
                            Config.ActiveDays.Select(Day => (byte)Day).ToArray());

                        Return(SignedIn);
                        return;
                    }

                    Error("Invalid account, user or password");
                }
                catch (Exception E)
                {
                    Error("Cannot reach the server: " + E.Message);
                }

                RunOnUiThread(() => SignInButton.Enabled = true);
            });
        }

        protected override void OnDestroyFragment() { }

        [Obsolete("ChildFragmentManager not available in API < 17")]
        protected override void OnCreateDynamicFragments() { }
    }
}
