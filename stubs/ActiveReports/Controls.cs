// Stand-in for the ActiveReports API the site uses: sections and report controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DataDynamics.ActiveReports
{
	internal enum SectionType { ReportHeader, PageHeader, GroupHeader, Detail, GroupFooter, PageFooter, ReportFooter }

	public class Section
	{
		internal SectionType Type;
		internal string Name;
		internal string DataField; // group headers: the field whose change starts a new group
		internal float Height;
		internal bool NewPageBefore;

		public bool Visible { get; set; } = true;
		public ControlCollection Controls { get; } = new ControlCollection();
	}

	public class SectionCollection : IEnumerable
	{
		internal readonly List<Section> List = new List<Section>();

		public Section this[string name] => List.FirstOrDefault(s => s.Name == name) ?? throw new ArgumentException("No section named " + name, nameof(name));

		public IEnumerator GetEnumerator() => List.GetEnumerator();
	}

	public class ControlCollection : IEnumerable
	{
		internal readonly List<ARControl> List = new List<ARControl>();

		public ARControl this[string name] => List.FirstOrDefault(c => c.Name == name) ?? throw new ArgumentException("No control named " + name, nameof(name));

		public IEnumerator GetEnumerator() => List.GetEnumerator();
	}

	/// <summary>A report control: its place on the section (inches), its text or the field it shows.</summary>
	public class ARControl
	{
		internal string Kind = "";
		internal float Left, Top, Width, Height;
		internal string text = "", dataField = "", outputFormat = "", summary = "", alignment = "";
		internal float FontSize = 9;
		internal bool Bold;

		public string Name { get; set; } = "";
		public bool Visible { get; set; } = true;
	}

	public class Label : ARControl
	{
		public string Text { get => text; set => text = value ?? ""; }
		public string DataField { get => dataField; set => dataField = value ?? ""; }
	}

	public class TextBox : ARControl
	{
		public string Text { get => text; set => text = value ?? ""; }
		public string DataField { get => dataField; set => dataField = value ?? ""; }
	}

	public class Picture : ARControl
	{
		public System.Drawing.Image Image { get; set; }
	}

	public enum BarCodeStyle { Code39, EAN_13, EAN_8 }

	public class Barcode : ARControl
	{
		public BarCodeStyle Style { get; set; } = BarCodeStyle.Code39;
	}

	/// <summary>A chart: its series' points are drawn as bars.</summary>
	public class ChartControl : ARControl
	{
		public Chart.SeriesCollection Series { get; } = new Chart.SeriesCollection();
	}
}

namespace DataDynamics.ActiveReports.Chart
{
	public class DoubleArray
	{
		internal readonly double[] Values;

		public DoubleArray(double[] values) { Values = values ?? new double[0]; }
	}

	/// <summary>A point of a series; the chart draws its values in the order the points were added.</summary>
	public class DataPoint
	{
		internal readonly DoubleArray Y;

		public DataPoint(double x, DoubleArray y, bool option) { Y = y; }
	}

	public class DataPointCollection : List<DataPoint> { }

	public class Series
	{
		internal string Name;
		public DataPointCollection Points { get; } = new DataPointCollection();
	}

	public class SeriesCollection
	{
		internal readonly List<Series> List = new List<Series>();

		// A series is made the first time its name is asked for.
		public Series this[string name]
		{
			get
			{
				var series = List.FirstOrDefault(s => s.Name == name);
				if (series == null)
					List.Add(series = new Series { Name = name });
				return series;
			}
		}
	}
}
