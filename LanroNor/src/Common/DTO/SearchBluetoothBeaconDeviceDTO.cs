/*
 * Search filter for connectable beacons: optional customer and department ids, plus a search
 * string and the column to search.
 */
using Elicit.Common.Portable.Model;
using System;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "api/bluetoothbeacondevices/connectable")]
    public class SearchBluetoothBeaconDeviceDTO
    {
        public int? CustomerId { get; set; }
        public int? DepartmentId { get; set; }

        public String SearchString { get; set; }
        public String SearchColumn { get; set; }
    }
}
