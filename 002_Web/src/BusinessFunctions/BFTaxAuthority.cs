/*
 * Handles a company's document serials with the tax authority service. GetATCUD builds the service
 * client from the general configuration, and the other methods use it to register serials on
 * demand, finalize them and list those already registered. Each answer is stored as a
 * DocumentSerialRegistration row. GetATCUD returns null when a non-production setup has no
 * transport user, and every communicating method then skips its remote call. LastResult keeps the
 * latest register or finalize answer so LogLastResult can append its codes to an event log entry.
 * Other methods find serials that format to the same ATCUD text for the same SAF-T code, render
 * them as an HTML table, and map a scanned ATCUD or QR text back to a document header.
 */
using static Web.ResourceTools;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DorneTia;
using ValleBex;
using ZXing;
using ZXing.QrCode;
using static Web.CertificationTools;
using static Web.BusinessFunctions.BFTaxAuthority;
using static Web.BusinessFunctions.BFTaxAuthority.cFinalizeSerieResult;
using static Web.BusinessFunctions.BFTaxAuthority.DuplicatedSerialsSettings;
using static Web.MFiles.DocumentSerialDocumentTypesEdit;
using static Web.WebUIBaseDefinitions;

namespace Web.BusinessFunctions
{
  public partial class BFTaxAuthority
  {
    /// <summary>
    /// Shared data context; each writing method here ends with its own SubmitChanges on it.
    /// </summary>
    private readonly DorneTiaDataContext CompanyDatabase;
    private readonly DorneTia.GeneralConfiguration generalConfiguration;
    /// <summary>
    /// Supplies the TaxPayerID prefix of the service user name and the company number used for disk
    /// logs.
    /// </summary>
    private Company company;
    /// <summary>
    /// Used for SAF-T code lookups and for the certification number sent with every service call.
    /// </summary>
    private CertificationTools.eCertificationCountry certificationCountry;
    /// <summary>
    /// Latest answer from the service. It is reset to null at the start of
    /// GetDocumentSerialRegistration and overwritten by each register or finalize call.
    /// LogLastResult and FinalizedWithSuccess read it.
    /// </summary>
    private TACommunicationResult LastResult;

    public BFTaxAuthority(DorneTiaDataContext Database, Company company, eCertificationCountry certificationCountry, DorneTia.GeneralConfiguration generalConfiguration)
    {
      CompanyDatabase = Database;
      this.company = company;
      this.certificationCountry = certificationCountry;
      this.generalConfiguration = generalConfiguration;
    }

    /// <summary>
    /// Each null argument falls back to the general configuration, so callers pass values only to
    /// try settings not yet saved. The user name becomes "TaxPayerID/TransportUser": tax payer 123
    /// and user 5 give "123/5". It stays null when no transport user is configured. The method
    /// returns null only outside production when no user name results, so every caller must treat
    /// null as "do not communicate".
    /// </summary>
    private ATCUD GetATCUD(string url = null, string username = null, string password = null, int? timezoneAddHour = null)
    {
      bool CommunicationExemptedForUse = false;
      ATCUD result = null;

      if (url == null)
        url = generalConfiguration.TASerialsURL;

      if (username == null)
      {
        if (generalConfiguration.TATransportUser != null)
          username = string.Format("{0}/{1}", company.TaxPayerID, generalConfiguration.TATransportUser);
      }

      // The stored password is decrypted, while a password passed by the caller is used exactly as
      // given.
      if (password == null)
        password = Encryption.GenericDecryptWithKey(generalConfiguration.TATransportPassword);

      if (timezoneAddHour == null)
        timezoneAddHour = generalConfiguration.TATimeZoneAddHour;

      // A user name passed in explicitly keeps communication on even in a test setup.
      if (username == null && !Global.IsProduction()) // se for teste e não tiver utilizador definido, então está acesso a eventualidades
        CommunicationExemptedForUse = true;

      if (!CommunicationExemptedForUse)
      {
        Action<string> logWSOperation = null;

        // The client gets a logger only when operation logging for tax authority communication is
        // enabled; otherwise it receives null.
        if (Global.ShouldLogOperation(generalConfiguration.LogOperations, eOperationLogType.TributaryAuthorityCommunication))
          logWSOperation = (content) =>
          {
            BackgroundWork.DiskLog(eDiskLogType.Operations, company.Number, content);
          };

        result = new ATCUD(url, username, password, timezoneAddHour.Value, GetApplicationCertificationNumberOnly(certificationCountry), logWSOperation);
      }

      return result;
    }

    /// <summary>
    /// Inserts or updates the local copy of a serial, keyed on serial text plus SAF-T code. A new
    /// row copies every field from serialInfo and takes lastIssuedNumber, which is 0 when
    /// finalization or listing calls it. An existing row only gets status, reason and status date
    /// refreshed, and gains a DocumentSerialID only if it had none, so an existing link is never
    /// replaced. SingleOrDefault throws if two rows share the key. Submits at once and returns the
    /// tracked row.
    /// </summary>
    private DorneTia.DocumentSerialRegistration SaveDocumentSerial(SerialInfo serialInfo, int lastIssuedNumber = 0)
    {
      DorneTia.DocumentSerialRegistration documentSerialRegistration = CompanyDatabase.DocumentSerialRegistrations.SingleOrDefault(dsr => dsr.Serial == serialInfo.Serial && dsr.SAFTCode == serialInfo.DocumentTypeSAFTCode);

      if (documentSerialRegistration == null)
      {
        documentSerialRegistration = new DorneTia.DocumentSerialRegistration
        {
          Serial = serialInfo.Serial,
          SerialType = serialInfo.SerialType,
          DocumentClass = serialInfo.DocumentClass,
          SAFTCode = serialInfo.DocumentTypeSAFTCode,
          InitialSequence = serialInfo.InitialSequence,
          InitialDate = serialInfo.InitialDate,
          ProcessingMedium = serialInfo.ProcessingMedium,
          SoftwareCertificationNumber = serialInfo.SoftwareCertificationNumber,
          ValidationCode = serialInfo.ValidationCode,
          RegisterDate = serialInfo.RegisterDate,
          Status = serialInfo.Status,
          StatusReason = serialInfo.StatusReason,
          StatusDate = serialInfo.StatusDate,
          LastIssuedNumber = lastIssuedNumber,
          DocumentSerialID = serialInfo.DocumentSerialID
        };

        CompanyDatabase.DocumentSerialRegistrations.InsertOnSubmit(documentSerialRegistration);
      }
      else
      {
        documentSerialRegistration.Status = serialInfo.Status;
        documentSerialRegistration.StatusReason = serialInfo.StatusReason;
        documentSerialRegistration.StatusDate = serialInfo.StatusDate;
        if (documentSerialRegistration.DocumentSerialID == null)
          documentSerialRegistration.DocumentSerialID = serialInfo.DocumentSerialID;
      }

      CompanyDatabase.SubmitChanges();

      return documentSerialRegistration;
    }

    /// <summary>
    /// One occurrence of a formatted serial: which local serial and document type produce it, and
    /// for which year.
    /// </summary>
    public class DuplicatedSerialsValue
    {
      public int DocumentSerialID;
      public string DocumentSerialDesignation;
      public int DocumentTypeID;
      public string DocumentTypeCode;
      public int Year;
    }

    /// <summary>
    /// Input and output holder for GetDuplicatedSerials. The first group gives the context used to
    /// format serials, and the Editing fields carry unsaved changes from a serial form or a
    /// document type form. DuplicatedSerials and DuplicatedSerialsHTML are filled by the call.
    /// </summary>
    public class DuplicatedSerialsSettings
    {
      public ResourceTools.cResource Resource;
      public CertificationTools.eCertificationCountry CertificationCountry;
      public DateTime CurrentDateTime;
      public int TerminalConfigurationCode;
      public string WarehouseSuffix;

      public DorneTia.DocumentSerial EditingDocumentSerial;
      public List<Web.MFiles.DocumentSerialDocumentTypesEdit.cDocumentTypeSerial> EditingDocumentSerialDocumentTypes;

      public DorneTia.DocumentType EditingDocumentType;
      public List<Web.MFiles.DocumentTypeDocumentSerialsEdit.cDocumentTypeSerial> EditingDocumentTypeDocumentSerials;

      /// <summary>
      /// Keyed by formatted serial plus SAF-T code; after the call it holds only keys produced by
      /// more than one combination.
      /// </summary>
      public Dictionary<(string serial, string saftCode), List<DuplicatedSerialsValue>> DuplicatedSerials;
      public string DuplicatedSerialsHTML;
    }

    /// <summary>
    /// Formats every active, not yet ended serial in ATCUD form for each document type with a SAF-T
    /// code assigned to it, and groups the results by (serial, SAF-T code). Yearly serials are
    /// formatted for the current and the next year. Pending edits replace stored data so a form can
    /// be checked before saving. The method also stores ValidatedSeries in the general
    /// configuration and submits it. Returns true when duplicates exist.
    /// </summary>
    public bool GetDuplicatedSerials(DuplicatedSerialsSettings settings)
    {
      // Here it is used only to format serials, so it gets no general configuration.
      BFDocument bFDocument = new BFDocument(CompanyDatabase, null);

      Dictionary<(string Serial, string SAFTCode), List<DuplicatedSerialsValue>> existingSerials = new Dictionary<(string Serial, string SAFTCode), List<DuplicatedSerialsValue>>();

      // Loaded into memory so an edited serial can take the place of its stored version.
      List<DocumentSerial> documentSerials = CompanyDatabase.DocumentSerials.Where(ds => ds.IsActive).ToList();

      // Processa a edição de uma série
      if (settings.EditingDocumentSerial != null)
      {
        // An existing serial under edit is swapped for its in-memory version, so unsaved fields
        // such as format or end date are used. A new serial with ID 0 is only appended.
        if (settings.EditingDocumentSerial.ID != 0) // Se estiver a ser criada uma nova série não deve ser removida nenhuma
          documentSerials = documentSerials.Where(ds => ds.ID != settings.EditingDocumentSerial.ID).ToList();
        documentSerials.Add(settings.EditingDocumentSerial);
      }

      // A null DateEnd counts as the current time, so open-ended serials pass, and serials that
      // ended before the working date are ignored. IsActive is tested again because the appended
      // edited serial may be inactive.
      foreach (DocumentSerial documentSerial in documentSerials.Where(ds => ds.IsActive && (ds.DateEnd ?? settings.CurrentDateTime) >= settings.CurrentDateTime))
      {
        List<DocumentType> documentTypesAssigned = null;

        // Stored assignments are used unless this is the serial under edit and the form sent its
        // own type list; then only ticked rows count. Both branches skip inactive types and types
        // without a SAF-T code, because the grouping key needs that code.
        if (settings.EditingDocumentSerial == null || settings.EditingDocumentSerialDocumentTypes == null || documentSerial.ID != settings.EditingDocumentSerial.ID)
          documentTypesAssigned = (from dts in CompanyDatabase.DocumentTypeSerials
                                   join dt in CompanyDatabase.DocumentTypes on dts.DocumentTypeID equals dt.ID
                                   where dt.IsActive &&
                                         dts.DocumentSerialID == documentSerial.ID &&
                                         dt.SAFTCode != null && dt.SAFTCode != ""
                                   select dt).ToList();
        else
          documentTypesAssigned = (from dts in settings.EditingDocumentSerialDocumentTypes
                                   join dt in CompanyDatabase.DocumentTypes on dts.DocumentTypeID equals dt.ID
                                   where dts.cbMark.Checked && dt.IsActive &&
                                         dt.SAFTCode != null && dt.SAFTCode != ""
                                   select dt).ToList();

        // Processa a edição de um tipo de documento
        if (settings.EditingDocumentType != null)
        {
          // For a document type under edit, its stored version is removed from this serial's list.
          // The edited version is added back only if it still belongs to the serial and has a
          // SAF-T code.
          bool documentTypeAssigned = false;
          if (settings.EditingDocumentType.ID > 0) // Só se o tipo de documento ainda existir
          {
            // A non-empty SAF-T code on the edited type already counts as assigned here; when the
            // form's serial list is present, the check below overrides this.
            documentTypeAssigned = settings.EditingDocumentType.SAFTCode.HasContent() || documentTypesAssigned.Any(dt => dt.ID == settings.EditingDocumentType.ID);
            if (documentTypeAssigned)
              documentTypesAssigned = documentTypesAssigned.Where(dt => dt.ID != settings.EditingDocumentType.ID).ToList();
          }

          // With the form's list, assignment depends only on a ticked row that links this serial
          // to the edited type, matched by OriginalID.
          if (settings.EditingDocumentTypeDocumentSerials != null)
            documentTypeAssigned = settings.EditingDocumentTypeDocumentSerials.Any(dt => dt.cbMark.Checked && dt.DocumentSerialID == documentSerial.ID && dt.OriginalID == settings.EditingDocumentType.ID);

          if (documentTypeAssigned && settings.EditingDocumentType.SAFTCode.HasContent())
            documentTypesAssigned.Add(settings.EditingDocumentType);
        }

        // Yearly serials are also formatted for next year, so a clash that would appear once the
        // year changes is reported now; in 2024 a yearly serial is checked for 2024 and 2025.
        List<int> years = new List<int>() { settings.CurrentDateTime.Year };
        if (documentSerial.Yearly)
          years.Add(settings.CurrentDateTime.Year + 1);

        foreach (int year in years)
        {
          foreach (DorneTia.DocumentType documentType in documentTypesAssigned)
          {
            // Uses only the settings' warehouse suffix and terminal code, so serials are compared
            // as they would be formatted for this terminal.
            string serial = bFDocument.GetFormatedDocumentSerial(settings.CertificationCountry, documentSerial, eDocumentSerialFormatType.ATCUD, year, documentType.Code, documentType.SAFTCode, settings.WarehouseSuffix, settings.TerminalConfigurationCode, "-1");

            (string Serial, string SAFTCode) key = (serial, documentType.SAFTCode);
            // The first occurrence of a key creates its list; later occurrences append to it.
            if (!existingSerials.TryGetValue(key, out List<DuplicatedSerialsValue> values))
            {
              values = new List<DuplicatedSerialsValue>();
              existingSerials.Add(key, values);
            }

            values.Add(new DuplicatedSerialsValue { DocumentSerialID = documentSerial.ID, DocumentSerialDesignation = documentSerial.Designation, DocumentTypeID = documentType.ID, DocumentTypeCode = documentType.Code, Year = year });
          }
        }
      }

      // Keeps only groups with two or more entries. For example, two serials that both format to
      // "A1" for SAF-T code "FT" form one duplicate key with two values.
      settings.DuplicatedSerials = existingSerials.Where(d => d.Value.Count > 1).ToDictionary(d => d.Key, d => d.Value);

      // Set to empty first so callers can always read it, even when nothing is duplicated.
      settings.DuplicatedSerialsHTML = "";

      if (settings.DuplicatedSerials.Any())
      {
        // Criar a tabela
        StringBuilder table = new StringBuilder();
        table.Append("<table border='0' cellpadding='0' cellspacing='0' class='cExtraGrid' width='100%'>");
        table.Append("<tr class='FileListHeaderRow'>");
        table.Append("<td align='center'>" + settings.Resource.GetString("DuplicatedSerialsTableSerie") + "</td><td align='center'>" + settings.Resource.GetString("DuplicatedSerialsTableDocumentType") + "</td><td align='center'>" + settings.Resource.GetString("DuplicatedSerialsTableDocumentNumber") + "</td><td align='center'>" + settings.Resource.GetString("DuplicatedSerialsTableDocumentYear") + "</td><td align='center'>" + settings.Resource.GetString("DuplicatedSerialsTableFormat") + "</td>");
        table.Append("</tr>");

        // Row colour alternates per duplicate group, not per row, so all rows of one group share a
        // style.
        bool uselineColor1 = true;
        foreach (KeyValuePair<(string Serial, string SAFTCode), List<DuplicatedSerialsValue>> serial in settings.DuplicatedSerials)
        {
          bool firstTime = true;
          foreach (DuplicatedSerialsValue value in serial.Value)
          {
            if (uselineColor1)
              table.Append("<tr class='FileListRow'>");
            else
              table.Append("<tr class='FileListAlternateRow'>");
            // Database text is HTML-encoded before it goes into the markup; the document number
            // column is always 1.
            table.Append("<td>" + HttpUtility.HtmlEncode(value.DocumentSerialDesignation) + "</td><td align='center'>" + HttpUtility.HtmlEncode(value.DocumentTypeCode) + "</td><td align='right'>1</td>" +
                         string.Format("<td align='center'>{0}</td>", value.Year));

            if (firstTime)
            {
              // Only the first row of a group gets this cell. It spans all the group's rows and
              // shows the shared "SAFTCode Serial/1" text, such as "FT A1/1".
              table.Append(string.Format("<td rowspan='{0}'>{1} {2}/1</td>", serial.Value.Count, HttpUtility.HtmlEncode(serial.Key.SAFTCode), HttpUtility.HtmlEncode(serial.Key.Serial)));
              // After the first row this becomes false, so later rows in the group add no cell.
              firstTime = !firstTime;
            }

            table.Append("</tr>");
          }
          uselineColor1 = !uselineColor1;
        }
        table.Append("</table>");

        settings.DuplicatedSerialsHTML = table.ToString();
      }

      // Stored as true only when no duplicates were found, and persisted at once.
      CompanyDatabase.GeneralConfigurations.Single().ValidatedSeries = !settings.DuplicatedSerials.Any();
      CompanyDatabase.SubmitChanges();

      return settings.DuplicatedSerials.Any();
    }

    /// <summary>
    /// Outcome of GetDocumentSerialRegistration. NotDefined remains when there is no client, or
    /// when the service reports success but returns no serial data.
    /// </summary>
    public enum eDocumentSerialRegistrationResult
    {
      NotDefined = 0,
      AllOk = 1,
      CouldntRegister = 2,
      InvalidSequence = 3
    }

    /// <summary>
    /// Makes sure the caller's formatted serial is registered for the document type's SAF-T code
    /// before a document is issued. When no local registration exists, it asks the service to
    /// register the serial starting at the next number and saves the answer. When one exists, it
    /// checks that the next number is not below the registered last issued number or initial
    /// sequence. The out row is kept only for AllOk.
    /// </summary>
    public eDocumentSerialRegistrationResult GetDocumentSerialRegistration(string serial, DorneTia.DocumentSerial documentSerial, DorneTia.DocumentType documentType, DorneTia.Warehouse warehouse, DorneTia.TerminalConfiguration terminalConfiguration, DateTime dateTime, out DorneTia.DocumentSerialRegistration documentSerialRegistration)
    {
      eDocumentSerialRegistrationResult eDocumentSerialRegistrationResult = eDocumentSerialRegistrationResult.NotDefined;

      CertificationTools.cSAFTDocument SAFT = CertificationTools.GetSAFTDocumentFromCode(certificationCountry, documentType.SAFTCode);
      LastResult = null;


      // A named system mutex per database, serial and SAF-T code makes concurrent callers wait in
      // turn. Two requests therefore cannot both find the serial missing and register it twice.
      using (Mutex mutex = new Mutex(false, Global.GetMutexName(CompanyDatabase.Connection.Database, "GetDocumentSerialRegistration", serial, SAFT.Code)))
      {
        mutex.WaitOne();

        try
        {
          // Stays 1 when no numbering row exists yet for this serial, type, warehouse, terminal
          // and year.
          int lastNumber = 1;

          BFDocument bFDocument = new BFDocument(CompanyDatabase, generalConfiguration);
          DorneTia.DocumentNumbering documentNumbering = bFDocument.GetDocumentNumbering(certificationCountry, documentSerial, documentType, warehouse.ID, terminalConfiguration.ID, dateTime.Year, false);
          if (documentNumbering != null)
          {
            lastNumber = documentNumbering.NextNumber;
          }

          documentSerialRegistration = CompanyDatabase.DocumentSerialRegistrations.Where(dsr => dsr.Serial == serial && dsr.SAFTCode == SAFT.Code).SingleOrDefault();
          if (documentSerialRegistration == null) // Precisa de ser registada
          {
            ATCUD ATCUD = GetATCUD();
            if (ATCUD != null)
            {
              // The next number is sent as the starting sequence, so a NextNumber of 15 registers
              // the serial from 15.
              LastResult = ATCUD.RegisterSerial(serial, this.GetSerialType((eSAFTDocumentUtilizationType)documentType.SAFTUtilizationType), SAFT.DocumentClass, SAFT.Code, lastNumber, dateTime);

              if (LastResult.ResultCodes.Any(rc => rc.ReturnCode == ATCUD.ResultCode.SerieRegisteredWithSuccess.AsInt())) // Conseguiu registar?
              {
                SerialInfo serialInfo = LastResult.SerialInfos.FirstOrDefault();
                if (serialInfo != null)
                {
                  // The new row is linked to the local serial before it is saved.
                  serialInfo.DocumentSerialID = documentSerial.ID;
                  documentSerialRegistration = SaveDocumentSerial(serialInfo, lastNumber);
                  eDocumentSerialRegistrationResult = eDocumentSerialRegistrationResult.AllOk;
                }
              }
              else
                eDocumentSerialRegistrationResult = eDocumentSerialRegistrationResult.CouldntRegister;
            }
          }
          else // Já está registada
          {
            // Example: a registration with LastIssuedNumber 20 and a next number of 18 gives
            // InvalidSequence; a next number of 21 gives AllOk.
            if (lastNumber < documentSerialRegistration.LastIssuedNumber || lastNumber < documentSerialRegistration.InitialSequence)
              eDocumentSerialRegistrationResult = eDocumentSerialRegistrationResult.InvalidSequence;
            else
              eDocumentSerialRegistrationResult = eDocumentSerialRegistrationResult.AllOk;
          }
        }
        finally
        {
          // Released in finally, so an exception inside the block still frees the mutex for other
          // callers.
          mutex.ReleaseMutex();
        }
      }

      // Clears the out value for every result other than AllOk, including a row that was found but
      // has an invalid sequence.
      if (eDocumentSerialRegistrationResult != eDocumentSerialRegistrationResult.AllOk)
        documentSerialRegistration = null;

      return eDocumentSerialRegistrationResult;
    }

    /// <summary>
    /// Maps the document type's utilization to the serial type code sent to the service; any type
    /// not listed maps to Normal.
    /// </summary>
    private string GetSerialType(eSAFTDocumentUtilizationType utilizationType)
    {
      switch (utilizationType)
      {
        case eSAFTDocumentUtilizationType.Recovery:
          return SerialType.Recover;
        case eSAFTDocumentUtilizationType.Formation:
          return SerialType.Formation;
        default:
          return SerialType.Normal;
      }
    }

    /// <summary>
    /// Writes an event log entry with the given body, a blank line, then one "- code - message"
    /// line per result code of the latest service answer, all converted to HTML. With no stored
    /// answer only the body is logged. ApplicationDate takes the caller's date, while OSDateTime is
    /// the server clock.
    /// </summary>
    public void LogLastResult(DateTime date, int userAccountID, string subject, string body)
    {
      StringBuilder bodyExtension = new StringBuilder();
      bodyExtension.AppendLine(body);
      bodyExtension.AppendLine();

      if (LastResult != null)
      {
        foreach (var rc in LastResult.ResultCodes)
        {
          bodyExtension.AppendLine(string.Format("- {0} - {1}", rc.ReturnCode, rc.ReturnMessage));
        }
      }

      CompanyDatabase.EventLogs.InsertOnSubmit(new EventLog
      {
        OSDateTime = DateTime.Now,
        ApplicationDate = date,
        Subject = subject,
        Body = bodyExtension.ToString().AsHTML(),
        LogType = (short)LogTools.eType.WebserviceCallInformation,
        UserAccountID = userAccountID
      });
      CompanyDatabase.SubmitChanges();
    }

    /// <summary>
    /// One registration that could not be finalized, with the service answer that explains why.
    /// </summary>
    public class cFinalizeSerieResultSerie
    {
      public string Serie;
      public string SAFTCode;
      public TACommunicationResult Result;
    }

    public class cFinalizeSerieResult
    {
      /// <summary>
      /// True when nothing was collected: every registration was finalized or already finalized, or
      /// no call was made at all.
      /// </summary>
      public bool Success
      {
        get
        {
          return !SeriesNotFinalized.Any();
        }
      }
      public List<cFinalizeSerieResultSerie> SeriesNotFinalized = new List<cFinalizeSerieResultSerie>();
    }

    /// <summary>
    /// Asks the service to finalize each active registration linked to the local serial, sending
    /// its validation code and last issued number. A success answer with exactly one serial info
    /// updates the local row's status through SaveDocumentSerial. An "already finalized" answer
    /// marks the row Finalized locally with reason "Auto". Any other answer is collected in the
    /// result. With no client nothing happens and the result reports success.
    /// </summary>
    public cFinalizeSerieResult FinalizeSerie(int documentSerialID)
    {
      cFinalizeSerieResult result = new cFinalizeSerieResult();
      ATCUD ATCUD = GetATCUD();

      if (ATCUD != null)
      {
        foreach (DorneTia.DocumentSerialRegistration documentSerialRegistration in CompanyDatabase.DocumentSerialRegistrations.Where(dsr => dsr.DocumentSerialID == documentSerialID && dsr.Status == CertificationTools.SerialStatus.Ative))
        {
          LastResult = ATCUD.FinalizeSerie(documentSerialRegistration.Serial, documentSerialRegistration.DocumentClass, documentSerialRegistration.SAFTCode, documentSerialRegistration.ValidationCode, documentSerialRegistration.LastIssuedNumber);
          if (FinalizedWithSuccess(LastResult))
          {
            if (LastResult.SerialInfos.Count == 1)
            {
              SaveDocumentSerial(LastResult.SerialInfos.First());
            }
          }
          else if (AlreadyFinalized(LastResult))
          {
            documentSerialRegistration.Status = CertificationTools.SerialStatus.Finalized;
            documentSerialRegistration.StatusDate = DateTime.Now;
            documentSerialRegistration.StatusReason = "Auto";
            CompanyDatabase.SubmitChanges();
          }
          else
          {
            result.SeriesNotFinalized.Add(new cFinalizeSerieResultSerie { Serie = documentSerialRegistration.Serial, SAFTCode = documentSerialRegistration.SAFTCode, Result = LastResult });
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Looks for the finalized-with-success code among the latest stored answer's result codes.
    /// </summary>
    private bool FinalizedWithSuccess(TACommunicationResult result)
    {
      return LastResult.ResultCodes.Any(rc => rc.ReturnCode == ATCUD.ResultCode.SerieFinalizedWithSuccess.AsInt()); // Conseguiu finalizar?
    }

    /// <summary>
    /// Counts as already finalized when a not-finalized return code carries a message containing
    /// the service's text for a series that is already finalized.
    /// </summary>
    private bool AlreadyFinalized(TACommunicationResult result)
    {
      foreach (cTACommunicationReturnCode resultCode in result.ResultCodes)
      {
        if (resultCode.ReturnCode == ATCUD.ResultCode.SerieNotFinalized.AsInt() && resultCode.ReturnMessage.IndexOf("já se encontra finalizada.") > 0)
          return true;
      }

      return false;
    }

    /// <summary>
    /// Matches the bare ATCUD shape: uppercase letters or digits 2 to 9, a hyphen, then digits.
    /// "AB23-15" matches, while "ab23-15" and "AB10-15" do not.
    /// </summary>
    public bool CanBeAnATCUD(string text)
    {
      Regex regex = new Regex(@"^[A-Z2-9]+\-\d+$");
      return regex.IsMatch(text);
    }

    /// <summary>
    /// Matches QR text that starts with "A:" and the tax payer ID, and that contains a "*H:" field
    /// holding an ATCUD-shaped value. taxPayerID is placed into the pattern as it is.
    /// </summary>
    public bool CanBeATQRCode(string taxPayerID, string text)
    {
      Regex regex = new Regex(@"^A:" + taxPayerID + @"\*.*\*H:[A-Z2-9]+\-\d+.*$");
      return regex.IsMatch(text);
    }

    /// <summary>
    /// Resolves a scanned ATCUD, or QR text containing one, to a document header ID, or 0 when
    /// nothing matches. For "AB23-15", validation code "AB23" finds the registration, which
    /// supplies the local serial and SAF-T code. The first header with number 15 in that serial and
    /// code is returned.
    /// </summary>
    public int GetDocumentFromATCUD(string taxPayerID, string ATCUD)
    {
      int result = 0;

      if (CanBeATQRCode(taxPayerID, ATCUD))
      {
        // Takes the text after "H:" from the field that holds the ATCUD; SingleOrDefault throws if
        // the text has more than one such field.
        string h = ATCUD.Split('*').SingleOrDefault(p => p.StartsWith("H:"));
        if (h.HasContent())
          ATCUD = h.Substring(2);
      }

      if (CanBeAnATCUD(ATCUD))
      {
        string[] ATCUDParts = ATCUD.Split('-');
        string validationCode = ATCUDParts[0];
        int documentNumberPartNumber = Convert.ToInt32(ATCUDParts[1]);

        // SingleOrDefault throws if two registrations share a validation code.
        DorneTia.DocumentSerialRegistration documentSerialRegistration = CompanyDatabase.DocumentSerialRegistrations.SingleOrDefault(dsr => dsr.ValidationCode == validationCode);
        if (documentSerialRegistration != null)
        {
          result = CompanyDatabase.DocumentHeaders.Where(dh => dh.DocumentSerialID == documentSerialRegistration.DocumentSerialID && dh.DocumentTypeSAFTCode == documentSerialRegistration.SAFTCode && dh.DocumentNumberPartNumber == documentNumberPartNumber).Select(dh => dh.ID).FirstOrDefault();
        }
      }

      return result;
    }

    /// <summary>
    /// True only for Portugal, when communication is not exempted and the SAF-T code is non-empty.
    /// The configuration flag exempts communication, and so does a test setup without a transport
    /// user, the same rule GetATCUD uses. Reads the passed country and configuration, not the
    /// instance fields.
    /// </summary>
    public bool DocumentUsesATCUD(eCertificationCountry certificationCountry, DorneTia.GeneralConfiguration generalConfiguration, string SAFTCode)
    {
      if (certificationCountry == eCertificationCountry.Portugal)
      {
        bool CommunicationExemptedForUse = false;

        if (!CommunicationExemptedForUse && generalConfiguration.TASerialsExemptedFromCommunication)
          CommunicationExemptedForUse = true;

        if (!CommunicationExemptedForUse)
          if (generalConfiguration.TATransportUser == null && !Global.IsProduction()) // se for teste e não tiver utilizador definido, então está acesso a eventualidades
            CommunicationExemptedForUse = true;

        if (!CommunicationExemptedForUse && SAFTCode != null && SAFTCode != "")
          return true;
      }
      return false;
    }

    /// <summary>
    /// Returns the tax authority document code and the ATCUD text for a document. The defaults ""
    /// and "0" remain when there is no number, no TA information row or no linked registration.
    /// Otherwise ATCUD is "ValidationCode-Number", such as "AB23-15".
    /// </summary>
    public void GetDocumentInformation(int documentHeaderID, long? documentNumberPartNumber, out string TADocCodeID, out string ATCUD)
    {
      TADocCodeID = "";
      ATCUD = "0";

      if (documentNumberPartNumber != null)
      {
        DorneTia.DocumentHeaderTAInformation documentHeaderTAInformation = CompanyDatabase.DocumentHeaderTAInformations.SingleOrDefault(dhtai => dhtai.DocumentHeaderID == documentHeaderID);
        if (documentHeaderTAInformation != null)
        {
          TADocCodeID = documentHeaderTAInformation.TADocCodeID;
          if (documentHeaderTAInformation.DocumentSerialRegistrationID != null)
          {
            // Single throws if the linked registration row does not exist.
            DorneTia.DocumentSerialRegistration documentSerialRegistration = CompanyDatabase.DocumentSerialRegistrations.Single(dsr => dsr.ID == documentHeaderTAInformation.DocumentSerialRegistrationID);
            ATCUD = string.Format("{0}-{1}", documentSerialRegistration.ValidationCode, documentNumberPartNumber); // QR Code on invoice must include ATCUD without series identification
          }
        }
      }
    }

    /// <summary>
    /// Tests connection settings from a form by listing the serials the service holds for the
    /// company. Listed serials are linked to local serials where possible and saved.
    /// ValidatedTaxAuthoritySeriesCommunication is then stored as whether the list-success code
    /// came back. With no client the empty result is returned and the flag is left unchanged.
    /// </summary>
    public TACommunicationResult ValidateSeriesCommunication(string url, string username, string password, int timeZoneAddHour)
    {
      TACommunicationResult result = new TACommunicationResult();
      ATCUD ATCUD = GetATCUD(url, username, password, timeZoneAddHour);

      if (ATCUD != null)
      {
        result = ATCUD.GetRegisteredSerials();
        bool success;

        if (result.SerialInfos.Any())
        {
          // No caso deste tipo de comunicação a autoridade tributária, conseguimos receber documentos que não foram criados no Peltetor 4
          // Nesse caso registar esses documentos como não pertencentes ao Peltetor 4
          this.AssignDocumentSerial(certificationCountry, ref result.SerialInfos);
          // Inserts serials not stored yet and refreshes the status of known ones; links already
          // present are kept.
          foreach (SerialInfo serialInfo in result.SerialInfos)
            SaveDocumentSerial(serialInfo);
        }
        success = result.ResultCodes.Any(rc => rc.ReturnCode == ATCUD.ResultCode.SeriesListedWithSuccess.AsInt()); // Conseguiu listar as séries?

        CompanyDatabase.GeneralConfigurations.Single().ValidatedTaxAuthoritySeriesCommunication = success;
        CompanyDatabase.SubmitChanges();
      }

      return result;
    }

    /// <summary>
    /// Links each serial listed by the tax authority to the local document serial that renders
    /// it (the ATCUD form of the serial for a document type with the same SAF-T code, in the
    /// year the serial started). Serials no local serial renders keep no link: they were not
    /// issued by this program.
    /// </summary>
    private void AssignDocumentSerial(eCertificationCountry certificationCountry, ref List<SerialInfo> serialInfos)
    {
      // Loads every serial and type pair with a SAF-T code, plus all warehouse suffixes and
      // terminal codes, once. Each listed serial is then tried against every combination its
      // format depends on.
      BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);
      var candidates = (from ds in CompanyDatabase.DocumentSerials
                        join dts in CompanyDatabase.DocumentTypeSerials on ds.ID equals dts.DocumentSerialID
                        join dt in CompanyDatabase.DocumentTypes on dts.DocumentTypeID equals dt.ID
                        where dt.SAFTCode != null && dt.SAFTCode != ""
                        select new { DocumentSerial = ds, DocumentType = dt }).ToList();
      List<string> warehouseSuffixes = CompanyDatabase.Warehouses.Select(w => w.Suffix).ToList();
      List<int> terminalCodes = CompanyDatabase.TerminalConfigurations.Select(tc => tc.Code).ToList();

      foreach (SerialInfo serialInfo in serialInfos)
      {
        // Serials that already carry a link are left as they are.
        if (serialInfo.DocumentSerialID != null)
          continue;

        foreach (var candidate in candidates.Where(c => c.DocumentType.SAFTCode == serialInfo.DocumentTypeSAFTCode))
        {
          // A serial whose SAF-T or default format uses the warehouse suffix macro is tried with
          // every suffix; otherwise it is tried once with "". Terminal codes work the same way,
          // with 0 as the single value. Three warehouses and two terminals give up to six
          // formatted strings per candidate.
          bool usesWarehouse = BFDocumentNumbering.DocumentSerialHasMacro(candidate.DocumentSerial, eTextMacro.SerialFormatWarehouseSuffix, eDocumentSerialFormatType.SAFT) || BFDocumentNumbering.DocumentSerialHasMacro(candidate.DocumentSerial, eTextMacro.SerialFormatWarehouseSuffix);
          bool usesTerminal = BFDocumentNumbering.DocumentSerialHasMacro(candidate.DocumentSerial, eTextMacro.SerialFormatTerminalNumber, eDocumentSerialFormatType.SAFT) || BFDocumentNumbering.DocumentSerialHasMacro(candidate.DocumentSerial, eTextMacro.SerialFormatTerminalNumber);
          bool found = false;
          foreach (string warehouseSuffix in usesWarehouse ? warehouseSuffixes : new List<string> { "" })
          {
            foreach (int terminalCode in usesTerminal ? terminalCodes : new List<int> { 0 })
            {
              // Formatted for the year the serial started, since a yearly serial's text depends on
              // that year.
              string serial = bfDocument.GetFormatedDocumentSerial(certificationCountry, candidate.DocumentSerial, eDocumentSerialFormatType.ATCUD, serialInfo.InitialDate.Year, candidate.DocumentType.Code, candidate.DocumentType.SAFTCode, warehouseSuffix, terminalCode, "-1");
              if (serial == serialInfo.Serial)
              {
                serialInfo.DocumentSerialID = candidate.DocumentSerial.ID;
                found = true;
                // The first match wins; the found flag then breaks out of all three loops.
                break;
              }
            }
            if (found)
              break;
          }
          if (found)
            break;
        }
      }
    }

    /// <summary>
    /// Runs the duplicate check using the terminal's working date, warehouse suffix and terminal
    /// code. When duplicates exist, it shows a warning box with the HTML table, an OK button that
    /// runs scriptOK and an extra button bound to lbShowSerials. Returns true when there are no
    /// duplicates, or when a serial is being edited and no duplicate involves it. It returns false
    /// for every other duplicate case, including all cases without an edited serial.
    /// </summary>
    public bool CheckSerialsUniqueness(WebUIBaseDefinitions page, cResource Resource, Company company, TerminalConfiguration terminalConfiguration, eCertificationCountry companyCertificationCountry, string scriptOK, LinkButton lbShowSerials, DocumentSerial editingDocumentSerial = null, List<cDocumentTypeSerial> editingDocumentSerialDocumentTypes = null)
    {
      DateTime dateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, terminalConfiguration, company);

      // Single throws when the terminal's service zone or its warehouse is missing.
      ServiceZone serviceZone = CompanyDatabase.ServiceZones.Single(sz => sz.ID == terminalConfiguration.ServiceZoneID);
      Warehouse warehouse = CompanyDatabase.Warehouses.Single(w => w.ID == serviceZone.WarehouseID);

      DuplicatedSerialsSettings settings = new DuplicatedSerialsSettings
      {
        Resource = Resource,
        CertificationCountry = companyCertificationCountry,
        CurrentDateTime = dateTime,
        TerminalConfigurationCode = terminalConfiguration.Code,
        WarehouseSuffix = warehouse.Suffix,
        EditingDocumentSerial = editingDocumentSerial,
        EditingDocumentSerialDocumentTypes = editingDocumentSerialDocumentTypes
      };

      bool existsDuplicatedSerials = GetDuplicatedSerials(settings);
      if (existsDuplicatedSerials)
      {
        string _ramdomKey = MessageBox.Show(page, "WarnAboutDuplicatedSerials", "|MessageTitleAttention", Resource.GetString("WarnAboutDuplicatedSerials"), settings.DuplicatedSerialsHTML, MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction> { new MessageBox.cResponseAction(MessageBox.eButton.OK, scriptOK), new MessageBox.cResponseAction(MessageBox.eButton.ExtraRight, lbShowSerials) });
        // The extra button gets its caption and width only when a link button was provided.
        if (lbShowSerials != null)
          MessageBox.SetExtraRightButtonInformation(page, _ramdomKey, Resource.GetString("ButtonOpenDocumentSerials"), new System.Web.UI.WebControls.Unit(160, UnitType.Pixel));


        if (editingDocumentSerial != null && !settings.DuplicatedSerials.Values.Any(s => s.Any(a => a.DocumentSerialID == editingDocumentSerial.ID)))
          return true;
        else
          return false;
      }
      else
        return true;
    }
  }
}
