/*
 * Defines the lookup keys for localizable label text as string constants, grouped into nested
 * classes by screen, dialog or message set, so callers write something like
 * LabelConstants.LoginViewLabels.ErrorMessages.UsernameEmptyError instead of a literal. Most key
 * strings are built from the enclosing class names and the constant name joined by underscores,
 * but several keys use a different prefix or a different word than their constant name. What has
 * to match a labels entry is always the string value, never the C# name. Almost every member is
 * const, so its value is copied into each compiled caller, while the AlarmDialog group mixes in
 * static fields that are read at run time.
 */
namespace RendaVan.Common.Constants
{
    /// <summary>
    /// Constants holding keys to entries in the labels.json files that can be localized
    /// </summary>
    public static class LabelConstants
    {
        /// <summary>
        /// Holds a single key, and its string starts with "Notification_" rather than
        /// "NotificationLabels_". Searching the labels data for the class name will not find the
        /// entry; search for the string instead.
        /// </summary>
        public class NotificationLabels
        {
            /// <summary>
            /// Being const, this value is baked into every assembly that references it. Changing
            /// the string takes effect elsewhere only after those assemblies are rebuilt, and the
            /// same holds for every const in this file.
            /// </summary>
            public const string NotificationAlarmTitle = "Notification_AlarmTitle";
        }

        /// <summary>
        /// The general labels word
        /// </summary>
        public class GeneralLabels
        {
            /// <summary>
            /// This group holds text shared across screens (buttons, yes/no, busy and error
            /// messages), so editing one of these entries changes wording in every place that uses
            /// the key.
            /// </summary>
            public const string LoggingOut = "GeneralLabels_LoggingOut";
            /// <summary>
            /// Each weekday has its own key and no indexed form exists. Code that turns a day value
            /// into an abbreviation must pick among these seven constants itself, and the order of
            /// declaration carries no meaning for a const.
            /// </summary>
            public const string MondayAbbr = "GeneralLabels_MondayAbbr";
            public const string TuesdayAbbr = "GeneralLabels_TuesdayAbbr";
            public const string WednesdayAbbr = "GeneralLabels_WednesdayAbbr";
            public const string ThursdayAbbr = "GeneralLabels_ThursdayAbbr";
            public const string FridayAbbr = "GeneralLabels_FridayAbbr";
            public const string SaturdayAbbr = "GeneralLabels_SaturdayAbbr";
            public const string SundayAbbr = "GeneralLabels_SundayAbbr";
            /// <summary>
            /// Both button keys live here, not in a per-screen class, so any screen showing a back
            /// or reset button shares one translation of each.
            /// </summary>
            public const string BackButton = "GeneralLabels_BackButton";
            public const string ResetButton = "GeneralLabels_ResetButton";
            public const string Accept = "GeneralLabels_Accept";
            public const string Busy = "GeneralLabels_Busy";
            public const string Handle = "GeneralLabels_Handle";
            public const string Continue = "GeneralLabels_Continue";
            public const string Yes = "GeneralLabels_Yes";
            public const string No = "GeneralLabels_No";
            public const string Finish = "GeneralLabels_Finish";
            public const string Cancel = "GeneralLabels_Cancel";
            public const string Person = "GeneralLabels_Person";
            public const string Save = "GeneralLabels_Save";
            public const string FetchingData = "GeneralLabels_FetchingData";
            /// <summary>
            /// The constant is named in capitals while its key ends in "_OK". The string, not the
            /// C# name, must match the entry, so renaming the constant is harmless but changing the
            /// string is not.
            /// </summary>
            public const string OK = "GeneralLabels_OK";
            public const string NotConnectedErrorMessage = "GeneralLabels_NotConnectedErrorMessage";
            /// <summary>
            /// Only the key lives here. Any formatting or combining with a version number happens
            /// wherever the looked-up text is used.
            /// </summary>
            public const string AppVersionBase = "GeneralLabels_AppVersionBase";
            /// <summary>
            /// The constant name and the key suffix differ: the name is CommonLoading but the key
            /// ends in "_Loading". Look for "GeneralLabels_Loading" when editing the translation.
            /// </summary>
            public const string CommonLoading = "GeneralLabels_Loading";
            public const string TableCellId = "GeneralLabels_TableCellId";
            public const string CouldntSendInformation = "GeneralLabels_CouldntSendInformation";
            public const string LoginAgain = "GeneralLabels_LoginAgain";
            public const string InfoKey = "GeneralLabels_InfoKey";
            /// <summary>
            /// These three keys sit in GeneralLabels but carry the "ErrorMessages_" prefix, so
            /// their entries are found under that prefix in the labels data, not under
            /// "GeneralLabels_". Moving them to another class needs no data change as long as the
            /// strings stay the same.
            /// </summary>
            public const string CouldnotLoadPage = "ErrorMessages_CouldnotLoadPage";
            public const string NoConnection = "ErrorMessages_NoConnection";
            public const string UnhandledException = "ErrorMessages_UnhandledException";
        }

        /// <summary>
        /// The reset password page labels.
        /// </summary>
        public class ResetPasswordPage
        {
            /// <summary>
            /// These keys use the "ResetPasswordPage_" prefix and are separate from the keys in
            /// ResetPasswordViewLabels, which use "ResetPasswordViewLabels_". Both groups are
            /// needed because each points at different entries.
            /// </summary>
            public const string EmailEmptyError = "ResetPasswordPage_EmailEmptyError";
            public const string EmailWrongFormatError = "ResetPasswordPage_EmailWrongFormatError";
            /// <summary>
            /// The same constant name exists in LoginViewLabels.ErrorMessages with a different key
            /// string. Always qualify it with its class, because the two resolve to different
            /// entries.
            /// </summary>
            public const string GeneralErrorHeading = "ResetPasswordPage_GeneralErrorHeading";
        }

        /// <summary>
        /// The labels used in the menu drawer and header view
        /// </summary>
        public class MenuDrawerLabels
        {
            /// <summary>
            /// This group holds the keys for the drawer menu entries and the header line. Each menu
            /// item has one key, so adding a drawer item means adding both a constant and a labels
            /// entry.
            /// </summary>
            public const string MyCurrentCarrier = "MenuDrawerLabels_MyCurrentCarrier";
            public const string MyCurrentDepartment = "MenuDrawerLabels_MyCurrentDepartment";
            public const string MyDepartments = "MenuDrawerLabels_MyDepartments";
            public const string Alarmlist = "MenuDrawerLabels_Alarmlist";
            public const string MyUserProfile = "MenuDrawerLabels_MyUserProfile";
            public const string HelpSection = "MenuDrawerLabels_HelpSection";
            public const string LogOut = "MenuDrawerLabels_LogOut";
            public const string LoggedInAs = "MenuDrawerLabels_LoggedInAs";
        }

        /// <summary>
        /// The labels used on the splash screen
        /// </summary>
        public class SplashScreenViewLabels
        {
            /// <summary>
            /// This key differs from GeneralLabels.FetchingData even though the constant names
            /// match. Swapping one for the other would pull text from a different entry.
            /// </summary>
            public const string FetchingData = "SplashScreenViewLabels_FetchingData";
            public const string LoggingIn = "SplashScreenViewLabels_LoggingIn";
        }

        /// <summary>
        /// Labels and content for the login view and its subviews
        /// </summary>
        public class LoginViewLabels
        {
            /// <summary>
            /// This group holds the keys for the login form, the terms-acceptance step, two-factor
            /// entry and the loading overlays. Nested classes hold the validation messages and the
            /// test-server dialog.
            /// </summary>
            public const string WelcomeSubtitleLabel = "LoginViewLabels_WelcomeSubtitleLabel";
            public const string UsernameInputLabel = "LoginViewLabels_UsernameInputLabel";
            public const string PasswordInputLabel = "LoginViewLabels_PasswordInputLabel";
            public const string SecretInputLabel = "LoginViewLabels_SecretInputLabel";
            public const string RememberMeLabel = "LoginViewLabels_RememberMeLabel";
            public const string ForgotPasswordLabel = "LoginViewLabels_ForgotPasswordLabel";
            public const string RegisterButton = "LoginViewLabels_RegisterButton";
            public const string LoginButton = "LoginViewLabels_LoginButton";
            public const string AcceptTermsButton = "LoginViewLabels_AcceptTermsButton";
            public const string RejectTermsButton = "LoginViewLabels_RejectTermsButton";
            /// <summary>
            /// Each loading state has its own title and message key, so a loading overlay needs
            /// both constants to show a full message.
            /// </summary>
            public const string LoginLoadingTitle = "LoginViewLabels_LoginLoadingTitle";
            public const string LoginLoadingMessage = "LoginViewLabels_LoginLoadingMessage";
            public const string AcceptLoadingTitle = "LoginViewLabels_AcceptLoadingTitle";
            public const string AcceptLoadingMessage = "LoginViewLabels_AcceptLoadingMessage";

            /// <summary>
            /// The constant names say Gdpr, but every key string in this block uses "AcceptTerms".
            /// Searching the labels data for "Gdpr" finds nothing; search for
            /// "LoginViewLabels_AcceptTerms" instead.
            /// </summary>
            public const string GdprTermsIntro = "LoginViewLabels_AcceptTermsIntro";
            public const string GdprTermsSubIntro = "LoginViewLabels_AcceptTermsSubIntro";
            /// <summary>
            /// There are exactly seven numbered list items, each with its own key. Showing an
            /// eighth item needs a new constant here and a matching entry in every labels file.
            /// </summary>
            public const string GdprListItem1 = "LoginViewLabels_AcceptTermsListItem1";
            public const string GdprListItem2 = "LoginViewLabels_AcceptTermsListItem2";
            public const string GdprListItem3 = "LoginViewLabels_AcceptTermsListItem3";
            public const string GdprListItem4 = "LoginViewLabels_AcceptTermsListItem4";
            public const string GdprListItem5 = "LoginViewLabels_AcceptTermsListItem5";
            public const string GdprListItem6 = "LoginViewLabels_AcceptTermsListItem6";
            public const string GdprListItem7 = "LoginViewLabels_AcceptTermsListItem7";
            /// <summary>
            /// The final paragraph and the button description are separate keys from the numbered
            /// items, so they stay in place when items are added or removed.
            /// </summary>
            public const string GdprListFinal = "LoginViewLabels_AcceptTermsFinal";
            public const string GdprListButtonDesc = "LoginViewLabels_AcceptTermsButtonDescription";

            /// <summary>
            /// These keys cover the two-factor code screen: prompt text, description, a way back,
            /// and resending a code.
            /// </summary>
            public const string LoginCodeTwoFactorText = "LoginViewLabels_LoginCodeTwoFactorText";
            public const string TwoFactorDescription = "LoginViewLabels_TwoFactorDescription";
            public const string TwoFactorGoBack = "LoginViewLabels_TwoFactorGoBack";
            public const string DidNotGetCodeText = "LoginViewLabels_DidNotGetCodeText";
            public const string SendNewCodeText = "LoginViewLabels_SendNewCodeText";

            /// <summary>
            /// Keys in this nested class carry both prefixes, "LoginViewLabels_ErrorMessages_",
            /// mirroring the nesting. Callers must name the full path
            /// LoginViewLabels.ErrorMessages.X.
            /// </summary>
            public class ErrorMessages
            {
                /// <summary>
                /// Empty, too-short and contains-space messages exist separately for username and
                /// password, so each validation outcome maps to its own key.
                /// </summary>
                public const string UsernameEmptyError = "LoginViewLabels_ErrorMessages_UsernameEmptyError";
                public const string UsernameToShortError = "LoginViewLabels_ErrorMessages_UsernameToShortError";
                public const string PasswordEmptyError = "LoginViewLabels_ErrorMessages_PasswordEmptyError";
                public const string PasswordToShortError = "LoginViewLabels_ErrorMessages_PasswordToShortError";
                public const string WrongCredentialsError = "LoginViewLabels_ErrorMessages_WrongCredentialsError";
                public const string GeneralErrorHeading = "LoginViewLabels_ErrorMessages_GeneralErroHeading";
                public const string SecretEmptyError = "LoginViewLabels_ErrorMessages_SecretEmptyError";
                public const string WrongSecretError = "LoginViewLabels_ErrorMessages_WrongSecretError";
                public const string DeviceNotSupported = "LoginViewLabels_ErrorMessages_DeviceNotSupported";
                public const string PasswordIncludesSpace = "LoginViewLabels_ErrorMessages_PasswordIncludesSpace";
                public const string UsernameIncludesSpace = "LoginViewLabels_ErrorMessages_UsernameIncludesSpace";
            }

            /// <summary>
            /// This class holds only a title and description key for the test-server dialog, with
            /// the same nesting-based prefix as ErrorMessages.
            /// </summary>
            public class TestServerDialogFragment
            {
                public const string TestServerDialogFragmentTitle = "LoginViewLabels_TestServerDialogFragment_Title";
                public const string TestServerDialogFragmentDescription = "LoginViewLabels_TestServerDialogFragment_Description";
            }
        }

        /// <summary>
        /// Labels and content for the reset password view
        /// </summary>
        public class ResetPasswordViewLabels
        {
            /// <summary>
            /// Lookups use these strings exactly as written, so a constant's name can be changed
            /// freely as long as its value is kept.
            /// </summary>
            public const string ResetPasswordTitleLabel = "ResetPasswordViewLabels_ResetPasswordTitleLabel";
            public const string ResetPasswordSubtitleLabel = "ResetPasswordViewLabels_ResetPassswordSubtitleLabel";
            public const string ResetPasswordSuccessLabel = "ResetPasswordViewLabels_ResetPasswordSuccessLabel";
            public const string EmailInputLabel = "ResetPasswordViewLabels_EmailInputLabel";
            public const string ResetPasswordLoadingTitle = "ResetPasswordViewLabels_ResetPasswordLoadingTitle";
            public const string ResetPasswordLoadingMessage = "ResetPasswordViewLabels_ResetPasswordLoadingMessage";
        }

        /// <summary>
        /// Labels and content for the my department view
        /// </summary>
        public class MyDepartmentViewLabels
        {
            /// <summary>
            /// The class name is singular, MyDepartmentViewLabels, and it is distinct from
            /// MyDepartmentsViewLabels further down. The two groups hold different keys.
            /// </summary>
            public const string LoadingText = "MyDepartmentViewLabels_LoadingText";
            public const string CarrierSection = "MyDepartmentViewLabels_CarrierSection";
            public const string LarmReceiverSection = "MyDepartmentViewLabels_LarmReceiverSection";
            public const string AlarmDeclinedTitle = "MyDepartmentViewLabels_AlarmDeclinedTitle";
            /// <summary>
            /// Carriers and alarm receivers each have their own load-failure key, so a screen
            /// loading both can report which list failed.
            /// </summary>
            public const string CouldNotLoadCarriers = "MyDepartmentViewLabels_CouldNotLoadCarriers";
            public const string CouldNotLoadAlarmReceivers = "MyDepartmentViewLabels_CouldNotLoadAlarmReceivers";
        }

        /// <summary>
        /// Labels and content for the my carrier profile view
        /// </summary>
        public class MyProfileViewLabels
        {
            /// <summary>
            /// This group holds the keys for the carrier profile screen: title, home department,
            /// recipient status, and the text shown when no default department is set.
            /// </summary>
            public const string LoadingText = "MyProfileViewLabels_LoadingText";
            public const string HomeDepartmentLabel = "MyProfileViewLabels_HomeDepartmentLabel";
            public const string Title = "MyProfileViewLabels_Title";
            public const string AlarmRecipient = "MyProfileViewLabels_AlarmRecipient";
            public const string RecipientLabel = "MyProfileViewLabels_RecipientLabel";
            public const string NotRecipientText = "MyProfileViewLabels_NotRecipientText";
            public const string NoDefaultDepartment = "MyProfileViewLabels_NoDefaultDepartment";
        }

        /// <summary>
        /// Labels and content for the my departments view
        /// </summary>
        public class MyDepartmentsViewLabels
        {
            /// <summary>
            /// This group belongs to the plural departments list and is separate from
            /// MyDepartmentViewLabels above.
            /// </summary>
            public const string LoadingText = "MyDepartmentsViewLabels_LoadingText";
            public const string NoDepartments = "MyDepartmentsViewLabels_NoDepartments";
            public const string MyDepartments = "MyDepartmentsViewLabels_MyDepartments";
            /// <summary>
            /// This key uses the singular "MyDepartmentViewLabels_" prefix while the rest of this
            /// class uses "MyDepartmentsViewLabels_". Its entry is found under the singular prefix.
            /// </summary>
            public const string AdminText = "MyDepartmentViewLabels_Admin";
            /// <summary>
            /// The house, floor and section keys are separate, so each part of a department
            /// location gets its own translated caption.
            /// </summary>
            public const string House = "MyDepartmentsViewLabels_House";
            public const string Floor = "MyDepartmentsViewLabels_Floor";
            public const string Section = "MyDepartmentsViewLabels_Section";
            public const string Current = "MyDepartmentsViewLabels_Current";
        }

        /// <summary>
        /// Labels and content for the carrier profile view and its subviews
        /// </summary>
        public class CarrierProfileViewLabels
        {
            /// <summary>
            /// This is the largest group. It has two direct keys plus nested classes for loading
            /// messages, the details and map tabs, and each dialog. The key prefix follows the
            /// nesting, except in Details.AlarmSettings and in ForwardAlarm.
            /// </summary>
            public const string CarrierInfoTitle = "CarrierProfileViewLabels_CarrierInfoTitle";
            public const string MapViewTitle = "CarrierProfileViewLabels_MapViewTitle";

            /// <summary>
            /// Each carrier action (force position, trace start and end, alarm create, accept,
            /// decline, handle and end, interval update, forward list) has its own loading-message
            /// key.
            /// </summary>
            public class LoadingMessages
            {
                public const string SendingForcePosition = "CarrierProfileViewLabels_LoadingMessages_SendingForcePosition";
                public const string StartingTrace = "CarrierProfileViewLabels_LoadingMessages_StartingTrace";
                public const string EndingTrace = "CarrierProfileViewLabels_LoadingMessages_EndingTrace";
                public const string CreatingAlarm = "CarrierProfileViewLabels_LoadingMessages_CreatingAlarm";
                public const string AcceptingAlarm = "CarrierProfileViewLabels_LoadingMessages_AcceptingAlarm";
                public const string DecliningAlarm = "CarrierProfileViewLabels_LoadingMessages_DecliningAlarm";
                public const string HandleAlarm = "CarrierProfileViewLabels_LoadingMessages_HandleAlarm";
                public const string EndAlarm = "CarrierProfileViewLabels_LoadingMessages_EndAlarm";
                public const string UpdatingTraceIntervalLoadingText = "CarrierProfileViewLabels_LoadingMessages_UpdatingTraceIntervalLoadingText";
                public const string GetForwardUserList = "CarrierProfileViewLabels_LoadingMessages_GetForwardUserList";
            }

            /// <summary>
            /// Keys here mostly start with "CarrierProfileViewLabels_Details_", matching the
            /// nesting.
            /// </summary>
            public class Details
            {
                /// <summary>
                /// This value uses the "AlarmReceiverDetailsViewLabels_" prefix. Meanwhile
                /// AlarmReceiverDetailsViewLabels.AlarmSettings holds this class's
                /// "AlarmSettingsSection" key, so the two similarly named constants point at each
                /// other's prefixes.
                /// </summary>
                public const string AlarmSettings = "AlarmReceiverDetailsViewLabels_AlarmSettings";

                /// <summary>
                /// These are the title keys for the information rows. PhoneTitleText and
                /// EmailTitleText have the same string values as the constants in
                /// AlarmReceiverDetailsViewLabels, so both resolve to one entry.
                /// </summary>
                public const string IdTitleText = "CarrierProfileViewLabels_Details_IdTitleText";
                public const string PhoneTitleText = "CarrierProfileViewLabels_Details_PhoneTitleText";
                public const string EmailTitleText = "CarrierProfileViewLabels_Details_EmailTitleText";
                public const string AddressTitleText = "CarrierProfileViewLabels_Details_AddressTitleText";
                public const string MiscInformationTitleText = "CarrierProfileViewLabels_Details_MiscInformationTitleText";
                public const string RelativeTitleText = "CarrierProfileViewLabels_Details_RelativeTitleText";
                public const string ActionPlanTrackingTitleText = "CarrierProfileViewLabels_Details_ActionPlanTrackingTitleText";
                public const string ActionPlanAlarmTitleText = "CarrierProfileViewLabels_Details_ActionPlanAlarmTitleText";

                public const string LoadingText = "CarrierProfileViewLabels_Details_LoadingText";
                /// <summary>
                /// The key differs from Map.TabName, so the details and map tabs are labelled from
                /// separate entries.
                /// </summary>
                public const string TabName = "CarrierProfileViewLabels_Details_TabName";
                public const string InformationSection = "CarrierProfileViewLabels_Details_InformationSection";
                public const string ActionPlanSection = "CarrierProfileViewLabels_Details_ActionPlanSection";
                public const string AlarmSettingsSection = "CarrierProfileViewLabels_Details_AlarmSettingsSection";
                public const string SafetyAreasSection = "CarrierProfileViewLabels_Details_SafetyAreasSection";
                public const string LocalizationUnits = "CarrierProfileViewLabels_Details_LocalizationUnits";
                public const string AlarmRecieverTitle = "CarrierProfileViewLabels_Details_AlarmReceiverTitle";

                public const string PauseAreaAlarm = "CarrierProfileViewLabels_Details_PauseAreaAlarm";

                /// <summary>
                /// The title and body of the calls-not-supported message are separate keys, so both
                /// must exist for a complete message.
                /// </summary>
                public const string CallsNotSupportedTitle = "CarrierProfileViewLabels_Details_CallsNotSupportedTitle";
                public const string CallsNotSupportedText = "CarrierProfileViewLabels_Details_CallsNotSupportedText";
                /// <summary>
                /// The constant ends in "Text" but the key ends in "_NoSafetyAreas". The string is
                /// what must match.
                /// </summary>
                public const string NoSafetyAreasText = "CarrierProfileViewLabels_Details_NoSafetyAreas";
            }

            /// <summary>
            /// This group holds the map tab's keys for search, tracking, alarm creation, the status
            /// info lines, coordinates, and a nested Error set.
            /// </summary>
            public class Map
            {
                public const string LoadingText = "CarrierProfileViewLabels_Map_LoadingText";
                public const string TabName = "CarrierProfileViewLabels_Map_TabName";
                public const string SearchTitle = "CarrierProfileViewLabels_Map_SearchTitle";
                public const string StartTracking = "CarrierProfileViewLabels_Map_StartTracking";
                public const string ResetStarttracking = "CarrierProfileViewLabels_Map_ResetStarttracking";
                public const string CreateAlarmText = "CarrierProfileViewLabels_Map_CreateAlarmText";
                public const string AbortTrace = "CarrierProfileViewLabels_Map_AbortTrace";
                public const string SearchHandlingplan = "CarrierProfileViewLabels_Map_SearchHandlingplan";
                public const string SearchHandlingplanTitle = "CarrierProfileViewLabels_Map_SearchHandlingplanTitle";
                /// <summary>
                /// These keys name only the captions. Any status or battery value shown next to
                /// them comes from elsewhere.
                /// </summary>
                public const string HeartBeatStatus = "CarrierProfileViewLabels_Map_HeartBeatStatus";
                public const string BatteryStatusInfoText = "CarrierProfileViewLabels_Map_BatteryStatusInfoText";

                /// <summary>
                /// These keys cover the position, trace and alarm info lines shown on the map.
                /// </summary>
                public const string LatestPositionInformationInfo = "CarrierProfileViewLabels_Map_LatestPositionInformationInfo";
                public const string TraceStartedTimeInfo = "CarrierProfileViewLabels_Map_TraceStartedTimeInfo";
                public const string TraceReasonInfo = "CarrierProfileViewLabels_Map_TraceReasonInfo";
                public const string TextAlarmStartedInfo = "CarrierProfileViewLabels_Map_TextAlarmStartedInfo";
                public const string TextAlarmStatusInfo = "CarrierProfileViewLabels_Map_TextAlarmStatusInfo";

                /// <summary>
                /// Latitude and longitude each have a caption key, so coordinates can be labelled
                /// per language.
                /// </summary>
                public const string LatitudeText = "CarrierProfileViewLabels_Map_LatitudeText";
                public const string LongitudeText = "CarrierProfileViewLabels_Map_LongitudeText";
                public const string Device = "CarrierProfileViewLabels_Map_Device";
                /// <summary>
                /// These two keys are distinct entries despite their similar names: "SearchStarted"
                /// and "StartedSearch".
                /// </summary>
                public const string SearchStarted = "CarrierProfileViewLabels_Map_SearchStarted";
                public const string StartedSearch = "CarrierProfileViewLabels_Map_StartedSearch";

                /// <summary>
                /// This is the deepest nesting in the file. Its keys carry four name parts,
                /// "CarrierProfileViewLabels_Map_Error_".
                /// </summary>
                public class Error
                {
                    public const string ErrorTitle = "CarrierProfileViewLabels_Map_Error_ErrorTitle";
                    public const string CouldNotEndAlarmErrorMessage = "CarrierProfileViewLabels_Map_Error_CouldNotEndAlarmErrorMessage";
                }
            }

            /// <summary>
            /// The not-given-consent state has two keys, a plain one and a charging variant, so the
            /// dialog can show different text in each case.
            /// </summary>
            public class ConsentDialog
            {
                public const string ConsentViewTitle = "CarrierProfileViewLabels_ConsentDialog_ConsentViewTitle";
                public const string HasGivenConsent = "CarrierProfileViewLabels_ConsentDialog_HasGivenConsent";
                public const string HasNotGivenConsentCharging = "CarrierProfileViewLabels_ConsentDialog_HasNotGivenConsentCharging";
                public const string HasNotGivenConsent = "CarrierProfileViewLabels_ConsentDialog_HasNotGivenConsent";
                public const string ConsentDescription = "CarrierProfileViewLabels_ConsentDialog_ConsentDescription";
                public const string SaveButtonText = "CarrierProfileViewLabels_ConsentDialog_SaveButtonText";
                public const string AbortButtonText = "CarrierProfileViewLabels_ConsentDialog_AbortButtonText";
            }

            /// <summary>
            /// This group holds the dialog keys for starting a search: segment titles, reason
            /// options, window text, and comment fields. A nested Error class holds the comment
            /// validation messages.
            /// </summary>
            public class StartSearchDialog
            {
                public const string ActionPlanSegmentTitle = "CarrierProfileViewLabels_StartSearchDialog_ActionPlanSegmentTitle";
                public const string StatusSegmentTitle = "CarrierProfileViewLabels_StartSearchDialog_StatusSegmentTitle";
                /// <summary>
                /// These three reason options each have their own key.
                /// </summary>
                public const string AccordningHandlingPlan = "CarrierProfileViewLabels_StartSearchDialog_AccordningHandlingPlan";
                public const string HealthRisk = "CarrierProfileViewLabels_StartSearchDialog_HealthRisk";
                public const string Other = "CarrierProfileViewLabels_StartSearchDialog_Other";
                public const string WindowTitle = "CarrierProfileViewLabels_StartSearchDialog_WindowTitle";
                public const string Description = "CarrierProfileViewLabels_StartSearchDialog_Description";
                public const string StartSearch = "CarrierProfileViewLabels_StartSearchDialog_StartSearch";
                public const string Comment = "CarrierProfileViewLabels_StartSearchDialog_Comment";
                public const string HandlingPlan = "CarrierProfileViewLabels_StartSearchDialog_HandlingPlan";
                public const string Status = "CarrierProfileViewLabels_StartSearchDialog_Status";

                /// <summary>
                /// Missing and too-short comments are separate keys, so the validation outcome
                /// decides which message is looked up.
                /// </summary>
                public class Error
                {
                    public const string MissingComment = "CarrierProfileViewLabels_StartSearchDialog_Error_MissingComment";
                    public const string CommentToShort = "CarrierProfileViewLabels_StartSearchDialog_Error_CommentToShort";
                }
            }

            /// <summary>
            /// This group holds the settings dialog's keys for display toggles, duration and
            /// interval, and the trace-update failure message.
            /// </summary>
            public class SettingsDialog
            {
                public const string DialogTitle = "CarrierProfileViewLabels_SettingsDialog_DialogTitle";
                /// <summary>
                /// The key ends in "ShowownPosition" with a lowercase "own", unlike the constant
                /// name. The string must stay as written to match its entry.
                /// </summary>
                public const string ShowOwnPosition = "CarrierProfileViewLabels_SettingsDialog_ShowownPosition";
                public const string ShowGeofence = "CarrierProfileViewLabels_SettingsDialog_ShowGeofence";
                public const string DoneButtonText = "CarrierProfileViewLabels_SettingsDialog_DoneButtonText";
                public const string DurationLabel = "CarrierProfileViewLabels_SettingsDialog_DurationLabel";
                public const string IntervalLabel = "CarrierProfileViewLabels_SettingsDialog_IntervalLabel";
                /// <summary>
                /// There are five interval options, each a separate text key. These constants hold
                /// no duration values, so adding an interval means a new key and entry here plus
                /// whatever code maps the choice to a time span.
                /// </summary>
                public const string Interval1Minute = "CarrierProfileViewLabels_SettingsDialog_Interval1Minute";
                public const string Interval2Minutes = "CarrierProfileViewLabels_SettingsDialog_Interval2Minutes";
                public const string Interval5Minutes = "CarrierProfileViewLabels_SettingsDialog_Interval5Minutes";
                public const string Interval10Minutes = "CarrierProfileViewLabels_SettingsDialog_Interval10Minutes";
                public const string Interval30Minutes = "CarrierProfileViewLabels_SettingsDialog_Interval30Minutes";
                public const string CouldNotUpdateTraceErrorText = "CarrierProfileViewLabels_SettingsDialog_CouldNotUpdateTraceErrorText";
                public const string ChangeDurationText = "CarrierProfileViewLabels_SettingsDialog_ChangeDurationText";
                public const string ViewSatelliteLabel = "CarrierProfileViewLabels_SettingsDialog_ViewSatelliteLabel";
            }

            /// <summary>
            /// This group holds the dialog keys for arrival: titles, three condition options, the
            /// situation checkbox, and an additional-info hint.
            /// </summary>
            public class ArrivedDialog
            {
                public const string Title = "CarrierProfileViewLabels_ArrivedDialog_Title";
                public const string ConsentingTitle = "CarrierProfileViewLabels_ArrivedDialog_ConsentingTitle";
                public const string ConditionCalm = "CarrierProfileViewLabels_ArrivedDialog_ConditionCalm";
                public const string RegisterSituationCheckBoxText = "CarrierProfileViewLabels_ArrivedDialog_RegisterSituationCheckBoxText";
                public const string ConditionAnxious = "CarrierProfileViewLabels_ArrivedDialog_ConditionAnxious";
                public const string ConditionIll = "CarrierProfileViewLabels_ArrivedDialog_ConditionIll";
                public const string AdditionalInfoHint = "CarrierProfileViewLabels_ArrivedDialog_AdditionalInfoHint";
            }

            /// <summary>
            /// Most members here are static string fields rather than const. Those are ordinary
            /// runtime fields that can be reassigned and are read when used, and they cannot appear
            /// in switch cases or attribute arguments. Forward, ForwardTo and HandleSelf are const.
            /// </summary>
            public class AlarmDialog
            {
                /// <summary>
                /// As a static field, this value is read from this class at run time instead of
                /// being inlined into callers.
                /// </summary>
                public static string ContactQuestion = "CarrierProfileViewLabels_AlarmDialog_ContactQuestion";
                /// <summary>
                /// Forward is const while the neighbouring ForwardInfoText and ForwardReson are
                /// static. Swapping a member between the two forms changes where its value is
                /// resolved but not the key it names.
                /// </summary>
                public const string Forward = "CarrierProfileViewLabels_AlarmDialog_Forward";
                public static string ForwardInfoText = "CarrierProfileViewLabels_AlarmDialog_ForwardInfoText";
                public const string ForwardTo = "CarrierProfileViewLabels_AlarmDialog_ForwardTo";
                public static string ForwardReson = "CarrierProfileViewLabels_AlarmDialog_ForwardReson";
                public static string CouldNotAct = "CarrierProfileViewLabels_AlarmDialog_CouldNotAct";
                public static string NeedAssistance = "CarrierProfileViewLabels_AlarmDialog_NeedAssistance";
                public const string HandleSelf = "CarrierProfileViewLabels_AlarmDialog_HandleSelf";
                public static string OtherReceiver = "CarrierProfileViewLabels_AlarmDialog_OtherReceiver";
                public static string AskOthers = "CarrierProfileViewLabels_AlarmDialog_AskOthers";
                /// <summary>
                /// The constant is spelled Landrescue, but the key ends in "LandRescue" with a
                /// capital R.
                /// </summary>
                public static string Landrescue = "CarrierProfileViewLabels_AlarmDialog_LandRescue";
                public static string Police = "CarrierProfileViewLabels_AlarmDialog_Police";
                public static string Arrived = "CarrierProfileViewLabels_AlarmDialog_Arrived";
                public static string ContactedWithPersonText = "CarrierProfileViewLabels_AlarmDialog_ContactedWithPersonText";
                public static string ArrivedButton = "CarrierProfileViewLabels_AlarmDialog_ArrivedButton";
                /// <summary>
                /// The reason title and motive description are separate keys for the dialog's
                /// explanatory text.
                /// </summary>
                public static string AlarmReasonTitle = "CarrierProfileViewLabels_AlarmDialog_AlarmReasonTitle";
                public static string AlarmMotiveDescription = "CarrierProfileViewLabels_AlarmDialog_AlarmMotiveDescription";
                public static string CallUnitText = "CarrierProfileViewLabels_AlarmDialog_CallUnitText";
            }

            /// <summary>
            /// This group holds the end-alarm dialog's keys: title, journal title, a returned
            /// option, and three condition options.
            /// </summary>
            public class EndAlarmDialog
            {
                public const string Returned = "CarrierProfileViewLabels_EndAlarmDialog_Returned";
                public const string Title = "CarrierProfileViewLabels_EndAlarmDialog_Title";
                public const string JournalTitle = "CarrierProfileViewLabels_EndAlarmDialog_JournalTitle";
                public const string ConditionPlan = "CarrierProfileViewLabels_EndAlarmDialog_ConditionPlan";
                public const string ConditionNoAction = "CarrierProfileViewLabels_EndAlarmDialog_ConditionNoAction";
                public const string ConditionOtherAction = "CarrierProfileViewLabels_EndAlarmDialog_ConditionOtherAction";
            }

            /// <summary>
            /// This group holds the handle-alarm dialog's keys for pickup, exception with its
            /// comment placeholder, motivation, its two buttons, and the not-arrived state.
            /// </summary>
            public class HandleAlarmDialog
            {
                public const string PickUpText = "CarrierProfileViewLabels_HandleAlarmDialog_PickUpText";
                public const string ExceptionText = "CarrierProfileViewLabels_HandleAlarmDialog_ExceptionText";
                public const string ExceptionCommentPlaceholder = "CarrierProfileViewLabels_HandleAlarmDialog_ExceptionCommentPlaceholder";
                public const string MotivationText = "CarrierProfileViewLabels_HandleAlarmDialog_MotivationText";
                public const string HandleAlarmButton = "CarrierProfileViewLabels_HandleAlarmDialog_HandleAlarmButton";
                public const string CancelHandleSelfButton = "CarrierProfileViewLabels_HandleAlarmDialog_CancelHandleSelfButton";
                public const string NotArrivedToCarrier = "CarrierProfileViewLabels_HandleAlarmDialog_NotArrivedToCarrier";
            }

            /// <summary>
            /// Although nested under CarrierProfileViewLabels, these keys use an "AllUserView"
            /// prefix instead. The first key writes "Viewlabel" in lower case while the other five
            /// use "ViewLabel", so each string must be kept exactly as written alongside its entry.
            /// </summary>
            public class ForwardAlarm
            {
                public const string ForwardAlarmTitle = "AllUserViewlabel_ForwardAlarmTitle";
                public const string ForwardAlarmTo = "AllUserViewLabel_ForwardAlarmTo";
                public const string CancelForwardingButton = "AllUserViewLabel_CancelForwardingButton";
                /// <summary>
                /// The forward target is split into three user lists (own, nearby and other
                /// departments), each with its own heading key.
                /// </summary>
                public const string MyDepartmentUserExpList = "AllUserViewLabel_MyDepartmentUserExpList";
                public const string NearbyDeparmentUserExpList = "AllUserViewLabel_NearbyDeparmentUserExpList";
                public const string OtherDepartmentUserExpList = "AllUserViewLabel_OtherDepartmentUserExpList";
            }
        }

        /// <summary>
        /// Labels and content for the alarm reciever details view
        /// </summary>
        public class AlarmReceiverDetailsViewLabels
        {
            /// <summary>
            /// Every value here duplicates a key from CarrierProfileViewLabels.Details, so these
            /// constants add no new labels entries. Editing those entries changes both screens, and
            /// this AlarmSettings maps to Details.AlarmSettingsSection, not Details.AlarmSettings.
            /// </summary>
            public const string AlarmSettings = "CarrierProfileViewLabels_Details_AlarmSettingsSection";
            /// <summary>
            /// This is the same string as CarrierProfileViewLabels.Details.PhoneTitleText, so both
            /// constants resolve to one entry.
            /// </summary>
            public const string PhoneTitleText = "CarrierProfileViewLabels_Details_PhoneTitleText";
            public const string EmailTitleText = "CarrierProfileViewLabels_Details_EmailTitleText";
        }

        /// <summary>
        /// Labels and content for the my user profile view
        /// </summary>
        public class MyUserProfileViewLabels
        {
            /// <summary>
            /// This single key is separate from MyProfileViewLabels.LoadingText, so the user
            /// profile and carrier profile screens can show different loading text.
            /// </summary>
            public const string LoadingText = "MyUserProfileViewLabels_LoadingText";
        }

        /// <summary>
        /// Labels and content for the help view
        /// </summary>
        public class HelpViewLabels
        {
            /// <summary>
            /// This group holds the help screen's title, section captions, information and phone
            /// keys, with the question-and-answer pairs in QandA.
            /// </summary>
            public const string Title = "HelpViewLabels_Title";
            public const string LoadingText = "HelpViewLabels_LoadingText";
            public const string QaLabel = "HelpViewLabels_QaLabel";
            public const string SupportLabel = "HelpViewLabels_SupportLabel";
            public const string GuideLabel = "HelpViewLabels_GuideLabel";
            /// <summary>
            /// InformationLabel and Information are two different keys, a caption and its content
            /// text, so both entries must exist.
            /// </summary>
            public const string InformationLabel = "HelpViewLabels_InformationLabel";
            public const string Information = "HelpViewLabels_Information";
            public const string Phone = "HelpViewLabels_Phone";

            /// <summary>
            /// Questions and answers are paired by the ordinal word in their names, One through
            /// Four. Adding a fifth pair needs two new constants and two new entries.
            /// </summary>
            public class QandA
            {
                public const string QuestionOne = "HelpViewLabels_QandA_QuestionOne";
                public const string QuestionTwo = "HelpViewLabels_QandA_QuestionTwo";
                /// <summary>
                /// The third pair uses "Tree" in both the constant names and the keys, so
                /// QuestionTree and AnswerTree still pair up by matching names.
                /// </summary>
                public const string QuestionTree = "HelpViewLabels_QandA_QuestionTree";
                public const string QuestionFour = "HelpViewLabels_QandA_QuestionFour";
                public const string AnswerOne = "HelpViewLabels_QandA_AnswerOne";
                public const string AnswerTwo = "HelpViewLabels_QandA_AnswerTwo";
                public const string AnswerTree = "HelpViewLabels_QandA_AnswerTree";
                public const string AnswerFour = "HelpViewLabels_QandA_AnswerFour";
            }
        }

        /// <summary>
        /// Labels and content for the alarm list view
        /// </summary>
        public class AlarmListViewLabels
        {
            /// <summary>
            /// This group holds the alarm list screen's keys for screen text and for each alarm
            /// kind and status shown in the list. A caller choosing a label for an alarm type must
            /// map that type to one of these constants.
            /// </summary>
            public const string LoadingText = "AlarmListViewLabels_LoadingText";
            public const string NoAlarms = "AlarmListViewLabels_NoAlarms";
            public const string AlarmsLabel = "AlarmListViewLabels_AlarmsLabel";
            public const string NotificationLabel = "AlarmListViewLabels_NotificationLabel";
            public const string MessagesLabel = "AlarmListViewLabels_MessagesLabel";
            public const string BatteryLow = "AlarmListViewLabels_BatteryLow";
            public const string DeviceOff = "AlarmListViewLabels_DeviceOff";
            public const string DeviceOn = "AlarmListViewLabels_DeviceOn";
            public const string EmergencyNoCall = "AlarmListViewLabels_EmergencyNoCall";
            public const string EmergencySMSIndication = "AlarmListViewLabels_EmergencySMSIndication";
            /// <summary>
            /// GeoFence and GeoFenceEnter are separate keys, so entering a fence is labelled apart
            /// from the plain geofence alarm.
            /// </summary>
            public const string GeoFence = "AlarmListViewLabels_GeoFence";
            public const string GeoFenceEnter = "AlarmListViewLabels_GeoFenceEnter";
            public const string ActiveAlarmsTitle = "AlarmListViewLabels_ActiveAlarmsTitle";
            public const string ManualAlarm = "AlarmListViewLabels_ManualAlarm";
            public const string ManualAlarmDevice = "AlarmListViewLabels_ManualAlarmDevice";
            public const string DeviceInactive = "AlarmListViewLabels_DeviceInactive";
            public const string FallDown = "AlarmListViewLabels_FallDown";
            public const string OverSpeed = "AlarmListViewLabels_OverSpeed";
            public const string Motion = "AlarmListViewLabels_Motion";
            public const string Movement = "AlarmListViewLabels_Movement";
            /// <summary>
            /// These four keys name the alarm steps: created, accepted, handled and ended.
            /// </summary>
            public const string AlarmCreated = "AlarmListViewLabels_AlarmCreated";
            public const string AlarmAccepted = "AlarmListViewLabels_AlarmAccepted";
            public const string AlarmHandled = "AlarmListViewLabels_AlarmHandled";
            public const string AlarmEnded = "AlarmListViewLabels_AlarmEnded";
            /// <summary>
            /// Failures to fetch the alarm and to fetch the user have separate messages, with a
            /// third key for partly fetched information.
            /// </summary>
            public const string CantFetchAlarmMessage = "AlarmListViewLabels_CantFetchAlarmMessage";
            public const string CantFetchUserMessage = "AlarmListViewLabels_CantFetchUserMessage";
            public const string InformationIsNotFullyFetched = "AlarmListViewLabels_InformationIsNotFullyFetched";
            public const string NoMotion = "AlarmListViewLabels_NoMotion";
            public const string PropertyCommunicationLimit = "AlarmListViewLabels_PropertyCommunicationLimit";
            /// <summary>
            /// Beacon enter and exit have separate keys, so each direction can be labelled on its
            /// own.
            /// </summary>
            public const string BeaconEnter = "AlarmListViewLabels_BeaconEnter";
            public const string BeaconExit = "AlarmListViewLabels_BeaconExit";
            public const string Reactivated = "AlarmListViewLabels_Reactivated";
            public const string AlarmButton = "AlarmListViewLabels_AlarmButton";
            /// <summary>
            /// This run of keys, from Bed through Smoke, covers sensor or event kinds, one key
            /// each.
            /// </summary>
            public const string Bed = "AlarmListViewLabels_Bed";
            public const string Door = "AlarmListViewLabels_Door";
            public const string Enuresis = "AlarmListViewLabels_Enuresis";
            public const string Epilepsy = "AlarmListViewLabels_Epilepsy";
            public const string Fall = "AlarmListViewLabels_Fall";
            public const string Fire = "AlarmListViewLabels_Fire";
            public const string Safety = "AlarmListViewLabels_Safety";
            public const string Smoke = "AlarmListViewLabels_Smoke";
            /// <summary>
            /// Grid power down and up are separate keys, as are the radio-unit and central-unit
            /// battery alarms that follow.
            /// </summary>
            public const string GridPowerDown = "AlarmListViewLabels_GridPowerDown";
            public const string GridPowerUp = "AlarmListViewLabels_GridPowerUp";
            public const string BatteryAlarmRadioUnit = "AlarmListViewLabels_BatteryAlarmRadioUnit";
            public const string BatteryAlarmCentralUnit = "AlarmListViewLabels_BatteryAlarmCentralUnit";
            public const string RadioUnitError = "AlarmListViewLabels_RadioUnitError";
            /// <summary>
            /// The system, log and test alarm kinds each have their own key. Like every other key
            /// here, a new kind needs both a constant and an entry in each labels file.
            /// </summary>
            public const string SystemAlarm = "AlarmListViewLabels_SystemAlarm";
            public const string LogAlarm = "AlarmListViewLabels_LogAlarm";
            public const string TestAlarm = "AlarmListViewLabels_TestAlarm";
        }
    }
}
