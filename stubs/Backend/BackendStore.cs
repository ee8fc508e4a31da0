// Stands in for the backend server's data and rules: everything lives in memory, loaded from
// seed.json at start, and changes as the client's calls say (log-in tokens, terms, alarms and their
// user events, traces, consent, device commands, notes, logs, push tokens). No database.
// Callers hold a lock on the store while they call it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using LanroNor.Common.DTO;
using LanroNor.Common.Enumerators;
using LanroNor.Common.Exodus;
using LanroNor.Common.Exodus.Framework;
using LanroNor.Common.Exodus.Messages.Commands.Alarms;
using LanroNor.Common.Exodus.Messages.Queries;
using LanroNor.Common.Exodus.Messages.Queries.Alarms;
using LanroNor.Common.Exodus.Messages.Queries.Carriers;
using LanroNor.Common.Exodus.Messages.Queries.Users;
using LanroNor.Common.Helpers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RendaVan.Domain;
using RendaVan.Domain.Model;

namespace Backend
{
	public class BackendStore
	{
		#region Seed shapes

		/// <summary>A user as the seed holds it: the DTO plus the secrets the server checks.</summary>
		public class User : UserDTO
		{
			public string MultifactorCode { get; set; }
			public List<int> DepartmentIds { get; set; } = new List<int>();
		}

		public class Customer
		{
			public int Id { get; set; }
			public string Name { get; set; }
			public bool ShowNotations { get; set; }
		}

		class Seed
		{
			public DateTime SeedTime { get; set; }
			public List<Customer> Customers { get; set; } = new List<Customer>();
			public List<DepartmentDTO> Departments { get; set; } = new List<DepartmentDTO>();
			public List<User> Users { get; set; } = new List<User>();
			public List<CarrierDTO> Carriers { get; set; } = new List<CarrierDTO>();
			public List<AlarmDTO> Alarms { get; set; } = new List<AlarmDTO>();
			public List<TraceDTO> Traces { get; set; } = new List<TraceDTO>();
			public List<GeoFenceDTO> GeoFences { get; set; } = new List<GeoFenceDTO>();
			public List<ActionPlanDTO> ActionPlans { get; set; } = new List<ActionPlanDTO>();
			public List<AlarmRecipientScheduleDTO> AlarmRecipientSchedules { get; set; } = new List<AlarmRecipientScheduleDTO>();
			public Dictionary<int, List<PositionDTO>> Positions { get; set; } = new Dictionary<int, List<PositionDTO>>();
		}

		/// <summary>An alarm with what the server keeps beside the DTO.</summary>
		class AlarmRecord
		{
			public AlarmDTO Alarm;
			public int? HandlerId;
			public List<AlarmEventDTO> Events = new List<AlarmEventDTO>();
		}

		public class DeviceCommandRecord
		{
			public int Id { get; set; }
			public int DeviceId { get; set; }
			public string Protocol { get; set; }
			public string Command { get; set; }
			public int UserId { get; set; }
			public DateTime Date { get; set; }
		}

		#endregion

		List<Customer> _customers;
		List<DepartmentDTO> _departments;
		List<User> _users;
		List<CarrierDTO> _carriers;
		List<AlarmRecord> _alarms;
		List<TraceDTO> _traces;
		List<GeoFenceDTO> _geoFences;
		List<ActionPlanDTO> _actionPlans;
		List<AlarmRecipientScheduleDTO> _schedules;
		Dictionary<int, List<PositionDTO>> _positions;

		/// <summary>Issued auth tokens that may be used (user id by token).</summary>
		readonly Dictionary<string, int> _sessions = new Dictionary<string, int>();
		/// <summary>Logins waiting for the second factor: multifactor token to (user id, auth token).</summary>
		readonly Dictionary<string, (int UserId, string AuthToken)> _pendingSecondFactor = new Dictionary<string, (int, string)>();
		readonly Dictionary<int, (string Platform, string Token)> _pushTokens = new Dictionary<int, (string, string)>();
		readonly Dictionary<int, string> _deviceInfo = new Dictionary<int, string>();
		readonly List<string> _passwordReminders = new List<string>();
		readonly List<DeviceCommandRecord> _deviceCommands = new List<DeviceCommandRecord>();
		readonly List<LogDTO> _logs = new List<LogDTO>();
		int _nextEventId = 1;

		#region Read access (for tests)

		public IReadOnlyList<User> Users => _users;
		public IReadOnlyList<CarrierDTO> Carriers => _carriers;
		public IEnumerable<AlarmDTO> Alarms => _alarms.Select(r => r.Alarm);
		public IReadOnlyList<TraceDTO> Traces => _traces;
		public IReadOnlyDictionary<string, int> Sessions => _sessions;
		/// <summary>Push tokens by user id; a test may clear it to see a token sent again.</summary>
		public Dictionary<int, (string Platform, string Token)> PushTokens => _pushTokens;
		public IReadOnlyList<string> PasswordReminders => _passwordReminders;
		public IReadOnlyList<DeviceCommandRecord> DeviceCommands => _deviceCommands;
		/// <summary>A carrier's positions; a test may change them.</summary>
		public List<PositionDTO> PositionsOf(int carrierId) => _positions[carrierId];

		/// <summary>The events kept for an alarm (state changes and notes), in order.</summary>
		public IEnumerable<AlarmEventDTO> EventsOf(int alarmId) => _alarms.Single(r => r.Alarm.Id == alarmId).Events;

		#endregion

		/// <summary>
		/// Reads the seed. Dates in Alarms, Traces and Positions are moved so that the seed's
		/// SeedTime is now (a trail five minutes old stays five minutes old); schedules keep theirs.
		/// </summary>
		public static BackendStore Load(string seedJson)
		{
			var json = JObject.Parse(seedJson);
			var shift = DateTime.Now - json.Value<DateTime>("SeedTime");
			foreach (var section in new[] { "Alarms", "Traces", "Positions" })
				if (json[section] != null)
					ShiftDates(json[section], shift);
			var seed = json.ToObject<Seed>();

			var store = new BackendStore
			{
				_customers = seed.Customers,
				_departments = seed.Departments,
				_users = seed.Users,
				_carriers = seed.Carriers,
				_alarms = seed.Alarms.Select(a => new AlarmRecord { Alarm = a }).ToList(),
				_traces = seed.Traces,
				_geoFences = seed.GeoFences,
				_actionPlans = seed.ActionPlans,
				_schedules = seed.AlarmRecipientSchedules,
				_positions = seed.Positions
			};
			foreach (var plan in store._actionPlans)
				plan.ActionPlanTypeId = plan.ActionPlanTypeId ?? (int)plan.Types;
			foreach (var record in store._alarms)
			{
				var accepted = record.Alarm.UserAlarms.FirstOrDefault(u => IsOneOf(u.Type, AlarmEventType.AlarmAccepted, AlarmEventType.AlarmHandled));
				record.HandlerId = accepted?.UserId;
			}
			return store;
		}

		static void ShiftDates(JToken token, TimeSpan shift)
		{
			if (token is JValue value && value.Type == JTokenType.Date)
				value.Value = ((DateTime)value.Value).Add(shift);
			foreach (var child in token.Children())
				ShiftDates(child, shift);
		}

		#region Sign-in

		public User Authenticate(string userName, string authHeader, out string token)
		{
			token = null;
			if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(authHeader))
				return null;
			var user = _users.FirstOrDefault(u => u.UserName == userName);
			if (user == null || user.Disabled)
				return null;
			token = _sessions.Where(s => s.Value == user.Id)
				.Select(s => s.Key)
				.FirstOrDefault(t => new MobileUser { AuthToken = t, UserName = userName }.AuthTokenHashed == authHeader);
			return token == null ? null : user;
		}

		public void NoteDeviceInfo(User user, string deviceInfo)
		{
			if (!string.IsNullOrEmpty(deviceInfo))
				_deviceInfo[user.Id] = deviceInfo;
		}

		public Reply Login(LoginDTO login)
		{
			var user = _users.FirstOrDefault(u => !u.Disabled &&
				(string.Equals(u.UserName, login?.UserName, StringComparison.OrdinalIgnoreCase) ||
				 string.Equals(u.Email, login?.UserName, StringComparison.OrdinalIgnoreCase)));
			if (user == null || string.IsNullOrEmpty(login.Password) || user.Password != login.Password)
				return Reply.Error(HttpStatusCode.Unauthorized, "Wrong user name or password.");

			var token = NewToken();
			user.LastLogin = DateTime.Now;
			if (user.MultifactorEnabled)
			{
				// The token is issued now but is good only once the second factor has been given.
				var multifactorToken = NewToken();
				_pendingSecondFactor[multifactorToken] = (user.Id, token);
				var pending = ToMobileUser(user, token);
				pending.MultifactorToken = multifactorToken;
				return Reply.Ok(pending);
			}

			_sessions[token] = user.Id;
			return Reply.Ok(ToMobileUser(user, token));
		}

		public Reply MultifactorLogin(LoginStep2DTO step)
		{
			if (step?.Token == null || !_pendingSecondFactor.TryGetValue(step.Token, out var pending))
				return Reply.Error(HttpStatusCode.Unauthorized, "Unknown or used second-factor token.");
			var user = UserById(pending.UserId);
			if (string.IsNullOrEmpty(step.Secret) || step.Secret.Trim() != user.MultifactorCode)
				return Reply.Error(HttpStatusCode.Unauthorized, "Wrong code.");

			_pendingSecondFactor.Remove(step.Token);
			_sessions[pending.AuthToken] = user.Id;
			return Reply.Ok(ToMobileUser(user, pending.AuthToken));
		}

		public Reply RemindPassword(string email)
		{
			var user = _users.FirstOrDefault(u => !u.Disabled && string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase));
			if (user == null)
				return Reply.Ok(false);
			_passwordReminders.Add(user.Email);
			return Reply.Ok(true);
		}

		public Reply UpdatePushToken(User caller, string platform, string token)
		{
			if (string.IsNullOrEmpty(token))
				return Reply.Ok(false);
			_pushTokens[caller.Id] = (platform, token);
			return Reply.Ok(true);
		}

		public Reply LogOut(User caller, string token, int userId)
		{
			if (userId != caller.Id)
				return Reply.Error(HttpStatusCode.Forbidden, "Only the signed-in user can sign out.");
			_sessions.Remove(token);
			return Reply.Ok(ToMobileUser(caller, null));
		}

		public Reply AcceptTerms(User caller, int userId)
		{
			if (userId != caller.Id)
				return Reply.Ok(false);
			caller.PulPolicyAccepted = true;
			return Reply.Ok(true);
		}

		MobileUser ToMobileUser(User user, string token)
		{
			var home = DepartmentById(user.HomeDepartmentId);
			return new MobileUser
			{
				Id = user.Id,
				UserName = user.UserName,
				AuthToken = token,
				Email = user.Email,
				FirstName = user.FirstName,
				LastName = user.LastName,
				CustomerId = user.CustomerId,
				HomeDepartmentID = user.HomeDepartmentId,
				HomeDepartment = home,
				Departments = DepartmentsOf(user).Select(d => new Department { Id = d.Id, Name = d.Name, Organization4Name = d.Organization4Name }).ToList(),
				DefaultCarrierId = user.DefaultCarrierId,
				IsAlarmHandler = user.IsAlarmHandler,
				AlarmReceptionType = user.AlarmReceptionType,
				MultifactorEnabled = user.MultifactorEnabled,
				PulPolicyAccepted = user.PulPolicyAccepted
			};
		}

		#endregion

		#region Users, departments, schedules

		public Reply Profile(User caller, int id)
		{
			var user = UserById(id);
			if (user == null || user.CustomerId != caller.CustomerId)
				return Reply.NotFound("User " + id);
			return Reply.Ok(ToUserDTO(user, withDepartments: true));
		}

		public Reply DepartmentsOfUser(User caller, int userId, PagedListParams listParams)
		{
			var user = UserById(userId);
			if (user == null || user.CustomerId != caller.CustomerId)
				return Reply.NotFound("User " + userId);
			var departments = DepartmentsOf(user);
			var query = listParams?.SearchQuery;
			if (!string.IsNullOrEmpty(query))
			{
				var name = query.StartsWith("Name=", StringComparison.OrdinalIgnoreCase) ? query.Substring(5) : query;
				departments = departments.Where(d => d.Name?.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0);
			}
			var min = departments.Select(d => new DepartmentMinDTO { Id = d.Id, Name = d.Name, Organization4Name = d.Organization4Name, CreatedDate = d.CreatedDate, UpdatedDate = d.UpdatedDate });
			return Reply.Ok(Container(min, listParams?.PageNumber ?? 1, listParams?.PageRowCount ?? 0));
		}

		public Reply UsersRelatedToCarrier(User caller, int carrierId, PagedListParams listParams)
		{
			var carrier = VisibleCarrier(caller, carrierId);
			if (carrier == null)
				return Reply.NotFound("Carrier " + carrierId);
			return Reply.Ok(Container(AlarmUsersOf(carrier.DepartmentId), listParams?.PageNumber ?? 1, listParams?.PageRowCount ?? 0));
		}

		public Reply AlarmRecipientSchedules(User caller, int userId)
		{
			if (UserById(userId)?.CustomerId != caller.CustomerId)
				return Reply.NotFound("User " + userId);
			var schedules = _schedules.Where(s => s.AlarmRecipients.Any(r => r.Id == userId)).Select(ScheduleOut).ToList();
			return Reply.Ok(schedules);
		}

		AlarmRecipientScheduleDTO ScheduleOut(AlarmRecipientScheduleDTO schedule)
		{
			var copy = Copy(schedule);
			copy.AlarmRecipients = schedule.AlarmRecipients.Select(r => UserById(r.Id)).Where(u => u != null).Select(u => ToUserDTO(u, withDepartments: false)).ToList();
			copy.CarrierName = CarrierById(schedule.CarrierId ?? 0) is CarrierDTO c ? FullName(c) : null;
			return copy;
		}

		/// <summary>The alarm handlers of a department; IsActive when a recipient schedule covers now.</summary>
		IEnumerable<UserMinDTO> AlarmUsersOf(int departmentId)
		{
			var now = DateTime.Now;
			return _users.Where(u => !u.Disabled && u.IsAlarmHandler && u.DepartmentIds.Contains(departmentId))
				.Select(u => new UserMinDTO
				{
					Id = u.Id,
					FirstName = u.FirstName,
					LastName = u.LastName,
					IsActive = _schedules.Any(s => !s.IsInactive && !s.IsHistory && s.AlarmRecipients.Any(r => r.Id == u.Id) && s.IsValidForTime(now)),
					UserRoles = u.UserRoles.Select(r => new UserRoleMinDTO { Id = r.Id, RoleId = r.RoleId }).ToList()
				});
		}

		UserDTO ToUserDTO(User user, bool withDepartments)
		{
			var departments = DepartmentsOf(user).ToList();
			return new UserDTO
			{
				Id = user.Id,
				UserName = user.UserName,
				FirstName = user.FirstName,
				LastName = user.LastName,
				FullName = $"{user.FirstName} {user.LastName}",
				Email = user.Email,
				Phonenumber = user.Phonenumber,
				CustomerId = user.CustomerId,
				CustomerName = _customers.FirstOrDefault(c => c.Id == user.CustomerId)?.Name,
				HomeDepartmentId = user.HomeDepartmentId,
				HomeDepartment = withDepartments ? DepartmentById(user.HomeDepartmentId) : null,
				Departments = withDepartments ? departments : new List<DepartmentDTO>(),
				DepartmentNames = departments.Select(d => d.Name).ToList(),
				DefaultCarrierId = user.DefaultCarrierId,
				IsActive = !user.Disabled,
				IsAlarmHandler = user.IsAlarmHandler,
				AlarmReceptionType = user.AlarmReceptionType,
				PulPolicyAccepted = user.PulPolicyAccepted,
				MultifactorEnabled = user.MultifactorEnabled,
				LastLogin = user.LastLogin,
				UserRoles = user.UserRoles,
				CreatedDate = user.CreatedDate,
				UpdatedDate = user.UpdatedDate
			};
		}

		public Reply NotationSettings(User caller, int carrierId)
		{
			var carrier = VisibleCarrier(caller, carrierId);
			if (carrier == null)
				return Reply.NotFound("Carrier " + carrierId);
			return Reply.Ok(_customers.FirstOrDefault(c => c.Id == CustomerOf(carrier))?.ShowNotations ?? false);
		}

		#endregion

		#region Carriers, positions, geofences, action plans, devices

		public Reply Carrier(User caller, int id)
		{
			var carrier = VisibleCarrier(caller, id);
			return carrier == null ? Reply.NotFound("Carrier " + id) : Reply.Ok(CarrierOut(carrier));
		}

		public Reply CarrierMin(User caller, int id)
		{
			var carrier = VisibleCarrier(caller, id);
			return carrier == null ? Reply.NotFound("Carrier " + id) : Reply.Ok(CarrierMinOut(carrier));
		}

		/// <summary>Fills the carrier's derived fields (alarm, trace, battery, consent, schedules) from the data.</summary>
		CarrierDTO CarrierOut(CarrierDTO carrier)
		{
			var department = DepartmentById(carrier.DepartmentId);
			var alarm = ActiveAlarmOf(carrier.Id);
			var trace = ActiveTraceOf(carrier.Id);
			foreach (var device in carrier.Devices)
			{
				device.CarrierId = carrier.Id;
				device.DepartmentId = carrier.DepartmentId;
				device.CustomerId = department?.CustomerId;
			}

			carrier.FullName = FullName(carrier);
			carrier.DepartmentName = department?.Name;
			carrier.ActiveAlarmId = alarm?.Alarm.Id;
			carrier.IsAlarmActive = alarm != null;
			carrier.AlarmType = alarm?.Alarm.Type ?? default(AlarmType);
			carrier.AlarmStarted = alarm?.Alarm.CreatedDate;
			carrier.ActiveTraceId = trace?.Id;
			carrier.TraceIsActive = trace != null;
			carrier.TraceStarted = trace?.StartDate;
			if (carrier.Devices.Any())
			{
				carrier.BatteryLevel = carrier.Devices.Min(d => d.BatteryLevel);
				carrier.Charging = carrier.Devices.Any(d => d.Charging);
				carrier.HasConsented = carrier.Devices.Any(d => d.ConsentType == ConsentType.Accepted);
			}
			carrier.MainAddress = carrier.Addresses.FirstOrDefault();
			carrier.GeoFenceSchedules = _geoFences.SelectMany(g => g.Schedules.Where(s => s.CarrierId == carrier.Id).Select(s =>
			{
				s.GeoFenceId = g.Id;
				s.GeoFenceName = g.Name;
				s.CarrierName = carrier.FullName;
				return s;
			})).ToList();
			carrier.AlarmRecipientSchedules = _schedules.Where(s => s.CarrierId == carrier.Id).Select(ScheduleOut).ToList();
			return carrier;
		}

		CarrierMinDTO CarrierMinOut(CarrierDTO carrier)
		{
			return new[] { CarrierOut(carrier) }.AsListOf<CarrierDTO, CarrierMinDTO>()[0];
		}

		public Reply Positions(User caller, int carrierId, string number)
		{
			if (VisibleCarrier(caller, carrierId) == null)
				return Reply.NotFound("Carrier " + carrierId);
			var count = int.TryParse(number, out var n) && n > 0 ? n : 10;
			var positions = _positions.TryGetValue(carrierId, out var list) ? list : new List<PositionDTO>();
			return Reply.Ok(positions.OrderByDescending(p => p.Date).Take(count).ToList());
		}

		public Reply GeoFence(User caller, string id)
		{
			var fence = int.TryParse(id, out var n) ? _geoFences.FirstOrDefault(g => g.Id == n) : null;
			if (fence == null || (fence.DepartmentId != null && DepartmentById(fence.DepartmentId)?.CustomerId != caller.CustomerId))
				return Reply.NotFound("Geofence " + id);
			return Reply.Ok(GeoFenceOut(fence));
		}

		public Reply GeoFencesForCarrier(User caller, int carrierId)
		{
			if (VisibleCarrier(caller, carrierId) == null)
				return Reply.NotFound("Carrier " + carrierId);
			return Reply.Ok(_geoFences
				.Where(g => g.Schedules.Any(s => s.CarrierId == carrierId && !s.IsInactive && !s.IsHistory))
				.Select(GeoFenceOut).ToList());
		}

		GeoFenceDTO GeoFenceOut(GeoFenceDTO fence)
		{
			fence.DepartmentName = DepartmentById(fence.DepartmentId)?.Name;
			foreach (var coordinate in fence.Coordinates)
				coordinate.GeoFenceId = fence.Id;
			return fence;
		}

		public Reply ActionPlans(User caller, int carrierId)
		{
			var carrier = VisibleCarrier(caller, carrierId);
			if (carrier == null)
				return Reply.NotFound("Carrier " + carrierId);
			var plans = _actionPlans.Select(p => p.ActionPlanTypeId).Distinct()
				.Select(type => PlanFor(carrier, type)).Where(p => p != null).ToList();
			return Reply.Ok(plans);
		}

		public Reply ActionPlanByType(User caller, ActionPlanDTO request)
		{
			var carrier = VisibleCarrier(caller, request?.CarrierId ?? 0);
			if (carrier == null)
				return Reply.NotFound("Carrier " + request?.CarrierId);
			var plan = PlanFor(carrier, request.ActionPlanTypeId);
			return plan == null ? Reply.NotFound("Action plan of type " + request.ActionPlanTypeId) : Reply.Ok(plan);
		}

		/// <summary>The most specific plan of the type: the carrier's own, else its department's, else its customer's.</summary>
		ActionPlanDTO PlanFor(CarrierDTO carrier, int? typeId)
		{
			var ofType = _actionPlans.Where(p => p.ActionPlanTypeId == typeId).ToList();
			var plan = ofType.FirstOrDefault(p => p.CarrierId == carrier.Id)
				?? ofType.FirstOrDefault(p => p.CarrierId == null && p.DepartmentId == carrier.DepartmentId)
				?? ofType.FirstOrDefault(p => p.CarrierId == null && p.DepartmentId == null && p.CustomerId == CustomerOf(carrier));
			if (plan != null)
				plan.TypeDisplay = plan.Types.ToString();
			return plan;
		}

		public Reply SaveConsent(User caller, DeviceDTO request)
		{
			var device = FindDevice(caller, request?.Id ?? 0, out _);
			if (device == null)
				return Reply.NotFound("Device " + request?.Id);
			device.ConsentType = request.ConsentType;
			device.UserId = request.UserId != 0 ? request.UserId : caller.Id;
			device.UpdatedById = caller.Id;
			device.UpdatedDate = DateTime.Now;
			return Reply.Ok(device);
		}

		/// <summary>
		/// Keeps the command and answers with it. A ForceLocate makes the tag report where it is: a
		/// fresh position at the carrier's last known place.
		/// </summary>
		public Reply DeviceCommand(User caller, string protocol, int deviceId, string queryId, string command)
		{
			var device = FindDevice(caller, deviceId, out var carrier);
			if (device == null || (queryId != null && queryId != deviceId.ToString()))
				return Reply.NotFound("Device " + deviceId);
			if (string.IsNullOrEmpty(command))
				return Reply.Error(HttpStatusCode.BadRequest, "No command.");

			var record = new DeviceCommandRecord
			{
				Id = _deviceCommands.Count + 1,
				DeviceId = deviceId,
				Protocol = protocol,
				Command = command,
				UserId = caller.Id,
				Date = DateTime.Now
			};
			_deviceCommands.Add(record);
			device.LastIncomingMessageDate = record.Date;

			if (command == "ForceLocate" && _positions.TryGetValue(carrier.Id, out var trail) && trail.Any())
			{
				var last = trail.OrderByDescending(p => p.Date).First();
				trail.Add(new PositionDTO { Latitude = last.Latitude, Longitude = last.Longitude, HorizontalAccuracy = last.HorizontalAccuracy, Date = record.Date });
			}
			return Reply.Ok(record);
		}

		DeviceDTO FindDevice(User caller, int deviceId, out CarrierDTO carrier)
		{
			carrier = _carriers.FirstOrDefault(c => c.Devices.Any(d => d.Id == deviceId));
			if (carrier == null || VisibleCarrier(caller, carrier.Id) == null)
				return null;
			return carrier.Devices.First(d => d.Id == deviceId);
		}

		#endregion

		#region Traces

		public Reply Trace(User caller, int id)
		{
			var trace = VisibleTrace(caller, id);
			return trace == null ? Reply.NotFound("Trace " + id) : Reply.Ok(trace);
		}

		public Reply StartTrace(User caller, TraceDTO request)
		{
			var carrier = VisibleCarrier(caller, request?.CarrierId ?? 0);
			if (carrier == null)
				return Reply.NotFound("Carrier " + request?.CarrierId);
			if (ActiveTraceOf(carrier.Id) != null)
				return Reply.Error(HttpStatusCode.Conflict, "The carrier already has a running trace.");

			var now = DateTime.Now;
			var trace = new TraceDTO
			{
				Id = _traces.Select(t => t.Id).DefaultIfEmpty().Max() + 1,
				CarrierId = carrier.Id,
				Interval = request.Interval > 0 ? request.Interval : 2,
				StartDate = request.StartDate == default(DateTime) ? now : request.StartDate,
				EndDate = request.EndDate,
				ReasonType = request.ReasonType,
				OtherReason = request.OtherReason,
				CreatedById = caller.Id,
				CreatedByName = FullName(caller),
				CreatedDate = now,
				UpdatedById = caller.Id,
				UpdatedByName = FullName(caller),
				UpdatedDate = now
			};
			_traces.Add(trace);
			return Reply.Ok(trace);
		}

		public Reply UpdateTrace(User caller, TraceDTO request)
		{
			var trace = VisibleTrace(caller, request?.Id ?? 0);
			if (trace == null)
				return Reply.NotFound("Trace " + request?.Id);
			if (!IsRunning(trace))
				return Reply.Error(HttpStatusCode.Conflict, "The trace has ended.");

			if (request.Interval > 0)
				trace.Interval = request.Interval;
			trace.EndDate = request.EndDate;
			trace.ReasonType = request.ReasonType;
			trace.OtherReason = request.OtherReason;
			trace.UpdatedById = caller.Id;
			trace.UpdatedByName = FullName(caller);
			trace.UpdatedDate = DateTime.Now;
			return Reply.Ok(trace);
		}

		public Reply EndTrace(User caller, int id)
		{
			var trace = VisibleTrace(caller, id);
			if (trace == null)
				return Reply.NotFound("Trace " + id);
			if (IsRunning(trace))
			{
				trace.EndDate = DateTime.Now;
				trace.UpdatedById = caller.Id;
				trace.UpdatedByName = FullName(caller);
				trace.UpdatedDate = trace.EndDate.Value;
			}
			return Reply.Ok(trace);
		}

		TraceDTO VisibleTrace(User caller, int id)
		{
			var trace = _traces.FirstOrDefault(t => t.Id == id);
			return trace != null && VisibleCarrier(caller, trace.CarrierId) != null ? trace : null;
		}

		static bool IsRunning(TraceDTO trace) => trace.EndDate == null || trace.EndDate > DateTime.Now;

		TraceDTO ActiveTraceOf(int carrierId) =>
			_traces.Where(t => t.CarrierId == carrierId && IsRunning(t)).OrderByDescending(t => t.StartDate).FirstOrDefault();

		#endregion

		#region Alarms

		public Reply Alarm(User caller, int id)
		{
			var record = VisibleAlarm(caller, id);
			return record == null ? Reply.NotFound("Alarm " + id) : Reply.Ok(AlarmOut(record, caller));
		}

		/// <summary>The alarm list: unprocessed alarms and notifications of the user's carriers.</summary>
		public Reply AllAlarmsMin(User caller, AlarmSearchParameters parameters)
		{
			var found = Search(caller, parameters, applyNotificationFilter: false).ToList();
			var list = new AlarmListDTO
			{
				Alarms = found.Where(r => !r.Alarm.IsNotification).Select(r => AlarmMinOut(r, caller)).ToList(),
				Notifications = found.Where(r => r.Alarm.IsNotification).Select(r => AlarmMinOut(r, caller)).ToList()
			};
			return Reply.Ok(list);
		}

		IEnumerable<AlarmRecord> Search(User caller, AlarmSearchParameters p, bool applyNotificationFilter)
		{
			p = p ?? new AlarmSearchParameters();
			var subject = p.UserId is int userId && userId > 0 ? UserById(userId) : caller;
			if (subject == null || subject.CustomerId != caller.CustomerId)
				return Enumerable.Empty<AlarmRecord>();

			var found = _alarms.Where(r => subject.DepartmentIds.Contains(CarrierById(r.Alarm.CarrierId)?.DepartmentId ?? 0));
			if (p.CustomerId is int customerId && customerId > 0)
				found = found.Where(r => CustomerOf(CarrierById(r.Alarm.CarrierId)) == customerId);
			if (p.DepartmentId is int departmentId && departmentId > 0)
				found = found.Where(r => CarrierById(r.Alarm.CarrierId)?.DepartmentId == departmentId);
			if (p.Processed is bool processed)
				found = found.Where(r => r.Alarm.Processed == processed);
			if (applyNotificationFilter && p.IsNotification is bool notification)
				found = found.Where(r => r.Alarm.IsNotification == notification);

			var ascending = string.Equals(p.SortOrder, "asc", StringComparison.OrdinalIgnoreCase);
			return ascending ? found.OrderBy(r => r.Alarm.CreatedDate) : found.OrderByDescending(r => r.Alarm.CreatedDate);
		}

		AlarmDTO AlarmOut(AlarmRecord record, User caller)
		{
			var alarm = record.Alarm;
			var carrier = CarrierById(alarm.CarrierId);
			alarm.CarrierName = carrier != null ? FullName(carrier) : null;
			alarm.DepartmentName = DepartmentById(carrier?.DepartmentId)?.Name;
			alarm.Device = carrier?.Devices.FirstOrDefault(d => d.Id == alarm.DeviceId);
			alarm.CreatedByName = UserById(alarm.CreatedById) is User creator ? FullName(creator) : alarm.CreatedByName;
			alarm.UpdatedByName = UserById(alarm.UpdatedById) is User updater ? FullName(updater) : alarm.UpdatedByName;
			alarm.StatusDescription = alarm.Status.ToString();
			if (alarm.Lat == 0 && alarm.Long == 0 && _positions.TryGetValue(alarm.CarrierId, out var trail) && trail.Any())
			{
				var last = trail.OrderByDescending(p => p.Date).First();
				alarm.Lat = last.Latitude;
				alarm.Long = last.Longitude;
			}

			// The caller's own event first: the app reads the first event of the alarm as its state.
			var copy = Copy(alarm);
			copy.UserAlarms = alarm.UserAlarms.OrderBy(u => u.UserId == caller.Id ? 0 : 1).ToList();
			return copy;
		}

		AlarmMinDTO AlarmMinOut(AlarmRecord record, User caller)
		{
			return new[] { AlarmOut(record, caller) }.AsListOf<AlarmDTO, AlarmMinDTO>()[0];
		}

		public Reply AcceptAlarm(User caller, string alarmId, string userId)
		{
			if (userId != caller.Id.ToString())
				return Reply.Error(HttpStatusCode.Forbidden, "Alarms are accepted by the signed-in user only.");
			var record = int.TryParse(alarmId, out var id) ? VisibleAlarm(caller, id) : null;
			if (record == null)
				return Reply.NotFound("Alarm " + alarmId);
			if (record.Alarm.Processed || (record.HandlerId != null && record.HandlerId != caller.Id))
				return Reply.Ok(false);

			record.HandlerId = caller.Id;
			SetStatus(record, caller, AlarmStatus.AlarmAccepted);
			AddUserEvent(record, caller.Id, AlarmEventType.AlarmAccepted, null);
			return Reply.Ok(true);
		}

		public Reply DeclineAlarm(User caller, string alarmId, string userId)
		{
			if (userId != caller.Id.ToString())
				return Reply.Error(HttpStatusCode.Forbidden, "Alarms are declined by the signed-in user only.");
			var record = int.TryParse(alarmId, out var id) ? VisibleAlarm(caller, id) : null;
			if (record == null)
				return Reply.NotFound("Alarm " + alarmId);
			if (record.Alarm.Processed)
				return Reply.Ok(false);

			if (record.HandlerId == caller.Id)
			{
				// Giving back an alarm one had taken leaves it waiting for someone else.
				record.HandlerId = null;
				SetStatus(record, caller, AlarmStatus.AlarmCreated);
			}
			AddUserEvent(record, caller.Id, AlarmEventType.AlarmDeclined, null);
			return Reply.Ok(true);
		}

		public Reply HandleAlarm(User caller, HandleAlarmDTO request)
		{
			var record = VisibleAlarm(caller, request?.AlarmId ?? 0);
			if (record == null)
				return Reply.NotFound("Alarm " + request?.AlarmId);
			var handlerId = request.HandlingUserId != 0 ? request.HandlingUserId : caller.Id;
			if (record.Alarm.Processed || (record.HandlerId != null && record.HandlerId != handlerId))
				return Reply.Ok(false);

			record.HandlerId = handlerId;
			SetStatus(record, caller, AlarmStatus.AlarmHandled);
			var notes = $"BringInCarrier={request.BringInCarrier}; ExceptionFromPlan={request.ExceptionFromPlan}";
			if (!string.IsNullOrEmpty(request.MotivateException))
				notes += "; " + request.MotivateException;
			AddUserEvent(record, handlerId, AlarmEventType.AlarmHandled, notes);
			return Reply.Ok(true);
		}

		public Reply ArrivedAtCarrier(User caller, ArrivedAtCarrierDTO request)
		{
			var record = VisibleAlarm(caller, request?.AlarmId ?? 0);
			if (record == null)
				return Reply.NotFound("Alarm " + request?.AlarmId);
			if (record.Alarm.Processed)
				return Reply.Ok(false);

			var handlerId = request.HandlingUserId != 0 ? request.HandlingUserId : caller.Id;
			record.HandlerId = record.HandlerId ?? handlerId;
			var notes = $"Condition={request.Condition}; IsConsenting={request.IsConsenting}; IsContactAccepted={request.IsContactAccepted}";
			if (!string.IsNullOrEmpty(request.AdditionalInfo))
				notes += "; " + request.AdditionalInfo;
			Touch(record, caller);
			AddUserEvent(record, handlerId, AlarmEventType.ArrivedAtCarrier, notes);
			return Reply.Ok(true);
		}

		public Reply EndAlarm(User caller, EndAlarmDTO request)
		{
			var record = VisibleAlarm(caller, request?.AlarmId ?? 0);
			if (record == null)
				return Reply.NotFound("Alarm " + request?.AlarmId);
			if (record.Alarm.Processed)
				return Reply.Ok(false);

			record.Alarm.Processed = true;
			SetStatus(record, caller, AlarmStatus.AlarmEnded);
			var handlerId = request.HandlingUserId != 0 ? request.HandlingUserId : caller.Id;
			AddUserEvent(record, handlerId, AlarmEventType.AlarmEnded, $"Type={request.Type}; IsReturnedHome={request.IsReturnedHome}");
			return Reply.Ok(true);
		}

		public Reply CreateAlarm(User caller, AlarmStartDTO request)
		{
			var carrier = VisibleCarrier(caller, request?.CarrierId ?? 0);
			if (carrier == null || ActiveAlarmOf(carrier.Id) != null)
				return Reply.Ok(false);

			var now = DateTime.Now;
			var alarm = new AlarmDTO
			{
				Id = _alarms.Select(r => r.Alarm.Id).DefaultIfEmpty().Max() + 1,
				CarrierId = carrier.Id,
				Type = request.Type,
				Date = request.Date == default(DateTime) ? now : request.Date,
				MessageId = request.MessageId == Guid.Empty ? Guid.NewGuid() : request.MessageId,
				DeviceId = carrier.Devices.Any(d => d.Id == request.DeviceId) ? request.DeviceId : null,
				IsTestAlarm = request.IsTestAlarm,
				Status = AlarmStatus.AlarmCreated,
				CreatedById = caller.Id,
				CreatedDate = now,
				UpdatedById = caller.Id,
				UpdatedDate = now
			};
			var record = new AlarmRecord { Alarm = alarm };
			_alarms.Add(record);
			var reason = request.ReasonType + (string.IsNullOrEmpty(request.OtherReason) ? "" : ": " + request.OtherReason);
			AddUserEvent(record, caller.Id, AlarmEventType.AlarmCreated, reason);
			return Reply.Ok(true);
		}

		/// <summary>The colleagues an alarm can be forwarded to: its department's, the nearby departments' (same parent) and the rest of the customer's.</summary>
		public Reply ForwardUsers(User caller, int alarmId)
		{
			var record = VisibleAlarm(caller, alarmId);
			if (record == null)
				return Reply.NotFound("Alarm " + alarmId);
			var department = DepartmentById(CarrierById(record.Alarm.CarrierId)?.DepartmentId);
			var colleagues = _users.Where(u => u.Id != caller.Id && !u.Disabled && u.IsAlarmHandler && u.CustomerId == caller.CustomerId).ToList();
			var own = colleagues.Where(u => u.DepartmentIds.Contains(department?.Id ?? 0)).ToList();
			var nearby = colleagues.Except(own).Where(u => DepartmentsOf(u).Any(d => d.Organization4Id == department?.Organization4Id)).ToList();
			var other = colleagues.Except(own).Except(nearby).ToList();
			return Reply.Ok(new AlarmForwardUserTreeDTO
			{
				DepartmentUsers = own.Select(u => ToUserDTO(u, withDepartments: false)).ToList(),
				NearbyDepartmentUsers = nearby.Select(u => ToUserDTO(u, withDepartments: false)).ToList(),
				OtherDepartmentUsers = other.Select(u => ToUserDTO(u, withDepartments: false)).ToList()
			});
		}

		public Reply ForwardAlarm(User caller, ForwardAlarmDTO request)
		{
			var record = VisibleAlarm(caller, request?.AlarmId ?? 0);
			if (record == null)
				return Reply.NotFound("Alarm " + request?.AlarmId);
			var targets = (request.ForwardUserIds ?? new List<int>()).Select(UserById)
				.Where(u => u != null && u.CustomerId == caller.CustomerId && u.Id != caller.Id).ToList();
			if (record.Alarm.Processed || !targets.Any())
				return Reply.Error(HttpStatusCode.BadRequest, "Nothing to forward.");

			var handlerId = request.HandlingUserId != 0 ? request.HandlingUserId : caller.Id;
			// Passed on: any of the colleagues may now accept it.
			record.HandlerId = null;
			SetStatus(record, caller, AlarmStatus.AlarmForwarded);
			AddUserEvent(record, handlerId, AlarmEventType.Forwarded, "To " + string.Join(", ", targets.Select(FullName)));
			foreach (var target in targets)
				AddUserEvent(record, target.Id, AlarmEventType.ForwardCreated, "From " + FullName(caller));
			return Reply.Ok(AlarmOut(record, caller));
		}

		void SetStatus(AlarmRecord record, User caller, AlarmStatus status)
		{
			record.Alarm.Status = status;
			Touch(record, caller);
		}

		void Touch(AlarmRecord record, User caller)
		{
			record.Alarm.UpdatedById = caller.Id;
			record.Alarm.UpdatedDate = DateTime.Now;
		}

		/// <summary>Keeps the event and makes it the user's state on the alarm (one entry per user).</summary>
		void AddUserEvent(AlarmRecord record, int userId, AlarmEventType type, string notes)
		{
			record.Events.Add(new AlarmEventDTO { Id = _nextEventId++, MessageId = Guid.NewGuid(), Date = DateTime.Now, Type = type, Notes = notes });
			var entry = record.Alarm.UserAlarms.FirstOrDefault(u => u.UserId == userId);
			if (entry == null)
				record.Alarm.UserAlarms.Add(entry = new UserAlarmDTO { UserId = userId, AlarmId = record.Alarm.Id });
			entry.Type = type;
		}

		AlarmRecord VisibleAlarm(User caller, int id)
		{
			var record = _alarms.FirstOrDefault(r => r.Alarm.Id == id);
			return record != null && VisibleCarrier(caller, record.Alarm.CarrierId) != null ? record : null;
		}

		AlarmRecord ActiveAlarmOf(int carrierId) =>
			_alarms.Where(r => r.Alarm.CarrierId == carrierId && !r.Alarm.Processed && !r.Alarm.IsNotification)
				.OrderByDescending(r => r.Alarm.CreatedDate).FirstOrDefault();

		#endregion

		#region Logs and Exodus

		public Reply AddLog(User caller, LogDTO log)
		{
			if (log == null)
				return Reply.Error(HttpStatusCode.BadRequest, "No log.");
			_logs.Add(log);
			Console.Error.WriteLine($"[client log] {caller.UserName} {log.Level} {log.Message}");
			return Reply.Ok(_logs.Count);
		}

		/// <summary>
		/// The envelope names the request's CLR type; the payload is that request as a JSON string.
		/// </summary>
		public Reply Exodus(User caller, ExodusProtocolMessage message)
		{
			if (string.IsNullOrEmpty(message?.TypeFullName) || string.IsNullOrEmpty(message.Payload))
				return Reply.Error(HttpStatusCode.BadRequest, "Envelope needs TypeFullName and Payload.");
			var payload = JObject.Parse(message.Payload);
			var requestId = payload.Value<string>("Id") is string id && Guid.TryParse(id, out var guid) ? guid : Guid.Empty;

			if (message.TypeFullName == typeof(SearchAlarmsByParametersRequest).FullName)
			{
				var parameters = payload["Parameters"]?.ToObject<AlarmSearchParameters>() ?? new AlarmSearchParameters();
				var found = Search(caller, parameters, applyNotificationFilter: true).Select(r => AlarmOut(r, caller));
				return Reply.Ok(Paged(found, parameters.PageNumber, parameters.PageRowCount, requestId));
			}
			if (message.TypeFullName == typeof(GetMinCarriersByDepartmentRequest).FullName)
			{
				var departmentId = payload.Value<int>("DepartmentId");
				if (!DepartmentsOf(caller).Any(d => d.Id == departmentId))
					return Reply.Error(HttpStatusCode.Forbidden, "Not a department of the user.");
				var showDisabled = payload.Value<bool?>("ShowDisabledCarriers") ?? false;
				var carriers = _carriers.Where(c => c.DepartmentId == departmentId && (showDisabled || !c.Disabled)).Select(CarrierMinOut);
				return Reply.Ok(Paged(carriers, payload.Value<int?>("PageNumber") ?? 1, payload.Value<int?>("PageRowCount") ?? 0, requestId));
			}
			if (message.TypeFullName == typeof(GetMinAlarmUsersByDepartmentRequest).FullName)
			{
				var departmentId = payload.Value<int>("DepartmentId");
				if (!DepartmentsOf(caller).Any(d => d.Id == departmentId))
					return Reply.Error(HttpStatusCode.Forbidden, "Not a department of the user.");
				return Reply.Ok(Paged(AlarmUsersOf(departmentId), payload.Value<int?>("PageNumber") ?? 1, payload.Value<int?>("PageRowCount") ?? 0, requestId));
			}
			if (message.TypeFullName == typeof(AddAlarmEventRequest).FullName)
			{
				var record = VisibleAlarm(caller, payload.Value<int>("AlarmId"));
				var alarmEvent = payload["AlarmEventDto"]?.ToObject<AlarmEventDTO>();
				if (record == null || alarmEvent == null)
					return Reply.NotFound("Alarm " + payload.Value<int>("AlarmId"));
				alarmEvent.Id = _nextEventId++;
				alarmEvent.MessageId = alarmEvent.MessageId == Guid.Empty ? Guid.NewGuid() : alarmEvent.MessageId;
				alarmEvent.Date = alarmEvent.Date == default(DateTime) ? DateTime.Now : alarmEvent.Date;
				record.Events.Add(alarmEvent);
				record.Alarm.UpdatedById = payload.Value<int?>("UpdatedById") ?? caller.Id;
				record.Alarm.UpdatedDate = DateTime.Now;
				return Reply.Ok(new OkResponse { RequestId = requestId });
			}
			return Reply.Error(HttpStatusCode.BadRequest, "Unknown request type " + message.TypeFullName);
		}

		static GetPagedListResponse<T> Paged<T>(IEnumerable<T> all, int pageNumber, int pageRowCount, Guid requestId)
		{
			var page = Page(all, pageNumber, pageRowCount, out var total, out var current, out var pages);
			return new GetPagedListResponse<T> { Records = page, TotalRecords = total, CurrentPage = current, TotalPages = pages, RequestId = requestId };
		}

		static PagedListContainer<T> Container<T>(IEnumerable<T> all, int pageNumber, int pageRowCount)
		{
			var page = Page(all, pageNumber, pageRowCount, out var total, out var current, out var pages);
			return new PagedListContainer<T> { Records = page, TotalRecords = total, CurrentPage = current, TotalPages = pages };
		}

		/// <summary>A row count of 0 means everything on one page.</summary>
		static List<T> Page<T>(IEnumerable<T> all, int pageNumber, int pageRowCount, out int total, out int current, out int pages)
		{
			var list = all.ToList();
			total = list.Count;
			current = Math.Max(1, pageNumber);
			if (pageRowCount <= 0)
			{
				pages = 1;
				return list;
			}
			pages = (total + pageRowCount - 1) / pageRowCount;
			return list.Skip((current - 1) * pageRowCount).Take(pageRowCount).ToList();
		}

		#endregion

		#region Look-ups

		User UserById(int id) => _users.FirstOrDefault(u => u.Id == id);

		CarrierDTO CarrierById(int id) => _carriers.FirstOrDefault(c => c.Id == id);

		DepartmentDTO DepartmentById(int? id) => id == null ? null : _departments.FirstOrDefault(d => d.Id == id);

		IEnumerable<DepartmentDTO> DepartmentsOf(User user) => _departments.Where(d => user.DepartmentIds.Contains(d.Id));

		int? CustomerOf(CarrierDTO carrier) => carrier == null ? null : DepartmentById(carrier.DepartmentId)?.CustomerId;

		/// <summary>Carriers of the caller's customer.</summary>
		CarrierDTO VisibleCarrier(User caller, int id)
		{
			var carrier = CarrierById(id);
			return carrier != null && CustomerOf(carrier) == caller.CustomerId ? carrier : null;
		}

		static string FullName(CarrierDTO carrier) => $"{carrier.FirstName} {carrier.LastName}";

		static string FullName(User user) => $"{user.FirstName} {user.LastName}";

		static bool IsOneOf(AlarmEventType type, params AlarmEventType[] types) => types.Contains(type);

		static string NewToken() => Guid.NewGuid().ToString("N");

		static T Copy<T>(T value) => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value));

		#endregion
	}
}
