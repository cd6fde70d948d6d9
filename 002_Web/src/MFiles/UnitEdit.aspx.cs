/*
 * Edits one unit of measure in a popup window. OnInit loads the record from CompanyDatabase by
 * PageOperationID, or starts a new active unit when there is no ID. Page_Load fills the type list
 * and binds the form on the first request only. The postback handlers keep the base unit,
 * conversion factor and absolute value consistent with each other. A unit may point to a base unit
 * of the same type, and its absolute value is its own factor multiplied by the factor of each unit
 * along the base chain. ConfirmForm revalidates the base unit, copies the form into the entity,
 * submits it, then refreshes the parent list and closes the window.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web;
using Web.WebUserControls;
using DorneTia;
using Unit = DorneTia.Unit;

namespace Web.MFiles
{
    public class UnitEdit : WebUIBasePage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected Label lblIsActive;
        protected CheckBox cbIsActive;
        protected Label lblCode;
        protected TextBox txtCode;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected Label lblDesignation;
        protected TextBox txtDesignation;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected Label lblUseXYZQuantity;
        protected CheckBox cbUseXYZQuantity;
        protected Label lblType;
        protected DropDownList ddlType;
        protected Label lblBaseUnit;
        protected TextBox txtBaseUnitCode;
        protected wucHelpList wucHLBaseUnitCode;
        protected CustomValidator cvBaseUnitCode;
        protected Label lblBaseUnitDesignation;
        protected Label lblConversionFactor;
        protected TextBox txtConversionFactor;
        protected wucNumericUpDown wucNUDConversionFactor;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected Label lblAbsoluteValue;
        protected TextBox txtAbsoluteValue;
        protected HtmlTableRow TRCVCode;
        protected Label lblCVCode;
        protected TextBox txtUnitCVCode;
        protected HyperLink hlCVCode;
        protected System.Web.UI.WebControls.Image imgCVCode;
        protected HtmlTableRow TREDICode;
        protected Label lblEDICode;
        protected TextBox txtEDICode;
        protected System.Web.UI.WebControls.Image imgEDICode;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucMessagePanel wucMessagePanel1;

        /// <summary>
        /// Entity being edited. LoadUnit swaps in the stored row when an ID matches. Otherwise it
        /// stays this new instance, which ConfirmForm inserts when its ID is not above zero.
        /// </summary>
        private Unit unit = new Unit();
        public override string PageOptionID { get { return "fileUnits"; } }

        /// <summary>
        /// The Confirm handler is attached and the unit is loaded during init. This way this.unit
        /// is already filled when Page_Load binds the form or ConfirmForm writes into it.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);

            // load pages states
            LoadUnit();

            return;
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();
            // Decimal count, help-list settings and the textbox help link are applied on every
            // request, postbacks included, not just on first load.
            this.wucNUDConversionFactor.DecimalCount = Global.GetUnitConversionFactorDecimalCount();
            this.wucHLBaseUnitCode.HelpWindowProperties = wucFileList.eFileListQueryProperties.None;
            this.RegisterTextboxHelp(this.txtBaseUnitCode, this.wucHLBaseUnitCode);
            
            if (!IsPostBack)
            {
                // enum values [UnitType]
                this.ddlType.Items.Add(new ListItem(Resource.GetString("UnitTypeLength"), ((byte)Unit.eType.Length).ToString()));
                this.ddlType.Items.Add(new ListItem(Resource.GetString("UnitTypeSpace"), ((byte)Unit.eType.Space).ToString()));
                this.ddlType.Items.Add(new ListItem(Resource.GetString("UnitTypeVolume"), ((byte)Unit.eType.Volume).ToString()));
                this.ddlType.Items.Add(new ListItem(Resource.GetString("UnitTypeWeight"), ((byte)Unit.eType.Weight).ToString()));
                this.ddlType.Items.Add(new ListItem(Resource.GetString("UnitTypeTime"), ((byte)Unit.eType.Time).ToString()));
                this.ddlType.Items.Add(new ListItem(Resource.GetString("UnitTypeAmount"), ((byte)Unit.eType.Amounts).ToString()));

                // global bottons
                this.wucButtonConfirm.InitButton("Confirm", "");
                this.wucButtonCancel.InitButton("Cancel", "");
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // replace buttons by exit if not access
                if (!this.PageOptionAccess.CanEdit)
                {
                    this.wucButtonConfirm.Visible = false;
                    this.wucButtonCancel.Text = Resource.GetString("Exit");
                }

                //Certification
                hlCVCode.NavigateUrl = CertificationTools.GetCVUnitURL("..");
                imgCVCode.ImageUrl = this.CurrentSession.Style.ImagesPath + "url.png";
                // The CV code row is shown only when the company's certification country is Cape
                // Verde.
                TRCVCode.Visible = (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde);

                //EDI Code
                imgEDICode.ImageUrl = this.CurrentSession.Style.ImagesPath + "url.png";
                // The EDI code row is shown only when EDI communication is available for this
                // company database.
                TREDICode.Visible = Web.EDI.Communication.IsAvailable(this.CurrentSession.ApplicationInfo, this.CompanyDatabase, eEntityElectronicDocumentsType.EDI);

                //Bind data the form
                BindForm();
            }
            // Runs after binding on every request, so the base-unit help list always filters on
            // the currently selected type.
            this.UpdatitBaseUnitHelp();
            this.OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void LoadUnit()
        {
            // load Unit
            if (this.PageOperationID != null)
            {
                var Query = from unit in CompanyDatabase.Units where (unit.ID == this.PageOperationID) select unit;
                if (Query.Any())
                {
                    this.unit = Query.First();
                }
            }
            else // insert
            {
                this.unit.IsActive = true;
            }
            return;
        }

        private void BindForm()
        {
            // bind design
            // main panel
            Unit BaseUnit = null;
            // The base unit is read only when BaseUnitID is above zero; a null BaseUnitID compares
            // false and leaves BaseUnit null.
            if (this.unit.BaseUnitID > 0)
            {
                BaseUnit = (from u in CompanyDatabase.Units where (u.ID == this.unit.BaseUnitID) select u).First();
            }


            // When editing, the code is shown read-only and focus goes to the designation; in the
            // other modes the code stays editable and takes focus.
            if (this.PageOperation == Web.WebUIBaseDefinitions.ePageOperation.Edit)
            {
                this.txtCode.Text = this.unit.UnitCode.ToString();
                this.txtCode.Enabled = false;
                this.txtDesignation.Focus();
            }
            else
            {
                // A defaultCode passed by the list page seeds the code of a new unit, cut to its
                // first three characters, e.g. "METRE" becomes "MET".
                if (this.PageOperation == Web.WebUIBaseDefinitions.ePageOperation.Insert && Request.QueryString["defaultCode"] != null)
                {
                    this.txtCode.Text = Request.QueryString["defaultCode"];

                    if (this.txtCode.Text.Length > 3)
                    {
                        this.txtCode.Text = this.txtCode.Text.Substring(0, 3);
                    }
                }
                this.txtCode.Focus();
            }
            this.txtDesignation.Text = this.unit.Designation;
            this.cbIsActive.Checked = this.unit.IsActive;
            this.cbUseXYZQuantity.Checked = this.unit.UseXYZQuantity;
            this.ddlType.SelectedValue = this.unit.UnitType.ToString();
            this.txtConversionFactor.Text = this.unit.ConversionFactor.ToString(Global.GetUnitConversionFactorStringFormat());
            if (BaseUnit != null)
            {
                this.txtBaseUnitCode.Text = BaseUnit.UnitCode;
                this.lblBaseUnitDesignation.Text = BaseUnit.Designation;
            }
            this.txtAbsoluteValue.Text = this.unit.AbsoluteValue.ToString(Global.GetUnitConversionFactorStringFormat());
            this.txtUnitCVCode.Text = this.unit.CVCode;
            this.txtEDICode.Text = this.unit.EDICode;
            // The factor can be typed only when a base unit exists; a unit with no base has its
            // factor controls disabled and hidden.
            this.txtConversionFactor.Enabled = (BaseUnit != null);
            this.wucNUDConversionFactor.Visible = (BaseUnit != null);

            // In Edit mode the type is locked once the unit is referenced as another unit's base,
            // by a document detail or by an inventory detail. Each check runs only while the list
            // is still enabled, so later queries are skipped after the first hit.
            if (this.PageOperation == Web.WebUIBaseDefinitions.ePageOperation.Edit)
            {
                if (this.ddlType.Enabled == true)
                {
                    this.ddlType.Enabled = !(from u in CompanyDatabase.Units where (u.BaseUnitID == this.unit.ID) select u).Any();
                }

                if (this.ddlType.Enabled == true)
                {
                    this.ddlType.Enabled = !(from dd in CompanyDatabase.DocumentDetails where (dd.UnitID == this.unit.ID) select dd).Any();
                }

                if (this.ddlType.Enabled == true)
                {
                    this.ddlType.Enabled = !(from id in CompanyDatabase.InventoryDetails where (id.UnitID == this.unit.ID) select id).Any();
                }
            }
        }

        /// <summary>
        /// Resets the label and validator, then revalidates a non-empty base code. With an empty
        /// code the factor controls are left as UpdateAbsoluteValue set them.
        /// </summary>
        private void UpdateDesignationsFromCode()
        {
            this.lblBaseUnitDesignation.Text = "";
            this.cvBaseUnitCode.IsValid = true;
            if (! string.IsNullOrEmpty(this.txtBaseUnitCode.Text))
            {
                Unit FoundUnit = this.GetBaseUnitAndShowValidationResult();
                if (FoundUnit == null)
                {
                    this.cvBaseUnitCode.IsValid = false;
                }
                else
                {
                    // update base unit designation
                    this.lblBaseUnitDesignation.Text = FoundUnit.Designation;
                }
                this.txtConversionFactor.Enabled = this.cvBaseUnitCode.IsValid;
                this.wucNUDConversionFactor.Visible = this.cvBaseUnitCode.IsValid;
            }
        }

        /// <summary>
        /// Only the Confirm command does work here; Cancel closes the window through its
        /// client-side script.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                this.ConfirmForm();
            }
        }

        private void ConfirmForm()
        {
            try
            {
                Unit BaseUnit = null;
                // The base code is checked again at save time, because the type or the base chain
                // may have changed since it was typed. On failure the message is already shown and
                // nothing is saved.
                if (this.txtBaseUnitCode.Text.Length > 0)
                {
                    BaseUnit = this.GetBaseUnitAndShowValidationResult();
                    if (BaseUnit == null)
                    {
                        return;
                    }
                }
                double AbsoluteValue = WebUIBaseDefinitions.ConvertToDouble(this.txtConversionFactor.Text);
                if (BaseUnit != null)
                {
                    AbsoluteValue = this.GetBaseConversionFactor(AbsoluteValue, BaseUnit.ID);
                }
                // A zero or negative absolute value is rejected only when there is a base unit.
                if (AbsoluteValue <= 0 && BaseUnit != null)
                {
                    string sMsg3 = Resource.GetString("UnitUpdateErrorAbsoluteValorCantBeZero");
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), sMsg3, false);
                    return;
                }

                // In Clone mode a fresh entity receives the form values, so the loaded source row
                // is left unchanged.
                if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    this.unit = new Unit();
                }
                this.unit.UnitCode = this.txtCode.Text.ToUpper();
                this.unit.Designation = this.txtDesignation.Text;
                this.unit.IsActive = this.cbIsActive.Checked;
                this.unit.UseXYZQuantity = this.cbUseXYZQuantity.Checked;
                this.unit.UnitType = Convert.ToByte(this.ddlType.SelectedValue);
                if (BaseUnit != null)
                {
                    this.unit.BaseUnitID = BaseUnit.ID;
                }
                else
                {
                    this.unit.BaseUnitID = null;
                }
                // The stored factor is clamped at zero, e.g. a typed "-3" is saved as 0.
                this.unit.ConversionFactor = Math.Max(WebUIBaseDefinitions.ConvertToDouble(this.txtConversionFactor.Text), 0);
                this.unit.AbsoluteValue = AbsoluteValue;
                this.unit.EDICode = this.txtEDICode.Text;
                this.unit.CVCode = this.txtUnitCVCode.Text;

                // db insert
                if (this.unit.ID <= 0)
                {
                    this.CompanyDatabase.Units.InsertOnSubmit(this.unit);
                }
                this.CompanyDatabase.SubmitChanges();

                // refresh file list and close current pop up window
                Window.RefreshParentListAndCloseCurrentWindow(this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
                return;
            }
            catch (Exception innerException)
            {
                // SQL errors 2601 and 2627 are duplicate-key violations of a unique index or
                // constraint. They are reported as the code already being in use and are not
                // logged; every other failure is logged as fatal.
                bool fatalError = true;
                string sMessageText = Resource.GetString("UnitUpdateError");
                if (innerException is SqlException)
                {
                    int sqlErrorNumber = ((SqlException)innerException).Number;
                    if (sqlErrorNumber == 2601 || sqlErrorNumber == 2627)
                    {
                        sMessageText = Resource.GetString("UnitUpdateErrorCodeInUse");
                        fatalError = false;
                    }
                }

                if (fatalError)
                {
                    // update logs
                    this.LogTools.Add(LogTools.eType.FatalError, innerException.Message, Global.GetFormatedException(innerException, this.Request));
                }

                // show message
                this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), sMessageText, false);
            }

        }

        /// <summary>
        /// Wraps GetBaseUnit. On any error it marks the validator invalid, focuses the base code
        /// box, shows the resource message and clears the designation, then returns null. Callers
        /// treat null as a failure only when a code was typed.
        /// </summary>
        private Unit GetBaseUnitAndShowValidationResult()
        {
            string sErrorResourceID = "";
            Unit FoundUnit = this.GetBaseUnit(ref sErrorResourceID);
            if (sErrorResourceID.Length > 0)
            {
                this.cvBaseUnitCode.IsValid = false;
                this.txtBaseUnitCode.Focus();
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString(sErrorResourceID), false);
                this.lblBaseUnitDesignation.Text = "";
                return null;
            }
            return FoundUnit;
        }

        private Unit GetBaseUnit()
        {
            string sErrorResourceID = "";
            return this.GetBaseUnit(ref sErrorResourceID);
        }

        /// <summary>
        /// Looks the unit up by exact code. It then checks, in order, that the unit exists and has
        /// the selected type; in Edit mode it also checks that the unit is not the edited one and
        /// that its chain does not loop. Any error makes it return null, and an empty code returns
        /// null with no error.
        /// </summary>
        private Unit GetBaseUnit(ref string ErrorMessageResourceID)
        {
            ErrorMessageResourceID = "";
            Unit FoundUnit = null;
            if (this.txtBaseUnitCode.Text.Length > 0)
            {
                var Query = from u in CompanyDatabase.Units where (u.UnitCode == this.txtBaseUnitCode.Text) select u;
                if (!Query.Any())
                {
                    ErrorMessageResourceID = "UnitInvalidBaseUnitCode";
                }
                else
                {
                    FoundUnit = Query.First();
                    if (FoundUnit.UnitType != Convert.ToByte(this.ddlType.SelectedValue))
                    {
                        ErrorMessageResourceID = "UnitInvalidBaseUnitType";
                    }
                    else if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                    {
                        if (FoundUnit.ID == this.unit.ID)
                        {
                            ErrorMessageResourceID = "UnitInvalidBaseUnitSameCode";
                        }
                        else
                        {
                            // Walks up from the chosen base through each BaseUnitID. Reaching the
                            // edited unit's ID means the new link would close a loop, and reaching
                            // an ID already seen means the chain loops already; either case sets
                            // the recursive error. E.g. when editing A and picking B, whose base
                            // is A, the first step fails.
                            if (FoundUnit.BaseUnitID != null)
                            {
                                // guarda lista com bases testadas para evitar ciclos infinitos
                                Dictionary<int, bool> TestedUnits = new Dictionary<int, bool>();

                                Unit testUnit = FoundUnit;
                                while (testUnit.BaseUnitID != null)
                                {
                                    if ((testUnit.BaseUnitID == this.PageOperationID) || TestedUnits.ContainsKey((int)testUnit.BaseUnitID))
                                    {
                                        ErrorMessageResourceID = "UnitInvalidBaseUnitRecursive";
                                        break; // sai do while
                                    }
                                    else
                                    {
                                        TestedUnits.Add((int)testUnit.BaseUnitID, true);
                                        testUnit = (from u in CompanyDatabase.Units where (u.ID == testUnit.BaseUnitID) select u).First();
                                    }
                                }
                            }
                        }
                    }
                }

                if (ErrorMessageResourceID.Length > 0)
                {
                    FoundUnit = null;
                }
            }
            return FoundUnit;
        }

        /// <summary>
        /// Multiplies CurrentFactor by the ConversionFactor of the base and of each further base
        /// until BaseUnitID is null, or until an ID repeats. E.g. factor 12 on base B (factor 10),
        /// whose base C has factor 1 and no base: 12 × 10 × 1 = 120.
        /// </summary>
        private double GetBaseConversionFactor(double CurrentFactor, int BaseUnitID)
        {
            double NewFactor = CurrentFactor;
            // guarda lista com unidades testadas para evitar ciclos infinitos
            List<int> ListTestedUnits = new List<int>();
            int? tmpBaseUnitID = BaseUnitID;
            Unit CurrentBaseUnit;
            while ((tmpBaseUnitID != null) && (!ListTestedUnits.Contains((int)tmpBaseUnitID)))
            {
                CurrentBaseUnit = (from u in CompanyDatabase.Units where (u.ID == tmpBaseUnitID) select u).First();
                NewFactor = NewFactor * CurrentBaseUnit.ConversionFactor;
                ListTestedUnits.Add(tmpBaseUnitID.Value);
                tmpBaseUnitID = CurrentBaseUnit.BaseUnitID;
            }

            return NewFactor;
        }

        protected void txtBaseUnitCode_TextChanged(object sender, EventArgs e)
        {
            // UpdateAbsoluteValue already validates the base code. UpdateDesignationsFromCode then
            // sets the label and validator, and only a valid code moves focus on to the factor.
            this.UpdateAbsoluteValue();
            this.UpdateDesignationsFromCode();

            if (this.txtBaseUnitCode.Text.Length > 0)
            {
                if (this.cvBaseUnitCode.IsValid)
                {
                    this.txtConversionFactor.Focus();
                }
            }
        }

        protected void txtConversionFactor_TextChanged(object sender, EventArgs e)
        {
            this.UpdateAbsoluteValue();
            this.UpdateDesignationsFromCode();
        }

        /// <summary>
        /// With no valid base unit the factor is forced to 1, so the absolute value is also 1. With
        /// a base unit the absolute value is the factor times the chain, and a negative typed
        /// factor becomes 0. Both boxes are rewritten in the configured number format.
        /// </summary>
        private void UpdateAbsoluteValue()
        {
            Unit BaseUnit = null;
            double ConversionFactor = 0;
            double AbsoluteValue = 0;

            ConversionFactor = Math.Max(WebUIBaseDefinitions.ConvertToDouble(this.txtConversionFactor.Text), 0);
            if (this.txtBaseUnitCode.Text.Length > 0)
            {
                BaseUnit = this.GetBaseUnitAndShowValidationResult();
            }

            if (BaseUnit == null)
            {
                ConversionFactor = 1;
            }

            AbsoluteValue = ConversionFactor;
            if (BaseUnit != null)
            {

                AbsoluteValue = GetBaseConversionFactor(ConversionFactor, BaseUnit.ID);
            }

            this.txtConversionFactor.Text = ConversionFactor.ToString(Global.GetUnitConversionFactorStringFormat());
            this.txtAbsoluteValue.Text = AbsoluteValue.ToString(Global.GetUnitConversionFactorStringFormat());
            this.txtConversionFactor.Enabled = (BaseUnit != null);
            this.wucNUDConversionFactor.Visible = (BaseUnit != null);
        }

        /// <summary>
        /// A base unit must share the new type, so it is cleared. The factor and absolute value go
        /// back to 1, and the factor controls are disabled and hidden.
        /// </summary>
        protected void ddlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.txtBaseUnitCode.Text = "";
            this.lblBaseUnitDesignation.Text = "";
            this.txtConversionFactor.Text = (1).ToString(Global.GetUnitConversionFactorStringFormat());
            this.txtAbsoluteValue.Text = this.txtConversionFactor.Text;
            this.txtConversionFactor.Enabled = false;
            this.wucNUDConversionFactor.Visible = false;
        }

        /// <summary>
        /// Limits the help list to units of the selected type, and in Edit mode also leaves out the
        /// edited unit, giving a query of the form "UnitType=&lt;value&gt; &amp;&amp;
        /// ID!=&lt;id&gt;".
        /// </summary>
        private void UpdatitBaseUnitHelp()
        {
            wucHLBaseUnitCode.CustomQuery = "UnitType=" + this.ddlType.SelectedValue;
            if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                wucHLBaseUnitCode.CustomQuery = wucHLBaseUnitCode.CustomQuery + " && ID!=" + this.PageOperationID;
            }
            this.wucHLBaseUnitCode.Update();
        }
    }
}
