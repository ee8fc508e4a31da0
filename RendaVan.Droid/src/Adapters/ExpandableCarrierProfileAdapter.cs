/*
 * Builds the rows of a three-section expandable list for a carrier profile: general information,
 * geofences and devices, all read from the CarrierProfileViewModel given to the constructor.
 * Header titles come from the view model, and the child counts follow its data: four fixed rows
 * for information, one row per geofence, and DeviceCount rows for devices. GetChildView inflates a
 * layout by group and child position, then GetChildViewHelper fills it and attaches click
 * handlers. Those handlers open the phone dialer for the carrier or the close relative, or send a
 * GeoFenceMessage through the MvvmLight Messenger. Each geofence row stores its index as a view
 * tag, which the Geofence handler reads back.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Helpers;
using GalaSoft.MvvmLight.Views;
using GalaSoft.MvvmLight.Messaging;
using LanroNor.Common.DTO;
using RendaVan.Common.Messages;
using RendaVan.Droid.Common;
using RendaVan.Droid.Fragments;
using RendaVan.Service.ViewModels;
using Java.Lang;
using RendaVan.Droid.Activities;
using Android.Support.V4.Content;

namespace RendaVan.Droid.Adapters
{
    public class ExpandableCarrierProfileAdapter : BaseExpandableListAdapter
    {
        /// <summary>
        /// Used as the inflater source, as the context for device TextViews, and to start dial
        /// intents.
        /// </summary>
        private readonly HomeActivity Context;

        protected CarrierProfileViewModel CarrierProfileViewModel { get; set; }

        public ExpandableCarrierProfileAdapter(HomeActivity newContext, CarrierProfileViewModel vm)
        {
            Context = newContext;
            CarrierProfileViewModel = vm;
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            var row = convertView;
            if (row == null)
            {
                row = ((Activity)Context).LayoutInflater.Inflate(Resource.Layout.item_details_header, null);
            }

            // Stays empty for a group position outside 0–2, so the header text is cleared rather
            // than kept from a recycled row.
            var headerTitle = string.Empty;

            switch (groupPosition)
            {
                case 0:
                    headerTitle = CarrierProfileViewModel.InformationHeaderTitle;
                    break;
                case 1:
                    headerTitle = CarrierProfileViewModel.GeofenceHeaderTitle;
                    break;
                case 2:
                    headerTitle = CarrierProfileViewModel.LocalizationHeaderTitle;
                    break;
            }

            row.FindViewById<TextView>(Resource.Id.text).Text = headerTitle;

            if (isExpanded)
            {
                row.FindViewById<ImageView>(Resource.Id.picture).SetImageResource(Resource.Drawable.ic_keyboard_arrow_down_black_24dp);
            }
            else
            {
                row.FindViewById<ImageView>(Resource.Id.picture).SetImageResource(Resource.Drawable.ic_keyboard_arrow_down_mirrored_black_24dp);
            }
            
            return row;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            // Every known group inflates a new row here, so click handlers added by the helper go
            // onto a fresh view instead of piling up on a recycled one.
            var cleanRow = convertView;

            switch (groupPosition)
            {
                case 0:
                    // Child 0 is the contact card. Children 1–3 share the misc layout and differ
                    // only in the Title and Value text.
                    if (childPosition == 0)
                    {
                        cleanRow = ((Activity)Context).LayoutInflater.Inflate(Resource.Layout.item_details_carrier_information, null);
                    }
                    else
                    {
                        cleanRow = ((Activity)Context).LayoutInflater.Inflate(Resource.Layout.item_details_misc_information, null);
                    }
                        
                    break;
                case 1:
                    cleanRow = ((Activity)Context).LayoutInflater.Inflate(Resource.Layout.item_details_geofence, null);
                    break;
                case 2:
                    cleanRow = ((Activity)Context).LayoutInflater.Inflate(Resource.Layout.item_details_department_device, null);
                    break;
            }

            GetChildViewHelper(groupPosition, childPosition, cleanRow, out View row);

            // Only the last row of each group gets the 6-pixel separator. For example, in group 0
            // with four children, that is child 3.
            if (isLastChild)
            {
                var endSeparator = row.FindViewById<View>(Resource.Id.item_end_separator);
                endSeparator.LayoutParameters.Height = 6;
            }

            return row;
        }

        public override int GetChildrenCount(int groupPosition)
        {           
            switch (groupPosition)
            {
                case 0:
                    // The four fixed rows are contact card, info, identity number and relative. A
                    // null view model yields zero, so the rows below that read it without null
                    // checks are never reached without one.
                    return  CarrierProfileViewModel != null ? 4 : 0;
                case 1:
                    // Count() enumerates the geofences. The null-conditionals give 0 when either
                    // the view model or its GeoFences is null.
                    return CarrierProfileViewModel?.GeoFences?.Count() ?? 0;
                case 2:
                    // The helper indexes Devices.ToArray() by childPosition, so DeviceCount must
                    // not exceed the number of devices or that lookup throws.
                    return CarrierProfileViewModel?.DeviceCount ?? 0;
            }

            return 0;
        }

        public override int GroupCount => 3;

        private void GetChildViewHelper(int groupPosition, int childPosition, View cleanRow, out View row)
        {
            switch (groupPosition)
            {
                case 0:
                    if (childPosition == 0)
                    {
                        // With both parts null, the address line becomes a single space; for
                        // example, "Main" and "5" give "Main 5".
                        cleanRow.FindViewById<TextView>(Resource.Id.telephoneNumber).Text = CarrierProfileViewModel?.PhoneNumber;
                        cleanRow.FindViewById<TextView>(Resource.Id.address).Text = CarrierProfileViewModel?.Street + " " + CarrierProfileViewModel?.StreetNumber;
                        cleanRow.FindViewById<TextView>(Resource.Id.zipCode).Text = CarrierProfileViewModel?.ZipCode;
                        cleanRow.FindViewById<TextView>(Resource.Id.city).Text = CarrierProfileViewModel?.City;

                        var handler = cleanRow.FindViewById<ImageView>(Resource.Id.callCarrierPhoneNumber);
                        // The icon's click opens the dialer through CallPhoneClick.
                        handler.Click += CallPhoneClick;

                        if (CarrierProfileViewModel != null && CarrierProfileViewModel.CarrierPictureBytes != null)
                        {                            
                            // The whole byte array is decoded. When there are no bytes, the image
                            // defined by the layout stays in place.
                            var bitmap = BitmapFactory.DecodeByteArray(CarrierProfileViewModel.CarrierPictureBytes, 0, CarrierProfileViewModel.CarrierPictureBytes.Length);
                            cleanRow.FindViewById<ImageView>(Resource.Id.profileOverViewImage).SetImageBitmap(bitmap);
                        }
                    }
                    else if (childPosition == 1)
                    {
                        cleanRow.FindViewById<TextView>(Resource.Id.Title).Text = CarrierProfileViewModel.DetailsMiscInfoTitle;
                        cleanRow.FindViewById<TextView>(Resource.Id.Value).Text = CarrierProfileViewModel.Info;
                    }
                    else if (childPosition == 2)
                    {
                        cleanRow.FindViewById<TextView>(Resource.Id.Title).Text = CarrierProfileViewModel.DetailsIdTitle;
                        cleanRow.FindViewById<TextView>(Resource.Id.Value).Text = CarrierProfileViewModel.PersonalIdentityNumber;
                    }
                    else if (childPosition == 3)
                    {
                        cleanRow.FindViewById<TextView>(Resource.Id.Title).Text = CarrierProfileViewModel.RelativeTitleText;
                        cleanRow.FindViewById<TextView>(Resource.Id.Value).Text = CarrierProfileViewModel.CloselyRelatedContactPerson;
                        cleanRow.FindViewById<TextView>(Resource.Id.RelativePhoneNumber).Text = CarrierProfileViewModel.CloselyRelatedContactPersonPhoneNumber;

                        // The relative's phone field and call icon are made visible only in child
                        // 3; the other misc rows do not touch them.
                        cleanRow.FindViewById<TextView>(Resource.Id.RelativePhoneNumber).Visibility = ViewStates.Visible;
                        cleanRow.FindViewById<ImageView>(Resource.Id.callNumber).Visibility = ViewStates.Visible;
                        var handler = cleanRow.FindViewById<ImageView>(Resource.Id.callNumber);
                        handler.Click += Handle_Click;
                    }

                    break;
                case 1:
                    // ToArray copies the sequence on each call, and childPosition indexes it in
                    // the same order that GetChildrenCount counted.
                    var geofences = CarrierProfileViewModel.GeoFences.ToArray();

                    cleanRow.FindViewById<TextView>(Resource.Id.geofenceName).Text = geofences[childPosition].Name;
                    // The position is stored under the geofenceName key so that the Geofence
                    // handler can tell which geofence was tapped.
                    cleanRow.SetTag(Resource.Id.geofenceName, childPosition);
                    cleanRow.Click += Geofence;
                    break;
                case 2:
                    var linearLayoutContainer = cleanRow.FindViewById<LinearLayout>(Resource.Id.container);
                    // Indexed by position, in the same order as the child count from DeviceCount.
                    var device = CarrierProfileViewModel.Devices.ToArray()[childPosition];

                    // The device name is added as a new TextView in the container: black, 16sp
                    // sans-serif, with 12 pixels of bottom padding.
                    var textView = new TextView(Context);
                    textView.SetText(device.Name, TextView.BufferType.Normal);
                    textView.SetTextColor(Color.Black);
                    textView.SetTextSize(ComplexUnitType.Sp, 16);
                    textView.SetTypeface(Typeface.SansSerif, TypefaceStyle.Normal);
                    textView.SetPadding(0, 0, 0, 12);
                    linearLayoutContainer.AddView(textView);
                    break;
            }

            row = cleanRow;
        }

        /// <summary>
        /// ActionDial opens the dialer with "tel:" plus the number already filled in, without
        /// placing the call. It requires a view model, at least one address and a non-empty phone
        /// number.
        /// </summary>
        void CallPhoneClick(object sender, EventArgs e)
        {
            if (CarrierProfileViewModel != null
                && CarrierProfileViewModel.Addresses.FirstOrDefault() != null
                && !string.IsNullOrEmpty(CarrierProfileViewModel.PhoneNumber))
            {
                var intent = new Intent(Intent.ActionDial, Android.Net.Uri.Parse("tel:" + CarrierProfileViewModel.PhoneNumber));
                Context.StartActivity(intent);
            }
        }

        /// <summary>
        /// Only null is checked here, whereas CallPhoneClick also rejects an empty number.
        /// </summary>
        void Handle_Click(object sender, EventArgs e)
        {
            if (CarrierProfileViewModel != null
                && CarrierProfileViewModel.CloselyRelatedContactPersonPhoneNumber != null)
            {
                var intent = new Intent(Intent.ActionDial, Android.Net.Uri.Parse("tel:" + CarrierProfileViewModel.CloselyRelatedContactPersonPhoneNumber));
                Context.StartActivity(intent);
            }
        }

        void Geofence(object sender, EventArgs e)
        {
            // Reads back the boxed position set in GetChildViewHelper. If parsing fails, TryParse
            // leaves count at 0 and the first geofence is sent. For example, tag 2 gives "2",
            // which selects the third geofence.
            var tag = ((View)sender).GetTag(Resource.Id.geofenceName).ToString();

            var count = 0;
            int.TryParse(tag, out count);

            var geofence = CarrierProfileViewModel.GeoFences.ToArray()[count];

            // Sent on the default Messenger, so whichever object registered for GeoFenceMessage
            // handles it; the adapter keeps no reference to that recipient.
            Messenger.Default.Send(new GeoFenceMessage { GeoFence = geofence });
        }

        /// <summary>
        /// Rows are built from the view model directly, so no child or group objects are exposed.
        /// </summary>
        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        /// <summary>
        /// Positions serve as ids, and HasStableIds true tells the list they stay the same.
        /// </summary>
        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return null;
        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        public override bool HasStableIds => true;
    }
}
