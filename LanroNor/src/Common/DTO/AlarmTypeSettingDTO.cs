/*
 * Holds settings for one alarm type: a parameter list that starts empty, and flags for
 * notification, disabled, central recipients only and IsSpecificAlarmTypeSetting.
 */
using LanroNor.Common.Enumerators;
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    public class AlarmTypeSettingDTO : BaseEntityDTO
    {
        public List<AlarmTypeParameterDTO> Parameters { get; set; } = new List<AlarmTypeParameterDTO>();
        public AlarmType Type { get; set; }
        public bool IsNotification { get; set; }
        public bool Disabled { get; set; }
        public bool CentralRecipientsOnly { get; set; }
        public bool IsSpecificAlarmTypeSetting { get; set; }
    }
}
