/*
 * Drives the app through its login flows with scripted phone steps, then checks the screen text
 * and the server-side Store after each step. A test acts with Do or LogIn and reads the result as
 * a screen dump whose first line names the current activity. Sessions, Users and PasswordReminders
 * in the Store show what actually reached the server, so a test can tell a blocked login from one
 * that only looks blocked on screen. Restart and a server restart check what survives when the app
 * or the server starts again.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace App.Tests
{
    /// <summary>Start, log in, second factor, privacy terms, password reset, log out.</summary>
    public class LoginTests : AppTest
    {
        /// <summary>
        /// Server-side session table; an empty table means no login got through, whatever the
        /// screen shows.
        /// </summary>
        IReadOnlyDictionary<string, int> Sessions => Store.Sessions;

        [Fact]
        public void Start_ShowsLogin_AndHomeOnceAUserIsSaved()
        {
            Assert.StartsWith("=== LoginActivity", Phone.Screen());
            // Only a remembered login lets the next start skip the login screen; the log-out test
            // below checks the opposite case.
            LogIn(remember: true);
            var screen = Restart();
            Assert.StartsWith("=== HomeActivity", screen);
            Shows("\"Karl Svensson\"", Row(screen, "0.0"));
        }

        [Fact]
        public void LogIn_EmptyFields_GiveFieldMessages()
        {
            var screen = Do("tap loginButton");
            Shows("#usernameInputLayout hint=\"Username input label\" error=\"Username empty error\"", screen);
            Shows("#passwordInputLayout hint=\"Password input label\" error=\"Password empty error\"", screen);
            // Filling only the username clears its error but keeps the password one, so each field
            // is checked on its own and nothing is sent while any field is empty.
            screen = Do("type usernameInput anna@example.com", "tap loginButton");
            Assert.DoesNotContain("Username empty error", screen);
            Shows("error=\"Password empty error\"", screen);
            Assert.StartsWith("=== LoginActivity", screen);
            Assert.Empty(Sessions);
        }

        [Fact]
        public void LogIn_WrongPasswordShowsAMessage_TheRightOneGoesHome()
        {
            var screen = Do("type usernameInput anna@example.com", "type passwordInput anna124", "tap loginButton");
            Shows("--- ALERT \"General erro heading\": Wrong credentials error", screen);
            Assert.Empty(Sessions);
            // Dismissing the alert keeps the typed username, so only the password is retyped
            // before the second try succeeds.
            screen = Do("tap positive", "type passwordInput anna123", "tap loginButton");
            Assert.StartsWith("=== HomeActivity", screen);
            // Exactly one session exists, and its value is 1 for this default login.
            Assert.Equal(1, Sessions.Values.Single());
        }

        [Fact]
        public void LogIn_WithATestServerAddress_AsksFirst()
        {
            // A username on this domain makes the app ask about a test server before sending
            // anything, which the Sessions check right after confirms.
            var screen = Do("type usernameInput nils@konto.se", "type passwordInput nils123", "tap loginButton");
            Shows("--- ALERT \"Test server dialog fragment title\": Test server dialog fragment description", screen);
            Assert.Empty(Sessions);
            // Declining the dialog still goes on with the login, which ends with the ordinary
            // wrong-credentials message.
            Shows("Wrong credentials error", Do("tap negative"));
        }

        [Fact]
        public void SecondFactor_WrongCodeShowsAMessage_TheRightOneGoesHome()
        {
            // This user has a second factor, so a correct password stops on the code screen and no
            // session exists yet.
            Assert.StartsWith("=== MultifactorActivity", LogIn("bertil"));
            Assert.Empty(Sessions);
            Shows("SNACKBAR \"Wrong credentials error\"", Do("type secretInputText 111111", "tap multifactorLoginButton"));
            Assert.StartsWith("=== HomeActivity", Do("type secretInputText 123456", "tap multifactorLoginButton"));
            // The session's value is 2 for this user, against 1 for the default login.
            Assert.Equal(2, Sessions.Values.Single());
        }

        [Fact]
        public void PrivacyTerms_RejectLogsOut_AcceptGoesHome()
        {
            // Rejecting the privacy terms returns to login instead of going home, and logging in
            // again shows the terms once more.
            Assert.StartsWith("=== GdprActivity", LogIn("cecilia"));
            Assert.StartsWith("=== LoginActivity", Do("tap backButtonLabelGdpr"));
            Assert.StartsWith("=== GdprActivity", LogIn("cecilia"));
            Assert.StartsWith("=== HomeActivity", Do("tap acceptGdprButton"));
            // Acceptance is stored on the server's user record with Id 3.
            Assert.True(Store.Users.Single(u => u.Id == 3).PulPolicyAccepted);
        }

        [Fact]
        public void ResetPassword_ChecksTheAddress_ThenShowsSuccess()
        {
            // An empty address and a malformed one are both rejected in the app; the empty
            // reminder list shows that neither reached the server.
            Shows("SNACKBAR \"Email empty error\"", Do("tap forgotPasswordText", "tap resetPasswordButton"));
            Shows("SNACKBAR \"Email wrong format error\"", Do("type emailInputText anna.example.com", "tap resetPasswordButton"));
            Assert.Empty(Store.PasswordReminders);
            Shows("#resetPasswordSubtitle \"Reset password success label\"", Do("type emailInputText anna@example.com", "tap resetPasswordButton"));
            Assert.Equal(new[] { "anna@example.com" }, Store.PasswordReminders);
        }

        [Fact]
        public void LogOut_KeepsTheName_AndTheNextStartAsksToLogIn()
        {
            LogIn(remember: true);
            var screen = Do("menu nav_logout");
            Assert.StartsWith("=== LoginActivity", screen);
            Assert.Empty(Store.Sessions); // the server no longer accepts the old login
            Shows("EditText #usernameInput \"anna@example.com\"", screen);
            // The restart lands on login, so logging out also drops the remembered flag set by
            // LogIn above.
            Assert.StartsWith("=== LoginActivity", Restart());
        }

        [Theory]
        [InlineData("menu nav_alarmlist")]
        [InlineData("menu nav_mydepartments")]
        public void ExpiredLogin_LeadsBackToLogin(string step)
        {
            LogIn();
            Server.Stop();
            StartServer(Server.BaseUrl); // the same server restarted knows no tokens: the login has expired
            Shows("--- ALERT \"Info key\": Login again", Phone.Do(step));
            // Confirming the alert leads to the login screen for both menu steps of the theory.
            Assert.StartsWith("=== LoginActivity", Do("tap positive"));
        }
    }
}
