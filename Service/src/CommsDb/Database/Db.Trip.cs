/*
 * Defines the row type the local SQLite database keeps for a trip, nested in the generic Db
 * partial class so each closed Db type has its own Trip type. It implements ITrip with plain
 * auto-properties. It adds two members ITrip lacks: a byte array of missing pieces, saved as a
 * column, and a Hidden flag that neither SQLite nor JSON sees. Any ITrip becomes a Trip through
 * the copy constructor. That constructor moves the interface fields with the Copy extension and
 * gives a Trip source's missing-piece array its own clone.
 */
using System;
using Newtonsoft.Json;
using Service.Interfaces;
using SQLite;

namespace CommsDb.Database
{
    public partial class Db<TClient, TAuthToken, TRemoteTrip>
    {
        /// <summary>
        /// A trip as the device keeps it: every ITrip field, the pieces noted missing at pickup
        /// (one bit a piece, saved with the trip) and the screens' Hidden flag (not saved).
        /// </summary>
        public class Trip : ITrip
        {
            /// <summary>
            /// SQLite-net stores enum properties such as this one as their integer values unless
            /// the enum is marked otherwise, so renumbering STATUS or UNDELIVERABLE_MODE changes
            /// what saved rows read back as.
            /// </summary>
            public STATUS Status { get; set; }
            public UNDELIVERABLE_MODE UndeliverableMode { get; set; }
            /// <summary>
            /// TripId is the row identity, so there is at most one row per id, and SQLite-net
            /// finds, updates and deletes a Trip by this value; it has to be set before the trip is
            /// saved.
            /// </summary>
            [PrimaryKey]
            public string TripId { get; set; }
            public string Driver { get; set; }
            public string CallerEmailAddress { get; set; }
            public string OriginalDataAsJSON { get; set; }
            public string CurrentZone { get; set; }
            public string BillingNote { get; set; }
            public string PickupAddressId { get; set; }
            public string PickupCompanyName { get; set; }
            public string PickupSuite { get; set; }
            public string PickupAddressLine1 { get; set; }
            public string PickupAddressLine2 { get; set; }
            public string PickupVicinity { get; set; }
            public string PickupCity { get; set; }
            public string PickupRegion { get; set; }
            public string PickupPostalCode { get; set; }
            public string PickupCountry { get; set; }
            public string PickupCountryCode { get; set; }
            public string PickupPhone { get; set; }
            public string PickupFax { get; set; }
            public string PickupMobile { get; set; }
            public string PickupEmailAddress { get; set; }
            public string PickupContact { get; set; }
            public string PickupBarcode { get; set; }
            public string PickupNote { get; set; }
            public string DeliveryAddressId { get; set; }
            public string DeliveryCompanyName { get; set; }
            public string DeliverySuite { get; set; }
            public string DeliveryAddressLine1 { get; set; }
            public string DeliveryAddressLine2 { get; set; }
            public string DeliveryVicinity { get; set; }
            public string DeliveryRegion { get; set; }
            public string DeliveryCity { get; set; }
            public string DeliveryPostalCode { get; set; }
            public string DeliveryCountry { get; set; }
            public string DeliveryCountryCode { get; set; }
            public string DeliveryPhone { get; set; }
            public string DeliveryFax { get; set; }
            public string DeliveryMobile { get; set; }
            public string DeliveryEmailAddress { get; set; }
            public string DeliveryContact { get; set; }
            public string DeliveryBarcode { get; set; }
            public string DeliveryNote { get; set; }
            public string PickupZone { get; set; }
            public string DeliveryZone { get; set; }
            public string Pallets { get; set; }
            public string UndeliverableReason { get; set; }
            public string AccountId { get; set; }
            public string AccountNumber { get; set; }
            public string BillingAccount { get; set; }
            public string ServiceLevel { get; set; }
            public string PackageType { get; set; }
            public string Reference { get; set; }
            public string PodName { get; set; }
            public string Signature { get; set; }
            public string OriginalDeliveryAddressId { get; set; }
            public string OriginalPickupAddressId { get; set; }
            public string DeliveryAccountId { get; set; }
            public string DeliveryResellerId { get; set; }
            public string PickupAccountId { get; set; }
            public string PickupResellerId { get; set; }
            public DateTimeOffset PickupTime { get; set; }
            public DateTimeOffset DeliveryTime { get; set; }
            public DateTimeOffset PickupArrivalTime { get; set; }
            public DateTimeOffset DeliveryArrivalTime { get; set; }
            public DateTimeOffset DueTime { get; set; }
            public DateTimeOffset ReadyTime { get; set; }
            public DateTimeOffset UpdatedTime { get; set; }
            public decimal Pieces { get; set; }
            public decimal Weight { get; set; }
            public decimal OriginalPieceCount { get; set; }
            public decimal ChargeAmount { get; set; }
            public double PickupLatitude { get; set; }
            public double PickupLongitude { get; set; }
            public double DeliveryLatitude { get; set; }
            public double DeliveryLongitude { get; set; }
            public bool ReceivedByDevice { get; set; }
            public bool ReadByDriver { get; set; }
            public bool ShowChargeAmount { get; set; }
            public bool UseUpdateTripDetailedQuickForNew { get; set; }

            /// <summary>
            /// ITrip has no such member, so this stays null on a Trip built from any other ITrip;
            /// SQLite-net keeps it as a blob column and Newtonsoft writes it as a base64 string.
            /// </summary>
            public byte[] MissingPieces { get; set; }

            /// <summary>
            /// Ignore keeps SQLite-net from making a column and JsonIgnore keeps it out of
            /// Newtonsoft output, so a trip read back from either starts with Hidden false.
            /// </summary>
            [Ignore, JsonIgnore]
            public bool Hidden { get; set; }

            /// <summary>
            /// SQLite-net builds each row it reads through this parameterless constructor before it
            /// sets the columns, and Newtonsoft can use it too; without it, trips could not be
            /// loaded.
            /// </summary>
            public Trip()
            {
            }

            /// <summary>
            /// Copies the ITrip fields with TripExtensions.Copy, and a Trip's missing pieces into
            /// an array of its own, so marking pieces on the copy leaves the original unchanged.
            /// </summary>
            public Trip(ITrip trip)
            {
                // Copy only reaches ITrip members, which is why the missing pieces need the
                // separate step below.
                this.Copy(trip);

                // Only a Trip source carries missing pieces; for any other ITrip, or a Trip whose
                // array is null, MissingPieces stays null.
                if (trip is Trip T && T.MissingPieces != null)
                {
                    // Clone gives a new array holding the same bytes; sharing the reference
                    // instead would let a bit set on the copy show up on the original too.
                    MissingPieces = (byte[])T.MissingPieces.Clone();
                }
            }
        }
    }
}
