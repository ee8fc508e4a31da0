/*
 * Trace record for one carrier, with an interval, a start date and an optional end date, and a
 * reason type plus a free-text other reason.
 */
using Elicit.Common.Portable.Model;
using LanroNor.Common.Enumerators;
using System;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "/api/traces")]
    public class TraceDTO : BaseEntityDTO
    {
        public int CarrierId { get; set; }

        public CarrierDTO Carrier { get; set; }

        public int Interval { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public TraceReasonType ReasonType { get; set; }

        public string OtherReason { get; set; }
    }
}
