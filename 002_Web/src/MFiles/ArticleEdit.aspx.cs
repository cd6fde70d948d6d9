/*
 * Declares the server controls, session key names and per-request fields of the page that creates,
 * edits and shows a DorneTia.Article. When ASP.NET builds the page, it fills each protected
 * control field from the markup control with the same ID. A field with no matching markup ID
 * therefore stays null and fails on first use. The control fields run section by section: general
 * and price inputs, then taxes, stock, POS, remarks, serial numbers and the remaining views,
 * ending with action buttons, a hidden field and a message panel. The string constants name
 * session entries, which outlive a request, while the instance fields last for one request only.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.Web;
using DorneTia;
using System.Data.SqlClient;

namespace Web.MFiles
{
    /// <summary>
    /// Classe que trata a criação/edição/consulta de Artigos.
    /// </summary>
    public partial class ArticleEdit : WebUIBasePage
    {
        /// <summary>
        /// Server-side head element. Because it is exposed here, Page.Header returns it, and code
        /// can set the page title or add style sheet and script links before rendering. Without a
        /// server-side head, Page.Header is null.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        /// <summary>
        /// The single server form that wraps every input and validator. ASP.NET allows only one
        /// server-side form per page, so every full and asynchronous postback of this page is a
        /// submit of this form.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        /// <summary>
        /// Every UpdatePanel declared here (UpdatePanel1, 2, 3, 5, 8, 9 and 10) needs exactly one
        /// ScriptManager on the page. Without it, an UpdatePanel throws InvalidOperationException
        /// while loading. A second ScriptManager throws as well, so this one must stay unique.
        /// </summary>
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        /// <summary>
        /// HtmlGenericControl renders whatever tag the markup gives it, and code can change its
        /// Visible, Style and Attributes before rendering. Setting Visible to false omits the
        /// element from the output entirely rather than hiding it in the browser, so client script
        /// cannot find it afterwards.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVAjaxPanel;
        /// <summary>
        /// HtmlImage lets code change Src, Alt or visibility on the server. A Src that starts with
        /// ~ is resolved against the application root when the tag is rendered.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlImage AjaxProgress;
        protected global::System.Web.UI.WebControls.Label lblIsActive;
        /// <summary>
        /// On each postback, Checked is taken from the browser. If the box is disabled or not
        /// rendered, the browser posts nothing for it, and the server keeps the previous value
        /// restored from view state instead of reading it as unchecked.
        /// </summary>
        protected global::System.Web.UI.WebControls.CheckBox cbIsActive;
        protected global::System.Web.UI.WebControls.Label lblCode;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.TextBox txtCode;
        /// <summary>
        /// RequiredFieldValidator rejects text that is empty after trimming whitespace, so a code
        /// made only of spaces fails too. Server-side validation happens only when Page.Validate
        /// runs. Code that saves must still check Page.IsValid, because a failed validator does not
        /// stop event handlers from running.
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvCode;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::System.Web.UI.WebControls.TextBox txtDesignation;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDesignation;
        protected global::System.Web.UI.WebControls.Label lblType;
        /// <summary>
        /// Setting SelectedValue to a value that is not among the items throws
        /// ArgumentOutOfRangeException. The items must therefore be loaded before a stored value is
        /// selected. This applies to every DropDownList on the page.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlType;
        protected global::Web.WebUserControls.wucButton wucButtonTypeConfigure;
        protected global::System.Web.UI.WebControls.Label lblUnitType;
        protected global::System.Web.UI.WebControls.DropDownList ddlUnitType;
        protected global::Web.WebUserControls.wucTabView wucTabView1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVTabStripContent;
        /// <summary>
        /// A MultiView renders only its active view, chosen by ActiveViewIndex in the order the
        /// views appear in the markup. Controls in inactive views still exist on the server and
        /// keep their view-state values, but the browser posts nothing for them. Validators inside
        /// an inactive view report valid without being evaluated, so hidden tabs never block
        /// Page.IsValid.
        /// </summary>
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        /// <summary>
        /// On an asynchronous postback the full page lifecycle still runs on the server, including
        /// Page_Load and the event handlers, and only the panel markup is sent back. With
        /// UpdateMode left at its default of Always, this panel refreshes on every asynchronous
        /// postback of the page, not only those raised from inside it.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHLFamilyCode;
        /// <summary>
        /// Despite its rfv prefix, this is a CustomValidator. With ValidateEmptyText left false, it
        /// is not evaluated when the text box is empty, so a blank family code is not rejected by
        /// it. Its ServerValidate handler decides the result by setting args.IsValid.
        /// </summary>
        protected global::System.Web.UI.WebControls.CustomValidator rfvFamilyCode;
        protected global::System.Web.UI.WebControls.Label lblFamilyDesignation;
        protected global::System.Web.UI.WebControls.LinkButton lbApplyFamilySettings;
        /// <summary>
        /// Server-side table rows let whole form lines be dropped. An HtmlTableRow with Visible
        /// false is not rendered, its inputs post nothing, and the validators inside it are skipped
        /// on the server. Hiding a row therefore also switches off its checks.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSubFamily;
        protected global::System.Web.UI.WebControls.Label lblSubFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtSubFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHLSubFamilyCode;
        /// <summary>
        /// The family level's pattern repeats for the sub, sub-sub and sub-sub-sub levels: code
        /// text box, help list, CustomValidator and designation label, each inside its own server
        /// row. A level can be hidden as one unit, which also stops its CustomValidator from
        /// running.
        /// </summary>
        protected global::System.Web.UI.WebControls.CustomValidator cvSubFamilyCode;
        /// <summary>
        /// Labels are never posted by the browser. Text assigned in code comes back on the next
        /// postback only through view state, so with view state disabled, the designation would
        /// have to be set again on every request.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSubFamilyDesignation;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSubSubFamily;
        protected global::System.Web.UI.WebControls.Label lblSubSubFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtSubSubFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHLSubSubFamilyCode;
        protected global::System.Web.UI.WebControls.CustomValidator cvSubSubFamilyCode;
        protected global::System.Web.UI.WebControls.Label lblSubSubFamilyDesignation;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSubSubSubFamily;
        protected global::System.Web.UI.WebControls.Label lblSubSubSubFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtSubSubSubFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHLSubSubSubFamilyCode;
        protected global::System.Web.UI.WebControls.CustomValidator cvSubSubSubFamilyCode;
        protected global::System.Web.UI.WebControls.Label lblSubSubSubFamilyDesignation;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCurrency;
        protected global::System.Web.UI.WebControls.Label lblCurrency;
        /// <summary>
        /// When the list has no items, SelectedValue returns an empty string and SelectedIndex is
        /// -1, so reading the currency before the list is filled gives no selection rather than an
        /// error.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlCurrency;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRGroupPrice;
        protected global::System.Web.UI.WebControls.Label lblGroupPrice;
        protected global::System.Web.UI.WebControls.DropDownList ddlGroupPrice;
        protected global::System.Web.UI.WebControls.Label lblPurchaseUnit;
        protected global::System.Web.UI.WebControls.DropDownList ddlPurchaseUnit;
        protected global::System.Web.UI.WebControls.Label lblGrossCostPrice;
        protected global::System.Web.UI.WebControls.TextBox txtGrossCostPrice;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvGrossCostPrice;
        /// <summary>
        /// RegularExpressionValidator is not evaluated for empty input, so the paired
        /// RequiredFieldValidator is what rejects a blank price. The pattern has to match the whole
        /// text, not just part of it. The browser check uses the JavaScript regex engine and the
        /// server check uses the .NET one, so the pattern must behave the same in both.
        /// </summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revGrossCostPrice;
        protected global::System.Web.UI.WebControls.Label lblNetCostPrice;
        protected global::System.Web.UI.WebControls.TextBox txtNetCostPrice;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvNetCostPrice;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revNetCostPrice;
        protected global::System.Web.UI.WebControls.Label lblSellUnit;
        protected global::System.Web.UI.WebControls.DropDownList ddlSellUnit;
        protected global::System.Web.UI.WebControls.Label lblSalesPrices;
        protected global::System.Web.UI.WebControls.Label lblPriceType;
        protected global::System.Web.UI.WebControls.Label lblMaximumDiscountPercentage;
        protected global::System.Web.UI.WebControls.Label lblProfitMarginPercentage;
        protected global::System.Web.UI.WebControls.Label lblSalesPriceWithoutTaxesFees;
        protected global::System.Web.UI.WebControls.Label lblSalesPriceWithTaxesFees;
        protected global::System.Web.UI.WebControls.Panel panelSalePrice;
        /// <summary>
        /// Sale price rows 1 to 9, Extra and Hold each declare the same set. The set is a price
        /// type label, then maximum discount and profit margin boxes, each with a numeric up-down
        /// and a required validator. A real profit margin label follows, then the prices without
        /// and with taxes, each with required and pattern validators. Hiding a row skips all of its
        /// validators.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSalePrice1;
        protected global::System.Web.UI.WebControls.Label lblPriceType1;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentage1;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentage1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentage1;
        protected global::System.Web.UI.WebControls.TextBox txtProfitMarginPercentage1;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitPercentage1;
        /// <summary>
        /// This is a Label, so the value shown in it is never posted back and cannot be read as
        /// user input. Its text survives a postback only through view state.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblRealProfitMarginPercentage1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitPercentage1;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPrice1WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPrice1WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPrice1WithoutTaxesFees;
        /// <summary>
        /// Both price columns carry their own required and pattern validators. Leaving either box
        /// blank fails validation, even if the user only edited the other one.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtSalesPrice1WithTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPrice1WithTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPrice1WithTaxesFees;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSalePrice2;
        protected global::System.Web.UI.WebControls.Label lblPriceType2;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentage2;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentage2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentage2;
        protected global::System.Web.UI.WebControls.TextBox txtProfitMarginPercentage2;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitPercentage2;
        protected global::System.Web.UI.WebControls.Label lblRealProfitMarginPercentage2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitPercentage2;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPrice2WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPrice2WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPrice2WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPrice2WithTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPrice2WithTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPrice2WithTaxesFees;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSalePrice3;
        protected global::System.Web.UI.WebControls.Label lblPriceType3;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentage3;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentage3;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentage3;
        protected global::System.Web.UI.WebControls.TextBox txtProfitMarginPercentage3;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitPercentage3;
        protected global::System.Web.UI.WebControls.Label lblRealProfitMarginPercentage3;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitPercentage3;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPrice3WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPrice3WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPrice3WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPrice3WithTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPrice3WithTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPrice3WithTaxesFees;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSalePrice4;
        protected global::System.Web.UI.WebControls.Label lblPriceType4;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentage4;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentage4;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentage4;
        protected global::System.Web.UI.WebControls.TextBox txtProfitMarginPercentage4;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitPercentage4;
        protected global::System.Web.UI.WebControls.Label lblRealProfitMarginPercentage4;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitPercentage4;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPrice4WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPrice4WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPrice4WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPrice4WithTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPrice4WithTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPrice4WithTaxesFees;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSalePrice5;
        protected global::System.Web.UI.WebControls.Label lblPriceType5;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentage5;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentage5;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentage5;
        protected global::System.Web.UI.WebControls.TextBox txtProfitMarginPercentage5;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitPercentage5;
        protected global::System.Web.UI.WebControls.Label lblRealProfitMarginPercentage5;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitPercentage5;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPrice5WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPrice5WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPrice5WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPrice5WithTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPrice5WithTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPrice5WithTaxesFees;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSalePrice6;
        protected global::System.Web.UI.WebControls.Label lblPriceType6;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentage6;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentage6;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentage6;
        protected global::System.Web.UI.WebControls.TextBox txtProfitMarginPercentage6;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitPercentage6;
        protected global::System.Web.UI.WebControls.Label lblRealProfitMarginPercentage6;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitPercentage6;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPrice6WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPrice6WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPrice6WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPrice6WithTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPrice6WithTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPrice6WithTaxesFees;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSalePrice7;
        protected global::System.Web.UI.WebControls.Label lblPriceType7;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentage7;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentage7;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentage7;
        protected global::System.Web.UI.WebControls.TextBox txtProfitMarginPercentage7;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitPercentage7;
        protected global::System.Web.UI.WebControls.Label lblRealProfitMarginPercentage7;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitPercentage7;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPrice7WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPrice7WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPrice7WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPrice7WithTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPrice7WithTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPrice7WithTaxesFees;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSalePrice8;
        protected global::System.Web.UI.WebControls.Label lblPriceType8;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentage8;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentage8;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentage8;
        protected global::System.Web.UI.WebControls.TextBox txtProfitMarginPercentage8;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitPercentage8;
        protected global::System.Web.UI.WebControls.Label lblRealProfitMarginPercentage8;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitPercentage8;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPrice8WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPrice8WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPrice8WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPrice8WithTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPrice8WithTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPrice8WithTaxesFees;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSalePrice9;
        protected global::System.Web.UI.WebControls.Label lblPriceType9;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentage9;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentage9;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentage9;
        protected global::System.Web.UI.WebControls.TextBox txtProfitMarginPercentage9;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitPercentage9;
        protected global::System.Web.UI.WebControls.Label lblRealProfitMarginPercentage9;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitPercentage9;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPrice9WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPrice9WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPrice9WithoutTaxesFees;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPrice9WithTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPrice9WithTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPrice9WithTaxesFees;
        /// <summary>
        /// In the Extra row, the profit margin's required validator is named
        /// rfvProfitMarginPercentageExtra rather than following the rfvProfitPercentage pattern of
        /// rows 1 to 9. Code that builds control names from a row suffix has to use this name.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSalePriceExtra;
        protected global::System.Web.UI.WebControls.Label lblPriceTypeExtra;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentageExtra;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentageExtra;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentageExtra;
        protected global::System.Web.UI.WebControls.TextBox txtProfitMarginPercentageExtra;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitPercentageExtra;
        protected global::System.Web.UI.WebControls.Label lblRealProfitMarginPercentageExtra;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitMarginPercentageExtra;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPriceExtraWithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPriceExtraWithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPriceExtraWithoutTaxesFees;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPriceExtraWithTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPriceExtraWithTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPriceExtraWithTaxesFees;
        /// <summary>
        /// In the Hold row, both the up-down and the required validator for the profit margin use
        /// the ProfitMargin form of the name (wucNUDProfitMarginPercentageHold,
        /// rfvProfitMarginPercentageHold). Rows 1 to 9 use wucNUDProfitPercentage and
        /// rfvProfitPercentage.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSalePriceHold;
        protected global::System.Web.UI.WebControls.Label lblPriceTypeHold;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentageHold;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentageHold;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentageHold;
        protected global::System.Web.UI.WebControls.TextBox txtProfitMarginPercentageHold;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitMarginPercentageHold;
        protected global::System.Web.UI.WebControls.Label lblRealProfitMarginPercentageHold;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitMarginPercentageHold;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPriceHoldWithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPriceHoldWithoutTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPriceHoldWithoutTaxesFees;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPriceHoldWithTaxesFees;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSalesPriceHoldWithTaxesFees;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revSalesPriceHoldWithTaxesFees;
        protected global::System.Web.UI.WebControls.View View8;
        protected global::System.Web.UI.UpdatePanel UpdatePanel10;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVTaxesPanel;
        protected global::System.Web.UI.WebControls.Label lblPurchaseTaxesFee;
        protected global::System.Web.UI.WebControls.Label lblTax;
        protected global::System.Web.UI.WebControls.Label lblRate;
        protected global::System.Web.UI.WebControls.Panel panelPurchaseTaxList;
        /// <summary>
        /// Rows added to an HtmlTable at run time are not stored in view state and vanish on the
        /// next request. They must be rebuilt on every request, including postbacks. If they
        /// contain inputs whose posted values are needed, they must be rebuilt with the same IDs no
        /// later than Load, before event handlers read them.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEPurchaseTaxList;
        /// <summary>
        /// A LinkButton renders an anchor whose href calls __doPostBack, so it works only with
        /// client script enabled. With CausesValidation left at true, the page validators run
        /// before its Click handler. The handler still runs when they fail and must check
        /// Page.IsValid itself.
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton lbRefreshPurchaseTaxList;
        protected global::System.Web.UI.WebControls.Label lblSaleTaxesFee;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        /// <summary>
        /// If this header cell is hidden, the matching cell must be left out of every row of
        /// TABLESaleTaxList as well. Otherwise the body cells shift one column left under the
        /// remaining headers.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDSaleTaxFeeUseHeader;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Panel panelSaleTaxList;
        /// <summary>
        /// Dynamic rows behave here as in TABLEPurchaseTaxList: they are rebuilt on every request.
        /// Whenever TDSaleTaxFeeUseHeader is rendered, each row built here needs a cell in that
        /// column.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLESaleTaxList;
        protected global::System.Web.UI.WebControls.LinkButton lbRefreshSaleTaxList;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCanAffectRetemptionAtSource;
        protected global::System.Web.UI.WebControls.Label lblCanAffectRetemptionAtSource;
        protected global::System.Web.UI.WebControls.CheckBox cbCanAffectRetemptionAtSource;
        protected global::System.Web.UI.WebControls.Label lblCanAffectTaxReversion;
        protected global::System.Web.UI.WebControls.CheckBox cbCanAffectTaxReversion;
        protected global::System.Web.UI.WebControls.Label lblTaxExemptionReason;
        protected global::System.Web.UI.WebControls.DropDownList ddlTaxExemptionReason;
        protected global::Web.WebUserControls.wucButton wucButtonTaxesInformative;
        protected global::System.Web.UI.WebControls.View View2;
        /// <summary>
        /// When TRStockMinimum, TRStockMaximum or TRStockReposition is hidden, the required and
        /// pattern validators inside it are skipped on the server. The text boxes then keep
        /// whatever value they had in view state, and code reading them sees that value unchecked.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVStockPanel;
        protected global::System.Web.UI.WebControls.Label lblShouldDoStockControl;
        protected global::System.Web.UI.WebControls.DropDownList ddlShouldDoStockControl;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRTransactionatelWithNegativeStock;
        protected global::System.Web.UI.WebControls.Label lblTransactionatelWithNegativeStock;
        protected global::System.Web.UI.WebControls.CheckBox cbTransactionatelWithNegativeStock;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockUnit;
        protected global::System.Web.UI.WebControls.Label lblStockUnit;
        protected global::System.Web.UI.WebControls.DropDownList ddlStockUnit;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockViewUnit;
        protected global::System.Web.UI.WebControls.Label lblStockViewUnit;
        protected global::System.Web.UI.WebControls.DropDownList ddlStockViewUnit;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockViewWarehouse;
        protected global::System.Web.UI.WebControls.Label lblStockViewWarehouse;
        protected global::System.Web.UI.WebControls.DropDownList ddlStockViewWarehouse;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockViewDimensions;
        protected global::System.Web.UI.WebControls.Label lblStockViewDimensions;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockDimensions;
        /// <summary>
        /// Only the rows themselves are exposed as fields. Anything placed inside them has to be
        /// reached through their Controls collection or FindControl, and anything added at run time
        /// must be re-added on each request.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockAttributes;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockViewAttributes;
        protected global::System.Web.UI.WebControls.Label lblStockViewAttributes;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockLocation;
        protected global::System.Web.UI.WebControls.Label lblStockLocation;
        protected global::System.Web.UI.WebControls.TextBox txtStockLocation;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockMinimum;
        protected global::System.Web.UI.WebControls.Label lblStockMinimum;
        protected global::System.Web.UI.WebControls.TextBox txtStockMinimum;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvStockMinimum;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revStockMinimum;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockMaximum;
        protected global::System.Web.UI.WebControls.Label lblStockMaximum;
        protected global::System.Web.UI.WebControls.TextBox txtStockMaximum;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvStockMaximum;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revStockMaximum;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockReposition;
        protected global::System.Web.UI.WebControls.Label lblStockReposition;
        protected global::System.Web.UI.WebControls.TextBox txtStockReposition;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvStockReposition;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revStockReposition;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockOrderedToSuppliers;
        protected global::System.Web.UI.WebControls.Label lblStockOrderedToSuppliers;
        protected global::System.Web.UI.WebControls.TextBox txtStockOrderedToSuppliers;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockOrderedFromCustomers;
        protected global::System.Web.UI.WebControls.Label lblStockOrderedFromCustomers;
        protected global::System.Web.UI.WebControls.TextBox txtStockOrderedFromCustomers;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockViewBatch;
        protected global::System.Web.UI.WebControls.Label lblStockViewBatch;
        protected global::System.Web.UI.WebControls.DropDownList ddlStockViewBatch;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockViewIssueNumber;
        protected global::System.Web.UI.WebControls.Label lblStockViewIssueNumber;
        protected global::System.Web.UI.WebControls.DropDownList ddlStockViewIssueNumber;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockViewSerialNumber;
        protected global::System.Web.UI.WebControls.Label lblStockViewSerialNumber;
        protected global::System.Web.UI.WebControls.DropDownList ddlStockViewSerialNumber;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockCurrent;
        protected global::System.Web.UI.WebControls.Label lblStockCurrent;
        protected global::System.Web.UI.WebControls.TextBox txtStockCurrent;
        protected global::Web.WebUserControls.wucButton wucButtonScaleInfo;
        protected global::Web.WebUserControls.wucButton wucButtonShowDetailedStock;
        protected global::Web.WebUserControls.wucButton wucButtonAnalyticsInformation;
        protected global::System.Web.UI.WebControls.View View3;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVPOS;
        protected global::System.Web.UI.UpdatePanel UpdatePanel8;
        protected global::Web.WebUserControls.wucTabView wucTabViewPOS;
        /// <summary>
        /// A second MultiView, with its own ActiveViewIndex that is independent of MultiView1. Its
        /// views are rendered only while the MultiView1 view that contains it is active, so its
        /// validators are also skipped whenever that outer view is inactive.
        /// </summary>
        protected global::System.Web.UI.WebControls.MultiView MVPOS;
        /// <summary>
        /// This field shares the name of its type. Inside this class, C# resolves View by context:
        /// member access on it reaches the field, while new View() or a cast to View still refers
        /// to the type.
        /// </summary>
        protected global::System.Web.UI.WebControls.View View;
        protected global::System.Web.UI.WebControls.Label lblShortDesignation;
        protected global::System.Web.UI.WebControls.TextBox txtShortDesignation;
        protected global::System.Web.UI.WebControls.Label lblAskPrice;
        protected global::System.Web.UI.WebControls.CheckBox chkPOSAskArticlePrice;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPOSReadLabelHasCheckDigit;
        protected global::System.Web.UI.WebControls.Label lblPOSReadLabelHasCheckDigit;
        protected global::System.Web.UI.WebControls.CheckBox chkPOSReadLabelHasCheckDigit;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPOSReadQuantityFromScaleHideIfMatrix;
        protected global::System.Web.UI.WebControls.Label lblPOSReadQuantityFromScale;
        protected global::System.Web.UI.WebControls.CheckBox chkPOSReadQuantityFromScale;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPOSReadLabelWithPriceQuantityHideIfMatrix;
        protected global::System.Web.UI.WebControls.Label lblPOSReadLabelWithPriceQuantity;
        protected global::System.Web.UI.WebControls.DropDownList ddlPOSReadLabelWithPriceQuantity;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPOSRealLabelIntegerPartDigitsHideIfMatrix;
        protected global::System.Web.UI.WebControls.Label lblPOSRealLabelIntegerPartDigits;
        protected global::System.Web.UI.WebControls.TextBox txtPOSRealLabelIntegerPartDigits;
        protected global::Web.WebUserControls.wucNumericUpDown WucNumericUpDown1;
        /// <summary>
        /// RangeValidator converts the text using its Type property, and text that cannot be
        /// converted counts as invalid, so letters in a digit count are rejected. Empty text is not
        /// evaluated, and RequiredFieldValidator3 is the check that rejects a blank value.
        /// </summary>
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPOSReadLabelDecimalPartDigitsHideIfMatrix;
        protected global::System.Web.UI.WebControls.Label lblPOSReadLabelDecimalPartDigits;
        protected global::System.Web.UI.WebControls.TextBox txtPOSReadLabelDecimalPartDigits;
        protected global::Web.WebUserControls.wucNumericUpDown WucNumericUpDown2;
        /// <summary>
        /// The decimal-part box uses the same pair: RangeValidator2 bounds and type-checks the
        /// value, and RequiredFieldValidator4 rejects a blank one. A value of 0 passes the required
        /// check because the text is not empty.
        /// </summary>
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonColors;
        protected global::System.Web.UI.WebControls.TextBox txtPOSButtonTextColor;
        protected global::Web.WebUserControls.wucColorPicker wucCPPOSButtonTextColor;
        protected global::System.Web.UI.WebControls.Label lblColorSeparator;
        protected global::System.Web.UI.WebControls.TextBox txtPOSButtonBackgroundColor;
        protected global::Web.WebUserControls.wucColorPicker wucCPPOSButtonBackgroundColor;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonExample;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonExampleText;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPOSShowStock;
        protected global::System.Web.UI.WebControls.Label lblPOSShowStock;
        protected global::System.Web.UI.WebControls.DropDownList ddlPOSShowStock;
        protected global::System.Web.UI.WebControls.Label lblExcludeFromTipCalculation;
        protected global::System.Web.UI.WebControls.CheckBox cbExcludeFromTipCalculation;
        /// <summary>
        /// This view holds six ranged count boxes: minimum and maximum for descriptives, extras and
        /// holds. Each box has a numeric up-down, a RangeValidator and a RequiredFieldValidator,
        /// all skipped while this view is not the active one.
        /// </summary>
        protected global::System.Web.UI.WebControls.View View11;
        protected global::System.Web.UI.WebControls.Label lblMinimumOfDescriptives;
        protected global::System.Web.UI.WebControls.TextBox txtMinimumOfDescriptives;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMinimumOfDescriptives;
        /// <summary>
        /// Each RangeValidator compares one box only with its own MinimumValue and MaximumValue
        /// from markup. It does not look at any other box, so a minimum greater than its maximum
        /// passes every validator declared here.
        /// </summary>
        protected global::System.Web.UI.WebControls.RangeValidator rvMinimumOfDescriptives;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMinimumOfDescriptives;
        protected global::System.Web.UI.WebControls.Label lblMaximumOfDescriptives;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumOfDescriptives;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumOfDescriptives;
        protected global::System.Web.UI.WebControls.RangeValidator rvMaximumOfDescriptives;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumOfDescriptives;
        protected global::System.Web.UI.WebControls.Label lblMinimumOfExtras;
        protected global::System.Web.UI.WebControls.TextBox txtMinimumOfExtras;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMinimumOfExtras;
        protected global::System.Web.UI.WebControls.RangeValidator rvMinimumOfExtras;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMinimumOfExtras;
        protected global::System.Web.UI.WebControls.Label lblMaximumOfExtras;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumOfExtras;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumOfExtras;
        protected global::System.Web.UI.WebControls.RangeValidator rvMaximumOfExtras;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumOfExtras;
        protected global::System.Web.UI.WebControls.Label lblMinimumOfHolds;
        protected global::System.Web.UI.WebControls.TextBox txtMinimumOfHolds;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMinimumOfHolds;
        protected global::System.Web.UI.WebControls.RangeValidator rvMinimumOfHolds;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMinimumOfHolds;
        protected global::System.Web.UI.WebControls.Label lblMaximumOfHolds;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumOfHolds;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumOfHolds;
        protected global::System.Web.UI.WebControls.RangeValidator rvMaximumOfHolds;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumOfHolds;
        protected global::System.Web.UI.WebControls.Label lblAskForDescriptives;
        protected global::System.Web.UI.WebControls.CheckBox cbAskForDescriptives;
        protected global::System.Web.UI.WebControls.Label lblAskForExtras;
        protected global::System.Web.UI.WebControls.CheckBox cbAskForExtras;
        protected global::System.Web.UI.WebControls.Label lblAskForHolds;
        protected global::System.Web.UI.WebControls.CheckBox cbAskForHolds;
        protected global::System.Web.UI.WebControls.Label lblUseUnitaryQuantitiesOfExtrasAndHolds;
        protected global::System.Web.UI.WebControls.CheckBox cbUseUseUnitaryQuantitiesOfExtrasAndHolds;
        protected global::Web.WebUserControls.wucButton wucButtonDescriptives;
        protected global::Web.WebUserControls.wucButton wucButtonExtrasAndHolds;
        protected global::Web.WebUserControls.wucButton wucButtonIdioms;
        protected global::Web.WebUserControls.wucButton wucButtonQuestions;
        protected global::System.Web.UI.WebControls.View View4;
        protected global::System.Web.UI.WebControls.Label lblUseExternalRemarks;
        protected global::System.Web.UI.WebControls.CheckBox cbUseExternalRemarks;
        protected global::System.Web.UI.WebControls.Label lblRetailAskForRemarks;
        protected global::System.Web.UI.WebControls.CheckBox cbRetailAskForRemarks;
        protected global::System.Web.UI.UpdatePanel UpdatePanel5;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVEditingRemarks;
        protected global::System.Web.UI.WebControls.Label lblInternalRemarks;
        protected global::System.Web.UI.WebControls.TextBox txtInternalRemarks;
        protected global::System.Web.UI.WebControls.Label lblExternalRemarks;
        protected global::System.Web.UI.WebControls.TextBox txtExternalRemarks;
        /// <summary>
        /// When DIVEditingRemarks is hidden, txtInternalRemarks and txtExternalRemarks are not
        /// rendered and post nothing. Their Text then keeps the last view-state value, so reading
        /// them in that state does not reflect anything the user typed.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVViewingRemarksHistory;
        protected global::System.Web.UI.WebControls.Label lblInternalRemarksHistory;
        protected global::System.Web.UI.WebControls.Panel panelInternalRemarksHistory;
        protected global::System.Web.UI.WebControls.Label lblExternalRemarksHistory;
        protected global::System.Web.UI.WebControls.Panel panelExternalRemarksHistory;
        /// <summary>
        /// An ImageButton posts the click position as two form values, name.x and name.y. ASP.NET
        /// turns these into a Click event carrying ImageClickEventArgs, plus a Command event when
        /// CommandName is set. The same holds for btnPrev, btnNext and btnLast.
        /// </summary>
        protected global::System.Web.UI.WebControls.ImageButton btnFirst;
        protected global::System.Web.UI.WebControls.ImageButton btnPrev;
        protected global::System.Web.UI.WebControls.ImageButton btnNext;
        protected global::System.Web.UI.WebControls.ImageButton btnLast;
        protected global::System.Web.UI.WebControls.Label lblRemarksChangeInfo;
        protected global::System.Web.UI.WebControls.View View5;
        protected global::System.Web.UI.UpdatePanel UpdatePanel9;
        protected global::System.Web.UI.WebControls.Label lblTypeOfSerialNumber;
        protected global::System.Web.UI.WebControls.DropDownList ddlTypeOfSerialNumber;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSerialNumberDigits;
        protected global::System.Web.UI.WebControls.Label lblSerialNumberDigits;
        protected global::System.Web.UI.WebControls.TextBox txtSerialNumberDigits;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDSerialNumberDigits;
        protected global::System.Web.UI.WebControls.RangeValidator rvSerialNumberDigits;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSerialNumberDigits;
        /// <summary>
        /// Despite its name, this is a Label and not a validator. Text shown in it has no effect on
        /// Page.IsValid, so any condition it reports must stop the save separately.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSerialNumberDigitsValidator;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSerialNumberPrefix;
        protected global::System.Web.UI.WebControls.Label lblSerialNumberPrefix;
        protected global::System.Web.UI.WebControls.TextBox txtSerialNumberPrefix;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSerialNumberCounter;
        protected global::System.Web.UI.WebControls.Label lblSerialNumberCounter;
        protected global::System.Web.UI.WebControls.TextBox txtSerialNumberCounter;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDSerialNumberCounter;
        /// <summary>
        /// Unlike cvSubFamilyCode, this cv-prefixed field is a CompareValidator. It also skips
        /// empty text, so a blank counter is rejected only by rfvSerialNumberCounter. When it
        /// checks a data type, a value that cannot be converted fails.
        /// </summary>
        protected global::System.Web.UI.WebControls.CompareValidator cvSerialNumberCounter;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSerialNumberCounter;
        protected global::System.Web.UI.WebControls.View View9;
        protected global::System.Web.UI.WebControls.Label lblIngredients;
        protected global::System.Web.UI.WebControls.TextBox txtIngredients;
        protected global::System.Web.UI.WebControls.View View6;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVMisc;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRIsReturnType;
        protected global::System.Web.UI.WebControls.Label lblIsReturnType;
        protected global::System.Web.UI.WebControls.CheckBox cbIsReturnType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSAFTType;
        protected global::System.Web.UI.WebControls.Label lblSAFTType;
        protected global::System.Web.UI.WebControls.DropDownList ddlSAFTType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCategory;
        protected global::System.Web.UI.WebControls.Label lblCategory;
        protected global::System.Web.UI.WebControls.DropDownList ddlCategory;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRDiscountLevel;
        protected global::System.Web.UI.WebControls.Label lblArticleDiscountLevel;
        protected global::System.Web.UI.WebControls.TextBox txtArticleDiscountLevel;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDArticleDiscountLevel;
        protected global::System.Web.UI.WebControls.RangeValidator rvArticleDiscountLevel;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvArticleDiscountLevel;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRReturnArticle;
        protected global::System.Web.UI.WebControls.Label lblReturnArticle;
        protected global::System.Web.UI.WebControls.TextBox txtReturnArticleCode;
        protected global::Web.WebUserControls.wucHelpList WucHLLReturnArticleCode;
        /// <summary>
        /// As a CustomValidator, its ServerValidate handler runs on every validated postback, even
        /// when a client-side check already passed, unless the text is empty and ValidateEmptyText
        /// is false. It is also skipped while TRReturnArticle is hidden.
        /// </summary>
        protected global::System.Web.UI.WebControls.CustomValidator cvReturnArticleCode;
        protected global::System.Web.UI.WebControls.Label lblReturnArticleDesignation;
        protected global::System.Web.UI.WebControls.Label lblOtherArticleCodes;
        protected global::System.Web.UI.WebControls.Panel panelArticleBarCodes;
        /// <summary>
        /// This table follows the same dynamic-row rule as the tax tables: any rows added in code
        /// are lost after the request and have to be rebuilt. The ArticleBarCodes field does not
        /// carry them across requests on its own.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEArticleEditArticleBarCodes;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRLabelsArticleBarCode;
        protected global::System.Web.UI.WebControls.Label lblLabelsArticleBarCode;
        protected global::System.Web.UI.WebControls.DropDownList ddlLabelsArticleBarCode;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRLabelsArticlePrintBasePrice;
        protected global::System.Web.UI.WebControls.Label lblLabelsArticlePrintBasePrice;
        protected global::System.Web.UI.WebControls.CheckBox cbLabelsArticlePrintBasePrice;
        protected global::System.Web.UI.WebControls.Label lblPicture;
        /// <summary>
        /// A FileUpload sends its file only with a full, non-asynchronous form post, and the
        /// browser never re-sends the chosen file on a later postback. The file must be read from
        /// PostedFile or FileBytes during the request that carries it. HasFile is false when no
        /// file was chosen or the file is empty. The control also sets the form's multipart
        /// encoding itself.
        /// </summary>
        protected global::System.Web.UI.WebControls.FileUpload fuPicture;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPictureRemove;
        protected global::System.Web.UI.WebControls.Label lblRemovePicture;
        protected global::System.Web.UI.WebControls.CheckBox cbRemovePicture;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPicturePreview;
        protected global::System.Web.UI.WebControls.Label lblPicturePreview;
        protected global::System.Web.UI.WebControls.ImageButton ibImagePreview;
        protected global::System.Web.UI.WebControls.View View7;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVBookstore;
        protected global::System.Web.UI.WebControls.Label lblIssueNumberOfDigits;
        protected global::System.Web.UI.WebControls.TextBox txtIssueNumberOfDigits;
        protected global::Web.WebUserControls.wucNumericUpDown WucNUDIssueNumberOfDigits;
        protected global::System.Web.UI.WebControls.RangeValidator rvIssueNumberOfDigits;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvIssueNumberOfDigits;
        protected global::System.Web.UI.WebControls.Label lblPeridiocity;
        protected global::System.Web.UI.WebControls.DropDownList ddlPeridiocity;
        protected global::System.Web.UI.WebControls.Label lblTheme;
        protected global::System.Web.UI.WebControls.DropDownList ddlTheme;
        protected global::System.Web.UI.WebControls.Label lblPublisher;
        protected global::System.Web.UI.WebControls.DropDownList ddlPublisher;
        protected global::System.Web.UI.WebControls.Label lblCollection;
        protected global::System.Web.UI.WebControls.TextBox txtCollection;
        protected global::System.Web.UI.WebControls.Label lblAuthor;
        protected global::System.Web.UI.WebControls.TextBox txtAuthor;
        protected global::System.Web.UI.WebControls.Label lblISBN;
        protected global::System.Web.UI.WebControls.TextBox txtISBN;
        protected global::System.Web.UI.WebControls.Label lblEditionYear;
        protected global::System.Web.UI.WebControls.TextBox txtEditionYear;
        protected global::Web.WebUserControls.wucButton wucButtonEducationSchool;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::Web.WebUserControls.wucButton wucButtonValues;
        protected global::Web.WebUserControls.wucButton wucButtonSuppliers;
        protected global::Web.WebUserControls.wucButton wucButtonCustomers;
        protected global::Web.WebUserControls.wucButton wucButtonBatches;
        protected global::Web.WebUserControls.wucButton wucButtonPricesGroup;
        protected global::Web.WebUserControls.wucButton wucButtonComissions;
        protected global::Web.WebUserControls.wucButton wucButtonAllergenics;
        protected global::Web.WebUserControls.wucButton wucButtonHistory;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::System.Web.UI.WebControls.LinkButton LinkButtonAskForMatrix;
        protected global::System.Web.UI.WebControls.LinkButton lnkUpdateCompositionPrice;
        protected global::System.Web.UI.WebControls.LinkButton lbConfirmWithoutDefiningTaxes;
        /// <summary>
        /// A HiddenField's value is posted with the form on every postback, and ValueChanged is
        /// raised when it differs from the value in view state. Client script can set it, so on the
        /// server it holds whatever the browser last wrote into it, which may differ from what the
        /// server rendered.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hfPostContent;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        /// <summary>
        /// Public constant: the compiler copies its value into every assembly and compiled markup
        /// that references it. After a change, those callers must be recompiled too, or they keep
        /// the old value.
        /// </summary>
        public const int SalePriceListLineHeight = 22;

        #region SESSION_NAMES'

        /// <summary>
        /// Nome da Variável de Sessão que guarda a Lista de Taxas de Compra.
        /// </summary>
        private const string SESSION_NAME_PURCHASE_TAXES_LIST = "EditingArticlePurchaseTaxList";

        /// <summary>
        /// Nome da Variável de Sessão que guarda a Lista de Taxas de Venda.
        /// </summary>
        private const string SESSION_NAME_SELL_TAXES_LIST = "EditingArticleSellTaxList";

        /// <summary>
        /// Nome da Variável de Sessão que guarda o Stock.
        /// </summary>
        private const string SESSION_NAME_STOCK = "dicStock";

        /// <summary>
        /// Nome da Variável de Sessão que guarda os código de barras.
        /// </summary>
        private const string SESSION_ARTICLE_BAR_CODES = "ArticleBarCodes";

        /// <summary>
        /// Nome da Variável de sessão que guarda os preços do Artigo.
        /// </summary>
        public const string SESSION_NAME_PRICES = "dicPrices";

        /// <summary>
        /// Nome da Variável de Sessão que guarda a lista das Dimensões do Stock.
        /// </summary>
        public const string SESSION_NAME_STOCK_DIMENSION = "listStockDimension";

        /// <summary>
        /// Nome da Variável de sessão que guarda a lista das escolas
        /// </summary>
        public const string SESSION_NAME_SCHOOLS = "listSchools";

        /// <summary>
        /// Nome da Variável de sessão que guarda o SaveBeforeLeavingClass... SaveOnExitArticleEditClass
        /// </summary>
        public const string SESSION_NAME_ARTICLE_EDITING_CONTENT = "ArticleEditingContent";

        /// <summary>
        /// Nome da Variável de Sessão que guarda o histórico das observações.
        /// </summary>
        private const string SESSION_NAME_REMARK_HISTORY = "ArticleRemarkHistory";
        #endregion

        /// <summary>
        /// Variável que guarda o artigo
        /// </summary>
        private DorneTia.Article article;

        /// <summary>
        /// Variável que guarda a Moeda local da Empresa.
        /// </summary>
        private DorneTia.Currency localCurrency;

        /// <summary>
        /// Variável que guarda o histórico das observações do artigo.
        /// </summary>
        private DorneTia.ArticleRemarkHistory articleRemarkHistory;

        /// <summary>
        /// Variável que guarda se a Empresa tem a Licença para usar Família/Subfamília.
        /// </summary>
        private bool isFBLicensed;

        /// <summary>
        /// Public instance field. Like article, localCurrency, articleRemarkHistory and
        /// isFBLicensed, it belongs to one page instance, and ASP.NET creates a new instance for
        /// every request. Its value is therefore gone on the next postback unless it is rebuilt or
        /// kept in session under one of the key constants above. Renaming one of those key strings
        /// leaves entries already stored under the old name unreachable.
        /// </summary>
        public cArticleBarCodes ArticleBarCodes;

        /// <summary>
        /// Carateres que separam os atributos do Artigo, usado no WucHLM_Attributes.cs e no ArticleEdit.aspx
        /// </summary>
        public const char ATTRIBUTE_SEPARATOR = '_';

    }
}
