using System.Linq;
using LanroNor.Common.Enumerators;
using Xunit;

namespace App.Tests
{
    /// <summary>The alarm list and an active alarm: accept, decline, handle, forward, arrive, end.</summary>
    public class AlarmTests : AppTest
    {
        /// <summary>The ids of the buttons on the screen, in order.</summary>
        static string Buttons(string screen) =>
            string.Join(" ", screen.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("Button #")).Select(l => l.Split(' ')[1]));

        /// <summary>Leaves the alarm and opens it again from the alarm list.</summary>
        string Reopen() => Do("menu nav_alarmlist", "tap listview_expandablerow_background@0.0");

        /// <summary>
        /// The event type on the entry for user id 1 among alarm 1's user alarms in the store;
        /// Single throws unless exactly one such entry exists.
        /// </summary>
        AlarmEventType AnnasState => HeldAlarm(1).UserAlarms.Single(u => u.UserId == 1).Type;

        [Fact]
        public void AlarmList_ShowsAlarmsAndNotifications_ARowOpensTheCarrier()
        {
            var screen = LogIn();
            // Row keys follow the expandable list: 0.0 is the first child of group 0, 1 is the
            // header of group 1 and 1.0 is that group's first child.
            Shows("#listview_expandablerow_firstText \"Karl Svensson\" | #listview_expandablerow_secondText \"Fall down\" | #listview_expandablerow_thirdText \"Alarm created\"", Row(screen, "0.0"));
            Shows("\"Notification label\"", Row(screen, "1"));
            Shows("\"Olof Nilsson\" | #listview_expandablerow_secondText \"Battery low\"", Row(screen, "1.0"));
            screen = OpenKarlsAlarm();
            Shows("TextView #carrierName \"Karl Svensson\"", screen);
            Shows("TabLayout #carrierprofile_tabs: DETAILS TAB NAME | [MAP TAB NAME]", screen);
        }

        [Fact]
        public void ActiveAlarm_AcceptHandleArriveEnd_OpenedAgainOffersTheButtonsOfItsState()
        {
            LogIn();
            // Comparing the whole ordered button list means an extra, missing or reordered action
            // fails the step.
            Assert.Equal("#accept_alarm #deny_alarm", Buttons(OpenKarlsAlarm()));
            Assert.Equal("#handle_alarm #forward_alarm", Buttons(Do("tap accept_alarm")));
            Assert.Equal(AlarmStatus.AlarmAccepted, HeldAlarm(1).Status);
            // Reopening shows that the accepted state comes back from the backend, not only from
            // the screen the tap left behind.
            Assert.Equal("#handle_alarm #forward_alarm", Buttons(Reopen()));
            // Both questions in the handle dialog are answered no before the handle button is
            // tapped.
            Do("tap handle_alarm", "check fragment_handle_alarm_dialog__radiobutton__pick_up_no", "check fragment_handle_alarm_dialog__radiobutton__exception_no");
            Assert.Equal("#arrived_at_carrier #end_alarm", Buttons(Do("tap fragment_handle_alarm_dialog__button__handle")));
            Assert.Equal(AlarmStatus.AlarmHandled, HeldAlarm(1).Status);
            Assert.Equal("#arrived_at_carrier #end_alarm", Buttons(Reopen()));
            // Arriving is recorded on the user's own entry, while the alarm's status stays as it
            // was.
            Assert.Equal("#end_alarm", Buttons(Do("tap arrived_at_carrier", "check ConnectedWithPersonYes", "tap Save")));
            Assert.Equal(AlarmEventType.ArrivedAtCarrier, AnnasState);
            Assert.Equal("#end_alarm", Buttons(Reopen()));
            // Each pair checks two radio buttons. The notes asserted below show that the later
            // choice in each pair is the one that is saved.
            Do("tap end_alarm", "check fragment_edit_condition__radiobutton__plan", "check fragment_edit_condition__radiobutton__no_action",
                "check fragment_edit_condition__radiobutton__returned_yes", "check fragment_edit_condition__radiobutton__returned_no");
            Shows("FloatingActionButton #startTracking", Do("tap fragment_common__button__end"));
            Assert.True(HeldAlarm(1).Processed);
            Assert.Equal("Type=NoActionNeeded; IsReturnedHome=False", Store.EventsOf(1).Single(e => e.Type == AlarmEventType.AlarmEnded).Notes);
            // After the alarm ends it is processed and no longer appears as row 0.0; Row returns
            // an empty string for an absent row.
            Assert.Equal("", Row(Do("menu nav_alarmlist"), "0.0"));
        }

        [Fact]
        public void ActiveAlarm_ForwardedToAColleague()
        {
            LogIn();
            OpenKarlsAlarm();
            // The @0.0 suffix checks the box inside list row 0.0 of the forward list.
            var screen = Do("tap accept_alarm", "tap forward_alarm", "check forwardUserCheckBox@0.0");
            Shows("#forwardUserCheckBox [x] Bertil Berg", Row(screen, "0.0"));
            Shows("TextView #ForwardAlarmTitle \"Forward alarm title\"", screen);
            Shows("TextView #ForwardAlarmToTitle \"Forward alarm to\"", screen);
            screen = Do("tap ContinueButton");
            Shows("#listview_expandablerow_thirdText \"Alarm forwarded\"", Row(screen, "0.0"));
            Assert.Equal(AlarmStatus.AlarmForwarded, HeldAlarm(1).Status);
            // The forward target, user id 2, gets its own entry with type ForwardCreated.
            Assert.Equal(AlarmEventType.ForwardCreated, HeldAlarm(1).UserAlarms.Single(u => u.UserId == 2).Type);
            // The user who forwarded the alarm is still offered handle and forward when the alarm
            // is opened from the list.
            Assert.Equal("#handle_alarm #forward_alarm", Buttons(Do("tap listview_expandablerow_background@0.0")));
        }

        [Fact]
        public void DeclinedAlarm_OffersOnlyAccept_AndIsMarkedInTheList()
        {
            LogIn();
            OpenKarlsAlarm();
            Do("tap deny_alarm");
            Assert.Equal(AlarmEventType.AlarmDeclined, AnnasState);
            // Declining changes only the user's own entry; the alarm itself keeps the status
            // AlarmCreated.
            Assert.Equal(AlarmStatus.AlarmCreated, HeldAlarm(1).Status);
            Assert.Equal("#accept_alarm", Buttons(Reopen()));
            Shows("#listview_expandablerow_declined", Row(Do("menu nav_alarmlist"), "0.0"));
        }
    }
}
