using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

namespace Web
{
    /// <summary>
    /// The terminal's peripherals (printer, cash drawer, scale) and the byte sequences of their
    /// drivers. Driver commands are kept as comma-separated items, each a byte value or a text in
    /// double quotes ("27, 33, 8" or "\"W\",13").
    /// A device is reached as its connection type says: Local is this server (its print system,
    /// its serial ports), Remote a host on the network (a print server for printers, a serial
    /// device server for drawers and scales), RemoteTCPIP a device that takes raw bytes on a port,
    /// RemoteXML a printer driven by the browser, Printer (drawers) through the terminal's POS
    /// printer. A remote address with no host means the machine of the browser (CurrentIP).
    /// </summary>
    public partial class cPeripheralTools
    {
        /// <summary>
        /// The port of raw printing when a printer address names none.
        /// </summary>
        private const int RawPrintingPort = 9100;

        /// <summary>
        /// The port a remote drawer or scale listens on when its address names none, as the
        /// terminal configuration proposes.
        /// </summary>
        private const int RemoteDevicePort = 3000;

        /// <summary>
        /// How long the print system's commands and a ping may take.
        /// </summary>
        private const int CommandTimeout = 15000;
        private const int PingTimeout = 3000;

        public Exception LastException;
        public cPrinter Printer;
        public cCashDrawer CashDrawer;
        public cScale Scale;

        private DorneTia.DorneTiaDataContext CompanyDatabase;
        private DorneTia.TerminalConfiguration TerminalConfiguration;
        private string CurrentIP;

        public cPeripheralTools(DorneTia.DorneTiaDataContext companyDatabase, DorneTia.TerminalConfiguration terminalConfiguration, string currentIP, string printerName, string printerAddress, ePeripheralConnectionType connectionType, bool printInRawMode, ePeripheralProcessedBy processedBy)
        {
            CompanyDatabase = companyDatabase;
            TerminalConfiguration = terminalConfiguration;
            CurrentIP = currentIP;
            Printer = new cPrinter(this, printerName, printerAddress, connectionType, printInRawMode, processedBy);
            CashDrawer = new cCashDrawer(this);
            Scale = new cScale(this);
        }

        /// <summary>
        /// The peripherals of the terminal, its POS printer as the printer.
        /// </summary>
        public cPeripheralTools(DorneTia.DorneTiaDataContext companyDatabase, DorneTia.TerminalConfiguration terminalConfiguration, string currentIP)
            : this(companyDatabase, terminalConfiguration, currentIP, ePeripheralPrinterType.POS, terminalConfiguration != null && terminalConfiguration.POSPrintInRawMode)
        {
        }

        /// <summary>
        /// The peripherals of the terminal, the printer of that type as its configuration sets it
        /// (name, address, connection and, for the POS printer, who processes it).
        /// </summary>
        public cPeripheralTools(DorneTia.DorneTiaDataContext companyDatabase, DorneTia.TerminalConfiguration terminalConfiguration, string currentIP, ePeripheralPrinterType printerType, bool printInRawMode)
            : this(companyDatabase, terminalConfiguration, currentIP,
                   terminalConfiguration == null ? "" : printerType == ePeripheralPrinterType.POS ? terminalConfiguration.PrinterPOS : printerType == ePeripheralPrinterType.Labels ? terminalConfiguration.PrinterLabels : printerType == ePeripheralPrinterType.Retail ? terminalConfiguration.PrinterRetailDocuments : "",
                   terminalConfiguration == null ? "" : printerType == ePeripheralPrinterType.POS ? terminalConfiguration.PrinterPOSAddress : printerType == ePeripheralPrinterType.Labels ? terminalConfiguration.PrinterLabelsAddress : "",
                   terminalConfiguration == null ? ePeripheralConnectionType.Local : printerType == ePeripheralPrinterType.POS ? (ePeripheralConnectionType)terminalConfiguration.PrinterPOSConnectionType : printerType == ePeripheralPrinterType.Labels ? (ePeripheralConnectionType)terminalConfiguration.PrinterLabelsConnectionType : ePeripheralConnectionType.Local,
                   printInRawMode,
                   terminalConfiguration != null && printerType == ePeripheralPrinterType.POS ? (ePeripheralProcessedBy)terminalConfiguration.PrinterPOSProcessedBy : ePeripheralProcessedBy.Server)
        {
        }

        #region Sequences

        /// <summary>
        /// "27, 33, 8" gives { 27, 33, 8 }; a text in double quotes gives its characters, so
        /// "\"W\",13" gives { 87, 13 }; an empty sequence gives no bytes.
        /// </summary>
        public static byte[] ConvertSequenceToByteArray(string sequence)
        {
            List<byte> bytes = new List<byte>();
            if (string.IsNullOrWhiteSpace(sequence))
            {
                return bytes.ToArray();
            }

            StringBuilder item = new StringBuilder();
            bool inText = false;
            foreach (char c in sequence + ",")
            {
                if (c == '"')
                {
                    inText = !inText;
                    item.Append(c);
                }
                else if (c == ',' && !inText)
                {
                    string value = item.ToString().Trim();
                    if (value.Length > 1 && value.StartsWith("\"") && value.EndsWith("\""))
                    {
                        bytes.AddRange(value.Substring(1, value.Length - 2).Select(t => t < 256 ? (byte)t : (byte)'?'));
                    }
                    else if (value.Length > 0)
                    {
                        bytes.Add(Convert.ToByte(value));
                    }
                    item.Clear();
                }
                else
                {
                    item.Append(c);
                }
            }

            return bytes.ToArray();
        }

        /// <summary>
        /// The bytes as a sequence: { 87, 13 } gives "87, 13", or with textInQuotes "\"W\", 13"
        /// (runs of printable characters as a text in double quotes).
        /// </summary>
        public static string ConvertByteArrayToSequence(byte[] content, bool textInQuotes)
        {
            List<string> items = new List<string>();
            StringBuilder text = new StringBuilder();
            foreach (byte b in content ?? new byte[0])
            {
                if (textInQuotes && b >= 32 && b < 127 && b != '"')
                {
                    text.Append((char)b);
                    continue;
                }
                if (text.Length > 0)
                {
                    items.Add("\"" + text + "\"");
                    text.Clear();
                }
                items.Add(b.ToString());
            }
            if (text.Length > 0)
            {
                items.Add("\"" + text + "\"");
            }

            return string.Join(", ", items);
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

        #region Network

        /// <summary>
        /// The host of an address "host:port"; an empty host is the browser's machine.
        /// </summary>
        private string GetHost(string address)
        {
            string host = new cRemoteTools().GetAddressFromURL(address ?? "");
            return string.IsNullOrWhiteSpace(host) ? CurrentIP : host.Trim();
        }

        private static int GetPort(string address, int defaultPort)
        {
            int port;
            return int.TryParse(new cRemoteTools().GetPortFromURL(address ?? ""), out port) ? port : defaultPort;
        }

        /// <summary>
        /// Pings the host of the address ("host" or "host:port"; no host is the browser's machine).
        /// </summary>
        public bool PingRemote(string address)
        {
            string errorMessage;
            return PingHost(GetHost(address), out errorMessage);
        }

        /// <summary>
        /// Pings the host and opens a connection to the port: true when both answer. An empty
        /// address is the browser's machine, and Address is set to the host that was tried.
        /// </summary>
        public bool PingRemote(ref string Address, int Port, out string ErrorMessage)
        {
            Address = GetHost(Address);
            if (!PingHost(Address, out ErrorMessage))
            {
                return false;
            }

            try
            {
                using (TcpClient client = new TcpClient())
                {
                    if (!client.ConnectAsync(Address, Port).Wait(PingTimeout))
                    {
                        ErrorMessage = string.Format("No answer on port {0}.", Port);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = (ex.InnerException ?? ex).Message;
                return false;
            }

            return true;
        }

        private bool PingHost(string host, out string errorMessage)
        {
            errorMessage = "";
            try
            {
                using (Ping ping = new Ping())
                {
                    PingReply reply = ping.Send(host, PingTimeout);
                    if (reply.Status != IPStatus.Success)
                    {
                        errorMessage = reply.Status.ToString();
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LastException = ex;
                errorMessage = (ex.InnerException ?? ex).Message;
                return false;
            }

            return true;
        }

        #endregion

        #region Print system

        /// <summary>
        /// The printers of this server (Local) or of the print server at the address (Remote), as
        /// the print system (CUPS) lists them. A server without a print system has none; another
        /// connection type has no list to read.
        /// </summary>
        public bool GetInstalledPrinters(ePeripheralConnectionType connectionType, string address, int port, out string[] installedPrinters)
        {
            installedPrinters = new string[0];
            string arguments;
            switch (connectionType)
            {
                case ePeripheralConnectionType.Local:
                    if (!CommandExists("lpstat"))
                    {
                        return true;
                    }
                    arguments = "-a";
                    break;
                case ePeripheralConnectionType.Remote:
                    arguments = string.Format("-h {0} -a", Quote(GetHost(address) + ":" + port));
                    break;
                default:
                    LastException = new NotSupportedException(string.Format("The printers of a {0} connection can't be listed.", connectionType));
                    return false;
            }

            try
            {
                string output = RunCommand("lpstat", arguments);
                // "name accepting requests since ..." a line.
                installedPrinters = output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(line => line.Trim().Split(' ')[0]).Where(name => name.Length > 0).ToArray();
            }
            catch (Exception ex)
            {
                LastException = ex;
                return false;
            }

            return true;
        }

        private static bool CommandExists(string command)
        {
            return (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator).Any(folder => folder.Length > 0 && File.Exists(Path.Combine(folder, command)));
        }

        private static string Quote(string value)
        {
            return "\"" + (value ?? "").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Runs the command and gives what it wrote; a command that is missing, fails or takes
        /// too long throws, with the error it wrote.
        /// </summary>
        private static string RunCommand(string command, string arguments)
        {
            if (!CommandExists(command))
            {
                throw new InvalidOperationException(string.Format("The print system ({0}) is not available on this server.", command));
            }

            ProcessStartInfo start = new ProcessStartInfo(command, arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                CreateNoWindow = true
            };

            using (Process process = Process.Start(start))
            {
                var output = process.StandardOutput.ReadToEndAsync();
                var error = process.StandardError.ReadToEndAsync();
                if (!process.WaitForExit(CommandTimeout))
                {
                    process.Kill();
                    throw new TimeoutException(string.Format("{0} did not finish in {1} s.", command, CommandTimeout / 1000));
                }
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException(string.Format("{0}: {1}", command, error.Result.Trim()));
                }
                return output.Result;
            }
        }

        #endregion

        #region Serial ports

        /// <summary>
        /// Writes the content to the serial port of this server; with an end sequence, reads the
        /// answer until that sequence came or the timeout passed (null then).
        /// </summary>
        private static byte[] SerialPortExchange(string portName, int? baudRate, byte? parity, int? dataBits, byte? stopBits, byte[] content, byte[] endSequence, int timeout)
        {
            if (string.IsNullOrWhiteSpace(portName))
            {
                throw new InvalidOperationException("No serial port is set.");
            }

            using (SerialPort port = new SerialPort(portName, baudRate ?? 9600, (Parity)(parity ?? (byte)Parity.None), dataBits ?? 8, (StopBits)(stopBits ?? (byte)StopBits.One)))
            {
                port.ReadTimeout = 500;
                port.Open();
                port.Write(content, 0, content.Length);

                if (endSequence == null || endSequence.Length == 0)
                {
                    return null;
                }

                List<byte> received = new List<byte>();
                byte[] buffer = new byte[1024];
                DateTime until = DateTime.Now.AddMilliseconds(timeout);
                while (DateTime.Now < until)
                {
                    try
                    {
                        int count = port.Read(buffer, 0, buffer.Length);
                        received.AddRange(buffer.Take(count));
                        if (PositionInArray(received.ToArray(), 0, endSequence) >= 0)
                        {
                            return received.ToArray();
                        }
                    }
                    catch (TimeoutException)
                    {
                    }
                }
            }

            return null;
        }

        #endregion

        #region Printer

        public class cPrinter
        {
            private readonly cPeripheralTools PeripheralTools;
            private readonly string Name;
            internal readonly string Address;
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
            /// A printer driven by the browser: its content goes to the page, which sends it.
            /// </summary>
            public bool ContentIsToBeProcessedInClient()
            {
                return ConnectionType == ePeripheralConnectionType.RemoteXML && ProcessedBy == ePeripheralProcessedBy.Client;
            }

            /// <summary>
            /// The printers the printer's connection offers (this server's, or the print server's
            /// at its address).
            /// </summary>
            public bool GetInstalledPrinters(out string[] installedPrinters)
            {
                return PeripheralTools.GetInstalledPrinters(ConnectionType, Address, GetPort(Address, 631), out installedPrinters);
            }

            /// <summary>
            /// Prints the rows of the text, each cell with the driver codes and ASCII sequences of
            /// its properties; rows longer than maximumColumns are cut. Content for the browser is
            /// only kept; the others are sent as the connection says.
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

                return Send(content.ToArray(), PrintInRawMode);
            }

            /// <summary>
            /// Prints the report's pages, as PDF.
            /// </summary>
            public bool PrintReport(DataDynamics.ActiveReports.Document.Document document)
            {
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
                try
                {
                    if (ContentIsToBeProcessedInClient())
                    {
                        throw new NotSupportedException(string.Format("The printer '{0}' is driven by the browser and prints no reports.", Name));
                    }
                    new DataDynamics.ActiveReports.Export.Pdf.PdfExport().Export(document, file);
                    return Send(File.ReadAllBytes(file), false);
                }
                catch (Exception ex)
                {
                    PeripheralTools.LastException = ex;
                    return false;
                }
                finally
                {
                    File.Delete(file);
                }
            }

            /// <summary>
            /// Sends the bytes to the printer: through the print system of this server (Local) or
            /// of the print server at the address (Remote), to the port of the address
            /// (RemoteTCPIP), or keeps them for the browser (RemoteXML processed by the client).
            /// </summary>
            internal bool Send(byte[] content, bool raw)
            {
                string file = null;
                try
                {
                    switch (ConnectionType)
                    {
                        case ePeripheralConnectionType.Local:
                        case ePeripheralConnectionType.Remote:
                            file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".prn");
                            File.WriteAllBytes(file, content);
                            RunCommand("lp", (ConnectionType == ePeripheralConnectionType.Remote ? "-h " + Quote(PeripheralTools.GetHost(Address) + ":" + GetPort(Address, 631)) + " " : "") +
                                             (string.IsNullOrEmpty(Name) ? "" : "-d " + Quote(Name) + " ") + (raw ? "-o raw " : "") + Quote(file));
                            break;

                        case ePeripheralConnectionType.RemoteTCPIP:
                            cRemoteTools remoteTools = new cRemoteTools();
                            remoteTools.SendContent(PeripheralTools.GetHost(Address), GetPort(Address, RawPrintingPort), null, content, null);
                            if (remoteTools.LastException != null)
                            {
                                throw remoteTools.LastException;
                            }
                            break;

                        case ePeripheralConnectionType.RemoteXML:
                            if (!ContentIsToBeProcessedInClient())
                            {
                                throw new NotSupportedException(string.Format("The printer '{0}' is driven by the browser only.", Name));
                            }
                            break;

                        default:
                            throw new NotSupportedException(string.Format("The printer '{0}' has no connection to print through.", Name));
                    }
                }
                catch (Exception ex)
                {
                    PeripheralTools.LastException = ex;
                    return false;
                }
                finally
                {
                    if (file != null)
                    {
                        File.Delete(file);
                    }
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

        #region Cash drawer

        /// <summary>
        /// The terminal's cash drawer: opened by its sequence (sent to a serial port of this server,
        /// to a serial device server at its address, or through the POS printer) or by a file of
        /// the company run on this server.
        /// </summary>
        public class cCashDrawer
        {
            private readonly cPeripheralTools PeripheralTools;

            public cCashDrawer(cPeripheralTools peripheralTools)
            {
                PeripheralTools = peripheralTools;
            }

            private DorneTia.TerminalConfiguration TerminalConfiguration
            {
                get { return PeripheralTools.TerminalConfiguration; }
            }

            private ePeripheralConnectionType ConnectionType
            {
                get { return (ePeripheralConnectionType)TerminalConfiguration.CashDrawerConnectionType; }
            }

            /// <summary>
            /// Where the drawer's content goes: the POS printer's address when it opens through the
            /// printer, else the drawer's own.
            /// </summary>
            public string RemoteAddress
            {
                get { return TerminalConfiguration == null ? "" : ConnectionType == ePeripheralConnectionType.Printer ? PeripheralTools.Printer.Address : TerminalConfiguration.CashDrawerAddress; }
            }

            private DorneTia.CashDrawer GetCashDrawer()
            {
                if (TerminalConfiguration == null || TerminalConfiguration.CashDrawerID == null)
                {
                    return null;
                }
                int id = TerminalConfiguration.CashDrawerID.Value;
                return PeripheralTools.CompanyDatabase.CashDrawers.FirstOrDefault(cd => cd.ID == id);
            }

            public bool IsConfigured()
            {
                return GetCashDrawer() != null;
            }

            /// <summary>
            /// The drawer opens through a POS printer that the browser drives.
            /// </summary>
            public bool ContentIsToBeProcessedInClient()
            {
                return IsConfigured() && ConnectionType == ePeripheralConnectionType.Printer && PeripheralTools.Printer.ContentIsToBeProcessedInClient();
            }

            /// <summary>
            /// The opening sequence for the browser (Base64 of its bytes), as printed content is;
            /// empty when the browser has nothing to send.
            /// </summary>
            public string GetContentForClient()
            {
                DorneTia.CashDrawer cashDrawer = GetCashDrawer();
                if (!ContentIsToBeProcessedInClient() || cashDrawer.OpenType != (byte)DorneTia.CashDrawer.OpenTypeEnum.StringInASCII)
                {
                    return "";
                }
                return Convert.ToBase64String(ConvertSequenceToByteArray(cashDrawer.ASCIIStringToOpen));
            }

            /// <summary>
            /// Opens the drawer; a terminal without a drawer has none to open. A drawer the browser
            /// opens is left to GetContentForClient. The company names the folder of its files,
            /// where a drawer that opens by a file keeps it.
            /// </summary>
            public bool Open(int companyNumber)
            {
                DorneTia.CashDrawer cashDrawer = GetCashDrawer();
                if (cashDrawer == null || ContentIsToBeProcessedInClient())
                {
                    return true;
                }

                try
                {
                    if (cashDrawer.OpenType == (byte)DorneTia.CashDrawer.OpenTypeEnum.ExternalFile)
                    {
                        if (ConnectionType != ePeripheralConnectionType.Local)
                        {
                            throw new NotSupportedException(string.Format("The cash drawer '{0}' opens by a file, which runs on this server only.", cashDrawer.Designation));
                        }
                        string file = Path.Combine(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.ExternalFiles, companyNumber), cashDrawer.FileToOpen ?? "");
                        if (!File.Exists(file))
                        {
                            throw new FileNotFoundException(string.Format("The file that opens the cash drawer '{0}' is missing.", cashDrawer.Designation), file);
                        }
                        using (Process process = Process.Start(new ProcessStartInfo(file) { UseShellExecute = false, CreateNoWindow = true, WorkingDirectory = Path.GetDirectoryName(file) }))
                        {
                            if (!process.WaitForExit(CommandTimeout))
                            {
                                process.Kill();
                                throw new TimeoutException(string.Format("The file that opens the cash drawer '{0}' did not finish.", cashDrawer.Designation));
                            }
                            if (process.ExitCode != 0)
                            {
                                throw new InvalidOperationException(string.Format("The file that opens the cash drawer '{0}' failed ({1}).", cashDrawer.Designation, process.ExitCode));
                            }
                        }
                        return true;
                    }

                    byte[] sequence = ConvertSequenceToByteArray(cashDrawer.ASCIIStringToOpen);
                    switch (ConnectionType)
                    {
                        case ePeripheralConnectionType.Printer:
                            return PeripheralTools.Printer.Send(sequence, true);

                        case ePeripheralConnectionType.Remote:
                            cRemoteTools remoteTools = new cRemoteTools();
                            remoteTools.SendContent(PeripheralTools.GetHost(TerminalConfiguration.CashDrawerAddress), GetPort(TerminalConfiguration.CashDrawerAddress, RemoteDevicePort), null, sequence, null);
                            if (remoteTools.LastException != null)
                            {
                                throw remoteTools.LastException;
                            }
                            return true;

                        case ePeripheralConnectionType.Local:
                            SerialPortExchange(TerminalConfiguration.CashDrawerSerialPortName, TerminalConfiguration.CashDrawerSerialPortBaudRate, TerminalConfiguration.CashDrawerSerialPortParity,
                                TerminalConfiguration.CashDrawerSerialPortDataBits, TerminalConfiguration.CashDrawerSerialPortStopBits, sequence, null, 0);
                            return true;

                        default:
                            throw new NotSupportedException(string.Format("The cash drawer '{0}' has no connection to open through.", cashDrawer.Designation));
                    }
                }
                catch (Exception ex)
                {
                    PeripheralTools.LastException = ex;
                    return false;
                }
            }
        }

        #endregion

        #region Scale

        /// <summary>
        /// The terminal's scale, asked for the weight on a serial port of this server (Local) or
        /// through a serial device server at its address (Remote).
        /// </summary>
        public class cScale
        {
            private readonly cPeripheralTools PeripheralTools;
            private byte[] SentContent = new byte[0];
            private byte[] ResponseContent = new byte[0];

            public cScale(cPeripheralTools peripheralTools)
            {
                PeripheralTools = peripheralTools;
            }

            private DorneTia.TerminalConfiguration TerminalConfiguration
            {
                get { return PeripheralTools.TerminalConfiguration; }
            }

            public DorneTia.Scale GetScale()
            {
                if (TerminalConfiguration == null || TerminalConfiguration.ScaleID == null)
                {
                    return null;
                }
                int id = TerminalConfiguration.ScaleID.Value;
                return PeripheralTools.CompanyDatabase.Scales.FirstOrDefault(s => s.ID == id);
            }

            public bool IsConfigured()
            {
                return GetScale() != null;
            }

            /// <summary>
            /// "host:port" of the scale; no host is the browser's machine.
            /// </summary>
            public string GetRemoteAddress()
            {
                return PeripheralTools.GetHost(TerminalConfiguration.ScaleAddress) + ":" + GetPort(TerminalConfiguration.ScaleAddress, RemoteDevicePort);
            }

            public byte[] GetSentContent()
            {
                return SentContent;
            }

            public byte[] GetResponseContent()
            {
                return ResponseContent;
            }

            /// <summary>
            /// Sends the scale's init and ask-weight sequences and reads the answer up to its end
            /// sequence. The weight is WeightLength characters from WeightStartPosition, counted
            /// from the start sequence when the answer holds one (it must when
            /// WaitForStartEscapeSequence), else from the answer's start; a weight without a
            /// decimal point has WeightDecimalsCount decimals. False when the scale gave no
            /// (readable) weight; a scale that can't be reached leaves LastException.
            /// </summary>
            public bool GetWeight(out double weight)
            {
                weight = 0;
                PeripheralTools.LastException = null;
                SentContent = new byte[0];
                ResponseContent = new byte[0];

                DorneTia.Scale scale = GetScale();
                if (scale == null)
                {
                    PeripheralTools.LastException = new InvalidOperationException("The terminal has no scale.");
                    return false;
                }

                byte[] endSequence = ConvertSequenceToByteArray(scale.WeightEndEscapeSequence);
                SentContent = ConvertSequenceToByteArray(scale.InitEscapeSequence).Concat(ConvertSequenceToByteArray(scale.AskWeightEscapeSequence)).ToArray();
                byte[] response;
                try
                {
                    switch ((ePeripheralConnectionType)TerminalConfiguration.ScaleConnectionType)
                    {
                        case ePeripheralConnectionType.Remote:
                            cRemoteTools remoteTools = new cRemoteTools();
                            remoteTools.SendContent(PeripheralTools.GetHost(TerminalConfiguration.ScaleAddress), GetPort(TerminalConfiguration.ScaleAddress, RemoteDevicePort), scale.WaitResponseTimeout, SentContent, endSequence);
                            if (remoteTools.LastException != null)
                            {
                                throw remoteTools.LastException;
                            }
                            response = remoteTools.LastResponseContent;
                            break;

                        case ePeripheralConnectionType.Local:
                            response = SerialPortExchange(TerminalConfiguration.ScaleSerialPortName, TerminalConfiguration.ScaleSerialPortBaudRate, TerminalConfiguration.ScaleSerialPortParity,
                                TerminalConfiguration.ScaleSerialPortDataBits, TerminalConfiguration.ScaleSerialPortStopBits, SentContent, endSequence, scale.WaitResponseTimeout);
                            break;

                        default:
                            throw new NotSupportedException(string.Format("The scale '{0}' has no connection to ask through.", scale.Designation));
                    }
                }
                catch (Exception ex)
                {
                    PeripheralTools.LastException = ex;
                    return false;
                }

                if (response == null)
                {
                    return false;
                }
                ResponseContent = response;

                int start = 0;
                byte[] startSequence = ConvertSequenceToByteArray(scale.WeightStartEscapeSequence);
                if (startSequence.Length > 0)
                {
                    int position = PositionInArray(response, 0, startSequence);
                    if (position >= 0)
                    {
                        start = position;
                    }
                    else if (scale.WaitForStartEscapeSequence)
                    {
                        return false;
                    }
                }
                start += scale.WeightStartPosition;
                if (start + scale.WeightLength > response.Length)
                {
                    return false;
                }

                string text = Encoding.ASCII.GetString(response, start, scale.WeightLength).Trim().Replace(',', '.');
                if (text.IndexOf('.') >= 0)
                {
                    return double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out weight);
                }
                long value;
                if (!long.TryParse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value))
                {
                    return false;
                }
                weight = value / Math.Pow(10, scale.WeightDecimalsCount);
                return true;
            }
        }

        #endregion
    }
}
