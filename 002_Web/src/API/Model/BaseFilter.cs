/*
 * Holds the paging state shared by API filters: the requested page number, a read-only per-page
 * cap taken from Global, and a total page count that callers set.
 */
using System.Web;

namespace Web.API.Model
{
    public class BaseFilter
    {
        /// <summary>
        /// Starts at 1, so a filter reports a single page until something assigns TotalPages.
        /// </summary>
        private int totalPages = 1;

        public int? PageNumber { get; set; }

        [Web.API.Docs.EditableAttr(false)]
        static public int MaximumPerPage
        {
            get { return Global.APIMaximumPerPage; }
        }

        [Web.API.Docs.EditableAttr(false)]
        public int TotalPages
        {
            get { return totalPages; }
            set { totalPages = value; }
        }
    }
}
