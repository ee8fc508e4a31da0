/*
 * Contact details of the user responsible for an organization node, with phone and email held as
 * entities.
 */
namespace LanroNor.Common.DTO
{
    public class ResponsibleUserDTO : BaseEntityDTO
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public PhoneNumberDTO PhoneNumber { get; set; }

        public EmailDTO Email { get; set; }
    }
}
