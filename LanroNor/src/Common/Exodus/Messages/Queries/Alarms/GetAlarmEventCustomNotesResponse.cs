/*
 * Reply listing an alarm's custom notes; the collection starts as an empty list rather than null.
 */
using System.Collections.Generic;
using LanroNor.Common.Exodus.DTO;

namespace LanroNor.Common.Exodus.Messages.Queries.Alarms
{
    public class GetAlarmEventCustomNotesResponse : Response
    {
        public IEnumerable<AlarmEventCustomNoteDTO> AlarmEventCustomNotes{ get; set; } = new List<AlarmEventCustomNoteDTO>();
    }
}
