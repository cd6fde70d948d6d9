/*
 * Part of a POS page that prints documents and keeps the page controls in step with the loaded
 * document. The print methods clear the four preview boxes, build a BFPrint over a new company
 * database context and ask it for the POS report; on failure they show an attention message and
 * stop, and in preview mode they route the first exported file to the main preview and a second
 * one to the gift ticket preview. OpenDocument stores the chosen id in session, loads that
 * document and calls RefreshDocument, which copies header values into text boxes, dropdowns,
 * update panels and jsonObject, or resets them when no document is loaded. The exit handlers do
 * nothing while a critical message is held in session. The delete variant resets the page only
 * after it has removed an open temporary document that has no details.
 */
using System;
using System.Web.UI;
using System.Linq;
using System.Collections.Generic;
using System.Web.Http;
using System.Web;
using System.Web.Services;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Web.Script.Services;
using System.Web.Http.Results;
using System.Security.Principal;
using System.Web.Http.ExceptionHandling;
using System.Text;
using System.Transactions;
using System.Web.Script.Serialization;

using DorneTia;
using DevExpress.Web;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json.Linq;
using System.Web.Management;

namespace Web.MTransactions
{
	public partial class POS : WebUIBasePage
	{
		/// <summary>
		/// Prints the header passed in, not the page's DocumentHeader, and archives it when its
		/// document type says so.
		/// </summary>
		private void PrintReturnOfGoodsCreditDocument(DorneTia.DocumentHeader documentHeader, ref InternalReports.cContentToBeProcessedByClient ContentToBeProcessedByClient, bool bPrintGift, eDocumentPrintOptions printoptions)
		{
			// Cleared first so a failed print, or a non-preview option, leaves no preview from an
			// earlier call.
			txtShowPreview.Text = "";
			txtShowPreviewTitle.Text = "";
			txtGiftTicketShowPreview.Text = "";
			txtGiftTicketShowPreviewTitle.Text = "";


			Web.BusinessFunctions.BFPrint bfPrint = new Web.BusinessFunctions.BFPrint(GetNewCompanyDatabaseContext(), this.CurrentSession.ApplicationInfo, ref ContentToBeProcessedByClient);

			eDocumentPrintResult epr = bfPrint.GenerateAndPrintReport(new BusinessFunctions.BFPrint.cGenerateAndPrintReportOptions { ReportType = Web.ReportTools.eReportType.POSDocuments, Page = this, DocumentHeader = documentHeader, DocumentPrintOptions = printoptions, IsGift = false, Archive = documentHeader.DocumentType.ArchivePrintedDocument });
			// A failure returns before any preview box is filled, so all four stay empty.
			if (epr != eDocumentPrintResult.Success)
			{
				ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorPrintingDocument"));
				return;
			}

			var documentNumberInVisualFormat = bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, documentHeader);

			// Preview boxes are filled only for GeneratePreviewScript and only when at least one
			// export address came back.
			if (printoptions == eDocumentPrintOptions.GeneratePreviewScript && bfPrint.listFullHTTPExportFilename.Any())
			{
				txtShowPreview.Text = bfPrint.listFullHTTPExportFilename.First();
				txtShowPreviewTitle.Text = Resource.GetFormatedString("POSPrintPreview", documentHeader.DocumentType.Designation, documentNumberInVisualFormat, documentHeader.DocumentDate);

				// With two exports, the first goes to txtShowPreview and the second to the gift
				// ticket preview; any further ones are ignored.
				if (bfPrint.listFullHTTPExportFilename.Count() > 1)
				{
					txtGiftTicketShowPreview.Text = bfPrint.listFullHTTPExportFilename.Skip(1).First();
					txtGiftTicketShowPreviewTitle.Text = Resource.GetFormatedString("POSGiftTicketPrintPreview", documentHeader.DocumentType.Designation, documentNumberInVisualFormat, documentHeader.DocumentDate);
				}
			}
		}

		/// <summary>
		/// Reprints the page's current DocumentHeader and, when requested, its gift ticket; URL can
		/// replace the main preview address.
		/// </summary>
		private void PrintDocumentCopy(ref InternalReports.cContentToBeProcessedByClient ContentToBeProcessedByClient, bool bPrintGift, eDocumentPrintOptions printoptions, string URL)
		{
			txtShowPreview.Text = "";
			txtShowPreviewTitle.Text = "";
			txtGiftTicketShowPreview.Text = "";
			txtGiftTicketShowPreviewTitle.Text = "";

			Web.BusinessFunctions.BFPrint bfPrint = new Web.BusinessFunctions.BFPrint(GetNewCompanyDatabaseContext(), this.CurrentSession.ApplicationInfo, ref ContentToBeProcessedByClient);

			eDocumentPrintResult epr = bfPrint.GenerateAndPrintReport(new Web.BusinessFunctions.BFPrint.cGenerateAndPrintReportOptions { ReportType = Web.ReportTools.eReportType.POSDocuments, Page = this, DocumentHeader = this.DocumentHeader, DocumentPrintOptions = printoptions, IsGift = false });
			if (epr != eDocumentPrintResult.Success)
			{
				ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorPrintingDocument"));
				return;
			}

			// A gift ticket is printed only when asked for, the document is not deleted and its
			// CurrentAccountTransactionType is not "C".
			if (bPrintGift && (!DocumentHeader.IsDeleted && DocumentHeader.CurrentAccountTransactionType != @"C"))
			{
				// With no GiftReportName on the terminal's service zone, the default template is
				// used; otherwise the first report template whose Filename equals that name.
				if (string.IsNullOrEmpty(CurrentSession.TerminalConfiguration.ServiceZone.GiftReportName))
					epr = bfPrint.GenerateAndPrintReport(new Web.BusinessFunctions.BFPrint.cGenerateAndPrintReportOptions { ReportType = Web.ReportTools.eReportType.POSDocuments, Page = this, DocumentHeader = this.DocumentHeader, DocumentPrintOptions = printoptions, IsGift = bPrintGift });
				else
					epr = bfPrint.GenerateAndPrintReport(new Web.BusinessFunctions.BFPrint.cGenerateAndPrintReportOptions { ReportType = Web.ReportTools.eReportType.POSDocuments, Page = this, DocumentHeader = this.DocumentHeader, DocumentPrintOptions = printoptions, IsGift = bPrintGift, Template = new Web.BusinessFunctions.BFPrint.cReportTemplate(CompanyDatabase.ReportTemplates.FirstOrDefault(rt => rt.Filename == CurrentSession.TerminalConfiguration.ServiceZone.GiftReportName), "") });

				// A gift failure after a successful main print shows the same message and skips
				// the preview step.
				if (epr != eDocumentPrintResult.Success)
				{
					ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorPrintingDocument"));
					return;
				}
			}

			var documentNumberInVisualFormat = bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, DocumentHeader);

			if (printoptions == eDocumentPrintOptions.GeneratePreviewScript && bfPrint.listFullHTTPExportFilename.Any())
			{
				// Empty URL: the main preview shows the first export. Given URL: it is shown
				// instead, while the gift preview still comes from the second export.
				if (String.IsNullOrEmpty(URL))
				{
					txtShowPreview.Text = bfPrint.listFullHTTPExportFilename.First();
					txtShowPreviewTitle.Text = Resource.GetFormatedString("POSPrintPreview", DocumentHeader.DocumentType.Designation, documentNumberInVisualFormat, DocumentHeader.DocumentDate);

					if (bfPrint.listFullHTTPExportFilename.Count() > 1)
					{
						txtGiftTicketShowPreview.Text = bfPrint.listFullHTTPExportFilename.Skip(1).First();
						txtGiftTicketShowPreviewTitle.Text = Resource.GetFormatedString("POSGiftTicketPrintPreview", DocumentHeader.DocumentType.Designation, documentNumberInVisualFormat, DocumentHeader.DocumentDate);
					}
				}
				else
				{
					txtShowPreview.Text = URL;
					txtShowPreviewTitle.Text = Resource.GetFormatedString("POSPrintPreview", DocumentHeader.DocumentType.Designation, documentNumberInVisualFormat, DocumentHeader.DocumentDate);

					if (bfPrint.listFullHTTPExportFilename.Count() > 1)
					{
						txtGiftTicketShowPreview.Text = bfPrint.listFullHTTPExportFilename.Skip(1).First();
						txtGiftTicketShowPreviewTitle.Text = Resource.GetFormatedString("POSGiftTicketPrintPreview", DocumentHeader.DocumentType.Designation, documentNumberInVisualFormat, DocumentHeader.DocumentDate);
					}
				}
				
			}
		}



		protected void lnkOpenDocument_Click(object sender, EventArgs e)
		{
		}

		#region Data Loaders

		private void OpenDocument()
		{
			#region Update Document

			// LoadDocument reads the id back from session, so it must be stored first; non-numeric
			// text in txtDocumentHeaderID makes Convert.ToInt32 throw.
			Session[SESSION_POS_ACTIVE_DOCUMENTHEADER_ID] = Convert.ToInt32(txtDocumentHeaderID.Text);
			// Values held under these keys for the previous document are dropped so they do not
			// carry over.
			Session[SESSION_NAME_DOCUMENT] = null;
			Session[SESSION_POS_ISSUEREASON_CODE] = null;
			Session["POSENTITYINFO"] = null;
			// The issue type and service zone are reset to the standard customer type and the
			// terminal's zone.
			DocumentIssueType = eDocumentIssueType.CustomerStandard;
			ServiceZone = CurrentSession.TerminalConfiguration.ServiceZone;

			LoadDocument(Convert.ToInt32(Session[SESSION_POS_ACTIVE_DOCUMENTHEADER_ID]));

			// Only in food-and-beverage mode and for a closed document; the split number is shown
			// only when a table number exists.
			if (bFoodAndBeverageMode && DocumentHeader.IsClosed)
			{
				if (DocumentHeader.TableNumber.HasValue)
				{
					txtTableNumber.Text = DocumentHeader.TableNumber.ToString();
					if (DocumentHeader.TableSplitNumber.HasValue)
					{
						txtSplitNumber.Text = DocumentHeader.TableSplitNumber.ToString();
					}
				}
			}

			RefreshDocument();

			#endregion
		}

		#endregion

		#region UI Manipulation Functions

		/// <summary>
		/// Fully update the interface
		/// </summary>
		private void RefreshDocument()
		{
			// Full refresh, detail grid, totals and orders panel included.
			RefreshDocument(true);
		}

		/// <summary>
		/// Update the interface
		/// </summary>
		/// <param name="bRefreshDetails">should refresh the details?</param>
		private void RefreshDocument(bool bRefreshDetails)
		{
			#region Initial Configuration

			// Rounded totals are updated before either branch, so both use current values.
			UpdateRoundedTotals();

			#endregion

			if (DocumentHeader != null)
			{
				#region Have Document Loaded

				// With bRefreshDetails false, the detail grid, closed-document controls, totals
				// panel and orders panel are skipped, but header fields, dropdowns and jsonObject
				// are still updated.
				if (bRefreshDetails)
				{
					ClosedDocumentUpdateControls();
				}

				//Line Panel
				if (bRefreshDetails)
				{
					BindDocumentDetails();
				}

				//Document properties 
				txtPMSID.Text = !DocumentHeader.PMSInterfaceID.HasValue ? "" : DocumentHeader.PMSInterfaceID.ToString();
				// A null folio number shows as an empty box.
				txtFolioNumber.Text = DocumentHeader.FolioNumber == null ? "" : DocumentHeader.FolioNumber.ToString();

				//Quartos
				if (!DocumentHeader.IsClosed)
				{
					// The room box is cleared only for open documents; closed ones keep their
					// current text.
					txtRoom.Text = "";
				}

				//Right panels
				UpdateDocumentPanelInfo();
				UpdateEntityPanelInfo();

				if (bRefreshDetails)
				{
					UpdateTotalPanelInfo();
				}


				//Payments

				if (bRefreshDetails)
				{
					PanelOrdersInside.Update();
				}

				PanelDocumentInside.Update();

				//manter em memoria o estado selecionado para o documento
				ddlDocumentConfigurationDocumentType.SelectedValue = DocumentHeader.DocumentType.ID.ToString();

				//Nunca devia acontecer, mas operadores já entraram no documento e ficou num estado que deixaram de ver o armazém
				if (ddlDocumentWarehouse.Items.FindByValue(DocumentHeader.SourceWarehouseID.ToString()) == null)
				{
					// The second argument is true only when the document's source warehouse is
					// missing from the list; assigning SelectedValue below to a value absent from
					// Items would throw.
					BindDocumentWarehouses(false, true);
				}
				else
				{
					BindDocumentWarehouses(false, false);
				}

				ddlDocumentWarehouse.SelectedValue = DocumentHeader.SourceWarehouseID.ToString();
				ddlDocumentConfigurationDocumentTypeNotAllowedPayments.SelectedValue = DocumentHeader.DocumentType.ID.ToString();

				Global.SetSafeDropdownValue(ref ddlDocumentConfigurationDocumentTypePriceType, DocumentHeader.PriceType.ToString());

				panelDocumentConfiguration.Update();

				// Document Discount
				jsonObject.D = DocumentHeader.DocumentDiscountPercentage.ToString(Global.GetPercentageStringFormat());
				// DV uses the document currency's decimals, falling back to localCurrency when the
				// header has none; an amount of zero or less gives "".
				if (DocumentHeader.DirectDiscountAmount > 0)
				{
					DorneTia.Currency documentCurrency = DocumentHeader.Currency != null ? DocumentHeader.Currency : localCurrency;
					jsonObject.DV = Global.GetFormatedValue(DocumentHeader.DirectDiscountAmount, documentCurrency.DocumentDecimals, true);
				}
				else
				{
					jsonObject.DV = "";
				}
				jsonObject.PX = DocumentHeader.DocumentType.RegisterConsumptionClassification;
				
				//Entity tax reversions and exemptions
				if (DocumentHeader.Entity != null)
				{
					// The two lists stay aligned by position: reversions for tax 3 with reason 7
					// and tax 5 with none give ERTER "3,5" and ERTERI "7,0".
					string _IDsTax = "";
					string _IDsTaxTER = "";

					// Any() guarantees at least one entry, so removing the trailing comma never
					// runs on an empty string.
					if (DocumentHeader.Entity.EntityTaxFeeReversions.Any())
					{
						foreach (EntityTaxFeeReversion e in DocumentHeader.Entity.EntityTaxFeeReversions)
						{
							_IDsTax = _IDsTax + e.TaxFeeID.ToString() + ",";
							if (e.TaxFee.TaxExemptionReason != null)
							{
								_IDsTaxTER = _IDsTaxTER + e.TaxFee.TaxExemptionReason.ID.ToString() + ",";
							}
							else
							{
								_IDsTaxTER = _IDsTaxTER + "0" + ",";
							}
						}
						//remove the last comma
						_IDsTax = _IDsTax.Remove(_IDsTax.Length - 1);
						_IDsTaxTER = _IDsTaxTER.Remove(_IDsTaxTER.Length - 1);

						jsonObject.ERTER = _IDsTax;
						jsonObject.ERTERI= _IDsTaxTER;
					}

					jsonObject.EETERI=Convert.ToString(DocumentHeader.Entity.TaxExemptionReasonID);

					if (DocumentHeader.Entity.EntityTaxFeeExemptions.Any())
					{
						foreach (EntityTaxFeeExemption e in DocumentHeader.Entity.EntityTaxFeeExemptions)
						{
							// Each exemption tax id is appended with a comma, and the last comma
							// is trimmed after the loop.
							jsonObject.EETER = jsonObject.EETER + e.TaxFeeID.ToString() + ",";
						}
						//remove the last comma
						jsonObject.EETER = jsonObject.EETER.Remove(jsonObject.EETER.Length - 1);
					}
				}
				// The LCD panel gets empty text in both branches.
				UpdateLCDPanel("");
				#endregion
			}
			else
			{
				#region Don't Have Document Loaded

				// With no document, the detail grid is rebound, the boxes are blanked and the
				// discount values go back to "0", "" and 0.
				BindDocumentDetails();

				txtPMSID.Text = "";
				txtFolioNumber.Text = "";

				txtRoom.Text = "";

				UpdateEntityPanelInfo();
				UpdateTotalPanelInfo();

				PanelOrdersInside.Update();
				PanelDocumentInside.Update();

				// Document Discount
				jsonObject.D = "0";
				jsonObject.DV = "";
				jsonObject.PX = 0;

				UpdateLCDPanel(""); 

				#endregion
			}

			// Updated in both branches, whatever bRefreshDetails is.
			PanelOrdersInside2.Update();
		}

		#endregion

		#region Exit

		protected void lnkExitDocument_Click(object sender, EventArgs e)
		{
			#region ...

			// While a critical message is held in session, exit does nothing, so the document and
			// page stay as they are.
			if (Session[SESSION_POS_CRITICAL_MESSAGE] != null)
			{
				return;
			}

			// Remove Document Session 
			NewDocument(true);

			// Redraws the page from whatever state NewDocument(true) leaves.
			RefreshDocument();

			#endregion
		}

		protected void lnkExitAndDeleteEmptyDocument_Click(object sender, EventArgs e)
		{
			#region ...

			if (Session[SESSION_POS_CRITICAL_MESSAGE] != null)
			{
				return;
			}

			// false makes ExitAndDeleteEmptyDocument reset the page after a removal.
			ExitAndDeleteEmptyDocument(false);

			#endregion
		}

		/// <summary>
		/// Removes the document only when it is loaded, still open, temporary per bfDoc and has no
		/// details; in every other case nothing happens, not even a page reset.
		/// </summary>
		private void ExitAndDeleteEmptyDocument(bool bExitPOS)
		{
			#region ...

			if (DocumentHeader != null && !DocumentHeader.IsClosed)
			{
				if (bfDoc.IsTemporaryDocument(CurrentSession.CompanyCertificationCountry, DocumentHeader))
				{
					if (!bfDoc.DocumentHasDetails(DocumentHeader.ID))
					{
						// The stock-control license flag, current working date and time, user id
						// and terminal configuration are passed to RemoveDocument, with
						// GlobalOrder as the operation source.
						bool bStockControlAvailable = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);
						bfDoc.RemoveDocument(CurrentSession.ApplicationInfo, CurrentSession.Company, CurrentSession.CompanyCertificationCountry, bStockControlAvailable, Resource, DocumentHeader.ID, Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company), CurrentSession.UserAccount.ID, CurrentSession.TerminalConfiguration, false, null, eOperationSource.GlobalOrder);

						// When bExitPOS is true, removal is not followed by a new document or
						// refresh.
						if (!bExitPOS)
						{
							// Remove Document Session
							NewDocument(true);

							RefreshDocument();
						}
					}
				}
			}

			#endregion
		}
		#endregion

	}
}
