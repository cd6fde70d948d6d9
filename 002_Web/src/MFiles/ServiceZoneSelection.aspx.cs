/*
 * Lets the user pick an active service zone and then opens the next editing window for that zone;
 * which window opens depends on the editType query parameter read in OnInit. Each case passes the
 * chosen zone ID, the IDs this page received in its own query string (preparation center,
 * category, PMS interface or fire reason) and the page operation parameters. The title combines
 * the received designation with the zone's designation. An editType that cannot be parsed closes
 * the window.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;
using Web.WebUserControls;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public class ServiceZoneSelection : WebUIBasePage
    {
        /// <summary>
        /// Enum.TryParse accepts either a name or a number, so the numeric values 0 to 4 matter
        /// when editType is passed as a number.
        /// </summary>
        public enum eEditType
        {
            PreparationCenter = 0,
            Categories,
            PMSInterfaceFamilies,
            PMSInterfacePaymentTypes,
            FireReasons
        }

        eEditType EditType;

        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected WebUserControls.wucFileList wucFileList1;
        
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            wucFileList1.OnCommand += wucFileList1_ControlCommand;

            // Parsed on every request, so EditType is set before the select handler can run on a
            // postback.
            if (!Enum.TryParse<eEditType>(Request.QueryString["editType"], out EditType))
            {
                Window.Close();
                return;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucFileList1.AddField("ID", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), false);
                wucFileList1.AddField("Code", Resource.GetString("ServiceZoneCode"), true, Unit.Pixel(70), HorizontalAlign.Center, "", "", true, typeof(string), true);
                wucFileList1.AddField("Designation", Resource.GetString("ServiceZoneDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);

                wucFileList1.InitList("ServiceZones", "Designation", "ID", false, false, true, null, 10, Unit.Percentage(100), false, true, "IsActive=true");
            }
        }

        bool wucFileList1_ControlCommand(WebUserControls.wucFileList.eCommandType command, string ItemID)
        {
            if (command == WebUserControls.wucFileList.eCommandType.Select)
            {
                // The zone designation is fetched by the selected ID for use in the window titles.
                string serviceZoneDesignation = (from pc in CompanyDatabase.ServiceZones
                                                 where pc.ID == Convert.ToInt32(ItemID)
                                                 select pc.Designation).First<string>();

                switch (EditType)
                {
                    case eEditType.PreparationCenter:
                        // Window height grows 20 pixels per sub-family level, with level 2 as the
                        // default: null gives 420 and level 4 gives 460.
                        Window.Open("ServiceZoneArticles",
                            string.Format(Resource.GetString("PreparationCenterServiceZoneArticleSelection"), Server.UrlDecode(Request.QueryString["preparationCenterDesignation"]), serviceZoneDesignation),
                            string.Format("{0}ArticleSelection.aspx?editType={1}&preparationCenterID={2}&serviceZoneID={3}{4}", CurrentSession.Path.HTTP.MFiles, (byte)ArticleSelection.eEditType.ServiceZonePreparationCenterArticles, Request.QueryString["preparationCenterID"], ItemID, GetPageOperationURLParameters("&", true)),
                            650,
                            380 + ((generalConfiguration.MaximumSubFamilyLevel ?? 2) * 20),
                            cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                        break;
                    case eEditType.Categories:
                        // The format placeholders are not in order: {5} is the subcategory ID, the
                        // last argument, while {3} is the selected zone.
                        Window.Open("ServiceZoneArticles",
                            string.Format(Resource.GetString("CategoriesServiceZoneArticleSelection"), Server.UrlDecode(Request.QueryString["categoryDesignation"]), serviceZoneDesignation),
                            string.Format("{0}ArticleSelection.aspx?editType={1}&categoryID={2}&subcategoryID={5}&serviceZoneID={3}{4}", CurrentSession.Path.HTTP.MFiles, (byte)ArticleSelection.eEditType.ServiceZoneCategoryArticles, Request.QueryString["categoryID"], ItemID, GetPageOperationURLParameters("&", true), Request.QueryString["subcategoryID"]),
                            650,
                            380 + ((generalConfiguration.MaximumSubFamilyLevel ?? 2) * 20),
                            cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                        break;
                    case eEditType.PMSInterfaceFamilies:
                        // Families and payment types open the same relations page and differ only
                        // in EditType and title.
                        Window.Open("PMSInterfaceSubDepartmentRelation",
                            string.Format(Resource.GetString("PMSInterfaceAssignFamiliesToSubDepartments"), Server.UrlDecode(Request.QueryString["PMSInterfaceDesignation"]), serviceZoneDesignation),
                            string.Format("{0}PMSInterfaceRelations.aspx?EditType={1}&PMSInterfaceID={2}&serviceZoneID={3}{4}", CurrentSession.Path.HTTP.MFiles, (byte)PMSInterfaceRelations.eEditType.Families, Request.QueryString["PMSInterfaceID"], ItemID, GetPageOperationURLParameters("&", true)),
                            540,
                            380,
                            cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                        break;
                    case eEditType.PMSInterfacePaymentTypes:
                        Window.Open("PMSInterfaceSubDepartmentRelation",
                            string.Format(Resource.GetString("PMSInterfaceAssignPaymentTypesToSubDepartments"), Server.UrlDecode(Request.QueryString["PMSInterfaceDesignation"]), serviceZoneDesignation),
                            string.Format("{0}PMSInterfaceRelations.aspx?EditType={1}&PMSInterfaceID={2}&serviceZoneID={3}{4}", CurrentSession.Path.HTTP.MFiles, (byte)PMSInterfaceRelations.eEditType.PaymentTypes, Request.QueryString["PMSInterfaceID"], ItemID, GetPageOperationURLParameters("&", true)),
                            540,
                            380,
                            cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                        break;
                    case eEditType.FireReasons:
                        //For firing - fire reason
                        Window.Open("FireReasonPreparationCenterRelation",
                            String.Format(Resource.GetString("FireReasonPreparationCenterRelation"), Server.UrlDecode(Request.QueryString["FireReasonDesignation"]), serviceZoneDesignation),
                            String.Format("{0}PreparationCenterSelection.aspx?EditType={1}&FireReasonID={2}&serviceZoneID={3}{4}", this.CurrentSession.Path.HTTP.MFiles, (byte)PreparationCenterSelection.eEditType.FireReason, Request.QueryString["FireReasonID"], ItemID, this.GetPageOperationURLParameters("&", true)),
                            440,
                            330,
                            Web.WebUserControls.cWindow.DefaultPropertiesModal | Web.WebUserControls.cWindow.eWindowProperties.Draggable);
                        break;
                }
            }

            // Returns true for every command, Select or not.
            return true;
        }
    }
}
