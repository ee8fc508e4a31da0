/*
 * Names the message kinds handled for the device. Each is tagged with a GeoSKeeperDefinition
 * carrying a Name code, a DisplayName and, for some, IsErrand = true. Members run positionally
 * from 0 up to GeoCharge at 19, except PowerOnAlt1, which is pinned to 16.
 */
using LanroNor.Common.Attributes;

namespace LanroNor.Enumerators
{
    public enum GeoSKeeperCommand
    {
        [GeoSKeeperDefinition(Name = "LOWBAT", DisplayName = "", IsErrand = true)]
        LowBattery,
        [GeoSKeeperDefinition(Name = "PWROFI", DisplayName = "PWROF", IsErrand = true)]
        PowerOff,
        [GeoSKeeperDefinition(Name = "PWRONI", DisplayName = "POWRON", IsErrand = true)]
        PowerOn,
        [GeoSKeeperDefinition(Name = "EMRGCY", DisplayName = "", IsErrand = true)]
        EmergencySms,
        /// <summary>
        /// Among the location members, only LocationGet, LocationOutOfArea and LocationNoPolygon
        /// leave IsErrand unset. LocationBackToArea, LocationGoOut and every emergency location
        /// variant set it.
        /// </summary>
        [GeoSKeeperDefinition(Name = "KpYw7i", DisplayName = "")]
        LocationGet,
        [GeoSKeeperDefinition(Name = "UD1gLZ", DisplayName = "")]
        LocationOutOfArea,
        [GeoSKeeperDefinition(Name = "Bac80R", DisplayName = "", IsErrand = true)]
        LocationBackToArea,
        [GeoSKeeperDefinition(Name = "NaP80N", DisplayName = "")]
        LocationNoPolygon,
        [GeoSKeeperDefinition(Name = "O1uTa6", DisplayName = "", IsErrand = true)]
        LocationGoOut,
        [GeoSKeeperDefinition(Name = "KpYwEi", DisplayName = "", IsErrand = true)]
        LocationEmergency,
        [GeoSKeeperDefinition(Name = "UD1gEZ", DisplayName = "", IsErrand = true)]
        LocationEmergencyOutOfArea,
        [GeoSKeeperDefinition(Name = "Bac8ER", DisplayName = "", IsErrand = true)]
        LocationEmergencyBackToArea,
        [GeoSKeeperDefinition(Name = "NaP8EN", DisplayName = "", IsErrand = true)]
        LocationEmergencyNoPolygon,
        [GeoSKeeperDefinition(Name = "O1uTE6", DisplayName = "", IsErrand = true)]
        LocationEmergencyGoOut,
        /// <summary>
        /// LogGetStatus, LocationHistory, GeoGetParam and GeoCharge also leave IsErrand unset.
        /// </summary>
        [GeoSKeeperDefinition(Name = "GeoLOG", DisplayName = "")]
        LogGetStatus,
        [GeoSKeeperDefinition(Name = "HISTRY", DisplayName = "")]
        LocationHistory,
        [GeoSKeeperDefinition(Name = "PWRON", DisplayName = "", IsErrand = true)]
        PowerOnAlt,
        [GeoSKeeperDefinition(Name = "PWROFF", DisplayName = "", IsErrand = true)]
        PowerOffAlt,
        [GeoSKeeperDefinition(Name = "GeoGetParam", DisplayName = "")]
        GeoGetParam,
        [GeoSKeeperDefinition(Name = "CHRGIN", DisplayName = "")]
        GeoCharge,
        /// <summary>
        /// The explicit 16 gives this member the same underlying value as PowerOnAlt, so a number
        /// alone cannot tell them apart. Its DisplayName PWRONI is also the Name of PowerOn, so a
        /// match on Name and a match on DisplayName find different members for that string.
        /// </summary>
        [GeoSKeeperDefinition(Name = "POWRONI", DisplayName = "PWRONI", IsErrand = true)]
        PowerOnAlt1 = 16
    }
}
