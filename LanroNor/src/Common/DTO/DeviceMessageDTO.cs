/*
 * Message exchanged with a device, identified by device id, type and unique identifier, with a
 * Guid per message.
 */
using LanroNor.Common.Enumerators;
using System;

namespace LanroNor.Common.DTO
{
    public class DeviceMessageDTO
    {
        public string UniqueIdentifier { get; set; }

        public int DeviceId { get; set; }

        public DeviceType DeviceType { get; set; }

        public string Message { get; set; }

        public Guid MessageId { get; set; }

        /// <summary>
        /// A null identifier or message adds nothing but keeps its separating spaces.
        /// </summary>
        public override string ToString()
        {
            return DeviceType.ToString() + " " + UniqueIdentifier + " " + Message;
        }
    }
}
