using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using RendaVan.Domain;
using RendaVan.Service.ViewModels;
using Xunit;

namespace Service.Tests
{
    [Collection("Service")]
    public class LoginTests
    {
        readonly ServiceFixture _fx;

        public LoginTests(ServiceFixture fx)
        {
            _fx = fx;
            fx.Reset();
        }

        static MobileUser User(bool multifactor = false, bool termsAccepted = true) => new MobileUser
        {
            Id = 7, UserName = "anna@example.org", AuthToken = "secret-token", FirstName = "Anna", LastName = "Berg",
            MultifactorEnabled = multifactor, MultifactorToken = multifactor ? "mf-token" : null, PulPolicyAccepted = termsAccepted
        };

        /// <summary>The names of the flags that were raised to true, in order.</summary>
        static List<string> Signals(LoginViewModel vm)
        {
            var raised = new List<string>();
            vm.PropertyChanged += (s, e) =>
            {
                if ((e.PropertyName == nameof(vm.SuccessfulLogin) && vm.SuccessfulLogin)
                    || (e.PropertyName == nameof(vm.MultifactorEnabled) && vm.MultifactorEnabled)
                    || (e.PropertyName == nameof(vm.GdprAccepted) && vm.GdprAccepted))
                    raised.Add(e.PropertyName);
            };
            return raised;
        }

        [Fact]
        public async Task Login_success_saves_the_user_and_sends_the_push_token()
        {
            _fx.On("POST /api/account/login", 200, User());
            _fx.On("GET /api/account/updatepushtoken", 200, true);
            var vm = new LoginViewModel();
            var signals = Signals(vm);

            await vm.Login("anna@example.org", "pw");

            Assert.Equal(new[] { "SuccessfulLogin" }, signals);
            var login = JObject.Parse(_fx.CallsTo("POST", "/api/account/login").Single().Body);
            Assert.Equal("pw", (string)login["Password"]);
            Assert.Equal("anna@example.org", vm.CurrentUser.UserName);
            Assert.Equal("device-1", vm.CurrentUser.PushRegistrationToken);
            var push = _fx.CallsTo("GET", "/api/account/updatepushtoken").Single();
            Assert.Equal("?platform=android&token=device-1", push.Query);
            Assert.Equal("anna@example.org", push.Headers["UserName"]);
            Assert.StartsWith("Android;", push.Headers["DeviceInfo"]);
            Assert.False(string.IsNullOrEmpty(push.Headers["AuthHeader"]));
        }

        [Fact]
        public async Task Login_rejects_empty_fields_and_wrong_credentials()
        {
            _fx.On("POST /api/account/login", 401);
            var vm = new LoginViewModel();

            await vm.Login("", "pw");
            Assert.Equal("LoginViewLabels_ErrorMessages_UsernameEmptyError", vm.UsernameValidationErrorMessage);
            Assert.Empty(_fx.Calls);

            await vm.Login("anna@example.org", "wrong");
            Assert.Equal("LoginViewLabels_ErrorMessages_WrongCredentialsError", vm.GeneralErrorMessage);
            Assert.Null(vm.CurrentUser);
            Assert.Empty(_fx.CallsTo("GET", "/api/account/updatepushtoken"));
        }

        [Fact]
        public async Task Login_with_second_factor_asks_for_the_code_then_logs_in()
        {
            _fx.On("POST /api/account/login", 200, User(multifactor: true));
            _fx.On("POST /api/account/multifactorLogin", 200, User());
            var vm = new LoginViewModel();
            var signals = Signals(vm);

            await vm.Login("anna@example.org", "pw");
            Assert.Equal(new[] { "MultifactorEnabled" }, signals);
            Assert.Equal("mf-token", vm.MultifactorToken);

            await vm.LoginMF(vm.MultifactorToken, "123456");
            var step2 = JObject.Parse(_fx.CallsTo("POST", "/api/account/multifactorLogin").Single().Body);
            Assert.Equal("mf-token", (string)step2["Token"]);
            Assert.Equal("123456", (string)step2["Secret"]);
            Assert.Equal(new[] { "MultifactorEnabled", "SuccessfulLogin" }, signals);
        }

        [Fact]
        public async Task Login_without_accepted_terms_shows_them_and_accepting_sends_the_user_id()
        {
            _fx.On("POST /api/account/login", 200, User(termsAccepted: false));
            _fx.On("GET /api/users/gdpraccept/7", 200, true);
            var vm = new LoginViewModel();
            var signals = Signals(vm);

            await vm.Login("anna@example.org", "pw");
            Assert.Equal(new[] { "GdprAccepted" }, signals);
            Assert.Equal(7, vm.CurrentUser.Id);

            Assert.True(await vm.AcceptGdpr());
            Assert.Single(_fx.CallsTo("GET", "/api/users/gdpraccept/7"));
        }
    }
}
