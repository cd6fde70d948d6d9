/*
 * Guards the setting that makes table numbers shared across all service zones: when a postback
 * changes its checkbox while any POS document header is still open, the change is undone, the box
 * is locked and a warning is shown. The enums below give names to tab positions, each counting
 * from zero in member order.
 */
using System;

using System.Linq;

namespace Web.MFiles
{
    public partial class GeneralConfigurationEdit : WebUIBasePage
    {
        #region Aliases

        /// <summary>
        /// Members take the values 0 upward in declaration order, so Company is 0, Documents is 6
        /// and Other is 10; inserting or reordering a member shifts every later value.
        /// </summary>
        private enum eMainTabNumber
        {
            Company,
            Currency,
            Articles,
            Transactions,
            Entities,
            EndOfDay,
            Documents,
            Email,
            Letters,
            FB,
            Other
        }

        private enum eCompanyTabNumber
        {
            Generic,
            Contact,
            SAFT,
            BankDetails

        }

        private enum eArticlesTabNumber
        {
            Generic,
            Prices,
            Quantities,
        }

        private enum eTransactionsTabNumber
        {
            Generic,
            HandlingShipCosts
            
        }

        private enum eEntitiesTabNumber
        {
            Generic,
            GDPR,
            BalanceAntiquity
        }

        private enum eDocumentsTabNumber
        {
            POS,
            Retail,
            Purchases,
            Orders,
            Fabrication,
            Budgeting
        }

        private enum eDocumentsPOSTabNumber
        {
            Generic,
            PaymentTypes
        }

        private enum eMiscTabNumber
        {
            Misc,
            Dashboard,
            Warnings,
            CustomContent,
            Tip,
        }
        #endregion

        #region Events

        /// <summary>
        /// Acts only on postbacks, when the user has just toggled the box; the value is reverted
        /// rather than saved, so the setting stays as it was while open POS documents exist.
        /// </summary>
        protected void cbTableNumbersSharedInAllServiceZones_CheckedChanged(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                // Verifica se existem documentos POS que ainda não tenham sido fechados
                // ============================================================================
                if (CompanyDatabase.DocumentHeaders.Where(dh => dh.IsPOS && !dh.IsClosed).Any()) 
                {
                    // Repõe valor anterior e desativa CheckBox
                    // --------------------
                    cbTableNumbersSharedInAllServiceZones.Checked = !cbTableNumbersSharedInAllServiceZones.Checked;
                    // Disabling keeps the user from toggling again while the open documents
                    // remain, after the flip above has restored the previous value.
                    cbTableNumbersSharedInAllServiceZones.Enabled = false;

                    // Mostra mensagem
                    // -------------------------
                    string sMessage = Resource.GetString("GeneralConfigurationCanChangeTableNumbersSharedInAllServiceZonesHavingOpenTables");
                    MessageBox.Show(this, "GeneralConfigurationCanChangeTableNumbersSharedInAllServiceZonesHavingOpenTables", "|MessageTitleAttention", sMessage, "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, "", false, true, 0, 0);
                    return;
                }
            }
        }
        #endregion
    }
}
