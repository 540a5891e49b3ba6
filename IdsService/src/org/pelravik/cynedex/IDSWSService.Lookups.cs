/*
 * Adds the trip and route lookups to the IDSWSService SOAP client, and offers each operation in
 * three forms: a blocking call, an event-based asynchronous call, and a private completion
 * handler. The blocking method passes its one request object to the base class's Invoke. Because
 * the parameter style is bare, that object becomes the whole message body, and the reply comes
 * back in an object array whose first slot is cast to the declared return type. The asynchronous
 * pair passes the same request to InvokeAsync together with a callback held in a field that is
 * created on first use. When the reply arrives, the handler wraps the outcome in a typed event
 * argument and raises the matching Completed event. Disabling warning 1591 here and restoring it
 * at the end stops the compiler from asking for XML comments on every public member in this part
 * of the class.
 */
#pragma warning disable 1591

namespace IdsService.org.pelravik.cynedex {
    public partial class IDSWSService : global::System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The routes are returned as unqualified "return" items under the wrapper
        /// findRoutesForUserResponse.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlArrayAttribute("findRoutesForUserResponse", Namespace="http://remote.server.id.com/")]
        [return: global::System.Xml.Serialization.XmlArrayItemAttribute("return", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] findRoutesForUser([global::System.Xml.Serialization.XmlElementAttribute("findRoutesForUser", Namespace="http://remote.server.id.com/")] findRoutesForUser findRoutesForUser1) {
            // Invoke finds this operation's SOAP mapping by the method name given here and writes
            // findRoutesForUser1 as the message body. It then blocks until the reply arrives. A
            // SOAP fault comes back as a thrown SoapException, not as a null or empty result.
            object[] results = this.Invoke("findRoutesForUser", new object[] {
                        findRoutesForUser1});
            // The operation has one return value and no out or ref parameters, so results holds
            // exactly one slot. A response wrapper that contains no return items deserializes to
            // an array with no elements.
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// Starts the same request with null user state, so overlapping calls started this way
        /// cannot be told apart by UserState when they complete.
        /// </summary>
        public void findRoutesForUserAsync(findRoutesForUser findRoutesForUser1) {
            this.findRoutesForUserAsync(findRoutesForUser1, null);
        }
        
        /// <summary>
        /// Returns once the request has been started. The reply, and any transport or SOAP error,
        /// reach the caller only through the findRoutesForUserCompleted event, never as a return
        /// value here.
        /// </summary>
        public void findRoutesForUserAsync(findRoutesForUser findRoutesForUser1, object userState) {
            // The callback delegate is built on the first call and kept in the field, so later
            // calls reuse the same instance instead of allocating a new one.
            if ((this.findRoutesForUserOperationCompleted == null)) {
                this.findRoutesForUserOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OnfindRoutesForUserOperationCompleted);
            }
            // InvokeAsync captures the synchronization context current at this call and posts the
            // completion to it. A call started on a UI thread therefore has its Completed event
            // raised back on that thread.
            this.InvokeAsync("findRoutesForUser", new object[] {
                        findRoutesForUser1}, this.findRoutesForUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// The base class calls this once for each finished asynchronous findRoutesForUser call,
        /// whether the call succeeded, failed, or was cancelled through CancelAsync with the same
        /// user state.
        /// </summary>
        private void OnfindRoutesForUserOperationCompleted(object arg) {
            // If no handler is attached, the outcome is dropped without notice, errors included,
            // so subscribe before starting the call.
            if ((this.findRoutesForUserCompleted != null)) {
                // The base class supplies its completion data as InvokeCompletedEventArgs, which
                // is why arg can be cast directly.
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is still the raw object array from the exchange. It is passed on with
                // Error, Cancelled and UserState so the subscriber can tell which call ended and
                // how.
                this.findRoutesForUserCompleted(this, new findRoutesForUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The reply maps to a single findTripResponse element rather than a list of return items,
        /// so the caller gets one response object. With bare style, findTrip1 itself becomes the
        /// findTrip body element.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlElementAttribute("findTripResponse", Namespace="http://remote.server.id.com/")]
        public findTripResponse findTrip([global::System.Xml.Serialization.XmlElementAttribute("findTrip", Namespace="http://remote.server.id.com/")] findTrip findTrip1) {
            // This string must match the method name, because Invoke uses it to find the mapping
            // built from the attributes above. Renaming the method without changing the string
            // makes the call fail at run time.
            object[] results = this.Invoke("findTrip", new object[] {
                        findTrip1});
            // Slot 0 holds the deserialized findTripResponse, and anything the caller needs is
            // read from its members.
            return ((findTripResponse)(results[0]));
        }
        
        /// <summary>
        /// Same request without user state; the two-argument overload below describes how
        /// completion is reported.
        /// </summary>
        public void findTripAsync(findTrip findTrip1) {
            this.findTripAsync(findTrip1, null);
        }
        
        /// <summary>
        /// Does not wait for the reply; findTripCompleted delivers the outcome.
        /// </summary>
        public void findTripAsync(findTrip findTrip1, object userState) {
            // Created once, then shared by every asynchronous findTrip call on this client
            // instance.
            if ((this.findTripOperationCompleted == null)) {
                this.findTripOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OnfindTripOperationCompleted);
            }
            // The operation name, request, shared callback and caller's userState all go to the
            // base class, which keeps the pending call under that userState until it completes.
            this.InvokeAsync("findTrip", new object[] {
                        findTrip1}, this.findTripOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the untyped completion from the base class into the findTripCompleted event with
        /// its own argument type.
        /// </summary>
        private void OnfindTripOperationCompleted(object arg) {
            if ((this.findTripCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error is set when the call failed and Cancelled when it was stopped, so handlers
                // should check both before using the results.
                this.findTripCompleted(this, new findTripCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// A separate SOAP operation with its own request and response types. As with findTrip, the
        /// reply is one wrapped object, not a list.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlElementAttribute("findTripByClientReferenceIdResponse", Namespace="http://remote.server.id.com/")]
        public findTripByClientReferenceIdResponse findTripByClientReferenceId([global::System.Xml.Serialization.XmlElementAttribute("findTripByClientReferenceId", Namespace="http://remote.server.id.com/")] findTripByClientReferenceId findTripByClientReferenceId1) {
            // The parameter array must match the method signature: exactly one request object, in
            // the position the mapping expects.
            object[] results = this.Invoke("findTripByClientReferenceId", new object[] {
                        findTripByClientReferenceId1});
            // If the reply element cannot be read as findTripByClientReferenceIdResponse, Invoke
            // throws before this cast runs.
            return ((findTripByClientReferenceIdResponse)(results[0]));
        }
        
        public void findTripByClientReferenceIdAsync(findTripByClientReferenceId findTripByClientReferenceId1) {
            this.findTripByClientReferenceIdAsync(findTripByClientReferenceId1, null);
        }
        
        /// <summary>
        /// Starting this lookup returns at once; findTripByClientReferenceIdCompleted reports the
        /// result later on the captured context.
        /// </summary>
        public void findTripByClientReferenceIdAsync(findTripByClientReferenceId findTripByClientReferenceId1, object userState) {
            // Each operation keeps its own callback field, so the first call to this lookup
            // creates this delegate no matter which other operations have already run.
            if ((this.findTripByClientReferenceIdOperationCompleted == null)) {
                this.findTripByClientReferenceIdOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OnfindTripByClientReferenceIdOperationCompleted);
            }
            this.InvokeAsync("findTripByClientReferenceId", new object[] {
                        findTripByClientReferenceId1}, this.findTripByClientReferenceIdOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reached only through the callback passed to InvokeAsync above, never called directly.
        /// </summary>
        private void OnfindTripByClientReferenceIdOperationCompleted(object arg) {
            if ((this.findTripByClientReferenceIdCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // UserState here is the value the caller passed when starting the call, or null if
                // the one-argument overload was used.
                this.findTripByClientReferenceIdCompleted(this, new findTripByClientReferenceIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// A distinct operation with its own findTripByClientReferenceIdExact request and response
        /// elements; the client sends it independently of the non-Exact lookup.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlElementAttribute("findTripByClientReferenceIdExactResponse", Namespace="http://remote.server.id.com/")]
        public findTripByClientReferenceIdExactResponse findTripByClientReferenceIdExact([global::System.Xml.Serialization.XmlElementAttribute("findTripByClientReferenceIdExact", Namespace="http://remote.server.id.com/")] findTripByClientReferenceIdExact findTripByClientReferenceIdExact1) {
            // Blocking call: the calling thread waits for the whole request and reply, so on a UI
            // thread the async overloads below keep the interface responsive.
            object[] results = this.Invoke("findTripByClientReferenceIdExact", new object[] {
                        findTripByClientReferenceIdExact1});
            // The cast mirrors the return type declared by the attributes above, so changing one
            // means changing the other.
            return ((findTripByClientReferenceIdExactResponse)(results[0]));
        }
        
        public void findTripByClientReferenceIdExactAsync(findTripByClientReferenceIdExact findTripByClientReferenceIdExact1) {
            this.findTripByClientReferenceIdExactAsync(findTripByClientReferenceIdExact1, null);
        }
        
        /// <summary>
        /// Completion of this call is reported through findTripByClientReferenceIdExactCompleted.
        /// </summary>
        public void findTripByClientReferenceIdExactAsync(findTripByClientReferenceIdExact findTripByClientReferenceIdExact1, object userState) {
            if ((this.findTripByClientReferenceIdExactOperationCompleted == null)) {
                this.findTripByClientReferenceIdExactOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OnfindTripByClientReferenceIdExactOperationCompleted);
            }
            // The string must match the method name here too, because InvokeAsync looks up the
            // same mapping as Invoke.
            this.InvokeAsync("findTripByClientReferenceIdExact", new object[] {
                        findTripByClientReferenceIdExact1}, this.findTripByClientReferenceIdExactOperationCompleted, userState);
        }
        
        private void OnfindTripByClientReferenceIdExactOperationCompleted(object arg) {
            // When there is no subscriber, nothing further happens and the reply is lost.
            if ((this.findTripByClientReferenceIdExactCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.findTripByClientReferenceIdExactCompleted(this, new findTripByClientReferenceIdExactCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns one findTripDetailedResponse element deserialized into an object, not an array.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlElementAttribute("findTripDetailedResponse", Namespace="http://remote.server.id.com/")]
        public findTripDetailedResponse findTripDetailed([global::System.Xml.Serialization.XmlElementAttribute("findTripDetailed", Namespace="http://remote.server.id.com/")] findTripDetailed findTripDetailed1) {
            // The request object is serialized by the XML serializer, so what goes on the wire is
            // whatever members its type exposes to that serializer.
            object[] results = this.Invoke("findTripDetailed", new object[] {
                        findTripDetailed1});
            // Slot 0 is the only result, and the cast cannot meet a different type because the
            // serializer was built for this return type.
            return ((findTripDetailedResponse)(results[0]));
        }
        
        public void findTripDetailedAsync(findTripDetailed findTripDetailed1) {
            this.findTripDetailedAsync(findTripDetailed1, null);
        }
        
        /// <summary>
        /// Errors during the exchange show up in the event argument's Error, not as exceptions from
        /// this method.
        /// </summary>
        public void findTripDetailedAsync(findTripDetailed findTripDetailed1, object userState) {
            if ((this.findTripDetailedOperationCompleted == null)) {
                this.findTripDetailedOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OnfindTripDetailedOperationCompleted);
            }
            // The shared callback routes the finished call back to
            // OnfindTripDetailedOperationCompleted.
            this.InvokeAsync("findTripDetailed", new object[] {
                        findTripDetailed1}, this.findTripDetailedOperationCompleted, userState);
        }
        
        private void OnfindTripDetailedOperationCompleted(object arg) {
            if ((this.findTripDetailedCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed argument keeps the four completion values together for
                // findTripDetailedCompleted subscribers.
                this.findTripDetailedCompleted(this, new findTripDetailedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Another single-object operation, with the findTripDetailedForAccountWithTripIdResponse
        /// element as its reply.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlElementAttribute("findTripDetailedForAccountWithTripIdResponse", Namespace="http://remote.server.id.com/")]
        public findTripDetailedForAccountWithTripIdResponse findTripDetailedForAccountWithTripId([global::System.Xml.Serialization.XmlElementAttribute("findTripDetailedForAccountWithTripId", Namespace="http://remote.server.id.com/")] findTripDetailedForAccountWithTripId findTripDetailedForAccountWithTripId1) {
            // The single request object carries every input for this lookup, since bare style
            // allows only one body element.
            object[] results = this.Invoke("findTripDetailedForAccountWithTripId", new object[] {
                        findTripDetailedForAccountWithTripId1});
            // Any SOAP fault has already been thrown by Invoke, so reaching this line means a
            // reply was received.
            return ((findTripDetailedForAccountWithTripIdResponse)(results[0]));
        }
        
        public void findTripDetailedForAccountWithTripIdAsync(findTripDetailedForAccountWithTripId findTripDetailedForAccountWithTripId1) {
            this.findTripDetailedForAccountWithTripIdAsync(findTripDetailedForAccountWithTripId1, null);
        }
        
        /// <summary>
        /// Overlapping calls should pass different userState values so their completions can be
        /// matched to their requests.
        /// </summary>
        public void findTripDetailedForAccountWithTripIdAsync(findTripDetailedForAccountWithTripId findTripDetailedForAccountWithTripId1, object userState) {
            if ((this.findTripDetailedForAccountWithTripIdOperationCompleted == null)) {
                this.findTripDetailedForAccountWithTripIdOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OnfindTripDetailedForAccountWithTripIdOperationCompleted);
            }
            // The base class keeps the call pending until the reply arrives, the call fails, or it
            // is cancelled with the same userState.
            this.InvokeAsync("findTripDetailedForAccountWithTripId", new object[] {
                        findTripDetailedForAccountWithTripId1}, this.findTripDetailedForAccountWithTripIdOperationCompleted, userState);
        }
        
        private void OnfindTripDetailedForAccountWithTripIdOperationCompleted(object arg) {
            if ((this.findTripDetailedForAccountWithTripIdCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raised on the synchronization context captured when
                // findTripDetailedForAccountWithTripIdAsync was called.
                this.findTripDetailedForAccountWithTripIdCompleted(this, new findTripDetailedForAccountWithTripIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The reply is a single findTripQuickResponse object, built the same way as the other
        /// single-object lookups.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlElementAttribute("findTripQuickResponse", Namespace="http://remote.server.id.com/")]
        public findTripQuickResponse findTripQuick([global::System.Xml.Serialization.XmlElementAttribute("findTripQuick", Namespace="http://remote.server.id.com/")] findTripQuick findTripQuick1) {
            // The call blocks until the service answers or the request fails.
            object[] results = this.Invoke("findTripQuick", new object[] {
                        findTripQuick1});
            return ((findTripQuickResponse)(results[0]));
        }
        
        public void findTripQuickAsync(findTripQuick findTripQuick1) {
            this.findTripQuickAsync(findTripQuick1, null);
        }
        
        /// <summary>
        /// Completion is reported through findTripQuickCompleted, and only if a handler is attached
        /// when the reply arrives.
        /// </summary>
        public void findTripQuickAsync(findTripQuick findTripQuick1, object userState) {
            // The null check means this field is assigned only on the first asynchronous
            // findTripQuick call.
            if ((this.findTripQuickOperationCompleted == null)) {
                this.findTripQuickOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OnfindTripQuickOperationCompleted);
            }
            this.InvokeAsync("findTripQuick", new object[] {
                        findTripQuick1}, this.findTripQuickOperationCompleted, userState);
        }
        
        /// <summary>
        /// Like the other handlers, this one only wraps and raises and does no further processing.
        /// </summary>
        private void OnfindTripQuickOperationCompleted(object arg) {
            if ((this.findTripQuickCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.findTripQuickCompleted(this, new findTripQuickCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Like findRoutesForUser, this reply is a list of plain strings, each an unqualified
        /// return item under the findTripSchedulesResponse wrapper.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlArrayAttribute("findTripSchedulesResponse", Namespace="http://remote.server.id.com/")]
        [return: global::System.Xml.Serialization.XmlArrayItemAttribute("return", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] findTripSchedules([global::System.Xml.Serialization.XmlElementAttribute("findTripSchedules", Namespace="http://remote.server.id.com/")] findTripSchedules findTripSchedules1) {
            // The request is sent as the findTripSchedules element named by the parameter
            // attribute.
            object[] results = this.Invoke("findTripSchedules", new object[] {
                        findTripSchedules1});
            // The cast to string[] matches the XmlArray mapping; an empty wrapper gives an array
            // of length zero.
            return ((string[])(results[0]));
        }
        
        public void findTripSchedulesAsync(findTripSchedules findTripSchedules1) {
            this.findTripSchedulesAsync(findTripSchedules1, null);
        }
        
        /// <summary>
        /// findTripSchedulesCompleted carries the string list once the call finishes.
        /// </summary>
        public void findTripSchedulesAsync(findTripSchedules findTripSchedules1, object userState) {
            if ((this.findTripSchedulesOperationCompleted == null)) {
                this.findTripSchedulesOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OnfindTripSchedulesOperationCompleted);
            }
            this.InvokeAsync("findTripSchedules", new object[] {
                        findTripSchedules1}, this.findTripSchedulesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the finished call to findTripSchedulesCompleted subscribers.
        /// </summary>
        private void OnfindTripSchedulesOperationCompleted(object arg) {
            if ((this.findTripSchedulesCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.findTripSchedulesCompleted(this, new findTripSchedulesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The first of the list operations that return remoteTrip objects. Each unqualified return
        /// item under findTripsResponse becomes one element of the array.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlArrayAttribute("findTripsResponse", Namespace="http://remote.server.id.com/")]
        [return: global::System.Xml.Serialization.XmlArrayItemAttribute("return", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public remoteTrip[] findTrips([global::System.Xml.Serialization.XmlElementAttribute("findTrips", Namespace="http://remote.server.id.com/")] findTrips findTrips1) {
            // The findTrips1 object is written as the findTrips body element.
            object[] results = this.Invoke("findTrips", new object[] {
                        findTrips1});
            // Element 0 is the remoteTrip array, already sized to the number of return items in
            // the reply.
            return ((remoteTrip[])(results[0]));
        }
        
        public void findTripsAsync(findTrips findTrips1) {
            this.findTripsAsync(findTrips1, null);
        }
        
        /// <summary>
        /// findTripsCompleted delivers the trip array or the error once the call ends.
        /// </summary>
        public void findTripsAsync(findTrips findTrips1, object userState) {
            if ((this.findTripsOperationCompleted == null)) {
                this.findTripsOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OnfindTripsOperationCompleted);
            }
            this.InvokeAsync("findTrips", new object[] {
                        findTrips1}, this.findTripsOperationCompleted, userState);
        }
        
        /// <summary>
        /// The raw Results array is passed on so the typed argument can expose the trip list to
        /// subscribers.
        /// </summary>
        private void OnfindTripsOperationCompleted(object arg) {
            if ((this.findTripsCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.findTripsCompleted(this, new findTripsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a remoteTrip list just as findTrips does, but under the
        /// findTripsByClientReferenceIdExactResponse wrapper.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlArrayAttribute("findTripsByClientReferenceIdExactResponse", Namespace="http://remote.server.id.com/")]
        [return: global::System.Xml.Serialization.XmlArrayItemAttribute("return", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public remoteTrip[] findTripsByClientReferenceIdExact([global::System.Xml.Serialization.XmlElementAttribute("findTripsByClientReferenceIdExact", Namespace="http://remote.server.id.com/")] findTripsByClientReferenceIdExact findTripsByClientReferenceIdExact1) {
            // The name passed here must match the method name for the mapping lookup to succeed.
            object[] results = this.Invoke("findTripsByClientReferenceIdExact", new object[] {
                        findTripsByClientReferenceIdExact1});
            return ((remoteTrip[])(results[0]));
        }
        
        public void findTripsByClientReferenceIdExactAsync(findTripsByClientReferenceIdExact findTripsByClientReferenceIdExact1) {
            this.findTripsByClientReferenceIdExactAsync(findTripsByClientReferenceIdExact1, null);
        }
        
        /// <summary>
        /// Overlapping calls to this lookup are told apart only by userState.
        /// </summary>
        public void findTripsByClientReferenceIdExactAsync(findTripsByClientReferenceIdExact findTripsByClientReferenceIdExact1, object userState) {
            if ((this.findTripsByClientReferenceIdExactOperationCompleted == null)) {
                this.findTripsByClientReferenceIdExactOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OnfindTripsByClientReferenceIdExactOperationCompleted);
            }
            this.InvokeAsync("findTripsByClientReferenceIdExact", new object[] {
                        findTripsByClientReferenceIdExact1}, this.findTripsByClientReferenceIdExactOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises findTripsByClientReferenceIdExactCompleted with the outcome of one finished call.
        /// </summary>
        private void OnfindTripsByClientReferenceIdExactOperationCompleted(object arg) {
            if ((this.findTripsByClientReferenceIdExactCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.findTripsByClientReferenceIdExactCompleted(this, new findTripsByClientReferenceIdExactCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// A remoteTrip list operation whose reply wrapper is findTripsByDateResponse.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlArrayAttribute("findTripsByDateResponse", Namespace="http://remote.server.id.com/")]
        [return: global::System.Xml.Serialization.XmlArrayItemAttribute("return", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public remoteTrip[] findTripsByDate([global::System.Xml.Serialization.XmlElementAttribute("findTripsByDate", Namespace="http://remote.server.id.com/")] findTripsByDate findTripsByDate1) {
            // Whatever the findTripsByDate1 object holds is sent as the body; this client adds no
            // checks of its own.
            object[] results = this.Invoke("findTripsByDate", new object[] {
                        findTripsByDate1});
            return ((remoteTrip[])(results[0]));
        }
        
        public void findTripsByDateAsync(findTripsByDate findTripsByDate1) {
            this.findTripsByDateAsync(findTripsByDate1, null);
        }
        
        /// <summary>
        /// The reply to this lookup arrives through findTripsByDateCompleted.
        /// </summary>
        public void findTripsByDateAsync(findTripsByDate findTripsByDate1, object userState) {
            if ((this.findTripsByDateOperationCompleted == null)) {
                this.findTripsByDateOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OnfindTripsByDateOperationCompleted);
            }
            this.InvokeAsync("findTripsByDate", new object[] {
                        findTripsByDate1}, this.findTripsByDateOperationCompleted, userState);
        }
        
        private void OnfindTripsByDateOperationCompleted(object arg) {
            if ((this.findTripsByDateCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.findTripsByDateCompleted(this, new findTripsByDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// A remoteTrip list operation whose reply wrapper is findTripsByDeliveredDateResponse.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlArrayAttribute("findTripsByDeliveredDateResponse", Namespace="http://remote.server.id.com/")]
        [return: global::System.Xml.Serialization.XmlArrayItemAttribute("return", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public remoteTrip[] findTripsByDeliveredDate([global::System.Xml.Serialization.XmlElementAttribute("findTripsByDeliveredDate", Namespace="http://remote.server.id.com/")] findTripsByDeliveredDate findTripsByDeliveredDate1) {
            object[] results = this.Invoke("findTripsByDeliveredDate", new object[] {
                        findTripsByDeliveredDate1});
            return ((remoteTrip[])(results[0]));
        }
        
        public void findTripsByDeliveredDateAsync(findTripsByDeliveredDate findTripsByDeliveredDate1) {
            this.findTripsByDeliveredDateAsync(findTripsByDeliveredDate1, null);
        }
        
        /// <summary>
        /// Uses its own callback field, separate from the findTripsByDate callback, so the two
        /// lookups report through different events.
        /// </summary>
        public void findTripsByDeliveredDateAsync(findTripsByDeliveredDate findTripsByDeliveredDate1, object userState) {
            if ((this.findTripsByDeliveredDateOperationCompleted == null)) {
                this.findTripsByDeliveredDateOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OnfindTripsByDeliveredDateOperationCompleted);
            }
            this.InvokeAsync("findTripsByDeliveredDate", new object[] {
                        findTripsByDeliveredDate1}, this.findTripsByDeliveredDateOperationCompleted, userState);
        }
        
        private void OnfindTripsByDeliveredDateOperationCompleted(object arg) {
            if ((this.findTripsByDeliveredDateCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.findTripsByDeliveredDateCompleted(this, new findTripsByDeliveredDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// A remoteTrip list operation mapped to
        /// findTripsByDriverDeliveredDateServiceLevelResponse; the request still travels as one
        /// bare body element.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlArrayAttribute("findTripsByDriverDeliveredDateServiceLevelResponse", Namespace="http://remote.server.id.com/")]
        [return: global::System.Xml.Serialization.XmlArrayItemAttribute("return", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public remoteTrip[] findTripsByDriverDeliveredDateServiceLevel([global::System.Xml.Serialization.XmlElementAttribute("findTripsByDriverDeliveredDateServiceLevel", Namespace="http://remote.server.id.com/")] findTripsByDriverDeliveredDateServiceLevel findTripsByDriverDeliveredDateServiceLevel1) {
            // Blocks the calling thread for the length of the whole exchange.
            object[] results = this.Invoke("findTripsByDriverDeliveredDateServiceLevel", new object[] {
                        findTripsByDriverDeliveredDateServiceLevel1});
            return ((remoteTrip[])(results[0]));
        }
        
        public void findTripsByDriverDeliveredDateServiceLevelAsync(findTripsByDriverDeliveredDateServiceLevel findTripsByDriverDeliveredDateServiceLevel1) {
            this.findTripsByDriverDeliveredDateServiceLevelAsync(findTripsByDriverDeliveredDateServiceLevel1, null);
        }
        
        /// <summary>
        /// Completion arrives through findTripsByDriverDeliveredDateServiceLevelCompleted.
        /// </summary>
        public void findTripsByDriverDeliveredDateServiceLevelAsync(findTripsByDriverDeliveredDateServiceLevel findTripsByDriverDeliveredDateServiceLevel1, object userState) {
            if ((this.findTripsByDriverDeliveredDateServiceLevelOperationCompleted == null)) {
                this.findTripsByDriverDeliveredDateServiceLevelOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OnfindTripsByDriverDeliveredDateServiceLevelOperationCompleted);
            }
            this.InvokeAsync("findTripsByDriverDeliveredDateServiceLevel", new object[] {
                        findTripsByDriverDeliveredDateServiceLevel1}, this.findTripsByDriverDeliveredDateServiceLevelOperationCompleted, userState);
        }
        
        private void OnfindTripsByDriverDeliveredDateServiceLevelOperationCompleted(object arg) {
            if ((this.findTripsByDriverDeliveredDateServiceLevelCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.findTripsByDriverDeliveredDateServiceLevelCompleted(this, new findTripsByDriverDeliveredDateServiceLevelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// A remoteTrip list operation whose reply wrapper is findTripsByLocationBarcodeResponse.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlArrayAttribute("findTripsByLocationBarcodeResponse", Namespace="http://remote.server.id.com/")]
        [return: global::System.Xml.Serialization.XmlArrayItemAttribute("return", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public remoteTrip[] findTripsByLocationBarcode([global::System.Xml.Serialization.XmlElementAttribute("findTripsByLocationBarcode", Namespace="http://remote.server.id.com/")] findTripsByLocationBarcode findTripsByLocationBarcode1) {
            object[] results = this.Invoke("findTripsByLocationBarcode", new object[] {
                        findTripsByLocationBarcode1});
            // A reply with no return items gives an empty array, which callers should treat as no
            // matches.
            return ((remoteTrip[])(results[0]));
        }
        
        public void findTripsByLocationBarcodeAsync(findTripsByLocationBarcode findTripsByLocationBarcode1) {
            this.findTripsByLocationBarcodeAsync(findTripsByLocationBarcode1, null);
        }
        
        /// <summary>
        /// The outcome is reported through findTripsByLocationBarcodeCompleted.
        /// </summary>
        public void findTripsByLocationBarcodeAsync(findTripsByLocationBarcode findTripsByLocationBarcode1, object userState) {
            if ((this.findTripsByLocationBarcodeOperationCompleted == null)) {
                this.findTripsByLocationBarcodeOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OnfindTripsByLocationBarcodeOperationCompleted);
            }
            this.InvokeAsync("findTripsByLocationBarcode", new object[] {
                        findTripsByLocationBarcode1}, this.findTripsByLocationBarcodeOperationCompleted, userState);
        }
        
        private void OnfindTripsByLocationBarcodeOperationCompleted(object arg) {
            if ((this.findTripsByLocationBarcodeCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.findTripsByLocationBarcodeCompleted(this, new findTripsByLocationBarcodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The last list operation here; each return item under findTripsByPalletsFieldResponse
        /// becomes one remoteTrip.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: global::System.Xml.Serialization.XmlArrayAttribute("findTripsByPalletsFieldResponse", Namespace="http://remote.server.id.com/")]
        [return: global::System.Xml.Serialization.XmlArrayItemAttribute("return", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public remoteTrip[] findTripsByPalletsField([global::System.Xml.Serialization.XmlElementAttribute("findTripsByPalletsField", Namespace="http://remote.server.id.com/")] findTripsByPalletsField findTripsByPalletsField1) {
            // As with the others, the operation string must match the method name.
            object[] results = this.Invoke("findTripsByPalletsField", new object[] {
                        findTripsByPalletsField1});
            return ((remoteTrip[])(results[0]));
        }
        
        public void findTripsByPalletsFieldAsync(findTripsByPalletsField findTripsByPalletsField1) {
            this.findTripsByPalletsFieldAsync(findTripsByPalletsField1, null);
        }
        
        /// <summary>
        /// The outcome is reported through findTripsByPalletsFieldCompleted on the captured
        /// context.
        /// </summary>
        public void findTripsByPalletsFieldAsync(findTripsByPalletsField findTripsByPalletsField1, object userState) {
            if ((this.findTripsByPalletsFieldOperationCompleted == null)) {
                this.findTripsByPalletsFieldOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OnfindTripsByPalletsFieldOperationCompleted);
            }
            this.InvokeAsync("findTripsByPalletsField", new object[] {
                        findTripsByPalletsField1}, this.findTripsByPalletsFieldOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps and raises the completion for findTripsByPalletsField, the same pattern every
        /// operation above follows.
        /// </summary>
        private void OnfindTripsByPalletsFieldOperationCompleted(object arg) {
            if ((this.findTripsByPalletsFieldCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.findTripsByPalletsFieldCompleted(this, new findTripsByPalletsFieldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591
