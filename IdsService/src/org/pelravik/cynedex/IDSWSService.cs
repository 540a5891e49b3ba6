/*
 * Client calls for the IDS SOAP service, with one synchronous method per operation. Each method
 * wraps its single request object in a one-element array and passes it, with the operation name,
 * to Invoke. It then casts element 0 of the result to the declared response type, so a result of
 * the wrong type fails the cast and a null passes through as null. Under the document/literal bare
 * binding, the request object becomes the whole SOAP body, and the return attribute names the
 * response element or array wrapper. Callers sign in with login first, then put the returned token
 * into the authToken field of each later request.
 */
#pragma warning disable 1591

namespace IdsService.org.pelravik.cynedex {
    /// <summary>
    /// The IDS web service: document/literal, bare, in the namespace http://remote.server.id.com/,
    /// with an empty SOAPAction. Each request object is the whole body element, named after its
    /// operation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="IDSWSServiceSoapBinding", Namespace="http://remote.server.id.com/")]
    public partial class IDSWSService {
        
        /// <summary>
        /// One SendOrPostCallback per find operation. Each is paired by name with a completed event
        /// declared below, and each starts null because the constructor assigns nothing.
        /// </summary>
        private global::System.Threading.SendOrPostCallback findRoutesForUserOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback findTripOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback findTripByClientReferenceIdOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback findTripByClientReferenceIdExactOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback findTripDetailedOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback findTripDetailedForAccountWithTripIdOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback findTripQuickOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback findTripSchedulesOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback findTripsOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback findTripsByClientReferenceIdExactOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback findTripsByDateOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback findTripsByDeliveredDateOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback findTripsByDriverDeliveredDateServiceLevelOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback findTripsByLocationBarcodeOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback findTripsByPalletsFieldOperationCompleted;
        
        /// <summary>
        /// These completed events are field-like, in the same order as the callback fields. Each
        /// holds null until a handler is added with +=, and handlers added to one event are
        /// combined in subscription order.
        /// </summary>
        public event findRoutesForUserCompletedEventHandler findRoutesForUserCompleted;
        
        public event findTripCompletedEventHandler findTripCompleted;
        
        public event findTripByClientReferenceIdCompletedEventHandler findTripByClientReferenceIdCompleted;
        
        public event findTripByClientReferenceIdExactCompletedEventHandler findTripByClientReferenceIdExactCompleted;
        
        public event findTripDetailedCompletedEventHandler findTripDetailedCompleted;
        
        public event findTripDetailedForAccountWithTripIdCompletedEventHandler findTripDetailedForAccountWithTripIdCompleted;
        
        public event findTripQuickCompletedEventHandler findTripQuickCompleted;
        
        public event findTripSchedulesCompletedEventHandler findTripSchedulesCompleted;
        
        public event findTripsCompletedEventHandler findTripsCompleted;
        
        public event findTripsByClientReferenceIdExactCompletedEventHandler findTripsByClientReferenceIdExactCompleted;
        
        public event findTripsByDateCompletedEventHandler findTripsByDateCompleted;
        
        public event findTripsByDeliveredDateCompletedEventHandler findTripsByDeliveredDateCompleted;
        
        public event findTripsByDriverDeliveredDateServiceLevelCompletedEventHandler findTripsByDriverDeliveredDateServiceLevelCompleted;
        
        public event findTripsByLocationBarcodeCompletedEventHandler findTripsByLocationBarcodeCompleted;
        
        public event findTripsByPalletsFieldCompletedEventHandler findTripsByPalletsFieldCompleted;
        
        /// <summary>
        /// The constructor does no setup, so every callback field and event above starts null on a
        /// new instance.
        /// </summary>
        public IDSWSService() {
        }
        
        /// <summary>
        /// Signs in; an empty return means the sign-in was refused.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlElementAttribute("loginResponse", Namespace="http://remote.server.id.com/")]
        public loginResponse login([global::System.Xml.Serialization.XmlElementAttribute("login", Namespace="http://remote.server.id.com/")] login login1) {
            // The SOAPAction is empty for every operation, so the server tells calls apart only by
            // the body element name. Here that name is login, taken from the parameter's
            // XmlElement attribute, and the request's accountId, userId and password travel as its
            // children.
            object[] results = this.Invoke("login", new object[] {
                        login1});
            // Element 0 is the loginResponse read from the loginResponse body element. Its return
            // string is the value every later request must carry as authToken.
            return ((loginResponse)(results[0]));
        }
        
        /// <summary>
        /// Answers as soon as the server is reachable.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlElementAttribute("pingResponse", Namespace="http://remote.server.id.com/")]
        public pingResponse ping([global::System.Xml.Serialization.XmlElementAttribute("ping", Namespace="http://remote.server.id.com/")] ping ping1) {
            // The ping request has no fields, so a new empty ping instance is enough; it is
            // written as an empty ping element.
            object[] results = this.Invoke("ping", new object[] {
                        ping1});
            // pingResponse has no members, so the only signal is that the call came back instead
            // of failing.
            return ((pingResponse)(results[0]));
        }
        
        /// <summary>
        /// The preferences of the signed-in user and its account.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlArrayAttribute("findUserPrefsResponse", Namespace="http://remote.server.id.com/")]
        [return: global::System.Xml.Serialization.XmlArrayItemAttribute("return", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public remoteUserPref[] findUserPrefs([global::System.Xml.Serialization.XmlElementAttribute("findUserPrefs", Namespace="http://remote.server.id.com/")] findUserPrefs findUserPrefs1) {
            // The request carries nothing but authToken, so which user's preferences come back
            // depends solely on the token.
            object[] results = this.Invoke("findUserPrefs", new object[] {
                        findUserPrefs1});
            // Each unqualified return child of the findUserPrefsResponse wrapper becomes one
            // remoteUserPref, in document order. A wrapper with no children gives an empty array.
            return ((remoteUserPref[])(results[0]));
        }
        
        /// <summary>
        /// The zones of the signed-in user's reseller.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlArrayAttribute("findZonesResponse", Namespace="http://remote.server.id.com/")]
        [return: global::System.Xml.Serialization.XmlArrayItemAttribute("return", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public zoneValue[] findZones([global::System.Xml.Serialization.XmlElementAttribute("findZones", Namespace="http://remote.server.id.com/")] findZones findZones1) {
            // Like findUserPrefs, this request holds only authToken, so the same token always asks
            // for the same reseller's zones.
            object[] results = this.Invoke("findZones", new object[] {
                        findZones1});
            // The cast to zoneValue[] leaves a null results[0] as null, so callers should test for
            // null before iterating.
            return ((zoneValue[])(results[0]));
        }
        
        /// <summary>
        /// The signed-in driver's trips within a status range, updated since a time.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlArrayAttribute("lanvariaFindTripsDetailedUpdatedSinceResponse", Namespace="http://remote.server.id.com/")]
        [return: global::System.Xml.Serialization.XmlArrayItemAttribute("return", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public remoteTrip[] lanvariaFindTripsDetailedUpdatedSince([global::System.Xml.Serialization.XmlElementAttribute("lanvariaFindTripsDetailedUpdatedSince", Namespace="http://remote.server.id.com/")] lanvariaFindTripsDetailedUpdatedSince lanvariaFindTripsDetailedUpdatedSince1) {
            // The operation name passed to Invoke and the body element name on the parameter
            // attribute are the same string. A request is routed correctly only while the two stay
            // equal.
            object[] results = this.Invoke("lanvariaFindTripsDetailedUpdatedSince", new object[] {
                        lanvariaFindTripsDetailedUpdatedSince1});
            // The entries are remoteTrip, the same item type that
            // updateMultipleTripsWithUndeliverables and norletoFindMissingShipments return, so one
            // handler can process all three results.
            return ((remoteTrip[])(results[0]));
        }
        
        /// <summary>
        /// Updates the trips, creating those the server does not hold, and returns them as stored.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlArrayAttribute("updateMultipleTripsWithUndeliverablesResponse", Namespace="http://remote.server.id.com/")]
        [return: global::System.Xml.Serialization.XmlArrayItemAttribute("return", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public remoteTrip[] updateMultipleTripsWithUndeliverables([global::System.Xml.Serialization.XmlElementAttribute("updateMultipleTripsWithUndeliverables", Namespace="http://remote.server.id.com/")] updateMultipleTripsWithUndeliverables updateMultipleTripsWithUndeliverables1) {
            // All trips travel in one request body, so the server receives them as a single batch
            // rather than one call per trip.
            object[] results = this.Invoke("updateMultipleTripsWithUndeliverables", new object[] {
                        updateMultipleTripsWithUndeliverables1});
            // The returned array holds the server's copies, including any trips it created. Values
            // the server assigned appear only here, not on the objects that were sent.
            return ((remoteTrip[])(results[0]));
        }
        
        /// <summary>
        /// Sets the status of each trip at its update time.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlElementAttribute("updateTripStatusesResponse", Namespace="http://remote.server.id.com/")]
        public updateTripStatusesResponse updateTripStatuses([global::System.Xml.Serialization.XmlElementAttribute("updateTripStatuses", Namespace="http://remote.server.id.com/")] updateTripStatuses updateTripStatuses1) {
            // Nothing between the caller and Invoke checks that the tripIds, statuses and
            // updateTimes arrays in the request have equal length. Pairing is by position alone,
            // so the caller must keep the three aligned.
            object[] results = this.Invoke("updateTripStatuses", new object[] {
                        updateTripStatuses1});
            // updateTripStatusesResponse has no members, so success shows only as the call
            // returning normally.
            return ((updateTripStatusesResponse)(results[0]));
        }
        
        /// <summary>
        /// Records the signed-in driver's positions.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlElementAttribute("updateGpsResponse", Namespace="http://remote.server.id.com/")]
        public updateGpsResponse updateGps([global::System.Xml.Serialization.XmlElementAttribute("updateGps", Namespace="http://remote.server.id.com/")] updateGps updateGps1) {
            // Many GPS readings can go in one call, since every point in the request is written as
            // its own points element.
            object[] results = this.Invoke("updateGps", new object[] {
                        updateGps1});
            // The response is empty, so the server sends back no count of stored points.
            return ((updateGpsResponse)(results[0]));
        }
        
        /// <summary>
        /// Claims the trips for the signed-in driver with the recipient's POD and signature.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlElementAttribute("updateClaimResponse", Namespace="http://remote.server.id.com/")]
        public updateClaimResponse updateClaim([global::System.Xml.Serialization.XmlElementAttribute("updateClaim", Namespace="http://remote.server.id.com/")] updateClaim updateClaim1) {
            // Every trip id in one updateClaim shares one POD, one signature and one pickupTime.
            // Trips picked up at different times or by different recipients therefore need
            // separate calls.
            object[] results = this.Invoke("updateClaim", new object[] {
                        updateClaim1});
            // updateClaimResponse is empty, so claimed trips are not echoed back.
            return ((updateClaimResponse)(results[0]));
        }
        
        /// <summary>
        /// Claims the returned-cage trips for the signed-in driver with the POD and signature.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlElementAttribute("norletoUpdateRcClaimResponse", Namespace="http://remote.server.id.com/")]
        public norletoUpdateRcClaimResponse norletoUpdateRcClaim([global::System.Xml.Serialization.XmlElementAttribute("norletoUpdateRcClaim", Namespace="http://remote.server.id.com/")] norletoUpdateRcClaim norletoUpdateRcClaim1) {
            // norletoUpdateRcClaim inherits updateClaim, so its body carries exactly the
            // updateClaim children. It is sent under the norletoUpdateRcClaim element name, and
            // that name alone separates it from updateClaim.
            object[] results = this.Invoke("norletoUpdateRcClaim", new object[] {
                        norletoUpdateRcClaim1});
            // The answer, like that of updateClaim, is an empty response object.
            return ((norletoUpdateRcClaimResponse)(results[0]));
        }
        
        /// <summary>
        /// Loads the trips with these references onto a destruction trailer.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlElementAttribute("norletoScanningOntoDestructionTrailerResponse", Namespace="http://remote.server.id.com/")]
        public norletoScanningOntoDestructionTrailerResponse norletoScanningOntoDestructionTrailer([global::System.Xml.Serialization.XmlElementAttribute("norletoScanningOntoDestructionTrailer", Namespace="http://remote.server.id.com/")] norletoScanningOntoDestructionTrailer norletoScanningOntoDestructionTrailer1) {
            // The response type has no members, so a caller that needs the loaded trips' new state
            // must fetch them again with a query operation.
            object[] results = this.Invoke("norletoScanningOntoDestructionTrailer", new object[] {
                        norletoScanningOntoDestructionTrailer1});
            return ((norletoScanningOntoDestructionTrailerResponse)(results[0]));
        }
        
        /// <summary>
        /// Loads the trips with these references onto the trailer of a pro bill.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlElementAttribute("norletoLoadingTrailerResponse", Namespace="http://remote.server.id.com/")]
        public norletoLoadingTrailerResponse norletoLoadingTrailer([global::System.Xml.Serialization.XmlElementAttribute("norletoLoadingTrailer", Namespace="http://remote.server.id.com/")] norletoLoadingTrailer norletoLoadingTrailer1) {
            // The request names the trailer by proBill and the trips by their reference barcodes.
            // A single POD and signature covers the whole load.
            object[] results = this.Invoke("norletoLoadingTrailer", new object[] {
                        norletoLoadingTrailer1});
            // An empty response object comes back; nothing here reports which barcodes matched a
            // trip.
            return ((norletoLoadingTrailerResponse)(results[0]));
        }
        
        /// <summary>
        /// The bins (references) loaded on the trailer of a pro bill.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlArrayAttribute("norletoUnloadTrailerFindBinsResponse", Namespace="http://remote.server.id.com/")]
        [return: global::System.Xml.Serialization.XmlArrayItemAttribute("return", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] norletoUnloadTrailerFindBins([global::System.Xml.Serialization.XmlElementAttribute("norletoUnloadTrailerFindBins", Namespace="http://remote.server.id.com/")] norletoUnloadTrailerFindBins norletoUnloadTrailerFindBins1) {
            // This call pairs with norletoUnloadTrailer: first fetch the bin references for a
            // proBill here, then pass the ones being unloaded as barcodesInReferenceField there.
            object[] results = this.Invoke("norletoUnloadTrailerFindBins", new object[] {
                        norletoUnloadTrailerFindBins1});
            // Unlike the trip queries, the items are plain strings: the text of each unqualified
            // return child becomes one entry.
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// Unloads the bins with these references.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlElementAttribute("norletoUnloadTrailerResponse", Namespace="http://remote.server.id.com/")]
        public norletoUnloadTrailerResponse norletoUnloadTrailer([global::System.Xml.Serialization.XmlElementAttribute("norletoUnloadTrailer", Namespace="http://remote.server.id.com/")] norletoUnloadTrailer norletoUnloadTrailer1) {
            // The request has only authToken and barcodes, with no proBill, so the bins to unload
            // are chosen by their references alone.
            object[] results = this.Invoke("norletoUnloadTrailer", new object[] {
                        norletoUnloadTrailer1});
            // An empty response object comes back, so the unloaded bins are not listed.
            return ((norletoUnloadTrailerResponse)(results[0]));
        }
        
        /// <summary>
        /// Records asset barcodes against a trip.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlElementAttribute("updateAssetTripsResponse", Namespace="http://remote.server.id.com/")]
        public updateAssetTripsResponse updateAssetTrips([global::System.Xml.Serialization.XmlElementAttribute("updateAssetTrips", Namespace="http://remote.server.id.com/")] updateAssetTrips updateAssetTrips1) {
            // The response type has no members, so the recorded barcodes are not echoed back to
            // the caller.
            object[] results = this.Invoke("updateAssetTrips", new object[] {
                        updateAssetTrips1});
            return ((updateAssetTripsResponse)(results[0]));
        }
        
        /// <summary>
        /// Returns foreign waybills in cages (bins) to the destruction trailer.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlElementAttribute("norletoReturnCageToDestructionTrailerResponse", Namespace="http://remote.server.id.com/")]
        public norletoReturnCageToDestructionTrailerResponse norletoReturnCageToDestructionTrailer([global::System.Xml.Serialization.XmlElementAttribute("norletoReturnCageToDestructionTrailer", Namespace="http://remote.server.id.com/")] norletoReturnCageToDestructionTrailer norletoReturnCageToDestructionTrailer1) {
            // This trailer move, like the others, answers with an empty response object.
            object[] results = this.Invoke("norletoReturnCageToDestructionTrailer", new object[] {
                        norletoReturnCageToDestructionTrailer1});
            return ((norletoReturnCageToDestructionTrailerResponse)(results[0]));
        }
        
        /// <summary>
        /// The signed-in driver's open trips whose reference is not among those given.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlArrayAttribute("norletoFindMissingShipmentsResponse", Namespace="http://remote.server.id.com/")]
        [return: global::System.Xml.Serialization.XmlArrayItemAttribute("return", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public remoteTrip[] norletoFindMissingShipments([global::System.Xml.Serialization.XmlElementAttribute("norletoFindMissingShipments", Namespace="http://remote.server.id.com/")] norletoFindMissingShipments norletoFindMissingShipments1) {
            // The request carries the references the driver holds as barcodesInReferenceField, and
            // the answer is the remainder. For example, with open trips A, B and C and barcodes
            // {A, C}, only trip B comes back.
            object[] results = this.Invoke("norletoFindMissingShipments", new object[] {
                        norletoFindMissingShipments1});
            // The remoteTrip entries are read from repeated return children, exactly as for
            // lanvariaFindTripsDetailedUpdatedSince.
            return ((remoteTrip[])(results[0]));
        }
        
        /// <summary>
        /// Marks the trips with these references as returns held in a bin.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlElementAttribute("norletoUpdateReturnsWithBinResponse", Namespace="http://remote.server.id.com/")]
        public norletoUpdateReturnsWithBinResponse norletoUpdateReturnsWithBin([global::System.Xml.Serialization.XmlElementAttribute("norletoUpdateReturnsWithBin", Namespace="http://remote.server.id.com/")] norletoUpdateReturnsWithBin norletoUpdateReturnsWithBin1) {
            // One bin value applies to every reference in the request, so returns bound for
            // different bins need one call per bin.
            object[] results = this.Invoke("norletoUpdateReturnsWithBin", new object[] {
                        norletoUpdateReturnsWithBin1});
            // The reply is empty and does not confirm which references were found.
            return ((norletoUpdateReturnsWithBinResponse)(results[0]));
        }
        
        /// <summary>
        /// Puts the trips with these references into a bin, creating the bin if necessary.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlElementAttribute("norletoEditingExistingBinsCreateIfNecessaryResponse", Namespace="http://remote.server.id.com/")]
        public norletoEditingExistingBinsCreateIfNecessaryResponse norletoEditingExistingBinsCreateIfNecessary([global::System.Xml.Serialization.XmlElementAttribute("norletoEditingExistingBinsCreateIfNecessary", Namespace="http://remote.server.id.com/")] norletoEditingExistingBinsCreateIfNecessary norletoEditingExistingBinsCreateIfNecessary1) {
            // The reply does not say whether the bin already existed or was created.
            object[] results = this.Invoke("norletoEditingExistingBinsCreateIfNecessary", new object[] {
                        norletoEditingExistingBinsCreateIfNecessary1});
            // The empty response object is returned after the cast, and the caller reads nothing
            // from it.
            return ((norletoEditingExistingBinsCreateIfNecessaryResponse)(results[0]));
        }

    }
}

#pragma warning restore 1591
