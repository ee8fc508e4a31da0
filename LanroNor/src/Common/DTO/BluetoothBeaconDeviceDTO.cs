/*
 * Describes a Bluetooth beacon by MAC, name and signal strength, with optional links to an
 * address, customer and department; each link has a nullable id and a navigation object.
 */
using System;

namespace LanroNor.Common.DTO
{
    public class BluetoothBeaconDeviceDTO : BaseEntityDTO
    {
        public String Mac { get; set; }
        public String Name { get; set; }
        public Int32 Rssi { get; set; }
        public int? AddressId { get; set; }
        public virtual AddressDTO Address { get; set; }
        public int? CustomerId { get; set; }
        public virtual CustomerDTO Customer { get; set; }
        public int? DepartmentId { get; set; }
        public virtual DepartmentDTO Department { get; set; }
    }
}
