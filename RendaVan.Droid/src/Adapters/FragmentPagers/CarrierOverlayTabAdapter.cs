/*
 * Supplies a two-page pager for the carrier overlay. Page 0 is the handling plan fragment and page
 * 1 the status fragment, and both get the same carrier profile view model. The page titles are the
 * view model's HandlingPlan and Status texts, read once in the constructor, so Count and the
 * titles stay fixed for the adapter's lifetime.
 */
using Android.Support.V4.App;
using Java.Lang;
using RendaVan.Droid.Fragments;
using RendaVan.Service.ViewModels;

namespace RendaVan.Droid.Adapters.FragmentPagers
{
    public class CarrierOverlayTabAdapter : FragmentPagerAdapter
    {
        #region Properties

        CarrierProfileViewModel CarrierProfileViewModel;

        private string _handlingPlan;
        private string _status;
        string[] _content;

        #endregion

        #region Constructor

        public CarrierOverlayTabAdapter(FragmentManager p0, CarrierProfileViewModel CarrierProfileViewModel) : base(p0)
        {
            this.CarrierProfileViewModel = CarrierProfileViewModel;

            _handlingPlan = CarrierProfileViewModel.HandlingPlan;
            _status = CarrierProfileViewModel.Status;

            // The array order sets both the page count and the title for each index, and it must
            // match the cases in GetItem.
            _content = new string[] { _handlingPlan, _status };
        }
        #endregion

        #region Overrides

        public override int Count
        {
            get { return _content.Length; }
        }

        /// <summary>
        /// FragmentPagerAdapter calls this only when it holds no fragment for the page yet, and
        /// each call builds a new fragment. Any index other than 0 or 1 returns null.
        /// </summary>
        public override Fragment GetItem(int index)
        {
            switch (index)
            {
                case 0:
                    return new CarrierHandlingPlanFragment(CarrierProfileViewModel);
                case 1:
                    return new CarrierProfileStatusFragment(CarrierProfileViewModel);
                default:
                    return null;
            }

        }

        public override ICharSequence GetPageTitleFormatted(int p0)
        {
            // The modulo keeps the index inside the array; for example, p0 = 3 with two titles
            // reads index 1. The title is upper-cased with the current culture and wrapped in a
            // Java string to satisfy ICharSequence.
            return new String(_content[p0 % _content.Length].ToUpper());
        }

        #endregion
    }

}
