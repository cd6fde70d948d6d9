/*
 * Defines bracketed placeholder codes such as [DOCUMENTNUMBER] for several kinds of text: document
 * emails, payment letters, generic letters and document serial formats. It turns them into panel
 * buttons that insert a code into a browser field, and replaces or strips codes in server-side
 * text. Each Get...Macros method builds a new list of cMacro entries, so no state is shared
 * between calls. AddMacrosToPanel turns a list into buttons. Each Parse... method walks the same
 * list and asks a private switch, keyed on eTextMacro, for the value that replaces each code.
 * RemoveAllMacrosFromText joins the lists to clear every known code from a text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI.WebControls;
using Web.MTransactions;
using Web.WebUserControls;
using DorneTia;

namespace Web
{
    public class Macros
    {
        /// <summary>
        /// TextMacro is the key the value switches use, Code is the placeholder text without
        /// brackets, and ResourceID names the resource string used as the button caption.
        /// </summary>
        public class cMacro
        {
            public eTextMacro TextMacro;
            public string Code;
            public string ResourceID;

            public string GetFormattedCode()
            {
                // For example, Code "YEAR" gives "[YEAR]". Several methods below build the same
                // bracket format inline, so this format and those calls must stay the same.
                return string.Format("[{0}]", Code);
            }
        }

        public static void AddMacrosToPanel(Panel panel, List<cMacro> listMacros, string ControlID)
        {
            // MaxLength 0 turns off the length check in the client script, because that check only
            // runs when maxLength is greater than 0.
            AddMacrosToPanel(panel, listMacros, ControlID, 0, false, false);
        }
        /// <summary>
        /// Each button needs the panel to sit on a WebUIBasePage, because the cast and the session
        /// path, resource and LoadControl calls all come from it. ControlID is passed to
        /// document.getElementById in the browser, so it must be the field's client-side id.
        /// </summary>
        public static void AddMacrosToPanel(Panel panel, List<cMacro> listMacros, string ControlID, int MaxLength, bool UniqueMacros, bool FireOnChange)
        {
            foreach (cMacro Macro in listMacros)
            {
                WebUIBasePage page = (WebUIBasePage)panel.Page;
                wucButton button = (wucButton)page.LoadControl(page.CurrentSession.Path.HTTP.WebUserControls + "wucButton.ascx");
                button.Text = page.Resource.GetString(Macro.ResourceID);
                // The trailing return(false) stops the button's normal click behaviour, so a click
                // only edits the field in the browser. The three flags are written as JavaScript
                // literals to match the AddMacro parameters.
                button.OnClick = "AddMacro('" + ControlID + "','" + Macro.GetFormattedCode() + "', " + MaxLength.ToString() + ", " + (UniqueMacros ? "true" : "false") + ", " + (FireOnChange ? "true" : "false") + ");" + "return(false);";
                // The width is 8 pixels per caption character, so a 12-character caption gives a
                // 96-pixel button.
                button.Width = new System.Web.UI.WebControls.Unit(8 * button.Text.Length, UnitType.Pixel);
                button.CausesValidation = false;
                panel.Controls.Add(button);

                // The block is registered with the same type and key on every pass of the loop,
                // and ClientScriptManager keeps only the first registration for a type and key, so
                // the function is emitted once per page. The script does nothing if the field
                // would exceed maxLength. For example, with maxLength 20, a value of length 15 and
                // "[YEAR]" of length 6, 21 > 20, so nothing is inserted. With uniqueMacros set, it
                // also does nothing when the code is already present, compared without regard to
                // case. Otherwise it replaces the current selection. If document.selection exists
                // but its range lies outside the field, the else-if is skipped and the code is
                // appended at the end.
                panel.Page.ClientScript.RegisterClientScriptBlock(panel.Page.GetType(), "AddMacros", "function AddMacro(field, txtMacro, maxLength, uniqueMacros, fireOnChange)\n" +
                                                                                                      "{\n" +
                                                                                                      "   objField = document.getElementById(field);\n" +
                                                                                                      "   if(maxLength>0 && objField.value.length+txtMacro.length>maxLength)\n" +
                                                                                                      "       return;\n" +
                                                                                                      "   if(uniqueMacros && objField.value.toUpperCase().indexOf(txtMacro.toUpperCase())>=0)\n" +
                                                                                                      "       return;\n" +
                                                                                                      "   if (document.selection) \n" +
                                                                                                      "   {\n" +
                                                                                                      "       var range=document.selection.createRange();\n" +
                                                                                                      "       if (range.parentElement() == objField) \n" +
                                                                                                      "       {\n" +
                                                                                                      "           range.text = txtMacro;\n" +
                                                                                                      "           if(fireOnChange)\n" +
                                                                                                      "               customFireEvent(field, 'change');\n" +
                                                                                                      "           return;\n" +
                                                                                                      "       }\n" +
                                                                                                      "   }\n" +
                                                                                                      "   else if (objField.selectionStart || objField.selectionStart == '0')\n" +
                                                                                                      "    {\n" +
                                                                                                      "       var str = objField.value;\n" +
                                                                                                      "       var start = objField.selectionStart;\n" +
                                                                                                      "       var end = objField.selectionEnd;\n" +
                                                                                                      "       objField.value = str.substring(0, start) + txtMacro + str.substring(end, str.length);\n" +
                                                                                                      "       if(fireOnChange)\n" +
                                                                                                      "           customFireEvent(field, 'change');\n" +
                                                                                                      "       return;\n" +
                                                                                                      "   }\n" +
                                                                                                      "   objField.value += txtMacro;\n" +
                                                                                                      "   if(fireOnChange)\n" +
                                                                                                      "       customFireEvent(field, 'change');\n" +
                                                                                                      "}\n", true);
            }
        }

        public static cMacro GetMacro(eTextMacro textMacro, List<cMacro> listMacros)
        {
            // Each list holds at most one entry per eTextMacro, so the first match is the only
            // one. The method returns null when the list has no entry for that value.
            IEnumerable<cMacro> SelectedItems = listMacros.Where(m => m.TextMacro == textMacro);
            if (SelectedItems.Any()) return SelectedItems.First();

            return null;
        }

        /// <summary>
        /// Splits around the first occurrence only. For example, code "YEAR" in "A[YEAR]B": the
        /// index is 1, textAfter starts at 1+4+2=7 and is "B", and textBefore is "A". The +2 skips
        /// both brackets. When the code is absent, textBefore is the whole text, textAfter is ""
        /// and the method returns false.
        /// </summary>
        public static bool SplitTextInMacro(string macroCode, string sourceText, out string textBefore, out string textAfter)
        {
            textBefore = sourceText;
            textAfter = "";
            if (sourceText.IndexOf(string.Format("[{0}]", macroCode)) >= 0)
            {
                textAfter = sourceText.Substring(sourceText.IndexOf(string.Format("[{0}]", macroCode)) + macroCode.Length + 2);
                textBefore = sourceText.Substring(0, sourceText.IndexOf(string.Format("[{0}]", macroCode)));
                return true;
            }
            return false;
        }

        public static string RemoveAllMacrosFromText(string Text)
        {
            // The serial-format list is taken without its optional entry, so a [SAFTCODE] in the
            // text is not removed. The two generic letter lists are empty and add nothing to the
            // union.
            foreach (cMacro Macro in Macros.GetLetterLiquidateDocumentsMacros().Union(Macros.GetLetterDocumentsNotLiquidatedMacros())
                                      .Union(Macros.GetLetterGenericForCustomersMacros()).Union(Macros.GetLetterGenericForSuppliersMacros())
                                      .Union(Macros.GetSendDocumentEmailMacros()).Union(Macros.GetDocumentSerialFormatMacros(false)))
            {
                Text = Text.Replace(string.Format("[{0}]", Macro.Code), "");
            }
            return Text;
        }

        public static string ReplaceMacroWithContent(string Text, string MacroFormattedCode, int? Content)
        {
            // A null number becomes an empty string, and any other value becomes its default
            // ToString text.
            if (Content != null) return ReplaceMacroWithContent(Text, MacroFormattedCode, Content.ToString());
            return ReplaceMacroWithContent(Text, MacroFormattedCode, "");
        }

        public static string ReplaceMacroWithContent(string Text, string MacroFormattedCode, string Content)
        {
            // A null Content removes the code from the text instead of passing null to Replace.
            if (Content == null) Content = "";

            // Every occurrence of the code is replaced once, in a single pass; codes that the
            // content contains or produces are left as they are.
            if (Text.IndexOf(MacroFormattedCode) >= 0)
            {
                Text = Text.Replace(MacroFormattedCode, Content);
            }
            return Text;
        }

        public static bool HasMacro(string Text, cMacro Macro)
        {
            // The match is case-sensitive and finds a code anywhere in the text, unlike the
            // client-side uniqueness check, which ignores case.
            return Text.IndexOf(Macro.GetFormattedCode()) >= 0;
        }

        #region SendDocumentEmail

        public static List<cMacro> GetSendDocumentEmailMacros()
        {
            // Codes used in the text of document emails. Their values come from
            // GetTextForMacroOnSendDocument.
            return new List<cMacro>()
            {
                new cMacro()        //[DOCUMENTTYPEDESIGNATION]
                {
                    TextMacro = eTextMacro.DocumentTypeDesignation,
                    Code = "DOCUMENTTYPEDESIGNATION",
                    ResourceID = "SendDocumentEmailMacroDOCUMENTTYPEDESIGNATION"
                },
                new cMacro()        //[DOCUMENTNUMBER]
                {
                    TextMacro = eTextMacro.DocumentNumber,
                    Code = "DOCUMENTNUMBER",
                    ResourceID = "SendDocumentEmailMacroDOCUMENTNUMBER"
                },
                new cMacro()        //[DOCUMENTYEAR]
                {
                    TextMacro = eTextMacro.DocumentYear,
                    Code = "DOCUMENTYEAR",
                    ResourceID = "SendDocumentEmailMacroDOCUMENTYEAR"
                },
                new cMacro()        //[COMPANYDESIGNATION]
                {
                    TextMacro = eTextMacro.CompanyDesignation,
                    Code = "COMPANYDESIGNATION",
                    ResourceID = "SendDocumentEmailMacroCOMPANYDESIGNATION"
                }
            };
        }

        public static string ParseMacrosForSendDocument(DocumentHeader documentHeader, string Text, ValleBex.Company Company)
        {
            // Codes are handled in list order, so a value inserted for an earlier code can still
            // be replaced when a later code's text appears inside it.
            foreach (cMacro Macro in GetSendDocumentEmailMacros())
            {
                // Same rule as in ReplaceMacroWithContent: every occurrence is replaced once, in a
                // single pass.
                if (Text.IndexOf(string.Format("[{0}]", Macro.Code)) >= 0)
                {
                    Text = Text.Replace(string.Format("[{0}]", Macro.Code), GetTextForMacroOnSendDocument(documentHeader, Macro.TextMacro, Company));
                }
            }

            return Text;
        }

        private static string GetTextForMacroOnSendDocument(DocumentHeader documentHeader, eTextMacro TextMacro, ValleBex.Company Company)
        {
            // The document type designation, document number and the year of DocumentDate come
            // from the header. Only the company designation comes from the Company argument.
            switch (TextMacro)
            {
                case eTextMacro.DocumentTypeDesignation:
                    return documentHeader.DocumentType.Designation;
                case eTextMacro.DocumentNumber:
                    return documentHeader.DocumentNumber;
                case eTextMacro.DocumentYear:
                    return documentHeader.DocumentDate.Year.ToString();
                case eTextMacro.CompanyDesignation:
                    return Company.ComercialDesignation;
                // Any eTextMacro that this switch does not handle gives an empty string, which
                // removes the code from the text.
                default: return "";
            }
        }

        #endregion

        #region PaymentPrintLetterLiquidateDocuments

        public static List<cMacro> GetLetterLiquidateDocumentsMacros()
        {
            // Codes for the letter about liquidated documents. PAYMENTTABLE is listed so that it
            // gets a button, but the parse method below does not replace it.
            return new List<cMacro>()
            {
                new cMacro()        //[CHECKNUMBER]
                {
                    TextMacro = eTextMacro.CheckNumber,
                    Code = "CHECKNUMBER",
                    ResourceID = "LetterLiquidateDocumentsMacroCHECKNUMBER"
                },
                new cMacro()        //[BANKDESIGNATION]
                {
                    TextMacro = eTextMacro.BankDesignation,
                    Code = "BANKDESIGNATION",
                    ResourceID = "LetterLiquidateDocumentsMacroBANKDESIGNATION"
                },
                new cMacro()        //[CURRENCYNAME]
                {
                    TextMacro = eTextMacro.CurrencyName,
                    Code = "CURRENCYNAME",
                    ResourceID = "LetterLiquidateDocumentsMacroCURRENCYNAME"
                },
                new cMacro()        //[PAYMENTVALUE]
                {
                    TextMacro = eTextMacro.PaymentValue,
                    Code = "PAYMENTVALUE",
                    ResourceID = "LetterLiquidateDocumentsMacroPAYMENTVALUE"
                },
                new cMacro()        //[PAYMENTTABLE]
                {
                    TextMacro = eTextMacro.PaymentTable,
                    Code = "PAYMENTTABLE",
                    ResourceID = "LetterLiquidateDocumentsMacroPAYMENTTABLE"
                }
            };
        }

        public static string ParseMacrosForLiquidatedDocuments(DocumentHeader documentHeader, Currency documentCurrency, DocumentPaymentPrintLetterEntityInfo.cEntityBankDetail entityBankAccount, string Text)
        {
            foreach (cMacro Macro in GetLetterLiquidateDocumentsMacros())
            {
                // PAYMENTTABLE is skipped, so it stays untouched in the returned text. The same
                // happens to any later code that ends up inside its surroundings.
                if (Macro.TextMacro != eTextMacro.PaymentTable)
                {
                    if (Text.IndexOf(string.Format("[{0}]", Macro.Code)) >= 0)
                    {
                        Text = Text.Replace(string.Format("[{0}]", Macro.Code), GetTextForMacroOnLiquidatedDocuments(documentHeader, documentCurrency, entityBankAccount, Macro.TextMacro));
                    }
                }
            }
            return Text;
        }

        private static string GetTextForMacroOnLiquidatedDocuments(DocumentHeader documentHeader, Currency documentCurrency, DocumentPaymentPrintLetterEntityInfo.cEntityBankDetail entityBankAccount, eTextMacro TextMacro)
        {
            // The bank designation is read through entityBankAccount.entityBankDetail, so both
            // objects must be present for that code.
            switch (TextMacro)
            {
                case eTextMacro.CheckNumber:
                    return entityBankAccount.CheckNumber;
                case eTextMacro.BankDesignation:
                    return entityBankAccount.entityBankDetail.Designation;
                case eTextMacro.CurrencyName:
                    // CURRENCYNAME returns the currency code, not a descriptive name.
                    return documentCurrency.CurrencyCode;
                case eTextMacro.PaymentValue:
                    // The document total is formatted with the currency's own number of document
                    // decimals.
                    return Global.GetFormatedValue(documentHeader.Total, documentCurrency.DocumentDecimals, true);
                default: return "";
            }
        }

        #endregion

        #region PaymentPrintLetterDocumentsNotLiquidated

        public static List<cMacro> GetLetterDocumentsNotLiquidatedMacros()
        {
            // A single code for the letter about documents that are not liquidated. No method here
            // replaces it, so only the panel buttons and RemoveAllMacrosFromText use this list.
            return new List<cMacro>()
            {
                new cMacro()        //[DOCUMENTSNOTLIQUIDATEDTABLE]
                {
                    TextMacro = eTextMacro.DocumentsNotLiquidatedTable,
                    Code = "DOCUMENTSNOTLIQUIDATEDTABLE",
                    ResourceID = "LetterDocumentsNotLiquidatedMacroDOCUMENTSNOTLIQUIDATEDTABLE"
                }
            };
        }
        
        #endregion

        #region Generic customer card letters

        public static List<cMacro> GetLetterGenericForCustomersMacros()
        {
            // An empty list: a panel built from it gets no buttons, and it adds nothing to
            // RemoveAllMacrosFromText.
            return new List<cMacro>()
            {
            };
        }

        #endregion

        #region Generic supplier card letters

        public static List<cMacro> GetLetterGenericForSuppliersMacros()
        {
            // An empty list, with the same effects as the customer list above.
            return new List<cMacro>()
            {
            };
        }

        #endregion

        #region DocumentSerialFormat

        public static List<cMacro> GetDocumentSerialFormatMacros(bool IncludeSAFTCodeMacro)
        {
            // YEAR, DOCUMENTTYPECODE, WAREHOUSESUFFIX and TERMINALNUMBER are always included, in
            // that order.
            List<cMacro> List = new List<cMacro>()
            {
                new cMacro()               //[YEAR] 
                {
                    TextMacro = eTextMacro.SerialFormatYear,
                    Code = "YEAR",
                    ResourceID = "SerialFormatMacroYEAR"
                },
                new cMacro()        //[DOCUMENTTYPECODE]
                {
                    TextMacro = eTextMacro.SerialFormatDocumentTypeCode,
                    Code = "DOCUMENTTYPECODE",
                    ResourceID = "SerialFormatMacroDOCUMENTTYPECODE"
                },
                new cMacro()        //[WAREHOUSESUFFIX]
                {
                    TextMacro = eTextMacro.SerialFormatWarehouseSuffix,
                    Code = "WAREHOUSESUFFIX",
                    ResourceID = "SerialFormatMacroWAREHOUSESUFFIX"
                },
                new cMacro()        //[TERMINALNUMBER]
                {
                    TextMacro = eTextMacro.SerialFormatTerminalNumber,
                    Code = "TERMINALNUMBER",
                    ResourceID = "SerialFormatMacroTERMINALNUMBER"
                }
            };
            // SAFTCODE is added last, and only when the caller asks for it.
            // RemoveAllMacrosFromText passes false, so it never removes this code.
            if (IncludeSAFTCodeMacro) List.Add(new cMacro()        //[SAFTCODE]
            {
                TextMacro = eTextMacro.SerialFormatDocumentTypeSAFTCode,
                Code = "SAFTCODE",
                ResourceID = "SerialFormatMacroSAFTCODE"
            });
            return List;
        }
        
        #endregion
    }
}
