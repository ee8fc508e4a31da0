/*
 * Status text of an SMS at a given time, with an optional id.
 */
using System;

namespace LanroNor.Common.DTO
{
    public class SMSStatusDTO
    {
        public long? Id { get; set; }

        public string Status { get; set; }

        public DateTime Time { get; set; }
    }
}
