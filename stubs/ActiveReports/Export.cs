// Stand-in for the ActiveReports API the site uses: writes a run report's pages as PDF, XLS or RTF.
using System;
using System.IO;
using System.Linq;
using System.Text;
using DataDynamics.ActiveReports.Document;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace DataDynamics.ActiveReports.Export
{
	public interface IDocumentExport
	{
		void Export(Document.Document document, string filePath);
	}

	internal static class Rows
	{
		/// <summary>The page's items line by line (items at one height make a line), each line left to right.</summary>
		public static System.Collections.Generic.IEnumerable<PageItem[]> Of(Page page) =>
			page.Items.Where(i => i.Kind != "Line" && i.Kind != "Shape" && i.Kind != "Picture").GroupBy(i => Math.Round(i.Y, 2)).OrderBy(g => g.Key).Select(g => g.OrderBy(i => i.X).ToArray());
	}
}

namespace DataDynamics.ActiveReports.Export.Html
{
	public interface IOutputHtml { }
}

namespace DataDynamics.ActiveReports.Export.Pdf
{
	public class PdfExport : IDocumentExport
	{
		public void Export(Document.Document document, string filePath)
		{
			FontResolver.Register();
			using (var pdf = new PdfDocument())
			{
				foreach (var page in document.Pages)
				{
					var pdfPage = pdf.AddPage();
					pdfPage.Width = XUnit.FromInch(document.PaperWidth);
					pdfPage.Height = XUnit.FromInch(document.PaperHeight);
					using (var graphics = XGraphics.FromPdfPage(pdfPage))
						foreach (var item in page.Items)
							Draw(graphics, item);
				}
				// A PDF needs one page at least.
				if (pdf.PageCount == 0)
					pdf.AddPage();
				pdf.Save(filePath);
			}
		}

		private static XRect Box(PageItem item) => new XRect(item.X * 72, item.Y * 72, item.Width * 72, item.Height * 72);

		private static void Draw(XGraphics graphics, PageItem item)
		{
			var box = Box(item);
			switch (item.Kind)
			{
				case "Line":
					graphics.DrawLine(XPens.Black, box.Left, box.Top, box.Right, box.Bottom);
					return;
				case "Shape":
					graphics.DrawRectangle(XPens.Black, box);
					return;
				case "Picture":
					if (item.Image != null)
						using (var image = XImage.FromStream(new MemoryStream(item.Image)))
							graphics.DrawImage(image, box);
					return;
				// Every chart comes out as plain bars of each value's magnitude, one per point in
				// the order added, whatever chart type ActiveReports itself would draw.
				case "Chart":
					// One bar per point, scaled to the largest value.
					double max = item.Values.Length == 0 ? 0 : item.Values.Max(v => Math.Abs(v));
					double width = box.Width / Math.Max(item.Values.Length, 1);
					for (int i = 0; i < item.Values.Length && max > 0; i++)
					{
						double height = Math.Abs(item.Values[i]) / max * box.Height;
						graphics.DrawRectangle(XBrushes.SteelBlue, box.Left + i * width + width * 0.1, box.Bottom - height, width * 0.8, height);
					}
					return;
				case "Barcode":
					if (Barcodes.Draw(graphics, item, box))
						return;
					break;
			}
			if (string.IsNullOrEmpty(item.Text))
				return;
			var font = new XFont(FontResolver.Family, item.FontSize, item.Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
			var format = item.Alignment == "Right" ? XStringFormats.TopRight : item.Alignment == "Center" ? XStringFormats.TopCenter : XStringFormats.TopLeft;
			graphics.DrawString(item.Text, font, XBrushes.Black, box, format);
		}
	}

	/// <summary>Draws a barcode's bars, its text beneath them; false when the text can't be coded in its style.</summary>
	internal static class Barcodes
	{
		private static readonly string[] left = { "0001101", "0011001", "0010011", "0111101", "0100011", "0110001", "0101111", "0111011", "0110111", "0001011" };
		private static readonly string[] parity = { "LLLLLL", "LLGLGG", "LLGGLG", "LLGGGL", "LGLLGG", "LGGLLG", "LGGGLL", "LGLGLG", "LGLGGL", "LGGLGL" };

		public static bool Draw(XGraphics graphics, PageItem item, XRect box)
		{
			string text = item.Text ?? "";
			var font = new XFont(FontResolver.Family, Math.Min(item.FontSize, box.Height * 0.25), XFontStyleEx.Regular);
			var bars = new XRect(box.Left, box.Top, box.Width, box.Height - font.Height);
			if (item.Style == "Code39")
			{
				if (text.Length == 0 || text.Any(c => "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%".IndexOf(c) < 0))
					return false;
				graphics.DrawBarCode(new PdfSharp.Drawing.BarCodes.Code3of9Standard(text, bars.Size) { TextLocation = PdfSharp.Drawing.BarCodes.TextLocation.None }, XBrushes.Black, bars.TopLeft);
			}
			else
			{
				string modules = Ean(ref text, item.Style == "EAN_13" ? 13 : 8);
				if (modules == null)
					return false;
				double width = bars.Width / modules.Length;
				for (int i = 0; i < modules.Length; i++)
					if (modules[i] == '1')
						graphics.DrawRectangle(XBrushes.Black, bars.Left + i * width, bars.Top, width, bars.Height);
			}
			graphics.DrawString(text, font, XBrushes.Black, new XRect(box.Left, bars.Bottom, box.Width, font.Height), XStringFormats.TopCenter);
			return true;
		}

		/// <summary>The EAN-13/EAN-8 modules (1 = bar) of the digits; a missing check digit is added to the text.</summary>
		private static string Ean(ref string digits, int length)
		{
			if (digits.Any(c => c < '0' || c > '9') || (digits.Length != length && digits.Length != length - 1))
				return null;
			if (digits.Length == length - 1)
			{
				int sum = digits.Reverse().Select((c, i) => (c - '0') * (i % 2 == 0 ? 3 : 1)).Sum();
				digits += (char)('0' + (10 - sum % 10) % 10);
			}
			string first = length == 13 ? parity[digits[0] - '0'] : "LLLL", head = length == 13 ? digits.Substring(1, 6) : digits.Substring(0, 4), tail = digits.Substring(length == 13 ? 7 : 4);
			var modules = new StringBuilder("101");
			for (int i = 0; i < head.Length; i++)
			{
				string code = left[head[i] - '0'];
				modules.Append(first[i] == 'L' ? code : new string(Right(code).Reverse().ToArray()));
			}
			modules.Append("01010");
			foreach (char c in tail)
				modules.Append(Right(left[c - '0']));
			return modules.Append("101").ToString();
		}

		private static string Right(string code) => new string(code.Select(c => c == '0' ? '1' : '0').ToArray());
	}

	/// <summary>PDFsharp finds no system fonts off Windows: every family comes from the DejaVu files (Debian's fonts-dejavu-core),
	/// Courier and other fixed-width families from DejaVu Sans Mono, the rest from DejaVu Sans. The site's PDFTools draws through it too.</summary>
	public class FontResolver : IFontResolver
	{
		public const string Family = "DejaVu Sans";
		private const string Folder = "/usr/share/fonts/truetype/dejavu/";
		private static readonly object registering = new object();

		public static void Register()
		{
			lock (registering)
				if (GlobalFontSettings.FontResolver == null)
					GlobalFontSettings.FontResolver = new FontResolver();
		}

		public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
		{
			string family = familyName.ToLowerInvariant();
			string face = family.Contains("courier") || family.Contains("mono") || family.Contains("console") ? "DejaVuSansMono" : "DejaVuSans";
			return new FontResolverInfo(face + (bold || italic ? "-" : "") + (bold ? "Bold" : "") + (italic ? "Oblique" : ""));
		}

		public byte[] GetFont(string faceName) => File.ReadAllBytes(Folder + faceName + ".ttf");
	}
}

namespace DataDynamics.ActiveReports.Export.Xls
{
	/// <summary>The pages as a tab-separated sheet: one line per printed line, one cell per control.</summary>
	public class XlsExport : IDocumentExport
	{
		/// <summary>
		/// Writes UTF-8 tab-separated text, not an Excel workbook as the ActiveReports XlsExport
		/// does, so fonts, positions and pictures are lost. Tabs and line breaks inside a control's
		/// text become spaces, so each printed line stays one row.
		/// </summary>
		public void Export(Document.Document document, string filePath)
		{
			var text = new StringBuilder();
			foreach (var line in document.Pages.SelectMany(Rows.Of))
				text.AppendLine(string.Join("\t", line.Select(i => i.Text.Replace('\t', ' ').Replace("\r", "").Replace('\n', ' '))));
			File.WriteAllText(filePath, text.ToString(), Encoding.UTF8);
		}
	}
}

namespace DataDynamics.ActiveReports.Export.Rtf
{
	/// <summary>The pages as plain RTF paragraphs: one per printed line, a page break between pages.</summary>
	public class RtfExport : IDocumentExport
	{
		/// <summary>
		/// Only the text of each printed line is written. Lines, shapes and pictures are dropped
		/// and charts give just their joined values, whereas the ActiveReports RtfExport keeps the
		/// page layout.
		/// </summary>
		public void Export(Document.Document document, string filePath)
		{
			var rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\fs18" + "\n");
			bool firstPage = true;
			foreach (var page in document.Pages)
			{
				if (!firstPage)
					rtf.Append(@"\page" + "\n");
				firstPage = false;
				foreach (var line in Rows.Of(page))
					rtf.Append(Escape(string.Join("\t", line.Select(i => i.Text)))).Append(@"\par" + "\n");
			}
			File.WriteAllText(filePath, rtf.Append("}").ToString(), Encoding.ASCII);
		}

		private static string Escape(string text)
		{
			var escaped = new StringBuilder();
			foreach (char c in text)
			{
				if (c == '\\' || c == '{' || c == '}')
					escaped.Append('\\').Append(c);
				else if (c == '\t')
					escaped.Append(@"\tab ");
				else if (c == '\n')
					escaped.Append(@"\line ");
				else if (c > 127)
					escaped.Append(@"\u").Append((int)(short)c).Append('?');
				else if (c != '\r')
					escaped.Append(c);
			}
			return escaped.ToString();
		}
	}
}
