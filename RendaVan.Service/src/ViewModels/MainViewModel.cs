/*
 * Exposes translated labels for the main screen, each looked up from Translator on every read.
 */
namespace RendaVan.Service.ViewModels
{
    public class MainViewModel : BaseViewModel
    {
        public string NotificationAlarmTitle => Translator.GetString("Notification_AlarmTitle");
        public string LoginAgain => Translator.GetString("GeneralLabels_LoginAgain");
        public string InfoKey => Translator.GetString("GeneralLabels_InfoKey");
    }
}
