/*
 * Lets a POS user redirect a terminal's or preparation center's printing to another listed
 * printer, or remove such a redirect. BindLists loads active terminal configurations from the
 * current service zone, plus preparation centers when the zone works with tables. It keys them as
 * "T"+ID or "P"+ID, renders a From list and a To list as HTML, and stores the dictionary in
 * session. On postback OnInit and Page_Load restore that dictionary. lnkCommand_Click then parses
 * the posted "Remove|..." or "Redirect|..." argument, keeps only keys found in the dictionary,
 * writes the redirect fields to the database and the session terminal copy, and calls BindLists
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace Web.MTransactions
{
    public partial class POSPrinterRedirect : WebUIBasePage
    {
        public static string SESSION_POS_PRINTERREDIRECT = "SESSION_POS_PRINTERREDIRECT";
        /// <summary>
        /// Session key under which BindLists stores dictPrinters so that postbacks can read the
        /// same set back without querying again.
        /// </summary>
        public static string SESSION_POS_PRINTERREDIRECTDICT = "SESSION_POS_PRINTERREDIRECTDICT";

        /// <summary>
        /// Maps "T"+terminal configuration ID or "P"+preparation center ID to a list entry, for
        /// example "T7" or "P3". Rebuilt by BindLists and restored from session on postback, it is
        /// what IsListedPrinter checks posted keys against.
        /// </summary>
        private Dictionary<string, cPrinter> dictPrinters;

        /// <summary>
        /// One row of the From and To lists, built from either a terminal configuration or a
        /// preparation center.
        /// </summary>
        private class cPrinter
        {
            public int ID; 
            public string Designation;
            public string Printer;
            /// <summary>
            /// Name of the printer this entry is currently redirected to, or null when it is not
            /// redirected; BindLists uses this to choose between showing the own printer and the
            /// redirect target.
            /// </summary>
            public string RedirectedPrinter;
            public string Key;
        }

        protected override void OnPreRender(EventArgs e)
        {
             ValidationBGColorAdjustor.SetBGColor(this);
             base.OnPreRender(e);
        }

        protected override void OnInit(EventArgs e)
        {
            // Requests without a POSFBMODE session entry go back to the main page; passing true
            // ends the response, so nothing below runs for them.
            if (Session["POSFBMODE"] == null)
            {
                Response.Redirect("../MainPage.aspx",true);
            }
            base.OnInit(e);
                      
            // lnkCommand_Click returns early while this entry is set, so clearing it here means
            // only something set later in this request can block a command.
            Session["POSCriticalMessage"] = null;

            // The first load builds the lists. Postbacks restore the dictionary before the click
            // handler runs, because IsListedPrinter needs it to accept posted keys.
            if (!IsPostBack)
            {
                BindLists();               
            }
            else
            {
                dictPrinters = (Dictionary<string, cPrinter>)Session[SESSION_POS_PRINTERREDIRECTDICT];
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            AddCSS(CurrentSession.Style.POS);
            AddCSS(CurrentSession.Style.POSNano);
            AddCSS(CurrentSession.Style.POSOverlay);
            AddJS(CurrentSession.Script.POSJQuery);
            AddJS(CurrentSession.Script.POSJQueryManoscroller);
            AddJS(CurrentSession.Script.POSOverthrow);
            AddJS(CurrentSession.Script.POSUtils);

            AddCSS(CurrentSession.Style.POSModal);
            AddCSS(CurrentSession.Style.POSjQueryUI);
            AddJS(CurrentSession.Script.JQueryUI);
            AddJS(CurrentSession.Script.JQueryUITouch);
            AddJS(CurrentSession.Script.Peripheral);

            if (!IsPostBack)
            {                
                //Language
                ButtonExit.InnerText = Resource.GetString("ExitPrinterRedirect");
                ButtonRemove.InnerText = Resource.GetString("RemovePrinterRedirect");
            }
            else
            {
                dictPrinters = (Dictionary<string, cPrinter>)Session[SESSION_POS_PRINTERREDIRECTDICT];
            }
        }



        private void ShowReturnMessage(string title, string message)
        {
            // Title and message are placed inside single-quoted arguments of a client
            // ShowMessageBox call. The script is registered under one fixed key, so it runs when
            // the async postback response is applied.
            string script = "ShowMessageBox('" + title + "','" + message + "');";
            ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ShowReturnMessage", script, true);
        }



        protected void ScriptManager1_AsyncPostBackError(object sender, AsyncPostBackErrorEventArgs e)
        {
        }


        protected void lnkCommand_Click(object sender, EventArgs ev)
        {
            // Raw command posted by the client, for example "Remove|T5|P3" or "Redirect|P3|P4|T5";
            // in a Redirect command the last key is the target.
            string returnValue = Request[postEventArgumentID];

            if (Session["POSCriticalMessage"] != null) return;

            if (returnValue != null)
            {
                if (returnValue.StartsWith("Remove|"))
                {

                    // Every occurrence of "Remove|" is stripped and the rest is split on '|'.
                    // "Remove|T5|P3" gives ["T5","P3"], while "Remove|" alone gives [""], which
                    // IsListedPrinter drops, so nothing changes.
                    string[] selIDs = returnValue.Replace("Remove|", "").Split(new[] { '|' });

                    if (selIDs.Length > 0)
                    {
                        // Only keys present in the dictionary built for this page are acted on;
                        // any other posted ID is ignored.
                        foreach (string ID in selIDs.Where(IsListedPrinter))
                        {
                            if (ID.StartsWith("T"))
                            {
                              // The numeric ID is recovered by removing the prefix, so "T12"
                              // becomes 12.
                              DorneTia.TerminalConfiguration tc =   CompanyDatabase.TerminalConfigurations.Where(t => t.ID == Convert.ToInt32(ID.Replace("T", ""))).FirstOrDefault();
                              if (tc != null)
                              {
                                  // All eight redirect fields are cleared, and each item is
                                  // submitted on its own, so earlier items stay saved if a later
                                  // one fails.
                                  tc.RedirectedPOSPrinterPaperCutSequence = null;
                                  tc.RedirectedPOSPrinterSkipLines = null;
                                  tc.RedirectedPOSPrintInRawMode = null;
                                  tc.RedirectedPrinterPOS = null;
                                  tc.RedirectedPrinterPOSAddress = null;
                                  tc.RedirectedPrinterPOSConnectionType = null;
                                  tc.RedirectedPrinterPOSProcessedBy = null;
                                  tc.RedirectedPrinterDriverID = null;
                                  CompanyDatabase.SubmitChanges();

                                  // The in-session terminal copy is cleared as well, so this
                                  // session stops using the redirect without reloading its
                                  // configuration.
                                  CurrentSession.TerminalConfiguration.RedirectedPOSPrinterPaperCutSequence = null;
                                  CurrentSession.TerminalConfiguration.RedirectedPOSPrinterSkipLines = null;
                                  CurrentSession.TerminalConfiguration.RedirectedPOSPrintInRawMode = null;
                                  CurrentSession.TerminalConfiguration.RedirectedPrinterPOS = null;
                                  CurrentSession.TerminalConfiguration.RedirectedPrinterPOSAddress = null;
                                  CurrentSession.TerminalConfiguration.RedirectedPrinterPOSConnectionType = null;
                                  CurrentSession.TerminalConfiguration.RedirectedPrinterPOSProcessedBy = null;
                                  CurrentSession.TerminalConfiguration.RedirectedPrinterDriverID = null;
                              }
                            }
                            else
                            {
                                // Any listed key not starting with "T" is treated as a preparation
                                // center and has its "P" prefix removed.
                                DorneTia.PreparationCenter pc = CompanyDatabase.PreparationCenters.Where(t => t.ID == Convert.ToInt32(ID.Replace("P", ""))).FirstOrDefault();
                                if (pc != null)
                                {

                                    pc.RedirectedPrinterPaperCutSequence = null;
                                    pc.RedirectedPrinterSkipLines = null;
                                    pc.RedirectedPrintInRawMode = null;
                                    pc.RedirectedPrinter = null;
                                    pc.RedirectedPrinterAddress = null;
                                    pc.RedirectedPrinterConnectionType = null;
                                    pc.RedirectedPrinterProcessedBy = null;
                                    pc.RedirectedPrinterDriverID = null;
                                   CompanyDatabase.SubmitChanges();
                                }
                            }
                        }
                    }
                }
                else if (returnValue.StartsWith("Redirect|"))
                {
                    string[] selIDs = returnValue.Replace("Redirect|", "").Split(new[] { '|' });

                    // A redirect needs at least one source plus a target, and the target must be a
                    // listed key. "Redirect|T5" alone has length 1 and is ignored.
                    if (selIDs.Length > 1 && IsListedPrinter(selIDs[selIDs.Length - 1]))
                    {
                        string IDTo = selIDs[selIDs.Length-1];
                        // Drops the target from the array and keeps only listed sources. For
                        // "Redirect|P3|P4|T5" this gives IDTo "T5" and sources ["P3","P4"].
                        selIDs = selIDs.Take(selIDs.Length - 1).Where(IsListedPrinter).ToArray();  

                        foreach (string ID in selIDs)
                        {
                            if (ID.StartsWith("T"))
                            {
                                DorneTia.TerminalConfiguration tc = CompanyDatabase.TerminalConfigurations.Where(t => t.ID == Convert.ToInt32(ID.Replace("T", ""))).FirstOrDefault();

                                if (tc != null)
                                {
                                    // The target's prefix decides whether its settings are read
                                    // from terminal POS printer fields or from preparation center
                                    // printer fields.
                                    if (IDTo.StartsWith("T"))
                                    {
                                        DorneTia.TerminalConfiguration tcp = CompanyDatabase.TerminalConfigurations.Where(t => t.ID == Convert.ToInt32(IDTo.Replace("T", ""))).FirstOrDefault();

                                        // The target's own printer settings are copied, not its
                                        // redirect fields. Redirecting to a printer that is itself
                                        // redirected therefore uses that printer's base settings.
                                        tc.RedirectedPOSPrinterPaperCutSequence = tcp.POSPrinterPaperCutSequence;
                                        tc.RedirectedPOSPrinterSkipLines = tcp.POSPrinterSkipLines;
                                        tc.RedirectedPOSPrintInRawMode = tcp.POSPrintInRawMode;
                                        tc.RedirectedPrinterPOS = tcp.PrinterPOS;
                                        tc.RedirectedPrinterPOSAddress = tcp.PrinterPOSAddress;
                                        tc.RedirectedPrinterPOSConnectionType = tcp.PrinterPOSConnectionType;
                                        tc.RedirectedPrinterPOSProcessedBy = tcp.PrinterPOSProcessedBy;
                                        tc.RedirectedPrinterDriverID = tcp.PrinterDriverID;
                                        CompanyDatabase.SubmitChanges();
                                        // The in-memory session configuration is updated only when
                                        // the changed terminal is the one this session runs on.
                                        if (tc.ID == CurrentSession.TerminalConfiguration.ID)
                                        {
                                            CurrentSession.TerminalConfiguration.RedirectedPOSPrinterPaperCutSequence = tcp.POSPrinterPaperCutSequence;
                                            CurrentSession.TerminalConfiguration.RedirectedPOSPrinterSkipLines = tcp.POSPrinterSkipLines;
                                            CurrentSession.TerminalConfiguration.RedirectedPOSPrintInRawMode = tcp.POSPrintInRawMode;
                                            CurrentSession.TerminalConfiguration.RedirectedPrinterPOS = tcp.PrinterPOS;
                                            CurrentSession.TerminalConfiguration.RedirectedPrinterPOSAddress = tcp.PrinterPOSAddress;
                                            CurrentSession.TerminalConfiguration.RedirectedPrinterPOSConnectionType = tcp.PrinterPOSConnectionType;
                                            CurrentSession.TerminalConfiguration.RedirectedPrinterPOSProcessedBy = tcp.PrinterPOSProcessedBy;
                                            CurrentSession.TerminalConfiguration.RedirectedPrinterDriverID = tcp.PrinterDriverID;
                                        }
                                    }
                                    else
                                    {
                                        DorneTia.PreparationCenter pcp = CompanyDatabase.PreparationCenters.Where(t => t.ID == Convert.ToInt32(IDTo.Replace("P", ""))).FirstOrDefault();

                                        tc.RedirectedPOSPrinterPaperCutSequence = pcp.PrinterPaperCutSequence;
                                        tc.RedirectedPOSPrinterSkipLines = pcp.PrinterSkipLines;
                                        tc.RedirectedPOSPrintInRawMode = pcp.PrintInRawMode;
                                        tc.RedirectedPrinterPOS = pcp.Printer;
                                        tc.RedirectedPrinterPOSAddress = pcp.PrinterAddress;
                                        tc.RedirectedPrinterPOSConnectionType = pcp.PrinterConnectionType;
                                        tc.RedirectedPrinterPOSProcessedBy = pcp.PrinterProcessedBy;
                                        tc.RedirectedPrinterDriverID = pcp.PrinterDriverID;
                                        CompanyDatabase.SubmitChanges();
                                        if (tc.ID == CurrentSession.TerminalConfiguration.ID)
                                        {
                                            CurrentSession.TerminalConfiguration.RedirectedPOSPrinterPaperCutSequence = pcp.PrinterPaperCutSequence;
                                            CurrentSession.TerminalConfiguration.RedirectedPOSPrinterSkipLines = pcp.PrinterSkipLines;
                                            CurrentSession.TerminalConfiguration.RedirectedPOSPrintInRawMode = pcp.PrintInRawMode;
                                            CurrentSession.TerminalConfiguration.RedirectedPrinterPOS = pcp.Printer;
                                            CurrentSession.TerminalConfiguration.RedirectedPrinterPOSAddress = pcp.PrinterAddress;
                                            CurrentSession.TerminalConfiguration.RedirectedPrinterPOSConnectionType = pcp.PrinterConnectionType;
                                            CurrentSession.TerminalConfiguration.RedirectedPrinterPOSProcessedBy = pcp.PrinterProcessedBy;
                                            CurrentSession.TerminalConfiguration.RedirectedPrinterDriverID = pcp.PrinterDriverID;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Preparation center sources get the same copy of target settings
                                // into their own redirect fields; there is no session copy to
                                // update for them.
                                DorneTia.PreparationCenter pc = CompanyDatabase.PreparationCenters.Where(t => t.ID == Convert.ToInt32(ID.Replace("P", ""))).FirstOrDefault();

                                if (pc != null)
                                {
                                    if (IDTo.StartsWith("T"))
                                    {
                                        DorneTia.TerminalConfiguration tc = CompanyDatabase.TerminalConfigurations.Where(t => t.ID == Convert.ToInt32(IDTo.Replace("T", ""))).FirstOrDefault();

                                        pc.RedirectedPrinterPaperCutSequence = tc.POSPrinterPaperCutSequence;
                                        pc.RedirectedPrinterSkipLines = tc.POSPrinterSkipLines;
                                        pc.RedirectedPrintInRawMode = tc.POSPrintInRawMode;
                                        pc.RedirectedPrinter = tc.PrinterPOS;
                                        pc.RedirectedPrinterAddress = tc.PrinterPOSAddress;
                                        pc.RedirectedPrinterConnectionType = tc.PrinterPOSConnectionType;
                                        pc.RedirectedPrinterProcessedBy = tc.PrinterPOSProcessedBy;
                                        pc.RedirectedPrinterDriverID = tc.PrinterDriverID;
                                       CompanyDatabase.SubmitChanges();
                                    }
                                    else
                                    {
                                        DorneTia.PreparationCenter pcp = CompanyDatabase.PreparationCenters.Where(t => t.ID == Convert.ToInt32(IDTo.Replace("P", ""))).FirstOrDefault();

                                        pc.RedirectedPrinterPaperCutSequence = pcp.PrinterPaperCutSequence;
                                        pc.RedirectedPrinterSkipLines = pcp.PrinterSkipLines;
                                        pc.RedirectedPrintInRawMode = pcp.PrintInRawMode;
                                        pc.RedirectedPrinter = pcp.Printer;
                                        pc.RedirectedPrinterAddress = pcp.PrinterAddress;
                                        pc.RedirectedPrinterConnectionType = pcp.PrinterConnectionType;
                                        pc.RedirectedPrinterProcessedBy = pcp.PrinterProcessedBy;
                                        pc.RedirectedPrinterDriverID = pcp.PrinterDriverID;
                                       CompanyDatabase.SubmitChanges();
                                    }
                                }
                            }
                        }
                    }
                }



                // Runs after any non-null argument, recognised or not, so both panels and the
                // session dictionary are rebuilt from the database as it is after the changes.
                BindLists();
            }
        }

        
        private bool IsListedPrinter(string key)
        {
            // Returns false while the dictionary is null, for example when the session entry is
            // gone, so every posted key is then ignored.
            return dictPrinters != null && key != null && dictPrinters.ContainsKey(key);
        }

        private void BindLists()
        {
            // Always a new dictionary, so removed or deactivated entries do not survive a rebind.
            dictPrinters = new Dictionary<string, cPrinter>();

            // Active terminal configurations in the same service zone as this session's terminal.
            var tconsumo = CompanyDatabase.TerminalConfigurations.Where(pc => pc.IsActive == true && pc.ServiceZoneID == CurrentSession.TerminalConfiguration.ServiceZoneID);
            if (tconsumo != null)
            {
                foreach (DorneTia.TerminalConfiguration t in tconsumo)
                {
                    cPrinter p = new cPrinter();
                    p.ID = t.ID;
                    p.Designation = t.Designation;
                    p.Printer = t.PrinterPOS;
                    p.RedirectedPrinter = t.RedirectedPrinterPOS;
                    p.Key = "T" + p.ID.ToString();

                    dictPrinters.Add(p.Key, p);
                }
            }

            // Preparation centers are listed only when the current service zone has WorkWithTables
            // set to true.
            if (CurrentSession.TerminalConfiguration.ServiceZone.WorkWithTables == true)
            {
                // Every preparation center referenced by a ServiceZoneArticles row, one result per
                // referencing row.
                var tprod = ((IQueryable<DorneTia.PreparationCenter>)CompanyDatabase.ServiceZoneArticles.Join(CompanyDatabase.PreparationCenters, szpc => szpc.PreparationCenterID,
                    pcx => pcx.ID, (szpc, pcx) => pcx));

                if (tprod != null)
                {
                    // Several articles can reference the same center. Without Distinct, the second
                    // Add of the same "P"+ID key would throw.
                    tprod = tprod.Distinct();

                    if (tprod != null)
                    {
                        foreach (DorneTia.PreparationCenter t in tprod)
                        {
                            cPrinter p = new cPrinter();
                            p.ID = t.ID;
                            p.Designation = t.Designation;
                            p.Printer = t.Printer;
                            p.RedirectedPrinter = t.RedirectedPrinter;
                            p.Key = "P" + p.ID.ToString();

                            dictPrinters.Add(p.Key, p);
                        }
                    }
                }
            }

          

            string HTMLFrom = "";
            string HTMLTo = "";

            // Builds the From list from every preparation center but only the current session's
            // terminal.
            foreach (KeyValuePair<string, cPrinter> pair in dictPrinters)
            {
                if (pair.Value.Key.StartsWith("P") == true)
                {

                }
                else if ( pair.Value.Key.StartsWith("T") == true)
                {
                    // Terminals other than this session's own are skipped here, although they stay
                    // in the dictionary and can appear in the To list.
                    if (pair.Value.Key.Replace("T","") != CurrentSession.TerminalConfiguration.ID.ToString())
                        continue;
                }

                // Entries without a redirect show their own printer. Redirected ones show the
                // redirect target under the RedirectPrinterListButtonText2Redirected class.
                if (pair.Value.RedirectedPrinter == null)
                {
                    // The div id is the dictionary key, the same "T"/"P" form that
                    // lnkCommand_Click checks with IsListedPrinter.
                    HTMLFrom += "<div id='" + pair.Key + "' class='RedirectPrinterListButton' onclick='FromClick($j(this))' ><div><div class='RedirectPrinterListButtonText1'>" + pair.Value.Designation + "</div><div class='RedirectPrinterListButtonText2' >" + pair.Value.Printer + "</div></div></div>";
                }
                else
                {
                    HTMLFrom += "<div id='" + pair.Key + "' class='RedirectPrinterListButton' onclick='FromClick($j(this))' ><div><div class='RedirectPrinterListButtonText1'>" + pair.Value.Designation + "</div><div class='RedirectPrinterListButtonText2Redirected' >" + pair.Value.RedirectedPrinter + "</div></div></div>";
                }
            }


            PanelFromPrinterInside.InnerHtml = HTMLFrom ;

            // Orders entries by printer name for the To list; null printer names sort first but
            // are skipped below.
            var SortedPrinters = dictPrinters.OrderBy(pair => pair.Value.Printer).ToDictionary(pair => pair.Key, pair => pair.Value);


            foreach (KeyValuePair<string, cPrinter> pair in SortedPrinters)
            {               
                // Only entries with a configured printer can be targets; all listed terminals
                // qualify here, not just the current one.
                if (!string.IsNullOrEmpty(pair.Value.Printer))
                {
                    HTMLTo += "<div id='" + pair.Value.Key + "'  class='RedirectPrinterListButton' onmousedown='ToDown($j(this))'onmouseup='ToUp($j(this))'><div><div class='RedirectPrinterListButtonText1'>" + pair.Value.Printer + "</div><div class='RedirectPrinterListButtonText2' >( " + pair.Value.Designation + " )</div></div></div>";
                }            
            }



            PanelToPrinterInside.InnerHtml = HTMLTo;

            // Saved so that the next postback's OnInit and Page_Load can restore exactly the keys
            // that were rendered.
            Session[SESSION_POS_PRINTERREDIRECTDICT] = dictPrinters;
        }

      

    }
}
