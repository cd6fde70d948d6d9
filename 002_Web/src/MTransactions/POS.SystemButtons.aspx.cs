/*
 * Sets the order and availability of the POS page's system buttons. Each button is a server-side
 * div with a fixed numeric operation ID. RefreshSystemButtons gives every div a default position
 * and its ID. It then reconciles those IDs with the current service zone's stored sort rows,
 * inserting rows the zone lacks and deleting rows for IDs the page does not know. The ID-to-div
 * map and a checksum of the stored order go into session state. Each button's client handlers and
 * CSS class are then set from menu permissions, license options, food-and-beverage mode, PMS count
 * and terminal peripherals.
 */
namespace Web.MTransactions
{
	using System;
	using System.Linq;
	using System.Web.UI;
	using System.Web.UI.WebControls;


	using System.IO;
	using System.Collections.Specialized;
	using System.Collections.Generic;
	using System.Data;
	using Web.BusinessFunctions;
	using System.Web;
	using Parameters = System.Collections.Specialized.NameValueCollection;
	using GridviewFilter = System.Data.DataTable;
	using System.Resources;


    public partial class POS : WebUIBasePage
    {
		/// <summary>
		/// Runs in two phases: ordering first, availability second. The ordering phase writes
		/// data-o and data-op attributes on all 46 divs, whether or not they end up enabled. The
		/// availability phase then overwrites onclick, onmousedown, onmouseleave, class and
		/// Disabled button by button. The mapping from IDs to divs, built at the top, is also the
		/// set of IDs that the database reconciliation treats as valid, so it drives both inserts
		/// and deletes of sort rows.
		/// </summary>
		private void RefreshSystemButtons()
        {
			// Starts at 1, so a zone with no stored sort rows yields a checksum of exactly 1. Each
			// stored row with a known ID later adds OperationID * SortOrder * 123 to it.
			int iSysButtonChecksum = 1;
			// The key is the operation ID that the POSSystemButtonsSortOrders rows carry in
			// OperationID. The value is the div that the stored sort order is applied to.
			// Dictionary.Add throws on a repeated key, so every ID below must be distinct.
			Dictionary<int, System.Web.UI.HtmlControls.HtmlGenericControl> dictSystemButtonRecords = new Dictionary<int, System.Web.UI.HtmlControls.HtmlGenericControl>();

			// A new button needs three things: an entry in this list, a default data-o value
			// below, and later its own availability block. Once it is listed here, the weighted
			// sum changes, and zones that already have stored rows get a row for it on the next
			// refresh.
			dictSystemButtonRecords.Add(1, this.divPOSButtonPaymentWithPrint);
			dictSystemButtonRecords.Add(2, this.divPOSButtonPaymentWithoutPrint);
			dictSystemButtonRecords.Add(3, this.divPOSButtonReprintDocument);
			dictSystemButtonRecords.Add(4, this.divPOSButtonPreviewDocument);
			dictSystemButtonRecords.Add(5, this.divPOSButtonCreditDocument);
			dictSystemButtonRecords.Add(6, this.divPOSSendToPMS);
			dictSystemButtonRecords.Add(7, this.divPOSButtonSendOrder);
			dictSystemButtonRecords.Add(8, this.divPOSButtonCancelOrder);
			dictSystemButtonRecords.Add(9, this.divPOSButtonTransferOrder);
			dictSystemButtonRecords.Add(10, this.divPOSButtonBill);
			dictSystemButtonRecords.Add(11, this.divPOSButtonDescriptives);
			dictSystemButtonRecords.Add(12, this.divPOSButtonSeparator);
			dictSystemButtonRecords.Add(13, this.divPOSButtonFire);
			dictSystemButtonRecords.Add(14, this.divPOSButtonExtras);
			dictSystemButtonRecords.Add(15, this.divPOSButtonHolds);
			dictSystemButtonRecords.Add(16, this.divPOSButtonPax);
			dictSystemButtonRecords.Add(17, this.divPOSButtonGuest);
			dictSystemButtonRecords.Add(18, this.divPOSDocumentsOnHold);
			dictSystemButtonRecords.Add(19, this.divPOSImportDocuments);
			dictSystemButtonRecords.Add(20, this.divPOSPutDocumentOnHold);
			dictSystemButtonRecords.Add(21, this.divPOSCheckArticleListStock);
			dictSystemButtonRecords.Add(22, this.divPOSOpenCashDrawer);
			dictSystemButtonRecords.Add(23, this.divPOSChangeIdiom);
			dictSystemButtonRecords.Add(24, this.divPOSCashDrawerMovement);
			dictSystemButtonRecords.Add(25, this.divPOSClosedDocuments);
			dictSystemButtonRecords.Add(26, this.divPOSCloseTheDay);
			dictSystemButtonRecords.Add(27, this.divTotalsByDayReport);
			dictSystemButtonRecords.Add(28, this.divArticlesReport);
			dictSystemButtonRecords.Add(29, this.divFamiliesReport);
			dictSystemButtonRecords.Add(30, this.divUsersReport);
			dictSystemButtonRecords.Add(31, this.divTerminalCashFlowReport);
			dictSystemButtonRecords.Add(32, this.divPOSButtonPaymentTypesReport);
			dictSystemButtonRecords.Add(33, this.divPOSButtonHoursTotalsReport);
			dictSystemButtonRecords.Add(34, this.divPOSButtonConfiguration);
			dictSystemButtonRecords.Add(35, this.divLogin);
			dictSystemButtonRecords.Add(36, this.divLogout);
			dictSystemButtonRecords.Add(37, this.divChangeUser);
			dictSystemButtonRecords.Add(38, this.divTerminalExit);
			dictSystemButtonRecords.Add(39, this.divCancelDocument);
			dictSystemButtonRecords.Add(40, this.divPOSButtonEditSystemButtons);
			dictSystemButtonRecords.Add(41, this.divPOSButtonEditMode);
			dictSystemButtonRecords.Add(42, this.divPOSButtonDelivery);
			dictSystemButtonRecords.Add(43, this.divPOSButtonArticleSearch);
			dictSystemButtonRecords.Add(44, this.divPOSButtonReturnOfGoods);
			dictSystemButtonRecords.Add(45, this.divReports);
			// ID 46 is the highest key. Any stored row whose OperationID is not among 1 to 46 is
			// deleted during the second query below.
			dictSystemButtonRecords.Add(46, this.divPOSButtonPrinterRedirect);

			// data-o is the default display position rendered on each div. It stays in effect only
			// when the zone has no stored rows. Otherwise the stored SortOrder replaces it for
			// every ID that has a row.
			dictSystemButtonRecords[1].Attributes["data-o"] = "1";
			dictSystemButtonRecords[2].Attributes["data-o"] = "2";
			dictSystemButtonRecords[3].Attributes["data-o"] = "3";
			// ID 42 is placed at position 4, directly after ID 3. As a result, IDs 4 through 37
			// each sit one above their own number; for example, ID 4 gets "5" and ID 37 gets "38".
			dictSystemButtonRecords[42].Attributes["data-o"] = "4";
			dictSystemButtonRecords[4].Attributes["data-o"] = "5";
			dictSystemButtonRecords[5].Attributes["data-o"] = "6";
			dictSystemButtonRecords[6].Attributes["data-o"] = "7";
			dictSystemButtonRecords[7].Attributes["data-o"] = "8";
			dictSystemButtonRecords[8].Attributes["data-o"] = "9";
			dictSystemButtonRecords[9].Attributes["data-o"] = "10";
			dictSystemButtonRecords[10].Attributes["data-o"] = "11";
			dictSystemButtonRecords[11].Attributes["data-o"] = "12";
			dictSystemButtonRecords[12].Attributes["data-o"] = "13";
			dictSystemButtonRecords[13].Attributes["data-o"] = "14";
			dictSystemButtonRecords[14].Attributes["data-o"] = "15";
			dictSystemButtonRecords[15].Attributes["data-o"] = "16";
			dictSystemButtonRecords[16].Attributes["data-o"] = "17";
			dictSystemButtonRecords[17].Attributes["data-o"] = "18";
			dictSystemButtonRecords[18].Attributes["data-o"] = "19";
			dictSystemButtonRecords[19].Attributes["data-o"] = "20";
			dictSystemButtonRecords[20].Attributes["data-o"] = "21";
			dictSystemButtonRecords[21].Attributes["data-o"] = "22";
			dictSystemButtonRecords[22].Attributes["data-o"] = "23";
			dictSystemButtonRecords[23].Attributes["data-o"] = "24";
			dictSystemButtonRecords[24].Attributes["data-o"] = "25";
			dictSystemButtonRecords[25].Attributes["data-o"] = "26";
			dictSystemButtonRecords[26].Attributes["data-o"] = "27";
			dictSystemButtonRecords[27].Attributes["data-o"] = "28";
			dictSystemButtonRecords[28].Attributes["data-o"] = "29";
			dictSystemButtonRecords[29].Attributes["data-o"] = "30";
			dictSystemButtonRecords[30].Attributes["data-o"] = "31";
			dictSystemButtonRecords[31].Attributes["data-o"] = "32";
			dictSystemButtonRecords[32].Attributes["data-o"] = "33";
			dictSystemButtonRecords[33].Attributes["data-o"] = "34";
			dictSystemButtonRecords[34].Attributes["data-o"] = "35";
			dictSystemButtonRecords[35].Attributes["data-o"] = "36";
			dictSystemButtonRecords[36].Attributes["data-o"] = "37";
			dictSystemButtonRecords[37].Attributes["data-o"] = "38";
			// IDs 43 and 44 take positions 39 and 40. That pushes IDs 38, 39, 40 and 41 to
			// positions 41, 42, 43 and 44.
			dictSystemButtonRecords[43].Attributes["data-o"] = "39";
			dictSystemButtonRecords[44].Attributes["data-o"] = "40";
			dictSystemButtonRecords[38].Attributes["data-o"] = "41";
			dictSystemButtonRecords[39].Attributes["data-o"] = "42";
			dictSystemButtonRecords[40].Attributes["data-o"] = "43";
			dictSystemButtonRecords[41].Attributes["data-o"] = "44";
			// IDs 45 and 46 receive "28" and "29", the same default values already given to IDs 27
			// and 28 above.
			dictSystemButtonRecords[45].Attributes["data-o"] = "28";
			dictSystemButtonRecords[46].Attributes["data-o"] = "29";


			// Holds a position-weighted sum of the page's IDs. It is compared with the same sum
			// built from the stored rows to tell whether the zone's stored ID set differs from the
			// page's.
			int iOrderBy = 0;

			int iCounter = 1;
			// Each key is multiplied by its 1-based enumeration position and added to the sum. If
			// the entries enumerate in the order they were added, the sum is 1*1 + 2*2 + ... +
			// 46*46 = 33511. The data-op attribute carries the raw operation ID into the rendered
			// markup, next to the position in data-o.
			foreach (KeyValuePair<int, System.Web.UI.HtmlControls.HtmlGenericControl> pair in dictSystemButtonRecords)
			{
				pair.Value.Attributes["data-op"] = pair.Key.ToString();
				iOrderBy += pair.Key * iCounter;
				iCounter++;
			}

			// This second data context is opened on the current company's connection string, and
			// all inserts, deletes and SubmitChanges calls below go through it. The first query
			// reads through the page's CompanyDatabase instead. The using block disposes this
			// context before the button wiring starts.
			using (DorneTia.DorneTiaDataContext winmaxDatabase = new DorneTia.DorneTiaDataContext(DatabaseTools.GetCompanyDatabaseConnectionString(CurrentSession.Company)))
			{

				// The query is deferred. Each Any, foreach, OrderByDescending and Where applied to
				// existingSortOrders below sends a fresh query to the database. Rows are ordered
				// by OperationID so their positions line up with the ascending keys used for
				// iOrderBy.
				var existingSortOrders = from sb in CompanyDatabase.POSSystemButtonsSortOrders where sb.ServiceZoneID == CurrentSession.TerminalConfiguration.ServiceZoneID orderby sb.OperationID select sb;
				// When the zone has no rows at all, nothing is inserted here and the second query
				// below finds nothing either. The defaults written above stay in force, and the
				// checksum remains 1.
				if (existingSortOrders.Any())
				{


					// Mirrors iOrderBy using the stored IDs. For example, a zone storing rows for
					// IDs 1 to 44 gives 1*1 + ... + 44*44 = 29370. That differs from 33511, so the
					// insertion branch runs.
					int iCounter2 = 0;

					int iCounter3 = 1;
					foreach (DorneTia.POSSystemButtonsSortOrder sortOrder in existingSortOrders)
					{
						iCounter2 += sortOrder.OperationID * iCounter3;
						iCounter3++;
					}

					// Equal sums skip the per-key lookups entirely. A mismatch caused only by
					// extra stored IDs inserts nothing, because no page key is missing. Those
					// extra rows are removed by the deletion step further down.
					if (iOrderBy != iCounter2)
					{
						bool bSorderOrdered = false;
						// Safe to call First here because the Any check above guarantees at least
						// one row. New rows are numbered after the largest stored SortOrder, so
						// missing buttons are appended at the end of the zone's order.
						int iMaxSortOrder = existingSortOrders.OrderByDescending(sb => sb.SortOrder).First().SortOrder;
						foreach (KeyValuePair<int, System.Web.UI.HtmlControls.HtmlGenericControl> pair in dictSystemButtonRecords)
						{
							// This runs one database lookup per page key, through CompanyDatabase.
							// Rows queued on winmaxDatabase in this loop are not submitted yet, so
							// the lookup does not see them. The keys are distinct, so no key is
							// queued twice.
							if (existingSortOrders.Where(sb => sb.OperationID == pair.Key).FirstOrDefault() == null)
							{
								DorneTia.POSSystemButtonsSortOrder newSortOrders = new DorneTia.POSSystemButtonsSortOrder();
								newSortOrders.OperationID = pair.Key;
								newSortOrders.ServiceZoneID = CurrentSession.TerminalConfiguration.ServiceZoneID;
								// Example: the stored maximum SortOrder is 44 and IDs 45 and 46
								// have no rows. ID 45 gets SortOrder 45, iMaxSortOrder becomes 45,
								// and ID 46 then gets 46.
								newSortOrders.SortOrder = iMaxSortOrder + 1;
								iMaxSortOrder++;
								winmaxDatabase.POSSystemButtonsSortOrders.InsertOnSubmit(newSortOrders);
								bSorderOrdered = true;
							}
						}
						// The inserts are committed only if at least one row was queued. This
						// keeps the common unchanged case free of a write.
						if (bSorderOrdered)
						{
							winmaxDatabase.SubmitChanges();
						}
					}
				}

				// The rows are re-read through winmaxDatabase after any inserts have been
				// submitted, so newly added rows are included. Ordering by SortOrder means that,
				// within this loop, rows are processed from first position to last.
				var sortSysButton = from sb in winmaxDatabase.POSSystemButtonsSortOrders where sb.ServiceZoneID == CurrentSession.TerminalConfiguration.ServiceZoneID orderby sb.SortOrder select sb;

				if (sortSysButton.Any())
				{
					foreach (DorneTia.POSSystemButtonsSortOrder sortOrder in sortSysButton)
					{
						// Only rows whose ID the page knows affect the divs and the checksum.
						// Example: a row for ID 3 with SortOrder 5 sets data-o to "5" and adds 3 *
						// 5 * 123 = 1845 to the checksum.
						if (dictSystemButtonRecords.ContainsKey(sortOrder.OperationID))
						{
							dictSystemButtonRecords[sortOrder.OperationID].Attributes["data-o"] = sortOrder.SortOrder.ToString();
							iSysButtonChecksum += sortOrder.OperationID * sortOrder.SortOrder * 123;
						}
						else
						{
							// Rows for IDs the page does not map are queued for deletion.
							// DeleteOnSubmit only marks the row, so the enumeration continues, and
							// the delete takes effect at SubmitChanges.
							winmaxDatabase.POSSystemButtonsSortOrders.DeleteOnSubmit(sortOrder);
						}
					}

					// Commits the queued deletions. It runs whenever the zone has rows, even when
					// nothing was queued.
					winmaxDatabase.SubmitChanges();
				}
			}

			// Stores the map of divs, now carrying their final data-o and data-op attributes, in
			// session state. The checksum stored beside it depends only on the stored rows for
			// known IDs, not on the defaults.
			Session[SESSION_POS_SYSTEMBUTTONS] = dictSystemButtonRecords;
			Session[SESSION_POS_SYSTEMBUTTONS_CHECKSUM] = iSysButtonChecksum;

			// From here on, most buttons follow one pattern. When the operation is allowed, the
			// button gets a client onclick, mousedown and mouseleave calls to
			// ChangeSysButtonImage, the SystemButton class and Disabled false. Otherwise its
			// handlers are emptied, its class becomes "HiddenControl cNotAvailable" and it is
			// disabled.
			const string cOperationRecord_POStransactionDocumentsIssueCloseAndPrint = "POStransactionDocumentsIssueCloseAndPrint";
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueCloseAndPrint))
            {
                // The second argument to ChangeSysButtonImage is the control's name without its
                // "div" prefix. The same rule holds for the other buttons below except the article
                // search button.
                this.divPOSButtonPaymentWithPrint.Attributes["onclick"] = "PaymentWithPrint();";
                this.divPOSButtonPaymentWithPrint.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSButtonPaymentWithPrint');";
                this.divPOSButtonPaymentWithPrint.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonPaymentWithPrint');";
				this.divPOSButtonPaymentWithPrint.Attributes["class"] = "SystemButton";
				this.divPOSButtonPaymentWithPrint.Disabled = false;

			}
            else
            {
                // Handlers are cleared to empty strings rather than removed. Because these
                // attribute writes run on every refresh, a button that was enabled earlier does
                // not keep a stale handler.
                this.divPOSButtonPaymentWithPrint.Attributes["onclick"] = "";
                this.divPOSButtonPaymentWithPrint.Attributes["onmousedown"] = "";
                this.divPOSButtonPaymentWithPrint.Attributes["onmouseleave"] = "";
				// The div is hidden by CSS class and marked disabled but stays in the control
				// tree. It therefore still carries the data-o and data-op values set above.
				this.divPOSButtonPaymentWithPrint.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonPaymentWithPrint.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueIdiom = "POStransactionDocumentsIssueIdiom";
            // Two conditions must hold: the menu option, and the Idioms license option from the
            // application's registration.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueIdiom) && this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.Idioms))
            {
                this.divPOSChangeIdiom.Attributes["onclick"] = "ChangeIdiom();";
                this.divPOSChangeIdiom.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSChangeIdiom');";
                this.divPOSChangeIdiom.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSChangeIdiom');";
				this.divPOSChangeIdiom.Attributes["class"] = "SystemButton";
				this.divPOSChangeIdiom.Disabled = false;


			}
            else
            {
                this.divPOSChangeIdiom.Attributes["onclick"] = "";
                this.divPOSChangeIdiom.Attributes["onmousedown"] = "";
                this.divPOSChangeIdiom.Attributes["onmouseleave"] = "";
				this.divPOSChangeIdiom.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSChangeIdiom.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueCloseWithoutPrinting = "POStransactionDocumentsIssueCloseWithoutPrinting";
            // Needs only the menu option, with no mode or license condition. The same applies to
            // the reprint, preview and credit buttons below.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueCloseWithoutPrinting))
            {
                this.divPOSButtonPaymentWithoutPrint.Attributes["onclick"] = "PaymentWithoutPrint();";
                this.divPOSButtonPaymentWithoutPrint.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSButtonPaymentWithoutPrint');";
                this.divPOSButtonPaymentWithoutPrint.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonPaymentWithoutPrint');";
				this.divPOSButtonPaymentWithoutPrint.Attributes["class"] = "SystemButton";
				this.divPOSButtonPaymentWithoutPrint.Disabled = false;
			}
            else
            {
                this.divPOSButtonPaymentWithoutPrint.Attributes["onclick"] = "";
                this.divPOSButtonPaymentWithoutPrint.Attributes["onmousedown"] = "";
                this.divPOSButtonPaymentWithoutPrint.Attributes["onmouseleave"] = "";
				this.divPOSButtonPaymentWithoutPrint.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonPaymentWithoutPrint.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueReprintDocument = "POStransactionDocumentsIssueReprintDocument";
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueReprintDocument))
            {
                this.divPOSButtonReprintDocument.Attributes["onclick"] = "ReprintDocument();";
                this.divPOSButtonReprintDocument.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSButtonReprintDocument');";
                this.divPOSButtonReprintDocument.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonReprintDocument');";
				this.divPOSButtonReprintDocument.Attributes["class"] = "SystemButton";
				this.divPOSButtonReprintDocument.Disabled = false;
			}
            else
            {
                this.divPOSButtonReprintDocument.Attributes["onclick"] = "";
                this.divPOSButtonReprintDocument.Attributes["onmousedown"] = "";
                this.divPOSButtonReprintDocument.Attributes["onmouseleave"] = "";
				this.divPOSButtonReprintDocument.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonReprintDocument.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssuePreviewDocument = "POStransactionDocumentsIssuePreviewDocument";
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssuePreviewDocument))
            {
                this.divPOSButtonPreviewDocument.Attributes["onclick"] = "PreviewDocument();";
                this.divPOSButtonPreviewDocument.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSButtonPreviewDocument');";
                this.divPOSButtonPreviewDocument.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonPreviewDocument');";
				this.divPOSButtonPreviewDocument.Attributes["class"] = "SystemButton";
				this.divPOSButtonPreviewDocument.Disabled = false;
			}
            else
            {
                this.divPOSButtonPreviewDocument.Attributes["onclick"] = "";
                this.divPOSButtonPreviewDocument.Attributes["onmousedown"] = "";
                this.divPOSButtonPreviewDocument.Attributes["onmouseleave"] = "";
				this.divPOSButtonPreviewDocument.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonPreviewDocument.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueCreditDocument = "POStransactionDocumentsIssueCreditDocument";
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueCreditDocument))
            {
                this.divPOSButtonCreditDocument.Attributes["onclick"] = "CreditDocument();";
                this.divPOSButtonCreditDocument.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSButtonCreditDocument');";
                this.divPOSButtonCreditDocument.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonCreditDocument');";
				this.divPOSButtonCreditDocument.Attributes["class"] = "SystemButton";
				this.divPOSButtonCreditDocument.Disabled = false;

			}
            else
            {
                this.divPOSButtonCreditDocument.Attributes["onclick"] = "";
                this.divPOSButtonCreditDocument.Attributes["onmousedown"] = "";
                this.divPOSButtonCreditDocument.Attributes["onmouseleave"] = "";
				this.divPOSButtonCreditDocument.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonCreditDocument.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueSendOrder = "POStransactionDocumentsIssueSendOrder";
            // Available only in food-and-beverage mode. The onclick passes the literal
            // 'SendOrderAndExitTable' to the client SendOrder function.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueSendOrder) && this.bFoodAndBeverageMode)
            {
                this.divPOSButtonSendOrder.Attributes["onclick"] = "SendOrder('SendOrderAndExitTable');";
                this.divPOSButtonSendOrder.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSButtonSendOrder');";
                this.divPOSButtonSendOrder.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonSendOrder');";
				this.divPOSButtonSendOrder.Attributes["class"] = "SystemButton";
				this.divPOSButtonSendOrder.Disabled = false;

			}
            else
            {
                this.divPOSButtonSendOrder.Attributes["onclick"] = "";
                this.divPOSButtonSendOrder.Attributes["onmousedown"] = "";
                this.divPOSButtonSendOrder.Attributes["onmouseleave"] = "";
				this.divPOSButtonSendOrder.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonSendOrder.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueCancelOrder = "POStransactionDocumentsIssueCancelOrder";
            // The && chain short-circuits, so CanceledDocumentTypeID.Value is read only after the
            // null check has passed. A zone without a cancelled document type hides the button
            // without creating a BFUser.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueCancelOrder) && this.bFoodAndBeverageMode && CurrentSession.TerminalConfiguration.ServiceZone.CanceledDocumentTypeID != null)
            {
                // A second check confirms that the user's group may insert documents of the zone's
                // cancelled document type under the session's access type. A denial leaves the
                // button hidden even though the menu option is available.
                BFUser user = new BFUser(this.CompanyDatabase);
                if (user.HasAccessToDocumentType(this.CurrentSession.UserAccount.UserGroupID, CurrentSession.TerminalConfiguration.ServiceZone.CanceledDocumentTypeID.Value, this.CurrentSession.AccessType, eOptionCheck.CanInsert))
                {
                    this.divPOSButtonCancelOrder.Attributes["onclick"] = "CancelOrder();";
                    this.divPOSButtonCancelOrder.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSButtonCancelOrder');";
                    this.divPOSButtonCancelOrder.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonCancelOrder');";
					this.divPOSButtonCancelOrder.Attributes["class"] = "SystemButton";
					this.divPOSButtonCancelOrder.Disabled = false;

				}
                else
				{
					// The inner denial branch writes the same hidden state as the outer else. Both
					// failure paths therefore leave the button identical.
					this.divPOSButtonCancelOrder.Attributes["onclick"] = "";
					this.divPOSButtonCancelOrder.Attributes["onmousedown"] = "";
					this.divPOSButtonCancelOrder.Attributes["onmouseleave"] = "";
					this.divPOSButtonCancelOrder.Attributes["class"] = "HiddenControl cNotAvailable";
					this.divPOSButtonCancelOrder.Disabled = true;
                }
			}
            else
			{
				this.divPOSButtonCancelOrder.Attributes["onclick"] = "";
				this.divPOSButtonCancelOrder.Attributes["onmousedown"] = "";
				this.divPOSButtonCancelOrder.Attributes["onmouseleave"] = "";
				this.divPOSButtonCancelOrder.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonCancelOrder.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueTransferOrder = "POStransactionDocumentsIssueTransferOrder";
            // The transfer button is gated on food-and-beverage mode, and its onclick calls
            // TransferDetails.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueTransferOrder) && this.bFoodAndBeverageMode)
            {
                this.divPOSButtonTransferOrder.Attributes["onclick"] = "TransferDetails();";
                this.divPOSButtonTransferOrder.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSButtonTransferOrder');";
                this.divPOSButtonTransferOrder.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonTransferOrder');";
				this.divPOSButtonTransferOrder.Attributes["class"] = "SystemButton";
				this.divPOSButtonTransferOrder.Disabled = false;

			}
            else
            {
                this.divPOSButtonTransferOrder.Attributes["onclick"] = "";
                this.divPOSButtonTransferOrder.Attributes["onmousedown"] = "";
                this.divPOSButtonTransferOrder.Attributes["onmouseleave"] = "";
				this.divPOSButtonTransferOrder.Attributes["class"] = "HiddenControl cNotAvailable"; ;
				this.divPOSButtonTransferOrder.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueBill = "POStransactionDocumentsIssueBill";
            // Follows the same two-level rule as the cancel-order button, but uses the zone's
            // BillDocumentTypeID. Here too, the null check short-circuits before .Value is read.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueBill) && this.bFoodAndBeverageMode && CurrentSession.TerminalConfiguration.ServiceZone.BillDocumentTypeID != null)
            {
                BFUser user = new BFUser(this.CompanyDatabase);
                // Insert rights on the bill document type are required. Without them, the
                // BillDivide handler is never attached.
                if (user.HasAccessToDocumentType(this.CurrentSession.UserAccount.UserGroupID, CurrentSession.TerminalConfiguration.ServiceZone.BillDocumentTypeID.Value, this.CurrentSession.AccessType, eOptionCheck.CanInsert))
                {
                    this.divPOSButtonBill.Attributes["onclick"] = "BillDivide();";
                    this.divPOSButtonBill.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSButtonBill');";
                    this.divPOSButtonBill.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonBill');";
					this.divPOSButtonBill.Attributes["class"] = "SystemButton";
					this.divPOSButtonBill.Disabled = false;

				}
                else
				{
					this.divPOSButtonBill.Attributes["onclick"] = "";
					this.divPOSButtonBill.Attributes["class"] = "HiddenControl cNotAvailable";
					this.divPOSButtonBill.Attributes["onmousedown"] = "";
					this.divPOSButtonBill.Attributes["onmouseleave"] = "";
					this.divPOSButtonBill.Disabled = true;
                }
			}
            else
			{
				this.divPOSButtonBill.Attributes["onclick"] = "";
				this.divPOSButtonBill.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonBill.Attributes["onmousedown"] = "";
				this.divPOSButtonBill.Attributes["onmouseleave"] = "";
				this.divPOSButtonBill.Disabled = true;
			}

			const string cOperationRecord_POStransactionDocumentsIssueModifiers= "POStransactionDocumentsIssueModifiers";
            // This button is controlled by the Modifiers operation name, not a Descriptives one,
            // and it needs food-and-beverage mode. The onclick passes true to
            // ShowDetailDescriptives.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueModifiers) && this.bFoodAndBeverageMode == true)
            {
                this.divPOSButtonDescriptives.Attributes["onclick"] = "ShowDetailDescriptives(true);";
                this.divPOSButtonDescriptives.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSButtonDescriptives');";
                this.divPOSButtonDescriptives.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonDescriptives');";
				this.divPOSButtonDescriptives.Attributes["class"] = "SystemButton";
				this.divPOSButtonDescriptives.Disabled = false; 

			}
            else
            {
                this.divPOSButtonDescriptives.Attributes["onclick"] = "";
				this.divPOSButtonDescriptives.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonDescriptives.Attributes["onmousedown"] = "";
                this.divPOSButtonDescriptives.Attributes["onmouseleave"] = "";
				this.divPOSButtonDescriptives.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueSeparator = "POStransactionDocumentsIssueSeparator";
            // Separator, like the fire, extras, holds and pax buttons that follow, needs both its
            // menu option and food-and-beverage mode.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueSeparator) && this.bFoodAndBeverageMode == true)
            {
                this.divPOSButtonSeparator.Attributes["onclick"] = "AddRemoveSeparator();";
                this.divPOSButtonSeparator.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSButtonSeparator');";
                this.divPOSButtonSeparator.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonSeparator');";
				this.divPOSButtonSeparator.Attributes["class"] = "SystemButton";
				this.divPOSButtonSeparator.Disabled = false;

			}
            else
            {
                this.divPOSButtonSeparator.Attributes["onclick"] = "";
				this.divPOSButtonSeparator.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonSeparator.Attributes["onmousedown"] = "";
                this.divPOSButtonSeparator.Attributes["onmouseleave"] = "";
				this.divPOSButtonSeparator.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueFire = "POStransactionDocumentsIssueFire";
            // In food-and-beverage mode the onclick calls TryFire. Outside that mode the button is
            // always hidden, whatever the menu permission.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueFire) && this.bFoodAndBeverageMode == true)
            {
                this.divPOSButtonFire.Attributes["onclick"] = "TryFire();";
                this.divPOSButtonFire.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSButtonFire');";
                this.divPOSButtonFire.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonFire');";
				this.divPOSButtonFire.Attributes["class"] = "SystemButton";
				this.divPOSButtonFire.Disabled = false;

			}
            else
            {
                this.divPOSButtonFire.Attributes["onclick"] = "";
				this.divPOSButtonFire.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonFire.Attributes["onmousedown"] = "";
                this.divPOSButtonFire.Attributes["onmouseleave"] = "";
				this.divPOSButtonFire.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueExtras = "POStransactionDocumentsIssueExtras";
            // Extras opens through ShowDetailExtras(true). It shares the food-and-beverage
            // condition with the modifier and holds buttons.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueExtras) && this.bFoodAndBeverageMode == true)
            {
                this.divPOSButtonExtras.Attributes["onclick"] = "ShowDetailExtras(true);";
                this.divPOSButtonExtras.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSButtonExtras');";
                this.divPOSButtonExtras.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonExtras');";
				this.divPOSButtonExtras.Attributes["class"] = "SystemButton";
				this.divPOSButtonExtras.Disabled = false;

			}
            else
            {
                this.divPOSButtonExtras.Attributes["onclick"] = "";
				this.divPOSButtonExtras.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonExtras.Attributes["onmousedown"] = "";
                this.divPOSButtonExtras.Attributes["onmouseleave"] = "";
				this.divPOSButtonExtras.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueHolds = "POStransactionDocumentsIssueHolds";
            // Holds opens through ShowDetailHolds(true), again only in food-and-beverage mode.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueHolds) && this.bFoodAndBeverageMode == true)
            {
                this.divPOSButtonHolds.Attributes["onclick"] = "ShowDetailHolds(true);";
                this.divPOSButtonHolds.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSButtonHolds');";
                this.divPOSButtonHolds.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonHolds');";
				this.divPOSButtonHolds.Attributes["class"] = "SystemButton";
				this.divPOSButtonHolds.Disabled = false;

			}
            else
            {
                this.divPOSButtonHolds.Attributes["onclick"] = "";
				this.divPOSButtonHolds.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonHolds.Attributes["onmousedown"] = "";
                this.divPOSButtonHolds.Attributes["onmouseleave"] = "";
				this.divPOSButtonHolds.Disabled = true;
            }

			const string cOperationRecord_POStransactionDocumentsIssuePax = "POStransactionDocumentsIssuePax";
			// The pax prompt is opened with AskPax(true,false), only in food-and-beverage mode.
			if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssuePax) && this.bFoodAndBeverageMode == true)
			{
				this.divPOSButtonPax.Attributes["onclick"] = "AskPax(true,false);";
				this.divPOSButtonPax.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSButtonPax');";
				this.divPOSButtonPax.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonPax');";
				this.divPOSButtonPax.Attributes["class"] = "SystemButton";
				this.divPOSButtonPax.Disabled = false;

			}
			else
			{
				this.divPOSButtonPax.Attributes["onclick"] = "";
				this.divPOSButtonPax.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonPax.Attributes["onmousedown"] = "";
				this.divPOSButtonPax.Attributes["onmouseleave"] = "";
				this.divPOSButtonPax.Disabled = true;
			}

			const string cOperationRecord_POStransactionDocumentsIssueGuest = "POStransactionDocumentsIssueGuest";
			// The guest button does not depend on food-and-beverage mode. It needs iPmsCount above
			// zero, so a count of zero hides it even when the menu option is available.
			if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueGuest) && this.iPmsCount > 0)
            {
                this.divPOSButtonGuest.Attributes["onclick"] = "TryShowOrEnterFolio();";
                this.divPOSButtonGuest.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSButtonGuest');";
                this.divPOSButtonGuest.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonGuest');";
				this.divPOSButtonGuest.Attributes["class"] = "SystemButton";
				this.divPOSButtonGuest.Disabled = false;

			}
            else
            {
                this.divPOSButtonGuest.Attributes["onclick"] = "";
				this.divPOSButtonGuest.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonGuest.Attributes["onmousedown"] = "";
                this.divPOSButtonGuest.Attributes["onmouseleave"] = "";
				this.divPOSButtonGuest.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueDocumentsOnHold = "POStransactionDocumentsIssueDocumentsOnHold";
            // Shown only outside food-and-beverage mode, the reverse of the order-related buttons
            // above. The put-on-hold button below uses the same condition.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueDocumentsOnHold) && this.bFoodAndBeverageMode == false)
            {
                this.divPOSDocumentsOnHold.Attributes["onclick"] = "OpenDocumentOnHoldDialog();";
                this.divPOSDocumentsOnHold.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSDocumentsOnHold');";
                this.divPOSDocumentsOnHold.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSDocumentsOnHold');";
				this.divPOSDocumentsOnHold.Attributes["class"] = "SystemButton";
				this.divPOSDocumentsOnHold.Disabled = false;

			}
            else
            {
                this.divPOSDocumentsOnHold.Attributes["onclick"] = "";
				this.divPOSDocumentsOnHold.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSDocumentsOnHold.Attributes["onmousedown"] = "";
                this.divPOSDocumentsOnHold.Attributes["onmouseleave"] = "";
				this.divPOSDocumentsOnHold.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueImportDocuments = "POStransactionDocumentsIssueImportDocuments";
            // Import needs only the menu option and calls AskDocumentSource on click.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueImportDocuments))
            {
                this.divPOSImportDocuments.Attributes["onclick"] = "AskDocumentSource();";
                this.divPOSImportDocuments.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSImportDocuments');";
                this.divPOSImportDocuments.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSImportDocuments');";
				this.divPOSImportDocuments.Attributes["class"] = "SystemButton";
				this.divPOSImportDocuments.Disabled = false;

			}
            else
            {
                this.divPOSImportDocuments.Attributes["onclick"] = "";
                this.divPOSImportDocuments.Attributes["onmousedown"] = "";
                this.divPOSImportDocuments.Attributes["onmouseleave"] = "";
				this.divPOSImportDocuments.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSImportDocuments.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssuePutDocumentOnHold = "POStransactionDocumentsIssuePutDocumentOnHold";
            // Suspending a document is offered only when food-and-beverage mode is off, matching
            // the documents-on-hold button.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssuePutDocumentOnHold) && this.bFoodAndBeverageMode == false)
            {
                this.divPOSPutDocumentOnHold.Attributes["onclick"] = "SuspendDocument();";
                this.divPOSPutDocumentOnHold.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSPutDocumentOnHold');";
                this.divPOSPutDocumentOnHold.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSPutDocumentOnHold');";
				this.divPOSPutDocumentOnHold.Attributes["class"] = "SystemButton";
				this.divPOSPutDocumentOnHold.Disabled = false;

			}
            else
			{
				this.divPOSPutDocumentOnHold.Attributes["onclick"] = "";
				this.divPOSPutDocumentOnHold.Attributes["onmousedown"] = "";
				this.divPOSPutDocumentOnHold.Attributes["onmouseleave"] = "";
				this.divPOSPutDocumentOnHold.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSPutDocumentOnHold.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueCheckArticleListStock = "POStransactionDocumentsIssueCheckArticleListStock";
            // Checking article stock needs both the menu option and the
            // StockControlExistencesAndInventory license option.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueCheckArticleListStock) && this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory))
            {
                this.divPOSCheckArticleListStock.Attributes["onclick"] = "ShowArticleListStock();";
                this.divPOSCheckArticleListStock.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSCheckArticleListStock');";
                this.divPOSCheckArticleListStock.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSCheckArticleListStock');";
				this.divPOSCheckArticleListStock.Attributes["class"] = "SystemButton";
				this.divPOSCheckArticleListStock.Disabled = false;

			}
            else
            {
                this.divPOSCheckArticleListStock.Attributes["onclick"] = "";
                this.divPOSCheckArticleListStock.Attributes["onmousedown"] = "";
                this.divPOSCheckArticleListStock.Attributes["onmouseleave"] = "";
				this.divPOSCheckArticleListStock.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSCheckArticleListStock.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueOpenCashDrawer = "POStransactionDocumentsIssueOpenCashDrawer";
            // The cash drawer button picks one of two onclick forms, depending on the terminal's
            // drawer configuration.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueOpenCashDrawer))
            {
                // The peripheral tools are built from the company database, the terminal
                // configuration and the requesting client's IP address.
                cPeripheralTools peripheralTools = new cPeripheralTools(CompanyDatabase, CurrentSession.TerminalConfiguration, Global.GetCurrentIPAddress(this.Request));

                // Client-side processing requires a configured drawer and content marked for the
                // client. Failing either condition falls through to the three-argument OpenDrawer
                // call.
                if (peripheralTools.CashDrawer.IsConfigured() && peripheralTools.CashDrawer.ContentIsToBeProcessedInClient())
                {
                    // The drawer content is registered as the page-level script array
                    // OpenCashDrawerContent, holding one single-quoted string. Double and single
                    // quotes in the content get a backslash before them. For example, content It's
                    // "on" becomes 'It\'s \"on\"'.
                    this.ClientScript.RegisterArrayDeclaration("OpenCashDrawerContent", String.Format("'{0}'", peripheralTools.CashDrawer.GetContentForClient().Replace("\"", "\\\"").Replace("'", "\\'")));
                    // The client OpenDrawer receives four arguments: true, the POS printer type as
                    // an integer, the drawer's RemoteAddress in single quotes, and a literal true.
                    this.divPOSOpenCashDrawer.Attributes["onclick"] = String.Format("OpenDrawer(true, {0}, '{1}', {2});", (int)ePeripheralPrinterType.POS, peripheralTools.CashDrawer.RemoteAddress, "true");
                }
                else
                {
                    // Without client-side drawer content, OpenDrawer gets false and two empty
                    // strings.
                    this.divPOSOpenCashDrawer.Attributes["onclick"] = "OpenDrawer(false, '', '');";
                }

                // The mouse handlers, class and enabled state are set after both onclick variants,
                // so either variant ends with the same visual wiring.
                this.divPOSOpenCashDrawer.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSOpenCashDrawer');";
                this.divPOSOpenCashDrawer.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSOpenCashDrawer');";
				this.divPOSOpenCashDrawer.Attributes["class"] = "SystemButton";
				this.divPOSOpenCashDrawer.Disabled = false;

			}
            else
            {
                this.divPOSOpenCashDrawer.Attributes["onclick"] = "";
                this.divPOSOpenCashDrawer.Attributes["onmousedown"] = "";
                this.divPOSOpenCashDrawer.Attributes["onmouseleave"] = "";
				this.divPOSOpenCashDrawer.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSOpenCashDrawer.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueCashDrawerMovement = "POStransactionDocumentsIssueCashDrawerMovement";
            // The cash-flow transaction button and the closed-documents button below each need
            // only their menu option.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueCashDrawerMovement))
            {
                this.divPOSCashDrawerMovement.Attributes["onclick"] = "TryToTerminalCashFlowTransaction();";
                this.divPOSCashDrawerMovement.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSCashDrawerMovement');";
                this.divPOSCashDrawerMovement.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSCashDrawerMovement');";
				this.divPOSCashDrawerMovement.Attributes["class"] = "SystemButton";
				this.divPOSCashDrawerMovement.Disabled = false;

			}
            else
            {
                this.divPOSCashDrawerMovement.Attributes["onclick"] = "";
                this.divPOSCashDrawerMovement.Attributes["onmousedown"] = "";
                this.divPOSCashDrawerMovement.Attributes["onmouseleave"] = "";
				this.divPOSCashDrawerMovement.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSCashDrawerMovement.Disabled = true;
            }

			const string cOperationRecord_POStransactionDocumentsIssueClosedDocuments = "POStransactionDocumentsIssueClosedDocuments";
			if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueClosedDocuments))
            {
                this.divPOSClosedDocuments.Attributes["onclick"] = "OpenClosedDocumentsDialog();";
                this.divPOSClosedDocuments.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSClosedDocuments');";
                this.divPOSClosedDocuments.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSClosedDocuments');";
				this.divPOSClosedDocuments.Attributes["class"] = "SystemButton";
				this.divPOSClosedDocuments.Disabled = false;

			}
            else
            {
                this.divPOSClosedDocuments.Attributes["onclick"] = "";
                this.divPOSClosedDocuments.Attributes["onmousedown"] = "";
                this.divPOSClosedDocuments.Attributes["onmouseleave"] = "";
				this.divPOSClosedDocuments.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSClosedDocuments.Disabled = true;
            }

			// The end-of-day helper is constructed before its menu check runs. Because of the &&
			// below, IsProcessingManual is called only when the close-the-day option is available.
			BFEndOfDay bfEndOfDay = new BFEndOfDay(this.Resource, this.CompanyDatabase, this.CurrentSession.CompanyCertificationCountry, this.CurrentSession.TerminalConfiguration, this.CurrentSession.UserAccount, this.CurrentSession.Company, this.CurrentSession.Path, this.CurrentSession.ApplicationInfo, "");

			const string cOperationRecord_POStransactionDocumentsIssueCloseTheDay = "POStransactionDocumentsIssueCloseTheDay";
            // The close-the-day button is offered only when the end-of-day helper reports manual
            // processing. Otherwise it is hidden, even for users with the menu option.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueCloseTheDay) && bfEndOfDay.IsProcessingManual())
            {
                this.divPOSCloseTheDay.Attributes["onclick"] = "TryToCloseTheDay()";
                this.divPOSCloseTheDay.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSCloseTheDay');";
                this.divPOSCloseTheDay.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSCloseTheDay');";
				this.divPOSCloseTheDay.Attributes["class"] = "SystemButton";
				this.divPOSCloseTheDay.Disabled = false;

			}
            else
			{
				this.divPOSCloseTheDay.Attributes["onclick"] = "";
				this.divPOSCloseTheDay.Attributes["onmousedown"] = "";
				this.divPOSCloseTheDay.Attributes["onmouseleave"] = "";
				this.divPOSCloseTheDay.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSCloseTheDay.Disabled = true;
            }

			// These seven operation names feed both the combined Reports check and the seven
			// individual report sub-buttons below.
			const string cOperationRecord_POStransactionDocumentsIssueTotalsByDayReport = "POStransactionDocumentsIssueTotalsByDayReport";
			const string cOperationRecord_POStransactionDocumentsIssueArticlesReport = "POStransactionDocumentsIssueArticlesReport";
			const string cOperationRecord_POStransactionDocumentsIssueFamiliesReport = "POStransactionDocumentsIssueFamiliesReport";
			const string cOperationRecord_POStransactionDocumentsIssueUserTotalsReport = "POStransactionDocumentsIssueUserTotalsReport";
			const string cOperationRecord_POStransactionDocumentsIssueTerminalCashFlowReport = "POStransactionDocumentsIssueTerminalCashFlowReport";
			const string cOperationRecord_POStransactionDocumentsIssuePaymentTypesReport = "POStransactionDocumentsIssuePaymentTypesReport";
			const string cOperationRecord_POStransactionDocumentsIssueHoursTotalsReport = "POStransactionDocumentsIssueHoursTotalsReport";

			// The Reports parent button is enabled when at least one of the seven report options
			// is available. Its onclick opens the 'Reports' submenu. Unlike most buttons, the
			// enabled branch sets no mousedown or mouseleave handler.
			if(IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueTotalsByDayReport)
				|| IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueArticlesReport)
				|| IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueFamiliesReport)
				|| IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueUserTotalsReport)
				|| IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueTerminalCashFlowReport)
				|| IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssuePaymentTypesReport)
				|| IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueHoursTotalsReport)
				)
			{
				this.divReports.Attributes["onclick"] = "ShowSubMenu('Reports')";
				this.divReports.Attributes["class"] = "SystemButton";
				this.divReports.Disabled = false;

			}
			else
			{
				this.divReports.Attributes["onclick"] = "";
				this.divReports.Attributes["onmousedown"] = "";
				this.divReports.Attributes["onmouseleave"] = "";
				this.divReports.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divReports.Disabled = true;
			}

			// Each report sub-button is then gated on its own option. So an open submenu shows
			// only the reports this user may run, and none of them when all seven are unavailable.
			if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueTotalsByDayReport))
            {
                this.divTotalsByDayReport.Attributes["onclick"] = "TryToTotalsByDayReport()";
                this.divTotalsByDayReport.Attributes["onmousedown"] = "ChangeSysButtonImage('down','TotalsByDayReport');";
                this.divTotalsByDayReport.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','TotalsByDayReport');";
				// Report entries use the SystemSubButton class instead of SystemButton. The hidden
				// class is the same as elsewhere.
				this.divTotalsByDayReport.Attributes["class"] = "SystemSubButton";
				this.divTotalsByDayReport.Disabled = false;


			}
            else
            {
                this.divTotalsByDayReport.Attributes["onclick"] = "";
                this.divTotalsByDayReport.Attributes["onmousedown"] = "";
                this.divTotalsByDayReport.Attributes["onmouseleave"] = "";
				this.divTotalsByDayReport.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divTotalsByDayReport.Disabled = true;
            }

            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueArticlesReport))
            {
                this.divArticlesReport.Attributes["onclick"] = "TryToArticleReport()";
                this.divArticlesReport.Attributes["onmousedown"] = "ChangeSysButtonImage('down','ArticlesReport');";
                this.divArticlesReport.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','ArticlesReport');";
				this.divArticlesReport.Attributes["class"] = "SystemSubButton";
				this.divArticlesReport.Disabled = false;
			}
            else
            {
                this.divArticlesReport.Attributes["onclick"] = "";
                this.divArticlesReport.Attributes["onmousedown"] = "";
                this.divArticlesReport.Attributes["onmouseleave"] = "";
				this.divArticlesReport.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divArticlesReport.Disabled = true;
            }

            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueFamiliesReport))
            {
                this.divFamiliesReport.Attributes["onclick"] = "TryToFamilyReport()";
                this.divFamiliesReport.Attributes["onmousedown"] = "ChangeSysButtonImage('down','FamiliesReport');";
                this.divFamiliesReport.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','FamiliesReport');";
				this.divFamiliesReport.Attributes["class"] = "SystemSubButton";
				this.divFamiliesReport.Disabled = false;
			}
            else
            {
                this.divFamiliesReport.Attributes["onclick"] = "";
                this.divFamiliesReport.Attributes["onmousedown"] = "";
                this.divFamiliesReport.Attributes["onmouseleave"] = "";
				this.divFamiliesReport.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divFamiliesReport.Disabled = true;
            }

            // The users report is controlled by the UserTotalsReport operation name. Its onclick
            // calls TryToUserReport.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueUserTotalsReport))
            {
                this.divUsersReport.Attributes["onclick"] = "TryToUserReport()";
                this.divUsersReport.Attributes["onmousedown"] = "ChangeSysButtonImage('down','UsersReport');";
                this.divUsersReport.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','UsersReport');";
				this.divUsersReport.Attributes["class"] = "SystemSubButton";
				this.divUsersReport.Disabled = false;


			}
            else
            {
                this.divUsersReport.Attributes["onclick"] = "";
                this.divUsersReport.Attributes["onmousedown"] = "";
                this.divUsersReport.Attributes["onmouseleave"] = "";
				this.divUsersReport.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divUsersReport.Disabled = true;
            }

            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueTerminalCashFlowReport))
            {
                this.divTerminalCashFlowReport.Attributes["onclick"] = "TryToTerminalCashFlowReport()";
                this.divTerminalCashFlowReport.Attributes["onmousedown"] = "ChangeSysButtonImage('down','TerminalCashFlowReport');";
                this.divTerminalCashFlowReport.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','TerminalCashFlowReport');";
				this.divTerminalCashFlowReport.Attributes["class"] = "SystemSubButton";
				this.divTerminalCashFlowReport.Disabled = false;

			}
            else
			{
				this.divTerminalCashFlowReport.Attributes["onclick"] = "";
				this.divTerminalCashFlowReport.Attributes["onmousedown"] = "";
				this.divTerminalCashFlowReport.Attributes["onmouseleave"] = "";
				this.divTerminalCashFlowReport.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divTerminalCashFlowReport.Disabled = true;
            }

            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssuePaymentTypesReport))
            {
                this.divPOSButtonPaymentTypesReport.Attributes["onclick"] = "TryToPaymentTypesReport()";
                this.divPOSButtonPaymentTypesReport.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSButtonPaymentTypesReport');";
                this.divPOSButtonPaymentTypesReport.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonPaymentTypesReport');";
				this.divPOSButtonPaymentTypesReport.Attributes["class"] = "SystemSubButton";
				this.divPOSButtonPaymentTypesReport.Disabled = false;

			}
            else
            {
                this.divPOSButtonPaymentTypesReport.Attributes["onclick"] = "";
                this.divPOSButtonPaymentTypesReport.Attributes["onmousedown"] = "";
                this.divPOSButtonPaymentTypesReport.Attributes["onmouseleave"] = "";
				this.divPOSButtonPaymentTypesReport.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonPaymentTypesReport.Disabled = true;
            }

			if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueHoursTotalsReport))
			{
				// The hours-totals report calls the client function TryToTotalsByHoursReport,
				// whose name differs from the control's name.
				this.divPOSButtonHoursTotalsReport.Attributes["onclick"] = "TryToTotalsByHoursReport()";
				this.divPOSButtonHoursTotalsReport.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSButtonHoursTotalsReport');";
				this.divPOSButtonHoursTotalsReport.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonHoursTotalsReport');";
				this.divPOSButtonHoursTotalsReport.Attributes["class"] = "SystemSubButton";
				this.divPOSButtonHoursTotalsReport.Disabled = false;

			}
			else
			{
				this.divPOSButtonHoursTotalsReport.Attributes["onclick"] = "";
				this.divPOSButtonHoursTotalsReport.Attributes["onmousedown"] = "";
				this.divPOSButtonHoursTotalsReport.Attributes["onmouseleave"] = "";
				this.divPOSButtonHoursTotalsReport.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonHoursTotalsReport.Disabled = true;
			}

			const string cOperationRecord_POStransactionDocumentsIssueConfiguration = "POStransactionDocumentsIssueConfiguration";
            // In both branches the configuration button ends with the hidden class and Disabled
            // true. Only the first branch keeps mouse handlers. Its mousedown runs only while
            // cEditArticles.bEditMode is false and no element has the cDragging class.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueConfiguration) && this.bFoodAndBeverageMode)
            {
                this.divPOSButtonConfiguration.Attributes["onclick"] = "";
                this.divPOSButtonConfiguration.Attributes["onmousedown"] = "if(cEditArticles.bEditMode==false && $j('.cDragging').length==0) ChangeSysButtonImage('down','POSButtonConfiguration');";
                this.divPOSButtonConfiguration.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonConfiguration');";
				this.divPOSButtonConfiguration.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonConfiguration.Disabled = true;


			}
            else
            {
                this.divPOSButtonConfiguration.Attributes["onclick"] = "";
                this.divPOSButtonConfiguration.Attributes["onmousedown"] = "";
                this.divPOSButtonConfiguration.Attributes["onmouseleave"] = "";
				this.divPOSButtonConfiguration.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonConfiguration.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueTerminalExit = "POStransactionDocumentsIssueTerminalExit";
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueTerminalExit))
            {
                // The exit onclick returns early when CanFunction() is false. Otherwise it calls
                // ExitSuspendDocument and sets ExitProcedure to a quoted script string. That
                // string joins the window's refresh-main script and its close script with "; ".
                this.divTerminalExit.Attributes["onclick"] = " if (!CanFunction()) return; { ExitSuspendDocument(); ExitProcedure = \"" + this.Window.GetRefreshMainScript(false) + "; " + Window.GetCloseScript() + "\"}";
                this.divTerminalExit.Attributes["onmousedown"] = "ChangeSysButtonImage('down','TerminalExit');";
                this.divTerminalExit.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','TerminalExit');";
				this.divTerminalExit.Attributes["class"] = "SystemButton";
				this.divTerminalExit.Disabled = false;


			}
            else
            {
                this.divTerminalExit.Attributes["onclick"] = "";
                this.divTerminalExit.Attributes["onmousedown"] = "";
                this.divTerminalExit.Attributes["onmouseleave"] = "";
				this.divTerminalExit.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divTerminalExit.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueLogin = "POStransactionDocumentsIssueLogin";
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueLogin))
            {
                // Login, logout and change-user each need only their own menu option. Their
                // onclick calls TryToAskLogin, TryToLogout and TryToAskUser respectively.
                this.divLogin.Attributes["onclick"] = "TryToAskLogin();";
                this.divLogin.Attributes["onmousedown"] = "ChangeSysButtonImage('down','Login');";
                this.divLogin.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','Login');";
				this.divLogin.Attributes["class"] = "SystemButton";
				this.divLogin.Disabled = false;

			}
            else
			{
				this.divLogin.Attributes["onclick"] = "";
				this.divLogin.Attributes["onmousedown"] = "";
				this.divLogin.Attributes["onmouseleave"] = "";
				this.divLogin.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divLogin.Disabled = true;
			}

            const string cOperationRecord_POStransactionDocumentsIssueLogout = "POStransactionDocumentsIssueLogout";
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueLogout))
            {
                this.divLogout.Attributes["onclick"] = "TryToLogout(); ";
                this.divLogout.Attributes["onmousedown"] = "ChangeSysButtonImage('down','Logout');";
                this.divLogout.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','Logout');";
				this.divLogout.Attributes["class"] = "SystemButton";
				this.divLogout.Disabled = false;

			}
            else
            {
                this.divLogout.Attributes["onclick"] = "";
                this.divLogout.Attributes["onmousedown"] = "";
                this.divLogout.Attributes["onmouseleave"] = "";
				this.divLogout.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divLogout.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueChangeUser = "POStransactionDocumentsIssueChangeUser";
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueChangeUser))
            {
                this.divChangeUser.Attributes["onclick"] = "TryToAskUser(); ";
                this.divChangeUser.Attributes["onmousedown"] = "ChangeSysButtonImage('down','ChangeUser');";
                this.divChangeUser.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','ChangeUser');";
				this.divChangeUser.Attributes["class"] = "SystemButton";
				this.divChangeUser.Disabled = false;

			}
            else
            {
                this.divChangeUser.Attributes["onclick"] = "";
                this.divChangeUser.Attributes["onmousedown"] = "";
                this.divChangeUser.Attributes["onmouseleave"] = "";
				this.divChangeUser.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divChangeUser.Disabled = true;
            }

			const string cOperationRecord_POStransactionDocumentsIssueCancelDocumentCurrentDay = "POStransactionDocumentsIssueCancelDocumentCurrentDay";
            const string cOperationRecord_POStransactionDocumentsIssueCancelDocumentPreviousDays = "POStransactionDocumentsIssueCancelDocumentPreviousDays";

            // The cancel-document button appears when either the current-day or the previous-days
            // cancel option is available. Both map to the same CDocument handler.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueCancelDocumentCurrentDay)
               || IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueCancelDocumentPreviousDays))
            {
                this.divCancelDocument.Attributes["onclick"] = "CDocument();";
                this.divCancelDocument.Attributes["onmousedown"] = "ChangeSysButtonImage('down','CancelDocument');";
                this.divCancelDocument.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','CancelDocument');";
				this.divCancelDocument.Attributes["class"] = "SystemButton";
				this.divCancelDocument.Disabled = false;

			}
            else
            {
                this.divCancelDocument.Attributes["onclick"] = "";
				this.divCancelDocument.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divCancelDocument.Attributes["onmousedown"] = "";
                this.divCancelDocument.Attributes["onmouseleave"] = "";
				this.divCancelDocument.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueSendDOcumentToPMS = "POStransactionDocumentsIssueSendDOcumentToPMS";
            // The operation name constant is used with its spelling as written. Availability
            // depends on this exact string.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueSendDOcumentToPMS))
            {
                this.divPOSSendToPMS.Attributes["onclick"] = "SendToPMS();";
                this.divPOSSendToPMS.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSSendToPMS');";
                this.divPOSSendToPMS.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSSendToPMS');";
				this.divPOSSendToPMS.Attributes["class"] = "SystemButton";
				this.divPOSSendToPMS.Disabled = false;

			}
            else
            {
                this.divPOSSendToPMS.Attributes["onclick"] = "";
				this.divPOSSendToPMS.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSSendToPMS.Attributes["onmousedown"] = "";
                this.divPOSSendToPMS.Attributes["onmouseleave"] = "";
				this.divPOSSendToPMS.Disabled = true;
            }

			const string cOperationRecord_POStransactionDocumentsIssueEditSystemButtons = "POStransactionDocumentsIssueEditSystemButtons";
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueEditSystemButtons))
            {
                // The edit-system-buttons onclick does nothing while any element has the cDragging
                // class. The enabled branch sets no mouse image handlers.
                this.divPOSButtonEditSystemButtons.Attributes["onclick"] = "if($j('.cDragging').length==0) EditSystemButtons();";
				this.divPOSButtonEditSystemButtons.Attributes["class"] = "SystemButton";
				this.divPOSButtonEditSystemButtons.Disabled = false;

			}
            else
            {
                this.divPOSButtonEditSystemButtons.Attributes["onclick"] = "";
				this.divPOSButtonEditSystemButtons.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonEditSystemButtons.Attributes["onmousedown"] = "";
                this.divPOSButtonEditSystemButtons.Attributes["onmouseleave"] = "";
				this.divPOSButtonEditSystemButtons.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueEditMode = "POStransactionDocumentsIssueEditMode";
            // Edit mode also needs the service zone's POSUseCustomButtons flag. It is guarded
            // against an active drag the same way as the system-button editor.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueEditMode) && CurrentSession.TerminalConfiguration.ServiceZone.POSUseCustomButtons)
            {
                this.divPOSButtonEditMode.Attributes["onclick"] = "if($j('.cDragging').length==0) cEditArticles.EditMode();";
				this.divPOSButtonEditMode.Attributes["class"] = "SystemButton";
				this.divPOSButtonEditMode.Disabled = false;

			}
            else
            {
                this.divPOSButtonEditMode.Attributes["onclick"] = "";
				this.divPOSButtonEditMode.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonEditMode.Attributes["onmousedown"] = "";
                this.divPOSButtonEditMode.Attributes["onmouseleave"] = "";
				this.divPOSButtonEditMode.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueDelivery = "POStransactionDocumentsIssueDelivery";
            // Delivery needs three conditions: the menu option, the delivery license flag and
            // food-and-beverage mode.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueDelivery) && isDeliverylicensed && this.bFoodAndBeverageMode)
            {
                this.divPOSButtonDelivery.Attributes["onclick"] = "NextDelivery();";
                this.divPOSButtonDelivery.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSButtonDelivery');";
                this.divPOSButtonDelivery.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonDelivery');";
				this.divPOSButtonDelivery.Attributes["class"] = "SystemButton";
				this.divPOSButtonDelivery.Disabled = false;

			}
            else
            {
                this.divPOSButtonDelivery.Attributes["onclick"] = "";
				this.divPOSButtonDelivery.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonDelivery.Attributes["onmousedown"] = "";
                this.divPOSButtonDelivery.Attributes["onmouseleave"] = "";
				this.divPOSButtonDelivery.Disabled = true;
            }

            const string cOperationRecord_POStransactionDocumentsIssueArticleSearch = "POStransactionDocumentsIssueArticleSearch";
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueArticleSearch))
            {
                this.divPOSButtonArticleSearch.Attributes["onclick"] = "ShowArticleListHelp();";
                // The name passed here is 'ArticleSearch', not the control name minus its "div"
                // prefix as for the other buttons.
                this.divPOSButtonArticleSearch.Attributes["onmousedown"] = "ChangeSysButtonImage('down','ArticleSearch');";
                this.divPOSButtonArticleSearch.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','ArticleSearch');";
				this.divPOSButtonArticleSearch.Attributes["class"] = "SystemButton";
				this.divPOSButtonArticleSearch.Disabled = false;

			}
            else
            {
                this.divPOSButtonArticleSearch.Attributes["onclick"] = "";
				this.divPOSButtonArticleSearch.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonArticleSearch.Attributes["onmousedown"] = "";
                this.divPOSButtonArticleSearch.Attributes["onmouseleave"] = "";
				this.divPOSButtonArticleSearch.Disabled = true;
            }

			const string cOperationRecord_POStransactionDocumentsIssueReturnOfGoods = "POStransactionDocumentsIssueReturnOfGoods";
            // Return of goods is offered only outside food-and-beverage mode. Which handler it
            // gets depends on the certification country and the general configuration.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssueReturnOfGoods) && this.bFoodAndBeverageMode == false)
            {
                // The client TryDev is used only when the certification country is Portugal and
                // the configuration does not require an original document. A Portugal company that
                // requires one, and any company outside Portugal, gets
                // OpenClosedDocumentsDialog(1) instead.
                if (generalConfiguration.RequiresOriginalDocumentToReturnOfGoods || CurrentSession.CompanyCertificationCountry != CertificationTools.eCertificationCountry.Portugal)
                {
                    this.divPOSButtonReturnOfGoods.Attributes["onclick"] = "OpenClosedDocumentsDialog(1);";
                }
                else
                {
                    this.divPOSButtonReturnOfGoods.Attributes["onclick"] = "TryDev();";
                }
                this.divPOSButtonReturnOfGoods.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSButtonReturnOfGoods');";
                this.divPOSButtonReturnOfGoods.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonReturnOfGoods');";
				this.divPOSButtonReturnOfGoods.Attributes["class"] = "SystemButton";
				this.divPOSButtonReturnOfGoods.Disabled = false;

			}
            else
            {
                this.divPOSButtonReturnOfGoods.Attributes["onclick"] = "";
				this.divPOSButtonReturnOfGoods.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonReturnOfGoods.Attributes["onmousedown"] = "";
                this.divPOSButtonReturnOfGoods.Attributes["onmouseleave"] = "";
				this.divPOSButtonReturnOfGoods.Disabled = true;
            }

			const string cOperationRecord_POStransactionDocumentsIssuePrintersRedirect = "POStransactionDocumentsIssuePrintersRedirect";
            // Printer redirection needs only its menu option and calls TryToRedirectPrint on
            // click. It is the last button set up.
            if (IsMenuOptionAvailable(cOperationRecord_POStransactionDocumentsIssuePrintersRedirect))
            {
                this.divPOSButtonPrinterRedirect.Attributes["onclick"] = "TryToRedirectPrint();";
                this.divPOSButtonPrinterRedirect.Attributes["onmousedown"] = "ChangeSysButtonImage('down','POSButtonPrinterRedirect');";
                this.divPOSButtonPrinterRedirect.Attributes["onmouseleave"] = "ChangeSysButtonImage('leave','POSButtonPrinterRedirect');";
				this.divPOSButtonPrinterRedirect.Attributes["class"] = "SystemButton";
				this.divPOSButtonPrinterRedirect.Disabled = false;
			}
            else
            {
                this.divPOSButtonPrinterRedirect.Attributes["onclick"] = "";
				this.divPOSButtonPrinterRedirect.Attributes["class"] = "HiddenControl cNotAvailable";
				this.divPOSButtonPrinterRedirect.Attributes["onmousedown"] = "";
                this.divPOSButtonPrinterRedirect.Attributes["onmouseleave"] = "";
				this.divPOSButtonPrinterRedirect.Disabled = true;
            }
		}

    }
}
