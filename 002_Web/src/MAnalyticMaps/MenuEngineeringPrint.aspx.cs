/*
 * Builds a menu engineering report from grid data and a content filter that were left in session,
 * and delivers it to the screen, a printer or a file. OnInit wires both buttons to one handler and
 * loads the session data, closing the window when there is no grid content. Page_Load fills the
 * dropdowns on the first request and, on every request, resizes the window depending on whether
 * the export row is shown. Confirm calls ConfirmForm, which runs GenerateReport to load the
 * layout, bind the rows and fill every label, image and chart, then prints or exports the report
 * and disposes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.WebUserControls;
using DorneTia;
using DataDynamics.ActiveReports;
using System.Linq.Expressions;
using System.Text;

namespace Web.MAnalyticMaps
{
    public partial class MenuEngineeringPrint : WebUIBasePage
    {
        /// <summary>
        /// One name is used for the custom-layout check, the full layout path lookup and the export
        /// file name, so it has to match the layout files on disk.
        /// </summary>
        const string ReportName = "MenuEngineering";

        /// <summary>
        /// Created per page instance, filled and run by GenerateReport, then disposed and set to
        /// null at the end of ConfirmForm, so it serves one report per request.
        /// </summary>
        private ActiveReport rpt = new ActiveReport();
        /// <summary>
        /// The same instance must do the export and open the viewer window, because
        /// OpenReportWindow reads FullHTTPExportFilename from it after exportRpt.
        /// </summary>
        private Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();

        /// <summary>
        /// Holds the computed rows, totals and filter settings read from session. It stays null
        /// when the session entry is missing, and OnInit then closes the window.
        /// </summary>
        private MenuEngineering.cGridContent GridContent;
        private SelectContent.cContentFilter Contentfilter;

        protected override void OnInit(EventArgs e)
        {
            // Both buttons share one handler, which switches on the command string.
            wucButtonCancel.OnButtonClick += wucButton_OnCommand;
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);
            // The session data is loaded here so GridContent is set before Page_Load and the
            // button event read it.
            LoadContent();
            if (GridContent == null)
            {
                // Closing here means GenerateReport is not reached with a null GridContent.
                this.Window.Close();
            }
        }


        private void LoadContent()
        {
            // Only the grid-content key is tested. When it is present, both session objects are
            // cast to their types.
            if (Session["MapAnalyticsMenuEngineeringGridContent"] != null)
            {
                Contentfilter = (SelectContent.cContentFilter)Session["MapAnalyticsMenuEngineeringContentFilter"];
                GridContent = (MenuEngineering.cGridContent)Session["MapAnalyticsMenuEngineeringGridContent"];
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            // Controls are set up only on the first request. On postbacks the dropdown selections
            // and the ViewState height values are restored instead.
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // With a custom layout, the chooser row is shown and the window is 160 high
                // instead of 140, 20 more for the extra row. GenerateReport asks for the custom
                // layout only when ddlCustomReport's selected value is 1.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsAnalyticMaps, CurrentSession.Company.Number, ReportName))
                {
                    ViewState["windowHeight"] = 160;
                    customReportRow.Visible = true;
                    Global.SetSafeDropdownValue(ref ddlCustomReport, 1);
                }
                else
                {
                    ViewState["windowHeight"] = 140;
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                // Each item's value is the byte of an eReportSendTo member. Page_Load and
                // ConfirmForm parse it back with Convert.ToByte. The printer choice is offered
                // only when the working model is not SaaS.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                Global.SetSafeDropdownValue(ref ddlSendTo, (int)eReportSendTo.Screen);

                // The progress image may be missing from the template, so it is set only when
                // FindControl finds it.
                var AjaxImg = (System.Web.UI.HtmlControls.HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxImg != null)
                    AjaxImg.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                // This flag records whether the export row's extra 20 is currently included in
                // windowHeight.
                ViewState["windowHeightHasChanged"] = false;

                ddlSendTo.Focus();
            }

            // Runs on every request, including postbacks from the send-to list. Leaving File
            // subtracts the 20 only when the flag says it was added: 140 becomes 160 on choosing
            // File and goes back to 140 on choosing Screen. The document type then resets to its
            // first entry.
            if (Convert.ToByte(ddlSendTo.SelectedValue) != (byte)eReportSendTo.File)
            {
                if ((Boolean)ViewState["windowHeightHasChanged"])
                {
                    ViewState["windowHeight"] = (int)ViewState["windowHeight"] - 20;
                }
                exportRow.Visible = false;
                ddlDocType.SelectedIndex = 0;
                ViewState["windowHeightHasChanged"] = false;
            }
            else
            {
                // In File mode the export row is shown, 20 is added to the height and the flag is
                // set, so the next non-File request knows to take it off again.
                ViewState["windowHeight"] = (int)ViewState["windowHeight"] + 20;
                exportRow.Visible = true;
                ViewState["windowHeightHasChanged"] = true;
            }

            // The width stays fixed at 350 and only the height follows the rows that are visible.
            Window.Resize(350, (int)ViewState["windowHeight"], false);

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            // Confirm builds and delivers the report before closing the window. Cancel only closes
            // it. Any other command is ignored.
            switch (command)
            {
                case "Confirm":
                    ConfirmForm();
                    Window.Close();
                    break;
                case "Cancel":
                    Window.Close();
                    break;
            }
        }

        private void GenerateReport()
        {
            // The local currency's ArticleDecimals sets the number of decimals for every money
            // value written below.
            BFCurrency currencyTools = new BFCurrency(CompanyDatabase);
            Currency currencyInfo = currencyTools.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);


            // The layout must be loaded before the data source and the named labels are set, since
            // those are looked up by name in the loaded layout.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsAnalyticMaps, CurrentSession.Company.Number, ReportName, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";

            // The detail rows are bound in SortOrder order. The classification lists and chart
            // points below walk GridContent.List in its stored order instead.
            rpt.DataSource = GridContent.List.OrderBy(r => r.SortOrder).ToList();

            rpt.Restart();
            ResourceTools.SetResource(Resource, rpt);

            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportTextBoxContent(rpt, "txtCurrencyDecimals", currencyInfo.ArticleDecimals.ToString());
            ReportMethod.SetReportTextBoxContent(rpt, "txtQuantityNumberOfDecimals", generalConfiguration.QuantityNumberOfDecimals.ToString());
            ReportMethod.SetReportTextBoxContent(rpt, "txtPercentageSymbol", Resource.GetString("PercentageSymbol"));
            ReportMethod.SetReportTextBoxContent(rpt, "txtMaximumFoodCostPercentage", GridContent.MaximumFoodCostPercentage.ToString());
            // The food cost percentage margin passed to the layout is the fixed value 5.
            ReportMethod.SetReportTextBoxContent(rpt, "txtFoodCostPercentageMargin", (5).ToString());
            
            ReportMethod.SetReportImageContent(rpt, "imgBallFull", String.Format("{0}BallFull.png", CurrentSession.Style.DiskImagesPath));
            ReportMethod.SetReportImageContent(rpt, "imgBallEmpty", String.Format("{0}BallEmpty.png", CurrentSession.Style.DiskImagesPath));
            ReportMethod.SetReportImageContent(rpt, "imgBallHalf", String.Format("{0}BallHalf.png", CurrentSession.Style.DiskImagesPath));   

            ReportMethod.SetReportTextBoxContent(rpt, "txtSumAverageSalePrice", GridContent.SumAverageSalePrice.ToString(Global.GetValueStringFormat(currencyInfo.ArticleDecimals)));
            ReportMethod.SetReportTextBoxContent(rpt, "txtSumAverageCostPrice", GridContent.SumAverageCostPrice.ToString(Global.GetValueStringFormat(currencyInfo.ArticleDecimals)));
            ReportMethod.SetReportTextBoxContent(rpt, "txtTotalFoodCost", Global.GetFormatedPercentage(GridContent.FoodCostPercentage));
            ReportMethod.SetReportTextBoxContent(rpt, "txtSumContributionMargin", GridContent.SumContributionMargin.ToString(Global.GetValueStringFormat(currencyInfo.ArticleDecimals)));
            ReportMethod.SetReportTextBoxContent(rpt, "txtSumTotalSoldQuantities", GridContent.SumTotalSoldQuantities.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)));
            ReportMethod.SetReportTextBoxContent(rpt, "txtSumMenuMix", Global.GetFormatedPercentage(GridContent.SumMenuMix));
            ReportMethod.SetReportTextBoxContent(rpt, "txtSumTotalCost", GridContent.SumTotalCost.ToString(Global.GetValueStringFormat(currencyInfo.ArticleDecimals)));
            ReportMethod.SetReportTextBoxContent(rpt, "txtSumTotalSales", GridContent.SumTotalSales.ToString(Global.GetValueStringFormat(currencyInfo.ArticleDecimals)));
            ReportMethod.SetReportTextBoxContent(rpt, "txtSumTotalContributionMargin", GridContent.SumTotalContributionMargin.ToString(Global.GetValueStringFormat(currencyInfo.ArticleDecimals)));
            // Written as popular/not popular. For example, 12 rows with 7 popular give "7/5".
            // txtProfitableCount below follows the same pattern.
            ReportMethod.SetReportTextBoxContent(rpt, "txtPopularCount", String.Format("{0}/{1}", GridContent.IsPopularCount, GridContent.List.Count - GridContent.IsPopularCount));
            ReportMethod.SetReportTextBoxContent(rpt, "txtProfitableCount", String.Format("{0}/{1}", GridContent.IsProfitableCount, GridContent.List.Count - GridContent.IsProfitableCount));

            // Builds one filter line from these parts, joined by " - ": the period as month name
            // and year, the families filter, the articles filter, the maximum food cost, the
            // popularity reference, and the source of the average sale price.
            string FilterDesignation = "";
            FilterDesignation += String.Format("{0} {1} {2} {3} {4} {5}", 
                Resource.GetString("MenuEngineeringFromDate"), 
                Resource.GetString(Global.GetMonthResourceNameFromNumber(GridContent.StartDate.Month)), 
                GridContent.StartDate.Year,

                Resource.GetString("MenuEngineeringToDate"),
                Resource.GetString(Global.GetMonthResourceNameFromNumber(GridContent.EndDate.Month)),
                GridContent.EndDate.Year);

            FilterDesignation += String.Format(" - {0}: ", Resource.GetString("MenuEngineeringFamilies"));
            // A filter value other than All or Selected leaves only the caption and colon. The
            // same holds for the articles filter and the price source below.
            if (GridContent.FamiliesFilter == MenuEngineering.eFilterType.All)
                FilterDesignation += Resource.GetString("MenuEngineeringFamiliesAll");
            else if (GridContent.FamiliesFilter == MenuEngineering.eFilterType.Selected)
                FilterDesignation += Resource.GetString("MenuEngineeringFamiliesSelected");

            FilterDesignation += String.Format(" - {0}: ", Resource.GetString("MenuEngineeringArticles"));
            if (GridContent.ArticlesFilter == MenuEngineering.eFilterType.All)
                FilterDesignation += Resource.GetString("MenuEngineeringArticlesAll");
            else if (GridContent.ArticlesFilter == MenuEngineering.eFilterType.Selected)
                FilterDesignation += Resource.GetString("MenuEngineeringArticlesSelected");


            FilterDesignation += String.Format(" - {0}: {1}", Resource.GetString("MenuEngineeringReportFilterFoodCostMaximumPercentage"), Global.GetFormatedPercentage(GridContent.MaximumFoodCostPercentage));
            FilterDesignation += String.Format(" - {0}: {1}", Resource.GetString("MenuEngineeringReportFilterPopularityReferencePercentage"), Global.GetFormatedPercentage(GridContent.PopularityReferencePercentage));

            FilterDesignation += String.Format(" - {0}: ", Resource.GetString("MenuEngineeringAverageSalePrice"));
            if (GridContent.AverageSalePriceSource == MenuEngineering.eAveragePrice.FromDocuments)
                FilterDesignation += Resource.GetString("MenuEngineeringAveragePriceFromDocuments");
            else if (GridContent.AverageSalePriceSource == MenuEngineering.eAveragePrice.FromArticles)
                FilterDesignation += Resource.GetString("MenuEngineeringAveragePriceFromArticles");

            ReportMethod.SetReportLabelContent(rpt, "lblDynamicquery", FilterDesignation);

            var StarsArticles = new StringBuilder();
            var PlowHorsesArticles = new StringBuilder();
            var PuzzlesArticles = new StringBuilder();
            var DogsArticles = new StringBuilder();

            // Each row's designation goes on its own line in the list for its classification. A
            // row with any other classification goes into none of the four lists.
            foreach (var item in GridContent.List)
            {
                if (item.Classification == MenuEngineering.eClassification.Stars)
                    StarsArticles.AppendLine(item.ArticleDesignation);
                else if (item.Classification == MenuEngineering.eClassification.PlowHorses)
                    PlowHorsesArticles.AppendLine(item.ArticleDesignation);
                else if (item.Classification == MenuEngineering.eClassification.Puzzles)
                    PuzzlesArticles.AppendLine(item.ArticleDesignation);
                else if (item.Classification == MenuEngineering.eClassification.Dogs)
                    DogsArticles.AppendLine(item.ArticleDesignation);

            }
            ReportMethod.SetReportTextBoxContent(rpt, "txtClassificationArticlesStars", StarsArticles.ToString());
            ReportMethod.SetReportTextBoxContent(rpt, "txtClassificationArticlesPlowHorses", PlowHorsesArticles.ToString());
            ReportMethod.SetReportTextBoxContent(rpt, "txtClassificationArticlesPuzzles", PuzzlesArticles.ToString());
            ReportMethod.SetReportTextBoxContent(rpt, "txtClassificationArticlesDogs", DogsArticles.ToString());

            ReportMethod.SetReportImageContent(rpt, "imgClassificationStars", String.Format("{0}menuEngineeringStars.png", CurrentSession.Style.DiskImagesPath));
            ReportMethod.SetReportImageContent(rpt, "imgClassificationPlowHorses", String.Format("{0}menuEngineeringPlowHorses.png", CurrentSession.Style.DiskImagesPath));
            ReportMethod.SetReportImageContent(rpt, "imgClassificationPuzzles", String.Format("{0}menuEngineeringPuzzles.png", CurrentSession.Style.DiskImagesPath));
            ReportMethod.SetReportImageContent(rpt, "imgClassificationDogs", String.Format("{0}menuEngineeringDogs.png", CurrentSession.Style.DiskImagesPath));

            // Omnes Laws
            var lowestPrice = GridContent.List.OrderBy(r => r.AverageSalePrice).Select(r => r.AverageSalePrice).FirstOrDefault();
            // FirstOrDefault gives 0 for an empty list, so lowestPrice and highestPrice are both 0
            // when there are no rows.
            ReportMethod.SetReportLabelContent(rpt, "lblOmnesLaws1LowestSalePriceValue", Global.GetFormatedValue(lowestPrice, currencyInfo.ArticleDecimals, true));

            var highestPrice = GridContent.List.OrderByDescending(r => r.AverageSalePrice).Select(r => r.AverageSalePrice).FirstOrDefault();
            ReportMethod.SetReportLabelContent(rpt, "lblOmnesLaws1HighestSalePriceValue", Global.GetFormatedValue(highestPrice, currencyInfo.ArticleDecimals, true));

            // The ratio of highest to lowest average price. For example, 12 / 3 = 4, which is
            // above 3 and so shows the empty ball and "No". It stays 0 when the lowest price is 0,
            // and 0 counts as passing the <= 3 test.
            decimal omnesLaw1 = 0;
            if (lowestPrice != 0)
                omnesLaw1 = highestPrice / lowestPrice;
            
            ReportMethod.SetReportLabelContent(rpt, "lblOmnesLaws1ResultValue", Global.GetFormatedValue(omnesLaw1, 1, true));
            ReportMethod.SetReportImageContent(rpt, "imgOmnesLaws1ResultValue", string.Format("{0}{1}", CurrentSession.Style.DiskImagesPath, (omnesLaw1 > 3 ? "BallEmpty.png" : "BallFull.png")));


            // Counts the rows at either price extreme, ties included. Prices 2, 5, 5, 8 give 2 at
            // the extremes and 2 others, so omnesLaw2 is true. When every row has the same price,
            // all rows count and NotDifferentPrices is 0.
            var DifferentPrices = GridContent.List.Where(r => r.AverageSalePrice == lowestPrice || r.AverageSalePrice == highestPrice).ToList().Count();
            ReportMethod.SetReportLabelContent(rpt, "lblOmnesLaws2ItemsWithLowestAndHighestPricesValue", DifferentPrices.ToString());

            var NotDifferentPrices = GridContent.List.Count - DifferentPrices;
            ReportMethod.SetReportLabelContent(rpt, "lblOmnesLaws2ItemsWithAveragePriceValue", NotDifferentPrices.ToString());

            var omnesLaw2 = DifferentPrices == NotDifferentPrices;
            ReportMethod.SetReportLabelContent(rpt, "lblOmnesLaws2ResultValue", Resource.GetString(omnesLaw2 ? "MenuEngineeringOmnesLawsSummaryResponseYes" : "MenuEngineeringOmnesLawsSummaryResponseNo"));
            ReportMethod.SetReportImageContent(rpt, "imgOmnesLaws2ResultValue", string.Format("{0}{1}", CurrentSession.Style.DiskImagesPath, (omnesLaw2 ? "BallFull.png" : "BallEmpty.png")));

            // Sales divided by quantity sold, for example 600 / 120 = 5. It stays 0 when nothing
            // was sold, which avoids dividing by zero.
            decimal AverageSeekPrice = 0;
            if (GridContent.SumTotalSoldQuantities != 0)
                AverageSeekPrice = GridContent.SumTotalSales / (decimal)GridContent.SumTotalSoldQuantities;
            ReportMethod.SetReportLabelContent(rpt, "lblOmnesLaws4AverageSeekPriceValue", Global.GetFormatedValue(AverageSeekPrice, currencyInfo.ArticleDecimals, true));

            // The plain mean of the rows' average sale prices. It is 0 for an empty list.
            decimal AverageOfferPrice = 0;
            if (GridContent.List.Count != 0)
                AverageOfferPrice = GridContent.SumAverageSalePrice / GridContent.List.Count;
            ReportMethod.SetReportLabelContent(rpt, "lblOmnesLaws4AverageOfferPriceValue", Global.GetFormatedValue(AverageOfferPrice, currencyInfo.ArticleDecimals, true));

            // The ratio of seek price to offer price, shown with 2 decimals. Only 0.9 to 1
            // inclusive gets the full ball. For example, 5 / 5.5 ≈ 0.91 passes and 5 / 4 = 1.25
            // fails. It is 0, and so fails, when the offer price is 0.
            decimal omnesLaw4 = 0;
            if(AverageOfferPrice != 0)
                omnesLaw4 = AverageSeekPrice / AverageOfferPrice;
            ReportMethod.SetReportLabelContent(rpt, "lblOmnesLaws4ResultValue", Global.GetFormatedValue(omnesLaw4, 2, true));
            ReportMethod.SetReportImageContent(rpt, "imgOmnesLaws4ResultValue", string.Format("{0}{1}", CurrentSession.Style.DiskImagesPath, (omnesLaw4 >= 0.9M && omnesLaw4 <= 1 ? "BallFull.png" : "BallEmpty.png")));

            // Summary
            ReportMethod.SetReportLabelContent(rpt, "lblSummaryOmnesLaw1Value", Resource.GetString(omnesLaw1 <= 3 ? "MenuEngineeringOmnesLawsSummaryResponseYes" : "MenuEngineeringOmnesLawsSummaryResponseNo"));
            // The summary repeats the three results with the same thresholds used above: ratio at
            // most 3, equal extreme and middle counts, and a seek/offer ratio from 0.9 to 1.
            ReportMethod.SetReportImageContent(rpt, "imgSummaryOmnesLaw1Value", string.Format("{0}{1}", CurrentSession.Style.DiskImagesPath, (omnesLaw1 <= 3 ? "BallFull.png" : "BallEmpty.png")));

            ReportMethod.SetReportLabelContent(rpt, "lblSummaryOmnesLaw2Value", Resource.GetString(omnesLaw2 ? "MenuEngineeringOmnesLawsSummaryResponseYes" : "MenuEngineeringOmnesLawsSummaryResponseNo"));
            ReportMethod.SetReportImageContent(rpt, "imgSummaryOmnesLaw2Value", string.Format("{0}{1}", CurrentSession.Style.DiskImagesPath, (omnesLaw2 ? "BallFull.png" : "BallEmpty.png")));

            ReportMethod.SetReportLabelContent(rpt, "lblSummaryOmnesLaw4Value", Resource.GetString(omnesLaw4 >= 0.9M && omnesLaw4 <= 1 ? "MenuEngineeringOmnesLawsSummaryResponseYes" : "MenuEngineeringOmnesLawsSummaryResponseNo"));
            ReportMethod.SetReportImageContent(rpt, "imgSummaryOmnesLaw4Value", string.Format("{0}{1}", CurrentSession.Style.DiskImagesPath, (omnesLaw4 >= 0.9M && omnesLaw4 <= 1 ? "BallFull.png" : "BallEmpty.png")));

            // The summary answers Yes, with the full ball, only when no row is classified as Dogs.
            var DogsCount = GridContent.List.Where(r => r.Classification == MenuEngineering.eClassification.Dogs).Count();
            ReportMethod.SetReportLabelContent(rpt, "lblSummarySomeItemsRequiresAttentionValue", Resource.GetString(DogsCount == 0 ? "MenuEngineeringOmnesLawsSummaryResponseYes" : "MenuEngineeringOmnesLawsSummaryResponseNo"));
            ReportMethod.SetReportImageContent(rpt, "imgSummarySomeItemsRequiresAttentionValue", string.Format("{0}{1}", 
                    CurrentSession.Style.DiskImagesPath, 
                    (DogsCount == 0 ? "BallFull.png" : "BallEmpty.png")
                )
            );

            // The cast assumes the layout contains a chart named ccPriceVariation. Old points are
            // cleared so only this run's rows are plotted.
            var chart = (ChartControl)ReportMethod.GetControlByName(rpt, "ccPriceVariation");
            chart.Series["Series1"].Points.Clear();

            // X values run from 1 to the row count in list order, and each Y value is the row's
            // average sale price converted to double.
            var i = 1;
            foreach (var item in GridContent.List)
            {
                chart.Series["Series1"].Points.Add(
                    new DataDynamics.ActiveReports.Chart.DataPoint(i++, 
                        new DataDynamics.ActiveReports.Chart.DoubleArray(new double[] { Convert.ToDouble(item.AverageSalePrice) }), false)
                    );
            }

            // We have to call run direct on rpt. If not run will be called 4(!) times and the report will be really slow.
            rpt.Run(false);
        }

        /// <summary>
        /// Runs GenerateReport and then delivers the result. Any failure is logged as FatalError
        /// and shown in the message panel instead of being thrown.
        /// </summary>
        private void ConfirmForm()
        {
            // The caught exception is kept here so that printing or exporting runs only after the
            // report was built without error.
            Exception ex = null;
            try
            {
                GenerateReport();
            }
            catch (Exception exc)
            {
                ex = exc;
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorRunning"), false);
            }

            if (ex == null)
            {               
                // The printer choice goes to the terminal's report printer. Screen and File both
                // go through exportRpt, using the selected document type, the terminal's default
                // zoom and its code, and then open the viewer on the exported file.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    Exception exc = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                    if (exc != null)
                    {
                        LogTools.Add(LogTools.eType.FatalError, exc.Message, Global.GetFormatedException(exc, Request));
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorPrinting"), false);
                    }
                }
                else
                {
                    Exception exc = ReportMethod.exportRpt(CurrentSession.Company,
                        CurrentSession.TerminalConfiguration,
                        CurrentSession.Path,
                        (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                        (Web.ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
                        CurrentSession.TerminalConfiguration.DefaultZoomReports,
                        rpt,
                        ReportName,
                        CurrentSession.TerminalConfiguration.Code,
                        0
                    );

                    if (exc == null)
                        ReportMethod.OpenReportWindow(this, "ViewReportMenuEngineering", Resource.GetString("MenuEngineeringReportTitle"), ReportMethod.FullHTTPExportFilename, true, false);
                    else
                    {
                        LogTools.Add(LogTools.eType.FatalError, exc.Message, Global.GetFormatedException(exc, Request));
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorRunning"), false);
                    }
                }
            }
            // Reached on every path, including failures. Because rpt and ReportMethod are null
            // afterwards, ConfirmForm cannot be run a second time on the same page instance.
            rpt.Dispose();
            rpt = null;
            ReportMethod = null;
        }
    }
}
