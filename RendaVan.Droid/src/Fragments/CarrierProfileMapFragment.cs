/*
 * Draws a carrier's latest position, its trail of earlier positions, the carrier's home address
 * and any geofences on a Google map, with an overlay sheet below the map that switches between an
 * alarm overlay and a search overlay. Position data arrives through MvvmLight messages: a
 * repeating timer, OnResume and SetTracingActive ask the view model for the latest position, and
 * the PositionReceivedMessage handler stores the list and redraws on the UI thread. Each redraw
 * starts from ClearMarkers, which wipes the map and then puts back the geofences and the home
 * marker before the trail and pin are added. The GoogleMap arrives asynchronously in OnMapReady,
 * and UpdateCarrierPositionOnMap and ClearMarkers skip their work until Map is set. Bindings and
 * message registrations are made once, when the view is first inflated, and are released in
 * OnDestroy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Timers;
using Android;
using Android.App;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using GalaSoft.MvvmLight.Messaging;
using LanroNor.Common.DTO;
using LanroNor.Common.Enumerators;
using RendaVan.Common;
using RendaVan.Common.Messages;
using RendaVan.Domain;
using RendaVan.Droid.Activities;
using RendaVan.Droid.Helpers;
using RendaVan.Service;
using RendaVan.Service.ViewModels;
using Extensions = GalaSoft.MvvmLight.Helpers.Extensions;

namespace RendaVan.Droid.Fragments
{
    /// <summary>
    /// Acts as its own map-ready callback and info window adapter, so the single inflated info
    /// window view is what every marker shows.
    /// </summary>
    public class CarrierProfileMapFragment : Android.Support.V4.App.Fragment, IOnMapReadyCallback,
        GoogleMap.IInfoWindowAdapter, GoogleMap.IOnInfoWindowClickListener
    {
        /// <summary>
        /// Indefinite snackbar that shows the view model's loading text; it is only shown or
        /// dismissed when the view is first built.
        /// </summary>
        private Snackbar _snackLoading;
        private PositionDTO latestPos;
        /// <summary>
        /// Zoom used when centring on the latest position or a geofence message; SetZoomLevel can
        /// lower it, and it never rises again because each clamp is taken against its current
        /// value.
        /// </summary>
        private float _maxZoomLevel = 17;
        /// <summary>
        /// Floor for the zoom clamp in SetZoomLevel and the zoom used when ShowGeoFence centres on
        /// a fence.
        /// </summary>
        private float _minZoomLevel = 12;

        /// <summary>
        /// Read on every access rather than cached; if the app has not been initialized yet, it is
        /// initialized here first, so any member may trigger that startup.
        /// </summary>
        public CarrierProfileViewModel CarrierProfileViewModel
        {
            get
            {
                if (!App.IsInitialized)
                {
                    var app = App.Init(Startup.Initialize());
                    return app.CarrierProfileDetails;
                }

                return App.Locator.CarrierProfileDetails;
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // HomeActivity stays null if the fragment is hosted by another activity, and
            // SetupBindings and AlarmDeclined would then fail.
            Helpers.Helpers.CheckPermissions(Activity);
            HomeActivity = Activity as HomeActivity;
            _updatingMap = false;
            _bindings = new List<Binding>();
        }

        /// <summary>
        /// Newest position first: UpdateCarrierPositionOnMap treats item 0 as the latest fix and
        /// the rest as the trail. Replaced wholesale by each PositionReceivedMessage.
        /// </summary>
        private List<PositionDTO> _allPositions = new List<PositionDTO>();
        /// <summary>
        /// These two flags record which overlay currently fills content_frame_secondary; LoadSheet
        /// keeps at most one of them true.
        /// </summary>
        private bool _alarmOverlayCreated;
        private bool _searchOverlayCreated;
        private CarrierProfileAlarmOverlayFragment _alarmOverlayFragment;
        private CarrierProfileSearchOverlayFragment _searchOverlayFragment;
        /// <summary>
        /// Set while a position update is in progress, so PositionReceivedMessage handlers that run
        /// meanwhile drop their positions instead of queuing them.
        /// </summary>
        private bool _updatingMap;
        /// <summary>
        /// Cached result of geocoding the carrier's street address; once found, later calls only
        /// re-add the house marker.
        /// </summary>
        private Address _carrierHomeAddress;
        private MarkerOptions _carrierMarker;
        private List<Binding> _bindings;
        public GoogleMap Map;
        private View _mapInfoWindowView;
        private View _view;
        public HomeActivity HomeActivity;
        public System.Timers.Timer Timer;
        public MapView MapView;
        public Android.Support.V7.Widget.Toolbar Toolbar;
        public CoordinatorLayout MainContent;
        public TextView PositionUpdateTime;
        public TextView PositionAdress;
        public TextView PositionZipCodeAndCity;
        public TextView PositionLongitude;
        public TextView PositionLatitude;
        public TextView Longitude;
        public TextView Latitude;

        public override View OnCreateView(LayoutInflater inflater,
            ViewGroup container, Bundle savedInstanceState)
        {
            HasOptionsMenu = true;

            // The view is kept after the first inflation, so setup, bindings and message
            // registration happen once per fragment instance, while the overlay sheet and the home
            // marker are refreshed on every call.
            if (_view == null)
            {
                _view = inflater.Inflate(Resource.Layout.fmt_carrier_profile_map, container, false);
                
                SetupView();

                _snackLoading =
                    Snackbar.Make(_view, CarrierProfileViewModel?.MapLoadingText, Snackbar.LengthIndefinite);

                // Only when SelectedTabIndex is 1 is the snackbar touched: full data dismisses it,
                // partial data shows it, and otherwise it stays hidden.
                if (CarrierProfileViewModel.SelectedTabIndex == 1)
                {
                    if (CarrierProfileViewModel.HasData)
                        _snackLoading?.Dismiss();
                    else if (CarrierProfileViewModel.HasPartialData) _snackLoading?.Show();
                }

                // Inflated without a parent because the map, not this layout, hosts it when a
                // marker's info window opens.
                _mapInfoWindowView =
                    ((Activity) Activity).LayoutInflater.Inflate(Resource.Layout.item_infowindow_map, null, false);
                
                SetupMapView();
                
                // MapView needs its lifecycle calls forwarded by hand; OnCreate must come before
                // GetMapAsync.
                MapView.OnCreate(savedInstanceState);
                MapView.GetMapAsync(this);

                // Resumes polling if an alarm or trace was already running when the view was
                // built.
                if (CarrierProfileViewModel.IsAlarmActive || CarrierProfileViewModel.IsTraceActive)
                    SetTracingActive(CarrierProfileViewModel.TimerInterval);

                SetupBindings();

                AddMessageHandlers();
            }

            // Runs on every view creation so the overlay matches the current alarm state.
            LoadSheet(CarrierProfileViewModel.IsAlarmActive);

            GetCarrierHomeAddress();

            return _view;
        }

        private void SetupMapView()
        {
            PositionUpdateTime = _mapInfoWindowView.FindViewById<TextView>(Resource.Id.positionUpdateTime);
            PositionAdress = _mapInfoWindowView.FindViewById<TextView>(Resource.Id.positionAdress);
            PositionZipCodeAndCity = _mapInfoWindowView.FindViewById<TextView>(Resource.Id.positionZipAndCity);
            PositionLongitude = _mapInfoWindowView.FindViewById<TextView>(Resource.Id.positionLongitude);
            PositionLatitude = _mapInfoWindowView.FindViewById<TextView>(Resource.Id.positionLatitude);
            Longitude = _mapInfoWindowView.FindViewById<TextView>(Resource.Id.longitude);
            Latitude = _mapInfoWindowView.FindViewById<TextView>(Resource.Id.latitude);
        }

        private void SetupView()
        {
            MapView = _view.FindViewById<MapView>(Resource.Id.map);
            Toolbar = _view.FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            MainContent = _view.FindViewById<CoordinatorLayout>(Resource.Id.main_content);
        }

        /// <summary>
        /// Each resume asks the view model for a fresh position, on top of the timer.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            MapView.OnResume();

            UpdateMap();
        }

        /// <summary>
        /// Bindings and message registrations are released before the map is destroyed, and the
        /// timer is stopped and disposed last.
        /// </summary>
        public override void OnDestroy()
        {
            foreach (var binding in _bindings)
            {
                binding.Detach();
            }
            Messenger.Default.Unregister(this);
            base.OnDestroy();
            MapView.OnDestroy();

            if (Timer != null)
            {
                Timer.Stop();
                Timer.Dispose();
                Timer = null;
            }
        }

        public override void OnLowMemory()
        {
            base.OnLowMemory();
            MapView.OnLowMemory();
        }

        /// <summary>
        /// Redraws the trail and pin, which also redraws the fences, then draws the fences once
        /// more.
        /// </summary>
        public void RefreshForGeofence()
        {
            UpdateCarrierPositionOnMap();
            ShowGeoFence();
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            if (googleMap != null)
            {
                Map = googleMap;
                InitMap();
                ShowGeoFence();
                // Positions that arrived before the map are drawn now.
                if (_allPositions.Count > 0)
                    UpdateCarrierPositionOnMap();
            }
            else
            {
                // A null map leaves Map unset, so position updates keep returning early.
                Snackbar.Make(_view, "Could not load the map.", 4000).Show();
            }
        }

        public void InitMap()
        {
            if (CarrierProfileViewModel.EnableSatelliteView)
            {
                // Google Maps type constants: 2 is satellite, 1 is normal.
                Map.MapType = 2;
            }
            else
            {
                Map.MapType = 1;
            }

            // The device's own location dot shows only while an alarm or trace is active and the
            // view model allows it; LoadSheet repeats this check when the alarm state changes.
            if ((CarrierProfileViewModel.IsAlarmActive || CarrierProfileViewModel.IsTraceActive) &&
                CarrierProfileViewModel.ShowUserPosition)
            {
                Map.MyLocationEnabled = true;
            }
            else
            {
                Map.MyLocationEnabled = false;
            }

            Map.SetInfoWindowAdapter(this);
            Map.SetOnInfoWindowClickListener(this);
        }

        /// <summary>
        /// Returns false on every path; the PositionReceivedMessage handler stores that value in
        /// _updatingMap, which reopens the gate after each update.
        /// </summary>
        public async Task<bool> UpdateCarrierPositionOnMap()
        {
            // Until OnMapReady there is nothing to draw on; it calls this again.
            if (Map == null)
                return false;

            // Starting from a cleared map keeps old trails, pins and accuracy circles from piling
            // up across updates.
            ClearMarkers();

            if (_allPositions.Count > 0)
            {
                latestPos = _allPositions.FirstOrDefault();

                try
                {
                    // Reverse geocodes the latest fix to one address for the info window labels;
                    // if the lookup throws or finds nothing, the labels keep their earlier text
                    // and drawing continues.
                    IList<Address> addresslist =
                        await new Geocoder(Context).GetFromLocationAsync(latestPos.Latitude, latestPos.Longitude, 1);

                    Address address = addresslist?.FirstOrDefault();

                    if (address != null)
                    {
                        PositionAdress.Text = address.Thoroughfare + " " + address.SubThoroughfare;
                        PositionZipCodeAndCity.Text = address.PostalCode + " " + address.Locality;
                    }
                }
                catch (Exception e)
                {
                }

                // Every position after the first becomes part of the trail.
                AddPositionMarkers(_allPositions.Skip(1).ToList(), latestPos);

                // Uses _maxZoomLevel after AddPositionMarkers has had a chance to lower it for a
                // wide accuracy circle.
                var cameraUpdate = CameraUpdateFactory.NewLatLngZoom(
                    new LatLng(latestPos.Latitude, latestPos.Longitude), _maxZoomLevel);
                Map.AnimateCamera(cameraUpdate);
            }

            return false;
        }

        /// <summary>
        /// Fire-and-forget: callers do not wait, so the house marker may land after other markers.
        /// If Map is still null, AddMarker throws into the catch, and the marker appears on a later
        /// ClearMarkers once the map exists.
        /// </summary>
        private async void GetCarrierHomeAddress()
        {
            try
            {
                if (_carrierHomeAddress == null)
                {
                    // Fields are joined with single spaces, so missing parts leave extra spaces in
                    // the query.
                    var address = CarrierProfileViewModel.Street + " " + CarrierProfileViewModel.StreetNumber + " " +
                                  CarrierProfileViewModel.ZipCode + " " + CarrierProfileViewModel.City + " " +
                                  CarrierProfileViewModel.Country;
                    IList<Address> addresslist =
                        await new Geocoder(Context).GetFromLocationNameAsync(address, 1);

                    _carrierHomeAddress = addresslist?.FirstOrDefault();
                }

                if (_carrierHomeAddress != null)
                {
                    var lat = _carrierHomeAddress.Latitude;
                    var lon = _carrierHomeAddress.Longitude;
                    
                    MarkerOptions markerOptions = new MarkerOptions();
                    markerOptions.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.ic_house));
                    markerOptions.SetPosition(new LatLng(lat, lon));
                    Map.AddMarker(markerOptions);

                    // Only with no known positions does the camera jump to the home address;
                    // otherwise the latest position owns the camera.
                    if (_allPositions?.Count < 1)
                    {
                        var cameraUpdate =
                            CameraUpdateFactory.NewLatLngZoom(new LatLng(lat, lon), _maxZoomLevel);
                        Map.MoveCamera(cameraUpdate);
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Picks a zoom at which the accuracy radius spans the shorter screen side. IsAdded guards
        /// the Resources lookup, which needs an attached context.
        /// </summary>
        private void SetZoomLevel(double accuracy)
        {
            if (IsAdded)
            {
                DisplayMetrics displayMetrics = Resources.DisplayMetrics;
                int pixels = Math.Min(displayMetrics.WidthPixels, displayMetrics.HeightPixels);
                // Metres per pixel if the accuracy distance filled the shorter side.
                double meters = accuracy / pixels;

                var mapSizeInMeters = 40075004;

                // A zoom-0 world is 256 pixels wide and each zoom level halves metres per pixel,
                // so log2 of circumference over (256 × metres per pixel) is the matching zoom,
                // then 4 levels are backed off. Example: accuracy 2000 m on a 1080 px side gives
                // 1.852 m/px, 40075004 / 474.1 ≈ 84529, log2 ≈ 16.37, minus 4 = 12.37.
                var zoomMultiplier = Math.Log(mapSizeInMeters / (256 * meters)) / Math.Log(2) - 4;

                // Clamped between _minZoomLevel and the current _maxZoomLevel. With 50 m on 1080
                // px the raw value is about 17.69, so the 17 cap holds; after a 2000 m fix has set
                // 12.37, a later 50 m fix still stays at 12.37.
                _maxZoomLevel = zoomMultiplier > _maxZoomLevel ? _maxZoomLevel : zoomMultiplier < _minZoomLevel ? _minZoomLevel : (float)zoomMultiplier;
            }
        }

        /// <summary>
        /// Draws nothing unless a trace or alarm is active. The trail polyline starts at the latest
        /// position and then follows the list in order.
        /// </summary>
        private void AddPositionMarkers(List<PositionDTO> list, PositionDTO latestPos)
        {
            if (CarrierProfileViewModel.IsTraceActive || CarrierProfileViewModel.IsAlarmActive)
            {
                // The accuracy is truncated before the test, so anything under 1 m draws no circle
                // and leaves the zoom alone.
                if ((int) latestPos.HorizontalAccuracy != 0)
                {
                    CircleOptions circleOptions = new CircleOptions();
                    circleOptions.InvokeCenter(new LatLng(latestPos.Latitude, latestPos.Longitude));
                    circleOptions.InvokeRadius(latestPos.HorizontalAccuracy);
                    circleOptions.InvokeFillColor(Common.Colors.AccuracyCircle);
                    circleOptions.InvokeStrokeColor(Common.Colors.AccuracyCircle);
                    circleOptions.InvokeStrokeWidth(1);
                    Map.AddCircle(circleOptions);

                    SetZoomLevel(latestPos.HorizontalAccuracy);
                }

                _carrierMarker = new MarkerOptions();
                _carrierMarker.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.ic_pin));
                _carrierMarker.SetPosition(new LatLng(latestPos.Latitude, latestPos.Longitude));
                Map.AddMarker(_carrierMarker);

                var polylineOptions = new PolylineOptions().InvokeColor(Resource.Color.colorPrimaryDark);

                var latlng = new LatLng(latestPos.Latitude, latestPos.Longitude);
                polylineOptions.Add(latlng);

                // Each earlier position gets a 1 m dot and a polyline vertex.
                foreach (var position in list)
                {
                    LatLng latLng = new LatLng(position.Latitude, position.Longitude);

                    CircleOptions circleOptions = new CircleOptions();
                    circleOptions.InvokeCenter(latLng);
                    circleOptions.InvokeRadius(1);
                    circleOptions.InvokeFillColor(Resource.Color.silver);
                    Map.AddCircle(circleOptions);

                    polylineOptions.Add(latLng);
                }

                Map.AddPolyline(polylineOptions);
            }
        }

        /// <summary>
        /// Because GetInfoWindow returns a view, the map uses it for the whole window and this is
        /// not consulted.
        /// </summary>
        public View GetInfoContents(Marker marker)
        {
            return null;
        }

        /// <summary>
        /// The same view, filled by bindings and geocoding, is returned for every marker, including
        /// the house marker.
        /// </summary>
        public View GetInfoWindow(Marker marker)
        {
            return _mapInfoWindowView;
        }

        public void OnInfoWindowClick(Marker marker)
        {
        }

        /// <summary>
        /// Always requests a position at once with a true argument, even when a timer already runs;
        /// the early return only stops a second timer from being made.
        /// </summary>
        private void SetTracingActive(int interval)
        {
            CarrierProfileViewModel.GetCarriersLatestPosition(true);

            if (Timer != null) return;

            // The interval is in minutes: 5 becomes 300000 ms, while 0 or less falls back to 30000
            // ms.
            Timer = new System.Timers.Timer
            {
                Interval = interval > 0 ? interval * 1000 * 60 : 30000,
                AutoReset = true
            };
            Timer.Elapsed += _traceTimer_Elapsed;
            Timer.Start();
        }

        /// <summary>
        /// Raised on a thread-pool thread; UpdateMap only asks the view model for data, and the
        /// PositionReceivedMessage handler moves drawing to the UI thread.
        /// </summary>
        private void _traceTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            UpdateMap();
        }

        private void UpdateMap()
        {
            // Stops polling requests while the fragment is hidden, detached or being removed,
            // without stopping the timer.
            if (IsDetached || IsHidden || IsRemoving)
                return;

            CarrierProfileViewModel.GetCarriersLatestPosition(false);
        }

        /// <summary>
        /// Does nothing if no timer is running. The comparison converts back to minutes, so a 30000
        /// ms fallback reads as 0 and a request for 0 leaves it untouched.
        /// </summary>
        public void ChangeTraceInterval(int interval)
        {
            if (Timer != null && (int) Timer.Interval / 1000 / 60 != interval)
            {
                if (Timer != null)
                {
                    Timer.Stop();
                    Timer.Dispose();
                    Timer = null;
                }

                Timer = new System.Timers.Timer();
                Timer.Interval = interval > 0 ? interval * 1000 * 60 : 30000;
                Timer.AutoReset = true;
                Timer.Elapsed += _traceTimer_Elapsed;
                Timer.Start();
            }
        }

        /// <summary>
        /// Drops the timer so a later SetTracingActive builds a new one, then clears the map back
        /// to fences and the home marker.
        /// </summary>
        private void SetTracingInactive()
        {
            if (Timer != null)
            {
                Timer.Stop();
                Timer = null;
            }

            ClearMarkers();
        }

        private void AddMessageHandlers()
        {
            // Ignores messages with no activity or no positions, since drawing needs the UI thread
            // from the activity.
            Messenger.Default.Register<PositionReceivedMessage>(this, pr =>
            {
                if (Activity != null)
                {
                    if (pr?.Positions != null)
                    {
                        Activity.RunOnUiThread(async () =>
                        {
                            // Positions are stored only when no update is in progress, so a
                            // message arriving during geocoding is lost rather than queued.
                            if (!_updatingMap)
                            {
                                _updatingMap = true;
                                _allPositions = pr.Positions;
                                var result = await UpdateCarrierPositionOnMap();
                                _updatingMap = result;
                            }
                        });
                    }
                }
            });

            // Rebuilds the overlay for the current alarm state; if neither alarm nor trace remains
            // active, the trail and pin are wiped.
            Messenger.Default.Register<AlarmEndedMessage>(this, pr =>
            {
                LoadSheet(CarrierProfileViewModel.IsAlarmActive);

                if (!(CarrierProfileViewModel.IsTraceActive || CarrierProfileViewModel.IsAlarmActive))
                {
                    ClearMarkers();
                }
            });

            Messenger.Default.Register<EndTraceMessage>(this, t => { SetTracingInactive(); });

            Messenger.Default.Register<AlarmCreatedMessage>(this, a => { LoadSheet(true); });

            // Pans to the fence's first coordinate; before the map exists the null-conditional
            // call does nothing.
            Messenger.Default.Register<GeoFenceMessage>(this, m =>
            {
                if (m?.GeoFence != null)
                {
                    if (m.GeoFence.Coordinates.Any())
                    {
                        var cameraUpdate = CameraUpdateFactory.NewLatLngZoom(
                            new LatLng(m.GeoFence.Coordinates.FirstOrDefault().Latitude,
                                m.GeoFence.Coordinates.FirstOrDefault().Longitude), _maxZoomLevel);
                        Map?.AnimateCamera(cameraUpdate);
                    }
                }
            });

            Messenger.Default.Register<TraceMessage>(this, m =>
            {
                if (m.IsActive)
                {
                    SetTracingActive(CarrierProfileViewModel.TimerInterval);
                }
                else
                {
                    SetTracingInactive();
                }
            });

            // Leaves this screen for the user's home department start page, or the department list
            // when no home department is found.
            Messenger.Default.Register<AlarmDeclinedMessage>(this, a => { AlarmDeclined(); });
        }

        /// <summary>
        /// Swaps or refreshes the overlay below the map. An existing overlay of the requested kind
        /// is updated in place; switching kinds replaces it and clears the other flag. With no
        /// FragmentManager the overlay is left as is, but the location dot is still updated.
        /// </summary>
        private void LoadSheet(bool alarm)
        {
            var transaction = FragmentManager?.BeginTransaction();

            if (transaction != null)
            {
                if (alarm && _alarmOverlayCreated)
                {
                    _alarmOverlayFragment.UpdateAlarmOverlayFragment();
                }
                else if (alarm && !_alarmOverlayCreated)
                {
                    _alarmOverlayCreated = true;
                    _alarmOverlayFragment = new CarrierProfileAlarmOverlayFragment(CarrierProfileViewModel, this);
                    transaction.Replace(Resource.Id.content_frame_secondary, _alarmOverlayFragment);
                    // Allowing state loss lets the swap commit even after the activity has saved
                    // its state, such as from a message handler.
                    transaction.CommitAllowingStateLoss();
                    _searchOverlayCreated = false;
                }
                else if (!alarm && !_searchOverlayCreated)
                {
                    _searchOverlayCreated = true;
                    _searchOverlayFragment = new CarrierProfileSearchOverlayFragment(CarrierProfileViewModel, this);
                    transaction.Replace(Resource.Id.content_frame_secondary, _searchOverlayFragment);
                    transaction.CommitAllowingStateLoss();
                    _alarmOverlayCreated = false;
                }
                else
                {
                    _searchOverlayFragment.UpdateSearchOverlayFragment();
                }
            }

            if (Map != null)
            {
                if ((CarrierProfileViewModel.IsAlarmActive || CarrierProfileViewModel.IsTraceActive) &&
                    CarrierProfileViewModel.ShowUserPosition)
                {
                    Map.MyLocationEnabled = true;
                }
                else
                {
                    Map.MyLocationEnabled = false;
                }
            }
        }

        private void AlarmDeclined()
        {
            // Matches the home department ID against the user's own departments; a
            // DepartmentMinDTO is built from it for the start page.
            var department = CarrierProfileViewModel.CurrentUser.Departments.Find(
                d => d.Id == CarrierProfileViewModel.CurrentUser.HomeDepartmentID);
            if (department != null)
            {
                DepartmentMinDTO d = new DepartmentMinDTO();
                d.Id = department.Id;
                d.Name = department.Name;
                d.Organization4Name = department.Organization4Name;

                var myDepartment = new MyDepartmentStartFragment(d);
                HomeActivity.LoadFragment(myDepartment);
            }
            else
            {
                var myDeparment = new MyDepartmentsFragment();
                HomeActivity.LoadFragment(myDeparment);
            }
        }

        /// <summary>
        /// All bindings are two-way and kept in _bindings so OnDestroy can detach them; the last
        /// five fill the info window labels.
        /// </summary>
        private void SetupBindings()
        {
            _bindings.Add(
                this.SetBinding(() => CarrierProfileViewModel.ModalIsLoading, () => HomeActivity.ModalLoading,
                    BindingMode.TwoWay)
            );
            _bindings.Add(
                this.SetBinding(() => CarrierProfileViewModel.ModalLoadingMessage,
                    () => HomeActivity.ModalLoadingText, BindingMode.TwoWay)
            );
            _bindings.Add(
                this.SetBinding(() => CarrierProfileViewModel.GeneralErrorMessage,
                    () => HomeActivity.GeneralErrorMessage, BindingMode.TwoWay)
            );
            _bindings.Add(
                this.SetBinding(() => CarrierProfileViewModel.GeneralErrorTitle, () => HomeActivity.GeneralErrorTitle,
                    BindingMode.TwoWay)
            );
            _bindings.Add(
                this.SetBinding(() => CarrierProfileViewModel.Unauthorized, () => HomeActivity.Unauthorized,
                    BindingMode.TwoWay)
            );
            _bindings.Add(
                this.SetBinding(() => CarrierProfileViewModel.LastPositionTime, () => PositionUpdateTime.Text,
                    BindingMode.TwoWay)
            );
            _bindings.Add(
                this.SetBinding(() => CarrierProfileViewModel.LatestPositionInformation.LatitudeDisplay,
                    () => PositionLatitude.Text, BindingMode.TwoWay)
            );
            _bindings.Add(
                this.SetBinding(() => CarrierProfileViewModel.LatestPositionInformation.LongitudeDisplay,
                    () => PositionLongitude.Text, BindingMode.TwoWay)
            );
            _bindings.Add(
                this.SetBinding(() => CarrierProfileViewModel.LongitudeText, () => Longitude.Text, BindingMode.TwoWay)
            );
            _bindings.Add(
                this.SetBinding(() => CarrierProfileViewModel.LatitudeText, () => Latitude.Text, BindingMode.TwoWay)
            );
        }

        /// <summary>
        /// Map.Clear removes fences and the home marker too, so both are put back straight away;
        /// without a map nothing happens.
        /// </summary>
        private void ClearMarkers()
        {
            if (Map != null)
            {
                Map.Clear();
                ShowGeoFence();

                GetCarrierHomeAddress();
            }
        }

        /// <summary>
        /// Every call adds new shapes, so callers clear the map first or accept duplicates. Each
        /// camera animation replaces the one before, so with several fences the view ends on the
        /// last one.
        /// </summary>
        private void ShowGeoFence()
        {
            if (CarrierProfileViewModel.ShowGeofence && CarrierProfileViewModel.GeoFences != null)
            {
                foreach (var geoFenceDto in CarrierProfileViewModel.GeoFences)
                {
                    // The first coordinate is the circle centre and the point the camera centres
                    // on for either shape.
                    LatLng l = new LatLng(geoFenceDto.Coordinates.FirstOrDefault().Latitude,
                        geoFenceDto.Coordinates.FirstOrDefault().Longitude);
                    if (geoFenceDto.Shape == GeoFenceShape.Circle)
                    {
                        CircleOptions circleOptions = new CircleOptions();
                        circleOptions.InvokeCenter(l);
                        circleOptions.InvokeRadius(geoFenceDto.Radius);
                        circleOptions.InvokeFillColor(Common.Colors.GeoFenceColor);
                        circleOptions.InvokeStrokeColor(Common.Colors.GeoFenceColor);
                        circleOptions.InvokeStrokeWidth(5);
                        Map.AddCircle(circleOptions);

                        CameraUpdate cu = CameraUpdateFactory.NewLatLngZoom(l, _minZoomLevel);
                        Map.AnimateCamera(cu);
                    }
                    else if (geoFenceDto.Shape == GeoFenceShape.Polygon ||
                             geoFenceDto.Shape == GeoFenceShape.Rectangle)
                    {
                        // Polygons and rectangles are both drawn as a polygon through every
                        // coordinate in stored order.
                        PolygonOptions polygonOptions = new PolygonOptions();
                        foreach (var geoFenceCoordinateDto in geoFenceDto.Coordinates)
                        {
                            polygonOptions.Add(new LatLng(geoFenceCoordinateDto.Latitude,
                                geoFenceCoordinateDto.Longitude));
                        }

                        polygonOptions.InvokeFillColor(Common.Colors.GeoFenceColor);
                        polygonOptions.InvokeStrokeColor(Common.Colors.GeoFenceColor);
                        polygonOptions.InvokeStrokeWidth(5);
                        Map.AddPolygon(polygonOptions);

                        CameraUpdate cu = CameraUpdateFactory.NewLatLngZoom(l, _minZoomLevel);
                        Map.AnimateCamera(cu);
                    }
                }
            }
        }
    }
}
