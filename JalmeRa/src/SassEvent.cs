/*
 * Holds one schedule event (start time, duration, canister text and a map from filter number to
 * filter ID) in the shape that is written as JSON. SaveToJson in the grid control builds one of
 * these per group of rows. A new instance gets a fresh Guid, while the copy constructor and Copy
 * keep the source's ID.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace JalmeRa
{
    // Event as written to the JSN schedule file
    public class SassEvent : System.IComparable<SassEvent>   
    {
        public Guid ID { get; private set; }

        public DateTime StartTime { get; set; }

        public TimeSpan Duration { get; set; }

        public string Canisters { get; set; }

        // i.e. FilterNumber, FilterID
        public Dictionary<int, string> FilterIDs { get; set; } = new Dictionary<int, string>();

        public SassEvent()
        {
            ID = Guid.NewGuid();
        }

        /// <summary>
        /// Fills this instance's own dictionary entry by entry, so later changes to either event's
        /// FilterIDs do not affect the other.
        /// </summary>
        public SassEvent(SassEvent eventToCopy)
        {
            ID = eventToCopy.ID;
            StartTime = eventToCopy.StartTime;
            Duration = eventToCopy.Duration;
            Canisters = eventToCopy.Canisters;

            foreach (KeyValuePair<int, string> kvp in eventToCopy.FilterIDs)
            {
                FilterIDs.Add(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// A null other counts as earlier, so nulls sort first; only StartTime decides the order.
        /// </summary>
        public int CompareTo(SassEvent other)
        {
            if (other == null) return 1;
            return this.StartTime.CompareTo(other.StartTime);
        }

        /// <summary>
        /// Takes every value except ID, so the event keeps its identity; FilterIDs is emptied
        /// first, so keys absent from modifiedEvent are dropped.
        /// </summary>
        public void Update(SassEvent modifiedEvent)
        {
            StartTime = modifiedEvent.StartTime;
            Duration = modifiedEvent.Duration;
            Canisters = modifiedEvent.Canisters;

            FilterIDs.Clear();
            foreach (KeyValuePair<int, string> kvp in modifiedEvent.FilterIDs)
            {
                FilterIDs.Add(kvp.Key, kvp.Value);
            }
        }

        public SassEvent Copy()
        {
            return new SassEvent(this);
        }
    }
}
