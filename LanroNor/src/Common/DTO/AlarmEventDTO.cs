/*
 * Records one alarm event as plain properties: id, message id, date, event type and free-text
 * notes.
 */
using LanroNor.Common.Enumerators;
using System;

namespace LanroNor.Common.DTO
{
    public class AlarmEventDTO
    {
        public int Id { get; set; }
        public Guid MessageId { get; set; }
        public DateTime Date { get; set; }
        public AlarmEventType Type { get; set; }
        public string Notes { get; set; }
    }
}
