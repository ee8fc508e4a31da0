/*
 * Returns alarms and notifications as two public fields, not properties, each starting as an empty
 * list of minimal alarm records.
 */
using Elicit.Common.Portable.Model;
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "api/alarms/alarmlist")]
    public class AlarmListDTO
    {
        public AlarmListDTO() { }
        public List<AlarmMinDTO> Alarms = new List<AlarmMinDTO>();
        public List<AlarmMinDTO> Notifications = new List<AlarmMinDTO>();
    }
}
