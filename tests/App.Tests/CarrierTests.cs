/*
 * Drives the department, receiver and carrier screens with scripted taps and checks the printed
 * rows along with the store's traces, alarms and device commands. Rows are addressed as
 * "group.child" positions in expandable lists, and some tests change store data, such as a battery
 * level or a position's accuracy, so the screen can be seen to follow it. OpenOlofsTraceDialog
 * logs in and opens the trace reason dialog for Olof Nilsson, who is carrier 3 and has no alarm
 * and no trace. Two of the tests start from that dialog.
 */
using System.Collections.Generic;
using System.Linq;
using LanroNor.Common.DTO;
using LanroNor.Common.Enumerators;
using Xunit;

namespace App.Tests
{
    /// <summary>Departments, receivers and a carrier's profile: details, map, trace, alarm, consent, device.</summary>
    public class CarrierTests : AppTest
    {
        /// <summary>
        /// Reads the store at each access, so checks made after a tap see traces created or ended
        /// by it.
        /// </summary>
        IReadOnlyList<TraceDTO> Traces => Store.Traces;

        /// <summary>Olof Nilsson (no alarm, no trace): his map, the trace panel and its reason dialog.</summary>
        string OpenOlofsTraceDialog()
        {
            LogIn();
            OpenDepartment();
            // Row 0.1 of the department is Olof Nilsson. Starting a search from his map opens the
            // reason dialog.
            return Do("tap itemColor@0.1", "tap startTracking", "tap searchButton");
        }

        [Fact]
        public void MyDepartments_ListsTheUsersDepartments_HomeMarked_ARowOpensIt()
        {
            LogIn();
            OpenKarlsAlarm();
            var list = Do("menu nav_mydepartments");
            // The department list is captured once here; the later checks on its rows read that
            // same text even after a department is picked.
            Assert.DoesNotContain("#carrierName", list); // the carrier's header stays with the carrier
            Shows("#listview_departmentsoverview_departmentTitle \"Ward North\" | #listview_departmentsoverview_organizationTitle \"East Region\"", Row(list, "0"));
            Shows("\"Ward South\"", Row(list, "1"));
            Shows("Toolbar #toolbar \"Ward South\"", Do("pick CampusListView 1"));
            // Only row 0 (Ward North) carries the home icon.
            Shows("#listview_departmentsoverview_deparmtentIcon", Row(list, "0"));
            Assert.DoesNotContain("#listview_departmentsoverview_deparmtentIcon", Row(list, "1"));
        }

        [Fact]
        public void Department_ShowsCarriersAndReceivers_Refreshes_AndOpensACarrier()
        {
            LogIn();
            var screen = OpenDepartment();
            Shows("Toolbar #toolbar \"Ward North\"", screen);
            // Karl's row shows the charging icon and 35%, while Olof's row shows only his level.
            Shows("#text \"Karl Svensson\" | #phoneBatteryIcon <charging> | #tvPhoneBattery \"35%\"", Row(screen, "0.0"));
            Shows("#text \"Olof Nilsson\" | #tvPhoneBattery \"60%\"", Row(screen, "0.1"));
            Shows("#text \"Anna Andersson\"", Row(Do("pick department_expandable_list 1"), "1.0"));

            // The battery is changed in the store after the screen was printed, so only the
            // refreshed screen shows the low-battery icon and 9%.
            HeldCarrier(3).Devices[0].BatteryLevel = 9; // the watch reports a low battery
            Shows("#phoneBatteryIcon <lowbattery> | #tvPhoneBattery \"9%\"", Row(Do("refresh mydepartment_swipe_refresh_layout"), "0.1"));
            Shows("#carrierName \"Olof Nilsson\"", Do("tap itemColor@0.1"));
            // The screen text taken before the refresh still holds the department rows. Only Karl,
            // who has an active alarm, is marked as alarming.
            Shows("#alarming", Row(screen, "0.0")); // Karl's active alarm
            Assert.DoesNotContain("#alarming", Row(screen, "0.1"));
        }

        [Fact]
        public void AlarmReceiverProfile_ShowsTheReceiversContact()
        {
            LogIn();
            OpenDepartment();
            // Group 1 of the department list holds the alarm receivers, and 1.0 opens Anna's
            // profile.
            var screen = Do("pick department_expandable_list 1", "pick department_expandable_list 1.0");
            Shows("Toolbar #toolbar \"Anna Andersson\"", screen);
            Shows("\"anna@example.com\" | #telephoneNumber \"+46 70 111 11 11\"", Row(screen, "0.0"));
        }

        [Fact]
        public void CarrierDetails_ShowContactGeofencesDevices_Dial_AndAGeofenceTapZoomsTheMap()
        {
            LogIn();
            OpenDepartment();
            // Tracing from Karl's row opens his profile on the details tab. Rows 0.0 to 0.3 hold
            // his phone, notes, personal number and relative.
            var screen = Do("tap Trace@0.0");
            Shows("TabLayout #carrierprofile_tabs: [DETAILS TAB NAME] | MAP TAB NAME", screen);
            Shows("#telephoneNumber \"+46 8 300 300\"", Row(screen, "0.0"));
            Shows("#Value \"Walks with a cane. Likes the park.\"", Row(screen, "0.1"));
            Shows("#Value \"19400101-1234\"", Row(screen, "0.2"));
            Shows("#Value \"Sara Svensson\" | #RelativePhoneNumber \"+46 70 600 00 01\"", Row(screen, "0.3"));
            // Tapping the call button on the relative's row sends a dial intent with the
            // relative's number.
            Shows("INTENT android.intent.action.DIAL tel:+46 70 600 00 01", Do("tap callNumber@0.3"));
            // Expanding groups 1 and 2 shows geofences and devices. Picking geofence 1.1 switches
            // to the map centred on it, and the expected text stops at "zoom=" so any zoom level
            // matches.
            screen = Do("pick carrierProfile_expandableListView 1", "pick carrierProfile_expandableListView 2");
            Shows("#geofenceName \"Park\"", Row(screen, "1.1"));
            Shows("\"GPS tag\"", Row(screen, "2.0"));
            Shows("\"Breathalyzer\"", Row(screen, "2.1"));
            Shows("MapView #map: normal camera=59.3325,18.065 zoom=", Do("pick carrierProfile_expandableListView 1.1"));
        }

        [Fact]
        public void CarrierMap_ShowsPositionTrailAndGeofences_AMarkerShowsItsInfo()
        {
            // The accuracy is set before login so that the map opens zoomed out to 14.5 to fit the
            // rough fix.
            Store.PositionsOf(1).Last().HorizontalAccuracy = 300; // a rough fix: the map zooms out to show it
            LogIn();
            var screen = OpenKarlsAlarm();
            Shows("MapView #map: normal camera=59.3326,18.0652 zoom=14.5", screen);
            Shows("ic_house@59.3302,18.0598", screen); // Parkgatan 5, geocoded
            Shows("ic_pin@59.3326,18.0652", screen);
            Shows("polygons=1 polylines=1", screen);
            // Tapping marker 1 prints its info window, whose rows give the geocoded address and
            // coordinates.
            var info = Do("marker 1");
            Shows("#positionAdress \"Parkallen 2\" | #positionZipAndCity \"11131 Stockholm\"", info);
            Shows("#positionLatitude \"59.3326\" | #longitude \"Map longitude text\" | #positionLongitude \"18.0652\"", info);
            OpenDepartment();
            // Olof has no position: the map is centred on his home, Kyrkogatan 3
            Shows("MapView #map: normal camera=59.3288,18.0577 zoom=17 markers=1 (ic_house@59.3288,18.0577)", Do("tap itemColor@0.1"));
        }

        [Fact]
        public void Trace_StartsWithAReason_SettingsApply_AndEnds()
        {
            OpenOlofsTraceDialog();
            // Choosing the health-risk reason stores an open trace for carrier 3 with that reason
            // type and no end date.
            Shows("#searchTitle \"Search started\"", Do("check health_risk_textview", "tap start_search_button"));
            var trace = Traces.Single(t => t.CarrierId == 3);
            Assert.Equal(TraceReasonType.LifaAndHealthRisk, trace.ReasonType);
            Assert.Null(trace.EndDate);
            // Turning on satellite view in the search settings changes the map type after saving.
            Shows("MapView #map: satellite", Do("tap searchSettings", "check view_satellite_switch", "tap save_button"));
            Shows("FloatingActionButton #startTracking", Do("tap closeSearchButton"));
            // The trace was fetched before closing, so this checks that closing the search set the
            // end date on that same stored trace.
            Assert.NotNull(trace.EndDate);
        }

        [Fact]
        public void OtherReason_NeedsAFiveCharacterComment_ForATraceAndAnAlarm()
        {
            OpenOlofsTraceDialog();
            Do("check other_textview", "type other_comment_textview abcd");
            // With a four-character "other" comment the start button has no effect and no trace is
            // stored; five characters are enough.
            Shows("nothing happens", Phone.Do("tap start_search_button")); // off while the comment is short
            Assert.DoesNotContain(Traces, t => t.CarrierId == 3);
            Do("type other_comment_textview abcde", "tap start_search_button");
            Assert.Equal("abcde", Traces.Single(t => t.CarrierId == 3).OtherReason);

            // The manual alarm follows the same five-character rule as the trace above.
            Do("tap createAlarmButton", "check other", "type motiveSearchComment abcd");
            Shows("nothing happens", Phone.Do("tap createAlarm"));
            Assert.DoesNotContain(Store.Alarms, a => a.CarrierId == 3 && !a.IsNotification);
            var screen = Do("type motiveSearchComment abcde", "tap createAlarm");
            // Single confirms that exactly one real alarm, not a notification, was created for
            // carrier 3. It opens with the accept button and heads the alarm list as a manual
            // alarm.
            Assert.Equal(AlarmStatus.AlarmCreated, Store.Alarms.Single(a => a.CarrierId == 3 && !a.IsNotification).Status);
            Shows("Button #accept_alarm", screen);
            Shows("\"Olof Nilsson\" | #listview_expandablerow_secondText \"Manual alarm\"", Row(Do("menu nav_alarmlist"), "0.0"));
        }

        [Fact]
        public void DeviceConsent_IsSaved()
        {
            LogIn();
            OpenDepartment();
            // The fab on Olof's profile opens the device consent form, which starts with no
            // permission given.
            var screen = Do("tap itemColor@0.1", "tap fab");
            Shows("Spinner #deviceSpinner: \"Alarm watch\"", screen);
            Shows("RadioButton #haveNotGivenPermission (*)", screen);
            Do("check haveConsented", "tap saveButton");
            // Saving with consent given stores Accepted on carrier 3's first device.
            Assert.Equal(ConsentType.Accepted, HeldCarrier(3).Devices[0].ConsentType);
        }

        [Fact]
        public void ForceLocate_AsksTheGpsTagWhereItIs()
        {
            LogIn();
            OpenKarlsAlarm();
            Do("tap callAndLocationCarrier");
            // Before the alarm is accepted the button sends exactly one ForceLocate command, to
            // device 1.
            var command = Store.DeviceCommands.Single();
            Assert.Equal(("ForceLocate", 1), (command.Command, command.DeviceId));
            // Opened again once accepted, the button shows the phone and dials the tag.
            Do("tap accept_alarm", "menu nav_alarmlist", "tap listview_expandablerow_background@0.0");
            Shows("INTENT android.intent.action.DIAL tel:+46 76 000 00 01", Do("tap callAndLocationCarrier"));
            // Once the alarm is accepted the same button dials the tag's phone and stores no
            // further command.
            Assert.Single(Store.DeviceCommands);
        }

        [Fact]
        public void HandlingPlanAndStatusTabs_ShowThePlanAndTheDevice()
        {
            LogIn();
            OpenKarlsAlarm();
            // showTabs reveals the handling plan text, and tab 1 shows the device.
            Shows("Karl may have fallen.", Do("tap showTabs"));
            Shows("#profile_device_name", Do("pick tabs 1"));
        }
    }
}
