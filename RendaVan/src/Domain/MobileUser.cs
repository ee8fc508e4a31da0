/*
 * Account model for the signed-in user. It holds credentials, profile data, departments, the alarm
 * reception type, a default carrier, multifactor state and flags. AuthTokenHashed is derived from
 * AuthToken and UserName and cannot be stored.
 */
namespace RendaVan.Domain
{
    using Elicit.Common.Portable.Extensions;
    using PCLCrypto;
    using LanroNor.Common.DTO;
    using LanroNor.Common.Enumerators;
    using System.Collections.Generic;

    public class MobileUser
    {
        public string AuthToken { get; set; }

        /// <summary>
        /// Recomputed on each read, so it changes whenever AuthToken or UserName changes. The
        /// setter discards any value it is given, so deserializing into this property has no
        /// effect.
        /// </summary>
        public string AuthTokenHashed
        {
            get
            {
                // Concatenates the token and the user name before hashing with SHA-1; a null part
                // counts as an empty string in the concatenation.
                return (this.AuthToken + this.UserName).GetHashString(HashAlgorithm.Sha1);
            }

            set
            {
                // CAN NOT SET
            }
        }

        public string UserName { get; set; }

        public bool SaveUserCredentials { get; set; }

        public string PushRegistrationToken { get; set; }

        public List<Department> Departments { get; set; }

        public string Email { get; set; }

        public string FirstName { get; set; }

        public int Id { get; set; }

        public bool IsAlarmHandler { get; set; }

        public string LastName { get; set; }

        public string Password { get; set; }

        public DepartmentDTO HomeDepartment { get; set; }

        /// <summary>
        /// Nullable id that sits next to the HomeDepartment object; nothing here keeps the two in
        /// step.
        /// </summary>
        public int? HomeDepartmentID { get; set; }

        public AlarmReceptionType AlarmReceptionType { get; set; }

        /// <summary>
        /// Nullable id that sits next to the DefaultCarrier object; nothing here keeps the two in
        /// step.
        /// </summary>
        public int? DefaultCarrierId { get; set; }

        public CarrierDTO DefaultCarrier { get; set; }

        public bool MultifactorEnabled { get; set; }

        public string MultifactorToken { get; set; }

        public bool PulPolicyAccepted { get; set; }

        public int? CustomerId { get; set; }

        public bool TestUser { get; set; }
    }
}
