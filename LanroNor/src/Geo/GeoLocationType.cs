/*
 * Names the sources a location fix can come from, as bit flags with localized labels.
 */
using System;
using System.ComponentModel.DataAnnotations;
using LanroNor.Common.Resources;

namespace LanroNor.Geo
{
    /// <summary>
    /// Values are powers of two, so Gps | Gsm is 5; Unknown, 0, means no source is set.
    /// </summary>
    [Flags]
    public enum GeoLocationType
    {
        [Display(ResourceType = typeof (Device), Name = "LocationTypeUnknown")]
        Unknown = 0,

        [Display(ResourceType = typeof (Device), Name = "LocationTypeGps")]
        Gps = 1,

        [Display(ResourceType = typeof (Device), Name = "LocationTypeWifi")]
        Wifi = 2,

        [Display(ResourceType = typeof (Device), Name = "LocationTypeGsm")]
        Gsm = 4,

        [Display(ResourceType = typeof (Device), Name = "LocationTypeBeacon")]
        Beacon = 8
    }
}
