// Stand-in for the tax authority's series web service (the "series" address of a company's tax
// authority settings): it listens on 127.0.0.1 (--port, default 2422) and answers the SOAP
// requests that the site sends it (consultarSeries, registarSerie, anularSerie, finalizarSerie,
// in the http://at.gov.pt/ namespace), keeping in memory the series that each tax payer
// registers. It plays the authority's key: --key names the PEM file of the private key whose
// certificate the site holds as the authority's public key certificate. A request's security
// header carries the user ("tax payer ID/user number"), its nonce (the random key, encrypted
// with that public key) and its password and creation time (encrypted with the random key);
// the accounts that it accepts are given as --account "tax payer ID/user number=password". A
// user that is not an account, a password that is not the account's, or any other operation is
// refused with a SOAP fault. Each request is written out with its answer.
using System.Globalization;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

// Arguments are read once, pairing each flag with the argument after it, so a flag given last with
// no value is ignored; without --key the key is a fresh random one. Requests are then served one
// at a time by the endless loop, which alone reads and changes the shared list of series: each is
// authenticated, then dispatched by the local name of the body's element. Its answer wraps the
// InfoSerie elements and the result code in an element named after the operation. Only the four
// caught exception types become a fault with status 500; any other ends the program.
int port = 2422;
var key = RSA.Create();
var accounts = new Dictionary<string, string>();
for (int i = 0; i < args.Length - 1; i++)
{
    if (args[i] == "--port")
    {
        port = int.Parse(args[i + 1]);
    }
    else if (args[i] == "--key")
    {
        key.ImportFromPem(File.ReadAllText(args[i + 1]));
    }
    else if (args[i] == "--account")
    {
        accounts[args[i + 1].Substring(0, args[i + 1].IndexOf('='))] = args[i + 1].Substring(args[i + 1].IndexOf('=') + 1);
    }
}

const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
const string Security = "http://schemas.xmlsoap.org/ws/2002/12/secext";
const string At = "http://at.gov.pt/";
var series = new List<Dictionary<string, string>>();
var random = new Random();

var listener = new HttpListener();
listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
listener.Start();
Console.WriteLine("Tax authority stand-in listening on 127.0.0.1:" + port);

while (true)
{
    HttpListenerContext context = listener.GetContext();
    string answer;
    int status = 200;
    string log;
    try
    {
        var request = new XmlDocument();
        request.Load(context.Request.InputStream);
        var names = new XmlNamespaceManager(request.NameTable);
        names.AddNamespace("S", Soap);
        names.AddNamespace("wss", Security);
        string Token(string name) => request.SelectSingleNode("/S:Envelope/S:Header/wss:Security/wss:UsernameToken/wss:" + name, names)?.InnerText ?? "";
        // A value of the security header: encrypted (AES, ECB) with the random key of the nonce.
        string Decrypt(string value)
        {
            var aes = Aes.Create();
            aes.Key = key.Decrypt(Convert.FromBase64String(Token("Nonce")), RSAEncryptionPadding.Pkcs1);
            return Encoding.UTF8.GetString(aes.DecryptEcb(Convert.FromBase64String(value), PaddingMode.PKCS7));
        }
        string user = Token("Username");
        XmlElement operation = request.SelectSingleNode("/S:Envelope/S:Body/*", names) as XmlElement;
        log = (operation?.LocalName ?? "(no operation)") + " " + user;
        if (!accounts.ContainsKey(user) || Decrypt(Token("Password")) != accounts[user] || !DateTime.TryParse(Decrypt(Token("Created")), out DateTime _))
        {
            throw new InvalidOperationException("Authentication failed for " + user);
        }
        if (operation == null || operation.NamespaceURI != At)
        {
            throw new InvalidOperationException("Operation not served: " + operation?.Name);
        }
        string taxPayer = user.Split('/')[0];
        string Field(string name) => operation[name]?.InnerText ?? "";
        var result = new StringBuilder();
        int code;
        string message;
        switch (operation.LocalName)
        {
            case "consultarSeries":
                var found = series.Where(s => s["nifComunicou"] == taxPayer
                    && (Field("serie") == "" || s["serie"] == Field("serie"))
                    && (Field("tipoSerie") == "" || s["tipoSerie"] == Field("tipoSerie"))
                    && (Field("classeDoc") == "" || s["classeDoc"] == Field("classeDoc"))
                    && (Field("tipoDoc") == "" || s["tipoDoc"] == Field("tipoDoc"))
                    && (Field("codValidacaoSerie") == "" || s["codValidacaoSerie"] == Field("codValidacaoSerie"))
                    && (Field("estado") == "" || s["estado"] == Field("estado"))
                    && (Field("meioProcessamento") == "" || s["meioProcessamento"] == Field("meioProcessamento"))
                    && (Field("dataRegistoDe") == "" || string.CompareOrdinal(s["dataRegisto"], Field("dataRegistoDe")) >= 0)
                    && (Field("dataRegistoAte") == "" || string.CompareOrdinal(s["dataRegisto"].Substring(0, 10), Field("dataRegistoAte").Substring(0, Math.Min(10, Field("dataRegistoAte").Length))) <= 0)).ToList();
                found.ForEach(s => result.Append(InfoSerie(s)));
                code = 2002;
                message = found.Count + " series listed";
                break;
            case "registarSerie":
                string[] required = { "serie", "tipoSerie", "classeDoc", "tipoDoc", "numInicialSeq", "dataInicioPrevUtiliz", "numCertSWFatur", "meioProcessamento" };
                DateTime start;
                if (required.Any(name => Field(name) == ""))
                {
                    code = 4002;
                    message = "Missing: " + string.Join(", ", required.Where(name => Field(name) == ""));
                }
                else if (!long.TryParse(Field("numInicialSeq"), out long first) || first < 1)
                {
                    code = 4047;
                    message = "Invalid initial sequence number";
                }
                else if (!DateTime.TryParseExact(Field("dataInicioPrevUtiliz"), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out start))
                {
                    code = 4049;
                    message = "Invalid initial date";
                }
                else if (series.Any(s => s["nifComunicou"] == taxPayer && s["serie"] == Field("serie") && s["classeDoc"] == Field("classeDoc") && s["tipoDoc"] == Field("tipoDoc") && s["estado"] != "N"))
                {
                    code = 4001;
                    message = "Series already registered";
                }
                else
                {
                    var serie = required.ToDictionary(name => name, Field);
                    string now = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                    serie["codValidacaoSerie"] = new string(Enumerable.Range(0, 8).Select(n => "ABCDEFGHJKLMNPQRSTUVWXYZ23456789"[random.Next(32)]).ToArray());
                    serie["dataRegisto"] = now;
                    serie["estado"] = "A";
                    serie["dataEstado"] = now;
                    serie["nifComunicou"] = taxPayer;
                    series.Add(serie);
                    result.Append(InfoSerie(serie));
                    code = 2001;
                    message = "Series registered";
                }
                break;
            case "anularSerie":
            case "finalizarSerie":
                bool delete = operation.LocalName == "anularSerie";
                var registered = series.FirstOrDefault(s => s["nifComunicou"] == taxPayer && s["serie"] == Field("serie") && s["classeDoc"] == Field("classeDoc")
                    && s["tipoDoc"] == Field("tipoDoc") && s["codValidacaoSerie"] == Field("codValidacaoSerie") && s["estado"] == "A");
                if (registered == null)
                {
                    code = delete ? 4004 : 4005;
                    message = "No active series with that validation code";
                }
                else
                {
                    registered["estado"] = delete ? "N" : "F";
                    registered["dataEstado"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                    registered[delete ? "motivoEstado" : "justificacao"] = delete ? Field("motivo") : Field("justificacao");
                    result.Append(InfoSerie(registered));
                    code = delete ? 2003 : 2004;
                    message = delete ? "Series cancelled" : "Series finalized";
                }
                break;
            default:
                throw new InvalidOperationException("Operation not served: " + operation.Name);
        }
        result.AppendFormat("<infoResultOper><codResultOper>{0}</codResultOper><msgResultOper>{1}</msgResultOper></infoResultOper>", code, SecurityElement.Escape(message));
        answer = string.Format("<S:Envelope xmlns:S='{0}'><S:Body><ns0:{1}Response xmlns:ns0='{2}'><{1}Resp>{3}</{1}Resp></ns0:{1}Response></S:Body></S:Envelope>", Soap, operation.LocalName, At, result);
        log += " -> " + code + " " + message;
    }
    catch (Exception exception) when (exception is InvalidOperationException || exception is XmlException || exception is CryptographicException || exception is FormatException)
    {
        status = 500;
        answer = string.Format("<SOAP-ENV:Envelope xmlns:SOAP-ENV='{0}'><SOAP-ENV:Body><SOAP-ENV:Fault><faultcode>SOAP-ENV:Client</faultcode><faultstring>{1}</faultstring></SOAP-ENV:Fault></SOAP-ENV:Body></SOAP-ENV:Envelope>", Soap, SecurityElement.Escape(exception.Message));
        log = "fault: " + exception.Message;
    }
    Console.WriteLine(log);
    byte[] body = Encoding.UTF8.GetBytes("<?xml version='1.0' encoding='UTF-8'?>" + answer);
    context.Response.StatusCode = status;
    context.Response.ContentType = "text/xml; charset=utf-8";
    context.Response.OutputStream.Write(body, 0, body.Length);
    context.Response.Close();
}

static string InfoSerie(Dictionary<string, string> serie)
{
    var xml = new StringBuilder("<infoSerie>");
    foreach (string name in new[] { "serie", "tipoSerie", "classeDoc", "tipoDoc", "numInicialSeq", "dataInicioPrevUtiliz", "meioProcessamento", "numCertSWFatur", "codValidacaoSerie", "dataRegisto", "estado", "motivoEstado", "justificacao", "dataEstado", "nifComunicou" })
    {
        if (serie.TryGetValue(name, out string value))
        {
            xml.AppendFormat("<{0}>{1}</{0}>", name, SecurityElement.Escape(value));
        }
    }
    return xml.Append("</infoSerie>").ToString();
}
