/*
 * Displays the help guide document inside a WebView. Each OnCreateView inflates the layout,
 * enables JavaScript and loads a fixed address from a constant.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Webkit;
using GalaSoft.MvvmLight.Helpers;
using RendaVan.Droid.Activities;
using Android.Runtime;

namespace RendaVan.Droid.Fragments
{
    public class HelpGuidePdfFragment : Android.Support.V4.App.Fragment
    {
        private WebView _webView;
        private Android.Views.View _view;
        private HomeActivity _homeActivity;

        private const string HelpGuideUrl = "https://docs.google.com/viewer?embedded=true&url=https://shared-files.example/LanroNor/InstructionManuals/Bruksanvisning.Larmhantering.Sokning.pdf";

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _homeActivity = Activity as HomeActivity;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.fragment_profile_help_guide_pdf, container,
            false);

            _webView = _view.FindViewById<WebView>(Resource.Id.help_guide_pdf);
            // JavaScript is enabled before LoadUrl so the page's scripts can run on the first
            // load.
            _webView.Settings.JavaScriptEnabled = true;
            _webView.LoadUrl(HelpGuideUrl);

            return _view;
        }
    }
}
