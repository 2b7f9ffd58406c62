/*
 * Snapshots the global print state held on Program so that a print job can be rendered later, even
 * after that state changes. The constructor takes one of two paths. The document-only path
 * captures just the quadrant list. The full path records the summary table, view, dataset,
 * monitoring points and headers. Strings are copied with Clone, which returns the same immutable
 * instance, while the ArrayList and array clones are shallow; stp and genericObject stay shared
 * references.
 */
namespace Belrilin
{
    using System.Collections;
    using System.Drawing.Printing;

    public class StoredDataForPrinting
    {
        public PrintDocument doc;
        public DataStore gValues;
        public SummaryTablePrint stp;
        public string header;
        public object genericObject;
        public string strConstituent;
        public string strCurrentView;
        public SummaryTable.reportType currentSummaryTableReportType;
        public ArrayList alQuadrants;
        public MonitoringPoint[] ampMPs;
        public string strConstForCombinedDataPage;
        public string strTestForCombinedDataPage;
        public bool bUsingSimpleSubstitution;
        public bool bDataPage;

        public StoredDataForPrinting(bool bDocOnly, bool bIsSumTab, bool pDataPage)
        {
            if (bDocOnly)
            {
                // When the four-plots option is off, a document-only snapshot leaves every field
                // at its default.
                if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                {
                    this.alQuadrants = (ArrayList) Program.alstQuadrants.Clone();
                    return;
                }
            }
            else
            {
                // Captured before the window may be closed below, so the stored reference can
                // point to a closed form.
                this.stp = Program.stp;
                this.strCurrentView = (string) Program.currentViewName.Clone();
                if (bIsSumTab)
                {
                    this.currentSummaryTableReportType = Program.currentSummaryTable.ReportType;
                }
                else
                {
                    this.currentSummaryTableReportType = SummaryTable.reportType.None;
                }
                // The summary print window is closed unless the header marks the Total FPR job.
                if ((Program.stp != null) && (Program.stp.Visible && (Program.header != "Total FPR")))
                {
                    Program.stp.Close();
                }
                // Without a dataset, the data fields and bDataPage stay at their defaults, so
                // pDataPage is dropped.
                if (Program.gValues != null)
                {
                    this.gValues = Program.gValues.clone();
                    this.genericObject = Program.genericObject;
                    this.strConstituent = (string) Program.strCurrentConstituent.Clone();
                    this.header = (string) Program.header.Clone();
                    this.ampMPs = (MonitoringPoint[]) MonitoringPoint.ampMPs.Clone();
                    this.alQuadrants = null;
                    if (Program.strTestForCombinedDataPage != null)
                    {
                        this.strTestForCombinedDataPage = (string) Program.strTestForCombinedDataPage.Clone();
                    }
                    if (Program.strConstForCombinedDataPage != null)
                    {
                        this.strConstForCombinedDataPage = (string) Program.strConstForCombinedDataPage.Clone();
                    }
                    this.bDataPage = pDataPage;
                }
                // Runs whether or not a dataset exists, and overwrites any header copied above.
                if (Program.header == "Total FPR")
                {
                    this.genericObject = Program.genericObject;
                    this.header = "TOTAL FPR FROM STORED PRINT JOBS";
                }
            }
        }
    }
}
