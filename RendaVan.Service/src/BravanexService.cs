/*
 * Client service for a mobile app that reaches a backend in two ways: plain HTTP calls through the
 * private Get, Post, Put and GetById helpers, and query or command messages through ExodusHandle.
 * Most public methods turn failures into an APIResponseModel with Error set instead of throwing,
 * after posting an error log to the server. The server address lives in _baseUrl, which
 * SetUseTestServer chooses. The static _user and _authHeaders are set at login or restored from
 * saved settings. Every request reads these values when it is made, so LoginAsync or
 * SetUseTestServer must run before other calls for them to reach the chosen server with
 * credentials. The class also stores settings as JSON and registers the device's push token after
 * a login succeeds.
 */
using Elicit.Common.Portable.Extensions;
using Elicit.Communication;
using GalaSoft.MvvmLight.Ioc;
using Plugin.DeviceInfo;
using Plugin.DeviceInfo.Abstractions;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using LanroNor.Common.DTO;
using LanroNor.Common.Enumerators;
using LanroNor.Common.Exodus;
using LanroNor.Common.Exodus.Messages.Commands.Alarms;
using LanroNor.Common.Exodus.Messages.Queries;
using LanroNor.Common.Exodus.Messages.Queries.Alarms;
using LanroNor.Common.Exodus.Messages.Queries.Carriers;
using LanroNor.Common.Exodus.Messages.Queries.Users;
using LanroNor.Common.Helpers;
using Com.OneSignal;
using MvvmHelpers;
using Newtonsoft.Json;
using RendaVan.Common.Constants;
using RendaVan.Domain;
using RendaVan.Domain.Model;
using RendaVan.Service.Contracts;
using RendaVan.Service.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using CarrierPositionInformationModel = RendaVan.Domain.CarrierPositionInformationModel;
using LanroNor.Enumerators;

namespace RendaVan.Service
{
	public class BravanexService : IBravanexService
	{
		/// <summary>
		/// Fetches the first page of up to 1000 unprocessed alarms for the user through a message
		/// query, then converts the AlarmDTO records to AlarmMinDTO. The try/catch is needed
		/// because ExodusHandle lets exceptions through, unlike the HTTP helpers.
		/// </summary>
		public async Task<APIResponseModel<ObservableRangeCollection<AlarmMinDTO>>> GetActiveAlarmsAsync(MobileUser user)
		{
			try
			{
				var searchParam = new AlarmSearchParameters
				{
					UserId = user.Id,
					Processed = false,
					PageNumber = 1,
					PageRowCount = 1000
				};

				var alarmsList = (await ExodusHandle(new SearchAlarmsByParametersRequest(searchParam))).Records.AsListOf<AlarmDTO, AlarmMinDTO>();
				return new APIResponseModel<ObservableRangeCollection<AlarmMinDTO>>
				{
					Result = new ObservableRangeCollection<AlarmMinDTO>(alarmsList)
				};
			}
			catch (UnauthorizedAccessException ex)
			{
				// Logs with the stored _user, not the user argument, so the log's headers come
				// from whoever is logged in.
				await LogException(_user, ex, nameof(GetActiveAlarmsAsync));
				return NewApiErrorResultModel<ObservableRangeCollection<AlarmMinDTO>>(
					HttpStatusCode.Unauthorized, Translator.GetString("ErrorMessages_UnhandledException"));
			}
			catch (Exception ex)
			{
				await LogException(_user, ex, nameof(GetActiveAlarmsAsync));
				return NewApiErrorResultModel<ObservableRangeCollection<AlarmMinDTO>>(
					HttpStatusCode.Unused, Translator.GetString("ErrorMessages_UnhandledException"));
			}
		}

		/// <summary>
		/// Shared empty query dictionary reused by GET calls that send no query parameters; nothing
		/// in this class adds entries to it.
		/// </summary>
		private readonly Dictionary<string, string> _empty = new Dictionary<string, string>();

		/// <summary>
		/// Both single-type overloads pass an identity mapper, so the deserialized response becomes
		/// the Result unchanged.
		/// </summary>
		private Task<APIResponseModel<TResponse>> GetAsync<TResponse>(string endPoint) where TResponse : new()
		{
			return GetAsync<TResponse, TResponse>(endPoint, _empty, response => response);
		}

		private Task<APIResponseModel<TResponse>> GetAsync<TResponse>(string endPoint, Dictionary<string, string> queryString) where TResponse : new()
		{
			return GetAsync<TResponse, TResponse>(endPoint, queryString, response => response);
		}

		/// <summary>
		/// Each call builds a fresh HttpCommunication on the current _baseUrl and sends the current
		/// _authHeaders. The mapper runs only on a 200 response. Any other status becomes an error
		/// model carrying that status, and an exception becomes an error model with a fixed status
		/// code after being logged under the endpoint string.
		/// </summary>
		private async Task<APIResponseModel<TResult>> GetAsync<TResponse, TResult>(string endPoint, Dictionary<string, string> queryString, Func<TResponse, TResult> responseMapper) where TResponse : new()
		{
			try
			{
				var response = await new HttpCommunication(_baseUrl).GetAsync<TResponse>(queryString, _authHeaders, endPoint);
				if (response.Status != HttpStatusCode.OK)
					return NewApiErrorResultModel<TResult>(response.Status, Translator.GetString("ErrorMessages_UnhandledException"));

				var result = responseMapper(response.Data);
				return new APIResponseModel<TResult> { Result = result };
			}
			catch (Exception ex)
			{
				await LogException(_user, ex, endPoint);
				return NewApiErrorResultModel<TResult>(HttpStatusCode.Unused, Translator.GetString("ErrorMessages_UnhandledException"));
			}
		}

		/// <summary>
		/// Convenience overload for endpoints whose response type is also the result type.
		/// </summary>
		private Task<APIResponseModel<TResult>> PostAsync<TRequest, TResult>(string endPoint, TRequest request)
			where TRequest : new()
			where TResult : new()
		{
			return PostAsync<TRequest, TResult, TResult>(endPoint, request, response => response);
		}

		/// <summary>
		/// Same flow as the mapped GetAsync, but the request object is sent as the POST body; the
		/// mapper can turn a response into a simpler value, for example a bool.
		/// </summary>
		private async Task<APIResponseModel<TResult>> PostAsync<TRequest, TResponse, TResult>(string endPoint, TRequest request, Func<TResponse, TResult> responseMapper)
			where TRequest : new()
			where TResponse : new()
		{
			try
			{
				var response = await new HttpCommunication(_baseUrl).PostAsync<TRequest, TResponse>(request, _authHeaders, endPoint);
				if (response.Status != HttpStatusCode.OK)
					return NewApiErrorResultModel<TResult>(response.Status, Translator.GetString("ErrorMessages_UnhandledException"));

				var result = responseMapper(response.Data);
				return new APIResponseModel<TResult> { Result = result };
			}
			catch (Exception ex)
			{
				await LogException(_user, ex, endPoint);
				return NewApiErrorResultModel<TResult>(HttpStatusCode.Unused, Translator.GetString("ErrorMessages_UnhandledException"));
			}
		}

		/// <summary>
		/// PUT has no mapper: the server's echo of the resource becomes the Result on a 200
		/// response.
		/// </summary>
		private async Task<APIResponseModel<TResource>> PutAsync<TResource>(string endPoint, TResource resource)
			where TResource : new()
		{
			try
			{
				var response = await new HttpCommunication(_baseUrl)
					.PutAsync(resource, _authHeaders, endPoint);
				if (response.Status != HttpStatusCode.OK)
					return NewApiErrorResultModel<TResource>(response.Status, Translator.GetString("ErrorMessages_UnhandledException"));

				return new APIResponseModel<TResource> { Result = response.Data };
			}
			catch (Exception ex)
			{
				await LogException(_user, ex, endPoint);
				return NewApiErrorResultModel<TResource>(HttpStatusCode.Unused, Translator.GetString("ErrorMessages_UnhandledException"));
			}
		}

		private Task<APIResponseModel<TResult>> GetByIdAsync<TResult>(string endPoint, int id) where TResult : new()
		{
			return GetByIdAsync<TResult, TResult>(endPoint, id, response => response);
		}

		/// <summary>
		/// Sends the id to the endpoint through HttpCommunication.GetByIdAsync; status and
		/// exception handling match GetAsync.
		/// </summary>
		private async Task<APIResponseModel<TResult>> GetByIdAsync<TResponse, TResult>(string endPoint, int id, Func<TResponse, TResult> responseMapper)
			where TResponse : new()
		{
			try
			{
				var response = await new HttpCommunication(_baseUrl).GetByIdAsync<TResponse>(id, _authHeaders, endPoint);
				if (response.Status != HttpStatusCode.OK)
					return NewApiErrorResultModel<TResult>(response.Status, Translator.GetString("ErrorMessages_UnhandledException"));

				var result = responseMapper(response.Data);
				return new APIResponseModel<TResult> { Result = result };
			}
			catch (Exception ex)
			{
				await LogException(_user, ex, endPoint);
				return NewApiErrorResultModel<TResult>(
					HttpStatusCode.Unused, Translator.GetString("ErrorMessages_UnhandledException"));
			}
		}

		/// <summary>
		/// Posts the whole search parameter object; the user argument is not used to build the
		/// request.
		/// </summary>
		public Task<APIResponseModel<AlarmListDTO>> GetAllAlarmsAsync(MobileUser user, AlarmSearchParameters searchParam)
		{
			var endPoint = "/api/alarms/allmin/";
			return PostAsync<AlarmSearchParameters, AlarmListDTO>(endPoint, searchParam);
		}

		/// <summary>
		/// With a default carrier set, the department is ignored: that single carrier is fetched
		/// and wrapped in a container with one record and TotalRecords 1. Without one, the first
		/// 1000 carriers of the department come from a message query.
		/// </summary>
		public async Task<APIResponseModel<PagedListContainer<CarrierMinDTO>>> GetCarriersForDepartment(int departmentId, MobileUser user)
		{
			try
			{
				GetMinCarriersByDepartmentRequest request;
				GetPagedListResponse<CarrierMinDTO> dto;

				var carrierId = user.DefaultCarrierId;
				// The early return in this branch means dto is only assigned, and the code below
				// only reached, on the department path.
				if (carrierId != null)
				{
					var defaultCarrierId = user.DefaultCarrierId.Value;
					return await GetByIdAsync<CarrierMinDTO, PagedListContainer<CarrierMinDTO>>(
						"/api/carriers/min/",
						defaultCarrierId,
						 u => new PagedListContainer<CarrierMinDTO>
						 {
							 Records = new List<CarrierMinDTO> { u },
							 TotalRecords = 1
						 });
				}
				else
				{
					request = new GetMinCarriersByDepartmentRequest(departmentId)
					{
						PageNumber = 1,
						PageRowCount = 1000
					};
					dto = await ExodusHandle(request);
				}

				// Copies the paging fields from the query response into the app's container type.
				return new APIResponseModel<PagedListContainer<CarrierMinDTO>>
				{
					Result = new PagedListContainer<CarrierMinDTO>()
					{
						CurrentPage = dto.CurrentPage,
						TotalPages = dto.TotalPages,
						TotalRecords = dto.TotalRecords,
						Records = dto.Records
					},
					Error = null
				};
			}
			catch (UnauthorizedAccessException ex)
			{
				await LogException(_user, ex, nameof(GetCarriersForDepartment));
				return NewApiErrorResultModel<PagedListContainer<CarrierMinDTO>>(
					HttpStatusCode.Unauthorized, Translator.GetString("ErrorMessages_UnhandledException"));
			}
			catch (Exception ex)
			{
				await LogException(_user, ex, nameof(GetCarriersForDepartment));
				return NewApiErrorResultModel<PagedListContainer<CarrierMinDTO>>(
					HttpStatusCode.Unused, Translator.GetString("ErrorMessages_UnhandledException"));
			}
		}

		/// <summary>
		/// Follows the same split as GetCarriersForDepartment: users related to the default carrier
		/// come over HTTP with unpaged parameters; otherwise the first 1000 alarm users of the
		/// department come through a message query.
		/// </summary>
		public async Task<APIResponseModel<PagedListContainer<UserMinDTO>>> GetUsersForDepartment(int departmentId, MobileUser user)
		{
			try
			{
				GetPagedListResponse<UserMinDTO> dto;
				if (user.DefaultCarrierId != null)
				{
					var endpoint = $"api/users/min/alarm/carrier/related/{user.DefaultCarrierId.Value}/paged";
					return await PostAsync<PagedListParams, PagedListContainer<UserMinDTO>>(endpoint, GetPagedListParams(null));
				}
				else
				{
					var request = new GetMinAlarmUsersByDepartmentRequest(departmentId)
					{
						PageNumber = 1,
						PageRowCount = 1000
					};
					dto = await ExodusHandle(request);
				}

				return new APIResponseModel<PagedListContainer<UserMinDTO>>
				{
					Result = new PagedListContainer<UserMinDTO>()
					{
						CurrentPage = dto.CurrentPage,
						TotalPages = dto.TotalPages,
						TotalRecords = dto.TotalRecords,
						Records = dto.Records
					},
					Error = null
				};
			}
			catch (UnauthorizedAccessException ex)
			{
				await LogException(_user, ex, nameof(GetUsersForDepartment));
				return NewApiErrorResultModel<PagedListContainer<UserMinDTO>>(
					HttpStatusCode.Unauthorized, Translator.GetString("ErrorMessages_UnhandledException"));
			}
			catch (Exception ex)
			{
				await LogException(_user, ex, nameof(GetUsersForDepartment));
				return NewApiErrorResultModel<PagedListContainer<UserMinDTO>>(
					HttpStatusCode.Unused, Translator.GetString("ErrorMessages_UnhandledException"));
			}
		}

		/// <summary>
		/// A non-empty query is sent as a field filter, for example "ops" becomes SearchQuery
		/// "Name=ops"; a null or empty query is passed through as it is.
		/// </summary>
		public Task<APIResponseModel<PagedListContainer<DepartmentMinDTO>>> GetMyDepartmentsAsync(MobileUser user, string query)
		{
			var endpoint = $"/api/customers/min/departments/users/{user.Id}/paged";
			var listParams = GetPagedListParams(!String.IsNullOrEmpty(query) ? "Name=" + query : query);
			return PostAsync<PagedListParams, PagedListContainer<DepartmentMinDTO>>(endpoint, listParams);
		}

		public Task<APIResponseModel<CarrierDTO>> GetCarrierDetailsAsync(int carrierId)
		{
			return GetByIdAsync<CarrierDTO>("/api/carriers/", carrierId);
		}

		/// <summary>
		/// The carrierId is sent as the id for the customer settings endpoint; the boolean response
		/// is the result.
		/// </summary>
		public Task<APIResponseModel<bool>> GetCustomerNotationSettingsAsync(int carrierId, MobileUser user)
		{
			return GetByIdAsync<bool>("/api/customers/notationsettings/", carrierId);
		}

		public Task<APIResponseModel<List<ActionPlanDTO>>> GetCarrierActionPlansAsync(int carrierId, MobileUser user)
		{
			return GetByIdAsync<List<ActionPlanDTO>>("api/actionplans/actionplans", carrierId);
		}

		/// <summary>
		/// The DTO carries only the carrier and the type's integer value as search keys, and the
		/// server returns the matching plan.
		/// </summary>
		public Task<APIResponseModel<ActionPlanDTO>> GetActionPlanByType(int carrierId, ActionPlanType type)
		{
			var request = new ActionPlanDTO
			{
				CarrierId = carrierId,
				ActionPlanTypeId = (int)type
			};
			return PostAsync<ActionPlanDTO, ActionPlanDTO>("api/actionplans/carrier/hierarchical", request);
		}

		public Task<APIResponseModel<UserDTO>> GetAlarmReceiverDetailsAsync(int profileId, MobileUser user)
		{
			return GetByIdAsync<UserDTO>("/api/users/profile/", profileId);
		}

		/// <summary>
		/// Uses the stored _user's id, so the user argument does not change which profile is
		/// requested.
		/// </summary>
		public Task<APIResponseModel<UserDTO>> GetMyProfileInfoAsync(MobileUser user)
		{
			return GetByIdAsync<UserDTO>("/api/users/profile/", _user.Id);
		}

		public Task<APIResponseModel<AlarmForwardUserTreeDTO>> GetForwardAlarmUserList(MobileUser currentUser, int alarmId)
		{
			return GetByIdAsync<AlarmForwardUserTreeDTO>("api/alarms/getalarmforwardusers/", alarmId);
		}

		/// <summary>
		/// Any 200 response maps to true; the returned AlarmDTO is discarded.
		/// </summary>
		public Task<APIResponseModel<bool>> ForwardingAlarmList(MobileUser currentUser, ForwardAlarmDTO forwardAlarmDTO)
		{
			return PostAsync<ForwardAlarmDTO, AlarmDTO, bool>(
				"api/alarms/forwardalarm/", forwardAlarmDTO, response => true);
		}

		public Task<APIResponseModel<TraceDTO>> GetTraceById(int traceId, MobileUser user)
		{
			return GetByIdAsync<TraceDTO>("/api/traces", traceId);
		}

		/// <summary>
		/// One timestamp is used for start, created and updated so they match exactly. EndDate null
		/// marks the trace as still running, and both creator and updater are the calling user.
		/// </summary>
		public Task<APIResponseModel<TraceDTO>> StartCarrierTrace(int carrierId,
			MobileUser user, TraceReasonType selectedMotive, string motiveComment = null)
		{
			var now = DateTime.Now;
			var trace = new TraceDTO
			{
				CarrierId = carrierId,
				ReasonType = selectedMotive,
				OtherReason = motiveComment,
				StartDate = now,
				CreatedById = user.Id,
				UpdatedById = user.Id,
				CreatedDate = now,
				UpdatedDate = now,
				EndDate = null,
				Interval = 2,
			};
			return PostAsync<TraceDTO, TraceDTO>("/api/traces", trace);
		}

		/// <summary>
		/// A GET by id ends the trace; any 200 response maps to true and the TraceDTO body is
		/// ignored.
		/// </summary>
		public Task<APIResponseModel<bool>> EndCarrierTrace(int traceId, MobileUser user)
		{
			return GetByIdAsync<TraceDTO, bool>("/api/traces/end", traceId, response => true);
		}

		/// <summary>
		/// The position count travels inside the endpoint string, so the query dictionary stays
		/// empty. The raw position list is wrapped in a CarrierPositionInformationModel by the
		/// mapper.
		/// </summary>
		public Task<APIResponseModel<CarrierPositionInformationModel>> GetCurrentCarrierLocationInformation(int carrierId, MobileUser user)
		{
			var endPoint = $"api/carriers/positions/{carrierId}?number={ApplicationConstants.DefaultNumberOfPositions}";
			var query = new Dictionary<string, string>();
			return GetAsync<List<PositionDTO>, CarrierPositionInformationModel>(endPoint, query, response =>
						 new CarrierPositionInformationModel(response));
		}

		/// <summary>
		/// SetUseTestServer must run first so the login post goes to the chosen server; it also
		/// restores any saved headers, which the login request then carries.
		/// </summary>
		public async Task<APIResponseModel<MobileUser>> LoginAsync(string username, string password, bool testUser)
		{
			SetUseTestServer(testUser);

			var request = new LoginDTO
			{
				UserName = username,
				Password = password
			};
			var response = await PostAsync<LoginDTO, MobileUser>("/api/account/login", request);

			// Only a successful login replaces the shared user and headers; on failure the
			// previously restored state stays in place.
			if (response.Result != null)
			{
				_user = response.Result;
				_authHeaders = BuildAuthHeaders(_user);
				await CheckUserPushToken(response.Result);
			}

			return response;
		}

		/// <summary>
		/// Restores the user saved in settings. When one exists it becomes _user and its headers
		/// are returned; otherwise empty headers are returned and _user is left as it was.
		/// </summary>
		private Dictionary<string, string> SetAuthHeaders()
		{
			var user = GetSharedPreference<MobileUser>("SavedUserKey");
			if (user != null)
			{
				_user = user;
				return BuildAuthHeaders(_user);
			}
			return new Dictionary<string, string>();
		}

		/// <summary>
		/// Second factor of login: the server exchanges the token and secret for a full MobileUser.
		/// </summary>
		public async Task<APIResponseModel<MobileUser>> LoginStep2Async(string token, string secret)
		{
			var request = new LoginStep2DTO
			{
				Token = token,
				Secret = secret
			};
			var response = await PostAsync<LoginStep2DTO, MobileUser>("/api/account/multifactorLogin", request);

			// As in LoginAsync, _user and _authHeaders are replaced before CheckUserPushToken, so
			// the push-token update and later calls use the new headers.
			if (response.Result != null)
			{
				_user = response.Result;
				_authHeaders = BuildAuthHeaders(_user);
				await CheckUserPushToken(response.Result);
			}

			return response;
		}

		/// <summary>
		/// The device id is reported through UpdatePushToken on every platform. On iOS the user
		/// name is also registered with OneSignal as the external user id. On other platforms the
		/// device id is stored as the user's PushRegistrationToken and the user is saved again, so
		/// later restores carry it.
		/// </summary>
		private async Task CheckUserPushToken(MobileUser user)
		{
			var deviceId = SimpleIoc.Default.GetInstance<IDeviceIdProvider>().GetId();
			if (CrossDeviceInfo.Current.Platform == Platform.iOS)
			{
				OneSignal.Current.SetExternalUserId(user.UserName);
			}
			else
			{
				user.PushRegistrationToken = deviceId;
				SaveLoggedInUser(JsonConvert.SerializeObject(user));
			}
			await UpdatePushToken(deviceId);
		}

		public Task<APIResponseModel<bool>> AcceptGdprTerms(int userId)
		{
			return GetByIdAsync<bool>("/api/users/gdpraccept", userId);
		}

		/// <summary>
		/// The email is URL-encoded because it becomes part of the path, where characters such as @
		/// or + would otherwise change the URL.
		/// </summary>
		public Task<APIResponseModel<bool>> ResetPasswordAsync(string email)
		{
			var endPoint = $"/api/users/remind/{WebUtility.UrlEncode(email)}";
			return GetAsync<bool>(endPoint, new Dictionary<string, string>());
		}

		/// <summary>
		/// Uses the stored _user's id; any 200 response maps to true.
		/// </summary>
		public Task<APIResponseModel<bool>> LogOutAsync(MobileUser user)
		{
			return GetByIdAsync<MobileUser, bool>("/api/account/", _user.Id, response => true);
		}

		/// <summary>
		/// Takes the user already serialized as JSON; GetSharedPreference with "SavedUserKey" reads
		/// it back.
		/// </summary>
		public void SaveLoggedInUser(string user)
		{
			Helpers.Settings.SavedUser = user;
		}

		/// <summary>
		/// Headers are reloaded from saved credentials before the server is chosen. The environment
		/// variable takes precedence over the test flag, and production is the fallback.
		/// </summary>
		public void SetUseTestServer(bool useTestServer)
		{
			//Load saved credentials!!!
			_authHeaders = SetAuthHeaders();
			// RENDAVAN_SERVER_URL, when set, points the client at that server instead.
			var serverUrl = Environment.GetEnvironmentVariable("RENDAVAN_SERVER_URL");
			if (!string.IsNullOrEmpty(serverUrl))
			{
				_baseUrl = serverUrl;
				return;
			}
			if (useTestServer)
			{
				_baseUrl = "https://api-test.service.example";
				return;
			}

			_baseUrl = "https://api.service.example";
		}

		public string GetLoggedInUser()
		{
			return Helpers.Settings.SavedUser;
		}

		/// <summary>
		/// DeviceInfo joins five fields with semicolons: platform, model, version, version number
		/// and push token, for example "Android;M1;13;13.0;abc". When CrossDeviceInfo.Current is
		/// null, the header is sent as an empty string.
		/// </summary>
		private static Dictionary<string, string> BuildAuthHeaders(MobileUser user)
		{
			var deviceInfo = string.Empty;

			if (CrossDeviceInfo.Current != null)
			{
				deviceInfo =
					string.Format("{0};{1};{2};{3};{4}", CrossDeviceInfo.Current.Platform,
												 CrossDeviceInfo.Current.Model,
												 CrossDeviceInfo.Current.Version,
												 CrossDeviceInfo.Current.VersionNumber,
												 user.PushRegistrationToken);
			}

			return new Dictionary<string, string>
			{
				{"AuthHeader", user.AuthTokenHashed},
				{"UserName", user.UserName},
				{"DeviceInfo", deviceInfo}
			};
		}

		/// <summary>
		/// Asks for page 1 with PagingEnabled false and a row count of 0; only the search text
		/// varies between callers.
		/// </summary>
		private PagedListParams GetPagedListParams(string searchterm)
		{
			return new PagedListParams()
			{
				PageNumber = 1,
				PageRowCount = 0,
				PagingEnabled = false,
				SearchQuery = searchterm,
				SortOrder = null,
				SortColumn = null,
				TotalRowCount = 0
			};
		}

		/// <summary>
		/// Posts the error to the server's log endpoint using headers built from the given user,
		/// not _authHeaders. Every failure inside is swallowed, so logging can never replace the
		/// original error result with a new exception.
		/// </summary>
		private async Task LogException(MobileUser user, Exception e, string methodName)
		{
			try
			{
				var log = new LogDTO
				{
					Date = DateTime.Now,
					Level = "ERROR",
					Exception = e?.ToString() ?? string.Empty,
					Message = methodName,
					Logger = "BravanexService Mobile"
				};
				var communication = new HttpCommunication(_baseUrl);
				await communication.PostAsync<LogDTO, int>(log, BuildAuthHeaders(user), "/api/logs");
			}
			catch { /* Swallow */ }
		}

		/// <summary>
		/// ErrorCode is the enum member's name, for example HttpStatusCode.Unauthorized gives
		/// "Unauthorized". Result stays at its default, so callers must check Error before using
		/// Result.
		/// </summary>
		private APIResponseModel<T> NewApiErrorResultModel<T>(HttpStatusCode errorCode, string exceptionMessage)
		{
			return new APIResponseModel<T>()
			{
				Error = new APIErrorResultModel
				{
					ErrorCode = errorCode.ToString(),
					ErrorMessage = exceptionMessage ?? Translator.GetString("ErrorMessages_UnhandledException")
				}
			};
		}

		/// <summary>
		/// Any platform other than Android is reported as "ios".
		/// </summary>
		public Task<APIResponseModel<bool>> UpdatePushToken(string token)
		{
			var platform = CrossDeviceInfo.Current.Platform == Platform.Android ? "android" : "ios";

			var queryString = new Dictionary<string, string>
			{
				{ "platform", platform },
				{ "token", token }
			};

			return GetAsync<bool>("/api/account/updatepushtoken", queryString);
		}

		/// <summary>
		/// Alarm and user ids go in the query string; DeclineAlarm uses the same shape against its
		/// own endpoint.
		/// </summary>
		public Task<APIResponseModel<bool>> AcceptAlarm(int alarmId, MobileUser user)
		{
			var queryString = new Dictionary<string, string>
			{
				{ "alarmId", alarmId.ToString() },
				{ "userId", user.Id.ToString() },
			};

			return GetAsync<bool>("/api/alarms/accept", queryString);
		}

		/// <summary>
		/// HandlingUserId comes from the stored _user, not the user argument.
		/// </summary>
		public Task<APIResponseModel<bool>> HandleAlarm(int alarmId, MobileUser user, bool bringInCarrier, bool exceptionFromPlan, string motivateException = "")
		{
			var request = new HandleAlarmDTO
			{
				AlarmId = alarmId,
				BringInCarrier = bringInCarrier,
				ExceptionFromPlan = exceptionFromPlan,
				HandlingUserId = _user.Id,
				MotivateException = motivateException
			};
			return PostAsync<HandleAlarmDTO, bool>("/api/alarms/handle/web", request);
		}

		public Task<APIResponseModel<bool>> ArrivedAtCarrier(ArrivedAtCarrierDTO arrivedDTO, MobileUser user)
		{
			return PostAsync<ArrivedAtCarrierDTO, bool>("/api/alarms/arrived", arrivedDTO);
		}

		public Task<APIResponseModel<bool>> EndAlarm(EndAlarmDTO endAlarmDTO, MobileUser user)
		{
			return PostAsync<EndAlarmDTO, bool>("api/alarms/end/web", endAlarmDTO);
		}

		/// <summary>
		/// Returns only Result, so a failed call and a server answer of false both come back as
		/// false.
		/// </summary>
		public async Task<bool> AlarmEnded(MobileUser user, EndAlarmDTO endAlarmDTO)
		{
			var result = await PostAsync<EndAlarmDTO, bool>("/api/alarms/End", endAlarmDTO);

			return result.Result;
		}

		public Task<APIResponseModel<bool>> CreateAlarm(AlarmStartDTO alarm, MobileUser user, TraceReasonType reason, string otherReason = "")
		{
			return PostAsync<AlarmStartDTO, bool>("/api/alarms/create", alarm);
		}

		public Task<APIResponseModel<bool>> DeclineAlarm(int alarmId, MobileUser user)
		{
			var queryString = new Dictionary<string, string>
			{
				{ "alarmId", alarmId.ToString() },
				{ "userId", user.Id.ToString() },
			};

			return GetAsync<bool>("/api/alarms/decline", queryString);
		}

		public Task<APIResponseModel<AlarmDTO>> GetAlarm(int id, MobileUser user)
		{
			return GetByIdAsync<AlarmDTO>("/api/alarms", id);
		}

		/// <summary>
		/// Posts the device with its consent setting and returns the device the server sends back.
		/// </summary>
		public Task<APIResponseModel<DeviceDTO>> SaveConsentType(DeviceDTO device, MobileUser user)
		{
			return PostAsync<DeviceDTO, DeviceDTO>("api/devices/consent", device);
		}

		public Task<APIResponseModel<GeoFenceDTO>> GetGeoFence(int id, MobileUser user)
		{
			var queryString = new Dictionary<string, string>
			{
				{ "id", id.ToString() }
			};
			return GetAsync<GeoFenceDTO>("api/geofences/id", queryString);
		}

		/// <summary>
		/// The user id appears both in the path and as the "id" query parameter; departmentId is
		/// not part of the request.
		/// </summary>
		public Task<APIResponseModel<List<AlarmRecipientScheduleDTO>>> GetAlarmRecipientSchedules(MobileUser user, int departmentId)
		{
			var queryString = new Dictionary<string, string>
			{
				{ "id", user.Id.ToString() }
			};

			var endPoint = string.Format("{0}{1}", "api/schedules/alarmRecipient/departmentSchedule/", user.Id);

			return GetAsync<List<AlarmRecipientScheduleDTO>>(endPoint, queryString);
		}

		public Task<APIResponseModel<List<GeoFenceDTO>>> GetGeoFencesForCarrier(int id, MobileUser user)
		{
			var request = string.Format("api/geofences/carrier/{0}/scheduled", id);
			return GetAsync<List<GeoFenceDTO>>(request, _empty);
		}

		/// <summary>
		/// The trace is sent whole with PUT, so every field the caller leaves unset is sent as
		/// well.
		/// </summary>
		public Task<APIResponseModel<TraceDTO>> UpdateCarrierTrace(TraceDTO trace, MobileUser user)
		{
			return PutAsync("/api/traces", trace);
		}

		public Task<APIResponseModel<bool>> SendForceLocate(List<DeviceDTO> devices, MobileUser user)
		{
			var command = KeruveCommandType.ForceLocate.ToString();
			return SendDeviceCommand("api/keruve/command/", devices, command);
		}

		/// <summary>
		/// Sends one GET per device, one after another, to the endpoint followed by the device id,
		/// for example "api/keruve/command/" and id 42 give "api/keruve/command/42". The query
		/// carries id=42 and the command. For a null or empty list, null is returned instead of a
		/// response model.
		/// </summary>
		private async Task<APIResponseModel<bool>> SendDeviceCommand(string endPoint, List<DeviceDTO> devices, string command)
		{
			if (devices == null || !devices.Any()) return null;
			var results = new List<bool>();

			foreach (var device in devices)
			{
				var queryString = new Dictionary<string, string>
				{
					{ "id", device.Id.ToString() },
					{ "command", command }
				};

				//This endpoint returns no data, so be carefull, we need an object in order to cast the result,
				//but we ignore the result.
				var result = await GetAsync<object, bool>(string.Format("{0}{1}", endPoint, device.Id), queryString, r => true);
				// A failed call's error model leaves Result false, so a single failure makes the
				// combined result false.
				results.Add(result.Result);
			}

			// All over the collected results is true only when every device call succeeded.
			return new APIResponseModel<bool> { Result = results.All(r => r) };
		}

		public Task<APIResponseModel<bool>> SendRebootDevice(List<DeviceDTO> devices, MobileUser user)
		{
			var command = MiniFinderSMSCode.Reboot9The.ToString();
			return SendDeviceCommand("api/minifinder/command/", devices, command);
		}

		/// <summary>
		/// Asks the Geolocator plugin for a fix with a desired accuracy of 50 and a timeout
		/// argument of 10000. The Date is the phone's clock when the fix returns. Exceptions from
		/// the locator are not caught here.
		/// </summary>
		public async Task<PositionDTO> GetCurrentPhonePosition()
		{
			var locator = CrossGeolocator.Current;
			locator.DesiredAccuracy = 50;

			var position = await locator.GetPositionAsync(10000);

			return new PositionDTO()
			{
				Latitude = position.Latitude,
				Longitude = position.Longitude,
				Date = DateTime.Now
			};
		}

		/// <summary>
		/// Adds a custom-note event to the alarm through a message command. Result is true only
		/// when the response's exact runtime type is OkResponse, so a subclass would count as
		/// failure. Exceptions from ExodusHandle reach the caller.
		/// </summary>
		public async Task<APIResponseModel<bool>> AddCustomNote(int userId, int alarmId, string note)
		{
			var commandRequest = new AddAlarmEventRequest(new AlarmEventDTO
			{
				Date = DateTime.Now,
				Type = AlarmEventType.CustomNote,
				Notes = note
			}, alarmId, null, userId);

			var response = await this.ExodusHandle(commandRequest);
			return new APIResponseModel<bool>() { Result = response.GetType() == typeof(OkResponse) };
		}

		/// <summary>
		/// Maps each known key to one stored setting string and deserializes it as T; an unknown
		/// key returns default(T) without reading anything.
		/// </summary>
		public T GetSharedPreference<T>(string key)
		{
			switch (key)
			{
				case "SavedUserKey":
					return JsonConvert.DeserializeObject<T>(Helpers.Settings.SavedUser);
				case "DeclinedAlarmsKey":
					return JsonConvert.DeserializeObject<T>(Helpers.Settings.DeclinedAlarms);
				case "FCMTokenKey":
					return JsonConvert.DeserializeObject<T>(Helpers.Settings.FCMToken);
				case "ShowGeofenceKey":
					return JsonConvert.DeserializeObject<T>(Helpers.Settings.ShowGeofence);
				case "SatelliteMapViewKey":
					return JsonConvert.DeserializeObject<T>(Helpers.Settings.SatelliteMapView);
				case "RememberUserCheckboxKey":
					return JsonConvert.DeserializeObject<T>(Helpers.Settings.RememberUserCheckbox);
				default:
					return default(T);
			}
		}

		/// <summary>
		/// Serializes before the key is checked, so an unknown key does the work but stores
		/// nothing.
		/// </summary>
		public void SaveSharedPreference<T>(string key, T sharedPrefObject)
		{
			var pref = JsonConvert.SerializeObject(sharedPrefObject);
			switch (key)
			{
				case "SavedUserKey":
					Helpers.Settings.SavedUser = pref;
					break;
				case "DeclinedAlarmsKey":
					Helpers.Settings.DeclinedAlarms = pref;
					break;
				case "FCMTokenKey":
					Helpers.Settings.FCMToken = pref;
					break;
				case "ShowGeofenceKey":
					Helpers.Settings.ShowGeofence = pref;
					break;
				case "SatelliteMapViewKey":
					Helpers.Settings.SatelliteMapView = pref;
					break;
				case "RememberUserCheckboxKey":
					Helpers.Settings.RememberUserCheckbox = pref;
					break;
			}
		}

		/// <summary>
		/// A new RequestDispatcher is built per call from the current _baseUrl and _authHeaders, so
		/// calls made after login use the new headers.
		/// </summary>
		private Task<TResponse> ExodusHandle<TResponse>(Request<TResponse> request) where TResponse : Response
		{
			var mediator = new RequestDispatcher(_baseUrl, _authHeaders);
			return mediator.Handle(request);
		}

		/// <summary>
		/// Production address until SetUseTestServer changes it; per instance, unlike _user and
		/// _authHeaders.
		/// </summary>
		private string _baseUrl = "https://api.service.example";
		/// <summary>
		/// Static, so every instance shares the logged-in user; until a login or restore it is a
		/// placeholder with only a user name.
		/// </summary>
		private static MobileUser _user = new MobileUser { UserName = "Anonymous" };

		/// <summary>
		/// Resolved from the SimpleIoc container when the instance is constructed, so an
		/// ITranslator must be registered before this service is created.
		/// </summary>
		public ITranslator Translator = SimpleIoc.Default.GetInstance<ITranslator>();
		/// <summary>
		/// Static like _user and replaced as a whole at login or restore; every HTTP helper and
		/// ExodusHandle read it at call time.
		/// </summary>
		private static Dictionary<string, string> _authHeaders = new Dictionary<string, string>();
	}
}
