/*
 * Maintains states in the company database passed to the constructor. CreateDefaults inserts each
 * missing default state and links it to document types, and FillDropDown lists the states linked
 * to one document type.
 */
using DevExpress.Web;
using PdfSharp.Pdf;
using System;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;

namespace Web.BusinessFunctions
{
    public class BFState
    {
        private DorneTiaDataContext CompanyDatabase;

        public BFState(DorneTiaDataContext Database)
        {
            CompanyDatabase = Database;
        }

        public void CreateDefaults(string[] defaultDesignations)
        {
            // Only designations already stored are fetched, so the Except below leaves just the
            // names still to create, each once even if repeated in the input.
            var existingStateDesignations = (from s in CompanyDatabase.States
                                             where defaultDesignations.Contains(s.Designation)
                                             select s.Designation).ToList();

            foreach (string designation in defaultDesignations.Except(existingStateDesignations))
            {
                var state = new State { Designation = designation, IsActive = true };
                CompanyDatabase.States.InsertOnSubmit(state);
                // Submitted on its own first so the database assigns state.ID before the links
                // that use it are built.
                CompanyDatabase.SubmitChanges();

                // Each new state is linked to every active customer document type whose prices
                // include tax; other document types get no link and so will not list it in
                // FillDropDown.
                foreach (int documentTypeId in (from dt in CompanyDatabase.DocumentTypes
                                                where dt.IsActive && dt.EntityType == (byte)eEntityType.Customer && dt.PricesIncludeTax
                                                select dt.ID))
                {
                    CompanyDatabase.DocumentTypeStates.InsertOnSubmit(new DocumentTypeState { DocumentTypeID = documentTypeId, StateID = state.ID});
                }

                CompanyDatabase.SubmitChanges();
            }
        }

        /// <summary>
        /// Lists the active states linked to the document type, plus the state whose ID equals
        /// includeStateID even when it is inactive.
        /// </summary>
        public void FillDropDown(ref DropDownList ddlState, int documentTypeID, int? includeStateID=0)
        {
            ddlState.Items.Clear();
            // A blank first item with value "0" lets no state be chosen.
            ddlState.Items.Add(new ListItem("", "0"));

            var states = from s in CompanyDatabase.States
                         join dts in CompanyDatabase.DocumentTypeStates on s.ID equals dts.StateID
                         where dts.DocumentTypeID == documentTypeID && (s.IsActive || s.ID == includeStateID)
                         select s;
            foreach (var item in states)
            {
                ddlState.Items.Add(new ListItem(item.Designation, item.ID.ToString()));
            }
        }
    }
}
