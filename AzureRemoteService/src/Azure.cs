/*
 * Holds the shared client set-up: it picks a service endpoint from Slot, lazily builds one
 * InternalClient under a lock, and routes the auth token through that client. The IsDebug
 * extension classifies an account name as a test account. Because reading or writing AuthToken
 * goes through Client, either one creates the client if it does not exist yet. Slot must be chosen
 * before the first Client access, since the endpoint is fixed when the client is built.
 */
using Protocol.Data;
using System;
using System.Collections.Generic;
using Utils;

namespace AzureRemoteService
{
    public static class Extensions
    {
        public const string DEBUG_PREFIX = "Test";
        /// <summary>
        /// Only the part after the last '/' or '\' is checked; with neither present, Math.Max gives
        /// -1 and the whole string is used. For example, "dir/TestCo" gives true, while "Test" or
        /// "test" alone gives false, because the bare prefix is excluded.
        /// </summary>
        public static bool IsDebug(this string account)
        {
            // ignore directory, check file name only
            var ind = Math.Max(account.LastIndexOf('/'), account.LastIndexOf('\\'));
            if (ind >= 0)
            {
                account = account.Substring(ind + 1);
            }

            return (Utils.Strings.Compare(account, DEBUG_PREFIX, StringComparison.OrdinalIgnoreCase) != 0) && (account.StartsWith(DEBUG_PREFIX, StringComparison.OrdinalIgnoreCase));
        }
    }

    public partial class Azure
    {
        public enum SLOT : int { PRODUCTION = 0, ALPHAT = 1, ALPHAC = 2, BETA = 3, ALPHA_TRW = 4 };
        /// <summary>
        /// Declared volatile so other threads see the latest value; it is read only when the client
        /// is first built.
        /// </summary>
        public static volatile SLOT Slot = SLOT.PRODUCTION;

        private static readonly object LockObject = new object();

        private static InternalClient _Client;
        public static InternalClient Client
        {
            get
            {
                // The lock makes concurrent first reads create a single client instead of several.
                lock (LockObject)
                {
                    var o = _Client;
                    if (o == null)
                    {
                        // make a new one
                        o = new InternalClient(GetSlot());
                        // 300,000,000 bytes.
                        o.MaxResponseContentBufferSize = 300000000; // 300MB

                        _Client = o;
                    }
                    return o;
                }
            }
        }

        // public end point
        private const string PRODUCTION_END_POINT = "https://route.example/";

        // slot 1
        const string ALPHAT_END_POINT = "https://route-alphat.example";

        private const string ALPHA_TRW_END_POINT = "https://route-alphatrw.example";

        // slot2
        const string ALPHAC_END_POINT = "https://route-alphac.example";

        // beta
        const string BETA_END_POINT = "https://route-beta.example";

        public static string AuthToken
        {
            get { return Client.AuthorisationToken; }
            set
            {
                // Both null and empty values are rejected before they reach the client.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException("Auth token set to empty");
                }
                Client.AuthorisationToken = value;
            }
        }

        /// <summary>
        /// Any value not listed, including out-of-range enum integers, falls through to the
        /// production endpoint.
        /// </summary>
        public static string GetSlot()
        {
            switch (Slot)
            {
                case SLOT.ALPHAT:
                    return ALPHAT_END_POINT;
                case SLOT.ALPHA_TRW:
                    return ALPHA_TRW_END_POINT;
                case SLOT.ALPHAC:
                    return ALPHAC_END_POINT;
                case SLOT.BETA:
                    return BETA_END_POINT;
                default:
                    return PRODUCTION_END_POINT;
            }
        }

        public class InternalClient : Ids.IdsClient
        {
            private readonly string EndPoint;

            /// <summary>
            /// Whenever the base class calls this hook, it hands over the stored token converted by
            /// the same ToTimeLimitedToken used for the login values.
            /// </summary>
            protected override string OnGetAuthToken(string authToken)
            {
                return Encryption.ToTimeLimitedToken(authToken);
            }

            public InternalClient(string endPoint) : base(endPoint, 300)
            {
                EndPoint = endPoint;
            }

            /// <summary>
            /// The token is stored through the static Azure.AuthToken setter, which writes to the
            /// shared Azure.Client, creating it if needed, and throws on empty.
            /// </summary>
            public InternalClient(string endPoint, string authorisationToken) : base(endPoint, authorisationToken)
            {
                EndPoint = endPoint;

                Azure.AuthToken = authorisationToken;
            }

            public void ListenTripUpdate(string connectionType, string userName, Action<List<TripUpdateMessage>> response)
            {
                // This uses the endpoint captured at construction together with the current token
                // of the shared client.
                ListenTripUpdate(EndPoint, AuthToken, connectionType, userName, response);
            }
        }
    }
}
