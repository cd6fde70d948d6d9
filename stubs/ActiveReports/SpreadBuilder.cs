// Stand-in for the ActiveReports API the site uses: a workbook saved as a tab-separated sheet.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace DataDynamics.SpreadBuilder
{
	public class Workbook
	{
		public SheetCollection Sheets { get; } = new SheetCollection();

		/// <summary>Writes the first sheet: one line per row, cells separated by tabs, numbers in their NumberFormat.</summary>
		public void Save(string path)
		{
			var text = new StringBuilder();
			var cells = Sheets.Count == 0 ? new Dictionary<(int, int), Cell>() : Sheets[0].Cells;
			int rows = cells.Count == 0 ? 0 : cells.Keys.Max(k => k.Item1) + 1, columns = cells.Count == 0 ? 0 : cells.Keys.Max(k => k.Item2) + 1;
			for (int row = 0; row < rows; row++)
				text.AppendLine(string.Join("\t", Enumerable.Range(0, columns).Select(column => cells.TryGetValue((row, column), out var cell) ? cell.ToString() : "")));
			File.WriteAllText(path, text.ToString(), Encoding.UTF8);
		}
	}

	public class SheetCollection : List<DDSheet>
	{
		public DDSheet AddNew()
		{
			var sheet = new DDSheet { Name = "Sheet" + (Count + 1) };
			Add(sheet);
			return sheet;
		}
	}

	public class DDSheet
	{
		internal readonly Dictionary<(int, int), Cell> Cells = new Dictionary<(int, int), Cell>();

		public string Name { get; set; }

		public Cell Cell(int row, int column)
		{
			if (!Cells.TryGetValue((row, column), out var cell))
				Cells[(row, column)] = cell = new Cell();
			return cell;
		}
	}

	public class Cell
	{
		private object value;

		public string NumberFormat { get; set; } = "";

		public void SetValue(object value) => this.value = value;

		public override string ToString()
		{
			string text = value is IFormattable number && !(value is DateTime) && NumberFormat != "" ? number.ToString(NumberFormat, CultureInfo.CurrentCulture) : Convert.ToString(value, CultureInfo.CurrentCulture) ?? "";
			// Tabs and line breaks inside a cell become spaces and carriage returns are dropped,
			// so each row stays on one line of the file. An Excel file saved by the real
			// SpreadBuilder keeps them in the cell.
			return text.Replace('\t', ' ').Replace("\r", "").Replace('\n', ' ');
		}
	}
}
