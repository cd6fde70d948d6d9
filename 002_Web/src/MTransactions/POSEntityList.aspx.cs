/*
 * Builds the point-of-sale customer picker: a list of active customers and customer-suppliers, ten
 * per page, that can be filtered and paged. The page requires a POS mode flag and an open document
 * header in session, and sends the user to the main page if either is missing.
 * StartEntityListFilter counts the matches, stores the page count, current page and filter text in
 * session, and renders the first page. The First, Prev, Next and Last handlers read those session
 * values back and call BindEntitiesList. BindEntitiesList runs the query again for one page and
 * writes the result as HTML into placeholders.
 */
using System;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using DorneTia;
using System.Data.Linq;
using Web.BusinessFunctions;

namespace Web.MTransactions
{
    public partial class POSEntityList : WebUIBasePage
    {
        /// <summary>
        /// Document being edited, taken from Session["POS"] by LoadDocument; its current-account
        /// transaction type decides whether blocked entities are listed.
        /// </summary>
        DorneTia.DocumentHeader DocumentHeader;
        /// <summary>
        /// Created on every request in Page_Load, after the document is loaded. Event handlers run
        /// after Page_Load, so both list-building methods can rely on it being set.
        /// </summary>
        Web.BusinessFunctions.BFDocument bfDoc;
        /// <summary>
        /// Value of the "from" query parameter. The value "1" selects the row click handler that
        /// passes the full entity details; any other value passes only the code.
        /// </summary>
        private string camefrom = "";

        protected override void OnInit(EventArgs e)
        {
            // The check runs before base.OnInit, so a request outside POS mode is redirected
            // before the base page initialises. Redirect with true ends the response.
            if (Session["POSFBMODE"] == null)
            {
                Response.Redirect("../MainPage.aspx", true);
            }

            base.OnInit(e);

            camefrom = Request.QueryString["from"];
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            AddCSS(CurrentSession.Style.POS);
            AddCSS(CurrentSession.Style.POSNano);
            AddCSS(CurrentSession.Style.POSOverlay);

            AddJS(CurrentSession.Script.POSJQuery, null);
            AddJS(CurrentSession.Script.POSJQueryManoscroller, null);
            AddJS(CurrentSession.Script.POSOverthrow, null);
            AddJS(CurrentSession.Script.POSUtils, null);

            AddCSS(CurrentSession.Style.POSModal);
            AddJS(CurrentSession.Script.POSABModal, null);

            // Adds inline CSS for the scrollbar pane. For example, an opacity of 35 becomes 0.35.
            // The comma-to-dot replace keeps the CSS valid when the culture writes "0,35".
            if (CurrentSession.TerminalConfiguration.VisualInterface != null)
                this.Page.Header.Controls.Add(new LiteralControl(@"<style type='text/css'>
                            .nano > .pane {
                          background : rgba(0,0,0,"+( CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarOpacity / (double)100).ToString().Replace(',','.')+@");
                          width      : "+ CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarWidth.ToString() +@"px;
                        }
                        .nano > .pane > .slider {
                          background: rgba(0,0,0,.10);
                        }
                    </style>
                        "));

            // Without a document header the blocked-entity rules cannot be evaluated, so the page
            // leaves.
            if (!LoadDocument())
            {
                Response.Redirect("../MainPage.aspx", true);
            }

            // Built only after LoadDocument has returned true.
            bfDoc = new BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration);
            
            // On postbacks the list is not rebuilt here. Each click handler renders the page it
            // needs.
            if (!IsPostBack)
            {
                // The "s" parameter lets the caller pre-fill the filter box.
                if (Request.QueryString["s"] != null)
                    txtEntitiesNameFilter.Text = Request.QueryString["s"];
                else
                    txtEntitiesNameFilter.Text = "";

                // When a critical message is pending, the filter is not stored and no list is
                // rendered.
                if (Session["POSCriticalMessage"] != null) return;

                Session["POSEntitiesListCurrentFilter"] = txtEntitiesNameFilter.Text;

                StartEntityListFilter();
            }
        }

        /// <summary>
        /// Returns true only when the session holds a document header that is not null.
        /// </summary>
        private bool LoadDocument()
        {
            if (Session["POS"] != null)
                DocumentHeader = (DorneTia.DocumentHeader)Session["POS"];
            if (DocumentHeader == null)
                return false;
            else return true;
        }

        /// <summary>
        /// Applies the typed filter and starts again from page 0.
        /// </summary>
        protected void lnkModalEntitiesFilter_Click(object sender, EventArgs e)
        {
            if (Session["POSCriticalMessage"] != null) return;

            Session["POSEntitiesListCurrentFilter"] = txtEntitiesNameFilter.Text;

            StartEntityListFilter();

        }

        protected void lnkModalEntitiesFirst_Click(object sender, EventArgs e)
        {
            if (Session["POSCriticalMessage"] != null) return;
            // Convert.ToInt32 turns a missing session value into 0.
            int currentpage = Convert.ToInt32(Session["POSEntitiesListCurrentPage"]);
            int totalpages = Convert.ToInt32(Session["POSEntitiesListTotalPages"]);

            // Moves any positive page back to 0.
            if (currentpage > 0)
                currentpage = 0;

            Session["POSEntitiesListCurrentPage"] = currentpage;

            BindEntitiesList(currentpage, totalpages);

        }
        protected void lnkModalEntitiesPrev_Click(object sender, EventArgs e)
        {
            int currentpage = Convert.ToInt32(Session["POSEntitiesListCurrentPage"]);
            int totalpages = Convert.ToInt32(Session["POSEntitiesListTotalPages"]);

            // Stops at page 0.
            if (currentpage > 0)
                currentpage -= 1;

            Session["POSEntitiesListCurrentPage"] = currentpage;

            BindEntitiesList(currentpage, totalpages);
        }
        protected void lnkModalEntitiesNext_Click(object sender, EventArgs e)
        {
            int currentpage = Convert.ToInt32(Session["POSEntitiesListCurrentPage"]);
            int totalpages = Convert.ToInt32(Session["POSEntitiesListTotalPages"]);

            // totalpages is the index of the last page, so Next stops there.
            if (currentpage < totalpages)
                currentpage += 1;

            Session["POSEntitiesListCurrentPage"] = currentpage;

            BindEntitiesList(currentpage, totalpages);
        }
        protected void lnkModalEntitiesLast_Click(object sender, EventArgs e)
        {
            int currentpage = Convert.ToInt32(Session["POSEntitiesListCurrentPage"]);
            int totalpages = Convert.ToInt32(Session["POSEntitiesListTotalPages"]);

            // Jumps straight to the last page index.
            if (currentpage < totalpages)
                currentpage = totalpages;

            Session["POSEntitiesListCurrentPage"] = currentpage;

            BindEntitiesList(currentpage, totalpages);
        }

        private void StartEntityListFilter()
        {

            int currentpage = 0;

            // Base query: active entities of type Customer or CustomerAndSupplier, ordered by
            // name.
            var entities_list = CompanyDatabase.Entities.Where(e => e.IsActive == true && (e.EntityType == (int)eEntityType.Customer || e.EntityType == (int)eEntityType.CustomerAndSupplier)).OrderBy(e => e.Name).Skip(0);

            // When the current transaction type is not allowed for blocked customers, blocked
            // plain customers are removed. Customer-suppliers are left for the next check.
            if(!bfDoc.AllowedDocumentTypeForBlockedEntity(eEntityType.Customer, DocumentHeader.CurrentAccountTransactionType))
                entities_list = entities_list.Where(e => e.EntityType == (int)eEntityType.CustomerAndSupplier || (e.EntityType == (int)eEntityType.Customer && e.IsBlocked == false));

            // Same rule for customer-suppliers; plain customers pass through unchanged.
            if (!bfDoc.AllowedDocumentTypeForBlockedEntity(eEntityType.CustomerAndSupplier, DocumentHeader.CurrentAccountTransactionType))
                entities_list = entities_list.Where(e => e.EntityType == (int)eEntityType.Customer || (e.EntityType == (int)eEntityType.CustomerAndSupplier && e.IsBlocked == false));

            // Matches the filter as a substring of the name or tax ID, or checks whether Phone
            // contains the encrypted form of the filter text.
            if (Convert.ToString(Session["POSEntitiesListCurrentFilter"]) != "")
            {
                entities_list = entities_list.Where(e => e.Name.Contains(Convert.ToString(Session["POSEntitiesListCurrentFilter"]))
                    || e.TaxPayerID.Contains(Convert.ToString(Session["POSEntitiesListCurrentFilter"]))
                    || e.Phone.Contains(Encryption.GenericEncryptWithKey(Convert.ToString(Session["POSEntitiesListCurrentFilter"]))));
            }

            // Page count is stored as a zero-based last index. For example, 25 matches gives
            // (24)/10 = 2, so pages 0 to 2. With 0 matches, -1/10 truncates to 0, so one empty
            // page.
            int totalpages = ((entities_list.Count() - 1) / 10);

            Session["POSEntitiesListTotalPages"] = totalpages;

            Session["POSEntitiesListCurrentPage"] = currentpage;

            // Stores the text-box value again. BindEntitiesList reads the filter from session, not
            // from this text box.
            Session["POSEntitiesListCurrentFilter"] = txtEntitiesNameFilter.Text;

            BindEntitiesList(0, totalpages);
        }

        /// <summary>
        /// Repeats the query built in StartEntityListFilter. Here, though, phone matching compares
        /// the whole encrypted Phone or MobilePhone value with the encrypted filter instead of
        /// searching for a substring. Any change to the filtering rules must be made in both
        /// methods so that the page count and the listed rows agree.
        /// </summary>
        private void BindEntitiesList(int currentpage, int totalpages)
        {
            var entities_list = CompanyDatabase.Entities.Where(e => e.IsActive == true && (e.EntityType == (int)eEntityType.Customer || e.EntityType == (int)eEntityType.CustomerAndSupplier)).OrderBy(e => e.Name).Skip(0);

            if (!bfDoc.AllowedDocumentTypeForBlockedEntity(eEntityType.Customer, DocumentHeader.CurrentAccountTransactionType))
                entities_list = entities_list.Where(e => e.EntityType == (int)eEntityType.CustomerAndSupplier || (e.EntityType == (int)eEntityType.Customer && e.IsBlocked == false));

            if (!bfDoc.AllowedDocumentTypeForBlockedEntity(eEntityType.CustomerAndSupplier, DocumentHeader.CurrentAccountTransactionType))
                entities_list = entities_list.Where(e => e.EntityType == (int)eEntityType.Customer || (e.EntityType == (int)eEntityType.CustomerAndSupplier && e.IsBlocked == false));

            if (Convert.ToString(Session["POSEntitiesListCurrentFilter"]) != "")
            {
                entities_list = entities_list.Where(e => e.Name.Contains(Convert.ToString(Session["POSEntitiesListCurrentFilter"]))
                    || e.TaxPayerID.Contains(Convert.ToString(Session["POSEntitiesListCurrentFilter"]))
                    || e.Phone == Encryption.GenericEncryptWithKey(Convert.ToString(Session["POSEntitiesListCurrentFilter"]))
                    || e.MobilePhone == Encryption.GenericEncryptWithKey(Convert.ToString(Session["POSEntitiesListCurrentFilter"])));
            }

            // Takes the requested ten-row slice. For example, page 2 skips 20 rows.
            entities_list = entities_list.Skip(currentpage * 10).Take(10);

            string tableStr = "<table id='TableEntitiesList' style='width:0px;table-layout:fixed;'>";
            tableStr += string.Format("<tr><th>{0}</th><th>{1}</th><th>{2}</th><th>{3}</th><th>{4}</th><th>{5}</th></tr>",
               Resource.GetString("POSTableEntitiesListTableHeaderCode"),
               Resource.GetString("POSTableEntitiesListTableHeaderName"),
               Resource.GetString("POSTableEntitiesListTableHeaderTaxPayerID"),
               Resource.GetString("POSTableEntitiesListTableHeaderAddress"),
               Resource.GetString("EntityPhone"),
               Resource.GetString("EntityMobilePhone")
               );

            int i = 0;
            foreach (var item in entities_list)
            {
                // Odd rows get class 'alt' for striping. Every value placed in onclick goes
                // through JsArg, and every cell is HTML-encoded.
                if (camefrom == "1")
                {
                    // Address and zip code are stored encrypted and decrypted only for display.
                    // The SAF-T flag is lowercased so it reads as a JavaScript true or false.
                    tableStr += "<tr " + (i % 2 != 0 ? "class='alt' " : "") + " onclick=\"ChooseEntityEdit(" +
                        item.ID.ToString() + ",'" + JsArg(item.Code.ToString()) + "','" +
                        JsArg(item.Name) + "','" + JsArg(Encryption.GenericDecryptWithKey(item.Address)) + "','" +
                        JsArg(Encryption.GenericDecryptWithKey(item.ZipCode)) + "','" +
                        JsArg(item.TaxPayerID) +"',"+
                        item.CountryID.ToString() + ","+
                        CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry).ToString().ToLower()+
                        " );\"><td>" + HttpUtility.HtmlEncode(item.Code.ToString()) + "</td>" +
                        "<td>" + HttpUtility.HtmlEncode(item.Name) + "</td>" +
                        "<td>" + HttpUtility.HtmlEncode(item.TaxPayerID) + "</td>" +
                        "<td>" + HttpUtility.HtmlEncode(Encryption.GenericDecryptWithKey(item.Address)) + "</td>" +
                        "<td>" + HttpUtility.HtmlEncode(Encryption.GenericDecryptWithKey(item.Phone)) + "</td>" +
                        "<td>" + HttpUtility.HtmlEncode(Encryption.GenericDecryptWithKey(item.MobilePhone)) + "</td>" +
                        "</tr>";
                }
                else
                {
                    tableStr += "<tr " + (i % 2 != 0 ? "class='alt' " : "") + " onclick=\"IFrameChooseEntityEdit('" +
                        JsArg(item.Code.ToString()) + "');\"><td>" + HttpUtility.HtmlEncode(item.Code.ToString()) + "</td>" +
                        "<td>" + HttpUtility.HtmlEncode(item.Name) + "</td>" +
                        "<td>" + HttpUtility.HtmlEncode(item.TaxPayerID) + "</td>" +
                        "<td>" + HttpUtility.HtmlEncode(Encryption.GenericDecryptWithKey(item.Address)) + "</td>" +
                        "<td>" + HttpUtility.HtmlEncode(Encryption.GenericDecryptWithKey(item.Phone)) + "</td>" +
                        "<td>" + HttpUtility.HtmlEncode(Encryption.GenericDecryptWithKey(item.MobilePhone)) + "</td>" +
                        "</tr>";
                }

                i++;
            }

            // Pads the table to ten rows. For example, 3 results add blank rows 3 to 9, and
            // striping continues by row parity.
            for (int j = i; j < 10; j++)
            {
                tableStr += "<tr " + (j % 2 != 0 ? "class='alt' " : "") + "><td>" + "&nbsp" + "</td>" +
                   "<td>" + "&nbsp" + "</td>" +
                   "<td>" + "&nbsp" + "</td>" +
                   "<td>" + "&nbsp" + "</td>" +
                   "<td>" + "&nbsp" + "</td>" +
                   "<td>" + "&nbsp" + "</td>" +
                   "</tr>";
            }

            tableStr += "</table>";

            // The table is added as a literal control each time a page is bound. The placeholder
            // holds only what this request adds.
            phModalEntitiesList.Controls.Add(new LiteralControl(tableStr));

            // Shows the page numbers starting from 1, for example "1 / 3" for page 0 of three.
            phModalEntitiesListPages.Controls.Add(new LiteralControl(string.Format("{0} / {1}", currentpage + 1, totalpages + 1)));

            // Refreshes the update panel so the new page number is shown.
            panelEntitiesListPages.Update();

        }

        /// <summary>
        /// Escapes the value first for a single-quoted JavaScript string, then for the
        /// double-quoted HTML onclick attribute that contains that string.
        /// </summary>
        private static string JsArg(string value)
        {
            return HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(value));
        }

    }
}
