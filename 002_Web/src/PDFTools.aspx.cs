/*
 * Merges existing PDFs page by page, and renders plain text with per-character styles and inline
 * images into a new PDF with PDFsharp. Create runs GeneratePDF twice. The first pass measures: it
 * draws onto one default-size page with no page breaks and returns the final y position. The
 * second pass uses that value as the height of every page and saves the file. GeneratePDF reads
 * Properties as one array per text line, indexed by character position, and calls GetFontForStyle
 * for the font and brush of each style run and XImageFromBitmap for each image. The public methods
 * clear LastException first, then report failure by returning false and storing the caught
 * exception there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Drawing;


namespace Web
{
    // This class is used to create and merge PDFs

    public class PDFTools
    {
        /// <summary>
        /// Holds the exception caught by the latest MergeFiles or Create call, or null after a call
        /// that succeeded. Every call overwrites it, so read it right after a false return.
        /// </summary>
        public Exception LastException;
        private const string SignLibSerialNumber = "YOUR_SIGNLIB_SERIAL_NUMBER";

        /// <summary>
        /// Appends every page of each source file, in list order, to a new document and saves it to
        /// outputFile. Save comes after the loop, so a source that fails to open stops the merge,
        /// no file is written and the method returns false.
        /// </summary>
        public bool MergeFiles(List<string> sourceFiles, string outputFile)
        {
            LastException = null;

            try
            {
                using (PdfSharp.Pdf.PdfDocument document = new PdfSharp.Pdf.PdfDocument())
                {
                    foreach (string file in sourceFiles)
                    {
                        // Import mode is the PDFsharp open mode that allows this document's pages
                        // to be added to a different PdfDocument.
                        PdfSharp.Pdf.PdfDocument inputDocument = PdfSharp.Pdf.IO.PdfReader.Open(file, PdfDocumentOpenMode.Import);
                        int count = inputDocument.PageCount;

                        for (int i = 0; i < count; i++)
                        {
                            PdfPage page = inputDocument.Pages[i];
                            document.AddPage(page);
                        }
                    }

                    document.Save(outputFile);
                }

                return true;
            }
            catch (Exception lastException) { this.LastException = lastException; }
            return false;
        }

        /// <summary>
        /// The measuring pass returns the top margin plus every row and image height, and that
        /// becomes the page height of the writing pass. For example, a top margin of 20 and three
        /// rows 10 points high give 50, so the saved page ends right under the last row, with no
        /// bottom margin added.
        /// </summary>
        public bool Create(string Text, 
                           List<InternalReports.cWinmax4ReportProperties[]> Properties, 
                           InternalReports.cWinmax4ReportSettings Settings, 
                           string OutputFile)
        {
            LastException = null;

            try
            {
                // PDFsharp finds no system fonts here: the families come from the report export's resolver (DejaVu files).
                DataDynamics.ActiveReports.Export.Pdf.FontResolver.Register();

                // calculate height
                double height = GeneratePDF(Text, Properties, Settings, true, null, null);

                // generate pdf
                GeneratePDF(Text, Properties, Settings, false, height, OutputFile);

                return true;
            }
            catch (Exception lastException) { this.LastException = lastException; }
            return false;
        }

        /// <summary>
        /// Lays out Text line by line from (PDFMarginLeft, PDFMarginTop), splits each line into
        /// runs of equal style, and returns y after the last line. With calculatingHeight set, page
        /// breaks are skipped and y keeps growing on the first page. A null PageHeight leaves pages
        /// at their default size, and an empty OutputFile saves nothing.
        /// </summary>
        private double GeneratePDF(string Text, 
                                   List<InternalReports.cWinmax4ReportProperties[]> Properties, 
                                   InternalReports.cWinmax4ReportSettings Settings, 
                                   bool calculatingHeight,
                                   double? PageHeight,
                                   string OutputFile)
        {
            double y = Settings.PDFMarginTop;
            double x = Settings.PDFMarginLeft;

            using (PdfSharp.Pdf.PdfDocument document = new PdfSharp.Pdf.PdfDocument())
            {
                PdfSharp.Pdf.PdfPage page = document.AddPage();
                if (PageHeight != null) page.Height = PageHeight.Value;
                XGraphics drawing = XGraphics.FromPdfPage(page);

                // default style
                InternalReports.cWinmax4ReportPropertiesStyle oDefaultStyle = null;
                // The style of the first character of the first line serves as the default style.
                // With no properties, GetFontForStyle falls back to its built-in defaults.
                if (Properties.Count > 0)
                {
                    InternalReports.cWinmax4ReportProperties[] lstProperties = Properties[0];
                    if (lstProperties.Length > 0 && lstProperties[0] != null) oDefaultStyle = lstProperties[0].Style;
                }

                // calculate font
                XBrush brush;
                XFont font = GetFontForStyle(oDefaultStyle, out brush);

                // calculate max line width
                double pageWidth = 0;
                // pageWidth is the width of the widest text line in the default font, not the
                // physical page width, and it bounds Automatic, Crop and Percentage images. Spaces
                // are measured as underscores, the same substitution used when x advances further
                // down.
                foreach (string line in Text.Replace("\r", "").Split('\n')) pageWidth = Math.Max(pageWidth, drawing.MeasureString(line.Replace(" ", "_"), font).Width);

                int i = 0;
                // i counts lines, so Properties[i] holds the per-character properties of line i.
                // Lines past Properties.Count get no per-character styles or images.
                foreach (string line in Text.Replace("\r", "").Split('\n'))
                {
                    if (!calculatingHeight)
                    {
                        // Checked before a line is drawn: once y reaches the page height, a new
                        // page of the same height starts with its own XGraphics and y returns to
                        // the top margin. A line that starts just above the bottom is still drawn
                        // in full on the current page.
                        if (y >= page.Height.Value)
                        {
                            page = document.AddPage();
                            if (PageHeight != null) page.Height = PageHeight.Value;
                            drawing = XGraphics.FromPdfPage(page);
                            y = Settings.PDFMarginTop;
                        }
                    }

                    // Each row is at least as tall as the font in effect when the row starts.
                    // Taller style runs raise it through the Math.Max calls below.
                    double rowHeight = font.Height;
                    InternalReports.cWinmax4ReportProperties[] lineProperties = null;
                    if (i < Properties.Count) lineProperties = Properties[i];

                    string buffer = "";
                    InternalReports.cWinmax4ReportPropertiesStyle oLastStyle = null;
                    InternalReports.cWinmax4ReportPropertiesStyle oCurCharStyle = null;

                    for (int j = 0; j < line.Length; j++)
                    {
                        #region Images
                        // An image anchored at character j is drawn before that character's text.
                        // It moves y down by its top margin, its drawn height and its bottom
                        // margin, and then x returns to the left margin. The character itself
                        // still goes through the text handling below.
                        if (lineProperties != null && lineProperties.Length > j && lineProperties[j] != null && lineProperties[j].ImageContent != null)
                        {
                            try
                            {
                                using (System.IO.MemoryStream oImageStream = new System.IO.MemoryStream(lineProperties[j].ImageContent))
                                {
                                    System.Drawing.Bitmap oBitmap = (System.Drawing.Bitmap)System.Drawing.Image.FromStream(oImageStream);
                                    PdfSharp.Drawing.XImage oImage = XImageFromBitmap(oBitmap);

                                    // image margins
                                    y += lineProperties[j].ImageMarginTop;
                                    x += lineProperties[j].ImageMarginLeft;

                                    switch (lineProperties[j].ImageResize)
                                    {
                                        #region None
                                        case InternalReports.eWinmax4ReportImageResize.None:
                                            {
                                                // draw image
                                                drawing.DrawImage(oImage, x, y);

                                                // calc line height
                                                y += oImage.Size.Height + lineProperties[j].ImageMarginBottom;
                                            }
                                            break;
                                        #endregion
                                        #region Automatic
                                        // The width fills pageWidth minus the side margins, and
                                        // the height keeps the aspect ratio. For example, with
                                        // pageWidth 300, margins of 10 and 10 and an image of 400
                                        // by 200 points, w is 280 and h is 140.
                                        case InternalReports.eWinmax4ReportImageResize.Automatic:
                                            {
                                                // calc image wight and height
                                                double w = pageWidth - lineProperties[j].ImageMarginLeft - lineProperties[j].ImageMarginRight;

                                                double h = (oImage.PointHeight * w) / oImage.PointWidth;

                                                // draw image
                                                drawing.DrawImage(oImage, x, y, w, h);

                                                // calc line height
                                                y += h + lineProperties[j].ImageMarginBottom;
                                            }
                                            break;
                                        #endregion
                                        #region Crop
                                        // The width limit is converted from points to pixels by
                                        // the image's pixels-per-point ratio, and the bitmap is
                                        // cut from its left edge only when it is wider. For
                                        // example, pageWidth 300 and a 96 dpi image (ratio 96/72)
                                        // give 400; minus margins of 10 and 10 that is 380, so a
                                        // 500-pixel bitmap keeps its left 380 pixels at full
                                        // height.
                                        case InternalReports.eWinmax4ReportImageResize.Crop:
                                            {
                                                // calc width
                                                double w = ((pageWidth) * (oImage.PixelWidth / oImage.PointWidth)) - lineProperties[j].ImageMarginLeft - lineProperties[j].ImageMarginRight;

                                                // recreate the image with the new size
                                                if (w < oBitmap.Width)
                                                {
                                                    oImage = XImageFromBitmap(oBitmap.Clone(new System.Drawing.Rectangle(0, 0, (int)w, oBitmap.Height), oBitmap.PixelFormat));
                                                }

                                                // draw image
                                                drawing.DrawImage(oImage, x, y);

                                                // calc line height
                                                y += oImage.Size.Height + lineProperties[j].ImageMarginBottom;
                                            }
                                            break;
                                        #endregion
                                        #region Percentage
                                        // Starts from the Automatic size, scales both sides by
                                        // ImageResizeValue percent, and centres the result within
                                        // pageWidth. For example, with pageWidth 300, no margins,
                                        // a value of 50 and an image of 400 by 200 points, w 300
                                        // and h 150 become 150 and 75, and x moves right by 75.
                                        case InternalReports.eWinmax4ReportImageResize.Percentage:
                                            {
                                                // calc image wight and height
                                                double w = pageWidth - lineProperties[j].ImageMarginLeft - lineProperties[j].ImageMarginRight;
                                                double h = (oImage.PointHeight * w) / oImage.PointWidth;

                                                // resize image
                                                w = w * (lineProperties[j].ImageResizeValue / 100f);
                                                h = h * (lineProperties[j].ImageResizeValue / 100f);

                                                x += (pageWidth - w) / 2;

                                                // draw image
                                                drawing.DrawImage(oImage, x, y, w, h);

                                                // calc line height
                                                y += h + lineProperties[j].ImageMarginBottom;
                                            }
                                            break;
                                            #endregion
                                    }
                                }

                                x = Settings.PDFMarginLeft;
                            }
                            catch
                            {
                            }
                        }
                        #endregion

                        #region draw styleText
                        // A character joins the current run when the line has no properties at
                        // that position, or when its style matches the run's style (both null, or
                        // equal by IsEqual). Otherwise the run ends here.
                        if (lineProperties == null || j >= lineProperties.Length || (oLastStyle == null && lineProperties[j] == null) || (oLastStyle != null && lineProperties[j] != null && lineProperties[j].Style.IsEqual(oLastStyle)))
                        {
                            buffer += line[j].ToString();
                        }
                        else
                        {
                            // At a style change, the finished run is drawn in the current font, x
                            // moves past it and the row height grows to fit it. Then the font
                            // switches to the new style if that style is defined. The buffer is
                            // empty only at the first character of a line, and there only the font
                            // change applies.
                            oCurCharStyle = oLastStyle;
                            if (lineProperties[j] != null)
                            {
                                oLastStyle = lineProperties[j].Style;
                            }
                            else
                            {
                                oLastStyle = null;
                            }

                            if (!string.IsNullOrEmpty(buffer))
                            {
                                // draw text
                                drawing.DrawString(buffer, font, brush, x, y, XStringFormats.TopLeft);
                                x += drawing.MeasureString(buffer.Replace(" ", "_"), font).Width;
                                rowHeight = Math.Max(rowHeight, drawing.MeasureString(buffer.Replace(" ", "_"), font).Height);
                                buffer = "";
                                if (oCurCharStyle != null && oCurCharStyle.IsDefined())
                                {
                                    // This resets to GetFontForStyle(null), which is Courier New 8
                                    // pt black, not to the font built from oDefaultStyle.
                                    font = GetFontForStyle(null, out brush);
                                }
                            }
                            if (oLastStyle != null && oLastStyle.IsDefined())
                            {
                                font = GetFontForStyle(oLastStyle, out brush);
                            }
                            buffer += line[j].ToString();
                        }
                        #endregion
                    }

                    // last time
                    buffer = buffer.TrimEnd(Array.Empty<char>());

                    // draw text
                    drawing.DrawString(buffer, font, brush, x, y, XStringFormats.TopLeft);
                    x += drawing.MeasureString(buffer.Replace(" ", "_"), font).Width;
                    rowHeight = Math.Max(rowHeight, drawing.MeasureString(buffer.Replace(" ", "_"), font).Height);
                    buffer = "";
                    // After a last run with a defined style, the font goes back to the built-in
                    // default, so the next line starts from it.
                    if (oLastStyle != null && oLastStyle.IsDefined())
                    {
                        font = GetFontForStyle(null, out brush);
                    }

                    i++;

                    // Nova Linha
                    x = Settings.PDFMarginLeft;
                    // The next line starts one row height lower, at the left margin. Images on
                    // this line have already moved y on their own.
                    y += rowHeight;
                }

                // Create file
                if (!string.IsNullOrEmpty(OutputFile)) document.Save(OutputFile);
            }

            // In the measuring pass, this is the total content height measured from the top of the
            // page, top margin included.
            return y;
        }

        /// <summary>
        /// Defaults are Courier New, 8 pt, black and regular. Only the first comma-separated part
        /// of the font name and of the colour is used.
        /// </summary>
        /// <summary>
        /// The bitmap as a PDF image, passed through PNG so that any pixel format can be drawn.
        /// </summary>
        private static XImage XImageFromBitmap(System.Drawing.Bitmap bitmap)
        {
            MemoryStream imageStream = new MemoryStream();
            bitmap.Save(imageStream, System.Drawing.Imaging.ImageFormat.Png);
            // Rewinds the stream so that XImage.FromStream reads the PNG from its first byte.
            imageStream.Position = 0;

            return XImage.FromStream(imageStream);
        }

        /// <summary>
        /// Colour names are trimmed and passed to XColor.FromName, and a name that makes it throw
        /// leaves the brush black. Unlike the colour, the font name part is not trimmed; FontName
        /// "Arial, 10" gives the family "Arial". A size of zero or less keeps 8 pt. Bold, italic,
        /// underline and strikeout are added as flags on top of Regular.
        /// </summary>
        private PdfSharp.Drawing.XFont GetFontForStyle(InternalReports.cWinmax4ReportPropertiesStyle style, out XBrush brush)
        {
            var xfontStyle = XFontStyleEx.Regular;
            string FontName = "Courier new";
            double FontSize = 8;
            brush = XBrushes.Black;

            if (style != null)
            {
                if (!string.IsNullOrEmpty(style.FontName))
                {
                    string[] fontParms = style.FontName.Split(',');
                    if (fontParms.Length > 0)
                    {
                        FontName = fontParms[0];
                    }
                }
                if (style.FontSize > 0) FontSize = style.FontSize;
                if (!string.IsNullOrEmpty(style.Color))
                {
                    string color = "";
                    string[] colorItems = style.Color.Split(',');
                    if (colorItems.Length > 0) color = colorItems[0].Trim();
                    if (!string.IsNullOrEmpty(color))
                    {
                        try
                        {
                            brush = new XSolidBrush(XColor.FromName(color));
                        }
                        catch { }
                    }
                }
                // font attributes
                if (style.Bold) xfontStyle |= XFontStyleEx.Bold;
                if (style.Italic) xfontStyle |= XFontStyleEx.Italic;
                if (style.Underlined) xfontStyle |= XFontStyleEx.Underline;
                if (style.Strikeout) xfontStyle |= XFontStyleEx.Strikeout;
            }

            return new PdfSharp.Drawing.XFont(FontName, FontSize, xfontStyle);
        }
    }
}
