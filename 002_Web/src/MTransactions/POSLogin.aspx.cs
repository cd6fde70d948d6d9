/*
 * Sets up the POS login screen's stylesheets, scripts and terminal-specific scrollbar style, and
 * defines a text writer that throws away whatever is written to it.
 */
using System;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Drawing.Imaging;
using Microsoft.Win32;
using Web;
using Web.BusinessFunctions;
using DorneTia;

namespace Web.MTransactions
{
    /// <summary>
    /// Both Write overrides drop their input, so nothing written through this writer produces
    /// output; it reports the system default encoding.
    /// </summary>
    class DebugTextWriter : System.IO.TextWriter
    {
        public override void Write(char[] buffer, Int32 index, Int32 count)
        { }
        public override void Write(String value)
        { }
        public override Encoding Encoding
        {
            get { return System.Text.Encoding.Default; }
        }
    }

    public partial class POSLogin : WebUIBasePage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // Loads the same POS styles and scripts as the import documents page. When the
            // terminal has a visual interface, it also adds the scrollbar style, with the opacity
            // percentage turned into a dot-decimal CSS alpha, e.g. 50 becomes 0.5.
            AddCSS(CurrentSession.Style.POS);
            AddCSS(CurrentSession.Style.POSNano);
            AddCSS(CurrentSession.Style.POSOverlay);

            AddJS(CurrentSession.Script.POSJQuery);
            AddJS(CurrentSession.Script.POSJQueryManoscroller);
            AddJS(CurrentSession.Script.POSOverthrow);
            AddJS(CurrentSession.Script.POSUtils);
            AddCSS(CurrentSession.Style.POSModal);
            AddJS(CurrentSession.Script.POSABModal);

            if (CurrentSession.TerminalConfiguration.VisualInterface != null)
            {
                Page.Header.Controls.Add(new LiteralControl(
                    "<style type='text/css'>\r\n" +
                    "                            .nano > .pane {\r\n" +
                    "                          background : rgba(0,0,0," + (((double)CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarOpacity / 100).ToString().Replace(',', '.')) + ");\r\n" +
                    "                          width      : " + (CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarWidth).ToString() + "px;\r\n" +
                    "                        }\r\n" +
                    "                        .nano > .pane > .slider {\r\n" +
                    "                          background: rgba(0,0,0,.10);\r\n" +
                    "                        }\r\n" +
                    "                    </style>\r\n" +
                    "                        "));
            }

        }
    }
}
