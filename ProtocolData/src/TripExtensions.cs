/*
 * Converts trip status enums to text and back. STATUS is looked up in the string table by its
 * numeric value, with out-of-range values clamped to UNKNOWN, and parsing scans that same table;
 * STATUS1 is treated as combinable flags.
 */
namespace Protocol.Data
{
    public static class TripExtensions
    {
        public static readonly STATUS[] StatusAsArray = new STATUS[]
        {
            //order must map array index to enum value
            STATUS.UNSET, STATUS.NEW, STATUS.ACTIVE, STATUS.DISPATCHED, STATUS.PICKED_UP,
            STATUS.DELIVERED, STATUS.VERIFIED, STATUS.POSTED, STATUS.INVOICED,
            STATUS.SCHEDULED, STATUS.FINALISED, STATUS.DELETED, STATUS.LIMBO, STATUS.UNKNOWN
        };

        public static readonly string[] StatusAsStringArray = new string[]
        {
            //order must map array index to enum value
            "UNSET", "NEW", "ACTIVE", "DISPATCHED", "PICKED UP", "DELIVERED", "VERIFIED",
            "POSTED", "INVOICED", "SCHEDULED", "FINALISED", "DELETED", "LIMBO", "UNKNOWN"
        };

        public static string AsString(this STATUS status)
        {
            // Clamping means only values from UNSET to UNKNOWN reach the sbyte cast and the table
            // lookup.
            if (status < STATUS.UNSET || status > STATUS.UNKNOWN)
            {
                status = STATUS.UNKNOWN;
            }
            return StatusAsStringArray[(sbyte)status];
        }

        public static STATUS AsStatus(this string txt)
        {
            // Matching ignores case and surrounding whitespace, so " picked up " yields PICKED_UP;
            // a null string throws here.
            txt = txt.Trim().ToUpper();
            // UNKNOWN is left out of the scan, so unmatched text, including "UNKNOWN" itself,
            // reaches the final return.
            for (STATUS i = STATUS.UNSET; i < STATUS.UNKNOWN; i++)
            {
                if (StatusAsStringArray[(sbyte)i] == txt)
                {
                    return i;
                }
            }
            return STATUS.UNKNOWN;
        }

        public static string AsString(this STATUS1 status)
        {
            switch (status)
            {
                case STATUS1.UNSET: return "UNSET";
                case STATUS1.CLAIMED: return "CLAIMED";
                case STATUS1.UNDELIVERED: return "UNDELIVERED";
                // Both flags together get their own label; other combinations return UNKNOWN.
                case STATUS1.CLAIMED | STATUS1.UNDELIVERED: return "UNDELIVERED CLAIM";
            }
            return "UNKNOWN";
        }


    }
}
