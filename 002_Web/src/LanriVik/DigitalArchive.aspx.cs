/*
 * Shows how much archive storage each category uses, compares the total with the licensed quota,
 * and opens modal windows to inspect or delete a category's content. On the first request
 * Page_Load sets icons and delete-column visibility, calls BindForm to fill the size labels, hides
 * rows by licence and certification country, and then stripes the visible rows. BindForm reads
 * every size in bytes from BFDigitalArchive, shows each in GB with a tooltip in the default unit,
 * and flags the used total when it nears or reaches the quota. Each category's details and delete
 * buttons route through OpenDetails and OpenDelete. The Close button either refreshes the main
 * window or closes this one, depending on the session's licence block.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;


using System.Collections.Generic;
using Web.BusinessFunctions;
using Web.WebUserControls;
using HtmlControls = System.Web.UI.HtmlControls;

namespace Web.LanriVik
{
    public class DigitalArchive : WebUIBasePage
    {
        /// <summary>
        /// Returned by the PageOptionID override, so the page reports this identifier to its base
        /// class.
        /// </summary>
        public const string UsedPageOptionID = "utilsDigitalArchive";

        #region Controls

        /// <summary>
        /// Protected fields that ASP.NET binds to the markup controls with the same IDs; renaming
        /// one without renaming the control in the markup leaves the field null.
        /// </summary>
        protected HtmlControls.HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected Label lblHeaderCategory;
        protected Label lblHeaderSize;
        protected Label Label1;
        protected HtmlControls.HtmlTableCell TDDeleteHeader;
        protected Label lblDelete;
        protected HtmlControls.HtmlTableRow TREntity;
        protected Label lblEntity;
        protected Label lblEntityDigitalArchiveValue;
        protected ImageButton ibDetailsEntity;
        protected HtmlControls.HtmlTableCell TDDeleteEntity;
        protected ImageButton ibDeleteEntity;
        protected HtmlControls.HtmlTableRow TRDocuments;
        protected Label lblDocuments;
        protected Label lblDocumentsValue;
        protected ImageButton ibDetailsDocuments;
        protected HtmlControls.HtmlTableCell TDDeleteDocuments;
        protected ImageButton ibDeleteDocuments;
        protected HtmlControls.HtmlTableRow TRElectronicDocuments;
        protected Label lblElectronicDocuments;
        protected Label lblElectronicDocumentsValue;
        protected ImageButton ibElectronicDocuments;
        protected HtmlControls.HtmlTableCell TDDeleteElectronicDocuments;
        protected ImageButton ibDeleteElectronicDocuments;
        protected HtmlControls.HtmlTableRow TRSAFTExport;
        protected Label lblSAFTExport;
        protected Label lblSAFTExportValue;
        protected ImageButton ibSAFTExport;
        protected HtmlControls.HtmlTableCell TDDeleteSAFTExport;
        protected ImageButton ibDeleteSAFTExport;
        protected HtmlControls.HtmlTableRow TRInventoryExport;
        protected Label lblInventoryExport;
        protected Label lblInventoryExportValue;
        protected ImageButton ibInventoryExport;
        protected HtmlControls.HtmlTableCell TDDeleteInventoryExport;
        protected ImageButton ibDeleteInventoryExport;
        protected HtmlControls.HtmlTableRow TRAccountingExport;
        protected Label lblAccountingExport;
        protected Label lblAccountingExportValue;
        protected ImageButton ibAccountingExport;
        protected HtmlControls.HtmlTableCell TDDeleteAccountingExport;
        protected ImageButton ibDeleteAccountingExport;
        protected HtmlControls.HtmlTableRow TRCustomTemplates;
        protected Label lblCustomTemplates;
        protected Label lblCustomTemplatesValue;
        protected ImageButton ibCustomTemplates;
        protected HtmlControls.HtmlTableCell TDDeleteCustomTemplates;
        protected ImageButton ibDeleteCustomTemplates;
        protected Label lblTotalUsed;
        protected Label lblTotalUsedValue;
        protected HtmlControls.HtmlTableCell TDDeleteHeaderFooterTotal;
        protected HtmlControls.HtmlTableRow TRTotal;
        protected Label lblTotalLicensed;
        protected Label lblTotalLicensedValue;
        protected HtmlControls.HtmlTableCell TDDeleteHeaderFooterTotalLicensed;
        protected WebUserControls.wucButton wucButtonClose;

        #endregion

        #region Protected Override Methods

        override protected void OnInit(EventArgs e)
        {
            // Subscribed in OnInit so the handler is attached on every request, postbacks
            // included, before the button's click event is raised later in the page cycle.
            this.wucButtonClose.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            // Runs after base.OnInit, on every request, adding the current style's file-list
            // stylesheet.
            this.AddCSS(this.CurrentSession.Style.FileList);
        }

        /// <summary>
        /// Exposes UsedPageOptionID to the base page; PageOptionAccess, read in Page_Load, belongs
        /// to the same base class.
        /// </summary>
        public override string PageOptionID 
        {
            get { return UsedPageOptionID; }
        }

        #endregion

        #region Event handlers

        protected void Page_Load(object sender, EventArgs e)
        {
            // Everything in this block runs once per load of the page; on postbacks labels,
            // visibility and row classes come back from view state, so the sizes are not
            // recomputed when a details or delete window is used.
            if (!this.IsPostBack)
            {
                // Sets up the close button with the "Close" command that wucButton_OnCommand
                // checks for.
                this.wucButtonClose.InitButton("Close", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);

                // Adjust images

                this.ibDetailsEntity.ImageUrl = this.CurrentSession.Style.ImagesPath + "more.png";
                // Every details button gets the same icon from the current style's images folder.
                this.ibDetailsDocuments.ImageUrl = this.CurrentSession.Style.ImagesPath + "more.png";
                this.ibElectronicDocuments.ImageUrl = this.CurrentSession.Style.ImagesPath + "more.png";
                this.ibSAFTExport.ImageUrl = this.CurrentSession.Style.ImagesPath + "more.png";
                this.ibInventoryExport.ImageUrl = this.CurrentSession.Style.ImagesPath + "more.png";
                this.ibAccountingExport.ImageUrl = this.CurrentSession.Style.ImagesPath + "more.png";
                this.ibCustomTemplates.ImageUrl = this.CurrentSession.Style.ImagesPath + "more.png";

                // Every delete button likewise gets the style's list-delete icon.
                this.ibDeleteEntity.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListDelete.gif";
                this.ibDeleteDocuments.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListDelete.gif";
                this.ibDeleteElectronicDocuments.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListDelete.gif";
                this.ibDeleteSAFTExport.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListDelete.gif";
                this.ibDeleteInventoryExport.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListDelete.gif";
                this.ibDeleteAccountingExport.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListDelete.gif";
                this.ibDeleteCustomTemplates.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListDelete.gif";

                // The delete column's header cell, each row's cell and both footer cells are all
                // hidden together when the user lacks delete access, so the table keeps the same
                // number of columns in every row.
                this.TDDeleteHeader.Visible = this.PageOptionAccess.CanDelete;
                this.TDDeleteEntity.Visible = this.PageOptionAccess.CanDelete;
                this.TDDeleteDocuments.Visible = this.PageOptionAccess.CanDelete;
                this.TDDeleteElectronicDocuments.Visible = this.PageOptionAccess.CanDelete;
                this.TDDeleteSAFTExport.Visible = this.PageOptionAccess.CanDelete;
                this.TDDeleteInventoryExport.Visible = this.PageOptionAccess.CanDelete;
                this.TDDeleteAccountingExport.Visible = this.PageOptionAccess.CanDelete;
                this.TDDeleteCustomTemplates.Visible = this.PageOptionAccess.CanDelete;
                this.TDDeleteHeaderFooterTotal.Visible = this.PageOptionAccess.CanDelete;
                this.TDDeleteHeaderFooterTotalLicensed.Visible = this.PageOptionAccess.CanDelete;

                // Fills all labels, including those in rows hidden just below; BindForm also
                // decides the TRTotal row's visibility itself.
                this.BindForm();

                // The electronic documents row is shown when either the EDI or the PDF licence
                // option is available.
                this.TRElectronicDocuments.Visible = this.CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicDocumentsEDI, cApplicationInfo.eLicenseOptionType.ElectronicDocumentsPDF);
                // The SAF-T and inventory export rows share the same country test, so they always
                // appear or disappear together.
                this.TRSAFTExport.Visible = CertificationTools.HasSAFT(this.CurrentSession.CompanyCertificationCountry);
                this.TRInventoryExport.Visible = CertificationTools.HasSAFT(this.CurrentSession.CompanyCertificationCountry);

                // Without the digital archive licence option the licensed-total caption is swapped
                // for the "total available" text; the value beside it still comes from BindForm.
                if (!this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.DigitalArchive))
                {
                    this.lblTotalLicensed.Text = this.Resource.GetString("UtilsDigitalArchiveTotalAvailable");
                }

                // Adjust rows 

                List<HtmlControls.HtmlTableRow> rows = new List<HtmlControls.HtmlTableRow>(7);

                // The list order matches the order the rows are striped in, so it should follow
                // the table's visual order.
                rows.Add(this.TREntity);
                rows.Add(this.TRDocuments);
                rows.Add(this.TRElectronicDocuments);
                rows.Add(this.TRSAFTExport);
                rows.Add(this.TRInventoryExport);
                rows.Add(this.TRAccountingExport);
                rows.Add(this.TRCustomTemplates);

                // Striping must run after the visibility lines above, because only visible rows
                // flip the flag; hidden rows keep the class from the markup.
                bool alternate = false;

                foreach (HtmlControls.HtmlTableRow row in rows)
                {
                    if (row.Visible)
                    {
                        // The flag flips before the test, so the first visible row gets
                        // FileListRow. For example, with the electronic documents, SAF-T and
                        // inventory rows hidden, Entity gets FileListRow, Documents
                        // FileListAlternateRow, Accounting FileListRow and Custom Templates
                        // FileListAlternateRow.
                        alternate = !alternate;

                        if (alternate)
                        {
                            row.Attributes["class"] = "FileListRow";
                        }
                        else
                        {
                            row.Attributes["class"] = "FileListAlternateRow";
                        }
                    }
                }
            }

            // Outside the first-load block, so the Escape key override is registered on every
            // request, postbacks included.
            this.OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Fills every size label and the usage caption. Values are fetched in bytes and converted
        /// only for display, so the threshold tests below compare raw byte totals.
        /// </summary>
        private void BindForm()
        {
            decimal 
                totalUsedEntity, totalUsedDocuments, totalUsedElectronicDocuments, totalUsedSAFTExport, totalUsedInventoryExport, totalUsedCustomTemplatesReportTemplates,
                totalUsedCustomTemplatesEmailTemplates, totalUsedCustomTemplatesPrintLabelsTemplates, totalUsedCustomTemplatesBackgroundDesign,
                totalUsedAccountingExport, totalUsedTotal;

            BFDigitalArchive bfDigitalArchive = new BFDigitalArchive(this.CompanyDatabase);

            // The service returns the overall total itself; it is not summed here, and the four
            // custom template parts are the only values this page adds together.
            bfDigitalArchive.GetContentSize(out totalUsedEntity, out totalUsedDocuments, out totalUsedElectronicDocuments, out totalUsedSAFTExport, out totalUsedInventoryExport, out totalUsedCustomTemplatesReportTemplates, out totalUsedCustomTemplatesEmailTemplates, out totalUsedCustomTemplatesPrintLabelsTemplates, out totalUsedCustomTemplatesBackgroundDesign, out totalUsedAccountingExport, out totalUsedTotal, eMemorySizeUnit.Bytes);

            // Each value label shows the size in GB while its tooltip uses
            // eMemorySizeUnit.Default; every row repeats this pattern.
            this.lblEntityDigitalArchiveValue.Text = Global.GetFormatedMemorySize(this.Resource, totalUsedEntity, eMemorySizeUnit.GBytes);
            this.lblEntityDigitalArchiveValue.ToolTip = Global.GetFormatedMemorySize(this.Resource, totalUsedEntity, eMemorySizeUnit.Default);

            this.lblDocumentsValue.Text = Global.GetFormatedMemorySize(this.Resource, totalUsedDocuments, eMemorySizeUnit.GBytes);
            this.lblDocumentsValue.ToolTip = Global.GetFormatedMemorySize(this.Resource, totalUsedDocuments, eMemorySizeUnit.Default);

            this.lblElectronicDocumentsValue.Text = Global.GetFormatedMemorySize(this.Resource, totalUsedElectronicDocuments, eMemorySizeUnit.GBytes);
            this.lblElectronicDocumentsValue.ToolTip = Global.GetFormatedMemorySize(this.Resource, totalUsedElectronicDocuments, eMemorySizeUnit.Default);
            
            this.lblSAFTExportValue.Text = Global.GetFormatedMemorySize(this.Resource, totalUsedSAFTExport, eMemorySizeUnit.GBytes);
            this.lblSAFTExportValue.ToolTip = Global.GetFormatedMemorySize(this.Resource, totalUsedSAFTExport, eMemorySizeUnit.Default);

            this.lblInventoryExportValue.Text = Global.GetFormatedMemorySize(this.Resource, totalUsedInventoryExport, eMemorySizeUnit.GBytes);
            this.lblInventoryExportValue.ToolTip = Global.GetFormatedMemorySize(this.Resource, totalUsedInventoryExport, eMemorySizeUnit.Default);

            this.lblAccountingExportValue.Text = Global.GetFormatedMemorySize(this.Resource, totalUsedAccountingExport, eMemorySizeUnit.GBytes);
            this.lblAccountingExportValue.ToolTip = Global.GetFormatedMemorySize(this.Resource, totalUsedAccountingExport, eMemorySizeUnit.Default);

            // The custom templates row shows one figure, the sum of report, e-mail, print label
            // and background design templates, for both the text and the tooltip.
            this.lblCustomTemplatesValue.Text = Global.GetFormatedMemorySize(this.Resource, totalUsedCustomTemplatesReportTemplates + totalUsedCustomTemplatesEmailTemplates + totalUsedCustomTemplatesPrintLabelsTemplates + totalUsedCustomTemplatesBackgroundDesign, eMemorySizeUnit.GBytes);
            this.lblCustomTemplatesValue.ToolTip = Global.GetFormatedMemorySize(this.Resource, totalUsedCustomTemplatesReportTemplates + totalUsedCustomTemplatesEmailTemplates + totalUsedCustomTemplatesPrintLabelsTemplates + totalUsedCustomTemplatesBackgroundDesign, eMemorySizeUnit.Default);

            this.lblTotalUsedValue.Text = Global.GetFormatedMemorySize(this.Resource, totalUsedTotal, eMemorySizeUnit.GBytes);
            this.lblTotalUsedValue.ToolTip = Global.GetFormatedMemorySize(this.Resource, totalUsedTotal, eMemorySizeUnit.Default);

            // The quota is read through this.Database and the registration, not the company
            // database used for the sizes above.
            decimal totalLicensed = bfDigitalArchive.GetTotalLicensed(this.Database, this.CurrentSession.ApplicationInfo.Registration, eMemorySizeUnit.Bytes);

            this.lblTotalLicensedValue.Text = Global.GetFormatedMemorySize(this.Resource, totalLicensed, eMemorySizeUnit.GBytes);
            this.lblTotalLicensedValue.ToolTip = Global.GetFormatedMemorySize(this.Resource, totalLicensed, eMemorySizeUnit.Default);

            // The guard keeps the percentage from dividing by zero when no quota is found. For
            // example, if the conversions yield 5 GB used of 20 GB, percentage is 5 * 100 / 20 =
            // 25 and the caption becomes the "total used" text followed by the formatted
            // percentage, as in "(25%)".
            if (totalLicensed > 0)
            {
                decimal inGB = BFDigitalArchive.GetInUnit(totalUsedTotal, eMemorySizeUnit.Bytes, eMemorySizeUnit.GBytes);
                decimal totalLicensedInGB = BFDigitalArchive.GetInUnit(totalLicensed, eMemorySizeUnit.Bytes, eMemorySizeUnit.GBytes);
                decimal percentage = inGB * 100 / totalLicensedInGB;

                this.lblTotalUsed.Text = this.Resource.GetString("UtilsDigitalArchiveTotalUsed") + " (" + Global.GetFormatedPercentage(percentage) + "%)";
            }

            // The TRTotal row is hidden when the quota is zero or negative.
            this.TRTotal.Visible = totalLicensed > 0;

            if (totalLicensed > 0)
            {
                // Recomputed from the byte values rather than reusing the GB percentage above.
                // Example: 19 of 20 units gives 95, which is over 90 and under 100, so the
                // "almost" branch runs; exactly 90 triggers neither branch, and 20 of 20 gives
                // 100, which counts as exceeded.
                decimal given = totalUsedTotal * 100 / totalLicensed;

                if (given >= 100)
                {
                    // Appended with a leading space so any class already on the label is kept.
                    this.lblTotalUsedValue.CssClass += " cDigitalArchiveExceeded";
                }
                else if (given > 90)
                {
                    // Only this branch adds the warning icon; an exceeded quota gets the exceeded
                    // class but no icon.
                    this.lblTotalUsedValue.CssClass += " cDigitalArchiveAlmost";
                    // Label text is rendered without HTML encoding, so the non-breaking space and
                    // image markup appear as an icon after the caption.
                    this.lblTotalUsed.Text += String.Format("&nbsp;<img style='align:absmiddle' src='{0}warningSmall.png' />", this.CurrentSession.Style.ImagesPath);
                }
            }
        }

        #endregion

        #region Open Details/Delete

        protected void ibDetailsEntity_Click(object sender, ImageClickEventArgs e)
        {
            this.OpenDetails(DigitalArchiveDetails.eDetailsType.Entity, this.Resource.GetString("UtilsDigitalArchiveEntity"));
        }

        protected void ibDetailsDocuments_Click(object sender, ImageClickEventArgs e)
        {
            this.OpenDetails(DigitalArchiveDetails.eDetailsType.Documents, this.Resource.GetString("UtilsDigitalArchiveDocuments"));
        }

        protected void ibElectronicDocuments_Click(object sender, ImageClickEventArgs e)
        {
            this.OpenDetails(DigitalArchiveDetails.eDetailsType.ElectronicDocuments, this.Resource.GetString("UtilsDigitalArchiveElectronicDocuments"));
        }

        protected void ibSAFTExport_Click(object sender, ImageClickEventArgs e)
        {
            this.OpenDetails(DigitalArchiveDetails.eDetailsType.SAFTExport, this.Resource.GetString("UtilsDigitalArchiveSAFTExport"));
        }

        protected void imInventoryExport_Click(object sender, ImageClickEventArgs e)
        {
            this.OpenDetails(DigitalArchiveDetails.eDetailsType.InventoryExport, this.Resource.GetString("UtilsDigitalArchiveInventoryExport"));
        }

        protected void ibAccountingExport_Click(object sender, ImageClickEventArgs e)
        {
            this.OpenDetails(DigitalArchiveDetails.eDetailsType.AccountingExport, this.Resource.GetString("UtilsDigitalArchiveAccountingExport"));
        }

        protected void ibCustomTemplates_Click(object sender, ImageClickEventArgs e)
        {
            // Custom templates is the only category that passes extra width, giving a details
            // window 850 + 85 = 935 wide.
            this.OpenDetails(DigitalArchiveDetails.eDetailsType.CustomTemplates, this.Resource.GetString("UtilsDigitalArchiveCustomTemplates"), 85);
        }

        /// <summary>
        /// Opens a modal, draggable window named DigitalArchiveDetails, titled with the menu text,
        /// " - " and the category title. The category goes in the type query parameter via
        /// AsValuedString, and the window is 850 plus extraWidth wide by 390 high.
        /// </summary>
        private void OpenDetails(DigitalArchiveDetails.eDetailsType detailsType, string title, int extraWidth = 0)
        {
            this.Window.Open("DigitalArchiveDetails",
                this.Resource.GetString("MenuUtilsDigitalArchive") + " - " + title,
                String.Format("{0}DigitalArchiveDetails.aspx?type={1}", this.CurrentSession.Path.HTTP.LanriVik, detailsType.AsValuedString()),
                850 + extraWidth, 390,
                cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
        }

        /// <summary>
        /// Unlike OpenDetails, this sends the category as a byte under detailsType and passes this
        /// window's ID as parentID. The two target pages take the same enum under different
        /// parameter names and encodings, so a change here must match what each page reads.
        /// </summary>
        private void OpenDelete(DigitalArchiveDetails.eDetailsType type, string title)
        {
            this.Window.Open("DigitalArchiveDetailsDelete",
                this.Resource.GetString("MenuUtilsDigitalArchiveDeleteTitle") + " - " + title,
                String.Format("{0}DigitalArchiveDetailsDelete.aspx?detailsType={1}&parentID={2}", this.CurrentSession.Path.HTTP.LanriVik, type.AsByte(), this.Window.ID),
                350, 160,
                cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
        }

        /// <summary>
        /// Each delete button sits in a cell that is rendered only when CanDelete was true at first
        /// load, and every handler differs only in the category and title it passes.
        /// </summary>
        protected void ibDeleteEntity_Click(object sender, ImageClickEventArgs e)
        {
           this.OpenDelete(DigitalArchiveDetails.eDetailsType.Entity, this.Resource.GetString("UtilsDigitalArchiveEntity"));
        }

        protected void ibDeleteDocuments_Click(object sender, ImageClickEventArgs e)
        {
            this.OpenDelete(DigitalArchiveDetails.eDetailsType.Documents, this.Resource.GetString("UtilsDigitalArchiveDocuments"));
        }

        protected void ibDeleteElectronicDocuments_Click(object sender, ImageClickEventArgs e)
        {
            this.OpenDelete(DigitalArchiveDetails.eDetailsType.ElectronicDocuments, this.Resource.GetString("UtilsDigitalArchiveElectronicDocuments"));
        }

        protected void ibDeleteSAFTExport_Click(object sender, ImageClickEventArgs e)
        {
            this.OpenDelete(DigitalArchiveDetails.eDetailsType.SAFTExport, this.Resource.GetString("UtilsDigitalArchiveSAFTExport"));
        }

        protected void ibDeleteInventoryExport_Click(object sender, ImageClickEventArgs e)
        {
            this.OpenDelete(DigitalArchiveDetails.eDetailsType.InventoryExport, this.Resource.GetString("UtilsDigitalArchiveInventoryExport"));
        }

        protected void ibDeleteAccountingExport_Click(object sender, ImageClickEventArgs e)
        {
            this.OpenDelete(DigitalArchiveDetails.eDetailsType.AccountingExport, this.Resource.GetString("UtilsDigitalArchiveAccountingExport"));
        }

        protected void ibDeleteCustomTemplates_Click(object sender, ImageClickEventArgs e)
        {
            this.OpenDelete(DigitalArchiveDetails.eDetailsType.CustomTemplates, this.Resource.GetString("UtilsDigitalArchiveCustomTemplates"));
        }

        #endregion

        /// <summary>
        /// Only the "Close" command is handled; any other command is ignored.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Close")
            {
                // When the session is blocked by the digital archive licence, the main window is
                // refreshed with false instead of this window being closed.
                if (this.CurrentSession.BlockedByDigitalArchiveLicense)
                {
                    this.Window.RefreshMain(false);
                }
                else
                {
                    this.Window.Close();
                }
            }
        }
    }
}
