/*
 * Holds plain codes with no labels. User is 1 here but 4 in ActivityHistoryActionType.
 */
namespace LanroNor.Common.Enumerators
{
    public enum ActivityHistoryObjectType
    {
        Unknown = 0,
        User = 1,
        Carrier = 2,
        Department = 3,
        Operation = 4,
        Customer = 5,
        Device = 6
    }
}
