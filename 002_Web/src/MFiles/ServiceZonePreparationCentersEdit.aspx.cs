/*
 * Lists active preparation centers for a service zone. Picking one looks up that center's
 * designation and opens a modal ArticleSelection window for it. The window title combines the zone
 * designation from the query string with the center's designation. The list is set up once on
 * first load, while the select handler is attached in OnInit so it also runs on postbacks.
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
    public class ServiceZonePreparationCentersEdit : WebUIBasePage
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected WebUserControls.wucFileList wucFileList1;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            wucFileList1.OnCommand += wucFileListServiceZonePreparationCenters_ControlCommand;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucFileList1.AddField("ID", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), false);
                wucFileList1.AddField(new cListField()
                {
                    DataField = "Designation",
                    HeaderText = Resource.GetString("PreparationCenterDesignation"),
                    Width = Unit.Empty,
                    Visible = true,
                    Sortable = true,
                    Bounded = true,
                    FieldType = typeof(string),
                    InFilter = true,
                    HAlign = HorizontalAlign.Left,
                    Padding = Unit.Pixel(10)
                });

                // Only rows matching the filter IsActive=true are listed.
                wucFileList1.InitList("PreparationCenters", "Designation", "ID", false, false, true, null, 10, Unit.Percentage(100), false, true, "IsActive=true");
            }
        }

        bool wucFileListServiceZonePreparationCenters_ControlCommand(WebUserControls.wucFileList.eCommandType command, string ItemID)
        {
            if (command == WebUserControls.wucFileList.eCommandType.Select)
            {
                // The designation is fetched by the selected ID so it can go into the window
                // title.
                string preparationCenterDesignation = (from pc in CompanyDatabase.PreparationCenters
                                                 where pc.ID == Convert.ToInt32(ItemID)
                                                 select pc.Designation).First<string>();

                // The zone designation arrives URL-encoded in the query string and is decoded for
                // the title; the page operation parameters are appended to the URL of the article
                // window.
                Window.Open("ServiceZonePreparationCentersArticles",
                            string.Format(Resource.GetString("ServiceZonePreparationCenterArticles"), Server.UrlDecode(Request.QueryString["serviceZoneDesignation"]), preparationCenterDesignation),
                            string.Format("{0}ArticleSelection.aspx?EditType={1}&PreparationCenterID={2}{3}", CurrentSession.Path.HTTP.MFiles, (byte)ArticleSelection.eEditType.ServiceZonePreparationCenterArticles, ItemID, GetPageOperationURLParameters("&", true)),
                            650,
                            430,
                            cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
            }

            // Returns true for every command, Select or not.
            return true;
        }
    }
}
