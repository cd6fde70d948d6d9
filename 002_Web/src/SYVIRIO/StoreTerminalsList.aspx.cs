/*
 * Holds in the session the editable list of terminal configurations for one store and shows it in
 * a grid whose commands open an edit window or mark rows deleted. OnInit calls LoadStoreTerminals
 * before any other handler runs, so StoreTerminals is the session copy for the whole request. The
 * first time, the list is built from the database rows of the store in PageOperationID; later
 * requests reuse the session copy. Each entry carries a status (Unchanged, Inserted, Deleted), and
 * deleted entries stay in the dictionary, so the pending changes are kept until the store is
 * saved.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using Web.WebUserControls;


namespace Web.SYVIRIO
{
  public partial class StoreTerminalsList : WebUIBasePage
  {
    #region StoreTerminal

    /// <summary>
    /// Session key under which the cStoreTerminals instance is kept between requests.
    /// </summary>
    public static string SESSION_NAME_STORETERMINALS = "dicStoreTerminals";

    /// <summary>
    /// One terminal entry; OriginalID is the database ID for loaded rows and 0 for new or cloned
    /// ones.
    /// </summary>
    public class cStoreTerminal
    {
      public int OriginalID ;
      public int ID;      
      public int StoreID;      
      public int TerminalConfigurationID;
      public int TerminalConfigurationCode;
      public string TerminalConfigurationDesignation;
      public int? InvoiceDocumentTypeID;
      public string InvoiceDocumentTypeCodeAndDesignation;
      public int? CreditNoteDocumentTypeID;            
      public string CreditNoteDocumentTypeCodeAndDesignation;      
      public int? TransportDocumentTypeID;      
      public string TransportDocumentTypeCodeAndDesignation;
      public int? InvoiceElectronicDocumentTypeID;
      public string InvoiceElectronicDocumentTypeCodeAndDesignation;
      public int? CreditNoteElectronicDocumentTypeID;
      public string CreditNoteElectronicDocumentTypeCodeAndDesignation;
      public eObjectStatus Status;
      public bool Deleted { get { return Status == eObjectStatus.Deleted; } }
      

      public cStoreTerminal()
      {
      }
    }

    /// <summary>
    /// Dictionary keyed by terminal ID; LastID tracks the highest key so new entries get unused
    /// keys.
    /// </summary>
    public class cStoreTerminals
    {
      public int LastID;
      public int LastCode;

      public System.Collections.Generic.Dictionary<int, Web.SYVIRIO.StoreTerminalsList.cStoreTerminal> List = new System.Collections.Generic.Dictionary<int, Web.SYVIRIO.StoreTerminalsList.cStoreTerminal>();

      /// <summary>
      /// Adds a new entry with the next free ID. For example, after loading IDs 5 and 12, LastID is
      /// 12, so the new entry gets ID 13, OriginalID 0 and status Inserted.
      /// </summary>
      public int Add(StoreTerminalsList.cStoreTerminal StoreTerminal)
      {
        LastID++;
        StoreTerminal.ID = LastID;
        StoreTerminal.OriginalID = 0;
        StoreTerminal.Status = eObjectStatus.Inserted;
        
        return this.Add(LastID, StoreTerminal);
      }

      /// <summary>
      /// Adds under a given key and raises LastID when the key is higher. Dictionary.Add throws if
      /// the key is already present.
      /// </summary>
      public int Add(int ID, StoreTerminalsList.cStoreTerminal StoreTerminal)
      {        
        List.Add(ID, StoreTerminal);

        if (ID > LastID)
        {
          LastID = ID;
        }        

        return ID;
      }

      /// <summary>
      /// Returns null when the ID is not in the list, because TryGetValue leaves the default value.
      /// </summary>
      public StoreTerminalsList.cStoreTerminal GetFromID(int ID)
      {
        StoreTerminalsList.cStoreTerminal result;
        List.TryGetValue(ID, out result);
        return result;
      }
      
      /// <summary>
      /// True when an entry other than the one with this ID, and not deleted, already uses the
      /// terminal configuration. For example, entry 13 with configuration 7 while entry 5 (not
      /// deleted) has configuration 7 gives true; entry 5 itself is skipped when ID is 5.
      /// </summary>
      public bool IsTerminalOnList(int ID, int TerminalConfigurationID)
      {
        foreach (StoreTerminalsList.cStoreTerminal lStoreTerminal in List.Values)        
        {
          if ((ID != lStoreTerminal.ID) && (!(lStoreTerminal.Deleted)) && (lStoreTerminal.TerminalConfigurationID == TerminalConfigurationID) && (!(lStoreTerminal.Deleted)))
          {
            return true;
          }
        }                
        return false;
      }



      /// <summary>
      /// Soft delete: only the status changes, so the entry stays in the dictionary with status
      /// Deleted. Returns false for an unknown ID.
      /// </summary>
      public bool DeleteFromID(int ID)
      {
        StoreTerminalsList.cStoreTerminal ParStoreTerminals = GetFromID(ID);

        if (ParStoreTerminals != null)
        {
          ParStoreTerminals.Status = eObjectStatus.Deleted;
          return true;
        }

        return false;
      }      
    }

    /// <summary>
    /// A fresh instance for each page object; LoadStoreTerminals either stores it in the session or
    /// replaces it with the session copy.
    /// </summary>
    public StoreTerminalsList.cStoreTerminals StoreTerminals = new cStoreTerminals();

    /// <summary>
    /// Grid data source, named by string in InitList. It loads first, so it always reads the
    /// session copy, deleted entries included.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, cStoreTerminal>.ValueCollection StoreTerminalListValues
    {
      get
      {
        LoadStoreTerminals();
        return StoreTerminals.List.Values;
      }
    }

    /// <summary>
    /// The store's terminals are built once from the database and kept in the session, so the
    /// edits made here survive until the store is saved. A clone's terminals have store 0 and
    /// status Inserted, so saving the new store inserts them.
    /// </summary>
    private void LoadStoreTerminals()
    {
      if (Session[SESSION_NAME_STORETERMINALS] == null)
      {
        // Without an operation ID nothing is read, and an empty list is stored.
        if (PageOperationID.HasValue)
        {
          bool isClone = PageOperation == WebUIBaseDefinitions.ePageOperation.Clone;

          foreach (DorneTia.StoreTerminalConfiguration storeTerminal in CompanyDatabase.StoreTerminalConfigurations.Where(st => st.StoreID == PageOperationID))
          {
            StoreTerminals.Add(storeTerminal.ID, new cStoreTerminal
            {
              ID = storeTerminal.ID,
              OriginalID = isClone ? 0 : storeTerminal.ID,
              StoreID = isClone ? 0 : storeTerminal.StoreID,
              TerminalConfigurationID = storeTerminal.TerminalConfigurationID,
              TerminalConfigurationCode = storeTerminal.TerminalConfiguration.Code,
              TerminalConfigurationDesignation = storeTerminal.TerminalConfiguration.Designation,
              InvoiceDocumentTypeID = storeTerminal.InvoiceDocumentTypeID,
              InvoiceDocumentTypeCodeAndDesignation = GetDocumentTypeCodeAndDesignation(storeTerminal.InvoiceDocumentTypeID),
              CreditNoteDocumentTypeID = storeTerminal.CreditNoteDocumentTypeID,
              CreditNoteDocumentTypeCodeAndDesignation = GetDocumentTypeCodeAndDesignation(storeTerminal.CreditNoteDocumentTypeID),
              TransportDocumentTypeID = storeTerminal.TransportDocumentTypeID,
              TransportDocumentTypeCodeAndDesignation = GetDocumentTypeCodeAndDesignation(storeTerminal.TransportDocumentTypeID),
              InvoiceElectronicDocumentTypeID = storeTerminal.InvoiceElectronicDocumentTypeID,
              InvoiceElectronicDocumentTypeCodeAndDesignation = GetDocumentTypeCodeAndDesignation(storeTerminal.InvoiceElectronicDocumentTypeID),
              CreditNoteElectronicDocumentTypeID = storeTerminal.CreditNoteElectronicDocumentTypeID,
              CreditNoteElectronicDocumentTypeCodeAndDesignation = GetDocumentTypeCodeAndDesignation(storeTerminal.CreditNoteElectronicDocumentTypeID),
              Status = isClone ? eObjectStatus.Inserted : eObjectStatus.Unchanged
            });
          }
        }

        // Stored even when empty, so later requests take the else branch instead of querying
        // again. The session holds this reference, so later edits on it persist.
        Session[SESSION_NAME_STORETERMINALS] = StoreTerminals;
      }
      else
      {
        StoreTerminals = (cStoreTerminals)Session[SESSION_NAME_STORETERMINALS];
      }
    }

    /// <summary>
    /// "Code - designation" of the document type, or empty for none.
    /// </summary>
    private string GetDocumentTypeCodeAndDesignation(int? documentTypeID)
    {
      // No query runs when the ID is null. SingleOrDefault gives null when no row matches and
      // throws if several do.
      DorneTia.DocumentType documentType = documentTypeID.HasValue ? CompanyDatabase.DocumentTypes.SingleOrDefault(dt => dt.ID == documentTypeID.Value) : null;
      return documentType == null ? "" : string.Format("{0} - {1}", documentType.Code, documentType.Designation);
    }
    #endregion

    #region Page events

    protected override void OnInit(EventArgs e)
    {
      base.OnInit(e);

      // The handler is attached on every request, before the load, so commands from postbacks
      // reach wucFileList1_ControlCommand.
      wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);
      LoadStoreTerminals();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
      // Cleared on each request so a message shows only for the request that set it.
      wucMessagePanel1.ClearMessage();

      // Columns and list setup run only on the first request.
      if (!IsPostBack)
      {
        wucFileList1.AddField(new cListField
        {
          DataField = "ID",
          Visible = false,
          FieldType = typeof(int),
        });

        wucFileList1.AddField("TerminalConfigurationCode", Resource.GetString("StoreTerminalTerminalConfigurationCode"), true, new Unit(70, UnitType.Pixel), System.Web.UI.WebControls.HorizontalAlign.Center, "", "", true, typeof(int), true);
        wucFileList1.AddField("TerminalConfigurationDesignation", Resource.GetString("StoreTerminalTerminalConfigurationDesignation"), true, Unit.Empty, System.Web.UI.WebControls.HorizontalAlign.Left, "", "", true, typeof(string), true);

        // At run time an ASPX page is a generated subclass, so BaseType gives this code-behind
        // class, which declares StoreTerminalListValues.
        wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
        // The last argument, "!Deleted", refers to the Deleted property of cStoreTerminal.
        wucFileList1.InitList("StoreTerminalListValues", "TerminalConfigurationCode", "ID", true, true, true, (string)null, 10, new Unit(100, UnitType.Percentage), true, true, "!Deleted");
      }
    }

    #endregion Page events

    #region Commands

    
    /// <summary>
    /// Select, Clone and Insert open the same edit page: with id=, with cloneid=, or with no
    /// parameter. The title uses the decoded StoreDesignation query value. The method returns true
    /// for every command.
    /// </summary>
    private bool wucFileList1_ControlCommand(wucFileList.eCommandType Command, string ItemID)
    {
      switch (Command)
      {

        case wucFileList.eCommandType.Select:
          Window.Open
          (
            "StoreTerminalEdit",
            Resource.GetFormatedString("StoreTerminalEditTitle", Server.UrlDecode(Request.QueryString["StoreDesignation"])),
            string.Format("{0}StoreTerminalEdit.aspx?id={1}", CurrentSession.Path.HTTP.SYVIRIO, ItemID),
            550,
            220  
          );
          break;
        
        case wucFileList.eCommandType.Clone:
          Window.Open
          (
            "StoreTerminalEdit",
            Resource.GetFormatedString("StoreTerminalCloneTitle", Server.UrlDecode(Request.QueryString["StoreDesignation"])),
            string.Format("{0}StoreTerminalEdit.aspx?cloneid={1}", CurrentSession.Path.HTTP.SYVIRIO, ItemID),
            550,
            220  
          );
          break;

        case wucFileList.eCommandType.Insert:
          Window.Open
           (
             "StoreTerminalEdit",
             Resource.GetFormatedString("StoreTerminalInsertTitle", Server.UrlDecode(Request.QueryString["StoreDesignation"])),
             string.Format("{0}StoreTerminalEdit.aspx", CurrentSession.Path.HTTP.SYVIRIO),
             550,
             220  
           );
          break;        

        case wucFileList.eCommandType.Delete:
          // Convert.ToInt32 throws if ItemID is not numeric.
          RemoveStoreTerminal(Convert.ToInt32(ItemID));
          break;

        case wucFileList.eCommandType.Exit:
          Window.Close();
          break;
        
        default:
          wucMessagePanel1.ClearMessage();
          break;        
      }

      return true;
    }

    /// <summary>
    /// Marks the entry deleted and refreshes the grid. An unknown ID is ignored, because the result
    /// of DeleteFromID is not checked.
    /// </summary>
    private void RemoveStoreTerminal(int ID)
    {
      StoreTerminals.DeleteFromID(ID);      
      wucFileList1.UpdateFileList(false);
    }
       
    #endregion Commands

  }
}
