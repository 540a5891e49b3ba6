/*
 * Maps STATUS values to their upper-case text names, which match the enum member names.
 */
namespace Service.Interfaces
{
    public static class Xlate
    {
        /// <summary>
        /// Each listed member returns its own name.
        /// </summary>
        public static string Status ( STATUS status )
        {
            switch ( status )
            {
                case STATUS.POSTED: return "POSTED";
                case STATUS.DELETED: return "DELETED";
                case STATUS.DELIVERED: return "DELIVERED";
                case STATUS.DISPATCHED: return "DISPATCHED";
                case STATUS.NEW: return "NEW";
                case STATUS.ACTIVE: return "ACTIVE";
                case STATUS.PICKED_UP: return "PICKED_UP";
                case STATUS.SCHEDULED: return "SCHEDULED";
                case STATUS.UNDELIVERED: return "UNDELIVERED";
                case STATUS.UNSET: return "UNSET";
                case STATUS.VERIFIED: return "VERIFIED";
            }
            // Any value not listed above, such as an integer cast to STATUS that is outside these
            // members, yields "????".
            return "????";
        }
    }
}
