/*
 * Sends a single document to the tax authority web service straight away, queues it for a later
 * attempt, or does both, and records each attempt against the document in the company database. It
 * also writes an HTML access map that crosses each option with each active user group: menu
 * entries from the menu file, webservice methods, API endpoints, document types, service zones,
 * and payment types per zone. For each pair the map ticks the read, edit, insert and delete rights
 * the group holds. Options are first flattened into an ordered list where each item carries its
 * ancestor chain and a leaf count, and the writer turns these into row and column spans. Two small
 * classes collect the reasons records were not imported, with one entry per reason code.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http.Headers;
using System.Text;
using System.Transactions;
using System.Xml;
using ValleBex;
using DorneTia;
using Web.API.Controller;
using Web.API.Model;
using static Web.WebUIBaseDefinitions;
using static Web.WebUIBasePage;
using static Web.Global;

namespace Web.BusinessFunctions
{
    public partial class BFImportExport
    {
        #region TR
        /// <summary>
        /// Nothing is sent or queued unless a transport user and password are configured. Nothing
        /// happens either when the document's SAFT code has no SAFT document for the certification
        /// country, and then the result comes back with no error message. Imediat tries the web
        /// service now and Queue only schedules. ImediatAndQueue tries now and schedules a retry
        /// only when the immediate attempt did not succeed.
        /// </summary>
        public cTACommunicationResult TACommunicateDocument(eTACommunicationType TACommunicationType, ValleBex.Company Company, DorneTia.DocumentHeader DocumentHeader,
            ResourceTools.cResource Resource, Action<string> logOperationCallback)
        {
            cTACommunicationResult TACommunicationResult = new cTACommunicationResult();

            if (generalConfiguration.TATransportUser != null && !string.IsNullOrEmpty(generalConfiguration.TATransportPassword))
            {
                // The SAFT document found here carries the Group that later selects the endpoint,
                // the request body and the response path.
                CertificationTools.cSAFTDocument SAFTDocument = CertificationTools.GetSAFTDocumentFromCode(CertificationCountry, DocumentHeader.DocumentTypeSAFTCode);
                if (SAFTDocument != null)
                {
                    if (TACommunicationType == eTACommunicationType.Imediat || TACommunicationType == eTACommunicationType.ImediatAndQueue)
                    {
                        TACommunicationResult = ImediatCommunication(Company, DocumentHeader, Resource, logOperationCallback, SAFTDocument);
                    }

                    if (TACommunicationType == eTACommunicationType.Queue || (!TACommunicationResult.Success && TACommunicationType == eTACommunicationType.ImediatAndQueue))
                    {
                        // A retry after a failed immediate attempt is due in 10 minutes. A plain
                        // queue request waits the commercial-hours delay setting multiplied by 60,
                        // so a setting of 2 gives 120 minutes.
                        int DelayInMinutes = TACommunicationType == eTACommunicationType.ImediatAndQueue ? 10 : generalConfiguration.TAComercialHoursDelayToSend * 60;
                        // The queue result replaces the immediate one, so for ImediatAndQueue the
                        // caller gets the object returned by QueueCommunication, not the immediate
                        // attempt's message fields.
                        TACommunicationResult = QueueCommunication(DocumentHeader.ID, DelayInMinutes);
                    }
                }
            }
            else
            {
                TACommunicationResult.ErrorMessage = Resource.GetString("TributaryAuthorityDocumentCommunicationErrorConfigurationIsIncomplete");
            }

            return TACommunicationResult;
        }

        /// <summary>
        /// Makes one synchronous call to the tax authority and stores the outcome in the document's
        /// TA information row, creating that row when the document has none. The request settings
        /// depend on the document's SAFT group: transport documents use their own endpoint, SOAP
        /// action and response path, while commercial, check and receipt documents share the v2
        /// endpoint. In both branches a configured URL is used when it is not empty, and the
        /// default URL otherwise.
        /// </summary>
        private cTACommunicationResult ImediatCommunication(ValleBex.Company Company, DorneTia.DocumentHeader DocumentHeader,
            ResourceTools.cResource Resource, Action<string> logOperationCallback, CertificationTools.cSAFTDocument SAFTDocument)
        {
            cTACommunicationResult TACommunicationResult = new cTACommunicationResult();

            // The login joins the company's tax payer ID and the configured transport user with a
            // slash, so taxpayer 123 and user 7 give "123/7". The stored password is decrypted
            // here, when the request is built.
            CertificationTools.TACommunicationSettings TACommunicationSettings = new CertificationTools.TACommunicationSettings
            {
                User = string.Format("{0}/{1}", Company.TaxPayerID.ToString(), generalConfiguration.TATransportUser),
                Password = Encryption.GenericDecryptWithKey(generalConfiguration.TATransportPassword),
                TimeZoneAddHour = generalConfiguration.TATimeZoneAddHour,
                LogOperationCallback = logOperationCallback
            };

            switch (SAFTDocument.Group)
            {
                case eDocumentTypeSAFTGroup.TransportDocument:
                    TACommunicationSettings.URL = !string.IsNullOrEmpty(generalConfiguration.TATransportURL) ? generalConfiguration.TATransportURL : CertificationTools.TransportDocumentsDefaultURL;
                    TACommunicationSettings.SOAPAction = CertificationTools.TransportDocumentsSOAPAction;
                    // These prefix and namespace pairs give meaning to the prefixes used in
                    // ResponseStatusElements when the response is read.
                    TACommunicationSettings.ResponseNamespaces = new List<string[]> { new[] { "S", "http://schemas.xmlsoap.org/soap/envelope/" }, new[] { "ns0", "https://servicos.portaldasfinancas.gov.pt/sgdtws/documentosTransporte/" } };
                    TACommunicationSettings.ResponseStatusElements = "S:Body/ns0:envioDocumentoTransporteResponseElem";
                    TACommunicationSettings.BodyXMLContent = TACommunicationGenerateXMLForTransportDocument(Resource, Company, DocumentHeader);
                    TACommunicationSettings.ErrorMessage = Resource.GetString("TributaryAuthorityDocumentCommunicationErrorGettingIdentification");
                    break;
                case eDocumentTypeSAFTGroup.ComercialDocument:
                case eDocumentTypeSAFTGroup.CheckDocument:
                case eDocumentTypeSAFTGroup.ReceiptDocument:
                    TACommunicationSettings.URL = !string.IsNullOrEmpty(generalConfiguration.TAComercialv2URL) ? generalConfiguration.TAComercialv2URL : CertificationTools.ComercialDocumentsv2DefaultURL;
                    TACommunicationSettings.ResponseNamespaces = new List<string[]> { new[] { "env", "http://schemas.xmlsoap.org/soap/envelope/" } };
                    TACommunicationSettings.ResponseStatusElements = "env:Body";
                    // The group is passed on because three document groups share this branch and
                    // the same body builder.
                    TACommunicationSettings.BodyXMLContent = TACommunicationGenerateXMLForDocumentv2(Resource, Company, DocumentHeader, SAFTDocument.Group);
                    TACommunicationSettings.ErrorMessage = Resource.GetString("TributaryAuthorityDocumentCommunicationError");
                    break;
            }

            // Each document header can have at most one TA information row, and SingleOrDefault
            // throws if there are more. A row created here is queued for insert only after the
            // call, near the end of the method.
            DorneTia.DocumentHeaderTAInformation CompanyDocumentHeaderTAInformation = CompanyDatabase.DocumentHeaderTAInformations.SingleOrDefault(dhtai => dhtai.DocumentHeaderID == DocumentHeader.ID);
            if (CompanyDocumentHeaderTAInformation == null)
            {
                CompanyDocumentHeaderTAInformation = new DorneTia.DocumentHeaderTAInformation()
                {
                    DocumentHeaderID = DocumentHeader.ID,
                };
            }

            // The returned object holds the ID issued by the authority, a list of return codes
            // with messages, and an exception field.
            CertificationTools.TACommunicationResult TACommunicationResult2 = CertificationTools.TACommunicate(TACommunicationSettings);

            DateTime CurrentDateTime = DateTime.Now;
            int? TADocCodeReturnCode = null;
            // Only the first return code is stored on the document. The caller still receives
            // every code in ListReturnCodes. If the list is empty, the stored code becomes null.
            if (TACommunicationResult2.ResultCodes.Any())
            {
                TADocCodeReturnCode = TACommunicationResult2.ResultCodes.First().ReturnCode;
            }

            // These three fields are written on every attempt, whether it succeeds or fails, and
            // the manual flag is set to false for this automatic call.
            CompanyDocumentHeaderTAInformation.TADocCodeLastTryDateTime = CurrentDateTime;
            CompanyDocumentHeaderTAInformation.TADocCodeReturnCode = TADocCodeReturnCode;
            CompanyDocumentHeaderTAInformation.TADocCodeIsManual = false;

            TACommunicationResult.TADocCodeID = TACommunicationResult2.TADocCodeID;
            TACommunicationResult.ReturnCode = TADocCodeReturnCode;
            foreach (CertificationTools.cTACommunicationReturnCode ResultCode in TACommunicationResult2.ResultCodes)
            {
                TACommunicationResult.ListReturnCodes.Add(ResultCode.ReturnCode);
            }

            // Success is read only after the ID and return codes have been copied into the result.
            if (TACommunicationResult.Success)
            {
                // Stores the document's current deleted flag as the state that was communicated.
                CompanyDocumentHeaderTAInformation.WasDeletedStatusCommunicated = DocumentHeader.IsDeleted;
                // An empty ID from the authority does not overwrite an ID kept from an earlier
                // attempt.
                if (!String.IsNullOrEmpty(TACommunicationResult.TADocCodeID))
                {
                    CompanyDocumentHeaderTAInformation.TADocCodeID = TACommunicationResult.TADocCodeID;
                }
                // The passed header is updated for the caller. The row fetched from
                // CompanyDatabase is updated and saved, and if no such row exists only the
                // in-memory header changes.
                DocumentHeader.LastExportToSAFT = CurrentDateTime;
                DorneTia.DocumentHeader CompanyDocumentHeader = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == DocumentHeader.ID).SingleOrDefault();
                if (CompanyDocumentHeader != null)
                {
                    CompanyDocumentHeader.LastExportToSAFT = CurrentDateTime;
                    CompanyDatabase.SubmitChanges();
                }
            }
            else
            {
                // Builds an HTML error text with one line per return code: code 5 with message X
                // gives "(5) X<br />", and a code without a number shows only its message.
                foreach (CertificationTools.cTACommunicationReturnCode ResultCode in TACommunicationResult2.ResultCodes)
                {
                    if (ResultCode.ReturnCode != null)
                    {
                        TACommunicationResult.ErrorMessageExtended += string.Format("({0}) {1}<br />", ResultCode.ReturnCode, ResultCode.ReturnMessage);
                    }
                    else
                    {
                        TACommunicationResult.ErrorMessageExtended += string.Format("{0}<br />", ResultCode.ReturnMessage);
                    }
                }
                if (TACommunicationResult2.ResultException != null)
                {
                    TACommunicationResult.ErrorMessageExtended += Global.GetFormatedException(TACommunicationResult2.ResultException);
                }
                // The retry counter starts at 1 when it was null, and only failed attempts
                // increase it.
                CompanyDocumentHeaderTAInformation.TADocCodeNumberOfRetries = (CompanyDocumentHeaderTAInformation.TADocCodeNumberOfRetries ?? 0) + 1;

                // The general message chosen in the switch above. The details stay in
                // ErrorMessageExtended.
                TACommunicationResult.ErrorMessage = TACommunicationSettings.ErrorMessage;
            }

            //Inserir no fim pq ocorre um erro de EntityDescriptor caso aconteça uma exceção
            if (CompanyDocumentHeaderTAInformation.ID <= 0)
            {
                // An ID of zero or less marks a row created in this call that has not been stored
                // yet.
                CompanyDatabase.DocumentHeaderTAInformations.InsertOnSubmit(CompanyDocumentHeaderTAInformation);
            }

            // This one save stores the TA information row on both the success path and the failure
            // path.
            CompanyDatabase.SubmitChanges();

            return TACommunicationResult;
        }

        /// <summary>
        /// Schedules a document for a later communication attempt. A new queue row starts at 0
        /// retries, and an existing row gets one more retry. In both cases the next attempt date
        /// moves to now plus the delay. The returned result is a fresh object, and nothing from the
        /// queue row is copied into it.
        /// </summary>
        private cTACommunicationResult QueueCommunication(int documentHeaderID, int delayInMinutes)
        {
            cTACommunicationResult TACommunicationResult = new cTACommunicationResult();

            // There is at most one queue row per document header, and SingleOrDefault throws if
            // there are more.
            DorneTia.DocumentHeaderTAQueue DocumentHeaderTAQueue = CompanyDatabase.DocumentHeaderTAQueues.Where(dhtaq => dhtaq.DocumentHeaderID == documentHeaderID).SingleOrDefault();
            if (DocumentHeaderTAQueue == null)
            {
                DocumentHeaderTAQueue = new DorneTia.DocumentHeaderTAQueue()
                {
                    DocumentHeaderID = documentHeaderID,
                    NumberOfRetries = 0
                };

                CompanyDatabase.DocumentHeaderTAQueues.InsertOnSubmit(DocumentHeaderTAQueue);
            }
            else
            {
                DocumentHeaderTAQueue.NumberOfRetries++;
            }
            // A delay of 10 at 14:00 schedules 14:10. Any date scheduled earlier is overwritten,
            // not kept.
            DocumentHeaderTAQueue.NextCommunicationDate = DateTime.Now.AddMinutes(delayInMinutes);

            CompanyDatabase.SubmitChanges();

            return TACommunicationResult;
        }
        #endregion

        #region Import Export
        /// <summary>
        /// Recursively turns menu XML child nodes into options, depth first. Each option is
        /// appended before its own children, so the list stays in display order. parentOptions is
        /// the chain from the module down to the current parent. LeafCount later becomes the
        /// rowspan: each accepted descendant adds 1 to each of its ancestors, and an option with
        /// child nodes adds 1 to itself for its own row. For module M with child A, whose leaves
        /// are B and C: B and C stay at 0, A reaches 3 and M reaches 3.
        /// </summary>
        private void AddChildOptions(ResourceTools.cResource Resource, eUserGroupAccessOptionType optionType, Func<string, bool> isMenuOptionAvailable, XmlNodeList childNodes, List<cOption> parentOptions, ref List<cOption> options)
        {
            foreach (XmlNode ChildOptionNode in childNodes)
            {
                // Comment nodes, nodes without an id or designation, and ids that
                // isMenuOptionAvailable rejects are skipped together with their whole subtree.
                if (ChildOptionNode.NodeType != XmlNodeType.Comment && ChildOptionNode.Attributes["id"] != null && ChildOptionNode.Attributes["designation"] != null && isMenuOptionAvailable(ChildOptionNode.Attributes["id"].Value))
                {
                    // HasChilds counts any child node, including ones the recursion later skips.
                    cOption ChildOption = new cOption(ChildOptionNode.Attributes["hideaccessoperations"]?.Value)
                    {
                        UniqueID = ChildOptionNode.Attributes["id"].Value,
                        OptionID = ChildOptionNode.Attributes["id"].Value,
                        Designation = Resource.GetString(ChildOptionNode.Attributes["designation"].Value),
                        ParentOptions = parentOptions,
                        HasChilds = ChildOptionNode.ChildNodes.Count > 0,
                        OptionType = optionType
                    };
                    options.Add(ChildOption);

                    if (ChildOptionNode.ChildNodes.Count > 0)
                    {
                        // A new chain list is built for each option with children, so the parent's
                        // list that the siblings share is never extended.
                        List<cOption> CompleteOptionTree = new List<cOption>();
                        foreach (cOption ParentOption in parentOptions)
                        {
                            CompleteOptionTree.Add(ParentOption);
                        }
                        CompleteOptionTree.Add(ChildOption);

                        AddChildOptions(Resource, optionType, isMenuOptionAvailable, ChildOptionNode.ChildNodes, CompleteOptionTree, ref options);
                    }

                    // This extra count stands for the option's own row, so its rowspan covers that
                    // row plus the rows of its descendants.
                    if (ChildOption.HasChilds)
                    {
                        ChildOption.LeafCount++;
                    }
                    // This runs after the recursion, so each ancestor ends up with one count for
                    // each accepted descendant.
                    foreach (cOption ParentOption in parentOptions)
                    {
                        ParentOption.LeafCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the access map as HTML to fullPathFilename. It first gathers options into
        /// InternalOptions in display order, each with its ancestor chain. Module options and the
        /// fixed group headers are never added to that list; they appear only as ancestors. The
        /// table then has one label column per ancestor level plus one, followed by four rights
        /// columns and a spacer for each active user group. Any exception, for example while
        /// loading the menu file or writing, is returned through errorMessage with the result
        /// Error.
        /// </summary>
        public eExportUserGroupAccessMapResult ExportUserGroupAccessMap(ResourceTools.cResource Resource, string fullPathFilename, Func<string, bool> isMenuOptionAvailable,
            Func<int, eUserGroupAccessOptionType, string, int?, int?, int?, cPageOptionAccess> getAccesses,
            IOrderedEnumerable<cWebserviceMethod> webserviceMethods, IOrderedEnumerable<cAPIController> apiControllers, out string errorMessage)
        {
            eExportUserGroupAccessMapResult ExportUserGroupAccessMapResult = eExportUserGroupAccessMapResult.NotDefined;
            errorMessage = "";

            try
            {
                List<cOption> InternalOptions = new List<cOption>();

                XmlDocument MenuFile = new XmlDocument();
                // The menu file path comes from global settings, and a failure to load it ends in
                // the catch below.
                MenuFile.Load(Global.Path.Disk.MenuFile);

                //Load Menus and Submenus
                foreach (XmlNode ModuleOptionNode in MenuFile.GetElementsByTagName("module"))
                {
                    if (ModuleOptionNode.NodeType != XmlNodeType.Comment && ModuleOptionNode.Attributes["id"] != null && ModuleOptionNode.Attributes["designation"] != null && isMenuOptionAvailable(ModuleOptionNode.Attributes["id"].Value))
                    {
                        eUserGroupAccessOptionType MenuOptionType = eUserGroupAccessOptionType.Menu;
                        // The module's type attribute sets the option type for the module and all
                        // its descendants, which later decides which user group types those rows
                        // apply to.
                        Enum.TryParse(ModuleOptionNode.Attributes["type"].Value, out MenuOptionType);

                        cOption ModuleOption = new cOption(ModuleOptionNode.Attributes["hideaccessoperations"]?.Value)
                        {
                            UniqueID = ModuleOptionNode.Attributes["id"].Value,
                            OptionID = ModuleOptionNode.Attributes["id"].Value,
                            Designation = Resource.GetString(ModuleOptionNode.Attributes["designation"].Value),
                            OptionType = MenuOptionType
                        };
                        // The module itself is not added to the list. It only appears as the first
                        // ancestor of its children.
                        AddChildOptions(Resource, MenuOptionType, isMenuOptionAvailable, ModuleOptionNode.ChildNodes, new List<cOption> { ModuleOption }, ref InternalOptions);
                    }
                }

                //Load WebserviceMethods
                cOption webserviceMethodsParentOption = new cOption(null)
                {
                    UniqueID = "webservicemethodsparentoptionid",
                    Designation = Resource.GetString("UserGroupOptionWebserviceMethods"),
                    OptionType = eUserGroupAccessOptionType.WebserviceMethods
                };
                foreach (cWebserviceMethod WebserviceMethod in webserviceMethods)
                {
                    // Methods are keyed by the numeric value of their type. They offer only the
                    // read right, so the other three columns stay empty.
                    cOption WebserviceMethodOption = new cOption(null)
                    {
                        UniqueID = ((byte)WebserviceMethod.Type).ToString(),
                        OptionID = ((byte)WebserviceMethod.Type).ToString(),
                        Designation = WebserviceMethod.Designation,
                        OptionType = eUserGroupAccessOptionType.WebserviceMethods,
                        ParentOptions = new List<cOption> { webserviceMethodsParentOption },
                        HasRead = true,
                        HasEdit = false,
                        HasInsert = false,
                        HasDelete = false
                    };
                    InternalOptions.Add(WebserviceMethodOption);
                    webserviceMethodsParentOption.LeafCount++;
                }

                //Load API endpoints
                cOption apiParentOption = new cOption(null)
                {
                    UniqueID = "apiendpointsparentoptionid",
                    Designation = Resource.GetString("UserGroupOptionAPI"),
                    OptionType = eUserGroupAccessOptionType.API
                };
                // Distinct on anonymous objects compares id and path by value, so each category
                // appears once however many controllers share it.
                foreach (var category in apiControllers.Select(c => new { id = c.CategoryID, path = c.CategoryPath }).Distinct())
                {
                    cOption apiCategoryOption = new cOption(null)
                    {
                        UniqueID = "apiparentoptionid" + category.id,
                        Designation = category.path,
                        OptionType = eUserGroupAccessOptionType.API
                    };

                    foreach (cAPIController controller in apiControllers.Where(c => c.CategoryID == category.id))
                    {
                        // The verbs the endpoint supports map to the four columns: GET to read,
                        // PUT to edit, POST to insert and DELETE to delete.
                        MethodFlag MethodFlags = APIController.GetAccessOptionVerbs(controller.Type);
                        cOption apiEndpointOption = new cOption(null)
                        {
                            UniqueID = controller.ID,
                            OptionID = controller.ID,
                            Designation = controller.Path.Replace(category.path, ""),
                            OptionType = eUserGroupAccessOptionType.API,
                            ParentOptions = new List<cOption> { apiParentOption, apiCategoryOption },
                            HasRead = (MethodFlags & MethodFlag.Get) != 0,
                            HasEdit = (MethodFlags & MethodFlag.Put) != 0,
                            HasInsert = (MethodFlags & MethodFlag.Post) != 0,
                            HasDelete = (MethodFlags & MethodFlag.Delete) != 0
                        };
                        InternalOptions.Add(apiEndpointOption);
                        apiParentOption.LeafCount++;
                        apiCategoryOption.LeafCount++;
                    }
                }


                //Load DocumenTypes
                cOption documentTypesParentOption = new cOption(null)
                {
                    UniqueID = "documenttypesparentoptionid",
                    Designation = Resource.GetString("UserGroupOptionDocumentTypes"),
                    OptionType = eUserGroupAccessOptionType.DocumentType
                };
                // Only active document types are listed, ordered by designation. Each offers all
                // four rights and is labelled "code - designation".
                foreach (DorneTia.DocumentType DocumentType in (from dt in CompanyDatabase.DocumentTypes where dt.IsActive orderby dt.Designation select dt))
                {
                    // The prefixed UniqueID, for example documentType_5, keeps ids from different
                    // sources apart in the lookup of cells already written.
                    cOption DocumentTypeOption = new cOption(null)
                    {
                        UniqueID = string.Format("documentType_{0}", DocumentType.ID),
                        DocumentTypeID = DocumentType.ID,
                        Designation = DocumentType.Code + " - " + DocumentType.Designation,
                        OptionType = eUserGroupAccessOptionType.DocumentType,
                        ParentOptions = new List<cOption> { documentTypesParentOption },
                        HasRead = true,
                        HasEdit = true,
                        HasInsert = true,
                        HasDelete = true
                    };
                    InternalOptions.Add(DocumentTypeOption);
                    documentTypesParentOption.LeafCount++;
                }

                //Load ServiceZones
                cOption serviceZonesParentOption = new cOption(null)
                {
                    UniqueID = "servicezonesparentoptionid",
                    Designation = Resource.GetString("UserGroupOptionServiceZones"),
                    OptionType = eUserGroupAccessOptionType.ServiceZone
                };
                foreach (DorneTia.ServiceZone ServiceZone in (from sz in CompanyDatabase.ServiceZones where sz.IsActive orderby sz.Designation select sz))
                {
                    cOption ServiceZoneOption = new cOption(null)
                    {
                        UniqueID = string.Format("servicezone_{0}", ServiceZone.ID),
                        ServiceZoneID = ServiceZone.ID,
                        Designation = string.Format("{0} - {1}", ServiceZone.Code, ServiceZone.Designation),
                        OptionType = eUserGroupAccessOptionType.ServiceZone,
                        ParentOptions = new List<cOption> { serviceZonesParentOption },
                        HasRead = true,
                        HasEdit = true,
                        HasInsert = true,
                        HasDelete = true
                    };
                    InternalOptions.Add(ServiceZoneOption);
                    serviceZonesParentOption.LeafCount++;
                }

                //Load PaymentTypesByServiceZones
                cOption paymentTypesByServiceZonesParentOption = new cOption(null)
                {
                    UniqueID = "paymenttypesbyservicezonesparentoptionid",
                    Designation = Resource.GetString("UserGroupOptionPaymentTypesByServiceZones"),
                    OptionType = eUserGroupAccessOptionType.ServiceZone
                };
                // Each active service zone gets a sub-header that lists every active payment type,
                // so 3 zones and 4 payment types give 12 rows, each with the read right only.
                foreach (DorneTia.ServiceZone ServiceZone in (from sz in CompanyDatabase.ServiceZones where sz.IsActive orderby sz.Designation select sz))
                {
                    cOption paymentTypesByServiceZonePayParentOption = new cOption(null)
                    {
                        UniqueID = "paymenttypesparentoptionid" + ServiceZone.ID.ToString(),
                        Designation = string.Format("{0} - {1}", ServiceZone.Code, ServiceZone.Designation),
                        OptionType = eUserGroupAccessOptionType.PaymentType
                    };

                    foreach (DorneTia.PaymentType PaymentType in (from pt in CompanyDatabase.PaymentTypes where pt.IsActive orderby pt.Designation select pt))
                    {
                        // Both IDs travel with the option so getAccesses can look up the right for
                        // that zone and payment type pair. UniqueID takes a form like
                        // paymenttypeservicezone_3_7.
                        cOption PaymentTypeByServiceZoneOption = new cOption(null)
                        {
                            UniqueID = string.Format("paymenttypeservicezone_{0}_{1}", ServiceZone.ID, PaymentType.ID),
                            ServiceZoneID = ServiceZone.ID,
                            PaymentTypeID = PaymentType.ID,
                            Designation = PaymentType.Designation,
                            OptionType = eUserGroupAccessOptionType.PaymentType,
                            ParentOptions = new List<cOption> { paymentTypesByServiceZonesParentOption, paymentTypesByServiceZonePayParentOption },
                            HasRead = true,
                            HasEdit = false,
                            HasInsert = false,
                            HasDelete = false
                        };
                        InternalOptions.Add(PaymentTypeByServiceZoneOption);
                        paymentTypesByServiceZonesParentOption.LeafCount++;
                        paymentTypesByServiceZonePayParentOption.LeafCount++;
                    }
                }

                //Write Report
                using (StreamWriter Report = new StreamWriter(fullPathFilename))
                {
                    // Records which cells are already written, so each ancestor cell appears once,
                    // on the first row of its group, with a rowspan that covers the rows below.
                    Dictionary<string, bool> UIDsAlreadyWrited = new Dictionary<string, bool>();

                    // The deepest ancestor chain sets the number of label columns beyond the
                    // option's own. A menu leaf under a module and a submenu gives 2, so the table
                    // uses 3 label columns.
                    int NumberOfLevels = InternalOptions.Max(o => o.ParentOptions.Count);
                    // The query is deferred, so each loop below runs it again. The ordering keeps
                    // the title, rights and user columns in the same group order.
                    var UserGroups = (from ug in CompanyDatabase.UserGroups where ug.IsActive orderby ug.Designation select ug);

                    Report.WriteLine("<html>");
                    Report.WriteLine("\t<head>");
                    Report.WriteLine("\t\t<meta charset='UTF-8'>");
                    Report.WriteLine("\t</head>");
                    Report.WriteLine("\t<body>");
                    Report.WriteLine("\t\t<table border='1'>");
                    Report.WriteLine("\t\t\t<tr>");
                    // The blank top-left cell spans both header rows and all label columns. Each
                    // group gets a title spanning four columns and a 2px spacer.
                    Report.WriteLine(string.Format("\t\t\t\t<td rowspan='2' colspan='{0}'>&nbsp;</td>", 1 + NumberOfLevels));
                    foreach (var UserGroup in UserGroups)
                    {
                        Report.WriteLine("\t\t\t\t<td colspan='4' style='text-align:center; width:200px'>" + UserGroup.Designation + "</td>");
                        Report.WriteLine("\t\t\t\t<td style='width:2px'></td>");
                    }
                    Report.WriteLine("\t\t\t</tr>");

                    Report.WriteLine("\t\t\t<tr>");
                    foreach (var UserGroup in UserGroups)
                    {
                        Report.WriteLine("\t\t\t\t<td>" + Resource.GetString("UserGroupOptionCanRead") + "</td>");
                        Report.WriteLine("\t\t\t\t<td>" + Resource.GetString("UserGroupOptionCanEdit") + "</td>");
                        Report.WriteLine("\t\t\t\t<td>" + Resource.GetString("UserGroupOptionCanInsert") + "</td>");
                        Report.WriteLine("\t\t\t\t<td>" + Resource.GetString("UserGroupOptionCanRemove") + "</td>");
                        Report.WriteLine("\t\t\t\t<td style='width:2px'></td>");
                    }
                    Report.WriteLine("\t\t\t</tr>");

                    foreach (cOption Option in InternalOptions)
                    {
                        Report.WriteLine("\t\t\t<tr>");

                        // Ancestor cells are written here only on the first row that reaches them,
                        // with rowspan set to their LeafCount.
                        foreach (cOption ParentOption in Option.ParentOptions)
                        {
                            if (!UIDsAlreadyWrited.ContainsKey(ParentOption.UniqueID))
                            {
                                Report.WriteLine(string.Format("\t\t\t\t<td rowspan='{0}' style='vertical-align: top'>{1}</td>", ParentOption.LeafCount, ParentOption.Designation));
                                UIDsAlreadyWrited.Add(ParentOption.UniqueID, true);
                            }
                        }

                        if (!UIDsAlreadyWrited.ContainsKey(Option.UniqueID))
                        {
                            string RowSpan = "";
                            string ColSpan = "";
                            // Options with more than one leaf take a rowspan and stay in one
                            // column. Other options widen to fill the label columns that are left.
                            // With 3 levels, an option with one ancestor gets colspan 3, so the
                            // ancestor plus this cell fill all 4 label columns.
                            if (Option.LeafCount > 1)
                            {
                                RowSpan = string.Format(" rowspan='{0}' style='vertical-align: top'", Option.LeafCount);
                            }
                            else if (Option.ParentOptions.Count < NumberOfLevels)
                            {
                                ColSpan = string.Format(" colspan='{0}'", 1 + (NumberOfLevels - Option.ParentOptions.Count));
                            }
                            Report.WriteLine("\t\t\t\t<td" + RowSpan + ColSpan + ">" + Option.Designation + "</td>");
                            UIDsAlreadyWrited.Add(Option.UniqueID, true);

                            // An option with children gets an extra label cell on its own row,
                            // filling the columns its children use on the rows below. With 3
                            // levels and one ancestor this cell gets colspan 2, so ancestor,
                            // option and this cell span 4.
                            if (Option.HasChilds)
                            {
                                ColSpan = "";
                                if (Option.ParentOptions.Count < NumberOfLevels)
                                {
                                    ColSpan = string.Format(" colspan='{0}'", (NumberOfLevels - Option.ParentOptions.Count));
                                }
                                Report.WriteLine("\t\t\t\t<td" + ColSpan + ">" + Resource.GetString("UserGroupAccessMapOption") + "</td>");
                            }
                        }

                        foreach (var UserGroup in UserGroups)
                        {
                            // Which option types apply depends on the group type. Standard groups
                            // get Menu, App, DocumentType, ServiceZone and PaymentType.
                            // WebServices groups get WebserviceMethods, API, DocumentType,
                            // ServiceZone and PaymentType. Any other group type gets an empty set,
                            // so all its cells stay blank.
                            eUserGroupAccessOptionType[] appliableOptionTypes = new eUserGroupAccessOptionType[] { };
                            switch ((eUserGroupType)UserGroup.Type)
                            {
                                case eUserGroupType.Standard:
                                    appliableOptionTypes = new eUserGroupAccessOptionType[] { eUserGroupAccessOptionType.Menu, eUserGroupAccessOptionType.DocumentType, eUserGroupAccessOptionType.ServiceZone, eUserGroupAccessOptionType.PaymentType, eUserGroupAccessOptionType.App };
                                    break;
                                case eUserGroupType.WebServices:
                                    appliableOptionTypes = new eUserGroupAccessOptionType[] { eUserGroupAccessOptionType.WebserviceMethods, eUserGroupAccessOptionType.DocumentType, eUserGroupAccessOptionType.ServiceZone, eUserGroupAccessOptionType.PaymentType, eUserGroupAccessOptionType.API };
                                    break;
                            }
                            bool IsAppliable = appliableOptionTypes.Contains(Option.OptionType);

                            // getAccesses is called for every option and group pair, even when the
                            // option type does not apply to the group.
                            cPageOptionAccess PageOptionAccess = getAccesses(UserGroup.ID, Option.OptionType, Option.OptionID, Option.DocumentTypeID, Option.ServiceZoneID, Option.PaymentTypeID);

                            // A tick needs three things at once: the option type applies to the
                            // group, the option offers that operation, and the group holds that
                            // right.
                            Report.WriteLine("\t\t\t\t<td align='center'>" + (IsAppliable && Option.HasRead && PageOptionAccess.CanRead ? "&radic;" : "&nbsp;") + "</td>");
                            Report.WriteLine("\t\t\t\t<td align='center'>" + (IsAppliable && Option.HasEdit && PageOptionAccess.CanEdit ? "&radic;" : "&nbsp;") + "</td>");
                            Report.WriteLine("\t\t\t\t<td align='center'>" + (IsAppliable && Option.HasInsert && PageOptionAccess.CanInsert ? "&radic;" : "&nbsp;") + "</td>");
                            Report.WriteLine("\t\t\t\t<td align='center'>" + (IsAppliable && Option.HasDelete && PageOptionAccess.CanDelete ? "&radic;" : "&nbsp;") + "</td>");
                            Report.WriteLine("\t\t\t\t<td style='width:2px'></td>");
                        }

                        Report.WriteLine("\t\t\t</tr>");
                    }

                    Report.WriteLine("\t\t\t<tr>");
                    Report.WriteLine(string.Format("\t\t\t\t<td colspan='{0}' style='vertical-align: top'>", 1 + NumberOfLevels) + Resource.GetString("MenuFileConfigurationUserAccount") + "</td>");

                    // The footer row lists each group's active user accounts, sorted by user name.
                    foreach (DorneTia.UserGroup userAccessGroup in UserGroups)
                    {
                        string userNames = "";

                        foreach (DorneTia.UserAccount UserAccount in (from ua in CompanyDatabase.UserAccounts where ua.IsActive && ua.UserGroupID == userAccessGroup.ID orderby ua.UserName select ua))
                        {
                            userNames += UserAccount.UserName + ", ";
                        }

                        // TrimEnd removes the trailing separator, so "a, b, " becomes "a, b". A
                        // group with no users gets an empty cell.
                        Report.WriteLine("\t\t\t\t<td colspan='4' style='vertical-align: top'>" + userNames.TrimEnd(new[] { ',', ' ' }) + "</td>");
                        Report.WriteLine("\t\t\t\t<td style='width:2px'></td>");
                    }

                    Report.WriteLine("\t\t\t</tr>");
                    Report.WriteLine("\t\t</table>");
                    Report.WriteLine("\t</body>");
                    Report.WriteLine("</html>");
                }

                ExportUserGroupAccessMapResult = eExportUserGroupAccessMapResult.AllOk;
            }
            catch (Exception ex)
            {
                // Only the exception message goes back to the caller, and the Error result tells
                // the caller to use it.
                errorMessage = ex.Message;
                ExportUserGroupAccessMapResult = eExportUserGroupAccessMapResult.Error;
            }

            return ExportUserGroupAccessMapResult;
        }
        #endregion IMPORT EXPORT

        /// <summary>
        /// Holds one reason code and its extra details. AddExtraInformation ignores exact
        /// duplicates, so each text appears once, in the order first added.
        /// </summary>
        public class ReasonNotImported
        {
            public eNotImportedReason Code;
            public List<string> ListExtraInformation = new List<string>();

            public void AddExtraInformation(string extraInformation)
            {
                if (!ListExtraInformation.Contains(extraInformation))
                {
                    ListExtraInformation.Add(extraInformation);
                }
            }
        }

        /// <summary>
        /// Collects reasons with one entry per code. A repeated code only adds its new detail to
        /// the existing entry. Null or empty details are skipped, but the code is still recorded.
        /// </summary>
        public class ReasonsNotProcessed
        {
            private List<ReasonNotImported> list = new List<ReasonNotImported>();

            public void Add(eNotImportedReason code, string extraInformation = null)
            {
                // At most one entry per code exists, because Add creates an entry only when none
                // is found.
                ReasonNotImported reason = list.SingleOrDefault(r => r.Code == code);
                if (reason != null)
                {
                    if (!string.IsNullOrEmpty(extraInformation))
                    {
                        reason.AddExtraInformation(extraInformation);
                    }
                }
                else
                {
                    reason = new ReasonNotImported { Code = code };

                    if (!string.IsNullOrEmpty(extraInformation))
                    {
                        reason.AddExtraInformation(extraInformation);
                    }
                    list.Add(reason);
                }
            }

            /// <summary>
            /// Returns the internal list itself, so any change the caller makes alters this
            /// collection.
            /// </summary>
            public List<ReasonNotImported> GetList()
            {
                return list;
            }
        }
    }
}
