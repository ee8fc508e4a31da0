/*
 * Gives the three button actions fixed values 0 to 2. Their Display resource keys differ from the
 * member names: for example, Call uses CallOnly and CallSms uses CallThenSms.
 */
using System.ComponentModel.DataAnnotations;
using Resource = LanroNor.Common.Resources.GeoSKeeper;

namespace LanroNor.Enumerators {
    public enum GeoSButtonAction
    {
        [Display(ResourceType = typeof(Resource), Name = "CallOnly")]
        Call = 0,
        [Display(ResourceType = typeof(Resource), Name = "SmsOnly")]
        Sms = 1,
        [Display(ResourceType = typeof(Resource), Name = "CallThenSms")]
        CallSms = 2
    }
}
