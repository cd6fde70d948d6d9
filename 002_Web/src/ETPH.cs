/*
 * Wraps a remote web service behind one class. Each public method builds a request XML string by
 * hand, escaping text values, and sends it together with a digest of that exact text from the
 * Encryption helpers. It then parses the XML reply with XMLTools. Every method gets a fresh proxy
 * from GetETPHWS, which changes the proxy's Url only in production. Each service method runs the
 * call and parsing inside a try that catches all exceptions, stores them in the shared
 * LastException and LastErrorMessage fields and returns a neutral value: false, an empty string,
 * null, an empty list or a numeric code. The electronic-documents methods check replies by
 * recomputing a confirmation code locally, and the electronic payment methods pass request and
 * response text to an optional logging callback, masking any key they sent.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Xml;


namespace Web
{
    /// <summary>
    /// One instance holds the logging callback and the error fields of its most recent failure.
    /// Calls made on a shared instance therefore overwrite each other's LastException and
    /// LastErrorMessage, and callers should read those fields right after the call that failed.
    /// </summary>
    public class ETPH
    {
        #region URLs

        /// <summary>
        /// Assigned to the proxy only when Global.IsProduction() is true. In any other environment
        /// the proxy keeps the Url it has after construction.
        /// </summary>
        private const string ProductionURL = "https://etph.vendor.example/service1.asmx";
        #endregion


        #region Constants

        public const int DAYS_BETWEEN_CONTACTS = 30;
        public const int DAYS_AUTOMATIC_KEY_RETRIEVE = 10;
        public const int DAYS_AUTOMATIC_KEY_CHECK = 1;
        #endregion

        /// <summary>
        /// Written only inside catch blocks and never reset at the start of a call. A later
        /// successful call leaves an older exception in place. The payment logging tests this field
        /// for null to decide whether to print LastErrorMessage when the response is empty.
        /// </summary>
        public Exception LastException = null;
        /// <summary>
        /// Optional receiver for the diagnostic text built by the four electronic payment methods.
        /// Null, the constructor default, switches that logging off.
        /// </summary>
        private Action<string> logOperationCallback;

        // -----------------------------------------------------------------
        // CONSTRUCTOR
        // -----------------------------------------------------------------
        public ETPH(Action<string> logOperationCallback = null)
            : base()
        {
            // Stored as given, null included. Every use of the callback is guarded by a null
            // check, so no callback is required.
            this.logOperationCallback = logOperationCallback;
        } // ETPH


        /// <summary>
        /// Usually the Message of the caught exception. GetDocumentTypeHash also writes the
        /// server's ExtendedMessage here when the reply code is Exception, and in that case
        /// LastException is left unchanged.
        /// </summary>
        public string LastErrorMessage = "";

        // -----------------------------------------------------------------
        // GET ETPHWS
        // -----------------------------------------------------------------
        private ETPHWebReference.Service1 GetETPHWS() // 2020-06-19
        {
            // A new proxy is built on every call, so a Url set below applies only to the single
            // request made through this object.
            ETPHWebReference.Service1 etphWS = new ETPHWebReference.Service1();
            // Outside production the Url is not touched, so the proxy keeps whatever Url Service1
            // starts with.
            if (Global.IsProduction())
            {
                etphWS.Url = ProductionURL;
            } // if (Global.IsProduction())
            return etphWS;
        } // GetETPHWS


        // -----------------------------------------------------------------
        // HIDE SECRET
        // -----------------------------------------------------------------
        private static string HideSecret(string content, string secret)
        {
            // Guards both inputs. With no content there is nothing to mask. An empty secret would
            // make string.Replace throw, because Replace rejects an empty search string, so
            // content is returned unchanged instead.
            if (string.IsNullOrEmpty(content) || string.IsNullOrEmpty(secret))
            {
                return content;
            }
            // Masks every occurrence. Callers pass the escaped key because that is the form
            // embedded in the request XML: a key a&b appears there as a&amp;b, and only the
            // escaped text would be found and hidden.
            return content.Replace(secret, "***");
        } // HideSecret


        // -----------------------------------------------------------------
        // KeepAlive
        // -----------------------------------------------------------------
        public bool KeepAlive(string SerialNumber, Version Version, Version OSVersion, string OSFullName) // 2020-06-11
        {
            // Returns true when the request is built and the service call completes without
            // throwing. The service's return value is not inspected, so only exceptions produce
            // false. That includes a serial number shorter than three characters, which makes
            // Substring throw.
            try
            {
                // APPLICATIONID is the first three characters of the serial number with leading
                // zeros removed. A serial 00712345 gives 007, then 7. A serial starting with 000
                // gives an empty element. VERSION and OSVERSION carry only Major.Minor, and BUILD
                // is Version.Build, which is -1 when the Version was created with two components.
                string RQXML = @"<?xml version=""1.0"" encoding=""utf-8""?>" +
                               @"<CONNECTIONINFO xmlns=""urn:etph-schema"">" +
                               string.Format(@"  <APPLICATIONID>{0}</APPLICATIONID>", SecurityElement.Escape(SerialNumber.Substring(0, 3).TrimStart(new[] { '0' }))) +
                               string.Format(@"  <SERIALNUMBER>{0}</SERIALNUMBER>", SecurityElement.Escape(SerialNumber)) +
                               string.Format(@"  <VERSION>{0}.{1}</VERSION>", Version.Major, Version.Minor) +
                               string.Format(@"  <BUILD>{0}</BUILD>", Version.Build) +
                               string.Format(@"  <OSVERSION>{0}.{1}</OSVERSION>", OSVersion.Major, OSVersion.Minor) +
                               string.Format(@"  <OSFULLNAME>{0}</OSFULLNAME>", SecurityElement.Escape(OSFullName)) +
                               @"</CONNECTIONINFO>";

                // The second argument is Encryption.AlfabeticHash over the exact request string.
                // Any change to the XML text, including the spaces before each element or their
                // order, changes the value sent with it.
                GetETPHWS().KeepAlive(RQXML, Encryption.AlfabeticHash(RQXML));
            }
            catch (Exception e)
            {
                // The exception is kept on the instance so the caller can read the cause after
                // false comes back.
                LastException = e;
                LastErrorMessage = e.Message;
                return false;
            }

            return true;
        } // KeepAlive


        // -----------------------------------------------------------------
        // GET LICENSE KEY
        // -----------------------------------------------------------------
        public string GetLicenseKey(string SerialNumber, string HardKey) // 2020-06-16
        {
            // An empty string is the failure value. It is returned when the call throws, and it is
            // indistinguishable from an empty key returned by the service itself.
            string result = "";
            try
            {
                // Unlike the XML-based methods, the serial number and hard key are passed as
                // separate arguments and no digest is sent.
                result = GetETPHWS().GetLicenseKey(SerialNumber, HardKey);
            }
            catch (Exception e)
            {
                LastException = e;
                LastErrorMessage = e.Message;
            }

            return result;
        } // GetLicenseKey


        /// <summary>
        /// Enum.TryParse maps the Code text of the reply onto these members by name or by number.
        /// Exception (99) is also set locally when the call throws, and NotDefined (100) when the
        /// code is missing or cannot be parsed.
        /// </summary>
        public enum eGetDocumentTypeHashResponseCode { OK = 0, UnauthorizedContent = 1, InvalidXMLStructure = 2, XMLNotValidAgainstScheme = 3, CantGetAutomaticHashForSelectedDocumentType = 4, Exception = 99, NotDefined = 100 }


        // -----------------------------------------------------------------
        // GET DOCUMENT TYPE HASH
        // -----------------------------------------------------------------
        public eGetDocumentTypeHashResponseCode GetDocumentTypeHash(string SerialNumber, string ApplicationVersion, string Designation, eEntityType EntityType, string CurrentAccountTransactionType, string StockTransactionType, eTransactionType TransactionType, bool PricesIncludeTax, eDocumentTypeApplicationType ApplicationType, bool UseTemporaryNumbering, out string Hash) // 2020-06-18
        {
            // NotDefined is the starting result. Hash is assigned before the try because an out
            // parameter must be set on every path, including the catch.
            eGetDocumentTypeHashResponseCode result = eGetDocumentTypeHashResponseCode.NotDefined;
            Hash = "";

            try
            {
                // Enum parameters pass through string.Format, which writes the member name. The
                // two transaction-type strings are translated by the helper switches below, and
                // the booleans become 1 or 0.
                string xml = @"<?xml version=""1.0"" encoding=""utf-8""?>" +
                             @"<x:DocumentTypeHashRQ xmlns:x=""urn:DocumentTypeHashRQ"">" +
                             string.Format(@"  <Serialnumber>{0}</Serialnumber>", SecurityElement.Escape(SerialNumber)) +
                             string.Format(@"  <ApplicationVersion>{0}</ApplicationVersion>", SecurityElement.Escape(ApplicationVersion)) +
                             string.Format(@"  <Designation>{0}</Designation>", SecurityElement.Escape(Designation)) +
                             string.Format(@"  <TransactionType>{0}</TransactionType>", TransactionType) +
                             string.Format(@"  <EntityType>{0}</EntityType>", EntityType) +
                             string.Format(@"  <CurrentAccountTransactionType>{0}</CurrentAccountTransactionType>", GetCurrentAccountTransactionTypeFromValue(CurrentAccountTransactionType)) +
                             string.Format(@"  <StockTransactionType>{0}</StockTransactionType>", GetStockTransactionTypeFromValue(StockTransactionType)) +
                             string.Format(@"  <PricesIncludeTax>{0}</PricesIncludeTax>", PricesIncludeTax ? "1" : "0") +
                             string.Format(@"  <ApplicationType>{0}</ApplicationType>", ApplicationType) +
                             string.Format(@"  <UseTemporaryNumbering>{0}</UseTemporaryNumbering>", UseTemporaryNumbering ? "1" : "0") +
                             @"</x:DocumentTypeHashRQ>";

                string responseXML = "";
                // The reply arrives through the ref string, which starts empty. If the service
                // leaves it empty, LoadXml throws and the catch reports Exception.
                GetETPHWS().GetDocumentTypeHash(xml, Encryption.AlfabeticHash(xml), ref responseXML);

                XMLTools xt = new XMLTools();
                XmlDocument xResponseXML = new XmlDocument();
                xResponseXML.LoadXml(responseXML);

                // Get the result code
                if (!Enum.TryParse(xt.GetString(xResponseXML.DocumentElement, "Code"), out result))
                {
                    // A missing or unparsable Code falls back to NotDefined. Enum.TryParse also
                    // accepts numeric text, so a number that is not a member, for example 5, still
                    // parses. It then matches neither branch below, leaving Hash empty and
                    // LastErrorMessage unchanged.
                    result = eGetDocumentTypeHashResponseCode.NotDefined;
                }

                // If everything went well...
                if (result == eGetDocumentTypeHashResponseCode.OK)
                {
                    // Get the hash
                    Hash = xt.GetString(xResponseXML.DocumentElement, "Hash");
                }
                else if (result == eGetDocumentTypeHashResponseCode.Exception) // If something was wrong...
                {
                    // Then get the error message
                    LastErrorMessage = xt.GetString(xResponseXML.DocumentElement, "ExtendedMessage");
                } // if (result == eGetDocumentTypeHashResponseCode.OK)
            }
            catch (Exception e)
            {
                LastException = e;
                LastErrorMessage = e.Message;
                // Any exception, from the service call, LoadXml or XMLTools, sets the result to
                // Exception regardless of any code parsed before it. Hash keeps the value it had
                // at that point.
                result = eGetDocumentTypeHashResponseCode.Exception;
            }

            return result;
        } // GetDocumentTypeHash


        // -----------------------------------------------------------------
        // GET CURRENT ACCOUNT TRANSACTION TYPE FROM VALUE
        // -----------------------------------------------------------------
        private string GetCurrentAccountTransactionTypeFromValue(string currentAccountTransactionType) // 2020-06-18
        {
            // Translates the one-letter code used by callers into the word sent in the request: D
            // gives Debit, C gives Credit, B gives Both, N gives None. Matching is case-sensitive.
            // Any other value, null included, gives an empty string, so the request then carries
            // an empty CurrentAccountTransactionType element.
            switch (currentAccountTransactionType)
            {
                case "D": return "Debit";
                case "C": return "Credit";
                case "B": return "Both";
                case "N": return "None";

                default: return "";
            } // switch (currentAccountTransactionType)
        } // GetCurrentAccountTransactionTypeFromValue


        // -----------------------------------------------------------------
        // GET STOCK TRANSACTION TYPE FROM VALUE
        // -----------------------------------------------------------------
        private string GetStockTransactionTypeFromValue(string value) // 2020-06-18
        {
            // Maps + to Add, - to Subtract and = to None. Any other symbol, or null, gives an
            // empty string and therefore an empty StockTransactionType element.
            switch (value)
            {
                case "+": return "Add";
                case "-": return "Subtract";
                case "=": return "None";

                default: return "";
            } // switch(value)
        } // GetStockTransactionTypeFromValue


        // -----------------------------------------------------------------
        // GET HARDKEY
        // -----------------------------------------------------------------
        public string GetHardkey(string SerialNumber, string HardKey) // 2020-06-16
        {
            try
            {
                // The digest is AlfabeticHash over SerialNumber and HardKey joined with no
                // separator. Serial ABC with key 123 is hashed as ABC123, and serial AB with key
                // C123 produces the same text and the same digest.
                return GetETPHWS().GetHardkey(SerialNumber, HardKey, Encryption.AlfabeticHash(SerialNumber + HardKey));
            }
            catch (Exception e)
            {
                LastException = e;
                LastErrorMessage = e.Message;
            }

            // Reached only after the catch, because the try returns directly. The empty string
            // signals failure.
            return "";
        } // GetHardkey

        /// <summary>
        /// Plain holder for the company fields read from the reply. Every field starts as an empty
        /// string, so an absent field does not leave null unless GetString returns null.
        /// </summary>
        public class cCompanyInformation // 2020-06-24
        {
            public string Name = "";
            public string VATNumber = "";
            public string Address = "";
            public string ZIPCode = "";
            public string Location = "";
            public string CountryCode = "";
        } // cCompanyInformation

        /// <summary>
        /// Returns true whenever the request, the call and the parsing succeed, even when the reply
        /// Code is not 0; companyInformation then stays null. Callers must check both the return
        /// value and companyInformation.
        /// </summary>
        public bool GetCompanyInformation(string serialNumber, string countryCode, string taxPayerID, out cCompanyInformation companyInformation) // 2020-06-24
        {
            // Set first so the out parameter is assigned on the exception path as well.
            companyInformation = null;

            try
            {
                string responseXML = "";

                string requestXML = @"<?xml version=""1.0"" encoding=""utf-8""?>" +
                                    @"<x:CompanyInformationRQ xmlns:x = 'urn:CompanyInformationRQ'>" +
                                    string.Format(@"<Serialnumber>{0}</Serialnumber>", SecurityElement.Escape(serialNumber)) +
                                    string.Format(@"<CountryCode>{0}</CountryCode>", SecurityElement.Escape(countryCode)) +
                                    string.Format(@"<TaxPayerID>{0}</TaxPayerID>", SecurityElement.Escape(taxPayerID)) +
                                    @"</x:CompanyInformationRQ>";

                // The reply comes back through the ref string. If the service leaves it empty,
                // LoadXml below throws and the method returns false.
                GetETPHWS().GetCompanyInformation(requestXML, Encryption.AlfabeticHash(requestXML), ref responseXML);

                XMLTools xt = new XMLTools();
                XmlDocument xResponseXML = new XmlDocument();
                xResponseXML.LoadXml(responseXML);

                // GetInt yields a nullable int. The comparison with 0 is false for null as well as
                // for any other number, so a missing Code is handled like a non-zero one.
                int? code = xt.GetInt(xResponseXML.DocumentElement, "Code", 0, 100);
                if (code == 0)
                {
                    // Created only for Code 0. Each field takes the element text exactly as
                    // GetString returns it.
                    companyInformation = new cCompanyInformation();

                    companyInformation.Name = xt.GetString(xResponseXML.DocumentElement, "Name");
                    // VATNumber is filled from the TaxPayerID element of the reply, the same
                    // element name used for the request value.
                    companyInformation.VATNumber = xt.GetString(xResponseXML.DocumentElement, "TaxPayerID");
                    companyInformation.Address = xt.GetString(xResponseXML.DocumentElement, "Address");
                    companyInformation.ZIPCode = xt.GetString(xResponseXML.DocumentElement, "ZIPCode");
                    companyInformation.Location = xt.GetString(xResponseXML.DocumentElement, "Location");
                    companyInformation.CountryCode = xt.GetString(xResponseXML.DocumentElement, "CountryCode");
                } // if (code == 0)

                return true;
            }
            catch (Exception e)
            {
                LastException = e;
                LastErrorMessage = e.Message;
            }
            return false;
        } // GetCompanyInformation


        /// <summary>
        /// One purchasable pack as listed by GetElectronicDocumentsPacks. Type holds the numeric
        /// value read from the reply, cast to eElectronicDocumentsPackType.
        /// </summary>
        public class cElectronicDocumentsPack // 2020-06-25
        {
            public string Code { get; set; }
            public string Designation { get; set; }
            public eElectronicDocumentsPackType Type { get; set; }
            public int Quantity { get; set; }
            public string CurrencyCode { get; set; }
            public decimal Value { get; set; }

            public string AsString(ResourceTools.cResource Resource)
            {
                // The middle part is a resource lookup whose key is ElectronicDocumentsPackType
                // followed by the member name of Type. Quantity goes through AsStringWithSign and
                // Value through Global.GetFormatedValue with two decimals, all joined with commas
                // and spaces.
                return Designation + ", " + Resource.GetString(string.Format("ElectronicDocumentsPackType{0}", Type)) + " " + Quantity.AsStringWithSign("0") + ", " + CurrencyCode + " " + Global.GetFormatedValue(Value, 2, true);
            } // AsString
        } // cElectronicDocumentsPack

        // -----------------------------------------------------------------
        // GET ELECTRONIC DOCUMENTS PACKS
        // -----------------------------------------------------------------
        public List<cElectronicDocumentsPack> GetElectronicDocumentsPacks(string serialNumber) // 2020-06-25
        {
            // Created before the try, so the method returns an empty list rather than null when
            // the call fails or the Code is not 0.
            List<cElectronicDocumentsPack> result = new List<cElectronicDocumentsPack>();

            try
            {
                string responseXML = "";

                string requestXML = @"<?xml version=""1.0"" encoding=""utf-8""?>" +
                                    @"<x:ElectronicDocumentsPacksRQ xmlns:x = 'urn:ElectronicDocumentsPacksRQ'>" +
                                    string.Format(@"<Serialnumber>{0}</Serialnumber>", SecurityElement.Escape(serialNumber)) +
                                    @"</x:ElectronicDocumentsPacksRQ>";

                // From here on, the electronic-documents and payment calls send
                // Encryption.HashAndEncrypt of the request text instead of AlfabeticHash.
                GetETPHWS().GetElectronicDocumentsPacks(requestXML, Encryption.HashAndEncrypt(requestXML), ref responseXML);

                XMLTools xt = new XMLTools();
                XmlDocument xResponseXML = new XmlDocument();
                xResponseXML.LoadXml(responseXML);

                // Packs are read only for Code 0. Any other code returns the empty list without
                // recording an error, so LastErrorMessage does not describe that case.
                int? code = xt.GetInt(xResponseXML.DocumentElement, "Code", 0, 100);
                if (code == 0)
                {
                    // SelectSingleNode returns null when there is no Packs child. A Code 0 reply
                    // without a Packs element therefore throws here and ends in the catch. A Packs
                    // element with no Pack children simply yields an empty list.
                    foreach (XmlElement packXElement in xResponseXML.DocumentElement.SelectSingleNode("Packs").SelectNodes("Pack"))
                    {
                        // Type is read without extra arguments and unwrapped with .Value. If
                        // GetInt returns null for Type, .Value throws InvalidOperationException
                        // and the loop ends in the catch.
                        result.Add(new cElectronicDocumentsPack() { Code = xt.GetString(packXElement, "Code"), Designation = xt.GetString(packXElement, "Designation"), Type = (eElectronicDocumentsPackType)xt.GetInt(packXElement, "Type").Value, Quantity = xt.GetInt(packXElement, "Quantity", 0, 0).Value, CurrencyCode = xt.GetString(packXElement, "CurrencyCode"), Value = xt.GetDecimal(packXElement, "Value", 0, 0).Value });
                    } // foreach (XmlElement packXElement in xResponseXML.DocumentElement.SelectSingleNode("Packs").SelectNodes("Pack"))
                } // if (code == 0)
            }
            catch (Exception e)
            {
                LastException = e;
                LastErrorMessage = e.Message;
            }

            return result;
        } // GetElectronicDocumentsPacks


        // -----------------------------------------------------------------
        // ELECTRONIC DOCUMENTS UPDATE BALANCE
        // -----------------------------------------------------------------
        public int ElectronicDocumentsUpdateBalance(string serialNumber, DateTime changeDate, int EDI, int PDF, int totalEDI, int totalPDF, string hash) // 2020-06-25
        {
            // 100 is the starting code and 99 the exception code, the same numbers as NotDefined
            // and Exception in the enums of this class. Otherwise the method returns the server's
            // Code unchanged, so callers compare plain integers.
            int result = 100;
            XMLTools xt = new XMLTools();

            try
            {
                string responseXML = "";

                // ChangeDate is written with XMLTools.ConvertDateTimeToXML and the four counters
                // as plain integers. The caller's hash is escaped and sent last.
                string requestXML = @"<?xml version=""1.0"" encoding=""utf-8""?>" +
                                    @"<x:ElectronicDocumentsUpdateBalanceRQ xmlns:x = 'urn:ElectronicDocumentsUpdateBalanceRQ'><Serialnumber>" + SecurityElement.Escape(serialNumber) + @"</Serialnumber><ChangeDate>" + xt.ConvertDateTimeToXML(changeDate) + @"</ChangeDate>" +
                                    string.Format(@"<EDI>{0}</EDI>", EDI) +
                                    string.Format(@"<PDF>{0}</PDF>", PDF) +
                                    string.Format(@"<TotalEDI>{0}</TotalEDI>", totalEDI) +
                                    string.Format(@"<TotalPDF>{0}</TotalPDF>", totalPDF) +
                                    @"<Hash>" + SecurityElement.Escape(hash) + @"</Hash></x:ElectronicDocumentsUpdateBalanceRQ>";

                GetETPHWS().ElectronicDocumentsUpdateBalance(requestXML, Encryption.HashAndEncrypt(requestXML), ref responseXML);

                XmlDocument xResponseXML = new XmlDocument();
                xResponseXML.LoadXml(responseXML);

                // Get the result code
                result = xt.GetInt(xResponseXML.DocumentElement, "Code", 0, 100).Value;
            }
            catch (Exception e)
            {
                // Also covers a reply without a readable Code, because .Value on a null nullable
                // throws InvalidOperationException before result is assigned.
                result = 99;
                LastException = e;
                LastErrorMessage = e.Message;
            }

            return result;
        } // ElectronicDocumentsUpdateBalance


        // -----------------------------------------------------------------
        // ELECTRONIC DOCUMENTS BUY PACK
        // -----------------------------------------------------------------
        public enum eBuyPackResultCode { OK = 0, Exception = 99, NotDefined = 100 }
        /// <summary>
        /// Result of a pack purchase. Code uses the eBuyPackResultCode numbers, plus the value 1,
        /// which ElectronicDocumentsBuyPack sets when a reply fails its local verification.
        /// </summary>
        public class cBuyPackResult // 2020-06-25
        {
            // XML
            // --------------------------------------------------
            //<Code>..</Code>  
            //<RequestDate>..</RequestDate>  
            //<TransactionCreationDate>..</TransactionCreationDate>  
            //<TransactionHash>..</TransactionHash>  
            //<ConfirmationDate>..</ConfirmationDate>  
            //<ConfirmationCode>..</ConfirmationCode>  
            //--------------------------------------------------

            public int Code = (int)eBuyPackResultCode.NotDefined;
            public DateTime RequestDate;
            public DateTime TransactionCreationDate;
            /// <summary>
            /// TransactionCreationDate and TransactionHash are only stored. The verification in
            /// ElectronicDocumentsBuyPack uses RequestDate, ConfirmationDate and ConfirmationCode.
            /// </summary>
            public string TransactionHash;
            public DateTime ConfirmationDate;
            public string ConfirmationCode;

            /// <summary>
            /// Fills every field from one reply. It throws if the text is not XML, or if XMLTools
            /// returns null for Code or one of the dates, so callers must run it inside a try.
            /// </summary>
            public void Load(string resultXML)
            {
                // Load the result
                XmlDocument xResultXML = new XmlDocument();
                xResultXML.LoadXml(resultXML);

                XMLTools xt = new XMLTools();
                // Code is set first, so an exception on a later field leaves Code already loaded.
                // The caller's catch then has to overwrite it.
                this.Code = xt.GetInt(xResultXML.DocumentElement, "Code", 0, 100).Value;
                this.RequestDate = xt.GetDateTime(xResultXML.DocumentElement, "RequestDate", DateTime.MinValue).Value;
                this.ConfirmationDate = xt.GetDateTime(xResultXML.DocumentElement, "ConfirmationDate", DateTime.MaxValue).Value;
                this.ConfirmationCode = xt.GetString(xResultXML.DocumentElement, "ConfirmationCode");
                this.TransactionCreationDate = xt.GetDateTime(xResultXML.DocumentElement, "TransactionCreationDate", DateTime.MinValue).Value;
                this.TransactionHash = xt.GetString(xResultXML.DocumentElement, "TransactionHash");
            } // Load
        } // cBuyPackResult

        /// <summary>
        /// Buys a pack and accepts the reply only when it matches the request. The server's
        /// RequestDate must equal the date sent, and its ConfirmationCode must equal a code
        /// recomputed here. A reply that fails either test keeps its parsed fields but gets Code 1.
        /// </summary>
        public cBuyPackResult ElectronicDocumentsBuyPack(string serialNumber, int userAccountID, string userAccountLogin, int transactionNumber, string packCode, string lastTransactionHash) // 2020-06-25
        {
            // Constructed before the try so the catch can set Code 99 on it. The caller always
            // receives a non-null object and must read Code.
            cBuyPackResult result = new cBuyPackResult();
            XMLTools xt = new XMLTools();

            try
            {
                // Captured once and used both in the Date element and in the later comparison with
                // the echoed RequestDate, so both sides refer to the same instant.
                DateTime currentDate = DateTime.Now;

                string responseXML = "";

                string requestXML = @"<?xml version=""1.0"" encoding=""utf-8""?>" +
                                    @"<x:ElectronicDocumentsBuyPackRQ xmlns:x = 'urn:ElectronicDocumentsBuyPackRQ'><Date>" + xt.ConvertDateTimeToXML(currentDate) + @"</Date><Serialnumber>" + SecurityElement.Escape(serialNumber) + @"</Serialnumber>" +
                                    string.Format(@"<UserAccountID>{0}</UserAccountID>", userAccountID) +
                                    @"<UserAccountLogin>" + SecurityElement.Escape(userAccountLogin) + @"</UserAccountLogin>" +
                                    string.Format(@"<TransactionNumber>{0}</TransactionNumber>", transactionNumber) +
                                    @"<PackCode>" + SecurityElement.Escape(packCode) + @"</PackCode><LastTransactionHash>" + SecurityElement.Escape(lastTransactionHash) + @"</LastTransactionHash></x:ElectronicDocumentsBuyPackRQ>";

                GetETPHWS().ElectronicDocumentsBuyPack(requestXML, Encryption.HashAndEncrypt(requestXML), ref responseXML);

                // If Load throws after Code has been read, the catch replaces that code with 99.
                result.Load(responseXML);

                // Everything went well?
                if (result.Code == (int)eBuyPackResultCode.OK)
                {
                    // Then check if the request date was not overtired
                    bool isOk = false;
                    // IsEqual is an extension whose comparison rule lives elsewhere. A reply
                    // echoing a different date skips the confirmation check and leaves isOk false.
                    if (result.RequestDate.IsEqual(currentDate)) // If there wasn't a lag between the date of the request and its response
                    {
                        // Then check if the confirmation code is ok
                        string confirmationCode = Encryption.HashAndEncrypt(xt.ConvertDateTimeToXML(result.RequestDate) + @";" + xt.ConvertDateTimeToXML(result.ConfirmationDate) + @";" + serialNumber + @";" + packCode + @";" + userAccountLogin + @";" + string.Format(@"{0};", transactionNumber));

                        // The expected code is HashAndEncrypt over RequestDate, ConfirmationDate,
                        // serialNumber, packCode, userAccountLogin and transactionNumber, joined
                        // by semicolons with a trailing one. It uses the raw arguments, not their
                        // escaped forms; for transaction 7 the plain text ends in ;7;. Changing
                        // the field order or separators makes every reply fail this comparison.
                        if (result.ConfirmationCode == confirmationCode)
                        { // Yep, everything is right...
                            isOk = true;
                        } // if (result.ConfirmationCode == confirmationCode)
                    } // if (result.RequestDate.IsEqual(currentDate))

                    // Code 1 has no member in eBuyPackResultCode. It marks a reply that failed
                    // either check, while the other loaded fields stay as parsed.
                    if (!isOk)
                    {
                        // Update the result if there was a mismatch
                        result.Code = 1;
                    } // if (!isOk)
                } // if (result.Code == ((int)eBuyPackResultCode.OK))
            }
            catch (Exception e)
            {
                // The exception code 99 overrides whatever Load had already set.
                result.Code = (int)eBuyPackResultCode.Exception;
                LastException = e;
                LastErrorMessage = e.Message;
            }

            return result;
        } // ElectronicDocumentsBuyPack

        /// <summary>
        /// One transaction as returned inside a reload reply. OriginalNumber and Hash are stored
        /// but are not part of the text built by GetConfirmationCode; Number is.
        /// </summary>
        public class cElectronicDocumentsTransaction // 2020-06-26
        {
            public DateTime CreationDate;
            public int UserAccountID;
            public string UserAccountLogin;
            public int OriginalNumber;
            public int Number;
            public string PackCode;
            public string PackDesignation;
            public eElectronicDocumentsPackType PackType;
            public int Quantity;

            public string Hash;
        } // cElectronicDocumentsTransaction


        /// <summary>
        /// Balance snapshot plus its transactions as returned by ElectronicDocumentsReload. Its
        /// Hash field is not filled by any method in this class.
        /// </summary>
        public class cElectronicDocumentsReload // 2020-06-26
        {
            public DateTime ChangeDate;
            public int EDI;
            public int PDF;
            public int TotalEDI;
            public int TotalPDF;
            /// <summary>
            /// Initialised with the object, so the list is never null and the reload method can add
            /// to it right after construction.
            /// </summary>
            public List<cElectronicDocumentsTransaction> Transactions = new List<cElectronicDocumentsTransaction>();

            public string Hash;
        } // cElectronicDocumentsReload


        /// <summary>
        /// Builds the plain text whose HashAndEncrypt value must match the server's
        /// ConfirmationCode. Each transaction contributes, in list order, CreationDate,
        /// UserAccountID, UserAccountLogin, Number, PackCode, PackDesignation, the numeric PackType
        /// and Quantity, each followed by a semicolon. The balance fields come last.
        /// </summary>
        private string GetConfirmationCode(cElectronicDocumentsReload electronicDocumentsReload) // 2020-06-26
        {
            // Build the request hash based on the object values
            string code = "";

            XMLTools xt = new XMLTools();

            // Add the transactions
            foreach (cElectronicDocumentsTransaction transaction in electronicDocumentsReload.Transactions)
            {
                // The byte cast writes PackType as its number rather than the member name that
                // string.Format would otherwise produce. String fields are appended as they are,
                // so a null field adds nothing.
                code += xt.ConvertDateTimeToXML(transaction.CreationDate) + ";" +
                        string.Format(@"{0};", transaction.UserAccountID) +
                        transaction.UserAccountLogin + ";" +
                        string.Format(@"{0};", transaction.Number) +
                        transaction.PackCode + ";" +
                        transaction.PackDesignation + ";" +
                        string.Format(@"{0};", (byte)transaction.PackType) +
                        string.Format(@"{0};", transaction.Quantity);
            } // foreach (cElectronicDocumentsTransaction transaction in electronicDocumentsReload.Transactions)

            // Add the last balance
            code += xt.ConvertDateTimeToXML(electronicDocumentsReload.ChangeDate) + ";" +
                    string.Format(@"{0};", electronicDocumentsReload.EDI) +
                    string.Format(@"{0};", electronicDocumentsReload.PDF) +
                    string.Format(@"{0};", electronicDocumentsReload.TotalEDI) +
                    string.Format(@"{0};", electronicDocumentsReload.TotalPDF);

            // With no transactions only the balance part remains. For EDI 3, PDF 5, TotalEDI 10
            // and TotalPDF 20, the text is the formatted ChangeDate followed by ;3;5;10;20;.
            return code;
        } // GetConfirmationCode


        // -----------------------------------------------------------------
        // ELECTRONIC DOCUMENTS RELOAD
        // -----------------------------------------------------------------
        public cElectronicDocumentsReload ElectronicDocumentsReload(string serialNumber, string userAccountLogin
                                                                  , DateTime changeDate, int EDI, int PDF, int totalEDI, int totalPDF, string hash
                                                                  , int calculatedEDI, int calculatedPDF) // 2020-06-26
        {
            XMLTools xt = new XMLTools();
            // Null is the failure value. It stays null when the call throws or the Code is not 0,
            // and it is reset to null when the confirmation check fails.
            cElectronicDocumentsReload result = null;

            try
            {
                // Sent as the Date element. Unlike ElectronicDocumentsBuyPack, this method does
                // not compare the reply with it.
                DateTime currentDate = DateTime.Now;

                string responseXML = "";

                // Sends the stored balance with its hash together with the locally calculated EDI
                // and PDF counts, so the service receives both versions.
                string requestXML = @"<?xml version=""1.0"" encoding=""utf-8""?>" +
                                    @"<x:ElectronicDocumentsReloadRQ xmlns:x = 'urn:ElectronicDocumentsReloadRQ'><Date>" + xt.ConvertDateTimeToXML(currentDate) + @"</Date><Serialnumber>" + SecurityElement.Escape(serialNumber) + @"</Serialnumber>" +
                                    @"<UserAccountLogin>" + SecurityElement.Escape(userAccountLogin) + @"</UserAccountLogin>" +
                                    @"<ChangeDate>" + xt.ConvertDateTimeToXML(changeDate) + @"</ChangeDate>" +
                                    string.Format(@"<EDI>{0}</EDI>", EDI) +
                                    string.Format(@"<PDF>{0}</PDF>", PDF) +
                                    string.Format(@"<TotalEDI>{0}</TotalEDI>", totalEDI) +
                                    string.Format(@"<TotalPDF>{0}</TotalPDF>", totalPDF) +
                                    @"<Hash>" + SecurityElement.Escape(hash) + @"</Hash>" +
                                    string.Format(@"<CalculatedEDI>{0}</CalculatedEDI>", calculatedEDI) +
                                    string.Format(@"<CalculatedPDF>{0}</CalculatedPDF>", calculatedPDF) +
                                    @"</x:ElectronicDocumentsReloadRQ>";

                GetETPHWS().ElectronicDocumentsReload(requestXML, Encryption.HashAndEncrypt(requestXML), ref responseXML);

                XmlDocument xResponseXML = new XmlDocument();
                xResponseXML.LoadXml(responseXML);

                // Everything went well?
                int? code = xt.GetInt(xResponseXML.DocumentElement, "Code", 0, 100);
                // On success the balance is taken from the reply's own elements, not from the
                // arguments sent, so the caller receives the server's figures.
                if (code == 0)
                {
                    // ChangeDate is read with DateTime.MaxValue and the counters with 0, 0 as
                    // extra arguments, each unwrapped with .Value. A null from XMLTools throws
                    // before result is assigned, so the method returns null.
                    result = new cElectronicDocumentsReload() { ChangeDate = xt.GetDateTime(xResponseXML.DocumentElement, "ChangeDate", DateTime.MaxValue).Value
                                                              , EDI = xt.GetInt(xResponseXML.DocumentElement, "EDI", 0, 0).Value
                                                              , PDF = xt.GetInt(xResponseXML.DocumentElement, "PDF", 0, 0).Value
                                                              , TotalEDI = xt.GetInt(xResponseXML.DocumentElement, "TotalEDI", 0, 0).Value
                                                              , TotalPDF = xt.GetInt(xResponseXML.DocumentElement, "TotalPDF", 0, 0).Value
                    }; // result

                    // Load the transactions
                    foreach (XmlElement transactionXElement in xResponseXML.DocumentElement.SelectSingleNode("Transactions").SelectNodes("Transaction"))
                    {
                        // Transactions are added in document order. GetConfirmationCode
                        // concatenates them in that same order, so the check depends on the
                        // server's ordering.
                        result.Transactions.Add(new cElectronicDocumentsTransaction()
                        {
                            CreationDate = xt.GetDateTime(transactionXElement, "CreationDate", DateTime.MaxValue).Value
                          , UserAccountID = xt.GetInt(transactionXElement, "UserAccountID", 0, 0).Value
                          , UserAccountLogin = xt.GetString(transactionXElement, "UserAccountLogin")
                          , OriginalNumber = xt.GetInt(transactionXElement, "OriginalNumber", 0, 0).Value
                          , Number = xt.GetInt(transactionXElement, "Number", 0, 0).Value
                          , PackCode = xt.GetString(transactionXElement, "PackCode")
                          , PackDesignation = xt.GetString(transactionXElement, "PackDesignation")
                          , PackType = (eElectronicDocumentsPackType)xt.GetInt(transactionXElement, "PackType").Value
                          , Quantity = xt.GetInt(transactionXElement, "Quantity", 0, 0).Value
                          , Hash = xt.GetString(transactionXElement, "Hash")
                        }); // result.Transactions.Add
                    } // foreach (XmlElement transactionXElement in xResponseXML.DocumentElement.SelectSingleNode("Transactions").SelectNodes("Transaction"))

                    // Check if everything is ok
                    DateTime confirmationDate = xt.GetDateTime(xResponseXML.DocumentElement, "ConfirmationDate", DateTime.MaxValue).Value;
                    // Kept exactly as read. The comparison below uses string inequality, which is
                    // ordinal, so case and whitespace differences reject the reply.
                    string reciveedConfirmationCode = xt.GetString(xResponseXML.DocumentElement, "ConfirmationCode");

                    // Recomputed from the parsed objects rather than the raw reply text, so the
                    // code covers the values as this class read them.
                    string confirmationCode = Encryption.HashAndEncrypt(GetConfirmationCode(result));

                    // Not ok?
                    if (reciveedConfirmationCode != confirmationCode)
                    {
                        // Then return null
                        result = null;
                    } // if (reciveedConfirmationCode != confirmationCode)
                } // if (code == 0)
            }
            catch (Exception e)
            {
                LastException = e;
                LastErrorMessage = e.Message;
            }

            return result;
        } // ElectronicDocumentsReload

        // -----------------------------------------------------------------
        // ELECTRONIC PAYMENTS GENERATE OFFLINE REFERENCE
        // -----------------------------------------------------------------
        public class cReference // 2020-06-29
        {
            /// <summary>
            /// The offline method fills only Entity, Reference and Value. The online method also
            /// fills ExpiringDate, OrderId, RequestID and Status, which otherwise stay null.
            /// </summary>
            public string Entity;
            public string Reference;
            public double Value;
            public DateTime? ExpiringDate;
            public string OrderId;
            public string RequestID;
            public string Status;
        } // cReference

        /// <summary>
        /// Requests an offline payment reference for a document. Returns null when the call fails
        /// or the Code is not 0. In every case the request and response text are then passed to the
        /// logging callback.
        /// </summary>
        public cReference ElectronicPaymentsGenerateOfflineReference(string serialNumber, string entity, string subEntity, int documentID, double value) // 2020-06-29
        {
            // XML
            // ---------------------------------------------------------------
            //<Serialnumber>..</Serialnumber>
            //<Entity>12345</Entity>
            //<SubEntity>22</SubEntity>
            //<DocumentID>44</DocumentID>
            //<Value>50.00</Value>
            //<Sandbox>False</Sandbox>
            // ---------------------------------------------------------------

            XMLTools xt = new XMLTools();
            cReference result = null;
            // Both strings are declared outside the try so the logging after it can show whatever
            // was built or received, even when the call throws.
            string requestContent = "";
            string responseContent = "";
            try
            {
                // Sandbox is true in every environment except production, the same switch that
                // decides the proxy Url.
                bool sandBox = Global.IsProduction() ? false : true;

                // Load the request XML
                requestContent = @"<?xml version=""1.0"" encoding=""utf-8""?>" +
                                 @"<x:ElectronicPaymentsGenerateOfflineReferenceRQ xmlns:x = 'urn:ElectronicPaymentsGenerateOfflineReferenceRQ'><Serialnumber>" + SecurityElement.Escape(serialNumber) + @"</Serialnumber><Entity>" + SecurityElement.Escape(entity) + @"</Entity><SubEntity>" + SecurityElement.Escape(subEntity) + @"</SubEntity>" +
                                 string.Format(@"<DocumentID>{0}</DocumentID>", documentID) +
                                 @"<Value>" + xt.ConvertDoubleToXML(value) + @"</Value><Sandbox>" + sandBox.AsXML() + @"</Sandbox></x:ElectronicPaymentsGenerateOfflineReferenceRQ>";

                GetETPHWS().ElectronicPaymentsGenerateOfflineReference(requestContent, Encryption.HashAndEncrypt(requestContent), ref responseContent);

                XmlDocument xResponseXML = new XmlDocument();
                xResponseXML.LoadXml(responseContent);

                int? code = xt.GetInt(xResponseXML.DocumentElement, "Code", 0, 100);
                if (code == 0)
                {
                    // Value is read as a double and unwrapped with .Value. If GetDouble returns
                    // null, .Value throws and the method returns null through the catch.
                    result = new cReference() { Entity = xt.GetString(xResponseXML.DocumentElement, "Entity")
                                              , Reference = xt.GetString(xResponseXML.DocumentElement, "Reference")
                                              , Value = xt.GetDouble(xResponseXML.DocumentElement, "Value", 0, 0).Value
                    }; // result
                } // if (code == 0)
            }
            catch (Exception e)
            {
                LastException = e;
                LastErrorMessage = e.Message;
            }

            // Logging runs after the catch, so it happens on success and on failure alike. This
            // request contains no key argument and is logged as built.
            if (logOperationCallback != null)
            {
                // When no response text arrived, the log shows LastErrorMessage if LastException
                // is set. Because that field is never reset, it can also be set by an earlier
                // failure on this instance.
                logOperationCallback("*** Electronic payment generate offline reference ***" + Environment.NewLine +
                                     "Request content:" + Environment.NewLine + requestContent + Environment.NewLine +
                                     "Response content:" + Environment.NewLine + (!responseContent.HasContent() ? (LastException != null ? "Exception: " + LastErrorMessage : "") : responseContent) + Environment.NewLine);
            } // if (logOperationCallback != null)

            return result;
        } // ElectronicPaymentsGenerateOfflineReference


        // -----------------------------------------------------------------
        // ELECTRONIC PAYMENTS GENERATE ONLINE REFERENCE
        // -----------------------------------------------------------------
        public cReference ElectronicPaymentsGenerateOnlineReference(string serialNumber, string MBKey, int documentID, double value, int expiringDays, int clientCode, string clientName = "") // 2020-06-29
        {
            // XML
            // ---------------------------------------------------------------
            //<Serialnumber>..</Serialnumber>
            //<MBKey>..</MBKey>
            //<DocumentID>33</DocumentID>
            //<Value>50.00</Value> 
            //<ExpiringDays>30</ExpiringDays>
            //<ClientCode>1</ClientCode>
            //<ClientName>..</ClientName>
            //<Sandbox>False</Sandbox>
            // ---------------------------------------------------------------

            XMLTools xt = new XMLTools();
            // Stays null unless the service replies with Code 0.
            cReference result = null;
            string requestContent = "";
            string responseContent = "";
            try
            {
                bool sandBox = Global.IsProduction() ? false : true;

                // Load the request XML												     
                requestContent = @"<?xml version=""1.0"" encoding=""utf-8""?>" +
                                 @"<x:ElectronicPaymentsGenerateOnlineReferenceRQ xmlns:x = 'urn:ElectronicPaymentsGenerateOnlineReferenceRQ'><Serialnumber>" + SecurityElement.Escape(serialNumber) + @"</Serialnumber><MBKey>" + SecurityElement.Escape(MBKey) + @"</MBKey>" +
                                 string.Format(@"<DocumentID>{0}</DocumentID>", documentID) +
                                 @"<Value>" + xt.ConvertDoubleToXML(value) + @"</Value>" +
                                 string.Format(@"<ExpiringDays>{0}</ExpiringDays>", expiringDays) +
                                 string.Format(@"<ClientCode>{0}</ClientCode>", clientCode) +
                                 @"<ClientName>" + clientName.AsSafeXML() + @"</ClientName><Sandbox>" + sandBox.AsXML() + @"</Sandbox></x:ElectronicPaymentsGenerateOnlineReferenceRQ>";

                // The request just built passes ClientName through AsSafeXML instead of
                // SecurityElement.Escape. clientName defaults to an empty string, so callers may
                // omit it.
                GetETPHWS().ElectronicPaymentsGenerateOnlineReference(requestContent, Encryption.HashAndEncrypt(requestContent), ref responseContent);

                XmlDocument xResponseXML = new XmlDocument();
                xResponseXML.LoadXml(responseContent);

                int? code = xt.GetInt(xResponseXML.DocumentElement, "Code", 0, 100);
                if (code == 0)
                {
                    // ExpiringDate is assigned as the nullable value GetDateTime returns, with no
                    // .Value unwrap, so a null there does not throw and simply leaves the property
                    // empty.
                    result = new cReference() { Entity = xt.GetString(xResponseXML.DocumentElement, "Entity")
                                              , Reference = xt.GetString(xResponseXML.DocumentElement, "Reference")
                                              , Value = xt.GetDouble(xResponseXML.DocumentElement, "Value", 0, 0).Value
                                              , ExpiringDate = xt.GetDateTime(xResponseXML.DocumentElement, "ExpiringDate")
                                              , OrderId = xt.GetString(xResponseXML.DocumentElement, "OrderId")
                                              , RequestID = xt.GetString(xResponseXML.DocumentElement, "RequestID")
                                              , Status = xt.GetString(xResponseXML.DocumentElement, "Status")
                    }; // result
                } // if (code == 0)
            }
            catch (Exception e)
            {
                LastException = e;
                LastErrorMessage = e.Message;
            }

            // The logged request is masked: HideSecret replaces the escaped MBKey, the text
            // actually present in requestContent, with ***. The response text is logged unmasked.
            if (logOperationCallback != null)
            {
                logOperationCallback("*** Electronic payment generate online reference ***" + Environment.NewLine +
                                     "Request content:" + Environment.NewLine + HideSecret(requestContent, SecurityElement.Escape(MBKey)) + Environment.NewLine +
                                     "Response content:" + Environment.NewLine + (!responseContent.HasContent() ? (LastException != null ? "Exception: " + LastErrorMessage : "") : responseContent) + Environment.NewLine);
            } // if (logOperationCallback != null)

            return result;
        } // ElectronicPaymentsGenerateOnlineReference


        // -----------------------------------------------------------------
        // ELECTRONIC PAYMENTS GET PAYMETNS
        // -----------------------------------------------------------------
        public class cPayment // 2020-06-29
        {
            /// <summary>
            /// Every payment field, amounts and dates included, is kept as raw element text. No
            /// numeric or date parsing happens, so a malformed value cannot make the list fail.
            /// </summary>
            public string Entity;
            public string SubEntity;
            public string Reference;
            public string Value;
            public string ID;
            public string PaymentDate;
            public string ProcessingDate;
            public string Terminal;
            public string Rates;
            public string NetValue;
            public string ErrorCode;
            public string ErrorMessage;
        } // cPayment

        /// <summary>
        /// The Payments list is created with the object, so any non-null result has a usable list.
        /// </summary>
        public class cGetPayments // 2020-06-29
        {
            //XML
            // --------------------------------------------------
            //<Code>..</Code>  
            //<Description>..</Description>  
            //<Payments>..</Payments>  
            //<Payment>  
            //  <Entity>..</Entity>  
            //  <SubEntity>..</SubEntity>  
            //  <Reference>..</Reference>  
            //  <Value>..</Value>  
            //  <ID>..</ID>  
            //  <PaymentDate>..</PaymentDate>  
            //  <ProcessingDate>..</ProcessingDate>  
            //  <Terminal>..</Terminal>  
            //  <Rates>..</Rates>  
            //  <NetValue>..</NetValue>  
            //  <ErrorCode>..</ErrorCode>  
            //  <ErrorMessage>..</ErrorMessage>  
            //</Payment>  
            //<Payment>  
            //  <Entity>..</Entity>  
            //  <SubEntity>..</SubEntity>  
            //  <Reference>..</Reference>  
            //  <Value>..</Value>  
            //  <ID>..</ID>  
            //  <PaymentDate>..</PaymentDate>  
            //  <ProcessingDate>..</ProcessingDate>  
            //  <Terminal>..</Terminal> 
            //  <Rates>..</Rates>  
            //  <NetValue>..</NetValue>  
            //  <ErrorCode>..</ErrorCode>  
            //  <ErrorMessage>..</ErrorMessage>  
            //</Payment>  
            //--------------------------------------------------
            public List<cPayment> Payments = new List<cPayment>();
        } // cGetPayments

        /// <summary>
        /// Looks up payments for an entity and reference using the backoffice key. Returns null
        /// when the call fails or the Code is not 0, and otherwise a cGetPayments whose list may be
        /// empty.
        /// </summary>
        public cGetPayments ElectronicPaymentsGetPayments(string serialNumber, string backofficeKey, string entity, string reference)
        {
            XMLTools xt = new XMLTools();
            cGetPayments result = null;

            string requestContent = "";
            string responseContent = "";
            try
            {
                bool sandBox = Global.IsProduction() ? false : true;

                // Load the request XML												     
                requestContent = @"<?xml version=""1.0"" encoding=""utf-8""?>" +
                                 @"<x:ElectronicPaymentsGetPaymentsRQ xmlns:x = 'urn:ElectronicPaymentsGetPaymentsRQ'><Serialnumber>" + SecurityElement.Escape(serialNumber) + @"</Serialnumber><BackofficeKey>" + SecurityElement.Escape(backofficeKey) + @"</BackofficeKey><Entity>" + SecurityElement.Escape(entity) + @"</Entity><Reference>" + SecurityElement.Escape(reference) + @"</Reference><Sandbox>" + sandBox.AsXML() + @"</Sandbox></x:ElectronicPaymentsGetPaymentsRQ>";

                GetETPHWS().ElectronicPaymentsGetPayments(requestContent, Encryption.HashAndEncrypt(requestContent), ref responseContent);

                XmlDocument xResponseXML = new XmlDocument();
                xResponseXML.LoadXml(responseContent);

                int? code = xt.GetInt(xResponseXML.DocumentElement, "Code", 0, 100);
                if (code == 0)
                {
                    // Created only after Code 0, so a null result and an empty list mean different
                    // things to the caller.
                    result = new cGetPayments();

                    // SelectNodes with the Payments/Payment path returns an empty node list when
                    // nothing matches. A reply without payments therefore gives zero entries
                    // instead of the exception the SelectSingleNode chains above would raise.
                    foreach (XmlNode paymentXNode in xResponseXML.DocumentElement.SelectNodes("Payments/Payment"))
                    {
                        result.Payments.Add(new cPayment() { Entity = xt.GetString(paymentXNode, "Entity")
                                                           , SubEntity = xt.GetString(paymentXNode, "SubEntity")
                                                           , Reference = xt.GetString(paymentXNode, "Reference")
                                                           , Value = xt.GetString(paymentXNode, "Value")
                                                           , ID = xt.GetString(paymentXNode, "ID")
                                                           , PaymentDate = xt.GetString(paymentXNode, "PaymentDate")
                                                           , ProcessingDate = xt.GetString(paymentXNode, "ProcessingDate")
                                                           , Terminal = xt.GetString(paymentXNode, "Terminal")
                                                           , Rates = xt.GetString(paymentXNode, "Rates")
                                                           , NetValue = xt.GetString(paymentXNode, "NetValue")
                                                           , ErrorCode = xt.GetString(paymentXNode, "ErrorCode")
                                                           , ErrorMessage = xt.GetString(paymentXNode, "ErrorMessage")
                        }); // result.Payments.Add
                    } // foreach (XmlNode paymentXNode in xResponseXML.DocumentElement.SelectNodes("Payments/Payment"))
                } // if (code == 0)
            }
            catch (Exception e)
            {
                LastException = e;
                LastErrorMessage = e.Message;
            }

            if (logOperationCallback != null)
            {
                // The backoffice key is masked in the logged request by its escaped form, the same
                // way as the other keys.
                logOperationCallback("*** Electronic payment get payments ***" + Environment.NewLine +
                                     "Request content:" + Environment.NewLine + HideSecret(requestContent, SecurityElement.Escape(backofficeKey)) + Environment.NewLine +
                                     "Response content:" + Environment.NewLine + (!responseContent.HasContent() ? (LastException != null ? "Exception: " + LastErrorMessage : "") : responseContent) + Environment.NewLine);
            } // if (logOperationCallback != null)

            return result;
        } // ElectronicPaymentsGetPayments

        /// <summary>
        /// Result of a payment request. DateHour is nullable and is assigned as GetDateTime returns
        /// it.
        /// </summary>
        public class cRequestMBWay // 2020-06-29
        {
            //--------------------------------------------------
            //<Code>..</Code>  
            //<Description>..</Description>  
            //<RequestID>..</RequestID>  
            //<CurrencyCode>..</CurrencyCode>  
            //<DateHour>..</DateHour>  
            //<State>..</State>  
            //<StateDescription>..</StateDescription>  
            //--------------------------------------------------

            public string RequestID;
            public string CurrencyCode;
            public DateTime? DateHour;
            public string State;
            public string StateDescription;
        } // cRequestMBWay

        /// <summary>
        /// Sends a payment request for a customer phone and e-mail. documentInfo goes into the
        /// Reference element and description through AsSafeXML. Returns null on failure or when the
        /// Code is not 0.
        /// </summary>
        public cRequestMBWay ElectronicPaymentsRequestMBWay(string serialNumber, string MBWayKey, string documentInfo, double value, string customerMobilePhone, string customerEmailAddress, string description) // 2020-06-29
        {
            //XML
            // -----------------------------------------------------------------------
            //<Serialnumber>..</Serialnumber>  
            //<MBWayKey>..</MBWayKey>  
            //<Reference>Exemplo de documento</Reference>  
            //<Value>35.40</Value>  
            //<CustomerMobilePhone>..</CustomerMobilePhone>  
            //<CustomerEmailAddress>..</CustomerEmailAddress>  
            //<Description>Descrição para a transacção.</Description>  
            //<Sandbox>False</Sandbox>  
            // -----------------------------------------------------------------------

            XMLTools xt = new XMLTools();
            cRequestMBWay result = null;

            string requestContent = "";
            string responseContent = "";
            try
            {
                bool sandBox = Global.IsProduction() ? false : true;

                // Load the request XML												     
                requestContent = @"<?xml version=""1.0"" encoding=""utf-8""?>" +
                                 @"<x:ElectronicPaymentsRequestMBWayRQ xmlns:x = 'urn:ElectronicPaymentsRequestMBWayRQ'><Serialnumber>" + SecurityElement.Escape(serialNumber) + @"</Serialnumber><MBWayKey>" + SecurityElement.Escape(MBWayKey) + @"</MBWayKey><Reference>" + SecurityElement.Escape(documentInfo) + @"</Reference>" +
                                 @"<Value>" + xt.ConvertDoubleToXML(value) + @"</Value>" +
                                 @"<CustomerMobilePhone>" + SecurityElement.Escape(customerMobilePhone) + @"</CustomerMobilePhone><CustomerEmailAddress>" + SecurityElement.Escape(customerEmailAddress) + @"</CustomerEmailAddress>" +
                                 @"<Description>" + description.AsSafeXML() + @"</Description><Sandbox>" + sandBox.AsXML() + @"</Sandbox></x:ElectronicPaymentsRequestMBWayRQ>";

                GetETPHWS().ElectronicPaymentsRequestMBWay(requestContent, Encryption.HashAndEncrypt(requestContent), ref responseContent);

                XmlDocument xResponseXML = new XmlDocument();
                xResponseXML.LoadXml(responseContent);

                int? code = xt.GetInt(xResponseXML.DocumentElement, "Code", 0, 100);
                if (code == 0)
                {
                    // Only these five elements are copied; the Code and Description of the reply
                    // are not kept in the result.
                    result = new cRequestMBWay()
                    {
                        RequestID = xt.GetString(xResponseXML.DocumentElement, "RequestID")
                                              ,
                        CurrencyCode = xt.GetString(xResponseXML.DocumentElement, "CurrencyCode")
                                              ,
                        DateHour = xt.GetDateTime(xResponseXML.DocumentElement, "DateHour")
                                              ,
                        State = xt.GetString(xResponseXML.DocumentElement, "State")
                                              ,
                        StateDescription = xt.GetString(xResponseXML.DocumentElement, "StateDescription")
                    }; // result
                } // if (code == 0)
            }
            catch (Exception e)
            {
                LastException = e;
                LastErrorMessage = e.Message;
            }

            if (logOperationCallback != null)
            {
                // MBWayKey is masked in the logged request by its escaped form.
                logOperationCallback("*** Electronic payment get payments ***" + Environment.NewLine +
                                     "Request content:" + Environment.NewLine + HideSecret(requestContent, SecurityElement.Escape(MBWayKey)) + Environment.NewLine +
                                     "Response content:" + Environment.NewLine + (!responseContent.HasContent() ? (LastException != null ? "Exception: " + LastErrorMessage : "") : responseContent) + Environment.NewLine);
            } // if (logOperationCallback != null)

            return result;
        } // ElectronicPaymentsRequestMBWay


        /// <summary>
        /// One state entry returned by ElectronicPaymentsGetMBWayState. Both timestamps are
        /// nullable and are assigned without unwrapping.
        /// </summary>
        public class cMBWayRequest // 2020-06-29
        {
            public string ID;
            public string State;
            public DateTime? RequestRegisteredDateTime;
            public DateTime? RequestUpdatedDateTime;
            public string Description;
        } // cMBWayRequest

        /// <summary>
        /// The Requests list is created with the object, so a non-null result can be enumerated
        /// directly.
        /// </summary>
        public class cGetMBWayState // 2020-06-29
        {
            // XML
            // --------------------------------------------------
            //<Code>..</Code>  
            //<Description>..</Description>  
            //<Requests>..</Requests>  
            //<Request>  
            //  <ID>..</ID>  
            //  <State>..</State>  
            //  <RequestRegisteredDateTime>..</RequestRegisteredDateTime>  
            //  <RequestUpdatedDateTime>..</RequestUpdatedDateTime>  
            //  <Description>..</Description>  
            //</Request>  
            //--------------------------------------------------
            public List<cMBWayRequest> Requests = new List<cMBWayRequest>();
        } // cGetMBWayState

        /// <summary>
        /// Asks for the state of several earlier requests in one call. Each ID becomes its own
        /// Request element holding an ID element, in array order, inside a single Requests element.
        /// </summary>
        public cGetMBWayState ElectronicPaymentsGetMBWayState(string serialNumber, string MBWayKey, string[] requestIDs) // 2020-06-29
        {
            //XML
            //---------------------------------------------------------
            //<Serialnumber>..</Serialnumber>  
            //<MBWayKey>..</MBWayKey>  
            //<Sandbox>False</Sandbox>  
            //<Requests>..</Requests>  
            //  <Request>  
            //    <ID>202007220001</ID>  
            //  </Request>   
            //  <Request>  
            //    <ID>202007220002</ID>  
            //  </Request>  
            //</Requests>  
            //---------------------------------------------------------

            XMLTools xt = new XMLTools();
            // Stays null unless the service replies with Code 0.
            cGetMBWayState result = null;

            string requestContent = "";
            string responseContent = "";
            try
            {
                bool sandBox = Global.IsProduction() ? false : true;

                // Load the request XML												     
                requestContent = @"<?xml version=""1.0"" encoding=""utf-8""?>" +
                                 @"<x:ElectronicPaymentsGetMBWayStateRQ xmlns:x = 'urn:ElectronicPaymentsGetMBWayStateRQ'><Serialnumber>" + SecurityElement.Escape(serialNumber) + @"</Serialnumber><MBWayKey>" + SecurityElement.Escape(MBWayKey) + @"</MBWayKey>" +
                                 @"<Sandbox>" + sandBox.AsXML() + @"</Sandbox><Requests>";

                // IDs 1 and 2 produce two Request elements, first 1 and then 2. An empty array
                // leaves an empty Requests element. A null array makes foreach throw inside the
                // try, so the method returns null and logs the partial request text.
                foreach (string requestID in requestIDs)
                {
                    requestContent += @"<Request><ID>" + SecurityElement.Escape(requestID) + @"</ID></Request>";
                } // foreach (String requestID in requestIDs)

                // The closing element text is appended after the loop, so requestContent is
                // complete XML only once this line has run.
                requestContent += @"</Requests></x:ElectronicPaymentsGetMBWayStateRQ>";

                GetETPHWS().ElectronicPaymentsGetMBWayState(requestContent, Encryption.HashAndEncrypt(requestContent), ref responseContent);

                XmlDocument xResponseXML = new XmlDocument();
                xResponseXML.LoadXml(responseContent);

                int? code = xt.GetInt(xResponseXML.DocumentElement, "Code", 0, 100);
                if (code == 0)
                {
                    result = new cGetMBWayState();

                    // As with payments, the path query yields no nodes rather than an exception
                    // when the reply lists no requests.
                    foreach (XmlNode requestXNode in xResponseXML.DocumentElement.SelectNodes("Requests/Request"))
                    {
                        result.Requests.Add(new cMBWayRequest() { ID = xt.GetString(requestXNode, "ID")
                                                                , State = xt.GetString(requestXNode, "State")
                                                                , RequestRegisteredDateTime = xt.GetDateTime(requestXNode, "RequestRegisteredDateTime")
                                                                , RequestUpdatedDateTime = xt.GetDateTime(requestXNode, "RequestUpdatedDateTime")
                                                                , Description = xt.GetString(requestXNode, "Description")
                        });
                    } // foreach (XmlNode requestXNode in xResponseXML.DocumentElement.SelectNodes("Requests/Request"))
                } // if (code == 0)
            }
            catch (Exception e)
            {
                LastException = e;
                LastErrorMessage = e.Message;
            }

            if (logOperationCallback != null)
            {
                // The key is replaced by *** in its escaped form before the request is logged.
                logOperationCallback("*** Electronic payment get payments ***" + Environment.NewLine +
                                     "Request content:" + Environment.NewLine + HideSecret(requestContent, SecurityElement.Escape(MBWayKey)) + Environment.NewLine +
                                     "Response content:" + Environment.NewLine + (!responseContent.HasContent() ? (LastException != null ? "Exception: " + LastErrorMessage : "") : responseContent) + Environment.NewLine);
            } // if (logOperationCallback != null)

            return result;
        } // ElectronicPaymentsGetMBWayState
    } // ETPH
} // Web
