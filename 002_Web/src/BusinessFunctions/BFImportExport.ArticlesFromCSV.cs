/*
 * Imports articles from the CSV file named in ImportArticlesSettings, turning each row into an
 * article XML element and passing it to ImportArticleFromXMLDocument. Progress, success count,
 * final result and any exception are written back to that settings object, where callers read
 * them.
 */
using System;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using DorneTia;

namespace Web.BusinessFunctions
{
    public partial class BFImportExport
    {
        #region Artigos

        public void ProcessImportArticlesFromCSVFile()
        {
            // Result stays NotDefined while the import runs, until AllOk or Exception is set
            // below.
            ImportArticlesSettings.Result = eImportExportResult.NotDefined;

            try{
                var csv = new CSV();

                csv.Import(ImportArticlesSettings.CSVFullFilename, totalLines => {
                    ImportArticlesSettings.ProgressCurrent = 0;
                    ImportArticlesSettings.ProgressMaximum = totalLines;
                }, fields => fields[eImportArticleField.Code] == "Code", fields => {
                    // Rows whose code is longer than 21 characters are not imported, but they
                    // still advance progress.
                    if(fields[eImportArticleField.Code].Length <= 21){
                        eImportArticleFromXMLDocumentResult result = ImportArticleFromXMLDocument(GetArticleXmlElement(fields, ImportArticlesSettings.Resource), ImportArticlesSettings.UserAccountID, ImportArticlesSettings.Update ? eImportIfExists.Update : eImportIfExists.Skip, out Article _);

                        // Only created or updated results count; any other result leaves the count
                        // unchanged.
                        if(result == eImportArticleFromXMLDocumentResult.ArticleCreated || result == eImportArticleFromXMLDocumentResult.ArticleUpdated)
                            ImportArticlesSettings.TotalProcessedSuccessfully++;
                    }
                    // The cap keeps ProgressCurrent from passing the line total set by the first
                    // callback.
                    if(ImportArticlesSettings.ProgressCurrent < ImportArticlesSettings.ProgressMaximum)
                        ImportArticlesSettings.ProgressCurrent++;
                }, ImportArticlesSettings.Encoding);

                ImportArticlesSettings.Result = eImportExportResult.AllOk;
            }
            catch(Exception ex){
                ImportArticlesSettings.LastException = ex;
                ImportArticlesSettings.Result = eImportExportResult.Exception;
            }
        }

        #endregion
    }
}
