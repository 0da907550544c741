// A stand-in for Microsoft ReportViewer for WinForms (Microsoft.Reporting.WinForms.ReportViewer), with only the
// members that BELNETEC.LORVORIX.PrintReports calls: it shows the LocalReport as plain text (see LocalReport.cs), which its Print button
// prints and its Export button saves as PDF or text.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        readonly TextBox view = new TextBox();
        readonly ToolStripButton print = new ToolStripButton("Print");
        readonly ToolStripButton export = new ToolStripButton("Export");
        bool showPrint = true, showExport = true;
        string[] printLines;
        int printed;

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            view.Multiline = true;
            view.ReadOnly = true;
            view.WordWrap = false;
            view.ScrollBars = ScrollBars.Both;
            view.Font = new Font(FontFamily.GenericMonospace, 9f);
            view.Dock = DockStyle.Fill;
            print.Click += (s, e) => Print();
            export.Click += (s, e) => Export();
            var bar = new ToolStrip();
            bar.Items.Add(print);
            bar.Items.Add(export);
            Controls.Add(view);
            Controls.Add(bar);
        }

        public LocalReport LocalReport { get; private set; }
        /// <summary>
        /// Stored but never applied in this stub, unlike ReportViewer, which zooms the view to it.
        /// </summary>
        public ZoomMode ZoomMode { get; set; }
        public DisplayMode DisplayMode { get; private set; }

        public bool ShowPrintButton
        {
            get { return showPrint; }
            set { showPrint = value; print.Available = value; }
        }

        public bool ShowExportButton
        {
            get { return showExport; }
            set { showExport = value; export.Available = value; }
        }

        /// <summary>
        /// Only records the mode, and the text view stays the same, unlike ReportViewer, which
        /// switches to a paged print preview.
        /// </summary>
        public void SetDisplayMode(DisplayMode mode)
        {
            DisplayMode = mode;
        }

        /// <summary>
        /// Renders at once on the calling thread, unlike ReportViewer, which processes the report
        /// in the background.
        /// </summary>
        public void RefreshReport()
        {
            view.Text = LocalReport.RenderText();
        }

        void Print()
        {
            using (var doc = new PrintDocument())
            using (var dialog = new PrintDialog { Document = doc })
            {
                printLines = view.Text.Split('\n');
                printed = 0;
                doc.PrintPage += PrintPage;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    doc.Print();
            }
        }

        void PrintPage(object sender, PrintPageEventArgs e)
        {
            float y = e.MarginBounds.Top, h = view.Font.GetHeight(e.Graphics);
            for (; printed < printLines.Length && y + h <= e.MarginBounds.Bottom; printed++, y += h)
                e.Graphics.DrawString(printLines[printed].TrimEnd('\r'), view.Font, Brushes.Black, e.MarginBounds.Left, y);
            e.HasMorePages = printed < printLines.Length;
        }

        void Export()
        {
            using (var dialog = new SaveFileDialog { Filter = "PDF|*.pdf|Text|*.txt" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                string mime, enc, ext;
                string[] streams;
                Warning[] warnings;
                File.WriteAllBytes(dialog.FileName, LocalReport.Render(dialog.FilterIndex == 1 ? "PDF" : "TEXT", null,
                    out mime, out enc, out ext, out streams, out warnings));
            }
        }
    }
}
