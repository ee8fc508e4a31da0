/*
 * Reasons for a trace, each labelled by its Name key from the Trace resource, with ActionPlan as
 * the zero default.
 */
using LanroNor.Common.Resources;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Common.Enumerators
{
    public enum TraceReasonType
    {
        [Display(ResourceType = typeof(Trace), Name = "ActionPlan")]
        ActionPlan = 0,

        [Display(ResourceType = typeof(Trace), Name = "LifaAndHealthRisk")]
        LifaAndHealthRisk = 1,

        [Display(ResourceType = typeof(Trace), Name = "Other")]
        Other = 2
    }
}
