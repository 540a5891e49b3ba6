/*
 * Signs a user or driver in to the remote service and reports how long the session lasted when
 * signing out. LogIn first stores the identity, then sends time-limited tokens of the credentials
 * and the current UTC ticks through the shared Client. It decodes the reply and accepts it only
 * when the time check passes and the token is non-blank; then it stores the token as AuthToken,
 * records SignInTime and sets SignedIn. SignOut acts only after such a success and uses SignInTime
 * to work out the elapsed time. All of this state is static and shared by every caller.
 */
using System;
using System.Threading.Tasks;
using Utils;
using static AzureRemoteService.Extensions;

namespace AzureRemoteService
{
    public partial class Azure
    {
        /// <summary>
        /// Set only by a successful LogIn and cleared by SignOut, so a sign-out request is sent at
        /// most once per successful sign-in.
        /// </summary>
        private static bool SignedIn;
        public const string TIME_ERROR = "TimeError";

        /// <summary>
        /// These are assigned before the request is sent, so they keep the last attempted values
        /// even when LogIn fails.
        /// </summary>
        public static string CarrierId { get; private set; }
        public static string UserName { get; private set; }
        public static string ProgramName { get; private set; }

        public static DateTimeOffset SignInTime { get; private set; }

        public enum AZURE_CONNECTION_STATUS { ERROR = 0, TIME_ERROR = 1, OK = 2 };

        public static bool DebugServer { get; set; }

        public static async Task<AZURE_CONNECTION_STATUS> LogIn(string pgm, string carrierId, string userName, string password, bool isDriver = false)
        {
            CarrierId = carrierId;
            UserName = userName;
            ProgramName = pgm;
            // For example, "TestCo" gives true and "Acme" gives false; the flag is sent as "t" or
            // "f" and is copied to DebugServer only on success.
            bool IsDebug = carrierId.IsDebug();

            // checks if the time on client/device is within the valid range, in UTC not local time.
            // the reason for using UTC is that server processes in UTC
            var ticks = DateTime.UtcNow.Ticks.ToString();

            // Both request methods take the same eight strings, so a single call below serves both
            // the driver and the user path.
            Func<string, string, string, string, string, string, string, string, Task<string>> method;
            if (isDriver)
            {
                method = Client.RequestLoginAsDriver;
            }
            else
            {
                method = Client.RequestLogin;
            }

            // The offset is whole hours only: a local offset of +5:30 is sent as "5".
            string r = await method(pgm, Encryption.ToTimeLimitedToken(carrierId), Encryption.ToTimeLimitedToken(userName), Encryption.ToTimeLimitedToken(password), DateTimeOffset.Now.Offset.Hours.ToString(), isDriver ? "Driver" : "User", IsDebug ? "t" : "f", Encryption.ToTimeLimitedToken(ticks));
            // The server's time-error reply is checked as a raw string before any decoding is
            // attempted.
            if (r != TIME_ERROR)
            {
                if (Utils.Strings.IsNotNullOrWhiteSpace(r))
                {
                    // check the validity of ticks
                    var (authToken, timeOk) = Encryption.FromTimeLimitedToken(r);
                    if (timeOk)
                    {
                        if (Utils.Strings.IsNotNullOrWhiteSpace(authToken))
                        {
                            // The setter throws on an empty value; the blank check above keeps
                            // that from happening here.
                            Azure.AuthToken = authToken;
                            // UTC is used so the elapsed time in SignOut does not depend on the
                            // local offset.
                            SignInTime = DateTimeOffset.UtcNow;

                            SignedIn = true;
                            DebugServer = IsDebug;

                            return AZURE_CONNECTION_STATUS.OK;
                        }
                        else
                        {
                            return AZURE_CONNECTION_STATUS.ERROR;
                        }
                    }
                    else
                    {
                        return AZURE_CONNECTION_STATUS.TIME_ERROR;
                    }
                }
                else
                {
                    return AZURE_CONNECTION_STATUS.ERROR;
                }
            }
            else
            {
                return AZURE_CONNECTION_STATUS.TIME_ERROR;
            }
        }

        public static async Task SignOut()
        {
            if (SignedIn)
            {
                try
                {
                    // For 26h 3m 7s elapsed, Hours is 26 (TotalHours truncated by the cast),
                    // Minutes is 3 and Seconds is 7, so whole days are folded into the hours.
                    var elapsed = DateTimeOffset.UtcNow - SignInTime;

                    // The finally block clears SignedIn even if this request throws, and the
                    // exception still reaches the caller.
                    await Client.RequestSignOut(new Protocol.Data.SignOut { Hours = (uint)elapsed.TotalHours, Minutes = (byte)elapsed.Minutes, Seconds = (byte)elapsed.Seconds });
                }
                finally
                {
                    // to prevent multiple sign out requests
                    SignedIn = false;
                }
            }
        }
    }
}
