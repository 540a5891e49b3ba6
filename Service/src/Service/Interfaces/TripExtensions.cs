/*
 * Extension helpers for ITrip. EqualTo compares a fixed subset of trip fields using ==. Copy
 * overwrites a target trip field by field from a source trip. Copy turns null strings into empty
 * ones while EqualTo compares them exactly, so a trip whose BillingNote is null is not EqualTo its
 * own copy, whose BillingNote is "".
 */
namespace Service.Interfaces
{
    public static class TripExtensions
    {
        /// <summary>
        /// Returns false when either side is null, including when both are null, so null is never
        /// equal to null here.
        /// </summary>
        public static bool EqualTo(this ITrip t1, ITrip t2)
        {
            if (t1 == null || t2 == null)
            {
                return false;
            }

            // Only the fields listed below count toward equality. Fields that Copy transfers but
            // that are not listed here, such as Driver, PodName, Signature, UpdatedTime,
            // UndeliverableMode, OriginalPieceCount and the address ids, never affect the result.
            return
                t1.Status == t2.Status &&
                t1.TripId == t2.TripId &&
                t1.PickupTime == t2.PickupTime &&
                t1.DeliveryTime == t2.DeliveryTime &&
                t1.Weight == t2.Weight &&
                t1.Pieces == t2.Pieces &&
                t1.ReceivedByDevice == t2.ReceivedByDevice &&
                t1.ReadByDriver == t2.ReadByDriver &&
                t1.CurrentZone == t2.CurrentZone &&
                t1.BillingNote == t2.BillingNote &&
                t1.CallerEmailAddress == t2.CallerEmailAddress &&
                t1.PickupCompanyName == t2.PickupCompanyName &&
                t1.PickupSuite == t2.PickupSuite &&
                t1.PickupAddressLine1 == t2.PickupAddressLine1 &&
                t1.PickupAddressLine2 == t2.PickupAddressLine2 &&
                t1.PickupVicinity == t2.PickupVicinity &&
                t1.PickupCity == t2.PickupCity &&
                t1.PickupRegion == t2.PickupRegion &&
                t1.PickupPostalCode == t2.PickupPostalCode &&
                t1.PickupCountry == t2.PickupCountry &&
                t1.PickupCountryCode == t2.PickupCountryCode &&
                t1.PickupPhone == t2.PickupPhone &&
                t1.PickupFax == t2.PickupFax &&
                t1.PickupMobile == t2.PickupMobile &&
                t1.PickupEmailAddress == t2.PickupEmailAddress &&
                t1.PickupContact == t2.PickupContact &&
                t1.PickupLatitude == t2.PickupLatitude &&
                t1.PickupLongitude == t2.PickupLongitude &&
                t1.PickupBarcode == t2.PickupBarcode &&
                t1.DeliveryCompanyName == t2.DeliveryCompanyName &&
                t1.DeliverySuite == t2.DeliverySuite &&
                t1.DeliveryAddressLine1 == t2.DeliveryAddressLine1 &&
                t1.DeliveryAddressLine2 == t2.DeliveryAddressLine2 &&
                t1.DeliveryVicinity == t2.DeliveryVicinity &&
                t1.DeliveryRegion == t2.DeliveryRegion &&
                t1.DeliveryCity == t2.DeliveryCity &&
                t1.DeliveryPostalCode == t2.DeliveryPostalCode &&
                t1.DeliveryCountry == t2.DeliveryCountry &&
                t1.DeliveryCountryCode == t2.DeliveryCountryCode &&
                t1.DeliveryPhone == t2.DeliveryPhone &&
                t1.DeliveryFax == t2.DeliveryFax &&
                t1.DeliveryMobile == t2.DeliveryMobile &&
                t1.DeliveryEmailAddress == t2.DeliveryEmailAddress &&
                t1.DeliveryContact == t2.DeliveryContact &&
                t1.DeliveryLatitude == t2.DeliveryLatitude &&
                t1.DeliveryLongitude == t2.DeliveryLongitude &&
                t1.DeliveryBarcode == t2.DeliveryBarcode &&
                t1.DueTime == t2.DueTime &&
                t1.ReadyTime == t2.ReadyTime &&
                t1.PickupZone == t2.PickupZone &&
                t1.DeliveryZone == t2.DeliveryZone &&
                t1.PickupNote == t2.PickupNote &&
                t1.DeliveryNote == t2.DeliveryNote &&
                t1.ShowChargeAmount == t2.ShowChargeAmount &&
                t1.ChargeAmount == t2.ChargeAmount &&
                t1.Pallets == t2.Pallets &&
                t1.UndeliverableReason == t2.UndeliverableReason &&
                t1.AccountId == t2.AccountId &&
                t1.AccountNumber == t2.AccountNumber &&
                t1.BillingAccount == t2.BillingAccount &&
                t1.ServiceLevel == t2.ServiceLevel &&
                t1.PackageType == t2.PackageType &&
                t1.Reference == t2.Reference &&
                t1.PickupArrivalTime == t2.PickupArrivalTime &&
                t1.DeliveryArrivalTime == t2.DeliveryArrivalTime;
        }

        /// <summary>
        /// Mutates t in place and returns that same instance, so calls can be chained. A null t1
        /// throws NullReferenceException at its first property read.
        /// </summary>
        public static ITrip Copy(this ITrip t, ITrip t1 )
        {
             t.UseUpdateTripDetailedQuickForNew = t1.UseUpdateTripDetailedQuickForNew;


            // Every reference field is coalesced to "", so after a copy none of these string
            // fields in t are null. Value fields such as times, weights, coordinates and the
            // charge are copied unchanged.
            t.TripId = t1.TripId ?? "";
            t.Status = t1.Status;
            t.DeliveryAccountId = t1.DeliveryAccountId;
            t.DeliveryResellerId = t1.DeliveryResellerId;
            t.PickupAccountId = t1.PickupAccountId;
            t.PickupResellerId = t1.PickupResellerId;
            t.Driver = t1.Driver ?? "";
            t.ReceivedByDevice = t1.ReceivedByDevice;
            t.ReadByDriver = t1.ReadByDriver;
            t.PickupTime = t1.PickupTime;
            t.DeliveryTime = t1.DeliveryTime;

            t.PickupArrivalTime = t1.PickupArrivalTime;
            t.DeliveryArrivalTime = t1.DeliveryArrivalTime;

            t.CallerEmailAddress = t1.CallerEmailAddress ?? "";
            t.Weight = t1.Weight;
            t.Pieces = t1.Pieces;
            // OriginalPieceCount and OriginalDataAsJSON are carried over, but EqualTo ignores both
            // of them.
            t.OriginalPieceCount = t1.OriginalPieceCount;
            t.OriginalDataAsJSON = t1.OriginalDataAsJSON ?? "";
            t.CurrentZone = t1.CurrentZone ?? "";
            t.BillingNote = t1.BillingNote ?? "";
            t.PickupAddressId = t1.PickupAddressId ?? "" ;
            t.PickupCompanyName = t1.PickupCompanyName ?? "" ;
            t.PickupSuite = t1.PickupSuite ?? "";
            t.PickupAddressLine1 = t1.PickupAddressLine1 ?? "";
            t.PickupAddressLine2 = t1.PickupAddressLine2 ?? "";
            t.PickupVicinity = t1.PickupVicinity ?? "";
            t.PickupCity = t1.PickupCity ?? "" ;
            t.PickupRegion = t1.PickupRegion ?? "";
            t.PickupPostalCode = t1.PickupPostalCode ?? "";
            t.PickupCountry = t1.PickupCountry ?? "";
            t.PickupCountryCode = t1.PickupCountryCode ?? "";
            t.PickupPhone = t1.PickupPhone ?? "";
            t.PickupFax = t1.PickupFax ?? "";
            t.PickupMobile = t1.PickupMobile ?? "";
            t.PickupEmailAddress = t1.PickupEmailAddress ?? "";
            t.PickupContact = t1.PickupContact ?? "";
            t.PickupLatitude = t1.PickupLatitude ;
            t.PickupLongitude = t1.PickupLongitude ;
            t.PickupBarcode = t1.PickupBarcode ?? "";
            t.PickupNote = t1.PickupNote ?? "";
            t.DeliveryAddressId = t1.DeliveryAddressId ?? "";
            t.DeliveryCompanyName = t1.DeliveryCompanyName ?? "";
            t.DeliverySuite = t1.DeliverySuite ?? "";
            t.DeliveryAddressLine1 = t1.DeliveryAddressLine1 ?? "";
            t.DeliveryAddressLine2 = t1.DeliveryAddressLine2 ?? "";
            t.DeliveryVicinity = t1.DeliveryVicinity ?? "";
            t.DeliveryRegion = t1.DeliveryRegion ?? "";
            t.DeliveryCity = t1.DeliveryCity ?? "";
            t.DeliveryPostalCode = t1.DeliveryPostalCode ?? "";
            t.DeliveryCountry = t1.DeliveryCountry ?? "";
            t.DeliveryCountryCode = t1.DeliveryCountryCode ?? "";
            t.DeliveryPhone = t1.DeliveryPhone ?? "";
            t.DeliveryFax = t1.DeliveryFax ?? "";
            t.DeliveryMobile = t1.DeliveryMobile ?? "";
            t.DeliveryEmailAddress = t1.DeliveryEmailAddress ?? "";
            t.DeliveryContact = t1.DeliveryContact ?? "";
            t.DeliveryLatitude = t1.DeliveryLatitude ;
            t.DeliveryLongitude = t1.DeliveryLongitude ;
            t.DeliveryBarcode = t1.DeliveryBarcode ?? "";
            t.DeliveryNote = t1.DeliveryNote ?? "";
            t.DueTime = t1.DueTime ;
            t.ReadyTime = t1.ReadyTime ;
            // UpdatedTime is copied as is and is not part of EqualTo.
            t.UpdatedTime = t1.UpdatedTime;
            t.PickupZone = t1.PickupZone ?? "";
            t.DeliveryZone = t1.DeliveryZone ?? "";
            t.ShowChargeAmount = t1.ShowChargeAmount ;
            t.ChargeAmount = t1.ChargeAmount ;
            t.Pallets = t1.Pallets ?? "";
            // UndeliverableMode is copied without a null fallback, whereas UndeliverableReason
            // falls back to "".
            t.UndeliverableMode = t1.UndeliverableMode;
            t.UndeliverableReason = t1.UndeliverableReason ?? "";
            t.AccountId = t1.AccountId ?? "";
            t.AccountNumber = t1.AccountNumber ?? "";
            t.BillingAccount = t1.BillingAccount ?? "";
            t.ServiceLevel = t1.ServiceLevel ?? "";
            t.PackageType = t1.PackageType ?? "";
            t.Reference = t1.Reference ?? "";
            // PodName, Signature and the original address ids are copied but never compared by
            // EqualTo.
            t.PodName = t1.PodName ?? "";
            t.Signature = t1.Signature ?? "";
            t.OriginalDeliveryAddressId = t1.OriginalDeliveryAddressId ?? "";
            t.OriginalPickupAddressId = t1.OriginalPickupAddressId ?? "";

            return t;
        }
    }
}
