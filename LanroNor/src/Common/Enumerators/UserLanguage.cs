/*
 * Languages a user can choose, labelled via nameof on User resource properties, so a missing key
 * fails at compile time. Swedish is the zero default.
 */
using LanroNor.Common.Resources;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Common.Enumerators
{
    public enum UserLanguage
    {
        [Display(ResourceType = typeof(User), Name = nameof(User.UserLanguageSwedish))]
        Swedish = 0,

        [Display(ResourceType = typeof(User), Name = nameof(User.UserLanguageNorwegian))]
        Norwegian = 1,

        [Display(ResourceType = typeof(User), Name = nameof(User.UserLanguageDanish))]
        Danish = 2
    }
}
