/*
 * Query for the connectable-devices endpoint, filtering by optional customer, department or
 * carrier, plus a search string and the column to search in.
 */
using Elicit.Common.Portable.Model;
using LanroNor.Common.Enumerators;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "api/devices/connectable")]
    public class SearchDeviceDTO
    {
        public int? CustomerId { get; set; }

        public int? DepartmentId { get; set; }

        public int? CarrierId { get; set; }

        public string SearchString { get; set; }

        public string SearchColumn { get; set; }
    }
}
