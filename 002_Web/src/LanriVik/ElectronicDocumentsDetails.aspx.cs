/*
 * Shows the company's electronic-document transactions in a paged list and rewrites each row for
 * display as it is bound. OnInit subscribes to the list's commands and reads the configured
 * provider. The first, non-postback load clears the session login cache, defines the list columns,
 * and picks a row filter from the EDI and PDF license options. For one provider it also runs a
 * consistency check and shows a warning when the check fails. On every request RowDataBound is
 * attached again, and it resolves user logins through a dictionary cached in session. The Exit
 * command drops that cache and closes the window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Unit = System.Web.UI.WebControls.Unit;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Web.WebUserControls;
using DorneTia;
using System.Linq;
using static Web.ETPH;
using Web.EDI;

namespace Web.LanriVik
{
    public class ElectronicDocumentsDetails : WebUIBasePage
    {
        /// <summary>
        /// Session key for the account ID to login dictionary that GetUserAccountLogin builds. The
        /// key is removed on the first load and on Exit, so a reopened page rebuilds the dictionary
        /// from the current user accounts.
        /// </summary>
        private static string SESSION_NAME_CACHE_USERACCOUNTS_LOGINS = "CacheUserAccountsLogins";
        /// <summary>
        /// Set in OnInit from the configuration row. It stays at the enum's default value when no
        /// configuration row exists.
        /// </summary>
        eElectronicDocumentsProvider provider;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected wucFileList wucFileList1;
        protected wucMessagePanel wucMessagePanel1;

        /// <summary>
        /// Indexes into the cells of the rendered row, used by RowDataBound. They depend on the
        /// order of the AddField calls in Page_Load, so adding or reordering fields there means
        /// updating these values.
        /// </summary>
        private enum eColumn
        {
            UserAccount = 2,
            Identification = 5,
            EDI = 6,
            PDF = 7,
            LastRequestStatus = 8
        }

        /// <summary>
        /// Each member is cast to byte to build the TransactionType filter items, so its position
        /// must match the byte value stored in the transaction data.
        /// </summary>
        public enum eTransactionType
        {
            InternalDocumentEDI,
            InternalDocumentPDF,
            ExternalDocument,
            PackAcquired
        }

        public override string PageOptionID
        {
            get { return "utilsElectronicDocuments"; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

            // SingleOrDefault returns null when there is no configuration row and throws when
            // there is more than one.
            ElectronicDocumentsConfiguration elecDocumentsConfiguration = CompanyDatabase.ElectronicDocumentsConfigurations.SingleOrDefault();
            if (elecDocumentsConfiguration != null)
            {
                provider = (eElectronicDocumentsProvider)elecDocumentsConfiguration.Provider;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Session.Remove(SESSION_NAME_CACHE_USERACCOUNTS_LOGINS);

                // The transaction type column can be filtered. Its EnumItems map each stored byte
                // to a localized label, so the filter shows names rather than numbers.
                cListField lfTransactionType = new cListField() { DataField = "TransactionType", HeaderText = Resource.GetString("ElectronicDocumentsTransactionType"), Sortable = false, FieldType = typeof(byte), InFilter = true, Width = Unit.Pixel(150), Visible = true, HAlign = HorizontalAlign.Left };
                ListItemCollection liStates = new ListItemCollection();
                liStates.Add(new ListItem(Resource.GetString("ElectronicDocumentTransactionTypeInternalDocumentEDI"), ((byte)eTransactionType.InternalDocumentEDI).ToString()));
                liStates.Add(new ListItem(Resource.GetString("ElectronicDocumentTransactionTypeInternalDocumentPDF"), ((byte)eTransactionType.InternalDocumentPDF).ToString()));
                liStates.Add(new ListItem(Resource.GetString("ElectronicDocumentTransactionTypeExternalDocument"), ((byte)eTransactionType.ExternalDocument).ToString()));
                liStates.Add(new ListItem(Resource.GetString("ElectronicDocumentTransactionTypePackAcquired"), ((byte)eTransactionType.PackAcquired).ToString()));
                lfTransactionType.EnumItems = liStates;

                // These two license flags set whether the EDI and PDF columns are visible. They
                // also choose the extra row filter below.
                bool licenseAvailablityEDI = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicDocumentsEDI);
                bool licenseAvailablityPDF = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicDocumentsPDF);

                wucFileList1.AddField("TransactionDate", Resource.GetString("ElectronicDocumentsTransactionDate"), true, Unit.Pixel(130), HorizontalAlign.Center, "", "", true, typeof(System.DateTime), true);
                wucFileList1.AddField("UserAccountID", Resource.GetString("ElectronicDocumentsUserAccount"), true, Unit.Pixel(100), HorizontalAlign.Center, "", "", true, typeof(int), false);
                wucFileList1.AddField(lfTransactionType);
                wucFileList1.AddField("DocumentHeaderID", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), false);
                wucFileList1.AddField("Identification", Resource.GetString("ElectronicDocumentsIdentification"), false, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), false);
                wucFileList1.AddField("EDI", Resource.GetString("ElectronicDocumentsEDI"), false, Unit.Pixel(65), HorizontalAlign.Right, "", "", licenseAvailablityEDI, typeof(int), false);
                wucFileList1.AddField("PDF", Resource.GetString("ElectronicDocumentsPDF"), false, Unit.Pixel(65), HorizontalAlign.Right, "", "", licenseAvailablityPDF, typeof(int), false);
                wucFileList1.AddField("LastRequestStatus", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), false);

                // Example: with only EDI licensed the filter is "EDI!=0", which hides rows with no
                // EDI movement. With only PDF licensed it is "PDF!=0". With both or neither
                // licensed the string stays empty and no extra filter applies.
                string floatingWhere = "";
                if (licenseAvailablityEDI && !licenseAvailablityPDF)
                {
                    floatingWhere = "EDI!=0";
                }
                else
                {
                    if (!licenseAvailablityEDI & licenseAvailablityPDF)
                    {
                        floatingWhere = "PDF!=0";
                    }
                }

                wucFileList1.InitList("viewelectronictransactions", "TransactionDate", "TransactionDate", false, false, false, "", 10, Unit.Percentage(100), false, true, floatingWhere);

                //Informação de consistência da informação em Peltetor4 e no provider
                if (provider == eElectronicDocumentsProvider.Saphety)
                {
                    // The consistency check runs only for this provider. Any result other than
                    // AllOk shows a warning whose text is formatted with the result's byte value.
                    Communication communication = new Communication(CompanyDatabase);
                    Communication.eConsistencyResult consistencyResult = communication.CheckInformationConsistency(CurrentSession.ApplicationInfo.Registration.SerialNumber);

                    if (consistencyResult != Communication.eConsistencyResult.AllOk)
                    {
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("ElectronicDocumentsInformationConsistencyResult", (byte)consistencyResult), false);
                    }
                }
            }

            // The handler is attached on every request, not only the first, because event
            // subscriptions do not persist across postbacks. Without it, rows bound after paging
            // or sorting would show raw values.
            wucFileList1.OnRowDataBound += new Action<object, GridViewRowEventArgs>(RowDataBound);
        }

        private void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Replaces the numeric UserAccountID in the cell with the account's login.
            string userAccountLogin = GetUserAccountLogin((int)DataBinder.Eval(e.Row.DataItem, "UserAccountID"));
            e.Row.Cells[(int)eColumn.UserAccount].Text = userAccountLogin;

            //Identification is shown at most, with 40 characters
            string identification = DataBinder.Eval(e.Row.DataItem, "Identification").ToString();
            TableCell cellIdentification = e.Row.Cells[(int)eColumn.Identification];
            if (identification != null && identification.Length > 40)
            {
                cellIdentification.Attributes["title"] = identification;
                identification = identification.Substring(0, 40);
            }
            cellIdentification.Text = identification;

            // EDI and PDF are unboxed straight to int, so the view has to supply non-null integer
            // values for both.
            int EDI = (int)DataBinder.Eval(e.Row.DataItem, "EDI");
            int PDF = (int)DataBinder.Eval(e.Row.DataItem, "PDF");

            e.Row.Cells[(int)eColumn.EDI].Text = EDI.AsStringWithSign();
            e.Row.Cells[(int)eColumn.PDF].Text = PDF.AsStringWithSign();

            // When the row's last request ended in Error, both counter cells get the error style,
            // whatever their values.
            if ((int)DataBinder.Eval(e.Row.DataItem, "LastRequestStatus") == Communication.RequestStatus.Error.AsByte())
            {
                TableCell cellEDI = e.Row.Cells[(int)eColumn.EDI];
                TableCell cellPDF = e.Row.Cells[(int)eColumn.PDF];
                cellEDI.CssClass = "cFormLabelError";
                cellPDF.CssClass = "cFormLabelError";
            }
        }

        /// <summary>
        /// Builds the dictionary from all user accounts on the first call, then reads it from
        /// session on later calls. An ID that is not in the dictionary makes the indexer throw
        /// KeyNotFoundException, and duplicate account IDs would make Add throw while it is being
        /// built.
        /// </summary>
        private string GetUserAccountLogin(int userAccountID)
        {
            Dictionary<int, string> dicUserLogins;

            if (Session[SESSION_NAME_CACHE_USERACCOUNTS_LOGINS] == null)
            {
                dicUserLogins = new Dictionary<int, string>();
                foreach (UserAccount userAccount in CompanyDatabase.UserAccounts)
                {
                    dicUserLogins.Add(userAccount.ID, userAccount.UserLogin);
                }
                Session[SESSION_NAME_CACHE_USERACCOUNTS_LOGINS] = dicUserLogins;
            }
            else
            {
                dicUserLogins = (Dictionary<int, string>)Session[SESSION_NAME_CACHE_USERACCOUNTS_LOGINS];
            }

            return dicUserLogins[userAccountID];
        }

        #region Event Handlers

        /// <summary>
        /// Exit clears the login cache and closes the window, and any other command clears the
        /// message panel. The handler returns true in every case.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            if (command == wucFileList.eCommandType.Exit)
            {
                Session.Remove(SESSION_NAME_CACHE_USERACCOUNTS_LOGINS);
                Window.Close();
            }
            else
            {
                wucMessagePanel1.ClearMessage();
            }

            return true;
        }

        #endregion
    }
}
