using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Transactions;
using DorneTia;
using Web;
using Web.BusinessFunctions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A company database made as BFCompany.CreateCompany makes it: the data context creates its
    /// tables, then DatabaseTools.ExecuteScript runs DatabaseScripts/Company.sql of the site
    /// (TEST_SITE_DIR), on the SQL Server that TEST_SQL_SERVER names.
    /// </summary>
    public class CompanyDatabaseFixture
    {
        public readonly string ConnectionString;
        public readonly List<Exception> ScriptErrors;
        private int lastWarehouseCode;

        public CompanyDatabaseFixture()
        {
            var connection = new SqlConnectionStringBuilder(Environment.GetEnvironmentVariable("TEST_SQL_SERVER") ?? "Data Source=127.0.0.1,11433;User ID=sa;Password=sa;ConnectRetryCount=0;");
            connection.InitialCatalog = "TestCompany" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
            ConnectionString = connection.ConnectionString;
            Global.Path.Disk.Update(Environment.GetEnvironmentVariable("TEST_SITE_DIR"));
            using (var database = Open())
            {
                database.CreateDatabase();
                DatabaseTools.ExecuteScript(database, Global.Path.Disk.DatabaseScripts.CompanyDatabaseScriptFile, out ScriptErrors);
            }
        }

        public DorneTiaDataContext Open()
        {
            return new DorneTiaDataContext(ConnectionString);
        }

        /// <summary>
        /// A new warehouse, submitted as WarehouseEdit submits it, with a code and suffix of its own.
        /// </summary>
        public Warehouse AddWarehouse(DorneTiaDataContext database, string designation)
        {
            short code = (short)Interlocked.Increment(ref lastWarehouseCode);
            var warehouse = new Warehouse { WarehouseCode = code, Suffix = code.ToString(), Designation = designation, IsActive = true };
            database.Warehouses.InsertOnSubmit(warehouse);
            database.SubmitChanges();
            return warehouse;
        }
    }

    /// <summary>
    /// The company database read and written through the program's own data code: LINQ to SQL
    /// on the mapping, the business functions, the API's list, DatabaseTools' SQL commands, the
    /// script's procedures and views.
    /// </summary>
    public class DatabaseTests : IClassFixture<CompanyDatabaseFixture>
    {
        private readonly CompanyDatabaseFixture company;

        public DatabaseTests(CompanyDatabaseFixture company)
        {
            this.company = company;
        }

        [Fact]
        public void CompanyScriptRunsToItsEnd()
        {
            Assert.True(company.ScriptErrors.Count == 0, string.Join(Environment.NewLine, company.ScriptErrors.Select(e => e.Message)));
        }

        /// <summary>
        /// WarehouseEdit inserts the warehouse, then its vehicles under the ID it got; the vehicles
        /// are read back over their association to the warehouse.
        /// </summary>
        [Fact]
        public void InsertGetsIdentityAndQueryJoinsTheVehiclesToTheirWarehouse()
        {
            Warehouse warehouse;
            using (var database = company.Open())
            {
                warehouse = company.AddWarehouse(database, "Vehicles");
                Assert.True(warehouse.ID > 0);
                database.WarehouseVehicles.InsertAllOnSubmit(new[] { "AA-00-02", "AA-00-01" }.Select(plate => new WarehouseVehicle { WarehouseID = warehouse.ID, VehicleLicensePlate = plate }));
                database.SubmitChanges();
            }
            using (var database = company.Open())
            {
                var vehicles = database.WarehouseVehicles.Where(v => v.Warehouse.WarehouseCode == warehouse.WarehouseCode)
                    .OrderBy(v => v.VehicleLicensePlate).Select(v => new { v.Warehouse.Designation, v.VehicleLicensePlate }).ToList();
                Assert.Equal(new[] { "Vehicles AA-00-01", "Vehicles AA-00-02" }, vehicles.Select(v => v.Designation + " " + v.VehicleLicensePlate));
            }
        }

        /// <summary>
        /// The API's warehouse list, filtered by designation, gives its rows page by page.
        /// </summary>
        [Fact]
        public void ApiListGivesTheWarehousesPageByPage()
        {
            int perPage = Web.API.Model.BaseFilter.MaximumPerPage;
            using (var database = company.Open())
            {
                for (int i = 0; i <= perPage; i++)
                {
                    company.AddWarehouse(database, "Paged");
                }
            }
            using (var database = company.Open())
            {
                var firstFilter = new Web.API.Model.Files.WarehousesFilter { Designation = "Paged", PageNumber = 1 };
                var secondFilter = new Web.API.Model.Files.WarehousesFilter { Designation = "Paged", PageNumber = 2 };
                var first = Web.API.Services.Files.Warehouses.Get(database, firstFilter).ToList();
                var second = Web.API.Services.Files.Warehouses.Get(database, secondFilter).ToList();
                Assert.Equal(2, secondFilter.TotalPages);
                Assert.Equal(perPage, first.Count);
                Assert.Single(second);
                Assert.Equal(perPage + 1, first.Concat(second).Select(w => w.ID).Distinct().Count());
            }
        }

        /// <summary>
        /// An update carries the row version it read (DBTimeStamp): a copy read before another
        /// update is refused, and the other update stays.
        /// </summary>
        [Fact]
        public void UpdateOfAStaleCopyIsRefused()
        {
            int id;
            using (var database = company.Open())
            {
                id = company.AddWarehouse(database, "Read").ID;
            }
            using (var first = company.Open())
            using (var second = company.Open())
            {
                Warehouse current = first.Warehouses.Single(w => w.ID == id);
                Warehouse stale = second.Warehouses.Single(w => w.ID == id);
                Binary version = current.DBTimeStamp;
                current.Designation = "Updated";
                first.SubmitChanges();
                Assert.NotEqual(version, current.DBTimeStamp);
                stale.Designation = "Stale";
                Assert.Throws<ChangeConflictException>(() => second.SubmitChanges());
            }
            using (var database = company.Open())
            {
                Assert.Equal("Updated", database.Warehouses.Single(w => w.ID == id).Designation);
            }
        }

        /// <summary>
        /// WarehouseList deletes a warehouse; its vehicles go with it (the association's delete
        /// rule).
        /// </summary>
        [Fact]
        public void DeleteRemovesTheWarehouseWithItsVehicles()
        {
            int id;
            using (var database = company.Open())
            {
                id = company.AddWarehouse(database, "Deleted").ID;
                database.WarehouseVehicles.InsertOnSubmit(new WarehouseVehicle { WarehouseID = id, VehicleLicensePlate = "BB-00-01" });
                database.SubmitChanges();
            }
            using (var database = company.Open())
            {
                database.Warehouses.DeleteOnSubmit(database.Warehouses.Where(w => w.ID == id).First());
                database.SubmitChanges();
            }
            using (var database = company.Open())
            {
                Assert.False(database.Warehouses.Any(w => w.ID == id));
                Assert.False(database.WarehouseVehicles.Any(v => v.WarehouseID == id));
            }
        }

        /// <summary>
        /// Changes submitted in a transaction scope that is not completed (DocumentTypeFileList)
        /// or in a transaction of the data context that is rolled back (BFEntity) leave no row; a
        /// completed scope keeps its row.
        /// </summary>
        [Fact]
        public void RolledBackTransactionLeavesNoRow()
        {
            using (var database = company.Open())
            using (new TransactionScope())
            {
                company.AddWarehouse(database, "ScopeNotCompleted");
            }
            using (var database = company.Open())
            using (var scope = new TransactionScope())
            {
                company.AddWarehouse(database, "ScopeCompleted");
                scope.Complete();
            }
            using (var database = company.Open())
            {
                database.Connection.Open();
                database.Transaction = database.Connection.BeginTransaction();
                company.AddWarehouse(database, "RolledBack");
                database.Transaction.Rollback();
            }
            using (var database = company.Open())
            {
                Assert.Equal(new[] { "ScopeCompleted" }, database.Warehouses.Where(w => w.Designation.StartsWith("Scope") || w.Designation == "RolledBack").Select(w => w.Designation).ToArray());
            }
        }

        /// <summary>
        /// The program's SQL commands (DatabaseTools.SQLUpdateString and SQLGetString, which the
        /// version check runs on GeneralConfiguration) write a field of a table, the value sent as
        /// a parameter without its quotes, and read it back.
        /// </summary>
        [Fact]
        public void SqlCommandsWriteAndReadAField()
        {
            using (var database = company.Open())
            {
                database.Countries.InsertOnSubmit(new Country { Code = "TC", Designation = "Country", IsActive = true });
                database.SubmitChanges();
            }
            Assert.True(DatabaseTools.SQLUpdateString(company.ConnectionString, "Country", "Designation", "Terra d'Abril"));
            Assert.Equal("Terra dAbril", DatabaseTools.SQLGetString(company.ConnectionString, "Country", "Designation"));
        }

        /// <summary>
        /// The script's procedure fills BFWarehouse's warehouse through its output parameters and
        /// returns 0 rows for an unknown ID; its view joins an inventory to its warehouse, as
        /// InventoryList reads it.
        /// </summary>
        [Fact]
        public void ProcedureAndViewReadTheWarehouse()
        {
            using (var database = company.Open())
            {
                Warehouse warehouse = company.AddWarehouse(database, "Inventoried");
                var inventory = new InventoryHeader { WarehouseID = warehouse.ID, InventoryDate = DateTime.Today, ValueDate = DateTime.Today };
                database.InventoryHeaders.InsertOnSubmit(inventory);
                database.SubmitChanges();

                Warehouse info = new BFWarehouse(database).GetWarehouseInfo(warehouse.ID);
                Assert.Equal(new object[] { warehouse.WarehouseCode, warehouse.Suffix, "Inventoried", true }, new object[] { info.WarehouseCode, info.Suffix, info.Designation, info.IsActive });
                Assert.Null(new BFWarehouse(database).GetWarehouseInfo(-1));

                ViewInventoryList listed = database.ViewInventoryLists.Where(i => i.ID == inventory.ID).SingleOrDefault();
                Assert.Equal(new object[] { warehouse.WarehouseCode, "Inventoried" }, new object[] { listed.WarehouseCode, listed.WarehouseDesignation });
            }
        }

        /// <summary>
        /// The screens tell a refused change by SqlException.Number: 547 for a warehouse still in
        /// use (WarehouseList), 2627 or 2601 for a code in use, whose constraint WarehouseEdit
        /// looks for in the message.
        /// </summary>
        [Fact]
        public void RefusedChangesReachTheCodeAsSqlServerErrors()
        {
            Warehouse warehouse;
            using (var database = company.Open())
            {
                warehouse = company.AddWarehouse(database, "InUse");
                database.InventoryHeaders.InsertOnSubmit(new InventoryHeader { WarehouseID = warehouse.ID, InventoryDate = DateTime.Today, ValueDate = DateTime.Today });
                database.SubmitChanges();
            }
            using (var database = company.Open())
            {
                database.Warehouses.DeleteOnSubmit(database.Warehouses.Where(w => w.ID == warehouse.ID).First());
                Assert.Equal(547, Assert.Throws<SqlException>(() => database.SubmitChanges()).Number);
            }
            using (var database = company.Open())
            {
                database.Warehouses.InsertOnSubmit(new Warehouse { WarehouseCode = warehouse.WarehouseCode, Suffix = "X", Designation = "Duplicate" });
                SqlException duplicate = Assert.Throws<SqlException>(() => database.SubmitChanges());
                Assert.Contains(duplicate.Number, new[] { 2601, 2627 });
                Assert.Contains("'WarehouseCodeUniqueConstrain'", duplicate.Message);
            }
        }
    }
}
