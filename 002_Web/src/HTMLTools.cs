using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Web
{
    /// <summary>
    /// These are static helpers that build HtmlTableRow and HtmlTableCell controls for file list
    /// tables. The CSS class names they set are expected by the pages' styles.
    /// </summary>
    public class HTMLTools
    {
        /// <summary>
        /// Helper method for returning a new table row (to be used in pages with alternating background color for rows - FileListRow/FileListAlternateRow)
        /// </summary>
        /// <param name="Even">True if this is an even numbered row</param>
        /// <param name="SetOnMouseOver">Adds roll over effect when true</param>
        /// <returns></returns>
        public static HtmlTableRow CreateNewRow(bool Even, bool SetOnMouseOver = false, string ExtraCSSClass = "")
        {
            // Even rows use FileListRow and odd rows FileListAlternateRow. Callers alternate the
            // flag to stripe the list.
            if (Even)
            {
                return CreateNewRow("FileListRow", SetOnMouseOver, ExtraCSSClass);
            }
            return CreateNewRow("FileListAlternateRow", SetOnMouseOver, ExtraCSSClass);
        }

        /// <summary>
        /// Helper method for returning a new table row
        /// </summary>
        /// <param name="CSSClass">The css class</param>
        /// <param name="SetOnMouseOver">Adds roll over effect when true</param>
        /// <returns></returns>
        public static HtmlTableRow CreateNewRow(string CSSClass, bool SetOnMouseOver = false, string ExtraCSSClass = "")
        {
            HtmlTableRow TR = new HtmlTableRow();
            if (SetOnMouseOver)
            {
                // This replaces the whole class list, so ExtraCSSClass does not apply while the
                // pointer is over the row.
                TR.Attributes["onmouseover"] = "this.className='FileListHighLightRow';";
            }
            TR.Attributes["class"] = CSSClass;
            if (!String.IsNullOrEmpty(ExtraCSSClass))
            {
                // Hover handlers set className as a whole, so the restore value in onmouseout must
                // be read after this line has appended ExtraCSSClass. Otherwise the extra class
                // would be lost after the first hover.
                TR.Attributes["class"] = string.Format("{0} {1}", TR.Attributes["class"], ExtraCSSClass);
            }
            if (SetOnMouseOver)
            {
                // With CSSClass "FileListRow" and ExtraCSSClass "selected", this renders
                // onmouseout as this.className='FileListRow selected';.
                TR.Attributes["onmouseout"] = String.Format("this.className='{0}';", TR.Attributes["class"]);
            }
            return TR;
        }

        /// <summary>
        /// Adds a new cell to the table row with no Control in it
        /// </summary>
        /// <param name="TR">The table row</param>
        /// <param name="CSSClass">The css class</param>
        /// <param name="CellContent">The text to set in the cell</param>
        /// <param name="ContentAlignment">Usually left or center</param>
        /// <returns></returns>
        public static HtmlTableCell AddCell(HtmlTableRow TR, string CSSClass, string CellContent, string ContentAlignment)
        {
            return AddCell(TR, "", CSSClass, CellContent, ContentAlignment, Unit.Empty);
        }

        /// <summary>
        /// Adds a new cell to the table row with no Control in it
        /// </summary>
        /// <param name="TR">The table row</param>
        /// <param name="CSSClass">The css class</param>
        /// <param name="CellContent">The text to set in the cell</param>
        /// <param name="ContentAlignment">Usually left or center</param>
        /// <param name="Height">Describes heigh of the cell</param>
        /// <returns></returns>
        public static HtmlTableCell AddCell(HtmlTableRow TR, string CSSClass, string CellContent, string ContentAlignment, Unit Height)
        {
            return AddCell(TR, "", CSSClass, CellContent, ContentAlignment, Height);
        }

        /// <summary>
        /// Adds a new cell to the table row with no Control in it
        /// </summary>
        /// <param name="TR">The table row</param>
        /// <param name="CellID">Set to the ID</param>
        /// <param name="CSSClass">The css class</param>
        /// <param name="CellContent">The text to set in the cell</param>
        /// <param name="ContentAlignment">Usually left or center</param>
        /// <returns></returns>
        public static HtmlTableCell AddCell(HtmlTableRow TR, string CellID, string CSSClass, string CellContent, string ContentAlignment)
        {
            return AddCell(TR, CellID, CSSClass, CellContent, ContentAlignment, Unit.Empty);
        }

        /// <summary>
        /// Adds a new cell to the table row with no Control in it
        /// </summary>
        /// <param name="TR">The table row</param>
        /// <param name="CellID">Set to the ID</param>
        /// <param name="CSSClass">The css class</param>
        /// <param name="CellContent">The text to set in the cell</param>
        /// <param name="ContentAlignment">Usually left or center</param>
        /// <param name="Height">Describes heigh of the cell</param>
        /// <returns></returns>
        public static HtmlTableCell AddCell(HtmlTableRow TR, string CellID, string CSSClass, string CellContent, string ContentAlignment, Unit Height)
        {
            // No width is given on this path, so only Height can size the label.
            return AddCell(TR, CellID, CSSClass, CellContent, ContentAlignment, Unit.Empty, Height);
        }

        public static HtmlTableCell AddCell(HtmlTableRow TR, string CellID, string CSSClass, string CellContent, string ContentAlignment, Unit Width, Unit Height, string Tooltip = "", string labelCSS = "")
        {
            System.Web.UI.WebControls.Label lblCellContent;
            // Callers that need the generated label should use AddCellAndReturnLabel instead. Here
            // it is discarded.
            return AddCell(TR, CellID, CSSClass, CellContent, ContentAlignment, Width, Height, Tooltip, labelCSS, out lblCellContent);
        }
        public static System.Web.UI.WebControls.Label AddCellAndReturnLabel(HtmlTableRow TR, string CellID, string CSSClass, string CellContent, string ContentAlignment, Unit Width, Unit Height, string Tooltip = "", string labelCSS = "")
        {
            System.Web.UI.WebControls.Label lblCellContent;
            AddCell(TR, CellID, CSSClass, CellContent, ContentAlignment, Width, Height, Tooltip, labelCSS, out lblCellContent);
            return lblCellContent;
        }
        private static HtmlTableCell AddCell(HtmlTableRow TR, string CellID, string CSSClass, string CellContent, string ContentAlignment,
            Unit Width, Unit Height, string Tooltip, string labelCSS, out System.Web.UI.WebControls.Label lblCellContent)
        {
            lblCellContent = new System.Web.UI.WebControls.Label();
            lblCellContent.Text = CellContent;
            // An empty or null labelCSS falls back to the default label class "spanStyle".
            if (String.IsNullOrEmpty(labelCSS))
            {
                lblCellContent.CssClass = "spanStyle";
            }
            else
            {
                lblCellContent.CssClass = labelCSS;
            }
            if (!String.IsNullOrEmpty(CellID))
            {
                // The prefix keeps the label's ID different from the cell, which gets CellID
                // itself as its ID. For example, CellID "size" gives cell "size" and label
                // "lbl_size".
                lblCellContent.ID = string.Format("lbl_{0}", CellID);
            }
            // Unit.Empty means "leave unset", so no width style is emitted for it.
            if (Width != Unit.Empty)
            {
                lblCellContent.Width = Width;
            }
            if (Height != Unit.Empty)
            {
                lblCellContent.Height = Height;
            }
            if (!String.IsNullOrEmpty(Tooltip))
            {
                lblCellContent.ToolTip = Tooltip;
            }
            // The label is the only control in the cell. CellContent is carried as the label's
            // Text, not as the cell's inner text.
            return AddCell(TR, CellID, CSSClass, ContentAlignment, lblCellContent);
        }

        /// <summary>
        /// Adds a new cell to the table row with one or more Controls in it
        /// </summary>
        /// <param name="TR">The table row</param>
        /// <param name="CSSClass">The css class</param>
        /// <param name="CellContentControls">The Controls to add in the cell</param>
        /// <returns></returns>
        public static HtmlTableCell AddCell(HtmlTableRow TR, string CSSClass, params Control[] CellContentControls)
        {
            // An empty alignment is passed here, so the cell gets no align attribute.
            return AddCell(TR, "", CSSClass, "", CellContentControls);
        }

        /// <summary>
        /// Adds a new cell to the table row with one or more Controls in it
        /// </summary>
        /// <param name="TR">The table row</param>
        /// <param name="CSSClass">The css class</param>
        /// <param name="CellContentControls">The Controls to add in the cell</param>
        /// <returns></returns>
        public static HtmlTableCell AddCell(HtmlTableRow TR, string CSSClass, string ContentAlignment, params Control[] CellContentControls)
        {
            return AddCell(TR, "", CSSClass, ContentAlignment, CellContentControls);
        }

        /// <summary>
        /// Adds a new cell to the table row with one or more Controls in it
        /// </summary>
        /// <param name="TR">The table row</param>
        /// <param name="CellID">Set to the ID</param>
        /// <param name="CSSClass">The css class</param>
        /// <param name="CellContentControls">The Controls to add in the cell</param>
        /// <returns></returns>
        public static HtmlTableCell AddCell(HtmlTableRow TR, string CellID, string CSSClass, string ContentAlignment, params Control[] CellContentControls)
        {
            HtmlTableCell TD = new HtmlTableCell();
            if (!String.IsNullOrEmpty(CellID))
            {
                TD.ID = CellID;
            }
            if (!String.IsNullOrEmpty(CSSClass))
            {
                TD.Attributes.Add("class", CSSClass);
            }
            // An empty alignment emits no align attribute, and the cell uses the table's default.
            if (!String.IsNullOrEmpty(ContentAlignment))
            {
                TD.Attributes.Add("align", ContentAlignment);
            }

            // Controls are added in argument order. An empty list gives an empty cell.
            foreach (Control CellContentControl in CellContentControls)
            {
                TD.Controls.Add(CellContentControl);
            }

            // Cells are appended to the end of the row, so the order of calls sets the column
            // order.
            TR.Cells.Add(TD);
            return TD;
        }

        public static void AddSkipOnClickAttribute(ref HtmlTableCell TD)
        {
            // The attribute name must match the one read by SkipOnClickAttribute below, or marked
            // cells will not be recognised.
            TD.Attributes.Add("skiponlick", "true");
        }

        public static bool SkipOnClickAttribute(HtmlTableCell TD)
        {
            // Only the presence of the attribute is tested. Its value is not read, so any value
            // marks the cell.
            return (TD.Attributes["skiponlick"] != null);
        }
    }
}
