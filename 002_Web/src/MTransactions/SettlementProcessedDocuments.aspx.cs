/*
 * Shows the outcome of a settlement run: the settlements held in session by the processing list,
 * with the document each one generated, plus a summary of documents created, errors and email
 * sending. OnInit loads the settlement set from session before anything else reads it, and the
 * list control reaches the rows through the SettlementsProcessedListValues property, which reloads
 * from session on each read. On the first request Page_Load defines the columns, starts the list
 * and builds the summary message. Selecting a row opens the generated document, and the exit
 * command closes the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Web.UI.WebControls;
using static Web.BusinessFunctions.BFSettlement;
using Web.WebUserControls;
using static Web.Global;

namespace Web.MTransactions
{
    public class SettlementProcessedDocuments : WebUIBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected wucFileList wucFileList1;
        protected wucMessagePanel wucMessagePanel1;

        /// <summary>
        /// Starts as an empty set, so when the session holds nothing under the key the page shows
        /// no rows and a document count of zero.
        /// </summary>
        public cSettlementsToProcess SettlementsProcessed = new cSettlementsToProcess();

        /// <summary>
        /// Reads the session again on every get, so the list control and the document count work
        /// from the object currently in session.
        /// </summary>
        public Dictionary<int, cSettlementToProcess>.ValueCollection SettlementsProcessedListValues { get { LoadSettlementsProcessed(); return SettlementsProcessed.List.Values; } }

        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            // Every branch of the handler returns true.
            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

            // Loaded here so SettlementsProcessed is filled before Page_Load and the command
            // handler use it.
            LoadSettlementsProcessed();
        }

        private void LoadSettlementsProcessed()
        {
            // The key belongs to SettlementProcessingList; when nothing is stored under it, the
            // current set is left unchanged.
            if (Session[SettlementProcessingList.SESSION_NAME_SETTLEMENTS_TO_PROCESS] != null)
            {
                SettlementsProcessed = (cSettlementsToProcess)Session[SettlementProcessingList.SESSION_NAME_SETTLEMENTS_TO_PROCESS];
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // The hidden ID column matches the "ID" key name given to InitList; the command
                // handler converts the returned item ID to an int to look up the settlement.
                wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("ProcessDate", Resource.GetString("SettlementProcessDate"), false, Unit.Pixel(80), HorizontalAlign.Center, "{0:d}", "", true, typeof(System.DateTime), false);
                wucFileList1.AddField("SettlementCode", Resource.GetString("SettlementCode"), false, Unit.Pixel(100), HorizontalAlign.Left, "", "", true, typeof(string), false);
                wucFileList1.AddField("SettlementDesignation", Resource.GetString("SettlementDesignation"), false, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), false);
                wucFileList1.AddField("EntityCode", Resource.GetString("SettlementEntityCode"), false, Unit.Pixel(60), HorizontalAlign.Right, "", "", true, typeof(string), false);
                wucFileList1.AddField("EntityName", Resource.GetString("SettlementEntityName"), false, Unit.Pixel(200), HorizontalAlign.Left, "", "", true, typeof(string), false);
                wucFileList1.AddField("GeneratedDocumentInformation", Resource.GetString("SettlementGeneratedDocumentInformation"), false, Unit.Pixel(200), HorizontalAlign.Left, "", "", true, typeof(string), false);

                // The list control receives this type's base type name and, below, the property
                // name as text, rather than the rows themselves.
                wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;

                // Names SettlementsProcessedListValues as the row source, with ProcessDate and ID
                // as the other field names; the last argument repeats the GeneratedDocumentHeader
                // test used for the count below.
                wucFileList1.InitList("SettlementsProcessedListValues",
                                        "ProcessDate",
                                        "ID",
                                        false,
                                        false,
                                        false,
                                        null,
                                        10,
                                        Unit.Percentage(100),
                                        false,
                                        true,
                                        "GeneratedDocumentHeader!=null");

                // Success counts as sent, while both Error and IncorrectConfiguration count as
                // failures; any other email state affects neither flag.
                bool hasEmailsSended = SettlementsProcessed.List.Values.Where(sp => sp.EmailSendResult == eEmailSendResult.Success).Any();
                bool hasEmailsErrors = SettlementsProcessed.List.Values.Where(sp => sp.EmailSendResult == eEmailSendResult.Error || sp.EmailSendResult == eEmailSendResult.IncorrectConfiguration).Any();

                // Empty messages are skipped and repeats collapse through Distinct, so ten
                // settlements failing for the same reason give one line.
                IEnumerable<string> errorMessages = SettlementsProcessed.List.Values.Where(sp => sp.ErrorMessage.Length > 0).Select(sp => sp.ErrorMessage).Distinct();

                string errorMessage = "";
                if (errorMessages.Any())
                {
                    errorMessage = string.Join(Environment.NewLine, errorMessages);
                }

                string message = "";
                string message2 = "";
                bool showAttention = false;

                // Any error message takes the else branch, which shows the two generic error lines
                // instead of a document count.
                if (string.IsNullOrEmpty(errorMessage))
                {
                    // Counts only settlements that produced a document header.
                    int documentsGeneratedCount = SettlementsProcessedListValues.Where(splv => splv.GeneratedDocumentHeader != null).Count();

                    // Exactly one document uses the singular text; zero or more fall to the
                    // formatted count, so zero documents shows that text with 0.
                    if (documentsGeneratedCount == 1)
                    {
                        message = Resource.GetString("SettlementProcessedOneDocumentCreated");

                        if(hasEmailsErrors)
                        {
                            message2 = Resource.GetString("SettlementProcessedEmailNotSended");
                            showAttention = true;
                        }
                    }
                    else
                    {
                        message = Resource.GetFormatedString("SettlementProcessedMultipleDocumentsCreated", new object[] { documentsGeneratedCount });

                        // Mixed results, such as three documents with two emails sent and one
                        // failed, give the partial-failure line; only failures give the all-failed
                        // line; no failures adds no second line.
                        if (hasEmailsSended && hasEmailsErrors)
                        {
                            message2 = Resource.GetString("SettlementProcessedSomeEmailsNotSended");
                            showAttention = true;
                        }
                        else if(hasEmailsErrors)
                        {
                            message2 = Resource.GetString("SettlementProcessedEmailsNotSended");
                            showAttention = true;
                        }
                    }
                }
                else
                {
                    message = Resource.GetString("SettlementProcessedWithSomeErrorsLine1");
                    message2 = Resource.GetString("SettlementProcessedWithSomeErrorsLine2");
                    showAttention = true;
                }

                // An error or a second line makes the panel a warning with the attention title;
                // otherwise it is informational.
                wucMessagePanel1.ShowMessage(showAttention ? wucMessagePanel.eIcon.Warning : wucMessagePanel.eIcon.Information,
                                             Resource.GetString(showAttention ? "MessageTitleAttention" : "MessageTitleInformation"),
                                             message,
                                             false);

                // message2 stays empty when no email failed and no error occurred, so only the
                // first line is shown.
                if (!string.IsNullOrEmpty(message2))
                {
                    wucMessagePanel1.AddMessage(message2);
                }

                RefreshNotifications(true);
            }
        }

        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    // ItemID is the row's ID value; when the lookup finds nothing, the select does
                    // nothing.
                    cSettlementToProcess settlementProcessedData = SettlementsProcessed.GetFromID(System.Convert.ToInt32(ItemID));

                    if (settlementProcessedData != null)
                    {
                        // Opens the document generated for the selected settlement by its header
                        // ID.
                        DocumentIssue.OpenDocumentWindow(this, settlementProcessedData.GeneratedDocumentHeader.ID, eDocumentIssueType.NotDefined, false, false);
                    }
                    break;
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                default:
                    // Any other list command only clears the message panel.
                    wucMessagePanel1.ClearMessage();
                    break;
            }

            return true;
        }        
    }
}
