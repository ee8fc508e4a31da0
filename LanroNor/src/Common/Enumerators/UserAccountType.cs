/*
 * User account kinds labelled from the User resource. Because each Name uses nameof on a resource
 * property, renaming that property breaks the build instead of silently losing the label.
 */
using LanroNor.Common.Resources;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Common.Enumerators
{
    public enum UserAccountType
    {
        [Display(ResourceType = typeof(User), Name = nameof(User.UserAccoutTypePersonal))]
        Personal = 0,

        [Display(ResourceType = typeof(User), Name = nameof(User.UserAccoutTypeImpersonal))]
        Impersonal = 1,

        [Display(ResourceType = typeof(User), Name = nameof(User.UserAccoutTypeIntegratedAlarmSystem))]
        IntegratedAlarmSystem = 2
    }
}
