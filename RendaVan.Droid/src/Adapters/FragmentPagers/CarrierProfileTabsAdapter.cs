/*
 * Supplies a two-page pager for the carrier profile: page 0 shows details and page 1 a map. Tab
 * titles come from the view model's DetailsTabName and MapTabName, read once in the constructor,
 * while the page fragments are created without the view model.
 */
using Android.Support.V4.App;
using Java.Lang;
using RendaVan.Droid.Fragments;
using RendaVan.Service.ViewModels;

namespace RendaVan.Droid.Adapters.FragmentPagers
{
    public class CarrierProfileTabsAdapter : FragmentPagerAdapter
    {
        #region Properties

        CarrierProfileViewModel _carrierProfileViewModel;
        private string _detailsTabName;
        private string _mapTabName;
        string[] _content;

        #endregion

        #region Constructor

        public CarrierProfileTabsAdapter(FragmentManager p0, CarrierProfileViewModel CarrierProfileViewModel) : base(p0)
        {
            _carrierProfileViewModel = CarrierProfileViewModel;
            _detailsTabName = CarrierProfileViewModel.DetailsTabName;
            _mapTabName = CarrierProfileViewModel.MapTabName;
            
            // The array order sets both the page count and each tab's title, and it must match the
            // cases in GetItem.
            _content = new string[] { _detailsTabName, _mapTabName };
        }
        #endregion

        #region Overrides

        public override int Count
        {
            get { return _content.Length; }
        }

        /// <summary>
        /// Called by FragmentPagerAdapter only when it has no fragment for the page yet. Any index
        /// other than 0 or 1 returns null.
        /// </summary>
        public override Fragment GetItem(int index)
        {
            switch (index)
            {
                case 0:
                    return new CarrierProfileDetailsFragment();
                case 1:
                    return new CarrierProfileMapFragment();
                default:
                    return null;
            }

        }

        public override ICharSequence GetPageTitleFormatted(int p0)
        {
            // The modulo wraps the index into the two titles, so p0 = 2 reads index 0. The title
            // is upper-cased and wrapped in a Java string.
            return new String(_content[p0 % _content.Length].ToUpper());
        }

        #endregion
    }

}
