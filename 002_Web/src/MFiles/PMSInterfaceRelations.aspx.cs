/*
 * Lets the user map each active family, sub-family and sub-sub-family, or each active payment
 * type, to a sub-department. The mapping is for one PMS interface and one service zone, with
 * EditType and serviceZoneID taken from the query string. Two lists are cached in Session:
 * listContent, the interface's sub-department relations, and listGridContent, the rows shown in
 * the grid. OnInit loads both before the list control binds; RowDataBound then replaces each row's
 * sub-department cell with a drop-down built from a cached sub-department list and pre-selected
 * from listContent. A drop-down change writes the row ID and code into hfContent and posts back
 * through lbChangedSelection, whose handler adds or updates the matching listContent entry and
 * redraws the list.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using DorneTia;
using Web.WebUserControls;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class PMSInterfaceRelations : WebUIBasePage
    {
        #region Private Constant
        /// <summary>
        /// Grid cell indexes that RowDataBound uses to find the designation cell and the cell it
        /// replaces with a drop-down; they must stay in line with the fields added in Page_Load.
        /// </summary>
        private class eColumn
        {
            public const int FamiliesDesignation = 4;
            public const int FamiliesSubDepartmentCode = 5;
            public const int PaymentTypesSubDepartmentCode = 3;
        }
        #endregion

        #region Private Properties
        /// <summary>
        /// Parsed from the EditType query value; it picks which rows are built, which fields are
        /// shown and which sub-departments are offered.
        /// </summary>
        public enum eEditType
        {
            Families = 0,
            PaymentTypes = 1
        }

        private eEditType EditType;
        #endregion

        #region Public Properties
        /// <summary>
        /// One entry per relation of this interface; RowDataBound reads it for pre-selection and
        /// lbChangedSelection_Click for changes.
        /// </summary>
        private List<cContent> listContent = new List<cContent>();
        /// <summary>
        /// Grid rows whose ID values, which are row counters and not database IDs, link a drop-down
        /// change back to its row.
        /// </summary>
        public List<cGridContent> listGridContent = new List<cGridContent>();
        #endregion

        #region Public Methods
        /// <summary>
        /// Named as the list's data source in InitList; each read runs LoadGridContent, which
        /// returns the session copy whenever one exists.
        /// </summary>
        public List<cGridContent> GetGridContent
        {
            get
            {
                this.LoadGridContent();
                return listGridContent;
            }
        }

        public class cContent
        {
            /// <summary>
            /// Relation ID for entries loaded from the database; 0 for entries added by
            /// lbChangedSelection_Click.
            /// </summary>
            public int OriginalID;
            public string SubDepartmentCode;
            public int ServiceZoneID;
            public int? FamilyID;
            public int? SubFamilyID;
            public int? SubSubFamilyID;
            public int? PaymentTypeID;
        }

        public class cGridContent
        {
            public int ID;
            public string Code;
            public string Designation;
            public int FamilyID;
            public int FamilyCode;
            public string FamilyDesignation;
            public int? SubFamilyID;
            public int SubFamilyCode;
            public string SubFamilyDesignation;
            public int? SubSubFamilyID;
            public int SubSubFamilyCode;
            public string SubSubFamilyDesignation;
            public int PaymentTypeID;
            public string PaymentTypeDesignation;
        }

        /// <summary>
        /// Builds rows only when forced or when nothing is cached, and otherwise takes the cached
        /// list; OnInit forces a rebuild on the first request, so a list left from an earlier
        /// opening is replaced.
        /// </summary>
        public void LoadGridContent(bool forceReload = false)
        {
            if (forceReload || Session[SESSION_NAME_PMS_INTERFACE_RELATIONS_GRID_CONTENT] == null)
            {
                // Row IDs are a running counter that starts at 1 and follows the order in which
                // rows are added.
                int ID = 1;

                if (EditType == eEditType.Families)
                {
                    // Rows are added depth-first: a family, then each sub-family followed by its
                    // sub-sub-families. For example, a family with code 10 whose sub-family 2 has
                    // sub-sub-family 5 gives row 1 "10", row 2 "10/2" and row 3 "10/2/5", and the
                    // next sub-family gets ID 4.
                    foreach (Family family in CompanyDatabase.Families.Where(f => f.IsActive))
                    {
                        this.listGridContent.Add(new cGridContent
                        {
                            ID = ID++,
                            Code = string.Format("{0}", family.FamilyCode),
                            Designation = family.Designation,
                            FamilyID = family.ID,
                            FamilyCode = family.FamilyCode,
                            FamilyDesignation = family.Designation,
                            SubFamilyID = null,
                            SubSubFamilyID = null
                        });

                        // Only families are filtered on IsActive; sub-families and
                        // sub-sub-families are not.
                        foreach (var subfamily in CompanyDatabase.SubFamilies.Where(sf => sf.FamilyID == family.ID))
                        {
                            this.listGridContent.Add(new cGridContent
                            {
                                ID = ID++,
                                Code = string.Format("{0}/{1}", family.FamilyCode, subfamily.Code),
                                Designation = family.Designation + "/" + subfamily.Designation,
                                FamilyID = family.ID,
                                FamilyCode = family.FamilyCode,
                                FamilyDesignation = family.Designation,
                                SubFamilyID = subfamily.ID,
                                SubFamilyCode = subfamily.Code,
                                SubFamilyDesignation = subfamily.Designation,
                                SubSubFamilyID = null
                            });

                            foreach (var subsubfamily in CompanyDatabase.SubSubFamilies.Where(ssf => ssf.SubFamilyID == subfamily.ID))
                            {
                                this.listGridContent.Add(new cGridContent
                                {
                                    ID = ID++,
                                    Code = string.Format("{0}/{1}/{2}", family.FamilyCode, subfamily.Code, subsubfamily.Code),
                                    Designation = family.Designation + "/" + subfamily.Designation + "/" + subsubfamily.Designation,
                                    FamilyID = family.ID,
                                    FamilyCode = family.FamilyCode,
                                    FamilyDesignation = family.Designation,
                                    SubFamilyID = subfamily.ID,
                                    SubFamilyCode = subfamily.Code,
                                    SubFamilyDesignation = subfamily.Designation,
                                    SubSubFamilyID = subsubfamily.ID,
                                    SubSubFamilyCode = subsubfamily.Code,
                                    SubSubFamilyDesignation = subsubfamily.Designation
                                });
                            }
                        }
                    }
                }
                else if (EditType == eEditType.PaymentTypes)
                {
                    // Payment-type rows set only ID and the payment-type fields; the family fields
                    // keep their defaults, with FamilyID 0 and SubFamilyID null.
                    foreach (PaymentType paymentType in CompanyDatabase.PaymentTypes.Where(pt => pt.IsActive))
                    {
                        this.listGridContent.Add(new cGridContent
                        {
                            ID = ID++,
                            PaymentTypeID = paymentType.ID,
                            PaymentTypeDesignation = paymentType.Designation
                        });
                    }
                }

                Session[SESSION_NAME_PMS_INTERFACE_RELATIONS_GRID_CONTENT] = listGridContent;
            }
            else
            {
                listGridContent = (List<cGridContent>)Session[SESSION_NAME_PMS_INTERFACE_RELATIONS_GRID_CONTENT];
            }
        }
        #endregion

        #region Static Properties
        public static string SESSION_NAME_PMS_INTERFACE_RELATIONS = "PMSInterfaceRelations";
        public static string SESSION_NAME_PMS_INTERFACE_RELATIONS_GRID_CONTENT = "PMSInterfaceRelationsGridContent";
        #endregion

        #region Privat Methods
        private void LoadContent()
        {
            // The database is read only when the session slot is empty, on any request; once the
            // slot is set, the cached list is used as it is.
            if (Session[SESSION_NAME_PMS_INTERFACE_RELATIONS] == null)
            {
                // PageOperationID selects the interface whose relations are loaded.
                this.listContent = CompanyDatabase.PMSInterfaceSubDepartmentRelations
                                    .Where(pisr => pisr.PMSInterfaceID == this.PageOperationID)
                                    .Select(pisr =>
                                        new cContent
                                        {
                                            OriginalID = pisr.ID,
                                            SubDepartmentCode = pisr.SubDepartmentCode,
                                            ServiceZoneID = pisr.ServiceZoneID,
                                            FamilyID = pisr.FamilyID,
                                            SubFamilyID = pisr.SubFamilyID,
                                            SubSubFamilyID = pisr.SubSubFamilyID,
                                            PaymentTypeID = pisr.PaymentTypeID
                                        }).ToList();

                Session[SESSION_NAME_PMS_INTERFACE_RELATIONS] = listContent;
            }
            else
            {
                listContent = (List<cContent>)Session[SESSION_NAME_PMS_INTERFACE_RELATIONS];
            }
        }
        #endregion

        #region Control Events
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(this.wucFileList1_ControlCommand);

            // When the value is missing or is not a name or number of eEditType, TryParse leaves
            // EditType at its default, Families.
            Enum.TryParse<eEditType>(Request.QueryString["EditType"], out EditType);

            // Both lists are loaded here, before Page_Load and data binding, because RowDataBound
            // and lbChangedSelection_Click read them.
            this.LoadContent();
            // A rebuild is forced on the first request only; postbacks reuse the cached rows, so
            // their IDs stay the same as those already sent to the browser.
            this.LoadGridContent(!IsPostBack);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (EditType == eEditType.Families)
                {
                    this.wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                    this.wucFileList1.AddField("Code", Resource.GetString("FamilyCode"), true, Unit.Empty, HorizontalAlign.Center, "", "", true, typeof(string), false);
                    this.wucFileList1.AddField("FamilyCode", Resource.GetString("FamilyCode"), true, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), true);
                    this.wucFileList1.AddField("Designation", Resource.GetString("FamilyDesignation"), true, new Unit(250, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), true);
                    // The sub-department field is unbound and not clickable, which leaves its cell
                    // for RowDataBound to fill.
                    cListField field = this.wucFileList1.AddField("SubDepartmentCode", Resource.GetString("PMSInterfaceSubDepartmentRelationSubDepartment"), true, new Unit(155, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), false);
                    field.Bounded = false;
                    field.ClickEvent = false;
                    // Gives the list the full name of this code-behind class, the base type of the
                    // runtime page class, alongside the data source name GetGridContent passed to
                    // InitList.
                    this.wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                    this.wucFileList1.Editable = false;
                    this.wucFileList1.InitList("GetGridContent", "Designation", "ID", false, false, false, null, 10, new Unit(100, UnitType.Percentage), false, true, "");
                }
                else if (EditType == eEditType.PaymentTypes)
                {
                    this.wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                    this.wucFileList1.AddField("PaymentTypeDesignation", Resource.GetString("PaymentTypeDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                    cListField field = this.wucFileList1.AddField("SubDepartmentCode", Resource.GetString("PMSInterfaceSubDepartmentRelationSubDepartment"), true, new Unit(155, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), false);
                    field.Bounded = false;
                    field.ClickEvent = false;
                    this.wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                    this.wucFileList1.Editable = false;
                    this.wucFileList1.InitList("GetGridContent", "PaymentTypeDesignation", "ID", false, false, false, null, 10, new Unit(100, UnitType.Percentage), false, true, "");
                }
            }

            // Attached on every request, postbacks included, so rows bound after a change still
            // get their drop-downs.
            this.wucFileList1.OnRowDataBound += RowDataBound;

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Without the cached sub-departments, the cells are left as bound and no drop-down
                // is built.
                if (Session["PMSInterfaceCacheSubDepartments"] != null)
                {
                    // Matches the bound row to its grid entry through the hidden ID column; Single
                    // requires exactly one matching entry.
                    cGridContent gridContent = this.listGridContent
                        .Where(gc => gc.ID == Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "ID")))
                        .Single();
                    List<PMSInterfaceCacheSubDepartment> listSubDepartments = (List<PMSInterfaceCacheSubDepartment>)Session["PMSInterfaceCacheSubDepartments"];

                    // Blank first option; choosing it posts an empty code.
                    string options = "<option></option>";

                    // Finds the current code for this row in the zone from the query string. A
                    // Families row must match on all three family levels, so a family row only
                    // matches a relation whose sub-family and sub-sub-family are null.
                    string selected = this.listContent
                                .Where(c => c.ServiceZoneID == Convert.ToInt32(Request.QueryString["serviceZoneID"])
                                    && ((this.EditType == eEditType.Families && c.FamilyID == gridContent.FamilyID && c.SubFamilyID == gridContent.SubFamilyID && c.SubSubFamilyID == gridContent.SubSubFamilyID)
                                    || (this.EditType == eEditType.PaymentTypes && c.PaymentTypeID == gridContent.PaymentTypeID)))
                                .Select(c => c.SubDepartmentCode).SingleOrDefault();

                    // Families rows offer only non-payment sub-departments and payment-type rows
                    // only payment ones, sorted by designation and shown as code and designation.
                    foreach (PMSInterfaceCacheSubDepartment subDepartment in listSubDepartments.OrderBy(sd => sd.Designation))
                    {
                        if ((this.EditType == eEditType.Families && !subDepartment.IsPayment)
                            || (this.EditType == eEditType.PaymentTypes && subDepartment.IsPayment))
                        {
                            options += string.Format("<option value='{0}' {1}>{2} - {3}</option>", subDepartment.Code, (selected == subDepartment.Code ? "selected" : string.Empty), subDepartment.Code, subDepartment.Designation);
                        }
                    }

                    int GridColumn = 0;

                    if (EditType == eEditType.Families)
                    {
                        GridColumn = eColumn.FamiliesSubDepartmentCode;
                    }
                    else if (EditType == eEditType.PaymentTypes)
                    {
                        GridColumn = eColumn.PaymentTypesSubDepartmentCode;
                    }

                    // On change, the hidden field receives the row ID and the chosen code joined
                    // by "|", for example "4|" followed by the code, and lbChangedSelection posts
                    // back.
                    string onclick = string.Format("{0}.value='{1}|'+this.options[this.selectedIndex].value;{2};"
                        , this.hfContent.ClientID
                        , gridContent.ID
                        , this.Page.ClientScript.GetPostBackEventReference(this.lbChangedSelection, String.Empty));

                    // Replaces the cell's bound text with the drop-down markup.
                    e.Row.Cells[GridColumn].Text = string.Format("<select class='cFormDropDown' style='width:150px' onchange=\"" + onclick + "\">{0}</select>", options);

                    if (EditType == eEditType.Families)
                    {
                        // The designation cell gets a tooltip holding the row's full designation.
                        e.Row.Cells[eColumn.FamiliesDesignation].Attributes.Add("title", gridContent.Designation);
                    }
                }
            }
        }

        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                default:
                    this.wucMessagePanel1.ClearMessage();
                    break;
            }
            return true;
        }
        #endregion

        #region wucFileList1 Events
        protected void lbChangedSelection_Click(object sender, EventArgs e)
        {
            // Index 0 is the grid row ID and index 1 the chosen code, which is empty for the blank
            // option.
            var changedOption = this.hfContent.Value.Split('|');

            cGridContent gridContent = this.listGridContent
                                            .Where(gc => gc.ID == Convert.ToInt32(changedOption[0]))
                                            .Single();

            // Uses the same matching rule as RowDataBound, so the entry changed here is the one
            // shown as selected.
            cContent content = this.listContent
                                .Where(c => c.ServiceZoneID == Convert.ToInt32(Request.QueryString["serviceZoneID"])
                                    && ((this.EditType == eEditType.Families && c.FamilyID == gridContent.FamilyID && c.SubFamilyID == gridContent.SubFamilyID && c.SubSubFamilyID == gridContent.SubSubFamilyID)
                                    || (this.EditType == eEditType.PaymentTypes && c.PaymentTypeID == gridContent.PaymentTypeID)))
                                .SingleOrDefault();

            // When this row has no relation yet in the zone, a new entry is built with its keys
            // taken from the grid row.
            if (content == null)
            {
                content = new cContent { OriginalID = 0, SubDepartmentCode = changedOption[1], ServiceZoneID = Convert.ToInt32(Request.QueryString["serviceZoneID"]) };

                if (this.EditType == eEditType.Families)
                {
                    content.FamilyID = gridContent.FamilyID;
                    content.SubFamilyID = gridContent.SubFamilyID;
                    content.SubSubFamilyID = gridContent.SubSubFamilyID;
                }
                else if (this.EditType == eEditType.PaymentTypes)
                {
                    content.PaymentTypeID = gridContent.PaymentTypeID;
                }

                this.listContent.Add(content);

            }
            else
            {
                // An existing entry only has its code replaced, which may be an empty string when
                // the blank option was chosen.
                content.SubDepartmentCode = changedOption[1];
            }

            // Rebinding redraws the rows so the drop-downs reflect the updated listContent.
            this.wucFileList1.UpdateFileList(false);
        }
        #endregion
    }
}
