/*
 * Checks how Zembro Active webhook JSON is turned into typed messages and how outgoing request
 * DTOs build their endpoint paths. MessageDTO.ParseMessage maps the event name to
 * ActiveMessageEventType and parsedEventType to ActiveEventType. It parses the timestamp and
 * deserializes data into a DTO chosen by the event. GetEndpointUrl fills {name} placeholders from
 * a dictionary, and a placeholder with no matching key stays as written.
 */
using System;
using System.Collections.Generic;
using LanroNor.Common.DTO.ZembroActive;
using LanroNor.Common.DTO.ZembroActive.Incomming;
using LanroNor.Common.DTO.ZembroActive.Outgoing;
using LanroNor.Enumerators;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// Zembro Active webhook messages and outgoing endpoint URLs.
    /// </summary>
    public class ZembroActiveTests
    {
        [Fact]
        public void WebhookMessagesParseAndOutgoingUrlsFillTheirPlaceholders()
        {
            // The "setAlarm" event selects SetAlarmDTO for data, and nested objects such as
            // geolocation are deserialized too.
            var alarm = MessageDTO.ParseMessage("{\"event\":\"setAlarm\",\"timestamp\":\"2026-12-14T10:20:30\",\"parsedEventType\":\"ManualAlarm\","
                + "\"data\":{\"imsi\":\"2400\",\"alarmId\":5,\"alarmType\":\"sos\",\"geolocation\":{\"latitude\":\"59.1\"}}}");
            Assert.Equal((ActiveMessageEventType.SetAlarm, ActiveEventType.ManualAlarm, new DateTime(2026, 12, 14, 10, 20, 30)), (alarm.Event, alarm.ParsedEventType, alarm.Timestamp));
            var data = Assert.IsType<SetAlarmDTO>(alarm.EventMessage);
            Assert.Equal(("2400", 5, "59.1"), (data.Imsi, data.AlarmId, data.Geolocation.Latitude));

            var geo = MessageDTO.ParseMessage("{\"event\":\"geoUpdate\",\"data\":{\"braceletId\":3,\"beacons\":[{\"id\":1}]}}");
            // "geoUpdate" selects GeoUpdateDTO, and the one-element beacons array gives a length
            // of 1.
            Assert.Equal((3, 1), (Assert.IsType<GeoUpdateDTO>(geo.EventMessage).BraceletId, ((GeoUpdateDTO)geo.EventMessage).Beacons.Length));

            // One dictionary serves both DTOs. Sound uses imsi 2400 and level 5, giving
            // v1/devices/2400/sound/5, while settings uses only imsi and ignores level.
            var query = new Dictionary<string, string> { { "imsi", "2400" }, { "level", "5" } };
            Assert.Equal("v1/devices/2400/sound/5", new SoundLevelDTO().GetEndpointUrl(query));
            Assert.Equal("v1/devices/2400/settings", new DeviceSettingsDTO().GetEndpointUrl(query));
        }

        [Fact]
        public void UnlistedOrUnknownEventsAndMissingParameters()
        {
            // A known event with no data gives a null EventMessage, and with no parsedEventType
            // the parsed type is Unknown.
            var health = MessageDTO.ParseMessage("{\"event\":\"healthCheck\"}");
            Assert.Equal((ActiveMessageEventType.HealthCheck, ActiveEventType.Unknown), (health.Event, health.ParsedEventType));
            Assert.Null(health.EventMessage);
            // An event name outside the enum throws ArgumentException, while a message with no
            // event at all throws InvalidOperationException.
            Assert.Throws<ArgumentException>(() => MessageDTO.ParseMessage("{\"event\":\"noSuchEvent\"}"));
            Assert.Throws<InvalidOperationException>(() => MessageDTO.ParseMessage("{\"timestamp\":\"2026-12-14T10:20:30\"}"));

            // With an empty dictionary, {alarmId} is left in the path unchanged.
            Assert.Equal("v1/alarms/{alarmId}/cancel", new LanroNor.Common.DTO.ZembroActive.Outgoing.CancelAlarmDTO().GetEndpointUrl(new Dictionary<string, string>()));
            // The imsi key does not match {personId}, so that placeholder is also left as is.
            Assert.Equal("v1/people/{personId}/geofence", new GeoFenceSettingsDTO().GetEndpointUrl(new Dictionary<string, string> { { "imsi", "1" } }));
        }
    }
}
