/*
 * Builds delimited text in memory and reads delimited files back row by row. The constructor
 * writes a "sep=" line first, each Append call escapes one value and adds the delimiter after it,
 * and EndLine closes the row. Save writes the buffer to disk. Import works out the delimiter from
 * the file's first line, reports the line count, then parses the file with TextFieldParser and
 * hands each data row to a callback, skipping the "sep=" line and, if the caller says so, a header
 * row.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.VisualBasic.FileIO;

namespace Web {
    public class CSV {
        /// <summary>
        /// Holds the whole output; the "sep=" line is written by Init at construction, so Content
        /// always starts with it.
        /// </summary>
        private StringBuilder sbContent = new StringBuilder();
        /// <summary>
        /// Semicolon unless the constructor is given another value; SafeCSV also checks values
        /// against it to decide on quoting.
        /// </summary>
        private string del = ";";

        public string Delimiter { get { return this.del; } }
        public string Content { get { return this.sbContent.ToString(); } }

        public CSV() {
            Init();
        }

        public CSV(string delimiter) {
            // Assigned before Init so the "sep=" line names the delimiter that will actually be
            // used.
            this.del = delimiter;
            Init();
        }

        private void Init() {
            this.sbContent.AppendLine("sep=" + this.del);
        }

        /// <summary>
        /// Lowercase literals, so the output does not depend on the current culture.
        /// </summary>
        public void Append(bool content) {
            Append(content ? "true" : "false");
        }

        /// <summary>
        /// Null becomes an empty field; the invariant culture keeps the "/" separators literal
        /// whatever the thread culture is.
        /// </summary>
        public void Append(DateTime? content) {
            if (content.HasValue) {
                Append(content.Value.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture));
            }
            else {
                Append("");
            }
        }

        public void Append(decimal content) {
            // ToString() here follows the current culture, so with a comma decimal separator and a
            // comma delimiter, SafeCSV will quote the value.
            Append(content.ToString());
        }

        public void Append(string content) {
            // Every value is followed by the delimiter, so Append("a"); Append("b"); EndLine()
            // yields "a;b;" with a trailing delimiter.
            this.sbContent.Append(this.SafeCSV(content) + del);
        }

        public void AppendMultiple<T>(params T[] content) {
            foreach (object c in content) {
                if (c != null) {
                    // The branch is chosen from the declared T, not from each element's runtime
                    // type, so AppendMultiple<object> sends everything through ToString().
                    switch (Type.GetTypeCode(typeof(T))) {
                        case TypeCode.Boolean:
                            this.Append((bool)Convert.ChangeType(c, typeof(bool)));
                            break;

                        case TypeCode.Decimal:
                            this.Append((decimal)Convert.ChangeType(c, typeof(decimal)));
                            break;

                        case TypeCode.DateTime:
                            this.Append((DateTime?)Convert.ChangeType(c, typeof(DateTime)));
                            break;

                        default:
                            this.Append(c.ToString());
                            break;
                    }
                }
                else {
                    // Null elements still take up a column, which keeps later values aligned.
                    this.Append("");
                }
            }
        }

        public void AppendEmpty(int count = 1) {
            // A count of zero or less appends nothing.
            for (int i = 0; i < count; i++) {
                this.Append("");
            }
        }

        public void EndLine() {
            this.sbContent.AppendLine();
        }

        /// <summary>
        /// Null becomes an empty field. Quotes are doubled, and the value is then wrapped in quotes
        /// if it holds a quote, the delimiter, CR or LF, so He said "hi" becomes "He said ""hi""".
        /// </summary>
        private string SafeCSV(string content) {
            if (content != null) {
                //replace quotation-marks with double quotation before checking for delimiter, to avoid quotation-marks when all characters are replaced
                if (content.Contains("\"")) {
                    content = content.Replace("\"", "\"\"");
                }

                if (content.Contains("\"") || content.Contains(del) || content.Contains("\n") || content.Contains("\r")) {
                    content = "\"" + content + "\"";
                }
            }
            else {
                content = "";
            }

            return content;
        }

        public void Save(string filename, Encoding encoding = null) {
            if (encoding == null) {
                encoding = Encoding.Default;
            }

            File.WriteAllText(filename, Content, encoding);
        }

        public void Import(string filename, Action<int> totalLinesCallback, Func<string[], bool> isHeaderFieldCallback, Action<string[]> processFieldsCallback, Encoding encoding = null) {
            if (encoding == null) {
                encoding = Encoding.Default;
            }

            //get delimiter from first line
            string splitChar = ",";
            // The file is read whole once only to detect the delimiter and count lines;
            // TextFieldParser below opens it again.
            var totalLines = File.ReadAllLines(filename, encoding);
            if (totalLines != null && totalLines.Length > 0) {
                string headerFirstLine = totalLines[0];
                // The prefix test ignores case. A remainder that is only whitespace, such as
                // "sep=\t", is kept untrimmed so a tab or space delimiter survives; a bare "sep="
                // leaves the comma.
                if (headerFirstLine.ToLower().StartsWith("sep=")) {
                    if (!string.IsNullOrEmpty(headerFirstLine.Substring(4).Trim())) {
                        splitChar = headerFirstLine.Substring(4).Trim();
                    }
                    else if (headerFirstLine.Length > 4) {
                        splitChar = headerFirstLine.Substring(4);
                    }
                }
                else {
                    // Without a "sep=" line, whichever of ";" or "," comes first wins: "a;b,c"
                    // gives ";" and "a,b;c" keeps ",".
                    int commaPos = totalLines[0].IndexOf(",");
                    int semicolonPos = totalLines[0].IndexOf(";");
                    if (semicolonPos >= 0 && (commaPos == -1 || commaPos > semicolonPos)) {
                        splitChar = ";";
                    }
                }
            }

            if (totalLinesCallback != null) {
                // The count includes any "sep=" and header lines.
                totalLinesCallback(totalLines.Length);
            }

            using (var MyReader = new Microsoft.VisualBasic.FileIO.TextFieldParser(filename, encoding)) {
                MyReader.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                MyReader.SetDelimiters(splitChar);
                MyReader.TrimWhiteSpace = true;

                // Ensures that only the first row after an optional "sep=" line is offered to the
                // header callback.
                bool firstLineRead = false;
                while (!MyReader.EndOfData) {

                    //Process row
                    string[] fields = MyReader.ReadFields();
                    if (fields != null && fields.Length > 0 && !firstLineRead) {
                        // A "sep=;" line split on ";" produces "sep=" as its first field, which is
                        // why the exact (case-sensitive) match works here.
                        if (fields[0] == "sep=") {
                            continue; //skip "sep=" line
                        }
                        else {
                            firstLineRead = true;
                            if (isHeaderFieldCallback != null && isHeaderFieldCallback(fields)) {
                                continue; //skip csv header line
                            }
                        }
                    }

                    if (processFieldsCallback != null) {
                        processFieldsCallback(fields);
                    }
                }
            }
        }
    }
}
