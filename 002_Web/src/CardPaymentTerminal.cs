/*
 * Drives a networked card payment terminal from a web page over TCP, using one of three wire
 * formats: an XML message behind a four-byte binary length header (GAP), a 0x1e-separated record
 * with a decimal length prefix (JCC), or a 0x1c-separated record with no prefix (ECR). The
 * constructor works out the terminal's address, port and format. Ping, Debit and Cancel then
 * dispatch to the matching private send method, which builds the request, opens a fresh
 * connection, reads the reply and maps it to an OperationResult. Progress and outcome reach the
 * page through an OperationStatus object kept in session state under one shared key; Debit sets it
 * to Processing and a background thread later overwrites it. Each request and answer is appended
 * to an in-memory history, and also to a debug file when that file already exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.UI;

namespace Web
{
    /// <summary>
    /// One instance holds the address, port and format resolved at construction. Later changes to
    /// the terminal configuration do not move an existing instance to a new address, although Debit
    /// and Cancel re-read the model number on every call.
    /// </summary>
    public class CardPaymentTerminal
    {
        /// <summary>
        /// Session key under which every send method and Debit store the OperationStatus. It is a
        /// mutable static field, so assigning it anywhere changes the key for all instances at
        /// once.
        /// </summary>
        public static string POS_CARDPAYMENTTERMINAL_OPERATION_STATUS = "CardPaymentTerminalStatus";

        /// <summary>
        /// Members carry explicit numeric values. The send methods record a result in
        /// OperationStatus.Status through ToString, so the stored text is the member name, for
        /// example "CantConnect". Renaming a member changes what readers of the session entry
        /// receive.
        /// </summary>
        public enum OperationResult
        {
            OK = 0,
            Cancelled = 6,
            InUse = 8,
            Processing = 10,
            Success = 11,
            CantConnect = 51,
            NotEnougthCredit = 100,
            UndefinedError = 255,
        }
        /// <summary>
        /// Snapshot of a terminal operation placed in session state. The ScriptIgnore attributes
        /// keep the four typed fields out of JavaScriptSerializer output, so a serialized status
        /// carries only the string fields.
        /// </summary>
        public class OperationStatus
        {
            [System.Web.Script.Serialization.ScriptIgnore]
            public bool Cancelled;
            [System.Web.Script.Serialization.ScriptIgnore]
            public decimal Total;
            [System.Web.Script.Serialization.ScriptIgnore]
            public decimal Received;
            [System.Web.Script.Serialization.ScriptIgnore]
            public decimal Missing;
            /// <summary>
            /// Name of an OperationResult member, for example "Processing" while a Debit worker is
            /// still running.
            /// </summary>
            public string Status = "";            
            public string strTotal = "";
            public string strReceived = "";
            public string strMissing = "";
            /// <summary>
            /// Localized text from GetErrorMessage for the result recorded in Status; it is empty
            /// for results that GetErrorMessage has no entry for.
            /// </summary>
            public string strMsg = "";
            public string strInfo = "";
        }
        /// <summary>
        /// Size of the receive buffer. JCC and ECR do a single Read into it, and GAP does at most
        /// two. Only the bytes that arrive in those reads, up to this many each, are parsed.
        /// </summary>
        private const int MAX_BUFFER_SIZE = 10000;
        /// <summary>
        /// Used only by the constructor, to find the most recent active login for this terminal.
        /// </summary>
        private DorneTia.DorneTiaDataContext CompanyDatabase;
        /// <summary>
        /// Supplies the user name written on each debug line.
        /// </summary>
        private DorneTia.UserAccount userAcoount;
        /// <summary>
        /// Supplies the terminal ID, code, configured address and model number.
        /// </summary>
        private DorneTia.TerminalConfiguration terminalConfiguration;
        /// <summary>
        /// Host and port used by every send method; both are set once, in the constructor.
        /// </summary>
        private string ip;
        private int port;
        /// <summary>
        /// Wire format used by Ping. Debit and Cancel ignore this field and branch on
        /// terminalConfiguration.CardPaymentTerminalModelType instead.
        /// </summary>
        private eCardPaymentTerminalType terminaltypeToBeUsed;
        /// <summary>
        /// Page whose Session holds the shared OperationStatus. Background Debit threads also write
        /// through this reference after Debit has returned.
        /// </summary>
        private System.Web.UI.Page parentpage;
        /// <summary>
        /// Resource set that GetErrorMessage reads localized messages from.
        /// </summary>
        private ResourceTools.cResource Resource;
        /// <summary>
        /// Full path of the debug log. addDebugInformation writes only if this file already exists,
        /// so logging is switched on by creating the file.
        /// </summary>
        public string DebugFilename = "";
        public string lastReturnMessage = "";
        /// <summary>
        /// Running record of every request and answer this instance exchanged, in order, with the
        /// command name in front. Nothing in this class clears it.
        /// </summary>
        public List<string> listCommandHistory;
        /// <summary>
        /// Most recent exception caught by a send method. The next failure overwrites it, and a
        /// later success does not reset it.
        /// </summary>
        public Exception LastException;

        /// <summary>
        /// Resolves where to connect and which format to use. Both address branches look up the
        /// active login with the latest LastActivityDate for this terminal. They decrypt its stored
        /// IP address and pass it to Global.SplitAddressAndPort together with an address. The
        /// explicit newaddress is used only when newaddress and newport are both supplied;
        /// otherwise the configured CardPaymentTerminalAddress is used.
        /// </summary>
        public CardPaymentTerminal(System.Web.UI.Page page, ResourceTools.cResource resource, DorneTia.DorneTiaDataContext Database, DorneTia.TerminalConfiguration TerminalConfiguration, DorneTia.UserAccount useraccount, eCardPaymentTerminalType terminaltype = eCardPaymentTerminalType.None, string newaddress = null, int? newport = null)
        {
            listCommandHistory = new List<string>();
            lastReturnMessage = "";

            parentpage = page;
            Resource = resource;
            CompanyDatabase = Database;
            userAcoount = useraccount;
            terminalConfiguration = TerminalConfiguration;

            if (newaddress != null && newport != null)
            {
                // If the terminal has no active login, FirstOrDefault yields null, and that null
                // is what reaches GenericDecryptWithKey.
                string ipAndPortFromTerminal = Encryption.GenericDecryptWithKey(CompanyDatabase.ActiveLogins.Where(al => al.TerminalID == terminalConfiguration.ID).OrderByDescending(al => al.LastActivityDate).Select(al => al.IPAddress).FirstOrDefault());
                string terminaladdress;
                int terminalport;
                Global.SplitAddressAndPort(newaddress, ipAndPortFromTerminal, (int)newport, out terminaladdress, out terminalport);
                ip = terminaladdress;
                // In this branch the port is taken straight from newport, and the port
                // SplitAddressAndPort returns in terminalport is not used.
                port = (int)newport;
            }
            else
            {
                string ipAndPortFromTerminal = Encryption.GenericDecryptWithKey(CompanyDatabase.ActiveLogins.Where(al => al.TerminalID == terminalConfiguration.ID).OrderByDescending(al => al.LastActivityDate).Select(al => al.IPAddress).FirstOrDefault());
                string terminaladdress;
                int terminalport;
                Global.SplitAddressAndPort(TerminalConfiguration.CardPaymentTerminalAddress, ipAndPortFromTerminal, 99999, out terminaladdress, out terminalport);
                ip = terminaladdress;
                // Here the port is whatever SplitAddressAndPort returns in terminalport, not the
                // fixed argument passed in.
                port = terminalport;
            }

            // An explicit type other than None overrides the configuration. Otherwise the stored
            // model number is cast to the enum, so the enum's numeric values must line up with the
            // numbers kept in CardPaymentTerminalModelType.
            if (terminaltype != eCardPaymentTerminalType.None)
            {
                terminaltypeToBeUsed = terminaltype;
            }
            else
            {
                terminaltypeToBeUsed = (eCardPaymentTerminalType)TerminalConfiguration.CardPaymentTerminalModelType;
            }

            DirectoryInfo dir = new DirectoryInfo(AssemblyDirectory);
            // The debug file sits in the parent of the directory holding the executing assembly;
            // an assembly in a site's bin folder gives CardPaymentTerminal.txt in the site folder
            // itself.
            DebugFilename = dir.Parent.FullName + @"\CardPaymentTerminal.txt";
            // Marks the start of a new instance in the debug log, so the entries of separate page
            // requests can be told apart.
            addDebugInformation("----");
        }

        /// <summary>
        /// Request record for the ECR format. Every field is a string written as-is, so values must
        /// already be in their final text form, and an empty field still occupies its slot.
        /// </summary>
        private class ECRRequest
        {
            /// <summary>
            /// Separator placed after every field: a single 0x1c character.
            /// </summary>
            private string FS = new string((char)0x1c, 1);
            public string SystemID;
            public string TransactionType;
            public string OrigTransactionAmount = "";
            public string AccountNumber = "";
            public string ExpirationDate = "";
            public string ValidFrom = "";
            public string OrigReferNumber = "";
            public string AuthCode = "";
            public string CVV2 = "";
            public string Contract_RoomNo = "";
            public string StartDate = "";
            public string ExtTerminalID = "";
            public string ExtMerchantID = "";
            public string ExtReferenceNumber = "";
            public string ReceiptContent = "";
            public string PrepareReceiptTicket = "";
            public string Language = "";
            public string CurrencyCode = "";
            public string LoyaltyTransactionType = "";
            public string LoyaltyIdentificationMethod = "";
            public string OrigLoyaltyReferenceNumber = "";
            public string CashierID = "";
            public string RetPANEncrypted = "";
            public string GenLoyaltyFlag = "";
            public string GenLoyaltyBins = "";
            public string GiftTransactionType = "";
            public string OrigGiftReferenceNumber = "";
            public string SupplyCVMResult = "";
            public string BOCLoyaltyItems = "";
            public string Password = "";
            public string MsgCode = "";
            public string MsgType = "";
            public string Length = "";
            public string CheckoutDate = "";
            public string BatchNum = "";
            public string AgreementNumber = "";
            public string AgreementDate = "";
            public string SessionID = "";

            public string AssembleRequest()
            {
                // Joins the fields in declaration order, each followed by the separator, and
                // closes with five separators after SessionID. The record is positional, so
                // reordering, inserting or removing a field shifts every later value for the
                // receiver.
                string iso8583 = SystemID + FS + TransactionType + FS + OrigTransactionAmount + FS + AccountNumber + FS + ExpirationDate + FS + ValidFrom + FS + OrigReferNumber + FS + AuthCode + FS + CVV2 + FS + Contract_RoomNo + FS + StartDate + FS + ExtTerminalID + FS + ExtMerchantID + FS + ExtReferenceNumber + FS + ReceiptContent + FS + PrepareReceiptTicket + FS + Language + FS + CurrencyCode + FS + LoyaltyTransactionType + FS + LoyaltyIdentificationMethod + FS + OrigLoyaltyReferenceNumber + FS + CashierID + FS + RetPANEncrypted + FS + GenLoyaltyFlag + FS + GenLoyaltyBins + FS + GiftTransactionType + FS + OrigGiftReferenceNumber + FS + SupplyCVMResult + FS + BOCLoyaltyItems + FS + Password + FS + MsgCode + FS + MsgType + FS + Length + FS + CheckoutDate + FS + BatchNum + FS + AgreementNumber + FS + AgreementDate + FS + SessionID + FS + FS + FS + FS + FS;
                return iso8583;
            }
        }

        /// <summary>
        /// Parsed ECR reply. Each field is filled from a fixed position in the 0x1c-separated text.
        /// </summary>
        private class ECRResponse
        {
            public string SystemID;
            public string TransactionType;
            public string NoOfInstalments;
            public string NoOfPostdatedMonths;
            public string TerminalID;
            public string BatchNumber;
            public string ResponseCode;
            public string OrigTransactionAmount;
            public string BatchTotalNetAmount;
            public string LoyaltyRedemptionIndicator;
            public string ModifiedAmount;
            public string RetrievalReferenceNumber;
            public string TransReferNumber_BatchCounter;
            public string AuthCode;
            public string AccountNumber;
            public string ExpirationDate;
            public string CardholderName;
            public string DCCTransAmount;
            public string DCCCurrency;
            public string DCCExchangeRate;
            public string DCCMarkupPerc;
            public string DCCExchangeDate;
            public string ResponseTextMessage;
            public string CardProductName;
            public string OriginalResponseCode;
            public string FirstInstalmentDate;
            public string NetAmount;
            public string TransactionReceiptTicket;
            public string BatchStatus;
            public string CurrencyCode;
            public string LoyaltyBalance;
            public string LoyaltyTransactionPoints;
            public string LoyaltyTransReferenceNo;
            public string PANEncrypted;
            public string Track2Data;
            public string PinValue;
            public string KlmIndicator;
            public string GiftBalance;
            public string GiftTransReferenceNo;
            public string TransCVMResult;
            public string BOCLoyaltyItems;

            public void ExtractResponse(string FullResponse)
            {
                // The split is capped at 37 pieces, so the last piece (KlmIndicator) receives
                // everything after the 36th separator, separators included. A reply with fewer
                // than 37 pieces throws, as does a second piece shorter than two characters. The
                // calling send method's general catch then reports UndefinedError.
                string[] splitted = FullResponse.Split(new char[] { (char)0x1c }, 37);
                SystemID = splitted[0];
                // Only the first two characters of the second piece are kept.
                TransactionType = splitted[1].Substring(0, 2);
                NoOfInstalments = splitted[2];
                NoOfPostdatedMonths = splitted[3];
                TerminalID = splitted[4];
                BatchNumber = splitted[5];
                ResponseCode = splitted[6];
                OrigTransactionAmount = splitted[7];
                BatchTotalNetAmount = splitted[8];
                LoyaltyRedemptionIndicator = splitted[9];
                ModifiedAmount = splitted[10];
                RetrievalReferenceNumber = splitted[11];
                TransReferNumber_BatchCounter = splitted[12];
                AuthCode = splitted[13];
                AccountNumber = splitted[14];
                ExpirationDate = splitted[15];
                // Position 17 lands in CardholderName, and SendECRCommand compares this field with
                // "APPROVED" to decide success.
                CardholderName = splitted[17];
                DCCTransAmount = splitted[18];
                DCCCurrency = splitted[19];
                DCCExchangeRate = splitted[20];
                DCCMarkupPerc = splitted[21];
                DCCExchangeDate = splitted[22];
                ResponseTextMessage = splitted[23];
                CardProductName = splitted[24];
                OriginalResponseCode = splitted[25];
                FirstInstalmentDate = splitted[26];
                NetAmount = splitted[27];
                TransactionReceiptTicket = splitted[28];
                BatchStatus = splitted[29];
                CurrencyCode = splitted[30];
                LoyaltyBalance = splitted[0];
                LoyaltyTransactionPoints = splitted[31];
                LoyaltyTransReferenceNo = splitted[32];
                PANEncrypted = splitted[33];
                Track2Data = splitted[34];
                PinValue = splitted[35];
                KlmIndicator = splitted[36];
                GiftBalance = splitted.Count() > 37 ? splitted[37] : "";
                GiftTransReferenceNo = splitted.Count() > 38 ? splitted[38] : "";
                TransCVMResult = splitted.Count() > 39 ? splitted[39] : "";
                BOCLoyaltyItems = splitted.Count() > 40 ? splitted[40] : "";
            }
        }

        /// <summary>
        /// Request record for the JCC format. The defaults give a twelve-digit zero amount and
        /// currency code 978 unless a caller overwrites them.
        /// </summary>
        private class JCCRequest
        {
            /// <summary>
            /// Separator, a 0x1e character, written after every field and after the length prefix.
            /// </summary>
            private char FS = (char)0x1e;

            public string SystemID = "";
            public string TransactionType = "";
            public string OrigTransactionAmount = "000000000000"; //Transaction Amount, expressed in cents, right aligned with zeros on the left. 
            public string AdditionalAmount = ""; //Exchange commission
            public string CurrencyCode = "978"; //ISO code of the currency (Euro = 978)
            public string OriginalreceiptNumber = ""; //on refunds and off-line transaction closings the identification number of the original transaction may be provided (the receipt number ).
            public string AuthNo = "";
            public string RoomNo = ""; //in the events that the transaction is made for an hotel stay then this field may be used to store the room number.
            public string CheckOutDate = ""; //date of the hotel check-out; format MMAA
            public string ContractNoforCarRental = "";
            public string AgreementDate = "";
            public string PrepareReceiptindicator = ""; //If the POS receipt printer exists
            public string PrintingContext = ""; //0 = normal / 1 Printing of e-receipts disabled
            public string CashierID = ""; //Cashier number
            public string DCCAlert = "";
            public string LoyaltyRequestType = ""; //Loyalty transaction type
            public string LoyaltyIdentification = ""; //Optional data
            public string OriginalLoyaltyReceiptNumber = "";
            public string GiftTransactionType = "";
            public string OriginalGiftReceiptNo = "";
            public string BOCLoyaltyItems = "";
            public string TerminalNo = "";
            public string TokenNo = ""; //if the number of Pan was tokenized
            public string TelephoneNo = "";
            public string Emailaddress = "";

            /// <summary>
            /// Appends the 25 fields in order, each followed by the separator, then puts the body
            /// length plus 2 in front as decimal text, followed by one more separator. Take a Ping
            /// with a 12-character SystemID, "04", "0000000000", an empty AdditionalAmount, "978"
            /// and 20 empty fields. Its body is 13 + 3 + 11 + 1 + 4 + 20 = 52 characters, so the
            /// message starts with "54" and a separator.
            /// </summary>
            public string AssembleRequest()
            {
                string request = "";

                request += SystemID + FS.ToString();
                request += TransactionType + FS.ToString();
                request += OrigTransactionAmount + FS.ToString();
                request += AdditionalAmount + FS.ToString();
                request += CurrencyCode + FS.ToString();
                request += OriginalreceiptNumber + FS.ToString();
                request += AuthNo + FS.ToString();
                request += RoomNo + FS.ToString();
                request += CheckOutDate + FS.ToString();
                request += ContractNoforCarRental + FS.ToString();
                request += AgreementDate + FS.ToString();
                request += PrepareReceiptindicator + FS.ToString();
                request += PrintingContext + FS.ToString();
                request += CashierID + FS.ToString();
                request += DCCAlert + FS.ToString();
                request += LoyaltyRequestType + FS.ToString();
                request += LoyaltyIdentification + FS.ToString();
                request += OriginalLoyaltyReceiptNumber + FS.ToString();
                request += GiftTransactionType + FS.ToString();
                request += OriginalGiftReceiptNo + FS.ToString();
                request += BOCLoyaltyItems + FS.ToString();
                request += TerminalNo + FS.ToString();
                request += TokenNo + FS.ToString();
                request += TelephoneNo + FS.ToString();
                request += Emailaddress + FS.ToString();

                // The prefix counts characters and has no fixed width: it is two digits for bodies
                // of 8 to 97 characters and three digits for longer ones.
                request = (request.Length + 2).ToString() + FS.ToString() + request;
                return request;
            }

        }

        /// <summary>
        /// Parsed JCC reply. The field defaults only last until ExtractResponse assigns every field
        /// from the reply.
        /// </summary>
        private class JCCResponse
        {
            public string SystemID = "";
            public string TransactionType = "";
            public string OrigTransactionAmount = "000000000000"; //Transaction Amount, expressed in cents, right aligned with zeros on the left. 
            public string AdditionalAmount = ""; //Exchange commission
            public string CurrencyCode = "978"; //ISO code of the currency (Euro = 978)
            public string ResponseCode = "";
            public string AuthCode = "";
            public string RRNoftheFinancialAuthorization = "";
            public string PANno = "";
            public string ExpireDate = ""; //Format YYMM
            public string TokenNo = ""; //if the number of Pan was tokenized
            public string EncryptedPan = "";
            public string DateandTime = ""; //DDMMYY HH:MM
            public string HostResponse = ""; //Response Code of the authorizer
            public string CardProduct = "";
            public string ReceiptNo = "";
            public string BatchNo = "";
            public string TerminalNo = "";
            public string CVMResults = "";
            public string EntryMode = "";
            public string POSVersion = "";
            public string Datatobeprinted = "";
            public string DCCAmount = "";
            public string DCCCurrency = "";
            public string DCCExchangeRate = "";
            public string DCCMarkuppercentage = "";
            public string NoofInstalments = "";
            public string DaysforFirstInst = "";
            public string LoyaltyPointsRedeemed = "";
            public string LoyaltyPointsBalance = "";
            public string GiftBalance = "";
            public string Giftreceipt = "";
            public string BOCLoyaltyItems = "";
            public string MerchantName = "";
            public string Address = "";
            public string PostalCode = "";
            public string VATRegNo = "";
            public string MCC = "";
            public string SettleTransactionID = "";

            /// <summary>
            /// Splits on every 0x1e, drops the first piece (the length prefix) and maps the next 39
            /// pieces by position. A reply with fewer pieces throws IndexOutOfRangeException, which
            /// the caller's general catch turns into UndefinedError. ResponseCode, the sixth mapped
            /// piece, is the field SendJCCCommand tests.
            /// </summary>
            public void ExtractResponse(string FullResponse)
            {
                string[] splitted;
                char[] p = new char[] { (char)0x1e };
                splitted = FullResponse.Split(p);
                splitted = splitted.Skip(1).ToArray(); //removing lenght

                SystemID = splitted[0];
                TransactionType = splitted[1];
                OrigTransactionAmount = splitted[2];
                AdditionalAmount = splitted[3];
                CurrencyCode = splitted[4];
                ResponseCode = splitted[5];
                AuthCode = splitted[6];
                RRNoftheFinancialAuthorization = splitted[7];
                PANno = splitted[8];
                ExpireDate = splitted[9];
                TokenNo = splitted[10];
                EncryptedPan = splitted[11];
                DateandTime = splitted[12];
                HostResponse = splitted[13];
                CardProduct = splitted[14];
                ReceiptNo = splitted[15];
                BatchNo = splitted[16];
                TerminalNo = splitted[17];
                CVMResults = splitted[18];
                EntryMode = splitted[19];
                POSVersion = splitted[20];
                Datatobeprinted = splitted[21];
                DCCAmount = splitted[22];
                DCCCurrency = splitted[23];
                DCCExchangeRate = splitted[24];
                DCCMarkuppercentage = splitted[25];
                NoofInstalments = splitted[26];
                DaysforFirstInst = splitted[27];
                LoyaltyPointsRedeemed = splitted[28];
                LoyaltyPointsBalance = splitted[29];
                GiftBalance = splitted[30];
                Giftreceipt = splitted[31];
                BOCLoyaltyItems = splitted[32];
                MerchantName = splitted[33];
                Address = splitted[34];
                PostalCode = splitted[35];
                VATRegNo = splitted[36];
                MCC = splitted[37];
                SettleTransactionID = splitted[38];
            }
        }

        /// <summary>
        /// Sends one XML command to a GAP-format terminal and classifies the reply by searching it
        /// for fixed phrases. The session's OperationStatus is reused if present, otherwise a new
        /// one is made. Most exit paths fill it and store it back, but a Ping that gets a reply
        /// leaves the session untouched. A connection is opened for each call and closed in
        /// finally.
        /// </summary>
        private OperationResult SendGapCommand(eCardPaymentTerminalCommand command, decimal value = 0)
        {
            int BufferSize = MAX_BUFFER_SIZE;
            TcpClient client = null;
            string requestString = "";
            string responseString = "";
            OperationStatus OperationStatus;
            // Reusing the stored object means fields this method never sets, such as strInfo, keep
            // whatever the earlier operation left there.
            if (parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] != null)
            {
                OperationStatus = (OperationStatus)parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS];
            }
            else
            {
                OperationStatus = new OperationStatus();
            }

            try
            {
                switch (command)
                {
                    case eCardPaymentTerminalCommand.Ping:
                        {
                            requestString = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><vcs-pos:pingRequest xmlns:vcs-pos=\"http://www.vibbek.com/pos\" xmlns:vcs-device=\"http://www.vibbek.com/device\"/>";
                            break;
                        }
                    case eCardPaymentTerminalCommand.Debit:
                        {
                            // The amount is sent in cents with fractions of a cent dropped: a
                            // value of 12.349 becomes 1234.9 after multiplying and is truncated to
                            // 1234.
                            requestString = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><vcs-pos:financialTrxRequest xmlns:vcs-pos=\"http://www.vibbek.com/pos\" xmlns:vcs-device=\"http://www.vibbek.com/device\"><posId>1111</posId><trxData><amount>" + Math.Truncate(value * 100).ToString() + "</amount><currency>978</currency><transactionType>0</transactionType></trxData></vcs-pos:financialTrxRequest>";
                            break;
                        }
                    case eCardPaymentTerminalCommand.Cancel:
                        {
                            requestString = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><vcs-device:abortCardEntryNotification xmlns:vcs-pos=\"http://www.vibbek.com/pos\" xmlns:vcs-device=\"http://www.vibbek.com/device\"><abortCode>01</abortCode></vcs-device:abortCardEntryNotification>";
                            break;
                        }
                    // Commands with no request here, such as KeepAlive, return before any
                    // connection is made and without touching the session.
                    default:
                        {
                            return OperationResult.UndefinedError;
                        }
                }
                // The request is logged before connecting, so the history shows it even when the
                // connection then fails.
                listCommandHistory.Add(command.ToString() + " => request " + requestString);
                addDebugInformation(command.ToString() + " => request " + requestString);

                client = new TcpClient();
                // Waits at most 1000 ms for the connection. A timeout is stored as CantConnect
                // with Cancelled set to true, together with the attempted amount.
                if (client.ConnectAsync(ip, port).Wait(1000) == false)
                {
                    OperationStatus.Status = OperationResult.CantConnect.ToString();
                    OperationStatus.Cancelled = true;
                    OperationStatus.Total = value;
                    OperationStatus.Received = 0;
                    OperationStatus.Missing = 0;
                    OperationStatus.strMsg = GetErrorMessage(OperationResult.CantConnect);
                    parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                    return OperationResult.CantConnect;
                }

                NetworkStream nwStream = client.GetStream();

                //After connected to terminal, you must send length of your data first, then send data.
                byte[] LenghtFeedback = BitConverter.GetBytes(requestString.Length);
                // BitConverter yields the host's byte order, which is little-endian on the usual
                // platforms. Reversing it sends the length most significant byte first, so a
                // 300-character request gets the header 00 00 01 2C.
                Array.Reverse(LenghtFeedback);
                // ASCII gives one byte per character, so the header written above equals the byte
                // count. Characters outside ASCII are replaced by a single byte, not expanded.
                byte[] bytesToSend = ASCIIEncoding.ASCII.GetBytes(requestString);

                //Send Length and then message
                byte[] allBytes = LenghtFeedback.Concat(bytesToSend).ToArray();
                nwStream.Write(allBytes, 0, allBytes.Length);

                nwStream.Flush();

                //Buffer to store the response bytes.
                byte[] resultsBytes = new byte[BufferSize];
                //Read the first batch of the TcpServer response bytes.
                int bytesRead = nwStream.Read(resultsBytes, 0, BufferSize);
                // The first four bytes of the read are skipped, matching a four-byte length header
                // on the reply. Each remaining byte becomes the char with the same code, without
                // any text decoding.
                for (int i = 0; i < bytesRead; i++)
                {
                    if (i > 3)
                    {
                        responseString += System.Convert.ToChar(resultsBytes[i]).ToString();
                    }
                }

                // A reply containing "Connection OK" triggers one more read, appended after a line
                // break. The text checked below can therefore hold both the connection notice and
                // the transaction outcome.
                if (responseString.IndexOf("Connection OK") > -1)
                {
                    responseString += Environment.NewLine;

                    bytesRead = nwStream.Read(resultsBytes, 0, BufferSize);
                    for (int i = 0; i < bytesRead; i++)
                    {
                        if (i > 3)
                        {
                            responseString += System.Convert.ToChar(resultsBytes[i]).ToString();
                        }
                    }
                }

                listCommandHistory.Add(command.ToString() + " => answer " + responseString);
                addDebugInformation(command.ToString() + " => answer " + responseString);

                // The checks run in this order and the first match wins. An empty reply or "Stop
                // by client" counts as a cancel. "Client not ready" and "Maximum amount" are
                // reported as CantConnect. A reply containing neither "Transaction OK" nor
                // "Connection OK" is also CantConnect, with the undefined-error message.
                if (responseString == "" || responseString.IndexOf("Stop by client") > -1)
                {
                    OperationStatus.Status = OperationResult.Cancelled.ToString();
                    OperationStatus.Cancelled = true;
                    OperationStatus.Total = value;
                    OperationStatus.Received = 0;
                    OperationStatus.Missing = 0;
                    OperationStatus.strMsg = GetErrorMessage(OperationResult.Cancelled);
                    parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                    return OperationResult.Cancelled;
                }
                else if (responseString.IndexOf("Client not ready") > -1)
                {
                    OperationStatus.Status = OperationResult.CantConnect.ToString();
                    OperationStatus.Cancelled = true;
                    OperationStatus.Total = value;
                    OperationStatus.Received = 0;
                    OperationStatus.Missing = 0;
                    OperationStatus.strMsg = GetErrorMessage(OperationResult.CantConnect);
                    parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                    return OperationResult.CantConnect;
                }
                else if (responseString.IndexOf("Maximum amount") > -1)
                {
                    // A "Maximum amount" reply returns CantConnect to the caller, while strMsg
                    // carries the no-credit text, so the return value and the message shown
                    // differ.
                    OperationStatus.Status = OperationResult.CantConnect.ToString();
                    OperationStatus.Cancelled = true;
                    OperationStatus.Total = value;
                    OperationStatus.Received = 0;
                    OperationStatus.Missing = 0;
                    OperationStatus.strMsg = GetErrorMessage(OperationResult.NotEnougthCredit);
                    parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                    return OperationResult.CantConnect;
                }
                else if (responseString.IndexOf("Transaction OK") < 0 && responseString.IndexOf("Connection OK") < 0)
                {
                    OperationStatus.Status = OperationResult.CantConnect.ToString();
                    OperationStatus.Cancelled = true;
                    OperationStatus.Total = value;
                    OperationStatus.Received = 0;
                    OperationStatus.Missing = 0;
                    OperationStatus.strMsg = GetErrorMessage(OperationResult.UndefinedError);
                    parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                    return OperationResult.CantConnect;
                }
                else
                {
                    // Reaching this switch means the reply contains "Transaction OK" or
                    // "Connection OK".
                    switch (command)
                    {
                        case eCardPaymentTerminalCommand.Ping:
                            {
                                // Ping requires "Connection OK" specifically; a reply carrying
                                // only "Transaction OK" yields UndefinedError.
                                if (responseString.IndexOf("Connection OK") > -1)
                                {
                                    return OperationResult.OK;
                                }
                                else
                                {
                                    return OperationResult.UndefinedError;
                                }
                            }
                        // A Debit reaching this point is reported as Success whichever of the two
                        // markers was found.
                        case eCardPaymentTerminalCommand.Debit:
                            {
                                OperationStatus.Status = OperationResult.Success.ToString();
                                OperationStatus.Cancelled = true;
                                OperationStatus.Total = value;
                                OperationStatus.Received = 0;
                                OperationStatus.Missing = 0;
                                OperationStatus.strMsg = GetErrorMessage(OperationResult.Success);
                                parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                                return OperationResult.Success;
                            }
                        // A confirmed cancel stores Status "Cancelled" in the session but returns
                        // OK to the caller.
                        case eCardPaymentTerminalCommand.Cancel:
                            {
                                OperationStatus.Status = OperationResult.Cancelled.ToString();
                                OperationStatus.Cancelled = true;
                                OperationStatus.Total = value;
                                OperationStatus.Received = 0;
                                OperationStatus.Missing = 0;
                                OperationStatus.strMsg = GetErrorMessage(OperationResult.Cancelled);
                                parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                                return OperationResult.OK;
                            }
                        default:
                            {
                                OperationStatus.Status = OperationResult.UndefinedError.ToString();
                                OperationStatus.Cancelled = false;
                                OperationStatus.Total = value;
                                OperationStatus.Received = 0;
                                OperationStatus.Missing = 0;
                                OperationStatus.strMsg = GetErrorMessage(OperationResult.UndefinedError);
                                parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                                return OperationResult.UndefinedError;
                            }
                    }
                }
            }
            catch (SocketException ex)
            {
                // Socket failures during connect, write or read land here. They are stored as
                // CantConnect with Cancelled false and written to the debug log.
                LastException = ex;
                OperationStatus.Status = OperationResult.CantConnect.ToString();
                OperationStatus.Cancelled = false;
                OperationStatus.Total = value;
                OperationStatus.Received = 0;
                OperationStatus.Missing = 0;
                OperationStatus.strMsg = GetErrorMessage(OperationResult.CantConnect);
                parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                addDebugInformation(command.ToString() + " Exception - " + ex.Message + ex.InnerException);
                return OperationResult.CantConnect;
            }
            catch (Exception ex)
            {
                // Any other failure is recorded and logged. This catch has no return statement, so
                // control passes through finally to the UndefinedError return at the end.
                LastException = ex;
                OperationStatus.Status = OperationResult.UndefinedError.ToString();
                OperationStatus.Cancelled = false;
                OperationStatus.Total = value;
                OperationStatus.Received = 0;
                OperationStatus.Missing = 0;
                OperationStatus.strMsg = GetErrorMessage(OperationResult.UndefinedError);
                addDebugInformation(command.ToString() + " Exception - " + ex.Message + ex.InnerException);
                parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
            }
            finally
            {
                // Runs on every exit, including the early returns inside try, so each call closes
                // the connection it opened.
                if (client != null)
                {
                    client.Close();
                }
            }
            return OperationResult.UndefinedError;
        }

        /// <summary>
        /// Sends one JCC record and judges the reply by its ResponseCode, where "00" is the only
        /// accepted value. Unlike the GAP path, the request goes out as UTF-8 with no binary
        /// header. KeepAlive is supported here, and Ping and KeepAlive never write the session on
        /// the reply path.
        /// </summary>
        private OperationResult SendJCCCommand(eCardPaymentTerminalCommand command, decimal value = 0)
        {
            DateTime utcNow = DateTime.UtcNow;
            long unixTime = ((DateTimeOffset)utcNow).ToUnixTimeMilliseconds();
            // SystemID is the first 12 digits of the current Unix time in milliseconds. For
            // example, 1234567890123 gives "123456789012", so two calls within the same 10 ms get
            // the same value.
            string SystemID = unixTime.ToString().Substring(0, 12);

            string RequestXML = "";
            JCCRequest request = new JCCRequest();
            string ResponseString = "";
            TcpClient client = null;
            OperationStatus OperationStatus;
            if (parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] != null)
            {
                OperationStatus = (OperationStatus)parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS];
            }
            else
            {
                OperationStatus = new OperationStatus();
            }

            try
            {
                switch (command)
                {
                    case eCardPaymentTerminalCommand.Ping:
                        {
                            request.SystemID = SystemID;
                            request.TransactionType = "04";
                            // Ping and KeepAlive send identical records, with type "04" and a
                            // ten-digit zero amount; they differ only in the time-based SystemID.
                            request.OrigTransactionAmount = "0000000000";
                            RequestXML = request.AssembleRequest();
                            break;
                        }
                    case eCardPaymentTerminalCommand.Debit:
                        {
                            request.SystemID = SystemID;
                            request.TransactionType = "00";
                            // The amount is written as plain cents with fractions of a cent
                            // dropped, so 7.5 becomes "750", replacing the twelve-digit default.
                            request.OrigTransactionAmount = Math.Truncate(value * 100).ToString();
                            request.CurrencyCode = "978";
                            RequestXML = request.AssembleRequest();
                            break;
                        }
                    case eCardPaymentTerminalCommand.Cancel:
                        {
                            RequestXML = "";
                            break;
                        }
                    case eCardPaymentTerminalCommand.KeepAlive:
                        {
                            request.SystemID = SystemID;
                            request.TransactionType = "04";
                            request.OrigTransactionAmount = "0000000000";
                            RequestXML = request.AssembleRequest();
                            break;
                        }
                    default:
                        {
                            return OperationResult.UndefinedError;
                        }
                }

                listCommandHistory.Add(command.ToString() + " => request " + RequestXML);
                addDebugInformation(command.ToString() + " => request " + RequestXML);

                JCCResponse response = new JCCResponse();

                client = new TcpClient();
                // On a connect timeout this path stores Status "UndefinedError" with the
                // CantConnect message and returns CantConnect. It logs "Timeout" instead of an
                // exception.
                if (client.ConnectAsync(ip, port).Wait(1000) == false)
                {
                    OperationStatus.Status = OperationResult.UndefinedError.ToString();
                    OperationStatus.Cancelled = false;
                    OperationStatus.Total = value;
                    OperationStatus.Received = 0;
                    OperationStatus.Missing = 0;
                    OperationStatus.strMsg = GetErrorMessage(OperationResult.CantConnect);
                    parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                    addDebugInformation(command.ToString() + " Timeout ");
                    return OperationResult.CantConnect;
                }
                NetworkStream nwStream = client.GetStream();

                string msg = RequestXML;
                var data = new UTF8Encoding().GetBytes(msg);

                // No length header is written in front; the only length information is the decimal
                // prefix that AssembleRequest put inside the record.
                nwStream.Write(data, 0, data.Length);

                //Buffer to store the response bytes.
                byte[] resultsBytes = new byte[MAX_BUFFER_SIZE];
                //Read the first batch of the TcpServer response bytes.
                int bytesRead = nwStream.Read(resultsBytes, 0, MAX_BUFFER_SIZE);
                // As on the GAP path, the first four bytes are dropped and every other byte is
                // mapped directly to a char.
                for (int i = 0; i < bytesRead; i++)
                {
                    if (i > 3)
                    {
                        ResponseString += System.Convert.ToChar(resultsBytes[i]).ToString();
                    }
                }

                // Parsing happens before the answer is logged. A reply too short to parse
                // therefore never reaches the history or the answer log line; it shows up only as
                // an exception entry.
                response.ExtractResponse(ResponseString);

                listCommandHistory.Add(command.ToString() + " => answer " + ResponseString);
                addDebugInformation(command.ToString() + " => answer " + ResponseString);

                switch (command)
                {
                    case eCardPaymentTerminalCommand.Ping:
                        {
                            // Ping reports only OK or UndefinedError and leaves the session entry
                            // as it was.
                            if (response.ResponseCode == "00")
                            {
                                return OperationResult.OK;
                            }
                            else
                            {
                                return OperationResult.UndefinedError;
                            }
                        }
                    case eCardPaymentTerminalCommand.Debit:
                        {
                            // Only the exact code "00" counts as approval.
                            if (response.ResponseCode == "00")
                            {
                                OperationStatus.Status = OperationResult.Success.ToString();
                                OperationStatus.Cancelled = true;
                                OperationStatus.Total = value;
                                OperationStatus.Received = 0;
                                OperationStatus.Missing = 0;
                                OperationStatus.strMsg = GetErrorMessage(OperationResult.Success);
                                parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                                return OperationResult.Success;
                            }
                            else
                            {
                                // Any other code, including an empty field, is stored and returned
                                // as UndefinedError. The terminal's own code is not copied into
                                // the session.
                                OperationStatus.Status = OperationResult.UndefinedError.ToString();
                                OperationStatus.Cancelled = false;
                                OperationStatus.Total = value;
                                OperationStatus.Received = 0;
                                OperationStatus.Missing = 0;
                                OperationStatus.strMsg = GetErrorMessage(OperationResult.UndefinedError);
                                parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                                return OperationResult.UndefinedError;
                            }
                        }
                    // A cancel with code "00" stores Status "Cancelled" and returns OK.
                    case eCardPaymentTerminalCommand.Cancel:
                        {
                            if (response.ResponseCode == "00")
                            {
                                OperationStatus.Status = OperationResult.Cancelled.ToString();
                                OperationStatus.Cancelled = true;
                                OperationStatus.Total = value;
                                OperationStatus.Received = 0;
                                OperationStatus.Missing = 0;
                                OperationStatus.strMsg = GetErrorMessage(OperationResult.Cancelled);
                                parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                                return OperationResult.OK;
                            }
                            else
                            {
                                OperationStatus.Status = OperationResult.UndefinedError.ToString();
                                OperationStatus.Cancelled = false;
                                OperationStatus.Total = value;
                                OperationStatus.Received = 0;
                                OperationStatus.Missing = 0;
                                OperationStatus.strMsg = GetErrorMessage(OperationResult.UndefinedError);
                                parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                                return OperationResult.UndefinedError;
                            }
                        }
                    // KeepAlive mirrors Ping: it returns a result without writing the session.
                    case eCardPaymentTerminalCommand.KeepAlive:
                        {
                            if (response.ResponseCode == "00")
                            {
                                return OperationResult.OK;
                            }
                            else
                            {
                                return OperationResult.UndefinedError;
                            }
                        }
                    default:
                        {
                            OperationStatus.Status = OperationResult.UndefinedError.ToString();
                            OperationStatus.Cancelled = false;
                            OperationStatus.Total = value;
                            OperationStatus.Received = 0;
                            OperationStatus.Missing = 0;
                            OperationStatus.strMsg = GetErrorMessage(OperationResult.UndefinedError);
                            parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                            return OperationResult.UndefinedError;
                        }
                }
            }
            catch (SocketException ex)
            {
                LastException = ex;
                // KeepAlive socket failures are logged and returned as CantConnect but leave the
                // session entry unchanged. A failing KeepAlive therefore does not overwrite the
                // status of another operation stored there.
                if (command != eCardPaymentTerminalCommand.KeepAlive)
                {
                    OperationStatus.Status = OperationResult.CantConnect.ToString();
                    OperationStatus.Cancelled = false;
                    OperationStatus.Total = value;
                    OperationStatus.Received = 0;
                    OperationStatus.Missing = 0;
                    OperationStatus.strMsg = GetErrorMessage(OperationResult.CantConnect);
                    parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                }
                addDebugInformation(command.ToString() + " Exception - " + ex.Message + ex.InnerException);
                return OperationResult.CantConnect;
            }
            catch (Exception ex)
            {
                // Unlike the GAP path, this catch returns UndefinedError directly.
                LastException = ex;
                OperationStatus.Status = OperationResult.UndefinedError.ToString();
                OperationStatus.Cancelled = false;
                OperationStatus.Total = value;
                OperationStatus.Received = 0;
                OperationStatus.Missing = 0;
                OperationStatus.strMsg = GetErrorMessage(OperationResult.UndefinedError);
                parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                addDebugInformation(command.ToString() + " Exception - " + ex.Message + ex.InnerException);
                return OperationResult.UndefinedError;
            }
            finally
            {
                // Closes the connection on every exit, including the early returns inside try.
                if (client != null)
                {
                    client.Close();
                }
            }
        }

        /// <summary>
        /// Follows the same flow as SendJCCCommand, but with the ECR record and parser. Success is
        /// judged by the reply's CardholderName field being exactly "APPROVED". No KeepAlive
        /// request is built here, so that command takes the default branch and returns
        /// UndefinedError without connecting.
        /// </summary>
        private OperationResult SendECRCommand(eCardPaymentTerminalCommand command, decimal value = 0)
        {
            DateTime utcNow = DateTime.UtcNow;
            long unixTime = ((DateTimeOffset)utcNow).ToUnixTimeMilliseconds();
            // Same time-based SystemID as the JCC path: the first 12 digits of the Unix time in
            // milliseconds.
            string SystemID = unixTime.ToString().Substring(0, 12);

            string RequestXML = "";
            ECRRequest request = new ECRRequest();
            string ResponseString = "";
            TcpClient client = null;
            OperationStatus OperationStatus;
            if (parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] != null)
            {
                OperationStatus = (OperationStatus)parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS];
            }
            else
            {
                OperationStatus = new OperationStatus();
            }

            try
            {
                switch (command)
                {
                    case eCardPaymentTerminalCommand.Ping:
                        {
                            request.SystemID = SystemID;
                            request.TransactionType = "04";
                            request.OrigTransactionAmount = "0000000000";
                            RequestXML = request.AssembleRequest();
                            break;
                        }
                    case eCardPaymentTerminalCommand.Debit:
                        {
                            request.SystemID = SystemID;
                            request.TransactionType = "00";
                            // Cents with fractions of a cent dropped: 7.5 becomes "750".
                            request.OrigTransactionAmount = Math.Truncate(value * 100).ToString();
                            request.CurrencyCode = "978";
                            RequestXML = request.AssembleRequest();
                            break;
                        }
                    case eCardPaymentTerminalCommand.Cancel:
                        {
                            RequestXML = "";
                            break;
                        }
                    default:
                        {
                            return OperationResult.UndefinedError;
                        }
                }

                listCommandHistory.Add(command.ToString() + " => request " + RequestXML);
                addDebugInformation(command.ToString() + " => request " + RequestXML);

                ECRResponse response = new ECRResponse();

                client = new TcpClient();
                // On a connect timeout the session gets Status "UndefinedError" with the
                // CantConnect message, and the caller gets CantConnect.
                if (client.ConnectAsync(ip, port).Wait(1000) == false)
                {
                    OperationStatus.Status = OperationResult.UndefinedError.ToString();
                    OperationStatus.Cancelled = false;
                    OperationStatus.Total = value;
                    OperationStatus.Received = 0;
                    OperationStatus.Missing = 0;
                    OperationStatus.strMsg = GetErrorMessage(OperationResult.CantConnect);
                    parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                    return OperationResult.CantConnect;
                }
                NetworkStream nwStream = client.GetStream();

                string msg = RequestXML;
                var data = new UTF8Encoding().GetBytes(msg);

                // Written without any length header in front of the record.
                nwStream.Write(data, 0, data.Length);

                //Buffer to store the response bytes.
                byte[] resultsBytes = new byte[MAX_BUFFER_SIZE];
                //Read the first batch of the TcpServer response bytes.
                int bytesRead = nwStream.Read(resultsBytes, 0, MAX_BUFFER_SIZE);
                // The first four bytes of the reply are skipped, and each remaining byte becomes
                // the char with the same code.
                for (int i = 0; i < bytesRead; i++)
                {
                    if (i > 3)
                    {
                        ResponseString += System.Convert.ToChar(resultsBytes[i]).ToString();
                    }
                }

                // Parsing runs before the answer is logged, so an unparsable reply appears only as
                // an exception entry in the debug log.
                response.ExtractResponse(ResponseString);

                listCommandHistory.Add(command.ToString() + " => answer " + ResponseString);
                addDebugInformation(command.ToString() + " => answer " + ResponseString);

                switch (command)
                {
                    case eCardPaymentTerminalCommand.Ping:
                        {
                            // The comparison is exact and case-sensitive; any other text at
                            // position 17 gives UndefinedError.
                            if (response.CardholderName == "APPROVED")
                            {
                                return OperationResult.OK;
                            }
                            else
                            {
                                return OperationResult.UndefinedError;
                            }
                        }
                    case eCardPaymentTerminalCommand.Debit:
                        {
                            if (response.CardholderName == "APPROVED")
                            {
                                OperationStatus.Status = OperationResult.Success.ToString();
                                OperationStatus.Cancelled = true;
                                OperationStatus.Total = value;
                                OperationStatus.Received = 0;
                                OperationStatus.Missing = 0;
                                OperationStatus.strMsg = GetErrorMessage(OperationResult.Success);
                                parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                                return OperationResult.Success;
                            }
                            else
                            {
                                OperationStatus.Status = OperationResult.UndefinedError.ToString();
                                OperationStatus.Cancelled = false;
                                OperationStatus.Total = value;
                                OperationStatus.Received = 0;
                                OperationStatus.Missing = 0;
                                OperationStatus.strMsg = GetErrorMessage(OperationResult.UndefinedError);
                                parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                                return OperationResult.UndefinedError;
                            }
                        }
                    case eCardPaymentTerminalCommand.Cancel:
                        {
                            if (response.CardholderName == "APPROVED")
                            {
                                OperationStatus.Status = OperationResult.Cancelled.ToString();
                                OperationStatus.Cancelled = true;
                                OperationStatus.Total = value;
                                OperationStatus.Received = 0;
                                OperationStatus.Missing = 0;
                                OperationStatus.strMsg = GetErrorMessage(OperationResult.Cancelled);
                                parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                                return OperationResult.OK;
                            }
                            else
                            {
                                OperationStatus.Status = OperationResult.UndefinedError.ToString();
                                OperationStatus.Cancelled = false;
                                OperationStatus.Total = value;
                                OperationStatus.Received = 0;
                                OperationStatus.Missing = 0;
                                OperationStatus.strMsg = GetErrorMessage(OperationResult.UndefinedError);
                                parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                                return OperationResult.UndefinedError;
                            }
                        }
                    case eCardPaymentTerminalCommand.KeepAlive:
                        {
                            if (response.CardholderName == "APPROVED")
                            {
                                return OperationResult.OK;
                            }
                            else
                            {
                                return OperationResult.UndefinedError;
                            }
                        }
                    default:
                        {
                            OperationStatus.Status = OperationResult.UndefinedError.ToString();
                            OperationStatus.Cancelled = false;
                            OperationStatus.Total = value;
                            OperationStatus.Received = 0;
                            OperationStatus.Missing = 0;
                            OperationStatus.strMsg = GetErrorMessage(OperationResult.UndefinedError);
                            parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                            return OperationResult.UndefinedError;
                        }
                }
            }
            catch (SocketException ex)
            {
                LastException = ex;
                // KeepAlive socket failures are returned without touching the session entry.
                if (command != eCardPaymentTerminalCommand.KeepAlive)
                {
                    OperationStatus.Status = OperationResult.CantConnect.ToString();
                    OperationStatus.Cancelled = false;
                    OperationStatus.Total = value;
                    OperationStatus.Received = 0;
                    OperationStatus.Missing = 0;
                    OperationStatus.strMsg = GetErrorMessage(OperationResult.CantConnect);
                    parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                }
                addDebugInformation(command.ToString() + " Exception - " + ex.Message + ex.InnerException);
                return OperationResult.CantConnect;
            }
            catch (Exception ex)
            {
                LastException = ex;
                OperationStatus.Status = OperationResult.UndefinedError.ToString();
                OperationStatus.Cancelled = false;
                OperationStatus.Total = value;
                OperationStatus.Received = 0;
                OperationStatus.Missing = 0;
                OperationStatus.strMsg = GetErrorMessage(OperationResult.UndefinedError);
                parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;
                addDebugInformation(command.ToString() + " Exception - " + ex.Message + ex.InnerException);
                return OperationResult.UndefinedError;
            }
            finally
            {
                if (client != null)
                {
                    client.Close();
                }
            }
        }

        /// <summary>
        /// Runs synchronously and dispatches on terminaltypeToBeUsed, so a type passed to the
        /// constructor applies here. None, or any type without a branch, returns UndefinedError
        /// without contacting the terminal.
        /// </summary>
        public OperationResult Ping()
        {
            addDebugInformation("Ping");

            if (terminaltypeToBeUsed == eCardPaymentTerminalType.JCC)
            {
                return SendJCCCommand(eCardPaymentTerminalCommand.Ping);
            }
            else if (terminaltypeToBeUsed == eCardPaymentTerminalType.GAP)
            {
                return SendGapCommand(eCardPaymentTerminalCommand.Ping);
            }
            else if (terminaltypeToBeUsed == eCardPaymentTerminalType.ECR)
            {
                return SendECRCommand(eCardPaymentTerminalCommand.Ping);
            }
            else
            {
                return OperationResult.UndefinedError;
            }
        }

        /// <summary>
        /// Starts a payment and returns Processing at once. It first stores a fresh OperationStatus
        /// with Status "Processing" and the amount, replacing any earlier entry. It then runs the
        /// send method on a new thread, which later overwrites that entry with the outcome, so
        /// callers learn the result from the session rather than from this return value. Model
        /// number 1 uses the GAP path, 2 JCC and 3 ECR. Any other number returns UndefinedError and
        /// leaves the session alone.
        /// </summary>
        public OperationResult Debit(decimal value)
        {
            addDebugInformation("Debit");

            OperationStatus OperationStatus = new OperationStatus();

            // The three branches differ only in which send method the worker thread runs.
            if (terminalConfiguration.CardPaymentTerminalModelType == 2)
            {
                OperationStatus.Status = OperationResult.Processing.ToString();
                OperationStatus.Cancelled = false;
                OperationStatus.Total = value;
                OperationStatus.Received = 0;
                OperationStatus.Missing = 0;
                OperationStatus.strMsg = GetErrorMessage(OperationResult.Processing);
                parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;

                // The lambda captures value and this instance. The worker's OperationResult is
                // discarded, and the Thread returned by CallMethodInANewThread is not kept.
                CallMethodInANewThread(() => SendJCCCommand(eCardPaymentTerminalCommand.Debit, value));
                return OperationResult.Processing;
            }
            else if (terminalConfiguration.CardPaymentTerminalModelType == 3)
            {
                OperationStatus.Status = OperationResult.Processing.ToString();
                OperationStatus.Cancelled = false;
                OperationStatus.Total = value;
                OperationStatus.Received = 0;
                OperationStatus.Missing = 0;
                OperationStatus.strMsg = GetErrorMessage(OperationResult.Processing);
                parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;

                CallMethodInANewThread(() => SendECRCommand(eCardPaymentTerminalCommand.Debit, value));
                return OperationResult.Processing;
            }
            else if (terminalConfiguration.CardPaymentTerminalModelType == 1)
            {
                OperationStatus.Status = OperationResult.Processing.ToString();
                OperationStatus.Cancelled = false;
                OperationStatus.Total = value;
                OperationStatus.Received = 0;
                OperationStatus.Missing = 0;
                OperationStatus.strMsg = GetErrorMessage(OperationResult.Processing);
                parentpage.Session[POS_CARDPAYMENTTERMINAL_OPERATION_STATUS] = OperationStatus;

                CallMethodInANewThread(() => SendGapCommand(eCardPaymentTerminalCommand.Debit, value));
                return OperationResult.Processing;
            }
            else
            {
                return OperationResult.UndefinedError;
            }
        }

        /// <summary>
        /// Sends a cancel on the branch for the configured model number and returns Processing,
        /// whatever that send returned; the actual outcome is what the send method stored in the
        /// session. Any exception is swallowed and, like an unknown model number, gives
        /// UndefinedError.
        /// </summary>
        public OperationResult Cancel()
        {
            addDebugInformation("Cancel");
            try
            {
                if (terminalConfiguration.CardPaymentTerminalModelType == 2)
                {
                    JCCRequest request = new JCCRequest();
                    request.SystemID = "123456";
                    request.TransactionType = "00";

                    // Runs on the calling thread and blocks until the send method returns, unlike
                    // Debit.
                    SendJCCCommand(eCardPaymentTerminalCommand.Cancel);

                    return OperationResult.Processing;
                }

                else if (terminalConfiguration.CardPaymentTerminalModelType == 3)
                {
                    ECRRequest request = new ECRRequest();
                    request.SystemID = "123456";
                    request.TransactionType = "00";

                    SendECRCommand(eCardPaymentTerminalCommand.Cancel);

                    return OperationResult.Processing;
                }
                else if (terminalConfiguration.CardPaymentTerminalModelType == 1)
                {
                    SendGapCommand(eCardPaymentTerminalCommand.Cancel);

                    return OperationResult.Processing;
                }
            }
            catch
            {
            }

            return OperationResult.UndefinedError;
        }

        /// <summary>
        /// Starts the delegate on a new thread that carries the caller's culture and UI culture.
        /// Resource strings that GetErrorMessage looks up inside the worker therefore come out in
        /// the same language as on the request thread. The thread is a foreground thread, so it
        /// keeps the process alive until it finishes.
        /// </summary>
        public static Thread CallMethodInANewThread(System.Threading.ThreadStart start)
        {
            Thread thread = new Thread(new ThreadStart(start))
            {
                CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture,
                CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture
            };

            thread.Start();

            return thread;
        }

        /// <summary>
        /// Directory of the executing assembly, derived from its CodeBase URI. UriBuilder exposes
        /// the path part, UnescapeDataString turns escapes such as %20 back into characters, and
        /// GetDirectoryName drops the file name.
        /// </summary>
        private static string AssemblyDirectory
        {
            get
            {
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }

        /// <summary>
        /// Appends one line per call with the local time, terminal code, user name and text. Any
        /// exception while writing is ignored, so logging never interrupts a terminal operation.
        /// </summary>
        private void addDebugInformation(string info)
        {
            // File.Exists is checked on every call, so creating or removing the file switches
            // logging on or off while the application runs.
            if (File.Exists(DebugFilename) == true)
            {
                try
                {
                    using (StreamWriter outputFile = new StreamWriter(DebugFilename, true))
                    {
                        // The timestamp is local time in year/month/day hour:minute:second form.
                        outputFile.WriteLine("{0:yyyy/MM/dd HH:mm:ss} - Terminal {1} - User {2} - {3}", DateTime.Now, terminalConfiguration.Code, userAcoount.UserName, info);
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Maps a result to a localized message from the resource set. OK, InUse and Success have
        /// no entry and return an empty string, so a successful Debit stores an empty strMsg.
        /// </summary>
        public string GetErrorMessage(OperationResult error)
        {
            switch (error)
            {
                case OperationResult.Cancelled:
                    return Resource.GetString("CPTErrorCancelled");
                case OperationResult.Processing:
                    return Resource.GetString("CPTErrorProcessing");
                case OperationResult.UndefinedError:
                    return Resource.GetString("CPTErrorUndefinedError");
                case OperationResult.CantConnect:
                    return Resource.GetString("CPTCantConnect");
                case OperationResult.NotEnougthCredit:
                    return Resource.GetString("CPTNoCredit");
                default:
                    return "";
            }
        }
    }
}
