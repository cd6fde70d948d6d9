/*
 * Tracks and enforces a company's digital archive storage. A single DigitalArchive row in the
 * company database holds a running byte counter for each content category, plus TotalSize. The
 * Delete methods remove an item's disk file and/or its row, submit, and then pass the negated size
 * to the matching Update method so that the category counter and the total shrink; the Update
 * methods also accept positive deltas. RefreshContentSize rebuilds the counters through a stored
 * procedure, and the quota checks combine the SaaS-only ShouldControlUsedSpace switch with licence
 * settings from the ValleBex configuration, converting units through GetInUnit.
 */
using static Web.cApplicationInfo;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;

namespace Web.BusinessFunctions
{
	public class BFDigitalArchive
	{
		/// <summary>
		/// Company-level data context: most instance methods read and write the DigitalArchive row
		/// and the archive item tables through it.
		/// </summary>
		private DorneTia.DorneTiaDataContext CompanyDatabase;

		public BFDigitalArchive(DorneTia.DorneTiaDataContext Database)
		{
			CompanyDatabase = Database;
		}

		public bool CanAddMoreContent(ValleBex.ValleBexDataContext database, cRegistration registration)
		{
			decimal totalLicensed = GetTotalLicensed(database, registration, eMemorySizeUnit.GBytes);
			if (totalLicensed > decimal.Zero)
			{
				// SingleOrDefault assumes at most one DigitalArchive row; if there is none, the
				// code falls through and allows adding.
				DorneTia.DigitalArchive digitalArchive = CompanyDatabase.DigitalArchives.SingleOrDefault();
				if (digitalArchive != null)
				{
					// The comparison is strict and uses GB rounded to two decimals. For example,
					// two licences at the default 0.5 GB give 1 GB, so a TotalSize of exactly
					// 1073741824 bytes gives 1.00 < 1, which is false, and adding is refused.
					return GetInUnit(digitalArchive.TotalSize, eMemorySizeUnit.Bytes, eMemorySizeUnit.GBytes) < totalLicensed;
				}
			}
			// Reached when totalLicensed is zero, meaning space is not controlled, so there is no
			// limit to enforce.
			return true;
		}

		/// <summary>
		/// Zero is returned as "not controlled" rather than "no space", and CanAddMoreContent
		/// treats it as unlimited.
		/// </summary>
		public decimal GetTotalLicensed(ValleBex.ValleBexDataContext database, cRegistration registration, eMemorySizeUnit unit = eMemorySizeUnit.Bytes)
		{
			if (ShouldControlUsedSpace(database))
			{
				return GetInUnit(GetCurrentAvailableSpaceGB(database, registration), eMemorySizeUnit.GBytes, unit);
			}
			return decimal.Zero;
		}

		private decimal GetCurrentAvailableSpaceGB(ValleBex.ValleBexDataContext database, cRegistration registration)
		{
			decimal currentAvailableSpace;
			// With the licence option, space is the per-unit GB times the licensed quantity; for
			// example, 4 units at 0.5 GB give 2 GB.
			if (registration.IsLicenseOptionAvailable(eLicenseOptionType.DigitalArchive))
			{
				int digitalArchiveQuantity = registration.GetLicenseOptionQuantity(eLicenseOptionType.DigitalArchive);
				currentAvailableSpace = GetSpaceForEachQuantity(database) * digitalArchiveQuantity;
			}
			else
			{
				// Without the option, the configured unlicensed maximum is used; if that setting
				// or the configuration row is missing, one unit's worth applies.
				currentAvailableSpace = database.GeneralConfigurations.SingleOrDefault()?.DigitalArchiveUnlincensedMaximumSpaceInGB ?? GetSpaceForEachQuantity(database);
			}
			return currentAvailableSpace;
		}

		public void RefreshContentSize(bool force)
		{
			try
			{
				// A missing row makes the left side null, which never equals today, so the
				// recalculation runs; otherwise it runs only when LastCalculationDate is not today
				// or force is set.
				if (force || (CompanyDatabase.DigitalArchives.SingleOrDefault()?.LastCalculationDate.Date != DateTime.Today))
				{
					// A named mutex built from the database name serialises the recalculation for
					// the same company database across threads and, being a named system mutex,
					// across processes on the machine.
					using (var mutex = new Mutex(false, Global.GetMutexName(CompanyDatabase.Connection.Database)))
					{
						// Waits with no timeout until the mutex is acquired.
						mutex.WaitOne();
						try
						{
							CompanyDatabase.procRefreshDigitalArchiveUsedSpace();
						}
						catch { }
						finally
						{
							// Released in finally so that a failing procedure does not leave the
							// mutex held; the inner and outer catch blocks give the caller no sign
							// of failure.
							mutex.ReleaseMutex();
						}
					}					
				}
			}
			catch { }
		}

		/// <summary>
		/// Every output is a counter read from the DigitalArchive row and converted from bytes into
		/// the requested unit, including accountingExportLogSizeInBytes; with no row, every output
		/// is zero.
		/// </summary>
		public void GetContentSize(out decimal entityDigitalArchiveSize,
								out decimal documentHeaderDigitalArchiveSize,
								out decimal electronicDocumentsDigitalArchiveSize,
								out decimal SAFTExportLogSize,
								out decimal inventoryExportLogSize,
								out decimal reportTemplateSize,
								out decimal labelTemplateSize,
								out decimal menuTemplateSize,
								out decimal requestTemplateSize,
								out decimal accountingExportLogSizeInBytes,
								out decimal totalSize,
								eMemorySizeUnit unit)
		{
			long totalEntityDigitalArchiveSize = 0;
			long totalDocumentHeaderDigitalArchiveSize = 0;
			long totalElectronicDocumentsDigitalArchiveSize = 0;
			long totalSAFTExportLogSize = 0;
			long totalInventoryExportLogSize = 0;
			long totalReportTemplateSize = 0;
			long totalLabelTemplateSize = 0;
			long totalMenuTemplateSize = 0;
			long totalRequestTemplateSize = 0;
			long totalAccountingExportLogSize = 0;
			long totalBytes = 0;

			DorneTia.DigitalArchive digitalArchive = CompanyDatabase.DigitalArchives.SingleOrDefault();
			if (digitalArchive != null)
			{
				totalEntityDigitalArchiveSize = digitalArchive.EntityDigitalArchiveSize;
				totalDocumentHeaderDigitalArchiveSize = digitalArchive.DocumentHeaderDigitalArchiveSize;
				totalElectronicDocumentsDigitalArchiveSize = digitalArchive.ElectronicDocumentsDigitalArchiveSize;
				totalSAFTExportLogSize = digitalArchive.SAFTExportLogSize;
				totalInventoryExportLogSize = digitalArchive.InventoryExportLogSize;
				totalReportTemplateSize = digitalArchive.ReportTemplateSize;
				totalLabelTemplateSize = digitalArchive.LabelTemplateSize;
				totalMenuTemplateSize = digitalArchive.MenuTemplateSize;
				totalRequestTemplateSize = digitalArchive.RequestTemplateSize;
				totalAccountingExportLogSize = digitalArchive.AccountingExportLogSize;
				totalBytes = digitalArchive.TotalSize;
			}

			entityDigitalArchiveSize = GetInUnit(totalEntityDigitalArchiveSize, eMemorySizeUnit.Bytes, unit);
			documentHeaderDigitalArchiveSize = GetInUnit(totalDocumentHeaderDigitalArchiveSize, eMemorySizeUnit.Bytes, unit);
			electronicDocumentsDigitalArchiveSize = GetInUnit(totalElectronicDocumentsDigitalArchiveSize, eMemorySizeUnit.Bytes, unit);
			SAFTExportLogSize = GetInUnit(totalSAFTExportLogSize, eMemorySizeUnit.Bytes, unit);
			inventoryExportLogSize = GetInUnit(totalInventoryExportLogSize, eMemorySizeUnit.Bytes, unit);
			reportTemplateSize = GetInUnit(totalReportTemplateSize, eMemorySizeUnit.Bytes, unit);
			labelTemplateSize = GetInUnit(totalLabelTemplateSize, eMemorySizeUnit.Bytes, unit);
			menuTemplateSize = GetInUnit(totalMenuTemplateSize, eMemorySizeUnit.Bytes, unit);
			requestTemplateSize = GetInUnit(totalRequestTemplateSize, eMemorySizeUnit.Bytes, unit);
			accountingExportLogSizeInBytes = GetInUnit(totalAccountingExportLogSize, eMemorySizeUnit.Bytes, unit);
			totalSize = GetInUnit(totalBytes, eMemorySizeUnit.Bytes, unit);
		}

		/// <summary>
		/// Normalises the value to bytes, then divides by 1024 once per step up to the destination,
		/// rounding to two decimals for any unit above bytes. For example, 1610612736 bytes to
		/// GBytes divides three times and gives 1.5, while Bytes and the default enum value return
		/// the unrounded byte count. A null value gives zero.
		/// </summary>
		public static decimal GetInUnit(decimal? value, eMemorySizeUnit sourceUnit = eMemorySizeUnit.Bytes, eMemorySizeUnit destinationUnit = eMemorySizeUnit.Bytes)
		{
			if (value == null)
				return decimal.Zero;

			decimal result = value.Value;
			if (sourceUnit == eMemorySizeUnit.KBytes)
			{
				result *= 1024;
			}
			else if (sourceUnit == eMemorySizeUnit.MBytes)
			{
				result *= (1024 * 1024);
			}
			else if (sourceUnit == eMemorySizeUnit.GBytes)
			{
				// 1024 * 1024 * 1024 is 1073741824, which fits in an int, so the constant does not
				// overflow before the decimal multiply.
				result *= (1024 * 1024 * 1024);
			}

			if (destinationUnit == eMemorySizeUnit.Bytes || destinationUnit == default(eMemorySizeUnit))
				return result;

			result /= 1024;
			if (destinationUnit == eMemorySizeUnit.KBytes)
				return Math.Round(result, 2);

			result /= 1024;
			if (destinationUnit == eMemorySizeUnit.MBytes)
				return Math.Round(result, 2);

			// Any destination other than Bytes, KBytes or MBytes falls through to this third
			// division.
			result /= 1024;
			return Math.Round(result, 2);
		}

		/// <summary>
		/// Empties and removes the document's archive folder, laid out as a four-digit year and
		/// then the header ID. No counters are adjusted here, and a folder that does not exist
		/// counts as success.
		/// </summary>
		public bool RemoveContentFromDocument(int companyNumber, int documentHeaderID, int documentYear)
		{
			try
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.DocumentsDigitalArchive, companyNumber, new string[] { string.Format("{0:0000}", documentYear), string.Format("{0}", documentHeaderID) }, ""));
				if (directoryInfo.Exists)
				{
					FileInfo[] fileInfoList = directoryInfo.GetFiles();
					foreach (FileInfo fileInfo in fileInfoList)
					{
						try
						{
							// A single file failing to delete is ignored here, but the directory
							// delete that follows is non-recursive and throws if anything remains,
							// so the method then returns false.
							fileInfo.Delete();
						}
						catch { }
					}
					directoryInfo.Delete();
				}

				return true;
			}
			catch { }

			return false;
		}

		/// <summary>
		/// Applies a signed byte delta to the entity counter and to TotalSize, clamping each at
		/// zero independently. For example, a counter of 300 and a total of 1000 with a delta of
		/// -500 become 0 and 500. A zero delta or a missing row changes nothing.
		/// </summary>
		public void UpdateEntityDigitalArchive(long size)
		{
			if (size != 0)
			{
				DorneTia.DigitalArchive digitalArchive = CompanyDatabase.DigitalArchives.SingleOrDefault();
				if (digitalArchive != null)
				{
					digitalArchive.EntityDigitalArchiveSize = Math.Max(digitalArchive.EntityDigitalArchiveSize + size, 0);
					digitalArchive.TotalSize = Math.Max(digitalArchive.TotalSize + size, 0);
					CompanyDatabase.SubmitChangesResolveConflict();
				}
			}
		}

		/// <summary>
		/// Same delta-and-clamp pattern as UpdateEntityDigitalArchive, applied to the document
		/// header attachment counter.
		/// </summary>
		public void UpdateDocumentDigitalArchive(long size)
		{
			if (size != 0)
			{
				DorneTia.DigitalArchive digitalArchive = CompanyDatabase.DigitalArchives.SingleOrDefault();
				if (digitalArchive != null)
				{
					digitalArchive.DocumentHeaderDigitalArchiveSize = Math.Max(digitalArchive.DocumentHeaderDigitalArchiveSize + size, 0);
					digitalArchive.TotalSize = Math.Max(digitalArchive.TotalSize + size, 0);
					CompanyDatabase.SubmitChangesResolveConflict();
				}
			}
		}

		/// <summary>
		/// Same pattern, applied to the electronic documents counter.
		/// </summary>
		public void UpdateElectronicDocumentDigitalArchive(long size)
		{
			if (size != 0)
			{
				DorneTia.DigitalArchive digitalArchive = CompanyDatabase.DigitalArchives.SingleOrDefault();
				if (digitalArchive != null)
				{
					digitalArchive.ElectronicDocumentsDigitalArchiveSize = Math.Max(digitalArchive.ElectronicDocumentsDigitalArchiveSize + size, 0);
					digitalArchive.TotalSize = Math.Max(digitalArchive.TotalSize + size, 0);
					CompanyDatabase.SubmitChangesResolveConflict();
				}
			}
		}

		/// <summary>
		/// Same pattern, applied to the SAF-T export log counter.
		/// </summary>
		public void UpdateSAFTExportLogDigitalArchive(long size)
		{
			if (size != 0)
			{
				DorneTia.DigitalArchive digitalArchive = CompanyDatabase.DigitalArchives.SingleOrDefault();
				if (digitalArchive != null)
				{
					digitalArchive.SAFTExportLogSize = Math.Max(digitalArchive.SAFTExportLogSize + size, 0);
					digitalArchive.TotalSize = Math.Max(digitalArchive.TotalSize + size, 0);
					CompanyDatabase.SubmitChangesResolveConflict();
				}
			}
		}

		/// <summary>
		/// Same pattern, applied to the inventory export log counter.
		/// </summary>
		public void UpdateInventoryExportLogDigitalArchive(long size)
		{
			if (size != 0)
			{
				DorneTia.DigitalArchive digitalArchive = CompanyDatabase.DigitalArchives.SingleOrDefault();
				if (digitalArchive != null)
				{
					digitalArchive.InventoryExportLogSize = Math.Max(digitalArchive.InventoryExportLogSize + size, 0);
					digitalArchive.TotalSize = Math.Max(digitalArchive.TotalSize + size, 0);
					CompanyDatabase.SubmitChangesResolveConflict();
				}
			}
		}

		/// <summary>
		/// Same pattern, applied to the accounting export log counter.
		/// </summary>
		public void UpdateAccountingExportLogDigitalArchive(long size)
		{
			if (size != 0)
			{
				DorneTia.DigitalArchive digitalArchive = CompanyDatabase.DigitalArchives.SingleOrDefault();
				if (digitalArchive != null)
				{
					digitalArchive.AccountingExportLogSize = Math.Max(digitalArchive.AccountingExportLogSize + size, 0);
					digitalArchive.TotalSize = Math.Max(digitalArchive.TotalSize + size, 0);
					CompanyDatabase.SubmitChangesResolveConflict();
				}
			}
		}

		/// <summary>
		/// Same pattern, applied to the report template counter; it submits with plain
		/// SubmitChanges.
		/// </summary>
		public void UpdateReportTemplateLogDigitalArchive(long size)
		{
			if (size != 0)
			{
				DorneTia.DigitalArchive digitalArchive = CompanyDatabase.DigitalArchives.SingleOrDefault();
				if (digitalArchive != null)
				{
					digitalArchive.ReportTemplateSize = Math.Max(digitalArchive.ReportTemplateSize + size, 0);
					digitalArchive.TotalSize = Math.Max(digitalArchive.TotalSize + size, 0);
					CompanyDatabase.SubmitChanges();
				}
			}
		}

		/// <summary>
		/// Same pattern, applied to the label template counter.
		/// </summary>
		public void UpdateLabelTemplateLogDigitalArchive(long size)
		{
			if (size != 0)
			{
				DorneTia.DigitalArchive digitalArchive = CompanyDatabase.DigitalArchives.SingleOrDefault();
				if (digitalArchive != null)
				{
					digitalArchive.LabelTemplateSize = Math.Max(digitalArchive.LabelTemplateSize + size, 0);
					digitalArchive.TotalSize = Math.Max(digitalArchive.TotalSize + size, 0);
					CompanyDatabase.SubmitChangesResolveConflict();
				}
			}
		}

		/// <summary>
		/// Same pattern, applied to the menu template counter.
		/// </summary>
		public void UpdateMenuTemplateLogDigitalArchive(long size)
		{
			if (size != 0)
			{
				DorneTia.DigitalArchive digitalArchive = CompanyDatabase.DigitalArchives.SingleOrDefault();
				if (digitalArchive != null)
				{
					digitalArchive.MenuTemplateSize = Math.Max(digitalArchive.MenuTemplateSize + size, 0);
					digitalArchive.TotalSize = Math.Max(digitalArchive.TotalSize + size, 0);
					CompanyDatabase.SubmitChangesResolveConflict();
				}
			}
		}

		/// <summary>
		/// Same pattern, applied to the request template counter.
		/// </summary>
		public void UpdateRequestTemplateLogDigitalArchive(long size)
		{
			if (size != 0)
			{
				DorneTia.DigitalArchive digitalArchive = CompanyDatabase.DigitalArchives.SingleOrDefault();
				if (digitalArchive != null)
				{
					digitalArchive.RequestTemplateSize = Math.Max(digitalArchive.RequestTemplateSize + size, 0);
					digitalArchive.TotalSize = Math.Max(digitalArchive.TotalSize + size, 0);
					CompanyDatabase.SubmitChangesResolveConflict();
				}
			}
		}

		public bool DeleteEntityDigitalArchive(int companyNumber, int entityDigitalArchiveID)
		{
			try
			{
				DorneTia.EntityDigitalArchive entityDigitalArchive = CompanyDatabase.EntityDigitalArchives.SingleOrDefault(eda => eda.ID == entityDigitalArchiveID);
				if (entityDigitalArchive != null)
				{
					// Delete file in the disk
					if (entityDigitalArchive.Type == (byte)DorneTia.DigitalArchive.eType.File)
					{
						// Entity files live in a folder named after the EntityID; entries of other
						// types have no disk file and only lose their row.
						string filePath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.EntityDigitalArchive, companyNumber, new string[] { string.Format("{0}", entityDigitalArchive.EntityID) }, entityDigitalArchive.Filename);
						if (File.Exists(filePath))
							File.Delete(filePath);
					}

					// Delete object in database
					CompanyDatabase.EntityDigitalArchives.DeleteOnSubmit(entityDigitalArchive);
					// The row is submitted as deleted before the counter changes; its
					// FileSizeInBytes is still read afterwards from the in-memory object.
					CompanyDatabase.SubmitChanges();

					// Update size
					UpdateEntityDigitalArchive(-entityDigitalArchive.FileSizeInBytes ?? 0);
					// Any exception along the way returns false, even if the disk file is already
					// gone.
					return true;
				}
			}
			catch { }

			return false;
		}

		public bool DeleteDocumentDigitalArchive(int companyNumber, int documentHeaderDigitalArchiveID, bool updateDocumentHasDigitalArchive = true)
		{
			try
			{
				DorneTia.DocumentHeaderDigitalArchive documentHeaderDigitalArchive = CompanyDatabase.DocumentHeaderDigitalArchives.SingleOrDefault(eda => eda.ID == documentHeaderDigitalArchiveID);
				if (documentHeaderDigitalArchive != null)
				{
					int documentHeaderID = documentHeaderDigitalArchive.DocumentHeaderID;
					// The year folder comes from the attachment's CreationDate; if that is null,
					// the owning header's DocumentDate is used, and Single throws, returning
					// false, when the header is missing.
					int? year = documentHeaderDigitalArchive.CreationDate?.Year;
					if (year == null)
					{
						DorneTia.DocumentHeader documentHeader = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == documentHeaderID);
						year = documentHeader.DocumentDate.Year;
					}

					if (year != null)
					{
						// Delete file in the disk
						string[] path = new string[] { string.Format("{0}", year), string.Format("{0}", documentHeaderID) };
						string filePath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.DocumentsDigitalArchive, companyNumber, path, documentHeaderDigitalArchive.Filename);
						if (File.Exists(filePath))
							File.Delete(filePath);

						// Delete object in database
						CompanyDatabase.DocumentHeaderDigitalArchives.DeleteOnSubmit(documentHeaderDigitalArchive);
						CompanyDatabase.SubmitChanges();

						// HasDigitalArchive is recomputed after the submit so that its queries no
						// longer see the deleted row; passing false skips this step.
						if (updateDocumentHasDigitalArchive)
							UpdateDocumentHasDigitalArchive(documentHeaderID);

						// Update size
						UpdateDocumentDigitalArchive(-documentHeaderDigitalArchive.FileSizeInBytes ?? 0);
					}
					// True whenever the row existed.
					return true;
				}
			}
			catch { }

			return false;
		}

		public bool DeleteElectronicDocumentDigitalArchive(int electronicDocumentDigitalArchiveID, bool updateDocumentHasDigitalArchive = true)
		{
			try
			{
				DorneTia.ElectronicDocumentsDigitalArchive electronicDocumentsDigitalArchive = CompanyDatabase.ElectronicDocumentsDigitalArchives.SingleOrDefault(edda => edda.ID == electronicDocumentDigitalArchiveID);
				if (electronicDocumentsDigitalArchive != null)
				{
					// Electronic documents have no disk file here; they may have no header, in
					// which case the header flag is left alone.
					int? documentHeaderID = electronicDocumentsDigitalArchive.DocumentHeaderID;

					// Delete object in database
					CompanyDatabase.ElectronicDocumentsDigitalArchives.DeleteOnSubmit(electronicDocumentsDigitalArchive);
					CompanyDatabase.SubmitChanges();

					if (updateDocumentHasDigitalArchive && documentHeaderID != null)
						UpdateDocumentHasDigitalArchive(documentHeaderID.Value);

					// Update size
					UpdateElectronicDocumentDigitalArchive(-electronicDocumentsDigitalArchive.ContentSizeInBytes);
					return true;
				}
			}
			catch { }

			return false;
		}

		private void UpdateDocumentHasDigitalArchive(int documentHeaderID)
		{
			// A header keeps HasDigitalArchive while any attachment row or electronic document
			// still references it.
			bool hasDigitalArchive = CompanyDatabase.DocumentHeaderDigitalArchives.Any(dhda => dhda.DocumentHeaderID == documentHeaderID);
			if (!hasDigitalArchive)
				hasDigitalArchive = CompanyDatabase.ElectronicDocumentsDigitalArchives.Any(edda => edda.DocumentHeaderID == documentHeaderID);

			// Single throws if the header does not exist; callers run this inside their own try
			// blocks.
			DorneTia.DocumentHeader documentHeader = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == documentHeaderID);
			documentHeader.HasDigitalArchive = hasDigitalArchive;
			CompanyDatabase.SubmitChanges();
		}

		public bool DeleteSAFTExport(int companyNumber, int SAFTExportLogID, bool removeFromlog = false)
		{
			try
			{
				DorneTia.SAFTExportLog saftExportLog = CompanyDatabase.SAFTExportLogs.SingleOrDefault(sel => sel.ID == SAFTExportLogID);
				if (saftExportLog != null)
				{
					// The disk file is only touched while IsFileAvailable is set.
					if (saftExportLog.IsFileAvailable)
					{
						// Delete file in the disk
						if (saftExportLog.ExportPeriod != (byte)DorneTia.SAFTExportLog.ePeriod.Monthly)
						{
							string filePath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ExportsSAFT, companyNumber, new string[] { string.Format("{0:0000}", saftExportLog.StartDate.Year) }, saftExportLog.Filename);
							if (File.Exists(filePath))
								File.Delete(filePath);
						}
						else
						{
							// Monthly exports keep one file per month, and Filename is a format
							// string that takes the month number; an EndDate in March tries the
							// files for months 1, 2 and 3 in the StartDate year folder.
							for (byte month = 1; month <= saftExportLog.EndDate.Month; month++)
							{
								string filePath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ExportsSAFT, companyNumber, new string[] { string.Format("{0:0000}", saftExportLog.StartDate.Year) }, string.Format(saftExportLog.Filename, month));
								if (File.Exists(filePath))
									File.Delete(filePath);
							}
						}
					}

					// With removeFromlog the row is deleted; otherwise it stays as history with
					// IsFileAvailable cleared.
					if (removeFromlog)
					{
						// Delete object in database
						CompanyDatabase.SAFTExportLogs.DeleteOnSubmit(saftExportLog);
					}
					else
					{
						saftExportLog.IsFileAvailable = false;
					}

					CompanyDatabase.SubmitChanges();

					// Update size
					UpdateSAFTExportLogDigitalArchive(-saftExportLog.FileSizeInBytes ?? 0);
					return true;
				}
			}
			catch { }

			return false;
		}

		public bool DeleteInventoryExport(int companyNumber, int inventoryExportLogID, bool removeFromlog = false)
		{
			try
			{
				DorneTia.InventoryExportLog inventoryExportLog = CompanyDatabase.InventoryExportLogs.SingleOrDefault(iel => iel.ID == inventoryExportLogID);
				if (inventoryExportLog != null)
				{
					if (inventoryExportLog.IsFileAvailable)
					{
						// Delete file in the disk
						string filePath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ExportsStock, companyNumber, new string[] { string.Format("{0:0000}", inventoryExportLog.FiscalYear) }, inventoryExportLog.Filename);
						if (File.Exists(filePath))
							File.Delete(filePath);
					}

					if (removeFromlog)
					{
						// Delete object in database
						CompanyDatabase.InventoryExportLogs.DeleteOnSubmit(inventoryExportLog);
					}
					else
					{
						inventoryExportLog.IsFileAvailable = false;
					}

					CompanyDatabase.SubmitChanges();

					// Update size
					UpdateInventoryExportLogDigitalArchive(-inventoryExportLog.FileSizeInBytes ?? 0);
					return true;
				}
			}
			catch { }

			return false;
		}

		public bool DeleteAccountingExport(int accountingExportLogID, bool removeFromlog = false)
		{
			try
			{
				DorneTia.AccountingExportLog accountingExportLog = CompanyDatabase.AccountingExportLogs.SingleOrDefault(ael => ael.ID == accountingExportLogID);
				if (accountingExportLog != null)
				{
					// The size is captured first because the else branch zeroes
					// ContentSizeInBytes; the content lives in the row's FileContent, so there is
					// no disk file.
					long totalBytesBeingDeleted = accountingExportLog.ContentSizeInBytes ?? 0;

					if (removeFromlog)
					{
						// Delete object in database
						CompanyDatabase.AccountingExportLogs.DeleteOnSubmit(accountingExportLog);
					}
					else
					{
						accountingExportLog.FileContent = null;
						accountingExportLog.ContentSizeInBytes = 0;
					}

					CompanyDatabase.SubmitChanges();

					// Update size
					UpdateAccountingExportLogDigitalArchive(-totalBytesBeingDeleted);
					return true;
				}
			}
			catch { }

			return false;
		}

		/// <summary>
		/// Only custom templates are deleted. A false result with isCustom false means a built-in
		/// template, and false with a non-zero documentTypeID means the first document type whose
		/// ReportName still matches the template's Filename.
		/// </summary>
		public bool DeleteReportTemplate(int companyNumber, int reportTemplateID, out int documentTypeID, out bool isCustom)
		{
			documentTypeID = 0;
			isCustom = false;

			try
			{
				DorneTia.ReportTemplate reportTemplateToDelete = CompanyDatabase.ReportTemplates.SingleOrDefault(rt => rt.ID == reportTemplateID);
				if (reportTemplateToDelete != null)
				{
					isCustom = reportTemplateToDelete.IsCustom;
					if (isCustom)
					{
						var isBeingUsed = CompanyDatabase.DocumentTypes.Where(dt => dt.ReportName == reportTemplateToDelete.Filename);
						if (isBeingUsed.Any())
						{
							documentTypeID = isBeingUsed.First().ID;
							return false;
						}

						// The on-disk name is the text after the first backslash, so "Folder\Name"
						// becomes "Name"; with no backslash, IndexOf gives -1 and the whole name
						// is kept.
						var fileName = reportTemplateToDelete.Filename.Substring(reportTemplateToDelete.Filename.IndexOf(@"\") + 1);
						var filePath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.DocumentTemplates, companyNumber, fileName);
						if (File.Exists(filePath))
							File.Delete(filePath);

						CompanyDatabase.ReportTemplates.DeleteOnSubmit(reportTemplateToDelete);
						CompanyDatabase.SubmitChanges();

						// Runs only after the file and the row are gone, so a blocked or failed
						// delete leaves the counter unchanged.
						UpdateReportTemplateLogDigitalArchive(-(reportTemplateToDelete.FileSizeInBytes ?? 0));
						return true;
					}
				}
			}
			catch { }

			return false;
		}

		/// <summary>
		/// Mirrors DeleteReportTemplate, with the blocking check against terminal configurations
		/// whose default label template matches the Filename.
		/// </summary>
		public bool DeleteLabelTemplate(int companyNumber, int labelTemplateID, out int terminalConfigurationID, out bool isCustom)
		{
			terminalConfigurationID = 0;
			isCustom = false;

			try
			{
				DorneTia.LabelTemplate labelTemplateToDelete = CompanyDatabase.LabelTemplates.SingleOrDefault(lt => lt.ID == labelTemplateID);
				if (labelTemplateToDelete != null)
				{
					isCustom = labelTemplateToDelete.IsCustom;
					if (isCustom)
					{
						var isBeingUsed = CompanyDatabase.TerminalConfigurations.Where(tc => tc.PrinterLabelsDefaultTemplate == labelTemplateToDelete.Filename);
						if (isBeingUsed.Any())
						{
							terminalConfigurationID = isBeingUsed.First().ID;
							return false;
						}

						var fileName = labelTemplateToDelete.Filename.Substring(labelTemplateToDelete.Filename.IndexOf(@"\") + 1);
						var filePath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.LabelTemplates, companyNumber, fileName);
						if (File.Exists(filePath))
							File.Delete(filePath);

						CompanyDatabase.LabelTemplates.DeleteOnSubmit(labelTemplateToDelete);
						CompanyDatabase.SubmitChanges();

						UpdateLabelTemplateLogDigitalArchive(-(labelTemplateToDelete.FileSizeInBytes ?? 0));
						return true;
					}
				}
			}
			catch { }

			return false;
		}

		/// <summary>
		/// Mirrors DeleteReportTemplate, with the blocking check against menus whose ReportName
		/// matches the Filename.
		/// </summary>
		public bool DeleteMenuTemplate(int companyNumber, int menuTemplateID, out int menuID, out bool isCustom)
		{
			menuID = 0;
			isCustom = false;

			try
			{
				DorneTia.MenuTemplate menuTemplateToDelete = CompanyDatabase.MenuTemplates.SingleOrDefault(mt => mt.ID == menuTemplateID);
				if (menuTemplateToDelete != null)
				{
					isCustom = menuTemplateToDelete.IsCustom;
					if (isCustom)
					{
						var isBeingUsed = CompanyDatabase.Menus.Where(m => m.ReportName == menuTemplateToDelete.Filename);
						if (isBeingUsed.Any())
						{
							menuID = isBeingUsed.First().ID;
							return false;
						}

						var fileName = menuTemplateToDelete.Filename.Substring(menuTemplateToDelete.Filename.IndexOf(@"\") + 1);
						var filePath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.MenuTemplates, companyNumber, fileName);
						if (File.Exists(filePath))
							File.Delete(filePath);

						CompanyDatabase.MenuTemplates.DeleteOnSubmit(menuTemplateToDelete);
						CompanyDatabase.SubmitChanges();

						UpdateMenuTemplateLogDigitalArchive(-(menuTemplateToDelete.FileSizeInBytes ?? 0));
						return true;
					}
				}
			}
			catch { }

			return false;
		}

		/// <summary>
		/// Mirrors DeleteReportTemplate with two blocking checks: preparation centres (requests or
		/// cancellations report) are checked first, then service zones. Only the first blocker is
		/// reported, and the other out value stays 0.
		/// </summary>
		public bool DeleteRequestTemplate(int companyNumber, int requestTemplateID, out int preparationCenterID, out int serviceZoneID, out bool isCustom)
		{
			preparationCenterID = 0;
			serviceZoneID = 0;
			isCustom = false;

			try
			{
				DorneTia.RequestTemplate requestTemplateToDelete = CompanyDatabase.RequestTemplates.SingleOrDefault(rt => rt.ID == requestTemplateID);
				if (requestTemplateToDelete != null)
				{
					isCustom = requestTemplateToDelete.IsCustom;
					if (isCustom)
					{
						var preparationCenterUsingIt = CompanyDatabase.PreparationCenters.Where(pc => pc.RequestsReportName == requestTemplateToDelete.Filename || pc.CancelationsReportName == requestTemplateToDelete.Filename);
						if (preparationCenterUsingIt.Any())
						{
							preparationCenterID = preparationCenterUsingIt.First().ID;
							return false;
						}

						var serviceZoneUsingIt = CompanyDatabase.ServiceZones.Where(sz => sz.TransfersReportName == requestTemplateToDelete.Filename);
						if (serviceZoneUsingIt.Any())
						{
							serviceZoneID = serviceZoneUsingIt.First().ID;
							return false;
						}

						// Same backslash stripping as the other template deletes.
						var fileName = requestTemplateToDelete.Filename.Substring(requestTemplateToDelete.Filename.IndexOf(@"\") + 1);
						var filePath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.RequestTemplates, companyNumber, fileName);
						if (File.Exists(filePath))
							File.Delete(filePath);

						CompanyDatabase.RequestTemplates.DeleteOnSubmit(requestTemplateToDelete);
						CompanyDatabase.SubmitChanges();

						UpdateRequestTemplateLogDigitalArchive(-(requestTemplateToDelete.FileSizeInBytes ?? 0));
						return true;
					}
				}
			}
			catch { }

			return false;
		}

		/// <summary>
		/// Only SaaS mode enforces limits. There, a null DigitalArchiveValidateUsedSpace counts as
		/// enabled, and only an explicit false turns control off.
		/// </summary>
		public static bool ShouldControlUsedSpace(ValleBex.ValleBexDataContext database)
		{
			if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
			{
				ValleBex.GeneralConfiguration generalConfiguration = database.GeneralConfigurations.SingleOrDefault();
				if (!generalConfiguration.DigitalArchiveValidateUsedSpace.HasValue || generalConfiguration.DigitalArchiveValidateUsedSpace.Value)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns used GB times 100 divided by available GB; for example, 0.75 GB used of 1 GB
		/// gives 75. The result can exceed 100.
		/// </summary>
		internal float GetCurrentUsedPercentage(ValleBex.ValleBexDataContext database, cRegistration registration)
		{
			float currentPercentage = 0;
			if (ShouldControlUsedSpace(database))
			{
				long totalBytes = CompanyDatabase.DigitalArchives.SingleOrDefault()?.TotalSize ?? 0;
				if (totalBytes > 0)
				{
					decimal totalGB = GetInUnit(totalBytes, eMemorySizeUnit.Bytes, eMemorySizeUnit.GBytes);
					decimal currentAvailableSpace = GetCurrentAvailableSpaceGB(database, registration);
					// A zero available space leaves the percentage at 0 instead of dividing by
					// zero; no control and no usage also give 0.
					if (currentAvailableSpace > decimal.Zero)
						currentPercentage = (float)((totalGB * 100) / currentAvailableSpace);
				}
			}

			return currentPercentage;
		}

		/// <summary>
		/// Uses the configured block date when set, otherwise the global default.
		/// </summary>
		internal static DateTime GetDateToBlockIfNotLicensed(ValleBex.ValleBexDataContext database)
		{
			DateTime? blockDate = database.GeneralConfigurations.SingleOrDefault()?.DigitalArchiveBlockDate;
			if (blockDate == null)
				return Global.DigitalArchiveDateToBlockIfNotLicensed;

			return blockDate.Value;
		}

		/// <summary>
		/// Each licensed unit is worth the configured GB, or 0.5 GB when the setting or the
		/// configuration row is missing.
		/// </summary>
		internal static decimal GetSpaceForEachQuantity(ValleBex.ValleBexDataContext database)
		{
			decimal? quantityGB = database.GeneralConfigurations.SingleOrDefault()?.DigitalArchiveEachLincensedSpaceInGB;
			return quantityGB ?? (decimal)0.5;
		}

		/// <summary>
		/// Usage counts as invalid only when it has reached 100 percent and the block date has
		/// passed, compared in local time; before that date, over-quota usage is still accepted.
		/// </summary>
		internal static bool ValidUsedPercentage(ValleBex.ValleBexDataContext database, float percentage)
		{
			DateTime dateToBlockIfNotLicensed = GetDateToBlockIfNotLicensed(database);
			if (percentage >= 100 && DateTime.Now >= dateToBlockIfNotLicensed)
				return false;

			return true;
		}
	}
}
