using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Transactions;

using static Web.ResourceTools;
using static Web.WebUIBaseDefinitions;
using System.Net;
using System.Web.Services.Protocols;
using System.Web.Script.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web.Services.Configuration;
using System.ServiceModel;
using System.Data.Linq;
using System.Web.UI;
using DorneTia;
using Web.BusinessFunctions;
using static Web.MTransactions.POS;

namespace Web.WebServices
{
    /// <summary>
    /// Descrição resumida de wsInternal
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    // Para permitir que esse serviço da web seja chamado a partir do script, usando ASP.NET AJAX, remova os comentários da linha a seguir. 
    [System.Web.Script.Services.ScriptService]
    public class wsInternal : System.Web.Services.WebService
    {
        DorneTia.DorneTiaDataContext GetCompanyDatabase()
        {
            var currentSession = GetCurrentSession();

            if (currentSession != null)
            {
                return new DorneTia.DorneTiaDataContext(DatabaseTools.GetCompanyDatabaseConnectionString(currentSession.Company));
            }
            else
            {
                throw new Exception();
            }
        }
        
        
        cCurrentSession GetCurrentSession()
        {
            try
            {
                cCurrentSession currentSession = (cCurrentSession)HttpContext.Current.Session["CurrentSession"];

                if (currentSession != null)
                {
                    if (currentSession.UserAccount != null)
                    {
                        return currentSession;
                    }
                }
            }
            catch
            {
            }

            return null;
        }


        ResourceTools.cResource GetResource()
        {
            ResourceTools.cResource resource = null;
            var currentSession = GetCurrentSession();

            if (currentSession != null)
            {
                var resourceCulture = Global.GetDefaultCulture();

                if (!string.IsNullOrEmpty(currentSession.Company.Culture))
                {
                    resourceCulture = currentSession.Company.Culture;
                }

                if (!string.IsNullOrEmpty(currentSession.UserAccount.Culture))
                {
                    resource = new ResourceTools.cResource(currentSession.UserAccount.Culture);
                }
                else
                {
                    resource = new ResourceTools.cResource(resourceCulture);
                }
            }

            return resource;
        }


        [WebMethod(EnableSession = true)]
        public string GetSessionInformation()
        {
            try
            {
                cCurrentSession CurrentSession = GetCurrentSession();
                if (CurrentSession != null)
                {
                    if (CurrentSession.UserAccount != null)
                    {
                        var DB = GetCompanyDatabase();

                        bool hasValidSession = false;

                        if (CurrentSession.AccessType == eAccessType.Normal)
                        {
                            CheckSession(CurrentSession);
                            hasValidSession = DB.ActiveLogins.Where(al => al.UserAccountID == CurrentSession.UserAccount.ID &&
                                                                          al.TerminalID == CurrentSession.TerminalConfiguration.ID &&
                                                                          al.IPAddress == CurrentSession.UserAccount.LastLoginIP).Any();
                        }
                        else
                        {
                            hasValidSession = true;
                        }

                        if(hasValidSession)
                        {
                            return CurrentSession.GetInformation(GetCompanyDatabase().GeneralConfigurations.Single());
                        }
                    }
                }
            }
            catch { }

            return "[NOSESSION]";
        }


        [WebMethod(EnableSession = true)]
        public string CheckNotifications()
        {
            var CurrentSession = GetCurrentSession();
            if (CurrentSession != null)
            {
                DorneTia.DorneTiaDataContext CompanyDatabase = GetCompanyDatabase();
                var GeneralConfiguration = CompanyDatabase.GeneralConfigurations.First();

                if (GeneralConfiguration.UseNotificationSystem)
                {
                    var ApplicationDateChangeIsManual = GeneralConfiguration.EndOfDayType == (int)Global.tEndOfDayType.EndOfDayManually ||
                                                        GeneralConfiguration.EndOfDayType == (int)Global.tEndOfDayType.EndOfDayBackup ||
                                                        GeneralConfiguration.EndOfDayType == (int)Global.tEndOfDayType.BackupDateChangeAutomatic ||
                                                        (GeneralConfiguration.EndOfDayType == (int)Global.tEndOfDayType.UseTerminalConfiguration && CurrentSession.TerminalConfiguration.EndOfDayType == (int)Global.tEndOfDayType.EndOfDayManually) ||
                                                        (GeneralConfiguration.EndOfDayType == (int)Global.tEndOfDayType.UseServiceZoneConfiguration && CurrentSession.TerminalConfiguration.ServiceZone.EndOfDayType == (int)Global.tEndOfDayType.EndOfDayManually);


                    BFNotification.cNotificationIcon notificationIcon = new BFNotification(GetCompanyDatabase()).GetNotificationIconForUser(
                        GetResource(),
                        CurrentSession.Style.ImagesPath,
                        CurrentSession.TerminalConfiguration.ID,
                        CurrentSession.UserAccount.ID, 
                        CurrentSession.UserAccount.UserGroupID, 
                        OptionID=>
                            {
                                cPageOptionAccess PageOptionAccess;
                                return Global.IsMenuOptionAvailable(CompanyDatabase, CurrentSession,CurrentSession.ApplicationInfo, ApplicationDateChangeIsManual, eUserGroupAccessOptionType.Menu, OptionID,null, out PageOptionAccess,GeneralConfiguration.ApplyGDPR,GeneralConfiguration.TAComercialv2SendDocuments);
                            });

                    return "{"
                          +"   imageURL: '" + notificationIcon.ImageUrl + "'," 
                          +"   tooltip: '" + notificationIcon.Tooltip.Replace("'", "") + "',"
                          +"   totalNew: "+notificationIcon.TotalNewNotifications+"}";
                }
            }

            return "";
        }


        private void CheckSession(cCurrentSession currentSession)
        {
            try
            {
                if (currentSession?.UserAccount?.UserGroupID != null)
                {
                    var DB = GetCompanyDatabase();

                    var CurrentDate = Global.GetCurrentWorkingDateTime(DB.GeneralConfigurations.First(), currentSession.TerminalConfiguration, currentSession.Company);

                    var BFUser = new BFUser(DB);

                    BFUser.ValidateUserSchedule(currentSession.UserAccount, CurrentDate, GetResource());
                }
            }
            catch
            {
            }
        }


        [WebMethod(EnableSession = true)]
        public string KeepSessionAlive()
        {
            CheckSession(GetCurrentSession());
            return "";
        }


        [WebMethod(EnableSession = true)]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetTablesState(string CompressedData)
        {
            string SessionKey = "CurrentSession";
            var DB = GetCompanyDatabase();
            cCurrentSession CurrentSession = (cCurrentSession)HttpContext.Current.Session[SessionKey];
            var generalConfiguration = DB.GeneralConfigurations.Select(g => g).First();
            try
            {
                var document = new Web.BusinessFunctions.BFDocument(DB, generalConfiguration);

                var TableList = new Dictionary<int, int>();

                foreach (var serviceZoneTable in document.GetTablesConfiguration(CurrentSession.TerminalConfiguration.ServiceZoneID))
                {
                    for (var table = serviceZoneTable.LowerBound; table <= serviceZoneTable.UpperBound; table++)
                    {
                        TableList.Add(table,0);
                    }
                }

                foreach (var tableRelation in document.GetTablesInformation(CurrentSession.TerminalConfiguration.ServiceZoneID))
                {
                    if (tableRelation.Status == (int)Global.eTableStatus.TableAvailable)
                    {
                        TableList[tableRelation.TableNumber] = (int)Global.eTableStatus.TableAvailable;
                    }
                    else if (tableRelation.Status == (int)Global.eTableStatus.TableInUse)
                    {
                        TableList[tableRelation.TableNumber] = (int)Global.eTableStatus.TableInUse;
                    }
                }

                var TableStates = new StringBuilder(100000);
                foreach (var tablestate in TableList.Values)
                {
                    TableStates.Append(tablestate.ToString());
                }

                if (CompressedData == "0")
                {
                    return TableStates.ToString();
                }
                else
                {
                    return LZString.CompressToUTF16_2(TableStates.ToString());
                }
            }
            catch (Exception ex)
            {
                var DefaultResourceCulture = Global.GetDefaultCulture();

                if (!string.IsNullOrEmpty(CurrentSession.Company.Culture))
                {
                    DefaultResourceCulture = CurrentSession.Company.Culture;
                }

                cResource Resource = null;
                if (!string.IsNullOrEmpty(CurrentSession.UserAccount.Culture))
                {
                    Resource = new ResourceTools.cResource(CurrentSession.UserAccount.Culture);
                }
                else
                {
                    Resource = new ResourceTools.cResource(DefaultResourceCulture);
                }

                new LogTools(CurrentSession, DB).Add(LogTools.eType.Warning,
                                                     Resource.GetString("POSRefreshTablesStateErrorSubject"),
                                                     Global.GetFormatedException(ex, HttpContext.Current.Request));

                return "Exception";
            }
        }

#if POS_MONITOR_DATA
        // Left out of the build: it reads the POS article model of another version (cMonitorData
        // and its article fields), which this project's data layer does not have.
        [WebMethod(EnableSession = true)]
        [ScriptMethod(UseHttpGet = true, ResponseFormat = ResponseFormat.Json)] 
        public string GetArticles(string familyID)
        {
            try
            {
                string SessionKey = "CurrentSession";
                cCurrentSession currentssession = (cCurrentSession)HttpContext.Current.Session[SessionKey];
                cMonitorData MonitorData = new cMonitorData(currentssession);
                DorneTia.DorneTiaDataContext CompanyDatabase = GetCompanyDatabase();
                var posArticles = (from a in MonitorData.POSSaleArticles(CompanyDatabase, currentssession)
                                   where a.FamilyID == Convert.ToInt32(familyID) && a.POSShowStock != 0
                                   orderby a.FamilyID, a.POSArticleOrder, a.SubFamilyID, a.SubSubFamilyID, a.ArticleDesignation
                                   select new
                                   {
                                       ArticleCode = a.ArticleCode,
                                       CompanyArticleID = a.ID,
                                       ArticleCompanyCode = a.CompanyCode,
                                       POSPluColor = a.POSPluColor,
                                       PrintTicketAlias = a.PrintTicketAlias,
                                       Price = a.Price,
                                       PrintWorkStationID = a.PrintWorkStationID,
                                       RestaurantArticleID = a.RestaurantArticleID,
                                       ArticleDesignation = a.ArticleDesignation,
                                       ArticleType = a.Type,
                                       VATCode = a.VAT.Code,
                                       VATValue = a.VAT.Value,
                                       StockQuantity = Convert.ToDouble(a.StockQty),
                                       QueuePrinter = a.POSQueuePrinter,
                                       POSFamilyDefColor = a.Family != null ? a.Family.POSPluColor : "",
                                       POSFontSize = a.POSFontSize,
                                       POSFontStyle = a.POSFontStyle,
                                       POSFoodFamilyFreeBackColor = a.Family != null ? a.Family.POSFoodFamilyFreeBackColor : 0,
                                       POSFoodFamilyFreeBackColorSel = a.Family != null ? a.Family.POSFoodFamilyFreeBackColorSel : 0,
                                       POSFoodFamilyFreeFontColor = a.Family != null ? a.Family.POSFoodFamilyFreeFontColor : 0,
                                       POSFoodFamilyFreeFontColorSel = a.Family != null ? a.Family.POSFoodFamilyFreeFontColorSel : 0,
                                       POSFoodFamilyMenuBackColor = a.Family != null ? a.Family.POSFoodFamilyMenuBackColor : 0,
                                       POSFoodFamilyMenuBackColorSel = a.Family != null ? a.Family.POSFoodFamilyMenuBackColorSel : 0,
                                       POSFoodFamilyMenuFontColor = a.Family != null ? a.Family.POSFoodFamilyMenuFontColor : 0,
                                       POSFoodFamilyMenuFontColorSel = a.Family != null ? a.Family.POSFoodFamilyMenuFontColorSel : 0,
                                       POSFoodFamilyNotPresentOnMenu = a.Family != null ? a.Family.POSFoodFamilyNotPresentOnMenu : 0,
                                       FamilyDesignation = a.FamilyDesignation,
                                       FamilyId = a.FamilyID,
                                       SubFamilyId = a.SubFamilyID,
                                       SubSubFamilyId = a.SubSubFamilyID,
                                       ConvertionUnitFactor = (a.ConvertionUnit != null ? a.ConvertionUnit.Factor : 0),
                                       ConvertionUnitCode = (a.ConvertionUnit != null ? a.ConvertionUnit.UnitCode : ""),
                                       PrintOrderArticleToKitchen = a.PrintOrderArticle

                                   });

                return JsonConvert.SerializeObject(posArticles);
            }
            catch (FaultException)
            {
                return string.Empty;
            }
        }
#endif
    }
}
