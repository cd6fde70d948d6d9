/*
 * Connects point-of-sale documents and configuration to a hotel property management system over
 * webservices. Most operations look up a PMSInterface row by ID in CompanyDatabase and build an
 * XML request string. They call the Web.InovGuestWebReference.Generic proxy with the stored login
 * and decrypted password, then read the response's ErrorNumber into eErrorNumber and any records
 * into the nested result classes. Interfaces of type MicrosoftDynamicsBeLive go through a
 * TPVITBase WCF client for guest lists and connection checks instead. SendDocumentToPMS groups a
 * document's lines per sub-department in GetTransactionsFromDocument and sends each total through
 * InsertGuestTransaction. Caught exceptions become eErrorNumber.Exception, and the exception
 * itself is kept in the shared LastException field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Linq;
using DorneTia;
using System.Xml;

namespace Web.BusinessFunctions
{
    /// <summary>
    /// Each instance wraps one company data context, and LastException belongs to the instance, so
    /// read it from the same instance that made the failing call.
    /// </summary>
    public class BFPMS
    {
        /// <summary>
        /// Codes carried in the ErrorNumber element of each webservice response. Responses are cast
        /// straight to this enum, so each numeric value must match the number the service sends. A
        /// number with no member still casts without error; it then matches no case in
        /// GetErrorNumberResourceID.
        /// </summary>
        public enum eErrorNumber
        {
            OperationSuccessfully = 0,
            InvalidLoginOrPassword = 1,
            InvalidXMLStructure = 2,
            ModuleNotAvailable = 3,
            AccessDenied = 4,
            FolioNumberConfirmed = 13,
            FolioNumberCheckout = 14,
            ReservationRequestError = 20,
            SubDepartmentDoesntExist = 31,
            WrongAgencyID = 32,
            FolioNumberDoesntExist = 33,
            ErrorInsertingTransactionOnReservation = 34,
            ErrorUpdatingTheBalanceOnTheReservation = 35,
            DoneOKButTheNewBalanceExceedsTheCreditLimit = 36,
            TransferToFolioNumberIsIncorrectOrNotRegistered = 37,
            ErrorInsertingTransactionOnTheTransferToReservation = 38,
            ErrorUpdatingTheBalanceOnTheTransferToReservation = 39,
            ErrorInsertingCurrentAccountRecord = 40,
            TheReservationTransactionOrTheDailyTransactionDoesNotExist = 51,
            ErrorUpdatingTheTransactionToBeDeleted = 52,
            ErrorUpdatingTheDailyTransactionsToBeDeleted = 53,
            ErrorInsertingTransaction = 54,
            ErrorUpdatingTheReservationValues = 55,
            ErrorInsertingTransactionOnReservationBalanceExceedsTheCreditLimit = 66,
            ErrorPeltetorDateAndPMSDateDoNotMatch = 68,
            ErrorDocumentToRemoveDoesntExist = 76,
            Undefined = 99,
            WebserviceConnectedButNoReservationsFound = 501,
            Exception = 1000,
            PMSNotConfigured = 1001
        }

        /// <summary>
        /// Credit-limit reaction reported by the reservation balance call. GetReservationBalance
        /// fills it from the text none, warning or block, compared after lower-casing.
        /// </summary>
        public enum eLimitationType
        {
            None = 0,
            Warning = 1,
            Block = 2
        }

        /// <summary>
        /// Maps a code to a resource key for a user message. Only the two credit-limit codes depend
        /// on the operation. For example, DoneOKButTheNewBalanceExceedsTheCreditLimit with
        /// DocumentRemove gives the DocumentRemove variant key, and with DocumentPayment it gives
        /// the plain one. OperationSuccessfully returns an empty string. So do codes without a
        /// case, such as FolioNumberConfirmed, FolioNumberCheckout and
        /// ErrorDocumentToRemoveDoesntExist, and numbers outside the enum.
        /// </summary>
        public static string GetErrorNumberResourceID(eErrorNumber error, ePMSOperation PMSOperation = ePMSOperation.DocumentPayment)
        {
            switch (error)
            {
                case eErrorNumber.OperationSuccessfully: return "";
                case eErrorNumber.AccessDenied: return "PMSInterfaceErrorAccessDenied";
                case eErrorNumber.DoneOKButTheNewBalanceExceedsTheCreditLimit:
                    if (PMSOperation == ePMSOperation.DocumentPayment) return "PMSInterfaceErrorDoneOKButTheNewBalanceExceedsTheCreditLimit";
                    if (PMSOperation == ePMSOperation.DocumentRemove) return "PMSInterfaceErrorDocumentRemoveDoneOKButTheNewBalanceExceedsTheCreditLimit";
                    // Reached only for an operation value outside the two members; it then falls
                    // through to the empty key at the end.
                    break;
                case eErrorNumber.ErrorInsertingTransactionOnReservationBalanceExceedsTheCreditLimit:
                    if (PMSOperation == ePMSOperation.DocumentPayment) return "PMSInterfaceErrorInsertingTransactionOnReservationBalanceExceedsTheCreditLimit";
                    if (PMSOperation == ePMSOperation.DocumentRemove) return "PMSInterfaceErrorDocumentRemoveInsertingTransactionOnReservationBalanceExceedsTheCreditLimit";
                    break;
                case eErrorNumber.ErrorInsertingCurrentAccountRecord: return "PMSInterfaceErrorInsertingCurrentAccountRecord";
                case eErrorNumber.ErrorInsertingTransactionOnReservation: return "PMSInterfaceErrorInsertingTransactionOnReservation";
                case eErrorNumber.ErrorInsertingTransaction: return "PMSInterfaceErrorInsertingTransaction";
                case eErrorNumber.ErrorInsertingTransactionOnTheTransferToReservation: return "PMSInterfaceErrorInsertingTransactionOnTheTransferToReservation";
                case eErrorNumber.ErrorUpdatingTheBalanceOnTheReservation: return "PMSInterfaceErrorUpdatingTheBalanceOnTheReservation";
                case eErrorNumber.ErrorUpdatingTheBalanceOnTheTransferToReservation: return "PMSInterfaceErrorUpdatingTheBalanceOnTheTransferToReservation";
                case eErrorNumber.ErrorUpdatingTheDailyTransactionsToBeDeleted: return "PMSInterfaceErrorUpdatingTheDailyTransactionsToBeDeleted";
                case eErrorNumber.ErrorUpdatingTheReservationValues: return "PMSInterfaceErrorUpdatingTheReservationValues";
                case eErrorNumber.ErrorUpdatingTheTransactionToBeDeleted: return "PMSInterfaceErrorUpdatingTheTransactionToBeDeleted";
                case eErrorNumber.Exception: return "PMSInterfaceErrorExceptionError";
                case eErrorNumber.FolioNumberDoesntExist: return "PMSInterfaceErrorFolioNumberDoesntExist";
                case eErrorNumber.InvalidLoginOrPassword: return "PMSInterfaceErrorInvalidLoginOrPassword";
                case eErrorNumber.InvalidXMLStructure: return "PMSInterfaceErrorInvalidXMLStructure";
                case eErrorNumber.ModuleNotAvailable: return "PMSInterfaceErrorModuleNotAvailable";
                case eErrorNumber.PMSNotConfigured: return "PMSInterfaceErrorNotConfigured";
                case eErrorNumber.ReservationRequestError: return "PMSInterfaceErrorReservationRequestError";
                case eErrorNumber.SubDepartmentDoesntExist: return "PMSInterfaceErrorSubDepartmentDoesntExist";
                case eErrorNumber.TheReservationTransactionOrTheDailyTransactionDoesNotExist: return "PMSInterfaceErrorTheReservationTransactionOrTheDailyTransactionDoesNotExist";
                case eErrorNumber.TransferToFolioNumberIsIncorrectOrNotRegistered: return "PMSInterfaceErrorTransferToFolioNumberIsIncorrectOrNotRegistered";
                case eErrorNumber.ErrorPeltetorDateAndPMSDateDoNotMatch: return "PMSInterfaceErrorPeltetorDateAndPMSDateDoNotMatch";
                case eErrorNumber.Undefined: return "PMSInterfaceErrorUndefined";
                case eErrorNumber.WebserviceConnectedButNoReservationsFound: return "PMSInterfaceErrorWebserviceConnectedButNoReservationsFound";
                case eErrorNumber.WrongAgencyID: return "PMSInterfaceErrorWrongAgencyID";
            }

            return "";
        }

        /// <summary>
        /// Data context given to the constructor. Every lookup of interfaces, document lines,
        /// sub-department relations, articles and general configuration goes through it, so one
        /// instance works against one company database.
        /// </summary>
        DorneTiaDataContext CompanyDatabase;

        /// <summary>
        /// Holds the exception from the most recent caught failure. No method here clears it on
        /// success, so after a later successful call it may still hold an earlier exception. Read
        /// it only right after a call has returned Exception.
        /// </summary>
        public Exception LastException;

        /// <summary>
        /// Sign codes for the Signal element. InsertGuestTransaction and the send path compare
        /// against the same literal plus and minus strings.
        /// </summary>
        public class eSignalType
        {
            public const string Add = "+";
            public const string Subtract = "-";
            public const string Equal = "=";
        }

        public class eTransactionStatus
        {
            public const string Paid = "P";
            public const string Marked = "M";
            public const string Deleted = "L";
        }

        public BFPMS(DorneTiaDataContext CompanyDatabase)
        {
            this.CompanyDatabase = CompanyDatabase;
        }

        /// <summary>
        /// One guest or booking as returned by GetGuestsList. The InovGuest path fills every field
        /// from a Guests/Record node. The MicrosoftDynamicsBeLive path sets only folio, room, name,
        /// arrival and departure dates, adults and children, and leaves the other fields at their
        /// initial values.
        /// </summary>
        public class cGuest
        {
            public string FolioNumber;
            public string RoomID;
            public string Name;
            public string Status;
            public DateTime ArrivalDate;
            public DateTime DepartureDate;
            public byte Nights;
            public byte Adults;
            public byte Children;
            public string MealDesignation;
            public byte Babies;
            public int? PM_ContractID;
            public string Phone = "";
            public string EmailAddress = "";
            public string InternalNotes = "";
            public string CreditLimitControl = "";
            public byte ChildrenNoPay;
            public decimal? ValueBeforeReachesLimit;
            public decimal? ValueBeforeReachesLimitAdviseAndBlock;
            public decimal? Balance;
            public string AgencyCustomerName = "";
            public string POSAlarmText = "";
            public string ReservationStatus = "";
        }

        /// <summary>
        /// Amount posted to one sub-department code. GetTransactionsFromDocument creates one per
        /// code after grouping. CanInsertTransaction keeps its true default there and is set only
        /// from the reservation balance response.
        /// </summary>
        public class cTransaction
        {
            public string SubDepartmentID;
            public decimal Value;
            public bool CanInsertTransaction = true;
        }

        /// <summary>
        /// Result of GetReservationBalance: the reservation's limitation type, plus the service's
        /// verdict for each sub-department total that was sent.
        /// </summary>
        public class cReservationBalance
        {
            public eLimitationType LimitationType;
            public List<cTransaction> ListTransactions = new List<cTransaction>();
        }

        /// <summary>
        /// Guest count for one day, read from a GuestsInPeriod/DayGuests node.
        /// </summary>
        public class cGuestsInPeriod
        {
            public DateTime Date;
            public int Guests;
        }

        public static class eReservationStatus
        {
            public const string Checked = "C";
            public const string Registered = "R";
            public const string CheckOut = "O";
            public const string Canceled = "A";
            public const string NoShow = "N";
            public const string WalkBy = "S";
            public const string Guaranteed = "G";
        }

        /// <summary>
        /// Selects which message variant GetErrorNumberResourceID returns for the two credit-limit
        /// codes.
        /// </summary>
        public enum ePMSOperation
        {
            DocumentPayment = 0,
            DocumentRemove = 1
        }

        #region
        
        /// <summary>
        /// Checks that the caller's working date equals the PMS application date. Only the calendar
        /// day is compared, so 23:00 and 08:00 on the same day match. Returns PMSNotConfigured for
        /// an unknown interface ID. When the date query itself fails, it returns whatever
        /// GetPMSInterfaceWorkingDate reported.
        /// </summary>
        public eErrorNumber ValidateWorkingDate(Int32 PMSInterfaceID, DateTime workingDate)
        {
            eErrorNumber ret = eErrorNumber.Undefined;
            PMSInterface PmsInt = CompanyDatabase.PMSInterfaces.Where(pms => pms.ID == PMSInterfaceID).SingleOrDefault();
            if (PmsInt == null) ret = eErrorNumber.PMSNotConfigured;
            // Undefined marks that no check has failed yet; each later step runs only while it
            // still holds.
            if (ret == eErrorNumber.Undefined)
            {
                if (PmsInt.Type == (byte)ePMSInterfaceType.MicrosoftDynamicsBeLive)
                {
                    //the microsoft dynamics PMS does not have a method GetAppDate
                    return eErrorNumber.OperationSuccessfully;
                }
                else
                {
                    DateTime? PMSInterfaceWorkingDate;
                    // Any non-success code or Exception from the date query is returned unchanged,
                    // and no date comparison is made.
                    ret = GetPMSInterfaceWorkingDate(PmsInt, out PMSInterfaceWorkingDate);


                    // A successful reply without an AppDate leaves the success code in place, so
                    // the dates count as matching.
                    if (ret == eErrorNumber.OperationSuccessfully && PMSInterfaceWorkingDate != null)
                    {
                        if (workingDate.Date != PMSInterfaceWorkingDate.Value.Date) ret = eErrorNumber.ErrorPeltetorDateAndPMSDateDoNotMatch;
                    }
                }

            }
            return ret;
        }

        

        /// <summary>
        /// Asks the InovGuest GetAppDate method for the PMS application date. The stored password
        /// is decrypted with Encryption.GenericDecryptWithKey just before the call. The out date is
        /// set only when ErrorNumber is success; on any other code or an exception it stays null.
        /// </summary>
        private eErrorNumber GetPMSInterfaceWorkingDate(PMSInterface PMSInterface, out DateTime? PMSInterfaceWorkingDate)
        {
            eErrorNumber ret = eErrorNumber.Undefined;
            XMLTools XMLTools = new XMLTools();
            PMSInterfaceWorkingDate = null;
            try
            {
                Web.InovGuestWebReference.Generic inovgest = new Web.InovGuestWebReference.Generic();
                inovgest.Url = PMSInterface.WebserviceURL;
                // Credentials are passed as plain arguments; GetAppDate takes no XML request
                // document.
                string response = inovgest.GetAppDate(PMSInterface.WebserviceLogin, Encryption.GenericDecryptWithKey(PMSInterface.WebservicePassword));
                XmlDocument xd = new XmlDocument(); xd.LoadXml(response);
                ret = (eErrorNumber)XMLTools.GetInt(xd.DocumentElement, "ErrorNumber");

                if (ret == eErrorNumber.OperationSuccessfully)
                {
                    PMSInterfaceWorkingDate = XMLTools.GetDateTime(xd.DocumentElement, "AppDate");
                }
            }
            catch (Exception ex)
            {
                LastException = ex;
                ret = eErrorNumber.Exception;
            }
            return ret;
        }
        

        /// <summary>
        /// Reads the sub-department catalogue from a service given by raw URL and credentials
        /// rather than a stored PMSInterface, so the password is passed as given and not decrypted.
        /// The out list is created before anything else, so on any failure it is empty rather than
        /// null.
        /// </summary>
        public eErrorNumber GetTransactionInfo(string URL, string username, string password, out List<PMSInterfaceCacheSubDepartment> ListCacheSubDepartments)
        {
            ListCacheSubDepartments = new List<PMSInterfaceCacheSubDepartment>();

            eErrorNumber ret = eErrorNumber.Undefined;

            try
            {
                XMLTools XMLTools = new XMLTools();

                Web.InovGuestWebReference.Generic inovgest = new Web.InovGuestWebReference.Generic();
                inovgest.Url = URL;
                string response = inovgest.GetTransactionInfo(username, password);

                XmlDocument xd = new XmlDocument(); xd.LoadXml(response);
                XmlNode xn = xd.DocumentElement;

                ret = (eErrorNumber)XMLTools.GetInt(xn, "ErrorNumber", null, (int)eErrorNumber.Undefined).Value;

                if (ret == eErrorNumber.OperationSuccessfully)
                {
                    // Each SubDepartments/Record becomes one cache entry with Code from ID. A
                    // DepartmentID of exactly P sets both Department to P and IsPayment to true;
                    // any other DepartmentID gives IsPayment false.
                    foreach (XmlNode xnCacheSubDep in xn.SelectNodes("SubDepartments/Record"))
                    {
                        ListCacheSubDepartments.Add(new PMSInterfaceCacheSubDepartment()
                        {
                            Code = XMLTools.GetString(xnCacheSubDep, "ID"),
                            Designation = XMLTools.GetString(xnCacheSubDep, "Designation"),
                            Department = XMLTools.GetString(xnCacheSubDep, "DepartmentID"),
                            IsPayment = (XMLTools.GetString(xnCacheSubDep, "DepartmentID") == "P")

                        });
                    }
                }

            }
            catch (Exception ex)
            {
                LastException = ex;
                ret = eErrorNumber.Exception;
            }
            return ret;
        }

        #endregion

        /// <summary>
        /// Posts one amount to a folio through the InovGuest InsertGuestTransaction method and
        /// returns the service's code. Callers pass folio 0 for walk-by postings. Text fields are
        /// escaped with SecurityElement.Escape before being placed in the request, and numbers go
        /// through the XMLTools converters.
        /// </summary>
        private eErrorNumber InsertGuestTransaction(Int32 PMSID, int folioNumber, string subDepartmentID, decimal value, string externalDocument, string signalType, string status, string UserID, int TerminalNumber, DateTime AppDate, bool IsDeleted, bool IgnorePMSCreditLimit)
        {
            eErrorNumber ret = eErrorNumber.Undefined;
            XMLTools XMLTools = new XMLTools();

            PMSInterface PmsInt = CompanyDatabase.PMSInterfaces.Where(pms => pms.ID == PMSID).SingleOrDefault();
            if (PmsInt == null) ret = eErrorNumber.PMSNotConfigured;
            if (ret == eErrorNumber.Undefined)
            {

                // The service receives a non-negative value, so a negative amount is made positive
                // and its sign reversed. For example, -12.50 with sign plus is sent as 12.50 with
                // sign minus. A sign other than plus or minus is left as it is, while the value is
                // still negated.
                if (value < 0)
                {
                    if (signalType == "+")
                        signalType = "-";
                    else if (signalType == "-")
                        signalType = "+";
                    value = value * -1;
                }

                // Declared outside the try so the catch can write both texts to the disk log. If
                // the call throws before a reply arrives, the logged response is empty.
                string responseOriginal = "";
                string requestOriginal = "";

                try
                {
                    // WorkingDay is written with ToShortDateString, so its format follows the
                    // current thread culture rather than the XMLTools date converter used
                    // elsewhere.
                    requestOriginal = "<?xml version='1.0' encoding='windows-1252'?>" +
                                "<string xmlns:x='urn:InoxRoom'>" +
                                "  <x:InsertGuestTransactionRQ>" +
                                "    <FolioNumber>" + XMLTools.ConvertIntegerToXML(folioNumber) + "</FolioNumber>" +
                                "    <SubDepartmentID>" + System.Security.SecurityElement.Escape(subDepartmentID) + "</SubDepartmentID>" +
                                "    <Value>" + XMLTools.ConvertDecimalToXML(value) + "</Value>" +
                                "    <ExternalDocument>" + System.Security.SecurityElement.Escape(externalDocument) + "</ExternalDocument>" +
                                "    <Signal>" + System.Security.SecurityElement.Escape(signalType) + "</Signal>" +
                                "    <Status>" + System.Security.SecurityElement.Escape(status) + "</Status>" +
                                "    <UserID>" + System.Security.SecurityElement.Escape(UserID) + "</UserID>" +
                                "    <WorkingDay>" + AppDate.ToShortDateString() + "</WorkingDay>" +
                                "    <TerminalNumber>" + TerminalNumber.ToString() + "</TerminalNumber>" +
                                "    <IsDeleted>" + (IsDeleted ? "true" : "false") + "</IsDeleted>" +
                                "    <IgnorePMSCreditLimit>" + (IgnorePMSCreditLimit ? "true" : "false") + "</IgnorePMSCreditLimit>" +
                                "  </x:InsertGuestTransactionRQ>" +
                                "</string>";
                    Web.InovGuestWebReference.Generic inovgest = new Web.InovGuestWebReference.Generic();
                    inovgest.Url = PmsInt.WebserviceURL;
                    responseOriginal = inovgest.InsertGuestTransaction(PmsInt.WebserviceLogin, Encryption.GenericDecryptWithKey(PmsInt.WebservicePassword), requestOriginal);
                    XmlDocument xd = new XmlDocument(); xd.LoadXml(responseOriginal);
                    ret = (eErrorNumber)XMLTools.GetInt(xd.DocumentElement, "ErrorNumber");

                    // When the service answers Undefined, the full request and response are
                    // written to the disk log for diagnosis.
                    if (ret == eErrorNumber.Undefined)
                        BackgroundWork.DiskLog(true, "InsertGuestTransaction Undefined Error \nRequest:\n{0}\nResponse:\n{1}", requestOriginal, responseOriginal);

                }
                catch (Exception ex)
                {
                    LastException = ex;
                    ret = eErrorNumber.Exception;
                    BackgroundWork.DiskLog(true, "InsertGuestTransaction Exception \nRequest:\n{0}\nResponse:\n{1}", requestOriginal, responseOriginal);
                }
            }
            return ret;
        }

      
        /// <summary>
        /// A null folio number requests every guest the interface reports.
        /// </summary>
        public eErrorNumber GetGuestsList(Int32 PMSID, out List<cGuest> listGuests)
        {
            return GetGuestsList(PMSID, null, out listGuests);
        }
        /// <summary>
        /// Returns the first guest matching the folio. A successful call with no matches still
        /// returns OperationSuccessfully with guest null, so callers must check both.
        /// </summary>
        public eErrorNumber GetGuestInformation(Int32 PMSID, string folioNumber, out cGuest guest)
        {
            guest = null;
            List<cGuest> guests;
            var result = GetGuestsList(PMSID, folioNumber, out guests);
            if (result == eErrorNumber.OperationSuccessfully && guests.Any())
            {
                guest = guests.First();
            }

            return result;
        }
           
        /// <summary>
        /// Shared lookup behind both public guest methods. For InovGuest, an empty request string
        /// means no filter, while a folio number produces a GetGuestListRQ filter.
        /// MicrosoftDynamicsBeLive delegates to the booking client with no room filter. An
        /// interface of any other type keeps the Undefined code and returns an empty list.
        /// </summary>
        private eErrorNumber GetGuestsList(Int32 PMSID, string folionumber, out List<cGuest> listGuests)
        {
            eErrorNumber ret = eErrorNumber.Undefined;
            XMLTools XMLTools = new XMLTools();

            listGuests = new List<cGuest>();

            PMSInterface PmsInt = CompanyDatabase.PMSInterfaces.Where(pms => pms.ID == PMSID).SingleOrDefault();
            if (PmsInt == null) ret = eErrorNumber.PMSNotConfigured;
            if (ret == eErrorNumber.Undefined)
            {

                try
                {
                    if (PmsInt.Type == (Byte)ePMSInterfaceType.InovGuest)
                    {
                        string request = "";
                        if (!string.IsNullOrEmpty(folionumber))
                        {
                            request += "<?xml version='1.0' encoding='windows-1252'?>";
                            request += "<string xmlns:x='urn:InoxRoom'>";
                            request += "<x:GetGuestListRQ>";
                            request += "<FolioNumber>" + System.Security.SecurityElement.Escape(folionumber) + "</FolioNumber>";
                            request += "</x:GetGuestListRQ>";
                            request += "</string>";
                        }
                        Web.InovGuestWebReference.Generic inovgest = new Web.InovGuestWebReference.Generic();
                        inovgest.Url = PmsInt.WebserviceURL;
                        string response = inovgest.GetGuestList(PmsInt.WebserviceLogin, Encryption.GenericDecryptWithKey(PmsInt.WebservicePassword), request);
                        XmlDocument xd = new XmlDocument(); xd.LoadXml(response);
                        ret = (eErrorNumber)XMLTools.GetInt(xd.DocumentElement, "ErrorNumber");

                        if (ret == eErrorNumber.OperationSuccessfully)
                        {
                            // Guests are appended as each record is read, so an exception on a
                            // later record returns Exception with the earlier guests still in the
                            // out list.
                            foreach (XmlNode xnWorkingDay in xd.DocumentElement.SelectNodes("Guests/Record"))
                            {
                                listGuests.Add(new cGuest()
                                {
                                    FolioNumber = XMLTools.GetInt(xnWorkingDay, "FolioNumber", 0, 0).Value.ToString(),
                                    RoomID = XMLTools.GetString(xnWorkingDay, "RoomID", "", ""),
                                    Name = XMLTools.GetString(xnWorkingDay, "Name", "", ""),
                                    Status = XMLTools.GetString(xnWorkingDay, "Status", "", ""),
                                    ArrivalDate = XMLTools.GetDateTime(xnWorkingDay, "ArrivalDate").Value,
                                    DepartureDate = XMLTools.GetDateTime(xnWorkingDay, "DepartureDate").Value,
                                    Nights = (byte)XMLTools.GetInt(xnWorkingDay, "Nights", 0, 0).Value,
                                    Adults = (byte)XMLTools.GetInt(xnWorkingDay, "Adults", 0, 0).Value,
                                    Children = (byte)XMLTools.GetInt(xnWorkingDay, "Children", 0, 0).Value,
                                    MealDesignation = XMLTools.GetString(xnWorkingDay, "MealDesignation", "", ""),
                                    Babies = (byte)XMLTools.GetInt(xnWorkingDay, "Babies", 0, 0).Value,
                                    PM_ContractID = XMLTools.GetInt(xnWorkingDay, "PM_ContractID"),
                                    Phone = XMLTools.GetString(xnWorkingDay, "Phone", "", ""),
                                    EmailAddress = XMLTools.GetString(xnWorkingDay, "EmailAddress", "", ""),
                                    InternalNotes = XMLTools.GetString(xnWorkingDay, "InternalNotes", "", ""),
                                    CreditLimitControl = XMLTools.GetString(xnWorkingDay, "CreditLimitControl", "", ""),
                                    ChildrenNoPay = (byte)XMLTools.GetInt(xnWorkingDay, "ChildrenNoPay", 0, 0).Value,
                                    ValueBeforeReachesLimit = XMLTools.GetDecimal(xnWorkingDay, "ValueBeforeReachesLimit", 0, null),
                                    ValueBeforeReachesLimitAdviseAndBlock = XMLTools.GetDecimal(xnWorkingDay, "ValueBeforeReachesLimitAdviseAndBlock", 0, null),
                                    Balance = XMLTools.GetDecimal(xnWorkingDay, "Balance", 0, null),
                                    ReservationStatus = XMLTools.GetString(xnWorkingDay, "ReservationStatus", "", ""),
                                    AgencyCustomerName = XMLTools.GetString(xnWorkingDay, "AgencyCustomerName", "", ""),
                                    POSAlarmText = XMLTools.GetString(xnWorkingDay, "POSAlarmText", "", "")
                                });
                            }
                        }
                        // Disk logging here covers only an Undefined reply. Exceptions in this
                        // method are kept in LastException but are not written to the disk log.
                        if (ret == eErrorNumber.Undefined)
                            BackgroundWork.DiskLog(true, "GetGuestsList Undefined Error \nRequest:\n{0}\nResponse:\n{1}", request, response);

                    }
                    else if (PmsInt.Type == (Byte)ePMSInterfaceType.MicrosoftDynamicsBeLive)
                    {
                        // Exceptions from the booking client are not caught in that method, so
                        // they land in this method's catch.
                        ret = GetMicrosoftDynamicsBeLiveGuestsList(PmsInt.WebserviceURL, PmsInt.HotelName, folionumber, "", out listGuests);
                    }

                }
                catch (Exception ex)
                {
                    LastException = ex;
                    ret = eErrorNumber.Exception;
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds a WCF client for the TPVITBase service from the URL alone. The binding uses
        /// Transport security mode, so the endpoint address must use https.
        /// </summary>
        private TPVITBase.TPVITBaseClient GetMicrosoftDynamicsBeLiveClient(string WebserviceURL)
        {
            System.ServiceModel.BasicHttpBinding myBinding = new System.ServiceModel.BasicHttpBinding(System.ServiceModel.BasicHttpSecurityMode.Transport);
            myBinding.Name = "BasicHttpBinding_ITPVITBase";
            System.ServiceModel.EndpointAddress endPoint = new System.ServiceModel.EndpointAddress(WebserviceURL);
            return new TPVITBase.TPVITBaseClient(myBinding, endPoint);
        }

        /// <summary>
        /// Reads the in-house bookings for a hotel and keeps those whose Hotel equals HotelName.
        /// With both folio number and room empty, every such booking is kept. Otherwise a booking
        /// is kept when its Id equals the folio number or its Room equals the room; for example,
        /// folio 42 with an empty room keeps only booking 42. Always returns OperationSuccessfully,
        /// even with no matches, and client errors propagate as exceptions.
        /// </summary>
        public eErrorNumber GetMicrosoftDynamicsBeLiveGuestsList(string WebserviceURL, string HotelName, string folionumber, string roomID, out List<cGuest> listGuests)
        {
            listGuests = new List<cGuest>();
            TPVITBase.oBookInHouseList bookList = GetMicrosoftDynamicsBeLiveClient(WebserviceURL).GetBookInHouse(HotelName);
            // A null BookingList yields an empty list together with success.
            if (bookList.BookingList != null)
            {
                foreach (TPVITBase.oBooking booking in bookList.BookingList)
                {
                    if (booking.Hotel == HotelName)
                    {
                        if ((string.IsNullOrEmpty(folionumber) && string.IsNullOrEmpty(roomID)) || ((!string.IsNullOrEmpty(folionumber) && booking.Id == folionumber) || (!string.IsNullOrEmpty(roomID) && booking.Room == roomID)))
                        {
                            listGuests.Add(new cGuest()
                            {
                                FolioNumber = booking.Id,
                                RoomID = booking.Room,
                                Name = booking.Name,
                                ArrivalDate = booking.DateIn,
                                DepartureDate = booking.DateOut,
                                Adults = (byte)booking.AD,
                                Children = (byte)booking.CHD
                            });
                        }
                    }
                }
            }

            return eErrorNumber.OperationSuccessfully;
        }

        /// <summary>
        /// Asks the InovGuest service whether a document may be deleted; this path runs whatever
        /// the interface type. The answer is set only on success, by parsing the CanBeDeleted text
        /// with Convert.ToBoolean. Text other than a true or false word makes that parse throw, and
        /// the method then returns Exception with the answer still null.
        /// </summary>
        public eErrorNumber GetPMSInterfaceCanDeleteDocument(Int32 PMSID, string documentNumber, out Boolean? PMSInterfaceCanDeleteDocument)
        {
            eErrorNumber ret = eErrorNumber.Undefined;
            XMLTools XMLTools = new XMLTools();
            PMSInterfaceCanDeleteDocument = null;

            PMSInterface PmsInt = CompanyDatabase.PMSInterfaces.Where(pms => pms.ID == PMSID).SingleOrDefault();
            if (PmsInt == null) ret = eErrorNumber.PMSNotConfigured;
            if (ret == eErrorNumber.Undefined)
            {

                try
                {
                    string request = "<?xml version='1.0' encoding='windows-1252'?>" +
                                "<string xmlns:x='urn:InoxRoom'>" +
                                "  <x:CanDeleteDocumentRQ>" +
                                "    <eDocument>" + System.Security.SecurityElement.Escape(documentNumber) + "</eDocument>" +
                                "  </x:CanDeleteDocumentRQ>" +
                                "</string>";

                    Web.InovGuestWebReference.Generic inovgest = new Web.InovGuestWebReference.Generic();
                    inovgest.Url = PmsInt.WebserviceURL;
                    string response = inovgest.CanDeleteDocument(PmsInt.WebserviceLogin, Encryption.GenericDecryptWithKey(PmsInt.WebservicePassword), request);

                    XmlDocument xd = new XmlDocument(); xd.LoadXml(response);
                    ret = (eErrorNumber)XMLTools.GetInt(xd.DocumentElement, "ErrorNumber");

                    if (ret == eErrorNumber.OperationSuccessfully)
                    {
                        PMSInterfaceCanDeleteDocument = Convert.ToBoolean(XMLTools.GetString(xd.DocumentElement, "CanBeDeleted"));
                    }


                }
                catch (Exception ex)
                {
                    LastException = ex;
                    ret = eErrorNumber.Exception;
                }
            }
            return ret;
        }

        /// <summary>
        /// Finds the folio and reservation status linked to a card identifier. For InovGuest, both
        /// outputs come from the response on success. For MicrosoftDynamicsBeLive the call reports
        /// success with both outputs null, so callers must treat a null folio as not found. Other
        /// interface types return Undefined.
        /// </summary>
        public eErrorNumber GetFolioNumberBasedOnCardNumber(Int32 PMSID, string CardUID, out string FolioNumber, out string ReservationStatus)
        {
            eErrorNumber ret = eErrorNumber.Undefined;
            XMLTools XMLTools = new XMLTools();
            FolioNumber = null;
            ReservationStatus = null;


            PMSInterface PmsInt = CompanyDatabase.PMSInterfaces.Where(pms => pms.ID == PMSID).SingleOrDefault();
            if (PmsInt == null) ret = eErrorNumber.PMSNotConfigured;
            if (ret == eErrorNumber.Undefined)
            {
                if (PmsInt.Type == (Byte)ePMSInterfaceType.InovGuest)
                {

                    try
                    {
                        string request = "<?xml version='1.0' encoding='windows-1252'?>" +
                                                "<string xmlns:x='urn:InoxRoom'>" +
                                                "  <x:GetFolioNumberBasedOnCardInfoRQ>" +
                                                "    <CardInfo>" + System.Security.SecurityElement.Escape(CardUID) + "</CardInfo>" +
                                                "  </x:GetFolioNumberBasedOnCardInfoRQ>" +
                                                "</string>";


                        Web.InovGuestWebReference.Generic inovgest = new Web.InovGuestWebReference.Generic();
                        inovgest.Url = PmsInt.WebserviceURL;
                        string response = inovgest.GetFolioNumberBasedOnCardInfo(PmsInt.WebserviceLogin, Encryption.GenericDecryptWithKey(PmsInt.WebservicePassword), request);

                        XmlDocument xd = new XmlDocument(); xd.LoadXml(response);
                        ret = (eErrorNumber)XMLTools.GetInt(xd.DocumentElement, "ErrorNumber");

                        if (ret == eErrorNumber.OperationSuccessfully)
                        {
                            FolioNumber = XMLTools.GetInt(xd.DocumentElement, "FolioNumber").ToString();
                            ReservationStatus = XMLTools.GetString(xd.DocumentElement, "ReservationStatus");
                        }


                    }
                    catch (Exception ex)
                    {
                        LastException = ex;
                        ret = eErrorNumber.Exception;
                    }
                }
                else if (PmsInt.Type == (Byte)ePMSInterfaceType.MicrosoftDynamicsBeLive)
                {
                    // The microsoft dynamics be live crs has no webservice method that
                    // gets the reservation number based on the cardnumber
                    ret = eErrorNumber.OperationSuccessfully;
                    
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets per-day guest counts for a date range, always through the InovGuest service
        /// whatever the interface type. Each DayGuests node gives one entry, in response order.
        /// </summary>
        public eErrorNumber GetGuestsInPeriod(Int32 PMSID, DateTime FromDate, DateTime ToDate, out List<cGuestsInPeriod> listGuestsInPeriod)
        {
            eErrorNumber ret = eErrorNumber.Undefined;
            XMLTools XMLTools = new XMLTools();

            listGuestsInPeriod = new List<cGuestsInPeriod>();

            PMSInterface PmsInt = CompanyDatabase.PMSInterfaces.Where(pms => pms.ID == PMSID).SingleOrDefault();
            if (PmsInt == null) ret = eErrorNumber.PMSNotConfigured;
            if (ret == eErrorNumber.Undefined)
            {


                try
                {
                    string request = "";
                    request += "<?xml version='1.0' encoding='windows-1252'?>";
                    request += "<string xmlns:x='urn:InoxRoom'>";
                    request += "<x:GetGuestsInPeriodRQ>";
                    request += "<FromDate>" + XMLTools.ConvertDateTimeToXML(FromDate) + "</FromDate>";
                    request += "<ToDate>" + XMLTools.ConvertDateTimeToXML(ToDate) + "</ToDate>";
                    request += "</x:GetGuestsInPeriodRQ>";
                    request += "</string>";

                    Web.InovGuestWebReference.Generic inovgest = new Web.InovGuestWebReference.Generic();
                    inovgest.Url = PmsInt.WebserviceURL;
                    string response = inovgest.GetGuestsInPeriod(PmsInt.WebserviceLogin, Encryption.GenericDecryptWithKey(PmsInt.WebservicePassword), request);
                    XmlDocument xd = new XmlDocument(); xd.LoadXml(response);
                    ret = (eErrorNumber)XMLTools.GetInt(xd.DocumentElement, "ErrorNumber");

                    if (ret == eErrorNumber.OperationSuccessfully)
                    {
                        foreach (XmlNode xnWorkingDay in xd.DocumentElement.SelectNodes("GuestsInPeriod/DayGuests"))
                        {
                            listGuestsInPeriod.Add(new cGuestsInPeriod()
                            {
                                Date = XMLTools.GetDateTime(xnWorkingDay, "Date").Value,
                                Guests = XMLTools.GetInt(xnWorkingDay, "Guests", 0, 0).Value
                            });
                        }
                    }
                }
                catch (Exception ex)
                {
                    LastException = ex;
                    ret = eErrorNumber.Exception;
                }
            }
            return ret;
        }

        /// <summary>
        /// Overload that takes every eligible line of the document.
        /// </summary>
        private List<cTransaction> GetTransactionsFromDocument(PMSInterface PMSInterface, int serviceZoneID, DocumentHeader documentHeader)
        {
            return GetTransactionsFromDocument(PMSInterface, serviceZoneID, documentHeader, null);
        }

        /// <summary>
        /// Turns a document into one amount per PMS sub-department code. The lines used are the
        /// document's non-canceled, non-payment details, optionally limited to the selected detail
        /// IDs. Each line goes to the most specific configured sub-department for its family path.
        /// Amounts that share a code are then summed.
        /// </summary>
        private List<cTransaction> GetTransactionsFromDocument(PMSInterface PMSInterface, int serviceZoneID, DocumentHeader documentHeader, List<int> lDocumentDetailsSelectedIds)
        {
            // Only relations with a family set are loaded here; payment-type relations are read
            // separately in the send path. Filtering on both interface and service zone lets the
            // same family post to different sub-departments in different zones.
            List<PMSInterfaceSubDepartmentRelation> lPMSInterfaceSubDepartmentRelations = CompanyDatabase.PMSInterfaceSubDepartmentRelations.Where(sdr => sdr.FamilyID != null &&
                                                                                                                                                  sdr.PMSInterfaceID == PMSInterface.ID &&
                                                                                                                                                  sdr.ServiceZoneID == serviceZoneID)
                .ToList();

            // Tare lines count negatively: a 3.00 tare line adds -3.00 to its sub-department.
            var ItemsGroup = CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == documentHeader.ID && dd.IsCanceled == false && dd.InternalType != (int)DocumentDetail.eInternalType.Payment)
                .Select(dd => new
                {
                    Id = dd.ID,
                    FamilyID = dd.FamilyID,
                    SubFamilyID = dd.SubFamilyID,
                    SubSubFamilyID = dd.SubSubFamilyID,
                    Total = dd.TotalWithTaxes * (dd.IsTare ? -1 : 1)
                });

            
            // Applied before ToList, so the ID filter becomes part of the database query.
            if (lDocumentDetailsSelectedIds != null) ItemsGroup = ItemsGroup.Where(dd => lDocumentDetailsSelectedIds.Contains(dd.Id));

            var ItemsGroupList = ItemsGroup.ToList();


            // A positive tip is added as an extra line that uses the families of the configured
            // tip export article. It is added after the ID filter, so it is included even when
            // only some lines are selected. The anonymous object must keep the query's property
            // names, order and types; otherwise it is a different type and Add does not compile.
            if (documentHeader.POSTipValue != null && documentHeader.POSTipValue > 0)
            {
                var exportTipArticleID = CompanyDatabase.GeneralConfigurations.First().POSTipExportArticleID;
                if (exportTipArticleID != null)
                {
                    var tipArticle = CompanyDatabase.Articles.Where(a => a.ID == exportTipArticleID).FirstOrDefault();
                    if (tipArticle != null)
                    {
                        ItemsGroupList.Add(new
                        {
                            Id = 0,
                            FamilyID = tipArticle.FamilyID,
                            SubFamilyID = tipArticle.SubFamilyID,
                            SubSubFamilyID = tipArticle.SubSubFamilyID,
                            Total = (decimal)documentHeader.POSTipValue
                        });
                    }
                }
            }

            
            List<cTransaction> ListItemsPostTransaction = new List<cTransaction>();
            foreach (var detail in ItemsGroupList)
            {
                
                string subDepartmentID =
                    lPMSInterfaceSubDepartmentRelations.Where(sdr => sdr.FamilyID == detail.FamilyID && sdr.SubFamilyID == null && sdr.SubSubFamilyID == null)
                    .Select(sdr => sdr.SubDepartmentCode).SingleOrDefault();

                if (detail.SubFamilyID != null)
                {
                    string aux = lPMSInterfaceSubDepartmentRelations.Where(sdr => sdr.FamilyID == detail.FamilyID && sdr.SubFamilyID == detail.SubFamilyID && sdr.SubSubFamilyID == null)
                        .Select(sdr => sdr.SubDepartmentCode).SingleOrDefault();
                    if (!String.IsNullOrEmpty(aux)) subDepartmentID = aux;
                    if (detail.SubSubFamilyID != null)
                    {
                        string aux1 = lPMSInterfaceSubDepartmentRelations.Where(sdr => sdr.FamilyID == detail.FamilyID && sdr.SubFamilyID == detail.SubFamilyID && sdr.SubSubFamilyID == detail.SubSubFamilyID)
                            .Select(sdr => sdr.SubDepartmentCode).SingleOrDefault();
                        if (!String.IsNullOrEmpty(aux1)) subDepartmentID = aux1;
                    }
                }

                //General
                if (String.IsNullOrEmpty(subDepartmentID))
                {
                    subDepartmentID = PMSInterface.RevenuesSubDepartmentCode;
                }

                if (!String.IsNullOrEmpty(subDepartmentID))
                {
                    ListItemsPostTransaction.Add(new cTransaction()
                    {
                        SubDepartmentID = subDepartmentID,
                        Value = detail.Total
                    });

                }
            }

            // Grouping makes each code appear once: lines of 10.00 and 4.50 both under WINE give a
            // single 14.50 transaction. Groups keep the order in which each code first appeared,
            // which decides the last entry used for rounding in the send path.
            return ListItemsPostTransaction.GroupBy(sd => sd.SubDepartmentID).Select(g => new cTransaction()
            {
                SubDepartmentID = g.First().SubDepartmentID,
                Value = g.Sum(s => s.Value)
            }).ToList();
        }

        /// <summary>
        /// Posts one document to an InovGuest interface. With a folio number, it first queries the
        /// folio through GetGuestInformation, then sends one transaction per sub-department with a
        /// rounding correction. A document without a folio, a walk-by, is posted only when this
        /// interface is the default one and RegisterWalkByTransactions is on; its payments are then
        /// posted with the opposite sign. Transactions already sent before a failure are not
        /// reversed here.
        /// </summary>
        private eErrorNumber SendDocumentToPMSInovguest(PMSInterface documentHeaderPMSInterface, int? defaultPMSInterfaceID, int serviceZoneID, DateTime workingDate, DocumentHeader documentheader, bool IgnorePMSCreditLimit)
        {
            eErrorNumber ret = eErrorNumber.OperationSuccessfully;
           
            //VALIDATE FOLIO
            cGuest guest = null;
            if (!string.IsNullOrEmpty(documentheader.FolioNumber))
            {
                // Only the returned code decides whether posting continues; the guest object is
                // not used afterwards.
                ret = GetGuestInformation(documentHeaderPMSInterface.ID, documentheader.FolioNumber, out guest);
            }

            if (ret == eErrorNumber.OperationSuccessfully)
            {

                BFCalculation bfCalculation = new BFCalculation(this.CompanyDatabase, this.CompanyDatabase.GeneralConfigurations.First());

                int? folioNumber = null;
                // Convert.ToInt32 throws on a non-numeric folio, and SendDocumentToPMS turns that
                // into Exception.
                if (!string.IsNullOrEmpty(documentheader.FolioNumber)) folioNumber = Convert.ToInt32(documentheader.FolioNumber);


                // Skips posting when there is no folio unless both walk-by conditions hold; ret
                // then stays at success.
                if (folioNumber == null && !(defaultPMSInterfaceID == documentHeaderPMSInterface.ID && documentHeaderPMSInterface.RegisterWalkByTransactions == true))
                {
                    // Do not insert transactions which could not be associated with a room
                }
                else
                {
                    // Reference sent with every transaction of this document: document type code,
                    // number, year and terminal code, separated by single spaces.
                    string externalDocument = string.Format("{0} {1} {2} {3}", documentheader.DocumentType.Code, documentheader.DocumentNumber, documentheader.DocumentYear, documentheader.TerminalConfiguration.Code);
                    string signalType = null;
                    // A walk-by takes its sign from the document type's ReportOperationType, minus
                    // only when that is minus. A folio posting takes it from the first payment
                    // row, minus only when CurrentAccountTransactionType is C. First throws when
                    // the document has no payment row.
                    if (folioNumber == null)
                    {
                        if (documentheader.DocumentType.ReportOperationType == "-") signalType = "-";
                        else signalType = "+";
                    }
                    else
                    {
                        DocumentHeaderPayment dhp = CompanyDatabase.DocumentHeaderPayments.Where(p => p.DocumentHeaderID == documentheader.ID).First();
                        if (dhp.CurrentAccountTransactionType == "C") signalType = "-";
                        else signalType = "+";
                    }


                    // Canceled or deleted documents reverse the chosen sign, so plus becomes minus
                    // and minus becomes plus. IsDeleted is also passed to the service with each
                    // transaction.
                    if (documentheader.IsCanceled == true || documentheader.IsDeleted == true)
                    {
                        if (signalType == "-") signalType = "+";
                        else signalType = "-";
                    }

                    //Reservation transactions list
                    List<cTransaction> ListDepartmentTransactions = GetTransactionsFromDocument(documentHeaderPMSInterface, serviceZoneID, documentheader);

                    // Each sub-department amount is rounded down to the interface's decimal count,
                    // which is 2 for every type.
                    byte decimalCount = GetDecimalCount((ePMSInterfaceType)documentHeaderPMSInterface.Type);
                    foreach (var departmentTransaction in ListDepartmentTransactions)
                    {
                        departmentTransaction.Value = bfCalculation.Round(departmentTransaction.Value, decimalCount, eRoundingMode.Down);
                    }

                    //Rounding: check if the rounding value and subdepartment 
                    decimal TransactionValue = ListDepartmentTransactions.Sum(sd => sd.Value);
                    // Difference between the document total and the sum of the rounded amounts,
                    // added to the last sub-department so that the posted amounts add up to the
                    // total. For example, 3.335 and 6.665 round down to 3.33 and 6.66, summing to
                    // 9.99. With a total of 10.00, the remaining 0.01 goes to the last entry,
                    // which posts 6.67.
                    decimal Rounding104 = documentheader.Total - TransactionValue;
                    // Codes are unique after grouping, so matching this code selects exactly the
                    // final entry.
                    string lastSubDepartment = ListDepartmentTransactions.Last().SubDepartmentID;

                    foreach (cTransaction departmentTransaction in ListDepartmentTransactions)
                    {
                        decimal departmentTransactionValue = departmentTransaction.Value;


                        //ROUNDING 
                        if (Rounding104 != 0 && departmentTransaction.SubDepartmentID == lastSubDepartment)
                        {
                            departmentTransactionValue += Rounding104;
                            // Cleared after use so the difference is added only once.
                            Rounding104 = 0;
                        }


                        // Walk-bys are sent with folio 0 through GetValueOrDefault.
                        ret = InsertGuestTransaction(documentHeaderPMSInterface.ID,
                        folioNumber.GetValueOrDefault(), departmentTransaction.SubDepartmentID,
                        departmentTransactionValue,
                        externalDocument,
                        signalType,
                        "",
                        documentHeaderPMSInterface.UserLogin,
                        documentHeaderPMSInterface.TerminalNumber,
                        workingDate, documentheader.IsDeleted, IgnorePMSCreditLimit);


                        // A credit-limit warning still counts as posted and the loop continues;
                        // any other failure stops the remaining sub-departments.
                        if (ret != eErrorNumber.OperationSuccessfully && ret != eErrorNumber.DoneOKButTheNewBalanceExceedsTheCreditLimit)
                        {
                            break;
                        }
                    }

                    // Payments are posted only when the final code is plain success and the
                    // document is a walk-by, so a credit-limit warning on the last transaction
                    // skips them.
                    if (ret == eErrorNumber.OperationSuccessfully)
                    {
                        if (folioNumber == null)
                        {

                            // Payments are posted with the opposite sign to the sales lines.
                            if (signalType == "+") signalType = "-";
                            else signalType = "+";

                            foreach (DocumentHeaderPayment documentHeaderPayment in CompanyDatabase.DocumentHeaderPayments.Where(dhp => dhp.DocumentHeaderID == documentheader.ID))
                            {
                                // Each payment type can map to its own sub-department per
                                // interface and zone. Without such a relation, the interface's
                                // PaymentsSubDepartmentCode is used.
                                var paymentSubdepartmentRelation = CompanyDatabase.PMSInterfaceSubDepartmentRelations.Where(p => p.PaymentTypeID == documentHeaderPayment.PaymentTypeID && p.PMSInterfaceID == documentHeaderPMSInterface.ID && p.ServiceZoneID == serviceZoneID).FirstOrDefault();
                                string subDepartmentID = "";
                                if (paymentSubdepartmentRelation != null)
                                {
                                    subDepartmentID = paymentSubdepartmentRelation.SubDepartmentCode;
                                }
                                else
                                {
                                    subDepartmentID = documentHeaderPMSInterface.PaymentsSubDepartmentCode;
                                }

                                // The posted amount is PaymentValue minus
                                // ExchangeValueInLocalCurrency, so a 50.00 payment with 7.20 there
                                // posts 42.80.
                                ret = InsertGuestTransaction(documentHeaderPMSInterface.ID,
                                    folioNumber.GetValueOrDefault(), subDepartmentID,
                                    documentHeaderPayment.PaymentValue - documentHeaderPayment.ExchangeValueInLocalCurrency, externalDocument, signalType, "", documentHeaderPMSInterface.UserLogin, documentHeaderPMSInterface.TerminalNumber, workingDate,documentheader.IsDeleted, IgnorePMSCreditLimit);

                                if (ret != eErrorNumber.OperationSuccessfully && ret != eErrorNumber.DoneOKButTheNewBalanceExceedsTheCreditLimit)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            
            return ret;
        }

        /// <summary>
        /// Entry point for posting a document. It uses the document's own PMSInterfaceID and only
        /// an active interface, so an inactive or unknown one gives PMSNotConfigured. Only
        /// InovGuest interfaces post anything; other types return OperationSuccessfully without a
        /// call. Any exception escaping the InovGuest path becomes Exception.
        /// </summary>
        public eErrorNumber SendDocumentToPMS(int? defaultPMSInterfaceID, int serviceZoneID, DateTime workingDate, DocumentHeader documentheader, bool IgnorePMSCreditLimit)
        {
            eErrorNumber ret = eErrorNumber.OperationSuccessfully;

            try
            {
                PMSInterface documentHeaderPMSInterface = this.CompanyDatabase.PMSInterfaces.Where(p => p.IsActive == true && p.ID == documentheader.PMSInterfaceID).SingleOrDefault();
                if (documentHeaderPMSInterface == null)
                {
                    ret = eErrorNumber.PMSNotConfigured;
                }
                else
                {
                    if (documentHeaderPMSInterface.Type == (byte)ePMSInterfaceType.InovGuest)
                    {
                        ret = this.SendDocumentToPMSInovguest(documentHeaderPMSInterface, defaultPMSInterfaceID, serviceZoneID, workingDate, documentheader, IgnorePMSCreditLimit);
                    }

                }
            }
            catch (Exception ex)
            {
                ret = eErrorNumber.Exception;
                LastException = ex;
            }


            return ret;
        }

        /// <summary>
        /// Returns the same value for every interface type, so amounts are always rounded to 2
        /// decimals.
        /// </summary>
        private byte GetDecimalCount(ePMSInterfaceType type)
        {
            return 2;
        }

        /// <summary>
        /// Minimum service version that ValidateVersion accepts.
        /// </summary>
        public Version GetRequiredVersion()
        {
            return new Version(2, 62);
        }

        /// <summary>
        /// Uses major and minor only, giving 2.62.
        /// </summary>
        public string GetFormatedRequiredVersion()
        {
            return string.Format("{0}.{1}", GetRequiredVersion().Major, GetRequiredVersion().Minor);
        }


        /// <summary>
        /// Reads the service's version for a stored interface. The out version is set only on
        /// success, built from the VersionInfo Major, Minor and Build values.
        /// </summary>
        public eErrorNumber GetVersion(Int32 PMSInterfaceID, out Version version)
        {
            eErrorNumber ret = eErrorNumber.Undefined;
            version = null;
            XMLTools XMLTools = new XMLTools();

            PMSInterface PmsInt = CompanyDatabase.PMSInterfaces.Where(pms => pms.ID == PMSInterfaceID).SingleOrDefault();
            if (PmsInt == null) ret = eErrorNumber.PMSNotConfigured;
            if (ret == eErrorNumber.Undefined)
            {
                try
                {
                    Web.InovGuestWebReference.Generic inovgest = new Web.InovGuestWebReference.Generic();
                    inovgest.Url = PmsInt.WebserviceURL;
                    string response = inovgest.GetVersion(PmsInt.WebserviceLogin, Encryption.GenericDecryptWithKey(PmsInt.WebservicePassword));
                    XmlDocument xd = new XmlDocument(); xd.LoadXml(response);
                    ret = (eErrorNumber)XMLTools.GetInt(xd.DocumentElement, "ErrorNumber", 0, (int)eErrorNumber.ModuleNotAvailable).Value;

                    if (ret == eErrorNumber.OperationSuccessfully)
                    {
                        int Major = XMLTools.GetInt(xd.DocumentElement, "VersionInfo/Major", 0, 0).Value;
                        int Minor = XMLTools.GetInt(xd.DocumentElement, "VersionInfo/Minor", 0, 0).Value;
                        int Build = XMLTools.GetInt(xd.DocumentElement, "VersionInfo/Build", 0, 0).Value;

                        version = new Version(Major, Minor, Build);
                    }
                }
                catch (Exception ex)
                {
                    // A SOAP fault whose message mentions /GetVersion is treated as a service
                    // without that method. The call then returns success with a null version and
                    // leaves LastException untouched.
                    if (ex is System.Web.Services.Protocols.SoapException && ex.Message.IndexOf("/GetVersion") >= 0)
                    {
                        //The 1.73 version doesnt have the method GetVersion
                        version = null;
                        return eErrorNumber.OperationSuccessfully;
                    }

                    LastException = ex;
                    ret = eErrorNumber.Exception;
                }
            }


            return ret;
        }

        /// <summary>
        /// Checks a service given by raw URL and credentials, with the password sent as given,
        /// against GetRequiredVersion. The reported version has three parts while the required one
        /// has two, and Version treats the missing build as lower. So 2.62.0 passes and 2.61.9
        /// fails.
        /// </summary>
        public eErrorNumber ValidateVersion(string URL, string username, string password, out bool hasValidVersion)
        {
            eErrorNumber ret = eErrorNumber.Undefined;
            hasValidVersion = false;
            XMLTools XMLTools = new XMLTools();

            try
            {
                Web.InovGuestWebReference.Generic inovgest = new Web.InovGuestWebReference.Generic();
                inovgest.Url = URL;
                string response = inovgest.GetVersion(username, password);
                XmlDocument xd = new XmlDocument(); xd.LoadXml(response);
                ret = (eErrorNumber)XMLTools.GetInt(xd.DocumentElement, "ErrorNumber", 0, (int)eErrorNumber.ModuleNotAvailable).Value;

                if (ret == eErrorNumber.OperationSuccessfully)
                {
                    int Major = XMLTools.GetInt(xd.DocumentElement, "VersionInfo/Major", 0, 0).Value;
                    int Minor = XMLTools.GetInt(xd.DocumentElement, "VersionInfo/Minor", 0, 0).Value;
                    int Build = XMLTools.GetInt(xd.DocumentElement, "VersionInfo/Build", 0, 0).Value;

                    var version = new Version(Major, Minor, Build);
                    var requiredVersion = GetRequiredVersion();
                    if (version >= requiredVersion)
                    {
                        hasValidVersion = version >= requiredVersion;
                    }
                }
            }
            catch (Exception ex)
            {
                // A service without GetVersion returns success with hasValidVersion false, so
                // callers must read the flag and not only the code.
                if (ex is System.Web.Services.Protocols.SoapException && ex.Message.IndexOf("/GetVersion") >= 0)
                {
                    //The 1.73 version doesnt have the method GetVersion
                    hasValidVersion = false;
                    return eErrorNumber.OperationSuccessfully;
                }

                LastException = ex;
                ret = eErrorNumber.Exception;
            }


            return ret;
        }


        /// <summary>
        /// Overload that checks all lines of the document.
        /// </summary>
        public eLimitationType? CanInsertTransactionsFromDocument(Int32 PMSInterfaceID, DocumentHeader documentHeader)
        {
            return CanInsertTransactionsFromDocument(PMSInterfaceID, documentHeader, null);
        }

        /// <summary>
        /// Asks the service whether the document's sub-department totals may be posted. Returns the
        /// reservation's LimitationType when any transaction is refused, and None when all are
        /// allowed. Returns null when the balance call fails, so null means unknown rather than
        /// allowed.
        /// </summary>
        public eLimitationType? CanInsertTransactionsFromDocument(Int32 PMSInterfaceID, DocumentHeader documentHeader, List<int> lDocumentDetailsSelectedIds)
        {
            cReservationBalance reservationBalance;

            eErrorNumber result;

            // Both branches reach the same four-argument GetReservationBalance; a null list
            // selects all lines.
            if (lDocumentDetailsSelectedIds == null)
                result = GetReservationBalance(PMSInterfaceID, documentHeader, out reservationBalance);
            else
                result = GetReservationBalance(PMSInterfaceID, documentHeader, lDocumentDetailsSelectedIds, out reservationBalance);

            if (result == eErrorNumber.OperationSuccessfully)
            {
                // A single refused transaction is enough to return the reservation-wide
                // LimitationType.
                if (reservationBalance.ListTransactions.Where(t => t.CanInsertTransaction == false).Any()) return reservationBalance.LimitationType;

                return eLimitationType.None;
            }

            return null;
        }

        public eErrorNumber GetReservationBalance(Int32 PMSInterfaceID, DocumentHeader documentHeader, out cReservationBalance ReservationBalance)
        {
            return GetReservationBalance(PMSInterfaceID, documentHeader, null, out ReservationBalance);
        }

        /// <summary>
        /// Sends each sub-department total of the document, or of the selected lines, to
        /// GetReservationBalance for the document's folio. It reads back the limitation type and a
        /// verdict per transaction. Totals are sent as grouped, without the round-down and
        /// correction that the send path applies.
        /// </summary>
        public eErrorNumber GetReservationBalance(Int32 PMSInterfaceID, DocumentHeader documentHeader, List<int> lDocumentDetailsSelectedIds, out cReservationBalance ReservationBalance)
        {
            eErrorNumber ret = eErrorNumber.Undefined;
            XMLTools XMLTools = new XMLTools();

            ReservationBalance = new cReservationBalance();

            PMSInterface PmsInt = CompanyDatabase.PMSInterfaces.Where(pms => pms.ID == PMSInterfaceID).SingleOrDefault();
            if (PmsInt == null) ret = eErrorNumber.PMSNotConfigured;
            if (ret == eErrorNumber.Undefined)
            {
                try
                {

                    // The service zone comes from the document's terminal configuration; Single
                    // throws if that is missing, and the method then returns Exception.
                    int serviceZoneID = CompanyDatabase.TerminalConfigurations.Where(tc => tc.ID == documentHeader.TerminalConfigurationID).Single().ServiceZoneID;

                    var departmentTransactions = GetTransactionsFromDocument(PmsInt, serviceZoneID, documentHeader, lDocumentDetailsSelectedIds);

                    string request = "<?xml version='1.0' encoding='windows-1252'?>" +
                                "<string xmlns:x='urn:InoxRoom'>" +
                                "  <x:GetReservationBalanceRQ>" +
                                "    <FolioNumber>" + System.Security.SecurityElement.Escape(documentHeader.FolioNumber) + "</FolioNumber>" +
                                "    <Transactions>";

                    // One Transaction element is written per grouped sub-department total, in
                    // grouping order.
                    foreach (var departmentTransaction in departmentTransactions)
                    {
                        request = request +
                                    "    <Transaction>" +
                                    "       <SubDepartmentID>" + System.Security.SecurityElement.Escape(departmentTransaction.SubDepartmentID) + "</SubDepartmentID>" +
                                    "       <Value>" + XMLTools.ConvertDecimalToXML(departmentTransaction.Value) + "</Value>" +
                                    "    </Transaction>";

                    }

                    request += "    </Transactions>" +
                                "  </x:GetReservationBalanceRQ>" +
                                "</string>";

                    Web.InovGuestWebReference.Generic inovgest = new Web.InovGuestWebReference.Generic();
                    inovgest.Url = PmsInt.WebserviceURL;


                    string response = inovgest.GetReservationBalance(PmsInt.WebserviceLogin, Encryption.GenericDecryptWithKey(PmsInt.WebservicePassword), request);
                    XmlDocument xd = new XmlDocument(); xd.LoadXml(response);
                    ret = (eErrorNumber)XMLTools.GetInt(xd.DocumentElement, "ErrorNumber");

                    if (ret == eErrorNumber.OperationSuccessfully)
                    {
                        // The text is lower-cased before matching, and unknown text leaves
                        // LimitationType at its default of None.
                        var limitationType = XMLTools.GetString(xd.DocumentElement, "ReservationBalance/LimitationType").ToLower();

                        switch (limitationType)
                        {
                            case "none": ReservationBalance.LimitationType = eLimitationType.None; break;
                            case "warning": ReservationBalance.LimitationType = eLimitationType.Warning; break;
                            case "block": ReservationBalance.LimitationType = eLimitationType.Block; break;
                        }

                        // Each returned Transaction node becomes a cTransaction carrying the
                        // service's CanInsertTransaction flag, which
                        // CanInsertTransactionsFromDocument inspects.
                        foreach (XmlNode xnBalance in xd.DocumentElement.SelectNodes("ReservationBalance/Transactions/Transaction"))
                        {
                            ReservationBalance.ListTransactions.Add(
                                 new cTransaction()
                                 {
                                     CanInsertTransaction = (bool)XMLTools.GetBoolean(xnBalance, "CanInsertTransaction"),
                                     SubDepartmentID = XMLTools.GetString(xnBalance, "SubDepartmentID"),
                                     Value = XMLTools.GetDecimal(xnBalance, "Value").Value
                                 });
                        }

                    }

                }
                catch (Exception ex)
                {
                    LastException = ex;
                    ret = eErrorNumber.Exception;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns a localhost address for each of the two known types, and an empty string for any
        /// other type.
        /// </summary>
        public string GetDefaultWebserviceURL(ePMSInterfaceType type)
        {
            switch (type)
            {
                case ePMSInterfaceType.InovGuest: return "http://localhost/inovguest/webservices/generic.asmx";
                case ePMSInterfaceType.MicrosoftDynamicsBeLive: return "https://localhost/WcfTPVITBaseSetup1/TPVITBase.svc";
            }
            return "";
        }

        /// <summary>
        /// Tests a TPVITBase endpoint by fetching the hotel's in-house bookings. It starts at
        /// AccessDenied, which is returned when the client gives back no list at all. A list whose
        /// BookingList is null gives WebserviceConnectedButNoReservationsFound, and a list with
        /// bookings gives OperationSuccessfully.
        /// </summary>
        public eErrorNumber ValidateConnection(ePMSInterfaceType ePMSInterfaceType, string WebserviceURL, string HotelName)
        {
            eErrorNumber ret = eErrorNumber.AccessDenied;
            try
            {
                    TPVITBase.oBookInHouseList bookList = this.GetMicrosoftDynamicsBeLiveClient(WebserviceURL).GetBookInHouse(HotelName);
                    if (bookList != null)
                    {
                        if (bookList.BookingList != null) ret = eErrorNumber.OperationSuccessfully;
                        else ret = eErrorNumber.WebserviceConnectedButNoReservationsFound;
                    }
            }
            catch (Exception ex)
            {
                LastException = ex;
                ret = eErrorNumber.Exception;
            }

            return ret;
        }

    }
}
