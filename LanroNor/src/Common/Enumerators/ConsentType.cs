/*
 * Consent states and consent features, with Undefined as the zero default.
 */
namespace LanroNor.Common.Enumerators
{
    public enum ConsentType
    {
        Undefined = 0,
        Declined = 1,
        Accepted = 2,
        Charging = 3,
        Speaker = 4,
        CarrierLocate = 5,
    }
}
