/*
 * Defines the private result types of the Generic web service, which turn user accounts, user
 * groups, warehouses, payment conditions, payment types and shipping types into indented XML text.
 * Each item class holds values and renders its own element with GetXML. Each collection class
 * wraps a List, concatenates its items' XML inside a plural element, and returns an empty string
 * when the list is empty. Each c...Result class derives from cBaseResult and passes its root
 * element name and the collection XML to the base GetXML. Most text values are HTML-encoded, and
 * stored Email and Phone values are decrypted before encoding.
 */
using System;
using System.Collections.Generic;
using System.Web.Services;
using DorneTia;
using System.Linq;
using System.Web;
using ValleBex;
using System.Text;


namespace Web.WebServices
{
    public partial class Generic : System.Web.Services.WebService
    {
        /// <summary>
        /// Values are explicit, so each status keeps its number regardless of member order;
        /// Exception sits apart at 99.
        /// </summary>
        private enum eMWIOperationStatus : int
        {
            AllOk = 0,
            NoDocumentFound = 1,
            InvalidUserAuthenticationOrAccessDenied = 2,
            Exception = 99
        }

        private partial class cAccessOption
        {
            /// <summary>
            /// Renders one option at 12 spaces so it nests inside the AccessOptions element written
            /// by cUserAccount; the four flags become lower-case true or false, and OptionID is
            /// written as formatted, without encoding.
            /// </summary>
            public string GetXML()
            {
                StringBuilder xml = new StringBuilder();

                xml.Append("            <AccessOption>\n");
                xml.AppendFormat("                <OptionID>{0}</OptionID>\n", this.OptionID);
                xml.AppendFormat("                <CanRead>{0}</CanRead>\n", this.CanRead ? "true" : "false");
                xml.AppendFormat("                <CanEdit>{0}</CanEdit>\n", this.CanEdit ? "true" : "false");
                xml.AppendFormat("                <CanInsert>{0}</CanInsert>\n", this.CanInsert ? "true" : "false");
                xml.AppendFormat("                <CanDelete>{0}</CanDelete>\n", this.CanDelete ? "true" : "false");
                xml.Append("            </AccessOption>\n");

                return xml.ToString();
            }
        }

        /// <summary>
        /// Holds the values of a UserAccount row, rendered as a UserAccount element; every text
        /// field starts as an empty string.
        /// </summary>
        private class cUserAccount
        {
            public string UserLogin = "";
            public string UserName = "";
            public string Email = "";
            public string Phone = "";
            public string SalesPersonCode = "";
            public string UserGroupDesignation = "";

            /// <summary>
            /// Starts empty and the constructor doesn't fill it, so AccessOptions appears in the
            /// output only when options are added to this list after construction.
            /// </summary>
            public List<cAccessOption> ListAccessOptions = new List<cAccessOption>();

            /// <summary>
            /// Values are copied once here, so later changes to the entity's fields are not seen by
            /// GetXML.
            /// </summary>
            public cUserAccount(UserAccount userAccount)
            {
                this.UserLogin = userAccount.UserLogin;
                this.UserName = userAccount.UserName;
                this.Email = userAccount.Email;
                this.Phone = userAccount.Phone;

                // The sales person is reached only when the account has a SalesPersonID; otherwise
                // SalesPersonCode stays empty and renders as an empty element.
                if (userAccount.SalesPersonID != null)
                {
                    this.SalesPersonCode = userAccount.SalesPerson.SalesPersonCode;
                }

                // UserGroup is read without a null check, so the account passed in must have a
                // user group.
                this.UserGroupDesignation = userAccount.UserGroup.Designation;
            }

            public string GetXML()
            {
                // An account with an empty login renders as an empty string, so it drops out of a
                // UserAccounts list and leaves AuthenticateUserResult without user content.
                if (!String.IsNullOrEmpty(this.UserLogin))
                {
                    StringBuilder xml = new StringBuilder();

                    xml.Append("    <UserAccount>\n");
                    xml.AppendFormat("        <UserLogin>{0}</UserLogin>\n", HttpUtility.HtmlEncode(this.UserLogin));
                    xml.AppendFormat("        <UserName>{0}</UserName>\n", HttpUtility.HtmlEncode(this.UserName));
                    // Email and Phone are held as stored and decrypted with the generic key only
                    // here, at render time, then encoded like the other text fields.
                    xml.AppendFormat("        <Email>{0}</Email>\n", HttpUtility.HtmlEncode(Encryption.GenericDecryptWithKey(this.Email)));
                    xml.AppendFormat("        <Phone>{0}</Phone>\n", HttpUtility.HtmlEncode(Encryption.GenericDecryptWithKey(this.Phone)));
                    xml.AppendFormat("        <SalesPersonCode>{0}</SalesPersonCode>\n", HttpUtility.HtmlEncode(this.SalesPersonCode));
                    xml.AppendFormat("        <UserGroupDesignation>{0}</UserGroupDesignation>\n", HttpUtility.HtmlEncode(this.UserGroupDesignation));

                    // The wrapper element is written only when there is at least one option, so an
                    // empty list adds nothing.
                    if (this.ListAccessOptions.Any())
                    {
                        xml.Append("        <AccessOptions>\n");
                        foreach (cAccessOption option in this.ListAccessOptions)
                        {
                            xml.Append(option.GetXML());
                        }
                        xml.Append("        </AccessOptions>\n");
                    }

                    xml.Append("    </UserAccount>\n");

                    return xml.ToString();
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Codes fall into bands: 0 to 5 cover company, license, authentication, schema and partial
        /// processing, 10 to 36 entity and document problems, 99 exceptions, and 200 upward
        /// article, table, descriptive, extra, hold and answer rules. Values are explicit, so
        /// inserting a member doesn't shift the numbers of the others.
        /// </summary>
        private enum eResultCode : int
        {
            OK = 0,
            InvalidCompany = 1,
            LicenseNotAvailable = 2,
            InvalidUserAuthenticationOrAccessDenied = 3,
            InvalidSchema = 4,
            ProcessedPartially = 5,

            UnknownEntity = 10,
            UnknownDocumentType = 11,
            UnknownWarehouse = 12,
            UnknownCurrency = 13,
            UnknownTerminalConfiguration = 14,
            DocumentNotFound = 20,
            DocumentIsDeleted = 21,
            DocumentHasRelatedDocuments = 22,
            DocumentTransferedToPMSAndFromADifferentDate = 23,
            DocumentTransferedToPMSAndGuestExceededTheCreditLimit = 24,
            DocumentTransferedToPMSAndWorkingDateAndPMSDateDoNotMatch = 25,
            CouldntRemoveSomeDocumentDetails = 26,
            InvalidCode = 27,
            NoDocumentsToPay = 28,
            OrderWasImportedToAnotherdocument = 29,
            AccessDenied = 30,

            DocumentsCommunicatedEletronicallyCantBePrinted = 31,
            DocumentsCommunicatedEletronicallyLocalCopyNotAvailable = 32,
            RequestedElectronicDocumentStillInQueue = 33,
            NotEnoughBalanceForElectronicDocument = 34,

            RequiresCancelReason = 35,
            DigitalArchiveRequestFoundButNotProcessed = 36,

            Exception = 99,

            UnknownArticleCode = 200,
            NoTablesAvailable = 201,
            TableNotAvailableForUser = 202,
            InvalidTableType = 203,
            DescriptiveNotFound = 204,
            DescriptiveNotAvailableToArticle = 205,
            ArticleHasMinimumOfDescriptives = 206,
            ArticleHasMaximumOfDescriptives = 207,
            ExtraNotAvailableToArticle = 208,
            ExtraNotFound = 209,
            ArticleHasMinimumOfExtras = 210,
            ArticleHasMaximumOfExtras = 211,
            HoldNotAvailableToArticle = 212,
            HoldNotFound = 213,
            ArticleHasMinimumOfHolds = 214,
            ArticleHasMaximumOfHolds = 215,
            AnswerNotAvailableToArticle = 216,
            AnswerNotFound = 217,
            MenuArticleRequiresNAnswers = 218,
            PeltetorDateAndPMSDateDoNotMatch = 219,

            ServiceZoneDoesntWorkWithTables = 220
        }

        /// <summary>
        /// Result of AuthenticateUser; the constructor fixes the method to
        /// eWebserviceMethod.AuthenticateUser and passes null for the base's other two arguments.
        /// </summary>
        private class cAuthenticateUserResult : cBaseResult
        {
            public cUserAccount UserAccount;

            public cAuthenticateUserResult() : base(eWebserviceMethod.AuthenticateUser, null, null) { }

            public override string GetXML()
            {
                // With no UserAccount set, or one whose login is empty, the result element carries
                // no user content.
                return GetXML("AuthenticateUserResult", this.UserAccount != null ? this.UserAccount.GetXML() : "");
            }
        }

        /// <summary>
        /// The XML is the concatenation of each account's element; accounts with an empty login
        /// contribute nothing, so when every login is empty an empty UserAccounts wrapper is still
        /// written.
        /// </summary>
        private class cUserAccounts
        {
            public List<cUserAccount> List = new List<cUserAccount>();

            public string GetXML()
            {
                StringBuilder xml = new StringBuilder();

                if (this.List.Any())
                {
                    xml.Append("    <UserAccounts>\n");
                    foreach(cUserAccount userAccount in this.List)
                    {
                        xml.Append(userAccount.GetXML());
                    }
                    xml.Append("    </UserAccounts>\n");
                }

                return xml.ToString();
            }
        }

        /// <summary>
        /// Has no constructor of its own, so it uses cBaseResult's parameterless one, and its
        /// collection starts empty, which renders as no content.
        /// </summary>
        private class cGetUserAccountsResult : cBaseResult
        {
            public cUserAccounts UserAccounts = new cUserAccounts();

            public override string GetXML()
            {
                return GetXML("GetUserAccountsResult", this.UserAccounts.GetXML());
            }
        }

        /// <summary>
        /// Holds the values of a UserGroup row, rendered as a UserGroup element; the numeric limits
        /// are copied as they are.
        /// </summary>
        private class cUserGroup
        {
            public string Designation = "";
            public byte MaximumLoginAttempts;
            public byte MaximumConcurrentLogin;
            public int MinutesToDeleteIdleUsers;
            public eUserGroupType Type;
            public string Email = "";

            public List<cAccessOption> ListAccessOptions = new List<cAccessOption>();

            public cUserGroup(UserGroup userGroup)
            {
                this.Designation = userGroup.Designation;
                this.MaximumLoginAttempts = userGroup.MaximumLoginAttempts;
                this.MaximumConcurrentLogin = userGroup.MaximumConcurrentLogin;
                this.MinutesToDeleteIdleUsers = userGroup.MinutesToDeleteIdleUsers;
                // The stored Type is cast straight to eUserGroupType; when rendered, a defined
                // value prints as its member name and any other value as its number.
                this.Type = (eUserGroupType)userGroup.Type;
                this.Email = userGroup.Email;
            }

            public string GetXML()
            {
                // A group with an empty designation renders as an empty string and so drops out of
                // UserGroups.
                if (!String.IsNullOrEmpty(this.Designation))
                {
                    StringBuilder xml = new StringBuilder();

                    xml.Append("    <UserGroup>\n");
                    xml.Append("        <Designation>" + HttpUtility.HtmlEncode(this.Designation) + "</Designation>\n");
                    xml.AppendFormat(String.Format("        <MaximumLoginAttempts>{0}</MaximumLoginAttempts>\n", this.MaximumLoginAttempts));
                    xml.AppendFormat(String.Format("        <MaximumConcurrentLogin>{0}</MaximumConcurrentLogin>\n", this.MaximumConcurrentLogin));
                    xml.AppendFormat(String.Format("        <MinutesToDeleteIdleUsers>{0}</MinutesToDeleteIdleUsers>\n", this.MinutesToDeleteIdleUsers));
                    xml.AppendFormat(String.Format("        <Type>{0}</Type>\n", this.Type));
                    // Email is decrypted with the generic key before encoding, as in cUserAccount.
                    xml.Append("        <Email>" + HttpUtility.HtmlEncode(Encryption.GenericDecryptWithKey(this.Email)) + "</Email>\n");
                    xml.Append("    </UserGroup>\n");

                    return xml.ToString();
                }
                else
                {
                    return "";
                }
            }
        }

        private class cUserGroups
        {
            public List<cUserGroup> List = new List<cUserGroup>();

            /// <summary>
            /// Follows cUserAccounts: each group appends its own element, and a group with an empty
            /// Designation adds nothing inside the wrapper.
            /// </summary>
            public string GetXML()
            {
                StringBuilder xml = new StringBuilder();

                if (this.List.Any())
                {
                    xml.Append("    <UserGroups>\n");
                    foreach(cUserGroup userGroup in this.List)
                    {
                        xml.Append(userGroup.GetXML());
                    }
                    xml.Append("    </UserGroups>\n");
                }

                return xml.ToString();
            }
        }

        private class cGetUserGroupsResult : cBaseResult
        {
            public cUserGroups UserGroups = new cUserGroups();

            public override string GetXML()
            {
                return GetXML("GetUserGroupsResult", this.UserGroups.GetXML());
            }
        }

        /// <summary>
        /// One warehouse entry at 8 spaces, nested in Warehouses; Code is numeric, so only
        /// Designation goes through HtmlEncode.
        /// </summary>
        private class cWarehouse
        {
            public int Code;
            public string Designation;

            public string GetXML()
            {
                StringBuilder xml = new StringBuilder();

                xml.Append("        <Warehouse>\n");
                xml.AppendFormat("            <Code>{0}</Code>\n", this.Code);
                xml.AppendFormat("            <Designation>{0}</Designation>\n", HttpUtility.HtmlEncode(this.Designation));
                xml.Append("        </Warehouse>\n");

                return xml.ToString();
            }
        }

        private class cWarehouses
        {
            public List<cWarehouse> List = new List<cWarehouse>();

            public string GetXML()
            {
                StringBuilder xml = new StringBuilder();

                // An empty list yields an empty string, so the result element then holds no
                // Warehouses wrapper at all.
                if (this.List.Any())
                {
                    xml.Append("    <Warehouses>\n");
                    foreach(cWarehouse warehouse in this.List)
                    {
                        xml.Append(warehouse.GetXML());
                    }
                    xml.Append("    </Warehouses>\n");
                }

                return xml.ToString();
            }
        }

        private class cGetWarehousesResult : cBaseResult
        {
            public cWarehouses Warehouses = new cWarehouses();

            public override string GetXML()
            {
                return GetXML("GetWarehousesResult", this.Warehouses.GetXML());
            }
        }

        /// <summary>
        /// Same layout as cWarehouse, but Code is text rather than a number.
        /// </summary>
        private class cPaymentCondition
        {
            public string Code;
            public string Designation;

            public string GetXML()
            {
                StringBuilder xml = new StringBuilder();

                xml.Append("        <PaymentCondition>\n");
                xml.AppendFormat("            <Code>{0}</Code>\n", this.Code);
                xml.AppendFormat("            <Designation>{0}</Designation>\n", HttpUtility.HtmlEncode(this.Designation));
                xml.Append("        </PaymentCondition>\n");

                return xml.ToString();
            }
        }

        private class cPaymentConditions
        {
            public List<cPaymentCondition> List = new List<cPaymentCondition>();

            public string GetXML()
            {
                StringBuilder xml = new StringBuilder();

                if (this.List.Any())
                {
                    xml.Append("    <PaymentConditions>\n");
                    foreach (cPaymentCondition paymentCondition in this.List)
                    {
                        xml.Append(paymentCondition.GetXML());
                    }
                    xml.Append("    </PaymentConditions>\n");
                }

                return xml.ToString();
            }
        }

        private class cGetPaymentConditionsResult : cBaseResult
        {
            public cPaymentConditions PaymentConditions = new cPaymentConditions();

            public override string GetXML()
            {
                return GetXML("GetPaymentConditionsResult", this.PaymentConditions.GetXML());
            }
        }

        /// <summary>
        /// Payment type entry keyed by its row ID rather than a code.
        /// </summary>
        private class cPaymentType
        {
            public int ID;
            public string Designation;
            public bool AllowExchange;
            public string ImageHTTPPath = "";

            public string GetXML()
            {
                StringBuilder xml = new StringBuilder();

                xml.Append("        <PaymentType>\n");
                xml.AppendFormat("            <ID>{0}</ID>\n", this.ID);
                xml.AppendFormat("            <Designation>{0}</Designation>\n", HttpUtility.HtmlEncode(this.Designation));
                // AllowExchange is written as 1 or 0, unlike the true/false text used for the
                // flags of cAccessOption.
                xml.AppendFormat("            <AllowExchange>{0}</AllowExchange>\n", this.AllowExchange ? "1" : "0");
                // The ImageHTTPPath element is left out entirely when the path is null or empty,
                // rather than written empty.
                if (!String.IsNullOrEmpty(this.ImageHTTPPath))
                {
                    xml.AppendFormat("            <ImageHTTPPath>{0}</ImageHTTPPath>\n", this.ImageHTTPPath);
                }
                xml.Append("        </PaymentType>\n");

                return xml.ToString();
            }
        }

        private class cPaymentTypes
        {
            public List<cPaymentType> List = new List<cPaymentType>();

            public string GetXML()
            {
                StringBuilder xml = new StringBuilder();

                if (this.List.Any())
                {
                    xml.Append("    <PaymentTypes>\n");
                    foreach(cPaymentType paymentType in this.List)
                    {
                        xml.Append(paymentType.GetXML());
                    }
                    xml.Append("    </PaymentTypes>\n");
                }

                return xml.ToString();
            }
        }

        private class cGetPaymentTypesResult : cBaseResult
        {
            public cPaymentTypes PaymentTypes = new cPaymentTypes();

            public override string GetXML()
            {
                return GetXML("GetPaymentTypesResult", this.PaymentTypes.GetXML());
            }
        }

        /// <summary>
        /// Same shape as cPaymentCondition: a text Code and an encoded Designation at 8 spaces.
        /// </summary>
        private class cShippingType
        {
            public string Code;
            public string Designation;

            public string GetXML()
            {
                StringBuilder xml = new StringBuilder();

                xml.Append("        <ShippingType>\n");
                xml.AppendFormat("            <Code>{0}</Code>\n", this.Code);
                xml.AppendFormat("            <Designation>{0}</Designation>\n", HttpUtility.HtmlEncode(this.Designation));
                xml.Append("        </ShippingType>\n");

                return xml.ToString();
            }
        }

        private class cShippingTypes
        {
            public List<cShippingType> List = new List<cShippingType>();

            public string GetXML()
            {
                StringBuilder xml = new StringBuilder();

                if (this.List.Any())
                {
                    xml.Append("    <ShippingTypes>\n");
                    foreach(cShippingType shippingType in this.List)
                    {
                        xml.Append(shippingType.GetXML());
                    }
                    xml.Append("    </ShippingTypes>\n");
                }

                return xml.ToString();
            }
        }

        private class cGetShippingTypesResult : cBaseResult
        {
            public cShippingTypes ShippingTypes = new cShippingTypes();

            public override string GetXML()
            {
                // The root element name goes to the base class; the body is empty when no shipping
                // types were added.
                return GetXML("GetShippingTypesResult", this.ShippingTypes.GetXML());
            }
        }
    }
}
