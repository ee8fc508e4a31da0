/*
 * Lists nine views, numbered in declaration order from Login as 0 to Help as 8.
 */
namespace RendaVan.Common.Enumerators
{
    public enum Views
    {
        Login,
        Home,
        ResetPassword,
        MyDepartment,
        MyDepartments,
        MyCarrier,
        Support,
        AlarmList,
        Help
    }
}
