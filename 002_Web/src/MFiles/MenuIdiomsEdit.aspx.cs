/*
 * Edits a menu's per-language texts in a grid with one row per active idiom, keeping all state in
 * the session between requests rather than in the database. LoadMenuIdioms, called from OnInit,
 * builds or restores two lists: the MenuIdiom entities under SESSION_NAME_MENU_IDIOMS and the row
 * editors with their controls under SESSION_NAME_MENU_IDIOMS_EDITING. DrawMenuIdiomsTable adds
 * those same controls to the table on each request. The arrow images post back through
 * lbChangeOrder to swap sort orders, and Confirm copies the editor values into the entity list in
 * the session before closing the window.
 */
namespace Web.MFiles
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Web;
  using System.Web.UI;
  using System.Web.UI.HtmlControls;
  using System.Web.UI.WebControls;
  using System.Web.UI.WebControls.WebParts;
  using DorneTia;
  using Web.WebUserControls;
  using Unit = System.Web.UI.WebControls.Unit;

  public partial class MenuIdiomsEdit : WebUIBasePage
  {
    /// <summary>
    /// Written into hfContent as a byte, so MoveUp is sent as 0 and MoveDown as 1.
    /// </summary>
    private enum eGridEdit { MoveUp, MoveDown }

    public const string SESSION_NAME_MENU_IDIOMS = "MenuIdioms";
    public const string SESSION_NAME_MENU_IDIOMS_EDITING = "ListEditingMenuIdioms";

    private List<MenuIdiom> ListMenuIdioms = new List<MenuIdiom>();
    /// <summary>
    /// Rows of the editing grid, one per active idiom; each holds its own controls so they survive
    /// in the session across postbacks.
    /// </summary>
    private List<cMenuIdiom> ListEditingMenuIdioms = new List<cMenuIdiom>();

    #region Definicoes

    /// <summary>
    /// Editor for one idiom row holding the idiom key, its current sort position and its input
    /// controls; a null menuIdiom leaves ID at 0 and the inputs empty and unchecked.
    /// </summary>
    public class cMenuIdiom
    {
      public int ID;
      public int IdiomID;
      public CheckBox cbIsActive;
      public Label lblIdiomDesignation;
      public TextBox txtDesignation;
      public TextBox txtText1;
      public TextBox txtText2;
      public byte SortOrder;

      public cMenuIdiom(MenuIdiom menuIdiom, Idiom idiom, byte sortOrder)
      {
        if (menuIdiom != null)
        {
          this.ID = menuIdiom.ID;
        }

        this.IdiomID = idiom.ID;

        cbIsActive = new CheckBox();
        // Control IDs use the sort order given at construction and are never changed afterwards,
        // so moving a row does not rename its controls.
        cbIsActive.ID = string.Format("cbIsActive_{0}", sortOrder);
        if (menuIdiom != null)
        {
          cbIsActive.Checked = menuIdiom.IsActive;
        }
        cbIsActive.CssClass = "cFormGenericCheckBox";

        lblIdiomDesignation = new Label();
        lblIdiomDesignation.ID = string.Format("lblIdiomDesignation_{0}", sortOrder);
        lblIdiomDesignation.Text = string.Format("{0} - {1}", idiom.Code, idiom.Designation);
        lblIdiomDesignation.CssClass = "cFormLabel";

        txtDesignation = new TextBox();
        txtDesignation.ID = string.Format("txtDesignation_{0}", sortOrder);
        if (menuIdiom != null)
        {
          txtDesignation.Text = menuIdiom.Designation;
        }
        txtDesignation.Width = new Unit(150, UnitType.Pixel);
        txtDesignation.CssClass = "cFormGenericTextBox";
        txtDesignation.MaxLength = 50;

        txtText1 = new TextBox();
        txtText1.ID = string.Format("txtText1_{0}", sortOrder);
        if (menuIdiom != null)
        {
          txtText1.Text = menuIdiom.Text1;
        }
        txtText1.Width = new Unit(205, UnitType.Pixel);
        txtText1.Height = new Unit(30, UnitType.Pixel);
        txtText1.CssClass = "cFormGenericTextBox";
        txtText1.TextMode = TextBoxMode.MultiLine;
        txtText1.MaxLength = 255;

        txtText2 = new TextBox();
        txtText2.ID = string.Format("txtText2_{0}", sortOrder);
        if (menuIdiom != null)
        {
          txtText2.Text = menuIdiom.Text2;
        }
        txtText2.Width = new Unit(205, UnitType.Pixel);
        txtText2.Height = new Unit(30, UnitType.Pixel);
        txtText2.CssClass = "cFormGenericTextBox";
        txtText2.TextMode = TextBoxMode.MultiLine;
        txtText2.MaxLength = 255;

        this.SortOrder = sortOrder;
      }
    }

    #endregion

    #region Page Events

    protected override void OnInit(EventArgs e)
    {
      // The handler is attached before base.OnInit, and the editors are loaded in OnInit so their
      // controls exist before posted form values are applied to them.
      this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);

      base.OnInit(e);

      this.LoadMenuIdioms();
      this.AddCSS(this.CurrentSession.Style.FileList);
    }

    private void LoadMenuIdioms()
    {
      // Fresh editors are built on every first load or when either session entry is missing;
      // otherwise both lists are restored from the session as the previous request left them.
      if (Session[SESSION_NAME_MENU_IDIOMS_EDITING] == null || Session[SESSION_NAME_MENU_IDIOMS] == null || !this.IsPostBack)
      {
        // An entity list already in the session is reused even on a first load, so values
        // confirmed earlier in the session take precedence over the database.
        if (Session[SESSION_NAME_MENU_IDIOMS] == null)
        {
          ListMenuIdioms = (from mi in CompanyDatabase.MenuIdioms where mi.MenuID == PageOperationID select mi).ToList();
          Session[SESSION_NAME_MENU_IDIOMS] = ListMenuIdioms;
        }
        else
        {
          ListMenuIdioms = (List<MenuIdiom>)Session[SESSION_NAME_MENU_IDIOMS];
        }

        // Idioms without a stored row are numbered after the highest stored sort order, or after 0
        // if there is none. Example: stored orders 1 and 3 and two idioms without a row give those
        // two 4 and 5, in designation order.
        byte sortOrder = (from mi in ListMenuIdioms orderby mi.SortOrder descending select mi.SortOrder).FirstOrDefault();
        foreach (Idiom idiom in (from i in CompanyDatabase.Idioms where i.IsActive orderby i.Designation select i))
        {
          // SingleOrDefault throws if two stored entries share an IdiomID.
          MenuIdiom menuIdiomItem = (from mi in ListMenuIdioms where mi.IdiomID == idiom.ID select mi).SingleOrDefault();
          byte currentSortOrder;
          if (menuIdiomItem == null)
          {
            sortOrder++;
            currentSortOrder = sortOrder;
          }
          else
          {
            currentSortOrder = menuIdiomItem.SortOrder;
          }
          ListEditingMenuIdioms.Add(new cMenuIdiom(menuIdiomItem, idiom, currentSortOrder));
        }
        Session[SESSION_NAME_MENU_IDIOMS_EDITING] = ListEditingMenuIdioms;
      }
      else
      {
        ListMenuIdioms = (List<MenuIdiom>)Session[SESSION_NAME_MENU_IDIOMS];
        ListEditingMenuIdioms = (List<cMenuIdiom>)Session[SESSION_NAME_MENU_IDIOMS_EDITING];
      }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
      if (!this.IsPostBack)
      {
        this.wucButtonConfirm.InitButton("Confirm");
        this.wucButtonCancel.InitButton("Cancel");
        this.wucButtonCancel.OnClick = this.Window.GetCloseScript();

        if (!this.PageOptionAccess.CanEdit)
        {
          this.wucButtonConfirm.Visible = false;
          this.wucButtonCancel.Text = Resource.GetString("Exit");
        }
      }

      // Redrawn on every request because rows added in code must be added again for the table to
      // render them.
      this.DrawMenuIdiomsTable();

      this.OverrideFormKeyEscape(this.Window.GetCloseScript());
    }

    private void DrawMenuIdiomsTable()
    {
      bool isOddRow;
      int count;

      isOddRow = true;
      count = 1;

      TABLEMenuIdioms.Rows.Clear();
      foreach (cMenuIdiom editingMenuIdiom in (from mi in ListEditingMenuIdioms orderby mi.SortOrder select mi))
      {
        HtmlTableRow tableRow = new HtmlTableRow();
        if (isOddRow)
        {
          tableRow.Attributes["class"] = "FileListRow";
        }
        else
        {
          tableRow.Attributes["class"] = "FileListAlternateRow";
        }
        isOddRow = !isOddRow;

        HTMLTools.AddCell(tableRow, "cMenuIdiomIsActive", editingMenuIdiom.cbIsActive);
        HTMLTools.AddCell(tableRow, "cMenuIdiomIdiomDesignation", editingMenuIdiom.lblIdiomDesignation);
        HTMLTools.AddCell(tableRow, "cMenuIdiomDesignation", editingMenuIdiom.txtDesignation);
        HTMLTools.AddCell(tableRow, "cMenuIdiomText1", editingMenuIdiom.txtText1);
        HTMLTools.AddCell(tableRow, "cMenuIdiomText2", editingMenuIdiom.txtText2);

        string imageUp = "up2.png";
        string imageDown = "down2.png";

        // The first row's up arrow and the last row's down arrow are greyed and get no postback
        // script below, although clicking them still writes hfContent.
        if (count == 1)
        {
          imageUp = "up2Gray.png";
        }

        if (count == ListEditingMenuIdioms.Count)
        {
          imageDown = "down2Gray.png";
        }

        // Each arrow writes "direction|IdiomID" into hfContent, for example "0|7" to move idiom 7
        // up, then posts back through lbChangeOrder.
        HTMLTools.AddCell(tableRow, "cMenuIdiomSortOrder", string.Format(
          "<span style='cursor:pointer'>" +
            "<img onclick=\"document.getElementById('{3}').value='{5}{7}{4}';{8}\" src='{0}{1}' />" +
            "<img onclick=\"document.getElementById('{3}').value='{6}{7}{4}';{9}\" src='{0}{2}' />" +
          "</span>",
          this.CurrentSession.Style.ImagesPath,
          imageUp,
          imageDown,
          hfContent.ClientID,
          editingMenuIdiom.IdiomID,
          (byte)MenuIdiomsEdit.eGridEdit.MoveUp,
          (byte)MenuIdiomsEdit.eGridEdit.MoveDown,
          '|',
          count > 1 ? Page.ClientScript.GetPostBackEventReference(lbChangeOrder, "") : "",
          count < ListEditingMenuIdioms.Count ? Page.ClientScript.GetPostBackEventReference(lbChangeOrder, "") : ""),
          "center");

        TABLEMenuIdioms.Rows.Add(tableRow);
        count++;
      }
    }

    protected void lbChangeOrder_Click(object sender, System.EventArgs e)
    {
      string[] parameters = hfContent.Value.Split('|');
      MenuIdiomsEdit.eGridEdit gridEdit = (MenuIdiomsEdit.eGridEdit)Convert.ToByte(parameters[0]);
      // An IdiomID that matches no editor leaves the order unchanged.
      cMenuIdiom menuIdiomItem = (from mi in this.ListEditingMenuIdioms where mi.IdiomID == Convert.ToInt32(parameters[1]) select mi).SingleOrDefault();

      if (menuIdiomItem != null)
      {
        switch (gridEdit)
        {
          case MenuIdiomsEdit.eGridEdit.MoveUp:
            {
              // Swaps with the nearest lower sort order rather than the neighbour by position, so
              // gaps work: orders 2 and 5, with the item at 5 moving up, become 5 and 2.
              cMenuIdiom previousMenuIdiomItem = (from mi in this.ListEditingMenuIdioms where mi.SortOrder < menuIdiomItem.SortOrder orderby mi.SortOrder descending select mi).FirstOrDefault();
              if (previousMenuIdiomItem != null)
              {
                byte tmpNum = previousMenuIdiomItem.SortOrder;
                previousMenuIdiomItem.SortOrder = menuIdiomItem.SortOrder;
                menuIdiomItem.SortOrder = tmpNum;
              }
              break;
            }
          case MenuIdiomsEdit.eGridEdit.MoveDown:
            {
              // Mirrors MoveUp using the nearest higher order; for the last row nothing is found
              // and nothing changes.
              cMenuIdiom nextMenuIdiomItem = (from mi in this.ListEditingMenuIdioms where mi.SortOrder > menuIdiomItem.SortOrder orderby mi.SortOrder select mi).FirstOrDefault();
              if (nextMenuIdiomItem != null)
              {
                byte tmpNum = nextMenuIdiomItem.SortOrder;
                nextMenuIdiomItem.SortOrder = menuIdiomItem.SortOrder;
                menuIdiomItem.SortOrder = tmpNum;
              }
              break;
            }
        }
      }
      // Page_Load drew the table before this event ran, so it is drawn again to show the swapped
      // order.
      this.DrawMenuIdiomsTable();
    }

    #endregion

    #region WebUserControl Events

    private void wucButton_OnCommand(string command, string argument)
    {
      switch (command)
      {
        case "Confirm":
          this.ConfirmForm();
          break;
      }
    }

    #endregion

    #region WebUserControl Methods

    /// <summary>
    /// Copies every editor into the session entity list and adds a new entity for each idiom that
    /// had none, with the stored sort orders taken from the grid; the database is not written here.
    /// </summary>
    private void ConfirmForm()
    {
      foreach (cMenuIdiom editingMenuIdiom in this.ListEditingMenuIdioms)
      {
        MenuIdiom menuIdiomItem = (from mi in this.ListMenuIdioms where mi.IdiomID == editingMenuIdiom.IdiomID select mi).SingleOrDefault();
        if (menuIdiomItem == null)
        {
          menuIdiomItem = new MenuIdiom();
          menuIdiomItem.IdiomID = editingMenuIdiom.IdiomID;
          this.ListMenuIdioms.Add(menuIdiomItem);
        }
        menuIdiomItem.IsActive = editingMenuIdiom.cbIsActive.Checked;
        menuIdiomItem.Designation = editingMenuIdiom.txtDesignation.Text;
        menuIdiomItem.Text1 = editingMenuIdiom.txtText1.Text;
        menuIdiomItem.Text2 = editingMenuIdiom.txtText2.Text;
        menuIdiomItem.SortOrder = editingMenuIdiom.SortOrder;
      }
      Session[SESSION_NAME_MENU_IDIOMS] = this.ListMenuIdioms;
      this.Window.Close();
    }

    #endregion
  }
}
