/*
 * Carries one action plan as plain get/set properties with no logic: up to four action texts,
 * optional links to a customer, carrier, department and four organization levels, and display
 * fields. The endpoint attribute attaches its API route.
 */
using Elicit.Common.Portable.Model;
using LanroNor.Common.Enumerators;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "/api/actionplans")]
    public class ActionPlanDTO
    {
        public int Id { get; set; }
        public string ActionText1 { get; set; }
        public string ActionText2 { get; set; }
        public string ActionText3 { get; set; }
        public string ActionText4 { get; set; }
        public int? CustomerId { get; set; }
        public int? CarrierId { get; set; }
        public int? DepartmentId { get; set; }
        /// <summary>
        /// The four organization ids are all nullable, so any combination of levels may be left
        /// unset.
        /// </summary>
        public int? OrganizationId1 { get; set; }
        public int? OrganizationId2 { get; set; }
        public int? OrganizationId3 { get; set; }
        public int? OrganizationId4 { get; set; }
        public int? ActionPlanTypeId { get; set; }
        public int UserId { get; set; }
        public int? OldActionPlanId { get; set; }

        public string TypeDisplay { get; set; }
        public ActionPlanType Types { get; set; }
        public OrganizationTreeLevel Levels { get; set; }
    }
}
