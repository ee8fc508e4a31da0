/*
 * Static UI helpers shared across screens: a blocking progress dialog, an in-layout spinner found
 * by view ids, a pulsing alpha animation and a one-at-a-time alert dialog. State lives in static
 * fields, so every caller in the process shares the progress dialog and the alert flag.
 * ShowModalLoading replaces the stored dialog, and HideModalLoading hides whichever one was shown
 * last. The OK label comes from a translator that the MVVM Light container supplies when the class
 * is first used.
 */
using Android.App;
using Android.Content;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Ioc;
using RendaVan.Service.Contracts;

namespace RendaVan.Droid.Common
{
    public static class CommonHelpers
    {
        /// <summary>
        /// Set while an alert from ShowAlertDialog is showing; further calls are silently dropped
        /// until that dialog is dismissed.
        /// </summary>
        private static bool _dialogOpen = false;

        private static ProgressDialog _progressDialog { get; set; }

        /// <summary>
        /// Resolved once in the static initializer, so ITranslator must already be registered in
        /// SimpleIoc before any member of this class is touched.
        /// </summary>
        private static ITranslator _translator = SimpleIoc.Default.GetInstance<ITranslator>();
        private static string _ok { get { return _translator.GetString("GeneralLabels_OK"); } }

        public static void ShowModalLoading(Context activity, string title, string message)
        {
            _progressDialog = new ProgressDialog(activity);
            _progressDialog.SetTitle(title);
            _progressDialog.SetMessage(message);
            _progressDialog.Indeterminate = true;
            // The context must be an Activity, or this cast throws InvalidCastException; when the
            // activity is finishing, the dialog is built and stored but not shown.
            if (!((Activity)activity).IsFinishing)
            {
                _progressDialog.Show();
            }
            _progressDialog.SetCanceledOnTouchOutside(false);
            _progressDialog.SetCancelable(false);
        }

        public static void HideModalLoading()
        {
            if(_progressDialog != null)
            {
                _progressDialog.Hide();
            }
        }

        public static void StartLoading(Context context, View view, string loadingMessage)
        {
            // A null view or context makes this a no-op; otherwise the layout_loading ids must
            // exist in the view, or a lookup returns null and the next lines throw.
            if (view == null || context == null)
                return;

            var imageViewRefresh = view.FindViewById<ImageView>(Resource.Id.layout_loading__imageview__loading);
            var textViewLoading = view.FindViewById<TextView>(Resource.Id.layout_loading__textview__loading_text);
            textViewLoading.Text = loadingMessage;

            var animation = Android.Views.Animations.AnimationUtils.LoadAnimation(context, Resource.Animation.rotate_clockwise);
            imageViewRefresh.StartAnimation(animation);
            imageViewRefresh.Visibility = ViewStates.Visible;
        }

        public static void StopLoading(View view)
        {
            if (view == null)
                return;

            var imageViewRefresh = view.FindViewById<ImageView>(Resource.Id.layout_loading__imageview__loading);
            var linearLayoutLoading = view.FindViewById<LinearLayout>(Resource.Id.layout_loading__linearlayout__loading);

            imageViewRefresh.ClearAnimation();
            linearLayoutLoading.Visibility = ViewStates.Gone;
        }

        public static void SetAlarmAnimation(View view, Context context)
        {
            view.Visibility = ViewStates.Visible;
            // Fades alpha from 0.2 to 1 over 1200 ms and repeats forever in the default restart
            // mode, so each cycle snaps back to 0.2; nothing here stops it, so the animation runs
            // until something else cancels it.
            var progress = Android.Animation.ObjectAnimator.OfFloat(view, "alpha", new float[] { 0.2f, 1f });
            progress.SetDuration(1200);
            progress.RepeatCount = Android.Animation.ObjectAnimator.Infinite;
            progress.Start();
        }

        public static void ShowAlertDialog(Context activity, string title, string message)
        {
            if (!_dialogOpen)
            {
                _dialogOpen = true;
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(activity);
                alert.SetTitle(title);
                alert.SetMessage(message);
                // Both the OK button and DismissEvent clear the flag, so a dismissal by back press
                // also lets the next alert through.
                alert.SetPositiveButton(_ok, (senderAlert, args) => {
                    _dialogOpen = false;
                });

                Dialog dialog = alert.Create();
                dialog.DismissEvent += (sender, args) => { _dialogOpen = false; };
                dialog.Show();
                dialog.SetCanceledOnTouchOutside(false);
            }
        }
    }
}
