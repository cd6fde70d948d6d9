/*
 * Answers client lookups that turn a code typed into a form into the matching record's designation
 * or name, within the company database of the signed-in user. Each lookup first checks the
 * session, then builds a fresh data context from that session's company connection string. It
 * filters the table by code and, when the client sends an extra condition, narrows the result
 * further with a Dynamic LINQ predicate that SimpleFilter has screened. The first match's text is
 * returned. Most lookups throw when nothing matches, and the caller sees that as a service fault.
 */
using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Web;
using System.Web.Services;
using static Web.WebUIBaseDefinitions;
using DorneTia;
using Web.ReportTools;

namespace Web.WebServices
{
    /// <summary>
    /// Descrição resumida de wsUpdateOnChange
    /// </summary>
    [WebService(Namespace = "winmax4")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    // Para permitir que esse serviço da web seja chamado a partir do script, usando ASP.NET AJAX, remova os comentários da linha a seguir. 
    [System.Web.Script.Services.ScriptService]
    public class wsUpdateOnChange : System.Web.Services.WebService
    {
        /// <summary>
        /// Builds a new data context on every call, using the connection string of the session's
        /// company. It throws a bare Exception when no valid session exists, so each web method
        /// checks HasValidSession before calling this.
        /// </summary>
        private DorneTiaDataContext CompanyDatabase()
        {
            cCurrentSession CurrentSession = GetCurrentSession();

            if (CurrentSession != null)
            {
                return new DorneTiaDataContext(DatabaseTools.GetCompanyDatabaseConnectionString(CurrentSession.Company));
            }
            else
            {
                throw new Exception();
            }
        }

        /// <summary>
        /// True only when the "CurrentSession" entry exists and has a UserAccount. A missing
        /// context or session, an entry of another type, or a null entry (dereferenced through
        /// .UserAccount) all raise inside the try and end in false.
        /// </summary>
        private Boolean HasValidSession()
        {
            try
            {
                cCurrentSession currentSession = (cCurrentSession)HttpContext.Current.Session["CurrentSession"];
                return currentSession.UserAccount != null;
            }
            catch { };

            return false;
        }

        /// <summary>
        /// Reads the session entry a second time after the check, and gives null instead of
        /// throwing when the session is missing or has no user.
        /// </summary>
        private cCurrentSession GetCurrentSession()
        {
            if (HasValidSession())
            {
                return (cCurrentSession)HttpContext.Current.Session["CurrentSession"];
            }

            return null;
        }

        /// <summary>
        /// The client's filter, when it only compares the row's own fields with values: no member
        /// access (a dot outside a number or a string), no indexing and no open string. Any other
        /// filter throws, so the lookup answers nothing.
        /// </summary>
        private static string SimpleFilter(string query)
        {
            // '\0' means the scan is outside a string literal; otherwise this holds the quote that
            // opened it, so a single quote inside a double-quoted literal does not end it.
            char quote = '\0';
            for (int i = 0; i < query.Length; i++)
            {
                char c = query[i];
                // Inside a literal every character is skipped until the same quote appears again;
                // no escape sequences are recognised, so the next matching quote always ends the
                // literal.
                if (quote != '\0') { if (c == quote) quote = '\0'; continue; }
                if (c == '"' || c == '\'') { quote = c; continue; }
                if (c == '[' || c == ']') throw new Exception();
                // A dot passes only with a digit on each side. "Price > 1.5" is accepted, while
                // "Name.Length > 3" (letter before), ".5" (nothing before) and "1." (nothing
                // after) throw.
                if (c == '.' && !(i > 0 && char.IsDigit(query[i - 1]) && i + 1 < query.Length && char.IsDigit(query[i + 1]))) throw new Exception();
            }
            // An unterminated literal such as "Code == 'A" leaves quote set and is rejected here.
            if (quote != '\0') throw new Exception();
            // Returned unchanged. Dynamic LINQ then parses it against the entity type, and a
            // syntax or member error there also throws out of the lookup.
            return query;
        }

        
        /// <summary>
        /// The code match and the optional filter combine as an AND. The method throws when the
        /// session is invalid, when the filter is rejected, or when no row matches; it never
        /// returns an empty string.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetServiceZoneDesignationFromCode(int Code, string CustomQuery)
        {
            if (HasValidSession())
            {
                var DB = CompanyDatabase();

                var serviceZones = DB.ServiceZones.Where(sz => sz.Code == Code);

                if (!string.IsNullOrEmpty(CustomQuery))
                {
                    // Where is applied to the IQueryable, so the screened filter is translated
                    // into the same SQL query as the code comparison.
                    serviceZones = serviceZones.Where(SimpleFilter(CustomQuery));
                }

                // Any and First run as two separate queries. No ordering is applied, so when
                // several rows share a code, the database decides which one is returned.
                if (serviceZones.Any())
                {
                    return serviceZones.First().Designation;
                }
            }
            throw new Exception();
        }


        /// <summary>
        /// Unlike most lookups here, an empty Code or a code with no match returns "" rather than
        /// throwing. Only an invalid session or a rejected filter throws.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetCurrencyDesignationFromCode(string Code, string CustomQuery)
        {
            if (HasValidSession())
            {
                // An empty or null Code skips the database entirely.
                if (!string.IsNullOrEmpty(Code))
                {
                    var DB = CompanyDatabase();

                    var currencies = DB.Currencies.Where(c => c.CurrencyCode == Code);

                    if (!string.IsNullOrEmpty(CustomQuery))
                    {
                        currencies = currencies.Where(SimpleFilter(CustomQuery));
                    }

                    if (currencies.Any())
                    {
                        return currencies.First().Designation;
                    }
                }
                return "";
            }
            throw new Exception();
        }

        
        /// <summary>
        /// Matches on PaymentConditionCode as a string. A null Code is compared as-is, and no match
        /// throws.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetPaymentConditionDesignationFromCode(string Code, string CustomQuery)
        {
            if (HasValidSession())
            {
                var DB = CompanyDatabase();

                var paymentConditions = DB.PaymentConditions.Where(pc => pc.PaymentConditionCode == Code);

                if (!string.IsNullOrEmpty(CustomQuery))
                {
                    paymentConditions = paymentConditions.Where(SimpleFilter(CustomQuery));
                }

                if (paymentConditions.Any())
                {
                    return paymentConditions.First().Designation;
                }
            }
            throw new Exception();
        }


        /// <summary>
        /// Document types are matched on their string Code, and a missing match throws like most
        /// lookups.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetDocumentTypeDesignationFromCode(string Code, string CustomQuery)
        {
            if (HasValidSession())
            {
                var DB = CompanyDatabase();

                var documentTypes = DB.DocumentTypes.Where(dc => dc.Code == Code);

                if (!string.IsNullOrEmpty(CustomQuery))
                {
                    documentTypes = documentTypes.Where(SimpleFilter(CustomQuery));
                }

                if (documentTypes.Any())
                {
                    return documentTypes.First().Designation;
                }
            }
            throw new Exception();
        }


        /// <summary>
        /// The integer warehouse code comes from the client already parsed; a non-numeric value
        /// fails in the web service layer before this runs.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetWarehouseDesignationFromCode(int Code, string CustomQuery)
        {
            if (HasValidSession())
            {
                var DB = CompanyDatabase();

                var warehouses = DB.Warehouses.Where(w => w.WarehouseCode == Code);

                if (!string.IsNullOrEmpty(CustomQuery))
                {
                    warehouses = warehouses.Where(SimpleFilter(CustomQuery));
                }

                if (warehouses.Any())
                {
                    return warehouses.First().Designation;
                }
            }
            throw new Exception();
        }


        /// <summary>
        /// Matches units on UnitCode and returns the Designation of the first match.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetUnitDesignationFromCode(string Code, string CustomQuery)
        {
            if (HasValidSession())
            {
                var DB = CompanyDatabase();

                var units = DB.Units.Where(u => u.UnitCode == Code);

                if (!string.IsNullOrEmpty(CustomQuery))
                {
                    units = units.Where(SimpleFilter(CustomQuery));
                }

                if (units.Any())
                {
                    return units.First().Designation;
                }
            }
            throw new Exception();
        }


        /// <summary>
        /// Returns the salesperson's Name field rather than a Designation.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetSalesPersonNameFromCode(string Code, string CustomQuery)
        {
            if (HasValidSession())
            {
                var DB = CompanyDatabase();

                var salesPersons = DB.SalesPersons.Where(sp => sp.SalesPersonCode == Code);

                if (!string.IsNullOrEmpty(CustomQuery))
                {
                    salesPersons = salesPersons.Where(SimpleFilter(CustomQuery));
                }

                if (salesPersons.Any())
                {
                    return salesPersons.First().Name;
                }
            }
            throw new Exception();
        }


        /// <summary>
        /// Matches shipping types on ShippingTypeCode; no match throws.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetShippingTypeDesignationFromCode(string Code, string CustomQuery)
        {
            if (HasValidSession())
            {
                var DB = CompanyDatabase();

                var shippingTypes = DB.ShippingTypes.Where(st => st.ShippingTypeCode == Code);

                if (!string.IsNullOrEmpty(CustomQuery))
                {
                    shippingTypes = shippingTypes.Where(SimpleFilter(CustomQuery));
                }

                if (shippingTypes.Any())
                {
                    return shippingTypes.First().Designation;
                }
            }
            throw new Exception();
        }
 
        
        /// <summary>
        /// Matches areas on AreaCode with the same filter-then-first steps.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetAreaDesignationFromCode(string Code, string CustomQuery)
        {
            if (HasValidSession())
            {
                var DB = CompanyDatabase();

                var Areas = DB.Areas.Where(a => a.AreaCode == Code);

                if (!string.IsNullOrEmpty(CustomQuery))
                {
                    Areas = Areas.Where(SimpleFilter(CustomQuery));
                }

                if (Areas.Any())
                {
                    return Areas.First().Designation;
                }
            }
            throw new Exception();
        }


        /// <summary>
        /// Families are matched on the integer FamilyCode.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetFamilyDesignationFromCode(int Code, string CustomQuery)
        {
            if (HasValidSession())
            {
                var DB = CompanyDatabase();

                var families = DB.Families.Where(f => f.FamilyCode == Code);

                if (!string.IsNullOrEmpty(CustomQuery))
                {
                    families = families.Where(SimpleFilter(CustomQuery));
                }

                if (families.Any())
                {
                    return families.First().Designation;
                }
            }
            throw new Exception();
        }


        /// <summary>
        /// Sub-families are matched only by their own Code. The parent family is not part of the
        /// match, so the caller's filter is the only way to narrow by it.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetSubFamilyDesignationFromCode(int Code, string CustomQuery)
        {
            if (HasValidSession())
            {
                var DB = CompanyDatabase();

                var subFamilies = DB.SubFamilies.Where(sf => sf.Code == Code);

                if (!string.IsNullOrEmpty(CustomQuery))
                {
                    subFamilies = subFamilies.Where(SimpleFilter(CustomQuery));
                }

                if (subFamilies.Any())
                {
                    return subFamilies.First().Designation;
                }
            }
            throw new Exception();
        }

        
        /// <summary>
        /// Sub-sub-families, like sub-families, are matched by Code alone unless the filter adds
        /// more conditions.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetSubSubFamilyDesignationFromCode(int Code, string CustomQuery)
        {
            if (HasValidSession())
            {
                var DB = CompanyDatabase();

                var subSubFamilies = DB.SubSubFamilies.Where(ssf => ssf.Code == Code);

                if (!string.IsNullOrEmpty(CustomQuery))
                {
                    subSubFamilies = subSubFamilies.Where(SimpleFilter(CustomQuery));
                }

                if (subSubFamilies.Any())
                {
                    return subSubFamilies.First().Designation;
                }
            }
            throw new Exception();
        }

        /// <summary>
        /// Matches articles on ArticleCode and returns the Designation.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetArticleDesignationFromCode(string Code, string CustomQuery)
        {
            if (HasValidSession())
            {
                var DB = CompanyDatabase();

                var articles = DB.Articles.Where(a => a.ArticleCode == Code);

                if (!string.IsNullOrEmpty(CustomQuery))
                {
                    articles = articles.Where(SimpleFilter(CustomQuery));
                }

                if (articles.Any())
                {
                    return articles.First().Designation;
                }
            }
            throw new Exception();
        }

        /// <summary>
        /// A Code of 0 returns "" without opening the database. A nonzero code with no match
        /// throws, which differs from the currency lookup, where an unmatched code returns "".
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetEntityNameFromCode(int Code, string CustomQuery)
        {
            if (HasValidSession())
            {
                if (Code != 0)
                {
                    var DB = CompanyDatabase();

                    var entities = DB.Entities.Where(e => e.Code == Code);

                    if (!string.IsNullOrEmpty(CustomQuery))
                    {
                        entities = entities.Where(SimpleFilter(CustomQuery));
                    }

                    if (entities.Any())
                    {
                        return entities.First().Name;
                    }
                }
                else
                {
                    return "";
                }

            }
            throw new Exception();
        }


        /// <summary>
        /// Countries are matched on their string Code.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetCountryDesignationFromCode(string Code, string CustomQuery)
        {
            if (HasValidSession())
            {
                var DB = CompanyDatabase();

                var countries = DB.Countries.Where(c => c.Code == Code);

                if (!string.IsNullOrEmpty(CustomQuery))
                {
                    countries = countries.Where(SimpleFilter(CustomQuery));
                }

                if (countries.Any())
                {
                    return countries.First().Designation;
                }
            }
            throw new Exception();
        }


        /// <summary>
        /// Settlements are matched on their string Code, and an unmatched code throws.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetSettlementDesignationFromCode(string Code, string CustomQuery)
        {
            if (HasValidSession())
            {
                var DB = CompanyDatabase();

                var settlements = DB.Settlements.Where(s => s.Code == Code);

                if (!string.IsNullOrEmpty(CustomQuery))
                {
                    settlements = settlements.Where(SimpleFilter(CustomQuery));
                }

                if (settlements.Any())
                {
                    return settlements.First().Designation;
                }
            }
            throw new Exception();
        }


        /// <summary>
        /// Terminal configurations are matched on the integer Code, and the method returns the
        /// Designation of the first row found.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetTerminalConfigurationDesignationFromCode(int Code, string CustomQuery)
        {
            if (HasValidSession())
            {
                var DB = CompanyDatabase();

                var terminalConfigurations = DB.TerminalConfigurations.Where(tc => tc.Code == Code);

                if (!string.IsNullOrEmpty(CustomQuery))
                {
                    terminalConfigurations = terminalConfigurations.Where(SimpleFilter(CustomQuery));
                }

                if (terminalConfigurations.Any())
                {
                    return terminalConfigurations.First().Designation;
                }
            }
            throw new Exception();
        }


    }
}
