/*
 * Lists the guests of a property management interface as a sortable HTML table; clicking a row
 * opens that guest's folio details through the parent window. On first load the interface
 * drop-down is filled with active interfaces that show a guest list, optionally limited to the one
 * named by the ID query parameter. BindList then runs, and it runs again whenever the selection
 * changes. BindList checks the working date, fetches the guests, and looks up the interface
 * version, which is cached per session. The version decides between a four-column and a
 * five-column layout. Header and rows are rendered as two separate literal tables in two
 * placeholders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;

namespace Web.MTransactions
{
    public partial class POSFolioList : WebUIBasePage
    {
        public String doWhat;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.AddCSS(CurrentSession.Style.POS);
            this.AddCSS(CurrentSession.Style.POSNano);
            this.AddCSS(CurrentSession.Style.POSOverlay);

            this.AddJS(this.CurrentSession.Script.POSJQuery);
            this.AddJS(this.CurrentSession.Script.POSJQueryManoscroller);
            this.AddJS(this.CurrentSession.Script.POSOverthrow);
            this.AddJS(this.CurrentSession.Script.POSUtils);

            this.AddCSS(this.CurrentSession.Style.POSModal);
            this.AddJS(this.CurrentSession.Script.POSABModal);

            // Scrollbar override for this terminal. Opacity is a percentage divided by 100 and
            // written with a dot decimal separator, so 25 becomes "0.25". Width is written in
            // pixels.
            if (this.CurrentSession.TerminalConfiguration.VisualInterface != null)
            {
                this.Page.Header.Controls.Add(
                    new LiteralControl(
                        @"<style type='text/css'>
                            .nano > .pane {
                          background : rgba(0,0,0," + (CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarOpacity / 100.0).ToString().Replace(',', '.') + @");
                          width      : " + CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarWidth.ToString() + @"px;
                        }
                        .nano > .pane > .slider {
                          background: rgba(0,0,0,.10);
                        }
                    </style>
                        "));
            }

            // The drop-down is built only on the first request. Later changes of selection reach
            // ddlPMS_SelectedIndexChanged, which rebinds the table.
            if (!this.IsPostBack)
            {
                // Only active interfaces flagged to show a guest list are offered, ordered by
                // designation.
                IOrderedQueryable<PMSInterface> qPMS = CompanyDatabase.PMSInterfaces.Where(p => p.IsActive && p.ShowGuestList).OrderBy(p => p.Designation);

                // Convert.ToInt32 turns a missing ID into 0, and 0 lists every qualifying
                // interface. A positive ID keeps only the interface with that ID. A negative ID
                // matches none.
                int pmsID = Convert.ToInt32(this.Request.QueryString["ID"]);

                foreach (PMSInterface pms in qPMS)
                {
                    if ((pmsID == 0) || ((pmsID > 0) && (pmsID == pms.ID)))
                    {
                        this.ddlPMS.Items.Add(new ListItem(pms.Designation, pms.ID.ToString()));
                    }
                }

                if (ddlPMS.Items.Count > 0)
                {
                    ddlPMS.SelectedValue = pmsID.ToString();
                }
                // BindList runs even with an empty drop-down. In that case it only clears the
                // message and renders no table.
                BindList();
            }
        }

        /// <summary>
        /// The placeholders are filled with literal controls that are not restored on postback. The
        /// table therefore exists only in requests where BindList runs.
        /// </summary>
        protected void ddlPMS_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindList();
        }

        /// <summary>
        /// Steps run in order, and each early return leaves both placeholders empty. A working date
        /// mismatch shows and logs a message. A failed version lookup is only logged.
        /// </summary>
        private void BindList()
        {
            this.txtMessage.Text  = "";
            if (ddlPMS.Items.Count > 0)
            {
                Web.BusinessFunctions.BFPMS bfPMS = new Web.BusinessFunctions.BFPMS(CompanyDatabase);

                List<Web.BusinessFunctions.BFPMS.cGuest> wmGuests;
                // Compares the interface's date with the current working date derived from the
                // general, terminal and company configuration. Only the mismatch error stops here;
                // any other result carries on.
                Web.BusinessFunctions.BFPMS.eErrorNumber errorNumber = bfPMS.ValidateWorkingDate(Convert.ToInt32(this.ddlPMS.SelectedValue), Global.GetCurrentWorkingDate(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company));
                if (errorNumber == Web.BusinessFunctions.BFPMS.eErrorNumber.ErrorPeltetorDateAndPMSDateDoNotMatch)
                {
                    this.txtMessage.Text = Resource.GetString("PMSInterfaceErrorWinmaxDateAndPMSDateDoNotMatch");
                    this.LogTools.Add(Web.LogTools.eType.Information, "PMS", errorNumber.ToString() + " - " + Resource.GetString("PMSInterfaceErrorWinmaxDateAndPMSDateDoNotMatch"));
                    return;
                }

                // On failure, txtMessage gets the resource text for that error, looked up as a
                // document-payment operation, and the method carries on to rendering.
                errorNumber = bfPMS.GetGuestsList(Convert.ToInt32(this.ddlPMS.SelectedValue), out wmGuests);
                if (errorNumber != Web.BusinessFunctions.BFPMS.eErrorNumber.OperationSuccessfully)
                {
                    this.txtMessage.Text = Resource.GetString(Web.BusinessFunctions.BFPMS.GetErrorNumberResourceID(errorNumber, Web.BusinessFunctions.BFPMS.ePMSOperation.DocumentPayment));
                }
                else
                {
                    this.txtMessage.Text = "";
                }
            
                List<Web.BusinessFunctions.BFPMS.cGuest> list = wmGuests;

                string myTable = "";
                string myTableList = "";

                // HTML entities for the up and down triangles shown beside the room and name
                // headers.
                string arrowUp = "&#9650;";
                string arrowDown = "&#9660;";

                Web.BusinessFunctions.BFPMS.eErrorNumber getVersionErrorNumber;
                Dictionary<int, Version> pmsInterfaceVersionsDictionary;
                Version pmsInterfaceMyVersion = null;

                // Versions are cached in session as a dictionary keyed by interface ID. This way
                // GetVersion is called at most once per interface per session.
                if (HttpContext.Current.Session["POS_PMS_VERSIONS"] == null)
                {
                    pmsInterfaceVersionsDictionary = new Dictionary<int, Version>();
                    HttpContext.Current.Session["POS_PMS_VERSIONS"] = pmsInterfaceVersionsDictionary;
                }
                else
                {
                    pmsInterfaceVersionsDictionary = (Dictionary<int, Version>)HttpContext.Current.Session["POS_PMS_VERSIONS"];
                }

                if (!pmsInterfaceVersionsDictionary.ContainsKey(Convert.ToInt32(this.ddlPMS.SelectedValue)))
                {
                    getVersionErrorNumber = bfPMS.GetVersion(Convert.ToInt32(this.ddlPMS.SelectedValue), out pmsInterfaceMyVersion);
                    // On a version error nothing is cached, so the next BindList asks the
                    // interface again. No table is rendered for this request.
                    if (getVersionErrorNumber != Web.BusinessFunctions.BFPMS.eErrorNumber.OperationSuccessfully)
                    {
                        this.LogTools.Add(Web.LogTools.eType.Information, "PMS", getVersionErrorNumber.ToString() + " - " + Resource.GetString("PMSInterfaceErrorExceptionError"));
                        return;
                    }

                    pmsInterfaceVersionsDictionary.Add(Convert.ToInt32(this.ddlPMS.SelectedValue), pmsInterfaceMyVersion);
                    HttpContext.Current.Session["POS_PMS_VERSIONS"] = pmsInterfaceVersionsDictionary;
                }
                else
                {
                    pmsInterfaceVersionsDictionary = (Dictionary<int, Version>)HttpContext.Current.Session["POS_PMS_VERSIONS"];
                    pmsInterfaceMyVersion = pmsInterfaceVersionsDictionary[Convert.ToInt32(this.ddlPMS.SelectedValue)];
                }


                // Interfaces at version 2.82 or later get the "New" CSS classes and an extra
                // credit column (ValueBeforeReachesLimitAdviseAndBlock) before the balance.
                // Earlier versions show folio, room, name and balance only.
                if (pmsInterfaceMyVersion >= new Version(2, 82))
                {
                    // The first three headers call sortTable with the header table ID, the body
                    // table ID and the column index, which is why both tables carry fixed IDs. The
                    // credit and balance headers have no sort handler.
                    myTable = "<table id='FolioListHeader' style='table-layout:fixed;' class='FolioListHeaderNew'>" +
                              string.Format(
                                  "<tr><th class='header0' onclick='sortTable(\"FolioListHeader\",\"FolioList\",0, \"asc\" );'>{0}</th><th class='header1' onclick='sortTable(\"FolioListHeader\",\"FolioList\",1, \"asc\" );'>{1}" + arrowUp + "</th><th class='header2' onclick='sortTable(\"FolioListHeader\",\"FolioList\",2, \"asc\" );'>{2}" + arrowDown + "</th><th class='header3'>{3}</th><th class='header3'>{4}</th></tr></table>",
                                  Resource.GetString("POSPMSGuestListFolioNumber"),
                                  Resource.GetString("POSPMSGuestListRoomID"),
                                  Resource.GetString("POSPMSGuestListGuestName"),
                                  Resource.GetString("CurrentAccountTransactionTypeCredit"),
                                  Resource.GetString("ArticleEntityBalance"));

                    myTableList += "<table id='FolioList' style='table-layout:fixed;' class='FolioListNew'><tbody>";
                }
                else
                {
                    myTable = "<table id='FolioListHeader' style='table-layout:fixed;'>" +
                              string.Format(
                                  "<tr><th class='header0' onclick='sortTable(\"FolioListHeader\",\"FolioList\",0, \"asc\" );'>{0}</th><th class='header1' onclick='sortTable(\"FolioListHeader\",\"FolioList\",1, \"asc\" );'>{1}" + arrowUp + "</th><th class='header2' onclick='sortTable(\"FolioListHeader\",\"FolioList\",2, \"asc\" );'>{2}" + arrowDown + "</th><th class='header3'>{3}</th></tr></table>",
                                  Resource.GetString("POSPMSGuestListFolioNumber"),
                                  Resource.GetString("POSPMSGuestListRoomID"),
                                  Resource.GetString("POSPMSGuestListGuestName"),
                                  Resource.GetString("ArticleEntityBalance"));

                    myTableList += "<table id='FolioList' style='table-layout:fixed;'><tbody>";
                }
                this.phListHeader.Controls.Add(new LiteralControl(myTable));

                // The local currency's DocumentDecimals sets the decimals of every credit and
                // balance cell.
                Currency currency = CompanyDatabase.Currencies.Where(c => c.ID == generalConfiguration.LocalCurrencyID).First();

                int rowCounter = 0;
                // Text cells are HTML-encoded. A missing credit or balance value becomes an empty
                // cell, not zero.
                foreach (Web.BusinessFunctions.BFPMS.cGuest guest in list)
                {
                    // The folio number sits inside a JavaScript string inside an HTML attribute.
                    // It is therefore JavaScript-encoded first and attribute-encoded second, the
                    // reverse of the order in which the browser decodes it.
                    string folioNumberScript = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(guest.FolioNumber));
                    if (pmsInterfaceMyVersion >= new Version(2, 82))
                    {
                        // A CreditLimitControl of "66" adds the RedText class to the row.
                        // Separately, rowCounter % 2 != 0 gives the second, fourth, sixth and
                        // later such rows the 'alt' class.
                        if (guest.CreditLimitControl == "66")
                        {
                            // Clicking a row calls ShowFolioInfo in the parent window with the
                            // interface ID, the encoded folio number (placeholder {5}) and true.
                            myTableList +=
                                string.Format(
                                    "<tr class='RedText'" + (rowCounter % 2 != 0 ? "class='alt' " : "") + " onclick=\"parent.ShowFolioInfo(" + this.ddlPMS.SelectedValue + ",'{5}',true );\"><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td></tr>",
                                    HttpUtility.HtmlEncode(guest.FolioNumber),
                                    HttpUtility.HtmlEncode(guest.RoomID),
                                    HttpUtility.HtmlEncode(guest.Name),
                                    guest.ValueBeforeReachesLimitAdviseAndBlock.HasValue
                                        ? Global.GetFormatedValue(guest.ValueBeforeReachesLimitAdviseAndBlock, currency.DocumentDecimals, true)
                                        : "",
                                    guest.Balance.HasValue
                                        ? Global.GetFormatedValue(guest.Balance, currency.DocumentDecimals, true)
                                        : "",
                                    folioNumberScript);

                        }
                        else
                        {
                            myTableList +=
                                string.Format(
                                    "<tr " + (rowCounter % 2 != 0 ? "class='alt' " : "") + " onclick=\"parent.ShowFolioInfo(" + this.ddlPMS.SelectedValue + ",'{5}',true );\"><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td></tr>",
                                    HttpUtility.HtmlEncode(guest.FolioNumber),
                                    HttpUtility.HtmlEncode(guest.RoomID),
                                    HttpUtility.HtmlEncode(guest.Name),
                                    guest.ValueBeforeReachesLimitAdviseAndBlock.HasValue
                                        ? Global.GetFormatedValue(guest.ValueBeforeReachesLimitAdviseAndBlock, currency.DocumentDecimals, true)
                                        : "",
                                    guest.Balance.HasValue
                                        ? Global.GetFormatedValue(guest.Balance, currency.DocumentDecimals, true)
                                        : "",
                                    folioNumberScript);
                        }
                    }
                    else
                    {
                        // For older interfaces the row logic is the same without the credit cell,
                        // so the folio script moves to placeholder {4}.
                        if (guest.CreditLimitControl == "66")
                        {
                            myTableList +=
                            string.Format(
                                "<tr class='RedText'" + (rowCounter % 2 != 0 ? "class='alt' " : "") + " onclick=\"parent.ShowFolioInfo(" + this.ddlPMS.SelectedValue + ",'{4}',true );\"><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td></tr>",
                                HttpUtility.HtmlEncode(guest.FolioNumber),
                                HttpUtility.HtmlEncode(guest.RoomID),
                                HttpUtility.HtmlEncode(guest.Name),
                                guest.Balance.HasValue
                                    ? Global.GetFormatedValue(guest.Balance, currency.DocumentDecimals, true)
                                    : "",
                                folioNumberScript);
                        }
                        else
                        {
                            myTableList +=
                            string.Format(
                                "<tr " + (rowCounter % 2 != 0 ? "class='alt' " : "") + " onclick=\"parent.ShowFolioInfo(" + this.ddlPMS.SelectedValue + ",'{4}',true );\"><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td></tr>",
                                HttpUtility.HtmlEncode(guest.FolioNumber),
                                HttpUtility.HtmlEncode(guest.RoomID),
                                HttpUtility.HtmlEncode(guest.Name),
                                guest.Balance.HasValue
                                    ? Global.GetFormatedValue(guest.Balance, currency.DocumentDecimals, true)
                                    : "",
                                folioNumberScript);
                        }
                    }
                    // rowCounter counts every guest, red or not, so the alternate striping keeps a
                    // steady rhythm.
                    rowCounter++;
                }

                // The closing tags are appended after the loop, so an empty guest list still
                // yields an empty table body.
                myTableList += "</tbody></table>";
                this.phList.Controls.Add(new LiteralControl(myTableList));
            }
        }
    }
}
