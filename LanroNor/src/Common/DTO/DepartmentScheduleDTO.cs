namespace LanroNor.Common.DTO
{
    /// <summary>
    /// Period of a department's alarm-recipient schedule.
    /// </summary>
    public class DepartmentScheduleDTO : BaseScheduleDTO
    {
    }
}
