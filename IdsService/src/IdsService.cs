using CommsDb.Abstracts;
using IdsService.org.pelravik.cynedex;
using Newtonsoft.Json;
using Service.Abstracts;
using Service.Interfaces;
using Trip = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>.Trip;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web.Services.Protocols;

namespace IdsService {
    /// <summary>
    /// The back office reached through the IDS web service. Every member makes one SOAP call on a
    /// fresh Client. A member whose answer can tell of a failure (a flag, a status, a found flag)
    /// does so when the server cannot be reached or refuses the call, but Connect tells only of a
    /// refusal; the others let the failure through in the task.
    /// </summary>
    public class IdsService : AIService<Client, AuthToken> {
        /// <summary>
        /// Average round trip of the pings answered by each server, in milliseconds, keyed by the
        /// server's address. Cleared when the server list changes.
        /// </summary>
        public static readonly Dictionary<string, double> AveragePings = new Dictionary<string, double>();

        /// <summary>
        /// GetTrips asks for the driver's trips from delivery notification up to delivering, and keeps
        /// those still on the driver's round: not verified, posted, deleted or scheduled. Delivered
        /// trips stay for the screens that work on them after delivery (the Metro tote stages);
        /// the database's status filter keeps them out of the others.
        /// </summary>
        private const STATUS LOW_TRIP_STATUS = STATUS.DELIVERY_NOTIFICATION, UPPER_TRIP_STATUS = STATUS.DELIVERING;

        private static bool IsOpen(remoteTrip t) => t.status < (int)STATUS.VERIFIED || t.status > (int)STATUS.SCHEDULED;

        /// <summary>
        /// Called when the server refuses a call's token (a client fault), so that the app can
        /// sign in again.
        /// </summary>
        public Action OnAuthTokenRefused;

        private bool CallFailed(Exception e) {
            if (e is SoapException Fault && Fault.Code == SoapException.ClientFaultCode) {
                OnAuthTokenRefused?.Invoke();
            }
            return e is WebException || e is SoapException;
        }

        /// <summary>
        /// Pings every server of the current list. The one with the lowest average that answered
        /// becomes the current server. ONLINE when one answered, INCONCLUSIVE when none answered
        /// but one timed out or gave an answer that was not a ping reply, OFFLINE otherwise.
        /// </summary>
        public override Task<PING_STATUS> Ping() => Task.Run(() => {
            var Result = PING_STATUS.OFFLINE;
            Globals.EndPoints.ServerPair Fastest = null;
            var FastestAverage = double.MaxValue;

            foreach (var Server in Globals.EndPoints.Servers) {
                var Ping = NewClient;
                Ping.Url = Server.Main;
                var Watch = Stopwatch.StartNew();
                try {
                    Ping.ping(new ping());
                } catch (WebException e) when (e.Status != WebExceptionStatus.Timeout) {
                    continue;
                } catch (Exception) {
                    if (Result == PING_STATUS.OFFLINE) {
                        Result = PING_STATUS.INCONCLUSIVE;
                    }
                    continue;
                }
                double Average = Watch.ElapsedMilliseconds;
                lock (AveragePings) {
                    if (AveragePings.TryGetValue(Server.Main, out var Previous)) {
                        Average = (Previous + Average) / 2;
                    }
                    AveragePings[Server.Main] = Average;
                }
                if (Average < FastestAverage) {
                    FastestAverage = Average;
                    Fastest = Server;
                }
                Result = PING_STATUS.ONLINE;
            }

            if (Fastest != null) {
                Globals.EndPoints.CurrentServer = Fastest;
            }
            return Result;
        });

        /// <summary>
        /// OK with the token and the user when the server signs the user in; BAD when it refuses.
        /// A server that cannot be reached fails the task.
        /// </summary>
        public override Task<(CONNECTION_STATUS, AuthToken, IUser)> Connect(string carrierId, string userName, string password) => Task.Run(() => {
            try {
                var Token = NewClient.login(new login { accountId = carrierId, userId = userName, password = password })?.@return;
                if (!string.IsNullOrEmpty(Token)) {
                    return (CONNECTION_STATUS.OK,
                            new AuthToken { Token = Token, DriverId = userName, DriverName = userName, CarrierId = carrierId, AccountId = carrierId },
                            (IUser)new User(userName, carrierId));
                }
            } catch (SoapException) {
            }
            return (CONNECTION_STATUS.BAD, (AuthToken)null, (IUser)null);
        });

        /// <summary>
        /// Each preference's string value by its id. The reseller preference also selects the
        /// reseller's server list.
        /// </summary>
        public override Task<Dictionary<string, string>> GetPreferences(AuthToken authToken) => Task.Run(() => {
            var Prefs = new Dictionary<string, string>();
            foreach (var Pref in NewClient.findUserPrefs(new findUserPrefs { authToken = authToken?.Token }) ?? new remoteUserPref[0]) {
                Prefs[Pref.prefId] = Pref.prefString;
            }
            if (Prefs.TryGetValue("RESELLER_ID", out var Reseller) && !string.IsNullOrWhiteSpace(Reseller)) {
                Globals.EndPoints.Reseller = Reseller.Trim();
            }
            return Prefs;
        });

        /// <summary>
        /// The driver's open trips from LOW_TRIP_STATUS to UPPER_TRIP_STATUS; the flag is false
        /// when the server could not be asked.
        /// </summary>
        public override Task<(List<ITrip>, bool)> GetTrips(AuthToken authToken, bool ignoreAddress = false) => Task.Run(() => {
            try {
                var Trips = NewClient.lanvariaFindTripsDetailedUpdatedSince(new lanvariaFindTripsDetailedUpdatedSince {
                    authToken = authToken?.Token,
                    lowStatus = (int)LOW_TRIP_STATUS,
                    upperStatus = (int)UPPER_TRIP_STATUS,
                    sinceSeconds = 0
                });
                return (ToTrips(Trips?.Where(IsOpen).ToArray(), ignoreAddress), true);
            } catch (Exception e) when (CallFailed(e)) {
                return (new List<ITrip>(), false);
            }
        });

        /// <summary>
        /// The trip and true, or null and false when the server has no such trip or could not be
        /// asked.
        /// </summary>
        public override Task<(ITrip, bool)> GetTrip(AuthToken authToken, string tripId, bool ignoreAddress = false) => Task.Run(() => {
            try {
                var ServerTrip = NewClient.findTrip(new findTrip { authToken = authToken?.Token, tripId = tripId })?.@return;
                if (ServerTrip != null) {
                    return (ToTrip(ServerTrip, ignoreAddress), true);
                }
            } catch (Exception e) when (CallFailed(e)) {
            }
            return ((ITrip)null, false);
        });

        /// <summary>
        /// OK when the server stored the trip; FAIL1 when it could not be reached, so the update
        /// can be sent again; FAIL2 when it refused the update.
        /// </summary>
        public override Task<UPDATE_STATUS> UpdateTrip(AuthToken authToken, ITrip trip, UPDATE_STATUS previousUpdateStatus) => Task.Run(() => {
            try {
                UpdateTrips(authToken, new[] { trip });
                return UPDATE_STATUS.OK;
            } catch (WebException) {
                return UPDATE_STATUS.FAIL1;
            } catch (SoapException e) when (CallFailed(e)) {
                return UPDATE_STATUS.FAIL2;
            }
        });

        /// <summary>
        /// Sends the device's trips and gives them back as the server now holds them.
        /// </summary>
        public override Task<List<ITrip>> UpdateDeviceTrips(AuthToken authToken, IList<ITrip> trip) => Task.Run(() => ToTrips(UpdateTrips(authToken, trip), false));

        /// <summary>
        /// A trip whose id and reference are the barcode, picked up by the driver: created when the
        /// server does not hold it, updated when it does.
        /// </summary>
        public override Task<bool> CreateTripFromBarcode(AuthToken authToken, string barcode, decimal quantity, DateTimeOffset pickupTime, string packageType, string serviceLevel) => Succeeds(() =>
            NewClient.updateMultipleTripsWithUndeliverables(new updateMultipleTripsWithUndeliverables {
                authToken = authToken?.Token,
                trips = new[] {
                    new remoteTrip {
                        tripId = barcode,
                        clientReference = barcode,
                        accountId = authToken?.AccountId,
                        driver = authToken?.DriverId,
                        status = (int)STATUS.PICKED_UP,
                        pieces = (int)quantity,
                        pickupTime = pickupTime.UtcDateTime,
                        pickupTimeSpecified = true,
                        packageType = packageType,
                        serviceLevel = serviceLevel
                    }
                },
                undeliverablePieceCounts = new[] { 0 },
                reasons = new[] { "" }
            }));

        public override Task<List<IZone>> GetZones(AuthToken authToken) => Task.Run(() =>
            (NewClient.findZones(new findZones { authToken = authToken?.Token }) ?? new zoneValue[0])
                .Select(z => (IZone)new Zone { ZoneName = z.zoneAbbrev })
                .ToList());

        public override Task<bool> UpdateTripStatus(AuthToken authToken, List<ITripStatus> tripStatus) => Succeeds(() =>
            NewClient.updateTripStatuses(new updateTripStatuses {
                authToken = authToken?.Token,
                tripIds = tripStatus.Select(s => s.TripId).ToArray(),
                statuses = tripStatus.Select(s => (int)s.Status).ToArray(),
                updateTimes = tripStatus.Select(s => s.UpdateTime.UtcDateTime).ToArray()
            }));

        public override Task<bool> UpdateGps(AuthToken authToken, IList<GpsPoint> points) => Succeeds(() =>
            NewClient.updateGps(new updateGps {
                authToken = authToken?.Token,
                points = points.Select(p => new remoteGpsPoint { time = p.Time.UtcDateTime, latitude = p.Latitude, longitude = p.Longitude }).ToArray()
            }));

        public override Task<List<ITrip>> GetTripsAtLocation(AuthToken authToken, string locationBarcode) => Task.Run(() =>
            ToTrips(NewClient.findTripsByLocationBarcode(new findTripsByLocationBarcode { authToken = authToken?.Token, locationBarcode = locationBarcode }), false));

        /// <summary>
        /// The container is the trip whose reference is the container's barcode; the other trips
        /// sharing its pallets value are its contents. The string is the container's trip id.
        /// UNKNOWN when there is no such trip, DELETED when the container is delivered or deleted,
        /// EMPTY when nothing is in it, BAD when the server could not be asked.
        /// </summary>
        public override Task<(List<ITrip>, string, CONTAINER_STATUS)> GetTripsInContainer(AuthToken authToken, string containerCode) => Task.Run(() => {
            remoteTrip[] Trips;
            try {
                Trips = NewClient.findTripsByPalletsField(new findTripsByPalletsField { authToken = authToken?.Token, pallets = containerCode }) ?? new remoteTrip[0];
            } catch (Exception e) when (CallFailed(e)) {
                return (new List<ITrip>(), "", CONTAINER_STATUS.BAD);
            }

            var Container = Trips.FirstOrDefault(t => t.clientReference == containerCode);
            if (Container == null) {
                return (new List<ITrip>(), "", CONTAINER_STATUS.UNKNOWN);
            }

            var Contents = ToTrips(Trips.Where(t => t != Container).ToArray(), false);
            var Status = (STATUS)Container.status;
            return (Contents, Container.tripId,
                    Status >= STATUS.DELIVERED && Status <= STATUS.DELETED ? CONTAINER_STATUS.CANNOT_SCAN_ALREADY_DELIVERED
                    : Contents.Count == 0 ? CONTAINER_STATUS.NO_TRIPS_IN_CONTAINER
                    : CONTAINER_STATUS.AVAILABLE_FOR_SCANNING);
        });

        public override Task<bool> UpdateClaim(IClaims claims) => Succeeds(() => NewClient.updateClaim(ToClaim(new updateClaim(), claims)));

        public override Task<bool> NorletoUpdateRcClaim(IClaims claims) => Succeeds(() => NewClient.norletoUpdateRcClaim(ToClaim(new norletoUpdateRcClaim(), claims)));

        public override Task<bool> NorletoDestructionTrailer(AuthToken authToken, string trailer, string pop, int sigHeight, int sigWidth, string signature, List<string> references) => Succeeds(() =>
            NewClient.norletoScanningOntoDestructionTrailer(new norletoScanningOntoDestructionTrailer {
                authToken = authToken?.Token,
                trailerNumber = trailer,
                barcodesInReferenceField = references.ToArray(),
                POD = pop,
                signature = signature,
                signatureWidth = sigWidth,
                signatureWidthSpecified = true,
                signatureHeight = sigHeight,
                signatureHeightSpecified = true
            }));

        public override Task<bool> NorletoLoadingTrailer(AuthToken authToken, string proBill, string pop, int sigHeight, int sigWidth, string signature, List<string> references) => Succeeds(() =>
            NewClient.norletoLoadingTrailer(new norletoLoadingTrailer {
                authToken = authToken?.Token,
                proBill = proBill,
                barcodesInReferenceField = references.ToArray(),
                POD = pop,
                signature = signature,
                signatureWidth = sigWidth,
                signatureHeight = sigHeight
            }));

        /// <summary>
        /// The bins loaded on the trailer of the pro bill; empty when the pro bill is unknown.
        /// </summary>
        public override Task<List<string>> NorletoUnloadTrailerFindBins(AuthToken authToken, string proBill) => Task.Run(() =>
            (NewClient.norletoUnloadTrailerFindBins(new norletoUnloadTrailerFindBins { authToken = authToken?.Token, proBill = proBill }) ?? new string[0]).ToList());

        public override Task NorletoUnloadTrailer(AuthToken authToken, List<string> references) => Task.Run(() =>
            NewClient.norletoUnloadTrailer(new norletoUnloadTrailer { authToken = authToken?.Token, barcodesInReferenceField = references.ToArray() }));

        public override Task<bool> NorletoUpdateAssets(AuthToken authToken, string accountId, string tripId, IEnumerable<string> assetBarcodes) => Succeeds(() =>
            NewClient.updateAssetTrips(new updateAssetTrips { authToken = authToken?.Token, accountId = accountId, tripId = tripId, assetBarcodes = assetBarcodes.ToArray() }));

        public override Task<bool> NorletoForeignWaybill(AuthToken authToken, List<string> waybills, List<string> bins) => Succeeds(() =>
            NewClient.norletoReturnCageToDestructionTrailer(new norletoReturnCageToDestructionTrailer { authToken = authToken?.Token, waybillNumbers = waybills.ToArray(), binIds = bins.ToArray() }));

        /// <summary>
        /// The driver's open shipments whose reference is not among those scanned.
        /// </summary>
        public override Task<List<Missing>> NorletoFindMissingShipments(AuthToken authToken, List<string> references) => Task.Run(() =>
            (NewClient.norletoFindMissingShipments(new norletoFindMissingShipments { authToken = authToken?.Token, barcodesInReferenceField = references.ToArray() }) ?? new remoteTrip[0])
                .Select(t => new Missing { Reference = t.clientReference, CompanyName = t.deliveryCompany, TripId = t.tripId, MercuryTripId = t.internalId })
                .ToList());

        public override Task NorletoUpdateReturnsWithBin(AuthToken authToken, List<string> references, string bin) => Task.Run(() =>
            NewClient.norletoUpdateReturnsWithBin(new norletoUpdateReturnsWithBin { authToken = authToken?.Token, barcodesInReferenceField = references.ToArray(), bin = bin }));

        public override Task NorletoUpdateEditCreateWithBin(AuthToken authToken, List<string> references, string bin) => Task.Run(() =>
            NewClient.norletoEditingExistingBinsCreateIfNecessary(new norletoEditingExistingBinsCreateIfNecessary { authToken = authToken?.Token, barcodesInReferenceField = references.ToArray(), bin = bin }));

        /// <summary>
        /// True when the call was answered, false when the server could not be reached or refused it.
        /// </summary>
        private Task<bool> Succeeds(Action call) => Task.Run(() => {
            try {
                call();
                return true;
            } catch (Exception e) when (CallFailed(e)) {
                return false;
            }
        });

        private T ToClaim<T>(T claim, IClaims claims) where T : updateClaim {
            claim.authToken = AuthToken?.Token;
            claim.tripIds = claims.TripIds.ToArray();
            claim.POD = claims.Pod;
            claim.signature = claims.Signature;
            claim.signatureHeight = claims.SignatureHeight;
            claim.signatureWidth = claims.SignatureWidth;
            claim.pickupTime = claims.PickupTime;
            return claim;
        }

        /// <summary>
        /// An undeliverable trip's count is the pieces it lost since it came from the server.
        /// </summary>
        private remoteTrip[] UpdateTrips(AuthToken authToken, IList<ITrip> trips) =>
            NewClient.updateMultipleTripsWithUndeliverables(new updateMultipleTripsWithUndeliverables {
                authToken = authToken?.Token,
                trips = trips.Select(ToRemoteTrip).ToArray(),
                undeliverablePieceCounts = trips.Select(t => t.UndeliverableMode == UNDELIVERABLE_MODE.NONE ? 0 : (int)Math.Max(t.OriginalPieceCount - t.Pieces, 0)).ToArray(),
                reasons = trips.Select(t => t.UndeliverableMode == UNDELIVERABLE_MODE.NONE ? "" : t.UndeliverableReason ?? "").ToArray()
            });

        private static List<ITrip> ToTrips(remoteTrip[] trips, bool ignoreAddress) => (trips ?? new remoteTrip[0]).Select(t => ToTrip(t, ignoreAddress)).ToList();

        private static DateTimeOffset ToTime(DateTime time, bool specified) => specified && time != default ? new DateTimeOffset(time) : default;

        /// <summary>
        /// The server's trip as an ITrip, keeping the whole server trip in OriginalDataAsJSON.
        /// With ignoreAddress the street addresses are left out.
        /// </summary>
        private static ITrip ToTrip(remoteTrip r, bool ignoreAddress = false) {
            var t = new Trip {
                OriginalDataAsJSON = JsonConvert.SerializeObject(r),
                Status = (STATUS)r.status,
                TripId = r.tripId,
                Driver = r.driver,
                AccountId = r.accountId,
                CallerEmailAddress = r.callerEmail,
                CurrentZone = r.currentZone,
                BillingNote = r.billingNotes,
                ServiceLevel = r.serviceLevel,
                PackageType = r.packageType,
                Reference = r.clientReference,
                PodName = r.podName,
                Signature = r.signature,
                Pallets = r.pallets,
                Pieces = r.pieces,
                OriginalPieceCount = r.pieces,
                Weight = (decimal)r.weight,
                ChargeAmount = (decimal)r.totalAmount,
                ReadyTime = ToTime(r.readyTime, r.readyTimeSpecified),
                DueTime = ToTime(r.deadlineTime, r.deadlineTimeSpecified),
                PickupTime = ToTime(r.pickupTime, r.pickupTimeSpecified),
                PickupArrivalTime = ToTime(r.pickupArriveTime, r.pickupArriveTimeSpecified),
                DeliveryArrivalTime = ToTime(r.deliveryArriveTime, r.deliveryArriveTimeSpecified),
                DeliveryTime = ToTime(r.deliveredTime, r.deliveredTimeSpecified),
                UpdatedTime = r.lastUpdated > 0 ? DateTimeOffset.FromUnixTimeMilliseconds(r.lastUpdated) : default,

                PickupAddressId = r.pickupAddressId,
                OriginalPickupAddressId = r.pickupAddressId,
                PickupAccountId = r.pickupAccountId,
                PickupResellerId = r.pickupResellerId,
                PickupCompanyName = r.pickupCompany,
                PickupContact = r.pickupContact,
                PickupPhone = r.pickupPhone,
                PickupEmailAddress = r.pickupEmail,
                PickupNote = r.pickupNotes,
                PickupZone = r.pickupZone,

                DeliveryAddressId = r.deliveryAddressId,
                OriginalDeliveryAddressId = r.deliveryAddressId,
                DeliveryAccountId = r.deliveryAccountId,
                DeliveryResellerId = r.deliveryResellerId,
                DeliveryCompanyName = r.deliveryCompany,
                DeliveryContact = r.deliveryContact,
                DeliveryPhone = r.deliveryPhone,
                DeliveryEmailAddress = r.deliveryEmail,
                DeliveryNote = r.deliveryNotes,
                DeliveryZone = r.deliveryZone
            };
            if (!ignoreAddress) {
                t.PickupSuite = r.pickupSuite;
                t.PickupAddressLine1 = r.pickupStreet;
                t.PickupCity = r.pickupCity;
                t.PickupRegion = r.pickupProvince;
                t.PickupPostalCode = r.pickupPc;
                t.PickupCountry = r.pickupCountry;
                t.DeliverySuite = r.deliverySuite;
                t.DeliveryAddressLine1 = r.deliveryStreet;
                t.DeliveryCity = r.deliveryCity;
                t.DeliveryRegion = r.deliveryProvince;
                t.DeliveryPostalCode = r.deliveryPc;
                t.DeliveryCountry = r.deliveryCountry;
            }
            return t;
        }

        /// <summary>
        /// The trip as the server's trip: the server trip it came from (OriginalDataAsJSON), with
        /// the trip's fields written over it. Empty address fields leave the server's address as
        /// it was.
        /// </summary>
        private static remoteTrip ToRemoteTrip(ITrip t) {
            var r = string.IsNullOrEmpty(t.OriginalDataAsJSON) ? new remoteTrip() : JsonConvert.DeserializeObject<remoteTrip>(t.OriginalDataAsJSON);

            string Or(string value, string original) => string.IsNullOrEmpty(value) ? original : value;

            r.status = (int)t.Status;
            r.tripId = t.TripId;
            r.driver = t.Driver;
            r.accountId = t.AccountId;
            r.callerEmail = t.CallerEmailAddress;
            r.currentZone = t.CurrentZone;
            r.billingNotes = t.BillingNote;
            r.serviceLevel = t.ServiceLevel;
            r.packageType = t.PackageType;
            r.clientReference = t.Reference;
            r.podName = t.PodName;
            r.signature = t.Signature;
            r.pallets = t.Pallets;
            r.pieces = (int)t.Pieces;
            r.weight = (float)t.Weight;
            r.totalAmount = (float)t.ChargeAmount;
            r.readyTime = t.ReadyTime.UtcDateTime;
            r.readyTimeSpecified = t.ReadyTime != default;
            r.deadlineTime = t.DueTime.UtcDateTime;
            r.deadlineTimeSpecified = t.DueTime != default;
            r.pickupTime = t.PickupTime.UtcDateTime;
            r.pickupTimeSpecified = t.PickupTime != default;
            r.pickupArriveTime = t.PickupArrivalTime.UtcDateTime;
            r.pickupArriveTimeSpecified = t.PickupArrivalTime != default;
            r.deliveryArriveTime = t.DeliveryArrivalTime.UtcDateTime;
            r.deliveryArriveTimeSpecified = t.DeliveryArrivalTime != default;
            r.deliveredTime = t.DeliveryTime.UtcDateTime;
            r.deliveredTimeSpecified = t.DeliveryTime != default;
            r.lastUpdated = t.UpdatedTime != default ? t.UpdatedTime.ToUnixTimeMilliseconds() : 0;

            r.pickupAddressId = Or(t.PickupAddressId, t.OriginalPickupAddressId);
            r.pickupAccountId = t.PickupAccountId;
            r.pickupResellerId = t.PickupResellerId;
            r.pickupCompany = t.PickupCompanyName;
            r.pickupContact = t.PickupContact;
            r.pickupPhone = t.PickupPhone;
            r.pickupEmail = t.PickupEmailAddress;
            r.pickupNotes = t.PickupNote;
            r.pickupZone = t.PickupZone;
            r.pickupSuite = Or(t.PickupSuite, r.pickupSuite);
            r.pickupStreet = Or(t.PickupAddressLine1, r.pickupStreet);
            r.pickupCity = Or(t.PickupCity, r.pickupCity);
            r.pickupProvince = Or(t.PickupRegion, r.pickupProvince);
            r.pickupPc = Or(t.PickupPostalCode, r.pickupPc);
            r.pickupCountry = Or(t.PickupCountry, r.pickupCountry);

            r.deliveryAddressId = Or(t.DeliveryAddressId, t.OriginalDeliveryAddressId);
            r.deliveryAccountId = t.DeliveryAccountId;
            r.deliveryResellerId = t.DeliveryResellerId;
            r.deliveryCompany = t.DeliveryCompanyName;
            r.deliveryContact = t.DeliveryContact;
            r.deliveryPhone = t.DeliveryPhone;
            r.deliveryEmail = t.DeliveryEmailAddress;
            r.deliveryNotes = t.DeliveryNote;
            r.deliveryZone = t.DeliveryZone;
            r.deliverySuite = Or(t.DeliverySuite, r.deliverySuite);
            r.deliveryStreet = Or(t.DeliveryAddressLine1, r.deliveryStreet);
            r.deliveryCity = Or(t.DeliveryCity, r.deliveryCity);
            r.deliveryProvince = Or(t.DeliveryRegion, r.deliveryProvince);
            r.deliveryPc = Or(t.DeliveryPostalCode, r.deliveryPc);
            r.deliveryCountry = Or(t.DeliveryCountry, r.deliveryCountry);
            return r;
        }

        private class Zone : AIZone {
        }
    }
}
