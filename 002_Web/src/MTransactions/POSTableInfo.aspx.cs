/*
 * Shows the details of one POS table in the active document and lets the user change its state and
 * alias. On first load, Page_Load reads table number T, split S and flag TT from the query string
 * and the document ID from session. It then loads the matching DocumentHeader and fills read-only
 * fields: pax, opening time and user, time open, last movement from the detail history, and a
 * state drop-down. lnkUpdateState_Click reloads the same header from the same query string and
 * session values. It saves the chosen state and alias, each only if Page_Load left its control
 * enabled.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;

using System.Data;
using System.Data.SqlClient;

using DorneTia;

using Web.BusinessFunctions;

namespace Web.MTransactions
{
    public partial class POSTableInfo : WebUIBasePage
    {
        /// <summary>
        /// Without a session the redirect ends the request, so base.OnInit and Page_Load never run
        /// with a null CurrentSession.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //Redirect to MainPage if doesn't have authorization
            if (CurrentSession == null)
            {
                Response.Redirect("../MainPage.aspx", true);
            }
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            AddCSS(CurrentSession.Style.POS);
            AddCSS(CurrentSession.Style.POSNano);
            AddCSS(CurrentSession.Style.POSOverlay);
            AddJS(CurrentSession.Script.POSJQuery);
            AddJS(CurrentSession.Script.POSJQueryManoscroller);
            AddJS(CurrentSession.Script.POSOverthrow);
            AddJS(CurrentSession.Script.POSUtils);

            AddCSS(CurrentSession.Style.POSModal);
            AddJS(CurrentSession.Script.POSABModal); 

            if (CurrentSession.TerminalConfiguration.VisualInterface != null)
            {
                // Opacity is a percentage divided by 100, e.g. 35 gives 0.35; under a culture with
                // comma decimals that prints "0,35", so commas are replaced to keep the CSS rgba
                // value valid.
                Page.Header.Controls.Add(new LiteralControl(@"<style type='text/css'>
                            .nano > .pane {
                          background : rgba(0,0,0," + ((CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarOpacity / 100.0).ToString()).Replace(',', '.') + @");
                          width      : " + CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarWidth.ToString() + @"px;
                        }
                        .nano > .pane > .slider {
                          background: rgba(0,0,0,.10);
                        }
                    </style>
                        "));
            }

            // Fields are filled only on the first request; on postback, lnkUpdateState_Click
            // relies on the Enabled flags kept in view state from this pass.
            if (!IsPostBack)
            {
                ButtonKeyboard.InnerText = Resource.GetString("POSMessageBoxKeyboard");
                ButtonCancel.InnerText = Resource.GetString("POSMessageBoxCancel");
                ButtonOK.InnerText = Resource.GetString("POSMessageBoxOK");

                // Everything starts read-only so the controls stay locked unless the lookups below
                // succeed and unlock them.
                txtTableAlias.Enabled = false;
                ButtonKeyboard.Visible = false;
                ddlState.Enabled = false;
  

                if (Request.QueryString["T"] != null && Request.QueryString["S"] != null)
                {
                    try
                    {
                        int tablenumber = Convert.ToInt32(Request.QueryString["T"]);
                        int splitnumber = 0;
                        // A missing TT converts to 0; the value 1 keeps the alias locked even for
                        // an open table.
                        int cc = Convert.ToInt32(Request.QueryString["TT"]);
                        // An absent or empty S means the table is not split, so splitnumber stays
                        // 0.
                        if (Request.QueryString["S"] != null && Request.QueryString["S"] != "")
                        {
                            splitnumber = Convert.ToInt32(Request.QueryString["S"]);
                        }

                        int documentid = Convert.ToInt32(Session["POSActiveDocumentID"]);

                        DocumentHeader tableinfo;
                        tableinfo = CompanyDatabase.DocumentHeaders.Where(d => d.ID == documentid && d.TableNumber == tablenumber).FirstOrDefault();

                        txtTableAlias.Text = string.IsNullOrEmpty(tableinfo.TableAlias) ? "" : tableinfo.TableAlias;



                        // The alias becomes editable only while the document is still open and TT
                        // is not 1.
                        if (tableinfo != null && !tableinfo.IsClosed && cc!=1)
                        {
                            txtTableAlias.Enabled = true;
                            ButtonKeyboard.Visible = true;
                        }
                        else
                        {
                            txtTableAlias.Enabled = false;
                            ButtonKeyboard.Visible = false;
                        }

                        // For T=12 and S=2 this shows "12.2"; with no split it shows "12".
                        txtTableNumber.Text = tablenumber.ToString() + (splitnumber > 0 ? "." + splitnumber.ToString() : "");
                        txtPax.Text = tableinfo.Pax.ToString();
                        txtOpenTime.Text = String.Format("{0:D2}:{1:D2}:{2:D2}", tableinfo.DocumentDate.Hour, tableinfo.DocumentDate.Minute, tableinfo.DocumentDate.Second);

                        TimeSpan openedtime;

                        // The working time is read once here and reused for both the opened-time
                        // and last-movement calculations.
                        DateTime currentworkingdatetime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                        // When the working time is earlier than the document date, a day is added
                        // first. For example, a table opened at 23:30 with a working time of 00:15
                        // on the same date gives (00:15 + 24h) − 23:30 = 00:45.
                        if (currentworkingdatetime < tableinfo.DocumentDate)
                        {
                            openedtime = currentworkingdatetime.AddDays(1) - tableinfo.DocumentDate;
                        }
                        else
                        {
                            openedtime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company) - tableinfo.DocumentDate;
                        }

                        // Only hours, minutes and seconds are printed, so whole days are dropped;
                        // 1 day 2 hours shows as "02:00:00".
                        txtOpenedTime.Text = String.Format("{0:D2}:{1:D2}:{2:D2}", openedtime.Hours, openedtime.Minutes, openedtime.Seconds);
                        txtOpenUser.Text = CompanyDatabase.UserAccounts.Where(u => u.ID == tableinfo.UserAccountID).FirstOrDefault().UserName;

                        txtLastMovmentTime.Text = "";
                        txtLastUser.Text = "";
                        txtTimeSinceLastMovement.Text = "";


                        // Selects history rows where this table is either the source or the target
                        // of a movement. With no split, only rows whose split number on that side
                        // is null match.
                        var query = CompanyDatabase.DocumentDetailHistories.Where(ddh => (ddh.SourceDocumentHeaderID == documentid && ddh.SourceTableNumber == tablenumber && (splitnumber > 0 ? ddh.SourceTableSplitNumber == splitnumber : !ddh.SourceTableSplitNumber.HasValue)) ||
                            (ddh.TargetDocumentHeaderID == documentid && ddh.TargetTableNumber == tablenumber && (splitnumber > 0 ? ddh.TargetTableSplitNumber == splitnumber : !ddh.TargetTableSplitNumber.HasValue)));
                        if (splitnumber > 0)
                        {
                            // For a split, rows are further limited to those whose source split
                            // matches. Rows are ordered newest first so First() below is the
                            // latest movement.
                            query = query.Where(ddh => ddh.SourceTableSplitNumber == splitnumber).OrderByDescending(ddh => ddh.OperationDate);
                        }
                        else
                        {
                            query = query.OrderByDescending(ddh => ddh.OperationDate);
                        }

                        if (query.Any())
                        {
                            // The last movement is the later of the newest history date and the
                            // header's StateDateTime, so a state change counts as movement. The
                            // user shown still comes from the history row.
                            var lastmovement = query.First().OperationDate;
                            if(tableinfo.StateDateTime.HasValue)
                                if(tableinfo.StateDateTime.Value > lastmovement)
                                {
                                    lastmovement = tableinfo.StateDateTime.Value;
                                }

                            txtLastUser.Text = query.First().UserAccount.UserName;
                            txtLastMovmentTime.Text = String.Format("{0:D2}:{1:D2}:{2:D2}", lastmovement.Hour, lastmovement.Minute, lastmovement.Second);

                            TimeSpan timetoLastMovement;

                            // Uses the same day-wrap test as the opened time, based on the
                            // document date rather than on the last movement.
                            if (currentworkingdatetime < tableinfo.DocumentDate)
                            {
                                timetoLastMovement = currentworkingdatetime.AddDays(1) - lastmovement;
                            }
                            else
                            {
                                timetoLastMovement = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company) - lastmovement;
                            }

                            txtTimeSinceLastMovement.Text = String.Format("{0:D2}:{1:D2}:{2:D2}", timetoLastMovement.Hours, timetoLastMovement.Minutes, timetoLastMovement.Seconds);
                        }
                        else
                        {
                            // With no history rows, the table has not moved since it opened, so
                            // the opening values are repeated.
                            txtLastMovmentTime.Text = txtOpenTime.Text;
                            txtLastUser.Text = txtOpenUser.Text;
                            txtTimeSinceLastMovement.Text = txtOpenedTime.Text;
                        }

                        ddlState.Items.Clear();
                        if (tableinfo.TableNumber != null)
                        {
                            // The drop-down is filled with the states of this document type. It is
                            // enabled only when the user's group may edit those states; "0" is
                            // selected when the header has no state.
                            BFState BFState = new BFState(CompanyDatabase);
                            BFState.FillDropDown(ref ddlState, tableinfo.DocumentTypeID, tableinfo.StateID);

                            BFUser BFUser = new BFUser(CompanyDatabase);
                            if (!BFUser.HasAccessToStatesInDocumentType(CurrentSession.UserAccount.UserGroupID, tableinfo.DocumentTypeID, CurrentSession.AccessType, eOptionCheck.CanEdit))
                            {
                                ddlState.Enabled = false;
                            }
                            else
                            {
                                ddlState.Enabled = true;
                                if (tableinfo.StateID != null)
                                {
                                    ddlState.SelectedValue = tableinfo.StateID.ToString();
                                }
                                else
                                {
                                    ddlState.SelectedValue = "0";
                                }
                            }

                        }
                        else
                        {
                            ddlState.Enabled = false;
                        }



                    }
                    catch { }
                }

            }
        }
        /// <summary>
        /// Finds the header again from T and the session document ID, then acts on each control
        /// only if Page_Load left it enabled.
        /// </summary>
        protected void lnkUpdateState_Click(object sender, EventArgs e)
        {
            int tablenumber = Convert.ToInt32(Request.QueryString["T"]);
            int documentid = Convert.ToInt32(Session["POSActiveDocumentID"]);

            DocumentHeader docHeader = CompanyDatabase.DocumentHeaders.Where(d => d.ID == documentid && d.TableNumber == tablenumber).FirstOrDefault();

            if (ddlState.Enabled)
            {
                int splitnumber = 0;
                if (Request.QueryString["S"] != null && Request.QueryString["S"] != "")
                {
                    splitnumber = Convert.ToInt32(Request.QueryString["S"]);
                }

                BFDocument BFDocument = new BFDocument(CompanyDatabase, null);
                // The current state is written to the document history before StateID is changed.
                BFDocument.AddCurrentStateToDocumentHistory(docHeader);

                int? StateIDAnt = docHeader.StateID;

                // A selected value of 0 or less means no state, stored as null.
                if (Convert.ToInt32(ddlState.SelectedValue) > 0)
                {
                    docHeader.StateID = Convert.ToInt32(ddlState.SelectedValue);
                }
                else
                {
                    docHeader.StateID = null;
                }

                // The state user and time are stamped only on an actual change. Page_Load then
                // uses that time as a candidate for the last movement.
                if (docHeader.StateID != StateIDAnt)
                {
                    docHeader.StateUserAccountID = CurrentSession.UserAccount.ID;
                    docHeader.StateDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                }
                CompanyDatabase.SubmitChanges();
            }

             if (txtTableAlias.Enabled == true && !docHeader.IsClosed)
                {
                    // The alias is cut to 25 characters and commas become spaces, so "Window,
                    // left" is stored as "Window  left". An empty result is saved as null.
                    string aux = txtTableAlias.Text.Length > 25 ? txtTableAlias.Text.Substring(0, 25) : txtTableAlias.Text;
                    aux = aux.Replace(",", " ");
                    docHeader.TableAlias = aux.Length > 0 ? aux : null;
                    
                    CompanyDatabase.SubmitChanges();
                    
                }
        }
    }
}
