// Stand-in for the ActiveReports API the site uses: reads a report layout.
//
// Layout form (all sizes in inches; attributes may be left out):
//   <ActiveReportsLayout PaperWidth="8.27" PaperHeight="11.69" PrintWidth="7.27"
//                        MarginLeft="0.5" MarginRight="0.5" MarginTop="0.5" MarginBottom="0.5">
//     <Sections>
//       <Section Type="ReportHeader|PageHeader|GroupHeader|Detail|GroupFooter|PageFooter|ReportFooter"
//                Name="Detail" Height="0.25" Visible="True"
//                DataField="FamilyCode"        (GroupHeader: a new group starts when this field changes)
//                NewPage="Before">             (GroupHeader: each group starts a page)
//         <Control Type="AR.Label|AR.Field|AR.Picture|AR.Barcode|AR.Chart|AR.Line|AR.Shape|..." Name="txtCode"
//                  DataField="Code" Text="..." Left="0" Top="0" Width="1" Height="0.2" Visible="True"
//                  OutputFormat="#,##0.00" Summary="Sum|Count|Avg|Min|Max" Alignment="Left|Center|Right"
//                  FontSize="9" Bold="True" />
//       </Section>
//     </Sections>
//   </ActiveReportsLayout>
// Group headers are listed outermost first and group footers innermost first, as they print.
// AR.Label is a Label, AR.Field a TextBox; a DataField binds the control to that field (a property,
// a dotted path, or a column) of each row. A Summary control in a group footer/header, report
// footer/header or page footer shows that function of its field over the group's, report's or
// page's rows. Other types (AR.Line, AR.Shape, ...) are drawn as lines or boxes.
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;

namespace DataDynamics.ActiveReports
{
	internal static class LayoutReader
	{
		public static void Load(ActiveReport report, XmlReader reader)
		{
			var root = XDocument.Load(reader).Root;
			report.Sections.List.Clear();
			report.PaperWidth = Size(root, "PaperWidth", report.PaperWidth);
			report.PaperHeight = Size(root, "PaperHeight", report.PaperHeight);
			report.MarginLeft = Size(root, "MarginLeft", report.MarginLeft);
			report.MarginRight = Size(root, "MarginRight", report.MarginRight);
			report.MarginTop = Size(root, "MarginTop", report.MarginTop);
			report.MarginBottom = Size(root, "MarginBottom", report.MarginBottom);
			report.PrintWidth = Size(root, "PrintWidth", report.PaperWidth - report.MarginLeft - report.MarginRight);

			foreach (var element in root.Element("Sections")?.Elements("Section") ?? new XElement[0])
			{
				var section = new Section
				{
					Type = (SectionType)Enum.Parse(typeof(SectionType), (string)element.Attribute("Type"), true),
					Name = (string)element.Attribute("Name") ?? (string)element.Attribute("Type"),
					DataField = (string)element.Attribute("DataField"),
					Visible = Flag(element, "Visible", true),
					NewPageBefore = string.Equals((string)element.Attribute("NewPage"), "Before", StringComparison.OrdinalIgnoreCase)
				};
				foreach (var item in element.Elements("Control"))
				{
					string type = ((string)item.Attribute("Type") ?? "").Replace("AR.", "");
					ARControl control;
					switch (type)
					{
						case "Label": control = new Label(); break;
						case "Field": case "TextBox": control = new TextBox(); break;
						case "Picture": control = new Picture(); break;
						case "Barcode": control = new Barcode(); break;
						case "Chart": control = new ChartControl(); break;
						default: control = new ARControl(); break;
					}
					control.Kind = type;
					control.Name = (string)item.Attribute("Name") ?? "";
					control.dataField = (string)item.Attribute("DataField") ?? "";
					control.text = (string)item.Attribute("Text") ?? "";
					control.outputFormat = (string)item.Attribute("OutputFormat") ?? "";
					control.summary = (string)item.Attribute("Summary") ?? "";
					control.alignment = (string)item.Attribute("Alignment") ?? "Left";
					control.Left = Size(item, "Left", 0);
					control.Top = Size(item, "Top", 0);
					control.Width = Size(item, "Width", 1);
					control.Height = Size(item, "Height", 0.2f);
					control.FontSize = Size(item, "FontSize", 9);
					control.Bold = Flag(item, "Bold", false);
					control.Visible = Flag(item, "Visible", true);
					section.Controls.List.Add(control);
					section.Height = Math.Max(section.Height, control.Top + control.Height);
				}
				section.Height = Size(element, "Height", section.Height);
				report.Sections.List.Add(section);
			}
		}

		private static float Size(XElement element, string name, float defaultValue)
		{
			var value = (string)element.Attribute(name);
			return value == null ? defaultValue : float.Parse(value, CultureInfo.InvariantCulture);
		}

		private static bool Flag(XElement element, string name, bool defaultValue)
		{
			var value = (string)element.Attribute(name);
			return value == null ? defaultValue : bool.Parse(value);
		}
	}
}
