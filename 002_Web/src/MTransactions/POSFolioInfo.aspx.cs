/*
 * Shows the details of one guest folio from a property management interface. On first load it
 * reads the interface ID (P), the folio number (F) and an optional amount (T) from the query
 * string. It finds the matching guest in that interface's guest list, fills the text boxes and
 * stores the guest in session state under "POS_FB_PMS_FOLIO". The credit box is styled red when
 * the credit value is below the amount or when the guest's CreditLimitControl is "66".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;

namespace Web.MTransactions
{
    public partial class POSFolioInfo : WebUIBasePage
    {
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

            if (this.CurrentSession.TerminalConfiguration.VisualInterface != null)
            {
                // Adds the per-terminal scrollbar style for the nano pane. Opacity is stored as a
                // percentage and divided by 100, and any comma is replaced by a dot so the CSS
                // stays valid under cultures with a comma decimal separator. For example, opacity
                // 40 gives "0.4" rather than "0,4", and width 8 gives "8px".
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

            // The form is filled only on the first request that carries both P and F. Postbacks
            // skip this block.
            if ((!this.IsPostBack) && (this.Request.QueryString["P"] != null) && (this.Request.QueryString["F"] != null))
            {
                // Any exception, such as a non-numeric P or T or a failing lookup, is swallowed.
                // Filling then stops wherever the exception occurred.
                try
                {
                    int pmsID = Convert.ToInt32(this.Request.QueryString["P"]);
                    string folioNumber = this.Request.QueryString["F"];
                    decimal amount = 0;

                    // T is optional. Without it the amount stays 0, so the credit value is flagged
                    // red only when it is negative.
                    if (this.Request.QueryString["T"] != null)
                    {
                        amount = Convert.ToDecimal(this.Request.QueryString["T"]);
                    }

                    Web.BusinessFunctions.BFPMS BFPMS = new Web.BusinessFunctions.BFPMS(this.CompanyDatabase);
                    List<Web.BusinessFunctions.BFPMS.cGuest> listGuests;
                    BFPMS.GetGuestsList(pmsID, out listGuests);

                    // The whole guest list is fetched and then filtered locally by exact,
                    // case-sensitive folio number.
                    IEnumerable<Web.BusinessFunctions.BFPMS.cGuest> guestsList = listGuests.Where(g => g.FolioNumber == folioNumber);

                    // The local currency supplies the number of decimals used for the credit text
                    // below.
                    Currency currency = CompanyDatabase.Currencies.Where(c => c.ID == generalConfiguration.LocalCurrencyID).First();

                    if (guestsList.Any())
                    {
                        // If several guests share the folio number, only the first is shown and
                        // stored.
                        Web.BusinessFunctions.BFPMS.cGuest guest = guestsList.First();
                        this.Session["POS_FB_PMS_FOLIO"] = guest;

                        this.txtName.Text = guest.Name;
                        this.txtArrivalDate.Text = guest.ArrivalDate.ToShortDateString();
                        this.txtDepartureDate.Text = guest.DepartureDate.ToShortDateString();
                        this.txtAgency.Text = guest.AgencyCustomerName;
                        this.txtAdults.Text = guest.Adults.ToString();
                        this.txtChildren.Text = guest.Children.ToString();
                        this.txtChildrenNoPay.Text = guest.ChildrenNoPay.ToString();
                        this.txtMealID.Text = guest.MealDesignation;
                        this.txtBabies.Text = guest.Babies.ToString();
                        this.txtPOSAlarmText.Text = guest.POSAlarmText.ToString();

                        this.txtRoomID.Text = guest.RoomID.ToString();
                        this.txtFolioNumber.Text = guest.FolioNumber;

                        // ValueBeforeReachesLimitAdviseAndBlock takes precedence over
                        // ValueBeforeReachesLimit. For example, a value of 50 with T=80 gives the
                        // RedText class, while T=30 keeps the plain class.
                        decimal vlp = 0;
                        if (guest.ValueBeforeReachesLimitAdviseAndBlock.HasValue)
                        {
                            vlp = guest.ValueBeforeReachesLimitAdviseAndBlock.Value;
                            if (vlp < amount)
                            {
                                this.txtCredit.CssClass = " abModalTextbox RedText";
                            }
                            else
                            {
                                this.txtCredit.CssClass = " abModalTextbox";
                            }
                        }
                        else if (guest.ValueBeforeReachesLimit.HasValue)
                        {
                            vlp = guest.ValueBeforeReachesLimit.Value;
                            lblCredit.Visible = true;
                            txtCredit.Visible = true;
                            if (vlp < amount)
                            {
                                this.txtCredit.CssClass = " abModalTextbox RedText";
                            }
                            else
                            {
                                this.txtCredit.CssClass = " abModalTextbox";
                            }
                        }
                        else
                        {
                            // With neither value present, the credit label and box are hidden. vlp
                            // stays 0 and is still formatted into the hidden box below.
                            this.lblCredit.Visible = false;
                            this.txtCredit.Visible = false;
                        }

                        // A CreditLimitControl of "66" forces the red style whatever the
                        // comparison above found. It does not change visibility.
                        if (guest.CreditLimitControl == "66")
                        {
                            this.txtCredit.CssClass = " abModalTextbox RedText";
                        }
                        
                        // vlp is formatted with the local currency's DocumentDecimals, the same
                        // formatting the folio list uses for its credit and balance cells.
                        this.txtCredit.Text = Global.GetFormatedValue(vlp, currency.DocumentDecimals, true);
                    }
                }
                catch { }
            }
        }
    }
}
