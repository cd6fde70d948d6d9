/*
 * Looks up records of a four-level family hierarchy by their numeric codes and drives a cascading
 * from/to code filter on a web page. Each level below the family becomes usable only when the
 * level above is narrowed to one record. A caller first binds a prefix, a page and a set of
 * controls with SetupFilter, then chains the other setup calls; the Changed methods run when a
 * level's text boxes change. Each Changed method resolves the chosen parent, enables or disables
 * the next level, and writes a query restriction and a help-window title for that level into the
 * page Session under prefixed keys. The Apply methods copy those Session values onto the help
 * lists, so ApplyFilters can restore them, and RemoveFilterSessions discards them.
 */
using DorneTia;
using Web.WebUserControls;
using System.Linq;
using System.Web.UI.WebControls;


namespace Web.BusinessFunctions
{
    /// <summary>
    /// Holds the data context for lookups and, after SetupFilter, the page and controls of one
    /// filter instance; the filter methods dereference Page and FilterFields, so calling them
    /// before SetupFilter throws NullReferenceException.
    /// </summary>
    public class BFFamily
    {
        #region Atributos

        /// <summary>
        /// Data context queried by every lookup and by the Changed methods; supplied once by the
        /// constructor.
        /// </summary>
        DorneTia.DorneTiaDataContext CompanyDatabase;

        /// <summary>
        /// Groups the text box and help list pair for the lower and upper bound of each of the four
        /// levels. Enabling or disabling a level always disables and resets every level beneath it,
        /// because each Enable method ends by disabling the next one down.
        /// </summary>
        public class FamilyFilterFields
        {
            public TextBox txtFromFamilyCode;
            public wucHelpList wucHelpListFromFamilyCode;
            public TextBox txtToFamilyCode;
            public wucHelpList wucHelpListToFamilyCode;
            public TextBox txtFromSubFamilyCode;
            public wucHelpList wucHelpListFromSubFamilyCode;
            public TextBox txtToSubFamilyCode;
            public wucHelpList wucHelpListToSubFamilyCode;
            public TextBox txtFromSubSubFamilyCode;
            public wucHelpList wucHelpListFromSubSubFamilyCode;
            public TextBox txtToSubSubFamilyCode;
            public wucHelpList wucHelpListToSubSubFamilyCode;
            public TextBox txtFromSubSubSubFamilyCode;
            public wucHelpList wucHelpListFromSubSubSubFamilyCode;
            public TextBox txtToSubSubSubFamilyCode;
            public wucHelpList wucHelpListToSubSubSubFamilyCode;

            /// <summary>
            /// Example: EnableSubFamily(true, true) puts "0" and "999999" into the sub-family
            /// boxes, enables them and shows their help lists, then calls EnableSubSubFamily(false,
            /// true), which fills the two lower levels with the same defaults but leaves them
            /// disabled with hidden help lists. With bindWithDefaults false the boxes are emptied
            /// instead.
            /// </summary>
            public void EnableSubFamily(bool enable, bool bindWithDefaults)
            {
                txtFromSubFamilyCode.Text = bindWithDefaults ? "0" : "";
                txtFromSubFamilyCode.Enabled = enable;
                wucHelpListFromSubFamilyCode.Visible = enable;

                txtToSubFamilyCode.Text = bindWithDefaults ? "999999" : "";
                txtToSubFamilyCode.Enabled = enable;
                wucHelpListToSubFamilyCode.Visible = enable;

                // Passing false keeps the deeper levels locked until ChangedSubFamilyFilter
                // resolves a single sub-family.
                this.EnableSubSubFamily(false, bindWithDefaults);
            }

            public void EnableSubSubFamily(bool enable, bool bindWithDefaults)
            {
                txtFromSubSubFamilyCode.Text = bindWithDefaults ? "0" : "";
                txtFromSubSubFamilyCode.Enabled = enable;
                wucHelpListFromSubSubFamilyCode.Visible = enable;

                txtToSubSubFamilyCode.Text = bindWithDefaults ? "999999" : "";
                txtToSubSubFamilyCode.Enabled = enable;
                wucHelpListToSubSubFamilyCode.Visible = enable;

                this.EnableSubSubSubFamily(false, bindWithDefaults);
            }

            /// <summary>
            /// Lowest level, so there is nothing below it to reset.
            /// </summary>
            public void EnableSubSubSubFamily(bool enable, bool bindWithDefaults)
            {
                txtFromSubSubSubFamilyCode.Text = bindWithDefaults ? "0" : "";
                txtFromSubSubSubFamilyCode.Enabled = enable;
                wucHelpListFromSubSubSubFamilyCode.Visible = enable;

                txtToSubSubSubFamilyCode.Text = bindWithDefaults ? "999999" : "";
                txtToSubSubSubFamilyCode.Enabled = enable;
                wucHelpListToSubSubSubFamilyCode.Visible = enable;
            }
        }

        /// <summary>
        /// Prepended to every Session key and to the sub-family help resource key, so separate
        /// filters sharing one Session keep separate entries.
        /// </summary>
        private string FilterPrefix;
        /// <summary>
        /// Source of Session, Resource and RegisterTextboxHelp for all filter methods.
        /// </summary>
        private WebUIBasePage Page;
        private FamilyFilterFields FilterFields;
        /// <summary>
        /// Set in SetupFilter; decides whether Enable calls fill reset boxes with the "0" to
        /// "999999" range or leave them empty.
        /// </summary>
        bool BindWithDefaults;

        #endregion

        #region Construtor

        public BFFamily(DorneTiaDataContext Database)
        {
            CompanyDatabase = Database;
        }

        #endregion

        #region Métodos Publicos

        /// <summary>
        /// Returns the first family whose FamilyCode matches, or null when none does; Any and First
        /// run as two separate queries against the context.
        /// </summary>
        public DorneTia.Family GetFamilyFromCode(int FamilyCode)
        {
            IQueryable<DorneTia.Family> query = from f in CompanyDatabase.Families
                where f.FamilyCode == FamilyCode
                select f;

            if (query.Any())
                return query.First();
            return null;
        }

        /// <summary>
        /// Resolves the parent family first, then the sub-family by parent ID and code; returns
        /// null if either is missing. SingleOrDefault throws InvalidOperationException if more than
        /// one sub-family of that family has the code.
        /// </summary>
        public DorneTia.SubFamily GetSubFamilyFromCode(int FamilyCode, int SubFamilycode)
        {
            DorneTia.Family family = this.GetFamilyFromCode(FamilyCode);

            if (family != null)
                return CompanyDatabase.SubFamilies.SingleOrDefault(sf => sf.FamilyID == family.ID && sf.Code == SubFamilycode);
            return null;
        }

        /// <summary>
        /// Same chain one level deeper: a missing family or sub-family returns null before the
        /// SubSubFamilies table is queried.
        /// </summary>
        public DorneTia.SubSubFamily GetSubSubFamilyFromCode(int FamilyCode, int SubFamilycode, int SubSubFamilycode)
        {
            DorneTia.SubFamily subfamily = this.GetSubFamilyFromCode(FamilyCode, SubFamilycode);

            if (subfamily != null)
                return CompanyDatabase.SubSubFamilies.SingleOrDefault(ssf => ssf.SubFamilyID == subfamily.ID && ssf.Code== SubSubFamilycode);
            return null;
        }

        /// <summary>
        /// Returns null when the sub-family or sub-sub-family is missing; the last level is matched
        /// by parent ID and code with SingleOrDefault, so duplicates throw.
        /// </summary>
        public DorneTia.SubSubSubFamily GetSubSubSubFamilyFromCode(int familyCode, int subFamilycode, int subSubFamilyCode, int subSubSubFamilyCode)
        {
            if(GetSubFamilyFromCode(familyCode, subFamilycode)!= null)
            {
                var subSubFamily = GetSubSubFamilyFromCode(familyCode, subFamilycode, subSubFamilyCode);
                if (subSubFamily!=null)
                {
                    return CompanyDatabase.SubSubSubFamilies.SingleOrDefault(sssf => sssf.SubSubFamilyID == subSubFamily.ID && sssf.Code == subSubSubFamilyCode);
                }
            }
            return null;
        }

        /// <summary>
        /// Must run before every other filter method; stores the state on this instance and returns
        /// it so RegisterTextboxHelp, SetupHelpOptions and ApplyFilters can be chained. Left at
        /// false, bindWithDefaults makes reset boxes empty.
        /// </summary>
        public BFFamily SetupFilter(string prefix, WebUIBasePage page, FamilyFilterFields FilterFields, bool bindWithDefaults = false)
        {
            FilterPrefix = prefix;
            Page = page;
            this.FilterFields = FilterFields;
            this.BindWithDefaults = bindWithDefaults;
            return this;
        }

        /// <summary>
        /// Pairs each of the eight text boxes with its own help list through the page, level by
        /// level and bound by bound.
        /// </summary>
        public BFFamily RegisterTextboxHelp()
        {
            Page.RegisterTextboxHelp(FilterFields.txtFromFamilyCode, FilterFields.wucHelpListFromFamilyCode);
            Page.RegisterTextboxHelp(FilterFields.txtToFamilyCode, FilterFields.wucHelpListToFamilyCode);

            Page.RegisterTextboxHelp(FilterFields.txtFromSubFamilyCode, FilterFields.wucHelpListFromSubFamilyCode);
            Page.RegisterTextboxHelp(FilterFields.txtToSubFamilyCode, FilterFields.wucHelpListToSubFamilyCode);

            Page.RegisterTextboxHelp(FilterFields.txtFromSubSubFamilyCode, FilterFields.wucHelpListFromSubSubFamilyCode);
            Page.RegisterTextboxHelp(FilterFields.txtToSubSubFamilyCode, FilterFields.wucHelpListToSubSubFamilyCode);

            Page.RegisterTextboxHelp(FilterFields.txtFromSubSubSubFamilyCode, FilterFields.wucHelpListFromSubSubSubFamilyCode);
            Page.RegisterTextboxHelp(FilterFields.txtToSubSubSubFamilyCode, FilterFields.wucHelpListToSubSubSubFamilyCode);
            return this;
        }

        /// <summary>
        /// Sets the help-window properties of all eight help lists to None.
        /// </summary>
        public BFFamily SetupHelpOptions()
        {
            FilterFields.wucHelpListFromFamilyCode.HelpWindowProperties = wucFileList.eFileListQueryProperties.None;
            FilterFields.wucHelpListToFamilyCode.HelpWindowProperties = wucFileList.eFileListQueryProperties.None;

            FilterFields.wucHelpListFromSubFamilyCode.HelpWindowProperties = wucFileList.eFileListQueryProperties.None;
            FilterFields.wucHelpListToSubFamilyCode.HelpWindowProperties = wucFileList.eFileListQueryProperties.None;

            FilterFields.wucHelpListFromSubSubFamilyCode.HelpWindowProperties = wucFileList.eFileListQueryProperties.None;
            FilterFields.wucHelpListToSubSubFamilyCode.HelpWindowProperties = wucFileList.eFileListQueryProperties.None;

            FilterFields.wucHelpListFromSubSubSubFamilyCode.HelpWindowProperties = wucFileList.eFileListQueryProperties.None;
            FilterFields.wucHelpListToSubSubSubFamilyCode.HelpWindowProperties = wucFileList.eFileListQueryProperties.None;

            return this;
        }

        /// <summary>
        /// Runs when the family bounds change; only an exact single family unlocks the sub-family
        /// level.
        /// </summary>
        public void ChangedFamilyFilter()
        {
            DorneTia.Family family = null;
            // Example: from "12" and to "12" parse to 12 and look up that family; from "12" and to
            // "15" is a range, so family stays null and the lower levels are disabled. Non-numeric
            // text fails TryParse and also leaves family null, and empty from text is excluded
            // even when the to text is empty too.
            if (FilterFields.txtFromFamilyCode.Text.Length > 0 && FilterFields.txtFromFamilyCode.Text == FilterFields.txtToFamilyCode.Text)
            {
                int FamilyCode;
                if (int.TryParse(FilterFields.txtFromFamilyCode.Text, out FamilyCode))
                    family = CompanyDatabase.Families.SingleOrDefault(f => f.FamilyCode == FamilyCode);
            }

            // Runs whether or not a family was found, so a range or unknown code disables and
            // resets all three lower levels.
            this.FilterFields.EnableSubFamily(family != null, this.BindWithDefaults);

            if (family != null)
            {
                // The stored restriction has the form "FamilyID=<ID>", e.g. "FamilyID=42" for a
                // family row with ID 42; the title comes from resource key FilterPrefix +
                // "FilterSubFamilyCodeHelp" formatted with the family designation. Both bounds get
                // identical values.
                Page.Session[FilterPrefix + "Edit.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Page.Session[FilterPrefix + "Edit.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Page.Resource.GetFormatedString(FilterPrefix + "FilterSubFamilyCodeHelp", family.Designation);

                Page.Session[FilterPrefix + "Edit.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Page.Session[FilterPrefix + "Edit.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Page.Resource.GetFormatedString(FilterPrefix + "FilterSubFamilyCodeHelp", family.Designation);

                // Pushes the values just stored onto the two sub-family help lists within the same
                // request.
                ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Copies the stored sub-family query and title onto both sub-family help lists and calls
        /// Update on each. Only the From query key is checked; the other three keys are written
        /// together with it in ChangedFamilyFilter, and a missing one would make ToString throw.
        /// </summary>
        public void ApplySubFamilyFilter()
        {
            // Without a stored query nothing is applied and the help lists keep their current
            // settings.
            if (Page.Session[FilterPrefix + "Edit.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
                return;

            FilterFields.wucHelpListFromSubFamilyCode.CustomQuery = Page.Session[FilterPrefix + "Edit.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            FilterFields.wucHelpListFromSubFamilyCode.TitleOrResourceID = Page.Session[FilterPrefix + "Edit.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            FilterFields.wucHelpListFromSubFamilyCode.Update();

            FilterFields.wucHelpListToSubFamilyCode.CustomQuery = Page.Session[FilterPrefix + "Edit.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            FilterFields.wucHelpListToSubFamilyCode.TitleOrResourceID = Page.Session[FilterPrefix + "Edit.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            FilterFields.wucHelpListToSubFamilyCode.Update();
        }

        /// <summary>
        /// Runs when the sub-family bounds change; finds the family from the from text alone, then
        /// requires equal, non-empty sub-family bounds.
        /// </summary>
        public void ChangedSubFamilyFilter()
        {
            DorneTia.SubFamily subfamily = null;
            // Matches by comparing the code's string form with the raw text, so "07" does not
            // match code 7, and the family to-bound is not checked here.
            DorneTia.Family family = CompanyDatabase.Families.SingleOrDefault(f => f.FamilyCode.ToString() == FilterFields.txtFromFamilyCode.Text);
            if (family != null)
            {
                // Empty or differing bounds leave subfamily null and lock the two lowest levels.
                if (FilterFields.txtFromSubFamilyCode.Text.Length > 0 && FilterFields.txtFromSubFamilyCode.Text == FilterFields.txtToSubFamilyCode.Text)
                    subfamily = CompanyDatabase.SubFamilies.SingleOrDefault(sf => sf.Code.ToString() == FilterFields.txtFromSubFamilyCode.Text && sf.FamilyID == family.ID);
            }

            // Also runs when nothing is found, resetting and disabling the sub-sub and sub-sub-sub
            // levels.
            this.FilterFields.EnableSubSubFamily(subfamily != null, this.BindWithDefaults);

            if (subfamily != null)
            {
                Page.Session[FilterPrefix + "Edit.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subfamily.ID);
                // The title uses the fixed resource key
                // "PromotionArticlesFilterSubSubFamilyCodeHelp", not the prefix, formatted with
                // the family and sub-family designations; the query has the form
                // "SubFamilyID=<ID>".
                Page.Session[FilterPrefix + "Edit.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Page.Resource.GetFormatedString("PromotionArticlesFilterSubSubFamilyCodeHelp", family.Designation, subfamily.Designation);

                Page.Session[FilterPrefix + "Edit.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subfamily.ID);
                Page.Session[FilterPrefix + "Edit.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Page.Resource.GetFormatedString("PromotionArticlesFilterSubSubFamilyCodeHelp", family.Designation, subfamily.Designation);

                ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Mirror of ApplySubFamilyFilter for the sub-sub level, reading the keys
        /// ChangedSubFamilyFilter writes.
        /// </summary>
        public void ApplySubSubFamilyFilter()
        {
            if (Page.Session[FilterPrefix + "Edit.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
                return;

            FilterFields.wucHelpListFromSubSubFamilyCode.CustomQuery = Page.Session[FilterPrefix + "Edit.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            FilterFields.wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Page.Session[FilterPrefix + "Edit.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            FilterFields.wucHelpListFromSubSubFamilyCode.Update();

            FilterFields.wucHelpListToSubSubFamilyCode.CustomQuery = Page.Session[FilterPrefix + "Edit.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            FilterFields.wucHelpListToSubSubFamilyCode.TitleOrResourceID = Page.Session[FilterPrefix + "Edit.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            FilterFields.wucHelpListToSubSubFamilyCode.Update();
        }

        /// <summary>
        /// Walks family, sub-family and sub-sub-family from the text boxes; each lower level needs
        /// its from and to text equal and non-empty, while the family is matched on the from text
        /// alone.
        /// </summary>
        public void ChangedSubSubFamilyFilter()
        {
            DorneTia.SubFamily subFamily = null;
            DorneTia.SubSubFamily subSubFamily = null;
            DorneTia.Family family = CompanyDatabase.Families.SingleOrDefault(f => f.FamilyCode.ToString() == FilterFields.txtFromFamilyCode.Text);
            if (family != null)
            {
                if (FilterFields.txtFromSubFamilyCode.Text.Length > 0 && FilterFields.txtFromSubFamilyCode.Text == FilterFields.txtToSubFamilyCode.Text)
                    subFamily = CompanyDatabase.SubFamilies.SingleOrDefault(ssf => ssf.Code.ToString() == FilterFields.txtFromSubFamilyCode.Text && ssf.FamilyID == family.ID);
                if (subFamily != null)
                {
                    // Reached only when the sub-family resolved, so a sub-sub code is never looked
                    // up under a missing parent.
                    if (FilterFields.txtFromSubSubFamilyCode.Text.Length > 0 && FilterFields.txtFromSubSubFamilyCode.Text == FilterFields.txtToSubSubFamilyCode.Text)
                        subSubFamily = CompanyDatabase.SubSubFamilies.SingleOrDefault(ssf => ssf.Code.ToString() == FilterFields.txtFromSubSubFamilyCode.Text && ssf.SubFamilyID == subFamily.ID);
                }
            }

            // Any break in the chain leaves subSubFamily null and disables and resets the lowest
            // level.
            this.FilterFields.EnableSubSubSubFamily(subSubFamily != null, this.BindWithDefaults);

            if (subSubFamily != null)
            {
                // Stores "SubSubFamilyID=<ID>" and a title formatted with all three parent
                // designations for both bounds.
                Page.Session[FilterPrefix + "Edit.wucHelpListFromSubSubSubFamilyCode.CustomQuery"] = string.Format("SubSubFamilyID={0}", subSubFamily.ID);
                Page.Session[FilterPrefix + "Edit.wucHelpListFromSubSubSubFamilyCode.TitleOrResourceID"] = Page.Resource.GetFormatedString("PromotionArticlesFilterSubSubSubFamilyCodeHelp", family.Designation, subFamily.Designation, subSubFamily.Designation);

                Page.Session[FilterPrefix + "Edit.wucHelpListToSubSubSubFamilyCode.CustomQuery"] = string.Format("SubSubFamilyID={0}", subSubFamily.ID);
                Page.Session[FilterPrefix + "Edit.wucHelpListToSubSubSubFamilyCode.TitleOrResourceID"] = Page.Resource.GetFormatedString("PromotionArticlesFilterSubSubSubFamilyCodeHelp", family.Designation, subFamily.Designation, subSubFamily.Designation);

                ApplySubSubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Mirror for the lowest level, reading the keys ChangedSubSubFamilyFilter writes.
        /// </summary>
        public void ApplySubSubSubFamilyFilter()
        {
            if (Page.Session[FilterPrefix + "Edit.wucHelpListFromSubSubSubFamilyCode.CustomQuery"] == null)
                return;

            FilterFields.wucHelpListFromSubSubSubFamilyCode.CustomQuery = Page.Session[FilterPrefix + "Edit.wucHelpListFromSubSubSubFamilyCode.CustomQuery"].ToString();
            FilterFields.wucHelpListFromSubSubSubFamilyCode.TitleOrResourceID = Page.Session[FilterPrefix + "Edit.wucHelpListFromSubSubSubFamilyCode.TitleOrResourceID"].ToString();
            FilterFields.wucHelpListFromSubSubSubFamilyCode.Update();

            FilterFields.wucHelpListToSubSubSubFamilyCode.CustomQuery = Page.Session[FilterPrefix + "Edit.wucHelpListToSubSubSubFamilyCode.CustomQuery"].ToString();
            FilterFields.wucHelpListToSubSubSubFamilyCode.TitleOrResourceID = Page.Session[FilterPrefix + "Edit.wucHelpListToSubSubSubFamilyCode.TitleOrResourceID"].ToString();
            FilterFields.wucHelpListToSubSubSubFamilyCode.Update();
        }

        /// <summary>
        /// Re-applies whatever Session holds for the three lower levels, each on its own; a level
        /// with no stored query is skipped, so order only matters for which help lists are updated
        /// first.
        /// </summary>
        public BFFamily ApplyFilters()
        {
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();
            ApplySubSubSubFamilyFilter();
            return this;
        }

        /// <summary>
        /// Deletes all twelve Session entries for this prefix, after which the Apply methods do
        /// nothing until a Changed method stores new values.
        /// </summary>
        public void RemoveFilterSessions()
        {
            Page.Session.Remove(FilterPrefix + "Edit.wucHelpListFromSubFamilyCode.CustomQuery");
            Page.Session.Remove(FilterPrefix + "Edit.wucHelpListFromSubFamilyCode.TitleOrResourceID");
            Page.Session.Remove(FilterPrefix + "Edit.wucHelpListToSubFamilyCode.CustomQuery");
            Page.Session.Remove(FilterPrefix + "Edit.wucHelpListToSubFamilyCode.TitleOrResourceID");
            Page.Session.Remove(FilterPrefix + "Edit.wucHelpListFromSubSubFamilyCode.CustomQuery");
            Page.Session.Remove(FilterPrefix + "Edit.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
            Page.Session.Remove(FilterPrefix + "Edit.wucHelpListToSubSubFamilyCode.CustomQuery");
            Page.Session.Remove(FilterPrefix + "Edit.wucHelpListToSubSubFamilyCode.TitleOrResourceID");
            Page.Session.Remove(FilterPrefix + "Edit.wucHelpListFromSubSubSubFamilyCode.CustomQuery");
            Page.Session.Remove(FilterPrefix + "Edit.wucHelpListFromSubSubSubFamilyCode.TitleOrResourceID");
            Page.Session.Remove(FilterPrefix + "Edit.wucHelpListToSubSubSubFamilyCode.CustomQuery");
            Page.Session.Remove(FilterPrefix + "Edit.wucHelpListToSubSubSubFamilyCode.TitleOrResourceID");
        }
        #endregion

    }
}
