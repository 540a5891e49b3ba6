/*
 * Declares the full set of trip fields as read-write properties, so every implementer, such as the
 * database's Trip, must give each one a getter and a setter. Code that moves trips between the
 * service, storage and screens can work against this interface alone. The copy and comparison
 * helpers work on these members, which is why Trip copies its missing pieces, not declared here,
 * by a step of its own.
 */
using System;

namespace Service.Interfaces
{
    /// <summary>
    /// The trip record shared by the back-office service, the local database and the screens.
    /// TripExtensions.Copy and EqualTo read and write these members.
    /// </summary>
    public interface ITrip
    {
        STATUS Status { get; set; }
        UNDELIVERABLE_MODE UndeliverableMode { get; set; }
        /// <summary>
        /// Trip stores its rows under this key, so an implementation should give every trip a
        /// distinct, non-null value.
        /// </summary>
        string TripId { get; set; }
        /// <summary>
        /// Adding a member here forces every implementer to add it as well; for Trip that also
        /// means a new SQLite-net column, which CreateTable adds to an existing table.
        /// </summary>
        string Driver { get; set; }
        string CallerEmailAddress { get; set; }
        string OriginalDataAsJSON { get; set; }
        string CurrentZone { get; set; }
        string BillingNote { get; set; }
        string PickupAddressId { get; set; }
        string PickupCompanyName { get; set; }
        string PickupSuite { get; set; }
        string PickupAddressLine1 { get; set; }
        string PickupAddressLine2 { get; set; }
        string PickupVicinity { get; set; }
        string PickupCity { get; set; }
        string PickupRegion { get; set; }
        string PickupPostalCode { get; set; }
        string PickupCountry { get; set; }
        string PickupCountryCode { get; set; }
        string PickupPhone { get; set; }
        string PickupFax { get; set; }
        string PickupMobile { get; set; }
        string PickupEmailAddress { get; set; }
        string PickupContact { get; set; }
        string PickupBarcode { get; set; }
        string PickupNote { get; set; }
        string DeliveryAddressId { get; set; }
        string DeliveryCompanyName { get; set; }
        string DeliverySuite { get; set; }
        string DeliveryAddressLine1 { get; set; }
        string DeliveryAddressLine2 { get; set; }
        string DeliveryVicinity { get; set; }
        string DeliveryRegion { get; set; }
        string DeliveryCity { get; set; }
        string DeliveryPostalCode { get; set; }
        string DeliveryCountry { get; set; }
        string DeliveryCountryCode { get; set; }
        string DeliveryPhone { get; set; }
        string DeliveryFax { get; set; }
        string DeliveryMobile { get; set; }
        string DeliveryEmailAddress { get; set; }
        string DeliveryContact { get; set; }
        string DeliveryBarcode { get; set; }
        string DeliveryNote { get; set; }
        string PickupZone { get; set; }
        string DeliveryZone { get; set; }
        string Pallets { get; set; }
        string UndeliverableReason { get; set; }
        string AccountId { get; set; }
        string AccountNumber { get; set; }
        string BillingAccount { get; set; }
        string ServiceLevel { get; set; }
        string PackageType { get; set; }
        string Reference { get; set; }
        string PodName { get; set; }
        string Signature { get; set; }
        string OriginalDeliveryAddressId { get; set; }
        string OriginalPickupAddressId { get; set; }
        string DeliveryAccountId { get; set; }
        string DeliveryResellerId { get; set; }
        string PickupAccountId { get; set; }
        string PickupResellerId { get; set; }
        /// <summary>
        /// These times are not nullable, so an unset time is default(DateTimeOffset), not null; a
        /// check for whether a time was recorded has to compare against that default.
        /// </summary>
        DateTimeOffset PickupTime { get; set; }
        DateTimeOffset DeliveryTime { get; set; }
        DateTimeOffset PickupArrivalTime { get; set; }
        DateTimeOffset DeliveryArrivalTime { get; set; }
        DateTimeOffset DueTime { get; set; }
        DateTimeOffset ReadyTime { get; set; }
        DateTimeOffset UpdatedTime { get; set; }
        /// <summary>
        /// Piece counts, weight and charge are decimals, so counts are not held as integers and may
        /// need converting before they are used as whole numbers.
        /// </summary>
        decimal Pieces { get; set; }
        decimal Weight { get; set; }
        decimal OriginalPieceCount { get; set; }
        decimal ChargeAmount { get; set; }
        /// <summary>
        /// Coordinates are 0 when unset, and these members alone cannot tell that apart from a real
        /// point at 0,0.
        /// </summary>
        double PickupLatitude { get; set; }
        double PickupLongitude { get; set; }
        double DeliveryLatitude { get; set; }
        double DeliveryLongitude { get; set; }
        /// <summary>
        /// Flags start false and strings start null when an implementer leaves them unset, so
        /// readers of the string members have to allow for null.
        /// </summary>
        bool ReceivedByDevice { get; set; }
        bool ReadByDriver { get; set; }
        bool ShowChargeAmount { get; set; }
        bool UseUpdateTripDetailedQuickForNew { get; set; }
    }
}
