// Back-office replacement: the IDS web service's operations that IdsService.IdsService calls, one method per
// operation, named and typed as the client proxy's method (IDSWSService). Each reply is worked out from the
// request and the Store's data.
using System;
using System.Collections.Generic;
using System.Linq;
using IdsService.org.pelravik.cynedex;
using Service.Interfaces;

namespace Server
{
    public class Operations
    {
        private readonly Store Store;

        public Operations(Store store)
        {
            Store = store;
        }

        /// <summary>The token for later calls, or empty when the account, user or password is wrong.</summary>
        public loginResponse login(login r) => new loginResponse { @return = Store.Login(r.accountId, r.userId, r.password)?.Token ?? "" };

        public pingResponse ping(ping r) => new pingResponse();

        public remoteUserPref[] findUserPrefs(findUserPrefs r)
        {
            var s = Store.Session(r.authToken);
            return Store.Preferences(s).Select(p => new remoteUserPref
            {
                resellerId = s.Account.ResellerId,
                accountId = s.Account.AccountId,
                userId = s.User.UserId,
                prefId = p.Key,
                prefString = p.Value
            }).ToArray();
        }

        public zoneValue[] findZones(findZones r)
        {
            var s = Store.Session(r.authToken);
            return Store.Zones(s).Select((z, i) => new zoneValue { resellerId = s.Account.ResellerId, zoneAbbrev = z, sortIndex = i }).ToArray();
        }

        /// <summary>The driver's trips with a status in the range, updated at or after sinceSeconds (Unix time; 0 for all).</summary>
        public remoteTrip[] lanvariaFindTripsDetailedUpdatedSince(lanvariaFindTripsDetailedUpdatedSince r)
        {
            var s = Store.Session(r.authToken);
            var since = DateTimeOffset.FromUnixTimeSeconds(r.sinceSeconds);
            return Store.Trips(s, t => Store.IsDrivers(s, t) && (int)t.Status >= r.lowStatus && (int)t.Status <= r.upperStatus && t.UpdatedTime >= since)
                .Select(t => ToRemote(s, t)).ToArray();
        }

        public findTripResponse findTrip(findTrip r)
        {
            var s = Store.Session(r.authToken);
            var trip = Store.Trip(s, r.tripId);
            return new findTripResponse { @return = trip == null ? null : ToRemote(s, trip) };
        }

        /// <summary>
        /// Stores each trip and gives it back as stored. An undeliverable count or reason is noted in its billing notes.
        /// </summary>
        public remoteTrip[] updateMultipleTripsWithUndeliverables(updateMultipleTripsWithUndeliverables r)
        {
            var s = Store.Session(r.authToken);
            return (r.trips ?? new remoteTrip[0]).Select((t, i) =>
            {
                var update = FromRemote(t);
                var reason = r.reasons != null && i < r.reasons.Length ? r.reasons[i] : "";
                var undelivered = r.undeliverablePieceCounts != null && i < r.undeliverablePieceCounts.Length ? r.undeliverablePieceCounts[i] : 0;
                if (undelivered > 0 || !string.IsNullOrEmpty(reason))
                {
                    update.BillingNote = ((update.BillingNote ?? "") + "\r\nUndeliverable: " + undelivered + " " + reason).Trim();
                }
                return ToRemote(s, Store.UpdateTrip(s, update));
            }).ToArray();
        }

        public updateTripStatusesResponse updateTripStatuses(updateTripStatuses r)
        {
            var s = Store.Session(r.authToken);
            var ids = r.tripIds ?? new string[0];
            if (!Store.UpdateTripStatus(s, ids.Select((id, i) => (id, (STATUS)r.statuses[i], Time(r.updateTimes[i], true))).ToList()))
            {
                throw new ArgumentException("Unknown trip among " + string.Join(", ", ids));
            }
            return new updateTripStatusesResponse();
        }

        public updateGpsResponse updateGps(updateGps r)
        {
            var s = Store.Session(r.authToken);
            Store.AddGps(s, (r.points ?? new remoteGpsPoint[0]).Select(p => (Time(p.time, true), p.latitude, p.longitude)));
            return new updateGpsResponse();
        }

        public updateClaimResponse updateClaim(updateClaim r)
        {
            Claim(r, STATUS.PICKED_UP);
            return new updateClaimResponse();
        }

        public norletoUpdateRcClaimResponse norletoUpdateRcClaim(norletoUpdateRcClaim r)
        {
            Claim(r, STATUS.CLAIMED);
            return new norletoUpdateRcClaimResponse();
        }

        private void Claim(updateClaim r, STATUS status)
        {
            var s = Store.Session(r.authToken);
            var time = r.pickupTime == default ? DateTimeOffset.Now : Time(r.pickupTime, true);
            if (!Store.Claim(s, r.tripIds ?? new string[0], status, r.POD, r.signature, time))
            {
                throw new ArgumentException("Unknown trip among " + string.Join(", ", r.tripIds ?? new string[0]));
            }
        }

        public norletoScanningOntoDestructionTrailerResponse norletoScanningOntoDestructionTrailer(norletoScanningOntoDestructionTrailer r)
        {
            var s = Store.Session(r.authToken);
            Store.LoadTrailer(s, r.trailerNumber, r.POD, r.signature, r.barcodesInReferenceField ?? new string[0]);
            return new norletoScanningOntoDestructionTrailerResponse();
        }

        public norletoLoadingTrailerResponse norletoLoadingTrailer(norletoLoadingTrailer r)
        {
            var s = Store.Session(r.authToken);
            Store.LoadTrailer(s, r.proBill, r.POD, r.signature, r.barcodesInReferenceField ?? new string[0]);
            return new norletoLoadingTrailerResponse();
        }

        public string[] norletoUnloadTrailerFindBins(norletoUnloadTrailerFindBins r) => Store.BinsOnTrailer(Store.Session(r.authToken), r.proBill).ToArray();

        public norletoUnloadTrailerResponse norletoUnloadTrailer(norletoUnloadTrailer r)
        {
            Store.UnloadTrailer(Store.Session(r.authToken), r.barcodesInReferenceField ?? new string[0]);
            return new norletoUnloadTrailerResponse();
        }

        public updateAssetTripsResponse updateAssetTrips(updateAssetTrips r)
        {
            if (!Store.UpdateAssets(Store.Session(r.authToken), r.tripId, r.assetBarcodes ?? new string[0]))
            {
                throw new ArgumentException("Unknown trip " + r.tripId);
            }
            return new updateAssetTripsResponse();
        }

        public norletoReturnCageToDestructionTrailerResponse norletoReturnCageToDestructionTrailer(norletoReturnCageToDestructionTrailer r)
        {
            Store.ReturnCages(Store.Session(r.authToken), r.waybillNumbers ?? new string[0], r.binIds ?? new string[0]);
            return new norletoReturnCageToDestructionTrailerResponse();
        }

        /// <summary>The driver's trips, dispatched up to picked up, whose reference is not among those scanned.</summary>
        public remoteTrip[] norletoFindMissingShipments(norletoFindMissingShipments r)
        {
            var s = Store.Session(r.authToken);
            var scanned = new HashSet<string>(r.barcodesInReferenceField ?? new string[0], StringComparer.OrdinalIgnoreCase);
            return Store.DriverTrips(s).Where(t => !scanned.Contains(t.Reference)).Select(t => ToRemote(s, t)).ToArray();
        }

        public norletoUpdateReturnsWithBinResponse norletoUpdateReturnsWithBin(norletoUpdateReturnsWithBin r)
        {
            Store.PutInBin(Store.Session(r.authToken), r.barcodesInReferenceField ?? new string[0], r.bin, true);
            return new norletoUpdateReturnsWithBinResponse();
        }

        public norletoEditingExistingBinsCreateIfNecessaryResponse norletoEditingExistingBinsCreateIfNecessary(norletoEditingExistingBinsCreateIfNecessary r)
        {
            Store.PutInBin(Store.Session(r.authToken), r.barcodesInReferenceField ?? new string[0], r.bin, false);
            return new norletoEditingExistingBinsCreateIfNecessaryResponse();
        }

        /// <summary>The trips not yet delivered at a location: its barcode is the address id of their pickup or delivery.</summary>
        public remoteTrip[] findTripsByLocationBarcode(findTripsByLocationBarcode r)
        {
            var s = Store.Session(r.authToken);
            return Store.TripsAtLocation(s, r.locationBarcode).Select(t => ToRemote(s, t)).ToArray();
        }

        /// <summary>The trips sharing a pallets value, given that value or the reference of a trip that holds it.</summary>
        public remoteTrip[] findTripsByPalletsField(findTripsByPalletsField r)
        {
            var s = Store.Session(r.authToken);
            var holder = Store.TripsByReference(s, r.pallets).FirstOrDefault(t => !string.IsNullOrWhiteSpace(t.Pallets));
            return Store.TripsInContainer(s, holder?.Pallets ?? r.pallets).Select(t => ToRemote(s, t)).ToArray();
        }

        private static DateTime Utc(DateTimeOffset time) => time.UtcDateTime;

        private static DateTimeOffset Time(DateTime time, bool specified) =>
            specified && time != default ? new DateTimeOffset(DateTime.SpecifyKind(time, time.Kind == DateTimeKind.Unspecified ? DateTimeKind.Utc : time.Kind)) : default;

        /// <summary>The trip as the web service sends it. A place's location barcode is its address id.</summary>
        private static remoteTrip ToRemote(Session s, Trip t) => new remoteTrip
        {
            internalId = t.TripId,
            resellerId = s.Account.ResellerId,
            tripId = t.TripId,
            accountId = t.AccountId,
            driver = t.Driver,
            status = (int)t.Status,
            serviceLevel = t.ServiceLevel,
            packageType = t.PackageType,
            currentZone = t.CurrentZone,
            pieces = (int)t.Pieces,
            weight = (float)t.Weight,
            clientReference = t.Reference,
            pallets = t.Pallets,
            billingNotes = t.BillingNote,
            podName = t.PodName,
            POD = !string.IsNullOrEmpty(t.PodName),
            signature = t.Signature,
            totalAmount = (float)t.ChargeAmount,
            deliveryAmount = (float)t.DeliveryAmount,
            waitTimeAmount = (float)t.WaitTimeAmount,
            readyTime = Utc(t.ReadyTime), readyTimeSpecified = t.ReadyTime != default,
            deadlineTime = Utc(t.DueTime), deadlineTimeSpecified = t.DueTime != default,
            pickupTime = Utc(t.PickupTime), pickupTimeSpecified = t.PickupTime != default,
            deliveredTime = Utc(t.DeliveryTime), deliveredTimeSpecified = t.DeliveryTime != default,
            lastUpdated = t.UpdatedTime.ToUnixTimeMilliseconds(),

            pickupAddressId = t.Pickup.Barcode,
            pickupAccountId = t.AccountId,
            pickupResellerId = s.Account.ResellerId,
            pickupCompany = t.Pickup.Company,
            pickupSuite = t.Pickup.Suite,
            pickupStreet = t.Pickup.Street,
            pickupCity = t.Pickup.City,
            pickupProvince = t.Pickup.Region,
            pickupPc = t.Pickup.PostalCode,
            pickupCountry = t.Pickup.Country,
            pickupPhone = t.Pickup.Phone,
            pickupContact = t.Pickup.Contact,
            pickupNotes = t.Pickup.Note,
            pickupZone = t.Pickup.Zone,

            deliveryAddressId = t.Delivery.Barcode,
            deliveryAccountId = t.AccountId,
            deliveryResellerId = s.Account.ResellerId,
            deliveryCompany = t.Delivery.Company,
            deliverySuite = t.Delivery.Suite,
            deliveryStreet = t.Delivery.Street,
            deliveryCity = t.Delivery.City,
            deliveryProvince = t.Delivery.Region,
            deliveryPc = t.Delivery.PostalCode,
            deliveryCountry = t.Delivery.Country,
            deliveryPhone = t.Delivery.Phone,
            deliveryContact = t.Delivery.Contact,
            deliveryNotes = t.Delivery.Note,
            deliveryZone = t.Delivery.Zone
        };

        private static Address Place(string barcode, string company, string suite, string street, string city, string region, string pc, string country,
                                     string phone, string contact, string note, string zone) => new Address
        {
            Barcode = barcode ?? "", Company = company ?? "", Suite = suite ?? "", Street = street ?? "", City = city ?? "", Region = region ?? "",
            PostalCode = pc ?? "", Country = country ?? "", Phone = phone ?? "", Contact = contact ?? "", Note = note ?? "", Zone = zone ?? ""
        };

        /// <summary>The trip a device sent: what the Store takes from it for an update, or as a new trip.</summary>
        private static Trip FromRemote(remoteTrip r) => new Trip
        {
            TripId = r.tripId,
            AccountId = r.accountId,
            Driver = r.driver ?? "",
            Status = (STATUS)r.status,
            ServiceLevel = r.serviceLevel ?? "",
            PackageType = r.packageType ?? "",
            CurrentZone = r.currentZone ?? "",
            Pieces = r.pieces,
            Weight = (decimal)r.weight,
            Reference = r.clientReference,
            Pallets = r.pallets,
            BillingNote = r.billingNotes,
            PodName = r.podName ?? "",
            Signature = r.signature ?? "",
            ChargeAmount = (decimal)r.totalAmount,
            ReadyTime = Time(r.readyTime, r.readyTimeSpecified),
            DueTime = Time(r.deadlineTime, r.deadlineTimeSpecified),
            PickupTime = Time(r.pickupTime, r.pickupTimeSpecified),
            DeliveryTime = Time(r.deliveredTime, r.deliveredTimeSpecified),
            Pickup = Place(r.pickupAddressId, r.pickupCompany, r.pickupSuite, r.pickupStreet, r.pickupCity, r.pickupProvince, r.pickupPc, r.pickupCountry,
                           r.pickupPhone, r.pickupContact, r.pickupNotes, r.pickupZone),
            Delivery = Place(r.deliveryAddressId, r.deliveryCompany, r.deliverySuite, r.deliveryStreet, r.deliveryCity, r.deliveryProvince, r.deliveryPc, r.deliveryCountry,
                             r.deliveryPhone, r.deliveryContact, r.deliveryNotes, r.deliveryZone)
        };
    }
}
