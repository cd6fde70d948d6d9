/*
 * Answers an article request XML with a result XML for one company. The request passes through
 * checks in order: company database, IP access, user credentials, schema, the web-services
 * articles license and the user group's right to this method. The request's options are then read
 * into lists built once per call: currencies, group prices, warehouses and a tax fee cache.
 * Articles come either from the listed codes or from a paged, filtered query, and each one is
 * filled by UpdateArticleInformation, which calls GetArticleTax. A failed user check, an exception
 * or a schema error is written to the company event log.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Xml;
using System.Linq;
using System.Data.Linq;
using System.Transactions;
using System.Data;

namespace Web.WebServices
{
    public partial class Generic : System.Web.Services.WebService
    {
        #region GetArticles

        /// <summary>
        /// The method reports failures as result codes inside the returned XML rather than
        /// throwing. The early returns for an unknown company, a denied IP or a group without
        /// method access leave before the event log block, so those cases are not logged.
        /// </summary>
        [WebMethod]
        public String GetArticles(String CompanyCode, String UserLogin, String UserPassword, String Winmax4ArticleRQXML)
        {
            #region Var

            // This one instance validates the request, formats the schema error when validation
            // fails, and reads elements and strings while the request is parsed.
            XMLTools XMLTools = new XMLTools();
            DorneTia.UserAccount userAccount = null;
            // Null when the company code does not resolve to a database; the check below must run
            // before anything touches companyDatabase.
            DorneTia.DorneTiaDataContext companyDatabase = Global.GetDatabaseFromCompanyCode(this.Database, CompanyCode);
            // eventLogBody and exceptionMessage decide whether an event log row is written at the
            // end; when both are set, eventLogBody becomes the body.
            String eventLogBody = "";
            String exceptionMessage = "";

            cGetArticlesResult Result = new cGetArticlesResult();

            // Set true only after every article has been processed; it picks the log type of the
            // event log row.
            bool isValidationSuccedded = false;

            #endregion

            this.InitializeGlobalVariables();

            #region Validate requisition

            // Returns InvalidCompany without an event log, since there is no company database to
            // write one to.
            if (companyDatabase == null)
            {
                Result.SetResultCode(eResultCode.InvalidCompany, ResourceTools.DefaultResource);
                return Result.GetXML();
            }

            // IP access is checked against the company's own database, so it can differ from one
            // company to the next.
            if (!this.ValidateIPAccess(companyDatabase))
            {
                Result.SetResultCode(eResultCode.AccessDenied, ResourceTools.DefaultResource);
                return Result.GetXML();
            }

            #endregion

            // IsValidUser also outputs the account; only ValidUser goes on, and every other
            // outcome falls to the default branch and is logged.
            eUserAccountValidationResult userAccountValidationResult = IsValidUser(companyDatabase, eUserGroupType.WebServices, UserLogin, UserPassword, out userAccount);
            switch (userAccountValidationResult)
            {
                case eUserAccountValidationResult.ValidUser:

                    // The raw request is checked against the ArticlesRQ schema before it is
                    // loaded; a failure skips all processing and returns InvalidSchema.
                    if (XMLTools.Validate(eXMLValidationContentType.XMLContent, Winmax4ArticleRQXML, Global.Path.Disk.XSD.ArticlesRQ, true))
                    {
                        // Any exception inside, including those thrown by First on missing rows or
                        // by Convert.ToByte on bad warehouse codes, becomes an Exception result
                        // and an event log row.
                        try
                        {
                            #region Get database stuff

                            ValleBex.Company company = Global.GetCompanyFromCode(this.Database, CompanyCode);
                            // First throws when no country row matches the company's CountryID,
                            // and the catch below turns that into an Exception result.
                            DorneTia.Country country = companyDatabase.Countries.Where(c => c.ID == company.CountryID).First();

                            #endregion

                            #region Get settings version stuff

                            // Messages use the user's culture, then the company's culture, then
                            // the default; a user with no culture at a company set to pt-PT gets
                            // pt-PT messages.
                            String cultureString = Web.Global.GetDefaultCulture();
                            if (!String.IsNullOrEmpty(company.Culture))
                            {
                                cultureString = company.Culture;
                            }

                            ResourceTools.cResource currentResourceTool = null;
                            if (!String.IsNullOrEmpty(userAccount.Culture))
                            {
                                currentResourceTool = new ResourceTools.cResource(userAccount.Culture);
                            }
                            else
                            {
                                currentResourceTool = new ResourceTools.cResource(cultureString);
                            }

                            // A company numbered 0 that carries a LicenseCompanyID takes its
                            // license registration from that company; any other company uses its
                            // own ID.
                            cApplicationInfo appInfo = null;
                            if (company.Number == 0
                                && company.LicenseCompanyID != null)
                            {
                                appInfo = new cApplicationInfo(company.LicenseCompanyID.Value, true);
                            }
                            else
                            {
                                appInfo = new cApplicationInfo(company.ID, false);
                            }

                            // Throwing here, rather than returning, routes the localized license
                            // message through the catch, so it is logged and returned as an
                            // Exception result.
                            if (!appInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesArticles))
                            {
                                throw new Exception(currentResourceTool.GetString("WSResultLicenseNotAvailable"));
                            }

                            #endregion

                            // This return sits inside the try but before any message is set, so an
                            // unauthorised group gets no event log row.
                            if (!new Web.BusinessFunctions.BFUser(companyDatabase).HasAccessToWebserviceMethod(userAccount.UserGroupID, eWebserviceMethod.GetArticles))
                            {
                                Result.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource);
                                return Result.GetXML();
                            }

                            // First throws when the company has no general configuration row; the
                            // same row feeds BFArticle and the settings read below.
                            DorneTia.GeneralConfiguration generalConfiguration = companyDatabase.GeneralConfigurations.First();
                            Web.BusinessFunctions.BFArticle bfArticle = new Web.BusinessFunctions.BFArticle(companyDatabase, generalConfiguration);

                            Result.VisibleSalePrices = generalConfiguration.VisibleSalePrices;
                            Result.HasFB = appInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage);

                            // Width used in UpdateArticleInformation to left-pad dimension
                            // attribute codes with zeros.
                            byte digitsOfDimensionAttributes = generalConfiguration.DigitsOfDimensionAttributes;

                            #region Fill info from XML

                            XmlDocument xmlDocument = new XmlDocument();
                            // The text already passed schema validation, so loading it here is
                            // expected to succeed.
                            xmlDocument.LoadXml(Winmax4ArticleRQXML);
                            XmlElement rootXMLNode = xmlDocument.DocumentElement;

                            List<String> articleCodes = new List<String>();

                            // Filter
                            Result.Filter.LoadFromXML(XMLTools, rootXMLNode);

                            // GetPrices
                            bool getPrices = false;
                            List<DorneTia.Currency> getPrices_currencies = new List<DorneTia.Currency>();
                            List<String> getPrices_groupPrices = new List<string>();
                            bool getPrices_useDefaultGroupPrice = false;

                            // The mere presence of GetPrices turns prices on, even when it holds
                            // no currencies or group prices.
                            XmlNode getPricesXMLNode = rootXMLNode.SelectSingleNode("GetPrices");
                            if (getPricesXMLNode != null)
                            {
                                getPrices = true;

                                // Currencies
                                if (XMLTools.ExistsElement(getPricesXMLNode, "Currencies"))
                                {
                                    // Unknown currency codes are skipped silently, and a code
                                    // repeated in the request is added again, which repeats its
                                    // prices.
                                    foreach (XmlNode currencyCodeXMLNode in getPricesXMLNode.SelectNodes("Currencies/CurrencyCode"))
                                    {
                                        // The query captures the loop node but is run at once by
                                        // Any and First, inside the same iteration.
                                        IQueryable<DorneTia.Currency> currenciesToQuery = companyDatabase.Currencies.Where(c => c.CurrencyCode == currencyCodeXMLNode.InnerText);
                                        if (currenciesToQuery.Any())
                                        {
                                            getPrices_currencies.Add(currenciesToQuery.First());
                                        }
                                    }
                                }
                                // With no usable currency, the company's local currency is used;
                                // First throws if that currency row is missing.
                                if (!getPrices_currencies.Any())
                                {
                                    getPrices_currencies.Add(companyDatabase.Currencies.Where(c => c.ID == generalConfiguration.LocalCurrencyID).First());
                                }

                                // GroupPrices
                                if (XMLTools.ExistsElement(getPricesXMLNode, "GroupPrices"))
                                {
                                    foreach (XmlNode groupPriceXMLNode in getPricesXMLNode.SelectNodes("GroupPrices/GroupPrice"))
                                    {
                                        // A group price is upper-cased and trimmed, and only a
                                        // single letter A to Z is kept: " b " becomes "B", while
                                        // "AB" or "1" are dropped.
                                        String groupPrice = groupPriceXMLNode.InnerText.ToUpper().Trim();
                                        if (groupPrice.Length == 1
                                            && groupPrice[0] >= 'A'
                                            && groupPrice[0] <= 'Z')
                                        {
                                            getPrices_groupPrices.Add(groupPrice);
                                        }
                                    }
                                }
                                // With no valid group price, "A" is used and the flag is set; for
                                // an article with a matrix row the flag then lets the matrix's own
                                // price group replace "A".
                                if (!getPrices_groupPrices.Any())
                                {
                                    getPrices_useDefaultGroupPrice = true;
                                    getPrices_groupPrices.Add("A");
                                }
                            }

                            // GetStocks
                            bool getStocks = false;
                            List<DorneTia.Warehouse> getStocks_warehouses = new List<DorneTia.Warehouse>();
                            // Without the stock control license, a GetStocks element is ignored
                            // and no stocks are returned.
                            if (appInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory))
                            {
                                XmlNode getStocksXMLNode = rootXMLNode.SelectSingleNode("GetStocks");
                                if (getStocksXMLNode != null)
                                {
                                    getStocks = true;

                                    // Warehouses
                                    if (XMLTools.ExistsElement(getStocksXMLNode, "Warehouses"))
                                    {
                                        foreach (XmlNode warehouseCodeXMLNode in getStocksXMLNode.SelectNodes("Warehouses/WarehouseCode"))
                                        {
                                            // Convert.ToByte throws on text that is not a number
                                            // from 0 to 255, and the catch turns that into an
                                            // Exception result. Code 0 is skipped here because it
                                            // is appended below.
                                            if (Convert.ToByte(warehouseCodeXMLNode.InnerText) != 0)
                                            {
                                                IQueryable<DorneTia.Warehouse> warehousesToQuery = companyDatabase.Warehouses.Where(w => w.WarehouseCode == Convert.ToByte(warehouseCodeXMLNode.InnerText));
                                                if (warehousesToQuery.Any())
                                                {
                                                    getStocks_warehouses.Add(warehousesToQuery.First());
                                                }
                                            }
                                        }
                                    }
                                    else // If no warehoues were provided, get stocks from all warehouses
                                    {
                                        // With no Warehouses element, every warehouse of the
                                        // company is taken, ordered by code.
                                        foreach (DorneTia.Warehouse warehouse in companyDatabase.Warehouses.OrderBy(w => w.WarehouseCode))
                                        {
                                            getStocks_warehouses.Add(warehouse);
                                        }
                                    }
                                    // An in-memory warehouse with code 0 is appended last unless
                                    // one is already listed, and UpdateArticleInformation sums all
                                    // warehouses for it: a request for codes 2 and 5 yields 2, 5
                                    // and then 0.
                                    if (!getStocks_warehouses.Where(w => w.WarehouseCode == 0).Any())
                                    {
                                        getStocks_warehouses.Add(new DorneTia.Warehouse() { ID = 0, WarehouseCode = 0 });
                                    }
                                }
                            }

                            // GetMatrix
                            bool arEnabled = appInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesDimensions);
                            // The matrix is returned only when the dimensions license is present
                            // and the request has a GetMatrix element.
                            bool getMatrix = false;
                            if (arEnabled)
                            {
                                getMatrix = rootXMLNode.SelectSingleNode("GetMatrix") != null;
                            }

                            // GetTaxes
                            List<DorneTia.TaxFee> getTaxes_taxFees = new List<DorneTia.TaxFee>();
                            // Taxes need no license, only the GetTaxes element; getTaxes_taxFees
                            // starts empty and is shared by every article as the cache used by
                            // GetArticleTax.
                            bool getTaxes = rootXMLNode.SelectSingleNode("GetTaxes") != null;

                            // Articles
                            XmlNode articlesXMLNode = rootXMLNode.SelectSingleNode("Articles");
                            // The first Article without an ArticleCode sets InvalidCode and stops
                            // the loop; the codes already gathered are then dropped by the check
                            // below.
                            if (articlesXMLNode != null)
                            {
                                foreach (XmlNode articleXMLNode in articlesXMLNode.SelectNodes("Article"))
                                {
                                    String articleCode = XMLTools.GetString(articleXMLNode, "ArticleCode");
                                    if (!String.IsNullOrEmpty(articleCode))
                                    {
                                        articleCodes.Add(articleCode);
                                    }
                                    else
                                    {
                                        Result.SetResultCode(eResultCode.InvalidCode, currentResourceTool, articleXMLNode.InnerText);
                                        break;
                                    }
                                }
                            }

                            #endregion

                            // Any result code other than OK set while the request was read, such
                            // as InvalidCode, skips all article processing. No message is set in
                            // that case, so no event log row is written.
                            if (Result.ResultCode == eResultCode.OK)
                            {
                                #region Get articles and fill information

                                // When codes are listed, each one is looked up and the filter's
                                // date and paging are not applied. Otherwise the filter chooses
                                // the articles.
                                if (articleCodes.Any())
                                {
                                    foreach (String articleCode in articleCodes)
                                    {
                                        cArticle cArticle = new cArticle();
                                        DorneTia.Article article = null;
                                        DorneTia.ArticleMatrix articleMatrix = null;
                                        DorneTia.ArticleIssueNumber articleIssueNumber = null;
                                        // Starts as the shared list; UpdateArticleInformation only
                                        // reads it.
                                        List<String> articleGroupPrices = getPrices_groupPrices;

                                        cArticle.Code = articleCode;
                                        // A null MaximumSubFamilyLevel in the configuration falls
                                        // back to 2.
                                        cArticle.MaximumSubFamilyLevel = generalConfiguration.MaximumSubFamilyLevel ?? 2;

                                        // A code that is not found still adds an article holding
                                        // only its code, which later turns the whole result into
                                        // ProcessedPartially.
                                        if (bfArticle.GetArticleFromCode(articleCode, null, out article, out articleMatrix, out articleIssueNumber))
                                        {
                                            cArticle.Exists = true;
                                            cArticle.Article = article;
                                            cArticle.ArticleIssueNumber = articleIssueNumber;

                                            if (arEnabled)
                                            {
                                                cArticle.ArticleMatrix = articleMatrix;

                                                // For a matrix article looked up by a longer code,
                                                // the extra tail holds the attribute codes: base
                                                // "CAM01" requested as "CAM010203" gives "0203".
                                                if (article.ArticleType == (byte)eArticleType.Matrix
                                                    && article.ArticleCode.Length < cArticle.Code.Length)
                                                {
                                                    cArticle.ArticleMatrixAttributes = cArticle.Code.Substring(article.ArticleCode.Length);
                                                }

                                                // If article matrix exists then regarding groupprices we only consider the matrix one
                                                if (cArticle.ArticleMatrix != null)
                                                {
                                                    if (getPrices_useDefaultGroupPrice)
                                                    {
                                                        // When no group price was requested, the list is
                                                        // replaced by the matrix price group for this
                                                        // article only. Later articles in the loop keep
                                                        // the default list.
                                                        articleGroupPrices = new List<String> { cArticle.ArticleMatrix.PriceGroup };
                                                    }
                                                }
                                            }

                                            // The shared currency, warehouse and tax fee lists go
                                            // to every article; only the group price list can
                                            // differ per article.
                                            this.UpdateArticleInformation(companyDatabase, CompanyCode, bfArticle, cArticle, getPrices, getStocks, getMatrix, getTaxes, getPrices_useDefaultGroupPrice, digitsOfDimensionAttributes, articleGroupPrices, getPrices_currencies, getStocks_warehouses, getTaxes_taxFees);
                                        }

                                        Result.Articles.List.Add(cArticle);
                                    }
                                }
                                else
                                {
                                    #region Without article codes, filter by something

                                    // Filter mode starts from active articles only.
                                    IQueryable<DorneTia.Article> articlesRelated = companyDatabase.Articles.Where(a => a.IsActive);

                                    // LastChangeDateAfter
                                    if (Result.Filter.LastChangeDateAfter != null)
                                    {
                                        articlesRelated = articlesRelated.Where(a => a.LastChangeDate > Result.Filter.LastChangeDateAfter);
                                    }

                                    // Receives the total count before paging, and must run before
                                    // the paging below, which reads PageNumber and PageSize
                                    // through .Value.
                                    Result.Filter.UpdatePageInformation(15, 50, articlesRelated.Count());

                                    // Paging example: page 3 with page size 15 skips 30 articles
                                    // and takes the next 15.
                                    articlesRelated = articlesRelated
                                                        .OrderBy(a => a.ArticleCode)
                                                        .Skip((Result.Filter.PageNumber.Value - 1) * Result.Filter.PageSize.Value)
                                                        .Take(Result.Filter.PageSize.Value);

                                    // The page is cut from the articles sorted by code.
                                    foreach (DorneTia.Article article in articlesRelated.OrderBy(a => a.ArticleCode))
                                    {
                                        // Articles from the filter have no matrix row set, so they
                                        // always use the group price list built from the request.
                                        Generic.cArticle cArticle = new Generic.cArticle();
                                        cArticle.Article = article;
                                        cArticle.Code = article.ArticleCode;
                                        cArticle.Exists = true;
                                        cArticle.MaximumSubFamilyLevel = generalConfiguration.MaximumSubFamilyLevel ?? 2;

                                        // The shared getPrices_groupPrices is passed directly,
                                        // since no per-article group price applies here.
                                        this.UpdateArticleInformation(companyDatabase, CompanyCode, bfArticle, cArticle, getPrices, getStocks, getMatrix, getTaxes, getPrices_useDefaultGroupPrice, digitsOfDimensionAttributes, getPrices_groupPrices, getPrices_currencies, getStocks_warehouses, getTaxes_taxFees);

                                        Result.Articles.List.Add(cArticle);
                                    }

                                    #endregion
                                }

                                // Only the code mode can produce articles with Exists false; a
                                // single missing code downgrades the result to ProcessedPartially
                                // while keeping the articles found.
                                if (Result.Articles.List.Where(a => a.Exists == false).Any())
                                {
                                    Result.SetResultCode(eResultCode.ProcessedPartially, currentResourceTool);
                                }

                                isValidationSuccedded = true;

                                #endregion
                            }
                        }
                        catch (Exception exception)
                        {
                            #region Exception

                            // The inner exception's message, when there is one, is appended on a
                            // new line, so the caller and the log see both.
                            exceptionMessage = exception.Message;
                            if (exception.InnerException != null)
                                exceptionMessage = exceptionMessage + Environment.NewLine + exception.InnerException.Message;

                            Result.SetResultCode(eResultCode.Exception, exceptionMessage);

                            #endregion
                        }
                    }
                    else
                    {
                        #region Format XML error

                        // The formatted error comes from the same XMLTools instance that ran the
                        // failed validation.
                        exceptionMessage = XMLTools.GetFormattedError();
                        Result.SetResultCode(eResultCode.InvalidSchema, exceptionMessage);

                        #endregion
                    }
                    break;

                default:
                    // The validation outcome's designation becomes the log body; the caller only
                    // sees the generic authentication error.
                    eventLogBody = GetUserAccountValidationResultDesignation(userAccountValidationResult);
                    Result.SetResultCode(eResultCode.InvalidUserAuthenticationOrAccessDenied, ResourceTools.DefaultResource);
                    break;
            }

            // A row is written for a failed user check, an exception or a schema error; successful
            // calls and early returns leave no row.
            if (!String.IsNullOrEmpty(eventLogBody) || !String.IsNullOrEmpty(exceptionMessage))
            {
                #region Insert Event log

                // UserAccountID stays null unless IsValidUser returned an account through its out
                // parameter.
                companyDatabase.EventLogs.InsertOnSubmit(new DorneTia.EventLog
                {
                    OSDateTime = System.DateTime.Now,
                    ApplicationDate = DateTime.Now,
                    Body = !String.IsNullOrEmpty(eventLogBody) ? eventLogBody : exceptionMessage,
                    Subject = ResourceTools.DefaultResource.GetString("WebServiceGetArticles"),
                    LogType = isValidationSuccedded ? (short)LogTools.eType.WebserviceCallInformation : (short)LogTools.eType.WebserviceCallError,
                    UserAccountID = userAccount != null ? (int?)userAccount.ID : null
                });
                // This SubmitChanges sits outside the try, so an error while saving the log row is
                // not turned into a result code.
                companyDatabase.SubmitChanges();

                #endregion
            }

            return Result.GetXML();
        }

        /// <summary>
        /// Fills the parts of the article that the request asked for: the sell unit and image
        /// always; prices per currency and group price; stocks per warehouse (warehouse code 0
        /// totals every warehouse); the dimensions with their attributes; and the tax fees.
        /// </summary>
        private void UpdateArticleInformation(DorneTia.DorneTiaDataContext companyDatabase, string CompanyCode, Web.BusinessFunctions.BFArticle bfArticle, cArticle cArticle, bool getPrices, bool getStocks, bool getMatrix, bool getTaxes, bool getPrices_useDefaultGroupPrice, byte digitsOfDimensionAttributes, List<string> getPrices_groupPrices, List<DorneTia.Currency> getPrices_currencies, List<DorneTia.Warehouse> getStocks_warehouses, List<DorneTia.TaxFee> getTaxes_taxFees)
        {
            // Every value below is read from the article already stored in cArticle, so the caller
            // must set Article first.
            DorneTia.Article article = cArticle.Article;

            // SingleOrDefault gives null when no unit matches the sell unit ID and throws if more
            // than one does.
            cArticle.SellUnit = companyDatabase.Units.SingleOrDefault(u => u.ID == article.SellUnitID);

            if (article.Picture != null)
            {
                // The image link points at Image.aspx with the company code, image type and
                // article ID, and the whole URL is HTML-encoded, so each & becomes &amp;.
                cArticle.ImageHTTPPath = Server.HtmlEncode(string.Format("{0}?CompanyCode={1}&Type={2}&ID={3}", GetSessionPath().HTTP.Root + "Image.aspx", CompanyCode, (byte)Image.eImageType.Article, article.ID));
            }

            if (getPrices)
            {
                // One entry is added for each currency and group price pair, even when the article
                // has no matching price row, in which case ArticlePrice is null: 2 currencies with
                // groups A and B give 4 entries.
                foreach (DorneTia.Currency currency in getPrices_currencies)
                {
                    foreach (string groupPrice in getPrices_groupPrices)
                    {
                        cArticle.ListArticlePrice.Add(new cArticlePrice()
                        {
                            CurrencyCode = currency.CurrencyCode,
                            ArticlePrice = article.ArticlePrices.FirstOrDefault(ap => ap.CurrencyID == currency.ID && ap.GroupPrice == groupPrice)
                        });
                    }
                }
            }

            if (getStocks)
            {
                foreach (DorneTia.Warehouse warehouse in getStocks_warehouses)
                {
                    // Warehouse code 0 matches rows from every warehouse; when a matrix row is
                    // set, only stock rows of that matrix are counted.
                    List<DorneTia.ArticleStock> articleStocks = article.ArticleStocks.Where(s => (warehouse.WarehouseCode == 0 || s.WarehouseID == warehouse.ID) &&
                                                                                                 (cArticle.ArticleMatrix == null || s.ArticleMatrixID == cArticle.ArticleMatrix.ID)).ToList();

                    // Location stays empty for the code 0 total; for a real warehouse it is the
                    // first stock row's location, or empty when there is none.
                    cArticle.ListArticleStock.Add(new cArticleStock()
                    {
                        WarehouseCode = warehouse.WarehouseCode,
                        Current = articleStocks.Sum(s => s.Current),
                        Location = warehouse.WarehouseCode == 0 ? "" : (articleStocks.Select(s => s.Location).FirstOrDefault() ?? "")
                    });
                }
            }

            if (getMatrix)
            {
                // Dimensions follow their display order, and each dimension lists only the
                // attributes linked to this article, ordered by code.
                foreach (DorneTia.ArticleDimension articleDimension in article.ArticleDimensions.OrderBy(ad => ad.ExibitionOrder))
                {
                    cArticleDimension dimension = new cArticleDimension() { Code = articleDimension.Dimension.Code, Designation = articleDimension.Dimension.Designation };

                    foreach (DorneTia.DimensionAttribute dimensionAttribute in companyDatabase.ArticleDimensionAttributes.Where(ada => ada.ArticleID == article.ID && ada.DimensionAttribute.DimensionID == articleDimension.DimensionID)
                                                                                                                         .Select(ada => ada.DimensionAttribute)
                                                                                                                         .OrderBy(da => da.Code))
                    {
                        // Codes are zero-padded to the configured width: code 7 with 3 digits
                        // becomes "007", while a code longer than the width is kept whole.
                        dimension.ListAttributes.Add(new cArticleDimensionAttribute() { Code = dimensionAttribute.Code.ToString().PadLeft(digitsOfDimensionAttributes, '0'), Designation = dimensionAttribute.Designation });
                    }

                    cArticle.ListArticleMatrix.Add(dimension);
                }
            }

            if (getTaxes)
            {
                // Each purchase and sale tax rate goes through GetArticleTax, so a tax fee shared
                // by several articles is read only once per request.
                foreach (DorneTia.ArticlePurchaseTaxFee articlePurchaseTaxFee in article.ArticlePurchaseTaxFees)
                {
                    cArticle.ListPurchaseTaxFees.Add(GetArticleTax(articlePurchaseTaxFee.TaxFeeRate, getTaxes_taxFees));
                }
                foreach (DorneTia.ArticleSaleTaxFee articleSaleTaxFee in article.ArticleSaleTaxFees)
                {
                    cArticle.ListSaleTaxFees.Add(GetArticleTax(articleSaleTaxFee.TaxFeeRate, getTaxes_taxFees));
                }
            }
        }

        /// <summary>
        /// The tax fee of the rate, kept in taxFees so that each tax fee is read once a request.
        /// </summary>
        private cArticleTax GetArticleTax(DorneTia.TaxFeeRate taxFeeRate, List<DorneTia.TaxFee> taxFees)
        {
            // Looks in the request's cache by tax fee ID first. On a miss the fee is read through
            // the rate and added, so later articles find it in the cache.
            DorneTia.TaxFee taxFee = taxFees.FirstOrDefault(tf => tf.ID == taxFeeRate.TaxFeeID);
            if (taxFee == null)
            {
                taxFee = taxFeeRate.TaxFee;
                taxFees.Add(taxFee);
            }

            // Code and type come from the tax fee, while percentage and fixed amount come from
            // this rate, so two rates of the same fee keep their own values.
            return new cArticleTax() { Code = taxFee.Code, Type = (eTaxFeeType)taxFee.Type, Percentage = taxFeeRate.Percentage, FixedAmount = taxFeeRate.FixedAmount };
        }

        #endregion
    }
}
