/*
 * Groups XML helpers used by the rest of the program: XSD validation that records its outcome on
 * the instance, culture-aware conversion between numbers or dates and their XML text, typed reads
 * of child elements and attributes with fallback values, text cleaning and element creation, and
 * saving a document to a uniquely named temporary file. Validate resets and then fills
 * LastException and listLastValidationErrors, and GetFormattedError reads them afterwards, so one
 * instance holds the result of its latest validation only. The typed Get methods resolve an XPath
 * under a node and return a caller-chosen value when the element is missing, unparsable or zero.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using System.Runtime.InteropServices;

using static Web.ResourceTools;

namespace Web
{
    /// <summary>
    /// <para>Cette classe regroupe une série d'outils en rapport avec le format XML.</para>
    /// <para>Elle contient en outre deux propriétés permettant de stocker la dernière Exception renvoyée, ainsi qu'un tableau de chaînes 
    /// contenant la dernière liste d'erreurs de validation de document XML.</para>
    /// </summary>
    public class XMLTools
    {
        /// <summary>
        /// Permet d'obtenir la dernière erreur d'exception survenue
        /// </summary>
        public Exception LastException;

        /// <summary>
        /// Construit une nouvelle instance de la classe XMLTools.
        /// </summary>
        public XMLTools()
        {
        }

        /// <summary>
        /// Vérifie si le contenu d'un fichier XML respecte la structure décrite par un fichier XSD.
        /// </summary>
        /// <param name="XMLFilename">Le chemin complet du fichier XML.</param>
        /// <param name="XSDFilename">Le chemin complet du fichier XSD.</param>
        /// <returns>True si le fichier XML est conforme au schéma XSD.</returns>
        public bool Validate(string XMLFilename, string XSDFilename)
        {
            // Shortcut for a file path with no root-element check and the schema's own target
            // namespace.
            return Validate(eXMLValidationContentType.XMLFilename, XMLFilename, XSDFilename, false);
        }

        /// <summary>
        /// Vérifie si un contenu XML respecte la structure décrite par un fichier XSD.
        /// </summary>
        /// <param name="ContentType">Les données définissant le contenu à valider sont un fichier, un contenu brut ou une chaine</param>
        /// <param name="XMLContent">Contenu XML ou chemin complet du fichier XML.</param>
        /// <param name="XSDFilename">Le chemin complet du fichier XSD.</param>
        /// <param name="ValidateRootElement">Indique s'il faut valider le nom de l'élément racine.</param>
        /// <param name="targetNamespace">Namespace XML </param>
        /// <returns>True si le fichier XML est conforme au schéma XSD.</returns>
        public bool Validate(eXMLValidationContentType ContentType, string XMLContent, string XSDFilename, bool ValidateRootElement = false, string targetNamespace = null)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // No resolver is set, so external resources referenced by the document are not fetched
            // while loading.
            xmlDocument.XmlResolver = null;
            XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
            // Runs before the try block, so a missing or invalid XSD is thrown to the caller and
            // not stored in LastException.
            xmlReaderSettings.Schemas.Add(targetNamespace, XSDFilename);
            xmlReaderSettings.ValidationType = ValidationType.Schema;
            xmlReaderSettings.ValidationEventHandler += new ValidationEventHandler(ValidationHandler);

            //Réinitialisation de toutes les valeurs du "journal" de validation du document XML ou XSD
            listLastValidationErrors.Clear();
            // Cleared together with the error list so both always describe the current call.
            LastException = null;

            try
            {
                // A ContentType matching neither branch leaves the document empty before it is
                // read.
                if (ContentType == eXMLValidationContentType.XMLFilename)
                    xmlDocument.Load(XMLContent); //Chargement du document à partir d'un fichier
                else if (ContentType == eXMLValidationContentType.XMLContent)
                    xmlDocument.LoadXml(XMLContent); //Chargement du document à partir d'une chaine

                // The loaded document is re-read through a validating reader; reading to the end
                // raises every schema error through ValidationHandler.
                XmlReader xmlReader = XmlReader.Create(new StringReader(xmlDocument.InnerXml), xmlReaderSettings);
                while (xmlReader.Read());

                //Validation de l'élément racine
                if (ValidateRootElement)
                {
                    // The XSD is loaded a second time as plain XML only to read the first declared
                    // element's name.
                    XmlDocument sCN = new XmlDocument();
                    sCN.Load(XSDFilename);

                    //Validation du nom de l'élément racine
                    string sRootElement = xmlDocument.DocumentElement.Name;
                    // The XML root must carry the prefix "x": an XSD whose first child declares
                    // name="Invoice" requires a root named "x:Invoice". The XSD root's first child
                    // must be that declaration.
                    string sRootElementXSD = "x:" + sCN.DocumentElement.FirstChild.Attributes["name"].Value;
                    if (sRootElement != sRootElementXSD) throw new Exception(string.Format("Invalid root element {0}, expecting {1}", sRootElement, sRootElementXSD));
                }
            }
            catch (Exception e)
            {
                LastException = e;
            }
            // True only when no validation message was collected and no exception was caught,
            // including the root-name mismatch.
            return (!listLastValidationErrors.Any() && LastException == null);
        }
        /// <summary>
        /// Liste des erreurs de validation
        /// </summary>
        public List<string> listLastValidationErrors = new List<string>();

        /// <summary>
        /// Evènement rempli lors de la lecture d'un XML 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void ValidationHandler(object sender, ValidationEventArgs args)
        {
            // Every message delivered to the handler counts as a failure in Validate.
            listLastValidationErrors.Add(args.Message);
        }

        /// <summary>
        /// Obtient la liste formatée des erreurs de validation
        /// </summary>
        /// <returns>chaine contenant les erreurs de validation</returns>
        public string GetFormattedError()
        {
            // An exception takes precedence: its message and, if present, the inner message on a
            // second line; otherwise one "- " line per validation error, each ending with a
            // newline; an empty string when neither exists.
            string sErrors = "";
            if (LastException != null)
            {
                sErrors = LastException.Message;
                if (LastException.InnerException != null)
                    sErrors += System.Environment.NewLine + LastException.InnerException.Message;
            }
            else if (listLastValidationErrors.Any())
            {
                foreach (string sError in listLastValidationErrors)
                {
                    sErrors += "- " + sError + System.Environment.NewLine;
                }
            }
            return sErrors;
        }

        #region "Methods for formatting XML tag values"
        /// <summary>
        /// Rounds to 2 decimals by default.
        /// </summary>
        public string ConvertDecimalToXML(decimal Value)
        {
            return ConvertDecimalToXML(Value, true);
        }
        /// <summary>
        /// The current culture's currency decimal separator is replaced with "." so XML gets a dot
        /// whatever the culture.
        /// </summary>
        public string ConvertDecimalToXML(decimal Value, byte decimals)
        {
            return Global.GetFormatedValue(Value, decimals).Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, ".");
        }
        public string ConvertDecimalToXML(decimal Value, bool round)
        {
            // With round false and a French culture, 12.5 is written "12,5" by ToString and
            // becomes "12.5".
            if (round)
                return Global.GetFormatedValue(Value, 2).Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, ".");
            else
                return Value.ToString().Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, ".");
        }
        public string ConvertDoubleToXML(double Value)
        {
            // The float and double writers use the same separator swap as the decimal writer.
            return Value.ToString().Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, ".");
        }
        public string ConvertFloatToXML(float Value)
        {
            return Value.ToString().Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, ".");
        }
        public string ConvertIntegerToXML(int Value)
        {
            return Value.ToString();
        }

        /// <summary>
        /// Converti une date en format ISO; 2004-08-05T13:15:30
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public string ConvertDateTimeToXML(DateTime Value)
        {
            // Each part is zero-padded by hand, so the output has no fraction or time zone and
            // does not depend on the culture.
            return string.Format("{0:0000}-{1:00}-{2:00}T{3:00}:{4:00}:{5:00}", Value.Year, Value.Month, Value.Day, Value.Hour, Value.Minute, Value.Second);
        }

        /// <summary>
        /// Converti une date en format ISO; 2004-08-05
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public string ConvertDateToXML(DateTime Value)
        {
            return string.Format("{0:0000}-{1:00}-{2:00}", Value.Year, Value.Month, Value.Day);
        }
        #endregion
        #region "Method for converting XML value to number"
        public decimal? ConvertXMLToDecimal(string XMLDecimal)
        {
            decimal Value;
            // Reverse of the writers: "." is turned into the culture's separator before a
            // current-culture parse, so "12.5" parses in a French culture; unparsable text gives
            // null. The argument must not be null, since Replace is called on it.
            if (decimal.TryParse(XMLDecimal.Replace(".", System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator), out Value))
                return Value;
            else
                return null;
        }
        public double? ConvertXMLToDouble(string XMLDouble)
        {
            double Value;
            if (double.TryParse(XMLDouble.Replace(".", System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator), out Value))
                return Value;
            else
                return null;
        }
        public float? ConvertXMLToFloat(string XMLFloat)
        {
            float Value;
            if (float.TryParse(XMLFloat.Replace(".", System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator), out Value))
                return Value;
            else
                return null;
        }
        #endregion
        #region "Method for getting node values from XMLDocument"
        /// <summary>
        /// ValueIfZero of 0 makes zero come back as 0, and missing or invalid text gives null.
        /// </summary>
        public int? GetInt(XmlNode node, string ElementName) => GetInt(node, ElementName, 0);

        public int? GetInt(XmlNode node, string ElementName, int? ValueIfZero) => GetInt(node, ElementName, ValueIfZero, null);

        public int? GetInt(XmlNode node, string ElementName, int? ValueIfZero, int? ValueIfInvalidOrNull)
        {
            XmlNode tNode;
            tNode = node.SelectSingleNode(ElementName);
            if (tNode != null)
            {
                int Value;
                if (int.TryParse(tNode.InnerText, out Value))
                {
                    // E.g. <Qty>0</Qty> read with ValueIfZero 1 gives 1; passing null for
                    // ValueIfZero keeps the parsed 0.
                    if (ValueIfZero != null && Value == 0) return ValueIfZero;
                    return Value;
                }
            }
            return ValueIfInvalidOrNull;
        }
        public long? GetLong(XmlNode node, string ElementName) => GetLong(node, ElementName, 0);

        public long? GetLong(XmlNode node, string ElementName, long? ValueIfZero) => GetLong(node, ElementName, ValueIfZero, null);

        public long? GetLong(XmlNode node, string ElementName, long? ValueIfZero, long? ValueIfInvalidOrNull)
        {
            XmlNode tNode;
            tNode = node.SelectSingleNode(ElementName);
            if (tNode != null)
            {
                long Value;
                if (long.TryParse(tNode.InnerText, out Value))
                {
                    if (ValueIfZero != null && Value == 0) return ValueIfZero;
                    return Value;
                }
            }
            return ValueIfInvalidOrNull;
        }
        public byte? GetByte(XmlNode node, string ElementName) => GetByte(node, ElementName, 0);

        public byte? GetByte(XmlNode node, string ElementName, byte? ValueIfZero) => GetByte(node, ElementName, ValueIfZero, null);

        public byte? GetByte(XmlNode node, string ElementName, byte? ValueIfZero, byte? ValueIfInvalidOrNull)
        {
            XmlNode tNode;
            tNode = node.SelectSingleNode(ElementName);
            if (tNode != null)
            {
                byte Value;
                if (byte.TryParse(tNode.InnerText, out Value))
                {
                    if (ValueIfZero != null && Value == 0) return ValueIfZero;
                    return Value;
                }
            }
            return ValueIfInvalidOrNull;
        }
        public double? GetDouble(XmlNode node, string ElementName) => GetDouble(node, ElementName, 0.0);

        public double? GetDouble(XmlNode node, string ElementName, double? ValueIfZero) => GetDouble(node, ElementName, ValueIfZero, null);

        public double? GetDouble(XmlNode node, string ElementName, double? ValueIfZero, double? ValueIfInvalidOrNull)
        {
            XmlNode tNode = node.SelectSingleNode(ElementName);
            if (tNode != null)
            {
                // Unlike the integer readers, doubles, floats and decimals go through the XML
                // converters, so they expect "." as decimal separator.
                double? value = ConvertXMLToDouble(tNode.InnerText);
                if (value != null)
                {
                    if (ValueIfZero != null && value.Value == 0) return ValueIfZero;
                    return value;
                }
            }
            return ValueIfInvalidOrNull;
        }
        public float? GetFloat(XmlNode node, string ElementName) => GetFloat(node, ElementName, 0.0f);

        public float? GetFloat(XmlNode node, string ElementName, float? ValueIfZero) => GetFloat(node, ElementName, ValueIfZero, null);

        public float? GetFloat(XmlNode node, string ElementName, float? ValueIfZero, float? ValueIfInvalidOrNull)
        {
            XmlNode tNode = node.SelectSingleNode(ElementName);
            if (tNode != null)
            {
                float? value = ConvertXMLToFloat(tNode.InnerText);
                if (value != null)
                {
                    if (ValueIfZero != null && value.Value == 0) return ValueIfZero;
                    return value;
                }
            }
            return ValueIfInvalidOrNull;
        }
        /// <summary>
        /// default(decimal) is 0, so zero is returned as zero here.
        /// </summary>
        public decimal? GetDecimal(XmlNode node, string ElementName) => GetDecimal(node, ElementName, default(decimal));

        public decimal? GetDecimal(XmlNode node, string ElementName, decimal? ValueIfZero) => GetDecimal(node, ElementName, ValueIfZero, null);

        public decimal? GetDecimal(XmlNode node, string ElementName, decimal? ValueIfZero, decimal? ValueIfInvalidOrNull)
        {
            XmlNode tNode = node.SelectSingleNode(ElementName);
            if (tNode != null)
            {
                var value = ConvertXMLToDecimal(tNode.InnerText);
                if (value != null)
                {
                    if (ValueIfZero != null && value.Value == 0) return ValueIfZero;
                    return value;
                }
            }
            return ValueIfInvalidOrNull;
        }
        public string GetString(XmlNode node, string ElementName) => GetString(node, ElementName, "");

        public string GetString(XmlNode node, string ElementName, string ContentIfEmpty) => GetString(node, ElementName, ContentIfEmpty, null);

        /// <summary>
        /// An element with empty text gives ContentIfEmpty ("" in the short overloads) and a
        /// missing one gives ContentIfInexistent (null); InnerText joins the text of all
        /// descendants.
        /// </summary>
        public string GetString(XmlNode node, string ElementName, string ContentIfEmpty, string ContentIfInexistent)
        {
            XmlNode tNode;
            tNode = node.SelectSingleNode(ElementName);
            if (tNode != null)
            {
                if (string.IsNullOrEmpty(tNode.InnerText))
                    return ContentIfEmpty;
                return tNode.InnerText;
            }
            else
                return ContentIfInexistent;
        }
        public bool? GetBoolean(XmlNode node, string ElementName) => GetBoolean(node, ElementName, null);

        public bool? GetBoolean(XmlNode node, string ElementName, bool? ValueIfInvalidNull)
        {
            XmlNode tNode;
            tNode = node.SelectSingleNode(ElementName);
            if (tNode != null)
            {
                // "1" and "0" are accepted before bool.TryParse, which takes "true" and "false" in
                // any case; other text falls back to ValueIfInvalidNull.
                if (tNode.InnerText == "1")
                    return true;
                else if (tNode.InnerText == "0")
                    return false;
                else
                {
                    bool Value;
                    if (bool.TryParse(tNode.InnerText, out Value))
                        return Value;
                }
            }
            return ValueIfInvalidNull;
        }
        public DateTime? GetDateTime(XmlNode node, string ElementName) => GetDateTime(node, ElementName, null);

        public DateTime? GetDateTime(XmlNode node, string ElementName, DateTime? ValueIfInvalidNull)
        {
            XmlNode tNode;
            tNode = node.SelectSingleNode(ElementName);
            if (tNode != null)
            {
                DateTime Value;
                if (DateTime.TryParse(tNode.InnerText, out Value))
                    return Value;
            }
            return ValueIfInvalidNull;
        }
        /// <summary>
        /// Méthode pour valider l'existence d'une balise
        /// Utilisable dans une section d'un IF pour éviter d'avoir des variables à null
        /// </summary>
        /// <param name="node">Noeud</param>
        /// <param name="ElementName">Nom de la section du noeud</param>
        /// <returns></returns>
        public bool ExistsElement(XmlNode node, string ElementName)
        {
            XmlNode tNode;
            tNode = node.SelectSingleNode(ElementName);
            if (tNode != null)
                return true;
            else
                return false;
        }
        public string GetSafeContent(string Content, int? MaxLength = null, int? MinLength = null)
        {
            if (!string.IsNullOrEmpty(Content))
            {
                // Trimming happens only when MinLength is null, so the space padding added below
                // is kept.
                if (MinLength == null) Content = Content.Trim();
                Content = Content.Replace("&", "");
                Content = Content.Replace("<", "");
                Content = Content.Replace(">", "");
                // "&", "<" and ">" are removed before truncating, so MaxLength counts the cleaned
                // text: "  A&B  " with MaxLength 2 gives "AB".
                if (MaxLength != null && Content.Length > MaxLength.Value)
                    Content = Content.Substring(0, MaxLength.Value);
                if (MinLength != null && Content.Length < MinLength.Value)
                    Content += new string(' ', MinLength.Value - Content.Length);
            }
            else
            {
                Content = "";
            }
            return Content;

        }
        public string GetSafeContentOrUnknown(cResource Resource, string Content, int? MaxLength = null, int? MinLength = null)
        {
            // Whitespace-only output, including text that is all padding, is replaced by the
            // "ExportSAFTUnknown" resource text, which is not trimmed, truncated or padded.
            var originalContent = GetSafeContent(Content, MaxLength, MinLength);
            if (String.IsNullOrWhiteSpace(originalContent))
            {
                return Resource.GetString("ExportSAFTUnknown");
            }
            return originalContent;

        }
        public string GetSafeXML(string Content, int? MaxLength = null, int? MinLength = null)
        {
            if (!string.IsNullOrEmpty(Content))
            {
                if (MinLength == null) Content = Content.Trim();
                if (MaxLength != null && Content.Length > MaxLength.Value)
                    Content = Content.Substring(0, MaxLength.Value);
                if (MinLength != null && Content.Length < MinLength.Value)
                    Content += new string(' ', MinLength.Value - Content.Length);
                // Length limits and padding apply to the text before AsSafeXML; unlike
                // GetSafeContent, no characters are removed first.
                Content = Content.AsSafeXML();
            }
            else
            {
                Content = "";
            }
            return Content;

        }
        /// <summary>
        /// Indique si un attribut existe dans un élément donné
        /// </summary>
        /// <param name="node">constante XMLElement</param>
        /// <param name="AttributeName">Nom à vérifier pour la valeur, ex : "id"</param>
        /// <returns></returns>
        public bool ExistsAttribute(XmlNode node, string AttributeName)
        {
            return node.Attributes[AttributeName] != null;
        }
        /// <summary>
        /// Méthode pour récupérer la valeur d'un attribut dans un noeud
        /// </summary>
        /// <param name="node">Noeud XML</param>
        /// <param name="AttributeName">Nom à vérifier pour la valeur, ex : "id"</param>
        /// <returns></returns>
        public string GetAttributeValue(XmlNode node, string AttributeName)
        {
            // A missing attribute gives "" rather than null.
            if (node.Attributes[AttributeName] != null)
                return node.Attributes[AttributeName].Value;
            return "";
        }
        #endregion

        #region "Methods for getting node values of an XMLElement"
        /// <summary>
        /// Méthode pour récupérer la valeur d'une élément string
        /// </summary>
        /// <param name="element">constante XMLElement</param>
        /// <returns></returns>
        public string GetStringValue(XmlElement element)
        {
            // Any exception, such as a null element, is swallowed and null returned.
            try
            {
                return element.InnerText;
            }
            catch
            {
            }
            return null;
        }
        /// <summary>
        /// Méthode pour récupérer la valeur d'une élément decimal
        /// </summary>
        /// <param name="element">constante XMLElement</param>
        /// <returns></returns>
        public decimal? GetDecimalValue(XmlElement element)
        {
            try
            {
                // Text that does not parse also yields null, through ConvertXMLToDecimal.
                return ConvertXMLToDecimal(element.InnerText);
            }
            catch
            {
            }
            return null;
        }
        /// <summary>
        /// Méthode pour récupérer la valeur d'un élément date
        /// </summary>
        /// <param name="element">constante XMLElement</param>
        /// <returns></returns>
        public DateTime? GetDateTimeValue(XmlElement element)
        {
            try
            {
                DateTime Value;
                if (DateTime.TryParse(element.InnerText, out Value))
                    return Value;
            }
            catch
            {
            }
            return null;
        }
        /// <summary>
        /// Méthode pour récupérer la valeur d'un élément booléen
        /// </summary>
        /// <param name="element">constante XMLElement</param>
        /// <returns></returns>
        public bool? GetBooleanValue(XmlElement element)
        {
            try
            {
                if (element.InnerText == "1")
                    return true;
                if (element.InnerText == "0")
                    return false;
                bool Value;
                if (bool.TryParse(element.InnerText, out Value))
                    return Value;
            }
            catch
            {
            }
            return null;
        }
        #endregion

        #region "XML Element & Save"
        public XmlElement CreateElement(XmlDocument xmlDoc, string name, string content, bool UseCDATA)
        {
            // The content is placed in a real CDATA section child node, so it is not escaped.
            if (UseCDATA && !string.IsNullOrEmpty(content))
            {
                // The element is built with no text and the content added as a CDATA section
                // child, so its characters are written unescaped.
                XmlElement xmlCDataElt = CreateElement(xmlDoc, name, "", null);
                xmlCDataElt.AppendChild(xmlDoc.CreateCDataSection(content));
                return xmlCDataElt;
            }
            return CreateElement(xmlDoc, name, content, null);
        }
        public XmlElement CreateElement(XmlDocument xmlDoc, string Name, string Content = "", string[][] Attributes = null)
        {
            XmlElement xmlElt = xmlDoc.CreateElement(Name);
            if (!string.IsNullOrEmpty(Content))
                xmlElt.InnerText = Content;
            if (Attributes != null)
            {
                // Each inner array supplies the attribute name at [0] and its value at [1], e.g.
                // {"id","5"} sets id="5".
                foreach (string[] att in Attributes)
                    xmlElt.SetAttribute(att[0], att[1]);
            }
            return xmlElt;
        }
        /// <summary>
        /// Builds only the CDATA markup as text.
        /// </summary>
        public string CDATA(string Content)
        {
            return string.Format("<![CDATA[{0}]]>", Content);
        }
        public string SaveXMLToTemporaryFile(WebUIBasePage Page, XmlDocument xmlDoc, int? CompanyNumber)
        {
            //Save in temporary directory
            string filename, FullPath = "";
            try
            {
                int i = 0;
                do
                {
                    // Names follow yyyyMMddHHmmss_N.xml; the clock is read again and N increased
                    // until a free name is found in the temporary folder, and a null CompanyNumber
                    // uses folder number 0.
                    filename = string.Format("{0:yyyyMMddHHmmss}_{1}.xml", DateTime.Now, i++);
                    FullPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, CompanyNumber ?? 0, filename);
                }
                while (File.Exists(FullPath));
                xmlDoc.Save(FullPath);
            }
            catch (Exception Ex)
            {
                // Failures are only logged, as a warning, and only when a page with a log is
                // given.
                if (Page != null && Page.LogTools != null)
                    Page.LogTools.Add(LogTools.eType.Warning, Page.CompanyResource.GetString("ErrorSavingXMLToTemporaryFile"), Global.GetFormatedException(Ex));
            }
            // The last computed path, or "" if none was computed, is returned even when saving
            // failed.
            return FullPath;
        }
        #endregion
    }
}
