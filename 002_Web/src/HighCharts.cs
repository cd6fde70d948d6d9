/*
 * Builds the option object for a Highcharts chart as a text string, from a tree of nested option
 * classes that each hold nullable settings. Every option class has a Serialize method that writes
 * only the settings that were given a value and returns an empty string when none were. A parent
 * calls each child in a fixed order and passes a flag telling it whether the parent's buffer is
 * still empty. The child uses that flag to decide whether it needs a leading ", ". The top-level
 * HighCharts.Serialize joins the sections into one brace-wrapped object. Text values go through
 * the JavaScript string encoder, and decimals are written with a dot as the separator whatever the
 * current culture.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Web;

/// <summary>
/// Root of the option tree. Each public field is one top-level section, and every field except
/// HasContent is created when the object is built, so callers can set nested values without null
/// checks. Serialize turns the whole tree into one object literal.
/// </summary>
public class HighCharts
{
    public bool HasContent = true;

    /// <summary>
    /// Credits start with enabled set to false, so unless a caller sets Enabled to null, the output
    /// always contains "credits": { "enabled": false}.
    /// </summary>
    public cCredits Credits = new cCredits();
    public cTitle Title = new cTitle();
    public cSubTitle SubTitle = new cSubTitle();
    public cTooltip Tooltip = new cTooltip();
    /// <summary>
    /// The chart section is always written, even when nothing in it is set, because
    /// cChart.Serialize always emits at least the "type" key.
    /// </summary>
    public cChart Chart = new cChart();
    /// <summary>
    /// The axis containers start empty. No "xAxis" or "yAxis" key is written until at least one
    /// cAxis has been added through Add.
    /// </summary>
    public cAxisX xAxis = new cAxisX();
    public cAxisY yAxis = new cAxisY();
    public cPane Pane = new cPane();
    /// <summary>
    /// The series section is always written, even with no series added, so the output contains at
    /// least "series": [].
    /// </summary>
    public cSeries Series = new cSeries();
    public cLegend Legend = new cLegend();
    public cPlotOptions PlotOptions = new cPlotOptions();
    /// <summary>
    /// A custom palette. It is written as a "colors" array only after ChangeTo has supplied at
    /// least one color.
    /// </summary>
    public cColors Colors = new cColors();
    /// <summary>
    /// The language options are not part of Serialize below. cOptions has its own parameterless
    /// Serialize that produces a separate brace-wrapped object.
    /// </summary>
    public cOptions Options = new cOptions();
    /// <summary>
    /// Like Credits, exporting starts as enabled false, so "exporting": { "enabled": false} is
    /// written unless Enabled is set to null.
    /// </summary>
    public cExporting Exporting = new cExporting();

    #region Constructors
    public HighCharts()
    {
    }
    /// <summary>
    /// Setting the title here is the same as assigning Title.Text later. A null TitleText leaves
    /// the title out of the output entirely.
    /// </summary>
    public HighCharts(string TitleText)
    {
        this.Title.Text = TitleText;
    }
    /// <summary>
    /// Sets both headings at once. Either one is left out of the output if it is null.
    /// </summary>
    public HighCharts(string TitleText, string SubTitleText)
    {
        this.Title.Text = TitleText;
        this.SubTitle.Text = SubTitleText;
    }
    #endregion

    /// <summary>
    /// Tests the runtime type of a boxed value against the built-in numeric types. Callers use the
    /// result to decide between writing a value bare as a number or as a quoted string. A numeric
    /// string such as "45" returns false and is therefore written quoted. A null value also returns
    /// false, but every caller checks for null first.
    /// </summary>
    public static bool IsNumber(object value)
    {
        return value is sbyte
            || value is byte
            || value is short
            || value is ushort
            || value is int
            || value is uint
            || value is long
            || value is ulong
            || value is float
            || value is double
            || value is decimal;
    }

    /// <summary>
    /// Escapes quotes, backslashes and control characters with HttpUtility.JavaScriptStringEncode.
    /// This overload does not add surrounding quotes, so each caller writes its own quote marks
    /// around the result.
    /// </summary>
    private static string Encode(string value)
    {
        return HttpUtility.JavaScriptStringEncode(value);
    }

    /// <summary>
    /// Assembles every top-level section in a fixed order and wraps the result in braces. Because
    /// Chart and Series always produce text, the result is never empty in practice, and the Length
    /// check below only guards the braces.
    /// </summary>
    public string Serialize()
    {
        StringBuilder sbData = new StringBuilder();

        // Each section receives true only while nothing has been written yet. The first non-empty
        // section therefore has no leading comma, and each later one prefixes ", ". Sections that
        // return an empty string leave the length unchanged, so the next section still sees the
        // correct flag.
        sbData.Append(this.Credits.Serialize(sbData.Length == 0));
        sbData.Append(this.Colors.Serialize(sbData.Length == 0));
        // Chart always writes text, so every section after it is told it is not first.
        sbData.Append(this.Chart.Serialize(sbData.Length == 0));
        sbData.Append(this.Title.Serialize(sbData.Length == 0));
        sbData.Append(this.SubTitle.Serialize(sbData.Length == 0));
        sbData.Append(this.Tooltip.Serialize(sbData.Length == 0));
        sbData.Append(this.Legend.Serialize(sbData.Length == 0));
        sbData.Append(this.Pane.Serialize(sbData.Length == 0));
        sbData.Append(this.xAxis.Serialize(sbData.Length == 0));
        sbData.Append(this.yAxis.Serialize(sbData.Length == 0));
        sbData.Append(this.PlotOptions.Serialize(sbData.Length == 0));
        // Series comes after PlotOptions and is followed only by Exporting. Reordering these calls
        // changes the key order in the output but keeps the separators correct, because each flag
        // is computed from the buffer at the moment of the call.
        sbData.Append(this.Series.Serialize(sbData.Length == 0));
        sbData.Append(this.Exporting.Serialize(sbData.Length == 0));

        // The braces are inserted after all sections are written. If every section were empty, the
        // result would be an empty string rather than an empty object.
        if (sbData.Length > 0)
        {
            sbData.Insert(0, "{");
            sbData.Append("}");
        }

        return sbData.ToString();
    }

    #region Utility classes
    /// <summary>
    /// Holds a nullable boolean and writes it as a bare true or false literal. A null Value means
    /// the setting is left out.
    /// </summary>
    public class cBool
    {
        public bool? Value;
        public cBool() { }
        public cBool(bool Value)
        {
            this.Value = Value;
        }

        /// <summary>
        /// Appends straight into the caller's buffer instead of returning text. It decides on the
        /// ", " separator by checking whether that buffer is already non-empty. For example, Value
        /// true with FieldName "enabled" after another key appends , "enabled": true.
        /// </summary>
        public void Serialize(string FieldName, ref StringBuilder sbData)
        {
            if (this.Value.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"{0}\": {1}", FieldName, (this.Value.Value ? "true" : "false"));
            }
        }
    }
    /// <summary>
    /// Holds a nullable decimal that is written unquoted. A null Value leaves the key out.
    /// </summary>
    public class cDecimal
    {
        public decimal? Value;

        public void Serialize(string FieldName, ref StringBuilder sbData)
        {
            if (this.Value.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                // Decimal.ToString uses the current culture, so under a culture with a comma
                // separator 2.5 would become "2,5". Replacing the comma turns it into the numeric
                // literal 2.5. The default decimal format has no group separators, so only the
                // decimal mark is affected.
                sbData.AppendFormat("\"{0}\": {1}", FieldName, this.Value.ToString().Replace(",", "."));
            }
        }
    }
    /// <summary>
    /// Holds a nullable integer that is written unquoted. It is used for indexes, z-order and pixel
    /// sizes.
    /// </summary>
    public class cInt
    {
        public int? Value;

        public void Serialize(string FieldName, ref StringBuilder sbData)
        {
            if (this.Value.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"{0}\": {1}", FieldName, this.Value.ToString());
            }
        }
    }
    /// <summary>
    /// Holds a string that is written quoted and escaped. Only null omits the key. An empty string
    /// is still written as "key": "".
    /// </summary>
    public class cString
    {
        public string Value;

        public void Serialize(string FieldName, ref StringBuilder sbData)
        {
            if (this.Value != null)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                // The value is escaped with Encode before the surrounding quotes are added. An
                // embedded double quote therefore cannot end the string early.
                sbData.AppendFormat("\"{0}\": \"{1}\"", FieldName, Encode(this.Value));
            }
        }
    }
    /// <summary>
    /// Wraps the stored body as function() { ... } inside a quoted string. The body text is
    /// passed through Encode before it is inserted.
    /// </summary>
    public class cFunction
    {
        /// <summary>
        /// A null Value omits the key. A non-null Value, even an empty one, is written as the text
        /// of a function with that body.
        /// </summary>
        public string Value;
        public void Serialize(string FieldName, ref StringBuilder sbData)
        {
            if (this.Value != null)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"{0}\": \"function() {{ {1} }}\"", FieldName, Encode(this.Value));
            }
        }
    }
    /// <summary>
    /// A list of strings written as an array of quoted, escaped items. The list instance can be
    /// replaced from outside, as cOptionsLang does through its list properties.
    /// </summary>
    public class cStringList
    {
        public List<string> List = new List<string>();

        public void Serialize(string FieldName, ref StringBuilder sbData)
        {
            // An empty list writes nothing at all, not even an empty array, so the setting is left
            // out of the output.
            if (this.List.Any())
            {
                if (sbData.Length > 0) sbData.Append(", ");
                // Each item after the first gets a ", " prefix through the first flag. For
                // example, items A and B under "months" produce "months" : ["A", "B"].
                sbData.Append(string.Format("\"{0}\" : [", FieldName));
                bool first = true;
                foreach (var Value in this.List)
                {
                    if (!first) sbData.Append(", ");
                    sbData.Append(string.Format("\"{0}\"", Encode(Value)));
                    first = false;
                }
                sbData.Append("]");
            }
        }
    }
    #endregion

    #region Credits
    /// <summary>
    /// The credits section has a single switch. Its constructor default of false means the section
    /// is normally present and turns credits off.
    /// </summary>
    public class cCredits
    {
        /// <summary>
        /// Initialised through cBool(bool), unlike the other settings, so the value is false rather
        /// than null. Setting Enabled to null is the only way to drop the credits section.
        /// </summary>
        cBool enabled = new cBool(false);
        public bool? Enabled { get { return this.enabled.Value; } set { this.enabled.Value = value; } }
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            this.enabled.Serialize("enabled", ref sbData);

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"credits\": { ");
                sbData.Append("}");
                // The leading comma is added last, so it sits in front of the key that was
                // inserted just before.
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Title Base
    /// <summary>
    /// Shared body for headings, used for the chart title, the subtitle, and the title objects of
    /// legends and axes. The key it is written under comes from FieldName, so only the subclasses,
    /// which override that property, produce a usable key.
    /// </summary>
    public class cTitleBase
    {
        /// <summary>
        /// Virtual so that cTitle and cSubTitle can return a fixed key. The serialized key is
        /// whatever this property returns at the time Serialize runs.
        /// </summary>
        public virtual string FieldName { get; set; }

        cBool floating = new cBool();
        public bool? Floating { get { return this.floating.Value; } set { this.floating.Value = value; } }

        cDecimal margin = new cDecimal();
        public decimal? Margin { get { return this.margin.Value; } set { this.margin.Value = value; } }

        public cStyle Style = new cStyle();

        cString text = new cString();
        public string Text { get { return this.text.Value; } set { this.text.Value = value; } }

        cBool useHTML = new cBool();
        public bool? UseHTML { get { return this.useHTML.Value; } set { this.useHTML.Value = value; } }

        cDecimal x = new cDecimal();
        public decimal? X { get { return this.x.Value; } set { this.x.Value = value; } }

        cDecimal y = new cDecimal();
        public decimal? Y { get { return this.y.Value; } set { this.y.Value = value; } }

        public eHorizontalAlign? Align;
        public eVerticalAlign? VerticalAlign;
        public cTitleBase() { }
        public cTitleBase(string Text)
        {
            this.Text = Text;
        }
        cDecimal rotation = new cDecimal();
        public decimal? Rotation { get { return this.rotation.Value; } set { this.rotation.Value = value; } }

        /// <summary>
        /// Writes the settings in a fixed order: align, floating, margin, style, text, useHTML,
        /// verticalAlign, x, y, rotation. It then wraps them under the FieldName key. If nothing is
        /// set, the whole heading object is left out.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            if (this.Align.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                // Nullable enums are formatted with ToString and lowered, so
                // eHorizontalAlign.Center becomes "center".
                sbData.AppendFormat("\"align\": \"{0}\"", this.Align.ToString().ToLower());
            }
            this.floating.Serialize("floating", ref sbData);
            this.margin.Serialize("margin", ref sbData);
            // The nested style object takes the same first flag as a top-level section, so it adds
            // its own comma when earlier keys such as align were already written.
            sbData.Append(this.Style.Serialize(sbData.Length == 0));
            this.text.Serialize("text", ref sbData);
            this.useHTML.Serialize("useHTML", ref sbData);
            if (this.VerticalAlign.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"verticalAlign\": \"{0}\"", this.VerticalAlign.ToString().ToLower());
            }
            this.x.Serialize("x", ref sbData);
            this.y.Serialize("y", ref sbData);
            this.rotation.Serialize("rotation", ref sbData);

            if (sbData.Length > 0)
            {
                // Wraps the collected keys as "title": { ... } or "subtitle": { ... }, depending
                // on the subclass.
                sbData.Insert(0, "\"" + this.FieldName + "\": { ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Title
    /// <summary>
    /// Heading written under the "title" key. It is used for the main chart title and also for
    /// legend and axis titles.
    /// </summary>
    public class cTitle : cTitleBase
    {
        public override string FieldName { get { return "title"; } }
        public cTitle() { }
    }
    #endregion

    #region Sub Title
    /// <summary>
    /// Heading written under the "subtitle" key. Its settings are the same as the title's.
    /// </summary>
    public class cSubTitle : cTitleBase
    {
        public override string FieldName { get { return "subtitle"; } }
        public cSubTitle() { }
    }
    #endregion

    #region Style
    /// <summary>
    /// Free-form CSS-like properties written as a "style" object, with every name and value quoted
    /// and escaped. Names are not checked or merged.
    /// </summary>
    public class cStyle
    {
        List<KeyValuePair<string, string>> List = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// Appends without looking for an existing name. Adding the same name twice writes both
        /// pairs, in insertion order.
        /// </summary>
        public void Add(string Name, string Value)
        {
            this.List.Add(new KeyValuePair<string, string>(Name, Value));
        }
        /// <summary>
        /// Writes every pair in insertion order, separated by ", ". It returns an empty string when
        /// no pair was added, so callers can append the result unconditionally.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            foreach (var POW in this.List)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.Append(string.Format("\"{0}\" : \"{1}\"", Encode(POW.Key), Encode(POW.Value)));
            }

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"style\": { ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Colors
    /// <summary>
    /// Holds the chart-wide color palette as plain strings. The strings are escaped but not
    /// checked.
    /// </summary>
    public class cColors
    {
        List<string> List = new List<string>();
        /// <summary>
        /// Replaces the whole palette with a new list built from the arguments. Calling it with no
        /// arguments empties the palette, and the colors key is then left out.
        /// </summary>
        public void ChangeTo(params string[] Colors)
        {
            this.List = Colors.ToList();
        }
        /// <summary>
        /// Read-only positional access to the palette. The index must lie within the count last set
        /// by ChangeTo, or the underlying list throws.
        /// </summary>
        public string this[int index]
        {
            get
            {
                return this.List[index];
            }
            private set { }
        }
        /// <summary>
        /// Writes "colors": [ "a", "b"] with each entry escaped. It writes nothing when the palette
        /// is empty.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            foreach (var Color in this.List)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.Append(string.Format("\"{0}\"", Encode(Color)));
            }

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"colors\": [ ");
                sbData.Append("]");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Tooltip
    /// <summary>
    /// Tooltip settings. The same class is reused inside series and plot options, and it always
    /// writes its content under the "tooltip" key.
    /// </summary>
    public class cTooltip
    {
        cBool animation = new cBool();
        public bool? Animation { get { return this.animation.Value; } set { this.animation.Value = value; } }

        /// <summary>
        /// The color fields here are null by default and are written only when assigned. This
        /// differs from sections such as cChart, which create empty cColor objects up front.
        /// </summary>
        public cColor BackgroundColor;

        public cColor BorderColor;

        cDecimal borderRadius = new cDecimal();
        public decimal? BorderRadius { get { return this.borderRadius.Value; } set { this.borderRadius.Value = value; } }

        cDecimal borderWidth = new cDecimal();
        public decimal? BorderWidth { get { return this.borderWidth.Value; } set { this.borderWidth.Value = value; } }

        cBool crosshairs = new cBool();
        public bool? Crosshairs { get { return this.crosshairs.Value; } set { this.crosshairs.Value = value; } }

        /// <summary>
        /// Created eagerly but written only if at least one format string is set, because its
        /// Serialize returns an empty string otherwise.
        /// </summary>
        public cDateTimeLabelFormats DateTimeLabelFormats = new cDateTimeLabelFormats();

        cBool enabled = new cBool();
        public bool? Enabled { get { return this.enabled.Value; } set { this.enabled.Value = value; } }

        cBool followPointer = new cBool();
        public bool? FollowPointer { get { return this.followPointer.Value; } set { this.followPointer.Value = value; } }

        cBool followTouchMove = new cBool();
        public bool? FollowTouchMove { get { return this.followTouchMove.Value; } set { this.followTouchMove.Value = value; } }

        cString footerFormat = new cString();
        public string FooterFormat { get { return this.footerFormat.Value; } set { this.footerFormat.Value = value; } }

        /// <summary>
        /// The body text given here is wrapped by cFunction into a function expression, so callers
        /// supply only the statements.
        /// </summary>
        cFunction formatter = new cFunction();
        public string Formatter { get { return this.formatter.Value; } set { this.formatter.Value = value; } }

        cString headerFormat = new cString();
        public string HeaderFormat { get { return this.headerFormat.Value; } set { this.headerFormat.Value = value; } }

        cBool hideDelay = new cBool();
        public bool? HideDelay { get { return this.hideDelay.Value; } set { this.hideDelay.Value = value; } }

        cString pointFormat = new cString();
        public string PointFormat { get { return this.pointFormat.Value; } set { this.pointFormat.Value = value; } }

        cBool shadow = new cBool();
        public bool? Shadow { get { return this.shadow.Value; } set { this.shadow.Value = value; } }

        cBool shared = new cBool();
        public bool? Shared { get { return this.shared.Value; } set { this.shared.Value = value; } }

        cDecimal snap = new cDecimal();
        public decimal? Snap { get { return this.snap.Value; } set { this.snap.Value = value; } }

        public cStyle Style = new cStyle();

        cBool useHTML = new cBool();
        public bool? UseHTML { get { return this.useHTML.Value; } set { this.useHTML.Value = value; } }

        cDecimal valueDecimals = new cDecimal();
        public decimal? ValueDecimals { get { return this.valueDecimals.Value; } set { this.valueDecimals.Value = value; } }

        cString valuePrefix = new cString();
        public string ValuePrefix { get { return this.valuePrefix.Value; } set { this.valuePrefix.Value = value; } }

        cString valueSuffix = new cString();
        public string ValueSuffix { get { return this.valueSuffix.Value; } set { this.valueSuffix.Value = value; } }

        cString xDateFormat = new cString();
        public string XDateFormat { get { return this.xDateFormat.Value; } set { this.xDateFormat.Value = value; } }

        /// <summary>
        /// Writes the tooltip keys in a fixed order, mostly alphabetical. Child objects such as
        /// colors, date formats and style take the current buffer state as their first flag. The
        /// result is "tooltip": { ... }, or an empty string if nothing is set.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            this.animation.Serialize("animation", ref sbData);
            // Null-checked because BackgroundColor is not created by default. An assigned color
            // with neither a code nor a gradient still writes nothing.
            if (this.BackgroundColor != null) sbData.Append(this.BackgroundColor.Serialize("backgroundColor", sbData.Length == 0));
            if (this.BorderColor != null) sbData.Append(this.BorderColor.Serialize("borderColor", sbData.Length == 0));
            this.borderRadius.Serialize("borderRadius", ref sbData);
            this.borderWidth.Serialize("borderWidth", ref sbData);
            this.crosshairs.Serialize("crosshairs", ref sbData);
            sbData.Append(this.DateTimeLabelFormats.Serialize(sbData.Length == 0));
            this.enabled.Serialize("enabled", ref sbData);
            this.followPointer.Serialize("followPointer", ref sbData);
            this.followTouchMove.Serialize("followTouchMove", ref sbData);
            this.footerFormat.Serialize("footerFormat", ref sbData);
            this.formatter.Serialize("formatter", ref sbData);
            this.headerFormat.Serialize("headerFormat", ref sbData);
            this.hideDelay.Serialize("hideDelay", ref sbData);
            this.pointFormat.Serialize("pointFormat", ref sbData);
            this.shadow.Serialize("shadow", ref sbData);
            this.shared.Serialize("shared", ref sbData);
            this.snap.Serialize("snap", ref sbData);
            sbData.Append(this.Style.Serialize(sbData.Length == 0));
            this.useHTML.Serialize("useHTML", ref sbData);
            this.valueDecimals.Serialize("valueDecimals", ref sbData);
            this.valuePrefix.Serialize("valuePrefix", ref sbData);
            this.valueSuffix.Serialize("valueSuffix", ref sbData);
            this.xDateFormat.Serialize("xDateFormat", ref sbData);

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"tooltip\": { ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Navigation
    /// <summary>
    /// Navigation settings for a paged legend. They are written only when a legend is given a
    /// cNavigation instance.
    /// </summary>
    public class cNavigation
    {
        public cColor ActiveColor;
        cBool animation = new cBool();
        public bool? Animation { get { return this.animation.Value; } set { this.animation.Value = value; } }

        cDecimal arrowSize = new cDecimal();
        public decimal? ArrowSize { get { return this.arrowSize.Value; } set { this.arrowSize.Value = value; } }

        public cColor InactiveColor;

        public cStyle Style = new cStyle();

        /// <summary>
        /// Writes the navigation settings under the "navigation" key, or nothing when none are set.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            if (this.ActiveColor != null) sbData.Append(this.ActiveColor.Serialize("activeColor", sbData.Length == 0));
            this.animation.Serialize("animation", ref sbData);
            this.arrowSize.Serialize("arrowSize", ref sbData);
            if (this.InactiveColor != null) sbData.Append(this.InactiveColor.Serialize("inactiveColor", sbData.Length == 0));
            sbData.Append(this.Style.Serialize(sbData.Length == 0));

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"navigation\": { ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Legend
    /// <summary>
    /// Legend settings. The optional sub-objects Navigation and Title start as null and are written
    /// only after being assigned.
    /// </summary>
    public class cLegend
    {
        public eHorizontalAlign? Align;

        public cColor BackgroundColor;

        public cColor BorderColor;

        cDecimal borderRadius = new cDecimal();
        public decimal? BorderRadius { get { return this.borderRadius.Value; } set { this.borderRadius.Value = value; } }

        cDecimal borderWidth = new cDecimal();
        public decimal? BorderWidth { get { return this.borderWidth.Value; } set { this.borderWidth.Value = value; } }

        cBool enabled = new cBool();
        public bool? Enabled { get { return this.enabled.Value; } set { this.enabled.Value = value; } }

        cBool floating = new cBool();
        public bool? Floating { get { return this.floating.Value; } set { this.floating.Value = value; } }

        cDecimal itemDistance = new cDecimal();
        public decimal? ItemDistance { get { return this.itemDistance.Value; } set { this.itemDistance.Value = value; } }

        cDecimal itemMarginTop = new cDecimal();
        public decimal? ItemMarginTop { get { return this.itemMarginTop.Value; } set { this.itemMarginTop.Value = value; } }

        cDecimal itemMarginBottom = new cDecimal();
        public decimal? ItemMarginBottom { get { return this.itemMarginBottom.Value; } set { this.itemMarginBottom.Value = value; } }

        cDecimal itemWidth = new cDecimal();
        public decimal? ItemWidth { get { return this.itemWidth.Value; } set { this.itemWidth.Value = value; } }

        cString labelFormat = new cString();
        public string LabelFormat { get { return this.labelFormat.Value; } set { this.labelFormat.Value = value; } }

        cFunction labelFormatter = new cFunction();
        public string LabelFormatter { get { return this.labelFormatter.Value; } set { this.labelFormatter.Value = value; } }

        public eLayout? Layout;

        cDecimal margin = new cDecimal();
        public decimal? Margin { get { return this.margin.Value; } set { this.margin.Value = value; } }

        cDecimal maxHeight = new cDecimal();
        public decimal? MaxHeight { get { return this.maxHeight.Value; } set { this.maxHeight.Value = value; } }

        /// <summary>
        /// Null by default. The legend writes a navigation block only after a cNavigation has been
        /// assigned here.
        /// </summary>
        public cNavigation Navigation;

        cDecimal padding = new cDecimal();
        public decimal? Padding { get { return this.padding.Value; } set { this.padding.Value = value; } }

        cBool reversed = new cBool();
        public bool? Reversed { get { return this.reversed.Value; } set { this.reversed.Value = value; } }

        cBool rtl = new cBool();
        public bool? Rtl { get { return this.rtl.Value; } set { this.rtl.Value = value; } }

        cBool shadow = new cBool();
        public bool? Shadow { get { return this.shadow.Value; } set { this.shadow.Value = value; } }

        cDecimal symbolHeight = new cDecimal();
        public decimal? SymbolHeight { get { return this.symbolHeight.Value; } set { this.symbolHeight.Value = value; } }

        cDecimal symbolPadding = new cDecimal();
        public decimal? SymbolPadding { get { return this.symbolPadding.Value; } set { this.symbolPadding.Value = value; } }

        cDecimal symbolRadius = new cDecimal();
        public decimal? SymbolRadius { get { return this.symbolRadius.Value; } set { this.symbolRadius.Value = value; } }

        cDecimal symbolWidth = new cDecimal();
        public decimal? SymbolWidth { get { return this.symbolWidth.Value; } set { this.symbolWidth.Value = value; } }

        /// <summary>
        /// A legend title reuses cTitle, so it is written under the "title" key inside "legend".
        /// </summary>
        public cTitle Title;

        cBool useHTML = new cBool();
        public bool? UseHTML { get { return this.useHTML.Value; } set { this.useHTML.Value = value; } }

        public eVerticalAlign? VerticalAlign;

        cDecimal width = new cDecimal();
        public decimal? Width { get { return this.width.Value; } set { this.width.Value = value; } }

        cDecimal x = new cDecimal();
        public decimal? X { get { return this.x.Value; } set { this.x.Value = value; } }

        cDecimal y = new cDecimal();
        public decimal? Y { get { return this.y.Value; } set { this.y.Value = value; } }

        /// <summary>
        /// Writes every set legend key in a fixed order, with the nested navigation and title
        /// objects placed among them. The result is "legend": { ... }, or nothing.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            if (this.Align.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"align\": \"{0}\"", this.Align.ToString().ToLower());
            }
            if (this.BackgroundColor != null) sbData.Append(this.BackgroundColor.Serialize("backgroundColor", sbData.Length == 0));
            if (this.BorderColor != null) sbData.Append(this.BorderColor.Serialize("borderColor", sbData.Length == 0));
            this.borderRadius.Serialize("borderRadius", ref sbData);
            this.borderWidth.Serialize("borderWidth", ref sbData);
            this.enabled.Serialize("enabled", ref sbData);
            this.floating.Serialize("floating", ref sbData);
            this.itemDistance.Serialize("itemDistance", ref sbData);
            this.itemMarginTop.Serialize("itemMarginTop", ref sbData);
            this.itemMarginBottom.Serialize("itemMarginBottom", ref sbData);
            this.itemWidth.Serialize("itemWidth", ref sbData);
            this.labelFormat.Serialize("labelFormat", ref sbData);
            this.labelFormatter.Serialize("labelFormatter", ref sbData);
            if (this.Layout.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                // eLayout values lowered to "horizontal" or "vertical".
                sbData.AppendFormat("\"layout\": \"{0}\"", this.Layout.ToString().ToLower());
            }
            this.margin.Serialize("margin", ref sbData);
            this.maxHeight.Serialize("maxHeight", ref sbData);
            // The navigation block decides on its own leading comma from the length of this
            // buffer.
            if (this.Navigation != null) sbData.Append(this.Navigation.Serialize(sbData.Length == 0));
            this.padding.Serialize("padding", ref sbData);
            this.reversed.Serialize("reversed", ref sbData);
            this.rtl.Serialize("rtl", ref sbData);
            this.shadow.Serialize("shadow", ref sbData);
            this.symbolHeight.Serialize("symbolHeight", ref sbData);
            this.symbolPadding.Serialize("symbolPadding", ref sbData);
            this.symbolRadius.Serialize("symbolRadius", ref sbData);
            this.symbolWidth.Serialize("symbolWidth", ref sbData);
            // Uses the cTitle key "title", so it is nested within the legend object rather than
            // overwriting the chart title.
            if (this.Title != null) sbData.Append(this.Title.Serialize(sbData.Length == 0));
            this.useHTML.Serialize("useHTML", ref sbData);
            if (this.VerticalAlign.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"verticalAlign\": \"{0}\"", this.VerticalAlign.ToString().ToLower());
            }
            this.width.Serialize("width", ref sbData);
            this.x.Serialize("x", ref sbData);
            this.y.Serialize("y", ref sbData);

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"legend\": { ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Pane
    /// <summary>
    /// Pane settings given as start and end angles. The pane object is written only when at least
    /// one angle is set.
    /// </summary>
    public class cPane
    {
        cDecimal startAngle = new cDecimal();
        public decimal? StartAngle { get { return this.startAngle.Value; } set { this.startAngle.Value = value; } }

        cDecimal endAngle = new cDecimal();
        public decimal? EndAngle { get { return this.endAngle.Value; } set { this.endAngle.Value = value; } }

        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            this.startAngle.Serialize("startAngle", ref sbData);
            this.endAngle.Serialize("endAngle", ref sbData);

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"pane\": { ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Linear Gradient
    /// <summary>
    /// Gradient direction for a cColor. It is written only when all four coordinates are set, and
    /// partial values are ignored.
    /// </summary>
    public class cLinearGradient
    {
        public decimal? X1;
        public decimal? Y1;
        public decimal? X2;
        public decimal? Y2;
        public cLinearGradient() { }
        public cLinearGradient(decimal X1, decimal Y1, decimal X2, decimal Y2)
        {
            this.X1 = X1;
            this.Y1 = Y1;
            this.X2 = X2;
            this.Y2 = Y2;
        }

        /// <summary>
        /// True only when all four coordinates are present. Setting just X1 and Y1, for example,
        /// returns false, and no gradient is written.
        /// </summary>
        public bool HasContent()
        {
            return
                this.X1.HasValue &&
                this.Y1.HasValue &&
                this.X2.HasValue &&
                this.Y2.HasValue;
        }
        /// <summary>
        /// Unlike most sections, this adds its own separator directly from first, because it has no
        /// wrapping step. The output includes two leading spaces, which carry no meaning.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            if (this.HasContent())
            {
                if (!first) sbData.Append(", ");
                // Doubled braces are literal braces in a format string. For coordinates 0, 0, 0, 1
                // the text is "linearGradient": { "x1": 0, "y1": 0, "x2": 0, "y2": 1 }.
                sbData.AppendFormat("  \"linearGradient\": {{ \"x1\": {0}, \"y1\": {1}, \"x2\": {2}, \"y2\": {3} }}",
                    this.X1.ToString().Replace(",", "."),
                    this.Y1.ToString().Replace(",", "."),
                    this.X2.ToString().Replace(",", "."),
                    this.Y2.ToString().Replace(",", ".")
                );
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Radial Gradient
    /// <summary>
    /// Radial gradient for a cColor, given as centre and radius. It is written only when all three
    /// values are set.
    /// </summary>
    public class cRadialGradient
    {
        public decimal? CX;
        public decimal? CY;
        public decimal? R;
        public cRadialGradient() { }
        public cRadialGradient(decimal CX, decimal CY, decimal R)
        {
            this.CX = CX;
            this.CY = CY;
            this.R = R;
        }

        public bool HasContent()
        {
            return
                this.CX.HasValue &&
                this.CY.HasValue &&
                this.R.HasValue;
        }
        /// <summary>
        /// Writes cx, cy and r with commas replaced by dots for culture safety. It writes nothing
        /// if any of the three is missing.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            if (this.HasContent())
            {
                if (!first) sbData.Append(", ");
                sbData.AppendFormat("  \"radialGradient\": {{ \"cx\": {0}, \"cy\": {1}, \"r\": {2} }}",
                    this.CX.ToString().Replace(",", "."),
                    this.CY.ToString().Replace(",", "."),
                    this.R.ToString().Replace(",", ".")
                );
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Stop
    /// <summary>
    /// One gradient stop, given as a position and a color string. It is always written as a
    /// two-element array.
    /// </summary>
    public class cStop
    {
        public decimal Position;
        /// <summary>
        /// Defaults to an empty string, not null, so an unset stop is written with an empty color
        /// "".
        /// </summary>
        public string ColorCode = "";

        public cStop() { }
        public cStop(decimal Position, string ColorCode)
        {
            this.Position = Position;
            this.ColorCode = ColorCode;
        }
        /// <summary>
        /// Always produces output, because a stop has no optional parts. For example, position 0.5
        /// and color c produce [0.5, "c"], with ", " in front when first is false.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            if (!first) sbData.Append(", ");
            sbData.AppendFormat("[{0}, \"{1}\"]",
                this.Position.ToString().Replace(",", "."),
                Encode(this.ColorCode)
            );

            return sbData.ToString();
        }

    }
    #endregion

    #region Stops
    /// <summary>
    /// The ordered stop list of a gradient color. It is written as a "stops" array only when it is
    /// not empty.
    /// </summary>
    public class cStops
    {
        List<cStop> List = new List<cStop>();

        public void Add(cStop stop)
        {
            this.List.Add(stop);
        }

        public bool HasContent()
        {
            return this.List.Any();
        }
        /// <summary>
        /// Passes true to the first stop only, so the stops come out as [[...], [...]] with a
        /// separator between each pair.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            if (this.HasContent())
            {
                if (!first) sbData.Append(", ");
                sbData.Append("\"stops\":");
                sbData.Append("[");
                bool localfirst = true;
                foreach (var sp in List)
                {
                    // The local first flag is separate from the outer first, because the array
                    // items are separated independently of the "stops" key's position within the
                    // color object.
                    sbData.Append(sp.Serialize(localfirst));
                    localfirst = false;
                }
                sbData.Append("]");
            }

            return sbData.ToString();
        }

    }
    #endregion

    #region color
    /// <summary>
    /// A color value in one of two forms. A non-empty Code is written as a plain quoted string.
    /// Otherwise the gradient, stops, pattern, width and height are combined into a nested object
    /// under the same key.
    /// </summary>
    public class cColor
    {
        public string Pattern;
        cInt width = new cInt();
        public int? Width { get { return this.width.Value; } set { this.width.Value = value; } }

        cInt height = new cInt();
        public int? Height { get { return this.height.Value; } set { this.height.Value = value; } }

        /// <summary>
        /// Empty by default, which selects the object form. A color built with the parameterless
        /// constructor and given nothing else produces no output.
        /// </summary>
        public string Code = "";
        public cLinearGradient LinearGradient = new cLinearGradient();
        public cRadialGradient RadialGradient = new cRadialGradient();
        public cStops Stops = new cStops();

        public cColor() { }
        public cColor(string code)
        {
            this.Code = code;
        }

        /// <summary>
        /// Shortcut that writes the color under the "color" key.
        /// </summary>
        public string Serialize(bool first)
        {
            return Serialize("color", first);
        }
        /// <summary>
        /// Writes the color under the caller's key, and adds ", " only when output exists and first
        /// is false. An empty color therefore leaves the caller's buffer untouched.
        /// </summary>
        public string Serialize(string fieldName, bool first)
        {
            StringBuilder sbData = new StringBuilder();

            // Code takes precedence. When it is set, any gradient, stops or pattern on the same
            // object are ignored.
            if (!string.IsNullOrEmpty(Code))
            {
                sbData.AppendFormat("  \"{0}\": \"{1}\"",
                    fieldName,
                    Encode(Code));
            }
            else
            {
                // The gradients and stops share this local buffer. Each one is told it is first
                // only if nothing has been written yet, so a linear gradient followed by stops
                // gets a ", " between them.
                sbData.Append(LinearGradient.Serialize(sbData.Length == 0));
                sbData.Append(RadialGradient.Serialize(sbData.Length == 0));
                sbData.Append(Stops.Serialize(sbData.Length == 0));
                if (!string.IsNullOrEmpty(Pattern))
                {
                    if (sbData.Length > 0) sbData.Append(", ");
                    sbData.AppendFormat("\"pattern\" : \"{0}\"", Encode(this.Pattern));
                }
                this.width.Serialize("width", ref sbData);
                this.height.Serialize("height", ref sbData);

                if (sbData.Length > 0)
                {
                    // Wraps the gathered parts as "key": { ... }. If no gradient, stop, pattern or
                    // size was set, nothing is written for this color.
                    sbData.Insert(0, "\"" + fieldName + "\": {");
                    sbData.Append(" } ");
                }

            }
            // The outer separator is decided here, after both branches, so it applies in the same
            // way to the plain-code form and to the object form.
            if (sbData.Length > 0 && !first) sbData.Insert(0, ", ");
            return sbData.ToString();
        }
    }
    #endregion

    #region DateTime Label Formats
    /// <summary>
    /// Date format strings for each time unit. They are written as a "dateTimeLabelFormats" object,
    /// keyed by unit name.
    /// </summary>
    public class cDateTimeLabelFormats
    {
        cString millisecond = new cString();
        public string Millisecond { get { return this.millisecond.Value; } set { this.millisecond.Value = value; } }

        cString second = new cString();
        public string Second { get { return this.second.Value; } set { this.second.Value = value; } }

        cString minute = new cString();
        public string Minute { get { return this.minute.Value; } set { this.minute.Value = value; } }

        cString hour = new cString();
        public string Hour { get { return this.hour.Value; } set { this.hour.Value = value; } }

        cString day = new cString();
        public string Day { get { return this.day.Value; } set { this.day.Value = value; } }

        cString week = new cString();
        public string Week { get { return this.week.Value; } set { this.week.Value = value; } }

        cString month = new cString();
        public string Month { get { return this.month.Value; } set { this.month.Value = value; } }

        cString year = new cString();
        public string Year { get { return this.year.Value; } set { this.year.Value = value; } }

        /// <summary>
        /// Writes the units from the smallest to the largest, and only those that have a non-null
        /// format string. The result is empty when none is set.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            this.millisecond.Serialize("millisecond", ref sbData);
            this.second.Serialize("second", ref sbData);
            this.minute.Serialize("minute", ref sbData);
            this.hour.Serialize("hour", ref sbData);
            this.day.Serialize("day", ref sbData);
            this.week.Serialize("week", ref sbData);
            this.month.Serialize("month", ref sbData);
            this.year.Serialize("year", ref sbData);

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"dateTimeLabelFormats\": { ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Label
    /// <summary>
    /// The label attached to a plot line. Unlike the title classes, rotation here is an object, so
    /// it can hold either a number or text.
    /// </summary>
    public class cLabel
    {
        public eHorizontalAlign? Align;

        cString text = new cString();
        public string Text { get { return this.text.Value; } set { this.text.Value = value; } }

        /// <summary>
        /// A boxed numeric value is written bare, and any other non-null object is written as a
        /// quoted string of its ToString result. For example, 45 gives "rotation": 45 and "auto"
        /// gives "rotation": "auto".
        /// </summary>
        public object Rotation;

        public cStyle Style = new cStyle();

        public eHorizontalAlign? TextAlign;

        cBool useHTML = new cBool();
        public bool? UseHTML { get { return this.useHTML.Value; } set { this.useHTML.Value = value; } }

        public eVerticalAlign? VerticalAlign;

        cDecimal x = new cDecimal();
        public decimal? X { get { return this.x.Value; } set { this.x.Value = value; } }

        cDecimal y = new cDecimal();
        public decimal? Y { get { return this.y.Value; } set { this.y.Value = value; } }

        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            if (this.Align.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"align\": \"{0}\"", this.Align.ToString().ToLower());
            }
            // Numeric values still pass through the comma replacement, because a boxed double or
            // decimal is formatted in the current culture.
            if (this.Rotation != null)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                if (IsNumber(this.Rotation)) sbData.AppendFormat("\"rotation\": {0}", this.Rotation.ToString().Replace(",", "."));
                else sbData.AppendFormat("\"rotation\": \"{0}\"", Encode(this.Rotation.ToString()));
            }
            sbData.Append(this.Style.Serialize(sbData.Length == 0));
            this.text.Serialize("text", ref sbData);
            if (this.TextAlign.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"textAlign\": \"{0}\"", this.TextAlign.ToString().ToLower());
            }
            this.useHTML.Serialize("useHTML", ref sbData);
            this.x.Serialize("x", ref sbData);
            this.y.Serialize("y", ref sbData);
            if (this.VerticalAlign.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"verticalAlign\": \"{0}\"", this.VerticalAlign.ToString().ToLower());
            }

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"label\": { ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Labels
    /// <summary>
    /// Axis tick label settings. Rotation here is also an object with the same number-or-string
    /// rule as cLabel.
    /// </summary>
    public class cLabels
    {
        public eHorizontalAlign? Align;

        cBool enabled = new cBool();
        public bool? Enabled { get { return this.enabled.Value; } set { this.enabled.Value = value; } }

        cString format = new cString();
        public string Format { get { return this.format.Value; } set { this.format.Value = value; } }

        cFunction formatter = new cFunction();
        public string Formatter { get { return this.formatter.Value; } set { this.formatter.Value = value; } }

        cDecimal maxStaggerLines = new cDecimal();
        public decimal? MaxStaggerLines { get { return this.maxStaggerLines.Value; } set { this.maxStaggerLines.Value = value; } }

        public eOverflow? Overflow;

        /// <summary>
        /// A boxed number is written bare, and anything else is written as an escaped string. Null
        /// leaves the rotation key out.
        /// </summary>
        public object Rotation;

        cDecimal staggerLines = new cDecimal();
        public decimal? StaggerLines { get { return this.staggerLines.Value; } set { this.staggerLines.Value = value; } }

        cDecimal step = new cDecimal();
        public decimal? Step { get { return this.step.Value; } set { this.step.Value = value; } }

        public cStyle Style = new cStyle();

        cBool useHTML = new cBool();
        public bool? UseHTML { get { return this.useHTML.Value; } set { this.useHTML.Value = value; } }

        cDecimal x = new cDecimal();
        public decimal? X { get { return this.x.Value; } set { this.x.Value = value; } }

        cDecimal y = new cDecimal();
        public decimal? Y { get { return this.y.Value; } set { this.y.Value = value; } }

        cDecimal zIndex = new cDecimal();
        public decimal? ZIndex { get { return this.zIndex.Value; } set { this.zIndex.Value = value; } }

        /// <summary>
        /// Writes the set label keys in a fixed order under "labels". A label set with nothing
        /// assigned contributes nothing to the axis.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            if (this.Align.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"align\": \"{0}\"", this.Align.ToString().ToLower());
            }
            this.enabled.Serialize("enabled", ref sbData);
            this.format.Serialize("format", ref sbData);
            this.formatter.Serialize("formatter", ref sbData);
            this.maxStaggerLines.Serialize("maxStaggerLines", ref sbData);
            if (this.Overflow.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"overflow\": \"{0}\"", this.Overflow.ToString().ToLower());
            }
            if (this.Rotation != null)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                if (IsNumber(this.Rotation)) sbData.AppendFormat("\"rotation\": {0}", this.Rotation.ToString().Replace(",", "."));
                else sbData.AppendFormat("\"rotation\": \"{0}\"", Encode(this.Rotation.ToString()));
            }
            this.staggerLines.Serialize("staggerLines", ref sbData);
            this.step.Serialize("step", ref sbData);
            sbData.Append(this.Style.Serialize(sbData.Length == 0));
            this.useHTML.Serialize("useHTML", ref sbData);
            this.x.Serialize("x", ref sbData);
            this.y.Serialize("y", ref sbData);
            this.zIndex.Serialize("zIndex", ref sbData);

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"labels\": { ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region PlotBand
    /// <summary>
    /// One shaded range on an axis. It is written as an anonymous object, because the enclosing
    /// "plotBands" array gives it its place.
    /// </summary>
    public class cPlotBand
    {
        /// <summary>
        /// Created with an empty code. It is written only if a code, gradient, stops or pattern is
        /// later set on it.
        /// </summary>
        public cColor Color = new cColor();

        cDecimal from = new cDecimal();
        public decimal? From { get { return this.from.Value; } set { this.from.Value = value; } }

        cDecimal to = new cDecimal();
        public decimal? To { get { return this.to.Value; } set { this.to.Value = value; } }

        cInt zIndex = new cInt();
        public int? ZIndex { get { return this.zIndex.Value; } set { this.zIndex.Value = value; } }

        /// <summary>
        /// Collects color, from, to and zIndex, then wraps them in bare braces with no key. For
        /// example, from 1 and to 3 give { "from": 1, "to": 3}.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            sbData.Append(this.Color.Serialize(sbData.Length == 0));
            this.from.Serialize("from", ref sbData);
            this.to.Serialize("to", ref sbData);
            this.zIndex.Serialize("zIndex", ref sbData);

            // A band with nothing set returns an empty string rather than {}.
            if (sbData.Length > 0)
            {
                sbData.Insert(0, "{ ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region PlotBands
    /// <summary>
    /// The list of plot bands on one axis. It is written as a "plotBands" array only when at least
    /// one band has been added.
    /// </summary>
    public class cPlotBands
    {
        List<cPlotBand> List = new List<cPlotBand>();
        public void Add(cPlotBand PlotBand)
        {
            this.List.Add(PlotBand);
        }

        /// <summary>
        /// The first flag given to each band is independent of the outer first, so items are
        /// separated inside the array while the array key takes its own leading separator.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();
            if (this.List.Any())
            {
                if (!first) sbData.Append(", ");
                sbData.Append("\"plotBands\": [");

                bool localfirst = true;
                foreach (cPlotBand pb in this.List)
                {
                    sbData.Append(pb.Serialize(localfirst));
                    localfirst = false;
                }
                sbData.Append("]");
            }
            return sbData.ToString();
        }
    }
    #endregion

    #region Stack Labels
    /// <summary>
    /// Settings for the total labels shown on stacked series. They are written under the
    /// "stackLabels" key inside an axis.
    /// </summary>
    public class cStackLabels
    {
        public eHorizontalAlign? Align;

        cBool enabled = new cBool();
        public bool? Enabled { get { return this.enabled.Value; } set { this.enabled.Value = value; } }

        cString format = new cString();
        public string Format { get { return this.format.Value; } set { this.format.Value = value; } }

        cFunction formatter = new cFunction();
        public string Formatter { get { return this.formatter.Value; } set { this.formatter.Value = value; } }

        cDecimal rotation = new cDecimal();
        public decimal? Rotation { get { return this.rotation.Value; } set { this.rotation.Value = value; } }

        public cStyle Style = new cStyle();

        public eHorizontalAlign? TextAlign;

        cBool useHTML = new cBool();
        public bool? UseHTML { get { return this.useHTML.Value; } set { this.useHTML.Value = value; } }

        public eVerticalAlign? VerticalAlign;

        cDecimal x = new cDecimal();
        public decimal? X { get { return this.x.Value; } set { this.x.Value = value; } }

        cDecimal y = new cDecimal();
        public decimal? Y { get { return this.y.Value; } set { this.y.Value = value; } }

        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            if (this.Align.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"align\": \"{0}\"", this.Align.ToString().ToLower());
            }
            this.enabled.Serialize("enabled", ref sbData);
            this.format.Serialize("format", ref sbData);
            this.formatter.Serialize("formatter", ref sbData);
            this.rotation.Serialize("rotation", ref sbData);
            sbData.Append(this.Style.Serialize(sbData.Length == 0));
            if (this.TextAlign.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"textAlign\": \"{0}\"", this.TextAlign.ToString().ToLower());
            }
            this.useHTML.Serialize("useHTML", ref sbData);
            this.x.Serialize("x", ref sbData);
            this.y.Serialize("y", ref sbData);

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"stackLabels\": { ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Tick Positions
    /// <summary>
    /// Explicit tick values for an axis. They are written as an array of bare numbers.
    /// </summary>
    public class cTickPositions
    {
        public List<decimal> List = new List<decimal>();
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            foreach (var TickPosition in this.List)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                // Each decimal is formatted and its comma replaced by a dot. The list [0, 2.5]
                // becomes "tickPositions": [ 0, 2.5].
                sbData.Append(string.Format("{0}", TickPosition.ToString().Replace(",", ".")));
            }

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"tickPositions\": [ ");
                sbData.Append("]");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Plot Lines
    /// <summary>
    /// A single plot line object is written inside the "plotLines" array. The point value is written
    /// under the "value" key.
    /// </summary>
    public class cPlotLines
    {
        /// <summary>
        /// Null by default. When it is assigned, it is written under "color" through the
        /// two-argument Serialize.
        /// </summary>
        public cColor Color;
        public eDashStyle? DashStyle;
        cString id = new cString();
        public string ID { get { return this.id.Value; } set { this.id.Value = value; } }

        public cLabel Label = new cLabel();

        cDecimal width = new cDecimal();
        public decimal? Width { get { return this.width.Value; } set { this.width.Value = value; } }

        cDecimal zIndex = new cDecimal();
        public decimal? ZIndex { get { return this.zIndex.Value; } set { this.zIndex.Value = value; } }

        /// <summary>
        /// The position of the line on the axis, as an object so it can be a DateTime, a number or
        /// text. Each of these types gets its own output form in Serialize.
        /// </summary>
        public object Value;

        /// <summary>
        /// Builds one line object and wraps it in a one-element "plotLines" array. Only a single
        /// line per axis can be expressed through this class.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            if (this.Color != null) sbData.Append(this.Color.Serialize("color", sbData.Length == 0));
            if (this.DashStyle.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"dashStyle\": \"{0}\"", this.DashStyle.ToString().ToLower());
            }
            this.id.Serialize("id", ref sbData);
            sbData.Append(this.Label.Serialize(sbData.Length == 0));

            if (this.Value != null)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                // A DateTime becomes a JavaScript Date.UTC call with a zero-based month, so a
                // value in month 3 is written with month argument 2. The time of day is dropped.
                // Because this is a call rather than a literal, the result can only be read as
                // JavaScript and not as strict JSON.
                if (this.Value is DateTime)
                {
                    sbData.AppendFormat("\"value\" : Date.UTC({0}, {1}, {2})",
                        ((DateTime)this.Value).Year,
                        ((DateTime)this.Value).Month - 1,
                        ((DateTime)this.Value).Day
                    );
                }
                else if (IsNumber(this.Value)) sbData.AppendFormat("\"value\" : {0}", this.Value.ToString().Replace(",", "."));
                else sbData.AppendFormat("\"value\" : \"{0}\"", Encode(this.Value.ToString()));
            }
            this.width.Serialize("width", ref sbData);
            this.zIndex.Serialize("zIndex", ref sbData);

            if (sbData.Length > 0)
            {
                // The array brackets and the object braces are added together. An unset plot line
                // therefore produces no "plotLines" key at all.
                sbData.Insert(0, "\"plotLines\": [{ ");
                sbData.Append("}]");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Axis
    /// <summary>
    /// Options for a single axis. It is written as an anonymous object inside the "xAxis" or
    /// "yAxis" array that cAxisBase produces. Most color fields start as empty cColor objects, so
    /// they are written only once a value is given.
    /// </summary>
    public class cAxis
    {
        public eInternalAxisType InternalAxisType;
        cBool allowDecimals = new cBool();
        public bool? AllowDecimals { get { return this.allowDecimals.Value; } set { this.allowDecimals.Value = value; } }

        public cColor AlternateGridColor;

        /// <summary>
        /// Written as a quoted, escaped string array only when it is not empty.
        /// </summary>
        public List<string> Categories = new List<string>();

        public cDateTimeLabelFormats DateTimeLabelFormats = new cDateTimeLabelFormats();

        cBool endOnTick = new cBool();
        public bool? EndOnTick { get { return this.endOnTick.Value; } set { this.endOnTick.Value = value; } }

        /// <summary>
        /// Empty by default, so the null check in Serialize passes and the color writes nothing
        /// until it is given a code or gradient.
        /// </summary>
        public cColor GridLineColor = new cColor();

        public eDashStyle? GridLineDashStyle;

        public eInterpolation? GridLineInterpolation;

        cDecimal gridLineWidth = new cDecimal();
        public decimal? GridLineWidth { get { return this.gridLineWidth.Value; } set { this.gridLineWidth.Value = value; } }

        cInt gridZIndex = new cInt();
        public int? GridZIndex { get { return this.gridZIndex.Value; } set { this.gridZIndex.Value = value; } }

        cString id = new cString();
        public string ID { get { return this.id.Value; } set { this.id.Value = value; } }

        public cLabels Labels = new cLabels();

        public cColor LineColor = new cColor();

        cDecimal lineWidth = new cDecimal();
        public decimal? LineWidth { get { return this.lineWidth.Value; } set { this.lineWidth.Value = value; } }

        cInt linkedTo = new cInt();
        public int? LinkedTo { get { return this.linkedTo.Value; } set { this.linkedTo.Value = value; } }

        cDecimal max = new cDecimal();
        public decimal? Max { get { return this.max.Value; } set { this.max.Value = value; } }

        cDecimal maxPadding = new cDecimal();
        public decimal? MaxPadding { get { return this.maxPadding.Value; } set { this.maxPadding.Value = value; } }

        cDecimal min = new cDecimal();
        public decimal? Min { get { return this.min.Value; } set { this.min.Value = value; } }

        cDecimal minPadding = new cDecimal();
        public decimal? MinPadding { get { return this.minPadding.Value; } set { this.minPadding.Value = value; } }

        cDecimal minRange = new cDecimal();
        public decimal? MinRange { get { return this.minRange.Value; } set { this.minRange.Value = value; } }

        cDecimal minTickInterval = new cDecimal();
        public decimal? MinTickInterval { get { return this.minTickInterval.Value; } set { this.minTickInterval.Value = value; } }

        public cColor MinorGridLineColor = new cColor();

        cDecimal minorGridLineWidth = new cDecimal();
        public decimal? MinorGridLineWidth { get { return this.minorGridLineWidth.Value; } set { this.minorGridLineWidth.Value = value; } }

        public cColor MinorTickColor = new cColor();

        public eDashStyle? MinorGridLineDashStyle;

        cDecimal minorTickInterval = new cDecimal();
        public decimal? MinorTickInterval { get { return this.minorTickInterval.Value; } set { this.minorTickInterval.Value = value; } }

        cDecimal minorTickLength = new cDecimal();
        public decimal? MinorTickLength { get { return this.minorTickLength.Value; } set { this.minorTickLength.Value = value; } }

        public ePosition? MinorTickPosition;

        cDecimal minorTickWidth = new cDecimal();
        public decimal? MinorTickWidth { get { return this.minorTickWidth.Value; } set { this.minorTickWidth.Value = value; } }

        cDecimal offset = new cDecimal();
        public decimal? Offset { get { return this.offset.Value; } set { this.offset.Value = value; } }

        cBool opposite = new cBool();
        public bool? Opposite { get { return this.opposite.Value; } set { this.opposite.Value = value; } }

        public cPlotBands PlotBands = new cPlotBands();

        /// <summary>
        /// Created eagerly. It writes a "plotLines" array only once one of its settings, such as
        /// Value, has been set.
        /// </summary>
        public cPlotLines PlotLines = new cPlotLines();

        cBool reversed = new cBool();
        public bool? Reversed { get { return this.reversed.Value; } set { this.reversed.Value = value; } }

        cBool reversedStacks = new cBool();
        public bool? ReversedStacks { get { return this.reversedStacks.Value; } set { this.reversedStacks.Value = value; } }

        cBool showEmpty = new cBool();
        public bool? ShowEmpty { get { return this.showEmpty.Value; } set { this.showEmpty.Value = value; } }

        cBool showFirstLabel = new cBool();
        public bool? ShowFirstLabel { get { return this.showFirstLabel.Value; } set { this.showFirstLabel.Value = value; } }

        cBool showLastLabel = new cBool();
        public bool? ShowLastLabel { get { return this.showLastLabel.Value; } set { this.showLastLabel.Value = value; } }

        public cStackLabels StackLabels = new cStackLabels();

        cInt startOfWeek = new cInt();
        public int? StartOfWeek { get { return this.startOfWeek.Value; } set { this.startOfWeek.Value = value; } }

        cBool startOnTick = new cBool();
        public bool? StartOnTick { get { return this.startOnTick.Value; } set { this.startOnTick.Value = value; } }

        public cColor TickColor = new cColor();

        cDecimal tickInterval = new cDecimal();
        public decimal? TickInterval { get { return this.tickInterval.Value; } set { this.tickInterval.Value = value; } }

        cDecimal tickLength = new cDecimal();
        public decimal? TickLength { get { return this.tickLength.Value; } set { this.tickLength.Value = value; } }

        cDecimal tickPixelInterval = new cDecimal();
        public decimal? TickPixelInterval { get { return this.tickPixelInterval.Value; } set { this.tickPixelInterval.Value = value; } }

        public ePosition? TickPosition;

        public cTickPositions TickPositions = new cTickPositions();

        cDecimal tickWidth = new cDecimal();
        public decimal? TickWidth { get { return this.tickWidth.Value; } set { this.tickWidth.Value = value; } }

        public ePlacement? TickmarkPlacement;

        public cTitle Title = new cTitle();

        public eAxisType? Type;

        /// <summary>
        /// Writes the set axis keys in a fixed order. Nested objects such as labels, plot bands,
        /// plot lines, stack labels, tick positions and title each decide their own separator from
        /// the current buffer length.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            this.allowDecimals.Serialize("allowDecimals", ref sbData);
            if (this.AlternateGridColor != null) sbData.Append(this.AlternateGridColor.Serialize("alternateGridColor", sbData.Length == 0));
            if (this.Categories.Any())
            {
                if (sbData.Length > 0) sbData.Append(", ");
                // Joining the encoded items with ", " between quote marks, inside an outer pair of
                // quotes, produces ["a", "b"]. A single category produces ["a"].
                sbData.AppendFormat("\"categories\": [\"{0}\"]", string.Join("\", \"", this.Categories.Select(c => Encode(c)).ToArray()));
            }
            sbData.Append(this.DateTimeLabelFormats.Serialize(sbData.Length == 0));
            this.endOnTick.Serialize("endOnTick", ref sbData);
            if (this.GridLineColor != null) sbData.Append(this.GridLineColor.Serialize("gridLineColor", sbData.Length == 0));
            if (this.GridLineDashStyle.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"gridLineDashStyle\": \"{0}\"", this.GridLineDashStyle.ToString().ToLower());
            }
            if (this.GridLineInterpolation.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"gridLineInterpolation\": \"{0}\"", this.GridLineInterpolation.ToString().ToLower());
            }
            this.gridLineWidth.Serialize("gridLineWidth", ref sbData);
            this.gridZIndex.Serialize("gridZIndex", ref sbData);
            this.id.Serialize("id", ref sbData);
            sbData.Append(this.Labels.Serialize(sbData.Length == 0));
            // No null check here, unlike the alternate grid color. That is only valid while
            // LineColor keeps its default non-null instance, so assigning null would throw.
            sbData.Append(this.LineColor.Serialize("lineColor", sbData.Length == 0));
            this.lineWidth.Serialize("lineWidth", ref sbData);
            this.linkedTo.Serialize("linkedTo", ref sbData);
            this.max.Serialize("max", ref sbData);
            this.maxPadding.Serialize("maxPadding", ref sbData);
            this.min.Serialize("min", ref sbData);
            this.minPadding.Serialize("minPadding", ref sbData);
            this.minRange.Serialize("minRange", ref sbData);
            this.minTickInterval.Serialize("minTickInterval", ref sbData);
            if (this.MinorGridLineColor != null) sbData.Append(this.MinorGridLineColor.Serialize("minorGridLineColor", sbData.Length == 0));
            if (this.MinorGridLineDashStyle.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"minorGridLineDashStyle\": \"{0}\"", this.MinorGridLineDashStyle.ToString().ToLower());
            }
            this.minorGridLineWidth.Serialize("minorGridLineWidth", ref sbData);
            sbData.Append(this.MinorTickColor.Serialize("minorTickColor", sbData.Length == 0));
            this.minorTickInterval.Serialize("minorTickInterval", ref sbData);
            this.minorTickLength.Serialize("minorTickLength", ref sbData);
            if (this.MinorTickPosition.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"minorTickPosition\": \"{0}\"", this.MinorTickPosition.ToString().ToLower());
            }
            this.minorTickWidth.Serialize("minorTickWidth", ref sbData);
            this.offset.Serialize("offset", ref sbData);
            this.opposite.Serialize("opposite", ref sbData);
            sbData.Append(this.PlotBands.Serialize(sbData.Length == 0));
            sbData.Append(this.PlotLines.Serialize(sbData.Length == 0));
            this.reversed.Serialize("reversed", ref sbData);
            this.reversedStacks.Serialize("reversedStacks", ref sbData);
            this.showEmpty.Serialize("showEmpty", ref sbData);
            this.showFirstLabel.Serialize("showFirstLabel", ref sbData);
            this.showLastLabel.Serialize("showLastLabel", ref sbData);
            sbData.Append(this.StackLabels.Serialize(sbData.Length == 0));
            this.startOfWeek.Serialize("startOfWeek", ref sbData);
            this.startOnTick.Serialize("startOnTick", ref sbData);
            sbData.Append(this.TickColor.Serialize("tickColor", sbData.Length == 0));
            this.tickInterval.Serialize("tickInterval", ref sbData);
            this.tickLength.Serialize("tickLength", ref sbData);
            this.tickPixelInterval.Serialize("tickPixelInterval", ref sbData);
            if (this.TickPosition.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"tickPosition\": \"{0}\"", this.TickPosition.ToString().ToLower());
            }
            sbData.Append(this.TickPositions.Serialize(sbData.Length == 0));
            this.tickWidth.Serialize("tickWidth", ref sbData);
            if (this.TickmarkPlacement.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"tickmarkPlacement\": \"{0}\"", this.TickmarkPlacement.ToString().ToLower());
            }
            sbData.Append(this.Title.Serialize(sbData.Length == 0));
            if (this.Type.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"type\": \"{0}\"", this.Type.ToString().ToLower());
            }

            if (sbData.Length > 0)
            {
                // The axis object is bare, with no key, because its name comes from the enclosing
                // array. An axis with nothing set yields an empty string.
                sbData.Insert(0, "{");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Axis Base
    /// <summary>
    /// The ordered collection of axes for one direction. The subclass chooses which top-level key
    /// the array is written under.
    /// </summary>
    public abstract class cAxisBase
    {
        /// <summary>
        /// Virtual so that cAxisX and cAxisY can fix the direction. Serialize reads this property
        /// to pick the output key.
        /// </summary>
        public virtual eInternalAxisType InternalAxisType { get; set; }

        List<cAxis> List = new List<cAxis>();

        public void Add(cAxis Axis)
        {
            Axis.InternalAxisType = eInternalAxisType.X;
            this.List.Add(Axis);
        }

        /// <summary>
        /// Writes "xAxis":[{...}, {...}] or the Y form when at least one axis has been added. With
        /// no axes, it writes nothing, so the key is absent.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            if (this.List.Any())
            {
                if (!first) sbData.Append(", ");
                // The choice depends only on the overridden property of this container, not on any
                // field of the individual axes.
                if (this.InternalAxisType == eInternalAxisType.X) sbData.Append("\"xAxis\":");
                else sbData.Append("\"yAxis\":");
                sbData.Append("[");
                bool localfirst = true;
                foreach (cAxis axis in this.List)
                {
                    sbData.Append(axis.Serialize(localfirst));
                    localfirst = false;
                }
                sbData.Append("]");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Axis X
    /// <summary>
    /// Axis container whose array is written under the "xAxis" key.
    /// </summary>
    public class cAxisX : cAxisBase
    {
        public override eInternalAxisType InternalAxisType { get { return eInternalAxisType.X; } }
    }
    #endregion

    #region Axis Y
    /// <summary>
    /// Axis container whose array is written under the "yAxis" key.
    /// </summary>
    public class cAxisY : cAxisBase
    {
        public override eInternalAxisType InternalAxisType { get { return eInternalAxisType.Y; } }
    }
    #endregion

    #region DataLabels
    /// <summary>
    /// Label settings for data points. They are reused by plot options, series and individual
    /// points, and always written under "dataLabels". The three color fields start as empty cColor
    /// objects.
    /// </summary>
    public class cDataLabels
    {
        public eHorizontalAlign? Align;

        public cColor BackgroundColor = new cColor();

        public cColor BorderColor = new cColor();

        cDecimal borderRadius = new cDecimal();
        public decimal? BorderRadius { get { return this.borderRadius.Value; } set { this.borderRadius.Value = value; } }

        cDecimal borderWidth = new cDecimal();
        public decimal? BorderWidth { get { return this.borderWidth.Value; } set { this.borderWidth.Value = value; } }

        public cColor Color = new cColor();

        cBool crop = new cBool();
        public bool? Crop { get { return this.crop.Value; } set { this.crop.Value = value; } }

        cBool enabled = new cBool();
        public bool? Enabled { get { return this.enabled.Value; } set { this.enabled.Value = value; } }

        cString format = new cString();
        public string Format { get { return this.format.Value; } set { this.format.Value = value; } }

        cBool inside = new cBool();
        public bool? Inside { get { return this.inside.Value; } set { this.inside.Value = value; } }

        public eOverflow? Overflow;

        cDecimal padding = new cDecimal();
        public decimal? Padding { get { return this.padding.Value; } set { this.padding.Value = value; } }

        cDecimal rotation = new cDecimal();
        public decimal? Rotation { get { return this.rotation.Value; } set { this.rotation.Value = value; } }

        cBool shadow = new cBool();
        public bool? Shadow { get { return this.shadow.Value; } set { this.shadow.Value = value; } }

        public cStyle Style = new cStyle();

        cBool useHTML = new cBool();
        public bool? UseHTML { get { return this.useHTML.Value; } set { this.useHTML.Value = value; } }

        public eVerticalAlign? VerticalAlign;

        cDecimal x = new cDecimal();
        public decimal? X { get { return this.x.Value; } set { this.x.Value = value; } }

        cDecimal y = new cDecimal();
        public decimal? Y { get { return this.y.Value; } set { this.y.Value = value; } }

        cInt zIndex = new cInt();
        public int? ZIndex { get { return this.zIndex.Value; } set { this.zIndex.Value = value; } }

        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            if (this.Align.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"align\": \"{0}\"", this.Align.ToString().ToLower());
            }
            // The colors are not null-checked, because they are created with the object. Each one
            // writes nothing until it is given a value.
            sbData.Append(this.BackgroundColor.Serialize("backgroundColor", sbData.Length == 0));
            sbData.Append(this.BorderColor.Serialize("borderColor", sbData.Length == 0));
            this.borderRadius.Serialize("borderRadius", ref sbData);
            this.borderWidth.Serialize("borderWidth", ref sbData);
            sbData.Append(this.Color.Serialize("color", sbData.Length == 0));
            this.crop.Serialize("crop", ref sbData);
            this.enabled.Serialize("enabled", ref sbData);
            this.format.Serialize("format", ref sbData);
            this.inside.Serialize("inside", ref sbData);
            if (this.Overflow.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"overflow\": \"{0}\"", this.Overflow.ToString().ToLower());
            }
            this.padding.Serialize("padding", ref sbData);
            this.rotation.Serialize("rotation", ref sbData);
            this.shadow.Serialize("shadow", ref sbData);
            sbData.Append(this.Style.Serialize(sbData.Length == 0));
            this.useHTML.Serialize("useHTML", ref sbData);
            if (this.VerticalAlign.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"verticalAlign\": \"{0}\"", this.VerticalAlign.ToString().ToLower());
            }
            this.x.Serialize("x", ref sbData);
            this.y.Serialize("y", ref sbData);
            this.zIndex.Serialize("zIndex", ref sbData);

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"dataLabels\": {");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Dial 
    /// <summary>
    /// Settings for a gauge needle. The color fields are null-checked, because they are not created
    /// by default.
    /// </summary>
    public class cDial
    {
        public cColor BackgroundColor;

        cDecimal baseLength = new cDecimal();
        public decimal? BaseLength { get { return this.baseLength.Value; } set { this.baseLength.Value = value; } }

        cDecimal baseWidth = new cDecimal();
        public decimal? BaseWidth { get { return this.baseWidth.Value; } set { this.baseWidth.Value = value; } }

        public cColor BorderColor;

        cDecimal borderWidth = new cDecimal();
        public decimal? BorderWidth { get { return this.borderWidth.Value; } set { this.borderWidth.Value = value; } }

        cDecimal radius = new cDecimal();
        public decimal? Radius { get { return this.radius.Value; } set { this.radius.Value = value; } }

        cDecimal rearLength = new cDecimal();
        public decimal? RearLength { get { return this.rearLength.Value; } set { this.rearLength.Value = value; } }

        cDecimal topWidth = new cDecimal();
        public decimal? TopWidth { get { return this.topWidth.Value; } set { this.topWidth.Value = value; } }

        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            if (this.BackgroundColor != null) sbData.Append(this.BackgroundColor.Serialize("backgroundColor", sbData.Length == 0));
            this.baseLength.Serialize("baseLength", ref sbData);
            this.baseWidth.Serialize("baseWidth", ref sbData);
            if (this.BorderColor != null) sbData.Append(this.BorderColor.Serialize("borderColor", sbData.Length == 0));
            this.borderWidth.Serialize("borderWidth", ref sbData);
            this.radius.Serialize("radius", ref sbData);
            this.rearLength.Serialize("rearLength", ref sbData);
            this.topWidth.Serialize("topWidth", ref sbData);

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"dial\": { ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Pivot
    /// <summary>
    /// Settings for the gauge pivot. Both colors start as empty objects and are written only once
    /// set.
    /// </summary>
    public class cPivot
    {
        public cColor BackgroundColor = new cColor();

        public cColor BorderColor = new cColor();

        cDecimal borderWidth = new cDecimal();
        public decimal? BorderWidth { get { return this.borderWidth.Value; } set { this.borderWidth.Value = value; } }

        cDecimal radius = new cDecimal();
        public decimal? Radius { get { return this.radius.Value; } set { this.radius.Value = value; } }

        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            sbData.Append(this.BackgroundColor.Serialize("backgroundColor", sbData.Length == 0));
            sbData.Append(this.BorderColor.Serialize("borderColor", sbData.Length == 0));
            this.borderWidth.Serialize("borderWidth", ref sbData);
            this.radius.Serialize("radius", ref sbData);

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"pivot\": { ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Plot Options
    /// <summary>
    /// Groups plot options by series type. It writes "line", "gauge" and "series" objects inside
    /// "plotOptions", in that order, skipping any that are empty.
    /// </summary>
    public class cPlotOptions
    {
        public cPlotOptionsLine Line = new cPlotOptionsLine();
        public cPlotOptionsGauge Gauge = new cPlotOptionsGauge();
        public cPlotOptionsSeries Series = new cPlotOptionsSeries();

        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            sbData.Append(this.Line.Serialize(sbData.Length == 0));
            sbData.Append(this.Gauge.Serialize(sbData.Length == 0));
            sbData.Append(this.Series.Serialize(sbData.Length == 0));

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"plotOptions\": { ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Plot Options Line
    /// <summary>
    /// Plot options for line series. Color, NegativeColor and Tooltip are null until assigned,
    /// while DataLabels and Marker are created eagerly and write nothing until configured.
    /// </summary>
    public class cPlotOptionsLine
    {
        cBool allowPointSelect = new cBool();
        public bool? AllowPointSelect { get { return this.allowPointSelect.Value; } set { this.allowPointSelect.Value = value; } }

        cBool animation = new cBool();
        public bool? Animation { get { return this.animation.Value; } set { this.animation.Value = value; } }

        public cColor Color;

        cBool connectEnds = new cBool();
        public bool? ConnectEnds { get { return this.connectEnds.Value; } set { this.connectEnds.Value = value; } }

        cBool connectNulls = new cBool();
        public bool? ConnectNulls { get { return this.connectNulls.Value; } set { this.connectNulls.Value = value; } }

        cDecimal cropThreshold = new cDecimal();
        public decimal? CropThreshold { get { return this.cropThreshold.Value; } set { this.cropThreshold.Value = value; } }

        cString cursor = new cString();
        public string Cursor { get { return this.cursor.Value; } set { this.cursor.Value = value; } }

        public eDashStyle? DashStyle;

        public cDataLabels DataLabels = new cDataLabels();

        cBool enableMouseTracking = new cBool();
        public bool? EnableMouseTracking { get { return this.enableMouseTracking.Value; } set { this.enableMouseTracking.Value = value; } }

        cDecimal lineWidth = new cDecimal();
        public decimal? LineWidth { get { return this.lineWidth.Value; } set { this.lineWidth.Value = value; } }

        cString linkedTo = new cString();
        public string LinkedTo { get { return this.linkedTo.Value; } set { this.linkedTo.Value = value; } }

        public cMarker Marker = new cMarker();

        public cColor NegativeColor;

        cDecimal pointInterval = new cDecimal();
        public decimal? PointInterval { get { return this.pointInterval.Value; } set { this.pointInterval.Value = value; } }

        public ePlacement? PointPlacement;

        cDecimal pointStart = new cDecimal();
        public decimal? PointStart { get { return this.pointStart.Value; } set { this.pointStart.Value = value; } }

        cBool selected = new cBool();
        public bool? Selected { get { return this.selected.Value; } set { this.selected.Value = value; } }

        cBool shadow = new cBool();
        public bool? Shadow { get { return this.shadow.Value; } set { this.shadow.Value = value; } }

        cBool showCheckbox = new cBool();
        public bool? ShowCheckbox { get { return this.showCheckbox.Value; } set { this.showCheckbox.Value = value; } }

        cBool showInLegend = new cBool();
        public bool? ShowInLegend { get { return this.showInLegend.Value; } set { this.showInLegend.Value = value; } }

        public eStacking? Stacking;

        public eStep? Step;

        cBool stickyTracking = new cBool();
        public bool? StickyTracking { get { return this.stickyTracking.Value; } set { this.stickyTracking.Value = value; } }

        cDecimal threshold = new cDecimal();
        public decimal? Threshold { get { return this.threshold.Value; } set { this.threshold.Value = value; } }

        public cTooltip Tooltip;

        cDecimal turboThreshold = new cDecimal();
        public decimal? TurboThreshold { get { return this.turboThreshold.Value; } set { this.turboThreshold.Value = value; } }

        cBool visible = new cBool();
        public bool? Visible { get { return this.visible.Value; } set { this.visible.Value = value; } }

        /// <summary>
        /// Writes the set keys in a fixed order and wraps them as "line": { ... }. Each nested
        /// object is told whether it comes first from the running buffer length.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            this.allowPointSelect.Serialize("allowPointSelect", ref sbData);
            this.animation.Serialize("animation", ref sbData);
            if (this.Color != null) sbData.Append(this.Color.Serialize("color", sbData.Length == 0));
            this.connectEnds.Serialize("connectEnds", ref sbData);
            this.connectNulls.Serialize("connectNulls", ref sbData);
            this.cropThreshold.Serialize("cropThreshold", ref sbData);
            this.cursor.Serialize("cursor", ref sbData);
            if (this.DashStyle.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"dashStyle\": \"{0}\"", this.DashStyle.ToString().ToLower());
            }
            sbData.Append(this.DataLabels.Serialize(sbData.Length == 0));
            this.enableMouseTracking.Serialize("enableMouseTracking", ref sbData);
            this.lineWidth.Serialize("lineWidth", ref sbData);
            this.linkedTo.Serialize("linkedTo", ref sbData);
            sbData.Append(this.Marker.Serialize(sbData.Length == 0));
            if (this.NegativeColor != null) sbData.Append(this.NegativeColor.Serialize("negativeColor", sbData.Length == 0));
            this.pointInterval.Serialize("pointInterval", ref sbData);
            if (this.PointPlacement.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"pointPlacement\": \"{0}\"", this.PointPlacement.ToString().ToLower());
            }
            this.pointStart.Serialize("pointStart", ref sbData);
            this.selected.Serialize("selected", ref sbData);
            this.shadow.Serialize("shadow", ref sbData);
            this.showCheckbox.Serialize("showCheckBox", ref sbData);
            this.showInLegend.Serialize("showInLegend", ref sbData);
            if (this.Stacking.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"stacking\": \"{0}\"", this.Stacking.ToString().ToLower());
            }
            if (this.Step.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"step\": \"{0}\"", this.Step.ToString().ToLower());
            }
            this.stickyTracking.Serialize("stickyTracking", ref sbData);
            this.threshold.Serialize("threshold", ref sbData);
            // A tooltip is written here only when one was assigned. This differs from
            // cPlotOptionsGauge, which creates its own tooltip up front.
            if (this.Tooltip != null) sbData.Append(this.Tooltip.Serialize(sbData.Length == 0));
            this.turboThreshold.Serialize("turboThreshold", ref sbData);
            this.visible.Serialize("visible", ref sbData);

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"line\": { ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Plot Options Gauge
    /// <summary>
    /// Plot options for gauge series, including the dial and pivot objects. All its sub-objects
    /// except the colors are created eagerly.
    /// </summary>
    public class cPlotOptionsGauge
    {
        cBool animation = new cBool();
        public bool? Animation { get { return this.animation.Value; } set { this.animation.Value = value; } }

        public cColor Color;

        cString cursor = new cString();
        public string Cursor { get { return this.cursor.Value; } set { this.cursor.Value = value; } }

        public cDataLabels DataLabels = new cDataLabels();

        public cDial Dial = new cDial();

        cBool enableMouseTracking = new cBool();
        public bool? EnableMouseTracking { get { return this.enableMouseTracking.Value; } set { this.enableMouseTracking.Value = value; } }

        cString linkedTo = new cString();
        public string LinkedTo { get { return this.linkedTo.Value; } set { this.linkedTo.Value = value; } }

        public cColor NegativeColor;

        cBool overshoot = new cBool();
        public bool? Overshoot { get { return this.overshoot.Value; } set { this.overshoot.Value = value; } }

        public cPivot Pivot = new cPivot();

        cBool selected = new cBool();
        public bool? Selected { get { return this.selected.Value; } set { this.selected.Value = value; } }

        cBool showCheckbox = new cBool();
        public bool? ShowCheckbox { get { return this.showCheckbox.Value; } set { this.showCheckbox.Value = value; } }

        cBool showInLegend = new cBool();
        public bool? ShowInLegend { get { return this.showInLegend.Value; } set { this.showInLegend.Value = value; } }

        cBool stickyTracking = new cBool();
        public bool? StickyTracking { get { return this.stickyTracking.Value; } set { this.stickyTracking.Value = value; } }

        cDecimal threshold = new cDecimal();
        public decimal? Threshold { get { return this.threshold.Value; } set { this.threshold.Value = value; } }

        public cTooltip Tooltip = new cTooltip();

        cBool visible = new cBool();
        public bool? Visible { get { return this.visible.Value; } set { this.visible.Value = value; } }

        cBool wrap = new cBool();
        public bool? Wrap { get { return this.wrap.Value; } set { this.wrap.Value = value; } }

        /// <summary>
        /// Writes the set gauge options under "gauge". The dial, pivot, data labels and tooltip
        /// each write nothing until one of their settings is given.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            this.animation.Serialize("animation", ref sbData);
            if (this.Color != null) sbData.Append(this.Color.Serialize("color", sbData.Length == 0));
            this.cursor.Serialize("cursor", ref sbData);
            sbData.Append(this.DataLabels.Serialize(sbData.Length == 0));
            sbData.Append(this.Dial.Serialize(sbData.Length == 0));
            this.enableMouseTracking.Serialize("enableMouseTracking", ref sbData);
            this.linkedTo.Serialize("linkedTo", ref sbData);
            if (this.NegativeColor != null) sbData.Append(this.NegativeColor.Serialize("negativeColor", sbData.Length == 0));
            this.overshoot.Serialize("overshoot", ref sbData);
            sbData.Append(this.Pivot.Serialize(sbData.Length == 0));
            this.selected.Serialize("selected", ref sbData);
            this.showCheckbox.Serialize("showCheckBox", ref sbData);
            this.showInLegend.Serialize("showInLegend", ref sbData);
            this.stickyTracking.Serialize("stickyTracking", ref sbData);
            this.threshold.Serialize("threshold", ref sbData);
            // Not null-checked, because Tooltip is created with the object. Assigning null to it
            // would make this line throw.
            sbData.Append(this.Tooltip.Serialize(sbData.Length == 0));
            this.visible.Serialize("visible", ref sbData);
            this.wrap.Serialize("wrap", ref sbData);

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"gauge\": { ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Plot Options Series
    /// <summary>
    /// Plot options applied to all series types. Its fields mirror cPlotOptionsLine, but the output
    /// goes under the "series" key inside plotOptions.
    /// </summary>
    public class cPlotOptionsSeries
    {
        cBool allowPointSelect = new cBool();
        public bool? AllowPointSelect { get { return this.allowPointSelect.Value; } set { this.allowPointSelect.Value = value; } }

        cBool animation = new cBool();
        public bool? Animation { get { return this.animation.Value; } set { this.animation.Value = value; } }

        public cColor Color;

        cBool connectEnds = new cBool();
        public bool? ConnectEnds { get { return this.connectEnds.Value; } set { this.connectEnds.Value = value; } }

        cBool connectNulls = new cBool();
        public bool? ConnectNulls { get { return this.connectNulls.Value; } set { this.connectNulls.Value = value; } }

        cDecimal cropThreshold = new cDecimal();
        public decimal? CropThreshold { get { return this.cropThreshold.Value; } set { this.cropThreshold.Value = value; } }

        cString cursor = new cString();
        public string Cursor { get { return this.cursor.Value; } set { this.cursor.Value = value; } }

        public eDashStyle? DashStyle;

        public cDataLabels DataLabels = new cDataLabels();

        cBool enableMouseTracking = new cBool();
        public bool? EnableMouseTracking { get { return this.enableMouseTracking.Value; } set { this.enableMouseTracking.Value = value; } }

        cDecimal lineWidth = new cDecimal();
        public decimal? LineWidth { get { return this.lineWidth.Value; } set { this.lineWidth.Value = value; } }

        cString linkedTo = new cString();
        public string LinkedTo { get { return this.linkedTo.Value; } set { this.linkedTo.Value = value; } }

        public cMarker Marker = new cMarker();

        public cColor NegativeColor;

        cDecimal pointInterval = new cDecimal();
        public decimal? PointInterval { get { return this.pointInterval.Value; } set { this.pointInterval.Value = value; } }

        public ePlacement? PointPlacement;

        cDecimal pointStart = new cDecimal();
        public decimal? PointStart { get { return this.pointStart.Value; } set { this.pointStart.Value = value; } }

        cBool selected = new cBool();
        public bool? Selected { get { return this.selected.Value; } set { this.selected.Value = value; } }

        cBool shadow = new cBool();
        public bool? Shadow { get { return this.shadow.Value; } set { this.shadow.Value = value; } }

        cBool showCheckbox = new cBool();
        public bool? ShowCheckbox { get { return this.showCheckbox.Value; } set { this.showCheckbox.Value = value; } }

        cBool showInLegend = new cBool();
        public bool? ShowInLegend { get { return this.showInLegend.Value; } set { this.showInLegend.Value = value; } }

        public eStacking? Stacking;

        public eStep? Step;

        cBool stickyTracking = new cBool();
        public bool? StickyTracking { get { return this.stickyTracking.Value; } set { this.stickyTracking.Value = value; } }

        cDecimal threshold = new cDecimal();
        public decimal? Threshold { get { return this.threshold.Value; } set { this.threshold.Value = value; } }

        public cTooltip Tooltip;

        cDecimal turboThreshold = new cDecimal();
        public decimal? TurboThreshold { get { return this.turboThreshold.Value; } set { this.turboThreshold.Value = value; } }

        cBool visible = new cBool();
        public bool? Visible { get { return this.visible.Value; } set { this.visible.Value = value; } }

        /// <summary>
        /// Same order and rules as the line options. Only the wrapping key differs.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            this.allowPointSelect.Serialize("allowPointSelect", ref sbData);
            this.animation.Serialize("animation", ref sbData);
            if (this.Color != null) sbData.Append(this.Color.Serialize("color", sbData.Length == 0));
            this.connectEnds.Serialize("connectEnds", ref sbData);
            this.connectNulls.Serialize("connectNulls", ref sbData);
            this.cropThreshold.Serialize("cropThreshold", ref sbData);
            this.cursor.Serialize("cursor", ref sbData);
            if (this.DashStyle.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"dashStyle\": \"{0}\"", this.DashStyle.ToString().ToLower());
            }
            sbData.Append(this.DataLabels.Serialize(sbData.Length == 0));
            this.enableMouseTracking.Serialize("enableMouseTracking", ref sbData);
            this.lineWidth.Serialize("lineWidth", ref sbData);
            this.linkedTo.Serialize("linkedTo", ref sbData);
            sbData.Append(this.Marker.Serialize(sbData.Length == 0));
            if (this.NegativeColor != null) sbData.Append(this.NegativeColor.Serialize("negativeColor", sbData.Length == 0));
            this.pointInterval.Serialize("pointInterval", ref sbData);
            if (this.PointPlacement.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"pointPlacement\": \"{0}\"", this.PointPlacement.ToString().ToLower());
            }
            this.pointStart.Serialize("pointStart", ref sbData);
            this.selected.Serialize("selected", ref sbData);
            this.shadow.Serialize("shadow", ref sbData);
            this.showCheckbox.Serialize("showCheckBox", ref sbData);
            this.showInLegend.Serialize("showInLegend", ref sbData);
            if (this.Stacking.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"stacking\": \"{0}\"", this.Stacking.ToString().ToLower());
            }
            if (this.Step.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"step\": \"{0}\"", this.Step.ToString().ToLower());
            }
            this.stickyTracking.Serialize("stickyTracking", ref sbData);
            this.threshold.Serialize("threshold", ref sbData);
            if (this.Tooltip != null) sbData.Append(this.Tooltip.Serialize(sbData.Length == 0));
            this.turboThreshold.Serialize("turboThreshold", ref sbData);
            this.visible.Serialize("visible", ref sbData);

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"series\": { ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Chart
    /// <summary>
    /// Chart-level settings. Unlike most sections, this one is always written, because Type is a
    /// non-nullable enum that is written unconditionally.
    /// </summary>
    public class cChart
    {
        /// <summary>
        /// Defaults to Line. Setting Default here writes "type": "default", because nothing in this
        /// class skips that value.
        /// </summary>
        public eChartType Type = eChartType.Line;

        cString renderTo = new cString();
        public string RenderTo { get { return this.renderTo.Value; } set { this.renderTo.Value = value; } }

        cBool alignTicks = new cBool();
        public bool? AlignTicks { get { return this.alignTicks.Value; } set { this.alignTicks.Value = value; } }

        cBool animation = new cBool();
        public bool? Animation { get { return this.animation.Value; } set { this.animation.Value = value; } }

        public cColor BackgroundColor = new cColor();

        public cColor BorderColor = new cColor();

        cDecimal borderRadius = new cDecimal();
        public decimal? BorderRadius { get { return this.borderRadius.Value; } set { this.borderRadius.Value = value; } }

        cDecimal borderWidth = new cDecimal();
        public decimal? BorderWidth { get { return this.borderWidth.Value; } set { this.borderWidth.Value = value; } }

        cBool inverted = new cBool();
        public bool? Inverted { get { return this.inverted.Value; } set { this.inverted.Value = value; } }

        cDecimal marginTop = new cDecimal();
        public decimal? MarginTop { get { return this.marginTop.Value; } set { this.marginTop.Value = value; } }

        cDecimal marginRight = new cDecimal();
        public decimal? MarginRight { get { return this.marginRight.Value; } set { this.marginRight.Value = value; } }

        cDecimal marginBottom = new cDecimal();
        public decimal? MarginBottom { get { return this.marginBottom.Value; } set { this.marginBottom.Value = value; } }

        cDecimal marginLeft = new cDecimal();
        public decimal? MarginLeft { get { return this.marginLeft.Value; } set { this.marginLeft.Value = value; } }

        cDecimal spacingTop = new cDecimal();
        public decimal? SpacingTop { get { return this.spacingTop.Value; } set { this.spacingTop.Value = value; } }

        cDecimal spacingRight = new cDecimal();
        public decimal? SpacingRight { get { return this.spacingRight.Value; } set { this.spacingRight.Value = value; } }

        cDecimal spacingBottom = new cDecimal();
        public decimal? SpacingBottom { get { return this.spacingBottom.Value; } set { this.spacingBottom.Value = value; } }

        cDecimal spacingLeft = new cDecimal();
        public decimal? SpacingLeft { get { return this.spacingLeft.Value; } set { this.spacingLeft.Value = value; } }

        cDecimal width = new cDecimal();
        public decimal? Width { get { return this.width.Value; } set { this.width.Value = value; } }

        cDecimal height = new cDecimal();
        public decimal? Height { get { return this.height.Value; } set { this.height.Value = value; } }

        public cChart() { }
        public cChart(eChartType Type)
        {
            this.Type = Type;
        }

        /// <summary>
        /// The opening "type" key guarantees that the buffer is never empty after it. All later
        /// settings are therefore appended with a ", " prefix.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            if (!first) sbData.Append(", ");
            sbData.Append("\"chart\": ");
            sbData.Append("{");
            // For example, eChartType.AreaSpline is written as "type": "areaspline".
            sbData.AppendFormat("\"type\": \"{0}\"", Type.ToString().ToLower());
            this.renderTo.Serialize("renderTo", ref sbData);
            this.alignTicks.Serialize("alignTicks", ref sbData);
            this.animation.Serialize("animation", ref sbData);
            // The fixed first=false is correct because "type" always comes before it. An empty
            // color returns an empty string, so no stray comma appears.
            sbData.Append(this.BackgroundColor.Serialize("backgroundColor", false));
            sbData.Append(this.BorderColor.Serialize("borderColor", false));
            this.borderRadius.Serialize("borderRadius", ref sbData);
            this.borderWidth.Serialize("borderWidth", ref sbData);
            this.inverted.Serialize("inverted", ref sbData);
            this.marginTop.Serialize("marginTop", ref sbData);
            this.marginRight.Serialize("marginRight", ref sbData);
            this.marginBottom.Serialize("marginBottom", ref sbData);
            this.marginLeft.Serialize("marginLeft", ref sbData);
            this.spacingTop.Serialize("spacingTop", ref sbData);
            this.spacingRight.Serialize("spacingRight", ref sbData);
            this.spacingBottom.Serialize("spacingBottom", ref sbData);
            this.spacingLeft.Serialize("spacingLeft", ref sbData);
            this.width.Serialize("width", ref sbData);
            this.height.Serialize("height", ref sbData);
            sbData.Append("}");

            return sbData.ToString();
        }
    }
    #endregion

    #region State
    /// <summary>
    /// The marker style for one interaction state. The same shape is used for both hover and
    /// select, and the key is supplied by the caller.
    /// </summary>
    public class cState
    {
        cBool enabled = new cBool();
        public bool? Enabled { get { return this.enabled.Value; } set { this.enabled.Value = value; } }

        public cColor FillColor;

        public cColor LineColor;

        cDecimal lineWidth = new cDecimal();
        public decimal? LineWidth { get { return this.lineWidth.Value; } set { this.lineWidth.Value = value; } }

        cDecimal radius = new cDecimal();
        public decimal? Radius { get { return this.radius.Value; } set { this.radius.Value = value; } }

        /// <summary>
        /// Writes the set keys under the FieldName passed in, such as "hover", or nothing when none
        /// is set.
        /// </summary>
        public string Serialize(string FieldName, bool first)
        {
            StringBuilder sbData = new StringBuilder();

            this.enabled.Serialize("enabled", ref sbData);
            if (this.FillColor != null) sbData.Append(this.FillColor.Serialize("fillColor", sbData.Length == 0));
            if (this.LineColor != null) sbData.Append(this.LineColor.Serialize("lineColor", sbData.Length == 0));
            this.lineWidth.Serialize("lineWidth", ref sbData);
            this.radius.Serialize("radius", ref sbData);

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"" + FieldName + "\": { ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region States
    /// <summary>
    /// Holds the hover and select states of a marker. The "states" object is written only if at
    /// least one of them produces output.
    /// </summary>
    public class cStates
    {
        public cState Hover = new cState();
        public cState Select = new cState();

        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            sbData.Append(this.Hover.Serialize("hover", sbData.Length == 0));
            sbData.Append(this.Select.Serialize("select", sbData.Length == 0));

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"states\": { ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Marker
    /// <summary>
    /// Point marker settings, used by plot options and by individual data points. The nested States
    /// object is created eagerly.
    /// </summary>
    public class cMarker
    {
        cBool enabled = new cBool();
        public bool? Enabled { get { return this.enabled.Value; } set { this.enabled.Value = value; } }

        public cColor FillColor;

        public cColor LineColor;

        cDecimal lineWidth = new cDecimal();
        public decimal? LineWidth { get { return this.lineWidth.Value; } set { this.lineWidth.Value = value; } }

        public cStates States = new cStates();

        cDecimal radius = new cDecimal();
        public decimal? Radius { get { return this.radius.Value; } set { this.radius.Value = value; } }

        public eSymbol? Symbol;

        /// <summary>
        /// Writes the set keys under "marker". The symbol enum is lowered, so TriangleDown becomes
        /// "triangledown".
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            this.enabled.Serialize("enabled", ref sbData);
            if (this.FillColor != null) sbData.Append(this.FillColor.Serialize("fillColor", sbData.Length == 0));
            if (this.LineColor != null) sbData.Append(this.LineColor.Serialize("lineColor", sbData.Length == 0));
            this.lineWidth.Serialize("lineWidth", ref sbData);
            sbData.Append(this.States.Serialize(sbData.Length == 0));
            this.radius.Serialize("radius", ref sbData);
            if (this.Symbol.HasValue)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"symbol\": \"{0}\"", this.Symbol.ToString().ToLower());
            }

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"marker\": { ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Data Value
    /// <summary>
    /// A single data point written as an object. X may be a DateTime, a number or text, while Y is
    /// a nullable decimal.
    /// </summary>
    public class cDataValue
    {
        public cColor Color;

        public cDataLabels DataLabels = new cDataLabels();

        cString id = new cString();
        public string ID { get { return this.id.Value; } set { this.id.Value = value; } }

        cInt legendIndex = new cInt();
        public int? LegendIndex { get { return this.legendIndex.Value; } set { this.legendIndex.Value = value; } }

        public cMarker Marker = new cMarker();

        cString name = new cString();
        public string Name { get { return this.name.Value; } set { this.name.Value = value; } }

        cBool sliced = new cBool();
        public bool? Sliced { get { return this.sliced.Value; } set { this.sliced.Value = value; } }

        /// <summary>
        /// An object so that one point type can serve date, numeric and category axes. How it is
        /// written depends on its runtime type.
        /// </summary>
        public object X;

        cDecimal y = new cDecimal();
        public decimal? Y { get { return this.y.Value; } set { this.y.Value = value; } }

        /// <summary>
        /// Copies each field from the given point. DataLabels, Marker and Color are class
        /// references, so afterwards both points share the same instances, and a change to one is
        /// seen through the other.
        /// </summary>
        public void Clone(cDataValue DataValue)
        {
            this.Color = DataValue.Color;
            this.DataLabels = DataValue.DataLabels;
            this.ID = DataValue.ID;
            this.LegendIndex = DataValue.LegendIndex;
            this.Marker = DataValue.Marker;
            this.Name = DataValue.Name;
            this.Sliced = DataValue.Sliced;
            this.X = DataValue.X;
            this.Y = DataValue.Y;
        }

        /// <summary>
        /// Builds the point object from whichever parts are set, then wraps it in bare braces. A
        /// point with nothing set yields an empty string.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();
            // Uses the single-argument overload, so the key is "color".
            if (this.Color != null) sbData.Append(this.Color.Serialize(sbData.Length == 0));
            sbData.Append(this.DataLabels.Serialize(sbData.Length == 0));
            this.id.Serialize("id", ref sbData);
            this.legendIndex.Serialize("legendIndex", ref sbData);
            sbData.Append(this.Marker.Serialize(sbData.Length == 0));
            this.name.Serialize("name", ref sbData);
            this.sliced.Serialize("sliced", ref sbData);
            if (this.X != null)
            {
                if (sbData.Length > 0) sbData.Append(",");
                // Uses the same Date.UTC form as plot line values, with the month reduced by one
                // and the time of day dropped. Numbers are written bare, and other objects are
                // written as escaped strings. The separator before "x" is "," with no space, which
                // is only a cosmetic difference.
                if (this.X is DateTime)
                {
                    sbData.AppendFormat("\"x\" : Date.UTC({0}, {1}, {2})",
                            ((DateTime)this.X).Year,
                            ((DateTime)this.X).Month - 1,
                            ((DateTime)this.X).Day
                    );
                }
                else if (IsNumber(this.X)) sbData.AppendFormat("\"x\" : {0}", this.X.ToString().Replace(",", "."));
                else sbData.AppendFormat("\"x\" : \"{0}\"", Encode(this.X.ToString()));
            }
            this.y.Serialize("y", ref sbData);

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "{");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Data
    /// <summary>
    /// The ordered points of one series, written as a "data" array.
    /// </summary>
    public class cData
    {
        List<cDataValue> List = new List<cDataValue>();

        public void Add(cDataValue DataValue)
        {
            this.List.Add(DataValue);
        }
        /// <summary>
        /// Shortcut for a point that has only a Y value.
        /// </summary>
        public void Add(decimal Y)
        {
            this.Add(new cDataValue() { Y = Y });
        }
        /// <summary>
        /// Shortcut for a named point, as used for pie-style slices.
        /// </summary>
        public void Add(string Name, decimal Y)
        {
            this.Add(new cDataValue() { Name = Name, Y = Y });
        }
        /// <summary>
        /// Updates the first existing point whose X equals the new point's X, or appends the new
        /// point when there is no match.
        /// </summary>
        public void ReplaceOrAdd(cDataValue DataValue)
        {
            // object.Equals compares boxed values, so two DateTime values at the same instant
            // match. If DataValue.X is null, it matches the first point whose X is also null. Only
            // the first match is updated, so duplicate X values beyond it stay unchanged.
            var current = List.Where(dv => object.Equals(dv.X, DataValue.X)).FirstOrDefault();
            if (current != null)
                current.Clone(DataValue);
            else
            {
                this.Add(DataValue);
            }
        }
        /// <summary>
        /// Number of points added so far, duplicates included.
        /// </summary>
        public int Count()
        {
            return List.Count();
        }

        /// <summary>
        /// Writes "data": [{...}, {...}]. It returns nothing when the list is empty or when every
        /// point serializes to an empty string.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            foreach (var DataValue in List)
            {
                // The first flag comes from the buffer length rather than from the loop position,
                // so points that produce nothing never cause a stray comma.
                sbData.Append(DataValue.Serialize(sbData.Length == 0));
            }
            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"data\": [");
                sbData.Append("]");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }

    }
    #endregion

    #region Serie
    /// <summary>
    /// One series: its data, naming, axis links and per-series tooltip and labels. It is written as
    /// an anonymous object inside the "series" array.
    /// </summary>
    public class cSerie
    {
        /// <summary>
        /// Left at its default of Default unless a value is set, and Default suppresses the "type"
        /// key. The series then takes its type from the chart.
        /// </summary>
        public eChartType ChartType;

        cString name = new cString();
        public string Name { get { return this.name.Value; } set { this.name.Value = value; } }

        public cData Data = new cData();

        cString id = new cString();
        public string ID { get { return this.id.Value; } set { this.id.Value = value; } }

        cInt index = new cInt();
        public int? Index { get { return this.index.Value; } set { this.index.Value = value; } }

        cInt legendIndex = new cInt();
        public int? LegendIndex { get { return this.legendIndex.Value; } set { this.legendIndex.Value = value; } }

        public cTooltip Tooltip = new cTooltip();

        public cDataLabels DataLabels = new cDataLabels();

        public eDashStyle? DashStyle;

        cInt xAxis = new cInt();
        public int? XAxis { get { return this.xAxis.Value; } set { this.xAxis.Value = value; } }

        cInt yAxis = new cInt();
        public int? YAxis { get { return this.yAxis.Value; } set { this.yAxis.Value = value; } }

        cInt zIndex = new cInt();
        public int? ZIndex { get { return this.zIndex.Value; } set { this.zIndex.Value = value; } }

        public cColor FillColor = new cColor();

        cBool enableMouseTracking = new cBool();
        public bool? EnableMouseTracking { get { return this.enableMouseTracking.Value; } set { this.enableMouseTracking.Value = value; } }

        public cSerie() { }
        public cSerie(string Name)
        {
            this.Name = Name;
        }

        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            // The buffer is always empty at this point, so the separator check is a no-op. It
            // keeps this block in the same form as the others.
            if (this.ChartType != eChartType.Default)
            {
                if (sbData.Length > 0) sbData.Append(", ");
                sbData.AppendFormat("\"type\": \"{0}\"", this.ChartType.ToString().ToLower());
            }
            this.name.Serialize("name", ref sbData);
            sbData.Append(this.Data.Serialize(sbData.Length == 0));
            this.id.Serialize("id", ref sbData);
            this.index.Serialize("index", ref sbData);
            this.legendIndex.Serialize("legendIndex", ref sbData);
            sbData.Append(this.DataLabels.Serialize(sbData.Length == 0));
            sbData.Append(this.Tooltip.Serialize(sbData.Length == 0));
            // The separator is chosen inline from the buffer length instead of through a helper,
            // but the result is the same ", " prefix rule.
            if (this.DashStyle.HasValue) sbData.AppendFormat("{0}\"dashStyle\" : \"{1}\"", sbData.Length > 0 ? ", " : "", this.DashStyle.ToString().ToLower());
            this.xAxis.Serialize("xAxis", ref sbData);
            this.yAxis.Serialize("yAxis", ref sbData);
            this.zIndex.Serialize("zIndex", ref sbData);

            // FillColor is created eagerly with an empty code. It is written as "color", the
            // default key of the single-argument overload, and only once it has been given a
            // value.
            sbData.Append(this.FillColor.Serialize(sbData.Length == 0));
            this.enableMouseTracking.Serialize("enableMouseTracking", ref sbData);

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "{");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Seria
    /// <summary>
    /// The ordered list of series. It is public, so callers may edit it directly as well as through
    /// Add.
    /// </summary>
    public class cSeries
    {
        public List<cSerie> List = new List<cSerie>();
        public void Add(cSerie Serie)
        {
            this.List.Add(Serie);
        }

        /// <summary>
        /// Always writes the "series" key, even with no entries, which gives "series": [].
        /// HighCharts.Serialize relies on this, together with the chart section, for non-empty
        /// output.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            // The outer separator is decided from first, while the items use their own local flag,
            // so items are separated only from each other.
            if (!first) sbData.Append(", ");
            sbData.Append("\"series\": [");
            bool localfirst = true;
            foreach (var serie in this.List)
            {
                sbData.Append(serie.Serialize(localfirst));
                localfirst = false;
            }
            sbData.Append("]");
            return sbData.ToString();
        }
    }
    #endregion

    #region Options Lang
    /// <summary>
    /// Localised interface texts, written under "lang". Month and symbol names are string arrays,
    /// and everything else is a single escaped string.
    /// </summary>
    public class cOptionsLang
    {
        cString contextButtonTitle = new cString();
        public string ContextButtonTitle { get { return this.contextButtonTitle.Value; } set { this.contextButtonTitle.Value = value; } }

        cString decimalPoint = new cString();
        public string DecimalPoint { get { return this.decimalPoint.Value; } set { this.decimalPoint.Value = value; } }

        cStringList months = new cStringList();
        /// <summary>
        /// Reading returns the live list inside the cStringList, so adding to it changes the
        /// output. Assigning replaces the list instance.
        /// </summary>
        public List<string> Months { get { return this.months.List; } set { this.months.List = value; } }

        cStringList numericSymbols = new cStringList();
        public List<string> NumericSymbols { get { return this.numericSymbols.List; } set { this.numericSymbols.List = value; } }

        cString resetZoom = new cString();
        public string ResetZoom { get { return this.resetZoom.Value; } set { this.resetZoom.Value = value; } }

        cString resetZoomTitle = new cString();
        public string ResetZoomTitle { get { return this.resetZoomTitle.Value; } set { this.resetZoomTitle.Value = value; } }

        cStringList shortMonths = new cStringList();
        public List<string> ShortMonths { get { return this.shortMonths.List; } set { this.shortMonths.List = value; } }

        cString thousandsSep = new cString();
        public string ThousandsSep { get { return this.thousandsSep.Value; } set { this.thousandsSep.Value = value; } }

        cString weekdays = new cString();
        public string Weekdays { get { return this.weekdays.Value; } set { this.weekdays.Value = value; } }

        cString printChart = new cString();
        public string PrintChart { get { return this.printChart.Value; } set { this.printChart.Value = value; } }

        cString downloadPNG = new cString();
        public string DownloadPNG { get { return this.downloadPNG.Value; } set { this.downloadPNG.Value = value; } }

        cString downloadJPEG = new cString();
        public string DownloadJPEG { get { return this.downloadJPEG.Value; } set { this.downloadJPEG.Value = value; } }

        cString downloadPDF = new cString();
        public string DownloadPDF { get { return this.downloadPDF.Value; } set { this.downloadPDF.Value = value; } }

        cString downloadSVG = new cString();
        public string DownloadSVG { get { return this.downloadSVG.Value; } set { this.downloadSVG.Value = value; } }

        /// <summary>
        /// Writes each set text in a fixed order. The list-valued entries are skipped when empty,
        /// and the block returns nothing when no text is set.
        /// </summary>
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            this.contextButtonTitle.Serialize("contextButtonTitle", ref sbData);
            this.decimalPoint.Serialize("decimalPoint", ref sbData);
            this.numericSymbols.Serialize("numericSymbols", ref sbData);
            this.months.Serialize("months", ref sbData);
            this.resetZoom.Serialize("resetZoom", ref sbData);
            this.resetZoomTitle.Serialize("resetZoomTitle", ref sbData);
            this.shortMonths.Serialize("shortMonths", ref sbData);
            this.thousandsSep.Serialize("thousandsSep", ref sbData);
            this.weekdays.Serialize("weekdays", ref sbData);
            this.printChart.Serialize("printChart", ref sbData);
            this.downloadPNG.Serialize("downloadPNG", ref sbData);
            this.downloadJPEG.Serialize("downloadJPEG", ref sbData);
            this.downloadPDF.Serialize("downloadPDF", ref sbData);
            this.downloadSVG.Serialize("downloadSVG", ref sbData);

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"lang\": { ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Options
    /// <summary>
    /// A wrapper for global options that are kept apart from the per-chart object. Its Serialize
    /// takes no first flag, because its output is not joined into HighCharts.Serialize.
    /// </summary>
    public class cOptions
    {
        public cOptionsLang Lang = new cOptionsLang();

        /// <summary>
        /// Produces {"lang": { ... }} when any language text is set, and an empty string otherwise.
        /// </summary>
        public string Serialize()
        {
            StringBuilder sbData = new StringBuilder();

            sbData.Append(this.Lang.Serialize(sbData.Length == 0));

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "{");
                sbData.Append("}");
            }

            return sbData.ToString();
        }

    }
    #endregion

    #region Exporting
    /// <summary>
    /// Switch for the export menu. It starts as false, like credits, so it is normally written as
    /// "exporting": { "enabled": false}.
    /// </summary>
    public class cExporting
    {
        cBool enabled = new cBool(false);
        public bool? Enabled { get { return this.enabled.Value; } set { this.enabled.Value = value; } }
        public string Serialize(bool first)
        {
            StringBuilder sbData = new StringBuilder();

            this.enabled.Serialize("enabled", ref sbData);

            if (sbData.Length > 0)
            {
                sbData.Insert(0, "\"exporting\": { ");
                sbData.Append("}");
                if (!first) sbData.Insert(0, ", ");
            }

            return sbData.ToString();
        }
    }
    #endregion

    #region Enumerations
    /// <summary>
    /// Axis types. They are written lowered, so Datetime becomes "datetime".
    /// </summary>
    public enum eAxisType
    {
        Linear,
        Logarithmic,
        Datetime,
        Category
    }
    /// <summary>
    /// Series and chart types, lowered on output. Default is the first member and so the zero
    /// value. cSerie skips it, while cChart writes it.
    /// </summary>
    public enum eChartType
    {
        Default,
        Line,
        Spline,
        Bar,
        Column,
        Gauge,
        Area,
        AreaSpline,
        Pie
    }
    /// <summary>
    /// Line dash patterns. Multi-word names lose their word breaks when lowered, so LongDashDot
    /// becomes "longdashdot".
    /// </summary>
    public enum eDashStyle
    {
        Solid,
        ShortDash,
        ShortDot,
        ShortDashDot,
        ShortDashDotDot,
        Dot,
        Dash,
        LongDash,
        DashDot,
        LongDashDot,
        LongDashDotDot
    }
    public enum eHorizontalAlign
    {
        Left,
        Center,
        Right
    }
    /// <summary>
    /// Selects the key, "xAxis" or "yAxis", in cAxisBase.Serialize. It is never written as a value
    /// itself.
    /// </summary>
    public enum eInternalAxisType
    {
        X,
        Y
    }
    public enum eInterpolation
    {
        Circle,
        Polygon
    }
    public enum eLayout
    {
        Horizontal,
        Vertical
    }
    /// <summary>
    /// Label overflow handling, written lowered as "justify" or "none".
    /// </summary>
    public enum eOverflow
    {
        Justify,
        None
    }
    /// <summary>
    /// Tick mark and point placement, written lowered as "on" or "between".
    /// </summary>
    public enum ePlacement
    {
        On,
        Between
    }
    /// <summary>
    /// Tick position relative to the axis line, written lowered as "outside" or "inside".
    /// </summary>
    public enum ePosition
    {
        Outside,
        Inside
    }
    /// <summary>
    /// Stacking mode, written lowered as "normal" or "percent".
    /// </summary>
    public enum eStacking
    {
        Normal,
        Percent
    }
    public enum eStep
    {
        Left,
        Center,
        Right
    }
    /// <summary>
    /// Marker shapes. TriangleDown is written as "triangledown" after lowering.
    /// </summary>
    public enum eSymbol
    {
        Circle,
        Square,
        Diamond,
        Triangle,
        TriangleDown
    }
    /// <summary>
    /// Vertical alignment, written lowered as "top", "middle" or "bottom".
    /// </summary>
    public enum eVerticalAlign
    {
        Top,
        Middle,
        Bottom
    }
    #endregion
}
