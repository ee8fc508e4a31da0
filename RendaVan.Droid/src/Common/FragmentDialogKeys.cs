/*
 * Holds string keys for dialog fragments as public static fields, which can be reassigned at run
 * time because they are neither const nor readonly.
 */
namespace RendaVan.Droid.Common
{
    public class FragmentDialogKeys
    {
        public FragmentDialogKeys()
        {
        }

        public static string EndAlarmDialog = "endalarmdialog";
        public static string ForwardAlarmDialog = "forwardalarmdialog";
        public static string ArrivedAtCarrierDialog = "arrivedatcarrierdialog";
        public static string HandleAlarmDialog = "handlealarmdialog";
    }
}
