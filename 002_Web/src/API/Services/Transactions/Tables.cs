/*
 * Builds the table list for the service zone of a terminal configuration. Table numbers come from
 * the zone's configured ranges, and open documents then add status, document ID and alias. The
 * list is sorted by number, narrowed by the filter, and filled in from document headers, with
 * split numbers added if the filter asks for them. Both helpers act only on tables whose status is
 * set and not free, and use the DocumentHeaderID that GetTables set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Web.API.Model.Transactions;
using Web.BusinessFunctions;
using DorneTia;

namespace Web.API.Services.Transactions
{
    public class Tables
    {
        public static List<Table> GetTables(DorneTiaDataContext CompanyDatabase, TablesFilter filter, int terminalConfigurationID, bool hasDeliveryLicensed)
        {
            BFDocument bfDocument = new BFDocument(CompanyDatabase);

            // Single throws if no terminal configuration has this ID.
            var serviceZoneID = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == terminalConfigurationID).ServiceZoneID;
            IQueryable<ServiceZoneTable> serviceZoneTables = bfDocument.GetTablesConfiguration(serviceZoneID);

            if (!hasDeliveryLicensed)
            {
                // Without a delivery licence, delivery ranges are dropped, so their numbers never
                // appear.
                serviceZoneTables = serviceZoneTables.Where(sztc => sztc.Type != (int)eTableType.Delivery);
            }

            Dictionary<int, Table> allTables = new Dictionary<int, Table>();
            foreach (ServiceZoneTable serviceZoneTable in serviceZoneTables)
            {
                // Bounds are inclusive: a range of 1 to 3 yields tables 1, 2 and 3. A number
                // already added by an earlier range keeps that range's type, and type 0 becomes a
                // null type.
                for (int number = serviceZoneTable.LowerBound; number <= serviceZoneTable.UpperBound; number++)
                {
                    if (!allTables.ContainsKey(number))
                    {
                        allTables.Add(number, new Table()
                        {
                            Number = number,
                            Type = serviceZoneTable.Type == 0 ? null : (eTableType?)serviceZoneTable.Type,
                            Status = null,
                            Alias = null
                        });
                    }
                }
            }

            IQueryable<TableRelation> tableRelations = bfDocument.GetTablesInformation(serviceZoneID);
            foreach (var tr in tableRelations)
            {
                Table t;
                // Relations whose number lies outside every range are ignored.
                if (allTables.TryGetValue(tr.TableNumber, out t))
                {
                    // A free relation leaves Status null but still sets the document header ID
                    // below.
                    if (tr.Status != (int)eTableStatus.Free)
                    {
                        t.Status = (eTableStatus)tr.Status;
                    }
                    t.DocumentHeaderID = tr.DocumentHeaderID;
                    if (tr.DocumentHeader.TableAlias != null)
                    {
                        // The alias is HTML-encoded before it is returned.
                        t.Alias = HttpUtility.HtmlEncode(tr.DocumentHeader.TableAlias);  
                    }
                }
            }

            // Wrapping the sorted values as a queryable lets the filter and Filter.Apply add
            // conditions to the in-memory list.
            IQueryable<Table> tables = allTables.Values.OrderBy(t => t.Number).Select(t => t).AsQueryable<Table>();

            if (filter != null)
            {
                if (filter.Number > 0)
                {
                    tables = tables.Where(t => t.Number == filter.Number);
                }
            }
            else
            {
                // A null filter is replaced by a default one so the checks below can read its
                // properties.
                filter = new TablesFilter();
            }

            if (!filter.IncludeAll.HasValue || !filter.IncludeAll.Value)
            {
                // Unless IncludeAll is true, only tables with a non-free status or a StateID are
                // kept.
                tables = tables.Where(tq => tq.Status != null && tq.Status != (int)eTableStatus.Free || tq.StateID != null);
            }
          
            var tableList = Filter.Apply(tables, filter).ToList();
            AddDocumentInformation(CompanyDatabase, ref tableList);
            if (filter.IncludeTableSplitNumbers != null)
            {
                if (filter.IncludeTableSplitNumbers.Value)
                {
                    AddSplits(CompanyDatabase, ref tableList);
                }
            }
            return tableList;
        }

        private static void AddDocumentInformation(DorneTiaDataContext CompanyDatabase, ref List<Table> tableList)
        {
            foreach (var table in tableList.Where(t => t.Status != null && t.Status != eTableStatus.Free))
            {
                // Single throws if the table's document header is not found.
                var documentHeader = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == table.DocumentHeaderID);
                table.Pax = documentHeader.Pax;
                table.LastChangeDate = documentHeader.ChangeDate;
                table.TotalWithTaxes = documentHeader.Total;
                // Only delivery tables get the document's state ID.
                if (table.Type == eTableType.Delivery)
                {
                    table.StateID = documentHeader.StateID;
                }
            }
        }

        private static void AddSplits(DorneTiaDataContext CompanyDatabase, ref List<Table> tableList)
        {
            foreach (var table in tableList.Where(t => t.Status != null && t.Status != eTableStatus.Free))
            {
                // Collects each distinct split number used by lines of the document that are not
                // canceled.
                var splits = CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == table.DocumentHeaderID
                                                                      && dd.TableSplitNumber != null
                                                                      && !dd.IsCanceled).Select(dd => (int)dd.TableSplitNumber.Value).Distinct();
                table.Splits = splits.ToList();
                // A table with no splits gets null rather than an empty list.
                if (!table.Splits.Any())
                    table.Splits = null;
            }
        }
    }
}
