/*
 * Drives the terminal's pole display. Show finds the active display assigned to the terminal
 * configuration, builds one byte stream that wraps the two text rows in the model's escape
 * sequences, and sends it to a serial device server or to a serial port of this server.
 * cPoleDisplay is created on first use and reads its parent's configuration and database. Send
 * failures are stored in the parent's LastException and reported as false, instead of being
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Web
{
    public partial class cPeripheralTools
    {
        private cPoleDisplay poleDisplay;

        /// <summary>
        /// The terminal's pole display (the customer's display of the point of sale).
        /// </summary>
        public cPoleDisplay PoleDisplay
        {
            // Created on first access and reused afterwards.
            get { return poleDisplay ?? (poleDisplay = new cPoleDisplay(this)); }
        }

        #region Pole display

        /// <summary>
        /// The pole display of the terminal, driven by its model's sequences (start, clear and
        /// write each of its two rows, end), on a serial port of this server (Local) or through
        /// a serial device server at its address (Remote).
        /// </summary>
        public class cPoleDisplay
        {
            private readonly cPeripheralTools PeripheralTools;

            public cPoleDisplay(cPeripheralTools peripheralTools)
            {
                PeripheralTools = peripheralTools;
            }

            private DorneTia.TerminalConfiguration TerminalConfiguration
            {
                // Read from the parent on each access, so it follows the parent's configuration.
                get { return PeripheralTools.TerminalConfiguration; }
            }

            /// <summary>
            /// Null when there is no configuration, no display ID, or no active display with that
            /// ID.
            /// </summary>
            private DorneTia.PoleDisplay GetPoleDisplay()
            {
                if (TerminalConfiguration == null || TerminalConfiguration.PoleDisplayID == null)
                {
                    return null;
                }
                int id = TerminalConfiguration.PoleDisplayID.Value;
                return PeripheralTools.CompanyDatabase.PoleDisplays.FirstOrDefault(pd => pd.ID == id && pd.IsActive);
            }

            public bool IsConfigured()
            {
                return GetPoleDisplay() != null;
            }

            /// <summary>
            /// The two rows, each cut or padded to the display's columns, in its character set.
            /// </summary>
            private static byte[] GetContent(DorneTia.PoleDisplay display, string line1, string line2)
            {
                List<byte> content = new List<byte>();
                // The order is fixed: init, begin, clear and write row 1, clear and write row 2,
                // end. A step the model leaves empty adds no bytes.
                content.AddRange(ConvertSequenceToByteArray(display.InitEscapeSequence));
                content.AddRange(ConvertSequenceToByteArray(display.BeginEscapeSequence));
                content.AddRange(ConvertSequenceToByteArray(display.BeginClearRow1EscapeSequence));
                content.AddRange(ConvertSequenceToByteArray(display.EndClearRow1EscapeSequence));
                content.AddRange(ConvertSequenceToByteArray(display.BeginWriteRow1EscapeSequence));
                content.AddRange(GetRow(display, line1));
                content.AddRange(ConvertSequenceToByteArray(display.EndWriteRow1EscapeSequence));
                content.AddRange(ConvertSequenceToByteArray(display.BeginClearRow2EscapeSequence));
                content.AddRange(ConvertSequenceToByteArray(display.EndClearRow2EscapeSequence));
                content.AddRange(ConvertSequenceToByteArray(display.BeginWriteRow2EscapeSequence));
                content.AddRange(GetRow(display, line2));
                content.AddRange(ConvertSequenceToByteArray(display.EndWriteRow2EscapeSequence));
                content.AddRange(ConvertSequenceToByteArray(display.EndEscapeSequence));
                return content.ToArray();
            }

            private static byte[] GetRow(DorneTia.PoleDisplay display, string text)
            {
                // A display whose Columns is 0 or less is treated as 20 columns wide.
                string row = (text ?? "").FixedSizeR(display.Columns > 0 ? display.Columns : 20, ' ');
                if (display.CharacterMapping == (byte)DorneTia.PoleDisplay.eCharacterMapping.CP850)
                {
                    return Encoding.GetEncoding(850).GetBytes(row);
                }
                // ASCII: letters with accents lose them, anything else becomes '?'.
                return Encoding.ASCII.GetBytes(new string(row.Normalize(NormalizationForm.FormD).Where(c => System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c) != System.Globalization.UnicodeCategory.NonSpacingMark).ToArray()));
            }

            /// <summary>
            /// Shows the two rows; false (with the error in LastException) when the display
            /// could not be reached.
            /// </summary>
            public bool Show(string line1, string line2)
            {
                DorneTia.PoleDisplay display = GetPoleDisplay();
                if (display == null)
                {
                    // A terminal without an active display counts as success and leaves
                    // LastException alone, so callers can call Show unconditionally.
                    return true;
                }

                try
                {
                    byte[] content = GetContent(display, line1, line2);
                    switch ((ePeripheralConnectionType)TerminalConfiguration.PoleDisplayConnectionType)
                    {
                        case ePeripheralConnectionType.Remote:
                            cRemoteTools remoteTools = new cRemoteTools();
                            // An address with no host is the browser's machine, and one with no
                            // port uses RemoteDevicePort. No answer is awaited.
                            remoteTools.SendContent(PeripheralTools.GetHost(TerminalConfiguration.PoleDisplayAddress), GetPort(TerminalConfiguration.PoleDisplayAddress, RemoteDevicePort), null, content, null);
                            if (remoteTools.LastException != null)
                            {
                                // cRemoteTools reports failure in its LastException instead of
                                // throwing, so it is thrown here for the catch below to record.
                                throw remoteTools.LastException;
                            }
                            return true;

                        default:
                            // Every connection type other than Remote goes to the local serial
                            // port. With no end sequence it only writes, and it throws when no
                            // port name is set.
                            SerialPortExchange(TerminalConfiguration.PoleDisplaySerialPortName, TerminalConfiguration.PoleDisplaySerialPortBaudRate, TerminalConfiguration.PoleDisplaySerialPortParity,
                                TerminalConfiguration.PoleDisplaySerialPortDataBits, TerminalConfiguration.PoleDisplaySerialPortStopBits, content, null, 0);
                            return true;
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
    }
}
