/*
 * Edits, inserts or clones one dimension record and saves any attribute changes held in session
 * along with it. OnInit loads the dimension on every request. Page_Load fills the form and clears
 * the session attribute set only on the first request, and the Confirm button runs ConfirmForm on
 * postback. ConfirmForm writes the dimension first. It then applies the session attribute set in a
 * delete pass followed by an update and insert pass, or, for a clone with no session set, copies
 * the source dimension's attributes. Duplicate-key SQL errors become a code-in-use message without
 * logging, and other failures are logged.
 */
using System;
using DevExpress.Web;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Mail;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using Web.WebUserControls;
using DorneTia;

namespace Web.MFiles
{
   public partial class DimensionEdit : WebUIBasePage
   {
      public override string PageOptionID { get { return "fileDimensions"; } }

      /// <summary>
      /// Starts as a new, unsaved instance; LoadDimension replaces it with the stored row when the
      /// requested ID is found, otherwise it stays new.
      /// </summary>
      private Dimension Dimension = new DorneTia.Dimension();

      /// <summary>
      /// Session key for the cAttributes set that ConfirmForm reads; Page_Load removes it on the
      /// first request so a set left from an earlier dimension is not applied here.
      /// </summary>
      public static string SESSION_NAME_ATTRIBUTES = "DimensionAttributes";

      /// <summary>
      /// One attribute as edited in memory: ID is its key in cAttributes.List, OriginalID the
      /// database ID it came from, or 0 when it was added in memory.
      /// </summary>
      public class cAttribute
      {
         public int OriginalID;
         public int ID;
         public int Code;
         public string Designation;
         public bool IsActive;
         /// <summary>
         /// Drives ConfirmForm: Deleted rows with an OriginalID are removed from the database,
         /// Inserted and Updated rows are written, and any other status is left as is.
         /// </summary>
         public eObjectStatus Status;
         public bool Deleted { get { return Status == eObjectStatus.Deleted; } }
      }

      /// <summary>
      /// In-memory attribute set keyed by ID; LastID tracks the highest key used so new entries get
      /// unused keys.
      /// </summary>
      public class cAttributes
      {
         public int LastID;
         public Dictionary<int, cAttribute> List = new Dictionary<int, cAttribute>();

         /// <summary>
         /// Gives a new attribute the next key and marks it Inserted with no OriginalID; e.g. with
         /// keys 3 and 7 present LastID is 7, so the new entry gets 8.
         /// </summary>
         public int Add(cAttribute Attribute)
         {
            LastID++;
            Attribute.ID = LastID;
            Attribute.OriginalID = 0;
            Attribute.Status = eObjectStatus.Inserted;
            return Add(LastID, Attribute);
         }

         /// <summary>
         /// Stores under a caller-chosen key and raises LastID if that key is higher;
         /// Dictionary.Add throws ArgumentException when the key already exists.
         /// </summary>
         public int Add(int ID, cAttribute Attribute)
         {
            List.Add(ID, Attribute);
            if (ID > LastID) LastID = ID;
            return ID;
         }

         /// <summary>
         /// Returns null, not an exception, when the key is absent.
         /// </summary>
         public cAttribute GetFromID(int ID)
         {
            cAttribute Attribute;
            List.TryGetValue(ID, out Attribute);
            return Attribute;
         }

         /// <summary>
         /// Skips attributes marked Deleted, so a code freed by a deletion can be found again on a
         /// newer entry; returns null if none match.
         /// </summary>
         public cAttribute GetFromCode(int Code)
         {
            var q = from l in List.Values where l.Code == Code && !l.Deleted select l;
            if (q.Any()) return q.First();
            return null;
         }

         /// <summary>
         /// Only marks the entry Deleted and keeps it in the list so ConfirmForm can remove its
         /// database row; returns false for an unknown key.
         /// </summary>
         public bool DeleteFromID(int ID)
         {
            cAttribute Attribute = (GetFromID(ID));
            if (Attribute != null)
            {
               Attribute.Status = eObjectStatus.Deleted;
               return true;
            }
            return false;
         }
      }

      protected override void OnInit(EventArgs e)
      {
         wucButtonAttributes.OnButtonClick += wucButton_OnCommand;
         wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

         base.OnInit(e);

         // Runs on every request, postbacks included, so Dimension holds the stored row again
         // before ConfirmForm applies the form values to it.
         LoadDimension();
      }

      protected void Page_Load(object sender, EventArgs e)
      {
         if (!IsPostBack)
         {
            wucButtonAttributes.InitButton("DimensionAttributes", "", wucButton.eType.Orange, wucButton.eState.Enable);
            wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
            wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
            wucButtonCancel.OnClick = Window.GetCloseScript();

            // Without edit rights the confirm button is hidden and Cancel reads as Exit, so the
            // form's buttons can only close the window.
            if (!PageOptionAccess.CanEdit)
            {
               wucButtonConfirm.Visible = false;
               wucButtonCancel.Text = Resource.GetString("Exit");
            }

            Session.Remove(SESSION_NAME_ATTRIBUTES);

            BindForm();
         }

         OverrideFormKeyEscape(Window.GetCloseScript());
      }

      private void LoadDimension()
      {
         // With no operation ID the fresh instance is kept and defaults to active.
         if (PageOperationID != null)
         {
            var q = from Dimension in CompanyDatabase.Dimensions where Dimension.ID == PageOperationID select Dimension;
            if (q.Any()) Dimension = q.First();
         }
         else
         {
            Dimension.IsActive = true;
         }
      }

      private void BindForm()
      {
         // New and cloned dimensions get a suggested code one above the highest stored code, e.g.
         // highest 14 gives 15, or 1 when no dimension exists; editing shows the stored code and
         // locks it.
         if (PageOperation == ePageOperation.Insert || PageOperation == ePageOperation.Clone)
         {
            txtCode.Text = "1";
            var q = (from d in CompanyDatabase.Dimensions orderby d.Code descending select d).Take(1);
            if (q.Any()) txtCode.Text = (q.First().Code + 1).ToString();
            txtCode.Focus();
         }
         else
         {
            txtCode.Text = Dimension.Code.ToString();
            txtCode.Enabled = false;
            txtDesignation.Focus();
         }

         txtDesignation.Text = Dimension.Designation;
         cbIsActive.Checked = Dimension.IsActive;
      }

      private void wucButton_OnCommand(string command, string argument)
      {
         switch (command)
         {
            case "DimensionAttributes":
               // Opens the attribute list in a 500 x 400 window, passing the URL-encoded
               // designation and this page's operation parameters.
               Window.Open("DimensionAttributes", string.Format(Resource.GetString("DimensionAttributesList"), txtDesignation.Text), string.Format("{0}DimensionAttributeList.aspx?DimensionDesignation={1}{2}", CurrentSession.Path.HTTP.MFiles, Global.GetSafeURLEncode(this, txtDesignation.Text), GetPageOperationURLParameters("&")), 500, 400);
               break;

            case "Confirm":
               ConfirmForm();
               break;
         }
      }

      private void ConfirmForm()
      {
         try
         {
            // A clone is saved as a new instance so the loaded source row is left unchanged; with
            // an ID not above zero it is then queued for insert.
            if (PageOperation == ePageOperation.Clone) Dimension = new Dimension();

            // Convert.ToInt32 throws on a non-numeric code; the catch below reports it with the
            // general update error and logs it.
            Dimension.Code = Convert.ToInt32(txtCode.Text);
            Dimension.Designation = txtDesignation.Text;
            Dimension.IsActive = cbIsActive.Checked;

            if (Dimension.ID <= 0)
            {
               CompanyDatabase.Dimensions.InsertOnSubmit(Dimension);
            }

            // The dimension is submitted before any attribute work, so its row is stored before
            // new attributes take Dimension.ID as their DimensionID.
            CompanyDatabase.SubmitChanges();

            if (Session[SESSION_NAME_ATTRIBUTES] != null)
            {
               cAttributes Attributes = (cAttributes)Session[SESSION_NAME_ATTRIBUTES];

               // First pass: queue deletion of the database rows for attributes marked Deleted
               // that came from the database; attributes added and deleted in memory have
               // OriginalID 0 and are simply dropped.
               foreach (cAttribute Attribute in Attributes.List.Values)
               {
                  if (Attribute.OriginalID > 0 && Attribute.Deleted)
                  {
                     var q = from a in CompanyDatabase.DimensionAttributes where a.ID == Attribute.OriginalID select a;
                     if (q.Any())
                     {
                        CompanyDatabase.DimensionAttributes.DeleteOnSubmit(q.First());
                     }
                  }
               }

               // Deletions are submitted on their own before any attribute is inserted or updated.
               CompanyDatabase.SubmitChanges();

               foreach (cAttribute Attribute in Attributes.List.Values)
               {
                  if (Attribute.Status == eObjectStatus.Updated || Attribute.Status == eObjectStatus.Inserted)
                  {
                     DimensionAttribute DimensionAttribute = null;

                     // Updates the stored row found by OriginalID; if there is none, because the
                     // attribute is new or the row is gone, a new row tied to this dimension is
                     // created and queued for insert.
                     if (Attribute.OriginalID > 0)
                     {
                        var q = from a in CompanyDatabase.DimensionAttributes where a.ID == Attribute.OriginalID select a;
                        if (q.Any()) DimensionAttribute = q.First();
                     }

                     if (DimensionAttribute == null)
                     {
                        DimensionAttribute = new DorneTia.DimensionAttribute();
                        DimensionAttribute.DimensionID = Dimension.ID;
                     }

                     DimensionAttribute.Code = Attribute.Code;
                     DimensionAttribute.Designation = Attribute.Designation;
                     DimensionAttribute.IsActive = Attribute.IsActive;

                     if (DimensionAttribute.ID <= 0)
                     {
                        CompanyDatabase.DimensionAttributes.InsertOnSubmit(DimensionAttribute);
                     }
                  }
               }

               CompanyDatabase.SubmitChanges();
               // Removed only after a successful save, so the same set is not applied twice.
               Session.Remove(SESSION_NAME_ATTRIBUTES);
            }
            else if (PageOperation == ePageOperation.Clone)
            {
               // Clone with no attribute edits in session: copies every attribute of the source
               // dimension onto the new one.
               foreach (DorneTia.DimensionAttribute DimensionAttribute in CompanyDatabase.DimensionAttributes.Where(sda => sda.DimensionID == PageOperationID))
               {
                  CompanyDatabase.DimensionAttributes.InsertOnSubmit(new DorneTia.DimensionAttribute()
                  {
                     Code = DimensionAttribute.Code,
                     Designation = DimensionAttribute.Designation,
                     DimensionID = Dimension.ID,
                     IsActive = DimensionAttribute.IsActive
                  });
               }

               CompanyDatabase.SubmitChanges();
            }

            // Reached only when every submit succeeded; passes whether the operation was an edit.
            Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
         }
         catch (Exception ex)
         {
            bool Log = true;
            string Message = Resource.GetString("DimensionUpdateError");

            // SQL Server reports 2601 and 2627 for duplicate keys in a unique index or constraint;
            // these are shown as code in use and not logged, while anything else keeps the generic
            // message and is logged as fatal.
            if (ex is SqlException)
            {
               int SQLErrorNumber = ((SqlException)ex).Number;

               if (SQLErrorNumber == 2601 ||
                  SQLErrorNumber == 2627)
               {
                  Message = Resource.GetString("DimensionUpdateErrorCodeInUse");
                  Log = false;
               }
            }

            if (Log) LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
            wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Message, false);
         }
      }
   }
}
