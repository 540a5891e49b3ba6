/*
 * Defines the event-argument types and handler delegates for asynchronous calls on the cynedex web
 * service. Each operation gets a delegate taking a sender and its own args class. Every args class
 * derives from CompletedEventArgs<T> and only fixes T, passing the raw results array, error,
 * cancelled flag and user state to the base. Reading Result checks the error and cancellation
 * first, then casts the array's first element to T. Warning 1591, about missing XML comments on
 * public members, is switched off for the whole file.
 */
#pragma warning disable 1591

namespace IdsService.org.pelravik.cynedex {
    /// <summary>
    /// Completion arguments of an asynchronous call. Result rethrows the call's error, or throws
    /// when the call was cancelled.
    /// </summary>
    public abstract class CompletedEventArgs<T> : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Holds the operation's raw return values; only the first element is read.
        /// </summary>
        private readonly object[] results;
        
        /// <summary>
        /// The constructor is internal, so only code in this assembly creates these arguments.
        /// </summary>
        internal CompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public T Result {
            get {
                // This throws before the cast when the call failed or was cancelled, so Result
                // never returns a value in those cases.
                this.RaiseExceptionIfNecessary();
                // A first element of another type throws InvalidCastException, and a null element
                // comes back as null.
                return ((T)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handlers for findRoutesForUser receive a string array as Result.
    /// </summary>
    public delegate void findRoutesForUserCompletedEventHandler(object sender, findRoutesForUserCompletedEventArgs e);

    public partial class findRoutesForUserCompletedEventArgs : CompletedEventArgs<string[]> {
        internal findRoutesForUserCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    /// <summary>
    /// findTrip returns its own response type as Result rather than a remoteTrip.
    /// </summary>
    public delegate void findTripCompletedEventHandler(object sender, findTripCompletedEventArgs e);

    public partial class findTripCompletedEventArgs : CompletedEventArgs<findTripResponse> {
        internal findTripCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    public delegate void findTripByClientReferenceIdCompletedEventHandler(object sender, findTripByClientReferenceIdCompletedEventArgs e);

    public partial class findTripByClientReferenceIdCompletedEventArgs : CompletedEventArgs<findTripByClientReferenceIdResponse> {
        internal findTripByClientReferenceIdCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    /// <summary>
    /// The exact and non-exact client-reference lookups have separate handlers and result types.
    /// </summary>
    public delegate void findTripByClientReferenceIdExactCompletedEventHandler(object sender, findTripByClientReferenceIdExactCompletedEventArgs e);

    public partial class findTripByClientReferenceIdExactCompletedEventArgs : CompletedEventArgs<findTripByClientReferenceIdExactResponse> {
        internal findTripByClientReferenceIdExactCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    public delegate void findTripDetailedCompletedEventHandler(object sender, findTripDetailedCompletedEventArgs e);

    public partial class findTripDetailedCompletedEventArgs : CompletedEventArgs<findTripDetailedResponse> {
        internal findTripDetailedCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    public delegate void findTripDetailedForAccountWithTripIdCompletedEventHandler(object sender, findTripDetailedForAccountWithTripIdCompletedEventArgs e);

    public partial class findTripDetailedForAccountWithTripIdCompletedEventArgs : CompletedEventArgs<findTripDetailedForAccountWithTripIdResponse> {
        internal findTripDetailedForAccountWithTripIdCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    public delegate void findTripQuickCompletedEventHandler(object sender, findTripQuickCompletedEventArgs e);

    public partial class findTripQuickCompletedEventArgs : CompletedEventArgs<findTripQuickResponse> {
        internal findTripQuickCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    /// <summary>
    /// findTripSchedules, like findRoutesForUser, yields a string array.
    /// </summary>
    public delegate void findTripSchedulesCompletedEventHandler(object sender, findTripSchedulesCompletedEventArgs e);

    public partial class findTripSchedulesCompletedEventArgs : CompletedEventArgs<string[]> {
        internal findTripSchedulesCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    /// <summary>
    /// From here on, each search returns an array of remoteTrip, the trip type also given to the Db
    /// alias.
    /// </summary>
    public delegate void findTripsCompletedEventHandler(object sender, findTripsCompletedEventArgs e);

    public partial class findTripsCompletedEventArgs : CompletedEventArgs<remoteTrip[]> {
        internal findTripsCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    /// <summary>
    /// The plural exact lookup returns a remoteTrip array, while the singular one above returns a
    /// response type.
    /// </summary>
    public delegate void findTripsByClientReferenceIdExactCompletedEventHandler(object sender, findTripsByClientReferenceIdExactCompletedEventArgs e);

    public partial class findTripsByClientReferenceIdExactCompletedEventArgs : CompletedEventArgs<remoteTrip[]> {
        internal findTripsByClientReferenceIdExactCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    /// <summary>
    /// Each args class adds nothing beyond its constructor, so a new operation in this pattern
    /// needs only a delegate and a one-line subclass.
    /// </summary>
    public delegate void findTripsByDateCompletedEventHandler(object sender, findTripsByDateCompletedEventArgs e);

    public partial class findTripsByDateCompletedEventArgs : CompletedEventArgs<remoteTrip[]> {
        internal findTripsByDateCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    public delegate void findTripsByDeliveredDateCompletedEventHandler(object sender, findTripsByDeliveredDateCompletedEventArgs e);

    public partial class findTripsByDeliveredDateCompletedEventArgs : CompletedEventArgs<remoteTrip[]> {
        internal findTripsByDeliveredDateCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    /// <summary>
    /// Each delegate is invoked with the args subclass named after it, so handlers need no cast to
    /// reach the typed Result.
    /// </summary>
    public delegate void findTripsByDriverDeliveredDateServiceLevelCompletedEventHandler(object sender, findTripsByDriverDeliveredDateServiceLevelCompletedEventArgs e);

    public partial class findTripsByDriverDeliveredDateServiceLevelCompletedEventArgs : CompletedEventArgs<remoteTrip[]> {
        internal findTripsByDriverDeliveredDateServiceLevelCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    /// <summary>
    /// Reading e.Result in a handler is what raises the call's error; checking e.Error first avoids
    /// the throw.
    /// </summary>
    public delegate void findTripsByLocationBarcodeCompletedEventHandler(object sender, findTripsByLocationBarcodeCompletedEventArgs e);

    public partial class findTripsByLocationBarcodeCompletedEventArgs : CompletedEventArgs<remoteTrip[]> {
        internal findTripsByLocationBarcodeCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    public delegate void findTripsByPalletsFieldCompletedEventHandler(object sender, findTripsByPalletsFieldCompletedEventArgs e);

    public partial class findTripsByPalletsFieldCompletedEventArgs : CompletedEventArgs<remoteTrip[]> {
        internal findTripsByPalletsFieldCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }
}

#pragma warning restore 1591
