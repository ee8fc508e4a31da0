/*
 * Lists SMS requests valued 0 to 3. Each has a Display label key, and three of them also carry a
 * GeoSKeeperDefinition code.
 */
using LanroNor.Common.Attributes;
using System.ComponentModel.DataAnnotations;
using Resource = LanroNor.Common.Resources.GeoSKeeper;

namespace LanroNor.Enumerators
{
    public enum GeoSKeeperSMSCode
    {
        /// <summary>
        /// GetStatus and GetStatusGprs share one definition Name, so only the member itself or its
        /// Display label tells them apart.
        /// </summary>
        [GeoSKeeperDefinition(Name = "I5zr8U")]
        [Display(ResourceType = typeof(Resource), Name = "StatusSms")]
        GetStatus = 0,
        [GeoSKeeperDefinition(Name = "I5zr8U")]
        [Display(ResourceType = typeof(Resource), Name = "StatusGprs")]
        GetStatusGprs,
        [GeoSKeeperDefinition(Name = "SX1k9d2")]
        [Display(ResourceType = typeof(Resource), Name = "ClearAll")]
        ClearAllSim,
        /// <summary>
        /// SendGprsSettingsSms carries no GeoSKeeperDefinition, only a Display label.
        /// </summary>
        [Display(ResourceType = typeof(Resource), Name = "SendSettingsGprs")]
        SendGprsSettingsSms
    }
}
