/*
 * Shows the departments from the departments view model as a flat list. Each inflated row carries
 * the department name, its organisation names and level, and an icon when it is the current user's
 * home department. A one-way MVVM Light binding, set up in the constructor, assigns the view
 * model's Departments to DepartmentList. Count, GetItemId, GetView and the click handler all read
 * that list. Each row is tagged with its position, and a tap reads the position back to open the
 * start fragment for that department.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using LanroNor.Common.DTO;
using RendaVan.Droid.Activities;
using RendaVan.Droid.Fragments;
using RendaVan.Service;
using RendaVan.Service.ViewModels;

namespace RendaVan.Droid.Adapters
{
    public class ExpandableDepartmentsAdapter : BaseAdapter
    {
        #region Properties

        HomeActivity _homeActivity;

        /// <summary>
        /// Resolved on each access; when the app is not yet initialised, it is initialised from
        /// Startup before the view model is returned.
        /// </summary>
        public MyDepartmentsViewModel MyDepartmentsViewModel
        {
            get
            {
                if (App.IsInitialized)
                {
                    return App.Locator.MyDepartments;
                }
                return App.Init(Startup.Initialize()).MyDepartments;
            }
        }

        /// <summary>
        /// Keeps a reference to each binding so that it stays alive as long as the adapter does.
        /// </summary>
        List<Binding> _bindings = new List<Binding>();

        /// <summary>
        /// Starts empty, so Count is 0 until the binding delivers a list. As the binding target,
        /// any direct assignment is replaced on the next change to the view model's Departments.
        /// </summary>
        public List<DepartmentMinDTO> DepartmentList { get; set; } = new List<DepartmentMinDTO>();

        #endregion

        #region Constructor
        public ExpandableDepartmentsAdapter(HomeActivity homeActivity)
        {
            _homeActivity = homeActivity;
            SetupBindings();
        }
        #endregion

        #region Standard
        public override int Count
        {
            get { return DepartmentList.Count(); }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            // Uses the department's own Id as the item id, so position must be within
            // DepartmentList.
            return DepartmentList[position].Id;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View row = convertView;
            // convertView is discarded and a new row is inflated on every call, so each view gets
            // exactly one Click subscription.
            row = _homeActivity.LayoutInflater.Inflate(Resource.Layout.listview_departmentsoverview_row, null);

            //Styling for last row in list
            if (position == DepartmentList.Count())
            {
                row.FindViewById<View>(Resource.Id.listview_expandablerow_horizontalspace).LayoutParameters.Height = 6;
            }

            //Components
            TextView DepartmentTitle = row.FindViewById<TextView>(Resource.Id.listview_departmentsoverview_departmentTitle);
            TextView OrganizationTitle = row.FindViewById<TextView>(Resource.Id.listview_departmentsoverview_organizationTitle);
            TextView OrganizationLevel = row.FindViewById<TextView>(Resource.Id.listview_departmentsoverview_organizationLevelTitle);
            TextView Organization3Title = row.FindViewById<TextView>(Resource.Id.listview_departmentsoverview_organizationLevel3Title);
            ImageView homeDepartmentImage = row.FindViewById<ImageView>(Resource.Id.listview_departmentsoverview_deparmtentIcon);

            var department = DepartmentList[position];
            // Null-conditional access leaves a field blank when the department or its
            // Organization4 is null.
            DepartmentTitle.Text = department?.Name;
            OrganizationTitle.Text = department?.Organization4Name;
            OrganizationLevel.Text = department?.Organization4?.OrganizationLevelName;
            Organization3Title.Text = department?.Organization4?.Organization3Name;
            // The home icon shows when the current user's HomeDepartmentID equals this
            // department's Id; otherwise it is set to Gone, taking no space in the row.
            if (MyDepartmentsViewModel?.CurrentUser?.HomeDepartmentID == department?.Id) homeDepartmentImage.Visibility = ViewStates.Visible;
            else homeDepartmentImage.Visibility = ViewStates.Gone;  

            // The position is stored as a boxed int, and Row_Click reads it back through ToString
            // and a parse.
            row.SetTag(Resource.Id.listview_departmentsoverview_departmentTitle, position);
            row.Click += Row_Click;

            return row;
        }

        void Row_Click(object sender, EventArgs e)
        {
            string positionString = ((View)sender).GetTag(Resource.Id.listview_departmentsoverview_departmentTitle).ToString();
            int position = 0;
            // A tag that fails to parse becomes 0, which opens the first department.
            int.TryParse(positionString, out position);
            // Indexes the list as it stands at click time, so the list must still hold the shown
            // department at that position.
            var department = DepartmentList[position];

            _homeActivity.LoadFragment(new MyDepartmentStartFragment(department));
        }

        #endregion

        #region MVVM Light

        void SetupBindings()
        {
            // One-way: changes to the view model's Departments reach DepartmentList, never the
            // reverse.
            _bindings.Add(this.SetBinding(() => MyDepartmentsViewModel.Departments, () => DepartmentList, BindingMode.OneWay));
        }

        #endregion

    }
}
