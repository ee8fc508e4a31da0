/*
 * Turns a raw event JSON string into a MessageDTO whose data payload has the concrete type that
 * matches its event. ParseMessage reads the top-level fields as text and converts the event name
 * through ParseActiveEventType. A switch then picks the payload type and hands the data text to
 * ParseData. The Newtonsoft attributes on the properties act only when a MessageDTO itself is
 * serialized or deserialized; ParseMessage fills the object by hand.
 */
using 
    Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using LanroNor.Enumerators;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using LanroNor.Common.Extensions;

namespace LanroNor.Common.DTO.ZembroActive.Incomming
{
    public class MessageDTO 
    {
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("event")]
        public ActiveMessageEventType Event { get; set; }
        [JsonConverter(typeof(IsoDateTimeConverter))]
        [JsonProperty("timestamp")]
        public DateTime Timestamp { get; set; }

        //Data is a Union type that would need to deserialized correctly depending on the Event value
        [JsonProperty("data")]
        public EventMessageDTO EventMessage { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("parsedEventType")]
        public ActiveEventType ParsedEventType { get; set; }

        /// <summary>
        /// Expects a JSON object string. It throws when there is no event key. It leaves
        /// EventMessage null for any event outside the five handled below.
        /// </summary>
        public static MessageDTO ParseMessage(string message)
        {
            // Each top-level value is flattened to its ToString text. For a nested object such as
            // data, that text is the object's JSON, which ParseData deserializes a second time. A
            // JSON null value makes ToString throw here.
            var items = JsonConvert.DeserializeObject<Dictionary<string,object>>(message)
                .Select(a => new KeyValueDTO { Key = a.Key, Value = a.Value.ToString() }).ToList();
            // First throws InvalidOperationException when no event key exists. Keys are compared
            // exactly and case-sensitively.
            var action =  items.First(a => a.Key.Equals("event")).Value;

            // A missing timestamp or data key gives null. Newtonsoft's default date handling may
            // already have turned an ISO timestamp into a DateTime, so this can be
            // culture-formatted text, which Convert.ToDateTime reads back with the current
            // culture.
            var timestamp = items.FirstOrDefault(a => a.Key.Equals("timestamp"))?.Value;
            var dataItem = items.FirstOrDefault(a => a.Key.Equals("data"))?.Value;

            var groupType = ActiveEventType.Unknown;
            var eventGroupType = items.FirstOrDefault(a => a.Key.Equals("parsedEventType"))?.Value ?? ActiveEventType.Unknown.ToString();

            // The return value is ignored. An unrecognised name leaves groupType at the enum's
            // zero value, not necessarily Unknown. A numeric string such as "3" parses even if no
            // member has that value.
            Enum.TryParse(eventGroupType, out groupType);

            var result = new MessageDTO
            {
                Event = action.ParseActiveEventType(),
                Timestamp = timestamp != null ? Convert.ToDateTime(timestamp) : DateTime.Now,
                ParsedEventType = groupType
            };

            // Any event not listed leaves EventMessage null. A missing data key passes null to
            // ParseData, where JsonConvert throws ArgumentNullException.
            switch (result.Event)
            {
                case ActiveMessageEventType.SetAlarm:
                    result.EventMessage = ParseData<SetAlarmDTO>(dataItem);
                    break;
                case ActiveMessageEventType.CancelAlarm:
                    result.EventMessage = ParseData<CancelAlarmDTO>(dataItem);
                    break;
                case ActiveMessageEventType.ConfirmAlarm:
                    result.EventMessage = ParseData<ConfirmAlarmDTO>(dataItem);
                    break;
                case ActiveMessageEventType.GeoUpdate:
                    result.EventMessage = ParseData<GeoUpdateDTO>(dataItem);
                    break;
                case ActiveMessageEventType.HeartBeat:
                    result.EventMessage = ParseData<HeartBeatMessageDTO>(dataItem);
                    break;
            }
            return result;

        }

        /// <summary>
        /// Newtonsoft matches keys to properties case-insensitively by default, so a key like
        /// braceletId fills BraceletId.
        /// </summary>
        private static T ParseData<T>(string data) where T : EventMessageDTO, new()
        {
            return JsonConvert.DeserializeObject<T>(data);
        }
    }


}
