/*
 * Builds a sales report of article quantities and totals from closed sale documents and binds it
 * to a report layout. Page fields supply the range bounds, and dropdowns and checkboxes supply the
 * other filters. A deferred query over document detail lines is narrowed step by step and only
 * runs in the foreach loop. Each resulting line, or each component of a composition line in menu
 * mode, is passed to AddArticleValues or AddArticleValuesFromComponent with the sign to apply. The
 * listArticleMovements collection is then sorted into rpt, labels and printed criteria are set,
 * and the report is run.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.ReportTools;

#endregion

namespace Web.MReports.Transactions {
  public partial class SalesCostSales : WebUIBasePage {
    /// <summary>
    /// Expects the range fields, fromDate and toDate, currencyToUse and the page controls to be
    /// populated before the call. It writes default bounds back into the range fields, so those
    /// fields hold the defaults afterwards and the printed criteria show them.
    /// </summary>
    private void runRpt( DorneTia.DorneTiaDataContext reportCompanyDatabase ) {
      wucMessagePanel1.ClearMessage();

      // An empty bound is replaced by a fixed sentinel ("0" or a run of 9s or Zs). Each later
      // filter compares against exactly the same sentinel to decide whether to filter at all, so a
      // sentinel changed here must also be changed in its matching comparison.
      if ( String.IsNullOrEmpty( familyFromCode ) ) {
        familyFromCode = "0";
      }

      if ( String.IsNullOrEmpty( familyToCode ) ) {
        familyToCode = "999999";
      }

      if ( String.IsNullOrEmpty( subFamilyFromCode ) ) {
        subFamilyFromCode = "0";
      }

      if ( String.IsNullOrEmpty( subFamilyToCode ) ) {
        subFamilyToCode = "999999";
      }

      if ( String.IsNullOrEmpty( subSubFamilyFromCode ) ) {
        subSubFamilyFromCode = "0";
      }

      if ( String.IsNullOrEmpty( subSubFamilyToCode ) ) {
        subSubFamilyToCode = "999999";
      }

      // Only the upper article, user and sales person bounds get defaults; their lower bounds stay
      // as entered and are tested against "" further down.
      if ( String.IsNullOrEmpty( articleToCode ) ) {
        articleToCode = "ZZZZZZZZZZZZZZZZZZZZZ";
      }

      if ( String.IsNullOrEmpty( warehouseFromCode ) ) {
        warehouseFromCode = "0";
      }

      if ( String.IsNullOrEmpty( warehouseToCode ) ) {
        warehouseToCode = "9999";
      }

      if ( String.IsNullOrEmpty( customerFromCode ) ) {
        customerFromCode = "0";
      }

      if ( String.IsNullOrEmpty( customerToCode ) ) {
        customerToCode = "9999999";
      }

      if ( String.IsNullOrEmpty( terminalFromCode ) ) {
        terminalFromCode = "0";
      }

      if ( String.IsNullOrEmpty( terminalToCode ) ) {
        terminalToCode = "9999";
      }

      if ( String.IsNullOrEmpty( userToCode ) ) {
        userToCode = "ZZZZZZZZZZ";
      }

      if ( String.IsNullOrEmpty( salesPersonToCode ) ) {
        salesPersonToCode = "ZZZ";
      }

      // The report currency is the local currency unless another mode is chosen, in which case it
      // is looked up from the code typed in txtCurrencyCode. All line totals are converted into
      // it.
      bfCurrency = new BusinessFunctions.BFCurrency( reportCompanyDatabase );
      var currencyLocal = bfCurrency.GetCurrencyInfo( generalConfiguration.LocalCurrencyID );
      DorneTia.Currency reportCurrency;

      if ( currencyToUse == ReportTools.eCurrencyToUse.Local ) {
        reportCurrency = currencyLocal;
      } else {
        reportCurrency = bfCurrency.GetCurrencyFromCode( txtCurrencyCode.Text );
      }

      bfCalculation = new BusinessFunctions.BFCalculation( reportCompanyDatabase, generalConfiguration );
      bfArticle = new BusinessFunctions.BFArticle( reportCompanyDatabase, generalConfiguration );

      // This query is deferred: every Where below composes onto it, and the database is only read
      // when the foreach loop enumerates it. The date range is half-open, so it includes fromDate
      // and excludes toDate. Only closed, undeleted, non-descriptive sale lines with entity type 0
      // are kept.
      var result =
        ( from vrdd in reportCompanyDatabase.ViewReportDocumentDetails

        // Where
        where vrdd.DocumentDate >= fromDate && vrdd.DocumentDate < toDate &&
          vrdd.TransactionType == (int) eTransactionType.Sale &&
          vrdd.EntityType == 0 &&
          vrdd.IsDeleted == false && vrdd.IsClosed == true &&
          vrdd.IsDescriptive == false

        let documentCurrency = bfCurrency.GetCurrencyInfo( vrdd.DocumentCurrencyID )

        select new {
          // Quantity is scaled to the base unit, e.g. 3 of a unit with UnitAbsoluteValue 6 gives
          // 18. Both totals are converted from the document currency to reportCurrency, with the
          // triangulation price passed as both rate arguments. Null texts and codes become "" or 0
          // so later comparisons and Contains checks do not meet nulls. Distinct only merges rows
          // equal in every projected field, and since DocumentDetailID is projected, separate
          // detail lines stay apart.
          DocumentID = vrdd.DocumentHeaderID,
          DocumentCode = vrdd.DocumentTypeCode,
          DocumentDate = vrdd.DocumentDate.Date,
          UserCode = vrdd.UserLogin,
          IsClosed = vrdd.IsClosed,
          IsDeleted = vrdd.IsDeleted,
          WarehouseSourceCode = vrdd.WarehouseSourceCode,
          TerminalCode = vrdd.TerminalCode,
          CustomerCode = vrdd.EntityCode,
          DocumentTransactionType = vrdd.TransactionType,
          EntityType = vrdd.EntityType,
          ReportOperationType = vrdd.ReportOperationType,
          DocumentIsTare = vrdd.IsTare,
          CurrencyCode = vrdd.CurrencyCode,
          DocumentCurrencyID = vrdd.DocumentCurrencyID,
          ShippingTypeCode = vrdd.ShippingTypeCode == null ? "" : vrdd.ShippingTypeCode,
          ArticleID = vrdd.ArticleID,
          ArticleCode = vrdd.ArticleCode,
          ArticleDesignation = vrdd.ArticleDesignation,
          ArticleType = (eArticleType) vrdd.ArticleType,
          ArticleMatrixID = vrdd.ArticleMatrixID,
          CurrencyID = vrdd.DocumentCurrencyID,
          IsActive = vrdd.IsActive,
          FamilyCode = vrdd.FamilyCode,
          FamilyDesignation = vrdd.FamilyDesignation,
          SubFamilyCode = vrdd.SubFamilyCode == null ? 0 : vrdd.SubFamilyCode,
          SubFamilyDesignation = vrdd.SubFamilyDesignation == null ? "" : vrdd.SubFamilyDesignation,
          SubSubFamilyCode = vrdd.SubSubFamilyCode == null ? 0 : vrdd.SubSubFamilyCode,
          SubSubFamilyDesignation = vrdd.SubSubFamilyDesignation == null ? "" : vrdd.SubSubFamilyDesignation,
          BaseUnitCode = vrdd.BaseUnitCode == null ? ( vrdd.UnitCode == null ? "" : vrdd.UnitCode ) : vrdd.BaseUnitCode,
          BaseUnitDesignation = vrdd.BaseUnitDesignation == null ? ( vrdd.UnitDesignation == null ? "" : vrdd.UnitDesignation ) : vrdd.BaseUnitDesignation,
          DocumentTypeCode = vrdd.DocumentTypeCode,
          Quantity = vrdd.Quantity * vrdd.UnitAbsoluteValue,
          TriangulationCurrencyPrice = vrdd.TriangulationCurrencyPrice,
          TotalWithoutTaxes =
            bfCalculation.ConvertCurrency( documentCurrency, vrdd.TotalWithoutTaxes, reportCurrency,
              eCurrencyRoundType.Document, eCurrencyPriceType.Sale, vrdd.TriangulationCurrencyPrice, vrdd.TriangulationCurrencyPrice ),
          TotalWithTaxes = bfCalculation.ConvertCurrency( documentCurrency, vrdd.TotalWithTaxes,
            reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, vrdd.TriangulationCurrencyPrice, vrdd.TriangulationCurrencyPrice ),
          SalesPersonCode = (vrdd.SalesPersonCode == null) ? "" : vrdd.SalesPersonCode,
          TransactionType = vrdd.TransactionType,
          DocumentTypeSAFTCode = vrdd.DocumentTypeSAFTCode,
          DocumentDetailID = vrdd.DocumentDetailID,
          InternalType = (eDocumentDetailInternalType) vrdd.DocumentDetailInternalType
        } ).Distinct();

      // The article-show mode is read from the dropdown here and decides both the filtering below
      // and whether composition lines are expanded into their components in the loop.
      string selectedArticlesShow = ddlArticlesShow.SelectedValue;

      // In the show-all mode every line, composition or not, must fall inside the article and
      // family ranges.
      if ( selectedArticlesShow == ( (int) eArticlesShow.ArticlesShowAll ).ToString() ) {
        // Codes are compared with string.Compare, both ends inclusive; from "A" to "C" keeps "B7"
        // but drops "D1".
        if ( articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ" ) {
          result = result.Where( ds => string.Compare( ds.ArticleCode, articleFromCode ) >= 0 &&
            string.Compare( ds.ArticleCode, articleToCode ) <= 0 );
        }

        // The family bounds are parsed with Convert.ToInt32, so a non-numeric bound throws a
        // FormatException, and it surfaces when the query is enumerated rather than here.
        if ( familyFromCode != "0" || familyToCode != "999999" ) {
          result = result.Where( ds => ds.FamilyCode >= Convert.ToInt32( familyFromCode ) &&
            ds.FamilyCode <= Convert.ToInt32( familyToCode ) );
        }

        if ( subFamilyFromCode != "0" || subFamilyToCode != "999999" ) {
          result = result.Where( ds => ds.SubFamilyCode >= Convert.ToInt32( subFamilyFromCode ) &&
            ds.SubFamilyCode <= Convert.ToInt32( subFamilyToCode ) );
        }

        if ( subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999" ) {
          result = result.Where( ds => ds.SubSubFamilyCode >= Convert.ToInt32( subSubFamilyFromCode ) &&
            ds.SubSubFamilyCode <= Convert.ToInt32( subSubFamilyToCode ) );
        }
      } else {
        // In the other mode composition lines bypass the article and family ranges. In menu mode
        // their components are filtered with the same ranges inside the loop; otherwise the
        // composition line itself is reported unfiltered.
        if ( articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ" ) {
          result = result.Where( dsc => dsc.ArticleType == eArticleType.Composition ||
            ( string.Compare( dsc.ArticleCode, articleFromCode ) >= 0 &&
            string.Compare( dsc.ArticleCode, articleToCode ) <= 0 ) );
        }

        if ( familyFromCode != "0" || familyToCode != "999999" ) {
          result = result.Where( dsc => dsc.ArticleType == eArticleType.Composition ||
            ( dsc.FamilyCode >= Convert.ToInt32( familyFromCode ) &&
            dsc.FamilyCode <= Convert.ToInt32( familyToCode ) ) );
        }

        if ( subFamilyFromCode != "0" || subFamilyToCode != "999999" ) {
          result = result.Where( dsc => dsc.ArticleType == eArticleType.Composition ||
            ( dsc.SubFamilyCode >= Convert.ToInt32( subFamilyFromCode ) &&
            dsc.SubFamilyCode <= Convert.ToInt32( subFamilyToCode ) ) );
        }

        if ( subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999" ) {
          result = result.Where( dsc => dsc.ArticleType == eArticleType.Composition ||
            ( dsc.SubSubFamilyCode >= Convert.ToInt32( subSubFamilyFromCode ) &&
            dsc.SubSubFamilyCode <= Convert.ToInt32( subSubFamilyToCode ) ) );
        }
      }

      // Warehouse, terminal and customer codes are numeric and filtered inclusively, only when a
      // bound differs from its sentinel.
      if ( warehouseFromCode != "0" || warehouseToCode != "9999" ) {
        result = result.Where( ds => ds.WarehouseSourceCode >= Convert.ToInt32( warehouseFromCode ) &&
          ds.WarehouseSourceCode <= Convert.ToInt32( warehouseToCode ) );
      }

      if ( terminalFromCode != "0" || terminalToCode != "9999" ) {
        result = result.Where( ds => ds.TerminalCode >= Convert.ToInt32( terminalFromCode ) &&
          ds.TerminalCode <= Convert.ToInt32( terminalToCode ) );
      }

      if ( customerFromCode != "0" || customerToCode != "9999999" ) {
        result = result.Where( ds => ds.CustomerCode >= Convert.ToInt32( customerFromCode ) &&
          ds.CustomerCode <= Convert.ToInt32( customerToCode ) );
      }

      // Sales person codes use the same inclusive string.Compare range; a line with no sales
      // person was mapped to "" and only passes when the lower bound is "".
      if ( salesPersonFromCode != "" || salesPersonToCode != "ZZZ" ) {
        result = result.Where( ds => string.Compare( ds.SalesPersonCode, salesPersonFromCode ) >= 0 &&
          string.Compare( ds.SalesPersonCode, salesPersonToCode ) <= 0 );
      }

      // Filters
      var selResult = bfReports.GetSelectedOptions( ddlShippingTypes, false );
      // When Item2 is false, only lines whose shipping type code appears in Item1 are kept. A line
      // without a shipping type has code "" and needs "" in that list to pass.
      if ( !selResult.Item2 ) {
        result = result.Where( ds => selResult.Item1.Contains( ds.ShippingTypeCode ) );
      }

      // The selected document type codes are gathered from the list box items.
      var selectedDocumentTypeCodes = new List<string>();
      foreach ( ListItem item in ddlDocumentType.Items ) {
        if ( item.Selected ) {
          selectedDocumentTypeCodes.Add( item.Value );
        }
      }

      // Document type filter
      result = result.Where( ds => selectedDocumentTypeCodes.Contains( ds.DocumentTypeCode ) );

      // The user range compares the login text of the document line.
      if ( userFromCode != "" || userToCode != "ZZZZZZZZZZ" ) {
        result = result.Where( ds => string.Compare( ds.UserCode, userFromCode ) >= 0 &&
          string.Compare( ds.UserCode, userToCode ) <= 0 );
      }

      // Filter out selected currencies
      var selResult2 = bfReports.GetSelectedOptions( ddlCurrencies, false );
      // Same pattern as shipping types, matched on the document's currency code.
      if ( !selResult2.Item2 ) {
        result = result.Where( ds => selResult2.Item1.Contains( ds.CurrencyCode ) );
      }

      // Menu lines are split into the menu article and its component lines. ShowMenu drops the
      // component lines and any other choice drops the menu article lines, so one of the two kinds
      // is left out.
      string articlesOfTypeMenuValue = ddlArticlesOfTypeMenu.SelectedValue;

      if ( articlesOfTypeMenuValue == ( (int) eArticlesOfTypeMenu.ShowMenu ).ToString() ) {
        result = result.Where( ds => ds.InternalType != eDocumentDetailInternalType.MenuComponent );
      } else {
        result = result.Where( ds => ds.InternalType != eDocumentDetailInternalType.MenuArticle );
      }

      // Enumerating result runs the composed query. The loop produces no return value; each row is
      // handed to AddArticleValues or AddArticleValuesFromComponent together with the sign to
      // apply.
      foreach ( var record in result ) {
        // The sign comes from the line's report operation type.
        string reportOperationType = record.ReportOperationType;

        // If tare
        if ( record.DocumentIsTare ) {
          // Tare documents reverse the sign: "+" becomes "-", and any other value, "-" included,
          // becomes "+".
          if ( record.ReportOperationType == "+" ) {
            reportOperationType = "-";
          } else {
            reportOperationType = "+";
          }
        }

        // Is Menu :)
        if ( record.ArticleType == eArticleType.Composition ) {
          // In menu mode a composition line is replaced by its component rows, read per detail
          // line with one extra query each.
          if ( selectedArticlesShow == ( (int) eArticlesShow.ArticlesShowMenu ).ToString() ) {
            // A component quantity is its quantity per parent times the parent's total quantity,
            // scaled to base units; e.g. 2 per menu, 5 menus and UnitAbsoluteValue 1 give 10.
            // Total is still in the document currency at this point.
            var components =
              from vrddc in reportCompanyDatabase.ViewReportDocumentDetailCompositions
              where vrddc.DocumentDetailID == record.DocumentDetailID
              select new cArticleMovement {
                ID = vrddc.ID,
                ArticleID = vrddc.ArticleComponentID,
                ArticleDesignation = vrddc.ArticleDesignation,
                ArticleCode = vrddc.ArticleCode,
                ArticleType = (eArticleType) vrddc.ArticleType,
                FamilyCode = vrddc.FamilyCode,
                FamilyDesignation = vrddc.FamilyDesignation,
                SubFamilyCode = vrddc.SubFamilyCode == null ? 0 : vrddc.SubFamilyCode,
                SubFamilyDesignation = vrddc.SubFamilyDesignation == null ? "" : vrddc.SubFamilyDesignation,
                SubSubFamilyCode = vrddc.SubSubFamilyCode == null ? 0 : vrddc.SubSubFamilyCode,
                SubSubFamilyDesignation = vrddc.SubSubFamilyDesignation == null ? "" : vrddc.SubSubFamilyDesignation,
                BaseUnitCode = vrddc.BaseUnitCode == null ? ( vrddc.UnitCode == null ? "" : vrddc.UnitCode ) : vrddc.BaseUnitCode,
                BaseUnitDesignation = vrddc.BaseUnitDesignation == null ? ( vrddc.UnitDesignation == null ? "" : vrddc.UnitDesignation ) : vrddc.BaseUnitDesignation,
                Quantity = ( vrddc.Quantity * vrddc.ParentTotalQuantity ) * vrddc.UnitAbsoluteValue,
                Total = vrddc.TotalWithoutTaxes
              };

              // The same range filters as for the lines are applied to the components, with nested
              // compositions always let through.
              if ( articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ" ) {
                components = components.Where( dsc => dsc.ArticleType == eArticleType.Composition ||
                  ( string.Compare( dsc.ArticleCode, articleFromCode ) >= 0 &&
                  string.Compare( dsc.ArticleCode, articleToCode ) <= 0 ) );
              }

              if ( familyFromCode != "0" || familyToCode != "999999" ) {
                components = components.Where( dsc => dsc.ArticleType == eArticleType.Composition ||
                  ( dsc.FamilyCode >= Convert.ToInt32( familyFromCode ) &&
                  dsc.FamilyCode <= Convert.ToInt32( familyToCode ) ) );
              }

              if ( subFamilyFromCode != "0" || subFamilyToCode != "999999" ) {
                components = components.Where( dsc => dsc.ArticleType == eArticleType.Composition ||
                  ( dsc.SubFamilyCode >= Convert.ToInt32( subFamilyFromCode ) &&
                  dsc.SubFamilyCode <= Convert.ToInt32( subFamilyToCode ) ) );
              }

              if ( subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999" ) {
                components = components.Where( dsc => dsc.ArticleType == eArticleType.Composition ||
                  ( dsc.SubSubFamilyCode >= Convert.ToInt32( subSubFamilyFromCode ) &&
                  dsc.SubSubFamilyCode <= Convert.ToInt32( subSubFamilyToCode ) ) );
              }

              // A nested composition is passed to AddArticleValuesFromComponent with its total as
              // read. Every other component has its total converted first and is then reported
              // like an ordinary article.
              foreach ( var component in components ) {
                if ( component.ArticleType == eArticleType.Composition ) {
                  AddArticleValuesFromComponent( reportCompanyDatabase, component, reportOperationType, record.CurrencyID,
                    reportCurrency );
                } else {
                  // Component totals come in the document currency; they are converted like the
                  // line totals above.
                  component.Total = bfCalculation.ConvertCurrency( bfCurrency.GetCurrencyInfo( record.CurrencyID ), component.Total, reportCurrency,
                    eCurrencyRoundType.Document, eCurrencyPriceType.Sale, record.TriangulationCurrencyPrice, record.TriangulationCurrencyPrice );
                  // The parent line's ArticleMatrixID is passed for the component, since the
                  // component query selects no matrix identifier of its own.
                  AddArticleValues( reportCompanyDatabase, component, reportOperationType, record.CurrencyID, record.ArticleMatrixID, reportCurrency );
                }
              }
          } else {
            // Get just the article
            // Is menu...
            AddArticleValues( reportCompanyDatabase, new cArticleMovement() {
              ArticleID = record.ArticleID,
              ArticleCode = record.ArticleCode,
              ArticleDesignation = record.ArticleDesignation,
              FamilyCode = record.FamilyCode,
              FamilyDesignation = record.FamilyDesignation,
              SubFamilyCode = record.SubFamilyCode,
              SubFamilyDesignation = record.SubFamilyDesignation,
              SubSubFamilyCode = record.SubSubFamilyCode,
              SubSubFamilyDesignation = record.SubSubFamilyDesignation,
              BaseUnitCode = record.BaseUnitCode,
              BaseUnitDesignation = record.BaseUnitDesignation,
              Quantity = record.Quantity,
              Total = record.TotalWithoutTaxes,
            }, reportOperationType, record.CurrencyID, record.ArticleMatrixID, reportCurrency );
          }
        } else {
          // A plain article line maps straight to a movement, using the base-unit quantity and
          // converted total computed in the query.
          AddArticleValues( reportCompanyDatabase, new cArticleMovement() {
            ArticleID = record.ArticleID,
            ArticleCode = record.ArticleCode,
            ArticleDesignation = record.ArticleDesignation,
            FamilyCode = record.FamilyCode,
            FamilyDesignation = record.FamilyDesignation,
            SubFamilyCode = record.SubFamilyCode,
            SubFamilyDesignation = record.SubFamilyDesignation,
            SubSubFamilyCode = record.SubSubFamilyCode,
            SubSubFamilyDesignation = record.SubSubFamilyDesignation,
            BaseUnitCode = record.BaseUnitCode,
            BaseUnitDesignation = record.BaseUnitDesignation,
            Quantity = record.Quantity,
            Total = record.TotalWithoutTaxes,
          }, reportOperationType, record.CurrencyID, record.ArticleMatrixID, reportCurrency );
        }
      }

      // The layout name depends on the company number and on whether the custom-report dropdown
      // value is 1.
      ReportMethod.LoadLayout( rpt, PathTools.GetFullReportName( PathTools.eContentType.ReportsTransactions,
        CurrentSession.Company.Number, report, Convert.ToByte( ddlCustomReport.SelectedValue ) == 1 ) );

      rpt.Document.Printer.PrinterName = "";

      // Applying sorting
      if ( cbGroupedByUnit.Checked ) {
        if ( cbGroupedByFamily.Checked ) {
          rpt.DataSource = listArticleMovements.OrderBy( l => l.BaseUnitCode )
            .ThenBy( l => l.FamilyCode )
            .ThenBy( l => l.SubFamilyCode )
            .ThenBy( l => l.SubSubFamilyCode )
            .ThenBy( l => l.ArticleCode ).ToList();
        } else {
          rpt.DataSource = listArticleMovements.OrderBy( l => l.BaseUnitCode )
            .ThenBy( l => l.ArticleCode ).ToList();
        }
      } else {
        if ( cbGroupedByFamily.Checked ) {
          rpt.DataSource = listArticleMovements.OrderBy( l => l.FamilyCode )
            .ThenBy( l => l.SubFamilyCode )
            .ThenBy( l => l.SubSubFamilyCode )
            .ThenBy( l => l.ArticleCode ).ToList();
        } else {
          rpt.DataSource = listArticleMovements.OrderBy( l => l.ArticleCode ).ToList();
        }
      }

      // Restart is called after the data source is set, before labels and criteria are filled.
      rpt.Restart();

      // Translation of the layout's texts runs before the label calls, so the explicit label
      // values set afterwards are not replaced by it.
      ResourceTools.SetResource( Resource, rpt ); // translate report
      ReportMethod.SetReportLabelContent( rpt, "lblHeader", CurrentSession.Company.ComercialDesignation );
      ReportMethod.SetReportLabelContent( rpt, "lblDateTime", DateTime.Now.ToString() );
      ReportMethod.SetReportLabelContent( rpt, "lblGroupedByFamily", groupedByFamily.ToString() );
      ReportMethod.SetReportLabelContent( rpt, "lblGroupedByUnit", groupedByUnit.ToString() );
      // Format labels pass number formats to the layout. Values use the local currency's decimals
      // even when reportCurrency is another currency.
      ReportMethod.SetReportLabelContent( rpt, "lblQuantityFormat", Global.GetQuantityStringFormat( generalConfiguration.QuantityNumberOfDecimals ) );
      ReportMethod.SetReportLabelContent( rpt, "lblValueFormat", Global.GetValueStringFormat( currencyLocal.ArticleDecimals ) );
      ReportMethod.SetReportLabelContent( rpt, "lblPercentageFormat", Global.GetPercentageStringFormat() );
      // The modes are passed as numeric text, for the layout to read.
      ReportMethod.SetReportLabelContent( rpt, "lblArticlesShow", Convert.ToByte( articlesShow ).ToString() );
      ReportMethod.SetReportLabelContent( rpt, "lblShowTotalsIn", ( (byte) showTotalsIn ).ToString() );
      ReportMethod.SetReportLabelContent( rpt, "lblCalculationType", ( (byte) calculationType ).ToString() );

      // Sets the correct header for the second column
      if ( showTotalsIn == eShowTotalsIn.PCL ) {
        // Each totals mode sets the total header and both percentage column headers. If
        // showTotalsIn matches none of the three, these labels keep the layout's own text.
        ReportMethod.SetReportLabelContent( rpt, "lblTotalPXX", Resource.GetString( "ReportTotalPCL" ) );
        ReportMethod.SetReportLabelContent( rpt, "lblPXXColumn1", Resource.GetString( "ReportPCLPercentageStrong" ) );
        ReportMethod.SetReportLabelContent( rpt, "lblPXXColumn2", Resource.GetString( "ReportPCLPercentageWeak" ) );
      } else if ( showTotalsIn == eShowTotalsIn.PCI ) {
        ReportMethod.SetReportLabelContent( rpt, "lblTotalPXX", Resource.GetString( "ReportTotalPCI" ) );
        ReportMethod.SetReportLabelContent( rpt, "lblPXXColumn1", Resource.GetString( "ReportPCIPercentageStrong" ) );
        ReportMethod.SetReportLabelContent( rpt, "lblPXXColumn2", Resource.GetString( "ReportPCIPercentageWeak" ) );
      } else if ( showTotalsIn == eShowTotalsIn.PMC ) {
        ReportMethod.SetReportLabelContent( rpt, "lblTotalPXX", Resource.GetString( "ReportTotalPMC" ) );
        ReportMethod.SetReportLabelContent( rpt, "lblPXXColumn1", Resource.GetString( "ReportPMCPercentageStrong" ) );
        ReportMethod.SetReportLabelContent( rpt, "lblPXXColumn2", Resource.GetString( "ReportPMCPercentageWeak" ) );
      }

      // Overrides the previous behaviour depending of the cost calc type
      if ( calculationType == eCalculationType.CostAndProfitPercentage ) {
        // With cost and profit percentages only the two column headers are replaced; lblTotalPXX
        // keeps the text chosen above.
        ReportMethod.SetReportLabelContent( rpt, "lblPXXColumn1", Resource.GetString( "ReportCostPercentage" ) );
        ReportMethod.SetReportLabelContent( rpt, "lblPXXColumn2", Resource.GetString( "ReportProfitPercentage" ) );
      }

      // Report criterias..
      ReportMethod.ClearDynamicQuery();
      // Criteria lines are added in this order and applied to rpt in one step near the end. The
      // ranges print the post-default values, e.g. an empty family range prints as 0 to 999999.
      ReportMethod.AddDynamicQuery( Resource.GetString( "ReportFromDate" ) + " " + txtFromDate.Text + " " + Resource.GetString( "ReportToDate" ) + " " + txtToDate.Text );
      ReportMethod.AddDynamicQuery( Resource.GetString( "ReportFromFamily" ) + " " + familyFromCode + " " + Resource.GetString( "ReportToFamily" ) + " " + familyToCode );
      ReportMethod.AddDynamicQuery( Resource.GetString( "ReportFromSubFamily" ) + " " + subFamilyFromCode + " " + Resource.GetString( "ReportToSubFamily" ) + " " + subFamilyToCode );
      ReportMethod.AddDynamicQuery( Resource.GetString( "ReportFromSubSubFamily" ) + " " + subSubFamilyFromCode + " " + Resource.GetString( "ReportToSubSubFamily" ) + " " + subSubFamilyToCode );
      ReportMethod.AddDynamicQuery( Resource.GetString( "ReportFromArticle" ) + " " + articleFromCode + " " + Resource.GetString( "ReportToArticle" ) + " " + articleToCode );

      var appInfo = CurrentSession.ApplicationInfo;
      // The sales person range is printed only under its license option, though the filter itself
      // is applied either way.
      if ( appInfo.Registration.IsAnyLicenseOptionAvailable( cApplicationInfo.eLicenseOptionType.TransactionSalesPerson ) ) {
        ReportMethod.AddDynamicQuery( Resource.GetString( "ReportFromSalesPerson" ) + " " + salesPersonFromCode + " " + Resource.GetString( "ReportToSalesPerson" ) + " " + salesPersonToCode );
      }

      // The shipping type text is built from the same selection that drove the filter.
      var selectedShippingTypes = bfReports.GetDropdownListSelectionString( selResult.Item1 );
      ReportMethod.AddDynamicQuery( Resource.GetString( "ReportShippingTypes" ) + ": " + selectedShippingTypes );

      ReportMethod.AddDynamicQuery( Resource.GetString( "ReportFromWarehouseCode" ) + " " + warehouseFromCode + " " + Resource.GetString( "ReportToWarehouse" ) + " " + warehouseToCode );
      ReportMethod.AddDynamicQuery( Resource.GetString( "ReportFromTerminal" ) + " " + terminalFromCode + " " + Resource.GetString( "ReportToTerminal" ) + " " + terminalToCode );
      ReportMethod.AddDynamicQuery( Resource.GetString( "ReportFromCustomer" ) + " " + customerFromCode + " " + Resource.GetString( "ReportToCustomer" ) + " " + customerToCode );

      // Document types
      string d = "";
      // Up to nine codes are listed in full. From ten on, the count, the translated "selected"
      // text and the first ten codes are printed; e.g. 12 codes give "12 <text> (c1, ...,
      // c10,...)", and exactly ten also end with ",...".
      if ( selectedDocumentTypeCodes.Count < 10 ) {
        d = string.Join( ", ", selectedDocumentTypeCodes );
      } else {
        d = string.Format( "{0} {1} (", selectedDocumentTypeCodes.Count, Resource.GetString( "ReportDropdownSelected" ) );
        // Append first 10
        d += string.Join( ", ", selectedDocumentTypeCodes.Take( 10 ) );
        d += ",...)";
      }

      ReportMethod.AddDynamicQuery( Resource.GetString( "ReportDocumentTypes" ) + ": " + d );

      ReportMethod.AddDynamicQuery( Resource.GetString( "ReportUserFrom" ) + " " + userFromCode + " " + Resource.GetString( "ReportToUser" ) + " " + userToCode );

      // Currency criteria are printed only under this license option, while the currency filter
      // above is applied regardless.
      if ( appInfo.Registration.IsAnyLicenseOptionAvailable( cApplicationInfo.eLicenseOptionType.TransactionCurrencies ) ) {
        var selectedCurrencyCodes = bfReports.GetDropdownListSelectionString( selResult2.Item1 );
        ReportMethod.AddDynamicQuery( Resource.GetString( "ReportCurrencies" ) + ": " + selectedCurrencyCodes );

        // This line prints the currencyCode field, whereas the currency used for conversion was
        // looked up from txtCurrencyCode.
        ReportMethod.AddDynamicQuery( Resource.GetString( "ReportCurrency" ) + " : " + ( currencyToUse == ReportTools.eCurrencyToUse.Local ? Resource.GetString( "ReportCurrencyLocal" ) : currencyCode ) );
      }

      // The calculation type is printed from the dropdown's visible text, not from its value.
      ReportMethod.AddDynamicQuery( Resource.GetString( "ReportCalculationType" ) + " : " + ddlCalculationType.SelectedItem.Text );
      ReportMethod.AddDynamicQuery( Resource.GetString( "ReportGroupedByFamily" ) + " : " + ( groupedByFamily == true ? Resource.GetString( "ReportYes" ) : Resource.GetString( "ReportNo" ) ) );
      ReportMethod.AddDynamicQuery( Resource.GetString( "ReportGroupedByUnit" ) + " : " + ( groupedByUnit == true ? Resource.GetString( "ReportYes" ) : Resource.GetString( "ReportNo" ) ) );

      // Optional query filters
      if ( appInfo.Registration.IsLicenseOptionAvailable( cApplicationInfo.eLicenseOptionType.ArticlesComposition ) ) {
        // The articles-show text prints from the articlesShow field, not from the dropdown value
        // read for filtering.
        ReportMethod.AddDynamicQuery( Resource.GetString( "ReportArticlesShowOnly" ) + " : " + ( articlesShow == eArticlesShow.ArticlesShowAll ? Resource.GetString( "ReportArticles" ) : Resource.GetString( "ReportArticlesComposition" ) ) );
      }

      if ( appInfo.Registration.IsLicenseOptionAvailable( cApplicationInfo.eLicenseOptionType.ArticleQuestions ) ) {
        // The menu-type text likewise prints from the articlesOfTypeMenu field.
        ReportMethod.AddDynamicQuery( Resource.GetString( "ReportArticlesOfTypeMenu" ) + " : " + ( articlesOfTypeMenu == eArticlesOfTypeMenu.ShowMenu ? Resource.GetString( "ArticlesOfTypeMenuShowMenu" ) : Resource.GetString( "ArticlesOfTypeMenuShowComponents" ) ) );
      }

      // A note is added when IsReadOnlyDatabase returns true for the database the report was read
      // from.
      if ( IsReadOnlyDatabase( reportCompanyDatabase ) ) {
        ReportMethod.AddDynamicQuery( Resource.GetString( "ReportUsingReadOnlyDatabase" ) );
      }

      // The criteria must be applied before Run, which renders with the data source and labels set
      // above.
      ReportMethod.ApplyDynamicQuery( rpt );
      rpt.Run( false );
    }
  }
}
