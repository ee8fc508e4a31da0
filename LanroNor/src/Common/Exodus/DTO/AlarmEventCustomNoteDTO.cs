/*
 * Carries one custom note on an alarm event: who wrote it, the text and its date.
 */
using System;

namespace LanroNor.Common.Exodus.DTO
{
    public class AlarmEventCustomNoteDTO
    {
        public string UserFullName { get; set; }
        public string Notes { get; set; }
        public DateTime Date { get; set; }
    }
}
