/*
 * Lists the rows of the current summary table in two controls filled in the same order: a checked
 * list for choosing rows and a grid that shows every column. Each check change is written straight
 * to the table's SELECTED column through one shared OleDb command. The constructor opens the
 * connection only when a real report type exists, so with no table the command has no connection
 * and every database write is skipped. Printing reads the selected rows once per print job and
 * keeps a row cursor across pages. It sizes each column to its widest text and shrinks the font
 * when the table is wider than the margins.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Belrilin
{
	/// <summary>
	/// Shows Program.currentSummaryTable: its rows can be deselected (kept in the table's SELECTED
	/// column), and the selected rows printed (through the print preview) or exported.
	/// </summary>
	public partial class SummaryTablePrint : Form
	{
		/// <summary>Command on the open summary-table database; Util.handlePopupMenuChoice updates rows with it.</summary>
		public OleDbCommand OleDbCmd;
		/// <summary>
		/// Stays open while the form is open, so each check change can be written at once.
		/// SummaryTablePrint_FormClosed closes it. It is null when there is no table to show.
		/// </summary>
		private OleDbConnection conn;
		/// <summary>
		/// True while many checks change together, so clbRows_ItemCheck only recolors the grid and
		/// leaves the database writes to the code doing the bulk change.
		/// </summary>
		private bool bBulk = false;
		/// <summary>
		/// Selected rows for the print job in progress. Null means the next page call loads them
		/// again, and both BeginPrint and the last page set it back to null.
		/// </summary>
		private ArrayList alPrintRows;
		/// <summary>
		/// Index of the next row to print. It carries over from one page to the next within a job.
		/// </summary>
		private int iPrintRow;

		public SummaryTablePrint()
		{
			InitializeComponent();
			SummaryTable st = Program.currentSummaryTable;
			string strType = st == null ? "" : Util.expand(st.ReportType.ToString());
			this.Text = strType + " Summary Table - " + Program.currentDataFile;
			// A command with no connection marks that there is nothing to write to. The check and
			// menu handlers test OleDbCmd.Connection and skip their updates.
			if (st == null || st.ReportType == SummaryTable.reportType.None)
			{
				OleDbCmd = new OleDbCommand();
				return;
			}
			conn = new OleDbConnection(SummaryTable.connectString);
			conn.Open();
			OleDbCmd = conn.CreateCommand();
			fillRows();
		}

		private void fillRows()
		{
			string[] cols = SummaryTable.columnNames(Program.currentSummaryTable.ReportType, true);
			dgvRows.Columns.Clear();
			foreach (string c in cols)
				dgvRows.Columns.Add(c, Util.expand(c));
			clbRows.Items.Clear();
			// Any ItemCheck raised while items are added only recolors rows and does not run an
			// update.
			bBulk = true;
			int i = 0;
			foreach (object[] row in Program.currentSummaryTable.readRows(false))
			{
				// Each list entry is fixed-width: a number padded to 4, then ". ", then the
				// monitoring point padded or cut to 17 characters, two spaces, and the
				// constituent. So characters 6 to 22 hold the point and the constituent starts at
				// 25. For example, row 3 with point MW-1 gives "   3. MW-1", then 13 spaces, two
				// more spaces, and the constituent.
				string mp = ((string)row[1]).PadRight(17);
				// The element just after the shown columns is the row's selected flag. It sets the
				// first check state and is left out of the grid.
				clbRows.Items.Add((++i).ToString().PadLeft(4) + ". " + mp.Substring(0, 17) + "  " + row[0], (bool)row[cols.Length]);
				object[] values = new object[cols.Length];
				Array.Copy(row, values, cols.Length);
				dgvRows.Rows.Add(values);
				// i was incremented when the item was added, so i - 1 is the grid row just added.
				showSelected(i - 1, (bool)row[cols.Length]);
			}
			bBulk = false;
			lblRows.Text = i + " row" + (i == 1 ? "" : "s") + ". Uncheck a row to leave it out of the printout, export and selections.";
		}

		private void showSelected(int i, bool bSelected)
		{
			// A list index with no grid row is ignored.
			if (i < dgvRows.Rows.Count)
				dgvRows.Rows[i].DefaultCellStyle.ForeColor = bSelected ? SystemColors.WindowText : SystemColors.GrayText;
		}

		private void clbRows_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			bool check = e.NewValue == CheckState.Checked;
			showSelected(e.Index, check);
			if (bBulk || OleDbCmd.Connection == null)
				return;
			try
			{
				OleDbCmd.Parameters.Clear();
				OleDbCmd.CommandText = "UPDATE " + Program.currentSummaryTable.ReportType + " SET SELECTED = ? WHERE Constituent = ? AND MonitoringPoint = ?";
				OleDbCmd.Parameters.AddWithValue("@SELECTED", check);
				// The key values are read back out of the fixed-width item text built in fillRows,
				// so that layout and these offsets must change together.
				OleDbCmd.Parameters.AddWithValue("@Constituent", ((string)clbRows.Items[e.Index]).Substring(25));
				OleDbCmd.Parameters.AddWithValue("@MonitoringPoint", ((string)clbRows.Items[e.Index]).Substring(6, 17).Trim());
				OleDbCmd.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				Util.request(ex.Message);
			}
			finally
			{
				// Clearing in finally leaves the shared command with no parameters for its next
				// user, even after a failed update.
				OleDbCmd.Parameters.Clear();
			}
		}

		private void mnuSelect_Click(object sender, EventArgs e)
		{
			string sTag = ((ToolStripMenuItem)sender).Name.ToLower();
			bBulk = true;
			try
			{
				// bBulk stays set while the popup menu changes many checks. The finally block
				// clears it even if the handler throws.
				Util.handlePopupMenuChoice(sender, e, clbRows, this);
			}
			finally
			{
				bBulk = false;
			}
			// Select all and deselect all are stored with one UPDATE over every row rather than
			// one query per item. A name containing "deselect" stores false.
			if (sTag.Contains("select_all") && OleDbCmd.Connection != null)
			{
				OleDbCmd.Parameters.Clear();
				OleDbCmd.CommandText = "UPDATE " + Program.currentSummaryTable.ReportType + " SET SELECTED = ?";
				OleDbCmd.Parameters.AddWithValue("@SELECTED", !sTag.Contains("deselect"));
				OleDbCmd.ExecuteNonQuery();
				OleDbCmd.Parameters.Clear();
			}
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			CoolPrintPreviewDialog dlg = Util.getCoolPrintPreviewDialog(this.Text, new PrintPageEventHandler(printSummaryTableEventHandler), false, false, false, false);
			dlg.Document.DefaultPageSettings.Landscape = true;
			// Resetting the rows on BeginPrint makes every render, whether preview or print, load
			// the selected rows again and start at the first one.
			dlg.Document.BeginPrint += delegate { alPrintRows = null; };
			dlg.ShowDialog();
		}

		private void btnExport_Click(object sender, EventArgs e)
		{
			Program.currentSummaryTable.writeFile();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void SummaryTablePrint_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (conn != null)
				conn.Close();
		}

		/// <summary>
		/// Prints the selected rows of Program.currentSummaryTable as a table, as many pages as
		/// they need. It reads only the summary table, so a stored print job can print it later.
		/// </summary>
		public void printSummaryTableEventHandler(object sender, PrintPageEventArgs ev)
		{
			SummaryTable st = Program.currentSummaryTable;
			// Only the first page of a job reads the rows, using readRows(true). Later pages
			// continue from iPrintRow.
			if (alPrintRows == null)
			{
				alPrintRows = st.readRows(true);
				iPrintRow = 0;
			}
			Graphics g = ev.Graphics;
			// A printer's page is laid out in points (k converts the margins' hundredths of an inch):
			// Mono's printer places text in points whatever the page unit. The preview draws in pixels.
			float k = 1f;
			if (g.PageUnit == GraphicsUnit.Display) { g.PageUnit = GraphicsUnit.Point; k = .72f; }
			RectangleF page = g.VisibleClipBounds;
			g.DrawString(Program.finePrint, new Font(ini.fontFamText, 4f), Brushes.Black, new PointF(1f, 1f));
			if (Program.strDraft != null && Program.strDraft != "")
				g.DrawString(Program.strDraft, new Font(FontFamily.GenericSerif, 40, FontStyle.Bold | FontStyle.Italic), Brushes.Gray, new Point((int)(page.Width * .5 - Program.strDraft.Length * 12), (int)(page.Height * .5)));

			// Margins are in hundredths of an inch. With k = .72, a left margin of 100 becomes 72
			// points.
			float left = ev.MarginBounds.Left * k, top = ev.MarginBounds.Top * k, width = ev.MarginBounds.Width * k;
			Font fontTitle = new Font(ini.fontFamText, 10f, FontStyle.Bold);
			g.DrawString(Util.expand(st.ReportType.ToString()) + " Summary Table", fontTitle, Brushes.Black, left, top);
			top += fontTitle.GetHeight(g);
			Font fontSub = new Font(ini.fontFamText, 7f);
			g.DrawString((Program.astrFacilities != null && Program.astrFacilities.Length > 0 ? Program.astrFacilities[0] + "   " : "") + Program.currentDataFile
				+ "   View: " + Program.currentViewName + "   " + DateTime.Now.ToShortDateString(), fontSub, Brushes.Black, left, top);
			top += 2 * fontSub.GetHeight(g);

			string[] cols = SummaryTable.columnNames(st.ReportType, true);
			string[] headers = Array.ConvertAll(cols, c => Util.expand(c));
			float fSize = 7f;
			float[] w = columnWidths(g, headers, fSize);
			float total = 0;
			foreach (float f in w) total += f;
			if (total > width)
			{
				// For example, columns that need 900 units on a 720-unit line give 7 * 720 / 900 =
				// 5.6 points, with 3 as the floor. The widths are then measured again at the new
				// size.
				fSize = Math.Max(3f, fSize * width / total);
				w = columnWidths(g, headers, fSize);
			}
			Font fontHdr = new Font(ini.fontFamText, fSize, FontStyle.Bold), font = new Font(ini.fontFamText, fSize);
			float lineHeight = font.GetHeight(g) * 1.2f;
			float x = left;
			for (int c = 0; c < cols.Length; x += w[c], c++)
				g.DrawString(headers[c], fontHdr, Brushes.Black, x, top);
			top += lineHeight;
			g.DrawLine(Pens.Black, left, top, x, top);
			// Headers are drawn on every page. Rows stop when the next one would reach the bottom
			// margin.
			for (; iPrintRow < alPrintRows.Count && top + lineHeight < ev.MarginBounds.Bottom * k; iPrintRow++, top += lineHeight)
			{
				object[] row = (object[])alPrintRows[iPrintRow];
				x = left;
				for (int c = 0; c < cols.Length; x += w[c], c++)
					g.DrawString((string)row[c], font, Brushes.Black, x, top);
			}
			ev.HasMorePages = iPrintRow < alPrintRows.Count;
			if (!ev.HasMorePages)
				alPrintRows = null;
		}

		/// <summary>
		/// Measures against alPrintRows, so it must run after the rows are loaded. Every selected
		/// row is measured, so the columns line up the same on every page, and each width gets 4
		/// units of padding.
		/// </summary>
		private float[] columnWidths(Graphics g, string[] headers, float fSize)
		{
			Font fontHdr = new Font(ini.fontFamText, fSize, FontStyle.Bold), font = new Font(ini.fontFamText, fSize);
			float[] w = new float[headers.Length];
			for (int c = 0; c < headers.Length; c++)
			{
				w[c] = g.MeasureString(headers[c], fontHdr).Width;
				foreach (object[] row in alPrintRows)
					w[c] = Math.Max(w[c], g.MeasureString((string)row[c], font).Width);
				w[c] += 4;
			}
			return w;
		}
	}
}
