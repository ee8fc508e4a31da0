/*
 * Immutable command that carries a department id with its new name, address and responsible user,
 * all set in the constructor; the reply is an OkResponse.
 */
using LanroNor.Common.DTO;

namespace LanroNor.Common.Exodus.Messages.Commands.Departments
{
    public class UpdateDepartmentSettingsRequest : Request<OkResponse>
    {
        public int DepartmentId { get; }
        public string Name { get; }
        public AddressDTO Address { get; }
        public ResponsibleUserDTO ResponsibleUser { get; }

        public UpdateDepartmentSettingsRequest(int departmentId, string name, AddressDTO address, ResponsibleUserDTO responsibleUser)
        {
            DepartmentId = departmentId;
            Name = name;
            Address = address;
            ResponsibleUser = responsibleUser;
        }
    }
}
