/*
 * Lists the documents related to one document header, whose ID is the page operation ID, with one
 * table row per relation. The table is rebuilt in PreRender on every request, since rows added to
 * an HtmlTable in code are not kept across postbacks. The Close button registers a script that
 * calls HideRelatedDocuments on the parent window and sets closing, so that request skips drawing
 * the table.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;
using Web.WebUserControls;
using System.ServiceModel.Channels;
using Web.BusinessFunctions;
using System.Linq;

namespace Web.MTransactions
{
	public partial class EntityCurrentAccountRelatedDocuments : WebUIBasePage
	{
		private BFDocument bfDoc;
		/// <summary>
		/// Set only by the Close command; read in PreRender, which runs after the click event.
		/// </summary>
		private bool closing;

		protected override void OnInit(EventArgs e)
		{
			wucButtonClose.OnButtonClick += wucButton_OnCommand;

			base.OnInit(e);

			bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);
			AddCSS(CurrentSession.Style.FileList);
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				wucButtonClose.InitButton("Close", "", wucButton.eType.Normal, wucButton.eState.Enable);
				wucButtonClose.Linkbutton.Focus();
			}
			OverrideFormKeyEscape(Window.GetCloseScript());
		}
		protected void Page_PreRender(object sender, EventArgs e)
		{
			if (!closing)
			{
				DrawRelatedDocuments();
			}
		}

		/// <summary>
		/// One row per document the document of the movement (the page operation ID) is related
		/// to: its type and number, currency, total and the part of it the relation covers.
		/// </summary>
		private void DrawRelatedDocuments()
		{
			// A missing operation ID becomes 0.
			int documentHeaderID = PageOperationID ?? 0;
			bool even = true;

			// Relations where this document is the source, in ID order. The target header and its
			// currency are each loaded with Single, which requires exactly one match.
			foreach (DocumentRelation documentRelation in CompanyDatabase.DocumentRelations.Where(dr => dr.SourceDocumentHeaderID == documentHeaderID).OrderBy(dr => dr.ID))
			{
				DocumentHeader relatedDocument = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == documentRelation.TargetDocumentHeaderID).Single();
				Currency currency = CompanyDatabase.Currencies.Where(c => c.ID == relatedDocument.DocumentCurrencyID).Single();

				System.Web.UI.HtmlControls.HtmlTableRow row = HTMLTools.CreateNewRow(even);
				// Alternates the row style between even and odd rows.
				even = !even;

				HTMLTools.AddCell(row, "cEntityCurrentAccountRelatedDocumentsDocNumber", string.Format("{0} {1}", relatedDocument.DocumentType.Code, bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, relatedDocument)), "left");
				HTMLTools.AddCell(row, "cEntityCurrentAccountRelatedDocumentsCurrency", currency.CurrencyCode, "center");
				// The total and the amount covered by the relation both use the related document's
				// currency decimals.
				HTMLTools.AddCell(row, "cEntityCurrentAccountRelatedDocumentsTotal", relatedDocument.Total.ToString(Global.GetValueStringFormat(currency.DocumentDecimals, true)), "right");
				HTMLTools.AddCell(row, "cEntityCurrentAccountRelatedDocumentsTotalReference", documentRelation.TotalInTargetDocumentCurrency.ToString(Global.GetValueStringFormat(currency.DocumentDecimals, true)), "right");

				TABLERelatedDocuments.Rows.Add(row);
			}
		}

		private void wucButton_OnCommand(string command, string argument)
		{
			switch (command)
			{
				case "Close":
					{
						ClientScript.RegisterClientScriptBlock(GetType(), "HideWindow", "parent.HideRelatedDocuments();", true);
						closing = true;
						break;
					}
			}
		}
	}
}
