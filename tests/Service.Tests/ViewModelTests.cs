/*
 * Exercises the service layer and its view models against an HTTP fixture. Each test scripts
 * responses per method and path with On, runs a view model or service call, then checks both the
 * resulting state and the requests the fixture logged. Tests in the "Service" collection share one
 * fixture and run one at a time, which matters because some also change a process-wide environment
 * variable and services held by the IoC container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using LanroNor.Common.DTO;
using LanroNor.Common.Enumerators;
using LanroNor.Common.Exodus.Messages.Queries.Carriers;
using LanroNor.Common.Extensions;
using RendaVan.Domain;
using RendaVan.Service;
using RendaVan.Service.ViewModels;
using Xunit;

namespace Service.Tests
{
    /// <summary>
    /// The collection attribute hands every test the same ServiceFixture and keeps these tests from
    /// running in parallel with each other.
    /// </summary>
    [Collection("Service")]
    public class ViewModelTests
    {
        readonly ServiceFixture _fx;
        /// <summary>
        /// Id 7 matches the profile and schedule routes used below, and HomeDepartmentID 3 matches
        /// the department Id returned there.
        /// </summary>
        static readonly MobileUser Saved = new MobileUser { Id = 7, UserName = "anna@example.org", AuthToken = "t", FirstName = "Anna", LastName = "Berg", CustomerId = 2, HomeDepartmentID = 3, PulPolicyAccepted = true };

        public ViewModelTests(ServiceFixture fx)
        {
            _fx = fx;
            // xUnit builds a new instance for each test, so this reset runs before every test and
            // clears routes and call logs left by the previous one.
            fx.Reset(Saved);
        }

        [Theory]
        [InlineData(401, true)]
        [InlineData(500, false)]
        public async Task An_error_status_gives_an_error_model_and_only_401_is_Unauthorized(int status, bool unauthorized)
        {
            // The service call and vm.Initialize both hit this route. A 401 must yield the
            // "Unauthorized" error code, while a 500 yields some other code.
            _fx.On("POST /api/alarms/allmin/", status);
            var service = SimpleIoc.Default.GetInstance<IBravanexService>();
            var vm = new AlarmListViewModel();

            var response = await service.GetAllAlarmsAsync(vm.CurrentUser, new LanroNor.Common.Helpers.AlarmSearchParameters());
            await vm.Initialize();

            Assert.Null(response.Result);
            Assert.Equal(unauthorized, response.Error.ErrorCode == "Unauthorized");
            Assert.Equal(unauthorized, vm.Unauthorized);
            // The general error text is the fetch-failure message whichever status was returned.
            Assert.Equal(vm.CantFetchAlarmMessage, vm.GeneralErrorMessage);
        }

        [Fact]
        public async Task Accepting_an_alarm_with_an_expired_login_sets_Unauthorized()
        {
            _fx.On("GET /api/alarms/accept", 401);
            var vm = new CarrierProfileViewModel { Id = 5, CurrentCarrierId = 5, ActiveAlarmId = 9 };

            await vm.SendAcceptAlarm();

            Assert.True(vm.Unauthorized);
            // After a failed accept, the carrier details must not be fetched again.
            Assert.Empty(_fx.CallsTo("GET", "/api/carriers/5"));

            _fx.On("GET /api/carriers/5", 401);
            var profile = new CarrierProfileViewModel { CurrentCarrierId = 5 };
            await profile.UpdateCarrierDetails();
            Assert.True(profile.Unauthorized);
        }

        [Theory]
        [InlineData(401, typeof(UnauthorizedAccessException))]
        [InlineData(500, typeof(Exception))]
        public async Task RequestDispatcher_tells_401_from_other_failures(int status, Type expected)
        {
            _fx.On("POST /api/exodus", status, "refused");
            var dispatcher = new RequestDispatcher(_fx.BaseUrl, new Dictionary<string, string> { { "UserName", "anna" } });

            // ThrowsAnyAsync also accepts derived types, so the exact type is compared next: for
            // 500 it must be plain Exception, not a subclass.
            var error = await Assert.ThrowsAnyAsync<Exception>(() => dispatcher.Handle(new GetMinCarriersByDepartmentRequest(3)));

            Assert.Equal(expected, error.GetType());
            Assert.EndsWith("refused", error.Message);
            // The dictionary passed to the dispatcher arrives as request headers, and Single also
            // proves exactly one request was made.
            Assert.Equal("anna", _fx.Calls.Single().Headers["UserName"]);
        }

        [Fact]
        public async Task MyProfile_shows_the_schedule_that_is_valid_now()
        {
            var now = DateTime.Now;
            var today = now.ToWeekDay();
            _fx.On("GET /api/users/profile/7", 200, new UserDTO { Id = 7, Departments = new List<DepartmentDTO> { new DepartmentDTO { Id = 3, Name = "Nord" } } });
            // Only the first schedule applies now. The second covers the right hours, but the mask
            // removes today's weekday. The third starts two hours from now. At 10:30 the expected
            // text is "09:30 - 11:30".
            _fx.On("GET /api/schedules/alarmRecipient/departmentSchedule/7", 200, new[]
            {
                new AlarmRecipientScheduleDTO { DaysOfWeek = WeekDay.All, StartDate = now.AddHours(-1), EndDate = now.AddHours(1) },
                new AlarmRecipientScheduleDTO { DaysOfWeek = WeekDay.All & ~today, StartDate = now.AddHours(-1), EndDate = now.AddHours(2) },
                new AlarmRecipientScheduleDTO { DaysOfWeek = WeekDay.All, StartDate = now.AddHours(2), EndDate = now.AddHours(3) },
            });
            var vm = new MyProfileViewModel();

            await vm.Initialize();

            Assert.Equal("Nord", vm.HomeDepartmentName);
            Assert.Equal($"{now.AddHours(-1):HH:mm} - {now.AddHours(1):HH:mm}", vm.RecipientTime);

            // Registering the same route again replaces its response. Null departments must
            // produce the fallback texts.
            _fx.On("GET /api/users/profile/7", 200, new UserDTO { Id = 7, Departments = null });
            vm = new MyProfileViewModel();
            await vm.Initialize();
            // The tuple compares both fallback texts in one assertion.
            Assert.Equal((vm.NoDefaultDepartment, vm.NotRecipientText), (vm.HomeDepartmentName, vm.RecipientTime));
        }

        /// <summary>A note on an alarm has no screen: it goes from the view model over Exodus to the backend stand-in.</summary>
        [Fact]
        public async Task A_note_on_an_alarm_is_kept_by_the_backend()
        {
            var service = SimpleIoc.Default.GetInstance<IBravanexService>();
            // Port 0 lets the OS choose a free port, and BaseUrl reports the one actually bound.
            using var backend = Backend.BackendServer.Start("http://127.0.0.1:0/");
            // The finally block points the variable back at the fixture so later tests reach it
            // again.
            Environment.SetEnvironmentVariable("RENDAVAN_SERVER_URL", backend.BaseUrl);
            try
            {
                Assert.NotNull((await service.LoginAsync("anna@example.com", "anna123", false)).Result);
                var vm = SimpleIoc.Default.GetInstance<CarrierProfileViewModel>();
                vm.CurrentCarrierId = 1; // Karl Svensson, whose alarm 1 is active

                await vm.Initialize();

                Assert.True(await vm.AddCustomNote("Came home"));
                // The note must be stored as an event of alarm 1 with type CustomNote.
                Assert.Equal("Came home", backend.Store.EventsOf(1).Single(e => e.Type == AlarmEventType.CustomNote).Notes);
            }
            finally
            {
                Environment.SetEnvironmentVariable("RENDAVAN_SERVER_URL", _fx.BaseUrl);
                // The shared service instance is also switched back from the test server before
                // the next test uses it.
                service.SetUseTestServer(false);
            }
        }

        [Fact]
        public async Task SendDeviceCommand_goes_to_every_device_and_succeeds_only_if_all_do()
        {
            _fx.On("GET /api/keruve/command/11", 200);
            _fx.On("GET /api/keruve/command/12", 500);
            _fx.On("GET /api/minifinder/command/13", 200);
            var vm = new CarrierProfileViewModel();
            var service = SimpleIoc.Default.GetInstance<IBravanexService>();
            var tags = new List<DeviceDTO> { new DeviceDTO { Id = 11, DeviceType = DeviceType.Keruve }, new DeviceDTO { Id = 12, DeviceType = DeviceType.Keruve } };

            // Device 12 answers 500, so the pair fails. Device 11 alone succeeds. An empty list
            // returns null rather than a false result.
            Assert.False((await service.SendForceLocate(tags, Saved)).Result);
            Assert.True((await service.SendForceLocate(tags.Take(1).ToList(), Saved)).Result);
            Assert.Null(await service.SendForceLocate(new List<DeviceDTO>(), Saved));
            // The log shows one request per device for the pair, then one for the single device,
            // and none for the empty list.
            Assert.Equal(new[] { "?id=11&command=ForceLocate", "?id=12&command=ForceLocate", "?id=11&command=ForceLocate" },
                _fx.Calls.Where(c => c.Path.StartsWith("/api/keruve/")).Select(c => c.Query));

            // A Breathalyzer device is sent to the minifinder route with its own command string
            // instead of the keruve one.
            vm.Devices.Add(new DeviceDTO { Id = 13, DeviceType = DeviceType.Breathalyzer });
            Assert.True(await vm.SendForceLocate());
            Assert.Equal("?id=13&command=Reboot9The", _fx.CallsTo("GET", "/api/minifinder/command/13").Single().Query);
            // With this route now answering 500, the same call must report failure.
            _fx.On("GET /api/minifinder/command/13", 500);
            Assert.False(await vm.SendForceLocate());
        }
    }
}
