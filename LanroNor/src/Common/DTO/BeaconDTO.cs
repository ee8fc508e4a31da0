namespace LanroNor.Common.DTO
{
    /// <summary>
    /// A beacon, as stored by the beacon commands and as reported in a device position update.
    /// </summary>
    public class BeaconDTO : BaseEntityDTO
    {
    }
}
