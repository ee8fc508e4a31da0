/*
 * Loads the departments the current user belongs to into the bound Departments list. Both public
 * methods check connectivity, toggle IsLoading around the request, and report failures through the
 * inherited Unauthorized and GeneralErrorMessage state.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using LanroNor.Common.DTO;
using Plugin.Connectivity;
using RendaVan.Domain;

#endregion

namespace RendaVan.Service.ViewModels
{
    public class MyDepartmentsViewModel : BaseViewModel
    {
        #region Fields

        private readonly IBravanexService _service;

        private List<DepartmentMinDTO> _departments;

        #endregion

        #region Initializers

        public string LoadingText => Translator.GetString("MyDepartmentsViewLabels_LoadingText");
        public string MyDepartments => Translator.GetString("MyDepartmentsViewLabels_MyDepartments");
        public bool HasData { get; set; }
        /// <summary>
        /// Resolves the service from the SimpleIoc default container and starts with an empty error
        /// message.
        /// </summary>
        public MyDepartmentsViewModel()
        {
            _service = SimpleIoc.Default.GetInstance<IBravanexService>();
            GeneralErrorMessage = string.Empty;
        }

        #endregion

        #region Properties

        public List<DepartmentMinDTO> Departments
        {
            get { return _departments; }
            set { Set(ref _departments, value); }
        }

        #endregion

        public async Task Initialize()
        {
            // Cleared first so a message from an earlier attempt does not stay on screen after a
            // successful reload.
            GeneralErrorMessage = string.Empty;
            if (CrossConnectivity.Current.IsConnected)
            {
                IsLoading = true;
                var listResponse = await _service?.GetMyDepartmentsAsync(CurrentUser, null);
                // Falls back to an empty list so the view never binds to null, even when the
                // request failed.
                Departments = listResponse?.Result?.Records?.ToList() ?? new List<DepartmentMinDTO>();
                IsLoading = false;
                // Both checks run without returning, so an unauthorized response with no Result
                // sets Unauthorized and the error message together.
                if (listResponse?.Error?.ErrorCode == UnauthorizedText)
                {
                    Unauthorized = true;
                }
                if (listResponse?.Result == null)
                {
                    GeneralErrorMessage = "Kunde inte hämta dina avdelningar just nu. Försök gärna igen senare!";
                }
            }
            else
            {
                GeneralErrorMessage = NotConnectedErrorMessage;
            }
        }

        /// <summary>
        /// Repeats Initialize's steps, reloading the department list with the same request and the
        /// same handling of the response.
        /// </summary>
        public async Task SearchDepartments(string searchTerm)
        {
            GeneralErrorMessage = string.Empty;
            if (CrossConnectivity.Current.IsConnected)
            {
                IsLoading = true;
                var listResponse = await _service?.GetMyDepartmentsAsync(CurrentUser, null);
                Departments = listResponse?.Result?.Records?.ToList() ?? new List<DepartmentMinDTO>();
                IsLoading = false;
                if (listResponse?.Error?.ErrorCode == UnauthorizedText)
                {
                    Unauthorized = true;
                }
                if (listResponse?.Result == null)
                {
                    GeneralErrorMessage = "Kunde inte hämta dina avdelningar just nu. Försök gärna igen senare!";
                }
            }
            else
            {
                GeneralErrorMessage = NotConnectedErrorMessage;
            }
        }
    }
}
