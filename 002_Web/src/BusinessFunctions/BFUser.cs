/*
 * Checks what a user group may access, authenticates user accounts and applies group time
 * schedules. The public HasAccessTo methods all go through the private HasAccess, which reads one
 * access row through GetUserGroupAccessInfo. Authenticate checks the password first, then the
 * blocking date, then service-zone access. ValidateUserSchedule reuses ValidateGroupSchedule and,
 * for groups set to disconnect, removes the user's active logins and writes an event log entry
 * when the user is out of schedule.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using DorneTia;

namespace Web.BusinessFunctions
{
	public class BFUser
	{
		public enum eAuthenticationResult
		{
			Ok,
			InvalidPassword,
			CantAccessServiceZone,
			Blocked,
			CantAccessHour,
			CantAccessDayOfWeek
		}

		private DorneTiaDataContext CompanyDatabase;

		public BFUser(DorneTiaDataContext Database)
		{
			CompanyDatabase = Database;
		}

		public UserGroupAccess GetUserGroupAccessInfo(eUserGroupAccessOptionType? optionType, int userGroupID, string optionID, int? documentTypeID, int? serviceZoneID)
		{
			UserGroupAccess userGroupAccess = null;

			string moduleID = null;
			bool? canRead = null, canEdit = null, canInsert = null, canDelete = null;
			// Converts the nullable enum to a nullable byte for the procedure, so a null option
			// type is passed on as null.
			byte? optionTypeValue = optionType.HasValue ? (byte?)(byte)optionType.Value : null;
			int id = CompanyDatabase.procGetUserGroupAccess(optionTypeValue, userGroupID, optionID, documentTypeID, serviceZoneID, ref moduleID, ref canRead, ref canEdit, ref canInsert, ref canDelete);
			// A positive ID means an access row exists. The permission outputs are then unwrapped
			// with .Value.
			if (id > 0)
			{
				userGroupAccess = new UserGroupAccess
				{
					ID = id,
					UserGroupID = userGroupID,
					ModuleID = moduleID,
					OptionID = optionID,
					CanRead = canRead.Value,
					CanEdit = canEdit.Value,
					CanInsert = canInsert.Value,
					CanDelete = canDelete.Value
				};
			}

			return userGroupAccess;
		}

		public bool HasAccessToMenuOption(int? userGroupID, string optionID, eAccessType accessType, eOptionCheck optionCheck)
		{
			return HasAccess(eUserGroupAccessOptionType.Menu, userGroupID, optionID, null, null, accessType, optionCheck);
		}

		public bool HasAccessToDocumentType(int? userGroupID, int documentTypeID, eAccessType accessType, eOptionCheck optionCheck)
		{
			return HasAccess(eUserGroupAccessOptionType.DocumentType, userGroupID, null, documentTypeID, null, accessType, optionCheck);
		}

		public bool HasAccessToStatesInDocumentType(int? userGroupID, int documentTypeID, eAccessType accessType, eOptionCheck optionCheck)
		{
			return HasAccess(eUserGroupAccessOptionType.StateByDocumentType, userGroupID, null, documentTypeID, null, accessType, optionCheck);
		}

		public bool HasAccessToServiceZone(int? userGroupID, int serviceZoneID, eAccessType accessType, eOptionCheck optionCheck)
		{
			return HasAccess(eUserGroupAccessOptionType.ServiceZone, userGroupID, null, null, serviceZoneID, accessType, optionCheck);
		}

		public bool HasAccessToWebserviceMethod(int? userGroupID, eWebserviceMethod method)
		{
			// The option ID is the method's numeric value as text, so a method with value 5 is
			// looked up as "5". Only read rights are checked.
			return HasAccess(eUserGroupAccessOptionType.WebserviceMethods, userGroupID, ((byte)method).ToString(), null, null, eAccessType.Normal, eOptionCheck.CanRead);
		}

		private bool HasAccess(eUserGroupAccessOptionType optionType, int? userGroupID, string optionID, int? documentTypeID, int? serviceZoneID, eAccessType accessType, eOptionCheck optionCheck)
		{
			// Support and Supervisor access types are granted without any database lookup.
			if (accessType == eAccessType.Support || accessType == eAccessType.Supervisor)
			{
				return true;
			}

			// For the other access types a null group ID makes .Value throw
			// InvalidOperationException.
			var userGroupAccess = GetUserGroupAccessInfo(optionType, userGroupID.Value, optionID, documentTypeID, serviceZoneID);
			if (userGroupAccess != null)
			{
				// Only the permission named by optionCheck counts. For example, asking for CanEdit
				// on a row with CanRead true and CanEdit false returns false.
				return optionCheck == eOptionCheck.CanRead && userGroupAccess.CanRead
					|| optionCheck == eOptionCheck.CanEdit && userGroupAccess.CanEdit
					|| optionCheck == eOptionCheck.CanInsert && userGroupAccess.CanInsert
					|| optionCheck == eOptionCheck.CanDelete && userGroupAccess.CanDelete;
			}
			// When the group has no access row for the option, access is granted.
			return true;
		}

		public eAuthenticationResult Authenticate(UserAccount userAccount, string password, int serviceZoneID)
		{
			// && binds tighter than ||, so this passes when both the given and the stored password
			// are empty, or when the stored value equals Encryption.AlfabeticHash of the given
			// password.
			if (password.Length == 0 && (userAccount.UserPassword).Length == 0 || userAccount.UserPassword == Encryption.AlfabeticHash(password))
			{
				if (userAccount.AccessBlockingDate != null)
				{
					// A blocking date of today or earlier blocks the account. A future blocking
					// date does not block it yet.
					if (userAccount.AccessBlockingDate.Value <= DateTime.Today)
					{
						return eAuthenticationResult.Blocked;
					}
				}
				// The check uses Normal access, so the Support and Supervisor shortcut in
				// HasAccess never applies at login.
				if (!HasAccessToServiceZone(userAccount.UserGroupID, serviceZoneID, eAccessType.Normal, eOptionCheck.CanRead))
				{
					return eAuthenticationResult.CantAccessServiceZone;
				}
				return eAuthenticationResult.Ok;
			}
			return eAuthenticationResult.InvalidPassword;
		}

		public eAuthenticationResult ValidateGroupSchedule(int userGroupID, DateTime datetime)
		{
			// Single throws when no group has this ID.
			var userGroup = CompanyDatabase.UserGroups.Single(ug => ug.ID == userGroupID);
			return ValidateGroupSchedule(userGroup, datetime);

		}

		public eAuthenticationResult ValidateGroupSchedule(UserGroup userGroup, DateTime datetime)
		{
			eAuthenticationResult result = eAuthenticationResult.Ok;
			// The time is formatted as 24-hour "HH:mm", for example "14:05", and compared with the
			// group's begin and end hours. The hour is checked first, so an hour outside the
			// window returns CantAccessHour even when the weekday is not allowed either.
			if (!Global.IsBetweenTime(datetime.ToString("HH:mm"), userGroup.HourBegin, userGroup.HourEnd))
			{
				result = eAuthenticationResult.CantAccessHour;
			}
			else
			{
				// Builds the allowed weekdays from the group's seven flags. If no flag is set,
				// every day fails with CantAccessDayOfWeek.
				List<DayOfWeek> Days = new List<DayOfWeek>();
				if (userGroup.WeekDayMonday)
					Days.Add(DayOfWeek.Monday);
				if (userGroup.WeekDayTuesday)
					Days.Add(DayOfWeek.Tuesday);
				if (userGroup.WeekDayWednesday)
					Days.Add(DayOfWeek.Wednesday);
				if (userGroup.WeekDayThursday)
					Days.Add(DayOfWeek.Thursday);
				if (userGroup.WeekDayFriday)
					Days.Add(DayOfWeek.Friday);
				if (userGroup.WeekDaySaturday)
					Days.Add(DayOfWeek.Saturday);
				if (userGroup.WeekDaySunday)
					Days.Add(DayOfWeek.Sunday);
				if (!Days.Contains(datetime.DayOfWeek))
				{
					result = eAuthenticationResult.CantAccessDayOfWeek;
				}
			}
			return result;
		}

		public void ValidateUserSchedule(UserAccount userAccount, DateTime datetime, ResourceTools.cResource Resource)
		{
			var userGroup = CompanyDatabase.UserGroups.Single(ug => ug.ID == userAccount.UserGroupID);

			// Only groups with DisconnectIfOutOfSchedule set are checked. For the others the
			// method does nothing.
			if (userGroup.DisconnectIfOutOfSchedule)
			{
				if (ValidateGroupSchedule(userGroup, datetime) != eAuthenticationResult.Ok)
				{
					// Deletes every active login of this user and saves that before the log entry
					// is added, so the session is ended even if writing the log fails.
					CompanyDatabase.ActiveLogins.DeleteAllOnSubmit(CompanyDatabase.ActiveLogins.Where(al => al.UserAccountID == userAccount.ID));
					CompanyDatabase.SubmitChanges();

					CompanyDatabase.EventLogs.InsertOnSubmit(new EventLog
					{
						ApplicationDate = datetime,
						OSDateTime = datetime,
						LogType = 80,
						Subject = Resource.GetString("SessionLostOutOfScheduleSubject"),
						Body = Resource.GetFormatedString("SessionLostOutOfScheduleBody", userAccount.UserLogin, userGroup.Designation),
						UserAccountID = userAccount.ID
					});
					CompanyDatabase.SubmitChanges();
				}
			}
		}

		public bool HasPasswordsExpiringSoon(DateTime date)
		{
			// Counts only active accounts whose expiry falls strictly after date and strictly
			// before date plus seven days. An expiry exactly seven days later is not counted.
			return CompanyDatabase.UserAccounts.Where(ua => ua.IsActive && ua.PasswordExpirationDate != null && ua.PasswordExpirationDate.Value > date && ua.PasswordExpirationDate.Value < date.AddDays(7)).Any();
		}

		public UserAccount GetUserAccountInfo(int userAccountID)
		{
			string username = null, userLogin = null;
			// Only ID, UserName and UserLogin are filled on the returned account.
			if (CompanyDatabase.procGetUserAccount(userAccountID, ref username, ref userLogin) > 0)
			{
				return new UserAccount
				{
					ID = userAccountID,
					UserName = username,
					UserLogin = userLogin
				};
			}
			return null;
		}
	}
}
