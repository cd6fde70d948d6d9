/*
 * Runs cash payments and refunds on a cash machine for a web page. It speaks either a
 * '#'-delimited text protocol over raw TCP (the Cashlogy_ methods) or JSON posted over HTTPS (the
 * VNE_ methods), chosen by the terminal's configured model type. Credit and Debit are the entry
 * points: they dispatch on that model type and return an OperationResult. Progress is published as
 * an OperationStatus kept in the page session under one key, and the debit loops re-read that key
 * on every pass so a cancel flag set on it stops them. Most device exchanges are serialized with
 * named mutexes built from server, database, protocol, address and port, and exchanges are
 * appended to listCommandHistory and, when the debug file exists, to that file.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Web.UI;
using System.IO;
using System.Text;
using System.Linq;
using System.Web.Script.Serialization;
using System.Web.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;


using DorneTia;

namespace Web 
{
    /// <summary>
    /// An instance is bound to one terminal: the constructor fixes the address, port, user and
    /// page, and each later call talks to that one device through them.
    /// </summary>
    public class CashPaymentManagementSystem
    {
        #region Enums

        /// <summary>
        /// The numeric values matter: VNE_Credit and VNE_Debit cast the device's integer mess field
        /// straight into this enum, so the numbers here must line up with the codes the device
        /// sends.
        /// </summary>
        public enum OperationResult
        {
            /// <summary>
            /// OK is what the public methods return on success, while Success is written into the
            /// session Status when a payment completes; GetErrorMessage has no case for either, so
            /// both map to an empty message.
            /// </summary>
            OK = 0,
            CantStarCicle = 1,
            CantRead = 2,
            CantCredit = 3,
            CantInitizalize = 4,
            CantReset = 5,
            Cancelled = 6,
            CantClose = 7,
            InUse = 8,
            Timeout = 9,
            Processing = 10,
            Success = 11,
            /// <summary>
            /// Only the VNE paths produce these two: LostConnection when a poll fails after the
            /// device accepted the request, CantConnect when the first request fails.
            /// </summary>
            LostConnection = 50,
            CantConnect = 51,
            /// <summary>
            /// A device mess value of 104 becomes VNE_NACkError104 by a plain cast; a code with no
            /// member here still casts, and GetErrorMessage then returns an empty string for it.
            /// </summary>
            VNE_NACkError100 = 100,
            VNE_NACkError101 = 101,
            VNE_NACkError102 = 102,
            VNE_NACkError103 = 103,
            VNE_NACkError104 = 104,
            VNE_NACkError105 = 105,
            VNE_NACkError106 = 106,
            VNE_NACkError107 = 107,
            VNE_NACkError108 = 108,
            UndefinedError = 255
        }

        /// <summary>
        /// Shared progress record stored in the page session; the running operation overwrites it
        /// as it goes and re-reads it to see whether Cancelled was set between passes.
        /// </summary>
        public class OperationStatus
        {
            /// <summary>
            /// The debit loops read this from the session copy on every pass and start their stop
            /// sequence when it is true; Cashlogy_Debit also sets it itself when it times out.
            /// </summary>
            [ScriptIgnore]
            public bool Cancelled = false;

            /// <summary>
            /// ScriptIgnore keeps these decimal amounts out of JavaScriptSerializer output, so only
            /// the string fields below appear when the status is serialized.
            /// </summary>
            [ScriptIgnore]
            public decimal Total = Decimal.Zero;

            /// <summary>
            /// Amount taken in so far, in currency units rather than the cents the devices report.
            /// </summary>
            [ScriptIgnore]
            public decimal Received = Decimal.Zero;

            /// <summary>
            /// Amount still owed; stays equal to Total until a reading arrives, and is set to zero
            /// when a payment completes.
            /// </summary>
            [ScriptIgnore]
            public decimal Missing = Decimal.Zero;

            /// <summary>
            /// Holds an OperationResult name such as "Processing" or "InUse", except on
            /// VNE_Credit's start error, where the device's raw mess number is stored as text
            /// instead.
            /// </summary>
            public string Status = "";
            public string strTotal = "";
            public string strReceived = "";
            public string strMissing = "";
            /// <summary>
            /// Localized text from GetErrorMessage that matches the state written into Status.
            /// </summary>
            public string strMsg = "";
            /// <summary>
            /// Extra warning about the machine's money levels, filled from CheckError or from a VNE
            /// poll that reports notCompleted.
            /// </summary>
            public string strInfo = "";
        }
        #endregion


        #region Variables
        /// <summary>
        /// Session key shared by every method that publishes progress; anything polling the status
        /// must read the same key.
        /// </summary>
        public static string POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS = "CashManagmentSystemOperationStatus";
        /// <summary>
        /// SendCommand reads into a buffer of this size with a single Read call, so only the bytes
        /// delivered by that one read are kept.
        /// </summary>
        private const int MAX_BUFFER_SIZE = 10000;
        private DorneTia.DorneTiaDataContext CompanyDatabase;
        private DorneTia.UserAccount userAcoount;
        private TerminalConfiguration terminalConfiguration;
        /// <summary>
        /// Cashlogy_Debit stops the charge cycle once the received amount has stayed unchanged for
        /// this many minutes; the constructor sets it to 1.
        /// </summary>
        private int DebitTimeoutInMinutes = 1;
        /// <summary>
        /// Set once by the constructor and used for the TCP endpoint, the HTTPS URL and every mutex
        /// name.
        /// </summary>
        private string ip;
        private int port;
        /// <summary>
        /// Its Session is where the OperationStatus lives, so the class needs a page with session
        /// state enabled.
        /// </summary>
        private Page parentpage;
        /// <summary>
        /// Source of localized texts looked up by key in GetErrorMessage and CheckError.
        /// </summary>
        private ResourceTools.cResource Resource;
        /// <summary>
        /// Each entry is "command =&gt; answer"; appended by the send helpers and by the VNE loops
        /// on exit paths.
        /// </summary>
        public List<string> listCommandHistory;
        /// <summary>
        /// Credit and Debit reset this to null, and caught exceptions are stored here instead of
        /// being rethrown, so callers must read it to learn why a call returned a failure.
        /// </summary>
        public Exception LastException;
        /// <summary>
        /// Path of the optional debug log; addDebugInformation only appends when a file already
        /// exists at this path.
        /// </summary>
        public string DebugFilename = "";
        /// <summary>
        /// Raw reply of the most recent SendCommand exchange; the other send helpers do not update
        /// it.
        /// </summary>
        public string lastReturnMessage = "";
        #endregion

        /// <summary>
        /// Both branches take the most recent ActiveLogins row for this terminal by
        /// LastActivityDate, decrypt its IPAddress and pass it with an address to
        /// Global.SplitAddressAndPort. An explicit address applies only when both newaddress and
        /// newport are given; a call with just one of them falls back to the configured address.
        /// </summary>
        public CashPaymentManagementSystem(Page page, ResourceTools.cResource resource, DorneTiaDataContext Database, TerminalConfiguration TerminalConfiguration, 
            DorneTia.UserAccount useraccount, string newaddress = null, int? newport = null)
        {
            // Created before any send so every exchange can append to it.
            listCommandHistory = new List<string>();
            DebitTimeoutInMinutes = 1;
            lastReturnMessage = "";

            parentpage = page;
            Resource = resource;
            CompanyDatabase = Database;
            userAcoount = useraccount;

            terminalConfiguration = TerminalConfiguration;
            if (newaddress != null && newport != null)
            {
                
                // FirstOrDefault yields null when the terminal has no ActiveLogins rows; that
                // value goes to GenericDecryptWithKey unchanged.
                string currentaddress= Encryption.GenericDecryptWithKey(CompanyDatabase.ActiveLogins.Where(al => al.TerminalID == terminalConfiguration.ID).OrderByDescending(al => al.LastActivityDate).Select(al => al.IPAddress).FirstOrDefault());
                Global.SplitAddressAndPort(newaddress, currentaddress, newport.Value, out string strip, out int intport);
                this.ip = strip;
                // The caller's port is used as given; the intport produced by the split is not
                // used in this branch.
                this.port = (int)newport;
            }
            else
            {
                string currentaddress = Encryption.GenericDecryptWithKey(CompanyDatabase.ActiveLogins.Where(al => al.TerminalID == terminalConfiguration.ID).OrderByDescending(al => al.LastActivityDate).Select(al => al.IPAddress).FirstOrDefault());
                // The default port handed to the split is 443 for the VNE model and 8092 for any
                // other model.
                Global.SplitAddressAndPort(terminalConfiguration.CashPaymentManagementSystemAddress, currentaddress, 
                    terminalConfiguration.CashPaymentManagementSystemModelType == (Int32)TerminalConfiguration.CashPaymentManagementModel.VNE ? 443 : 8092, out string strip, out int intport);
                this.ip = strip;
                this.port = intport;
            }

            // The log sits one folder above the assembly's folder, so an assembly in C:\site\bin
            // writes to C:\site\CashPaymentManagementSystem.txt.
            DirectoryInfo directory = new DirectoryInfo(AssemblyDirectory);
            DebugFilename = directory.Parent.FullName + "\\CashPaymentManagementSystem.txt";

            // A separator line marks where this instance's entries start; like every log call it
            // writes nothing unless the file already exists.
            addDebugInformation("----");
        }

        #region Properties
        /// <summary>
        /// CodeBase is a file URI, so UriBuilder extracts its path, UnescapeDataString turns
        /// sequences such as %20 back into spaces, and GetDirectoryName strips the file name.
        /// </summary>
        private static string AssemblyDirectory
        {
            get
            {
                UriBuilder uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }
        #endregion

        #region Public
        /// <summary>
        /// Logging is switched on by the file existing; each line reopens it in append mode with a
        /// year/month/day hour:minute:second timestamp, and any I/O error is swallowed so a logging
        /// failure does not interrupt a payment.
        /// </summary>
        private void addDebugInformation(string info)
        {
            if (File.Exists(this.DebugFilename))
            {
                try
                {
                    using (StreamWriter streamWriter = new StreamWriter(this.DebugFilename, true))
                    {
                        streamWriter.WriteLine("{0:yyyy/MM/dd HH:mm:ss} - {1}", DateTime.Now, info);
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Dispatches on the configured model type; a model that matches neither branch returns
        /// Cancelled without contacting any device.
        /// </summary>
        public OperationResult Credit(decimal valuetopay)
        {
            // Cleared first so that a non-null LastException after the call belongs to this
            // operation.
            LastException = null;

            if (terminalConfiguration.CashPaymentManagementSystemModelType == (Int32)TerminalConfiguration.CashPaymentManagementModel.Cashlogy)
            {
                return Cashlogy_Credit(valuetopay);
            }
            else if (terminalConfiguration.CashPaymentManagementSystemModelType == (Int32)TerminalConfiguration.CashPaymentManagementModel.VNE)
            {
                return VNE_Credit(valuetopay);
            }
            else return OperationResult.Cancelled;
        }
        /// <summary>
        /// totalreceived starts as the requested amount and only the VNE branch lowers it. For
        /// example, with 10.00 requested and a session Received of 8.00, it reports 8.00; with
        /// Received 12.00, it stays 10.00. The Cashlogy branch always leaves it at the requested
        /// amount.
        /// </summary>
        public OperationResult Debit(decimal valuetopay, out decimal totalreceived)
        {
            LastException = null;
            totalreceived = valuetopay;

            if (terminalConfiguration.CashPaymentManagementSystemModelType == (Int32)TerminalConfiguration.CashPaymentManagementModel.Cashlogy)
            {
                return Cashlogy_Debit(valuetopay);
            }
            else if (terminalConfiguration.CashPaymentManagementSystemModelType == (Int32)TerminalConfiguration.CashPaymentManagementModel.VNE)
            {
                OperationResult operationresult = VNE_Debit(valuetopay);

                if (operationresult == OperationResult.OK)
                {
                    // Reads the status that VNE_Debit stored last, which on the OK path is its
                    // success record with Received set from the device.
                    OperationStatus OS_Current = (OperationStatus)parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS];
                    if (OS_Current.Received < valuetopay)
                        totalreceived = OS_Current.Received;
                    return OperationResult.OK;
                }
                else return operationresult;
            }
            else return OperationResult.Cancelled;
        }

        /// <summary>
        /// Starts a payment with request type 1, then polls it with type 2 every 50 ms until the
        /// device reports payment_status 1, the page sets Cancelled, a poll fails, or two minutes
        /// pass. Only a completed payment with something inserted returns OK; every other exit
        /// returns Cancelled, and the reason is left in the session status or in LastException.
        /// </summary>
        public OperationResult VNE_Debit(decimal valuetopay)
        {
            OperationStatus OS_Current = new OperationStatus();

            try
            {
                // Publishes the full amount as missing before the device is contacted, so the page
                // shows progress right away.
                OS_Current.Received = Decimal.Zero;
                OS_Current.Missing = valuetopay;
                OS_Current.Total = valuetopay;
                OS_Current.Status = OperationResult.Processing.ToString();
                OS_Current.strMsg = GetErrorMessage(OperationResult.Processing);
                parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;


                // The name combines server address, database name, a protocol tag, ip and port, so
                // every process on the host that builds the same name shares the lock and only one
                // VNE operation runs per device at a time.
                using (Mutex mutex = new Mutex(false, Global.GetMutexName(new object[] { Global.GetConfigAppSettings("ServerAddress"), 
                    Global.GetConfigAppSettings("DatabaseName"), "VNE", ip, port.ToString() })))
                {
                    try
                    {
                        string strMessage = "";

                        cVNE_StartPaymentResponse objStartPaymentResponse = null;
                        cVNE_CheckPaymentResponse objCheckPaymentResponse = null;
                        string Data = "";

                        // Waits at most half a second for the lock before reporting InUse. The
                        // amount is sent as whole cents in a string: 12.345 becomes 1234.5, which
                        // is truncated to "1234", and 12.50 becomes "1250".
                        if (mutex.WaitOne(500))
                        {
                            //Debit Start Payment
                            Data = (new JavaScriptSerializer()).Serialize(new
                            {
                                req_tipo = 1,
                                user_name = userAcoount.UserName,
                                amount = Math.Truncate((valuetopay * 100)).ToString()
                            });



                            // On success strMessage holds the JSON reply; on failure it keeps its
                            // previous value, which is still empty here.
                            if (VNE_SendAndReceiveCommand(Data, ref strMessage))
                            {
                                objStartPaymentResponse = (new JavaScriptSerializer()).Deserialize<cVNE_StartPaymentResponse>(strMessage);

                                // A req_status of 2 is handled as a refused start; any other value
                                // is taken as accepted, and the id from this reply keys every
                                // later poll and cancel.
                                if (objStartPaymentResponse.req_status != 2)
                                { // Not Error
                                    // Once the device accepts, the status is reset to zero amounts
                                    // with Processing, so the page shows no totals while the
                                    // machine collects.
                                    OS_Current = new OperationStatus();
                                    OS_Current.Status = OperationResult.Processing.ToString();
                                    OS_Current.Cancelled = false;
                                    OS_Current.Total = Decimal.Zero;
                                    OS_Current.Received = Decimal.Zero;
                                    OS_Current.Missing = Decimal.Zero;
                                    OS_Current.strMsg = GetErrorMessage(OperationResult.Processing);
                                    parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;

                                    // Started, check result
                                    DateTime TimeStarted = DateTime.Now;

                                    // Each pass first honours a cancel request, then polls and
                                    // sleeps 50 ms; TimeStarted is not reset by progress, so the
                                    // two-minute limit counts from the accepted start.
                                    while (true)
                                    {
                                        // Check if cancel requested by UI
                                        OS_Current = (OperationStatus)parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS];
                                        // The session is re-read so a Cancelled flag set since the
                                        // last pass is seen. Cancelling sends type 3 with
                                        // req_status 2 and the payment id, and returns Cancelled
                                        // whether or not that request got through.
                                        if (OS_Current.Cancelled)
                                        {
                                            Data = (new JavaScriptSerializer()).Serialize(new
                                            {
                                                req_tipo = 3,
                                                user_name = userAcoount.UserName,
                                                req_status = 2,
                                                id = objStartPaymentResponse.id
                                            });

                                            if (VNE_SendAndReceiveCommand(Data, ref strMessage))
                                            {
                                                listCommandHistory.Add(Data + " => " + strMessage);
                                            }

                                            return OperationResult.Cancelled;
                                        }

                                        Data = (new JavaScriptSerializer()).Serialize(new
                                        {
                                            req_tipo = 2,
                                            user_name = userAcoount.UserName,
                                            id = objStartPaymentResponse.id
                                        });

                                        // Polls with type 2 and the same id; a failed poll ends
                                        // the loop at once and is not retried.
                                        if (VNE_SendAndReceiveCommand(Data, ref strMessage))
                                        {
                                            objCheckPaymentResponse = (new JavaScriptSerializer()).Deserialize<cVNE_CheckPaymentResponse>(strMessage);
                                            // A notCompleted detail status only adds the
                                            // money-level warning to strInfo; it does not end the
                                            // loop.
                                            if (objCheckPaymentResponse.payment_details.status=="notCompleted")
                                            {
                                                OS_Current.strInfo = Resource.GetString("CPMSVNEVerifyLevels");
                                                parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                                               
                                            }
                                            // payment_status 1 means the device has finished;
                                            // every other value keeps polling until the timeout.
                                            if (objCheckPaymentResponse.payment_status == 1)
                                            {
                                                #region Completed
                                                listCommandHistory.Add(Data + " => " + strMessage);
                                                // Device amounts are in cents, so 2000 is 20.00; a
                                                // finished payment with nothing inserted is reported
                                                // as cancelled with the whole amount still missing.
                                                if (objCheckPaymentResponse.payment_details.inserted / 100 == Decimal.Zero)
                                                {
                                                    OS_Current.Total = valuetopay;
                                                    OS_Current.Received = Decimal.Zero;
                                                    OS_Current.Missing = valuetopay;
                                                    OS_Current.Status = OperationResult.Cancelled.ToString();
                                                    OS_Current.strMsg = GetErrorMessage(OperationResult.Cancelled);
                                                    parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                                                    return OperationResult.Cancelled;
                                                }
                                                else
                                                {
                                                    OS_Current.Total = valuetopay;

                                                    // Received comes from withdrawed when that is
                                                    // non-zero and from inserted otherwise, both divided
                                                    // by 100; for example inserted 2000 with withdrawed
                                                    // 0 gives 20.00.
                                                    if (objCheckPaymentResponse.payment_details.withdrawed == Decimal.Zero)
                                                        OS_Current.Received = objCheckPaymentResponse.payment_details.inserted / 100;
                                                    else 
                                                        OS_Current.Received = objCheckPaymentResponse.payment_details.withdrawed / 100;

                                                    // Missing is zeroed on completion whatever the
                                                    // difference between Received and Total; Debit
                                                    // compares Received with the request afterwards.
                                                    OS_Current.Missing = Decimal.Zero;
                                                    OS_Current.Status = OperationResult.Success.ToString();
                                                    OS_Current.strMsg = GetErrorMessage(OperationResult.Success);
                                                    parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                                                    return OperationResult.OK;
                                                }
                                                #endregion
                                            }
                                            else 
                                            {
                                                // 120000 ms is two minutes since the accepted start;
                                                // the loop ends with Cancelled and leaves the
                                                // session status as it was.
                                                if ((DateTime.Now - TimeStarted).TotalMilliseconds > 120000)
                                                {
                                                    listCommandHistory.Add(Data + " => " + strMessage);
                                                    return OperationResult.Cancelled;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The request already reached the device, so a failed
                                            // poll is reported as LostConnection in the session,
                                            // while the method still returns Cancelled.
                                            listCommandHistory.Add(Data + " => " + strMessage);

                                            OS_Current = new OperationStatus();
                                            OS_Current.Status = OperationResult.LostConnection.ToString();
                                            OS_Current.Cancelled = false;
                                            OS_Current.Total = Decimal.Zero;
                                            OS_Current.Received = Decimal.Zero;
                                            OS_Current.Missing = Decimal.Zero;
                                            OS_Current.strMsg = GetErrorMessage(OperationResult.LostConnection);
                                            parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                                            return OperationResult.Cancelled;
                                        }
                                        

                                        // The 50 ms pause sets the polling rate, about twenty
                                        // requests per second.
                                        System.Threading.Thread.Sleep(50);
                                    }

                                }
                                else
                                {
                                        //Command not completed or error
                                        listCommandHistory.Add(Data + " => " + strMessage);

                                        // The start was refused: Status is UndefinedError while
                                        // the message comes from the device's mess code, for
                                        // example the NACK text for a mess of 102.
                                        OS_Current = new OperationStatus();
                                        OS_Current.Cancelled = false;
                                        OS_Current.Total = Decimal.Zero;
                                        OS_Current.Received = Decimal.Zero;
                                        OS_Current.Missing = Decimal.Zero;
                                        OS_Current.Status = OperationResult.UndefinedError.ToString();
                                        OS_Current.strMsg = GetErrorMessage((OperationResult)objStartPaymentResponse.mess);
                                        parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                                    
                                    
                                        return OperationResult.Cancelled;
                                }
                            }
                            else
                            {
                                //Not Started or not connected
                                listCommandHistory.Add(Data + " => " + strMessage);

                                // The very first request failed, so the session reports
                                // CantConnect.
                                OS_Current = new OperationStatus();
                                OS_Current.Status = OperationResult.CantConnect.ToString();
                                OS_Current.Cancelled = false;
                                OS_Current.Total = Decimal.Zero;
                                OS_Current.Received = Decimal.Zero;
                                OS_Current.Missing = Decimal.Zero;
                                OS_Current.strMsg = GetErrorMessage(OperationResult.CantConnect);
                                parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                                return OperationResult.Cancelled;
                            }
                        }
                        else
                        { 
                            // In use
                            listCommandHistory.Add(Data + " => " + strMessage);

                            // Another holder of the named lock did not release it within 500 ms,
                            // so the session reports InUse.
                            OS_Current = new OperationStatus();
                            OS_Current.Status = OperationResult.InUse.ToString();
                            OS_Current.Cancelled = false;
                            OS_Current.Total = Decimal.Zero;
                            OS_Current.Received = Decimal.Zero;
                            OS_Current.Missing = Decimal.Zero;
                            OS_Current.strMsg = GetErrorMessage(OperationResult.InUse);
                            parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                            return OperationResult.Cancelled;
                        }
                    }
                    catch (Exception e) 
                    {
                        // Exceptions inside the locked block, such as a JSON reply that does not
                        // deserialize, are stored here; the finally block still runs and the
                        // method ends with Cancelled.
                        LastException = e;
                    }
                    finally
                    {
                        // Releases the named lock whatever path left the try block.
                        mutex.ReleaseMutex();
                    }
                }
            }
            catch (Exception e)
            {
                // Catches failures outside the locked block, such as creating the mutex or
                // building its name.
                LastException = e;
            }

            // Reached only after an exception was caught; the failure reason is in LastException.
            return OperationResult.Cancelled;
        }
        /// <summary>
        /// Same shape as VNE_Debit with request types 10 and 11, finishing when withdraw_status is
        /// 1. The polling loop does not check the Cancelled flag, so it runs until completion, a
        /// failed poll or two minutes.
        /// </summary>
        public OperationResult VNE_Credit(decimal valuetopay)
        {
            OperationStatus OS_Current = new OperationStatus();

            try
            {
                OS_Current.Received = Decimal.Zero;
                OS_Current.Missing = valuetopay;
                OS_Current.Total = valuetopay;
                OS_Current.Status = OperationResult.Processing.ToString();
                OS_Current.strMsg = GetErrorMessage(OperationResult.Processing);
                parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;


                using (Mutex mutex = new Mutex(false, Global.GetMutexName(new object[] { Global.GetConfigAppSettings("ServerAddress"),
                    Global.GetConfigAppSettings("DatabaseName"), "VNE", ip, port.ToString() })))
                {
                    try
                    {
                        string strMessage = "";

                        cVNE_StartPaymentResponse objStartPaymentResponse = null;
                        cVNE_CheckPaymentResponse objCheckPaymentResponse = null;
                        string Data = "";

                        if (mutex.WaitOne(500))
                        {

                            // Request type 10 starts the operation; the amount is whole cents as a
                            // string, so 7.50 is sent as "750".
                            Data = (new JavaScriptSerializer()).Serialize(new
                            {
                                req_tipo = 10,
                                user_name = userAcoount.UserName,
                                amount = Math.Truncate((valuetopay * 100)).ToString()
                            });

                            if (VNE_SendAndReceiveCommand(Data, ref strMessage))
                            {
                                objStartPaymentResponse = (new JavaScriptSerializer()).Deserialize<cVNE_StartPaymentResponse>(strMessage);

                                if (objStartPaymentResponse.req_status != 2)
                                { // Not Error
                                    OS_Current = new OperationStatus();
                                    OS_Current.Status = OperationResult.Processing.ToString();
                                    OS_Current.Cancelled = false;
                                    OS_Current.Total = Decimal.Zero;
                                    OS_Current.Received = Decimal.Zero;
                                    OS_Current.Missing = Decimal.Zero;
                                    OS_Current.strMsg = GetErrorMessage(OperationResult.Processing);
                                    parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;

                                    DateTime TimeStarted = DateTime.Now;

                                    while (true)
                                    {
                                        // Polls with type 11 and the id from the start reply.
                                        Data = (new JavaScriptSerializer()).Serialize(new
                                        {
                                            req_tipo = 11,
                                            user_name = userAcoount.UserName,
                                            id = objStartPaymentResponse.id
                                        });

                                        if (VNE_SendAndReceiveCommand(Data, ref strMessage))
                                        {
                                            objCheckPaymentResponse = (new JavaScriptSerializer()).Deserialize<cVNE_CheckPaymentResponse>(strMessage);
                                            // withdraw_status 1 ends the loop; other values keep
                                            // polling until the two-minute limit.
                                            if (objCheckPaymentResponse.withdraw_status == 1)
                                            {

                                                #region Completed
                                                // Unlike VNE_Debit, the completion branch re-reads
                                                // the session object and updates that object.
                                                OS_Current = (OperationStatus)parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS];
                                                listCommandHistory.Add(Data + " => " + strMessage);
                                                // inserted is in cents; zero means nothing moved,
                                                // which is reported as Cancelled with the full
                                                // amount missing.
                                                if (objCheckPaymentResponse.payment_details.inserted / 100 == Decimal.Zero)
                                                {
                                                    OS_Current.Total = valuetopay;
                                                    OS_Current.Received = Decimal.Zero;
                                                    OS_Current.Missing = valuetopay;
                                                    OS_Current.Status = OperationResult.Cancelled.ToString();
                                                    OS_Current.strMsg = GetErrorMessage(OperationResult.Cancelled);
                                                    parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                                                    return OperationResult.Cancelled;
                                                }
                                                else
                                                {
                                                    OS_Current.Total = valuetopay;
                                                    // Received is inserted divided by 100, so 750
                                                    // becomes 7.50.
                                                    OS_Current.Received = objCheckPaymentResponse.payment_details.inserted / 100;
                                                    OS_Current.Missing = Decimal.Zero;
                                                    OS_Current.Status = OperationResult.Success.ToString();
                                                    OS_Current.strMsg = GetErrorMessage(OperationResult.Success);
                                                    parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                                                    return OperationResult.OK;
                                                }
                                                #endregion
                                            }
                                            else 
                                            {
                                                // Two minutes since the accepted start; returns
                                                // Cancelled without touching the session status.
                                                if ((DateTime.Now - TimeStarted).TotalMilliseconds > 120000)
                                                {
                                                    listCommandHistory.Add(Data + " => " + strMessage);
                                                    return OperationResult.Cancelled;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            listCommandHistory.Add(Data + " => " + strMessage);

                                            OS_Current = new OperationStatus();
                                            OS_Current.Status = OperationResult.LostConnection.ToString();
                                            OS_Current.Cancelled = false;
                                            OS_Current.Total = Decimal.Zero;
                                            OS_Current.Received = Decimal.Zero;
                                            OS_Current.Missing = Decimal.Zero;
                                            OS_Current.strMsg = GetErrorMessage(OperationResult.LostConnection);
                                            parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                                            return OperationResult.Cancelled;
                                        }
                                        
                                        System.Threading.Thread.Sleep(50);
                                    }

                                }
                                else
                                {
                                    //Command not completed - error
                                    listCommandHistory.Add(Data + " => " + strMessage);

                                    // On a refused start the device's mess value is both stored
                                    // and returned.
                                    OS_Current = new OperationStatus();
                                    OS_Current.Cancelled = false;
                                    OS_Current.Total = Decimal.Zero;
                                    OS_Current.Received = Decimal.Zero;
                                    OS_Current.Missing = Decimal.Zero;
                                    // Stores the raw number, for example "103", rather than an
                                    // enum name as the other paths do.
                                    OS_Current.Status = objStartPaymentResponse.mess.ToString();
                                    OS_Current.strMsg = GetErrorMessage((OperationResult)objStartPaymentResponse.mess);
                                    parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                                    // The same cast drives the return value, so a mess of 105
                                    // returns VNE_NACkError105.
                                    return (OperationResult)objStartPaymentResponse.mess;
                                }
                            }
                            else
                            {
                                //Not Started or not connected
                                listCommandHistory.Add(Data + " => " + strMessage);

                                OS_Current = new OperationStatus();
                                OS_Current.Status = OperationResult.CantConnect.ToString();
                                OS_Current.Cancelled = false;
                                OS_Current.Total = Decimal.Zero;
                                OS_Current.Received = Decimal.Zero;
                                OS_Current.Missing = Decimal.Zero;
                                OS_Current.strMsg = GetErrorMessage(OperationResult.CantConnect);
                                parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                                return OperationResult.Cancelled;
                            }
                        }
                        else
                        {
                            // In use
                            listCommandHistory.Add(Data + " => " + strMessage);

                            OS_Current = new OperationStatus();
                            OS_Current.Status = OperationResult.InUse.ToString();
                            OS_Current.Cancelled = false;
                            OS_Current.Total = Decimal.Zero;
                            OS_Current.Received = Decimal.Zero;
                            OS_Current.Missing = Decimal.Zero;
                            OS_Current.strMsg = GetErrorMessage(OperationResult.InUse);
                            parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                            return OperationResult.Cancelled;
                        }
                    }
                    catch (Exception e)
                    {
                        LastException = e;
                    }
                    finally
                    {
                        mutex.ReleaseMutex();
                    }
                }
            }
            catch (Exception e)
            {
                LastException = e;
            }

            return OperationResult.Cancelled;
        }

        /// <summary>
        /// POSTs the JSON command to the selfcashapi path over HTTPS and reads the whole response
        /// body into answer. It returns true on any response GetResponse accepts and false on an
        /// exception, including the WebException GetResponse throws for error HTTP statuses; on
        /// false, answer keeps whatever the caller passed in.
        /// </summary>
        private bool VNE_SendAndReceiveCommand(string command, ref string answer)
        {
            try
            {
                addDebugInformation("SendCommand: " + command);

                // ServicePointManager.SecurityProtocol is process-wide, so this also sets the
                // allowed TLS versions for every later request in the application.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

                HttpWebRequest httpWebRequest;
                port = 0;
                if (port > 0)
                {
                    httpWebRequest = (HttpWebRequest)WebRequest.Create("https://" + this.ip + ":" + this.port.ToString() + "/selfcashapi/");                
                }
                else
                {
                    httpWebRequest = (HttpWebRequest)WebRequest.Create("https://" + this.ip + "/selfcashapi/");                
                }


                httpWebRequest.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => { return true; };
                // Both headers declare JSON because the body is a serialized anonymous object and
                // the reply is deserialized with JavaScriptSerializer.
                httpWebRequest.Accept = "application/json";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "POST";


                // The body stream must be written and closed before GetResponse is called; the
                // using block closes it.
                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(command);
                }

                // GetResponse sends the request and blocks until the server answers.
                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                    answer = result;
                }

                return true;
            }
            catch (Exception e)
            {
                LastException = e;
                return false;
            }
        }
        /// <summary>
        /// "#I#" is the initialize command; only a reply beginning with "#0#" counts as OK, and
        /// "#Error#" from a failed connection gives CantInitizalize.
        /// </summary>
        public OperationResult Cashlogy_Initialize()
        {
            addDebugInformation("Initialize");
            if (SendCommand("#I#").StartsWith("#0#"))
                return OperationResult.OK;
            else
                return OperationResult.CantInitizalize;
        }
        /// <summary>
        /// Hands the whole collection to the device in one blocking exchange instead of polling.
        /// The reply prefix decides the result: "#WR:CANCEL#", "#WR:LEVEL#" with the received
        /// amount, or an "#ER:" code.
        /// </summary>
        public OperationResult Cashlogy_ConnectorDebit(decimal valuetopay)
        {
            OperationStatus OS_Current = new OperationStatus();
            string strMsg = "";

            // A status object must already be in the session; it is fetched and updated, not
            // created, and a missing one fails the cast at the first field access.
            OS_Current = (OperationStatus)parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS];
            OS_Current.Received = Decimal.Zero;
            OS_Current.Missing = valuetopay;
            OS_Current.Total = valuetopay;
            OS_Current.Status = OperationResult.Processing.ToString();
            OS_Current.strMsg = GetErrorMessage(OperationResult.Processing);
            parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;


            // CheckError writes its warning straight into strInfo of the object already stored in
            // the session, so the page sees it without another assignment.
            OperationResult cashloginitialization = CheckError(out OS_Current.strInfo);
            if (cashloginitialization != OperationResult.OK)
            {
                OS_Current.Status = cashloginitialization.ToString();
                OS_Current.strMsg = GetErrorMessage(cashloginitialization);
                parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                return cashloginitialization;
            }

            // The amount goes in as whole cents, so 12.50 becomes 1250. A timeout of 0 makes
            // SendAndReceiveCommand wait with no limit for the device's single reply.
            if (SendAndReceiveCommand("#C#1#1#" + ((int)(valuetopay * 100)).ToString() + "#0#0#0#0#1#1#0#0", ref strMsg, 0))
            {
                // The device reports that the user cancelled; the session is updated and the
                // method returns Cancelled.
                if (strMsg.StartsWith("#WR:CANCEL#"))
                {
                    OS_Current = (OperationStatus)parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS];
                    OS_Current.Status = OperationResult.Cancelled.ToString();
                    OS_Current.strMsg = GetErrorMessage(OperationResult.Cancelled);
                    parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                    return OperationResult.Cancelled;
                }
                else if (strMsg.StartsWith("#WR:LEVEL#"))
                {
                    string[] valuetopaytot = strMsg.Replace("#WR:LEVEL#", "").Split('#');

                    OS_Current = (OperationStatus)parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS];
                    OS_Current.Total = valuetopay;
                    OS_Current.Received = Convert.ToDecimal(valuetopaytot[0]) / 100;
                    OS_Current.Missing = Decimal.Zero;
                    OS_Current.Status = OperationResult.Success.ToString();
                    OS_Current.strMsg = GetErrorMessage(OperationResult.Success);
                    parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                    return OperationResult.OK;
                }
                else if (strMsg.StartsWith("#ER:"))
                {
                    addDebugInformation("Error - " + strMsg);
                    if (strMsg.StartsWith("#ER:GENERIC#"))
                        return OperationResult.UndefinedError;
                    else if (strMsg.StartsWith("#ER:BUSY#"))
                        return OperationResult.InUse;
                    else if (strMsg.StartsWith("#ER:BAD_DATA#"))
                        return OperationResult.UndefinedError;
                    else if (strMsg.StartsWith("#ER:ILLEGAL#"))
                        return OperationResult.UndefinedError;
                    else
                        return OperationResult.UndefinedError;
                }
                else
                {
                    return OperationResult.UndefinedError;
                }
            }
            else
            {
                // A false return covers timeouts, closed connections and a busy lock; for a busy
                // lock the answer is "#ER:BUSY#", but the Cancelled return comes first.
                return OperationResult.Cancelled;
            }
        }
        /// <summary>
        /// Pays out through the blocking exchange with flags "#1#1#0#". The amount is rounded to
        /// two decimals and the culture's decimal separator removed, so 5.5 becomes "5.50" and then
        /// "550". A zero or negative amount returns OK without contacting the device.
        /// </summary>
        public OperationResult Cashlogy_ConnectorCredit(decimal valuetopay)
        {
            addDebugInformation("ConnectorCredit");
            if (valuetopay > Decimal.Zero)
            {
                string strsend = "#P#" + valuetopay.ToString("F2").Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, "") + "#1#1#0#";

                string result = "";
                SendAndReceiveCommand(strsend, ref result, 0);


                // Replies are checked by prefix: BUSY gives InUse, GENERIC or ILLEGAL give
                // CantCredit, and any other reply falls through to OK.
                if (result.StartsWith("#ER:BUSY#"))
                    return OperationResult.InUse;
                else if (result.StartsWith("#ER:GENERIC#") || result.StartsWith("#ER:ILLEGAL#"))
                    return OperationResult.CantCredit;
                else if (valuetopay > Decimal.Zero && result == "#WR:LEVEL#0#0#")
                    return OperationResult.CantCredit;
            }

            return OperationResult.OK;
        }
        /// <summary>
        /// Sends a caller-built command string and, on a "#WR:LEVEL#" reply, returns in value the
        /// difference between the third and second '#' fields, converted from cents. Other replies
        /// map to InUse or UndefinedError, and some of those paths also publish the result in the
        /// session.
        /// </summary>
        public OperationResult Cashlogy_ConnectorBackoffice(string options, GeneralConfiguration generalConfiguration, ValleBex.Company company, out decimal value)
        {
            value = Decimal.Zero;

            OperationStatus OS_Current = new OperationStatus();
            OS_Current.Received = Decimal.Zero;
            OS_Current.Missing = Decimal.Zero;
            OS_Current.Total = Decimal.Zero;
            string result = "";

            // Only the length is checked against the template; the caller's string is sent as is.
            // The Cancelled branch here needs a status already in the session.
            if (options.Length != "#G#1#1#1#1#1#1#1#1#1#1#1#1#1#".Length)
            {
                OS_Current = (OperationStatus)parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS];
                OS_Current.Status = OperationResult.Cancelled.ToString();
                OS_Current.strMsg = GetErrorMessage(OperationResult.Cancelled);
                parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                return OperationResult.Cancelled;
            }

            OS_Current.Status = OperationResult.Processing.ToString();
            OS_Current.strMsg = GetErrorMessage(OperationResult.Processing);
            parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;

            // Blocks without a time limit; the boolean result is not checked, and an empty result
            // is handled below.
            SendAndReceiveCommand(options, ref result, 0);

            // An empty result means no bytes came back or the exchange failed before a reply; a
            // busy lock arrives here as "#ER:BUSY#" and is handled by the first branch.
            if (result != "")
            {
                OS_Current = (OperationStatus)parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS];
                if (result.StartsWith("#ER:BUSY#"))
                {
                    OS_Current.Status = OperationResult.InUse.ToString();
                    OS_Current.strMsg = GetErrorMessage(OperationResult.InUse);
                    parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                    return OperationResult.InUse;
                }
                else if (result.StartsWith("#ER:ILLEGAL#"))
                {
                    // On ILLEGAL the device is re-initialized and the command sent once more. When
                    // that succeeds, the branch ends without a return, so flow reaches the final
                    // block below, which reports UndefinedError whatever the second reply was.
                    result = SendCommand("#I#");
                    if (!result.StartsWith("#0#"))
                        return OperationResult.CantInitizalize;

                    if (!SendAndReceiveCommand(options, ref result, 0))
                        return OperationResult.UndefinedError;
                }
                else if (result.StartsWith("#WR:LEVEL#"))
                {
                    // "#WR:LEVEL#500#2000#" splits into "", "WR:LEVEL", "500", "2000" and "".
                    // Index 2 gives 5.00 and index 3 gives 20.00, so value is 20.00 - 5.00 =
                    // 15.00.
                    string[] resarray = result.Split('#');
                    Decimal totalpaid = Convert.ToDecimal(resarray[2]) / 100;
                    Decimal totalcoinspaid = Convert.ToDecimal(resarray[3]) / 100;

                    value = totalcoinspaid - totalpaid;

                    OS_Current.Status = OperationResult.OK.ToString();
                    OS_Current.strMsg = GetErrorMessage(OperationResult.OK);
                    parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                    return OperationResult.OK;
                }
                else if (result.StartsWith("#ER:"))
                {
                    addDebugInformation("Error - " + result);
                    if (result.StartsWith("#ER:GENERIC#"))
                    {
                        return OperationResult.UndefinedError;
                    }
                    else if (result.StartsWith("#ER:BUSY#"))
                    {
                        OS_Current.Status = OperationResult.InUse.ToString();
                        OS_Current.strMsg = GetErrorMessage(OperationResult.InUse);
                        parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                        return OperationResult.Cancelled;
                    }
                    else if (result.StartsWith("#ER:BAD_DATA#"))
                    {
                        return OperationResult.UndefinedError;
                    }
                    else if (result.StartsWith("#ER:ILLEGAL#"))
                    {
                        return OperationResult.UndefinedError;
                    }
                    else
                    {
                        return OperationResult.UndefinedError;
                    }
                }
            }
            else
            {
                // No reply at all is published and returned as UndefinedError.
                OS_Current.Status = OperationResult.UndefinedError.ToString();
                OS_Current.strMsg = GetErrorMessage(OperationResult.UndefinedError);
                parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                return OperationResult.UndefinedError;
            }

            OS_Current.Status = OperationResult.UndefinedError.ToString();
            OS_Current.strMsg = GetErrorMessage(OperationResult.UndefinedError);
            parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
            return OperationResult.UndefinedError;
        }
        /// <summary>
        /// Convenience overload for callers that do not need the money-level warning.
        /// </summary>
        public OperationResult CheckError()
        {
            string infoMessage = "";
            return CheckError(out infoMessage);
        }
        /// <summary>
        /// Sends the status query "#?#" and maps the reply. A reply matching none of the first four
        /// checks, including "#Error#" from a failed connection, triggers one Cashlogy_Initialize
        /// and a second query, whose reply is mapped the same way.
        /// </summary>
        public OperationResult CheckError(out string infoMessage)
        {
            addDebugInformation("CheckError");
            infoMessage = "";

            string result = SendCommand("#?#");
            if (result.StartsWith("#0#")) // Com a CPMS funcional retorna OK e faz "fill"
            {
                // "#0##" has nothing after the OK code and counts as ready.
                if (result == "#0##")
                {
                    addDebugInformation("Initialization skiped! - " + result);
                    return OperationResult.OK;
                }
                else
                {
                    // All '#' marks are stripped and the rest split on commas: "#0#12,3#" becomes
                    // "12,3", two entries, so UndefinedError; "#0#,#" becomes ",", no entries, so
                    // OK.
                    result = result.Replace("#0#", "").Replace("#", "");
                    if (result.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length == 0) // Apenas se não houver dispositivos - success
                        return OperationResult.OK;
                    else
                        return OperationResult.UndefinedError;
                }
            }
            else if (result.StartsWith("#WR:LEVEL#")) // faltam notas e moedas necessárias - success
            {
                // A level warning still counts as OK; only the localized warning is passed back so
                // the page can show it.
                infoMessage = Resource.GetString("CPMSCashlogyWarningMoneyLevels");
                addDebugInformation("Initialization skiped! - " + result);
                return OperationResult.OK;
            }
            else if (result.StartsWith("#WR:CANCEL#")) // Cancelled by user
            {
                addDebugInformation("Cancelled!");
                return OperationResult.Cancelled;
            }
            else if (result == "") // não tem CPMS ou está em uso
            {
                addDebugInformation("In use - " + result);
                return OperationResult.InUse;
            }
            else if ((int)Cashlogy_Initialize() == (int)OperationResult.OK) // caso seja a primeira vez, faz initialization
            {
                result = SendCommand("#?#");
                // After initialization any reply beginning with "#0#" counts as OK, without the
                // device-list check done on the first query.
                if (result.StartsWith("#0#")) // Com a CPMS funcional retorna OK e faz "fill"
                {
                    addDebugInformation("Initialization skiped! - " + result);
                    return OperationResult.OK;
                }
                else if (result.StartsWith("#WR:LEVEL#")) // faltam notas e moedas necessárias - success
                {
                    // This path uses a fixed text rather than the resource string used for the
                    // same warning on the first query.
                    infoMessage = "Verificar os nivers de moedas/notas";
                    addDebugInformation("Initialization skiped! - " + result);
                    return OperationResult.OK;
                }
                else if (result.StartsWith("#WR:CANCEL#")) // Cancelled by user
                {
                    addDebugInformation("Cancelled!");
                    return OperationResult.Cancelled;
                }
                else if (result.StartsWith("#ER:"))
                {
                    addDebugInformation("Error - " + result);
                    if (result.StartsWith("#ER:GENERIC#"))
                        return OperationResult.UndefinedError;
                    else if (result.StartsWith("#ER:BUSY#"))
                        return OperationResult.InUse;
                    else if (result.StartsWith("#ER:BAD_DATA#"))
                        return OperationResult.UndefinedError;
                    else if (result.StartsWith("#ER:ILLEGAL#"))
                        return OperationResult.UndefinedError;
                    else
                        return OperationResult.UndefinedError;
                }
                else if (result == "") // não tem CPMS ou está em uso
                {
                    addDebugInformation("In use - " + result);
                    return OperationResult.InUse;
                }
                else
                {
                    addDebugInformation("UndefinedError");
                    return OperationResult.UndefinedError;
                }

            }
            else
            {
                // The initialize reply did not begin with "#0#", so the device is reported as
                // unable to initialize.
                addDebugInformation("CantInitizalize");
                return OperationResult.CantInitizalize;
            }
        }
        #endregion

        #region Private
        /// <summary>
        /// "#B#0#" starts a collection cycle; a level warning still counts as started, BUSY gives
        /// InUse, and any other reply gives CantStarCicle.
        /// </summary>
        private OperationResult StartChargeCicle()
        {
            addDebugInformation("StartChargeCicle");

            string result = SendCommand("#B#0#");
            if (result.StartsWith("#0#") || result.StartsWith("#WR:LEVEL#"))
                return OperationResult.OK;
            else if (result.StartsWith("#ER:BUSY#"))
                return OperationResult.InUse;
            else
                return OperationResult.CantStarCicle;
        }
        /// <summary>
        /// Queries the running total with "#Q#". Both prefixes are stripped of markers and the
        /// digits read as cents: "#0#1500#" becomes "01500", which is 15.00, and "#WR:LEVEL#1500#"
        /// becomes "1500". A non-numeric remainder makes Convert.ToDecimal throw, and the exception
        /// goes to the caller.
        /// </summary>
        private OperationResult ChargeCicleCurrentValue(out decimal currentvalue)
        {
            addDebugInformation("ChargeCicleCurrentValue");

            string result = SendCommand("#Q#");
            if (result.StartsWith("#0#") || result.StartsWith("#WR:LEVEL#"))
            {
                result = result.Replace("#WR:LEVEL#", "").Replace("#", "");
                currentvalue = Convert.ToDecimal(result) / 100;
                return OperationResult.OK;
            }
            else
            {
                currentvalue = Decimal.Zero;
                return OperationResult.UndefinedError;
            }
        }
        /// <summary>
        /// "#J#" ends the cycle and its reply carries the final collected total, parsed the same
        /// way as the query reply; callers use this final figure, not the last query, when working
        /// out change.
        /// </summary>
        private OperationResult StopChargeCicle(out decimal currentvalue)
        {
            addDebugInformation("StopChargeCicle");

            string result = SendCommand("#J#");
            if (result.StartsWith("#0#") || result.StartsWith("#WR:LEVEL#"))
            {
                result = result.Replace("#WR:LEVEL#", "").Replace("#", "");
                currentvalue = Convert.ToDecimal(result) / 100;
                return OperationResult.OK;
            }
            else
            {
                currentvalue = Decimal.Zero;
                return OperationResult.UndefinedError;
            }
        }
        /// <summary>
        /// Wraps Cashlogy_Credit and reduces every non-OK result to CantCredit, so callers only
        /// ever see OK or CantCredit from it.
        /// </summary>
        private OperationResult Change(decimal changevalue)
        {
            addDebugInformation("Change");
            if ((int)Cashlogy_Credit(changevalue) != (int)OperationResult.OK)
                return OperationResult.CantCredit;
            else
                return OperationResult.OK;
        }

        /// <summary>
        /// Starts a collection cycle and polls the running total every 250 ms until it reaches the
        /// amount, the page sets Cancelled, the total stays unchanged for DebitTimeoutInMinutes, or
        /// a read fails. Each exit first stops the cycle and pays back either the change or
        /// everything collected, then publishes the outcome in the session.
        /// </summary>
        public OperationResult Cashlogy_Debit(decimal valuetopay)
        {
            addDebugInformation("Debit");
            bool Charging = false;
            decimal lConnectionTotal = Decimal.Zero;
            decimal dReceived = Decimal.Zero;
            OperationStatus OS_Current = new OperationStatus();
            OS_Current.Status = OperationResult.Processing.ToString();
            OS_Current.Cancelled = false;
            OS_Current.Total = valuetopay;
            OS_Current.Received = dReceived;
            OS_Current.Missing = valuetopay - dReceived;
            OS_Current.strMsg = GetErrorMessage(OperationResult.Processing);
            parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;

            // The out argument writes CheckError's warning into strInfo of the object already in
            // the session; any non-OK check ends the debit before a cycle starts.
            OperationResult cashloginitialization = CheckError(out OS_Current.strInfo);
            if (cashloginitialization != OperationResult.OK)
            {
                OS_Current.Status = cashloginitialization.ToString();
                OS_Current.strMsg = GetErrorMessage(cashloginitialization);
                parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                return cashloginitialization;
            }

            try
            {
                // Charging is only set after a successful start, so the catch block knows whether
                // a cycle must be stopped.
                OperationResult startreading = StartChargeCicle();
                if (startreading == OperationResult.OK)
                {
                    // lCicleStart marks the last time the total changed, not the start of the
                    // debit; the timeout below is measured from it.
                    DateTime lCicleStart = DateTime.Now;
                    Charging = true;
                    while (true)
                    {
                        DateTime Now = DateTime.Now;

                        OS_Current = (OperationStatus)parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS];
                        if (OS_Current.Cancelled)
                        {
                            // On cancel, the final total from the stop command is paid back in
                            // full through Change, and the method returns Cancelled whatever that
                            // refund returned.
                            OperationResult stopreading = StopChargeCicle(out dReceived);
                            if (stopreading == OperationResult.OK)
                            {
                                OperationResult changereturn = Change(dReceived);
                                OS_Current.Status = OperationResult.Cancelled.ToString();
                                OS_Current.strMsg = GetErrorMessage(OperationResult.Cancelled);
                                parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                                return OperationResult.Cancelled;
                            }
                            else
                            {
                                OS_Current.Status = OperationResult.UndefinedError.ToString();
                                OS_Current.strMsg = GetErrorMessage(OperationResult.UndefinedError);
                                parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                                return OperationResult.UndefinedError;
                            }
                        }
                        else if ((Now - lCicleStart).Minutes >= DebitTimeoutInMinutes)
                        {
                            // TimeSpan.Minutes is the whole-minute component, so with the default
                            // of 1 the cycle ends once the total has been unchanged for a full
                            // minute.
                            OperationResult stopreading = StopChargeCicle(out dReceived);
                            if (stopreading == OperationResult.OK)
                            {
                                OperationResult changereturn = Change(dReceived);
                                OS_Current.Status = OperationResult.Timeout.ToString();
                                // Setting Cancelled on timeout leaves the flag set in the session
                                // for whatever reads the status next.
                                OS_Current.Cancelled = true;
                                // A failed refund message replaces the timeout text, so the page
                                // shows that the money was not returned.
                                if (changereturn != OperationResult.OK)
                                    OS_Current.strMsg = GetErrorMessage(changereturn);
                                else
                                    OS_Current.strMsg = GetErrorMessage(OperationResult.Timeout);
                                parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                                return OperationResult.Timeout;
                            }
                            else
                            {
                                OS_Current.Status = OperationResult.UndefinedError.ToString();
                                OS_Current.strMsg = GetErrorMessage(OperationResult.UndefinedError);
                                parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                                return OperationResult.UndefinedError;
                            }
                        }
                        else
                        {
                            // The session is only rewritten when the total moves, which keeps
                            // writes down to one per change.
                            OperationResult readcicleresult = ChargeCicleCurrentValue(out dReceived);
                            if (readcicleresult == OperationResult.OK)
                            {
                                if (lConnectionTotal != dReceived)
                                {
                                    OS_Current.Status = OperationResult.Processing.ToString();
                                    OS_Current.Total = valuetopay;
                                    OS_Current.Received = dReceived;
                                    OS_Current.Missing = valuetopay - dReceived;
                                    OS_Current.strMsg = GetErrorMessage(OperationResult.Processing);
                                    parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;

                                    // Reaching or passing the amount stops the cycle; the stop
                                    // reply's total, not this reading, decides the change.
                                    if (dReceived >= valuetopay)
                                    {
                                        OperationResult stopreading = StopChargeCicle(out dReceived);
                                        if (stopreading == OperationResult.OK)
                                        {
                                            // For 12.50 requested and a final total of 20.00,
                                            // Change(7.50) pays out 7.50, which Cashlogy_Credit
                                            // sends as "750".
                                            OperationResult changereturn = Change(dReceived - valuetopay);
                                            if (changereturn == OperationResult.OK)
                                            {
                                                OS_Current.Status = OperationResult.Success.ToString();
                                                OS_Current.strMsg = GetErrorMessage(OperationResult.Success);
                                                parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                                                return OperationResult.OK;
                                            }
                                            else
                                            {
                                                // When the change cannot be paid, the whole
                                                // collected total is paid back instead and the debit
                                                // reports CantCredit.
                                                if (changereturn == OperationResult.CantCredit)
                                                {
                                                    changereturn = Change(dReceived);
                                                    OS_Current.Status = OperationResult.CantCredit.ToString();
                                                    OS_Current.strMsg = GetErrorMessage(OperationResult.CantCredit);
                                                    parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                                                }
                                                else
                                                {
                                                    OS_Current.Status = changereturn.ToString();
                                                    OS_Current.strMsg = GetErrorMessage(changereturn);
                                                    parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                                                }
                                                return changereturn;
                                            }
                                        }
                                        else
                                        {
                                            OS_Current.Status = OperationResult.UndefinedError.ToString();
                                            OS_Current.strMsg = GetErrorMessage(OperationResult.UndefinedError);
                                            parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                                            return OperationResult.UndefinedError;
                                        }
                                    }
                                    else
                                    {
                                        // A new total restarts the idle timer, so a coin at 0:50
                                        // pushes the timeout to 1:50.
                                        lConnectionTotal = dReceived;
                                        lCicleStart = Now;
                                    }
                                }
                            }
                            else
                            {
                                // A failed read stops the cycle; if the stop works, the collected
                                // total is paid back and CantRead returned.
                                OperationResult stopreading = StopChargeCicle(out dReceived);
                                if (stopreading == OperationResult.OK)
                                {
                                    OS_Current.Status = OperationResult.CantRead.ToString();
                                    OS_Current.strMsg = GetErrorMessage(OperationResult.CantRead);
                                    parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                                    OperationResult changereturn = Change(dReceived);
                                    return OperationResult.CantRead;
                                }
                                else
                                {
                                    OS_Current.Status = readcicleresult.ToString();
                                    OS_Current.strMsg = GetErrorMessage(readcicleresult);
                                    parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                                    return OperationResult.UndefinedError;
                                }
                            }
                        }

                        // 250 ms between status queries sets the polling rate for the TCP device.
                        System.Threading.Thread.Sleep(250);
                    }
                }
                else
                {
                    // A failed start returns its own result, such as InUse or CantStarCicle, and
                    // publishes it too.
                    OS_Current.Status = startreading.ToString();
                    OS_Current.strMsg = GetErrorMessage(startreading);
                    parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                    return startreading;
                }
            }
            catch (Exception e)
            {
                // Exceptions, such as a reply that cannot be parsed as a number, land here; if a
                // cycle was running it is stopped and the collected total paid back through Change
                // before the result is set.
                LastException = e;
                if (Charging)
                {
                    OperationResult stopreading = StopChargeCicle(out dReceived);
                    if (stopreading == OperationResult.OK)
                    {
                        OperationResult changereturn = Change(dReceived);
                        if (changereturn == OperationResult.OK)
                        {
                            OS_Current.Status = OperationResult.Success.ToString();
                            OS_Current.strMsg = GetErrorMessage(OperationResult.Success);
                            parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                            return OperationResult.OK;
                        }
                        else
                        {
                            OS_Current.Status = changereturn.ToString();
                            OS_Current.strMsg = GetErrorMessage(changereturn);
                            parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                            return changereturn;
                        }
                    }
                    else
                    {
                        OS_Current.Status = OperationResult.UndefinedError.ToString();
                        OS_Current.strMsg = GetErrorMessage(OperationResult.UndefinedError);
                        parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                        return OperationResult.UndefinedError;
                    }
                }
                else
                {
                    OS_Current.Status = OperationResult.UndefinedError.ToString();
                    OS_Current.strMsg = GetErrorMessage(OperationResult.UndefinedError);
                }
            }

            return OperationResult.OK;
        }
        /// <summary>
        /// Pays out through the single-read SendCommand with flags "#0#0#0#", so it takes no mutex
        /// and does not touch the session status. The amount is formatted as in
        /// Cashlogy_ConnectorCredit, and the reply checks are the same.
        /// </summary>
        public OperationResult Cashlogy_Credit(decimal valuetopay)
        {
            addDebugInformation("Credit");
            if (valuetopay > Decimal.Zero)
            {
                // Rounded to two decimals with the current culture's separator removed, so 7.5
                // gives "7.50" and then "750"; the same culture formats and strips, so a comma
                // separator gives the same digits.
                string strsend = "#P#" + valuetopay.ToString("F2").Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, "") + "#0#0#0#";

                string result = SendCommand(strsend);

                if (result.StartsWith("#ER:BUSY#"))
                    return OperationResult.InUse;
                else if (result.StartsWith("#ER:GENERIC#") || result.StartsWith("#ER:ILLEGAL#"))
                    return OperationResult.CantCredit;
                else if (valuetopay > Decimal.Zero && result == "#WR:LEVEL#0#0#")
                    return OperationResult.CantCredit;
            }

            return OperationResult.OK;
        }
        /// <summary>
        /// Checks that the device answers at all; a thrown exception and every unrecognised reply
        /// give UndefinedError.
        /// </summary>
        public OperationResult Ping()
        {
            addDebugInformation("Ping");
            try
            {
                if (terminalConfiguration.CashPaymentManagementSystemModelType == (Int32)TerminalConfiguration.CashPaymentManagementModel.VNE)
                {
                    string strMessage = "";
                    
                    string Data = (new JavaScriptSerializer()).Serialize(new
                    {
                        req_tipo = 20,
                        user_name = userAcoount.UserName
                    });

                    // Any HTTP response counts as reachable; the body of the type 20 request is
                    // not inspected.
                    if (VNE_SendAndReceiveCommand(Data, ref strMessage))
                        return OperationResult.OK;
                }
                else
                {
                    string result = SendCommand("#GV#ALL#");
                    // "#GV#ALL#" must get a reply starting with '#' that is not the "#Error#"
                    // marker SendCommand returns on a failed connection.
                    if (result.StartsWith("#") && result != "#Error#")
                        return OperationResult.OK;
                }
            }
            catch { }
            return OperationResult.UndefinedError;
        }
        /// <summary>
        /// Maps a result to its localized text; the nine NACK codes share one format string that
        /// receives the enum name, for example "VNE_NACkError102". OK, Success and any unmapped
        /// value fall through to an empty string.
        /// </summary>
        public string GetErrorMessage(OperationResult error)
        {
            switch (error)
            {
                case OperationResult.CantStarCicle:
                    return Resource.GetString("CPMSCashlogyErrorCantStarCicle");
                case OperationResult.CantRead:
                    return Resource.GetString("CPMSCashlogyErrorCantRead");
                case OperationResult.CantCredit:
                    return Resource.GetString("CPMSCashlogyErrorCantCredit");
                case OperationResult.CantInitizalize:
                    return Resource.GetString("CPMSCashlogyErrorCantInitizalize");
                case OperationResult.CantReset:
                    return Resource.GetString("CPMSCashlogyErrorCantReset");
                case OperationResult.Cancelled:
                    return Resource.GetString("CPMSCashlogyErrorCancelled");
                case OperationResult.CantClose:
                    return Resource.GetString("CPMSCashlogyErrorCantClose");
                case OperationResult.InUse:
                    return Resource.GetString("CPMSCashlogyErrorInUse");
                case OperationResult.Timeout:
                    return Resource.GetString("CPMSCashlogyErrorTimeout");
                case OperationResult.Processing:
                    return Resource.GetString("CPMSCashlogyErrorProcessing");
                case OperationResult.UndefinedError:
                    return Resource.GetString("CPMSCashlogyErrorUndefinedError");
                case OperationResult.CantConnect:
                    return Resource.GetString("CPMSVNECantConnect");
                case OperationResult.LostConnection:
                    return Resource.GetString("CPMSVNELostComunication");
                case OperationResult.VNE_NACkError100:
                case OperationResult.VNE_NACkError101:
                case OperationResult.VNE_NACkError102:
                case OperationResult.VNE_NACkError103:
                case OperationResult.VNE_NACkError104:
                case OperationResult.VNE_NACkError105:
                case OperationResult.VNE_NACkError106:
                case OperationResult.VNE_NACkError107:
                case OperationResult.VNE_NACkError108:
                    return string.Format(Resource.GetString("CPMSVNENACKError"), error.ToString());
            }
            return "";
        }
        /// <summary>
        /// Opens a fresh TCP connection per command, writes the ASCII bytes, reads once and closes.
        /// It has no lock and no timeout of its own, and failures return the marker "#Error#" with
        /// the exception kept in LastException.
        /// </summary>
        private string SendCommand(string command)
        {
            addDebugInformation("SendCommand: " + command);
            string Answer = "";

            try
            {
                TcpClient clientSend = new TcpClient();
                clientSend.Connect(ip, port);
                NetworkStream networkStream = clientSend.GetStream();

                ASCIIEncoding encoding = new ASCIIEncoding();
                byte[] buffer = encoding.GetBytes(command);
                networkStream.Write(buffer, 0, buffer.Length);

                // Read Returned Data
                byte[] bb = new byte[MAX_BUFFER_SIZE];
                // One Read call returns whatever has arrived, up to MAX_BUFFER_SIZE bytes, so a
                // reply sent in several pieces is cut to the first piece.
                int k = networkStream.Read(bb, 0, MAX_BUFFER_SIZE);
                // Each byte becomes one char, so the answer is the raw ASCII text of the reply.
                for (int i = 0; i < k; i++)
                    Answer += Convert.ToChar(bb[i]);

                clientSend.Close();


                lastReturnMessage = Answer;
                listCommandHistory.Add(command + " => " + Answer);
            }
            catch (Exception e)
            {
                LastException = e;

                // Callers test for this marker: Ping rejects it, and CheckError sends it into its
                // initialize path.
                Answer = "#Error#";
            }

            addDebugInformation("Answer: " + Answer);

            return Answer;
        }
        /// <summary>
        /// Sends one command under the "Cashlogy" named lock and waits for a reply, polling every
        /// 50 ms. timeoutSeconds of 0 or less disables the limit, and every caller in this class
        /// passes 0. It returns true only when bytes arrived; a busy lock sets answer to
        /// "#ER:BUSY#", and exceptions are swallowed, returning false.
        /// </summary>
        private bool SendAndReceiveCommand(string command, ref string answer, int timeoutSeconds = 120)
        {
            try
            {
                addDebugInformation("SendCommand: " + command);
                using (Mutex mutex = new Mutex(false, Global.GetMutexName(new object[] { Global.GetConfigAppSettings("ServerAddress"), 
                    Global.GetConfigAppSettings("DatabaseName"), "Cashlogy", ip, port.ToString() })))
                {
                    try
                    {
                        // Waits at most 500 ms for another holder of the same name to finish
                        // before reporting busy.
                        if (mutex.WaitOne(500))
                        {
                            // Every locked exchange resets the session status to zero amounts with
                            // Processing, replacing whatever the caller published just before.
                            OperationStatus OS_Current = new OperationStatus();
                            OS_Current.Status = OperationResult.Processing.ToString();
                            OS_Current.Cancelled = false;
                            OS_Current.Total = Decimal.Zero;
                            OS_Current.Received = Decimal.Zero;
                            OS_Current.Missing = Decimal.Zero;
                            OS_Current.strMsg = GetErrorMessage(OperationResult.Processing);
                            parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;


                            DateTime Start = new DateTime();
                            TcpClient client = new TcpClient();

                            client.Connect(ip, port);

                            NetworkStream stream = client.GetStream();
                            // ASCII uses one byte per character, so command.Length is also the
                            // byte count.
                            stream.Write(System.Text.Encoding.ASCII.GetBytes(command), 0, command.Length);
                            Start = DateTime.Now;

                            while (true)
                            {
                                // DataAvailable is polled instead of blocking in Read, which lets
                                // the time limit be checked between polls.
                                if (stream.DataAvailable)
                                {
                                    byte[] resp = new byte[1024];
                                    // The 100 ms pause gives the rest of the reply time to arrive
                                    // before a single read of at most 1024 bytes.
                                    System.Threading.Thread.Sleep(100);

                                    int lenresp = stream.Read(resp, 0, 1024);
                                    if (lenresp > 0)
                                    {
                                        answer = System.Text.Encoding.ASCII.GetString(resp, 0, lenresp);

                                        stream.Close();
                                        client.Close();

                                        listCommandHistory.Add(command + " => " + answer);

                                        return true;
                                    }
                                    else
                                    {
                                        // A read of zero bytes means the device closed the
                                        // connection without answering; answer is cleared and
                                        // false returned.
                                        answer = "";
                                        stream.Close();
                                        client.Close();

                                        listCommandHistory.Add(command + " => " + answer);

                                        return false;
                                    }
                                }
                                else
                                {
                                    DateTime dateTime = DateTime.Now;
                                    TimeSpan span = dateTime - Start;
                                    // The limit is in seconds and compared in milliseconds: a
                                    // timeout of 120 gives up after 120000 ms without data.
                                    if (timeoutSeconds > 0 && span.TotalMilliseconds > (timeoutSeconds * 1000))
                                    {
                                        stream.Close();
                                        client.Close();

                                        listCommandHistory.Add(command + " => " + answer);

                                        return false;
                                    }
                                    else
                                        System.Threading.Thread.Sleep(50);
                                }
                            }
                        }
                        else
                        {
                            // The history entry is written before answer is set, so it records the
                            // caller's previous value rather than the busy marker.
                            listCommandHistory.Add(command + " => " + answer);

                            // Uses the same text the device sends when busy, so callers'
                            // "#ER:BUSY#" checks also cover a locked device.
                            answer = "#ER:BUSY#";

                            OperationStatus OS_Current = new OperationStatus();
                            OS_Current.Status = OperationResult.InUse.ToString();
                            OS_Current.Cancelled = false;
                            OS_Current.Total = Decimal.Zero;
                            OS_Current.Received = Decimal.Zero;
                            OS_Current.Missing = Decimal.Zero;
                            OS_Current.strMsg = GetErrorMessage(OperationResult.InUse);
                            parentpage.Session[POS_CASHPAYMENTMANAGEMENTSYSTEM_OPERATION_STATUS] = OS_Current;
                            return false;
                        }
                    }
                    catch { }
                    finally
                    {
                        // Releases the named lock after every path through the try block,
                        // including each return.
                        mutex.ReleaseMutex();
                    }
                }
            }
            catch { }

            return false;
        }
        #endregion

        #region Types
        /// <summary>
        /// Reply shapes for JavaScriptSerializer; field names must match the JSON keys the device
        /// sends, or those fields keep their defaults.
        /// </summary>
        private class cVNE_StartPaymentResponse
        {
            /// <summary>
            /// A value of 2 marks a refused request in the VNE start checks.
            /// </summary>
            public int req_status;
            /// <summary>
            /// Device result code, cast directly into OperationResult when a start is refused.
            /// </summary>
            public int mess;
            public string tipo = "";
            /// <summary>
            /// Identifies the started operation; it is sent back in every poll and cancel request.
            /// </summary>
            public string id = "";
        }
        /// <summary>
        /// Amounts arrive in cents and are divided by 100 where they are used.
        /// </summary>
        private class cVNE_PaymentDetails
        {
            public decimal amount;
            public decimal inserted;
            public decimal rest;
            public decimal withdrawed;
            /// <summary>
            /// The debit poll compares this with "notCompleted" to raise the money-level warning.
            /// </summary>
            public string status = "";
        }
        /// <summary>
        /// payment_status ends the debit poll and withdraw_status ends the credit poll, each when
        /// equal to 1.
        /// </summary>
        private class cVNE_CheckPaymentResponse
        {
            public int re_status;
            public int payment_status;
            public cVNE_PaymentDetails payment_details;
            public int withdraw_status;
            public string tipo = "";
            public string id = "";
        }
        /// <summary>
        /// Same fields as cVNE_CheckPaymentResponse, so the same JSON reply fills either type.
        /// </summary>
        private class cVNE_CheckStatusResponse
        {
            public int re_status;
            public int payment_status;
            public cVNE_PaymentDetails payment_details;
            public int withdraw_status;
            public string tipo = "";
            public string id = "";
        }
        #endregion
    }
}
