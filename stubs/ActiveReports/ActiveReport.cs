// Stand-in for the ActiveReports API the site uses: the report, its data binding and its page layout.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using DataDynamics.ActiveReports.Document;

namespace DataDynamics.ActiveReports
{
	public class ActiveReport : IDisposable
	{
		internal float PaperWidth = 8.27f, PaperHeight = 11.69f, MarginLeft = 0.5f, MarginRight = 0.5f, MarginTop = 0.5f, MarginBottom = 0.5f;

		public SectionCollection Sections { get; } = new SectionCollection();

		/// <summary>Rows to bind: an IEnumerable of objects (fields are their properties), a DataTable/DataView/DataSet or an IDataReader.</summary>
		public object DataSource { get; set; }

		public Document.Document Document { get; private set; } = new Document.Document();

		/// <summary>Width of the printable area, in inches.</summary>
		public float PrintWidth { get; internal set; } = 7.27f;

		/// <summary>Reads the sections and controls of a layout (the form LayoutReader describes).</summary>
		public void LoadLayout(XmlReader reader) => LayoutReader.Load(this, reader);

		/// <summary>Drops the pages of an earlier run.</summary>
		public void Restart() => Document.Pages.Clear();

		public void Run() => Run(false);

		/// <summary>Lays the pages out over the rows of DataSource; the run is over when this returns.</summary>
		public void Run(bool inBackground)
		{
			Restart();
			Document.PaperWidth = PaperWidth;
			Document.PaperHeight = PaperHeight;
			new ReportRunner(this).Run();
		}

		public void Dispose()
		{
			foreach (Section section in Sections)
				foreach (var picture in section.Controls.List.OfType<Picture>())
					picture.Image?.Dispose();
		}

		/// <summary>The rows of the data source; null when the report has none (its detail then prints once, unbound).</summary>
		internal IEnumerable<object> Rows()
		{
			switch (DataSource)
			{
				case null: return null;
				case DataSet set: return set.Tables.Count == 0 ? new object[0] : set.Tables[0].Rows.Cast<object>();
				case DataTable table: return table.Rows.Cast<object>();
				case DataView view: return view.Cast<DataRowView>().Select(v => (object)v.Row);
				case IDataReader reader: return ReadAll(reader);
				case IListSource source: return source.GetList().Cast<object>();
				case IEnumerable list: return list.Cast<object>();
				default: return new[] { DataSource };
			}
		}

		private static IEnumerable<object> ReadAll(IDataReader reader)
		{
			var rows = new List<object>();
			while (reader.Read())
			{
				var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
				for (int i = 0; i < reader.FieldCount; i++)
					row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
				rows.Add(row);
			}
			return rows;
		}

		/// <summary>A field of a row: a property or field (a dotted path follows references), a column of a DataRow, or a key of a read record.</summary>
		internal static object FieldValue(object row, string field)
		{
			foreach (var part in field.Split('.'))
			{
				if (row == null)
					return null;
				if (row is DataRow dataRow)
					row = dataRow.Table.Columns.Contains(part) && !dataRow.IsNull(part) ? dataRow[part] : null;
				else if (row is IDictionary<string, object> record)
					row = record.TryGetValue(part, out var value) ? value : null;
				else
				{
					var type = row.GetType();
					var property = type.GetProperty(part);
					if (property != null)
						row = property.GetValue(row, null);
					else
						row = type.GetField(part)?.GetValue(row);
				}
			}
			return row;
		}
	}

	/// <summary>Lays the report's sections out page by page over its rows.</summary>
	internal class ReportRunner
	{
		private readonly ActiveReport report;
		private readonly Section reportHeader, pageHeader, detail, pageFooter, reportFooter;
		private readonly List<Section> groupHeaders, groupFooters;
		private readonly List<object> reportRows = new List<object>(), pageRows = new List<object>();
		private readonly List<List<object>> groupRows;
		private Page page;
		private float y, bodyTop;

		public ReportRunner(ActiveReport report)
		{
			this.report = report;
			var sections = report.Sections.List;
			reportHeader = sections.FirstOrDefault(s => s.Type == SectionType.ReportHeader);
			pageHeader = sections.FirstOrDefault(s => s.Type == SectionType.PageHeader);
			detail = sections.FirstOrDefault(s => s.Type == SectionType.Detail);
			pageFooter = sections.FirstOrDefault(s => s.Type == SectionType.PageFooter);
			reportFooter = sections.FirstOrDefault(s => s.Type == SectionType.ReportFooter);
			// Group headers run outermost first; their footers are listed innermost first.
			groupHeaders = sections.Where(s => s.Type == SectionType.GroupHeader).ToList();
			groupFooters = sections.Where(s => s.Type == SectionType.GroupFooter).Reverse().ToList();
			groupRows = groupHeaders.Select(g => new List<object>()).ToList();
		}

		private float Bottom => report.PaperHeight - report.MarginBottom - (Shows(pageFooter) ? pageFooter.Height : 0);

		private static bool Shows(Section section) => section != null && section.Visible;

		public void Run()
		{
			var rows = report.Rows();
			NewPage(false);
			Print(reportHeader, null, reportRows);
			Print(pageHeader, null, pageRows);
			bodyTop = y;

			object previous = null;
			bool first = true;
			foreach (var row in rows ?? new object[] { null })
			{
				// The outermost group whose field changed closes every group inside it and opens them again.
				int changed = first ? 0 : groupHeaders.FindIndex(g => !string.IsNullOrEmpty(g.DataField) && !Equals(ActiveReport.FieldValue(previous, g.DataField), ActiveReport.FieldValue(row, g.DataField)));
				if (changed >= 0 && !first)
					CloseGroups(changed, previous);
				for (int level = Math.Max(changed, 0); changed >= 0 && level < groupHeaders.Count; level++)
					groupRows[level].Clear();
				if (row != null)
				{
					groupRows.ForEach(g => g.Add(row));
					reportRows.Add(row);
				}
				for (int level = Math.Max(changed, 0); changed >= 0 && level < groupHeaders.Count; level++)
				{
					if (groupHeaders[level].NewPageBefore && !first)
					{
						EndPage();
						NewPage(true);
					}
					Print(groupHeaders[level], row, groupRows[level]);
				}
				Print(detail, row, null);
				if (row != null)
					pageRows.Add(row);
				previous = row;
				first = false;
			}
			if (!first)
				CloseGroups(0, previous);
			Print(reportFooter, previous, reportRows);
			EndPage();
		}

		private void CloseGroups(int level, object lastRow)
		{
			for (int i = groupHeaders.Count - 1; i >= level; i--)
				if (i < groupFooters.Count)
					Print(groupFooters[i], lastRow, groupRows[i]);
		}

		private void NewPage(bool withHeader)
		{
			page = new Page();
			report.Document.Pages.Add(page);
			pageRows.Clear();
			y = report.MarginTop;
			if (withHeader)
				Print(pageHeader, null, pageRows);
			bodyTop = y;
		}

		private void EndPage()
		{
			if (!Shows(pageFooter))
				return;
			y = report.PaperHeight - report.MarginBottom - pageFooter.Height;
			Place(pageFooter, null, pageRows);
		}

		private void Print(Section section, object row, List<object> scopeRows)
		{
			if (!Shows(section))
				return;
			// A section that doesn't fit goes on a new page, unless the page holds nothing but its header yet.
			if (y + section.Height > Bottom && y > bodyTop && section != pageHeader)
			{
				EndPage();
				NewPage(true);
			}
			Place(section, row, scopeRows);
		}

		private void Place(Section section, object row, List<object> scopeRows)
		{
			foreach (var control in section.Controls.List.Where(c => c.Visible))
			{
				var item = new PageItem
				{
					Kind = control.Kind,
					X = report.MarginLeft + control.Left,
					Y = y + control.Top,
					Width = control.Width,
					Height = control.Height,
					FontSize = control.FontSize,
					Bold = control.Bold,
					Alignment = control.alignment,
					Text = Text(control, row, scopeRows)
				};
				if (control is Picture picture && picture.Image != null)
				{
					var stream = new MemoryStream();
					picture.Image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
					item.Image = stream.ToArray();
				}
				if (control is Barcode barcode)
					item.Style = barcode.Style.ToString();
				if (control is ChartControl chart)
				{
					item.Values = chart.Series.List.SelectMany(s => s.Points).SelectMany(p => p.Y.Values).ToArray();
					item.Text = string.Join("; ", item.Values);
				}
				page.Items.Add(item);
			}
			y += section.Height;
		}

		/// <summary>The control's text: its bound field of the row, or the summary of its field over the section's rows, formatted; else its own text.</summary>
		private static string Text(ARControl control, object row, List<object> scopeRows)
		{
			if (string.IsNullOrEmpty(control.dataField))
				return control.text;
			object value;
			if (!string.IsNullOrEmpty(control.summary) && scopeRows != null)
			{
				var values = scopeRows.Select(r => ActiveReport.FieldValue(r, control.dataField)).Where(v => v != null && v != DBNull.Value).ToList();
				var numbers = control.summary == "Count" ? null : values.Select(v => Convert.ToDecimal(v, CultureInfo.InvariantCulture)).DefaultIfEmpty().ToList();
				switch (control.summary)
				{
					case "Count": value = values.Count; break;
					case "Sum": value = numbers.Sum(); break;
					case "Avg": value = numbers.Average(); break;
					case "Min": value = numbers.Min(); break;
					case "Max": value = numbers.Max(); break;
					default: throw new NotSupportedException("Summary " + control.summary);
				}
			}
			else
				value = ActiveReport.FieldValue(row, control.dataField);
			if (value == null || value == DBNull.Value)
				return "";
			if (value is IFormattable formattable && !string.IsNullOrEmpty(control.outputFormat))
				return formattable.ToString(control.outputFormat, CultureInfo.CurrentCulture);
			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}
	}
}
