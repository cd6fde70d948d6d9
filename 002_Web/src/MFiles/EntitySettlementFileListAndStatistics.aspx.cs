/*
 * Two ASP.NET pages for one entity, whose ID comes from PageOperationID. EntitySettlementsFileList
 * shows the entity's settlements in a file-list control. It reads them from the database only when
 * the session holds no collection yet, then keeps working on that session collection, which it
 * shares with EntityEdit through the session keys. List commands either open the
 * EntitySettlementEdit dialog or remove an item from that in-session collection. EntityStatistics
 * sums the entity's closed, not deleted documents with transaction type 0 in a currency picked
 * from a dropdown. It splits them into all documents, the working year and the two years before
 * it, shows counts, totals, averages and variations, and recomputes whenever the currency changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using DorneTia;
using Web.WebUserControls;
using System.Data.SqlClient;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
	public class EntitySettlementsFileList : WebUIBasePage
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.ScriptManager ScriptManager1;
		protected wucFileList wucFileList1;
		protected wucMessagePanel wucMessagePanel1;
		
		//// Public attributes
		public EntityEdit.cSettlements Settlements = new EntityEdit.cSettlements();


		public override string PageOptionID 
		{ 
			get { return "fileEntity"; }
		}
		/// <summary>
		/// The file list reads this property by the name passed to InitList as a string, so
		/// renaming it breaks the list. Each read calls LoadSettlements again, which after the
		/// first load only re-fetches the session collection.
		/// </summary>
		public Dictionary<int,EntityEdit.cSettlement>.ValueCollection SettlementsListValues 
        { 
            get
            {
                this.LoadSettlements();
                return this.Settlements.List.Values;
            }
        }
																		   		 
		#region Start of the page

		/// <summary>
		/// Page Init
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

            // The handler is attached before the entity check so it is in place on every request,
            // including ones that end up closing the window.
            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);
			
			// With no PageOperationID the page runs as a new entity: no check is made and the
			// loaded collections stay empty.
			if(this.PageOperationID != null)
			{
				if (!this.CompanyDatabase.Entities.Where(et => et.ID == PageOperationID).Any())
				{
					// An ID that matches no entity closes the dialog and returns early, so nothing
					// is loaded into session for a missing entity.
					Window.Close();
					return;
				}
			}

            this.LoadSettlements();
		}

        /// <summary>
        /// Fills both session collections on first use. Addresses come first because settlement
        /// rows resolve their address references against the session address collection.
        /// </summary>
        private void LoadSettlements()
        {
            // The address collection is built once and stored even when it is empty. Later calls,
            // and other pages using the same key, reuse it untouched.
            if (Session[EntityEdit.SESSION_NAME_ADDRESSES] == null)
            {
                EntityEdit.cAddresses CtlAddresses = new EntityEdit.cAddresses();
                if (this.PageOperationID != null)
                {
                    foreach (EntityAddress ea in this.CompanyDatabase.EntityAddresses.Where(ec => ec.EntityID == PageOperationID))
                    {
                        CtlAddresses.Add(ea);
                    }
                }
                Session[EntityEdit.SESSION_NAME_ADDRESSES] = CtlAddresses;
            }

            // In Clone mode with no session collection, the else branch runs and finds a null
            // session value. The `??` then keeps the empty Settlements, and nothing is stored in
            // session.
            if (Session[EntityEdit.SESSION_NAME_SETTLEMENT] == null && this.PageOperation != WebUIBaseDefinitions.ePageOperation.Clone)
            {
                if (this.PageOperationID != null)
                {
                    // Joins each SettlementEntities row of this entity with its Settlement, so one
                    // settlement linked twice gives two list rows keyed by the link's own ID.
                    foreach (var settlement in from se in this.CompanyDatabase.SettlementEntities
                                                join s in this.CompanyDatabase.Settlements on se.SettlementID equals s.ID
                                                where se.EntityID == this.PageOperationID
                                                select new { Settlement = s, SettlementEntity = se })
                    {
                        // The database address ID is matched against OriginalID in the session
                        // address collection, and the matched entry's ID is stored. If there is no
                        // match the reference stays null and the row gets no address.
                        EntityAddress securityContact = null;
                        if (settlement.SettlementEntity.EntityAddressID != null)
                        {
                            var ea = ((EntityEdit.cAddresses)Session[EntityEdit.SESSION_NAME_ADDRESSES]).List.Values.Where(address => address.OriginalID == settlement.SettlementEntity.EntityAddressID);
                            if (ea.Any())
                            {
                                securityContact = new EntityAddress() { ID = ea.First().ID, Designation = ea.First().Designation };
                            }
                        }
                        // Same lookup as for the contact address, applied to the unload address.
                        EntityAddress EntityUnloadAddress = null;
                        if (settlement.SettlementEntity.EntityUnloadAddressID != null)
                        {
                            var ea = ((EntityEdit.cAddresses)Session[EntityEdit.SESSION_NAME_ADDRESSES]).List.Values.Where(address => address.OriginalID == settlement.SettlementEntity.EntityUnloadAddressID);
                            if (ea.Any())
                            {
                                EntityUnloadAddress = new EntityAddress() { ID = ea.First().ID, Designation = ea.First().Designation };
                            }
                        }

                        // Keyed by the SettlementEntities ID, with OriginalID set to that same
                        // value. SettlementDesignationOnList is the text column shown in the list
                        // and is built from the designation plus whichever addresses resolved.
                        Settlements.Add(settlement.SettlementEntity.ID,
                            new EntityEdit.cSettlement()
                            {
                                ID = settlement.SettlementEntity.ID,
                                OriginalID = settlement.SettlementEntity.ID,
                                SettlementID = settlement.Settlement.ID,
                                SettlementCode = settlement.Settlement.Code,
                                SettlementDesignation = settlement.Settlement.Designation,
                                DateBegin = settlement.SettlementEntity.DateBegin,
                                DateEnd = settlement.SettlementEntity.DateEnd,
                                DateNext = settlement.SettlementEntity.DateNext,
                                EntityAddressID = securityContact?.ID,
                                EntityUnloadAddressID = EntityUnloadAddress?.ID,
                                SettlementDesignationOnList = BusinessFunctions.BFSettlement.GetFormattedDesignation(
                                    settlement.Settlement.Designation,
                                    securityContact,
                                    EntityUnloadAddress,
                                    Resource.GetString("SettlementEntityAddressGeneralContact"))
                            });
                    }
                }

                // Stored even when no rows were found, so an empty result is not queried again
                // while the session lasts.
                Session[EntityEdit.SESSION_NAME_SETTLEMENT] = Settlements;
            }
            else
            {
                // Takes the collection other pages may have edited under the same session key. If
                // that value is null, the field's empty instance is kept.
                Settlements = (EntityEdit.cSettlements)Session[EntityEdit.SESSION_NAME_SETTLEMENT] ?? Settlements;
            }
        }

		/// <summary>
		/// Initializes the page after it is loaded
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			wucMessagePanel1.ClearMessage();
            if(!Page.IsPostBack)
            {
                // The hidden ID column supplies the value that comes back as ItemID in
                // wucFileList1_ControlCommand.
                wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
                // Columns are defined only on the first request; postbacks skip this whole block.
                wucFileList1.AddField("SettlementCode", Resource.GetString("SettlementCode"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField("SettlementDesignationOnList", Resource.GetString("SettlementDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                // Date columns are 80 pixels wide, centred, and use the {0:d} short date format.
                wucFileList1.AddField("DateBegin", Resource.GetString("SettlementEntityDateBegin"), true, new Unit(80, UnitType.Pixel), HorizontalAlign.Center, "{0:d}", "", true, typeof(DateTime), true);
                wucFileList1.AddField("DateEnd", Resource.GetString("SettlementEntityDateEnd"), true, new Unit(80, UnitType.Pixel), HorizontalAlign.Center, "{0:d}", "", true, typeof(DateTime), true);
                wucFileList1.AddField("DateNext", Resource.GetString("SettlementEntityDateNext"), true, new Unit(80, UnitType.Pixel), HorizontalAlign.Center, "{0:d}", "", true, typeof(DateTime), true);

                // At run time the page object is the generated subclass of this code-behind class,
                // so BaseType.FullName names this class for the list control.
                wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                // The first argument is the name of the SettlementsListValues property, and the ID
                // column is named as the key. Several arguments come from
                // PageOptionAccess.CanEdit.
                wucFileList1.InitList("SettlementsListValues", "SettlementDesignationOnList", "ID", PageOptionAccess.CanEdit, PageOptionAccess.CanEdit, true, null, 10, new Unit(100, UnitType.Percentage), PageOptionAccess.CanEdit, true, "!Deleted");
            }
		}
		#endregion

		#region wucFileList1 delegated events

		/// <summary>
		/// Handles every command raised by the file list and always returns true. The three dialog
		/// commands share the window name EntitySettlementEdit and a 450 by 235 size, and differ
		/// only in the title resource and query string.
		/// </summary>
		private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
		{
			switch(command)
			{
                case wucFileList.eCommandType.Select:
					// The entity name for the title comes from the EntityName query string,
					// URL-decoded. The dialog opens with id set to the selected item.
					this.Window.Open("EntitySettlementEdit", 
						Resource.GetFormatedString("EntitySettlementEditTitle", 
										Server.UrlDecode(Request.QueryString["EntityName"])), 
						string.Format("{0}EntitySettlementEdit.aspx?id={1}",CurrentSession.Path.HTTP.MFiles, ItemID),
						450, 235,
						cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
					break;
				case wucFileList.eCommandType.Clone:
					// Passes the item as cloneid instead of id, so the edit page can start a copy
					// of it.
					this.Window.Open("EntitySettlementEdit", 
						Resource.GetFormatedString("EntitySettlementCloneTitle", 
										Server.UrlDecode(Request.QueryString["EntityName"])),
                        string.Format("{0}EntitySettlementEdit.aspx?cloneid={1}", CurrentSession.Path.HTTP.MFiles, ItemID),
						450, 235,
						cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
					break;
				// No query parameter is passed, so the edit page opens empty for a new settlement.
				case wucFileList.eCommandType.Insert:
					this.Window.Open("EntitySettlementEdit", 
						Resource.GetFormatedString("EntitySettlementInsertTitle", 
										Server.UrlDecode(Request.QueryString["EntityName"])),
                        string.Format("{0}EntitySettlementEdit.aspx", CurrentSession.Path.HTTP.MFiles),
						450, 235,
						cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
					break;
				case wucFileList.eCommandType.Delete:
                    // ItemID comes from the hidden int ID column; a non-numeric value makes
                    // Convert.ToInt32 throw.
                    this.RemoveSettlement(Convert.ToInt32(ItemID));
					break;
				case wucFileList.eCommandType.Exit:
					Window.Close();
					break;
				default:
					this.wucMessagePanel1.ClearMessage();
					break;
			}
			
			return true;
		}

        /// <summary>
        /// Deletes only from the in-session collection and then redraws the list; the database is
        /// not touched here.
        /// </summary>
        private void RemoveSettlement(int ID)
        {
            this.Settlements.DeleteFromID(ID);
            wucFileList1.UpdateFileList(false);            
        }
		#endregion
	}
#region Statistics page

    public partial class EntityStatistics : WebUIBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.Label lblFirstDocument;
        protected System.Web.UI.WebControls.Label lblFirstDocumentInfo;
        protected System.Web.UI.WebControls.Label lblLastDocument;
        protected System.Web.UI.WebControls.Label lblLastDocumentInfo;
        protected System.Web.UI.WebControls.Label lblCurrency;
        protected System.Web.UI.WebControls.DropDownList ddlCurrency;
        protected System.Web.UI.WebControls.Label lblTotalDocumentCount;
        protected System.Web.UI.WebControls.Label lblTotalDocumentAverage;
        protected System.Web.UI.WebControls.Label lblTotalDocumentTotalYear;
        protected System.Web.UI.WebControls.Label lblTotalDocumentAverageVariation;
        protected System.Web.UI.WebControls.Label lblTotalInfo;
        protected System.Web.UI.WebControls.Label lblTotalDocumentCountInfo;
        protected System.Web.UI.WebControls.Label lblTotalDocumentAverageInfo;
        protected System.Web.UI.WebControls.Label lblTotalDocumentTotalYearInfo;
        protected System.Web.UI.WebControls.Label lblTotalDocumentAverageVariationInfo;
        protected System.Web.UI.WebControls.Label lblCurrentYearInfo;
        protected System.Web.UI.WebControls.Label lblCurrentYearDocumentCountInfo;
        protected System.Web.UI.WebControls.Label lblCurrentYearDocumentAverageInfo;
        protected System.Web.UI.WebControls.Label lblCurrentYearDocumentTotalYearInfo;
        protected System.Web.UI.WebControls.Label lblCurrentYearDocumentAverageVariationInfo;
        protected System.Web.UI.WebControls.Label lblPreviousYearInfo;
        protected System.Web.UI.WebControls.Label lblPreviousYearDocumentCountInfo;
        protected System.Web.UI.WebControls.Label lblPreviousYearDocumentAverageInfo;
        protected System.Web.UI.WebControls.Label lblPreviousYearDocumentTotalYearInfo;
        protected System.Web.UI.WebControls.Label lblPreviousYearDocumentAverageVariationInfo;
        protected wucButton wucButtonClose;

        #region Start of the page

        /// <summary>
        /// Page Init
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Adds the FileList style sheet to this page on every request.
            this.AddCSS(CurrentSession.Style.FileList);
        }
        #endregion
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                this.wucButtonClose.InitButton("Close", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonClose.OnClick = Window.GetCloseScript();

                // The currency list and the default selection are built only on the first request.
                // After that the dropdown keeps its items and selected value across postbacks.
                foreach (Currency c in this.CompanyDatabase.Currencies)
                {
                    this.ddlCurrency.Items.Add(new ListItem(c.Designation, c.ID.ToString()));
                }

                // Starts from the local currency of the first GeneralConfigurations row. First()
                // throws if that table is empty.
                Global.SetSafeDropdownValue(ref this.ddlCurrency, this.CompanyDatabase.GeneralConfigurations.First().LocalCurrencyID);

                this.UpdateStatistics();
            }

            // Maps the Escape key to the close script on every request, postbacks included.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #region Statistics

        /// <summary>
        /// Totals of one period: document count, sum and average, in the chosen currency.
        /// </summary>
        private class cPeriodTotals
        {
            public int Count;
            public decimal Total;

            public decimal Average
            {
                // Returns 0 when there are no documents, avoiding a division by zero. For example,
                // Total 300 with Count 2 gives 150.
                get { return Count == 0 ? 0 : Total / Count; }
            }
        }

        /// <summary>
        /// Fills the statistics of the entity's closed, not deleted documents with transaction
        /// type 0: the first and last document, and for all of them, the current working year and
        /// the previous year, the document count, the average document, the total and the
        /// variation of the average (against the previous year for a year, and against the
        /// average of all documents for the current year in the total column). Amounts are
        /// converted to the chosen currency.
        /// </summary>
        private void UpdateStatistics()
        {
            // Recomputes everything from the database on each call, so it is safe to call again
            // after the currency changes.
            Web.BusinessFunctions.BFCurrency bfCurrency = new Web.BusinessFunctions.BFCurrency(this.CompanyDatabase);
            Web.BusinessFunctions.BFCalculation bfCalculation = new Web.BusinessFunctions.BFCalculation(this.CompanyDatabase, this.generalConfiguration);
            Currency statisticsCurrency = bfCurrency.GetCurrencyInfo(Convert.ToInt32(this.ddlCurrency.SelectedValue));
            // Years are counted from the working date set by configuration, terminal and company,
            // not from the server clock.
            int currentYear = Global.GetCurrentWorkingDate(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company).Year;

            // Sorted by date and then by ID, so First and Last are stable when several documents
            // share a date.
            List<DocumentHeader> documents = this.CompanyDatabase.DocumentHeaders
                .Where(dh => dh.EntityID == this.PageOperationID && dh.TransactionType == 0 && !dh.IsDeleted && dh.IsClosed)
                .OrderBy(dh => dh.DocumentDate).ThenBy(dh => dh.ID).ToList();

            cPeriodTotals allTotals = new cPeriodTotals();
            cPeriodTotals currentYearTotals = new cPeriodTotals();
            cPeriodTotals previousYearTotals = new cPeriodTotals();
            // This bucket is filled but never displayed. It serves only as the base for the
            // previous year's variation.
            cPeriodTotals yearBeforePreviousTotals = new cPeriodTotals();

            foreach (DocumentHeader document in documents)
            {
                // Each amount is converted from the document's own currency into the selected one.
                // The document's triangulation price is passed for both rate arguments.
                decimal total = bfCalculation.ConvertCurrency(bfCurrency.GetCurrencyInfo(document.DocumentCurrencyID), document.Total, statisticsCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);

                allTotals.Count++;
                allTotals.Total += total;

                // With working year N, documents dated N, N-1 and N-2 each land in one bucket.
                // Older or later years count only toward allTotals.
                cPeriodTotals yearTotals = document.DocumentDate.Year == currentYear ? currentYearTotals
                                         : document.DocumentDate.Year == currentYear - 1 ? previousYearTotals
                                         : document.DocumentDate.Year == currentYear - 2 ? yearBeforePreviousTotals
                                         : null;
                if (yearTotals != null)
                {
                    yearTotals.Count++;
                    yearTotals.Total += total;
                }
            }

            Web.BusinessFunctions.BFDocument bfDocument = new Web.BusinessFunctions.BFDocument(this.CompanyDatabase, this.generalConfiguration);
            // With no documents both labels are empty, counts show 0, averages show 0, and every
            // variation is empty because each base is 0.
            this.lblFirstDocumentInfo.Text = documents.Any() ? this.GetDocumentDescription(bfDocument, documents.First()) : "";
            this.lblLastDocumentInfo.Text = documents.Any() ? this.GetDocumentDescription(bfDocument, documents.Last()) : "";

            // Amounts are shown with the document decimals of the selected currency.
            string valueFormat = Global.GetValueStringFormat(statisticsCurrency.DocumentDecimals);

            this.lblTotalInfo.Text = this.Resource.GetString("EntityStatisticsTotal");
            this.lblTotalDocumentCountInfo.Text = allTotals.Count.ToString();
            this.lblTotalDocumentAverageInfo.Text = allTotals.Average.ToString(valueFormat);
            this.lblTotalDocumentTotalYearInfo.Text = allTotals.Total.ToString(valueFormat);
            // In the total row the variation compares this year's average with the average of all
            // documents, not with the previous year.
            this.lblTotalDocumentAverageVariationInfo.Text = GetVariation(currentYearTotals.Average, allTotals.Average);

            this.lblCurrentYearInfo.Text = this.Resource.GetFormatedString("EntityStatisticsCurrentYear", currentYear);
            this.lblCurrentYearDocumentCountInfo.Text = currentYearTotals.Count.ToString();
            this.lblCurrentYearDocumentAverageInfo.Text = currentYearTotals.Average.ToString(valueFormat);
            this.lblCurrentYearDocumentTotalYearInfo.Text = currentYearTotals.Total.ToString(valueFormat);
            this.lblCurrentYearDocumentAverageVariationInfo.Text = GetVariation(currentYearTotals.Average, previousYearTotals.Average);

            this.lblPreviousYearInfo.Text = this.Resource.GetFormatedString("EntityStatisticsPreviousYear", currentYear - 1);
            this.lblPreviousYearDocumentCountInfo.Text = previousYearTotals.Count.ToString();
            this.lblPreviousYearDocumentAverageInfo.Text = previousYearTotals.Average.ToString(valueFormat);
            this.lblPreviousYearDocumentTotalYearInfo.Text = previousYearTotals.Total.ToString(valueFormat);
            // The previous year's variation uses the year before it as its base. That year's
            // figures appear nowhere else on the page.
            this.lblPreviousYearDocumentAverageVariationInfo.Text = GetVariation(previousYearTotals.Average, yearBeforePreviousTotals.Average);
        }

        /// <summary>
        /// Document type code, number and date, through the EntityStatisticsDocumentFormat
        /// resource.
        /// </summary>
        private string GetDocumentDescription(Web.BusinessFunctions.BFDocument bfDocument, DocumentHeader document)
        {
            // The document number is formatted for the session company's certification country.
            return this.Resource.GetFormatedString("EntityStatisticsDocumentFormat", document.DocumentType.Code, bfDocument.GetDocumentNumberInVisualFormat(this.CurrentSession.CompanyCertificationCountry, document), document.DocumentDate.ToShortDateString());
        }

        /// <summary>
        /// Percentage change from the base to the value, with two decimals, e.g. 150 against 120
        /// gives "25.00 %"; empty when the base is zero.
        /// </summary>
        private static string GetVariation(decimal value, decimal baseValue)
        {
            // A zero base also covers a period with no documents, because cPeriodTotals.Average
            // returns 0 then.
            if (baseValue == 0)
            {
                return "";
            }
            // A drop gives a negative result: 90 against 120 gives "-25.00 %". The decimal
            // separator follows the current culture.
            return string.Format("{0:0.00} %", (value - baseValue) * 100 / baseValue);
        }

        #endregion

        #region Control events

        /// <summary>
        /// Recomputes with the newly selected currency. The currency list itself is not rebuilt,
        /// because Page_Load fills it only on the first request.
        /// </summary>
        protected void ddlCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateStatistics();
        }

        #endregion

    }
}
#endregion
