/*
 * Alarm configuration that names a receiver, a carrier and a section, and holds a seven-slot
 * schedule.
 */
namespace RendaVan.Domain
{
    using System;

    public class AlarmSettings
    {
        public string ReceiverName { get; set; }

        public string CarrierName { get; set; }

        public string CarrierSection { get; set; }

        /// <summary>
        /// Public field, not a property, sized to seven entries that all start as null. Each entry
        /// nests two DateTime pairs, so code that reads it must check each slot for null before
        /// use.
        /// </summary>
        public Tuple<Tuple<DateTime, DateTime>, Tuple<DateTime, DateTime>>[] WeekSchedule =
            new Tuple<Tuple<DateTime, DateTime>, Tuple<DateTime, DateTime>>[7];
    }
}
