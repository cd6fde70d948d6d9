/*
 * Lets a user choose which dimensions an article's matrix uses, the order they are shown in, and
 * which attributes of each dimension are used. All edits are kept in a cDimensions tree stored in
 * Session. LoadDimensions builds or reloads that tree in OnInit, so it exists before Page_Load and
 * before the button handlers run. Button clicks all arrive in wucButton_OnCommand, which sends
 * each editing command to an Add, Remove or Move method; that method changes the tree through
 * cDimensions or cAttributes, writes the tree back to Session and rebinds the list boxes from it.
 * Each dimension and attribute keeps working values (ExibitionOrder, Used, Status) beside Final*
 * copies: Confirm copies working values into Final*, and a later first request that reuses the
 * Session tree copies them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DorneTia;

namespace Web.MFiles
{
    public partial class ArticleMatrixEdit : WebUIBasePage
    {
        /// <summary>
        /// Holds every company dimension keyed by ID, plus the ordering state they share. A
        /// dimension in use holds a position from 1 to LastExibitionOrder, and 0 means not in use.
        /// ChangeDimension closes the gap a removal leaves and the two move methods swap
        /// neighbours, so a contiguous run of positions stays contiguous while each touched
        /// dimension's Status is marked.
        /// </summary>
        public class cDimensions
        {
            /// <summary>
            /// Highest ID passed to Add so far; Add only ever raises it.
            /// </summary>
            public int LastID;
            /// <summary>
            /// Highest position in use. ChangeDimension appends at the value after it and lowers it
            /// by one on removal, and ChangeExibitionOrderDown stops at it.
            /// </summary>
            public byte LastExibitionOrder;
            /// <summary>
            /// Set by LoadAttributes when any matrix row of the article already references an
            /// attribute of any dimension. While true, every dimension add, remove and move on the
            /// page is refused with a warning.
            /// </summary>
            public bool AlreadyUsedInDatabase;

            /// <summary>
            /// Dimensions keyed by their ID. A duplicate ID makes Add throw, because Dictionary.Add
            /// does.
            /// </summary>
            public Dictionary<int, cDimension> List = new Dictionary<int, cDimension>();

            /// <summary>
            /// Stores the dimension under ID, raises LastID when ID exceeds it, and returns ID
            /// unchanged. Example: with LastID 4, Add(7, d) makes LastID 7, and a later Add(5, e)
            /// leaves it at 7.
            /// </summary>
            public int Add(int ID, cDimension Dimension)
            {
                List.Add(ID, Dimension);
                if (ID > LastID)
                    LastID = ID;
                return ID;
            }
            /// <summary>
            /// Returns null rather than throwing when ID is not in List, so callers must test the
            /// result.
            /// </summary>
            public cDimension GetFromID(int ID)
            {
                cDimension d;
                List.TryGetValue(ID, out d);
                return d;
            }
            /// <summary>
            /// Linear scan that returns the first dimension found at that position, or null when
            /// none holds it.
            /// </summary>
            public cDimension GetFromExibitionOrder(int exibitionOrder)
            {
                var d = List.Where(dim => dim.Value.ExibitionOrder == exibitionOrder);
                return d.Any() ? d.First().Value : null;
            }
            /// <summary>
            /// Moves one dimension into or out of use; an unknown ID does nothing. Adding appends
            /// it at the next free position. Removing lowers LastExibitionOrder, moves every
            /// dimension behind it one place forward, and sets its own position to 0. Example: with
            /// A=1, B=2, C=3, removing B gives LastExibitionOrder 2, C=2 and B=0. A dimension with
            /// an existing article row becomes Updated or Deleted; one without becomes Inserted or
            /// goes back to Unchanged, since there is no stored row.
            /// </summary>
            public void ChangeDimension(int ID, bool used)
            {
                cDimension dim = GetFromID(ID);
                if (dim != null)
                {
                    // Flags the dimension so that BindForm highlights it in whichever list it
                    // lands in after the rebind.
                    dim.ListBoxSelected = true;
                    if (used)
                    {
                        // The prefix increment puts the dimension one past the old last position.
                        // Example: LastExibitionOrder 3 gives position 4 and raises
                        // LastExibitionOrder to 4.
                        dim.ExibitionOrder = ++LastExibitionOrder;
                        if (dim.OriginalArticleDimensionID > 0)
                            dim.Status = eObjectStatus.Updated;
                        else
                            dim.Status = eObjectStatus.Inserted;
                    }
                    else
                    {
                        LastExibitionOrder--;
                        foreach (var item in List.Values)
                        {
                            // Compared against the removed dimension's position before that
                            // position is cleared below, so only the dimensions behind it move up.
                            // Each moved dimension gets a status because its stored order changes.
                            if (item.ExibitionOrder > dim.ExibitionOrder && dim != item)
                            {
                                item.ExibitionOrder--;
                                if (item.OriginalArticleDimensionID > 0)
                                    item.Status = eObjectStatus.Updated;
                                else
                                    item.Status = eObjectStatus.Inserted;
                            }
                        }
                        // Cleared last, because the loop above needs the old position.
                        dim.ExibitionOrder = 0;
                        if (dim.OriginalArticleDimensionID > 0)
                            dim.Status = eObjectStatus.Deleted;
                        else
                            dim.Status = eObjectStatus.Unchanged;
                    }
                }
            }
            /// <summary>
            /// Swaps the dimension with the one just before it, and a dimension at position 1 stays
            /// put. Example: moving the dimension at 3 puts it at 2 and moves the former 2 to 3.
            /// Only dimensions with an existing article row are marked Updated; the others keep
            /// their status.
            /// </summary>
            public void ChangeExibitionOrderUp(int ID)
            {
                cDimension dimension = GetFromID(ID);
                if (dimension != null)
                {
                    if (dimension.ExibitionOrder > 1)
                    {
                        cDimension dimension2 = GetFromExibitionOrder(dimension.ExibitionOrder - 1);
                        if (dimension2 != null)
                        {
                            dimension2.ExibitionOrder++;
                            if (dimension2.OriginalArticleDimensionID > 0)
                                dimension2.Status = eObjectStatus.Updated;

                            dimension.ExibitionOrder--;
                            if (dimension.OriginalArticleDimensionID > 0)
                                dimension.Status = eObjectStatus.Updated;
                        }
                    }
                }
                // The highlight flag is set even when no swap happened, so the item stays selected
                // after BindForm.
                dimension.ListBoxSelected = true;
            }
            /// <summary>
            /// Mirror of ChangeExibitionOrderUp: swaps with the dimension just after it, and the
            /// dimension at LastExibitionOrder stays put.
            /// </summary>
            public void ChangeExibitionOrderDown(int ID)
            {
                cDimension dimension = GetFromID(ID);
                if (dimension != null)
                {
                    if (dimension.ExibitionOrder < LastExibitionOrder)
                    {
                        cDimension dimension2 = GetFromExibitionOrder(dimension.ExibitionOrder + 1);
                        if (dimension2 != null)
                        {
                            dimension2.ExibitionOrder--;
                            if (dimension2.OriginalArticleDimensionID > 0)
                                dimension2.Status = eObjectStatus.Updated;

                            dimension.ExibitionOrder++;
                            if (dimension.OriginalArticleDimensionID > 0)
                                dimension.Status = eObjectStatus.Updated;
                        }
                    }
                }
                dimension.ListBoxSelected = true;
            }
            /// <summary>
            /// Counts dimensions with a nonzero position, that is, those in use.
            /// AddSelectedDimensions checks this count against the limit of 9.
            /// </summary>
            public byte NumberOfDimensionsInUse()
            {
                return Convert.ToByte(List.Values.Where(dims => dims.ExibitionOrder > 0).Count());
            }
            /// <summary>
            /// Clears every dimension's highlight flag. Callers run it before flagging the items
            /// their operation should leave highlighted.
            /// </summary>
            public void ResetListboxSelection()
            {
                foreach (cDimension dim in List.Values)
                    dim.ListBoxSelected = false;
            }
            public bool NeedPriceGroupRefresh;
        }
        /// <summary>
        /// One company dimension together with the article-specific state the page edits.
        /// ExibitionOrder, Status and ListBoxSelected are working values changed by the buttons.
        /// FinalExibitionOrder and FinalStatus are the last confirmed copy, which
        /// UpdateDimensionWithValues restores from.
        /// </summary>
        public class cDimension
        {
            /// <summary>
            /// ID of the article's existing dimension row, set only when an existing article is
            /// edited. A value above 0 picks Updated or Deleted instead of Inserted or Unchanged
            /// when the status changes.
            /// </summary>
            public int OriginalArticleDimensionID;
            public byte FinalExibitionOrder;
            public eObjectStatus FinalStatus;

            public int ID;
            /// <summary>
            /// 0 means not in use. Otherwise this is the 1-based position in the selected list and
            /// in the attribute drop-down.
            /// </summary>
            public byte ExibitionOrder;
            public eObjectStatus Status;
            public string Designation;
            public bool IsActive;
            /// <summary>
            /// Tells BindForm or UpdateAttributes to select this item in its list box after
            /// rebinding, which carries the highlight across a rebuild of the list items.
            /// </summary>
            public bool ListBoxSelected;
            /// <summary>
            /// True when an article matrix row uses one of this dimension's attributes; such
            /// dimensions are shown in red.
            /// </summary>
            public bool AlreadyUsedInDatabase;
            public bool Deleted
            {
                get
                {
                    return Status == eObjectStatus.Deleted;
                }
            }

            /// <summary>
            /// LoadAttributes replaces this with a newly built collection for the dimension.
            /// </summary>
            public cAttributes Attributes = new cAttributes();
        }
        /// <summary>
        /// Attributes of one dimension, keyed by ID, with the same Add and GetFromID behaviour as
        /// cDimensions.
        /// </summary>
        public class cAttributes
        {
            public int LastID;

            public Dictionary<int, cAttribute> List = new Dictionary<int, cAttribute>();

            /// <summary>
            /// As in cDimensions.Add: throws on a duplicate ID, tracks the highest ID and returns
            /// ID.
            /// </summary>
            public int Add(int ID, cAttribute attribute)
            {
                List.Add(ID, attribute);
                if (ID > LastID)
                    LastID = ID;
                return ID;
            }
            /// <summary>
            /// Returns null when ID is unknown.
            /// </summary>
            public cAttribute GetFromID(int ID)
            {
                cAttribute attribute = null;
                List.TryGetValue(ID, out attribute);
                return attribute;
            }
            public void ChangeAttribute(int ID, bool used)
            {
                cAttribute attribute = GetFromID(ID);
                if (attribute != null)
                {
                    attribute.Used = true;
                }
            }
            /// <summary>
            /// Clears every attribute's highlight flag. UpdateAttributes(true) and the attribute
            /// add and remove methods call it before setting new flags.
            /// </summary>
            public void ResetListboxSelection()
            {
                foreach (cAttribute attribute in List.Values)
                    attribute.ListBoxSelected = false;
            }
        }
        /// <summary>
        /// One dimension attribute and whether the article uses it. Used and Status are working
        /// values; FinalUsed and FinalStatus hold the last confirmed copy.
        /// </summary>
        public class cAttribute
        {
            /// <summary>
            /// ID of the article's existing attribute row, set only when an existing article is
            /// edited. A value above 0 picks Unchanged or Deleted instead of Inserted or Unchanged.
            /// </summary>
            public int OriginalID;
            public int ID;
            public string Designation;
            public bool IsActive;
            public bool ListBoxSelected;

            /// <summary>
            /// Decides which of the two attribute list boxes shows the attribute.
            /// </summary>
            public bool Used;
            public bool FinalUsed;
            public eObjectStatus FinalStatus;

            /// <summary>
            /// Set when any matrix row of the article references this attribute. Such an attribute
            /// cannot be removed and is shown in red.
            /// </summary>
            public bool AlreadyUsedInDatabase;

            public eObjectStatus Status;
            public bool Deleted
            {
                get
                {
                    return Status == eObjectStatus.Deleted;
                }
            }
        }
        /// <summary>
        /// Working tree for the current request. LoadDimensions either fills this instance and
        /// stores it in Session, or swaps in the instance held in Session.
        /// </summary>
        cDimensions Dimensions = new cDimensions();

        /// <summary>
        /// Session key under which the cDimensions tree is kept between requests.
        /// </summary>
        public static string SESSION_NAME_ARTICLEDIMENSIONS = "dicArticleDimensions";

        public override string PageOptionID { get { return "fileArticles"; } }

        /// <summary>
        /// Wires all eight buttons to one handler before base.OnInit. The dimension tree is loaded
        /// here so that it exists before Page_Load and before postback events are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonCancel.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonAddMatrixDimensions.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonRemoveMatrixDimensions.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonMatrixDimensionsDown.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonMatrixDimensionsUp.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            wucButtonAddMatrixAttributes.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonRemoveMatrixAttributes.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            LoadDimensions();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            wucTabView1.multiview = MultiView1;

            // The tab view is tied to MultiView1 and given its two tabs on every request,
            // postbacks included.
            wucTabView1.AddTabs(new string[] { "|ArticleMatrixDimensions", "|ArticleMatrixAttributes" });

            // On every load, closes the window named ArticlePricesGroup and removes that page's
            // group-price list from Session.
            Window.Close("ArticlePricesGroup");
            Session.Remove(ArticlePricesGroupList.SESSION_NAME_ARTICLEMATRIXGROUPPRICES);

            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Exit", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonAddMatrixDimensions.InitButton("AddDimension", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonRemoveMatrixDimensions.InitButton("RemoveDimension", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonMatrixDimensionsUp.InitButton("DimensionUp", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonMatrixDimensionsDown.InitButton("DimensionDown", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonAddMatrixAttributes.InitButton("AddAttribute", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonRemoveMatrixAttributes.InitButton("RemoveAttribute", "", wucButton.eType.Normal, wucButton.eState.Enable);

                // Without edit rights the Confirm button is hidden, so the working values can
                // never be copied into the Final* ones. The cancel button still closes the window.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }
                // Only the first request binds the lists. On postbacks the list boxes keep their
                // current items and are rebound only by the button handlers.
                BindForm();
            }
            else
            {
                // ListItem attributes are not kept in view state, so the red style for dimensions
                // already used in matrix rows is applied again on every postback.
                foreach (ListItem item in ListBoxArticleMatrixDimensionsSelected.Items)
                {
                    cDimension cd = Dimensions.GetFromID(Convert.ToInt32(item.Value));
                    if (cd != null)
                    {
                        if (cd.AlreadyUsedInDatabase)
                            item.Attributes.Add("style", "color:red");
                    }
                }
                // Reapplies the same red style to the attributes of the dimension currently chosen
                // in the drop-down.
                if (ddlArticleMatrixAtributesSize.SelectedItem != null)
                {
                    cDimension cd = Dimensions.GetFromID(Convert.ToInt32(ddlArticleMatrixAtributesSize.SelectedValue));
                    if (cd != null)
                    {
                        foreach (ListItem item in ListBoxArticleMatrixAttributesSelected.Items)
                        {
                            cAttribute ca = cd.Attributes.GetFromID(Convert.ToInt32(item.Value));
                            if (ca != null)
                            {
                                if (ca.AlreadyUsedInDatabase)
                                    item.Attributes.Add("style", "color:red");
                            }
                        }
                    }
                }
            }
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Builds the tree from the database when Session holds none, or on the first request of an
        /// Insert or Clone; otherwise it reuses the Session tree. Every company dimension is added
        /// with its attributes. Then the article's own dimension rows, taken in position order, set
        /// positions and LastExibitionOrder. In Update mode each row's ID is kept as
        /// OriginalArticleDimensionID; in Insert or Clone mode those dimensions are marked
        /// Inserted, with the Final* copy set to match.
        /// </summary>
        private void LoadDimensions()
        {
            if (Session[ArticleMatrixEdit.SESSION_NAME_ARTICLEDIMENSIONS] == null
                || ((!IsPostBack) && (PageOperation == ePageOperation.Insert || PageOperation == ePageOperation.Clone)))
            {
                foreach (DorneTia.Dimension dim in CompanyDatabase.Dimensions)
                {
                    Dimensions.Add(dim.ID, new cDimension()
                        {
                            ID = dim.ID,
                            Designation = dim.Designation,
                            IsActive = dim.IsActive
                        });

                    // Attributes are loaded per dimension, and in Update mode this also sets the
                    // AlreadyUsedInDatabase flags.
                    LoadAttributes(Dimensions.GetFromID(dim.ID));
                }
                
                if (PageOperationID.HasValue)
                {
                    foreach (ArticleDimension ad in CompanyDatabase.ArticleDimensions.Where<ArticleDimension>(ad => ad.ArticleID == PageOperationID).OrderBy(ad => ad.ExibitionOrder))
                    {
                        cDimension Dimension = Dimensions.GetFromID(ad.DimensionID);
                        if (PageOperation == ePageOperation.Update)
                            Dimension.OriginalArticleDimensionID = ad.ID;
                        else
                        {
                            Dimension.Status = eObjectStatus.Inserted;
                            Dimension.FinalStatus = Dimension.Status;
                        }

                        Dimension.ExibitionOrder = ad.ExibitionOrder;
                        Dimension.FinalExibitionOrder = ad.ExibitionOrder;
                        // Tracks the highest stored position. Example: rows at positions 1, 2 and
                        // 3 leave LastExibitionOrder at 3.
                        if (Dimension.ExibitionOrder > Dimensions.LastExibitionOrder)
                            Dimensions.LastExibitionOrder = Dimension.ExibitionOrder;
                    }
                }
                
                Session[ArticleMatrixEdit.SESSION_NAME_ARTICLEDIMENSIONS] = Dimensions;
            }
            else
            {
                Dimensions = (cDimensions)Session[ArticleMatrixEdit.SESSION_NAME_ARTICLEDIMENSIONS];
                // On a first request that reuses the Session tree, working values are reset to the
                // last confirmed ones, so edits left unconfirmed by Exit are dropped.
                if (!IsPostBack)
                    UpdateDimensionWithValues();
            }
        }

        /// <summary>
        /// Replaces the dimension's attributes with all company attributes of that dimension,
        /// sorted by designation, then marks those the article uses as Used, with FinalUsed set to
        /// match. In Update mode it keeps the article row ID and checks the nine attribute columns
        /// of the article's matrix rows. A match flags the attribute, its dimension and the whole
        /// collection as already used, which locks dimension editing for the page. In Insert or
        /// Clone mode the used attributes are marked Inserted.
        /// </summary>
        private void LoadAttributes(cDimension dimension)
        {
            dimension.Attributes = new cAttributes();
            foreach (DimensionAttribute da in CompanyDatabase.DimensionAttributes.Where(da => da.DimensionID == dimension.ID).OrderBy(da => da.Designation))
            {
                dimension.Attributes.Add(da.ID, new cAttribute()
                    {
                        ID = da.ID,
                        Designation = da.Designation,
                        IsActive = da.IsActive
                    });
            }

            if (PageOperationID.HasValue)
            {
                foreach (ArticleDimensionAttribute ada in CompanyDatabase.ArticleDimensionAttributes.Where(ada => ada.ArticleID == PageOperationID && ada.DimensionAttribute.DimensionID == dimension.ID))
                {
                    cAttribute attribute = dimension.Attributes.GetFromID(ada.DimensionAttributeID);
                    attribute.Used = true;
                    attribute.FinalUsed = attribute.Used;
                    if (PageOperation == ePageOperation.Update)
                    {
                        attribute.OriginalID = ada.ID;
                        // A matrix row has nine attribute columns, which matches the limit of 9
                        // dimensions in use checked in AddSelectedDimensions.
                        if (CompanyDatabase.ArticleMatrixes.Where(am => am.ArticleID == PageOperationID && (am.DimensionAttribute1ID == ada.DimensionAttributeID || am.DimensionAttribute2ID == ada.DimensionAttributeID || am.DimensionAttribute3ID == ada.DimensionAttributeID || am.DimensionAttribute4ID == ada.DimensionAttributeID || am.DimensionAttribute5ID == ada.DimensionAttributeID || am.DimensionAttribute6ID == ada.DimensionAttributeID || am.DimensionAttribute7ID == ada.DimensionAttributeID || am.DimensionAttribute8ID == ada.DimensionAttributeID || am.DimensionAttribute9ID == ada.DimensionAttributeID)).Any())
                        {
                            Dimensions.AlreadyUsedInDatabase = true;
                            attribute.AlreadyUsedInDatabase = true;
                            dimension.AlreadyUsedInDatabase = true;
                        }
                    }
                    else
                    {
                        attribute.Status = eObjectStatus.Inserted;
                        attribute.FinalStatus = attribute.Status;
                    }
                }
            }
        }

        /// <summary>
        /// Switching the drop-down to another dimension rebuilds both attribute lists and clears
        /// the old highlight flags.
        /// </summary>
        protected void ddlArticleMatrixAtributesSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateAttributes(true);
        }
        /// <summary>
        /// Run by Confirm. Copies every working value into its Final* counterpart, so the current
        /// edits become the state that UpdateDimensionWithValues restores.
        /// </summary>
        private void UpdateDimensionOriginalValues()
        {
            foreach (cDimension dim in Dimensions.List.Values)
            {
                foreach (cAttribute ca in dim.Attributes.List.Values)
                {
                    ca.FinalUsed = ca.Used;
                    ca.FinalStatus = ca.Status;
                }
                dim.FinalExibitionOrder = dim.ExibitionOrder;
                dim.FinalStatus = dim.Status;
            }
        }
        /// <summary>
        /// Reverse of UpdateDimensionOriginalValues: restores working values from the Final* ones,
        /// recomputes LastExibitionOrder as the highest confirmed position, and clears all
        /// highlight flags. Example: with confirmed positions 1 and 2, a third dimension added
        /// without confirming, and not in use when last confirmed, goes back to position 0, and
        /// LastExibitionOrder becomes 2.
        /// </summary>
        private void UpdateDimensionWithValues()
        {
            // Reset first so that the maximum taken in the loop starts from zero.
            Dimensions.LastExibitionOrder = 0;
            foreach (cDimension dim in Dimensions.List.Values)
            {
                foreach (cAttribute ca in dim.Attributes.List.Values)
                {
                    ca.Used = ca.FinalUsed;
                    ca.Status = ca.FinalStatus;
                }
                dim.Attributes.ResetListboxSelection();
                dim.ExibitionOrder = dim.FinalExibitionOrder;
                if (dim.FinalExibitionOrder > Dimensions.LastExibitionOrder)
                    Dimensions.LastExibitionOrder = dim.FinalExibitionOrder;
                dim.Status = dim.FinalStatus;
            }
            Dimensions.ResetListboxSelection();
        }
        /// <summary>
        /// Refills both attribute list boxes for the dimension chosen in the drop-down. Used
        /// attributes go to the selected list, in red when a matrix row already uses them, and the
        /// rest go to the other list. Inactive attributes appear only in Update mode and only while
        /// used. With resetListboxSelection false, the highlight flags set by the add or remove
        /// methods are kept and applied again. Nothing happens when the drop-down is empty, as it
        /// is when no dimension is in use.
        /// </summary>
        private void UpdateAttributes(bool resetListboxSelection)
        {
            if (ddlArticleMatrixAtributesSize.SelectedItem != null)
            {
                ListBoxArticleMatrixAttributesSelected.Items.Clear();
                ListBoxArticleMatrixAttributesNotSelected.Items.Clear();

                cDimension dimension = Dimensions.GetFromID(Convert.ToInt32(ddlArticleMatrixAtributesSize.SelectedItem.Value));
                if (dimension != null)
                {
                    if (resetListboxSelection)
                        dimension.Attributes.ResetListboxSelection();

                    foreach (cAttribute a in dimension.Attributes.List.Values)
                    {
                        if (a.IsActive || (PageOperation == ePageOperation.Update && a.Used))
                        {
                            if (a.Used)
                            {
                                var item = new ListItem(a.Designation, a.ID.ToString());
                                if (a.AlreadyUsedInDatabase)
                                    item.Attributes.Add("style", "color:red");

                                ListBoxArticleMatrixAttributesSelected.Items.Add(item);
                            }
                            else
                                ListBoxArticleMatrixAttributesNotSelected.Items.Add(new ListItem(a.Designation, a.ID.ToString()));
                        }
                    }
                    // Selection is restored after both lists are filled because FindByValue needs
                    // the item to exist. An attribute with ListBoxSelected set that the visibility
                    // filter above hid is skipped.
                    foreach (cAttribute a in dimension.Attributes.List.Values)
                    {
                        if (a.ListBoxSelected)
                        {
                            ListItem found = a.Used
                                ? ListBoxArticleMatrixAttributesSelected.Items.FindByValue(a.ID.ToString())
                                : ListBoxArticleMatrixAttributesNotSelected.Items.FindByValue(a.ID.ToString());
                            if (found != null)
                                found.Selected = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds both dimension list boxes and the attribute drop-down from the tree, then the
        /// attribute lists. Unused dimensions go to the not-selected list, sorted by designation.
        /// Used ones go to the selected list and to the drop-down in position order, so both show
        /// the same entries. Inactive dimensions appear only in Update mode, and only when a matrix
        /// row already uses them. After each list is filled, the highlight flags are copied to item
        /// selection.
        /// </summary>
        private void BindForm()
        {
            ListBoxArticleMatrixDimensionsSelected.Items.Clear();
            ListBoxArticleMatrixDimensionsNotSelected.Items.Clear();
            ddlArticleMatrixAtributesSize.Items.Clear();

            foreach (cDimension dim in Dimensions.List.Values.Where(dim => dim.ExibitionOrder == 0).OrderBy(dim => dim.Designation))
            {
                if (dim.IsActive || (PageOperation == ePageOperation.Update && dim.AlreadyUsedInDatabase))
                    ListBoxArticleMatrixDimensionsNotSelected.Items.Add(new ListItem(dim.Designation, dim.ID.ToString()));
            }
            foreach (ListItem item in ListBoxArticleMatrixDimensionsNotSelected.Items)
            {
                cDimension cd = Dimensions.GetFromID(Convert.ToInt16(item.Value));
                if (cd != null)
                {
                    if (cd.ListBoxSelected)
                        item.Selected = true;
                }
            }
            foreach (cDimension dim in Dimensions.List.Values.Where(dim => dim.ExibitionOrder > 0).OrderBy(dim => dim.ExibitionOrder))
            {
                if (dim.IsActive || (PageOperation == ePageOperation.Update && dim.AlreadyUsedInDatabase))
                {
                    var item = new ListItem(dim.Designation, dim.ID.ToString());
                    if (dim.AlreadyUsedInDatabase)
                        item.Attributes.Add("style", "color:red");

                    ListBoxArticleMatrixDimensionsSelected.Items.Add(item);
                    ddlArticleMatrixAtributesSize.Items.Add(new ListItem(dim.Designation, dim.ID.ToString()));
                }
            }
            foreach (ListItem item in ListBoxArticleMatrixDimensionsSelected.Items)
            {
                cDimension cd = Dimensions.GetFromID(Convert.ToInt16(item.Value));
                if (cd != null)
                {
                    if (cd.ListBoxSelected)
                        item.Selected = true;
                }
            }
            // UpdateAttributes then shows the drop-down's current entry, which after the Clear
            // above is its first.
            UpdateAttributes(true);
        }
        /// <summary>
        /// Moves every selected dimension from the not-selected list into use, appending each at
        /// the end in list order. The count check runs before any change, so a selection that would
        /// go past 9 adds nothing. Example: 7 in use plus 3 selected gives 10, which only shows a
        /// warning. Afterwards the item now sitting at the last removed index, or the last item if
        /// that index fell off the end, is flagged for highlight.
        /// </summary>
        private void AddSelectedDimensions()
        {
            if (!Dimensions.AlreadyUsedInDatabase)
            {
                int selectedItems = 0;
                foreach (ListItem item in ListBoxArticleMatrixDimensionsNotSelected.Items)
                {
                    if (item.Selected)
                        selectedItems++;
                }
                if (Dimensions.NumberOfDimensionsInUse() + selectedItems <= 9)
                {
                    if (ListBoxArticleMatrixDimensionsNotSelected.SelectedItem != null)
                    {
                        Dimensions.ResetListboxSelection();
                        int lastPosition = 0;
                        for (int i = 0; i < ListBoxArticleMatrixDimensionsNotSelected.Items.Count; i++)
                        {
                            ListItem item = ListBoxArticleMatrixDimensionsNotSelected.Items[i];
                            if (item.Selected)
                            {
                                Dimensions.ChangeDimension(Convert.ToInt32(item.Value), true);
                                ListBoxArticleMatrixDimensionsNotSelected.Items.Remove(item);
                                lastPosition = i;
                                // Removing an item shifts the later items down one index, so i
                                // steps back to check the item that moved into this slot.
                                i--;
                            }
                        }
                        // Example: in [A, B, C, D] with B and D selected, B is removed at index 1
                        // and D at index 2, leaving [A, C]. lastPosition 2 is clamped to 1, so C
                        // is highlighted. An emptied list gives -1 and no highlight.
                        if (lastPosition >= ListBoxArticleMatrixDimensionsNotSelected.Items.Count)
                            lastPosition = ListBoxArticleMatrixDimensionsNotSelected.Items.Count - 1;
                        if (lastPosition > -1)
                        {
                            cDimension cd = Dimensions.GetFromID(Convert.ToInt32(ListBoxArticleMatrixDimensionsNotSelected.Items[lastPosition].Value));
                            if (cd != null)
                            {
                                cd.ListBoxSelected = true;
                            }
                        }
                        // Written back before rebinding so that the next request sees the change.
                        Session[ArticleMatrixEdit.SESSION_NAME_ARTICLEDIMENSIONS] = Dimensions;
                        BindForm();
                    }
                }
                else
                {
                    wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("ArticleMatrixAtention"), Resource.GetFormatedString("ArticleMatrixDimensionMaximumAchived", new object[] { (byte)9 }), false);
                }
            }
            else
            {
                wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("ArticleMatrixAtention"), Resource.GetString("ArticleMatrixCantChangeDimensionsAlreadyInUse"), false);
            }
        }
        /// <summary>
        /// The same pattern as AddSelectedDimensions, run in reverse. Each selected dimension in
        /// use is taken out through ChangeDimension, which closes the gap in positions, and the
        /// neighbour of the last removed item is highlighted. No limit applies here.
        /// </summary>
        private void RemoveSelectedDimensions()
        {
            if (!Dimensions.AlreadyUsedInDatabase)
            {
                if (ListBoxArticleMatrixDimensionsSelected.SelectedItem != null)
                {
                    Dimensions.ResetListboxSelection();
                    int lastPosition = 0;
                    for (int i = 0; i < ListBoxArticleMatrixDimensionsSelected.Items.Count; i++)
                    {
                        ListItem item = ListBoxArticleMatrixDimensionsSelected.Items[i];
                        if (item.Selected)
                        {
                            Dimensions.ChangeDimension(Convert.ToInt32(item.Value), false);
                            ListBoxArticleMatrixDimensionsSelected.Items.Remove(item);
                            lastPosition = i;
                            i--;
                        }
                    }
                    if (lastPosition >= ListBoxArticleMatrixDimensionsSelected.Items.Count)
                        lastPosition = ListBoxArticleMatrixDimensionsSelected.Items.Count - 1;
                    if (lastPosition > -1)
                    {
                        cDimension cd = Dimensions.GetFromID(Convert.ToInt32(ListBoxArticleMatrixDimensionsSelected.Items[lastPosition].Value));
                        if (cd != null)
                        {
                            cd.ListBoxSelected = true;
                        }
                    }
                    Session[ArticleMatrixEdit.SESSION_NAME_ARTICLEDIMENSIONS] = Dimensions;
                    BindForm();
                }
            }
            else
            {
                wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("ArticleMatrixAtention"), Resource.GetString("ArticleMatrixCantChangeDimensionsAlreadyInUse"), false);
            }
        }
        /// <summary>
        /// Moves each selected dimension up one place, going from top to bottom, so a selected
        /// block moves up together. Nothing moves when none or all of the items are selected.
        /// Example: with A1, B2, C3, D4 and B and C selected, B swaps with A, then C swaps with A,
        /// giving B, C, A, D.
        /// </summary>
        private void MoveSelectedDimensionsExibitionOrderUp()
        {
            if (!Dimensions.AlreadyUsedInDatabase)
            {
                int selectedItems = 0;
                foreach (ListItem item in ListBoxArticleMatrixDimensionsSelected.Items)
                {
                    if (item.Selected)
                        selectedItems++;
                }
                if (selectedItems > 0 && selectedItems < ListBoxArticleMatrixDimensionsSelected.Items.Count)
                {
                    Dimensions.ResetListboxSelection();
                    foreach (ListItem item in ListBoxArticleMatrixDimensionsSelected.Items)
                    {
                        // The selected list is filled in position order by BindForm, so list order
                        // is position order.
                        if (item.Selected)
                            Dimensions.ChangeExibitionOrderUp(Convert.ToInt32(item.Value));
                    }
                    Session[ArticleMatrixEdit.SESSION_NAME_ARTICLEDIMENSIONS] = Dimensions;
                    BindForm();
                }
            }
            else
            {
                wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("ArticleMatrixAtention"), Resource.GetString("ArticleMatrixCantChangeDimensionsAlreadyInUse"), false);
            }
        }
        /// <summary>
        /// Mirror of the up move. It walks the list from bottom to top so the lower selected item
        /// moves first and a selected block moves down together. Example: with A1, B2, C3, D4 and B
        /// and C selected, C swaps with D, then B swaps with D, giving A, D, B, C.
        /// </summary>
        private void MoveSelectedDimensionsExibitionOrderDown()
        {
            if (!Dimensions.AlreadyUsedInDatabase)
            {
                int selectedItems = 0;
                foreach (ListItem item in ListBoxArticleMatrixDimensionsSelected.Items)
                {
                    if (item.Selected)
                        selectedItems++;
                }
                if (selectedItems > 0 && selectedItems < ListBoxArticleMatrixDimensionsSelected.Items.Count)
                {
                    Dimensions.ResetListboxSelection();
                    for (int i = (ListBoxArticleMatrixDimensionsSelected.Items.Count - 1); i >= 0; i--)
                    {
                        ListItem item = ListBoxArticleMatrixDimensionsSelected.Items[i];
                        if (item.Selected)
                            Dimensions.ChangeExibitionOrderDown(Convert.ToInt32(item.Value));
                    }
                    Session[ArticleMatrixEdit.SESSION_NAME_ARTICLEDIMENSIONS] = Dimensions;
                    BindForm();
                }
            }
            else
            {
                wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("ArticleMatrixAtention"), Resource.GetString("ArticleMatrixCantChangeDimensionsAlreadyInUse"), false);
            }
        }
        /// <summary>
        /// Marks each selected unused attribute of the drop-down's dimension as Used and removes it
        /// from the not-selected list. An attribute with an existing article row goes back to
        /// Unchanged, undoing a Deleted mark from RemoveSelectedDimensionAttributes; the others
        /// become Inserted. Unlike the dimension methods, this still runs when matrix rows already
        /// exist. Moved attributes stay highlighted in the selected list, and the item that took
        /// the last removed one's place is highlighted too.
        /// </summary>
        private void AddSelectedDimensionAttributes()
        {
            if (ListBoxArticleMatrixAttributesNotSelected.SelectedItem != null)
            {
                cDimension dim = Dimensions.GetFromID(Convert.ToInt32(ddlArticleMatrixAtributesSize.SelectedItem.Value));
                if (dim != null)
                {
                    dim.Attributes.ResetListboxSelection();
                    int lastPosition = 0;

                    for (int i = 0; i < ListBoxArticleMatrixAttributesNotSelected.Items.Count; i++)
                    {
                        ListItem item = ListBoxArticleMatrixAttributesNotSelected.Items[i];
                        if (item.Selected)
                        {
                            cAttribute ca = dim.Attributes.GetFromID(Convert.ToInt32(ListBoxArticleMatrixAttributesNotSelected.Items[i].Value));
                            if (ca != null)
                            {
                                ca.Used = true;
                                if (ca.OriginalID > 0)
                                    ca.Status = eObjectStatus.Unchanged;
                                else
                                    ca.Status = eObjectStatus.Inserted;

                                ca.ListBoxSelected = true;
                                ListBoxArticleMatrixAttributesNotSelected.Items.Remove(item);
                                lastPosition = i;
                                i--;
                            }
                            else
                            {
                                wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("ArticleMatrixAtention"), Resource.GetString("ArticleMatrixCantRemoveDimensionAttribute"), false);
                            }
                        }
                    }
                    if (lastPosition >= ListBoxArticleMatrixAttributesNotSelected.Items.Count)
                        lastPosition = ListBoxArticleMatrixAttributesNotSelected.Items.Count - 1;
                    if (lastPosition > -1)
                    {
                        cAttribute cd = dim.Attributes.GetFromID(Convert.ToInt32(ListBoxArticleMatrixAttributesNotSelected.Items[lastPosition].Value));
                        if (cd != null)
                        {
                            cd.ListBoxSelected = true;
                        }
                    }
                }
                Session[ArticleMatrixEdit.SESSION_NAME_ARTICLEDIMENSIONS] = Dimensions;
                // Rebuilds with false so the highlight flags set above are not cleared.
                UpdateAttributes(false);
            }
        }
        /// <summary>
        /// Reverse of the add: each selected used attribute becomes unused. It is marked Deleted if
        /// it has an existing article row, and Unchanged if it has none, since there is nothing to
        /// delete. An attribute referenced by matrix rows stays where it is and shows a warning,
        /// while the other selected attributes are still removed. firstItemRemoved ends as the
        /// index of the last removal and is clamped in the same way as in AddSelectedDimensions.
        /// </summary>
        private void RemoveSelectedDimensionAttributes()
        {
            if (ListBoxArticleMatrixAttributesSelected.SelectedItem != null)
            {
                cDimension dim = Dimensions.GetFromID(Convert.ToInt32(ddlArticleMatrixAtributesSize.SelectedItem.Value));
                if (dim != null)
                {
                    dim.Attributes.ResetListboxSelection();
                    int firstItemRemoved = 0;

                    for (int i = 0; i < ListBoxArticleMatrixAttributesSelected.Items.Count; i++)
                    {
                        ListItem item = ListBoxArticleMatrixAttributesSelected.Items[i];
                        if (item.Selected)
                        {
                            cAttribute ca = dim.Attributes.GetFromID(Convert.ToInt32(ListBoxArticleMatrixAttributesSelected.Items[i].Value));
                            if (ca != null)
                            {
                                if (!ca.AlreadyUsedInDatabase)
                                {
                                    ca.Used = false;
                                    if (ca.OriginalID > 0)
                                        ca.Status = eObjectStatus.Deleted;
                                    else
                                        ca.Status = eObjectStatus.Unchanged;

                                    ca.ListBoxSelected = true;

                                    ListBoxArticleMatrixAttributesSelected.Items.Remove(item);
                                    firstItemRemoved = i;
                                    i--;
                                }
                                else
                                {
                                    wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("ArticleMatrixAtention"), Resource.GetString("ArticleMatrixCantRemoveDimensionAttribute"), false);
                                }
                            }
                        }
                    }

                    if (firstItemRemoved >= ListBoxArticleMatrixAttributesSelected.Items.Count)
                        firstItemRemoved = ListBoxArticleMatrixAttributesSelected.Items.Count - 1;
                    if (firstItemRemoved > -1)
                    {
                        cAttribute cd = dim.Attributes.GetFromID(Convert.ToInt32(ListBoxArticleMatrixAttributesSelected.Items[firstItemRemoved].Value));
                        if (cd != null)
                        {
                            cd.ListBoxSelected = true;
                        }
                    }
                }
                Session[ArticleMatrixEdit.SESSION_NAME_ARTICLEDIMENSIONS] = Dimensions;
                UpdateAttributes(false);
            }
        }

        /// <summary>
        /// Routes the command string each button was given in InitButton; the cancel button carries
        /// "Exit". Exit closes without copying, which leaves the working values in Session until a
        /// later first request restores or rebuilds the tree. Confirm copies them into the Final*
        /// values before closing. An unknown command does nothing.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "AddDimension":
                    {
                        AddSelectedDimensions();
                        break;
                    }
                case "RemoveDimension":
                    {
                        RemoveSelectedDimensions();
                        break;
                    }
                case "DimensionUp":
                    {
                        MoveSelectedDimensionsExibitionOrderUp();
                        break;
                    }
                case "DimensionDown":
                    {
                        MoveSelectedDimensionsExibitionOrderDown();
                        break;
                    }
                case "AddAttribute":
                    {
                        AddSelectedDimensionAttributes();
                        break;
                    }
                case "RemoveAttribute":
                    {
                        RemoveSelectedDimensionAttributes();
                        break;
                    }
                case "Exit":
                    {
                        Window.Close();
                        break;
                    }
                case "Confirm":
                    {
                        UpdateDimensionOriginalValues();
                        Window.Close();
                        break;
                    }
            }
        }


    }
}
