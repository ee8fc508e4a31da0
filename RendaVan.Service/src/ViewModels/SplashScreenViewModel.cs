/*
 * Keeps a bindable loading message for the splash screen, which Initialize fills.
 */
using RendaVan.Domain;

namespace RendaVan.Service.ViewModels
{
    public class SplashScreenViewModel : BaseViewModel
    {
        #region Fields
        private string _loadingMessage;
        #endregion

        #region Data Properties
        public string LoadingMessage
        {
            get { return _loadingMessage; }
            set { Set(ref _loadingMessage, value); }
        }
        #endregion

        #region Constructor
        public SplashScreenViewModel()
        {

        }
        #endregion

        #region Methods
        public void Initialize()
        {
            // Assigns the resource key itself; no Translator lookup happens here, unlike the
            // labels in the other view models.
            LoadingMessage = "SplashScreenViewLabels_FetchingData";
        }
        #endregion
    }
}
