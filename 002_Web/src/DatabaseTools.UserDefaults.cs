/*
 * Fills empty setup tables with starting rows: the general configuration row in Database, and
 * countries, a user group, a user account and label templates in CompanyDatabase. Each method
 * checks whether its table has any row, and only then logs (when LogTools is set), queues the
 * inserts and submits them, so running it again leaves a filled table as it is.
 * UserAccountDefaults finds its group by the designation that UserGroupDefaults writes, so the
 * group must exist first. CountryDefaults also sets CompanyCertificationCountry on every call, and
 * LabelTemplateDefaults adds one template under its own separate check.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Hosting;
using Web.BusinessFunctions;
using DorneTia;
using ValleBex;

namespace Web
{
    public partial class DatabaseTools
    {
        /// <summary>
        /// GeneralConfiguration default value
        /// </summary>
        private void DatabaseGeneralConfigurationDefaults()
        {
            // A single existing row skips the whole block, so a partly filled table is never
            // completed here.
            if (!Database.GeneralConfigurations.Any())
            {
                // With no LogTools the message is skipped but the insert still happens.
                if (LogTools != null)
                    LogTools.Add(LogTools.eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", new object[] { "GeneralConfiguration" }));

                Database.GeneralConfigurations.InsertOnSubmit(new ValleBex.GeneralConfiguration
                {
                    DatabaseVersion = String.Format("{0}.{1} ({2})", Assembly.GetExecutingAssembly().GetName().Version.Major, Assembly.GetExecutingAssembly().GetName().Version.Minor, Assembly.GetExecutingAssembly().GetName().Version.Build)
                });

                // The insert is only queued until SubmitChanges writes it to the database.
                Database.SubmitChanges();
            }
        }

        /// <summary>
        /// Country default value
        /// </summary>
        private void CountryDefaults()
        {
            if (!CompanyDatabase.Countries.Any())
            {
                if (LogTools != null)
                    LogTools.Add(LogTools.eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", new object[] { "Country" }));

                String Value;
                Int32 I = 1;
                // Reads DefaultCountry1, DefaultCountry2 and so on in order, and stops at the
                // first key whose value is null or empty. A gap in the numbering ends the loop, so
                // later keys are never read.
                while (true)
                {
                    Value = Resource.GetString(String.Format("DefaultCountry{0}", I));
                    if (String.IsNullOrEmpty(Value))
                        break;

                    var Index = Value.IndexOf(' ');
                    if (Index > 0)
                        CompanyDatabase.Countries.InsertOnSubmit(new DorneTia.Country
                        {
                            Code = Value.Substring(0, Index).Trim(),
                            Designation = Value.Substring(Index).Trim(),
                            IsActive = true
                        });
                    I++;
                }

                // All queued countries are written in one submit.
                CompanyDatabase.SubmitChanges();
            }

            // Runs on every call, not only after seeding, so CompanyCertificationCountry is
            // refreshed from the current Company each time.
            if (Company != null)
            {
                // If no country matches Company.CountryID, CompanyCertificationCountry keeps its
                // previous value.
                DorneTia.Country CountryDefault = new BFCountry(CompanyDatabase).GetCountryFromID(Company.CountryID);
                if (CountryDefault != null)
                    CompanyCertificationCountry = CertificationTools.GetCertificationCountry(CountryDefault.Code);
            }
        }

        /// <summary>
        /// UserGroup default value
        /// </summary>
        private void UserGroupDefaults()
        {
            if (!CompanyDatabase.UserGroups.Any())
            {
                if (LogTools != null)
                    LogTools.Add(LogTools.eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", new object[] { "UserGroup" }));

                // One admin group is created with a limit of 5 login attempts, a schedule from
                // 00:00 to 23:59 on all seven weekdays, access to personal information allowed,
                // and the three WS creation rights turned off.
                CompanyDatabase.UserGroups.InsertOnSubmit(new UserGroup
                {
                    IsActive = true,
                    Designation = Resource.GetString("DefaultUserGroupDesignation"),
                    Type = (byte)UserGroup.eType.Admin,
                    MaximumLoginAttempts = 5,
                    WSCanCreateDocuments = false,
                    WSCanCreateEntities = false,
                    WSCanCreateArticles = false,
                    GDPRCanAccessPersonalInformation = true,
                    HourBegin = "00:00",
                    HourEnd = "23:59",
                    WeekDayMonday = true,
                    WeekDayTuesday = true,
                    WeekDayWednesday = true,
                    WeekDayThursday = true,
                    WeekDayFriday = true,
                    WeekDaySaturday = true,
                    WeekDaySunday = true,
                    DisconnectIfOutOfSchedule = false
                });

                CompanyDatabase.SubmitChanges();
            }
        }

        /// <summary>
        /// UserAccount default value
        /// </summary>
        private void UserAccountDefaults()
        {
            if (!CompanyDatabase.UserAccounts.Any())
            {
                if (LogTools != null)
                    LogTools.Add(LogTools.eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", new object[] { "UserAccount" }));

                // The match is on the designation read from the same resource key that
                // UserGroupDefaults used. The query is deferred, and First() throws if no group
                // has that designation, for example when the resource text has changed since the
                // group was created.
                var UserGroup = CompanyDatabase.UserGroups.Where(userGroup => userGroup.Designation == Resource.GetString("DefaultUserGroupDesignation"));
                // The login, name and password come from resources. ChangePasswordInNextLogin
                // forces a new password at first login, and the password expires 90 days from
                // today's date, with no time part.
                UserAccount DefaultAccount = new UserAccount
                {
                    UserLogin = Resource.GetString("DefaultUserAccountUserLogin"),
                    UserName = Resource.GetString("DefaultUserAccountUserName"),
                    UserPassword = Resource.GetString("DefaultUserAccountUserPassword"),
                    UserGroupID = UserGroup.First().ID,
                    PhoneSearch = Encryption.GenericEncryptWithKey(""),
                    IsActive = true,
                    ChangePasswordInNextLogin = true,
                    Culture = "",
                    PasswordExpirationDate = DateTime.Today.AddDays(90)
                };
                // The account is written at once so that later steps can find it.
                CompanyDatabase.UserAccounts.InsertOnSubmit(DefaultAccount);
                CompanyDatabase.SubmitChanges();
            }
        }

        /// <summary>
        /// LabelTemplate default value
        /// </summary>
        private void LabelTemplateDefaults()
        {
            // The ten templates are queued in order and written together by one SubmitChanges.
            if (!CompanyDatabase.LabelTemplates.Any())
            {
                if (LogTools != null)
                    LogTools.Add(LogTools.eType.DefaultsInformation, Resource.GetFormatedString("DefaultSetInTable", new object[] { "LabelTemplate" }));

                CompanyDatabase.LabelTemplates.InsertOnSubmit(new LabelTemplate
                {
                    IsActive = true,
                    Designation = Resource.GetString("LabelTemplate35x25"),
                    Filename = "35 x 25.rpx"
                });
                CompanyDatabase.LabelTemplates.InsertOnSubmit(new LabelTemplate
                {
                    IsActive = true,
                    Designation = Resource.GetString("LabelTemplate50x25"),
                    Filename = "50 x 25.rpx"
                });
                CompanyDatabase.LabelTemplates.InsertOnSubmit(new LabelTemplate
                {
                    IsActive = true,
                    Designation = Resource.GetString("LabelTemplate50x55"),
                    Filename = "50 x 55.rpx"
                });
                CompanyDatabase.LabelTemplates.InsertOnSubmit(new LabelTemplate
                {
                    IsActive = true,
                    Designation = Resource.GetString("LabelTemplate70x35"),
                    Filename = "70 x 35.rpx"
                });
                CompanyDatabase.LabelTemplates.InsertOnSubmit(new LabelTemplate
                {
                    IsActive = true,
                    Designation = Resource.GetString("LabelTemplate90x30"),
                    Filename = "90 x 30.rpx"
                });
                CompanyDatabase.LabelTemplates.InsertOnSubmit(new LabelTemplate
                {
                    IsActive = true,
                    Designation = Resource.GetString("LabelTemplateA4AveryL7159"),
                    Filename = "A4 Avery L7159 (3 x 8 per sheet).rpx"
                });
                CompanyDatabase.LabelTemplates.InsertOnSubmit(new LabelTemplate
                {
                    IsActive = true,
                    Designation = Resource.GetString("LabelTemplateA4AveryL7160"),
                    Filename = "A4 Avery L7160 (3 x 7 per sheet).rpx"
                });
                CompanyDatabase.LabelTemplates.InsertOnSubmit(new LabelTemplate
                {
                    IsActive = true,
                    Designation = Resource.GetString("LabelTemplateA4Generic3x4"),
                    Filename = "A4 Generic (3 x 4 per sheet).rpx"
                });
                CompanyDatabase.LabelTemplates.InsertOnSubmit(new LabelTemplate
                {
                    IsActive = true,
                    Designation = Resource.GetString("LabelTemplateA4Generic3x7"),
                    Filename = "A4 Generic (3 x 7 per sheet no margins).rpx"
                });
                CompanyDatabase.LabelTemplates.InsertOnSubmit(new LabelTemplate
                {
                    IsActive = true,
                    Designation = Resource.GetString("LabelTemplateA4Generic4x11"),
                    Filename = "A4 Generic (4 x 11 per sheet).rpx"
                });
                CompanyDatabase.SubmitChanges();
            }

            // This check matches on Filename and runs even when the table already had rows, so
            // databases filled earlier still get this template. Changing the filename string here
            // would insert a second row on existing databases.
            if (!CompanyDatabase.LabelTemplates.Where(rt => rt.Filename == "A4 WithIngredientsAndBatches (3 x 4 per sheet).rpx").Any())
            {
                CompanyDatabase.LabelTemplates.InsertOnSubmit(new LabelTemplate
                {
                    IsActive = true,
                    Designation = Resource.GetString("LabelTemplateA4WithIngredientsAndBatches3x4"),
                    Filename = "A4 WithIngredientsAndBatches (3 x 4 per sheet).rpx"
                });
                // Writes the extra template on its own; it is separate from the bulk submit above,
                // which only runs for an empty table.
                CompanyDatabase.SubmitChanges();
            }
        }
    }
}
