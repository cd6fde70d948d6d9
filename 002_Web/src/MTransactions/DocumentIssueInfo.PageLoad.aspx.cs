/*
 * Builds the page showing a document's issue information: on every request it assembles the main
 * tab set and the nested taxes and transport tab sets from the document's state. On first load
 * only, it initialises buttons, dropdowns, row visibility and field editability, then binds the
 * form. On every request it redraws the tax, related-document and custom-content tables, looks up
 * country and area names for the codes typed in, and registers client scripts. Page_Load sets
 * TransportTabIsVisible, TAInformationIsVisible and TransportInformationIsEditable, and later
 * steps of the same load read them, so their order matters.
 */
using static Web.CertificationTools;
using System;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.WebUserControls;
using DorneTia;

namespace Web.MTransactions
{
	public partial class DocumentIssueInfo : WebUIBasePage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			// Clears the message panel first, so only messages raised during this request are
			// shown.
			wucMessagePanel1.ClearMessage();
			// The tab lists are rebuilt on every request, postbacks included. The number given
			// with each tab is fixed per tab (for example 3 for entity and 8 for remarks) even
			// when earlier tabs are left out, so it is not a position in the list.
			wucTabView1.multiview = MultiView1;
			List<wucTabView.cTab> list = new List<wucTabView.cTab>();
			// Budgeting documents get no general, values or taxes tab.
			if (DocumentIssueType != eDocumentIssueType.Budgeting)
			{
				list.Add(new wucTabView.cTab("|DocumentIssueInfoTabGeneral", 0));
				list.Add(new wucTabView.cTab("|DocumentIssueInfoTabValues", 1));
				list.Add(new wucTabView.cTab("|DocumentIssueInfoTabTaxes", 2));
			}
			if (DocumentHeader.InternalType != 4)
			{
				list.Add(new wucTabView.cTab("|DocumentIssueInfoTabEntity", 3));
				list.Add(new wucTabView.cTab("|DocumentIssueInfoTabRelatedDocuments", 5));
			}
			if (showElectronicPayments)
			{
				list.Add(new wucTabView.cTab("|DocumentIssueInfoTabElectronicPayment", 4));
			}
			// Kept in a property because the taxes-transport sub-tabs, the first-load vehicle
			// filling and the editability step further down all read it.
			TransportTabIsVisible = DocumentHeader.IsClosed && DocumentHeader.InternalType != 1 && DocumentIssueType != eDocumentIssueType.Budgeting;
			if (TransportTabIsVisible)
			{
				list.Add(new wucTabView.cTab("|DocumentIssueInfoTabTransport", 6));
			}
			// Either a queue entry or an information record is enough to show the Cape Verde tab.
			if (DocumentHeaderCVQueue != null || DocumentHeaderCVInformation != null)
			{
				list.Add(new wucTabView.cTab("|DocumentIssueInfoTabCapeVerde", 7));
			}
			// Remarks is the only top-level tab added unconditionally.
			list.Add(new wucTabView.cTab("|DocumentIssueInfoTabRemarks", 8));
			// The custom content title is used as the tab label as it stands, unlike the other
			// labels, which are fixed strings starting with '|'.
			if (CustomContents != null && CustomContents.List.Any())
			{
				list.Add(new wucTabView.cTab(CustomContents.Title, 9));
			}
			wucTabView1.AddTabs(list.ToArray());
			// Because && binds tighter than ||, this reads A || (B && C && D). For example, a
			// percentage of 0 with retention enabled in configuration but no entity gives false.
			bool flag = DocumentHeader.RetemptionAtSourcePercentage != 0f || generalConfiguration.WorksWithRetemptionAtSource && DocumentHeader.Entity != null && DocumentHeader.Entity.CanAffectRetemptionAtSource;
			// A database query for any total tax or fee row of type 2 on this document; it decides
			// whether the informative sub-tab appears.
			bool flag2 = CompanyDatabase.DocumentHeaderTotalTaxesFees.Any((DocumentHeaderTotalTaxesFee dhttf) => dhttf.DocumentHeaderID == DocumentHeader.ID && dhttf.Type == 2);
			wucTVTaxes.multiview = MultiView2;
			List<wucTabView.cTab> list2 = new List<wucTabView.cTab>();
			list2.Add(new wucTabView.cTab("|DocumentIssueInfoTabTaxesTabValues", 0));
			if (flag2)
			{
				list2.Add(new wucTabView.cTab("|DocumentIssueInfoTabTaxesTabInformative", 1));
			}
			list2.Add(new wucTabView.cTab("|DocumentIssueInfoTabTaxesTabDefinitions", 2));
			if (flag)
			{
				list2.Add(new wucTabView.cTab("|DocumentIssueInfoTabTaxesTabRetemptionAtSource", 3));
			}
			wucTVTaxes.AddTabs(list2.ToArray());
			wucTVTransport.multiview = MultiView3;
			List<wucTabView.cTab> list3 = new List<wucTabView.cTab>();
			list3.Add(new wucTabView.cTab("|DocumentIssueInfoTabTransportTabLoad", 0));
			list3.Add(new wucTabView.cTab("|DocumentIssueInfoTabTransportTabUnload", 1));
			// The TA information sub-tab needs all three: a SAFT country, a visible transport tab
			// and an immediate communication requirement. The fields stay editable only while the
			// document is not deleted and no TADocCodeID has been recorded yet.
			if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && TransportTabIsVisible && bfImportExport.TACommunicationDocumentRequiresCommunication(DocumentHeader, false, false) == eTACommunicationType.Imediat)
			{
				TAInformationIsVisible = true;
				list3.Add(new wucTabView.cTab("|DocumentIssueInfoTabTransportTabTAInformation", 2));
				TransportInformationIsEditable = !DocumentHeader.IsDeleted && (DocumentHeaderTAInformation == null || string.IsNullOrEmpty(DocumentHeaderTAInformation.TADocCodeID));
			}
			wucTVTransport.AddTabs(list3.ToArray());
			// Live code-to-name lookups are wired only for open documents, matching the enabled
			// state the entity code boxes get further down.
			if (!DocumentHeader.IsClosed && !DocumentHeader.IsDeleted)
			{
				WebServiceCall.UpdateOnChange(ScriptManager1, txtEntityCountryCode, lblEntityCountryDesignation, "GetCountryDesignationFromCode", cvEntityCountryCode);
				WebServiceCall.UpdateOnChange(ScriptManager1, txtEntityAreaCode, lblEntityAreaDesignation, "GetAreaDesignationFromCode", cvEntityAreaCode, false);
			}
			if (TransportInformationIsEditable)
			{
				WebServiceCall.UpdateOnChange(ScriptManager1, txtLoadCountryCode, lblLoadCountryDesignation, "GetCountryDesignationFromCode", cvLoadCountryCode, false);
				WebServiceCall.UpdateOnChange(ScriptManager1, txtUnloadCountryCode, lblUnloadCountryDesignation, "GetCountryDesignationFromCode", cvUnloadCountryCode);
			}
			RegisterTextboxHelp(txtEntityCountryCode, wucHLEntityCountry);
			RegisterTextboxHelp(txtEntityAreaCode, wucHLEntityAreaCode);
			RegisterTextboxHelp(txtLoadCountryCode, wucHLLoadCountryCode);
			RegisterTextboxHelp(txtUnloadCountryCode, wucHLUnloadCountryCode);
			// Everything in this block runs on first load only; on postbacks the controls keep
			// their posted state.
			if (!IsPostBack)
			{
				// Drops related-document data held in the session, so none is carried over into
				// this page.
				Session.Remove("DocumentInfoRelatedDocumentsAndDetails");
				Session.Remove("DocumentInfoRelatedDocumentsFromExternalDetail");
				wucButtonEntityViewFile.InitButton("EntityViewFile", "", wucButton.eType.Orange);
				wucButtonEntityViewCurrentAccount.InitButton("EntityViewCurrentAccount", "", wucButton.eType.Orange);
				wucButtonEntityViewSendDocumentByEmail.InitButton("EntityViewSendDocumentByEmail", "", wucButton.eType.Orange);
				wucButtonEntityRefreshElectronicDocumentStatusInfo.InitButton("EntityRefreshElectronicDocumentStatusInfo");
				wucButtonElectronicPaymentNewReference.InitButton("ElectronicPaymentNewReference", "", wucButton.eType.Orange);
				// The communicate button is shown in three cases: no TA record and not deleted; a
				// TA record with no code and not deleted; or deleted, with a TA record whose
				// deletion is not yet communicated (a null flag counts as not communicated).
				if (TAInformationIsVisible && (DocumentHeaderTAInformation == null && !DocumentHeader.IsDeleted || ((DocumentHeaderTAInformation != null && string.IsNullOrEmpty(DocumentHeaderTAInformation.TADocCodeID) && !DocumentHeader.IsDeleted) || (DocumentHeader.IsDeleted && DocumentHeaderTAInformation != null && !DocumentHeaderTAInformation.WasDeletedStatusCommunicated.GetValueOrDefault()))))
				{
					// A deleted document that already has a code gets the label for communicating
					// the deleted status instead of the default one.
					if (DocumentHeaderTAInformation != null && !string.IsNullOrEmpty(DocumentHeaderTAInformation.TADocCodeID) && DocumentHeader.IsDeleted && !DocumentHeaderTAInformation.WasDeletedStatusCommunicated.GetValueOrDefault())
					{
						wucButtonTAInformationCommunicateDocument.Text = Resource.GetString("DocumentIssueInfoTransportTAInformationCommunicateDocumentDeletedStatus");
					}
					wucButtonTAInformationCommunicateDocument.InitButton("TAInformationCommunicateDocument", "", wucButton.eType.Orange);
				}
				else
				{
					wucButtonTAInformationCommunicateDocument.Visible = false;
				}
				wucButtonConfirm.InitButton("Confirm");
				wucButtonCancel.InitButton("Cancel");
				// Cancel and Close both just run the window close script.
				wucButtonCancel.OnClick = Window.GetCloseScript();
				wucButtonClose.InitButton("Close");
				wucButtonClose.OnClick = Window.GetCloseScript();
				wucButtonCVUpdate.InitButton("CVInformationUpdate", "", wucButton.eType.Orange);
				// Confirm and Cancel show together, and Close shows exactly when they do not.
				wucButtonConfirm.Visible = (!DocumentHeader.IsDeleted && PageOptionAccess.CanEdit);
				wucButtonCancel.Visible = (!DocumentHeader.IsDeleted && PageOptionAccess.CanEdit);
				wucButtonClose.Visible = (DocumentHeader.IsDeleted || !PageOptionAccess.CanEdit);
				// A blank first item with value "0" lets the document have no shipping type.
				ddlShippingType.Items.Add(new ListItem("", "0"));
				// Inactive shipping types are left out, except the one already on the document, so
				// its current value can still be selected.
				foreach (ShippingType item2 in from st in CompanyDatabase.ShippingTypes
					where st.IsActive || st.ID == DocumentHeader.ShippingTypeID
					orderby st.Designation
					select st)
				{
					ddlShippingType.Items.Add(new ListItem(item2.Designation, item2.ID.ToString()));
				}
				new BFState(CompanyDatabase).FillDropDown(ref ddlState, DocumentHeader.DocumentTypeID, DocumentHeader.StateID);
				TRTaxPointDate.Visible = (DocumentHeader.DocumentTypeSAFTCode != "FS" && DocumentHeader.EntityType == 0 && DocumentHeader.TransactionType == 0 && DocumentHeader.CurrentAccountTransactionType != "C" && DocumentHeader.TaxPointDate.HasValue);
				TRDueDate.Visible = DocumentHeader.DocumentType.HasDueDate;
				TRExpectedPaymentDate.Visible = (DocumentHeader.TransactionType == 0 && DocumentHeader.EntityType == 1);
				// For example, Total 100 with TotalLiquidated 0 hides the row, while Total 0 shows
				// it whatever has been liquidated.
				TRValueDate.Visible = (DocumentHeader.InternalType == 1 && (DocumentHeader.Total == 0m || DocumentHeader.TotalLiquidated != 0m));
				cbIsImportedInAnotherDocument.Enabled = !DocumentHeader.IsDeleted;
				TRIsOrderLiquidated.Visible = (DocumentHeader.TransactionType == 1);
				cbIsOrderLiquidated.Enabled = (!DocumentHeader.IsClosed && !DocumentHeader.IsDeleted && DocumentHeader.TransactionType == 1);
				TRSettlement.Visible = (Settlement != null);
				// A null and an empty manual identification are treated the same and hide the row.
				TRManualDocumentIdentification.Visible = (DocumentHeader.ManualDocumentIdentification != "" && DocumentHeader.ManualDocumentIdentification != null);
				// The retention-at-source row and the document-discount row are alternatives
				// chosen by the same flag.
				TRRetemptionAtSource.Visible = flag;
				TRDocumentDiscountValue.Visible = !flag;
				TRHandlingShipping.Visible = generalConfiguration.UseHandlingShipCosts;
				// Entity details stay editable only while the document is neither closed nor
				// deleted.
				txtEntityName.Enabled = (!DocumentHeader.IsClosed && !DocumentHeader.IsDeleted);
				txtEntityAddress.Enabled = (!DocumentHeader.IsClosed && !DocumentHeader.IsDeleted);
				txtEntityZipCode.Enabled = (!DocumentHeader.IsClosed && !DocumentHeader.IsDeleted);
				txtEntityLocation.Enabled = (!DocumentHeader.IsClosed && !DocumentHeader.IsDeleted);
				txtEntityPhone.Enabled = (!DocumentHeader.IsClosed && !DocumentHeader.IsDeleted);
				txtEntityMobilePhone.Enabled = (!DocumentHeader.IsClosed && !DocumentHeader.IsDeleted);
				txtEntityCountryCode.Enabled = (!DocumentHeader.IsClosed && !DocumentHeader.IsDeleted);
				wucHLEntityCountry.Visible = txtEntityCountryCode.Enabled;
				txtEntityAreaCode.Enabled = (!DocumentHeader.IsClosed && !DocumentHeader.IsDeleted);
				wucHLEntityAreaCode.Visible = txtEntityAreaCode.Enabled;
				// The tax payer ID can only be typed and checked when no entity record is linked.
				txtEntityTaxPayerID.Enabled = (!DocumentHeader.IsClosed && !DocumentHeader.IsDeleted && DocumentHeader.Entity == null);
				ibCheckTaxPayerID.Visible = (!DocumentHeader.IsClosed && !DocumentHeader.IsDeleted && DocumentHeader.Entity == null);
				ibCheckTaxPayerID.ImageUrl = $"{CurrentSession.Style.ImagesPath}checkTaxPayerID.png";
				// Exactly one of the label and the dropdown is visible: the dropdown only for
				// closed documents outside SAFT countries, and the label in every other case.
				lblShippingTypeValue.Visible = (!DocumentHeader.IsClosed || CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry));
				ddlShippingType.Visible = (DocumentHeader.IsClosed && !CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry));
				TRCancelReason.Visible = (DocumentHeader.IsDeleted && (DocumentHeader.DeletedByUserAccountID.HasValue || DocumentHeader.DeletedDate.HasValue || DocumentHeader.RequestCancelReasonID.HasValue));
				BFUser bFUser = new BFUser(CompanyDatabase);
				// Reading access decides whether the row shows at all, and it also needs more than
				// one state in the list; edit access decides whether the list can be changed.
				TRState.Visible = (ddlState.Items.Count > 1 && bFUser.HasAccessToStatesInDocumentType(CurrentSession.UserAccount.UserGroupID, DocumentHeader.DocumentTypeID, CurrentSession.AccessType, eOptionCheck.CanRead));
				ddlState.Enabled = bFUser.HasAccessToStatesInDocumentType(CurrentSession.UserAccount.UserGroupID, DocumentHeader.DocumentTypeID, CurrentSession.AccessType, eOptionCheck.CanEdit);
				wucButtonEntityViewFile.Visible = (DocumentHeader.Entity != null);
				wucButtonEntityViewCurrentAccount.Visible = (DocumentHeader.Entity != null && ((DocumentHeader.EntityType == 0 && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.CurrentAccountsCustomers)) || (DocumentHeader.EntityType == 1 && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.CurrentAccountsSuppliers))));
				// Sending by email needs a closed document, an entity with an email address that
				// accepts documents, SMTP server and sender configured, no electronic-documents
				// queue entry, and either no electronic information or electronic type 7.
				wucButtonEntityViewSendDocumentByEmail.Visible = (DocumentHeader.IsClosed && DocumentHeader.Entity != null && !string.IsNullOrEmpty(generalConfiguration.EmailSMTPServer) && !string.IsNullOrEmpty(generalConfiguration.EmailFromAddress) && !string.IsNullOrEmpty(DocumentHeader.Entity.Email) && DocumentHeader.Entity.SendDocumentsByEmail && ElectronicDocumentsQueue == null && (DocumentHeaderElectronicInformation == null || DocumentHeaderElectronicInformation.ElectronicDocumentsType == 7));
				TREntityElectronicDocumentStatus.Visible = (DocumentHeaderElectronicInformation != null || ElectronicDocumentsQueue != null);
				if (TransportTabIsVisible)
				{
					// num ends up holding the ID of the last vehicle whose plate matches the
					// document's plate. When one is found, that entry is selected and the
					// free-text plate box is hidden; otherwise the box stays for a plate that is
					// not in the list.
					int? num = null;
					IOrderedQueryable<WarehouseVehicle> orderedQueryable = from wv in CompanyDatabase.WarehouseVehicles
						where wv.WarehouseID == DocumentHeader.SourceWarehouseID
						orderby wv.VehicleLicensePlate
						select wv;
					foreach (WarehouseVehicle item3 in orderedQueryable)
					{
						ddlLoadVehicleLicensePlate.Items.Add(new ListItem(item3.VehicleLicensePlate, item3.ID.ToString()));
						if (item3.VehicleLicensePlate == DocumentHeader.LoadVehicleLicensePlate)
						{
							num = item3.ID;
						}
					}
					if (num.HasValue)
					{
						Global.SetSafeDropdownValue(ref ddlLoadVehicleLicensePlate, num);
						txtLoadVehicleLicensePlate.Visible = false;
					}
					// Unload addresses can only be offered when the document has an entity.
					if (DocumentHeader.EntityID.HasValue)
					{
						IOrderedQueryable<EntityAddress> orderedQueryable2 = from ea in CompanyDatabase.EntityAddresses
							where ea.EntityID == (int)DocumentHeader.EntityID
							orderby ea.Designation
							select ea;
						foreach (EntityAddress item4 in orderedQueryable2)
						{
							ddlUnloadEntityAddress.Items.Add(new ListItem(item4.Designation, item4.ID.ToString()));
						}
					}
				}
				// The progress image may be missing from the template, hence the null check.
				HtmlImage htmlImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
				if (htmlImage != null)
				{
					htmlImage.Src = $"{CurrentSession.Style.ImagesPath}ajaxload2.gif";
				}
				BindForm();
				// Cape Verde phone numbers get a 20-character limit, set after the form is bound.
				if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
				{
					txtEntityPhone.MaxLength = 20;
					txtEntityMobilePhone.MaxLength = 20;
				}
				// Portugal only, when the TA information tab is not shown, and only if a return
				// code was stored or a TA queue entry exists. The ?. makes a missing record count
				// as no return code.
				TRTaxAuthorityInformation.Visible = (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal && !TAInformationIsVisible && (DocumentHeaderTAInformation?.TADocCodeReturnCode).HasValue | (DocumentHeaderTAQueue != null));
			}
			// Closed documents get their extra binding on every request, postbacks included.
			if (DocumentHeader.IsClosed)
			{
				BindFormOnClosedDocuments();
			}
			// These tables are redrawn on every request, outside the first-load block, so they
			// show the state after any postback.
			DrawTableWithTaxValues();
			DrawTableWithInformativeTaxes();
			DrawTableTaxesDefinition();
			DrawTableOfRelatedDocuments();
			UpdateDesignationsFromCode();
			if (TransportTabIsVisible)
			{
				// Applies the transport fields' editability on every request, using the flag
				// computed earlier in this load.
				SetTransportInformationVisiblity(TransportInformationIsEditable);
			}
			DrawTableWithCustomContent();
			if (showElectronicPayments)
			{
				UpdateElectronicPaymentInformation();
			}
			// Registers the client function ImportEntityInformation only while the tax payer ID is
			// editable. It writes name, address, zip, location and country into the entity boxes
			// by client ID and then posts back with an empty target.
			if (txtEntityTaxPayerID.Enabled)
			{
				ClientScript.RegisterClientScriptBlock(GetType(), "ImportEntityInformation", "function ImportEntityInformation(EntityName, EntityAddress, EntityZipCode, EntityLocation, EntityCountryCode)\n{\n" + $"   document.getElementById('{txtEntityName.ClientID}').value=EntityName;\n" + $"   document.getElementById('{txtEntityAddress.ClientID}').value=EntityAddress;\n" + $"   document.getElementById('{txtEntityZipCode.ClientID}').value=EntityZipCode;\n" + $"   document.getElementById('{txtEntityLocation.ClientID}').value=EntityLocation;\n" + $"   document.getElementById('{txtEntityCountryCode.ClientID}').value=EntityCountryCode;\n" + "   __doPostBack('','');\n}\n", addScriptTags: true);
				// The tooltip is built as the text key, '|', "IMG:" and the image file name;
				// UpdateTooltip then processes it.
				lblEntityTaxPayerID.ToolTip = string.Format("{0}{1}{2}{3}", "DocumentIssueInfoEntityTaxPayerIDWithExtraInformation", '|', "IMG:", "checkTaxPayerID.png");
				ResourceTools.UpdateTooltip(lblEntityTaxPayerID);
			}
			// Defines a client-side global RefreshTransportDocumentIdentification whose function
			// posts back through lbRefreshTransportDocumentIdentification; the script is
			// registered under the key "ChangedTaxes".
			ClientScript.RegisterClientScriptBlock(GetType(), "ChangedTaxes", string.Format("{0}\n", "RefreshTransportDocumentIdentification=" + $"function tmpRefreshTransportDocumentIdentification() {{ {Page.ClientScript.GetPostBackEventReference(lbRefreshTransportDocumentIdentification, "")}; }};"), addScriptTags: true);
			if (!DocumentHeader.IsDeleted && PageOptionAccess.CanEdit)
			{
				OverrideFormKeyEscape(Window.GetCloseScript());
			}
			else
			{
				OverrideFormKeyEscape(Window.GetCloseScript());
			}
		}

		/// <summary>
		/// Switches every load and unload field between editable and read-only together. Calendars
		/// and help links are shown only when the fields are editable.
		/// </summary>
		private void SetTransportInformationVisiblity(bool IsEditable)
		{
			txtLoadDate.Enabled = IsEditable;
			txtLoadTime.Enabled = IsEditable;
			wucCalendarLoadDateTime.Visible = IsEditable;
			txtLoadAddress.Enabled = IsEditable;
			txtLoadLocation.Enabled = IsEditable;
			txtLoadZipCode.Enabled = IsEditable;
			txtLoadCountryCode.Enabled = IsEditable;
			wucHLLoadCountryCode.Visible = IsEditable;
			ddlLoadVehicleLicensePlate.Enabled = IsEditable;
			txtLoadVehicleLicensePlate.Enabled = IsEditable;
			txtUnloadDate.Enabled = IsEditable;
			txtUnloadTime.Enabled = IsEditable;
			wucCalendarUnloadDateTime.Visible = IsEditable;
			txtUnloadAddress.Enabled = IsEditable;
			txtUnloadZipCode.Enabled = IsEditable;
			txtUnloadLocation.Enabled = IsEditable;
			txtUnloadCountryCode.Enabled = IsEditable;
			wucHLUnloadCountryCode.Visible = IsEditable;
			// The get-entity-address row needs editable fields and at least three dropdown
			// entries; two entries keep it hidden.
			TRUnloadGetEntityAddress.Visible = (IsEditable && ddlUnloadEntityAddress.Items.Count > 2);
		}

		/// <summary>
		/// For each of the four code boxes that has text, clears the name label, marks its
		/// validator valid and looks the code up. A known code fills the label; an unknown one
		/// leaves the label blank and marks the validator invalid. Empty boxes leave their label
		/// and validator untouched. The three country lookups share one BFCountry instance.
		/// </summary>
		private void UpdateDesignationsFromCode()
		{
			BFCountry bFCountry = new BFCountry(CompanyDatabase);
			if (!string.IsNullOrEmpty(txtEntityCountryCode.Text))
			{
				lblEntityCountryDesignation.Text = "";
				cvEntityCountryCode.IsValid = true;
				Country countryFromCode = bFCountry.GetCountryFromCode(txtEntityCountryCode.Text);
				if (countryFromCode != null)
				{
					lblEntityCountryDesignation.Text = countryFromCode.Designation;
				}
				else
				{
					cvEntityCountryCode.IsValid = false;
				}
			}
			if (!string.IsNullOrEmpty(txtEntityAreaCode.Text))
			{
				lblEntityAreaDesignation.Text = "";
				cvEntityAreaCode.IsValid = true;
				Area areaFromCode = new BFArea(CompanyDatabase).GetAreaFromCode(txtEntityAreaCode.Text);
				if (areaFromCode != null)
				{
					lblEntityAreaDesignation.Text = areaFromCode.Designation;
				}
				else
				{
					cvEntityAreaCode.IsValid = false;
				}
			}
			if (!string.IsNullOrEmpty(txtLoadCountryCode.Text))
			{
				lblLoadCountryDesignation.Text = "";
				cvLoadCountryCode.IsValid = true;
				Country countryFromCode2 = bFCountry.GetCountryFromCode(txtLoadCountryCode.Text);
				if (countryFromCode2 != null)
				{
					lblLoadCountryDesignation.Text = countryFromCode2.Designation;
				}
				else
				{
					cvLoadCountryCode.IsValid = false;
				}
			}
			if (!string.IsNullOrEmpty(txtUnloadCountryCode.Text))
			{
				lblUnloadCountryDesignation.Text = "";
				cvUnloadCountryCode.IsValid = true;
				Country countryFromCode3 = bFCountry.GetCountryFromCode(txtUnloadCountryCode.Text);
				if (countryFromCode3 != null)
				{
					lblUnloadCountryDesignation.Text = countryFromCode3.Designation;
				}
				else
				{
					cvUnloadCountryCode.IsValid = false;
				}
			}
		}
	}
}
