/*
 * Keeps the report, request, label and menu template tables of the company database in step with
 * the template files on disk. UpdateExistingTemplatesContent reloads the stored bytes of rows
 * whose file has changed since the row's LastChangeDate. The AddNew methods insert a row for each
 * file from PathTools.GetTemplates that has no row with the same saved filename yet. All methods
 * share the data context passed to the constructor, and each changed or new row is submitted at
 * once rather than in one batch at the end.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Web;
using System.Web.UI;
using DorneTia;

namespace Web.BusinessFunctions
{
	public class BFTemplate
	{
		private DorneTiaDataContext CompanyDatabase;

		public BFTemplate(DorneTiaDataContext Database)
		{
			CompanyDatabase = Database;
		}

		public void UpdateExistingTemplatesContent(int companyNumber)
		{
			// A filename that contains a directory separator is treated as custom, both when
			// resolving its path and when the IsCustom flag is written back.
			var separator = Path.DirectorySeparatorChar;

			foreach (var reports in CompanyDatabase.ReportTemplates)
			{
				try
				{
					// The custom flag passed here is true when the row is already custom or its
					// stored filename has a directory part, so such rows resolve to the custom
					// location.
					string filename = PathTools.GetFullReportName(PathTools.eContentType.DocumentTemplates, companyNumber, reports.Filename, reports.IsCustom || reports.Filename.Contains(separator));
					if (File.Exists(filename))
					{
						// Skips rows whose stored content is at least as new as the file. For
						// example, a file last written at 10:00 with LastChangeDate 10:05 is
						// skipped, but rewriting it at 10:10 makes it reload. Rows with no content
						// or no change date always reload when their file exists.
						if (reports.Content != null && reports.LastChangeDate != null && File.GetLastWriteTime(filename) <= reports.LastChangeDate)
						{
							continue;
						}
						byte[] file = File.ReadAllBytes(filename);
						reports.FileSizeInBytes = file.Length;
						reports.Content = file;
						// LastChangeDate becomes the load time, so the next run skips this row
						// until the file is written again.
						reports.LastChangeDate = DateTime.Now;
						// Writes the derived custom flag back so later path resolution no longer
						// depends on the separator test.
						reports.IsCustom = reports.IsCustom || reports.Filename.Contains(separator);
						// Because this call sits inside the try, a failure while saving this row
						// is swallowed by the empty catch and the loop moves on to the next row.
						CompanyDatabase.SubmitChanges();
					}
				}
				catch
				{
				}
			}
			// Repeats the same refresh steps for request templates.
			foreach (var requests in CompanyDatabase.RequestTemplates)
			{
				try
				{
					string filename = PathTools.GetFullReportName(PathTools.eContentType.RequestTemplates, companyNumber, requests.Filename, requests.IsCustom || requests.Filename.Contains(separator));
					if (File.Exists(filename))
					{
						if (requests.Content != null && requests.LastChangeDate != null && File.GetLastWriteTime(filename) <= requests.LastChangeDate)
						{
							continue;
						}
						byte[] file = File.ReadAllBytes(filename);
						requests.FileSizeInBytes = file.Length;
						requests.Content = file;
						requests.LastChangeDate = DateTime.Now;
						requests.IsCustom = requests.IsCustom || requests.Filename.Contains(separator);
						CompanyDatabase.SubmitChanges();
					}
				}
				catch
				{
				}
			}
			// Repeats the same refresh steps for label templates.
			foreach (var labels in CompanyDatabase.LabelTemplates)
			{
				try
				{
					string filename = PathTools.GetFullReportName(PathTools.eContentType.LabelTemplates, companyNumber, labels.Filename, labels.IsCustom || labels.Filename.Contains(separator));
					if (File.Exists(filename))
					{
						if (labels.Content != null && labels.LastChangeDate != null && File.GetLastWriteTime(filename) <= labels.LastChangeDate)
						{
							continue;
						}
						byte[] file = File.ReadAllBytes(filename);
						labels.FileSizeInBytes = file.Length;
						labels.Content = file;
						labels.LastChangeDate = DateTime.Now;
						labels.IsCustom = labels.IsCustom || labels.Filename.Contains(separator);
						CompanyDatabase.SubmitChanges();
					}
				}
				catch
				{
				}
			}
			// Repeats the same refresh steps for menu templates.
			foreach (var menus in CompanyDatabase.MenuTemplates)
			{
				try
				{
					string filename = PathTools.GetFullReportName(PathTools.eContentType.MenuTemplates, companyNumber, menus.Filename, menus.IsCustom || menus.Filename.Contains(separator));
					if (File.Exists(filename))
					{
						if (menus.Content != null && menus.LastChangeDate != null && File.GetLastWriteTime(filename) <= menus.LastChangeDate)
						{
							continue;
						}
						byte[] file = File.ReadAllBytes(filename);
						menus.FileSizeInBytes = file.Length;
						menus.Content = file;
						menus.LastChangeDate = DateTime.Now;
						menus.IsCustom = menus.IsCustom || menus.Filename.Contains(separator);
						CompanyDatabase.SubmitChanges();
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Inserts an active report template for each new document template file, with fixed
		/// default usage and print flags. There is no try here, so a read or save error stops the
		/// loop, while files already inserted stay saved.
		/// </summary>
		public void AddNewReports(int companyNumber)
		{
			var files = PathTools.GetTemplates(PathTools.eContentType.DocumentTemplates, companyNumber);

			foreach (var file in files)
			{
				// Rows are matched on FilenameForSaving, not on the display filename, so running
				// this again inserts nothing for files it already knows.
				if (!CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == file.FilenameForSaving).Any())
				{
					byte[] content = File.ReadAllBytes(file.FullFilename);

					CompanyDatabase.ReportTemplates.InsertOnSubmit(new ReportTemplate
					{
						IsActive = true,
						Designation = file.Filename,
						Filename = file.FilenameForSaving,

						UsableOnCustomerDocuments = true,
						UsableOnSupplierDocuments = true,
						UsableOnRetailDocuments = true,
						UsableOnPOSDocuments = true,
						UsableOnFabricationDocuments = true,
						UsableOnOrderDocuments = true,
						UsableOnRetailReceiptDocuments = true,
						UsableOnPOSReceiptDocuments = true,
						PrintBackgroundColor = true,
						PrintDocumentDetailRemarks = true,
						PrintDocumentDetailSerialNumbers = true,
						PrintDocumentDetailBatches = true,
						UsableOnBudgetingDocuments = false,
						GroupedByFamilies = false,
						PrintComponents = (byte)0,
						PrintTransportInformation = true,
						RelatedDocumentsShowDocumentTypeDesignation = false,
						UsableOnMWIOriginalDocuments = false,

						Content = content,
						FileSizeInBytes = content.Length,
						LastChangeDate = DateTime.Now,
						IsCustom = file.IsCustom
					});
					// Saving before the next file is checked lets the existence query above see
					// this row, so two entries with the same saved filename produce one row.
					CompanyDatabase.SubmitChanges();
				}
			}
		}

		/// <summary>
		/// Same insert pattern as AddNewReports, with request, cancelation and transfer usage
		/// enabled.
		/// </summary>
		public void AddNewRequests(int companyNumber)
		{
			var files = PathTools.GetTemplates(PathTools.eContentType.RequestTemplates, companyNumber);

			foreach (var file in files)
			{
				if (!CompanyDatabase.RequestTemplates.Where(rt => rt.Filename == file.FilenameForSaving).Any())
				{
					byte[] content = File.ReadAllBytes(file.FullFilename);

					CompanyDatabase.RequestTemplates.InsertOnSubmit(new RequestTemplate
					{
						IsActive = true,
						Designation = file.Filename,
						Filename = file.FilenameForSaving,

						UsableOnRequests = true,
						UsableOnCancelations = true,
						UsableOnTransfers = true,

						Content = content,
						FileSizeInBytes = content.Length,
						LastChangeDate = DateTime.Now,
						IsCustom = file.IsCustom
					});
					CompanyDatabase.SubmitChanges();
				}
			}
		}

		/// <summary>
		/// Same insert pattern for label templates, with no usage flags to set.
		/// </summary>
		public void AddNewLabels(int companyNumber)
		{
			var files = PathTools.GetTemplates(PathTools.eContentType.LabelTemplates, companyNumber);

			foreach (var file in files)
			{
				if (!CompanyDatabase.LabelTemplates.Where(rt => rt.Filename == file.FilenameForSaving).Any())
				{
					byte[] content = File.ReadAllBytes(file.FullFilename);

					CompanyDatabase.LabelTemplates.InsertOnSubmit(new LabelTemplate
					{
						IsActive = true,
						Designation = file.Filename,
						Filename = file.FilenameForSaving,

						Content = content,
						FileSizeInBytes = content.Length,
						LastChangeDate = DateTime.Now,
						IsCustom = file.IsCustom
					});
					CompanyDatabase.SubmitChanges();
				}
			}
		}

		/// <summary>
		/// Same insert pattern for menu templates, but it takes the designation from Resource when
		/// it can.
		/// </summary>
		public void AddNewMenus(ResourceTools.cResource Resource, int companyNumber)
		{
			var files = PathTools.GetTemplates(PathTools.eContentType.MenuTemplates, companyNumber);

			foreach (var file in files)
			{
				if (!CompanyDatabase.MenuTemplates.Where(rt => rt.Filename == file.FilenameForSaving).Any())
				{
					byte[] content = File.ReadAllBytes(file.FullFilename);

					// The resource key is "MenuTemplate" followed by the file name without its
					// extension, so "Lunch.xml" looks up "MenuTemplateLunch".
					var designation = Resource.GetString("MenuTemplate" + Path.GetFileNameWithoutExtension(file.Filename));
					// The resource text is kept only for custom files that have a non-empty entry.
					// Any non-custom file, or any lookup that returns nothing, falls back to the
					// plain file name.
					if (string.IsNullOrEmpty(designation) || !file.IsCustom)
					{
						designation = file.Filename;
					}

					CompanyDatabase.MenuTemplates.InsertOnSubmit(new MenuTemplate
					{
						IsActive = true,
						Designation = designation,
						Filename = file.FilenameForSaving,

						UsableOnDaily = true,
						UsableOnWeekly = true,

						Content = content,
						FileSizeInBytes = content.Length,
						LastChangeDate = DateTime.Now,
						IsCustom = file.IsCustom
					});
					CompanyDatabase.SubmitChanges();
				}
			}
		}
	}
}
