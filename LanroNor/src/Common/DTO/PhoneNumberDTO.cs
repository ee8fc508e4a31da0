/*
 * Entity holding one phone number string, used by ResponsibleUserDTO.
 */
namespace LanroNor.Common.DTO
{
    public class PhoneNumberDTO : BaseEntityDTO
    {
        public string Number { get; set; }
    }
}
