/*
 * Shows a fixed swatch palette and sends the clicked colour code back to the opening window.
 * RefreshColorPalette writes the swatches into TDColorPalette on the first request; clicking one
 * runs the client SelectColorCode function, which stores the code in txtSelectedColorCode and
 * posts back through lbSelectColorCode. The click handler then either sets a control in the parent
 * window or calls a named script function there, as the query string chooses.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using DorneTia;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing;

namespace Web.UI
{
    public partial class ColorPicker : WebUIBasePage
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            #region Javascript

            // Registered on every request so the swatches keep working after a postback; the
            // postback reference runs lbSelectColorCode_Click once the text box holds the code.
            string JS =
            #region SelectColorCode(colorCode)
 @"function SelectColorCode(colorCode)
{
" +
string.Format(@"    document.getElementById('{0}').value = colorCode;
",
txtSelectedColorCode.ClientID) +
ClientScript.GetPostBackEventReference(lbSelectColorCode, "") + @";
}";
            #endregion // End of SelectColorCode(colorCode)

            ClientScript.RegisterClientScriptBlock(this.GetType(), "JSColorPickerSelectedColorCode ", JS, true);

            #endregion // End of Javascript

            if (!IsPostBack)
            {
                this.wucButtonClose.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonClose.OnClick = Window.GetCloseScript();

                RefreshColorPalette();
            }
        }

        private void RefreshColorPalette()
        {
            // Four rows of 16 six-digit hex codes without a leading #, 64 swatches in all; the
            // markup below adds the #.
            string[][] palette = new string[][]
            {
                new string[]
                {
                    "000000",
                    "404040",
                    "FF0000",
                    "FF6A00",
                    "FFD800",
                    "B6FF00",
                    "4CFF00",
                    "00FF21",
                    "00FF90",
                    "00FFFF",
                    "0094FF",
                    "0026FF",
                    "4800FF",
                    "B200FF",
                    "FF00DC",
                    "FF006E"
                },
                new string[]
                {
                    "FFFFFF",
                    "808080",
                    "7F0000",
                    "7F3300",
                    "7F6A00",
                    "5B7F00",
                    "267F00",
                    "007F0E",
                    "007F46",
                    "007F7F",
                    "004A7F",
                    "00137F",
                    "21007F",
                    "57007F",
                    "7F006E",
                    "7F0037"
                },
                new string[]
                {
                    "A0A0A0",
                    "303030",
                    "FF7F7F",
                    "FFB27F",
                    "FFE97F",
                    "DAFF7F",
                    "A5FF7F",
                    "7FFF8E",
                    "7FFFC5",
                    "7FFFFF",
                    "7FC9FF",
                    "7F92FF",
                    "A17FFF",
                    "D67FFF",
                    "FF7FED",
                    "FF7FB6"
                },
                new string[]
                {
                    "C0C0C0",
                    "606060",
                    "7F3F3F",
                    "7F593F",
                    "7F743F",
                    "6D7F3F",
                    "527F3F",
                    "3F7F47",
                    "3F7F62",
                    "3F7F7F",
                    "3F647F",
                    "3F497F",
                    "503F7F",
                    "6B3F7F",
                    "7F3F76",
                    "7F3F5B"
                }
            };

            StringBuilder Html = new StringBuilder();

            // The row grouping only sets the order: every swatch is a left-floated 15 by 20 pixel
            // div in one flow, so where lines wrap depends on the width of TDColorPalette.
            foreach(string[] row in palette)
            {
                foreach(string colorCode in row)
                {
                    // The onclick attribute is single-quoted, so the code is passed to
                    // SelectColorCode in double quotes, written as doubled quotes in the verbatim
                    // string.
                    Html.Append(string.Format(@"<div style='float:left;width:15px;height:20px;background-color:#{0}' onclick='SelectColorCode(""{0}"");return(false);'></div>", colorCode));
                }
            }
            TDColorPalette.InnerHtml = Html.ToString();
        }

        private void AddColorCode(string ColorCode)
        {
        }

        protected void lbSelectColorCode_Click(object sender, EventArgs e)
        {
            // The argument is whatever the client wrote into txtSelectedColorCode, normally a code
            // such as F33438 with no #.
            wucButton_OnCommand("SelectColorCode", txtSelectedColorCode.Text);
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            #region Select Color Code click

            if (command == "SelectColorCode")
            {
                //Ex argument: F33438
                string selectedColorCode = argument;

                // ControlToUpdate takes precedence over JSFunctionToExecute, and with neither
                // parameter the selection is dropped; the change event fires only when
                // FireOnChangeEvent is exactly 1.
                if (!string.IsNullOrEmpty(Request.QueryString["ControlToUpdate"]))
                {
                    Window.ExecuteJavascriptSetValue(Window.ParentID, Request.QueryString["ControlToUpdate"], selectedColorCode,
                            !string.IsNullOrEmpty(Request.QueryString["FireOnChangeEvent"]) && Request.QueryString["FireOnChangeEvent"] == "1", Window.ID);
                }
                else if (!string.IsNullOrEmpty(Request.QueryString["JSFunctionToExecute"]) && IsJavascriptFunctionName(Request.QueryString["JSFunctionToExecute"]))
                {
                    // The code is JavaScript-string-encoded so quotes or backslashes in the posted
                    // text stay inside the single-quoted literal of the call Name('code').
                    Window.ExecuteJavascript(Window.ParentID,
                                             string.Format("{0}('{1}')",
                                             Request.QueryString["JSFunctionToExecute"],
                                             HttpUtility.JavaScriptStringEncode(selectedColorCode)),
                                             Window.ID);
                }
            }

            #endregion // End of Select Color Code click
        }

        /// <summary>
        /// Same rule as the calendar page: one identifier or a dotted chain of identifiers,
        /// anchored with \z so no trailing newline is accepted.
        /// </summary>
        private static bool IsJavascriptFunctionName(string name)
        {
            return Regex.IsMatch(name, @"^[A-Za-z_$][\w$]*(\.[A-Za-z_$][\w$]*)*\z");
        }
    }
}
