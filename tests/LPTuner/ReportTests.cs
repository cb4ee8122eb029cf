using System;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using LP_Tuner;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Tests.LPTuner
{
    /// <summary>The report step after a fit and a tune: the PDF saved in the session folder.</summary>
    public class ReportTests : IDisposable
    {
        readonly string dir = ShellFixture.TempDir();

        public void Dispose() { ShellFixture.CloseAll(); }

        [Fact]
        public void Report_SavingWritesThePdfWithItsPages()
        {
            using var dialogs = new PagesFixture.Dialogs("frm_FileSavePopUp");
            RibbonForm1 w = TuneTests.TuneStep(dir);
            // notes whose second word, a long path, is wider than the report's notes box
            ShellFixture.Field<RichTextBox>(ShellFixture.Field<Page4_TuneTest>(w, "pnlTune"), "richTextBox1").Text =
                "Data: " + string.Join("/", System.Linq.Enumerable.Repeat("plant_area_7/unit_12/loop_FIC101", 6));
            PagesFixture.Next(w);
            Page5_Report report = ShellFixture.Field<Page5_Report>(w, "pnlReport");
            Assert.True(report.Visible);

            // the manufacturer's report header, which every page draws at its top
            ShellFixture.Field<global::TunerCommBase.MFGInfo>(w, "mfg").ReportHeader = new System.Drawing.Bitmap(683, 80);

            ShellFixture.Click(ShellFixture.Field<RibbonButton>(report, "rBtn_SaveReport"));

            string[] pdfs = Directory.GetFiles(Path.Combine(dir, "PDF"), "*.pdf");
            Assert.Single(pdfs);
            Assert.Contains("_tuning_", Path.GetFileName(pdfs[0]));
            // controller and tunings, then the composite model (a single fit window has no page of its own)
            using (PdfDocument doc = PdfReader.Open(pdfs[0], PdfDocumentOpenMode.Import))
                Assert.Equal(2, doc.PageCount);

            // with the tuning log page
            ShellFixture.Field<RibbonCheckBox>(report, "rchk_ShowTuningLog").Checked = true;
            System.Threading.Thread.Sleep(1100);   // the file name carries the second
            ShellFixture.Click(ShellFixture.Field<RibbonButton>(report, "rBtn_SaveReport"));
            pdfs = Directory.GetFiles(Path.Combine(dir, "PDF"), "*.pdf");
            Assert.Equal(2, pdfs.Length);
            Array.Sort(pdfs);
            using (PdfDocument doc = PdfReader.Open(pdfs[1], PdfDocumentOpenMode.Import))
                Assert.Equal(3, doc.PageCount);
            Assert.Equal(2, dialogs.Texts.Count);   // the saved-file notices
        }
    }
}
