/*
 * Combines several PrintDocument objects into one print job, each wrapped in a
 * StoredDataForPrinting that carries values its page code reads from static fields. OnBeginPrint
 * starts the first document. OnPrintPage loads the current document's values into those statics
 * and forwards the page; when a document has no more pages, it ends that document and begins the
 * next in the same job. _docIndex is the cursor shared by all overrides, and the inner documents'
 * protected print methods are reached through CallMethod.
 */
using System.Drawing.Printing;

namespace Belrilin
{
    public class MultiPrintDocument : PrintDocument
    {
        private StoredDataForPrinting[] _documents;
        private int _docIndex;
        /// <summary>
        /// Kept from OnBeginPrint so the inner OnEndPrint and OnBeginPrint calls made in
        /// OnPrintPage share it; a Cancel set on it by any of them stops the chain.
        /// </summary>
        private PrintEventArgs _args;

        public PrinterSettings printerSettingsFromCoolPrintPreviewDialog;

        public MultiPrintDocument(StoredDataForPrinting document1, StoredDataForPrinting document2)
        {
            _documents = new StoredDataForPrinting[] { document1, document2 };
        }
        public MultiPrintDocument(StoredDataForPrinting[] documents)
        {
            _documents = documents;
        }
        public MultiPrintDocument(System.Collections.ArrayList documents)
        {
            _documents = new StoredDataForPrinting[documents.Count];
            for (int i = 0; i < documents.Count; ++i) _documents[i] = (StoredDataForPrinting)documents[i];
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);

            // With no documents there is nothing to index, so the job is cancelled before
            // _documents[0] is touched.
            if (_documents.Length == 0) e.Cancel = true;
            if (e.Cancel) return;

            _args = e;
            _docIndex = 0;
            this.CallMethod(_documents[_docIndex].doc, "OnBeginPrint", e);
        }

        protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
        {
            // Each page takes the active document's own default page settings, so documents with
            // different orientations can share one job.
            e.PageSettings = this._documents[_docIndex].doc.DefaultPageSettings;
            e.PageSettings.Landscape = this._documents[_docIndex].doc.DefaultPageSettings.Landscape;
            this.CallMethod(_documents[_docIndex].doc, "OnQueryPageSettings", e);
            base.OnQueryPageSettings(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            // Have to play these games with Program.genericObject and the other parameters used by printing because we can't pass
            // parameters to the prnt methods:

            if (_documents[_docIndex].genericObject != null)
            {
                // Values are copied only when set, so a null field leaves in place the value from
                // an earlier document or from outside the job.
                Program.genericObject = _documents[_docIndex].genericObject;
            }
            if (_documents[_docIndex].gValues != null)
            {
                Program.gValues = _documents[_docIndex].gValues;
            }
            if (_documents[_docIndex].header != null)
            {
                Program.header = _documents[_docIndex].header;
            }
            if (_documents[_docIndex].strConstituent != null)
            {
                Program.strCurrentConstituent = _documents[_docIndex].strConstituent;
            }
            if (_documents[_docIndex].strConstForCombinedDataPage != null)
            {
                Program.strConstForCombinedDataPage = _documents[_docIndex].strConstForCombinedDataPage;
            }
            if (_documents[_docIndex].strTestForCombinedDataPage != null)
            {
                Program.strTestForCombinedDataPage = _documents[_docIndex].strTestForCombinedDataPage;
            }
            if (_documents[_docIndex].alQuadrants != null)
            {
                Program.alstQuadrants = _documents[_docIndex].alQuadrants;
            }
            if (_documents[_docIndex].ampMPs != null)
            {
                MonitoringPoint.ampMPs = _documents[_docIndex].ampMPs;
            }
            if (_documents[_docIndex].stp != null)
            {
                Program.stp = _documents[_docIndex].stp;
            }
            if (_documents[_docIndex].strCurrentView != null)
            {
                Program.currentViewName = _documents[_docIndex].strCurrentView;
            }
            // A report type of None leaves Program.currentSummaryTable as it was; any other type
            // builds a fresh SummaryTable for this document.
            if (_documents[_docIndex].currentSummaryTableReportType != SummaryTable.reportType.None)
            {
                Program.currentSummaryTable = new SummaryTable(_documents[_docIndex].currentSummaryTableReportType, false, true);
            }
            this.CallMethod(_documents[_docIndex].doc, "OnPrintPage", e);
            base.OnPrintPage(e);

            if (e.Cancel) return;

            // Example: with two documents where the first has two pages, its second page reports
            // no more pages, so it is ended, _docIndex becomes 1, HasMorePages is forced true and
            // the second document is begun. After the last document, _docIndex equals the length
            // and the job ends.
            if (!e.HasMorePages)
            {
                this.CallMethod(_documents[_docIndex].doc, "OnEndPrint", _args);

                if (_args.Cancel) return;

                ++_docIndex;

                if (_docIndex < _documents.Length)
                {
                    e.HasMorePages = true;
                    this.CallMethod(_documents[_docIndex].doc, "OnBeginPrint", _args);
                }
            }
        }

        private void CallMethod(System.Drawing.Printing.PrintDocument document, string methodName, object args)
        {
            // Looks up the protected method on PrintDocument; the call dispatches virtually, so
            // the target's overrides and handlers run.
            typeof(PrintDocument).InvokeMember(methodName, System.Reflection.BindingFlags.Instance
                        | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod,
                        null, document, new object[] { args });
        }
    }
}
