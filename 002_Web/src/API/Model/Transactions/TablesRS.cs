/*
 * Table responses: TablesRS returns a list with the filter applied, and TableRS returns a single
 * table.
 */
using System.Collections.Generic;

namespace Web.API.Model.Transactions
{
    public class TablesRS
    {
        public List<Table> Tables;       // List of tables

        public TablesFilter Filter;       // filter setup
    }
    public class TableRS
    {
        public Table Table;

    }
}
