/*
 * Edits the printer driver of a printer configuration passed through the session under the key
 * PreparationCenterPrinterConfig. OnInit reads that object on every request. The first load fills
 * the driver list from the database and selects the stored driver. Confirm writes the chosen
 * driver ID back into the same session entry and closes the window, while Cancel and Escape close
 * it without writing.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;

namespace Web.MFiles
{
    public partial class PreparationCenterPrinterConfig : WebUIBasePage
    {
        #region "Variables and properties"

        /// <summary>
        /// Read from the session on every request. It is changed only by Confirm, which then stores
        /// it back.
        /// </summary>
        private PreparationCenterEdit.cPrinterConfig PrinterConfig;

        #region "Overriden"

        public override string PageOptionID
        {
            get
            {
                return "filePreparationCenter";
            }
        }

        #endregion

        #endregion

        #region "Form events"

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);

            PrinterConfig = (PreparationCenterEdit.cPrinterConfig)Session["PreparationCenterPrinterConfig"];
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                // Each driver becomes an item with its designation as the text and its ID as the
                // value. Confirm parses that value back to an int.
                foreach (DorneTia.PrinterDriver pd in CompanyDatabase.PrinterDrivers.Select(pd => pd))
                {
                    ddlPrinterDriver.Items.Add(new ListItem(pd.Designation, pd.ID.ToString()));
                }

                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                
                BindForm();
            }
            
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion
        
        #region "Actions"

        private void BindForm()
        {
            Global.SetSafeDropdownValue(ref ddlPrinterDriver, PrinterConfig.PrinterDriverID);
        }

        private void wucButton_OnCommand(String command, String argument)
        {
            if (command == "Confirm")
            {
                PrinterConfig.PrinterDriverID = Convert.ToInt32(ddlPrinterDriver.SelectedValue);

                // The object is written back under the same key, so the session entry holds the
                // updated driver.
                Session["PreparationCenterPrinterConfig"] = PrinterConfig;

                Window.Close();
            }
        }

        #endregion
    }
}
