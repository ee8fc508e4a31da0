namespace LanroNor.Common.DTO
{
    /// <summary>
    /// One parameter of an alarm type setting.
    /// </summary>
    public class AlarmTypeParameterDTO : BaseEntityDTO
    {
    }
}
