/*
 * Subject groups for FAQ entries, each labelled by its Name key from the FAQ resource, with
 * Administer as the zero default.
 */
using LanroNor.Common.Resources;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Common.Enumerators
{
    public enum FAQSubjectType
    {
        [Display(Name = "Administer", ResourceType = typeof(FAQ))]
        Administer = 0,

        [Display(Name = "PositionAndAlarm", ResourceType = typeof(FAQ))]
        PositionAndAlarm = 1,

        [Display(Name = "General", ResourceType = typeof(FAQ))]
        General = 2
    }
}
