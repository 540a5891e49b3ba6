/*
 * A pickup and delivery screen that tracks each numbered piece of a trip, not only counts. A
 * scanned id with a trailing "-N" is matched to its trip by dropping the suffix. The adapter's
 * piece lookup gives, per trip, a bit array of unscanned piece numbers, which is written into
 * MissingPieces. When pieces are updated, the pickup path stores that set and puts a timestamped
 * summary at the front of the billing note. The delivery path also works out which pieces were
 * missing before but are not now, and adds them to the note as found. Summary text lists the
 * missing piece numbers while a balance remains.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;

using Droid2.Adapters;
using Service.Interfaces;
using Trip = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>.Trip;

using CommsDb.Abstracts;

using static Droid2.MainActivity;

using IdsService;
using IdsService.org.pelravik.cynedex;

using static Droid2.Fragments.Standard.PickupDeliveries.DriverPickup;

namespace Droid2.Fragments.Standard
{
    public class DeliveriesByPieceNumber : PickupDeliveries.DriverPickup
    {
        /// <summary>
        /// Pieces are marked as scanned only for deliveries.
        /// </summary>
        protected override bool UpdatePiecesToScanned => IsDelivery;

        /// <summary>
        /// Each call builds a new adapter and also stores it in Adapter, which the piece methods
        /// below read. This getter must run before them.
        /// </summary>
        protected override BaseTripAdapter GetClaimsPiecesAdapter => Adapter = new ClaimsByPieceNumberAdapter(Activity, ListView, IsPickup);

        protected override string Title => base.Title + " (By Piece Number)";

        private ClaimsByPieceNumberAdapter Adapter;

        public class PiecesScannedTrip : ScannedTrip
        {
            /// <summary>
            /// An undeliverable trip reports its balance as not picked up; any other trip uses the
            /// base text.
            /// </summary>
            internal override string AsText =>
                Undeliverable
                    ? string.Format("{0} Not picked-up", Balance)
                    : base.AsText;

            internal override ScannedTrip Clone(ScannedTrip trip) => new PiecesScannedTrip(trip);

            public PiecesScannedTrip(ScannedTrip trip) : base(trip) { }
        }

        internal class PieceNumberScannedTrip : PiecesScannedTrip
        {
            private readonly DeliveriesByPieceNumber Owner;

            internal ClaimsByPieceNumberAdapter Adapter;

            /// <summary>
            /// An undeliverable trip or a delivery with a positive balance lists its missing
            /// pieces. For example, balance 2 on a delivery with bits 3 and 5 set gives "2 Piece(s)
            /// not delivered", a new line, then "-3, -5". All other cases use the base text.
            /// </summary>
            internal override string AsText =>
                Balance > 0
                    ? (Undeliverable || Owner.IsDelivery)
                        ? AppendPieceNumbers(string.Format("{0} Piece(s) not {1}", Balance, (Owner.IsDelivery) ? "delivered" : "picked-up"))
                            .ToString()
                        : base.AsText
                    : base.AsText;

            public StringBuilder AppendPieceNumbers(string txt)
            {
                StringBuilder Builder = new StringBuilder(txt);

                // Works on a copy of MissingPieces. Each set bit n is written as "-n": the first
                // after a new line, the rest after ", ". If no bits are set, the text is
                // unchanged.
                BitArray Pieces = new BitArray(MissingPieces);

                int count = Pieces.Count;

                bool first = true;

                for (int n = 0; n < count; n++)
                {
                    if (Pieces[n])
                    {
                        if (first)
                        {
                            first = false;
                            Builder.Append("\r\n");
                        }
                        else
                            Builder.Append(", ");
                        Builder.Append(string.Format("-{0}", n));
                    }
                }

                return Builder;
            }

            public PieceNumberScannedTrip(DeliveriesByPieceNumber owner, ClaimsByPieceNumberAdapter adapter, ScannedTrip trip) 
                : base(trip) 
            {
                Owner = owner;
                Adapter = adapter;
            }
        }


        internal class PieceNumberTripCountData : PiecesTripCountData
        {
            internal ClaimsByPieceNumberAdapter Adapter;
            public PieceNumberTripCountData(ClaimsByPieceNumberAdapter adapter, BaseTripAdapter.TripCountData data) : base(data)
            {
                Adapter = adapter;
            }
        }

        private static void UpdateBillingNote(PieceNumberScannedTrip sTrip, ICollection found)
        {
            // The new entry is the time, the summary, a blank line, and then the previous note, so
            // the newest entry comes first.
            sTrip.BillingNote = string.Format("{0:g}\r\n{1}\r\n\r\n{2}", DateTime.Now, sTrip.AsText, sTrip.BillingNote);

            // When found is null, as on the pickup path, or all false, nothing more is added.
            if (found != null)
                if (found.Cast<bool>().Any(b => b))
                {
                    // Found bits are copied over MissingPieces before the found list is written,
                    // so AppendPieceNumbers then lists the found pieces.
                    found.CopyTo(sTrip.MissingPieces, 0);

                    sTrip.BillingNote = string.Format("{0}\r\n\r\n{1}", sTrip.AppendPieceNumbers("Found piece(s)"), sTrip.BillingNote);
                }
        }
        private BitArray MakeMissingPiecesArray(string tripId)
        {
            // 255 bytes give 2040 bits, so piece numbers from 0 to 2039 fit; any other number
            // throws in the indexer below.
            var bitValues = new BitArray(new byte[255]);

            // Only ids made of the trip id and a dash count. A piece that is absent from the
            // lookup keeps a clear bit, which means not missing.
            foreach (var (id, scanned) in Adapter.PiecesLookup)
            {
                string pieceId = id;
                if (pieceId.StartsWith(tripId + "-"))
                {
                    // "T1-7" sets bit 7. An id with no dash, or a suffix that is not a number,
                    // counts as piece 1. A bit is set when that piece has not been scanned.
                    var pos = pieceId.LastIndexOf('-');

                    if (pos >= 0)
                    {
                        pieceId = pieceId[(pos + 1)..];
                        if (!int.TryParse(pieceId, out pos))
                            pos = 1;
                    }
                    else
                        pos = 1;

                    bitValues[pos] = !scanned;
                }
            }

            return bitValues;
        }

        protected override ScannedTrip MatchTrip(List<Trip> scannerTrips, string scannedId)
        {
            // "T1-7" becomes "T1"; with several dashes only the last part is dropped. An id with
            // no dash is passed through unchanged.
            var pos = scannedId.LastIndexOf('-');
            if (pos >= 0)
                scannedId = scannedId[0..pos];

            return base.MatchTrip(scannerTrips, scannedId);
        }

        protected override PiecesTripCountData GetPiecesTripCountData(BaseTripAdapter.TripCountData undel) => new PieceNumberTripCountData(Adapter, undel);

        /// <summary>
        /// Wraps the scanned trip so its text can list piece numbers.
        /// </summary>
        protected virtual ScannedTrip ConvertScannedTrip(ScannedTrip strip) => new PieceNumberScannedTrip(this, Adapter, strip);

        protected override void PickupByPiecesUpdateNotes(Trip trip)
        {
            if (trip is ScannedTrip sTrip)
            {
                // Only trips with a remaining balance get a note.
                if (sTrip.Balance > 0)
                {
                    if (sTrip.Scanned == 0)
                        sTrip.CurrentZone = "NOTHING TO PICK-UP";

                    // The missing set is written into the trip before the wrapper is built.
                    MakeMissingPiecesArray(sTrip.TripId).CopyTo(trip.MissingPieces, 0);

                    // The wrapper supplies the summary, and the note built from it is copied back
                    // onto the trip.
                    if (ConvertScannedTrip(sTrip) is PieceNumberScannedTrip strip)
                    {
                        UpdateBillingNote(strip, null);

                        trip.BillingNote = strip.BillingNote;
                    }
                }
            }
        }

        protected override void DeliveryByPiecesUpdateNotes(Trip trip)
        {
            if (trip is ScannedTrip sTrip)
            {
                // Snapshot of the old set, taken before it is overwritten below.
                BitArray saveMissingPieces = new BitArray(sTrip.MissingPieces);

                BitArray missingNow = MakeMissingPiecesArray(sTrip.TripId);

                // (missingNow OR old) XOR missingNow keeps the bits that were missing before but are
                // not missing now. For example, old 0110 and now 0010 give 0100, that is, piece 2
                // found. The pieces missing now are kept.
                BitArray changes = ((BitArray)missingNow.Clone()).Or(saveMissingPieces).Xor(missingNow);

                // The current set replaces the stored one before the note is built, so the summary
                // lists the pieces still missing.
                missingNow.CopyTo(sTrip.MissingPieces, 0);

                if (ConvertScannedTrip(sTrip) is PieceNumberScannedTrip strip)
                {
                    // The changes are passed as the found set, which adds a "Found piece(s)" entry
                    // when any bit is set.
                    UpdateBillingNote(strip, changes);

                    trip.BillingNote = strip.BillingNote;
                }
            }
        }
    }
}
