/*
 * Carries a token string plus driver, carrier and account identifiers; string conversion yields
 * only the token.
 */
using System;
namespace IdsService {
    public class AuthToken {
        public String Token = "";
        public string DriverId = "";
        public string CarrierId = "";
        public string DriverName = "";
        /// <summary>
        /// Unlike the other fields, AccountId starts as null rather than empty.
        /// </summary>
        public string AccountId;

        public override string ToString() => Token;
    }
}
