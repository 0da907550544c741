// A stand-in for Microsoft ReportViewer for WinForms (Microsoft.Reporting.WinForms), with only the members that
// BELNETEC.LORVORIX.PrintReports (BELNETEC.LORVORIX.PrintReports) calls. No .rdlc layout is read: a report is rendered as plain text, its
// parameters, then the rows of its data sources, then each loaded sub-report with the data sources that the
// SubreportProcessing handlers give it. Sub-reports get no parameters (those come from the layouts), so a handler
// that needs them fails and that sub-report is noted as not shown, as ReportViewer notes a failing sub-report.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Microsoft.Reporting.WinForms
{
    public enum DisplayMode { Normal, PrintLayout }

    public enum ZoomMode { FullPage, PageWidth, Percent }

    public sealed class Warning
    {
        public string Message { get; set; }
    }

    public class ReportDataSource
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public sealed class ReportDataSourceCollection : Collection<ReportDataSource> { }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values = new List<string> { value };
        }

        public string Name { get; set; }
        public IList<string> Values { get; private set; }
    }

    public sealed class ReportParameterInfo
    {
        public string Name { get; set; }
        public IList<string> Values { get; set; }
    }

    public sealed class ReportParameterInfoCollection : ReadOnlyCollection<ReportParameterInfo>
    {
        public ReportParameterInfoCollection(IList<ReportParameterInfo> list) : base(list) { }

        public ReportParameterInfo this[string name]
        {
            get { return this.FirstOrDefault(p => p.Name == name); }
        }
    }

    public class SubreportProcessingEventArgs : EventArgs
    {
        public SubreportProcessingEventArgs(string reportPath, ReportParameterInfoCollection parameters)
        {
            ReportPath = reportPath;
            Parameters = parameters;
            DataSources = new ReportDataSourceCollection();
        }

        public string ReportPath { get; private set; }
        public ReportParameterInfoCollection Parameters { get; private set; }
        public ReportDataSourceCollection DataSources { get; private set; }
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public class LocalReport
    {
        readonly List<string> subreports = new List<string>();
        readonly List<ReportParameter> parameters = new List<ReportParameter>();

        public LocalReport()
        {
            DataSources = new ReportDataSourceCollection();
        }

        public string ReportPath { get; set; }
        public string ReportEmbeddedResource { get; set; }
        public ReportDataSourceCollection DataSources { get; private set; }

        public event SubreportProcessingEventHandler SubreportProcessing;

        /// <summary>
        /// The reader is ignored in this stub, unlike ReportViewer, which loads the report layout
        /// from it. Rendering here never depends on a layout.
        /// </summary>
        public void LoadReportDefinition(TextReader report) { }

        /// <summary>
        /// Only the name is kept and the reader is ignored, unlike ReportViewer, which loads the
        /// sub-report layout. A name loaded twice is listed once, so its handler runs once per
        /// render.
        /// </summary>
        public void LoadSubreportDefinition(string reportName, TextReader report)
        {
            if (!subreports.Contains(reportName))
                subreports.Add(reportName);
        }

        /// <summary>
        /// Any name is accepted here, unlike ReportViewer, which throws when a parameter is not
        /// defined in the loaded report. A name set again replaces its earlier value and moves to
        /// the end of the rendered list.
        /// </summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter p in parameters)
            {
                this.parameters.RemoveAll(x => x.Name == p.Name);
                this.parameters.Add(p);
            }
        }

        /// <summary>"PDF" gives a plain PDF of the text; any other format gives the text in UTF-8.</summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            // deviceInfo is ignored, and no streams or warnings are returned, unlike ReportViewer,
            // which reads page settings from deviceInfo and can report rendering warnings.
            streams = new string[0];
            warnings = new Warning[0];
            string text = RenderText();
            bool pdf = string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase);
            mimeType = pdf ? "application/pdf" : "text/plain";
            encoding = pdf ? null : "utf-8";
            fileNameExtension = pdf ? "pdf" : "txt";
            return pdf ? Pdf(text.Split('\n')) : Encoding.UTF8.GetBytes(text);
        }

        internal string RenderText()
        {
            var sb = new StringBuilder();
            foreach (ReportParameter p in parameters)
                Line(sb, p.Name + ": " + string.Join(", ", p.Values));
            WriteSources(sb, DataSources, "");
            foreach (string name in subreports)
            {
                var e = new SubreportProcessingEventArgs(name, new ReportParameterInfoCollection(new List<ReportParameterInfo>()));
                try
                {
                    if (SubreportProcessing != null)
                        SubreportProcessing(this, e);
                }
                catch (Exception ex)
                {
                    Line(sb, "[" + name + "] not shown: " + ex.Message);
                    continue;
                }
                if (e.DataSources.Any(ds => Rows(ds.Value).Cast<object>().Any()))
                {
                    Line(sb, "[" + name + "]");
                    WriteSources(sb, e.DataSources, "  ");
                }
            }
            return sb.ToString();
        }

        static void Line(StringBuilder sb, string text)
        {
            sb.Append(text).Append("\r\n");
        }

        static void WriteSources(StringBuilder sb, IEnumerable<ReportDataSource> sources, string indent)
        {
            foreach (ReportDataSource ds in sources)
            {
                Line(sb, indent + ds.Name);
                foreach (object row in Rows(ds.Value))
                    WriteRow(sb, row, indent + "  ", new List<object>());
            }
        }

        static IEnumerable Rows(object value)
        {
            // A BindingSource lists its rows: none for a type, one for a single object.
            if (value is IEnumerable && !(value is string))
                return (IEnumerable)value;
            return value == null ? new object[0] : new[] { value };
        }

        static bool IsSimple(object v)
        {
            return v is string || v is DateTime || v is decimal || v is TimeSpan || v is Guid || v.GetType().IsPrimitive || v.GetType().IsEnum;
        }

        /// <summary>
        /// A row's public properties; objects and lists of the program's own types are written beneath, two levels
        /// deep, leaving out framework objects and the rows that contain them.
        /// </summary>
        static void WriteRow(StringBuilder sb, object row, string indent, List<object> path)
        {
            if (row == null || IsSimple(row))
            {
                Line(sb, indent + "- " + row);
                return;
            }
            Line(sb, indent + "-");
            path.Add(row);
            foreach (PropertyInfo p in row.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.GetIndexParameters().Length > 0 || p.PropertyType == typeof(byte[]))
                    continue;
                object v;
                try { v = p.GetValue(row, null); }
                catch { continue; }
                if (v == null || IsSimple(v))
                    Line(sb, indent + "  " + p.Name + ": " + v);
                else if (path.Count <= 2 && !path.Any(o => ReferenceEquals(o, v)))
                {
                    var items = Rows(v).Cast<object>().Where(i => i != null && !path.Any(o => ReferenceEquals(o, i)) && Own(i)).ToList();
                    if (items.Count == 0 && !(v is IEnumerable))
                        continue;
                    Line(sb, indent + "  " + p.Name + ":");
                    foreach (object item in items)
                        WriteRow(sb, item, indent + "    ", path);
                }
            }
            path.RemoveAt(path.Count - 1);
        }

        static bool Own(object v)
        {
            return IsSimple(v) || !(v.GetType().Namespace ?? "System").StartsWith("System");
        }

        /// <summary>A4 pages of Courier text, 66 lines each.</summary>
        static byte[] Pdf(string[] lines)
        {
            const int perPage = 66;
            int pages = Math.Max(1, (lines.Length + perPage - 1) / perPage);
            var objs = new List<string>();
            objs.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objs.Add("<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(0, pages).Select(i => (4 + 2 * i) + " 0 R")) + "] /Count " + pages + " >>");
            objs.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>");
            for (int i = 0; i < pages; i++)
            {
                var c = new StringBuilder("BT /F1 9 Tf 11 TL 40 800 Td\n");
                foreach (string l in lines.Skip(i * perPage).Take(perPage))
                    c.Append("(").Append(l.TrimEnd('\r').Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
                c.Append("ET");
                objs.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R >>");
                objs.Add("<< /Length " + c.Length + " >>\nstream\n" + c + "\nendstream");
            }
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objs.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objs[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objs.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int o in offsets)
                pdf.Append(o.ToString("0000000000")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objs.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            // Latin-1: one byte a character, so the offsets above are byte offsets.
            return Encoding.GetEncoding("iso-8859-1").GetBytes(pdf.ToString());
        }
    }
}
