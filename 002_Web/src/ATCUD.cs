/*
 * Wraps four web service requests on document series (register, delete, list and finalize), each
 * sent through CertificationTools.TACommunicate. Each public method passes its arguments to a
 * private generator that builds the matching SOAP body fragment, escaping text values as it goes.
 * It then packs that body into a TACommunicationSettings object, together with the connection
 * fields set in the constructor and the path to that operation's response element, and returns the
 * result. The fields are read-only after construction, so calls do not depend on each other and
 * can come in any order.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Security;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Web
{
    public class ATCUD
    {
        /// <summary>
        /// Result codes grouped by range: the 2000s are named for successes, the 4000s for rejected
        /// requests, and 5000 for an unspecified error.
        /// </summary>
        public enum ResultCode
        {
            SerieRegisteredWithSuccess = 2001,
            SeriesListedWithSuccess = 2002,
            SerieDeletedWithSuccess = 2003,
            SerieFinalizedWithSuccess = 2004,
            SerieAlreadyRegistered = 4001,
            SerieRegistrationMissingInformation = 4002,
            SerieRegistrationError = 4003,
            SerieNotDeleted = 4004,
            SerieNotFinalized = 4005,
            InvalidNIF = 4043,
            InvalidDocumentClass = 4045,
            InvalidDocumentTypeForClass = 4046,
            InvalidLastUsedNumber = 4047,
            InvalidDates = 4048,
            InvalidInitialDate = 4049,
            InvalidSerieDeleteReason = 4051,
            UnspecifiedError = 5000
        }

        /// <summary>
        /// The endpoint and credentials are copied into the settings of every request this class
        /// sends.
        /// </summary>
        private readonly string url;
        private readonly string user;
        private readonly string password;
        /// <summary>
        /// Passed through unchanged as TimeZoneAddHour on every request.
        /// </summary>
        private readonly int timeZoneAddHour;
        /// <summary>
        /// Sent only in the register request, escaped, as numCertSWFatur.
        /// </summary>
        private readonly string softwareCertificationCode;

        /// <summary>
        /// Optional and null by default; it is handed to TACommunicate with each request either
        /// way.
        /// </summary>
        private readonly Action<string> logOperationCallback;

        public ATCUD(string url, string user, string password, int timeZoneAddHour, string softwareCertificationCode, Action<string> logOperationCallback = null)
        {
            this.url = url;
            this.user = user;
            this.password = password;
            this.timeZoneAddHour = timeZoneAddHour;
            this.softwareCertificationCode = softwareCertificationCode;
            this.logOperationCallback = logOperationCallback;
        }

        /// <summary>
        /// The processing medium is not a parameter: it is always
        /// CertificationTools.SerialProcessingMedium.InvoiceSoftware. The int initialSequence is
        /// widened to the long the generator takes.
        /// </summary>
        public CertificationTools.TACommunicationResult RegisterSerial(string serial, string serialType, string documentClass, string documentTypeSAFTCode, int initialSequence, DateTime serialInitialDate)
        {
            string xmlContent = this.GenerateXMLForRegisteringSerie(serial, serialType, documentClass, documentTypeSAFTCode, initialSequence, serialInitialDate, CertificationTools.SerialProcessingMedium.InvoiceSoftware);            

            // The prefixes S and ns0 in ResponseNamespaces must match the prefixes used in
            // ResponseStatusElements. The last step of that path has no prefix. If one prefix is
            // renamed, the other four request methods carry the same pair and need the same
            // change.
            CertificationTools.TACommunicationSettings settings = new CertificationTools.TACommunicationSettings()
            {
                URL = this.url,
                User = this.user,
                Password = this.password,
                TimeZoneAddHour = this.timeZoneAddHour,
                ResponseNamespaces = new List<string[]>
                    {
                        new[] {"S", "http://schemas.xmlsoap.org/soap/envelope/"},                        
                        new[] {"ns0", "http://at.gov.pt/"},				
                    },
                ResponseStatusElements = "S:Body/ns0:registarSerieResponse/registarSerieResp",
                BodyXMLContent = xmlContent,
                LogOperationCallback = logOperationCallback
            };

            return CertificationTools.TACommunicate(settings);
        }

        /// <summary>
        /// This is an instance method, unlike the other generators, because it reads
        /// softwareCertificationCode from the object.
        /// </summary>
        private string GenerateXMLForRegisteringSerie(string serial, string serialType, string documentClass, string documentType, long initialSequence, DateTime serialInitialDate, string processingMedium)
        {
            StringBuilder builder = new StringBuilder();

            // The fragment uses the S prefix without binding it, so it is only well-formed inside
            // an element that declares S. The spaces in each string are written into the body, but
            // no line breaks are.
            builder.Append("<S:Body>");
            builder.Append("   <ns0:registarSerie xmlns:ns0='http://at.gov.pt/'>");
            // Text values go through SecurityElement.Escape, which replaces the XML special
            // characters <, >, &, ' and " with entities. A serial such as A&B is therefore written
            // as A&amp;B.
            builder.Append("       <serie>" + SecurityElement.Escape(serial) + "</serie>");
            builder.Append("       <tipoSerie>" + SecurityElement.Escape(serialType) + "</tipoSerie>");
            builder.Append("       <classeDoc>" + SecurityElement.Escape(documentClass) + "</classeDoc>");
            builder.Append("       <tipoDoc>" + SecurityElement.Escape(documentType) + "</tipoDoc>");
            // Numbers and dates are formatted, not escaped. An initialSequence of 1 gives
            // <numInicialSeq>1</numInicialSeq>.
            builder.Append(string.Format("       <numInicialSeq>{0}</numInicialSeq>", initialSequence));
            // Only the date part is written, as year-month-day; the time of day in
            // serialInitialDate is dropped.
            builder.Append(string.Format("       <dataInicioPrevUtiliz>{0:yyyy-MM-dd}</dataInicioPrevUtiliz>", serialInitialDate));
            builder.Append("       <numCertSWFatur>" + SecurityElement.Escape(softwareCertificationCode) + "</numCertSWFatur>");
            builder.Append("       <meioProcessamento>" + SecurityElement.Escape(processingMedium) + "</meioProcessamento>");            
            builder.Append("   </ns0:registarSerie>");
            builder.Append("</S:Body>");

            return builder.ToString();
        }

        /// <summary>
        /// The delete reason is not taken from the caller: it is always
        /// CertificationTools.SerialDeleteReason.RegisteringError. The flag
        /// confirmedDidntUsedSerial is passed on to the body as given.
        /// </summary>
        public CertificationTools.TACommunicationResult DeleteSerial(string serial, string documentClass, string documentTypeCode, string validationCode, bool confirmedDidntUsedSerial)
        {
            string registeringError = CertificationTools.SerialDeleteReason.RegisteringError;

            string xmlContent = GenerateXMLForDeletingSerial(serial, documentClass, documentTypeCode, validationCode, registeringError, confirmedDidntUsedSerial);

            // This is the same settings shape as in RegisterSerial; only the body and the
            // anularSerie response path differ.
            CertificationTools.TACommunicationSettings settings = new CertificationTools.TACommunicationSettings()
            {
                URL = this.url,
                User = this.user,
                Password = this.password,
                TimeZoneAddHour = this.timeZoneAddHour,
                ResponseNamespaces = new List<string[]>
                    {
                        new[] {"S", "http://schemas.xmlsoap.org/soap/envelope/"},                        
                        new[] {"ns0", "http://at.gov.pt/"},				
                    },
                ResponseStatusElements = "S:Body/ns0:anularSerieResponse/anularSerieResp",
                BodyXMLContent = xmlContent,
                LogOperationCallback = logOperationCallback
            };

            return CertificationTools.TACommunicate(settings);
        }

        /// <summary>
        /// Every element is always written, so a required value that is null or empty still
        /// produces its element rather than being left out.
        /// </summary>
        private static string GenerateXMLForDeletingSerial(string serial, string documentClass, string documentType, string validationCode, string reason, bool confirmedDidntUsedSerial)
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("<S:Body>");
            builder.Append("   <ns0:anularSerie xmlns:ns0='http://at.gov.pt/'>");
            builder.Append("       <serie>" + SecurityElement.Escape(serial) + "</serie>");
            builder.Append("       <classeDoc>" + SecurityElement.Escape(documentClass) + "</classeDoc>");
            builder.Append("       <tipoDoc>" + SecurityElement.Escape(documentType) + "</tipoDoc>");
            builder.Append("       <codValidacaoSerie>" + SecurityElement.Escape(validationCode) + "</codValidacaoSerie>");
            // The reason is encoded with the AsSafeXML extension instead of
            // SecurityElement.Escape. The boolean on the next line is written through AsXML.
            builder.Append("       <motivo>" + reason.AsSafeXML() + "</motivo>");
            builder.Append("       <declaracaoNaoEmissao>" + confirmedDidntUsedSerial.AsXML() + "</declaracaoNaoEmissao>");
            builder.Append("   </ns0:anularSerie>");
            builder.Append("</S:Body>");

            return builder.ToString();
        }

        /// <summary>
        /// Every filter is optional. Calling the method with no arguments sends a consultarSeries
        /// element with no children.
        /// </summary>
        public CertificationTools.TACommunicationResult GetRegisteredSerials(string serial = null, string serialType = null, string documentClass = null, string documentTypeCode = null, string validationCode = null, DateTime? initialDate = null, DateTime? endDate = null, string status = null, string processingMedium = null)
        {            
            string xmlContent = GenerateXMLForGettingRegisteredSerials(serial, serialType, documentClass, documentTypeCode, validationCode, initialDate, endDate, status, processingMedium);

            CertificationTools.TACommunicationSettings settings = new CertificationTools.TACommunicationSettings()
            {
                URL = this.url,
                User = this.user,
                Password = this.password,
                TimeZoneAddHour = this.timeZoneAddHour,
                ResponseNamespaces = new List<string[]>
                    {
                        new[] {"S", "http://schemas.xmlsoap.org/soap/envelope/"},
                        new[] {"ns0", "http://at.gov.pt/"},
                    },
                ResponseStatusElements = "S:Body/ns0:consultarSeriesResponse/consultarSeriesResp",
                BodyXMLContent = xmlContent,
                LogOperationCallback = logOperationCallback
            };

            return CertificationTools.TACommunicate(settings);
        }

        /// <summary>
        /// Each filter is added only when it has a value. A null string and an empty string both
        /// leave the element out, and so does a DateTime? without a value. For example, passing
        /// only a serial and an endDate writes just serie and dataRegistoAte. The elements are
        /// always emitted in the order written here, whatever order the caller thinks of them in.
        /// </summary>
        private static string GenerateXMLForGettingRegisteredSerials(string serial, string serialType, string documentClass, string documentType, string validationCode, DateTime? initialDate, DateTime? endDate, string status, string processingMedium)
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("<S:Body>");
            builder.Append("   <ns0:consultarSeries xmlns:ns0='http://at.gov.pt/'>");
            if (!string.IsNullOrEmpty(serial))
            {
                builder.Append("       <serie>" + SecurityElement.Escape(serial) + "</serie>");
            }
            if (!string.IsNullOrEmpty(serialType))
            {
                builder.Append("       <tipoSerie>" + SecurityElement.Escape(serialType) + "</tipoSerie>");
            }
            if (!string.IsNullOrEmpty(documentClass))
            {
                builder.Append("       <classeDoc>" + SecurityElement.Escape(documentClass) + "</classeDoc>");
            }
            if (!string.IsNullOrEmpty(documentType))
            {
                builder.Append("       <tipoDoc>" + SecurityElement.Escape(documentType) + "</tipoDoc>");
            }
            if (!string.IsNullOrEmpty(validationCode))
            {
                // The element name here is spelled codValidacaoSerie, as in the cancel and close
                // requests; the service matches element names case-sensitively.
                builder.Append("       <codValidacaoSerie>" + SecurityElement.Escape(validationCode) + "</codValidacaoSerie>");
            }
            if (initialDate.HasValue)
            {
                // Dates here go through the AsXMLDate extension, not the yyyy-MM-dd format used in
                // the register request.
                builder.Append("       <dataRegistoDe>" + initialDate.Value.AsXMLDate() + "</dataRegistoDe>");
            }
            if (endDate.HasValue)
            {
                builder.Append("       <dataRegistoAte>" + endDate.Value.AsXMLDate() + "</dataRegistoAte>");
            }
            if (!string.IsNullOrEmpty(status))
            {
                builder.Append("       <estado>" + SecurityElement.Escape(status) + "</estado>");
            }
            if (!string.IsNullOrEmpty(processingMedium))
            {
                builder.Append("       <meioProcessamento>" + SecurityElement.Escape(processingMedium) + "</meioProcessamento>");
            }
            builder.Append("   </ns0:consultarSeries>");
            builder.Append("</S:Body>");

            return builder.ToString();
        }

        /// <summary>
        /// The reason defaults to null, in which case no justificacao element is sent. The
        /// lastUsedNumber is passed through as a long.
        /// </summary>
        public CertificationTools.TACommunicationResult FinalizeSerie(string serie, string documentClass, string documentTypeCode, string validationCode, long lastUsedNumber, string reason = null)
        {
            string xmlContent = GenerateXMLForFinalizingSerial(serie, documentClass, documentTypeCode, validationCode, lastUsedNumber, reason);

            // The response path points at finalizarSerieResponse/finalizarSerieResp; the rest of
            // the settings match the other three operations.
            CertificationTools.TACommunicationSettings settings = new CertificationTools.TACommunicationSettings()
            {
                URL = this.url,
                User = this.user,
                Password = this.password,
                TimeZoneAddHour = this.timeZoneAddHour,
                ResponseNamespaces = new List<string[]>
                    {
                        new[] {"S", "http://schemas.xmlsoap.org/soap/envelope/"},
                        new[] {"ns0", "http://at.gov.pt/"},
                    },
                ResponseStatusElements = "S:Body/ns0:finalizarSerieResponse/finalizarSerieResp",
                BodyXMLContent = xmlContent,
                LogOperationCallback = logOperationCallback
            };

            return CertificationTools.TACommunicate(settings);
        }

        /// <summary>
        /// The serie, class, type, validation code and sequence elements are always written; only
        /// justificacao is conditional.
        /// </summary>
        private static string GenerateXMLForFinalizingSerial(string serie, string documentClass, string documentTypeCode, string validationCode, long lastUsedNumber, string reason)
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("<S:Body>");
            builder.Append("   <ns0:finalizarSerie xmlns:ns0='http://at.gov.pt/'>");
            builder.Append("       <serie>" + SecurityElement.Escape(serie) + "</serie>");
            builder.Append("       <classeDoc>" + SecurityElement.Escape(documentClass) + "</classeDoc>");
            builder.Append("       <tipoDoc>" + SecurityElement.Escape(documentTypeCode) + "</tipoDoc>");
            builder.Append("       <codValidacaoSerie>" + SecurityElement.Escape(validationCode) + "</codValidacaoSerie>");
            // A lastUsedNumber of 125 gives <seqUltimoDocEmitido>125</seqUltimoDocEmitido>.
            builder.Append(string.Format("       <seqUltimoDocEmitido>{0}</seqUltimoDocEmitido>", lastUsedNumber));
            // A reason that is null or empty is treated as absent, the same way the filters in the
            // list request are.
            if (!string.IsNullOrEmpty(reason))
            {
                builder.Append("       <justificacao>" + SecurityElement.Escape(reason) + "</justificacao>");
            }
            builder.Append("   </ns0:finalizarSerie>");
            builder.Append("</S:Body>");

            return builder.ToString();
        }

    }
}
