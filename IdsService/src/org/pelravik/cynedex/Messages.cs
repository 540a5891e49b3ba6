/*
 * XML-serialisable request and response types for the IDS operations. Each request object is
 * passed whole to its service method and becomes the SOAP body element, and each response object
 * is read back from the reply. Scalar properties map to unqualified child elements of the same
 * name. Array properties marked with XmlElement become repeated sibling elements with no wrapper.
 * Classes with no members are written as empty elements, which still matter because the element
 * name alone selects the operation; norletoUpdateRcClaim reuses updateClaim's fields through
 * inheritance.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace IdsService.org.pelravik.cynedex
{
    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findRoutesForUser
    {
    }

    /// <summary>
    /// The trip with this id.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findTrip
    {
        /// <summary>
        /// The unqualified form writes authToken with no namespace even though its parent is in the
        /// service namespace. A null token is omitted from the XML rather than sent as an empty
        /// element.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string authToken { get; set; }

        /// <summary>
        /// tripId is a string, so the identifier is sent exactly as given, with no numeric
        /// formatting.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string tripId { get; set; }
    }

    /// <summary>
    /// The trip found, or no return element when there is none.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findTripResponse
    {
        /// <summary>
        /// The @ escapes the C# keyword so that the element is read as return. When the reply has
        /// no return element the property stays null, which is how a missing trip shows.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public remoteTrip @return { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findTripByClientReferenceId
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findTripByClientReferenceIdResponse
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findTripByClientReferenceIdExact
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findTripByClientReferenceIdExactResponse
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findTripDetailed
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findTripDetailedResponse
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findTripDetailedForAccountWithTripId
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findTripDetailedForAccountWithTripIdResponse
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findTripQuick
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findTripQuickResponse
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findTripSchedules
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findTrips
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findTripsByClientReferenceIdExact
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findTripsByDate
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findTripsByDeliveredDate
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findTripsByDriverDeliveredDateServiceLevel
    {
    }

    /// <summary>
    /// The open trips at a location (its address id).
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findTripsByLocationBarcode
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string authToken { get; set; }

        /// <summary>
        /// An empty string still writes a locationBarcode element, while null leaves the element
        /// out altogether.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string locationBarcode { get; set; }
    }

    /// <summary>
    /// The trips sharing a pallets value, given that value or the reference of a trip holding it.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findTripsByPalletsField
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string authToken { get; set; }

        /// <summary>
        /// A single field takes either form of the value, so the caller sends whichever it has
        /// without marking which it is.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string pallets { get; set; }
    }

    /// <summary>
    /// Sign-in of a user of an account (carrier).
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class login
    {
        /// <summary>
        /// Among the requests with fields, login is the only one without authToken, because it is
        /// the call that obtains the token.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string accountId { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string userId { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string password { get; set; }
    }

    /// <summary>
    /// The token for later calls; empty when the sign-in is refused.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class loginResponse
    {
        /// <summary>
        /// This is null when the reply lacks the element and empty when sign-in is refused. Both
        /// cases must count as failure before the value is used as authToken.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string @return { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class ping
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class pingResponse
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findUserPrefs
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string authToken { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class findZones
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string authToken { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class updateMultipleTripsWithUndeliverablesResponse
    {
    }

    /// <summary>
    /// Parallel lists: the n-th status and time belong to the n-th trip.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class updateTripStatuses
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string authToken { get; set; }

        /// <summary>
        /// Each string becomes its own tripIds element, and a null or empty array writes none.
        /// </summary>
        [XmlElement("tripIds", Form = XmlSchemaForm.Unqualified)]
        public string[] tripIds { get; set; }

        /// <summary>
        /// Statuses are plain ints written in invariant decimal form, with no enum mapping.
        /// </summary>
        [XmlElement("statuses", Form = XmlSchemaForm.Unqualified)]
        public int[] statuses { get; set; }

        /// <summary>
        /// For example, tripIds {A, B}, statuses {3, 5} and updateTimes {t1, t2} set A to 3 at t1
        /// and B to 5 at t2. Each time's DateTimeKind decides whether it is written with Z, a local
        /// offset or no offset.
        /// </summary>
        [XmlElement("updateTimes", Form = XmlSchemaForm.Unqualified)]
        public System.DateTime[] updateTimes { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class updateTripStatusesResponse
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class remoteGpsPoint
    {
        /// <summary>
        /// As a value type with no Specified flag, time is always written; an unset time goes out
        /// as 0001-01-01T00:00:00.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public System.DateTime time { get; set; }

        /// <summary>
        /// Coordinates are doubles written in invariant round-trip form, and an unset one is sent
        /// as 0 rather than left out.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public double latitude { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public double longitude { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class updateGps
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string authToken { get; set; }

        /// <summary>
        /// Each point becomes a points element holding time, latitude and longitude, in array
        /// order.
        /// </summary>
        [XmlElement("points", Form = XmlSchemaForm.Unqualified)]
        public remoteGpsPoint[] points { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class updateGpsResponse
    {
    }

    /// <summary>
    /// Trips claimed together, with the POD name and signature taken at pickup.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class updateClaim
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string authToken { get; set; }

        /// <summary>
        /// Each id becomes a repeated tripIds element, and all the listed trips share the POD,
        /// signature and pickupTime below.
        /// </summary>
        [XmlElement("tripIds", Form = XmlSchemaForm.Unqualified)]
        public string[] tripIds { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string POD { get; set; }

        /// <summary>
        /// The signature travels as text, with its size in the separate width and height fields.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string signature { get; set; }

        /// <summary>
        /// Width and height are ints with no Specified flag, so both are always sent, and an unset
        /// pair reads as 0 by 0.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public int signatureWidth { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public int signatureHeight { get; set; }

        /// <summary>
        /// One timestamp covers the whole claim, and its DateTimeKind sets the offset that is
        /// written.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public System.DateTime pickupTime { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class updateClaimResponse
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class norletoUpdateRcClaimResponse
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class norletoScanningOntoDestructionTrailerResponse
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class norletoLoadingTrailer
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string authToken { get; set; }

        /// <summary>
        /// The proBill string selects the trailer; norletoUnloadTrailerFindBins later takes the
        /// same string to list the bins on it.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string proBill { get; set; }

        /// <summary>
        /// These barcodes are matched against the trips' reference field, whereas updateClaim
        /// identifies trips by tripIds.
        /// </summary>
        [XmlElement("barcodesInReferenceField", Form = XmlSchemaForm.Unqualified)]
        public string[] barcodesInReferenceField { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string POD { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string signature { get; set; }

        /// <summary>
        /// The signature fields and always-sent int sizes match updateClaim, but there is no
        /// pickupTime element.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public int signatureWidth { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public int signatureHeight { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class norletoLoadingTrailerResponse
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class norletoUnloadTrailerFindBins
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string authToken { get; set; }

        /// <summary>
        /// The request holds only authToken and proBill, so the reply lists the bins on that
        /// trailer without changing them.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string proBill { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class norletoUnloadTrailer
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string authToken { get; set; }

        /// <summary>
        /// With no proBill here, the references alone decide which bins are unloaded.
        /// </summary>
        [XmlElement("barcodesInReferenceField", Form = XmlSchemaForm.Unqualified)]
        public string[] barcodesInReferenceField { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class norletoUnloadTrailerResponse
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class norletoReturnCageToDestructionTrailerResponse
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class norletoFindMissingShipments
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string authToken { get; set; }

        /// <summary>
        /// These are the references already scanned, each written as its own
        /// barcodesInReferenceField element.
        /// </summary>
        [XmlElement("barcodesInReferenceField", Form = XmlSchemaForm.Unqualified)]
        public string[] barcodesInReferenceField { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class norletoUpdateReturnsWithBin
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string authToken { get; set; }

        [XmlElement("barcodesInReferenceField", Form = XmlSchemaForm.Unqualified)]
        public string[] barcodesInReferenceField { get; set; }

        /// <summary>
        /// A single bin value serves every reference in the same request.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string bin { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class norletoUpdateReturnsWithBinResponse
    {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class norletoEditingExistingBinsCreateIfNecessaryResponse
    {
    }

    /// <summary>
    /// The same fields as updateClaim, for claims of returned cages.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://remote.server.id.com/")]
    public partial class norletoUpdateRcClaim : updateClaim
    {
    }
}
