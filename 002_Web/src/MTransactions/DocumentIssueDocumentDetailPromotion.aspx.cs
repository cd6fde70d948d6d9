/*
 * Shows, in a popup, a one-line description of the promotion applied to a document line, and
 * closes the popup when there is nothing to describe. OnInit reads the numeric type query
 * parameter, then LoadDocument takes the document header and currency from session and pulls the
 * promotion fields from the source that type selects: the database row, the line being edited in
 * session, or the order or stock import entry in session. GetPromotionInfo turns those fields into
 * a localized text, converting the promotion's stored price into the document currency for
 * fixed-price promotions. Page_Load only wires the close button and the Escape key.
 */
namespace Web.MTransactions
{
    using System;
    using System.Linq;
    using System.Data.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    using DorneTia;
    using Web.BusinessFunctions;

    public partial class DocumentIssueDocumentDetailPromotion : WebUIBasePage
    {
        /// <summary>
        /// Values count from 0 in declaration order, so type=1 in the query string selects
        /// DocumentDetail and 2, 3 and 4 select the order, stock and document import cases;
        /// EditingDocumentDetail (0) has no branch in LoadDocument, so it sets no text and the
        /// popup closes.
        /// </summary>
        private enum eEditingType
        {
            EditingDocumentDetail,
            DocumentDetail,
            OrderImportArticle,
            StockImportArticle,
            DocumentImportArticle
        }
        /// <summary>
        /// Without a type in the query string the line is looked up as a plain detail, by
        /// PageOperationID or from session.
        /// </summary>
        private eEditingType EditingType = eEditingType.DocumentDetail;
        private DocumentHeader DocumentHeader;
        // Estes campos estão a ser usados para calcular a promoção fixed price por moeda.
        private Currency DocumentCurrency;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            if (Request.QueryString["type"] != null)
            {
                // Convert.ToByte throws on text that is not a whole number from 0 to 255, so a
                // malformed type fails the request instead of falling back to the default.
                EditingType = (eEditingType)Convert.ToByte(Request.QueryString["type"]);
            }

            AddCSS(CurrentSession.Style.DocumentIssue);

            // Loading runs during init, so the label is filled, or Window.Close issued, before
            // Page_Load runs.
            LoadDocument();
        }

        private void LoadDocument()
        {
            if (Session["Document"] != null)
            {
                DocumentHeader = (DocumentHeader)Session["Document"];

                // The currency comes from the DocumentForeign session entry and is the one the
                // fixed-amount and fixed-price texts are shown in.
                cDocumentForeign DocumentForeign = (cDocumentForeign)Session["DocumentForeign"];

                DocumentCurrency = DocumentForeign.DocumentCurrency;
            }

            if (DocumentHeader != null)
            {
                // Both cases read the same fields: a line with a nonzero PageOperationID is read
                // from the database, while one without is read from the DocumentDetail session
                // entry.
                if (EditingType == eEditingType.DocumentDetail || EditingType == eEditingType.DocumentImportArticle)
                {
                    // Procurar na BD, caso já exista
                    if (PageOperationID != null && PageOperationID != 0)
                    {
                        IQueryable<DocumentDetail> query = CompanyDatabase.DocumentDetails.Where(dd => dd.ID == PageOperationID);
                        // If no row has that ID the label gets no text and the popup closes below.
                        if (query.Any())
                        {
                            DocumentDetail DocumentDetail = query.First();

                            // Promotions
                            lblPromotion.Text = GetPromotionInfo(
                            DocumentDetail.PromotionID,
                            (ePromotionType)DocumentDetail.PromotionType,
                            DocumentDetail.PromotionDiscountPercentage,
                            DocumentDetail.PromotionDiscountFixedAmount,
                            DocumentDetail.PromotionPriceType,
                            DocumentDetail.PromotionTakeX,
                            DocumentDetail.PromotionPayY,
                            DocumentCurrency);
                        }
                    }
                    else
                    {
                        cEditingDocumentDetail EditingDocumentDetail = (cEditingDocumentDetail)Session["DocumentDetail"];

                        // Promotions
                        lblPromotion.Text = GetPromotionInfo(
                            EditingDocumentDetail.PromotionID,
                            EditingDocumentDetail.PromotionType,
                            EditingDocumentDetail.PromotionDiscountPercentage,
                            EditingDocumentDetail.PromotionDiscountFixedAmount,
                            EditingDocumentDetail.PromotionPriceType,
                            EditingDocumentDetail.PromotionTakeX,
                            EditingDocumentDetail.PromotionPayY,
                            DocumentCurrency);
                    }
                }
                else if (EditingType == eEditingType.OrderImportArticle)
                {
                    DocumentIssueImportOrders.cImportArticle DocumentIssueImportArticle = (DocumentIssueImportOrders.cImportArticle)Session["DocumentImportOrdersDetail"];

                    // Promotions
                    lblPromotion.Text = GetPromotionInfo(
                        DocumentIssueImportArticle.EditingOrderDocumentDetail.PromotionID,
                        DocumentIssueImportArticle.EditingOrderDocumentDetail.PromotionType,
                        DocumentIssueImportArticle.EditingOrderDocumentDetail.PromotionDiscountPercentage,
                        DocumentIssueImportArticle.EditingOrderDocumentDetail.PromotionDiscountFixedAmount,
                        DocumentIssueImportArticle.EditingOrderDocumentDetail.PromotionPriceType,
                        DocumentIssueImportArticle.EditingOrderDocumentDetail.PromotionTakeX,
                        DocumentIssueImportArticle.EditingOrderDocumentDetail.PromotionPayY,
                        DocumentCurrency);
                }
                else if (EditingType == eEditingType.StockImportArticle)
                {
                    // Stock imports keep their line under EditingDocumentDetail in the
                    // DocumentImportStockDetail session entry; neither import case uses
                    // PageOperationID.
                    DocumentIssueImportStock.cImportArticle DocumentIssueImportArticle = (DocumentIssueImportStock.cImportArticle)Session["DocumentImportStockDetail"];

                    // Promotions
                    lblPromotion.Text = GetPromotionInfo(
                        DocumentIssueImportArticle.EditingDocumentDetail.PromotionID,
                        DocumentIssueImportArticle.EditingDocumentDetail.PromotionType,
                        DocumentIssueImportArticle.EditingDocumentDetail.PromotionDiscountPercentage,
                        DocumentIssueImportArticle.EditingDocumentDetail.PromotionDiscountFixedAmount,
                        DocumentIssueImportArticle.EditingDocumentDetail.PromotionPriceType,
                        DocumentIssueImportArticle.EditingDocumentDetail.PromotionTakeX,
                        DocumentIssueImportArticle.EditingDocumentDetail.PromotionPayY,
                        DocumentCurrency);
                }
            }

            // The text is empty when there is no session document, the type matches no branch, the
            // database has no row, or GetPromotionInfo meets a promotion type outside its cases or
            // a fixed price without a promotion ID.
            if (string.IsNullOrEmpty(lblPromotion.Text))
            {
                Window.Close();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The close button is set up only on the first request; the Escape override below is
            // registered on every request so postbacks keep it.
            if (!IsPostBack)
            {
                wucButtonClose.InitButton("Close", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonClose.OnClick = Window.GetCloseScript();
                wucButtonClose.Linkbutton.Focus();
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Picks one resource template per promotion type and fills it only with the fields that
        /// type uses; for example TakeXPayY with TakeX 3 and PayY 2 passes 3 then 2 as template
        /// arguments. Types not listed leave the result empty, which LoadDocument treats as nothing
        /// to show.
        /// </summary>
        private string GetPromotionInfo(int? promotionID, ePromotionType PromotionType, float PromotionDiscountPercentage, decimal PromotionDiscountFixedAmount, byte PromotionPriceType, byte PromotionTakeX, byte PromotionPayY, Currency Currency)
        {
            string Result = "";

            switch (PromotionType)
            {
                case ePromotionType.PriceType:

                    Result = Resource.GetFormatedString(
                        "DocumentIssuePromotionTooltipPriceType",
                        PromotionPriceType);
                    break;

                // The percentage is rendered with the application's percentage format before
                // substitution.
                case ePromotionType.DiscountPercentage:

                    Result = Resource.GetFormatedString(
                        "DocumentIssuePromotionTooltipDiscountPercentage",
                        PromotionDiscountPercentage.ToString(Global.GetPercentageStringFormat()));
                    break;

                case ePromotionType.TakeXPayY:
                    Result = Resource.GetFormatedString(
                        "DocumentIssuePromotionTooltipTakeXPayY",
                        PromotionTakeX,
                        PromotionPayY
                        );
                    break;
                // The fixed amount is shown as stored, without conversion, using the document
                // currency's article decimals and code.
                case ePromotionType.DiscountFixedAmount:
                    Result = Resource.GetFormatedString(
                        "DocumentIssuePromotionTooltipDiscountFixedAmount",
                        Global.GetFormatedValue((decimal?)PromotionDiscountFixedAmount, Currency.ArticleDecimals, true),
                        Currency.CurrencyCode);

                    break;
                case ePromotionType.TakeXPayYOfferCheapest:
                    Result = Resource.GetFormatedString(
                        "DocumentIssuePromotionTooltipTakeXPayYOfferCheapest",
                        PromotionTakeX,
                        PromotionPayY
                        );
                    break;
                // Fixed prices are not carried on the line, so the promotion row is loaded and its
                // Price, treated as local currency, is converted into the document currency;
                // without a promotion ID the result stays empty and the popup closes.
                case ePromotionType.FixedPrice:
                    if (promotionID.HasValue)
                    {
                        // Single throws if no promotion, or more than one, has this ID.
                        Promotion iPromotion = CompanyDatabase.Promotions.Single(p => p.ID == promotionID);
                        Currency LocalCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
                        // Conversion uses article rounding, and the price-type argument is cast
                        // from 0 when the header's EntityType is 1 and from 1 otherwise.
                        decimal PromotionPrice = new BFCalculation(CompanyDatabase, generalConfiguration).ConvertCurrency(LocalCurrency,
                            iPromotion.Price,
                            Currency,
                            eCurrencyRoundType.Article,
                            (eCurrencyPriceType)(DocumentHeader.EntityType == 1 ? 0 : 1));

                        // The converted price is formatted with the document currency's article
                        // decimals, like the fixed-amount case.
                        Result = Resource.GetFormatedString(
                            "DocumentIssuePromotionTooltipFixedPrice",
                            Global.GetFormatedValue((decimal?)PromotionPrice, Currency.ArticleDecimals, true),
                            Currency.CurrencyCode);
                    }
                    break;
            }
            return Result;
        }
    }
}
