/*
 * Works through a queue of scheduled automatic inventories, one warehouse entry at a time. HasWork
 * lets BFInventory act on the single settings row for the current time, then reports whether any
 * queue entry's ScheduledStartDate has passed. Start is gated by the stock-control license option
 * and processes the due entries oldest first. It marks each entry as Processing before handing it
 * to BFInventory, writes a warning event log when the result is not AllOk, and finally deletes
 * every entry it handled. The Status on each queue row lets a later run tell a fresh entry from
 * one that was interrupted.
 */
using System.Collections.Generic;
using System.Linq;
using Web.BusinessFunctions;
using DorneTia;

namespace Web.BackgroundWorks
{
    public class AutomaticInventories : IBackgroundWorkProcess
    {
        public bool HasWork(DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, GeneralConfiguration generalConfiguration)
        {
            bool hasWork = false;
            AutomaticInventory automaticInventory = CompanyDatabase.AutomaticInventories.FirstOrDefault();

            if (automaticInventory != null && automaticInventory.IsActive)
            {
                BFInventory inventoryBF = new BFInventory(CompanyDatabase);
                // This runs on every check, before the queue is read, so whatever it changes for
                // the current time is already visible to the query below.
                inventoryBF.SetAutomaticInventoriesToProcess(automaticInventory, System.DateTime.Now);

                // An entry is due only when its start date is strictly earlier than now, so an
                // entry scheduled for exactly now waits for the next check.
                hasWork = CompanyDatabase.AutomaticInventoryQueues.Where(aiq => aiq.ScheduledStartDate < System.DateTime.Now).Any();
            }

            return hasWork;
        }

        public void Start(ResourceTools.cResource Resource, DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, ValleBex.Company Company, GeneralConfiguration generalConfiguration, System.Action<eCompanyBackgroundWorkStatus> updateStatus, System.Action<string> log)
        {
            if (ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory))
            {
                // Unlike HasWork, this uses SingleOrDefault, which throws when more than one
                // settings row exists, and this call sits outside the try below.
                AutomaticInventory automaticInventory = CompanyDatabase.AutomaticInventories.SingleOrDefault();

                if (automaticInventory != null && automaticInventory.IsActive)
                {
                    updateStatus(eCompanyBackgroundWorkStatus.CheckingAutomaticInventories);

                    BFInventory inventoryBF = new BFInventory(CompanyDatabase);
                    List<int> listIDsToRemoveFromQueue = new List<int>();

                    try
                    {
                        // Only IDs are selected. The query runs when it is enumerated, and each
                        // entry is re-read by ID inside the loop so that its current Status is
                        // used.
                        IQueryable<int> queueIDs = CompanyDatabase.AutomaticInventoryQueues
                        .Where(aiq => aiq.ScheduledStartDate < System.DateTime.Now)
                        .OrderBy(aiq => aiq.ScheduledStartDate)
                        .Select(aiq => aiq.ID);

                        if (queueIDs.Any())
                        {
                            updateStatus(eCompanyBackgroundWorkStatus.ProcessingAutomaticInventories);

                            foreach (int automaticInventoryQueuesID in queueIDs)
                            {
                                // Stopping here leaves the later entries in the queue for the next
                                // run, while entries already handled are still deleted below.
                                if (Global.BackgroundWorkControl.ApplicationEnding)
                                    break;

                                AutomaticInventoryQueue automaticInventoryQueue = CompanyDatabase.AutomaticInventoryQueues.SingleOrDefault(aiq => aiq.ID == automaticInventoryQueuesID);
                                if (automaticInventoryQueue != null)
                                {
                                    // Entries marked FinishedProcessing are not processed but
                                    // are still removed from the queue below.
                                    if (automaticInventoryQueue.Status != (byte)eAutomaticInventoryQueueStatus.FinishedProcessing) //hard stop, this request id has stop processing, we are acting as if all processed Status is ALREADY set to FinishedProcessing
                                    {
                                        // WaitingForScheduledStartDate marks a first attempt and
                                        // sets RealStartDate. Any other status, such as Processing
                                        // left by an interrupted run, continues the existing
                                        // inventory header without resetting the start date.
                                        if (automaticInventoryQueue.Status == (byte)eAutomaticInventoryQueueStatus.WaitingForScheduledStartDate)
                                        {
                                            log($"Started processing automatic inventory for warehouse with id {automaticInventoryQueue.WarehouseID}");

                                            automaticInventoryQueue.RealStartDate = System.DateTime.Now;
                                        }
                                        else
                                        {
                                            log($"Continued processing automatic inventory for warehouse with id {automaticInventoryQueue.WarehouseID} (inventory header id: {automaticInventoryQueue.InventoryHeaderID})");
                                        }

                                        // The status and activity time are saved before the
                                        // long-running processing call, so the database shows the
                                        // entry as in progress while it runs.
                                        automaticInventoryQueue.Status = (byte)eAutomaticInventoryQueueStatus.Processing;
                                        automaticInventoryQueue.LastActivityDate = System.DateTime.Now;
                                        CompanyDatabase.SubmitChanges();

                                        eInventoryCreateStatus result = inventoryBF.ProcessAutomaticInventory(automaticInventoryQueue.ID, out System.DateTime? documentDate, out string identification);

                                        if (result != eInventoryCreateStatus.AllOk)
                                        {
                                            // Single throws if the warehouse row is missing; that
                                            // exception lands in the catch below and ends the
                                            // loop.
                                            short warehouseCode = CompanyDatabase.Warehouses.Single(w => w.ID == automaticInventoryQueue.WarehouseID).WarehouseCode;

                                            // When there is no document date, an empty string
                                            // fills that slot in the message.
                                            string documentDateText = documentDate == null ? "" : documentDate.Value.ToShortDateString() + " " + documentDate.Value.ToShortTimeString();

                                            string eventLogBody = Resource.GetFormatedString(inventoryBF.GetInventoryCreateStatusResourceID(result), documentDateText, warehouseCode, identification);

                                            //Insert an eventlog
                                            EventLog eventLogEntry = new EventLog
                                            {
                                                OSDateTime = System.DateTime.Now,
                                                ApplicationDate = System.DateTime.Now,
                                                Subject = Resource.GetFormatedString("AutomaticInventoryErrorSubject", warehouseCode),
                                                Body = Resource.GetFormatedString("AutomaticInventoryErrorBody", warehouseCode) + "<br /><br />" + eventLogBody,
                                                LogType = (short)LogTools.eType.Warning,
                                                UserAccountID = automaticInventory.UserAccountID,
                                            };

                                            // The warning event log is attributed to the user
                                            // account set on the settings row.
                                            CompanyDatabase.EventLogs.InsertOnSubmit(eventLogEntry);
                                            CompanyDatabase.SubmitChanges();
                                        }
                                    }

                                    // Entries are queued for removal whatever the result, so a
                                    // failed inventory is reported once through the event log and
                                    // is not run again from this queue entry.
                                    listIDsToRemoveFromQueue.Add(automaticInventoryQueue.ID);
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // An exception ends the loop. The entry that threw is not in the removal
                        // list, so it stays in the queue with Processing status and the next run
                        // logs it as continued.
                        log("Processing automatic inventories error: " + Global.GetFormatedException(ex));
                    }

                    // Remove from Queue
                    if (listIDsToRemoveFromQueue.Any())
                    {
                        // Removal runs after the try, so entries handled before an exception are
                        // still deleted, all in one batch.
                        CompanyDatabase.AutomaticInventoryQueues.DeleteAllOnSubmit(CompanyDatabase.AutomaticInventoryQueues.Where(aiq => listIDsToRemoveFromQueue.Contains(aiq.ID)));
                        CompanyDatabase.SubmitChanges();
                    }
                }
            }
        }
    }
}
