// Stand-in for the ActiveReports API the site uses: the run report's pages and its printer.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace DataDynamics.ActiveReports.Document
{
	/// <summary>The pages a run laid out; the exports write them.</summary>
	public class Document : IDisposable
	{
		internal readonly List<Page> Pages = new List<Page>();
		internal float PaperWidth = 8.27f, PaperHeight = 11.69f;

		public Printer Printer { get; } = new Printer();

		/// <summary>Sends the pages, as PDF, to the printer named in Printer (the system's default printer when none is named) through the system's lp command, at once: a server shows no dialog.</summary>
		public void Print(bool showDialog, bool showProgress, bool inBackground)
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
			try
			{
				new Export.Pdf.PdfExport().Export(this, file);
				var start = new ProcessStartInfo("lp", (string.IsNullOrEmpty(Printer.PrinterName) ? "" : "-d \"" + Printer.PrinterName + "\" ") + "\"" + file + "\"")
				{
					UseShellExecute = false,
					RedirectStandardError = true
				};
				using (var process = Process.Start(start))
				{
					string error = process.StandardError.ReadToEnd();
					process.WaitForExit();
					if (process.ExitCode != 0)
						throw new InvalidOperationException("Printing failed: " + error);
				}
			}
			finally
			{
				File.Delete(file);
			}
		}

		public void Dispose() => Pages.Clear();
	}

	public class Printer
	{
		public string PrinterName { get; set; } = "";
	}

	internal class Page
	{
		public readonly List<PageItem> Items = new List<PageItem>();
	}

	/// <summary>One control as placed on a page; positions and sizes in inches from the page's top left corner.</summary>
	internal class PageItem
	{
		public string Kind, Text, Alignment, Style;
		public float X, Y, Width, Height, FontSize;
		public bool Bold;
		public byte[] Image;
		public double[] Values;
	}
}
