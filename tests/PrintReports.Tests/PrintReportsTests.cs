/*
 * Opens report viewer forms and an embedded viewer control for sample protocol reports, reads the
 * text of the first TextBox in each control tree and checks that record fields, data-source names
 * and sub-report sections appear in it. Show is the shared path: it shows the form, handles
 * pending messages, reads the viewer text and closes the form again. One test instead exports a
 * never-shown form to a PDF file and searches its bytes. The last one checks the audit-operations
 * viewer with an open start date.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.PrintReports;
using BELNETEC.LORVORIX.Protocol.Model;
using Xunit;

// Run under xvfb-run: the tests show the viewers.
public class PrintReportsTests
{
    /// <summary>
    /// Searches the control tree depth-first in Controls order and returns the Text of the first
    /// TextBox it meets, or null when the tree holds none.
    /// </summary>
    static string ViewerText(Control c)
    {
        foreach (Control child in c.Controls)
        {
            if (child is TextBox) return child.Text;
            string t = ViewerText(child);
            if (t != null) return t;
        }
        return null;
    }

    /// <summary>
    /// The message pump runs once after Show so the viewer can fill its text before it is read; the
    /// form is closed before returning, so no test leaves a window open.
    /// </summary>
    static string Show(Form form)
    {
        form.Show();
        Application.DoEvents();
        string text = ViewerText(form);
        form.Close();
        return text;
    }

    /// <summary>
    /// One species of 4321 kg, the number that the embedded-control and PDF tests look for in their
    /// output.
    /// </summary>
    static LandingReport Landing()
    {
        var r = new LandingReport { VesselName = "Estrela do Mar", SpeciesLanded = new List<Specie> { new Specie { WeightOfFishKg = 4321 } } };
        return r;
    }

    [Fact]
    public void OperationPreview_ShowsRecordFieldsUnderRegistryTitle()
    {
        var report = new DepartureReport { MasterName = "Joaquim Sardinha", VesselName = "Estrela do Mar" };
        var form = new ViewAndPrintReportsForm(report, false, true, false);
        string text = Show(form);
        // The window title must begin with "Registry ", and the text must hold the report type's
        // full name with underscores for dots and its fields as "Name: value" lines.
        Assert.StartsWith("Registry ", form.Text);
        Assert.Contains("BELNETEC_LORVORIX_Protocol_Model_DepartureReport", text);
        Assert.Contains("MasterName: Joaquim Sardinha", text);
        // the shared sub-report gets the report and the operation flag from the base viewer
        Assert.Contains("IsOperation: True", text);
    }

    [Fact]
    public void EmbeddedControl_ShowsSpeciesThroughTheirSubReport()
    {
        var control = new ViewAndPrintReportsControl();
        var form = new Form();
        form.Controls.Add(control);
        control.LoadControl(false, Landing(), true, true);
        string text = Show(form);
        // The weight is searched only after the sub-report marker, so a value printed elsewhere in
        // the text does not satisfy the test; the whole text is the failure message when the
        // marker is missing.
        int sub = text.IndexOf("[SubReportStockOperationSpecies]");
        Assert.True(sub >= 0, text);
        Assert.Contains("WeightOfFishKg: 4321", text.Substring(sub));
    }

    [Fact]
    public void FishingActivities_AreNumberedForTheirSubReports()
    {
        // Two activities with no ID set; the sub-report must list them numbered from zero, as ID 0
        // and ID 1.
        var report = new FishingActivityReport { FishingActivities = new List<FishingActivity> { new FishingActivity(), new FishingActivity() } };
        string text = Show(new ViewAndPrintReportsForm(report));
        // A missing marker makes IndexOf return -1 and Substring throw, which fails the test.
        string sub = text.Substring(text.IndexOf("[SubReportFishingActivities]"));
        Assert.Contains("ID: 0", sub);
        Assert.Contains("ID: 1", sub);
    }

    [Fact]
    public void ObserverPreview_ShowsTheObserversSpecies()
    {
        var report = new FishingActivityObserverReport { VesselName = "Estrela do Mar", CapturedSpecies = new List<Specie> { new Specie { WeightOfFishKg = 765 } },
            DiscardedSpecies = new List<Specie>(), UndersizeSpecies = new List<Specie>() };
        string text = Show(new ViewAndPrintReportsForm(report));
        Assert.Single(Regex.Matches(text, "BELNETEC_LORVORIX_Protocol_Model_FishingActivityObserverReport").Cast<Match>()); // its data source, loaded once
        Assert.Contains("WeightOfFishKg: 765", text);
    }

    [Fact]
    public void MARAndProductionPreviews_ShowTheirEntriesAndSpecies()
    {
        var mar = new MARReport { MARs = new List<BELNETEC.LORVORIX.Protocol.Model.Operations.MAR> { new BELNETEC.LORVORIX.Protocol.Model.Operations.MAR { Code = "MAR-Q7", Quantity = 3 } } };
        string text = Show(new ViewAndPrintReportsForm(mar, false, true, false));
        // The MAR entry's code must appear in or after the section named for the MAR type, not
        // only before it.
        Assert.Contains("Code: MAR-Q7", text.Substring(text.IndexOf("BELNETEC_LORVORIX_Protocol_Model_Operations_MAR")));
        var production = new ProductionReport { SpeciesLanded = new List<Specie> { new Specie { WeightOfFishKg = 2468 } } };
        text = Show(new ViewAndPrintReportsForm(production, false, true, false));
        Assert.Contains("WeightOfFishKg: 2468", text.Substring(text.IndexOf("[SubReportStockOperationSpecies]")));
    }

    [Fact]
    public void ExportReportToPDF_WritesTheReportOfAFormNeverShown()
    {
        // A fixed name in the temp folder; the file is read back whole and deleted before any
        // assertion runs.
        string path = Path.Combine(Path.GetTempPath(), "lorvorix-export-test.pdf");
        new ViewAndPrintReportsForm(Landing(), true, false, false).ExportReportToPDF(path);
        // ISO-8859-1 maps every byte to exactly one character, so the binary PDF can be searched
        // as a string with no decoding failure; the field text must therefore lie in it
        // uncompressed.
        string pdf = Encoding.GetEncoding("iso-8859-1").GetString(File.ReadAllBytes(path));
        File.Delete(path);
        Assert.StartsWith("%PDF", pdf);
        Assert.Contains("VesselName: Estrela do Mar", pdf);
        Assert.Contains("WeightOfFishKg: 4321", pdf);
    }

    [Fact]
    public void ExportReportToPDF_ReportTypeWithoutLayout_Throws()
    {
        // Exporting a CommunicationTestReport must throw NotImplementedException; the form is
        // built but never shown.
        var form = new ViewAndPrintReportsForm(new CommunicationTestReport());
        Assert.Throws<NotImplementedException>(() => form.ExportReportToPDF(Path.Combine(Path.GetTempPath(), "lorvorix-none.pdf")));
    }

    [Fact]
    public void AuditOperationsView_ListsTheGivenOperationsAndOpenPeriod()
    {
        var ops = new List<AuditOperation>
        {
            new AuditOperation { Code = AuditOperationCode.UserLogin, Date = new DateTime(2026, 3, 1, 10, 0, 0) },
            new AuditOperation { Code = AuditOperationCode.UserLogout, Date = new DateTime(2026, 3, 2, 11, 0, 0) },
        };
        // DateTime.MinValue as the start date must print as "- - -", while the end date prints as
        // an ordinary date.
        string text = Show(new ViewAndPrintAuditOperationsForm(null, "joana", DateTime.MinValue, new DateTime(2026, 3, 31), ops));
        Assert.Contains("User: joana", text);
        Assert.Contains("StartDate: - - -", text);
        // The expected text uses DateTime's default string under the current culture, so it
        // follows the culture the tests run under.
        Assert.Contains("EndDate: " + new DateTime(2026, 3, 31), text);
        Assert.Contains("Code: UserLogin", text);
        Assert.Contains("Code: UserLogout", text);
    }
}
