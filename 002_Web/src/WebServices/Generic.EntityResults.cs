/*
 * Builds the XML text that the Generic web service returns for entities, entity current accounts,
 * the family tree, way bills, table requests, sales persons, service zones, taxes and terminal
 * configurations, and holds the access flags of an option. Each data class has a GetXML method
 * that appends its own indented element to a StringBuilder. Container classes call their
 * children's GetXML in list order, so the output nests in the order the lists were filled. Most
 * result classes derive from cBaseResult and pass a root element name and their payload string to
 * the base GetXML(name, payload), while the way bill result writes its whole document itself. Text
 * is mostly HTML-encoded and numbers and dates go through XMLTools converters; an empty list
 * usually writes no container element, with current-account transactions as the exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Xml.XPath;
using DorneTia;
using static Web.WebServices.Generic;

namespace Web.WebServices
{
    public partial class Generic : WebService
    {
        #region Class

        private partial class cEntity
        {
            /// <summary>
            /// Text fields start as empty strings. The constructor replaces most of them with the
            /// Entity's values, while SalesPersonCode keeps the empty default when the entity has
            /// no sales person.
            /// </summary>
            public string Name = "";
            public string TaxPayerID = "";
            public string Email = "";
            public string MobilePhone = "";
            public string BlockReason = "";
            public string SalesPersonCode = "";
            /// <summary>
            /// The constructor leaves this list empty. Only entries added to it afterwards are
            /// written, inside an AditionalAddresses element.
            /// </summary>
            public List<cEntityAddress> listAditionalAddress = new List<cEntityAddress>();
            public string CountryCode = "";
            public string Account = "";

            /// <summary>
            /// Copies the values of a loaded Entity into this flat shape. Email and MobilePhone are
            /// copied as stored, and GetXML decrypts them, together with the address fax, only when
            /// it writes them.
            /// </summary>
            public cEntity(Entity entity)
            {
                Code = entity.Code;
                Name = entity.Name;
                // EntityType and PriceType are held as numbers on Entity and cast to the local
                // enums. GetXML therefore writes the enum member name, or the bare number when no
                // member has that value.
                EntityType = (eEntityType) entity.EntityType;
                TaxPayerID = entity.TaxPayerID;
                Email = entity.Email;
                MobilePhone = entity.MobilePhone;

                // The main address is built from the same Entity and is written after the scalar
                // fields.
                Address = new cEntityAddress(entity);

                IsBlocked = entity.IsBlocked;
                BlockReason = entity.BlockReason;
                
                // A missing sales person leaves SalesPersonCode empty instead of throwing.
                if (entity.SalesPerson != null)
                {
                    SalesPersonCode = entity.SalesPerson.SalesPersonCode;
                }

                CreditLimit = entity.CreditLimit;
                PriceType = (ePriceType) entity.PriceType;
                DiscountPercentage1 = entity.DiscountPercentage1;
                DiscountPercentage2 = entity.DiscountPercentage2;
                DiscountLevel = entity.DiscountLevel;

                // Country is dereferenced without a null check, so the entity must come with its
                // Country loaded.
                CountryCode = entity.Country.Code;
                Account = entity.Account;
            }

            /// <summary>
            /// Writes the entity as an Entity element indented to sit inside an Entities container.
            /// When Code is zero or negative it returns an empty string, so that entity adds
            /// nothing to any list that concatenates these strings.
            /// </summary>
            public string GetXML()
            {
                if (Code <= 0)
                {
                    return "";
                }

                StringBuilder sbData = new StringBuilder();
                XMLTools xtData = new XMLTools();

                sbData.AppendFormat("        <Entity>\n");
                sbData.AppendFormat("            <Code>{0}</Code>\n", Code.ToString());
                sbData.AppendFormat("            <Name>{0}</Name>\n", HttpUtility.HtmlEncode(Name));
                sbData.AppendFormat("            <EntityType>{0}</EntityType>\n", EntityType.ToString());
                sbData.AppendFormat("            <TaxPayerID>{0}</TaxPayerID>\n", HttpUtility.HtmlEncode(TaxPayerID));
                // Numbers go through the XMLTools converters rather than ToString, so their text
                // format is decided by those converters.
                sbData.AppendFormat("            <DiscountPercentage1>{0}</DiscountPercentage1>\n", xtData.ConvertFloatToXML(DiscountPercentage1));
                sbData.AppendFormat("            <DiscountPercentage2>{0}</DiscountPercentage2>\n", xtData.ConvertFloatToXML(DiscountPercentage2));
                sbData.AppendFormat("            <CreditLimit>{0}</CreditLimit>\n", xtData.ConvertDecimalToXML(CreditLimit));
                sbData.AppendFormat("            <PriceType>{0}</PriceType>\n", PriceType.ToString());
                sbData.AppendFormat("            <SalesPersonCode>{0}</SalesPersonCode>\n", SalesPersonCode);
                sbData.AppendFormat("            <DiscountLevel>{0}</DiscountLevel>\n", DiscountLevel);
                // Fax, MobilePhone and Email are decrypted with GenericDecryptWithKey before
                // HtmlEncode. The order matters: encoding must apply to the plain text, because
                // encoding the stored value first would change the input to the decryption.
                sbData.AppendFormat("            <Fax>{0}</Fax>\n", HttpUtility.HtmlEncode(Encryption.GenericDecryptWithKey(Address.Fax)));
                sbData.AppendFormat("            <MobilePhone>{0}</MobilePhone>\n", HttpUtility.HtmlEncode(Encryption.GenericDecryptWithKey(MobilePhone)));
                sbData.AppendFormat("            <Email>{0}</Email>\n", HttpUtility.HtmlEncode(Encryption.GenericDecryptWithKey(Email)));
                // IsBlocked is written as 1 or 0, not as True or False.
                sbData.AppendFormat("            <IsBlocked>{0}</IsBlocked>\n", IsBlocked ? 1 : 0);
                sbData.AppendFormat("            <BlockReason>{0}</BlockReason>\n", HttpUtility.HtmlEncode(BlockReason));
                sbData.AppendFormat("            <CountryCode>{0}</CountryCode>\n", CountryCode);
                sbData.AppendFormat("            <Account>{0}</Account>\n", Account);

                // The main address passes false to cEntityAddress.GetXML, and each additional
                // address passes true; the two calls differ only in this flag.
                sbData.Append(Address.GetXML(false));

                // The AditionalAddresses wrapper is written only when at least one extra address
                // exists.
                if (listAditionalAddress.Any())
                {
                    sbData.Append("            <AditionalAddresses>\n");

                    foreach (cEntityAddress eaAux in listAditionalAddress)
                    {
                        sbData.Append(eaAux.GetXML(true));
                    }

                    sbData.Append("            </AditionalAddresses>\n");
                }

                sbData.AppendFormat("        </Entity>\n");

                return sbData.ToString();
            }
        }

        /// <summary>
        /// Shared result for single-entity lookups. It holds at most one cEntity and puts its XML
        /// under a GetEntityResult root, and the subclasses only choose the web service method and
        /// set the result code.
        /// </summary>
        private class cGetEntityResult : cBaseResult
        {
            public cEntity Entity;

            public cGetEntityResult(eWebserviceMethod webserviceMethod) : base(webserviceMethod)
            {
            }

            public override string GetXML()
            {
                // A null Entity, or one whose Code is zero or negative, gives an empty payload.
                // The GetEntityResult name is still passed to the base GetXML in both cases.
                return this.GetXML("GetEntityResult", Entity != null ? Entity.GetXML() : "");
            }
        }

        private class cGetEntityByCodeResult : cGetEntityResult
        {
            /// <summary>
            /// The result code and message are set at construction. Entity stays null until it is
            /// assigned, which gives the empty payload described above.
            /// </summary>
            public cGetEntityByCodeResult(eResultCode Code, string Message) : base(eWebserviceMethod.GetEntityByCode)
            {
                this.SetResultCode(Code, Message);
            }
        }

        private class cGetEntityByTaxPayerIDResult : cGetEntityResult
        {
            public cGetEntityByTaxPayerIDResult(eResultCode Code, string Message) : base(eWebserviceMethod.GetEntityByTaxPayerID)
            {
                this.SetResultCode(Code, Message);
            }
        }

        private class cGetEntityByTaxPayerIDAndCountryCodeResult : cGetEntityResult
        {
            public cGetEntityByTaxPayerIDAndCountryCodeResult(eResultCode Code, string Message) : base(eWebserviceMethod.GetEntityByTaxPayerID)
            {
                this.SetResultCode(Code, Message);
            }
        }

        /// <summary>
        /// Result for name searches that can match several entities. The XML of every match is
        /// concatenated inside one Entities element under a GetEntitiesByNameResult root.
        /// </summary>
        private class cGetEntityByNameResult : cBaseResult
        {
            public List<cEntity> listEntities = new List<cEntity>();

            /// <summary>
            /// Fluid method that returns itself with a updated result.
            /// </summary>
            public cGetEntityByNameResult WithCode(eResultCode Code, string Message)
            {
                // Stores the code and message through the base class, then returns this same
                // instance.
                this.SetResultCode(Code, Message);
                return this;
            }

            public override string GetXML()
            {
                StringBuilder sbAux = new StringBuilder();

                // An empty list writes no Entities container.
                if (listEntities.Any())
                {
                    sbAux.Append("    <Entities>\n");
                    foreach (cEntity eAux in listEntities)
                    {
                        // Entities whose Code is zero or negative add an empty string here. If
                        // every entry has such a code, the Entities element is written with
                        // nothing inside it.
                        sbAux.Append(eAux.GetXML());
                    }
                    sbAux.Append("    </Entities>\n");
                }

                return this.GetXML("GetEntitiesByNameResult", sbAux.ToString());
            }
        }

        /// <summary>
        /// One line of an entity's current account statement. Debit, Credit and Balance are written
        /// exactly as assigned, and nothing in this class computes the balance.
        /// </summary>
        private class cEntityCurrentAccountTransaction
        {
            /// <summary>
            /// An unassigned Date stays at DateTime.MinValue. That value is still written, and it
            /// sorts before every real date in the account's output.
            /// </summary>
            public DateTime Date = DateTime.MinValue;
            public string Description = "";
            public decimal Debit;
            public decimal Credit;
            public decimal Balance;

            public string GetXML()
            {
                StringBuilder sbData = new StringBuilder();
                XMLTools xtData = new XMLTools();

                sbData.Append("                    <Transaction>\n");
                sbData.AppendFormat("                        <Date>{0}</Date>\n", xtData.ConvertDateToXML(Date));
                // Description goes through XMLTools.GetSafeContent instead of HtmlEncode, unlike
                // most text in this file.
                sbData.AppendFormat("                        <Description>{0}</Description>\n", xtData.GetSafeContent(Description));
                sbData.AppendFormat("                        <Debit>{0}</Debit>\n", xtData.ConvertDecimalToXML(Debit));
                sbData.AppendFormat("                        <Credit>{0}</Credit>\n", xtData.ConvertDecimalToXML(Credit));
                sbData.AppendFormat("                        <Balance>{0}</Balance>\n", xtData.ConvertDecimalToXML(Balance));
                sbData.Append("                    </Transaction>\n");

                return sbData.ToString();
            }
        }

        /// <summary>
        /// Current account statement for one entity over an optional date range. GetXML writes the
        /// entity code, whichever range bounds are set and the transactions sorted by date.
        /// </summary>
        private class cEntityCurrentAccount
        {
            public Entity Entity;
            public DateTime? StartDate;
            public DateTime? EndDate;
            public List<cEntityCurrentAccountTransaction> ListEntityCurrentAccountTransactions = new List<cEntityCurrentAccountTransaction>();

            public string GetXML()
            {
                StringBuilder sbData = new StringBuilder();
                XMLTools xtData = new XMLTools();

                sbData.Append("        <EntityCurrentAccount>\n");

                // A null Entity is written as EntityCode 0 instead of throwing.
                sbData.AppendFormat("            <EntityCode>{0}</EntityCode>\n", Entity != null ? Entity.Code : 0);
                // Each range bound is written only when it has a value, so an open-ended range
                // leaves out StartDate, EndDate or both.
                if (StartDate != null)
                {
                    sbData.AppendFormat("            <StartDate>{0}</StartDate>\n", xtData.ConvertDateToXML((DateTime) this.StartDate));
                }
                if (EndDate != null)
                {
                    sbData.AppendFormat("            <EndDate>{0}</EndDate>\n", xtData.ConvertDateToXML((DateTime) this.EndDate));
                }

                if (ListEntityCurrentAccountTransactions.Any())
                {
                    sbData.Append("            <Transactions>\n");

                    // Transactions are ordered by Date only at output time; the list itself keeps
                    // its order. OrderBy is stable, so lines with the same date keep their list
                    // order. Balance is not recalculated after sorting, so each line shows the
                    // value it was given.
                    foreach (cEntityCurrentAccountTransaction ecta in ListEntityCurrentAccountTransactions.OrderBy(ecat => ecat.Date))
                    {
                        sbData.Append(ecta.GetXML());
                    }

                    sbData.Append("            </Transactions>\n");
                }
                else
                {
                    // Unlike the other lists in this file, an empty transaction list still writes
                    // a self-closing Transactions element.
                    sbData.Append("            <Transactions />\n");
                }

                sbData.Append("        </EntityCurrentAccount>\n");

                return sbData.ToString();
            }
        }

        /// <summary>
        /// Result wrapper for a current account. Its payload is never empty, because the account
        /// element is always written, even when no entity is set.
        /// </summary>
        private class cGetEntityCurrentAccountResult : cBaseResult
        {
            public cEntityCurrentAccount EntityCurrentAccount = new cEntityCurrentAccount();

            public override string GetXML()
            {
                // The root name here is GetEntityCurrentAccount, without the Result suffix the
                // other wrappers use.
                return this.GetXML("GetEntityCurrentAccount", EntityCurrentAccount.GetXML());
            }
        }

        /// <summary>
        /// Result for a plain entity list. It is written like the by-name result, under a
        /// GetEntitiesResult root, and entities with a non-positive Code again add nothing.
        /// </summary>
        private class cGetEntitiesResult : cBaseResult
        {
            public List<cEntity> listEntities = new List<cEntity>();

            public override string GetXML()
            {
                StringBuilder sbAux = new StringBuilder();

                // Same rule as the by-name result: an empty list omits the Entities element.
                if (listEntities.Any())
                {
                    sbAux.Append("    <Entities>\n");
                    foreach (cEntity eAux in listEntities)
                    {
                        sbAux.Append(eAux.GetXML());
                    }
                    sbAux.Append("    </Entities>\n");
                }

                return this.GetXML("GetEntitiesResult", sbAux.ToString());
            }
        }

        /// <summary>
        /// Innermost level of a four-level tree: Family, SubFamily, SubSubFamily, SubSubSubFamily.
        /// Each level writes its Code, its HTML-encoded Designation and, when it has children, a
        /// container holding their XML, with indentation fixed for its depth.
        /// </summary>
        private class cSubSubSubFamily
        {
            public int Code;
            public string Designation;

            public string GetXML()
            {
                StringBuilder sbAux = new StringBuilder();

                sbAux.AppendFormat( "                                <SubSubSubFamily>\n");
                sbAux.AppendFormat( "                                    <Code>{0}</Code>\n", Code);
                sbAux.AppendFormat( "                                    <Designation>{0}</Designation>\n", HttpUtility.HtmlEncode(Designation));
                sbAux.AppendFormat( "                                </SubSubSubFamily>\n");

                return sbAux.ToString();
            }
        }

        /// <summary>
        /// Third level of the tree. Its SubSubSubFamilies container is written only when the list
        /// is not empty.
        /// </summary>
        private class cSubSubFamily
        {
            public int Code;
            public string Designation;
            public List<cSubSubSubFamily> ListSubSubSubFamilies = new List<cSubSubSubFamily>();

            public string GetXML()
            {
                StringBuilder sbAux = new StringBuilder();

                sbAux.AppendFormat("                        <SubSubFamily>\n");
                sbAux.AppendFormat("                            <Code>{0}</Code>\n", Code);
                sbAux.AppendFormat("                            <Designation>{0}</Designation>\n", HttpUtility.HtmlEncode(Designation));

                if (ListSubSubSubFamilies.Any())
                {
                    sbAux.Append("                            <SubSubSubFamilies>\n");

                    foreach (cSubSubSubFamily sssf in ListSubSubSubFamilies)
                    {
                        sbAux.Append(sssf.GetXML());
                    }

                    sbAux.Append("                            </SubSubSubFamilies>\n");
                }

                sbAux.AppendFormat("                        </SubSubFamily>\n");

                return sbAux.ToString();
            }
        }

        /// <summary>
        /// Second level, written inside a Family's SubFamilies element. A sub-family with no
        /// children writes only Code and Designation.
        /// </summary>
        private class cSubFamily
        {
            public int Code;
            public string Designation;
            public List<cSubSubFamily> ListSubSubFamilies = new List<cSubSubFamily>();

            public string GetXML()
            {
                StringBuilder sbAux = new StringBuilder();

                sbAux.AppendFormat( "                <SubFamily>\n");
                sbAux.AppendFormat( "                    <Code>{0}</Code>\n", Code);
                sbAux.AppendFormat( "                    <Designation>{0}</Designation>\n", HttpUtility.HtmlEncode(Designation));

                if (ListSubSubFamilies.Any())
                {
                    sbAux.Append("                    <SubSubFamilies>\n");

                    foreach (cSubSubFamily ssf in ListSubSubFamilies)
                    {
                        sbAux.Append(ssf.GetXML());
                    }

                    sbAux.Append("                    </SubSubFamilies>\n");
                }

                sbAux.AppendFormat( "                </SubFamily>\n");

                return sbAux.ToString();
            }
        }

        /// <summary>
        /// Top level of the tree. Its SubFamilies container is omitted when the family has no
        /// sub-families.
        /// </summary>
        private class cFamily
        {
            public int Code;
            public string Designation;
            public List<cSubFamily> ListSubFamilies = new List<cSubFamily>();

            public string GetXML()
            {
                StringBuilder sbAux = new StringBuilder();

                sbAux.Append("        <Family>\n");
                sbAux.AppendFormat("            <Code>{0}</Code>\n", Code);
                sbAux.AppendFormat("            <Designation>{0}</Designation>\n", HttpUtility.HtmlEncode(Designation));

                if (ListSubFamilies.Any())
                {
                    sbAux.Append("            <SubFamilies>\n");

                    foreach (cSubFamily sf in ListSubFamilies)
                    {
                        sbAux.Append(sf.GetXML());
                    }

                    sbAux.Append("            </SubFamilies>\n");
                }

                sbAux.Append("        </Family>\n");

                return sbAux.ToString();
            }
        }

        /// <summary>
        /// Root collection of the tree. An empty list yields an empty string, so GetFamiliesResult
        /// then carries no payload.
        /// </summary>
        private class cFamilies
        {
            public List<cFamily> List = new List<cFamily>();

            public string GetXML()
            {
                StringBuilder sbAux = new StringBuilder();

                if (List.Any())
                {
                    sbAux.Append("    <Families>\n");
                    foreach (cFamily fAux in List)
                    {
                        sbAux.Append(fAux.GetXML());
                    }
                    sbAux.Append("    </Families>\n");
                }

                return sbAux.ToString();
            }
        }

        private class cGetFamiliesResult : cBaseResult
        {
            public cFamilies Families = new cFamilies();

            public override string GetXML()
            {
                // The families XML is the whole payload of the GetFamiliesResult root.
                return this.GetXML("GetFamiliesResult", Families.GetXML());
            }
        }

        /// <summary>
        /// One way bill line holding a unit price, a quantity and per-unit length, width, height,
        /// volume and weight. Every numeric value is written through ConvertDecimalToXML.
        /// </summary>
        private class cMWIWayBillLine
        {
            public string ArticleCode;
            public string ArticleDescription;
            public decimal UnitPrice;
            public decimal Quantity;
            public decimal UnitArticleLength;
            public decimal UnitArticleWidth;
            public decimal UnitArticleHeight;
            public decimal UnitArticleVolume;
            public decimal UnitArticleWeight;

            /// <summary>
            /// Computed on every read and never stored. For UnitPrice 2.50 and Quantity 4 it
            /// returns 10.00. The per-unit measures are not multiplied by Quantity anywhere in this
            /// class.
            /// </summary>
            public decimal TotalPrice
            {
                get { return this.UnitPrice * this.Quantity; }
            }


            public string GetXML()
            {
                StringBuilder sbData = new StringBuilder();
                XMLTools xtData = new XMLTools();

                sbData.Append("        <Line>\n");

                sbData.Append ("            <ArticleCode>" + HttpUtility.HtmlEncode(this.ArticleCode) + "</ArticleCode>\n");
                sbData.Append ("            <ArticleDescription>" + HttpUtility.HtmlEncode(this.ArticleDescription) + "</ArticleDescription>\n");
                sbData.Append ("            <UnitPrice>" + xtData.ConvertDecimalToXML(UnitPrice) + "</UnitPrice>\n");
                sbData.Append ("            <Quantity>" + xtData.ConvertDecimalToXML(Quantity) + "</Quantity>\n");
                sbData.Append ("            <TotalPrice>" + xtData.ConvertDecimalToXML(TotalPrice) + "</TotalPrice>\n");
                sbData.Append ("            <UnitArticleLength>" + xtData.ConvertDecimalToXML(UnitArticleLength) + "</UnitArticleLength>\n");
                sbData.Append ("            <UnitArticleWidth>" + xtData.ConvertDecimalToXML(UnitArticleWidth) + "</UnitArticleWidth>\n");
                sbData.Append (string.Format("            <UnitArticleHeight>{0}</UnitArticleHeight>\n",xtData.ConvertDecimalToXML(UnitArticleHeight)));
                sbData.Append (string.Format("            <UnitArticleVolume>{0}</UnitArticleVolume>\n",xtData.ConvertDecimalToXML(UnitArticleVolume)));
                sbData.Append (string.Format("            <UnitArticleWeight>{0}</UnitArticleWeight>\n",xtData.ConvertDecimalToXML(UnitArticleWeight)));

                sbData.Append("        </Line>\n");

                return sbData.ToString();
            }
        }

        /// <summary>
        /// The lines are written in list order inside DocumentLines, and DocumentLines is written
        /// only when at least one line exists.
        /// </summary>
        private class cMWIWayBillLines
        {
            public List<cMWIWayBillLine> List = new List<cMWIWayBillLine>();

            public string GetXML()
            {
                StringBuilder sbData = new StringBuilder();

                if (List.Any())
                {
                    sbData.Append("    <DocumentLines>\n");

                    foreach (cMWIWayBillLine dl in this.List)
                    {
                        sbData.Append(dl.GetXML());
                    }
                    sbData.Append("    </DocumentLines>\n");
                }
                return sbData.ToString();
            }
        }

        /// <summary>
        /// Way bill response. Its OperationStatus enum is written as a number beside the document
        /// lines.
        /// </summary>
        private class cMWIWayBillResult : cBaseResult
        {
            public eMWIOperationStatus OperationStatus;
            public cMWIWayBillLines WayBillLines = new cMWIWayBillLines();

            /// <summary>
            /// Passes eWebserviceMethod.MWIWayBill and an array holding only the MWI license option
            /// to cBaseResult.
            /// </summary>
            public cMWIWayBillResult() : base(eWebserviceMethod.MWIWayBill, new[] { cApplicationInfo.eLicenseOptionType.MWI }){}


            /// <summary>
            /// Builds the complete document itself instead of calling the base two-argument GetXML.
            /// It writes an XML declaration, an x:WayBillRS root in the urn:MWI namespace, the
            /// status and the lines. No result code or message set through the base class appears
            /// in this output.
            /// </summary>
            public override string GetXML()
            {
                StringBuilder sbData = new StringBuilder();

                sbData.Append("<?xml version='1.0' encoding='utf-8'?>");
                sbData.Append("<x:WayBillRS xmlns:x='urn:MWI'>");

                // The cast to int writes the enum's numeric value, not its name. The declaration,
                // root tags and status carry no trailing newline, while each line element does.
                sbData.Append(string.Format("    <OperationStatus>{0}</OperationStatus>", (int) OperationStatus));
                sbData.Append(WayBillLines.GetXML());

                sbData.Append("</x:WayBillRS>");

                return sbData.ToString();
            }
        }

        /// <summary>
        /// Result for adding requests, with an optional table number.
        /// </summary>
        private class cAddRequestsResult : cBaseResult
        {
            public int? TableNumber;

            public override string GetXML()
            {
                StringBuilder sbAux = new StringBuilder();

                // With no table number the payload is empty. Otherwise a Header element holding
                // TableNumber is written.
                if (TableNumber != null)
                {
                    sbAux.AppendLine("    <Header>");
                    // AppendLine ends each line with Environment.NewLine rather than the \n used
                    // elsewhere in this file.
                    sbAux.AppendLine($"        <TableNumber>{TableNumber}</TableNumber>");
                    sbAux.AppendLine("    </Header>");
                }
                // The root name is the WebserviceMethod value's name followed by Result, so the
                // root follows whichever method this result was created for.
                return GetXML($"{WebserviceMethod}Result", sbAux.ToString());
            }
        }

        /// <summary>
        /// Sales person record in which every text field starts empty. Every field except Code is
        /// HTML-encoded on output.
        /// </summary>
        private class cSalesPerson
        {
            public string Code = "";
            public string Name = "";
            public string Address = "";
            public string ZipCode = "";
            public string CountryCode = "";
            public string Phone = "";
            public string Fax = "";
            public string Email = "";
            public string Mobile = "";
            public string TaxPayerID = "";
            public string Remarks = "";
            public string GetXML()
            {
                StringBuilder sbData = new StringBuilder();

                sbData.Append("        <SalesPerson>\n");
                sbData.AppendFormat("            <Code>{0}</Code>\n", Code);
                sbData.AppendFormat("            <Name>{0}</Name>\n", HttpUtility.HtmlEncode(Name));
                sbData.AppendFormat("            <Address>{0}</Address>\n", HttpUtility.HtmlEncode(Address));
                sbData.AppendFormat("            <ZipCode>{0}</ZipCode>\n", HttpUtility.HtmlEncode(ZipCode));
                sbData.AppendFormat("            <CountryCode>{0}</CountryCode>\n", HttpUtility.HtmlEncode(CountryCode));
                sbData.AppendFormat("            <Phone>{0}</Phone>\n", HttpUtility.HtmlEncode(Phone));
                sbData.AppendFormat("            <Fax>{0}</Fax>\n", HttpUtility.HtmlEncode(Fax));
                sbData.AppendFormat("            <Email>{0}</Email>\n", HttpUtility.HtmlEncode(Email));
                sbData.AppendFormat("            <Mobile>{0}</Mobile>\n", HttpUtility.HtmlEncode(Mobile));
                sbData.AppendFormat("            <TaxPayerID>{0}</TaxPayerID>\n", HttpUtility.HtmlEncode(TaxPayerID));
                sbData.AppendFormat("            <Remarks>{0}</Remarks>\n", HttpUtility.HtmlEncode(Remarks));
                sbData.Append("        </SalesPerson>\n");

                return sbData.ToString();
            }
        }

        /// <summary>
        /// The SalesPersons container is written only when the list has at least one entry.
        /// </summary>
        private class cSalesPersons
        {
            public List<cSalesPerson> List = new List<cSalesPerson>();

            public string GetXML()
            {
                StringBuilder sbAux = new StringBuilder();

                if (List.Any())
                {
                    sbAux.Append("    <SalesPersons>\n");

                    foreach (cSalesPerson spAux in List)
                    {
                        sbAux.Append(spAux.GetXML());
                    }

                    sbAux.Append("    </SalesPersons>\n");
                }

                return sbAux.ToString();
            }
        }

        private class cGetSalesPersonsResult : cBaseResult
        {
            /// <summary>
            /// An empty list leaves the payload empty.
            /// </summary>
            public cSalesPersons SalesPersons = new cSalesPersons();

            public override string GetXML()
            {
                return this.GetXML("GetSalesPersonsResult", SalesPersons.GetXML());
            }
        }

        /// <summary>
        /// Service zone with a numeric Code and an HTML-encoded Designation.
        /// </summary>
        private class cServiceZone
        {
            public int Code;
            public string Designation;

            public string GetXML()
            {
                StringBuilder sbData = new StringBuilder();

                sbData.Append("        <ServiceZone>\n");
                sbData.AppendFormat("            <Code>{0}</Code>\n", Code);
                sbData.AppendFormat("            <Designation>{0}</Designation>\n", HttpUtility.HtmlEncode(Designation));
                sbData.Append("        </ServiceZone>\n");

                return sbData.ToString();
            }
        }

        /// <summary>
        /// The ServiceZones container is written only when the list is not empty.
        /// </summary>
        private class cServiceZones
        {
            public List<cServiceZone> List = new List<cServiceZone>();

            public string GetXML()
            {
                StringBuilder sbAux = new StringBuilder();

                if (List.Any())
                {
                    sbAux.Append("    <ServiceZones>\n");

                    foreach (cServiceZone szAux in List)
                    {
                        sbAux.Append(szAux.GetXML());
                    }

                    sbAux.Append("    </ServiceZones>\n");
                }

                return sbAux.ToString();
            }
        }

        private class cGetServiceZonesResult : cBaseResult
        {
            /// <summary>
            /// An empty list leaves the payload empty.
            /// </summary>
            public cServiceZones ServiceZones = new cServiceZones();

            public override string GetXML()
            {
                return this.GetXML("GetServiceZonesResult", ServiceZones.GetXML());
            }
        }

        /// <summary>
        /// One tax or fee with its rates and the taxes applied on top of it. TaxFee must be set
        /// before GetXML runs, because GetXML reads its Code, Designation and Type without a null
        /// check.
        /// </summary>
        private class cTax
        {
            public TaxFee TaxFee;
            public List<TaxFeeRate> ListTaxFeeRates = new List<TaxFeeRate>();
            /// <summary>
            /// Each tuple holds a tax code, an optional percentage and an optional fixed amount.
            /// GetXML writes only the parts that are not null.
            /// </summary>
            public List<Tuple<string, float?, decimal?>> ListTaxesOnTax = new List<Tuple<string, float?, decimal?>>();

            public string GetXML()
            {
                XMLTools xtData = new XMLTools();
                StringBuilder sbData = new StringBuilder();

                sbData.Append("                <TaxFee>\n");
                sbData.AppendFormat("                    <TaxFeeCode>{0}</TaxFeeCode>\n", TaxFee.Code);
                sbData.AppendFormat("                    <Designation>{0}</Designation>\n", HttpUtility.HtmlEncode(TaxFee.Designation));
                if (ListTaxFeeRates.Any())
                {
                    sbData.Append("                    <TaxFeeRates>\n");
                    foreach (TaxFeeRate tfr in ListTaxFeeRates)
                    {
                        sbData.Append("                    <TaxFeeRate>\n");

                        // The value a rate shows depends on the fee type: an IVA fee writes
                        // Percentage and a Fixed fee writes FixedAmount. Any other type writes
                        // neither, so the TaxFeeRate holds only whichever dates are set.
                        if (TaxFee.Type == (byte) eTaxFeeType.IVA)
                        {
                            sbData.AppendFormat("                        <Percentage>{0}</Percentage>\n", xtData.ConvertFloatToXML(tfr.Percentage));
                        }
                        if (TaxFee.Type == (byte) eTaxFeeType.Fixed)
                        {
                            sbData.AppendFormat("                        <FixedAmount>{0}</FixedAmount>\n", xtData.ConvertDecimalToXML(tfr.FixedAmount));
                        }
                        // Validity dates are optional, and a null DateBegin or DateEnd is simply
                        // left out.
                        if (tfr.DateBegin != null)
                        {
                            sbData.AppendFormat("                        <DateBegin>{0}</DateBegin>\n", xtData.ConvertDateToXML((DateTime) tfr.DateBegin));
                        }
                        if (tfr.DateEnd != null)
                        {
                            sbData.AppendFormat("                        <DateEnd>{0}</DateEnd>\n", xtData.ConvertDateToXML((DateTime) tfr.DateEnd));
                        }

                        sbData.Append("                    </TaxFeeRate>\n");
                    }
                    sbData.Append("                    </TaxFeeRates>\n");
                }
                if (ListTaxesOnTax.Any())
                {
                    sbData.Append("                    <TaxesOnTax>\n");
                    foreach (Tuple<string, float?, decimal?> tfr in ListTaxesOnTax)
                    {
                        sbData.Append("                        <Tax>\n");
                        // The tax code from Item1 is written as it is, without HTML encoding.
                        sbData.AppendFormat("                            <TaxFeeCode>{0}</TaxFeeCode>\n", tfr.Item1);
                        // A tuple whose percentage and fixed amount are both null writes a Tax
                        // element that holds only its code.
                        if (tfr.Item2 != null)
                        {
                            sbData.AppendFormat("                        <Percentage>{0}</Percentage>\n", xtData.ConvertFloatToXML((float) tfr.Item2));
                        }
                        if (tfr.Item3 != null)
                        {
                            sbData.AppendFormat("                        <FixedAmount>{0}</FixedAmount>\n", xtData.ConvertDecimalToXML((decimal) tfr.Item3));
                        }
                        sbData.Append("                        </Tax>\n");
                    }
                    sbData.Append("                    </TaxesOnTax>\n");
                }
                sbData.Append("                </TaxFee>\n");

                return sbData.ToString();
            }

        }

        /// <summary>
        /// The Taxes container is written only when at least one tax exists, and each tax is
        /// written in list order.
        /// </summary>
        private class cTaxes
        {
            public List<cTax> List = new List<cTax>();

            public string GetXML()
            {
                StringBuilder sbAux = new StringBuilder();

                if (List.Any())
                {
                    sbAux.Append("    <Taxes>\n");

                    foreach (cTax tAux in List)
                    {
                        sbAux.Append(tAux.GetXML());
                    }

                    sbAux.Append("    </Taxes>\n");
                }

                return sbAux.ToString();
            }
        }

        private class cGetTaxesResult : cBaseResult
        {
            public cTaxes Taxes = new cTaxes();

            public override string GetXML()
            {
                return this.GetXML("GetTaxesResult", Taxes.GetXML());
            }
        }


        /// <summary>
        /// Terminal configuration with a numeric Code and an HTML-encoded Designation.
        /// </summary>
        private class cTerminalConfiguration
        {
            public int Code;
            public string Designation;

            public string GetXML()
            {
                StringBuilder sbData = new StringBuilder();

                sbData.Append("        <TerminalConfiguration>\n");
                sbData.AppendFormat("            <Code>{0}</Code>\n", Code);
                sbData.AppendFormat("            <Designation>{0}</Designation>\n", HttpUtility.HtmlEncode(Designation));
                sbData.Append("        </TerminalConfiguration>\n");

                return sbData.ToString();
            }
        }

        /// <summary>
        /// The TerminalConfigurations container is written only when the list is not empty.
        /// </summary>
        private class cTerminalConfigurations
        {
            public List<cTerminalConfiguration> List = new List<cTerminalConfiguration>();

            public string GetXML()
            {
                StringBuilder sbAux = new StringBuilder();

                if (List.Any())
                {
                    sbAux.Append("    <TerminalConfigurations>\n");

                    foreach (cTerminalConfiguration tcAux in List)
                    {
                        sbAux.Append(tcAux.GetXML());
                    }

                    sbAux.Append("    </TerminalConfigurations>\n");
                }

                return sbAux.ToString();
            }
        }

        private class cGetTerminalConfigurationsResult : cBaseResult
        {
            public cTerminalConfigurations TerminalConfigurations = new cTerminalConfigurations();

            public override string GetXML()
            {
                return this.GetXML("GetTerminalConfigurationsResult", TerminalConfigurations.GetXML());
            }
        }

        private partial class cAccessOption
        {
            /// <summary>
            /// Read, edit, insert and delete flags for the option named by OptionID.
            /// </summary>
            public string OptionID = "";
            public bool CanRead;
            public bool CanEdit;
            public bool CanInsert;
            public bool CanDelete;

            /// <summary>
            /// Grants all four rights for the given option.
            /// </summary>
            public cAccessOption(string OptionID)
            {
                this.OptionID = OptionID;

                this.CanRead = true;
                this.CanEdit = true;
                this.CanInsert = true;
                this.CanDelete = true;
            }

            /// <summary>
            /// Copies the four rights from a UserGroupAccess record, which must not be null because
            /// its members are read directly.
            /// </summary>
            public cAccessOption(string OptionID, UserGroupAccess userGroupAccess)
            {
                this.OptionID = OptionID;

                this.CanRead = userGroupAccess.CanRead;
                this.CanEdit = userGroupAccess.CanEdit;
                this.CanInsert = userGroupAccess.CanInsert;
                this.CanDelete = userGroupAccess.CanDelete;
            }
        }

        #endregion
    }
}
