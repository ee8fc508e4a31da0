/*
 * Entity holding one email address, as used by ResponsibleUserDTO.
 */
namespace LanroNor.Common.DTO
{
    public class EmailDTO : BaseEntityDTO
    {
        public string EmailAddress { get; set; }
    }
}
