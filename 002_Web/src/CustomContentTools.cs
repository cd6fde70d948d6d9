/*
 * Turns configurable custom-field definitions into WebForms controls, fills them with stored
 * values, reads them back and validates them. cCustomContent creates, for one definition, a label,
 * textbox, checkbox and four validators, and sets them up according to the value type.
 * cCustomContents holds a list of these and loads a per-zone/per-user configuration from an XML
 * file. Its Validate first registers every field's value as an "@FieldValue(code)" token. It then
 * checks each field with a basic type check, followed by XML "Validation/Compare" rules that
 * substitute the tokens into expressions, may evaluate them as arithmetic, and compare the result
 * against a configured value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.UI.WebControls;
using System.Xml;
using DorneTia;

namespace Web {
    public class CustomContentTools {
        /// <summary>
        /// Member names are matched against the "Type" attribute of Compare nodes; when parsing
        /// fails, the value falls back to Equal (0).
        /// </summary>
        private enum eCompareType {
            Equal = 0,
            NotEqual = 1,
            Less = 2,
            Greater = 3,
            LessOrEqual = 4,
            GreaterOrEqual = 5,
        }

        /// <summary>
        /// Customer and Other share the customer mappings; any combination not listed returns null.
        /// </summary>
        public static eCustomContentUsedIn? GetUsedIn(eEntityType entityType, eTransactionType transactionType) {
            switch (entityType) {
                case eEntityType.Customer:
                case eEntityType.Other:
                    switch (transactionType) {
                        case eTransactionType.Document:
                            return eCustomContentUsedIn.CustomerDocuments;
                        case eTransactionType.Order:
                            return eCustomContentUsedIn.CustomerOrders;
                    }
                    break;

                case eEntityType.Supplier:
                    switch (transactionType) {
                        case eTransactionType.Document:
                            return eCustomContentUsedIn.SupplierDocuments;
                        case eTransactionType.Order:
                            return eCustomContentUsedIn.SupplierOrders;
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Wraps one definition. All controls are created whatever the value type, with IDs
        /// suffixed by CustomContent.ID so several fields can share a page. The constructor creates
        /// them but does not add them to any container.
        /// </summary>
        public class cCustomContent {
            public DorneTia.CustomContent CustomContent;
            public Label lblField;
            public TextBox txtField;
            public CheckBox cbField;
            public RequiredFieldValidator rfvField;
            public CompareValidator cvField;
            public CustomValidator customValidatorField;
            public RegularExpressionValidator revField;

            public cCustomContent(DorneTia.CustomContent CustomContent) {
                this.CustomContent = CustomContent;

                //Etiqueta
                lblField = new Label();
                lblField.ID = string.Format("lblField{0}", this.CustomContent.ID);
                lblField.CssClass = "cFormLabel";

                //O nome pode ter o caracter que faz o split para CultureDesignation
                if (CustomContent.Designation.IndexOf('|') >= 0) {
                    lblField.Text = CustomContent.Designation.Substring(0, CustomContent.Designation.IndexOf('|'));
                }
                else {
                    lblField.Text = CustomContent.Designation;
                }

                //caso de texto
                txtField = new TextBox();
                txtField.ID = string.Format("txtField{0}", this.CustomContent.ID);

                //caso de booleano
                cbField = new CheckBox();
                cbField.ID = string.Format("cbField{0}", this.CustomContent.ID);
                cbField.CssClass = "cFormGenericCheckBox";

                //RequiredField
                rfvField = new RequiredFieldValidator();
                rfvField.ID = string.Format("rfvField{0}", this.CustomContent.ID);
                rfvField.ErrorMessage = "*";
                rfvField.Display = ValidatorDisplay.Dynamic;
                rfvField.CssClass = "cValidators";
                rfvField.ControlToValidate = txtField.ID;
                // Enabled only for required fields; Validate also sets this validator's IsValid to
                // false to mark a field that failed.
                rfvField.Enabled = this.CustomContent.Required;

                // Usado para as validações de INT e DATE
                cvField = new CompareValidator();
                cvField.ID = string.Format("cvField{0}", this.CustomContent.ID);
                cvField.ErrorMessage = "*";
                cvField.Display = ValidatorDisplay.Dynamic;
                cvField.CssClass = "cValidators";
                cvField.ControlToValidate = txtField.ID;

                // Its ControlToValidate is set only in the Text, Decimal and Date branches below,
                // so for other types it has none.
                customValidatorField = new CustomValidator();
                customValidatorField.ID = string.Format("customValidatorField{0}", this.CustomContent.ID);
                customValidatorField.ErrorMessage = "*";
                customValidatorField.Display = ValidatorDisplay.Dynamic;
                customValidatorField.CssClass = "cValidators";

                //para decimal
                revField = new RegularExpressionValidator();
                revField.ID = string.Format("revField{0}", this.CustomContent.ID);
                revField.ErrorMessage = "*";
                revField.Display = ValidatorDisplay.Dynamic;
                revField.CssClass = "cValidators";
                revField.ControlToValidate = txtField.ID;

                // Boolean and any other type fall into default, so their textbox gets no size and
                // the validators keep the settings made above.
                switch ((eCustomContentValueType)this.CustomContent.ValueType) {
                    case eCustomContentValueType.Text: {
                            txtField.CssClass = "cFormGenericTextBox";

                            // A null EDIType is treated as NotDefined, which selects the
                            // 50-character default branch.
                            switch ((eCustomContentEDIType)(this.CustomContent.EDIType ?? ((byte)eCustomContentEDIType.NotDefined))) {
                                case eCustomContentEDIType.FittingNumber:
                                case eCustomContentEDIType.AccountingCost: {
                                        txtField.MaxLength = 20;
                                        txtField.Width = new System.Web.UI.WebControls.Unit(150, UnitType.Pixel);

                                        cvField.Enabled = false;
                                        revField.Enabled = false;
                                    }
                                    break;

                                case eCustomContentEDIType.OrderReference: {
                                        txtField.MaxLength = 20;
                                        txtField.Width = new System.Web.UI.WebControls.Unit(150, UnitType.Pixel);

                                        // Order references must parse as integers, although the
                                        // field is typed as text.
                                        cvField.Type = ValidationDataType.Integer;
                                        cvField.Operator = ValidationCompareOperator.DataTypeCheck;
                                        cvField.Enabled = true;
                                    }
                                    break;

                                default: {
                                        txtField.MaxLength = 50;
                                        txtField.Width = new System.Web.UI.WebControls.Unit(350, UnitType.Pixel);

                                        cvField.Enabled = false;
                                        revField.Enabled = false;
                                    }
                                    break;
                            }

                            customValidatorField.ControlToValidate = txtField.ID;
                            break;
                        }

                    // Decimal format is checked by revField's regex rather than by the compare
                    // validator.
                    case eCustomContentValueType.Decimal: {
                            txtField.CssClass = "cFormNumericTextBox";
                            txtField.Width = new System.Web.UI.WebControls.Unit(120, UnitType.Pixel);
                            txtField.MaxLength = 16;

                            cvField.Enabled = false;

                            revField.Enabled = true;
                            customValidatorField.ControlToValidate = txtField.ID;
                            break;
                        }

                    case eCustomContentValueType.Date: {
                            txtField.CssClass = "cFormGenericTextBox";
                            txtField.Width = new System.Web.UI.WebControls.Unit(70, UnitType.Pixel);
                            txtField.MaxLength = 10;

                            revField.Enabled = false;

                            cvField.Type = ValidationDataType.Date;
                            cvField.Operator = ValidationCompareOperator.DataTypeCheck;
                            cvField.Enabled = true;

                            customValidatorField.ControlToValidate = txtField.ID;
                            break;
                        }
                    default:
                        break;
                }
            }

            /// <summary>
            /// Builds the decimal regex from the current thread and the currency's decimal places.
            /// It then loads the first stored value present, in the order text, decimal, date, bit.
            /// With no stored record, an optional decimal field is prefilled with a formatted zero.
            /// </summary>
            public void SetDefaultsFromDocument(DocumentHeaderCustomContent DocumentHeaderCustomContent, byte CurrencyDocumentDecimals) {
                revField.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, CurrencyDocumentDecimals, true);

                if (DocumentHeaderCustomContent != null) {
                    if (!string.IsNullOrEmpty(DocumentHeaderCustomContent.ValueText)) {
                        txtField.Text = DocumentHeaderCustomContent.ValueText;
                    }
                    else if (DocumentHeaderCustomContent.ValueDecimal.HasValue) {
                        txtField.Text = Global.GetFormatedValue(DocumentHeaderCustomContent.ValueDecimal.Value, CurrencyDocumentDecimals, false);
                    }
                    else if (DocumentHeaderCustomContent.ValueDate.HasValue) {
                        // ToShortDateString follows the current culture, matching the
                        // culture-dependent DateTime.TryParse in GetValue and IsValid.
                        txtField.Text = DocumentHeaderCustomContent.ValueDate.Value.ToShortDateString();
                    }
                    else if (DocumentHeaderCustomContent.ValueBit.HasValue) {
                        cbField.Checked = DocumentHeaderCustomContent.ValueBit.Value;
                    }
                }
                else {
                    if (this.CustomContent.ValueType == (byte)eCustomContentValueType.Decimal && this.CustomContent.Required == false) {
                        txtField.Text = Global.GetFormatedValue(0d, CurrencyDocumentDecimals, true);
                    }
                }
            }

            /// <summary>
            /// Text is returned as typed, even when empty; decimal and date return null when the
            /// text does not parse; Boolean reads the checkbox; any other type returns null.
            /// </summary>
            public object GetValue() {
                switch ((eCustomContentValueType)CustomContent.ValueType) {
                    case eCustomContentValueType.Text:
                        return txtField.Text;

                    case eCustomContentValueType.Decimal: {
                            decimal value;
                            if (WebUIBaseDefinitions.ConvertToDecimal(txtField.Text, out value)) {
                                return value;
                            }
                        }
                        break;

                    case eCustomContentValueType.Date: {
                            DateTime value;
                            if (DateTime.TryParse(txtField.Text, out value)) {
                                return value;
                            }
                        }
                        break;

                    case eCustomContentValueType.Boolean:
                        return cbField.Checked;
                }

                return null;
            }

            /// <summary>
            /// Booleans always pass. Empty text fails only when the field is required, and text
            /// values get no further check. Decimals must satisfy IsValidDecimal, and dates must
            /// parse in the current culture.
            /// </summary>
            public bool IsValid() {
                if (CustomContent.ValueType != (byte)eCustomContentValueType.Boolean) {
                    if (CustomContent.Required && string.IsNullOrEmpty(txtField.Text)) {
                        return false;
                    }

                    if (!CustomContent.Required && string.IsNullOrEmpty(txtField.Text)) {
                        return true;
                    }

                    switch ((eCustomContentValueType)CustomContent.ValueType) {
                        case eCustomContentValueType.Decimal:
                            if (!WebUIBaseDefinitions.IsValidDecimal(txtField.Text, true)) {
                                return false;
                            }
                            break;

                        case eCustomContentValueType.Date: {
                                DateTime value;
                                if (!DateTime.TryParse(txtField.Text, out value)) {
                                    return false;
                                }
                            }
                            break;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// One failed field. Message is either the generic "|ValidationGeneralMessage" string or
        /// the processed Message attribute of the matching Compare rule.
        /// </summary>
        public class cInvalidField {
            public cCustomContent Field;
            public string Message = "";
            public bool GetFocus = true;
            public bool ShowValidator = true;
        }
        
        public class cValidationResult {
            public Exception Exception;            
            public bool IsValid {
                get {
                    // Valid only when no exception was caught and no field was recorded as
                    // invalid.
                    return Exception == null && !InvalidFields.Any();
                }
            }
            
            public List<cInvalidField> InvalidFields = new List<cInvalidField>();
        }

        /// <summary>
        /// Holds the fields of one form together with their shared configuration and validation
        /// state.
        /// </summary>
        public class cCustomContents {
            public bool Visible = true;
            public string Title = "";
            public List<cCustomContent> List = new List<cCustomContent>();

            private int serviceZoneCode;
            private string configurationFile = "";
            private string userAccountLogin = "";
            /// <summary>
            /// Stays null when the configuration file is missing, which switches off advanced
            /// validation in Validate.
            /// </summary>
            private XmlDocument xmlConfigurationDocument;
            private Dictionary<string, object> dicValidationContent = new Dictionary<string, object>();
            /// <summary>
            /// Null means the XML rules are evaluated; true or false, read from a matching Config
            /// node, makes AdvancedValidation return that value for every field.
            /// </summary>
            private bool? isValid = null;
            
            public eCustomContentUsedIn? UsedIn;

            public cCustomContents(string externalFilesPath, int serviceZoneCode, string userAccountLogin) {
                // Plain concatenation, so externalFilesPath must already end with a path
                // separator.
                configurationFile = externalFilesPath + "Winmax4CustomContent.xml";
                this.serviceZoneCode = serviceZoneCode;
                this.userAccountLogin = userAccountLogin;

                LoadConfig();
            }

            /// <summary>
            /// Only the first Config node whose zone is 0 or equal, and whose login is empty or
            /// equal ignoring case, is applied; the loop stops there whether or not IsValid is
            /// present. A zone attribute that fails to parse counts as 0 and so matches every zone.
            /// </summary>
            private void LoadConfig() {
                if (File.Exists(configurationFile)) {
                    xmlConfigurationDocument = new XmlDocument();
                    xmlConfigurationDocument.Load(configurationFile);

                    XMLTools xmlTools = new XMLTools();
                    foreach (XmlNode node in xmlConfigurationDocument.DocumentElement.GetElementsByTagName("Config")) {
                        int localServiceZoneCode = 0;
                        int.TryParse(xmlTools.GetAttributeValue(node, "ServiceZoneCode"), out localServiceZoneCode);
                        string localUserAccountLogin = xmlTools.GetAttributeValue(node, "UserAccountLogin");
                        if ((localServiceZoneCode == 0 || localServiceZoneCode == serviceZoneCode)
                            && (string.IsNullOrEmpty(localUserAccountLogin) || localUserAccountLogin.ToUpper() == userAccountLogin.ToUpper())) {
                            if (xmlTools.ExistsElement(node, "Visible")) {
                                // Only the text "FALSE" (any case) hides the block.
                                Visible = (xmlTools.GetString(node, "Visible").ToUpper() != "FALSE");
                            }

                            if (!xmlTools.ExistsElement(node, "IsValid")) {
                                break;
                            }

                            isValid = (xmlTools.GetString(node, "IsValid").ToUpper() == "TRUE");

                            break;
                        }
                    }
                }
            }

            /// <summary>
            /// Adds the token or overwrites its value, so repeated calls never throw on a duplicate
            /// key.
            /// </summary>
            public void AddValidationContent(string contentID, object contentValue) {
                if (!dicValidationContent.ContainsKey(contentID)) {
                    dicValidationContent.Add(contentID, contentValue);
                }
                else {
                    dicValidationContent[contentID] = contentValue;
                }
            }

            public cValidationResult Validate() {
                cValidationResult result = new cValidationResult();

                try {
                    foreach (var field in List) {
                        AddValidationContent(string.Format("@FieldValue({0})", field.CustomContent.Code), field.GetValue());
                    }

                    foreach (var field in List) {
                        // "@FieldValue()" always refers to the field currently being checked.
                        AddValidationContent("@FieldValue()", field.GetValue());

                        string errorMessage = "";
                        // This local isValid shadows the isValid field that AdvancedValidation
                        // reads.
                        bool isValid = true, getFocus = true, showValidator = true;

                        // The basic type check runs first; the XML rules run only if it passes and
                        // a configuration was loaded. After a basic failure, showValidator and
                        // getFocus stay true.
                        if (isValid && !field.IsValid()) {
                            isValid = false;
                            errorMessage = "|ValidationGeneralMessage";
                        }

                        if (isValid && xmlConfigurationDocument != null && !AdvancedValidation(field, serviceZoneCode, out errorMessage, out showValidator, out getFocus)) {
                            isValid = false;
                        }

                        if (!isValid) {
                            if (showValidator) {
                                // Shows the required validator's "*" next to the failed field.
                                field.rfvField.IsValid = false;
                            }

                            result.InvalidFields.Add(new cInvalidField() {
                                Field = field,
                                Message = errorMessage,
                                GetFocus = getFocus,
                                ShowValidator = showValidator
                            });
                        }
                    }
                }
                catch (Exception exc) {
                    result.Exception = exc;
                }

                return result;
            }

            /// <summary>
            /// Checks Validation nodes in document order, filtered by zone (0 matches all), by
            /// CustomContentCode (empty matches all) and by UsedIn. A node whose UsedIn does not
            /// parse is skipped. The first Compare whose condition holds decides the result and
            /// sets the message and flags; if none matches, the field is valid.
            /// </summary>
            private bool AdvancedValidation(cCustomContent field, int serviceZoneCode, out string errorMessage, out bool showValidator, out bool getFocus) {
                errorMessage = "";
                showValidator = true;
                getFocus = true;

                if (isValid.HasValue) {
                    return isValid.Value;
                }

                XMLTools xmlTools = new XMLTools();
                foreach (XmlNode node in xmlConfigurationDocument.DocumentElement.GetElementsByTagName("Validation")) {
                    int localServiceZoneCode = 0;
                    int.TryParse(xmlTools.GetAttributeValue(node, "ServiceZoneCode"), out localServiceZoneCode);

                    string customContentCode = xmlTools.GetAttributeValue(node, "CustomContentCode");

                    eCustomContentUsedIn? usedIn = null;
                    if (xmlTools.ExistsAttribute(node, "UsedIn")) {
                        eCustomContentUsedIn _usedIn;
                        if (!Enum.TryParse(xmlTools.GetAttributeValue(node, "UsedIn"), out _usedIn)) {
                            continue;
                        }
                        
                        usedIn = _usedIn;
                    }

                    if (localServiceZoneCode == 0 || localServiceZoneCode == serviceZoneCode) {
                        if (string.IsNullOrEmpty(customContentCode) || customContentCode == field.CustomContent.Code) {
                            // A rule limited by UsedIn applies only when the collection's UsedIn
                            // matches it, and never when that property is null.
                            if (usedIn.HasValue && usedIn != UsedIn) {
                                continue;
                            }

                            foreach (XmlNode nodeCompare in ((XmlElement)node).GetElementsByTagName("Compare")) {
                                // The default is two decimals, but a SourceRound attribute that
                                // does not parse makes TryParse set zero.
                                byte roundSource = 2;
                                if (xmlTools.ExistsAttribute(nodeCompare, "SourceRound")) {
                                    byte.TryParse(xmlTools.GetAttributeValue(nodeCompare, "SourceRound"), out roundSource);
                                }
                                object sourceValue = ProcessResult(xmlTools.GetAttributeValue(nodeCompare, "Source"), xmlTools.GetAttributeValue(nodeCompare, "SourceOutput"), roundSource);
                                // Stored so that later Message expressions and Compare rules can
                                // use the computed source value.
                                AddValidationContent("@SourceOutput()", sourceValue);

                                eCompareType compareType = eCompareType.Equal;
                                Enum.TryParse(xmlTools.GetAttributeValue(nodeCompare, "Type"), out compareType);

                                string compareValue = xmlTools.GetAttributeValue(nodeCompare, "Value");
                                // A matching Compare marks the field valid only if its IsValid
                                // attribute reads "TRUE" (any case); otherwise it marks the field
                                // invalid.
                                bool isValidValue = (xmlTools.GetAttributeValue(nodeCompare, "IsValid").ToUpper() == "TRUE");

                                // Always returned as text, because no output type is given, with
                                // tokens such as "@SourceOutput()" already substituted.
                                string localErrorMessage = ProcessResult(xmlTools.GetAttributeValue(nodeCompare, "Message")).ToString();

                                if (Compare(sourceValue, compareType, compareValue)) {
                                    errorMessage = localErrorMessage;
                                    showValidator = (xmlTools.GetAttributeValue(nodeCompare, "ShowValidator").ToUpper() != "FALSE");
                                    getFocus = (xmlTools.GetAttributeValue(nodeCompare, "GetFocus").ToUpper() != "FALSE");

                                    return isValidValue;
                                }
                            }
                        }
                    }
                }

                return true;
            }

            /// <summary>
            /// Returns whether the condition holds; a null source, an unsupported operator, or a
            /// value that does not parse yields false. For example, source 105.5m with Greater and
            /// "100" gives true.
            /// </summary>
            private bool Compare(object source, eCompareType type, string value) {
                //Compare string
                if (source is string) {
                    switch (type) {
                        case eCompareType.Equal:
                            // string.Compare is culture-sensitive here, and the ordered cases test
                            // its result for exactly 1 or -1.
                            return string.Compare(source.ToString(), value) == 0;

                        case eCompareType.NotEqual:
                            return string.Compare(source.ToString(), value) != 0;

                        case eCompareType.Greater:
                            return string.Compare(source.ToString(), value) == 1;

                        case eCompareType.Less:
                            return string.Compare(source.ToString(), value) == -1;

                        case eCompareType.GreaterOrEqual:
                            return (string.Compare(source.ToString(), value) == 1 || string.Compare(source.ToString(), value) == 0);

                        case eCompareType.LessOrEqual:
                            return (string.Compare(source.ToString(), value) == -1 || string.Compare(source.ToString(), value) == 0);
                    }
                }

                //Compare decimal
                if (source is decimal || source is double || source is int) {
                    decimal SourceValue = Convert.ToDecimal(source);
                    decimal ResultValue;
                    if (decimal.TryParse(value, out ResultValue)) {
                        switch (type) {
                            case eCompareType.Equal:
                                return (SourceValue == ResultValue);

                            case eCompareType.NotEqual:
                                return (SourceValue != ResultValue);

                            case eCompareType.Greater:
                                return (SourceValue > ResultValue);

                            case eCompareType.Less:
                                return (SourceValue < ResultValue);

                            case eCompareType.GreaterOrEqual:
                                return (SourceValue > ResultValue || SourceValue == ResultValue);

                            case eCompareType.LessOrEqual:
                                return (SourceValue < ResultValue || SourceValue == ResultValue);
                        }
                    }
                }

                //Compare date
                if (source is DateTime) {
                    DateTime SourceValue = (DateTime)source;
                    DateTime ResultValue;
                    if (DateTime.TryParse(value, out ResultValue)) {
                        switch (type) {
                            case eCompareType.Equal:
                                return (SourceValue == ResultValue);

                            case eCompareType.NotEqual:
                                return (SourceValue != ResultValue);

                            case eCompareType.Greater:
                                return (SourceValue > ResultValue);

                            case eCompareType.Less:
                                return (SourceValue < ResultValue);

                            case eCompareType.GreaterOrEqual:
                                return (SourceValue > ResultValue || SourceValue == ResultValue);

                            case eCompareType.LessOrEqual:
                                return (SourceValue < ResultValue || SourceValue == ResultValue);
                        }
                    }
                }

                //Compare bool
                if (source is bool) {
                    bool SourceValue = (bool)source;
                    bool ResultValue;
                    if (bool.TryParse(value, out ResultValue)) {
                        switch (type) {
                            case eCompareType.Equal:
                                return (SourceValue == ResultValue);

                            case eCompareType.NotEqual:
                                return (SourceValue != ResultValue);
                        }
                    }
                }

                return false;
            }

            private object ProcessResult(string expression, string outputType = "", byte roundIfDecimal = 2) {
                object result = null;

                foreach (string keyCode in dicValidationContent.Keys) {
                    if (dicValidationContent[keyCode] != null) {
                        expression = expression.Replace(keyCode, dicValidationContent[keyCode].ToString());
                    }
                    else {
                        expression = expression.Replace(keyCode, "");
                    }
                }

                if (outputType.ToLower() == "decimal") {
                    try {
                        result = new System.Data.DataTable().Compute(expression.Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, "."), null);
                        result = Math.Round(Convert.ToDecimal(result), roundIfDecimal);
                    }
                    catch {
                        // Math.Round on a double returns a double, which the decimal branch of
                        // Compare accepts.
                        result = Math.Round(0d, roundIfDecimal);
                    }
                }
                else {
                    result = expression;
                }

                return result;
            }
        }
    }
}
