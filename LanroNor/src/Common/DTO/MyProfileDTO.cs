using System;
using Elicit.Common.Portable.Model;
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    /// <summary>
    /// The signed-in user's own profile, read and saved through the profile endpoint.
    /// </summary>
    [EndPointUrl(Url = "api/users/profile")]
    public class MyProfileDTO
    {
        public int Id { get; set; }

        public string UserName { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        /// <summary>
        /// Sent only when the password changes; the server decides how to treat it.
        /// </summary>
        public string Password { get; set; }

        public string Email { get; set; }

        public string Phonenumber { get; set; }

        public int CreatedById { get; set; }

        public int UpdatedById { get; set; }

        public UserDTO CreatedBy { get; set; }

        public UserDTO UpdatedBy { get; set; }

        public string CreatedByName { get; set; }

        public string UpdatedByName { get; set; }

        public DateTime CreatedDate { get; set; }

        /// <summary>
        /// Date alone in yyyy-MM-dd form, so the time of day is dropped.
        /// </summary>
        public string CreatedDateDisplay => CreatedDate.ToString("yyyy-MM-dd");

        public DateTime UpdatedDate { get; set; }

        public string UpdatedDateDisplay => UpdatedDate.ToString("yyyy-MM-dd");

        /// <summary>
        /// UserLink is a fixed string, the same for every user.
        /// </summary>
        public string UserLink => "http://www.vendor.example";

        /// <summary>
        /// Backslashes are escaped before quotes so the quote escapes stay intact, and a percent sign
        /// is written as %25, since the link is URL-decoded before it runs; a null FirstName
        /// gives an empty name.
        /// </summary>
        public string FirstNameLink => "javascript:alert('Hi my name is " + FirstName?.Replace("\\", "\\\\").Replace("'", "\\'").Replace("%", "%25") + "');";

        public List<int> RoleIds { get; set; }
    }
}
