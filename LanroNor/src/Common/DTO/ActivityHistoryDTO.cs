/*
 * Describes one logged activity: who acted (id, type, name, role, optional customer and
 * department), what it acted on, the action type and subtype, and when. The attribute supplies a
 * plain and a paged route.
 */
using Elicit.Common.Portable.Model;
using LanroNor.Common.Enumerators;
using System;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "/api/activityhistory",
        UrlPaged = "api/activityhistory/paged"
    )]
    public class ActivityHistoryDTO
    {
        public int Id { get; set; }
        public int? ActionByCustomerId { get; set; }
        public int? ActionByDepartmentId { get; set; }
        public int ActionById { get; set; }
        public ActivityHistoryObjectType ActionByType { get; set; }
        public string ActionByName { get; set; }
        public ActivityHistoryActionRole ActionByRole { get; set; }
        /// <summary>
        /// ActionOnId is nullable while ActionById is not, so an entry may lack a target but always
        /// has an actor id.
        /// </summary>
        public int? ActionOnId { get; set; }
        public ActivityHistoryObjectType ActionOnType { get; set; }
        public string ActionOnName { get; set; }
        public ActivityHistoryActionType ActionType { get; set; }
        public ActivityHistoryActionSubType ActionSubType { get; set; }
        public string ActionName { get; set; }
        public DateTime Date { get; set; }
    }
}
