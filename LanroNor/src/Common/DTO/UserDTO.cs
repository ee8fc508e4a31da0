/*
 * User record for the users endpoints, holding identity, login and multifactor fields, alarm
 * reception settings, and the user's place in the customer tree through roles, departments and
 * Organization2 entries. Role assignments appear both as plain id lists and as UserRoleDTO
 * objects. Display strings for the created and updated dates are computed from the stored values.
 */
using System;
using Elicit.Common.Portable.Model;
using LanroNor.Common.Enumerators;
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "api/users", UrlPaged = "api/users/paged")]
    public class UserDTO
    {
        /// <summary>
        /// Every list property starts empty, from an initializer or from the constructor.
        /// </summary>
        public List<CarrierDTO> CarriersRelatedTo { get; set; } = new List<CarrierDTO>();

        public AlarmReceptionType AlarmReceptionType { get; set; }

        public bool SendAlarmNotificationEmail { get; set; }

        /// <summary>
        /// RoleIds, RoleOrg2Ids and RoleDepartmentIds are plain id lists stored apart from
        /// UserRoles; nothing in this class keeps them in step with each other.
        /// </summary>
        public List<int> RoleIds { get; set; } = new List<int>();

        public List<int> RoleOrg2Ids { get; set; } = new List<int>();

        public List<int> RoleDepartmentIds { get; set; } = new List<int>();

        public string AlarmNotificationEmailAddress { get; set; }

        public int? CustomerId { get; set; }

        public string CustomerName { get; set; }

        public CustomerDTO Customer { get; set; }

        /// <summary>
        /// DefaultCarrierId and DefaultCarrier, like the other id and object pairs here, are
        /// separate properties that this class does not keep in step.
        /// </summary>
        public int? DefaultCarrierId { get; set; }

        public CarrierDTO DefaultCarrier { get; set; }

        public List<UserRoleDTO> UserRoles { get; set; } = new List<UserRoleDTO>();

        public List<Organization2DTO> Organization2s { get; set; } = new List<Organization2DTO>();

        /// <summary>
        /// Departments and DepartmentNames are filled here rather than by initializers; together
        /// with the initialized lists, this means no list is null right after construction.
        /// </summary>
        public UserDTO()
        {
            Departments = new List<DepartmentDTO>();
            DepartmentNames = new List<string>();
        }

        public List<DepartmentDTO> Departments { get; set; }
        
        public int? DefaultRoleId { get; set; }

        public RoleDTO DefaultRole { get; set; }

        public int Id { get; set; }

        public bool IsAlarmHandler { get; set; }

        public bool IsHistory { get; set; }

        public bool IsActive { get; set; }

        public bool IsLanroNorEducated { get; set; }

        public bool IsRelative { get; set; }

        public DateTime? LastLogin { get; set; }

        public string UserName { get; set; }

        public string FirstName { get; set; }

        public int? HomeDepartmentId { get; set; }

        public DepartmentDTO HomeDepartment { get; set; }

        public string LastName { get; set; }

        public string Password { get; set; }

        public string Email { get; set; }

        public string Phonenumber { get; set; }

        public bool PulPolicyAccepted { get; set; }

        public UserAccountType UserAccountType { get; set; }

        public UserLanguage UserLanguage { get; set; }

        public int CreatedById { get; set; }

        public int UpdatedById { get; set; }

        public UserDTO CreatedBy { get; set; }

        public UserDTO UpdatedBy { get; set; }

        public string CreatedByName { get; set; }

        public string UpdatedByName { get; set; }

        public string AuthToken { get; set; }

        /// <summary>
        /// FullName is stored as set and is not built from FirstName and LastName.
        /// </summary>
        public string FullName { get; set; }

        public DateTime CreatedDate { get; set; }

        /// <summary>
        /// Formats with the fixed year-month-day pattern and drops the time part;
        /// UpdatedDateDisplay does the same for UpdatedDate.
        /// </summary>
        public string CreatedDateDisplay => CreatedDate.ToString("yyyy-MM-dd");

        public DateTime UpdatedDate { get; set; }

        public string UpdatedDateDisplay => UpdatedDate.ToString("yyyy-MM-dd");

        /// <summary>
        /// Returns the same fixed address for every user.
        /// </summary>
        public string UserLink => "http://www.vendor.example";

        /// <summary>
        /// Backslashes are escaped before single quotes so the inserted escapes are not doubled, and a
        /// percent sign is written as %25, since the link is URL-decoded before it runs.
        /// </summary>
        public string FirstNameLink => "javascript:alert('Hi my name is " + FirstName?.Replace("\\", "\\\\").Replace("'", "\\'").Replace("%", "%25") + "');";

        public List<string> DepartmentNames { get; set; }

        /// <summary>
        /// RoleIdLimited and RoleLimitedTo pair a role id with an optional end time, and
        /// UserRoleDTO carries its own RoleLimitedTo per assignment.
        /// </summary>
        public int? RoleIdLimited { get; set; }

        public DateTime? RoleLimitedTo { get; set; }

        public string UserNotDeletableMessage { get; set; }

        public bool MultifactorEnabled { get; set; }

        public string MultifactorToken { get; set; }

        public bool Disabled { get; set; }

    }
}
