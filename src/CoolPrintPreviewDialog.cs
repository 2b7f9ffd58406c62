/*
 * Renders print jobs into page bitmaps and shows them one at a time. The control either renders
 * its Document itself, by calling PrintDocument's protected OnBeginPrint, OnQueryPageSettings,
 * OnPrintPage and OnEndPrint through reflection so no printer is needed, or collects pages that
 * were already rendered, each tagged with its StoredDataForPrinting job. The dialog's toolbar
 * changes the control's StartPage, Zoom and AutoZoom, repaints it, then calls showPageNumber. Zoom
 * mode and level are kept in Program statics so the next dialog opens the same way. Printing sends
 * Document, or a MultiPrintDocument of every stored job when there are any.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Belrilin
{
	/// <summary>How the print preview sizes its page: the whole page in the window, or Program.fCoolPrintPreviewZoomLevel.</summary>
	public enum ZoomMode { FullPage, Custom }

	/// <summary>
	/// The program's print-preview window. It shows the pages of its Document, or, as the Stored
	/// Print Jobs window (Program.printPreview), the pages other reports add with addThis.
	/// </summary>
	public partial class CoolPrintPreviewDialog : Form
	{
		/// <summary>Where the next four-plots-per-page graph page goes among the stored jobs.</summary>
		public int iLocOfNext4Per = 0;

		public CoolPrintPreviewDialog(Form parent, bool bIncludeDataButton, bool bIncludeLogButton, bool bIncludeSumTabButton, bool bIncludeContextMenu)
		{
			InitializeComponent();
			if (parent != null)
				this.Owner = parent;
			btnData.Visible = bIncludeDataButton;
			btnLog.Visible = bIncludeLogButton;
			btnSumTab.Visible = bIncludeSumTabButton;
			// Fit-to-window unless the saved mode is Custom; the saved level is applied either way
			// and used once fitting is turned off.
			_preview.AutoZoom = Program.zCoolPrintPreviewZoomMode != ZoomMode.Custom;
			_preview.Zoom = Program.fCoolPrintPreviewZoomLevel;
		}

		/// <summary>
		/// Passes through to the control's own Document property, which hides
		/// PrintPreviewControl's.
		/// </summary>
		public PrintDocument Document
		{
			get { return _preview.Document; }
			set { _preview.Document = value; }
		}

		/// <summary>Adds one rendered page of a stored print job; sdr reprints the job on the printer.</summary>
		public void addThis(Image img, StoredDataForPrinting sdr)
		{
			// The label is refreshed so the page count includes the new page.
			_preview.addPage(img, sdr);
			showPageNumber();
		}

		/// <summary>Moves the last stored job n jobs earlier, pages and all.</summary>
		public void pushThisJobAhead(int n)
		{
			// Example: jobs [A,B,C,D], n = 2: D is removed, leaving [A,B,C], then inserted at 3 -
			// 2 = 1, giving [A,D,B,C]. An n of count - 1 or more puts the job first. The page list
			// is then regrouped to follow the new job order.
			List<StoredDataForPrinting> docs = _preview.Documents;
			if (n <= 0 || docs.Count < 2)
				return;
			n = Math.Min(n, docs.Count - 1);
			StoredDataForPrinting last = docs[docs.Count - 1];
			docs.RemoveAt(docs.Count - 1);
			docs.Insert(docs.Count - n, last);
			_preview.orderPagesByDocuments();
			showPageNumber();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Rendering waits for load because Document is set after construction; it is skipped
			// once stored pages exist so they are not replaced.
			if (_preview.Documents.Count == 0 && _preview.Document != null)
				_preview.RefreshPreview();
			showPageNumber();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// The static is cleared so it no longer refers to a closed form.
			if (Program.printPreview == this)
				Program.printPreview = null;
			base.OnFormClosed(e);
		}

		private void showPageNumber()
		{
			int n = _preview.PageCount;
			// StartPage is zero-based; it is shown one-based, and as 0 when there are no pages.
			lblPage.Text = "Page " + (n == 0 ? 0 : _preview.StartPage + 1) + " of " + n;
			btnZoomFit.Checked = _preview.AutoZoom;
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				PrintDocument doc = _preview.Document;
				// With stored jobs, all of them print together instead of Document; Document's
				// printer settings are carried over when it is set.
				if (_preview.Documents.Count > 0)
				{
					MultiPrintDocument mpd = new MultiPrintDocument(new ArrayList(_preview.Documents));
					if (doc != null)
						mpd.printerSettingsFromCoolPrintPreviewDialog = doc.PrinterSettings;
					mpd.DocumentName = "Belrilin Stored Print Jobs";
					doc = mpd;
				}
				if (doc == null)
					return;
				// A printer chosen in the options, if any, overrides the document's printer.
				if (Program.optionsInUse.cmbxPrinter.Text != "")
					doc.PrinterSettings.PrinterName = Program.optionsInUse.cmbxPrinter.Text;
				Log.log("printing " + doc.DocumentName + " to " + doc.PrinterSettings.PrinterName);
				doc.Print();
			}
			catch (Exception ex)
			{
				Util.errorWithEmailOption("Unable to print: " + ex.Message);
			}
			finally
			{
				// Also runs on the early return when there is nothing to print.
				Cursor = Cursors.Default;
			}
		}

		private void btnZoomFit_Click(object sender, EventArgs e)
		{
			_preview.AutoZoom = !_preview.AutoZoom;
			Program.zCoolPrintPreviewZoomMode = _preview.AutoZoom ? ZoomMode.FullPage : ZoomMode.Custom;
			_preview.Invalidate();
			showPageNumber();
		}

		private void btnZoom_Click(object sender, EventArgs e)
		{
			// One step in then one step out returns to the same zoom, since 1.25 × 0.8 = 1. The
			// result is clamped to 0.1–5.0: 4.5 in gives 5.625, stored as 5.0.
			double z = _preview.Zoom * (sender == btnZoomIn ? 1.25 : 0.8);
			_preview.Zoom = Program.fCoolPrintPreviewZoomLevel = Math.Max(0.1, Math.Min(5.0, z));
			_preview.AutoZoom = false;
			Program.zCoolPrintPreviewZoomMode = ZoomMode.Custom;
			_preview.Invalidate();
			showPageNumber();
		}

		private void btnPage_Click(object sender, EventArgs e)
		{
			int p = _preview.StartPage + (sender == btnNext ? 1 : -1);
			// With no pages the upper bound is -1, and the Max then gives 0.
			_preview.StartPage = Math.Max(0, Math.Min(_preview.PageCount - 1, p));
			_preview.Invalidate();
			showPageNumber();
		}

		private void btnData_Click(object sender, EventArgs e)
		{
			if (Program.oCurrentOutputWindow is Output)
				((Output)Program.oCurrentOutputWindow).btnViewData_Click(sender, e);
			else
				new DataPrint().ShowDialog();
		}

		private void btnLog_Click(object sender, EventArgs e)
		{
			Util.showLog(true);
		}

		private void btnSumTab_Click(object sender, EventArgs e)
		{
			// Nothing to show when there is no table or it has no rows.
			if (Program.currentSummaryTable == null || Program.currentSummaryTable.rows() == 0)
			{
				Util.request("There is no summary table for this report.");
				return;
			}
			Program.stp = new SummaryTablePrint();
			Program.stp.ShowDialog();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}

	/// <summary>
	/// The page area of CoolPrintPreviewDialog. It renders its Document into PageImages itself (so
	/// no printer is needed for a preview) and shows them StartPage first, fitted or at Zoom.
	/// </summary>
	public class CoolPrintPreviewControl : PrintPreviewControl
	{
		/// <summary>
		/// 1.5 pixels per hundredth of an inch is 150 dpi: a Letter page of 850 × 1100 becomes 1275
		/// × 1650 pixels.
		/// </summary>
		private const float fScale = 1.5f; // image pixels per 1/100 inch
		public List<Image> PageImages = new List<Image>();
		/// <summary>The stored print jobs whose pages were added with addPage, in page order.</summary>
		public List<StoredDataForPrinting> Documents = new List<StoredDataForPrinting>();
		/// <summary>
		/// Parallel to PageImages: pageJobs[i] is the job that page i belongs to.
		/// </summary>
		private List<StoredDataForPrinting> pageJobs = new List<StoredDataForPrinting>();
		private int iScrollY = 0;

		public CoolPrintPreviewControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.Selectable, true);
			BackColor = SystemColors.AppWorkspace;
		}

		public int PageCount { get { return PageImages.Count; } }

		/// <summary>The document previewed (the base control is never given it, so it never prints by itself).</summary>
		public new PrintDocument Document { get; set; }

		/// <summary>Renders Document again into PageImages (stored jobs keep their pages) and repaints.</summary>
		public void RefreshPreview()
		{
			if (Documents.Count == 0 && Document != null)
			{
				PageImages.Clear();
				render(Document);
				// Keeps StartPage on a page that exists if the new rendering is shorter.
				StartPage = Math.Min(StartPage, Math.Max(0, PageImages.Count - 1));
			}
			Invalidate();
		}

		public void addPage(Image img, StoredDataForPrinting sdr)
		{
			// The first stored page clears any pages rendered from Document.
			if (Documents.Count == 0)
				PageImages.Clear(); // the Stored Print Jobs window's own empty document
			PageImages.Add(img);
			pageJobs.Add(sdr);
			// Each job is listed once, in the order its first page arrived.
			if (!Documents.Contains(sdr))
				Documents.Add(sdr);
			Invalidate();
		}

		/// <summary>
		/// Groups pages by job in Documents order, keeping each job's pages in their original
		/// order; pages whose job is not in Documents are dropped.
		/// </summary>
		public void orderPagesByDocuments()
		{
			List<Image> images = new List<Image>();
			List<StoredDataForPrinting> jobs = new List<StoredDataForPrinting>();
			foreach (StoredDataForPrinting sdr in Documents)
				for (int i = 0; i < pageJobs.Count; i++)
					if (pageJobs[i] == sdr) { images.Add(PageImages[i]); jobs.Add(sdr); }
			PageImages = images;
			pageJobs = jobs;
			Invalidate();
		}

		private void render(PrintDocument doc)
		{
			// Stops a document whose handler never clears HasMorePages.
			const int maxPages = 1000;
			PrintEventArgs pe = new PrintEventArgs();
			try
			{
				call(doc, "OnBeginPrint", pe);
				bool bMore = !pe.Cancel;
				while (bMore && PageImages.Count < maxPages)
				{
					// A clone, so a handler changing the settings does not alter the document's
					// defaults.
					QueryPageSettingsEventArgs qe = new QueryPageSettingsEventArgs((PageSettings)doc.DefaultPageSettings.Clone());
					call(doc, "OnQueryPageSettings", qe);
					PageSettings ps = qe.PageSettings;
					// Without a printer PageSettings can't answer: Letter, portrait, 1 inch margins then.
					int w = 850, h = 1100;
					Margins m = new Margins(100, 100, 100, 100);
					// With no printer installed these properties throw InvalidPrinterException;
					// the fallback values are written back so the handler reads them too.
					try { w = ps.PaperSize.Width; h = ps.PaperSize.Height; } catch (InvalidPrinterException) { ps.PaperSize = new PaperSize("Letter", w, h); }
					try { m = ps.Margins; } catch (InvalidPrinterException) { ps.Margins = m; }
					bool bLandscape;
					try { bLandscape = ps.Landscape; }
					catch (InvalidPrinterException) { bLandscape = (typeof(PageSettings).GetField("landscape", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(ps) as bool?) ?? false; }
					// PaperSize is portrait, so width and height swap for landscape.
					if (bLandscape) { int t = w; w = h; h = t; }
					Bitmap bmp = new Bitmap((int)(w * fScale), (int)(h * fScale));
					bmp.SetResolution(100 * fScale, 100 * fScale);
					using (Graphics g = Graphics.FromImage(bmp))
					{
						g.Clear(Color.White);
						g.PageUnit = GraphicsUnit.Pixel;
						// The handler draws in hundredths of an inch, as on a printer, and the
						// transform maps that onto the 150 dpi bitmap.
						g.ScaleTransform(fScale, fScale);
						g.SetClip(new Rectangle(0, 0, w, h));
						// For Letter with 1-inch margins: margin bounds (100, 100, 650, 900), page
						// bounds (0, 0, 850, 1100).
						PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(m.Left, m.Top, w - m.Left - m.Right, h - m.Top - m.Bottom), new Rectangle(0, 0, w, h), ps);
						call(doc, "OnPrintPage", e);
						bMore = e.HasMorePages && !e.Cancel;
					}
					PageImages.Add(bmp);
				}
				call(doc, "OnEndPrint", pe);
			}
			catch (Exception ex)
			{
				// InvokeMember wraps a handler's exception in a TargetInvocationException, so the
				// inner one holds the handler's message.
				Exception inner = ex.InnerException ?? ex;
				Log.log("print preview of " + doc.DocumentName + " failed: " + inner.Message + inner.StackTrace);
				// A message page is added only if nothing rendered; pages finished before the
				// failure are kept.
				if (PageImages.Count == 0)
				{
					Bitmap bmp = new Bitmap(850, 1100);
					using (Graphics g = Graphics.FromImage(bmp))
					{
						g.Clear(Color.White);
						g.DrawString("Unable to show this page: " + inner.Message, SystemFonts.DefaultFont, Brushes.Black, new RectangleF(50, 50, 750, 1000));
					}
					PageImages.Add(bmp);
				}
			}
		}

		private static void call(PrintDocument doc, string methodName, object args)
		{
			typeof(PrintDocument).InvokeMember(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic
				| System.Reflection.BindingFlags.InvokeMethod, null, doc, new object[] { args });
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			// A positive Delta (wheel up) moves toward the top; the upper bound is applied in
			// OnPaint.
			iScrollY = Math.Max(0, iScrollY - e.Delta);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			Graphics g = pe.Graphics;
			g.Clear(BackColor);
			if (PageImages.Count == 0)
				return;
			Image img = PageImages[Math.Max(0, Math.Min(StartPage, PageImages.Count - 1))];
			float fw = img.Width / fScale, fh = img.Height / fScale; // 1/100 inch
			// Fitting leaves 10 pixels on each side. Otherwise Zoom × DpiX / 100 converts
			// hundredths of an inch to pixels: at Zoom 1 on a 96 dpi screen an 850-wide page is
			// 816 pixels.
			double z = AutoZoom ? Math.Min((ClientSize.Width - 20) / fw, (ClientSize.Height - 20) / fh) : Zoom * g.DpiX / 100.0;
			int w = Math.Max(1, (int)(fw * z)), h = Math.Max(1, (int)(fh * z));
			// Scrolling stops once the page bottom plus 20 pixels is in view, and is 0 when the
			// page fits or is fitted.
			iScrollY = AutoZoom ? 0 : Math.Max(0, Math.Min(iScrollY, h + 20 - ClientSize.Height));
			// Centred, but never closer than 10 pixels to the top-left edges.
			int x = Math.Max(10, (ClientSize.Width - w) / 2), y = Math.Max(10, (ClientSize.Height - h) / 2) - iScrollY;
			// A shadow offset 4 pixels down and right of the page.
			g.FillRectangle(Brushes.DimGray, x + 4, y + 4, w, h);
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			g.DrawImage(img, new Rectangle(x, y, w, h));
			g.DrawRectangle(Pens.Black, x, y, w, h);
		}
	}
}
