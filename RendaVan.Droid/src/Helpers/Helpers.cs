/*
 * Returns true only when fine and coarse location are both granted. Otherwise it requests just the
 * missing ones in a single system prompt and returns false at once. The user's answer arrives
 * later through the activity's OnRequestPermissionsResult.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using RendaVan.Common.Messages;
using RendaVan.Droid.Activities;
using RendaVan.Service.Contracts;
using RendaVan.Service.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace RendaVan.Droid.Helpers
{
    public static class Helpers
    {
        public static bool CheckPermissions(Activity activity)
        {
            var permissionList = new List<string>();

            if (ContextCompat.CheckSelfPermission(activity, Manifest.Permission.AccessFineLocation) != Permission.Granted)
            {
                permissionList.Add(Manifest.Permission.AccessFineLocation);
            }

            if (ContextCompat.CheckSelfPermission(activity, Manifest.Permission.AccessCoarseLocation) != Permission.Granted)
            {
                permissionList.Add(Manifest.Permission.AccessCoarseLocation);
            }

            if (permissionList.Any())
            {
                // Request code 0 identifies this request when the result comes back to the
                // activity.
                ActivityCompat.RequestPermissions(activity, permissionList.ToArray(), 0);
                return false;
            }

            return true;
        }
    }
}
