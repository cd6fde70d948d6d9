/*
 * Handles actions on the selected detail lines of a table document at the POS: sending them to
 * preparation centers, billing them, changing discounts, tips and pax, and moving them to another
 * table. Each action gets one delimited string from the client, drops its last character and
 * splits the rest on "||" and "|". The actions share the loaded DocumentHeader, the selection kept
 * in Session[SESSION_POS_LASTSELECTIONIDS] and the jsonObject fields sent back to the client.
 * FireDetails and BillSelectedDetails first call SendOrder and stop if it fails, and finish with
 * ExitTable. DiscountIDs does the discount work for both billing and the discount button, and may
 * change the IDs that billing then uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Mail;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Web.Script.Services;
using System.Web.Services;

using ValleBex;
using static Web.WebUIBaseDefinitions;
using static Web.ResourceTools;
using Web;
using Global = Web.Global;
using DorneTia;
using Web.BusinessFunctions;


using static Web.InternalReports;
using System.Data.SqlClient;
using System.Data.Linq;
using static Web.BusinessFunctions.BFPrint;

namespace Web.MTransactions
{
  public partial class POS : WebUIBasePage
  {
    #region Details
    /// <summary>
    /// Parameter layout is "reason||id|id|...". For example "3||10|11|" loses its last character,
    /// splits into "3" and "10|11", and gives fire reason 3 with detail IDs 10 and 11. Reason 0
    /// means no reason.
    /// </summary>
    private void FireDetails(string parameter)
    {
      FireReason printreason = null;

      // Pending lines are sent first; if that fails, nothing is fired and the table is not exited.
      if (!SendOrder(false, false))
        return;

      List<int> ListIDsSelected = null;
      int? fireReasonID = 0;
      parameter = parameter.Substring(0, parameter.Length - 1);
      String[] parametervalues = parameter.Split(new String[] { "||" }, StringSplitOptions.None);
      String[] firereasonvalues = parametervalues[0].Split('|');
      fireReasonID = Convert.ToInt32(firereasonvalues[0]);
      // int.Parse throws on an empty or non-numeric ID, so an ID part with no IDs aborts the whole
      // action.
      ListIDsSelected = new List<int>(Array.ConvertAll(parametervalues[1].Split('|'), new Converter<string, int>(int.Parse)));

      int TableNumber = Convert.ToInt32(txtTableNumber.Text);
      int SplitNumber = txtSplitNumber.Text == "0" ? 0 : Convert.ToInt32(txtSplitNumber.Text);

      // The history records use the configured working date and time rather than the clock.
      DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

      if ((ListIDsSelected != null) && (ListIDsSelected.Any()))
      {
        cContentToBeProcessedByClient contentToBeProcessedByClient = new cContentToBeProcessedByClient();
        Dictionary<cDocumentDetailPreparationCenterRequestPrintType, cDetailsContent> list = new Dictionary<cDocumentDetailPreparationCenterRequestPrintType, cDetailsContent>();
        // A reason ID with no matching FireReason still takes this branch and groups the lines
        // with a null reason.
        if (fireReasonID > 0)
        {
          var fireReasons = CompanyDatabase.FireReasons.Where(fr => fr.ID == fireReasonID);
          if(fireReasons.Any())
            printreason = fireReasons.First();
          list = bfDoc.GetSelectDocumentDetailsContentByPreparationCenter(CurrentSession.TerminalConfiguration.ServiceZoneID, ListIDsSelected, printreason);
        }
        else if (!list.Any())
        {
          list = bfDoc.GetSelectDocumentDetailsContentByPreparationCenter(CurrentSession.TerminalConfiguration.ServiceZoneID, ListIDsSelected, null);
        }

        foreach (var cpc in list.Keys)
        {
          // Each preparation center is printed separately. Only a center whose print succeeds gets
          // history rows, so a failed center leaves its lines with no fire record.
          if (PrintRequestsInPreparationCenter(list[cpc], cpc.PreparationCenter, ReportTools.eReportType.Request, false, ref contentToBeProcessedByClient, TableNumber, printreason) == eDocumentPrintResult.Success)
          {
            foreach (var detail in list[cpc].List)
            {
              var fire = new DocumentDetailHistory() {
                OperationType = (byte)eDocumentDetailHistoryOperationType.PrintInPreparationCenter, 
                OperationDate = currentDateTime, 
                DocumentDetailID = detail.DocumentDetail.ID, 
                UserAccountID = CurrentSession.UserAccount.ID, 
                TerminalConfigurationID = CurrentSession.TerminalConfiguration.ID, 
                PreparationCenterID = cpc.PreparationCenter.ID, 
                SourceDocumentHeaderID = detail.DocumentDetail.DocumentHeaderID 
              };
              CompanyDatabase.DocumentDetailHistories.InsertOnSubmit(fire);
            }
            // Changes are submitted once per center, after all of that center's history rows are
            // queued.
            CompanyDatabase.SubmitChanges();
          }
        }  
        // The collected peripheral output is sent to the browser once, after all centers, together
        // with the script that shows the printing overlay.
        if(contentToBeProcessedByClient.HasContent())
          contentToBeProcessedByClient.Process(this, CurrentSession.Path.HTTP.Scripts, "IsProcessingPeripheralOperation = true; CurrentPeripheralOperation = ePeripheralOperations.PrintingOrder; ShowOverlay();");
      }
      // The table is exited even when no IDs were selected.
      ExitTable();
    }

    /// <summary>
    /// Parameter layout is "type|discount|split||id|id|...". For example "1|10.5|2||10|11|" gives
    /// discount type 1, value 10.5, split 2 and IDs 10 and 11. The '.' is replaced by the culture's
    /// decimal separator before parsing.
    /// </summary>
    private void BillSelectedDetails(string parameter)
    {
      if (!SendOrder(false, false))
        return;

      List<int> ListIDsSelected = null;
      eDiscountType discounttype = eDiscountType.DontChange;
      decimal discount;
      discount = 0;
      double split = 0;

      parameter = parameter.Substring(0, parameter.Length - 1);
      String[] parametervalues = parameter.Split(new String[] { "||" }, StringSplitOptions.None);
      String[] discountvalues = parametervalues[0].Split('|');
      discounttype = (eDiscountType)Convert.ToInt16(discountvalues[0]);
      // An unparseable discount stops billing. A message is shown only for the percentage and
      // fixed value types, so other types return without one.
      if (!decimal.TryParse(discountvalues[1].Replace(".", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator), out discount))
      {
        if (discounttype == eDiscountType.Percentage)
          ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSInvalidDiscountPercentage"));
        else if(discounttype == eDiscountType.FixedValue)
          ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSInvalidDiscountValue"));

        return;
      }
      split = Convert.ToDouble(discountvalues[2].Replace(".", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator));
      ListIDsSelected = new List<int>(Array.ConvertAll(parametervalues[1].Split('|'), new Converter<string, int>(int.Parse)));

      // DiscountIDs may return the same list with some IDs replaced by the IDs of split lines, so
      // billing then picks up those lines.
      if (discounttype != eDiscountType.DontChange)
        ListIDsSelected = DiscountIDs(ListIDsSelected, discounttype, discount);
      // A refused discount has shown its message and gives no list: nothing is billed.
      if (ListIDsSelected == null)
        return;

      // A positive split divides the selected lines into that many parts and bills them through
      // SplitDetailsByPartsAndBill; otherwise the selection is billed as one document.
      if (split > 0)
        SplitDetailsByPartsAndBill(ListIDsSelected, split, "B");
      else
        BillIdsList(ListIDsSelected, false);

      ExitTable();
    }

    /// <summary>
    /// Returns the disk path of the generated bill only when it is generated for preview and
    /// something was exported; in every other case it returns "". splitted stops the bill from
    /// being printed on a background thread.
    /// </summary>
    private string BillIdsList(List<int> lIds, bool splitted = false)
    {
      eCreateDocumentFromSelectedDocumentDetailsResult lastResult;
      DocumentHeader Billdocheader;
      // A local BFDocument is used here, so LastException in the error branch comes from this
      // instance.
      BFDocument bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);
      DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

      // The selection is stored before grouping and promotion recalculation so those steps can see
      // which lines are selected.
      Session[SESSION_POS_LASTSELECTIONIDS] = lIds; // para recalcular promoções e refrescar os detalhes não seleccionados

      // The single '|' makes both GrouDetails and RecalculatePromotions run. If either reports a
      // change, the IDs are read back from the session and the totals and header hash are
      // recomputed.
      if (GrouDetails() | RecalculatePromotions())
      {
        lIds = (List<int>)Session[SESSION_POS_LASTSELECTIONIDS];
        RecalculateDocumentValues();
        GetTotalToPay();
        DocumentHeaderHashSet(DocumentHeaderHashGenerate(DocumentHeader.ID));
      }

      // For an entity set up for electronic documents, billing is refused when the bill document
      // type has no valid serial for the working date and that electronic document type. The early
      // return skips bill creation.
      if (EDI.Communication.IsValid(CurrentSession.ApplicationInfo, CompanyDatabase) && DocumentHeader.Entity != null && DocumentHeader.Entity.ElectronicDocumentsType != null && DocumentHeader.Entity.ElectronicDocumentsType != Convert.ToByte(eEntityElectronicDocumentsType.None))
      {
        if (!isValidDocumentTypeSerial(CurrentSession.TerminalConfiguration.ServiceZone.BillDocumentTypeID.Value, currentDateTime, (eEntityElectronicDocumentsType)DocumentHeader.Entity.ElectronicDocumentsType.Value))
        {
          DocumentType documentType = CompanyDatabase.DocumentTypes.Where(d => d.ID == CurrentSession.TerminalConfiguration.ServiceZone.BillDocumentTypeID).First();
          ShowReturnMessage(Resource.GetString("POSAttention"), Resource.GetFormatedString("POSEntityWithElectronicDocumentButInvalideDocumentSerial", DocumentHeader.Entity.Code, DocumentHeader.Entity.Name, documentType.Code, documentType.Designation));

          return "";
        }
      }

      string FullFilenameToBeShown = "";
      // The split number "0" is passed as null, meaning the whole table and not a split.
      lastResult = bfDoc.CreateBillForTable(
        CurrentSession.ApplicationInfo,
        CurrentSession.Path,
        CurrentSession.CompanyCertificationCountry,
        CurrentSession.Company,
        CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry),
        Resource,
        CurrentSession.TerminalConfiguration,
        CurrentSession.UserAccount,
        lIds,
        Convert.ToInt32(this.txtTableNumber.Text),
        this.txtSplitNumber.Text == "0" ? default(int?) : Convert.ToInt32(this.txtSplitNumber.Text),
        out Billdocheader);

      if (lastResult == eCreateDocumentFromSelectedDocumentDetailsResult.AllOk)
      {
        cContentToBeProcessedByClient contentToBeProcessedByClient = new cContentToBeProcessedByClient();
        WebUIBasePage webUIBasePage = this;
        bool doitnow = false;
        // The redirected POS printer's settings are used when one is set, otherwise the terminal's
        // own. Printing runs on a background thread unless the document type asks for a preview,
        // or the chosen printer is RemoteXML processed by the client, which needs output sent back
        // in this response.
        if(CurrentSession.TerminalConfiguration.RedirectedPrinterPOS == null)
        {
          if (Billdocheader.DocumentType.PrintPreview || (CurrentSession.TerminalConfiguration.PrinterPOSConnectionType == (int)ePeripheralConnectionType.RemoteXML && CurrentSession.TerminalConfiguration.PrinterPOSProcessedBy == (int)ePeripheralProcessedBy.Client))
            doitnow = false;
          else
            doitnow = true;
        }
        else 
        {
          if (Billdocheader.DocumentType.PrintPreview || (CurrentSession.TerminalConfiguration.RedirectedPrinterPOSConnectionType == (int)ePeripheralConnectionType.RemoteXML && CurrentSession.TerminalConfiguration.RedirectedPrinterPOSProcessedBy == (int)ePeripheralProcessedBy.Client))
            doitnow = false;
          else
            doitnow = true;
        }
        
        if (splitted)
          doitnow = false;

        if (doitnow)
        {
          int documentHeaderID = Billdocheader.ID;

          // The thread opens its own database context and reloads the header by ID instead of
          // using this request's objects. Any exception is only logged, so the user gets no
          // message for a failed background print.
          Global.CallMethodInANewThread(new ThreadStart(delegate
          {
            try
            {
              DorneTiaDataContext threadDatabase = GetNewCompanyDatabaseContext();
              DocumentHeader threadDocumentHeader = threadDatabase.DocumentHeaders.Where(dh => dh.ID == documentHeaderID).Single();
              BFPrint print = new BFPrint(threadDatabase, CurrentSession.ApplicationInfo);
              print.GenerateAndPrintReport(new cGenerateAndPrintReportOptions()
              {
                ReportType = ReportTools.eReportType.POSDocuments,
                Page = webUIBasePage,
                DocumentHeader = threadDocumentHeader,
                DocumentPrintOptions = threadDocumentHeader.DocumentType.PrintPreview ? eDocumentPrintOptions.Preview : eDocumentPrintOptions.Print
              }
              );
            }
            catch (Exception erro)
            {
              if (this.LogTools != null)
              {
                this.LogTools.Add(LogTools.eType.PrintError, erro.Message, Web.Global.GetFormatedException(erro, webUIBasePage.Request));
              }
            }
          }
          ));
        }
        else
        {
          // On this path a preview document is only generated, and its file is then shown through
          // the preview fields below.
          eDocumentPrintOptions docPrintOption = eDocumentPrintOptions.Print;
          if (Billdocheader.DocumentType.PrintPreview)
          {
            docPrintOption = eDocumentPrintOptions.GenerateOnly;
          }

          BFPrint print = new BFPrint(CompanyDatabase, CurrentSession.ApplicationInfo, ref contentToBeProcessedByClient);
          if (print.GenerateAndPrintReport(new cGenerateAndPrintReportOptions()
          {
            ReportType = ReportTools.eReportType.POSDocuments,
            Page = webUIBasePage,
            DocumentHeader = Billdocheader,
            DocumentPrintOptions = docPrintOption
          }
          ) != eDocumentPrintResult.Success)
          {
            ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorPrintingDocument"));
          }
          else
          {
            this.txtShowPreview.Text = "";
            this.txtShowPreviewTitle.Text = "";
            if (Billdocheader.DocumentType.PrintPreview)
            {
              if (print.listFullHTTPExportFilename.Any())
              {
                // The disk path is returned while the browser gets the HTTP path of the same first
                // export.
                FullFilenameToBeShown = print.listFullDiskExportFilename.First();
                this.txtShowPreview.Text = print.listFullHTTPExportFilename.First();
                this.txtShowPreviewTitle.Text = Resource.GetFormatedString("POSPrintPreview", Billdocheader.DocumentType.Designation, bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, Billdocheader), Billdocheader.DocumentDate);
              }
            }
            UpdatepanelPanelPaymentToPayValue.Update();
          }

          if (contentToBeProcessedByClient.HasContent())
            contentToBeProcessedByClient.Process(this, CurrentSession.Path.HTTP.Scripts, "IsProcessingPeripheralOperation = true; CurrentPeripheralOperation = ePeripheralOperations.PrintingOrder; ShowOverlay();");
        }
      }
      else
      {
        String errorMessage;
        // Every failure is logged as FatalError except a missing bill document type, which is a
        // defaults error.
        LogTools.eType logType = LogTools.eType.FatalError;

        switch (lastResult)
        {
          
          case eCreateDocumentFromSelectedDocumentDetailsResult.DocumentTypeForBillNotDefined:
            logType = LogTools.eType.DefaultsError;
            errorMessage = Resource.GetString("POSBillErrorDocumentTypeForBillNotDefined");
            break;

          case eCreateDocumentFromSelectedDocumentDetailsResult.CouldntCreateDocument:
            errorMessage = Resource.GetString("POSBillErrorCouldntCreateDocument");
            break;

          case eCreateDocumentFromSelectedDocumentDetailsResult.CouldntCopyDetails:
            errorMessage = Resource.GetString("POSBillErrorCouldntCopyDetails");
            break;

          case eCreateDocumentFromSelectedDocumentDetailsResult.CouldntCloseDocument:
            errorMessage = Resource.GetString("POSBillErrorCouldntCloseDocument");
            break;

          case eCreateDocumentFromSelectedDocumentDetailsResult.CouldntCreateSplit:
            errorMessage = Resource.GetString("POSBillCouldntCreateSplit");
            break;
          
          default:
            // For an unlisted result, the document layer's last exception is used, then the
            // server's last error. With neither, the log message has no detail.
            Exception AnyBFDocumentException = bfDoc.LastException;
            if (AnyBFDocumentException == null)
            {
              AnyBFDocumentException = Server.GetLastError();
            }
            if (AnyBFDocumentException != null)
            {
              errorMessage = Resource.GetString("POSBillErrorException") + " - " + Global.GetFormatedException(AnyBFDocumentException);
            }
            else
            {
              errorMessage = Resource.GetString("POSBillErrorException");
            }
            break;
        }
        this.LogTools.Add(logType, Resource.GetString("POSBill"), errorMessage);
        // The user always sees the same generic message; the specific reason goes only to the log.
        ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSPrintingBillError"));
      }
      
      return FullFilenameToBeShown;
    }

    private void SetPax(string parameter)
    {
      int pax = 1;

      // Non-numeric input leaves pax at 0, since TryParse writes 0 on failure and the starting
      // value of 1 is lost.
      Int32.TryParse(parameter, out pax);
      DocumentHeader.Pax = pax;
      SaveDocument();
      // The value that was saved is sent back to the client as P.
      jsonObject.P = pax.ToString();
    }

    /// <summary>
    /// Parameter layout is "discount|type|id|id|...". For example "10.5|0|7|8|" gives discount
    /// 10.5, type 0 and IDs 7 and 8. The discount goes through the user's menu option check first.
    /// </summary>
    private void DiscountOnDetailsFromButton(string parameter)
    {
      if (!IsMenuOptionAvailable(DocumentIssue.GetMenuOptionIDWithoutDocumentIssueType(DocumentIssueType, "POStransactionDocumentsIssueDocumentChangeDiscounts"), CurrentSession.UserAccount.UserGroupID, eOptionCheck.CanRead))
        return;

      decimal discount;
      parameter = parameter.Substring(0, parameter.Length - 1);

      if (!decimal.TryParse(parameter.Substring(0, parameter.IndexOf('|', 0)).Replace(".", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator), out discount))
      { 
        // -1 marks an unparseable discount; DiscountIDs refuses negative values for every discount
        // type it handles.
        discount = -1;
      }
      parameter = parameter.Substring(parameter.IndexOf('|') + 1);
      string discounttypestring = parameter.Substring(0, parameter.IndexOf('|', 0));
      // A type of "-1" means no discount type was chosen, so nothing is applied.
      if (discounttypestring != "-1")
      {
        eDiscountType discounttype = (eDiscountType)byte.Parse(discounttypestring);
        parameter = parameter.Substring(parameter.IndexOf('|') + 1);
        List<int> listDocumentSelectedDetailIDs = new List<int>(Array.ConvertAll(parameter.Split('|'), new Converter<string, int>(int.Parse)));

        DiscountOnDetails(discount, discounttype, listDocumentSelectedDetailIDs);
      }
    }

    /// <summary>
    /// The menu option is checked again here, so callers other than the button get the same
    /// permission check.
    /// </summary>
    private void DiscountOnDetails(decimal discount, eDiscountType discounttype, List<int> listDocumentSelectedDetailIDs)
    {
      if (!IsMenuOptionAvailable(DocumentIssue.GetMenuOptionIDWithoutDocumentIssueType(DocumentIssueType, "POStransactionDocumentsIssueDocumentChangeDiscounts"), CurrentSession.UserAccount.UserGroupID, eOptionCheck.CanRead))
        return;

      // The returned list is not used; DiscountIDs has already saved and refreshed the document,
      // and this method then rebuilds the lines and payment display.
      DiscountIDs(listDocumentSelectedDetailIDs, discounttype, discount);

      ClearEditDocumentDetail();
      BindDocumentDetails();
      // Payments are reset because the total changed; the to-pay and total labels both show the
      // new total.
      ResetPayments();

      Decimal total = GetTotalToPay();
      Decimal toPay = total;
      lblPanelPaymentToPayValue.Text = Global.GetFormatedValue(total, localCurrency.DocumentDecimals, true);
      lblPanelPaymentTotalValue.Text = Global.GetFormatedValue(total, localCurrency.DocumentDecimals, true);

      UpdatepanelPanelPaymentTotalValue.Update();
      UpdatepanelPanelPaymentToPayValue.Update();

      ShowPoleDisplayPayment(this.localCurrency.Designation, toPay, total);
      UpdateLCDPanel(this.lblPanelPaymentToPayValue.Text);

      UpdateTotalPanelInfo(total);
    }

    /// <summary>
    /// Applies the discount to the given lines and returns the updated ID list, or null after
    /// showing a message when the value is refused. A type with no branch below applies nothing but
    /// still saves, refreshes and rehashes the document.
    /// </summary>
    private List<int> DiscountIDs(List<int> lIds, eDiscountType discounttype, decimal discount)
    {
      List<Tuple<int, int>> setDetailDiscountSplitResult = new List<Tuple<int, int>>();
      bool stockControl = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

      if (discounttype == eDiscountType.Percentage)
      {
        // A percentage must be between 0 and 100 and also no more than the user's maximum discount
        // percentage.
        if (discount > 100 || discount < 0)
        {
          ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSInvalidDiscountPercentage"));
          return null;
        }

        if ((float)discount > CurrentSession.UserAccount.MaximumDiscountPercentage)
        {
          ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("UserAcountMaximumDiscountPercentage", CurrentSession.UserAccount.MaximumDiscountPercentage.ToString(Global.GetPercentageStringFormat())));
          return null;
        }

        bfDoc.SetDocumentDiscount(stockControl, Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company), DocumentHeader, (float)discount, lIds, out setDetailDiscountSplitResult);
      }
      else if (discounttype == eDiscountType.FixedValue)
      {
        Decimal total = GetTotalToPayWithoutTip();
        // A fixed value must be non-negative and no more than the total without tip.
        if ((discount > 0 && discount > total) || (discount < 0))
        {
          ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSInvalidDiscountValue"));
          return null;
        }

        // The value is also checked as a percentage of that total. For example 10 off a total of
        // 50 is 20%, which a user limited to 15% cannot give. A zero total skips this check and so
        // avoids dividing by zero.
        if ((total > 0) && ((float)(discount * 100 / total) > CurrentSession.UserAccount.MaximumDiscountPercentage))
        {
          ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("UserAcountMaximumDiscountPercentage", CurrentSession.UserAccount.MaximumDiscountPercentage.ToString(Global.GetPercentageStringFormat())));
          return null;
        }

        // The direct discount amount is recorded only if the document layer reports success.
        if (bfDoc.SetDocumentDiscount(stockControl, Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company), DocumentHeader, discount, lIds, out setDetailDiscountSplitResult))
          DocumentHeader.DirectDiscountAmount = discount;
      }
      else if (discounttype == eDiscountType.Remove) 
      {
        // Removal validates the value against the document total, then sets both discounts to zero
        // on the selected lines.
        if (discount > GetDocumentTotal() || discount < 0)
        {
          ShowReturnMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("POSInvalidDiscountValue"));
          return null;
        }
        bfDoc.AssignDiscountToDocument(stockControl, Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company), DocumentHeader, 0, 0, lIds, out setDetailDiscountSplitResult);
        DocumentHeader.DirectDiscountAmount = 0;
      }

      // Each tuple pairs a selected ID with the ID of the line it became. For example (12, 15)
      // turns [10, 12] into [10, 15]; pairs whose ID is not in the list are skipped.
      if (setDetailDiscountSplitResult != null) {
        foreach (Tuple<int, int> item in setDetailDiscountSplitResult)
        {
          if (item.Item1 != item.Item2) {
            int index = lIds.IndexOf(item.Item1);
            if (index >= 0) {
              lIds[index] = item.Item2; // temos que trocar os Ids que foram selecionados (de modo a impressão dos splits serem separadas). Desta forma aparece na caixa correta.
            }
          }
        }
      }
      // The list is changed in place, and the session, the document hash and the caller all see
      // the same updated IDs.
      Session[SESSION_POS_LASTSELECTIONIDS] = lIds;
      SaveDocument();
      RefreshDocument();
      DocumentHeaderHashSet(DocumentHeaderHashGenerate(DocumentHeader.ID));

      return lIds;
    }

    /// <summary>
    /// Only runs when the user has the tip menu option and the document type uses tips.
    /// </summary>
    private void DocumentTip(string parameter)
    {
      if (!IsMenuOptionAvailable(DocumentIssue.GetMenuOptionIDWithoutDocumentIssueType(DocumentIssueType, "POStransactionDocumentsIssueDocumentTip"), CurrentSession.UserAccount.UserGroupID, eOptionCheck.CanRead))
        return;

      if (!DocumentHeader.DocumentType.POSUseTip)
        return;

      // Convert.ToDecimal throws on non-numeric input instead of treating it as zero.
      Decimal tip = Convert.ToDecimal(parameter.Replace(".", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator));
      Decimal total = GetTotalToPayWithoutTip();
      Decimal toPay = total + tip;
      ResetPayments();

      // An amount larger than the total is taken as the full amount paid. For example total 40 and
      // input 50 give toPay 50 and tip 10. Input 5 on total 40 gives toPay 45 and tip 5.
      if (tip > total)
      {
        toPay = tip;
        tip = tip - total;
      }

      Session[SESSION_POS_PAYMENT_TIPVALUE] = tip;
      // The percentage is taken of the amount paid, not of the bill: 10 of 50 is 20%, and 5 of 45
      // is about 11.11%.
      Decimal percentage = ((toPay - total) * 100 / toPay);
      Session[SESSION_POS_PAYMENT_TIPPERCENTAGE] = (float)percentage;

      if (tip > 0)
        jsonObject.T = Global.GetFormatedValue(tip, localCurrency.DocumentDecimals, true);
      else
        jsonObject.T = "0";
      
      // The displayed amount comes from GetTotalToPay again, not from the local toPay computed
      // above.
      toPay = GetTotalToPay();
      Decimal total2 = toPay;
      lblPanelPaymentToPayValue.Text = Global.GetFormatedValue(toPay, localCurrency.DocumentDecimals, true);
      lblPanelPaymentTotalValue.Text = Global.GetFormatedValue(toPay, localCurrency.DocumentDecimals, true);

      UpdatepanelPanelPaymentTotalValue.Update();
      UpdatepanelPanelPaymentToPayValue.Update();

      ShowPoleDisplayPayment(localCurrency.Designation, total2, toPay);
      UpdateLCDPanel(this.lblPanelPaymentToPayValue.Text);

      UpdateTotalPanelInfo(toPay);
    }

    private void TransferSelectedDetails(string parameter)
    {
      BFDocument bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);
      parameter = parameter.Substring(0, parameter.Length - 1);

      List<int> ListIDsSelected = new List<int>(Array.ConvertAll(parameter.Split('|'), new Converter<string, int>(int.Parse)));

      int? OriginalTableNumber = DocumentHeader.TableNumber.Value;
      int tableNumber = ListIDsSelected[0];
      int? tableSplitNumber = ListIDsSelected[1];
      tableSplitNumber = tableSplitNumber == 0 ? null : tableSplitNumber;
      int? serviceZoneID = ListIDsSelected[2];
      serviceZoneID = serviceZoneID == 0 ? null : serviceZoneID;
      int pax = ListIDsSelected[3];

      // The four leading values are removed so only detail IDs are left for the transfer.
      ListIDsSelected.RemoveAt(0);
      ListIDsSelected.RemoveAt(0);
      ListIDsSelected.RemoveAt(0);
      ListIDsSelected.RemoveAt(0);

      // With no detail IDs left, nothing is transferred and the page is not refreshed.
      if (ListIDsSelected.Count() > 0)
      {
        BFPOS bfPos = new BFPOS(CompanyDatabase, CurrentSession.CompanyCertificationCountry, generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.ApplicationInfo, CurrentSession.UserAccount);
        BFPOS.cRequestsSettings requestslSettings = new BFPOS.cRequestsSettings()
        {
          Resource = this.Resource,
          Company = CurrentSession.Company,
          ApplicationInfo = CurrentSession.ApplicationInfo,
          CurrentWorkingDateTime = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company),
          DocumentHeader = DocumentHeader,
          ServiceZone = ServiceZone,
          TerminalConfiguration = CurrentSession.TerminalConfiguration,
          UserAccount = CurrentSession.UserAccount,
          DocumentDetailIDs = ListIDsSelected,
          CanPrintUsingADifferentTread = true,
          LogTools = this.LogTools,
          Path = CurrentSession.Path,
          DestinationTableNumber = tableNumber,
          DestinationTableSplitNumber = tableSplitNumber,
          DestinationServiceZoneID = serviceZoneID,
          DestinationPax = pax
        };
        // Client-side output is processed only when the transfer fully succeeded and produced
        // some.
        if (bfPos.TransferRequests(requestslSettings) == BFPOS.eTransferDetailsResult.AllOk && requestslSettings.ContentToBeProcessedByClient.HasContent())
          requestslSettings.ContentToBeProcessedByClient.Process(this, CurrentSession.Path.HTTP.Scripts, "IsProcessingPeripheralOperation = true; CurrentPeripheralOperation = ePeripheralOperations.PrintingOrder; ShowOverlay();");

        // The stored selection is cleared, since the moved lines no longer belong to this
        // document.
        Session[SESSION_POS_LASTSELECTIONIDS] = null;

        if (pax > 0)
        {
          // Pax never drops below 1. A document with 4 pax keeps 1 after moving 3, and also keeps
          // 1 after moving 4.
          if (pax < DocumentHeader.Pax)
            DocumentHeader.Pax = DocumentHeader.Pax - pax;
          else
            DocumentHeader.Pax = 1;

          SaveDocument();
          this.jsonObject.P = DocumentHeader.Pax.ToString();
        }
        // The page is refreshed and the header hash recomputed after the transfer. The line grid
        // and totals panel are then rebuilt, and the detail being edited is cleared.
        RefreshDocument();
        DocumentHeaderHashSet(DocumentHeaderHashGenerate(DocumentHeader.ID));
        ClearEditDocumentDetail();
        BindDocumentDetails();
        UpdateTotalPanelInfo();
      }
    }


    #endregion Details
  }
}
