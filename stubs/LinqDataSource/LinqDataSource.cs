// Stand-in for the LinqDataSource control of System.Web.Extensions. Mono's control has no
// ContextDataSource base, so a page compiled against .NET can't set its properties there. This one
// reads the named table of the data context, applies the same dynamic Where, sort, paging and Select
// strings (System.Linq.Dynamic.Core) and raises ContextCreating and Selected as the original does.
using System;
using System.Collections;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Web.Compilation;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LinqDataSourceStandIn
{
    public class LinqDataSource : DataSourceControl
    {
        // Kept in view state, so a postback that binds the list again reads the same table.
        public string ContextTypeName { get { return (string)ViewState["ContextTypeName"]; } set { ViewState["ContextTypeName"] = value; } }
        public string TableName { get { return (string)ViewState["TableName"]; } set { ViewState["TableName"] = value; } }
        public string Select { get { return (string)ViewState["Select"]; } set { ViewState["Select"] = value; } }
        public string Where { get { return (string)ViewState["Where"]; } set { ViewState["Where"] = value; } }
        public bool AutoSort { get; set; } = true;
        public bool AutoPage { get; set; } = true;

        public event EventHandler<LinqDataSourceContextEventArgs> ContextCreating;
        public event EventHandler<LinqDataSourceStatusEventArgs> Selected;

        private LinqDataSourceView view;

        protected override DataSourceView GetView(string viewName)
        {
            return view ?? (view = new LinqDataSourceView(this));
        }

        protected override ICollection GetViewNames()
        {
            return new[] { "DefaultView" };
        }

        private class LinqDataSourceView : DataSourceView
        {
            private readonly LinqDataSource owner;

            public LinqDataSourceView(LinqDataSource owner) : base(owner, "DefaultView")
            {
                this.owner = owner;
            }

            public override bool CanSort { get { return owner.AutoSort; } }
            public override bool CanPage { get { return owner.AutoPage; } }
            public override bool CanRetrieveTotalRowCount { get { return owner.AutoPage; } }

            protected override IEnumerable ExecuteSelect(DataSourceSelectArguments arguments)
            {
                LinqDataSourceContextEventArgs contextArgs = new LinqDataSourceContextEventArgs(DataSourceOperation.Select);
                owner.ContextCreating?.Invoke(owner, contextArgs);
                object context = contextArgs.ObjectInstance ?? Activator.CreateInstance(BuildManager.GetType(owner.ContextTypeName, true));
                IQueryable query = Queryable.AsQueryable((IEnumerable)context.GetType().GetProperty(owner.TableName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase).GetValue(context, null));

                if (!string.IsNullOrEmpty(owner.Where))
                    query = query.Where(owner.Where);
                if (owner.AutoSort && !string.IsNullOrEmpty(arguments.SortExpression))
                    query = query.OrderBy(arguments.SortExpression);
                int totalRowCount = -1;
                if (owner.AutoPage)
                {
                    if (arguments.RetrieveTotalRowCount)
                        arguments.TotalRowCount = totalRowCount = query.Count();
                    if (arguments.MaximumRows > 0)
                        query = query.Skip(arguments.StartRowIndex).Take(arguments.MaximumRows);
                }
                if (!string.IsNullOrEmpty(owner.Select))
                    // A field named twice (two columns of it) is selected once, as the framework's own LinqDataSource allows.
                    query = query.Select(owner.Select.StartsWith("new (") ? "new (" + string.Join(",", owner.Select.Substring(5).TrimEnd(')').Split(',').Distinct()) + ")" : owner.Select);

                IList result = query.ToDynamicList();
                owner.Selected?.Invoke(owner, new LinqDataSourceStatusEventArgs(result, totalRowCount));
                return result;
            }
        }
    }
}
