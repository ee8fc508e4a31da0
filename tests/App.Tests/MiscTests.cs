using Firebase.Iid;
using Xunit;

namespace App.Tests
{
    /// <summary>Help, my profile and push messages (jobs 18, 19, 21).</summary>
    public class MiscTests : AppTest
    {
        [Fact]
        public void Help_DialsSupport_AnswersQuestions_ShowsTheGuide()
        {
            LogIn();
            Shows("INTENT android.intent.action.DIAL tel:", Do("menu nav_help", "tap profile_help_phone_button"));
            Shows("TextView #AnswerLabel \"Qand a answer two\"", Do("tap profile_help_question", "tap QuestionTwo"));
            Shows("WebView #help_guide_pdf url=https://docs.google.com/viewer?embedded=true&url=https://", Do("menu nav_help", "tap profile_device_guide"));
        }

        [Fact]
        public void MyProfile_ShowsNameAndHomeDepartment()
        {
            LogIn();
            var screen = Do("menu nav_myprofile");
            Shows("TextView #newUserInputNameLabel \"Anna Andersson\"", screen);
            Shows("TextView #HomeDepartment \"Ward North\"", screen);
        }

        [Fact]
        public void Push_TokenIsSentAtLoginAndOnRefresh_AMessageRaisesANotificationThatOpensHome()
        {
            LogIn();
            var tokens = Store.PushTokens;
            Assert.Equal(FirebaseInstanceId.Instance.Token, tokens[1].Token);
            tokens.Clear();
            Do("token-refresh");
            Assert.Equal(FirebaseInstanceId.Instance.Token, tokens[1].Token);
            Shows("\"Alarm\" Karl has fallen", Do("push Alarm|Karl has fallen"));
            Shows("Toolbar #toolbar \"Active alarms title\"", Do("menu nav_help", "tap-notification"));
        }
    }
}
