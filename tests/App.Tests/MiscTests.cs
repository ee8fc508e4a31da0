/*
 * Checks the help, profile and push screens after a login, using the same scripted steps and
 * screen dumps as the login tests. Help and profile are opened after an alarm has been opened, so
 * the tests also check that the alarm's carrier header does not follow onto those screens. The
 * push test reads the tokens the server stored and drives token refresh, message arrival and
 * tapping the notification, both logged in and logged out.
 */
using Firebase.Iid;
using Xunit;

namespace App.Tests
{
    /// <summary>Help, my profile and push messages.</summary>
    public class MiscTests : AppTest
    {
        [Fact]
        public void Help_DialsSupport_AnswersQuestions_ShowsTheGuide()
        {
            LogIn();
            OpenKarlsAlarm();
            var screen = Do("menu nav_help");
            Assert.DoesNotContain("#carrierName", screen); // the carrier's header stays with the carrier
            // The phone button raises a dial intent rather than placing the call itself.
            Shows("INTENT android.intent.action.DIAL tel:+46 8 123 456", Do("tap profile_help_phone_button"));
            Shows("TextView #AnswerLabel \"Qand a answer two\"", Do("tap profile_help_question", "tap QuestionTwo"));
            Shows("Toolbar #toolbar_main \"Help title\"\nToolbar #toolbar \"\"", Do("back")); // back: only the help screen's own title
            Shows("WebView #help_guide_pdf url=https://docs.google.com/viewer?embedded=true&url=https://", Do("menu nav_help", "tap profile_device_guide"));
        }

        [Fact]
        public void MyProfile_ShowsNameAndHomeDepartment()
        {
            LogIn();
            OpenKarlsAlarm();
            var screen = Do("menu nav_myprofile");
            Assert.DoesNotContain("#carrierName", screen);
            Shows("TextView #newUserInputNameLabel \"Anna Andersson\"", screen);
            Shows("TextView #HomeDepartment \"Ward North\"", screen);
        }

        [Fact]
        public void Push_TokenIsSentAtLoginAndOnRefresh_AMessageRaisesANotificationThatOpensHome()
        {
            LogIn();
            var tokens = Store.PushTokens;
            // The server stores the device's current Firebase token under key 1.
            Assert.Equal(FirebaseInstanceId.Instance.Token, tokens[1].Token);
            // Clearing the stored tokens first proves that the refresh step sends the token again
            // on its own.
            tokens.Clear();
            Do("token-refresh");
            Assert.Equal(FirebaseInstanceId.Instance.Token, tokens[1].Token);
            Shows("\"Alarm\" Karl has fallen", Do("push Alarm|Karl has fallen"));
            // Tapping the notification opens the active alarms list even while another screen is
            // showing.
            Shows("Toolbar #toolbar \"Active alarms title\"", Do("menu nav_help", "tap-notification"));
            Do("menu nav_logout", "push Alarm|Karl has fallen");
            Assert.StartsWith("=== LoginActivity", Do("tap-notification")); // no user: login first
        }
    }
}
