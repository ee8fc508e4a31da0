/*
 * Fills the profile screen: the user's name, home department and whether they are an alarm
 * recipient right now. Initialize reads the saved user, shows loading placeholders and fetches the
 * profile. Only after MyProfile is set does it call GetAlarmRecipientSchedules, which collects the
 * schedules for every profile department into _schedules. Initialize then picks the schedule that
 * is valid now and ends latest in the day and formats its times, or shows the not-recipient text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using Plugin.Connectivity;
using LanroNor.Common.DTO;
using RendaVan.Domain;

namespace RendaVan.Service.ViewModels
{
    public class MyProfileViewModel : BaseViewModel
    {
        #region Fields

        private readonly IBravanexService _service;

        private UserDTO _myProfile;
        private string _recipientTime;
        private string _profileName;
        private string _homeDepartmentName;

        public string Title => Translator.GetString("MyProfileViewLabels_Title");
        public string LoadingText => Translator.GetString("MyProfileViewLabels_LoadingText");
        public string HomeDepartmentLabel => Translator.GetString("MyProfileViewLabels_HomeDepartmentLabel");
        public string AlarmRecipient => Translator.GetString("MyProfileViewLabels_AlarmRecipient");
        public string RecipientLabel => Translator.GetString("MyProfileViewLabels_RecipientLabel");
        public string NotRecipientText => Translator.GetString("MyProfileViewLabels_NotRecipientText");
        public string NoDefaultDepartment => Translator.GetString("MyProfileViewLabels_NoDefaultDepartment");

        /// <summary>
        /// Replaced as a whole by GetAlarmRecipientSchedules. Starting empty lets Initialize's
        /// search run even if that method skipped loading.
        /// </summary>
        private List<AlarmRecipientScheduleDTO> _schedules = new List<AlarmRecipientScheduleDTO>();

        

        #endregion

        #region Initializers

        public MyProfileViewModel()
        {
            _service = SimpleIoc.Default.GetInstance<IBravanexService>();
        }

        #endregion

        #region Properties

        public UserDTO MyProfile
        {
            get { return _myProfile; }
            set { Set(ref _myProfile, value); }
        }

        public string RecipientTime
        {
            get { return _recipientTime; }
            set { Set(ref _recipientTime, value); }
        }

        public string ProfileName
        {
            get { return _profileName; }
            set { Set(ref _profileName, value); }
        }

        public string HomeDepartmentName
        {
            get { return _homeDepartmentName; }
            set { Set(ref _homeDepartmentName, value); }
        }

        #endregion

        #region Methods

        public async Task Initialize()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                var savedUser = GetSharedPreference<MobileUser>("SavedUserKey");
                ProfileName = savedUser.FirstName + " " + savedUser.LastName;
                // Placeholders are set only when empty, so values from an earlier run stay visible
                // while the data reloads.
                if (string.IsNullOrEmpty(HomeDepartmentName))
                {
                    HomeDepartmentName = CommonLoading;
                }

                if (string.IsNullOrEmpty(RecipientTime))
                {
                    RecipientTime = CommonLoading;
                }

                var responseModel = await _service.GetMyProfileInfoAsync(savedUser);
                // On a missing response or Result the method returns early, leaving the loading
                // placeholders in place.
                if (responseModel == null || responseModel.Result == null)
                {
                    return;
                }

                if (responseModel?.Error?.ErrorCode == UnauthorizedText)
                {
                    Unauthorized = true;
                    return;
                }

                MyProfile = responseModel.Result;
                // The home department is found by matching its Id to the saved user's
                // HomeDepartmentID. No match, or no Departments list, gives NoDefaultDepartment.
                HomeDepartmentName = MyProfile.Departments?.Find(a => a.Id == savedUser.HomeDepartmentID)?.Name ??
                                    NoDefaultDepartment;
                await GetAlarmRecipientSchedules();
                // Taken once so every schedule is tested against the same instant.
                var now = DateTime.Now;
                var schedule = _schedules.FindAll(a => a.IsValidForTime(now)) ?? new List<AlarmRecipientScheduleDTO>();

                // Keeps the schedule with the latest end time of day and compares only TimeOfDay,
                // so the date is ignored. Example: valid schedules ending 16:00 and 22:00 keep the
                // 22:00 one; when end times are equal, the later one in the list wins.
                var first = schedule.Any() ? schedule.Aggregate((item1, item2) => item1.EndDate.TimeOfDay > item2.EndDate.TimeOfDay ? item1 : item2) : null;
               
                if (first != null)
                {
                    // Formats as hours and minutes, for example 08:00 - 22:00.
                    RecipientTime = $"{first.StartDate:HH:mm} - {first.EndDate:HH:mm}";
                }
                else
                {
                    RecipientTime = NotRecipientText;
                }

                // Writes the saved user back under the same key it was read from.
                SaveSharedPreference("SavedUserKey", savedUser);
            }
            else
            {
                GeneralErrorMessage = NotConnectedErrorMessage;
            }
        }

        /// <summary>
        /// Expects MyProfile to be set; a profile without Departments gives no schedules.
        /// </summary>
        public async Task GetAlarmRecipientSchedules()
        {
            // When offline, nothing is fetched and _schedules keeps its earlier contents.
            if (CrossConnectivity.Current.IsConnected)
            {
                var alarmReceiverSchedules = new List<AlarmRecipientScheduleDTO>();

                foreach (var department in MyProfile.Departments ?? new List<DepartmentDTO>())
                {
                    // One request per department, each awaited in turn, so the calls run one after
                    // another rather than together.
                    var receiversResponse = await _service.GetAlarmRecipientSchedules(CurrentUser, department.Id);

                    // A department whose request returned no Result adds nothing. The loop goes on
                    // to the remaining departments, setting Unauthorized if that was the error.
                    if (receiversResponse?.Result != null)
                    {
                        alarmReceiverSchedules.AddRange(receiversResponse.Result);
                    }
                    else if (receiversResponse?.Error?.ErrorCode == UnauthorizedText)
                    {
                        Unauthorized = true;
                    }
                }

                _schedules = alarmReceiverSchedules;
            }
        }

        #endregion
    }
}
