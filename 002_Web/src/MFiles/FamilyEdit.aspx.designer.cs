namespace Web.MFiles
{
    public partial class FamilyEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblIsActive;
        protected global::System.Web.UI.WebControls.CheckBox cbIsActive;
        protected global::System.Web.UI.WebControls.Label lblCode;
        protected global::System.Web.UI.WebControls.TextBox txtCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::System.Web.UI.WebControls.TextBox txtDesignation;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::Web.WebUserControls.wucTabView wucTabView1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVTabStripContent;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.Label lblSAFTType;
        protected global::System.Web.UI.WebControls.DropDownList ddlSAFTType;
        protected global::System.Web.UI.WebControls.Label lblPriceType;
        protected global::System.Web.UI.WebControls.Label lblMaximumDiscountPercentage;
        protected global::System.Web.UI.WebControls.Label lblProfitPercentage;
        protected global::System.Web.UI.WebControls.Panel panelPriceList;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPriceType1;
        protected global::System.Web.UI.WebControls.Label lblPriceType1;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentage1;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentage1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentage1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revMaximumDiscountPercentage1;
        protected global::System.Web.UI.WebControls.TextBox txtProfitPercentage1;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitPercentage1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitPercentage1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revProfitPercentage1;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPriceType2;
        protected global::System.Web.UI.WebControls.Label lblPriceType2;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentage2;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentage2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentage2;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revMaximumDiscountPercentage2;
        protected global::System.Web.UI.WebControls.TextBox txtProfitPercentage2;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitPercentage2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitPercentage2;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revProfitPercentage2;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPriceType3;
        protected global::System.Web.UI.WebControls.Label lblPriceType3;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentage3;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentage3;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentage3;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revMaximumDiscountPercentage3;
        protected global::System.Web.UI.WebControls.TextBox txtProfitPercentage3;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitPercentage3;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitPercentage3;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revProfitPercentage3;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPriceType4;
        protected global::System.Web.UI.WebControls.Label lblPriceType4;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentage4;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentage4;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentage4;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revMaximumDiscountPercentage4;
        protected global::System.Web.UI.WebControls.TextBox txtProfitPercentage4;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitPercentage4;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitPercentage4;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revProfitPercentage4;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPriceType5;
        protected global::System.Web.UI.WebControls.Label lblPriceType5;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentage5;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentage5;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentage5;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revMaximumDiscountPercentage5;
        protected global::System.Web.UI.WebControls.TextBox txtProfitPercentage5;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitPercentage5;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitPercentage5;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revProfitPercentage5;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPriceType6;
        protected global::System.Web.UI.WebControls.Label lblPriceType6;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentage6;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentage6;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentage6;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revMaximumDiscountPercentage6;
        protected global::System.Web.UI.WebControls.TextBox txtProfitPercentage6;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitPercentage6;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitPercentage6;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revProfitPercentage6;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPriceType7;
        protected global::System.Web.UI.WebControls.Label lblPriceType7;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentage7;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentage7;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentage7;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revMaximumDiscountPercentage7;
        protected global::System.Web.UI.WebControls.TextBox txtProfitPercentage7;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitPercentage7;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitPercentage7;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revProfitPercentage7;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPriceType8;
        protected global::System.Web.UI.WebControls.Label lblPriceType8;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentage8;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentage8;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentage8;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revMaximumDiscountPercentage8;
        protected global::System.Web.UI.WebControls.TextBox txtProfitPercentage8;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitPercentage8;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitPercentage8;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revProfitPercentage8;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPriceType9;
        protected global::System.Web.UI.WebControls.Label lblPriceType9;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentage9;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentage9;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentage9;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revMaximumDiscountPercentage9;
        protected global::System.Web.UI.WebControls.TextBox txtProfitPercentage9;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitPercentage9;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitPercentage9;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revProfitPercentage9;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSalePriceExtra;
        protected global::System.Web.UI.WebControls.Label lblPriceTypeExtra;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentageExtra;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentageExtra;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentageExtra;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revMaximumDiscountPercentageExtra;
        protected global::System.Web.UI.WebControls.TextBox txtProfitPercentageExtra;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitPercentageExtra;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitPercentageExtra;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revProfitPercentageExtra;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSalePriceHold;
        protected global::System.Web.UI.WebControls.Label lblPriceTypeHold;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentageHold;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentageHold;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentageHold;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revMaximumDiscountPercentageHold;
        protected global::System.Web.UI.WebControls.TextBox txtProfitPercentageHold;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDProfitPercentageHold;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProfitPercentageHold;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revProfitPercentageHold;

        protected global::System.Web.UI.WebControls.View View2;
        protected global::System.Web.UI.WebControls.Label lblTax;
        protected global::System.Web.UI.WebControls.Label lblRate;
        protected global::System.Web.UI.WebControls.Label lblAppliesTo;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDTaxFeeUseHeader;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Panel panelTaxOnFamilyList;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLETaxOnFamilyList;

        protected global::System.Web.UI.WebControls.View View3;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonColors;
        protected global::System.Web.UI.WebControls.TextBox txtPOSButtonTextColor;
        protected global::Web.WebUserControls.wucColorPicker wucCPPOSButtonTextColor;
        protected global::System.Web.UI.WebControls.Label lblColorSeparator;
        protected global::System.Web.UI.WebControls.TextBox txtPOSButtonBackgroundColor;
        protected global::Web.WebUserControls.wucColorPicker wucCPPOSButtonBackgroundColor;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonExample;
        protected global::System.Web.UI.WebControls.Label lblPOSButtonExampleText;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCreateCategory;
        protected global::System.Web.UI.WebControls.Label lblCreateCategory;
        protected global::System.Web.UI.WebControls.CheckBox cbCreateCategory;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::Web.WebUserControls.wucButton wucButtonSubFamilies;
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::System.Web.UI.WebControls.LinkButton lbConfirmWithoutDefiningTaxes;
    }
}
