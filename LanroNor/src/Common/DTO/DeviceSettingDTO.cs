namespace LanroNor.Common.DTO
{
    /// <summary>
    /// One stored setting of a device.
    /// </summary>
    public class DeviceSettingDTO : BaseEntityDTO
    {
    }
}
