using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Web
{
    /// <summary>
    /// The terminal's peripherals and the byte sequences of their drivers. Driver commands are
    /// kept as comma-separated byte values ("27, 33, 8").
    /// </summary>
    public partial class cPeripheralTools
    {
        /// <summary>
        /// The port of raw printing when a printer address names none.
        /// </summary>
        private const int RawPrintingPort = 9100;

        public Exception LastException;
        public cPrinter Printer;

        private DorneTia.DorneTiaDataContext CompanyDatabase;
        private DorneTia.TerminalConfiguration TerminalConfiguration;
        private string CurrentIP;

        public cPeripheralTools(DorneTia.DorneTiaDataContext companyDatabase, DorneTia.TerminalConfiguration terminalConfiguration, string currentIP, string printerName, string printerAddress, ePeripheralConnectionType connectionType, bool printInRawMode, ePeripheralProcessedBy processedBy)
        {
            CompanyDatabase = companyDatabase;
            TerminalConfiguration = terminalConfiguration;
            CurrentIP = currentIP;
            Printer = new cPrinter(this, printerName, printerAddress, connectionType, printInRawMode, processedBy);
        }

        #region Sequences

        /// <summary>
        /// "27, 33, 8" gives { 27, 33, 8 }; an empty sequence gives no bytes.
        /// </summary>
        public static byte[] ConvertSequenceToByteArray(string sequence)
        {
            if (string.IsNullOrWhiteSpace(sequence))
            {
                return new byte[0];
            }

            return sequence.Split(',').Where(value => value.Trim().Length > 0).Select(value => Convert.ToByte(value.Trim())).ToArray();
        }

        /// <summary>
        /// The first position, from startIndex on, where sequence occurs in content; -1 when it does
        /// not occur or is empty.
        /// </summary>
        public static int PositionInArray(byte[] content, int startIndex, byte[] sequence)
        {
            if (content == null || sequence == null || sequence.Length == 0)
            {
                return -1;
            }

            for (int position = Math.Max(0, startIndex); position <= content.Length - sequence.Length; position++)
            {
                int index = 0;
                while (index < sequence.Length && content[position + index] == sequence[index])
                {
                    index++;
                }

                if (index == sequence.Length)
                {
                    return position;
                }
            }

            return -1;
        }

        #endregion

        #region Client responses

        /// <summary>
        /// What the browser reported after processing content sent to it.
        /// </summary>
        public class cClientResponse
        {
            public bool Success;
            public Exception Exception;
        }

        /// <summary>
        /// The browser reports "OK" when it processed the content, or else the error it met.
        /// </summary>
        public static cClientResponse ParseClientResponse(ResourceTools.cResource Resource, string response)
        {
            if (string.Equals((response ?? "").Trim(), "OK", StringComparison.OrdinalIgnoreCase))
            {
                return new cClientResponse() { Success = true };
            }

            return new cClientResponse() { Success = false, Exception = new Exception(string.IsNullOrWhiteSpace(response) ? "The browser reported no result." : response.Trim()) };
        }

        #endregion

        #region Printer

        public class cPrinter
        {
            private readonly cPeripheralTools PeripheralTools;
            private readonly string Name;
            private readonly string Address;
            private readonly ePeripheralConnectionType ConnectionType;
            private readonly bool PrintInRawMode;
            private readonly ePeripheralProcessedBy ProcessedBy;
            private string LastContentWithAppliedStyle = "";

            public cPrinter(cPeripheralTools peripheralTools, string name, string address, ePeripheralConnectionType connectionType, bool printInRawMode, ePeripheralProcessedBy processedBy)
            {
                PeripheralTools = peripheralTools;
                Name = name;
                Address = address;
                ConnectionType = connectionType;
                PrintInRawMode = printInRawMode;
                ProcessedBy = processedBy;
            }

            /// <summary>
            /// The last printed content, with its driver codes, as Base64 of its bytes.
            /// </summary>
            public string GetLastContentWithAppliedStyle()
            {
                return LastContentWithAppliedStyle;
            }

            /// <summary>
            /// Prints the rows of the text, each cell with the driver codes and ASCII sequences of
            /// its properties; rows longer than maximumColumns are cut. Content for the browser is
            /// only kept; a network printer gets it through its address; a printer of the server
            /// itself is not available here.
            /// </summary>
            public bool PrintText(string text, InternalReports.cWinmax4ReportPropertiesStyle defaultStyle, List<InternalReports.cWinmax4ReportProperties[]> listProperties, int maximumColumns)
            {
                List<byte> content = new List<byte>();
                string[] rows = (text ?? "").Replace("\r\n", "\n").Split('\n');

                for (int row = 0; row < rows.Length; row++)
                {
                    if (row == rows.Length - 1 && rows[row].Length == 0)
                    {
                        break;
                    }

                    InternalReports.cWinmax4ReportProperties[] rowProperties = listProperties != null && row < listProperties.Count ? listProperties[row] : null;
                    int columns = maximumColumns > 0 ? Math.Min(rows[row].Length, maximumColumns) : rows[row].Length;

                    for (int column = 0; column < columns; column++)
                    {
                        InternalReports.cWinmax4ReportProperties properties = rowProperties != null && column < rowProperties.Length ? rowProperties[column] : null;

                        if (properties != null)
                        {
                            AddText(content, properties.CustomContentBefore);
                            if (properties.ASCIISequence != null)
                            {
                                content.AddRange(properties.ASCIISequence);
                            }
                        }

                        AddText(content, rows[row][column].ToString());

                        if (properties != null)
                        {
                            AddText(content, properties.CustomContentAfter);
                        }
                    }

                    // Codes placed after the last character of the row (a cut, a style that ends).
                    if (rowProperties != null)
                    {
                        foreach (InternalReports.cWinmax4ReportProperties properties in rowProperties.Skip(columns).Where(p => p != null))
                        {
                            AddText(content, properties.CustomContentBefore);
                            if (properties.ASCIISequence != null)
                            {
                                content.AddRange(properties.ASCIISequence);
                            }
                            AddText(content, properties.CustomContentAfter);
                        }
                    }

                    AddText(content, "\r\n");
                }

                LastContentWithAppliedStyle = Convert.ToBase64String(content.ToArray());

                try
                {
                    if (ConnectionType == ePeripheralConnectionType.RemoteXML && ProcessedBy == ePeripheralProcessedBy.Client)
                    {
                        return true;
                    }

                    if (ConnectionType == ePeripheralConnectionType.Local)
                    {
                        throw new InvalidOperationException(string.Format("The printer '{0}' is not available on the server.", Name));
                    }

                    cRemoteTools remoteTools = new cRemoteTools();
                    string host = remoteTools.GetAddressFromURL(Address);
                    int port;
                    if (!int.TryParse(remoteTools.GetPortFromURL(Address), out port))
                    {
                        port = RawPrintingPort;
                    }

                    remoteTools.SendContent(host, port, null, content.ToArray());

                    if (remoteTools.LastException != null)
                    {
                        throw remoteTools.LastException;
                    }
                }
                catch (Exception ex)
                {
                    PeripheralTools.LastException = ex;
                    return false;
                }

                return true;
            }

            /// <summary>
            /// The characters are written as the bytes they stand for, after the report's character
            /// mapping; a character above 255 is written as '?'.
            /// </summary>
            private static void AddText(List<byte> content, string text)
            {
                if (!string.IsNullOrEmpty(text))
                {
                    content.AddRange(text.Select(c => c < 256 ? (byte)c : (byte)'?'));
                }
            }
        }

        #endregion
    }
}
