/*
 * Edits a grid of fixed discount percentages indexed by entity discount level and article discount
 * level, up to the maximums in the general configuration. OnInit builds one cDiscountPolicy per
 * cell: every cell starts as a zero Fixed entry, and the stored DiscountPolicy rows that fall
 * inside the grid then overwrite their cells. The dictionary is kept in Session, so later
 * postbacks reuse the same controls. DrawDiscountPolicyMatrix places each cell's control in
 * panelDiscountPolicyMatrix as an HTML table. On Confirm, ConfirmForm turns each Fixed cell's text
 * into an insert, update or delete of a DiscountPolicy row, submits once and closes the window,
 * while rappel cells are shown as labels and left untouched.
 */
#region USING

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;
using static Web.ResourceTools;

#endregion

namespace Web.MFiles
{
    public partial class DiscountPolicyMatrixEdit : WebUIBasePage
    {
        #region PAGE OPTIONS

        public override string PageOptionID { get { return "fileDiscountPolicies"; } }

        #endregion

        #region PRIVATE ATTRIBUTES

        /// <summary>
        /// One entry per grid cell, keyed by GetUniqueID(entity, article). With maximums 2 and 1 it
        /// holds 3 × 2 = 6 entries. This includes the 0_0 cell, which DrawDiscountPolicyMatrix
        /// draws as --- without adding its control, though ConfirmForm still visits it.
        /// </summary>
        Dictionary<string, cDiscountPolicy> dDiscountPolicies = new Dictionary<string, cDiscountPolicy>();

        /// <summary>
        /// Highest levels drawn and edited, read from generalConfiguration in OnInit before the
        /// dictionary is built; both ranges run inclusively from 0.
        /// </summary>
        private int MaximumEntityDiscountLevel;
        private int MaximumArticleDiscountLevel;

        #endregion

        #region UTIL

        /// <summary>
        /// Puts the entity level first and the article level second: (2, 1) gives "2_1". Every
        /// lookup in OnInit, Page_Load and DrawDiscountPolicyMatrix relies on this order.
        /// </summary>
        public string GetUniqueID(int EntityDiscountLevel, int ArticleDiscountLevel)
        {
            return string.Format("{0}_{1}", EntityDiscountLevel, ArticleDiscountLevel);
        }

        /// <summary>
        /// One grid cell: its stored DiscountPolicy ID, its two levels, its type and the control
        /// shown for it. Fixed cells get an editable TextBox with a validator, and every other type
        /// gets a read-only Label.
        /// </summary>
        private class cDiscountPolicy
        {
            #region ATTRIBUTES

            /// <summary>
            /// 0 means the cell has no stored row yet; ConfirmForm inserts a new row only in that
            /// case.
            /// </summary>
            public int ID;
            public byte EntityDiscountLevel, ArticleDiscountLevel;
            public eDiscountPolicyType DiscountPolicyType;
            /// <summary>
            /// Percentage as loaded, set only for Fixed cells; ConfirmForm compares the saved value
            /// against it to decide whether to set IsActive.
            /// </summary>
            public float DefaultDiscountPercentage;
            public WebControl wcDiscountPercentage;
            /// <summary>
            /// Stays null for non-Fixed cells, which is why DrawDiscountPolicyMatrix adds it only
            /// for Fixed ones.
            /// </summary>
            public RegularExpressionValidator revDiscountPercentage;

            #endregion

            public cDiscountPolicy(int ID, byte EntityDiscountLevel, byte ArticleDiscountLevel, eDiscountPolicyType DiscountPolicyType, float DiscountPercentage, cResource Resource, string ValidationExpression)
            {
                #region ATTRIBUTES

                this.ID = ID;
                this.EntityDiscountLevel = EntityDiscountLevel;
                this.ArticleDiscountLevel = ArticleDiscountLevel;
                this.DiscountPolicyType = DiscountPolicyType;

                #endregion

                if (DiscountPolicyType == eDiscountPolicyType.Fixed)
                {
                    DefaultDiscountPercentage = DiscountPercentage;

                    wcDiscountPercentage = new TextBox();
                    TextBox wcDiscountPercentageT = (TextBox)wcDiscountPercentage;
                    wcDiscountPercentageT.CssClass = "cFormNumericTextBox";
                    wcDiscountPercentageT.Width = new Unit("40px");
                    // Both levels go into the ID so that each cell's control is unique within the
                    // panel, e.g. txtDiscountPolicy_2_1; the validator finds its box through this
                    // ID.
                    wcDiscountPercentageT.ID = string.Format("txtDiscountPolicy_{0}_{1}", EntityDiscountLevel, ArticleDiscountLevel);
                    // Shown in the percentage format from Global; ConfirmForm parses this text
                    // back when saving.
                    wcDiscountPercentageT.Text = DiscountPercentage.ToString(Global.GetPercentageStringFormat());

                    revDiscountPercentage = new RegularExpressionValidator();
                    revDiscountPercentage.ID = string.Format("revDiscountPercentage_{0}_{1}", EntityDiscountLevel, ArticleDiscountLevel);
                    revDiscountPercentage.CssClass = "cValidators";
                    // Only an asterisk appears next to an invalid box; the expression comes from
                    // the caller, built from the current thread and the percentage decimal count.
                    revDiscountPercentage.ErrorMessage = "*";
                    revDiscountPercentage.ControlToValidate = wcDiscountPercentageT.ID;
                    revDiscountPercentage.ValidationExpression = ValidationExpression;

                    // The tooltip is set only when the resource text is non-empty, and its
                    // placeholders receive {0} as the entity level and {1} as the article level.
                    if (Resource.Tooltip.GetString("DiscountPolicyMatrixDiscountTypeFixed").Length > 0)
                    {
                        wcDiscountPercentage.ToolTip = string.Format(Resource.Tooltip.GetString("DiscountPolicyMatrixDiscountTypeFixed"), EntityDiscountLevel, ArticleDiscountLevel);
                    }
                }
                else
                {
                    // Non-Fixed cells show a Label, so their value cannot be edited here and
                    // ConfirmForm skips them.
                    wcDiscountPercentage = new Label();
                    Label wcDiscountPercentageL = (Label)wcDiscountPercentage;
                    wcDiscountPercentageL.ID = string.Format("lblDiscountPercentage_{0}_{1}", EntityDiscountLevel, ArticleDiscountLevel);

                    // A type other than Fixed, RappelQuantity or RappelValue ends up with an empty
                    // Label and no tooltip.
                    if (DiscountPolicyType == eDiscountPolicyType.RappelQuantity)
                    {
                        wcDiscountPercentageL.Text = Resource.GetString("DiscountPolicyMatrixRappelQuantity");

                        if (Resource.Tooltip.GetString("DiscountPolicyMatrixDiscountTypeRappelQuantity").Length > 0)
                        {
                            wcDiscountPercentage.ToolTip = string.Format(Resource.Tooltip.GetString("DiscountPolicyMatrixDiscountTypeRappelQuantity"), EntityDiscountLevel, ArticleDiscountLevel);
                        }
                    }
                    else if (DiscountPolicyType == eDiscountPolicyType.RappelValue)
                    {
                        wcDiscountPercentageL.Text = Resource.GetString("DiscountPolicyMatrixRappelValue");

                        if (Resource.Tooltip.GetString("DiscountPolicyMatrixDiscountTypeRappelValue").Length > 0)
                        {
                            wcDiscountPercentage.ToolTip = string.Format(Resource.Tooltip.GetString("DiscountPolicyMatrixDiscountTypeRappelValue"), EntityDiscountLevel, ArticleDiscountLevel);
                        }
                    }
                }
            }
        }

        #endregion

        #region EVENTS

        /// <summary>
        /// Builds or restores the cell dictionary and draws the grid during Init. This puts the
        /// TextBoxes in the control tree before posted values are loaded into them and before the
        /// Confirm handler reads them.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Routes the Confirm button's click to wucButton_OnCommand.
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            AddCSS(CurrentSession.Style.FileList);

            // Both maximums must be read before the build loop and DrawDiscountPolicyMatrix, which
            // iterate up to them inclusively.
            MaximumEntityDiscountLevel = generalConfiguration.MaximumEntityDiscountLevel;
            MaximumArticleDiscountLevel = generalConfiguration.MaximumArticleDiscountLevel;

            // Rebuilt on the first request and also on a postback whose session entry is missing;
            // otherwise the stored cells and their control instances are reused.
            if (!IsPostBack || Session["dDiscountPolicies"] == null)
            {
                // Seeds every cell, articles in the outer loop and entities in the inner, as a
                // Fixed entry with ID 0 and 0 percent, so cells without a stored row still get a
                // TextBox.
                for (byte aux1 = 0; aux1 <= MaximumArticleDiscountLevel; aux1++)
                {
                    for (byte aux2 = 0; aux2 <= MaximumEntityDiscountLevel; aux2++)
                    {
                        dDiscountPolicies.Add(GetUniqueID(aux2, aux1), new cDiscountPolicy(0, aux2, aux1, eDiscountPolicyType.Fixed, 0, Resource, Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount())));
                    }
                }

                // Stored rows overwrite the seeded cells by key. Rows whose levels exceed the
                // configured maximums are skipped, so they are neither shown nor changed by
                // ConfirmForm.
                foreach (DiscountPolicy CurrentDiscountPolicy in CompanyDatabase.DiscountPolicies)
                {
                    if (CurrentDiscountPolicy.EntityDiscountLevel <= MaximumEntityDiscountLevel && CurrentDiscountPolicy.ArticleDiscountLevel <= MaximumArticleDiscountLevel)
                    {
                        // The stored type byte is cast to eDiscountPolicyType, which decides
                        // whether the cell becomes a TextBox or a Label.
                        dDiscountPolicies[GetUniqueID(CurrentDiscountPolicy.EntityDiscountLevel, CurrentDiscountPolicy.ArticleDiscountLevel)] = new cDiscountPolicy(CurrentDiscountPolicy.ID,
                                                                                                                                                                    CurrentDiscountPolicy.EntityDiscountLevel, 
                                                                                                                                                                    CurrentDiscountPolicy.ArticleDiscountLevel,
                                                                                                                                                                    (eDiscountPolicyType)CurrentDiscountPolicy.DiscountPolicyType,
                                                                                                                                                                    CurrentDiscountPolicy.FixedDiscountPercentage,
                                                                                                                                                                    Resource,
                                                                                                                                                                    Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount()));
                    }
                }

                // Saved so that the next postback reuses these cells, including their stored IDs
                // and loaded percentages.
                Session["dDiscountPolicies"] = dDiscountPolicies;
            }
            else
            {
                // On postback the cells come from Session. If the session has expired they are
                // rebuilt from the database above instead.
                dDiscountPolicies = (Dictionary<string, cDiscountPolicy>)Session["dDiscountPolicies"];
            }

            // Runs on every request, because dynamically added controls have to be added to the
            // panel again each time.
            DrawDiscountPolicyMatrix();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Button setup, rights handling and initial focus happen only on the first request.
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without edit rights the Confirm button is hidden and Cancel is relabelled Exit;
                // the grid still shows its TextBoxes.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                cDiscountPolicy dpFirstFixed;

                // The focus target is entity level 1, article level 0, the first drawn data cell,
                // since 0_0 shows ---. That entry exists only when MaximumEntityDiscountLevel is
                // at least 1, hence TryGetValue.
                dDiscountPolicies.TryGetValue(GetUniqueID(1, 0), out dpFirstFixed);

                if (dpFirstFixed != null)
                {
                    dDiscountPolicies[GetUniqueID(1, 0)].wcDiscountPercentage.Focus();
                }
            }

            // Escape runs the close script on every request, not only the first.
            this.OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion

        #region DISCOUNT POLICY MATRIX

        /// <summary>
        /// Writes the table as literal tags around the cell controls, using index -1 for the header
        /// row (entity levels) and the header column (article levels). With both maximums at 1 you
        /// get a header row \ 0 1, then row 0 with --- and cell 1_0, then row 1 with cells 0_1 and
        /// 1_1.
        /// </summary>
        private void DrawDiscountPolicyMatrix()
        {
            AddToMatrix("<table border='0' cellpadding='0' cellspacing='1'>");

            for (int counterArticle = -1; counterArticle <= MaximumArticleDiscountLevel; counterArticle++)
            {
                if (counterArticle < 0)
                {
                    AddToMatrix("<tr class='FileListHeaderRow'>");
                }
                else
                {
                    AddToMatrix("<tr>");
                }

                for (int counterEntity = -1; counterEntity <= MaximumEntityDiscountLevel; counterEntity++)
                {
                    if (counterEntity < 0 && counterArticle < 0)
                    {
                        AddToMatrix("<td class='FileListHeaderRow' align='center'>\\</td>");
                    }
                    else
                    {
                        if (counterEntity < 0)
                        {
                            AddToMatrix("<td class='FileListHeaderRow' align='right'><span class='spanStyle'>{0}</span></td>", counterArticle);
                        }
                        else
                        {
                            if (counterArticle < 0)
                            {
                                AddToMatrix("<td class='FileListHeaderRow' align='right'><span class='spanStyle'>{0}</span></td>", counterEntity);
                            }
                            else
                            {
                                if (counterEntity == 0 && counterArticle == 0)
                                {
                                    AddToMatrix("<td align='center'>---</span></td>");
                                }
                                else
                                {
                                    AddToMatrix("<td>");

                                    // Fixed cells add the TextBox followed by its validator; other
                                    // cells add only their Label.
                                    if (dDiscountPolicies[GetUniqueID(counterEntity, counterArticle)].DiscountPolicyType == eDiscountPolicyType.Fixed)
                                    {
                                        AddToMatrix(dDiscountPolicies[GetUniqueID(counterEntity, counterArticle)].wcDiscountPercentage);
                                        AddToMatrix(dDiscountPolicies[GetUniqueID(counterEntity, counterArticle)].revDiscountPercentage);
                                    }
                                    else
                                    {
                                        AddToMatrix(dDiscountPolicies[GetUniqueID(counterEntity, counterArticle)].wcDiscountPercentage);
                                    }

                                    AddToMatrix("</td>");
                                }
                            }
                        }
                    }
                }

                AddToMatrix("</tr>");
            }

            AddToMatrix("</table>");
        }

        /// <summary>
        /// Formats Content with Params through String.Format. Calls that pass a single string bind
        /// to the plain overload instead, so their text is never formatted.
        /// </summary>
        private void AddToMatrix(string Content, params object[] Params)
        {
            AddToMatrix(String.Format(Content, Params));
        }

        private void AddToMatrix(string Content)
        {
            // Each piece becomes its own LiteralControl, so tags and cell controls sit side by
            // side in the panel in the order they were added.
            panelDiscountPolicyMatrix.Controls.Add(new LiteralControl(Content));
        }

        private void AddToMatrix(WebControl Control)
        {
            panelDiscountPolicyMatrix.Controls.Add(Control);
        }

        #endregion

        #region COMMANDS

        /// <summary>
        /// Only the Confirm command acts; any other command is ignored.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        #endregion

        #region FILE NAVIGATION BAR

        /// <summary>
        /// Reads the posted text of each Fixed cell, stages the changes on CompanyDatabase, then
        /// sends them all together. A positive value updates the stored row, or inserts one for a
        /// cell with ID 0; zero or an empty box deletes the stored row if one exists.
        /// </summary>
        private void ConfirmForm()
        {
            foreach (cDiscountPolicy CurrentDiscountPolicy in dDiscountPolicies.Values)
            {
                if (CurrentDiscountPolicy.DiscountPolicyType == eDiscountPolicyType.Fixed)
                {
                    // An empty box counts as 0, so it takes the delete path.
                    if (((TextBox)CurrentDiscountPolicy.wcDiscountPercentage).Text.Length == 0)
                    {
                        ((TextBox)CurrentDiscountPolicy.wcDiscountPercentage).Text = "0";
                    }

                    // For example, "5" updates or inserts; "0" on a cell with ID 7 deletes row 7;
                    // "0" on a cell with ID 0 does nothing.
                    if (ConvertToDecimal(((TextBox)CurrentDiscountPolicy.wcDiscountPercentage).Text) > 0)
                    {
                        DiscountPolicy dscPolicy = null;

                        // The stored row is fetched again by ID from the current CompanyDatabase
                        // context, rather than taken from the session cell.
                        if (CurrentDiscountPolicy.ID > 0)
                        {
                            var qryDiscountPolicy = from dp in CompanyDatabase.DiscountPolicies
                                                    where dp.ID == CurrentDiscountPolicy.ID
                                                    select dp;

                            if (qryDiscountPolicy.Any())
                            {
                                dscPolicy = qryDiscountPolicy.First();
                            }
                        }

                        // A new row takes the cell's levels and the Fixed type; an existing row
                        // keeps its own.
                        if (dscPolicy == null)
                        {
                            dscPolicy = new DiscountPolicy();

                            dscPolicy.EntityDiscountLevel = CurrentDiscountPolicy.EntityDiscountLevel;
                            dscPolicy.ArticleDiscountLevel = CurrentDiscountPolicy.ArticleDiscountLevel;
                            dscPolicy.DiscountPolicyType = (byte)eDiscountPolicyType.Fixed;
                        }

                        // The text is converted with ConvertToFloat and passed to Limit with
                        // bounds 0 and 100 before it is stored.
                        dscPolicy.FixedDiscountPercentage = Limit(ConvertToFloat(((TextBox)CurrentDiscountPolicy.wcDiscountPercentage).Text), 0, 100);

                        // IsActive is set only when the value differs from the loaded one: loaded
                        // 5 and saved 5 leaves IsActive as it was, saved 7 sets it. A new cell
                        // loads 0, so any positive value sets it.
                        if (dscPolicy.FixedDiscountPercentage != CurrentDiscountPolicy.DefaultDiscountPercentage)
                        {
                            dscPolicy.IsActive = true;
                        }

                        // Only cells with no stored row are inserted; rows fetched from the
                        // context are tracked, so changing their fields is enough.
                        if (CurrentDiscountPolicy.ID == 0)
                        {
                            CompanyDatabase.DiscountPolicies.InsertOnSubmit(dscPolicy);
                        }
                    }
                    else
                    {
                        if (CurrentDiscountPolicy.ID > 0)
                        {
                            var qryDiscountPolicy = from dp in CompanyDatabase.DiscountPolicies
                                                    where dp.ID == CurrentDiscountPolicy.ID
                                                    select dp;

                            if (qryDiscountPolicy.Any())
                            {
                                CompanyDatabase.DiscountPolicies.DeleteOnSubmit(qryDiscountPolicy.First());
                            }
                        }
                    }
                }
            }

            // All staged inserts, updates and deletes are sent in this single call, after which
            // the window closes.
            CompanyDatabase.SubmitChanges();

            Window.Close();
        }

        #endregion
    }
}
