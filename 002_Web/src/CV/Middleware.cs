/*
 * Wraps an HTTP middleware for Cape Verde electronic invoicing. Each public Get, Post, Put or
 * Delete method builds a URL from the trimmed base address and the version segment, and sends it
 * through the one private Request method. GetJSONResponse then parses the reply into a dictionary,
 * and a nested response class's Load method fills its fields from it. Calls made for a taxpayer
 * add headers from GetClientHeader, which merges per-call headers over the instance's transmitter
 * key and IAM credentials. Documents and events are sent as XML in a multipart file upload, using
 * the Transmission fragment from GetTransmissionXML and the identifier from the nested IUD class.
 * No call depends on an earlier one: apart from the writable TransmitterKey, all instance state is
 * set in the constructor.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Web;
using System.Xml;

namespace Web.CV
{
  /// <summary>
  /// Holds one emitter's connection settings, fixed at construction, and has one method per
  /// middleware endpoint; the nested classes mirror the JSON shapes those endpoints return.
  /// </summary>
  public class Middleware
  {

    /// <summary>
    /// Stored without surrounding whitespace or trailing slashes, so every URL can be built as base
    /// plus "/" plus path without a doubled separator.
    /// </summary>
    private string serverBaseAddress;
    /// <summary>
    /// Sent in the cv-ef-repository-code header of DFE, event and taxpayer calls and written into
    /// the RepositoryCode XML element; LED and IAM calls do not send it.
    /// </summary>
    private readonly eCapeVerdeRepository repository;
    /// <summary>
    /// Optional; when set, Request passes it a text record of each completed call, with secret
    /// header values masked.
    /// </summary>
    private Action<string> logOperationCallback;


    /// <summary>
    /// Sent as the cv-ef-mw-core-transmitter-key header on client calls; unlike the other settings
    /// it can be changed after construction, for example to hold the value GetCoreTransmitterKey
    /// returns.
    /// </summary>
    public string TransmitterKey;
    public readonly string SoftwareVersion;
    public readonly string EmitterCountryCode;
    public readonly string EmitterTaxPayerID;
    public readonly string IAMClientID;
    public readonly string IAMClientSecret;
    /// <summary>
    /// Transmitter identity written into every Transmission XML fragment and used in the IAM client
    /// ID; it is the same for all emitters.
    /// </summary>
    public readonly static string TransmitterCountryCode = "CV";
    public readonly static string TransmitterTaxPayerID = "585486000";
    public readonly static string SoftwareCode = "WINMAX4";
    public readonly static string SoftwareName = "WINMAX 4";
    /// <summary>
    /// The constructor does not read this field; it uses the address it is given.
    /// </summary>
    public readonly static string DefaultServerBaseAddress = "https://efatura-middleware.example:3443";
    public readonly static int OnlineTimeoutInMilliseconds = 5000;
    /// <summary>
    /// Format string with a single {0} placeholder.
    /// </summary>
    public readonly static string QRCodeURLFormat = "https://pe.efatura.cv/dfe/view/{0}";
    public readonly static string RetemptionAtSourceCode = "IR";
    public readonly static string DefaultUnitCVCode = "EA";
    public readonly static int DefaultTaxExemptionReasonCVCode = 15;
    /// <summary>
    /// Path segment placed after the base address in versioned endpoints; the health endpoints are
    /// called without it.
    /// </summary>
    private string version = "v1";



    /// <summary>
    /// PostCoreIAM and DeleteCoreIAM send these names lowercased in the client-type header, and
    /// IAM.Load maps the reply text back to them.
    /// </summary>
    public enum ClientType
    {
      Transmissor,
      Emissor
    }

    /// <summary>
    /// Joins the fixed software code and transmitter ID with the emitter's tax ID and lowercases
    /// the whole string, so the same emitter always gets the same client ID whatever the casing of
    /// its tax ID.
    /// </summary>
    public static string GetIAMClientID(string emitterTaxPayerID)
    {
      return ($"cv-ef-cli-{SoftwareCode}-{TransmitterTaxPayerID}-{emitterTaxPayerID}").ToLower();
    }

    /// <summary>
    /// Pair of flags read from the ssl-qualify endpoint by GetCoreSSLQualify.
    /// </summary>
    public class SSLQualify
    {
      public bool Qualify;
      public bool SSL;

      public SSLQualify(bool qualify, bool ssl)
      {
        Qualify = qualify;
        SSL = ssl;
      }
    }

    /// <summary>
    /// Values match the numeric status the network-status endpoint returns.
    /// </summary>
    public enum NetworkStatus
    {
      Online = 0x1,
      Offline = 0x2
    }

    public class NetworkStatusResponse
    {
      public string Description;
      public NetworkStatus Status;

      /// <summary>
      /// Both keys must be present, or the dictionary indexer throws KeyNotFoundException. The
      /// status text is parsed as a byte and cast: "1" gives Online, "2" gives Offline, any other
      /// number gives an unnamed value, and non-numeric text throws FormatException.
      /// </summary>
      public NetworkStatusResponse Load(Dictionary<string, object> payload)
      {
        Description = payload["description"].ToString();
        Status = (NetworkStatus)Convert.ToByte(payload["status"].ToString());
        return this;
      }
    }

    /// <summary>
    /// One diagnostic entry from a middleware reply; every response class collects these in its
    /// Messages list.
    /// </summary>
    public class Message
    {
      public string Code;
      public string Source;
      public string Type;
      public string Description;
      public DateTime DateTime;

      public Message Load(JToken message)
      {
        Code = MiddlewareExtensions.GetString(message, "code");
        Source = MiddlewareExtensions.GetString(message, "source");
        Type = MiddlewareExtensions.GetString(message, "type");
        Description = MiddlewareExtensions.GetString(message, "description");
        DateTime = MiddlewareExtensions.GetDateTime(message, "dateTime");
        return this;
      }
    }

    /// <summary>
    /// Builds the document identifier that PostCoreDFE uses as the uploaded file name, and carries
    /// the XML Content sent with it. The random part is fixed per instance, so repeated
    /// GetFullContent calls give the same result while the public fields stay unchanged.
    /// </summary>
    public class IUD
    {
      private eCapeVerdeRepository repository;
      private string emitterCountryCode;
      public DateTime Date;
      public string TaxpayerID;
      public int LedCode;
      public string DocumentSerial;
      public eDocumentTypeCVCode DocumentTypeCode;
      public long DocumentNumber;
      public string Content;
      private int dv;
      private readonly string rnd;

      /// <summary>
      /// Without a previous identifier a fresh ten-digit random part is generated. Otherwise the
      /// ten characters starting at index 34 of previousIUD are reused, so previousIUD must be at
      /// least 44 characters long or Substring throws ArgumentOutOfRangeException.
      /// </summary>
      public IUD(eCapeVerdeRepository repository, string countryCode, string previousIUD = "")
      {
        this.repository = repository;
        emitterCountryCode = countryCode;
        if (String.IsNullOrEmpty(previousIUD))
          rnd = GetRandom(10);
        else
          rnd = previousIUD.Substring(34, 10);
      }

      /// <summary>
      /// Field order and widths: repository value, date as yyMMdd, tax ID, LedCode padded to five
      /// digits, document type to two, document number to nine, then the random part. The check
      /// digit is computed over that string alone, and the country code is put in front afterwards.
      /// For example LedCode 7 becomes 00007 and DocumentNumber 42 becomes 000000042; a number
      /// longer than nine digits is written in full and lengthens the result.
      /// </summary>
      public string GetFullContent()
      {
        string content = $"{repository.AsValuedString()}{Date:yyMMdd}{TaxpayerID}{LedCode:00000}{DocumentTypeCode.AsByte():00}{DocumentNumber:000000000}{rnd}";
        dv = CalculateDV(content);
        return $"{emitterCountryCode}{content}{dv}";
      }

      /// <summary>
      /// Each digit is a non-negative random int modulo 10, so the result is exactly size
      /// characters, all 0 to 9.
      /// </summary>
      private string GetRandom(byte size)
      {
        Random rnd = new Random();
        string rndString = "";
        for (int index = 0; index < size; index++)
          rndString += (rnd.Next() % 10).ToString();
        return rndString;
      }

      /// <summary>
      /// Walks the characters left to right with weights 1, 2, 1, 2 and so on; a weighted value of
      /// 10 or more has 9 subtracted, which equals the sum of its two digits. The check digit is
      /// the last digit of sum times 9. Example for "17": 1*1=1; 7*2=14, 14-9=5; sum 6; 6*9=54;
      /// result 4. Each character is taken as a decimal digit through c-48.
      /// </summary>
      private int CalculateDV(string content)
      {
        int sum = 0;
        int multiplier = 1;
        foreach (char c in content)
        {
          var mult = (c - 48) * multiplier;
          var scc = (mult < 10) ? mult : mult - 9; // soma cruzada
          sum += scc;
          multiplier = 1 + (multiplier % 2);
        }
        return ((sum * 9) % 10);
      }
    }

    /// <summary>
    /// Summary row of the document list that the filtered GetCoreDFE returns.
    /// </summary>
    public class SimpleDFE
    {
      public DateTime AuthorizedDateTime;
      public byte DocumentTypeCode;
      public string EmitterTaxId;
      public string ID;
      public IssueDirection IssueDirection;
      public string LedCode;
      public string ReceiverTaxId;

      /// <summary>
      /// Every key must be present, because a JObject returns null for a missing key and ToString
      /// on that throws NullReferenceException. IssueDirection "E" maps to Emission and any other
      /// text to Reception.
      /// </summary>
      public SimpleDFE Load(JToken payload)
      {
        AuthorizedDateTime = Convert.ToDateTime(payload["AuthorizedDateTime"].ToString());
        DocumentTypeCode = Convert.ToByte(payload["DocumentTypeCode"].ToString());
        EmitterTaxId = payload["EmitterTaxId"].ToString();
        ID = payload["Id"].ToString();
        IssueDirection = (payload["IssueDirection"].ToString() == "E") ? IssueDirection.Emission : IssueDirection.Reception;
        LedCode = payload["LedCode"].ToString();
        ReceiverTaxId = payload["ReceiverTaxId"].ToString();
        return this;
      }

    }

    public class SimpleDFEResponse
    {
      public bool Succeeded;
      public List<Message> Messages = new List<Message>();
      public List<SimpleDFE> DFEs = new List<SimpleDFE>();

      /// <summary>
      /// The payload may be an array, giving one entry per element, or a single object, giving one
      /// entry; the array test comes first because a JArray is also a JToken. A JSON null payload
      /// adds nothing. Messages must be an array when present.
      /// </summary>
      public void Load(Dictionary<string, object> result)
      {
        // succeeded is required: a missing key throws KeyNotFoundException, and its text must
        // parse as a Boolean.
        Succeeded = Convert.ToBoolean(result["succeeded"].ToString());
        if (result.ContainsKey("payload"))
          if (result["payload"] is JArray)
            foreach (var item in (JArray)result["payload"])
              DFEs.Add(new SimpleDFE().Load(item));
          else if (result["payload"] is JToken)
            DFEs.Add(new SimpleDFE().Load((JToken)result["payload"]));
        if (result.ContainsKey("messages"))
          foreach (var item in (JArray)result["messages"])
            Messages.Add(new Message().Load(item));
      }
    }

    /// <summary>
    /// The items of the three code lists read by GetCoreDFEIssueReasons, GetCoreDFEPaymentMeans and
    /// GetCoreDFETaxExemptions share these four fields.
    /// </summary>
    public class ReasonCode
    {
      public string Code;
      public string Description;
      public string Mention;
      public string Note;
    }

    public class PaymentMean
    {
      public string Code;
      public string Description;
      public string Mention;
      public string Note;
    }

    public class TaxExemption
    {
      public string Code;
      public string Description;
      public string Mention;
      public string Note;
    }

    public class Address
    {
      public string AddressDetail;
      public string AddressCode;
      public string PostalCode;
      public string Region;
      public string City;
      public string CountryCode;

      public void Load(JToken payload)
      {
        AddressDetail = MiddlewareExtensions.GetString(payload, "AddressDetail");
        AddressCode = MiddlewareExtensions.GetString(payload, "AddressCode");
        PostalCode = MiddlewareExtensions.GetString(payload, "PostalCode");
        Region = MiddlewareExtensions.GetString(payload, "Region");
        City = MiddlewareExtensions.GetString(payload, "City");
        CountryCode = MiddlewareExtensions.GetString(payload, "CountryCode");
      }
    }

    public class Contacts
    {
      public string Email;

      public void Load(JToken payload)
      {
        Email = MiddlewareExtensions.GetString(payload, "Email");
      }
    }

    public class TaxId
    {
      public string Value;
      public string CountryCode;

      public void Load(JToken payload)
      {
        Value = MiddlewareExtensions.GetString(payload, "Value");
        CountryCode = MiddlewareExtensions.GetString(payload, "CountryCode");
      }
    }


    /// <summary>
    /// Emitter or receiver party of a full DFE; the nested objects are created up front so that
    /// Load fills them in place.
    /// </summary>
    public class Party
    {
      public Address Address = new Address();
      public Contacts Contacts = new Contacts();
      public string Name;
      public TaxId TaxId = new TaxId();

      /// <summary>
      /// Address, Contacts and TaxId are passed on as returned, possibly null; Name must be present
      /// or ToString throws.
      /// </summary>
      public void Load(JToken payload)
      {
        Address.Load(payload["Address"]);
        Contacts.Load(payload["Contacts"]);
        TaxId.Load(payload["TaxId"]);
        Name = payload["Name"].ToString();
      }
    }

    public class Totals
    {
      public decimal NetTotalAmount;
      public decimal DiscountTotalAmount;
      public decimal PriceExtensionTotalAmount;
      public decimal TaxTotalAmount;
      public decimal ChargeTotalAmount;
      public decimal PayableAmount;

      /// <summary>
      /// Each JToken reaches Convert.ToDecimal as an object, so a missing key gives null and reads
      /// as 0 instead of throwing; a present value converts through the JValue.
      /// </summary>
      public void Load(JToken payload)
      {
        NetTotalAmount = Convert.ToDecimal(payload["NetTotalAmount"]);
        DiscountTotalAmount = Convert.ToDecimal(payload["DiscountTotalAmount"]);
        PriceExtensionTotalAmount = Convert.ToDecimal(payload["PriceExtensionTotalAmount"]);
        TaxTotalAmount = Convert.ToDecimal(payload["TaxTotalAmount"]);
        ChargeTotalAmount = Convert.ToDecimal(payload["ChargeTotalAmount"]);
        PayableAmount = Convert.ToDecimal(payload["PayableAmount"]);
      }
    }

    public class Software
    {
      public string Version;
      public string Code;
      public string Name;

      public void Load(JToken payload)
      {
        Version = payload["Version"].ToString();
        Code = payload["Code"].ToString();
        Name = payload["Name"].ToString();
      }
    }

    public class Transmission
    {
      public Software Software = new Software();
      public IssueMode IssueMode;
      public TaxId TransmitterTaxId = new TaxId();

      /// <summary>
      /// IssueMode is converted from its number; a missing value converts to 0, which matches no
      /// named IssueMode.
      /// </summary>
      public void Load(JToken payload)
      {
        Software.Load(payload["Software"]);
        IssueMode = (IssueMode)Convert.ToByte(payload["IssueMode"]);
        TransmitterTaxId.Load(payload["TransmitterTaxId"]);
      }
    }

    public class PaymentTerms
    {
      public string Note;

      public void Load(JToken payload)
      {
        Note = payload["Note"].ToString();
      }
    }

    public class Payments
    {
      public PaymentTerms PaymentTerms = new PaymentTerms();
      public DateTime PaymentDueDate;

      /// <summary>
      /// A missing PaymentDueDate converts to DateTime.MinValue, while a missing PaymentTerms
      /// object makes PaymentTerms.Load throw on its Note lookup.
      /// </summary>
      public void Load(JToken payload)
      {
        PaymentTerms.Load(payload["PaymentTerms"]);
        PaymentDueDate = Convert.ToDateTime(payload["PaymentDueDate"]);
      }
    }

    public class Item
    {
      public string EmitterIdentification;
      public string Description;

      public void Load(JToken payload)
      {
        EmitterIdentification = payload["EmitterIdentification"].ToString();
        Description = payload["Description"].ToString();
      }
    }

    public class Discount
    {
      public string ValueType;
      public decimal Value;

      public void Load(JToken payload)
      {
        ValueType = payload["ValueType"].ToString();
        Value = Convert.ToDecimal(payload["Value"]);
      }
    }


    public class Quantity
    {
      public string UnitCode;
      public double Value;

      public void Load(JToken payload)
      {
        UnitCode = payload["UnitCode"].ToString();
        Value = Convert.ToDouble(payload["Value"]);
      }
    }

    public class Tax
    {
      public decimal TaxPercentage;
      public string TaxTypeCode;

      public void Load(JToken payload)
      {
        TaxPercentage = Convert.ToDecimal(payload["TaxPercentage"]);
        TaxTypeCode = payload["TaxTypeCode"].ToString();
      }
    }

    public class Line
    {
      public Item Item = new Item();
      public Discount Discount = new Discount();
      public Quantity Quantity = new Quantity();
      public Tax Tax = new Tax();
      public string LineTypeCode;
      public decimal NetTotal;
      public decimal Price;
      public decimal PriceExtension;

      /// <summary>
      /// Discount is optional and loaded only when the key exists, so a line without one keeps a
      /// Discount with null ValueType and zero Value. Item, Quantity and Tax must be present.
      /// </summary>
      public Line Load(JToken payload)
      {
        LineTypeCode = payload["LineTypeCode"].ToString();
        NetTotal = Convert.ToDecimal(payload["NetTotal"]);
        Item.Load(payload["Item"]);
        if (payload["Discount"] != null)
          Discount.Load(payload["Discount"]);
        Price = Convert.ToDecimal(payload["Price"]);
        PriceExtension = Convert.ToDecimal(payload["PriceExtension"]);
        Quantity.Load(payload["Quantity"]);
        Tax.Load(payload["Tax"]);
        return this;
      }
    }

    /// <summary>
    /// Full document as returned by GetCoreDFE(string); its fields mirror the payload keys,
    /// including lower-case ones such as idRegex and emitterTaxId.
    /// </summary>
    public class DFE
    {
      public Party EmitterParty = new Party();
      public Totals Totals = new Totals();
      public Transmission Transmission = new Transmission();
      public DateTime IssueDate;
      public Payments Payments = new Payments();
      public string idRegex;
      public eCapeVerdeRepository RepositoryCode;
      public string DocumentNumber;
      public int LedCode;
      public int idMaxLength;
      public string IssueTime;
      public string emitterTaxId;
      public string Version;
      public byte DocumentTypeCode;
      public DateTime TaxPointDate;
      public string Id;
      public string Serie;
      public List<Line> Lines = new List<Line>();
      public Party ReceiverParty = new Party();
      public string idRegexMessage;

      public DFE Load(JToken payload)
      {
        EmitterParty.Load(payload["EmitterParty"]);
        Totals.Load(payload["Totals"]);
        Transmission.Load(payload["Transmission"]);
        IssueDate = Convert.ToDateTime(payload["IssueDate"].ToString());
        Payments.Load(payload["Payments"]);
        idRegex = payload["idRegex"].ToString();
        // A missing RepositoryCode or LedCode converts to 0 rather than throwing, like the numeric
        // fields in Totals.
        RepositoryCode = (eCapeVerdeRepository)Convert.ToByte(payload["RepositoryCode"]);
        DocumentNumber = payload["DocumentNumber"].ToString();
        LedCode = Convert.ToInt32(payload["LedCode"]);
        idMaxLength = Convert.ToInt32(payload["idMaxLength"]);
        IssueTime = payload["IssueTime"].ToString();
        emitterTaxId = payload["emitterTaxId"].ToString();
        Version = payload["Version"].ToString();
        DocumentTypeCode = Convert.ToByte(payload["DocumentTypeCode"].ToString());
        TaxPointDate = Convert.ToDateTime(payload["TaxPointDate"].ToString());
        Id = payload["Id"].ToString();
        Serie = payload["Serie"].ToString();
        // Lines must be an array: a missing key gives null and the foreach throws. Items are
        // appended, so each Load needs a fresh DFE, as DFEResponse provides.
        foreach (var item in (JArray)payload["Lines"])
          Lines.Add(new Line().Load(item));
        ReceiverParty.Load(payload["ReceiverParty"]);
        idRegexMessage = payload["idRegexMessage"].ToString();

        return this;
      }
    }

    /// <summary>
    /// Result of reading or posting a document; which Load overload runs depends on whether the
    /// reply wraps its results in a responses array.
    /// </summary>
    public class DFEResponse
    {
      public bool Succeeded;
      public DateTime AuthorizedDateTime;
      public List<Message> Messages = new List<Message>();
      public string EntryName;
      public string SignatureTimeStamp;

      public DFE DFE;

      /// <summary>
      /// DFE is parsed only when succeeded is true and a payload exists, so DFE stays null on
      /// failure and callers must check it. Messages are read either way.
      /// </summary>
      public void Load(Dictionary<string, object> result)
      {
        Succeeded = MiddlewareExtensions.GetBoolean(result, "succeeded");
        if (Succeeded)
          if (result.ContainsKey("payload"))
            DFE = new DFE().Load((JToken)result["payload"]);
        if (result.ContainsKey("messages"))
          foreach (var item in (JArray)result["messages"])
            Messages.Add(new Message().Load(item));

      }

      /// <summary>
      /// Folds every element of a responses array into one result. Each field takes its value from
      /// the last element that has the key. Succeeded starts false, so an array with no succeeded
      /// key reads as failure. Messages from all elements are concatenated. For
      /// [{succeeded:true},{succeeded:false}] the result is false.
      /// </summary>
      public void Load(JArray result)
      {
        Succeeded = false;
        foreach (var item in result)
        {
          if (item["succeeded"] != null)
            Succeeded = MiddlewareExtensions.GetBoolean(item, "succeeded");
          if (item["authorizedDateTime"] != null)
            AuthorizedDateTime = Convert.ToDateTime(item["authorizedDateTime"].ToString());
          if (item["entryName"] != null)
            EntryName = MiddlewareExtensions.GetString(item, "entryName");
          if (item["signatureTimeStamp"] != null)
            SignatureTimeStamp = MiddlewareExtensions.GetString(item, "signatureTimeStamp");
          if (item["messages"] != null)
            foreach (var message in (JArray)item["messages"])
              Messages.Add(new Message().Load(message));
        }
      }
    }

    /// <summary>
    /// Parsed by name from the EventTypeCode text; NotDefined, the default member, is what a failed
    /// parse leaves.
    /// </summary>
    public enum EventTypeCode
    {
      NotDefined,
      FDC,
      UDN
    }

    /// <summary>
    /// Serves both directions. Load fills the fields a listed event carries. PostCoreEvent reads
    /// IssueDateTime, Description and EventTypeCode, and by type either IUD or the LedCode, Serie,
    /// DocumentTypeCode and number-range fields, which Load never sets.
    /// </summary>
    public class Event
    {
      public string Code;
      public DateTime DateTime;
      public string Description;
      public int Index;
      public string Location;
      public string Source;
      public string Type;
      public DateTime IssueDateTime;
      public EventTypeCode EventTypeCode;
      public string IUD;
      public int LedCode;
      public string Serie;
      public eDocumentTypeCVCode DocumentTypeCode;
      public int DocumentNumberStart;
      public int DocumentNumberEnd;
      public DateTime AuthorizedDateTime;
      public string EmitterTaxId;
      public string Id;
      public string IssueReasonDescription;

      /// <summary>
      /// dateTime is read only when present. AuthorizedDateTime comes from the AuthorizedDate key.
      /// Enum.TryParse sets EventTypeCode to NotDefined when the text is not a member name, and it
      /// also accepts numeric text, so "2" gives UDN.
      /// </summary>
      public Event Load(JToken payload)
      {

        Code = MiddlewareExtensions.GetString(payload, "code");
        if (payload["dateTime"] != null)
          DateTime = MiddlewareExtensions.GetDateTime(payload, "dateTime");
        Description = MiddlewareExtensions.GetString(payload, "description");
        Index = MiddlewareExtensions.GetInt(payload, "index");
        Location = MiddlewareExtensions.GetString(payload, "location");
        Source = MiddlewareExtensions.GetString(payload, "source");
        Type = MiddlewareExtensions.GetString(payload, "type");

        AuthorizedDateTime = MiddlewareExtensions.GetDateTime(payload, "AuthorizedDate");
        EmitterTaxId = MiddlewareExtensions.GetString(payload, "EmitterTaxId");
        Enum.TryParse(MiddlewareExtensions.GetString(payload, "EventTypeCode"), out EventTypeCode);
        Id = MiddlewareExtensions.GetString(payload, "Id");
        IssueDateTime = MiddlewareExtensions.GetDateTime(payload, "IssueDateTime");
        IssueReasonDescription = MiddlewareExtensions.GetString(payload, "IssueReasonDescription");


        return this;
      }
    }

    public class EventResponse
    {
      public bool Succeeded;
      public DateTime AuthorizedDateTime;
      public List<Message> Messages = new List<Message>();
      public List<Event> Events = new List<Event>();
      public string EntryName;
      public string SignatureTimeStamp;

      /// <summary>
      /// The payload must be an array of events when present.
      /// </summary>
      public void Load(Dictionary<string, object> result)
      {
        Succeeded = MiddlewareExtensions.GetBoolean(result, "succeeded");
        if (result.ContainsKey("payload"))
          foreach (var item in (JArray)result["payload"])
            Events.Add(new Event().Load(item));
        if (result.ContainsKey("messages"))
          foreach (var item in (JArray)result["messages"])
            Messages.Add(new Message().Load(item));
      }

      /// <summary>
      /// Same folding rules as DFEResponse.Load(JArray): the last value wins for each key,
      /// Succeeded defaults to false and messages accumulate; PostCoreEvent reads its reply through
      /// this overload.
      /// </summary>
      public void Load(JArray result)
      {
        Succeeded = false;
        foreach (var item in result)
        {
          if (item["succeeded"] != null)
            Succeeded = MiddlewareExtensions.GetBoolean(item, "succeeded");
          if (item["authorizedDateTime"] != null)
            AuthorizedDateTime = Convert.ToDateTime(item["authorizedDateTime"].ToString());
          if (item["entryName"] != null)
            EntryName = MiddlewareExtensions.GetString(item, "entryName");
          if (item["signatureTimeStamp"] != null)
            SignatureTimeStamp = MiddlewareExtensions.GetString(item, "signatureTimeStamp");
          if (item["messages"] != null)
            foreach (var message in (JArray)item["messages"])
              Messages.Add(new Message().Load(message));
        }
      }
    }

    public class IAM
    {
      public string ClientId;
      public string ClientName;
      public string ClientSecret;
      public ClientType ClientType;
      public string ID;

      /// <summary>
      /// A clientType of exactly "emissor" maps to Emissor; any other result maps to Transmissor.
      /// </summary>
      public IAM Load(JToken payload)
      {
        ClientId = MiddlewareExtensions.GetString(payload, "clientId");
        ClientName = MiddlewareExtensions.GetString(payload, "clientName");
        ClientSecret = MiddlewareExtensions.GetString(payload, "clientSecret");
        ClientType = (MiddlewareExtensions.GetString(payload, "clientType") == "emissor") ? ClientType.Emissor : ClientType.Transmissor;
        ID = MiddlewareExtensions.GetString(payload, "id");
        return this;
      }
    }

    public class IAMResponse
    {
      public bool Succeeded;
      public List<Message> Messages = new List<Message>();
      public IAM IAM = new IAM();
      public string EntryName;

      /// <summary>
      /// IAM starts as an empty object and is replaced only when a payload exists. Messages come
      /// first from every element of a responses array, each of which must carry a messages array,
      /// and then from the top-level messages.
      /// </summary>
      public void Load(Dictionary<string, object> result)
      {
        Succeeded = MiddlewareExtensions.GetBoolean(result, "succeeded");
        if (result.ContainsKey("payload"))
          IAM = new IAM().Load((JToken)result["payload"]);
        if (result.ContainsKey("responses"))
          foreach (var item in (JArray)result["responses"])
            foreach (var message in (JArray)item["messages"])
              Messages.Add(new Message().Load(message));
        if (result.ContainsKey("messages"))
          foreach (var item in (JArray)result["messages"])
            Messages.Add(new Message().Load(item));
      }
    }

    public class LED
    {
      public string AddressCode;
      public string AddressDetail;
      public int Code;
      public DateTime Created;
      public string TaxId;
      public string Serie;
      public string SoftwareCode;
      public string Description;
      public string ID;

      public LED Load(JToken payload)
      {
        AddressCode = MiddlewareExtensions.GetString(payload, "addressCode");
        AddressDetail = MiddlewareExtensions.GetString(payload, "addressDetail");
        Code = MiddlewareExtensions.GetInt(payload, "code");
        Created = Convert.ToDateTime(payload["created"].ToString());
        TaxId = MiddlewareExtensions.GetString(payload, "taxId");
        Serie = MiddlewareExtensions.GetString(payload, "serie");
        SoftwareCode = MiddlewareExtensions.GetString(payload, "softwareCode");
        Description = MiddlewareExtensions.GetString(payload, "description");
        ID = MiddlewareExtensions.GetString(payload, "id");

        return this;
      }

      /// <summary>
      /// Builds the body for PostCoreLED and PutCoreLED by hand. String fields go through
      /// JsonConvert.ToString, which quotes and escapes them and writes null as null. TaxId is
      /// inserted without quotes, so it must be numeric text for the JSON to parse. Code, Created
      /// and ID are not sent; PutCoreLED carries Code in the URL instead.
      /// </summary>
      public string GetJSON()
      {
        var ret = "";
        ret += "{";
        ret += "   \"addressCode\": " + JsonConvert.ToString(AddressCode) + ",";
        ret += "   \"addressDetail\": " + JsonConvert.ToString(AddressDetail) + ",";
        ret += "   \"description\": " + JsonConvert.ToString(Description) + ",";
        ret += "   \"serie\": " + JsonConvert.ToString(Serie) + ",";
        ret += "   \"softwareCode\": " + JsonConvert.ToString(SoftwareCode) + ",";
        ret += "   \"taxId\": " + TaxId;
        ret += "}";
        return ret;
      }
    }

    public class LEDResponse
    {
      public bool Succeeded;
      public List<Message> Messages = new List<Message>();
      public List<LED> LEDs = new List<LED>();

      /// <summary>
      /// A responses array takes precedence: the array overload runs and the method returns, so
      /// LEDs stays empty in that case. Otherwise the payload may be a list or a single LED,
      /// handled as in SimpleDFEResponse.
      /// </summary>
      public void Load(Dictionary<string, object> result)
      {
        if (result.ContainsKey("responses"))
        {
          Load((JArray)result["responses"]);
          return;
        }
        Succeeded = MiddlewareExtensions.GetBoolean(result, "succeeded");
        if (result.ContainsKey("payload"))
          if (result["payload"] is JArray)
            foreach (var item in (JArray)result["payload"])
              LEDs.Add(new LED().Load(item));
          else if (result["payload"] is JToken)
            LEDs.Add(new LED().Load((JToken)result["payload"]));
        if (result.ContainsKey("messages"))
          foreach (var item in (JArray)result["messages"])
            Messages.Add(new Message().Load(item));
      }

      /// <summary>
      /// Reads only succeeded and messages from each element; the last succeeded value wins, and
      /// Succeeded is false when no element has one.
      /// </summary>
      public void Load(JArray result)
      {
        Succeeded = false;
        foreach (var item in result)
        {
          if (item["succeeded"] != null)
            Succeeded = MiddlewareExtensions.GetBoolean(item, "succeeded");
          if (item["messages"] != null)
            foreach (var message in (JArray)item["messages"])
              Messages.Add(new Message().Load(message));
        }
      }
    }

    public class TaxPayer
    {
      public string TypeCode;
      public string TypeDescription;
      public string TaxId;
      public string Name;

      public TaxPayer Load(JToken payload)
      {
        TypeCode = MiddlewareExtensions.GetString(payload, "TypeCode");
        TypeDescription = MiddlewareExtensions.GetString(payload, "TypeDescription");
        TaxId = MiddlewareExtensions.GetString(payload, "TaxId");
        Name = MiddlewareExtensions.GetString(payload, "Name");
        return this;
      }
    }

    public class TaxPayerResponse
    {
      public bool Succeeded;
      public DateTime AuthorizedDateTime;
      public List<Message> Messages = new List<Message>();
      public List<TaxPayer> TaxPayers = new List<TaxPayer>();
      public string EntryName;
      public string SignatureTimeStamp;

      /// <summary>
      /// The payload must be an array when present.
      /// </summary>
      public void Load(Dictionary<string, object> result)
      {
        Succeeded = MiddlewareExtensions.GetBoolean(result, "succeeded");
        if (result.ContainsKey("payload"))
          foreach (var item in (JArray)result["payload"])
            TaxPayers.Add(new TaxPayer().Load(item));
        if (result.ContainsKey("messages"))
          foreach (var item in (JArray)result["messages"])
            Messages.Add(new Message().Load(item));
      }
    }

    /// <summary>
    /// Written into the Transmission XML through AsValuedString and read back as a number by
    /// Transmission.Load.
    /// </summary>
    public enum IssueMode
      {
        Online = 1,
        Offline = 2,
        Off = 3
      }
    
    public enum IssueDirection
    {
      Emission,
      Reception
    }

    public enum HealthResult
    {
      DOWN,
      UP
    }

    /// <summary>
    /// GetCoreAuth sends these names as written, underscores included.
    /// </summary>
    public enum Scope
    {
      cv_ef_led_create,
      cv_ef_led_read,
      cv_ef_led_update,
      cv_ef_led_delete,
      cv_ef_led_all,
      cv_ef_dfe_create,
      cv_ef_dfe_read_list,
      cv_ef_dfe_read_iud,
      cv_ef_dfe_read_stats,
      cv_ef_dfe_all,
      offline_access
    }

    /// <summary>
    /// Without scopes nothing is sent and an empty string is returned. Otherwise the scope names
    /// are joined with "+" into the cv-ef-iam-scope header, so cv_ef_led_read and offline_access
    /// give "cv_ef_led_read+offline_access", and the raw body is returned. No client credentials
    /// are added to this call.
    /// </summary>
    public string GetCoreAuth(params Scope[] scope)
    {
      var payload = "";
      var adminURL = $"{serverBaseAddress}/{version}/core/auth";
      if (scope.Length > 0)
      {
        var header = new Dictionary<string, string> { { "cv-ef-iam-scope", String.Join("+", scope) } };
        payload = Request(adminURL, "GET", ContentType.NotDefined, ContentType.NotDefined, null, header);
      }
      return payload;
    }

    /// <summary>
    /// Returns a fragment rather than a document: a Transmission element followed by a sibling
    /// RepositoryCode element, to be placed inside a larger root, as PostCoreEvent does.
    /// SoftwareVersion is the only Software value escaped; the others are the constants above.
    /// </summary>
    public string GetTransmissionXML(IUD IUD = null, IssueMode issueMode = IssueMode.Online, DateTime? issueDateTime = default(DateTime?), byte? reasonTypeCode = null, string reasonTypeDescription = null)
    {
      string ret = "    <Transmission>" + Environment.NewLine +
      "        <IssueMode>" + issueMode.AsValuedString() + "</IssueMode>" + Environment.NewLine +
      $"        <TransmitterTaxId CountryCode=\"{TransmitterCountryCode}\">{TransmitterTaxPayerID}</TransmitterTaxId>" + Environment.NewLine +
      "        <Software>" + Environment.NewLine +
      "            <Code>" + SoftwareCode + "</Code>" + Environment.NewLine +
      "            <Name>" + SoftwareName + "</Name>" + Environment.NewLine +
      "            <Version>" + SecurityElement.Escape(SoftwareVersion) + "</Version>" + Environment.NewLine +
      "        </Software>" + Environment.NewLine;
      // The Contingency block is added only when both IUD and reasonTypeCode are given, and
      // issueDateTime must then have a value, since the cast to DateTime throws
      // InvalidOperationException on null.
      if (IUD != null && reasonTypeCode != null)
      {
        ret += "      <Contingency>" +
        $"          <LedCode>{IUD.LedCode}</LedCode>" +
        "          <IssueDate>" + ((DateTime)issueDateTime).AsXMLDate() + "</IssueDate>" +
        "          <IssueTime>" + ((DateTime)issueDateTime).AsXMLTime() + "</IssueTime>" +
        $"          <ReasonTypeCode>{reasonTypeCode}</ReasonTypeCode>";
        // The free-text ReasonDescription is written only for the Other reason code, escaped so
        // that markup characters stay text.
        if ((int)reasonTypeCode == eCVReasonTypeCode.Other.AsByte())
        {
          ret += "          <ReasonDescription>" + SecurityElement.Escape(reasonTypeDescription) + "</ReasonDescription>";
        }
        ret += "      </Contingency>";
      }
      // RepositoryCode comes from this instance's repository, not from the IUD.
      ret += "    </Transmission>" + Environment.NewLine +
            "    <RepositoryCode>" + repository.AsValuedString() + "</RepositoryCode>" + Environment.NewLine;
      return ret;
    }

    /// <summary>
    /// GetContentType maps these to MIME types; NotDefined means Request leaves the header unset.
    /// </summary>
    private enum ContentType
    {
      NotDefined,
      Json,
      XML,
      MultipartFormData
    }

    /// <summary>
    /// serverBaseAddress must not be null, since it is trimmed here. Surrounding whitespace and all
    /// trailing slashes are removed, so "host:3443/ " becomes "host:3443".
    /// </summary>
    public Middleware(eCapeVerdeRepository repository, string softwareVersion, string serverBaseAddress, string transmitterKey, string emitterCountryCode, string emitterTaxPayerID, string IAMclientID, string IAMClientSecret, Action<string> logOperationCallback = null)
    {
      this.repository = repository;
      SoftwareVersion = softwareVersion;
      TransmitterKey = transmitterKey;
      this.serverBaseAddress = serverBaseAddress.Trim().TrimEnd('/');
      EmitterCountryCode = emitterCountryCode;
      EmitterTaxPayerID = emitterTaxPayerID;
      IAMClientID = IAMclientID;
      this.IAMClientSecret = IAMClientSecret;
      this.logOperationCallback = logOperationCallback;
    }

    /// <summary>
    /// Starts from the transmitter key and the IAM client ID and secret, then applies the extra
    /// headers. A key already present is replaced when the new value is non-empty and removed when
    /// it is null or empty; any other key is added as given. DeleteCoreIAM relies on the removal
    /// rule to drop the secret, and PostCoreIAM relies on replacement to send another client's ID
    /// and secret.
    /// </summary>
    private Dictionary<string, string> GetClientHeader(Dictionary<string, string> adicionalHeaders = null)
    {
      var headers = new Dictionary<string, string>() 
      { 
        { "cv-ef-mw-core-transmitter-key", TransmitterKey }, 
        { "cv-ef-iam-client-id", IAMClientID },
        { "cv-ef-iam-client-secret", IAMClientSecret }
      };
      if (adicionalHeaders != null)
      {
        foreach (var header in adicionalHeaders ?? new Dictionary<string, string>())
        {
          if (headers.ContainsKey(header.Key))
            if (!String.IsNullOrEmpty(header.Value))
              headers[header.Key] = header.Value;
            else
              headers.Remove(header.Key);
          else
            headers.Add(header.Key, header.Value);
        }
      }
      return headers;
    }

    /// <summary>
    /// NotDefined falls through to the empty string; Request only calls this for defined types.
    /// </summary>
    private string GetContentType(ContentType contentType)
    {
      string ret = "";
      switch (contentType)
      {
        case ContentType.Json:
          ret = "application/json";
          break;
        case ContentType.XML:
          ret = "application/xml";
          break;
        case ContentType.MultipartFormData:
          ret = "multipart/form-data";
          break;
      }
      return ret;
    }

    /// <summary>
    /// The body must be a top-level JSON object. Nested objects and arrays come back as JObject and
    /// JArray and scalars as plain values, which is what the response classes cast to.
    /// </summary>
    private Dictionary<string, object> GetJSONResponse(string response)
    {
      return JsonConvert.DeserializeObject<Dictionary<string, object>>(response);
    }

    /// <summary>
    /// Parses an XML body and returns its root element; LoadXml throws XmlException on malformed
    /// input.
    /// </summary>
    private XmlElement GetXMLResponse(string response)
    {
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(response);
      return doc.DocumentElement;
    }

    /// <summary>
    /// Sent without client headers or version segment; a reply without status throws
    /// KeyNotFoundException. This Enum.TryParse overload is case-sensitive, so only "UP" gives UP;
    /// "DOWN", any other text or a failed parse yields DOWN, the default member.
    /// </summary>
    public HealthResult GetHealth()
    {
      var adminURL = $"{serverBaseAddress}/health";
      var response = Request(adminURL, "GET", ContentType.NotDefined, ContentType.NotDefined);
      Enum.TryParse<HealthResult>(GetJSONResponse(response)["status"].ToString(), out var result);
      return result;

    }

    /// <summary>
    /// Same request and parsing as GetHealth, against the liveness path.
    /// </summary>
    public HealthResult GetHealthLive()
    {
      var adminURL = $"{serverBaseAddress}/health/live";
      var response = Request(adminURL, "GET", ContentType.NotDefined, ContentType.NotDefined);
      Enum.TryParse<HealthResult>(GetJSONResponse(response)["status"].ToString(), out var result);
      return result;
    }

    /// <summary>
    /// Same request and parsing as GetHealth, against the readiness path.
    /// </summary>
    public HealthResult GetHealthReady()
    {
      var adminURL = $"{serverBaseAddress}/health/ready";
      var response = Request(adminURL, "GET", ContentType.NotDefined, ContentType.NotDefined);
      Enum.TryParse<HealthResult>(GetJSONResponse(response)["status"].ToString(), out var result);
      return result;
    }

    /// <summary>
    /// Single transport for every endpoint. Query parameters are appended with URL-encoded values
    /// and raw keys, so the URL passed in must not carry its own query string. A non-empty filename
    /// wraps the body in one multipart part named file. A non-success status makes GetResponse
    /// throw WebException, so failed calls are neither returned nor logged.
    /// </summary>
    private string Request(string URL, string method, ContentType acceptType = ContentType.NotDefined, ContentType contentType = ContentType.NotDefined, byte[] content = null, Dictionary<string, string> headers = null, Dictionary<string, string> parameters = null, string filename = "")
    {

      #region Form Data Parameters
      // The tick count in hex makes the boundary differ between calls; it is built even when no
      // multipart body follows.
      var formDataBoundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");
      string formDataBoundaryRequest = formDataBoundary;
      var formDataBoundaryLineBytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + formDataBoundaryRequest + "\r\n");
      #endregion

      // The first parameter opens the query with "?" and later ones use "&"; for example Name "a
      // b" and TaxId "1" give "?Name=a+b&TaxId=1".
      if (parameters != null)
      {
        bool first = true;
        foreach (var param in parameters)
        {
          URL += (first ? "?" : "&") + param.Key + "=" + HttpUtility.UrlEncode(param.Value); 
          first = false;
        }
      }

      System.Net.HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(URL);
      
      if (contentType != ContentType.NotDefined)
      {
        string header = GetContentType(contentType);
        // The boundary goes into the header only when a file part will actually be written,
        // keeping the header and the body framing in step.
        if ((contentType == ContentType.MultipartFormData) && !String.IsNullOrEmpty(filename))
          header += "; boundary=" + formDataBoundary;
        httpWebRequest.ContentType = header;
      }
      httpWebRequest.Method = method;
      if (acceptType != ContentType.NotDefined)
        httpWebRequest.Accept = GetContentType(acceptType);

      if (headers != null)
        foreach (var key in headers.Keys)
          httpWebRequest.Headers.Add(key, headers[key]);

      // Method, headers and content type are all set before GetRequestStream, after which
      // HttpWebRequest rejects header changes.
      if (content != null)
      {
        using (var requestStream = httpWebRequest.GetRequestStream())
        {
          // Part layout: boundary line, part headers, blank line, the raw content, then the
          // closing boundary ending in "--".
          if (!String.IsNullOrEmpty(filename))
          {
            // Write parameters
            requestStream.Write(formDataBoundaryLineBytes, 0, formDataBoundaryLineBytes.Length);
            string file = "Content-Disposition: form-data; name=\"file\"; filename=\"" + filename + "\"\r\nContent-Type: multipart/form-data\r\n\r\n";
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(file);
            requestStream.Write(bytes, 0, bytes.Length);
          }
          // Write content
          requestStream.Write(content, 0, content.Length);

          if (!String.IsNullOrEmpty(filename))
          {
            byte[] formDataBoundaryTrailerBytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + formDataBoundaryRequest + "--\r\n");
            requestStream.Write(formDataBoundaryTrailerBytes, 0, formDataBoundaryTrailerBytes.Length);
          }
        }
      }

      using (System.IO.StreamReader httpResponseReader = new System.IO.StreamReader(((System.Net.HttpWebResponse)httpWebRequest.GetResponse()).GetResponseStream()))
      {
        string ret = httpResponseReader.ReadToEnd();
        if (logOperationCallback != null)
        {
          string strHeaders = "";
          if (headers != null)
          {
            foreach (var key in headers.Keys)
            {
              // Values of headers whose names end in -secret or -key, such as the transmitter key
              // and IAM client secret, are replaced by *** before logging; query parameters stay
              // visible in the logged URL.
              var value = (key.EndsWith("-secret") || key.EndsWith("-key")) ? "***" : headers[key];
              strHeaders += $"{key}={value}; ";
            }
          }
          string strContent = "";
          // The body is decoded with the platform default encoding only for the log; the bytes
          // already sent are unaffected.
          if (content != null) strContent = System.Text.Encoding.Default.GetString(content);
          logOperationCallback("*** CV Middleware request ***" + Environment.NewLine +
            $"URL: {URL}" + Environment.NewLine +
            $"Method: {method}" + Environment.NewLine +
            $"ContentType: {contentType}" + Environment.NewLine +
            $"AcceptType: {acceptType}" + Environment.NewLine +
            $"Headers: {strHeaders}" + Environment.NewLine +
            $"Content:" + Environment.NewLine + strContent + Environment.NewLine +
            $"Response:" + Environment.NewLine + ret + Environment.NewLine);
        }
        return ret;
      }
    }

    /// <summary>
    /// Builds the auth URL with the emitter tax ID and IAM client ID inserted unencoded into the
    /// query string; nothing is requested.
    /// </summary>
    public string GetAdminURL()
    {
      return $"{serverBaseAddress}/{version}/core/auth?taxId={EmitterTaxPayerID}&client_id={IAMClientID}";
    }

    /// <summary>
    /// Reads the network status without client headers, asking for JSON and sending no content
    /// type.
    /// </summary>
    public NetworkStatusResponse GetCoreNetworkStatus()
    {
      var networkStatusURL = $"{serverBaseAddress}/{version}/core/network/status";
      var payload = GetJSONResponse(Request(networkStatusURL, "GET", ContentType.Json, ContentType.NotDefined));
      var ret = new NetworkStatusResponse();
      ret.Load(payload);
      return ret;
    }

    /// <summary>
    /// Both qualify and ssl must be in the reply, or the indexer throws; each is converted to a
    /// Boolean.
    /// </summary>
    public SSLQualify GetCoreSSLQualify()
    {
      var networkStatusURL = $"{serverBaseAddress}/{version}/core/ssl-qualify";
      var payload = GetJSONResponse(Request(networkStatusURL, "GET", ContentType.Json));
      return new SSLQualify(Convert.ToBoolean(payload["qualify"]), Convert.ToBoolean(payload["ssl"]));
    }

    /// <summary>
    /// Returns the raw body unparsed and does not store it in TransmitterKey.
    /// </summary>
    public string GetCoreTransmitterKey()
    {
      var transmitterKeyURL = $"{serverBaseAddress}/{version}/core/transmitter-key";
      return Request(transmitterKeyURL, "GET");
    }

    /// <summary>
    /// Each filter is sent only when given. Dates use a four-digit year, month and day. Document
    /// types are joined with commas, so codes 1 and 2 give "1,2" and an empty list gives an empty
    /// value. Direction is sent as E or R. With no filters the request has no query string.
    /// </summary>
    public SimpleDFEResponse GetCoreDFE(List<byte> documentTypeCodes = null, IssueDirection? issueDirection = null, DateTime? authorizedDateStart = null, DateTime? authorizedDateEnd = null)
    {
      Dictionary<string, string> parameters = new Dictionary<string, string> { };

      if (authorizedDateStart != null)
        parameters.Add("AuthorizedDateStart", ((DateTime)authorizedDateStart).ToString("yyyy-MM-dd"));
      if (authorizedDateEnd != null)
        parameters.Add("AuthorizedDateEnd", ((DateTime)authorizedDateEnd).ToString("yyyy-MM-dd"));

      if (documentTypeCodes != null)
        parameters.Add("DocumentTypeCodes", String.Join(",", documentTypeCodes));
      if (issueDirection != null)
        parameters.Add("IssueDirection", (issueDirection == IssueDirection.Emission) ? "E" : "R");
      var response = Request(
        $"{serverBaseAddress}/{version}/dfe",
        "GET",
        ContentType.Json,
        ContentType.NotDefined,
        null,
        GetClientHeader(new Dictionary<string, string> { { "cv-ef-repository-code", repository.AsValuedString() } }),
        parameters
      );
      var payload = GetJSONResponse(response);
      var ret = new SimpleDFEResponse();
      ret.Load(payload);
      return ret;
    }

    /// <summary>
    /// Each element of items must carry code, description, mention and note, since ToString on a
    /// missing key throws; a reply without items makes the foreach throw.
    /// </summary>
    public List<ReasonCode> GetCoreDFEIssueReasons()
    {
      var ret = new List<ReasonCode>();
      var url = $"{serverBaseAddress}/{version}/dfe/issue-reason-code";
      var response = Request(url, "GET", ContentType.Json);
      var results = (JArray)GetJSONResponse(response)["items"];
      foreach (var result in results)
      {
        ret.Add(new ReasonCode
        {
          Code = result["code"].ToString(),
          Description = result["description"].ToString(),
          Mention = result["mention"].ToString(),
          Note = result["note"].ToString()
        });
      }
      return ret;
    }

    /// <summary>
    /// Same shape and rules as GetCoreDFEIssueReasons, read from the payment-means list.
    /// </summary>
    public List<PaymentMean> GetCoreDFEPaymentMeans()
    {
      var ret = new List<PaymentMean>();
      var url = $"{serverBaseAddress}/{version}/dfe/payment-means";
      var response = Request(url, "GET", ContentType.Json);
      var results = (JArray)GetJSONResponse(response)["items"];
      foreach (var result in results)
      {
        ret.Add(new PaymentMean
        {
          Code = result["code"].ToString(),
          Description = result["description"].ToString(),
          Mention = result["mention"].ToString(),
          Note = result["note"].ToString()
        });
      }
      return ret;
    }

    /// <summary>
    /// Same shape and rules as GetCoreDFEIssueReasons, read from the tax-exemption list.
    /// </summary>
    public List<TaxExemption> GetCoreDFETaxExemptions()
    {
      var ret = new List<TaxExemption>();
      var url = $"{serverBaseAddress}/{version}/dfe/tax-exemption-codes";
      var response = Request(url, "GET", ContentType.Json);
      var results = (JArray)GetJSONResponse(response)["items"];
      foreach (var result in results)
      {
        ret.Add(new TaxExemption
        {
          Code = result["code"].ToString(),
          Description = result["description"].ToString(),
          Mention = result["mention"].ToString(),
          Note = result["note"].ToString()
        });
      }
      return ret;
    }

    /// <summary>
    /// ID is placed in the path as given, unescaped. The reply goes through
    /// DFEResponse.Load(Dictionary), so DFE is null unless succeeded is true.
    /// </summary>
    public DFEResponse GetCoreDFE(string ID)
    {
      var url = $"{serverBaseAddress}/{version}/dfe/{ID}";
      var response = Request(
        url,
        "GET",
        ContentType.Json,
        ContentType.NotDefined,
        null,
        GetClientHeader(new Dictionary<string, string> { { "cv-ef-repository-code", repository.AsValuedString() } })
      );
      var payload = GetJSONResponse(response);
      var ret = new DFEResponse();
      ret.Load(payload);
      return ret;
    }

    /// <summary>
    /// IUD.Content must already hold the document XML; it is sent as UTF-8 in a file part named
    /// after the full identifier plus ".xml". Because the name is computed here, the IUD fields
    /// must be final before the call. A reply with responses is read by the array overload, any
    /// other reply as a single result.
    /// </summary>
    public DFEResponse PostCoreDFE(IUD IUD)
    {
      var response = Request(
        $"{serverBaseAddress}/{version}/dfe",
        "POST",
        ContentType.Json,
        ContentType.MultipartFormData,
        Encoding.UTF8.GetBytes(IUD.Content),
        GetClientHeader(new Dictionary<string, string> { { "cv-ef-repository-code", repository.AsValuedString() }, { "cv-ef-signature-type", "internally-detached" } }),
        null,
        IUD.GetFullContent() + ".xml"
      );
      var payload = GetJSONResponse(response);
      var ret = new DFEResponse();
      if (payload.ContainsKey("responses"))
        ret.Load((JArray)payload["responses"]);
      else
        ret.Load(payload);
      return ret;
    }

    /// <summary>
    /// Lists events for this repository; the reply's payload must be an array.
    /// </summary>
    public EventResponse GetCoreEvent()
    {
      var response = Request(
        $"{serverBaseAddress}/{version}/event",
        "GET",
        ContentType.Json,
        ContentType.NotDefined,
        null,
        GetClientHeader(new Dictionary<string, string> { { "cv-ef-repository-code", repository.AsValuedString() } })
      );
      var payload = GetJSONResponse(response);
      var ret = new EventResponse();
      ret.Load(payload);
      return ret;
    }

    /// <summary>
    /// Returns the raw body for one event, unparsed; the IUD goes into the path unescaped.
    /// </summary>
    public string GetCoreEventXML(string IUD)
    {
      return Request(
        $"{serverBaseAddress}/{version}/event/{IUD}",
        "GET",
        ContentType.NotDefined,
        ContentType.NotDefined,
        null,
        GetClientHeader(new Dictionary<string, string> { { "cv-ef-repository-code", repository.AsValuedString() } })
      );
    }

    /// <summary>
    /// Builds the event XML in place. Its Id and file name join the emitter country code,
    /// repository value, issue time as yyMMddHHmmss and emitter tax ID, so two events of one
    /// emitter issued in the same second share an Id. The reason element is filled from
    /// Description, escaped. FDC events add the IUD; UDN events add the year of IssueDateTime plus
    /// the LED, serie, document type and number range; NotDefined adds neither.
    /// </summary>
    public EventResponse PostCoreEvent(Event @event)
    {
      string now = $"{EmitterCountryCode}{repository.AsValuedString()}{@event.IssueDateTime:yyMMddHHmmss}{EmitterTaxPayerID}";
      string filename = now + ".xml";
      string content =
        "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" +
        $"<Event Id=\"{now}\" Version=\"1.0\" EventTypeCode=\"{@event.EventTypeCode}\" xmlns=\"urn:cv:efatura:xsd:v1.0\">" +
        $"    <EmitterTaxId CountryCode=\"{EmitterCountryCode}\">{EmitterTaxPayerID}</EmitterTaxId>" +
        $"    <IssueDateTime>{@event.IssueDateTime:yyyy-MM-ddTHH:mm:ss}</IssueDateTime>" +
        "    <IssueReasonDescription>" + SecurityElement.Escape(@event.Description) + "</IssueReasonDescription>";
      if (@event.EventTypeCode == EventTypeCode.FDC)
      {
        content += $"    <IUD>" + SecurityElement.Escape(@event.IUD) + "</IUD>";
      }
      if (@event.EventTypeCode == EventTypeCode.UDN)
      {
        content += $"    <Year>{@event.IssueDateTime.Year}</Year>" +
                     $"    <LedCode>{@event.LedCode}</LedCode>" +
                   "    <Serie>" + SecurityElement.Escape(@event.Serie) + "</Serie>" +
                   "    <DocumentTypeCode>" + @event.DocumentTypeCode.AsValuedString() + "</DocumentTypeCode>" +
                   $"    <DocumentNumberStart>{@event.DocumentNumberStart}</DocumentNumberStart>" +
                   $"    <DocumentNumberEnd>{@event.DocumentNumberEnd}</DocumentNumberEnd>";
      }
      // Called with defaults, so every event declares Online issue mode and has no Contingency
      // block.
      content += GetTransmissionXML();
      content += "</Event>";

      var response = Request(
        $"{serverBaseAddress}/{version}/event",
        "POST",
        ContentType.Json,
        ContentType.MultipartFormData,
        Encoding.UTF8.GetBytes(content),
        GetClientHeader(new Dictionary<string, string> { { "cv-ef-repository-code", repository.AsValuedString() }, { "cv-ef-signature-type", "internally-detached" } }),
        null,
        filename
      );
      var payload = GetJSONResponse(response);
      var ret = new EventResponse();
      // The reply must contain a responses array; a missing key throws KeyNotFoundException.
      ret.Load((JArray)payload["responses"]);
      return ret;
    }

    /// <summary>
    /// The new client's ID and secret use the same header names as this instance's credentials, so
    /// GetClientHeader replaces them, or drops them when empty. The request therefore carries the
    /// new client's values next to the transmitter key.
    /// </summary>
    public IAMResponse PostCoreIAM(ClientType clientType, string name, string clientID, string clientSecret)
    {
      var response = Request(
        $"{serverBaseAddress}/{version}/core/iam/client",
        "POST",
        ContentType.Json,
        ContentType.NotDefined,
        null,
        GetClientHeader(new Dictionary<string, string> { { "cv-ef-iam-client-type", clientType.ToString().ToLower() }, { "cv-ef-iam-client-name", name }, { "cv-ef-iam-client-id", clientID }, { "cv-ef-iam-client-secret", clientSecret } })
      );
      var payload = GetJSONResponse(response);
      var ret = new IAMResponse();
      ret.Load(payload);
      return ret;
    }

    /// <summary>
    /// The empty secret removes the cv-ef-iam-client-secret header entirely, and the client ID
    /// header names the client to delete instead of this instance's own.
    /// </summary>
    public IAMResponse DeleteCoreIAM(ClientType clientType, string clientID)
    {
      var response = Request(
        $"{serverBaseAddress}/{version}/core/iam/client",
        "DELETE",
        ContentType.Json,
        ContentType.NotDefined,
        null,
        GetClientHeader(new Dictionary<string, string> { { "cv-ef-iam-client-type", clientType.ToString().ToLower() }, { "cv-ef-iam-client-id", clientID }, { "cv-ef-iam-client-secret", "" } })
      );
      var payload = GetJSONResponse(response);
      var ret = new IAMResponse();
      ret.Load(payload);
      return ret;
    }

    /// <summary>
    /// LED calls send the client headers without a repository code.
    /// </summary>
    public LEDResponse GetCoreLED()
    {
      var response = Request(
        $"{serverBaseAddress}/{version}/led",
        "GET",
        ContentType.Json,
        ContentType.NotDefined,
        null,
        GetClientHeader()
      );
      var payload = GetJSONResponse(response);
      var ret = new LEDResponse();
      ret.Load(payload);
      return ret;
    }

    /// <summary>
    /// Overwrites SoftwareCode and TaxId on the caller's object before serializing, so these two
    /// fields of the passed LED change as a side effect.
    /// </summary>
    public LEDResponse PostCoreLED(LED LED)
    {
      LED.SoftwareCode = SoftwareCode;
      LED.TaxId = EmitterTaxPayerID;
      var response = Request(
        $"{serverBaseAddress}/{version}/led",
        "POST",
        ContentType.Json,
        ContentType.Json,
        Encoding.UTF8.GetBytes(LED.GetJSON()),
        GetClientHeader()
      );
      var payload = GetJSONResponse(response);
      var ret = new LEDResponse();
      ret.Load(payload);
      return ret;
    }

    /// <summary>
    /// Same overwriting as PostCoreLED; Code identifies the LED in the path and is not in the body.
    /// </summary>
    public LEDResponse PutCoreLED(LED LED)
    {
      LED.SoftwareCode = SoftwareCode;
      LED.TaxId = EmitterTaxPayerID;
      var response = Request(
        $"{serverBaseAddress}/{version}/led/{LED.Code}",
        "PUT",
        ContentType.Json,
        ContentType.Json,
        Encoding.UTF8.GetBytes(LED.GetJSON()),
        GetClientHeader()
      );
      var payload = GetJSONResponse(response);
      var ret = new LEDResponse();
      ret.Load(payload);
      return ret;
    }

    /// <summary>
    /// The code is placed in the path unescaped.
    /// </summary>
    public LEDResponse DeleteCoreLED(string LEDCode)
    {
      var response = Request(
        $"{serverBaseAddress}/{version}/led/{LEDCode}",
        "DELETE",
        ContentType.Json,
        ContentType.NotDefined,
        null,
        GetClientHeader()
      );
      var payload = GetJSONResponse(response);
      var ret = new LEDResponse();
      ret.Load(payload);
      return ret;
    }

    /// <summary>
    /// Only non-empty criteria are sent, and they go out as query parameters rather than headers,
    /// whatever the variable is called; with none, the search URL has no query string.
    /// </summary>
    public TaxPayerResponse GetCoreTaxpayer(string name = "", string taxID = "", string type = "")
    {
      var headers = new Dictionary<string, string>();
      if (!String.IsNullOrEmpty(name))
        headers.Add("Name", name);
      if (!String.IsNullOrEmpty(taxID))
        headers.Add("TaxId", taxID);
      if (!String.IsNullOrEmpty(type))
        headers.Add("Type", type);
      var response = Request(
        $"{serverBaseAddress}/{version}/taxpayer/search",
        "GET",
        ContentType.Json,
        ContentType.NotDefined,
        null,
        GetClientHeader(new Dictionary<string, string> { { "cv-ef-repository-code", repository.AsValuedString() } }),
        headers
      );
      var payload = GetJSONResponse(response);
      var ret = new TaxPayerResponse();
      ret.Load(payload);
      return ret;
    }
  }

}
