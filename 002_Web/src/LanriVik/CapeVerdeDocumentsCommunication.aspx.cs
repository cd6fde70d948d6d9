/*
 * Lists document communication queue rows from ViewCVDocumentsCommunications in wucFileList1. The
 * user can tick rows, reset their retry counters, and open the reason or event log windows. Ticked
 * row IDs are kept in a HashSet held in Session across postbacks. Row checkboxes and reset links
 * do not post back on their own: their client script writes a "type|content" string into hfContent
 * and then fires lbCustomPostBack, whose handler parses it. A reset goes through a Yes/No
 * MessageBox whose Yes action is lbResetNumberOfTriesConfirmation, which rereads hfContent to
 * choose between one row and the whole selection.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Unit = System.Web.UI.WebControls.Unit;
using Web.BusinessFunctions;
using static Web.CV.Middleware;
using Web.WebUserControls;
using DorneTia;

namespace Web.LanriVik
{
    public partial class CapeVerdeDocumentsCommunication : WebUIBasePage
    {
        /* Constantes */
        public const string SESSION_NAME_CAPE_VERDE_DOCUMENTSCOMMUNICATION_SELECTED = "SessionCapeVerdeDocumentsCommunicationSelected";

        /// <summary>
        /// IDs of the ticked queue rows. On the first request this empty instance is put into
        /// Session. On postbacks the field is replaced by the instance held there, and the checkbox
        /// handler, MarkAll and the reset confirmation all act on that object.
        /// </summary>
        private HashSet<int> hsDocumentHeaderCVQueuesIDs = new HashSet<int>();

        /* Propriedades */
        public override string PageOptionID { get { return "utilsCapeVerdeDocumentsCommunication"; } }

        /* Eventos */
        protected override void OnInit(EventArgs e)
        {
            // base
            base.OnInit(e);

            // Subscribed on every request, because handlers attached to one page instance do not
            // carry over to the next request.
            wucFileList1.OnCommand += wucFileList1_ControlCommand;

            // A missing session entry on a postback is treated like a first load, so the selection
            // restarts empty instead of casting null.
            if (!IsPostBack || Session[SESSION_NAME_CAPE_VERDE_DOCUMENTSCOMMUNICATION_SELECTED] == null)
            {
                Session[SESSION_NAME_CAPE_VERDE_DOCUMENTSCOMMUNICATION_SELECTED] = hsDocumentHeaderCVQueuesIDs;
            }
            else
            {
                hsDocumentHeaderCVQueuesIDs = (HashSet<int>)Session[SESSION_NAME_CAPE_VERDE_DOCUMENTSCOMMUNICATION_SELECTED];
            }

            if (!IsPostBack)
            {
                // The extra buttons are registered only on the first request. Their command names
                // CheckAll, UncheckAll, Clear and SetReason are the ItemID values switched on in
                // wucFileList1_ControlCommand.
                wucFileList1.AddExtraButton(Resource.GetString("CheckAll"), "CheckAll", new Unit(120, UnitType.Pixel), 1, wucFileList.eExtraButtonAlign.Left);
                wucFileList1.AddExtraButton(Resource.GetString("UncheckAll"), "UncheckAll", new Unit(120, UnitType.Pixel), 1, wucFileList.eExtraButtonAlign.Left);

                wucFileList1.AddExtraButton(Resource.GetString("CapeVerdeDocumentsQueueResetTries"), "Clear", new Unit(120, UnitType.Pixel), 1, wucFileList.eExtraButtonAlign.Left);
                wucFileList1.AddExtraButton(Resource.GetString("CapeVerdeDocumentsQueueSetReason"), "SetReason", new Unit(120, UnitType.Pixel), 1, wucFileList.eExtraButtonAlign.Left);
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Clears the previous request's message, so a warning raised by the command handler
            // shows only in the response it was raised for.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // Field setup runs only on the first request. The hidden ID field supplies the row
                // ID that RowDataBound puts into the checkbox and reset-link postback strings.
                wucFileList1.AddField(new cListField
                {
                    DataField = "ID",
                    Visible = false,
                    FieldType = typeof(int)
                });
                // This unbound custom-content cell is filled in RowDataBound with a CheckBox whose
                // state comes from hsDocumentHeaderCVQueuesIDs.
                wucFileList1.AddField(new cListField
                {
                    HeaderText = "",
                    DataField = "IsChecked",
                    Sortable = false,
                    Visible = true,
                    CellDrawEvent = false,
                    FieldType = typeof(int),
                    Bounded = false,
                    InFilter = false,
                    HAlign = HorizontalAlign.Center,
                    Width = new Unit(20, UnitType.Pixel),
                    HasCustomContent = true
                }).ClickEvent = false;
                wucFileList1.AddField("DocumentTypeDesignation", Resource.GetString("DocumentIssueDocumenTypeDesignation"), false, new Unit(120, UnitType.Pixel), HorizontalAlign.Left);
                wucFileList1.AddField("DocumentNumber", Resource.GetString("DocumentIssueDocumentNumber"), false, new Unit(95, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(string)).InFilterStringEqual = true;
                wucFileList1.AddField("DocumentNumberPartNumber", Resource.GetString("DocumentIssueDocumentNumberWithoutSerial"), false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(long));
                wucFileList1.AddField("DocumentDate", Resource.GetString("DocumentIssueDocumentDate"), false, new Unit(100, UnitType.Pixel), HorizontalAlign.Center, "{0:d} {0:t}", "", true, typeof(DateTime));
                wucFileList1.AddField("CommunicationDate", Resource.GetString("CapeVerdeDocumentsQueueCommunicationDate"), false, new Unit(100, UnitType.Pixel), HorizontalAlign.Center, "{0:d} {0:t}", "", true, typeof(DateTime));
                // IssueMode and ResetTries are unbound and have click events off. Their cell text
                // is written in RowDataBound from the auxiliary values and the retry count.
                cListField MyField = wucFileList1.AddField("IssueMode", Resource.GetString("CapeVerdeDocumentsQueueIssueMode"), false, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(DateTime));
                MyField.Bounded = false;
                MyField.ClickEvent = false;
                wucFileList1.AddField("NumberOfRetries", Resource.GetString("CapeVerdeDocumentsQueueNumberOfRetries"), false, new Unit(120, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(int));
                cListField MyField2 = wucFileList1.AddField("ResetTries", Resource.GetString("CapeVerdeDocumentsQueueResetTries"), false, new Unit(50, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string));
                MyField2.Bounded = false;
                MyField2.ClickEvent = false;
                // ----------------------------------- auxiliary fields
                wucFileList1.AddField("IsDeleted", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(bool));
                // These fields have no header text. RowDataBound reads DocumentTypeCode, the
                // number parts, DocumentSerialID, and the queue and info issue mode and reason
                // values by these names from each row's data item.
                wucFileList1.AddField("DocumentTypeCode", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(string));
                wucFileList1.AddField("DocumentNumberPartSerial", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int));
                wucFileList1.AddField("DocumentSerialID", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int));
                wucFileList1.AddField("QueueIssueMode", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(byte?));
                wucFileList1.AddField("InfoIssueMode", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(byte?));
                wucFileList1.AddField("QueueReasonTypeCode", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(byte?));
                wucFileList1.AddField("QueueReasonTypeDescription", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(string));
                wucFileList1.AddField("InfoReasonTypeCode", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(byte?));
                wucFileList1.AddField("InfoReasonTypeDescription", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(string));

                // Configuração da lista e carregamento dos dados
                wucFileList1.DefaultFilterField = "DocumentNumberPartNumber";
                wucFileList1.ForceShowFilter = true;
                wucFileList1.AutoSelectIfOnlyOneAfterFilter = false;
                wucFileList1.InitList("ViewCVDocumentsCommunications", "DocumentDate", "ID", false, false, true, "", 10, new Unit(100, UnitType.Percentage));
            }

            // Attached on every request, including postbacks, so rows bound during a postback,
            // such as after UpdateFileList, are rewritten too.
            wucFileList1.OnRowDataBound += RowDataBound;
        }

        /// <summary>
        /// Rewrites each bound row. It marks deleted rows, adds the selection checkbox, joins the
        /// type code and designation, formats the document number, builds the issue mode link with
        /// its reason tooltip or missing-reason warning, and adds a reset link when retries are
        /// above zero.
        /// </summary>
        private void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (Convert.ToBoolean(DataBinder.Eval(e.Row.DataItem, "IsDeleted")))
            {
                e.Row.CssClass += " FileListDeletedRow";
                // The mouse-out script receives the full class string, which now includes
                // FileListDeletedRow, so the deleted styling is restored when the pointer leaves.
                e.Row.Attributes["onmouseout"] = "FileListHighLight(this, false, '" + e.Row.CssClass + "');";
            }

            CheckBox cb = new CheckBox();
            cb.Checked = hsDocumentHeaderCVQueuesIDs.Contains((int)DataBinder.Eval(e.Row.DataItem, "ID"));
            // Example for row ID 42: ticking the box sets hfContent to "C|42,true" and posts back
            // through lbCustomPostBack. There GetPostbackContent splits on '|' into type C and
            // content "42,true".
            string postbackScript = string.Format("document.getElementById('{2}').value='{1},'+this.checked;{0}", ClientScript.GetPostBackEventReference(lbCustomPostBack, ""), ConstructPostbackContent("C", DataBinder.Eval(e.Row.DataItem, "ID")), hfContent.ClientID);
            cb.Attributes.Add("onclick", postbackScript);
            e.Row.Cells[eColumn.IsChecked].Controls.Add(cb);

            e.Row.Cells[eColumn.DocumentTypeDesignation].Text = string.Format("{0} - {1}", DataBinder.Eval(e.Row.DataItem, "DocumentTypeCode"), DataBinder.Eval(e.Row.DataItem, "DocumentTypeDesignation"));
            // One query per row. Single() throws unless exactly one serial matches
            // DocumentSerialID.
            DocumentSerial ds = CompanyDatabase.DocumentSerials.Where(dsl => dsl.ID == (int)DataBinder.Eval(e.Row.DataItem, "DocumentSerialID")).Single();
            // Only serials with a VisualFormat get a reformatted number; otherwise the bound
            // DocumentNumber text stays.
            if (!string.IsNullOrEmpty(ds.VisualFormat))
            {
                BFDocument bfd = new BFDocument(CompanyDatabase, generalConfiguration);
                e.Row.Cells[eColumn.DocumentNumber].Text = bfd.FormatDocumentNumber(ds, (long)DataBinder.Eval(e.Row.DataItem, "DocumentNumberPartNumber"), DataBinder.Eval(e.Row.DataItem, "DocumentNumberPartSerial").ToString(), eDocumentSerialFormatType.Visual);
            }

            IssueMode? queueIssueMode = null;
            if (DataBinder.Eval(e.Row.DataItem, "QueueIssueMode") != null)
            {
                queueIssueMode = (IssueMode)(Byte)DataBinder.Eval(e.Row.DataItem, "QueueIssueMode");
            }
            IssueMode? infoIssueMode = null;
            if (DataBinder.Eval(e.Row.DataItem, "InfoIssueMode") != null)
            {
                infoIssueMode = (IssueMode)(Byte)DataBinder.Eval(e.Row.DataItem, "InfoIssueMode");
            }
            // The queue row's issue mode wins, and the info value is used only when the queue one
            // is null. With both null, the IssueMode cell is left untouched.
            var issueMode = queueIssueMode ?? infoIssueMode;
            if (issueMode != null)
            {
                string reasonDescription = "";
                string warningIconCode = "";
                // Only the queue reason code is consulted. Any code other than Other maps to a
                // resource string keyed by its valued string. Other uses the free-text
                // QueueReasonTypeDescription, or stays empty when that is null.
                if (DataBinder.Eval(e.Row.DataItem, "QueueReasonTypeCode") != null)
                {
                    eCVReasonTypeCode reasonTypeCode = (eCVReasonTypeCode)(Byte)DataBinder.Eval(e.Row.DataItem, "QueueReasonTypeCode");
                    if (reasonTypeCode != eCVReasonTypeCode.Other)
                    {
                        reasonDescription = Resource.GetString("CapeVerdeReasonTypeDescription" + reasonTypeCode.AsValuedString());
                    }
                    else
                    {
                        if (DataBinder.Eval(e.Row.DataItem, "QueueReasonTypeDescription") != null)
                        {
                            reasonDescription = DataBinder.Eval(e.Row.DataItem, "QueueReasonTypeDescription").ToString();
                        }
                    }
                }
                else
                {
                    // With no queue reason code, a warning icon is appended after the link. Like
                    // the link, it calls ShowInfo with the row ID.
                    warningIconCode = string.Format("&nbsp;<a href='#' title='{0}'onclick='event.cancelBubble = true; ShowInfo({2},1); return(false);'><img src='{1}warningSmall.png'/></a>", Resource.GetString("CapeVerdeReasonTypeMissing"), CurrentSession.Style.ImagesPath, (int)DataBinder.Eval(e.Row.DataItem, "ID"));
                }
                string extraContentIconCode = string.Format("&nbsp;<img src='{0}DocumentIssueExtraContent.png'/>", CurrentSession.Style.ImagesPath);
                // The reason is HTML-encoded because it goes into a title attribute and may be
                // free text. cancelBubble stops the click from bubbling up to the row.
                e.Row.Cells[eColumn.IssueMode].Text = string.Format("<a href='#' title='{0}' onclick='event.cancelBubble = true; ShowInfo({3},1); return(false);'>{1}{2}</a>{4}", HttpUtility.HtmlEncode(reasonDescription), Resource.GetString("CapeVerdeIssueMode" + issueMode.ToString()), extraContentIconCode, (int)DataBinder.Eval(e.Row.DataItem, "ID"), warningIconCode);
            }

            int NumberOfRetries = 0;
            // Reads the count back from the text already rendered in the NumberOfRetries cell.
            // Text that does not parse leaves 0, so no reset link is added.
            int.TryParse(e.Row.Cells[eColumn.NumberOfRetries].Text, out NumberOfRetries);
            if (NumberOfRetries > 0)
            {
                // For row 42 with 3 retries, the link writes "R|42" into hfContent and posts back,
                // which leads to a confirmation for that single row.
                e.Row.Cells[eColumn.ResetTries].Text = string.Format("<a href='#' onclick=\"document.getElementById('{3}').value='{2}';{1}\"><img src='{0}ListOther.gif' /></a>", CurrentSession.Style.ImagesPath, ClientScript.GetPostBackEventReference(lbCustomPostBack, ""), ConstructPostbackContent("R", DataBinder.Eval(e.Row.DataItem, "ID")), hfContent.ClientID);
            }
        }

        /// <summary>
        /// Builds the "type|content" string stored in hfContent. The content must not contain '|',
        /// or GetPostbackContent rejects the value.
        /// </summary>
        private string ConstructPostbackContent(string type, object content)
        {
            return string.Format("{0}|{1}", type, content);
        }
        /// <summary>
        /// Splits hfContent on '|' and succeeds only with exactly two parts. "R|" gives type R with
        /// empty content, while an empty value or extra separators return false with both outputs
        /// empty.
        /// </summary>
        private bool GetPostbackContent(out string type, out string content)
        {
            type = "";
            content = "";
            string[] pbargs = hfContent.Value.Split('|');
            if (pbargs.Length == 2)
            {
                type = pbargs[0];
                content = pbargs[1];
                return true;
            }
            return false;
        }
        /// <summary>
        /// Rebuilds the selection from scratch. Marking takes every ID in
        /// ViewCVDocumentsCommunications, not only the rows on the current page or filter.
        /// </summary>
        private void MarkAll(bool mark)
        {
            hsDocumentHeaderCVQueuesIDs.Clear();
            if (mark)
            {
                foreach (int dcomID in CompanyDatabase.ViewCVDocumentsCommunications.Select(d => d.ID))
                {
                    hsDocumentHeaderCVQueuesIDs.Add(dcomID);
                }
            }
        }


        /// <summary>
        /// Handles the hidden link fired by row checkboxes and reset links. For C, "42,true" adds
        /// 42 and "42,false" removes it, skipping duplicates and absent IDs. For R it only asks for
        /// confirmation. The list is then rebound so checkbox states match the set.
        /// </summary>
        protected void lbCustomPostBack_Click(object sender, EventArgs e)
        {
            string type, content;
            if (GetPostbackContent(out type, out content))
            {
                switch (type)
                {
                    case PBContent.CheckBox:
                        string[] values = content.Split(',');
                        int ID = Convert.ToInt32(values[0]);
                        if (Convert.ToBoolean(values[1]))
                        {
                            if (!hsDocumentHeaderCVQueuesIDs.Contains(ID))
                            {
                                hsDocumentHeaderCVQueuesIDs.Add(ID);
                            }
                        }
                        else if (hsDocumentHeaderCVQueuesIDs.Contains(ID))
                        {
                            hsDocumentHeaderCVQueuesIDs.Remove(ID);
                        }
                        break;

                    case PBContent.ResetNumberOfRetries:
                        AskConfirmationToResetTries();
                        break;
                }
            }

            wucFileList1.UpdateFileList(false);
        }


        /// <summary>
        /// Rereads hfContent to pick the message. Non-empty content means a single row's reset;
        /// empty content (written as "R|" by the Clear button) means the selected documents.
        /// Choosing Yes fires lbResetNumberOfTriesConfirmation.
        /// </summary>
        private void AskConfirmationToResetTries()
        {
            string type, content;
            if (GetPostbackContent(out type, out content))
            {
                MessageBox.Show(this, "CapeVerdeDocumentsQueueConfirmResetTries", "", Resource.GetString(content.HasContent() ? "CapeVerdeDocumentsQueueConfirmResetTries" : "CapeVerdeDocumentsQueueConfirmResetSelectedDocumentsTries"),
                    "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Question, false,
                    new List<MessageBox.cResponseAction>{
                            new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbResetNumberOfTriesConfirmation)});
            }
        }

        /// <summary>
        /// Runs after Yes, while hfContent still holds the request that led here. "R|42" resets
        /// only row 42, while "R|" or any other type resets every selected ID. Non-numeric content
        /// with type R leaves the list empty, so nothing is reset.
        /// </summary>
        protected void lbResetNumberOfTriesConfirmation_Click(object sender, EventArgs e)
        {
            string type, content;
            GetPostbackContent(out type, out content);
            List<int> IDs = new List<int>();
            if (type == PBContent.ResetNumberOfRetries && content.HasContent())
            {
                int ID;
                if (int.TryParse(content, out ID))
                {
                    IDs.Add(ID);
                }
            }
            else
            {
                IDs = hsDocumentHeaderCVQueuesIDs.ToList();
            }

            foreach (int ID in IDs)
            {
                // IDs without a queue row are skipped. Each found row is saved with its own
                // SubmitChanges call.
                var documentHeaderCVQueue = CompanyDatabase.DocumentHeaderCVQueues.Where(dhcvq => dhcvq.ID == ID).SingleOrDefault();
                if (documentHeaderCVQueue != null)
                {
                    documentHeaderCVQueue.NumberOfRetries = 0;
                    CompanyDatabase.SubmitChanges();
                }
            }

            wucFileList1.UpdateFileList(false);
        }


        /// <summary>
        /// Rebinds the list after every command and returns true, so CheckAll and UncheckAll show
        /// at once.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    {
                        // Selecting a row opens its event log entry, but only for users with edit
                        // rights and only when the queue row has an EventLogID.
                        if (PageOptionAccess.CanEdit)
                        {
                            DocumentHeaderCVQueue documentHeaderCVQueue = CompanyDatabase.DocumentHeaderCVQueues.Where(dhcvq => dhcvq.ID == Convert.ToInt32(ItemID)).FirstOrDefault();
                            if (documentHeaderCVQueue != null)
                            {
                                if (documentHeaderCVQueue.EventLogID != null)
                                {
                                    Window.Open("EventViewerEdit", "|EventLogEditTitle", string.Format("LanriVik/EventLogEdit.aspx?id={0}", documentHeaderCVQueue.EventLogID), 600, 400, cWindow.DefaultProperties | cWindow.DefaultPropertiesModal);
                                }
                            }
                        }
                    }
                    break;
                case wucFileList.eCommandType.ExtraButton:
                    switch (ItemID)
                    {
                        case "CheckAll":
                            MarkAll(true);
                            break;
                        case "UncheckAll":
                            MarkAll(false);
                            break;
                        case "Clear":
                            // Clear and SetReason both refuse to act on an empty selection and
                            // show the same warning instead.
                            if (hsDocumentHeaderCVQueuesIDs.Any())
                            {
                                // Empty content marks a reset of the whole selection.
                                // AskConfirmationToResetTries and
                                // lbResetNumberOfTriesConfirmation_Click read it back from
                                // hfContent.
                                hfContent.Value = ConstructPostbackContent("R", "");
                                AskConfirmationToResetTries();
                            }
                            else
                            {
                                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("CapeVerdeDocumentsCommunicationMustSelectSomeDocuments"), false);
                            }
                            break;
                        case "SetReason":
                            if (hsDocumentHeaderCVQueuesIDs.Any())
                            {
                                Window.Open("CapeVerdeDocumentsCommunicationReason", Resource.GetString("CapeVerdeDocumentsQueueSetReasonTitle"),
                                    string.Format("{0}CapeVerdeDocumentsCommunicationReason.aspx", CurrentSession.Path.HTTP.LanriVik),
                                    500, 135, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                            }
                            else
                            {
                                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("CapeVerdeDocumentsCommunicationMustSelectSomeDocuments"), false);
                            }
                            break;
                    }
                    break;
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
            }

            wucFileList1.UpdateFileList(false);
            
            return true;
        }

        /* Constantes e classes auxiliares */
        private class eColumn
        {
            /// <summary>
            /// Cell positions in a grid row that RowDataBound writes into. Adding, removing or
            /// reordering fields in Page_Load shifts which cell each index reaches.
            /// </summary>
            public const int IsChecked = 2;
            public const int DocumentTypeDesignation = 3;
            public const int DocumentNumber = 4;
            public const int CommunicationDate = 7;
            public const int IssueMode = 8;
            public const int NumberOfRetries = 9;
            public const int ResetTries = 10;
        }
        private class PBContent
        {
            /// <summary>
            /// Type prefixes before '|' in hfContent. RowDataBound and the Clear button write the
            /// literals "C" and "R", which must stay equal to these values.
            /// </summary>
            public const string CheckBox = "C";
            public const string ResetNumberOfRetries = "R";
        }
    }
}
