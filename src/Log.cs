/*
 * Shows and writes two plain-text logs in the util folder: a detailed stats log and a shorter
 * batch log. initStatsLog rotates up to three archived copies, empties the stats log and writes a
 * session header, and initBatchLog deletes the batch log, so a session starts with both logs new.
 * The static log methods append to the stats log, copy selected entries to the batch log according
 * to their LogPriority and the batch mode, and may raise dialogs. The form opens showing the batch
 * log, and the detail button's caption records which file is on screen; the text-editor button
 * reads that caption too.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Resources;

namespace Belrilin
{
	public class Log : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Each log call reopens this path in append mode, so any change to it takes effect on the
		/// next write.
		/// </summary>
		public static string statsLogFilePath = Application.StartupPath + @"\util\statslog.txt";
		public readonly static string batchLogFilePath = Application.StartupPath + @"\util\batchlog.txt";
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button btnClose;
        private Button btnDetail;
		private System.Windows.Forms.Button btnViewInTextEditor;
		/// <summary>
		/// Members are compared with &gt;= and &gt;, so their declaration order is the threshold
		/// scale; adding or reordering members changes which outputs every priority produces.
		/// </summary>
		public enum LogPriority
		{a_normal, //low threshold - output goes to stats log
			b_blankLineBefore, //output goes to stats log
			c_blankLineBeforeAndAfter, //output goes to stats log
            d_alsoBatchLog, //output goes to stats log and batch log
            e_alsoBatchLogWithBlankLineBefore, //output goes to stats log and batch log
            f_alsoBatchLogOrDialog, //output goes to stats log and batch log, or, in normal mode, a dialog window
            g_error //medium threshold - possible email support request dialog window
        };
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSummaryTable;
        private ToolStripMenuItem ViewPrintToolStripMenuItem;
        private ToolStripMenuItem ExportToolStripMenuItem;
        public System.Windows.Forms.Button btnSummaryTable;

		public Log()
		{
			InitializeComponent();

			// StreamReader throws if the file does not exist, so building the form needs the batch
			// log to exist already.
			this.readFile(Log.batchLogFilePath);

		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnDetail_Click(object sender, System.EventArgs e)
		{
            Cursor.Current = Cursors.WaitCursor;
			// The caption is the only state: "More" means the batch log is shown now, so a click
			// switches to the stats log and flips the caption.
			if (this.btnDetail.Text.Contains("More"))
			{
                this.btnDetail.Text = "Less Detail";
				this.readFile(Log.statsLogFilePath);
			}
			else
			{
                this.btnDetail.Text = "More Detail";
				this.readFile (Log.batchLogFilePath);
			}
		}

		private void readFile(string p)
		{
			StreamReader sr = new StreamReader(p);
			this.textBox1.Text = sr.ReadToEnd();
			sr.Close();
			// Puts the caret at the start and clears any selection after the text is replaced.
			textBox1.Select(0,0);
		}

		private void btnViewInTextEditor_Click(object sender, System.EventArgs e)
		{	if (this.btnDetail.Text.Contains ("More")) 
			{
				Process.Start ("\"" + Log.batchLogFilePath + "\"");
			}
			else
			{
				Process.Start ("\"" + Log.statsLogFilePath + "\"");
			}

		}

		/// <summary>
		/// Shifts archives oldest first (stats2 to stats3, stats1 to stats2, statslog to stats1),
		/// so each copy is read before it is overwritten. Each failed copy is ignored, for example
		/// a missing archive on the first run.
		/// </summary>
		public static  Boolean initStatsLog()
		{
			try
			{
				System.IO.File.Copy (Application.StartupPath + "\\util\\archive\\stats2.txt",
					Application.StartupPath + @"\util\archive\stats3.txt", true);
			}
			catch (Exception){}
			try
			{
				System.IO.File.Copy (Application.StartupPath + "\\util\\archive\\stats1.txt",
										Application.StartupPath + @"\util\archive\stats2.txt", true);
			}
			catch (Exception){}

			try
			{
				System.IO.File.Copy (Application.StartupPath + @"\util\statslog.txt", 
										Application.StartupPath + @"\util\archive\stats1.txt", true);
			}
			catch (Exception){}

			StreamWriter sw = null;
			try
			{
				// Opening with append false truncates the file. It is closed at once, and the
				// lines below reopen it in append mode through log. If it can't be created, a
				// dialog is shown and false is returned before anything is written.
				sw = new StreamWriter (Log.statsLogFilePath, false);
			}
			catch (Exception) 
			{
				Util.errorWithEmailOption ("Unable to create file " + Log.statsLogFilePath + ".  If it is open in another application, please close it.");
				return false;
			}
			finally 
			{
				if (sw != null) {sw.Close ();}
			}
			Log.log ("Intermediate numbers for " + 
				(Program.bWQStat ? "WQStat Plus" : "Belrilin") + " v.10.0.16" +
				" session.  Log initiated " +
				System.DateTime.Now.ToLongDateString () + " at " + System.DateTime.Now.ToLongTimeString () + ".");
			Log.log ("This is a log of unformatted information, designed for advanced users and technical support use.  It is not intended for submission to regulatory agencies etc.");
			Log.log ("NOTE TO USER: the beginning of this file lists data and settings.  Statistical output tends to be near the bottom.");
			if (Program.strFName != null)
			{
				Log.log ("Facility: " + Program.strFName + ", Client: " + Program.strCName + ", Data: " + Program.currentDataFileTruncated);
				Log.log (Program.finePrint);
			}

			// d_alsoBatchLog writes this line to the batch log as well as the stats log.
			Log.log ("Original file " + Program.strOriginalFileName, Log.LogPriority.d_alsoBatchLog);

			if (Program.bRegulator) {Log.log ("Regulator copy of software");}

			Log.log (Program.strL);

			if (System.IO.File.Exists (Application.StartupPath + "\\util\\update.old")) 	
			{	Log.log ("Program updated using the old method");}

            if (System.IO.File.Exists(Application.StartupPath + @"\util\update.new"))
			{	Log.log ("Program updated using the new method");}

			if (System.IO.File.Exists(Application.StartupPath + @"\util\ait.bin")) 		
			{	Log.log ("ait.bin exists");}

            if (System.IO.File.Exists(Application.StartupPath + @"\util\aiu.bin"))		
			{	Log.log ("aiu.bin exists");}

			if (Application.StartupPath.Contains("10wks")) 												
			{	Log.log ("Application.StartupPath contains 10wks");}

			if (Program.bDVersion && Program.strFName != null) {Log.log ("Demo copy of software");}
			else if (Program.strDraft == "DEMO") {Log.log ("not a demo version, but in demo mode");}

			Log.log ("");
			Log.log ("OS version = " + System.Environment.OSVersion.VersionString);
			Log.log (".NET version = " + System.Environment.Version.ToString());

			return true;
		}

		public static Boolean initBatchLog()
		{
			try 
			{
				System.IO.File.Delete (Log.batchLogFilePath);
			}
			catch (Exception)
			{
				Util.errorWithEmailOption ("Unable to access " + Log.batchLogFilePath + ".  If it is open in another application, please close it.");	
                return false;
			}
			return true;
		}

		/// <summary>
		/// Opens the stats log in append mode, retrying once after 500 ms, and on a second failure
		/// shows the message and writes nothing.
		/// </summary>
		public static void writeValuesToLog (DataStore data)
		{

			StreamWriter sw;
			try 
			{
				sw = new StreamWriter (Log.statsLogFilePath, true);
			}
			catch (Exception)
			{
				System.Threading.Thread.Sleep (500);
				try 
				{
					sw = new StreamWriter (Log.statsLogFilePath, true);
				}
				catch (Exception me)
				{
					MessageBox.Show (me.Message, "Unable to open file " + Log.statsLogFilePath);
					return;
				}
			}
			try
			{
				// Starts empty, so the first point gets a heading unless its own name is empty.
				String prevName = ""; //comparison below to handle format of duplicate parameters that are treated separately
						//for example WVel and WVelex for imputed fractiles
				if (data == null || data.Count == 0) 
				{
					sw.WriteLine ("no values");
				}
				else
				{
					foreach (DataPoint d in data) 
					{
						// Only consecutive points with the same name share a heading. Names A, A,
						// B give: blank, "A ", date line, date line, blank, "B ", date line. A
						// later run of A gets a new heading.
						if (d.MP.strName == prevName) 
						{
							sw.WriteLine (d.date.ToShortDateString () + " " + 
								d.ToStringComplete () + " ");
						}
						else
						{
							sw.WriteLine ("");
							sw.WriteLine (d.MP.strName +
								(d.MP.strGradient.ToLower () == "u" && !d.MP.strName.Contains ("(")? " (u)" : "") +
								" ");
							sw.WriteLine (d.date.ToShortDateString () + " " + 
								d.ToStringComplete () + " ");
						}
						prevName = d.MP.strName;
					}
				}		
			}
			catch (Exception me )
			{
				MessageBox.Show (me.Message, "Unable to write to statslog.");
			}
			finally 
			{
				sw.Close ();
			}
		}

		public static void log (string str)
		{
			// a_normal writes to the stats log only, with no blank lines.
			Log.log (str, Log.LogPriority.a_normal);
		}

		public static void log (string str, Log.LogPriority priority)
		{
			StreamWriter sw;
			try 
			{
				sw = new StreamWriter (Log.statsLogFilePath, true);
			}
			catch (Exception)
			{
				System.Threading.Thread.Sleep (500);
				try 
				{
					sw = new StreamWriter (Log.statsLogFilePath, true);
				}
				catch (Exception me)
				{
					MessageBox.Show (me.Message, "Unable to open file " + Log.statsLogFilePath);
					return;
				}
			}
			// A null message is written as an empty line.
			if (str == null) {str = "";}
            // The batch log gets every entry at d_alsoBatchLog or above, and, outside batch mode,
            // any entry above a_normal. So b_blankLineBefore reaches both logs interactively but
            // only the stats log in batch mode.
            if (priority >= Log.LogPriority.d_alsoBatchLog || (priority > Log.LogPriority.a_normal && !Program.bBatchMode)) 
            {
                if (!Program.bBatchMode && priority == Log.LogPriority.f_alsoBatchLogOrDialog)
                {
                    // Outside batch mode, f_alsoBatchLogOrDialog also shows the message through
                    // Util.request before it is written.
                    Util.request(str);
                }
                StreamWriter bw;
                try
                {
                    bw = new StreamWriter(Log.batchLogFilePath, true);
                }
                catch (Exception me)
                {
                    MessageBox.Show(me.Message, "Unable to open file " + Log.batchLogFilePath);
                    // The stats writer must be closed here, because returning skips the finally
                    // block further down that would close it.
                    sw.Close();
                    return;
                }
                try
                {
                    // e_alsoBatchLogWithBlankLineBefore and every higher priority put a blank line
                    // before the entry in the batch log.
                    if (priority >= Log.LogPriority.e_alsoBatchLogWithBlankLineBefore)
                    {
                        bw.WriteLine();
                    }
                    bw.WriteLine(str);
                }
                catch (Exception me)
                {
                    MessageBox.Show(me.Message, "Unable to write to batchlog.");
                    sw.Close();
                    return;
                }
                finally
                {
                    bw.Close();
                }
            }
			try //log in the run log as well as batch
			{
				
				// The stats log blank lines add up: b gives a blank line before, c and above also
				// give one after, and g_error adds a "Prompting to send email" line and another
				// blank line. For example d_alsoBatchLog gives blank, text, blank.
				if (priority >= Log.LogPriority.b_blankLineBefore){sw.WriteLine ();}
				sw.WriteLine (str);
				if (priority >= Log.LogPriority.c_blankLineBeforeAndAfter){sw.WriteLine ();}
				if (priority >= Log.LogPriority.g_error)
				{
					sw.WriteLine ("Prompting to send email");
					sw.WriteLine ();
				}
			}
			catch (Exception me)
			{
				MessageBox.Show (me.Message, "Unable to write to statslog.");
			}
			finally 
			{
				sw.Close ();
				// The error prompt runs after the stats file is closed. In batch mode the message
				// gains a halt notice and cleanUpBatchJob(false) runs before the question. A Yes
				// answer throws an Exception whose inner message marks the email choice, so
				// callers of log at g_error must expect it to be thrown.
				if (priority >= Log.LogPriority.g_error) 
				{
					string s = "";
                    if (Program.bBatchMode) { s = "\n\nJOB WILL BE HALTED."; }
                    s += "\n\nWould you like to submit error details to technical support?  (Unless you know what caused this, we recommend clicking Yes.)";
                    if (Program.bBatchMode)
                    {
                        Program.vwCurrentView.cleanUpBatchJob(false);
                    }
					if (Util.request ("Error: " + str + s, MessageBoxIcon.Error, new string[] { "Yes", "No" }) == "Yes")
					{
						throw new Exception (str, new Exception (" USER CLICKED EMAIL "));
					}
				}
			}
		}

		private void Log_Shown(object sender, EventArgs e)
		{
            // The summary button stays hidden unless a current summary table with at least one row
            // exists. When bWQStat is set, the caption omits the row count.
            this.btnSummaryTable.Visible = false;
            if (Program.currentSummaryTable != null)
            {
                int rows = Program.currentSummaryTable.rows();
                if (rows > 0)
                {
                    if (Program.bWQStat)
                    {
                        this.btnSummaryTable.Text = "[Demo] Summary Table...";
                    }
                    else
                    {
                        this.btnSummaryTable.Text = "Summary Table (" + rows + " rows)";
                    }
                    this.btnSummaryTable.Visible = true;
                }
            }
			this.TopMost = false;
			//set view to bottom unless hit more detail
			this.textBox1.SelectionStart = Math.Max(0, this.textBox1.Text.Length - 1);
			this.textBox1.ScrollToCaret ();
		}

		private void Log_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			Program.ShowHelp("TheLogWindow.htm");
		}

        private void btnSummaryTable_Click(object sender, EventArgs e)
        {
            // The menu opens at the mouse position, not at the button.
            this.contextMenuStripSummaryTable.Show(MousePosition, ToolStripDropDownDirection.BelowRight);
        }

        private void mnuSummaryTableViewPrint(object sender, EventArgs e)
        {
            // Both menu actions stop when Program.switchToD returns false.
            if (!Program.switchToD()) { return; }
            Program.stp = new SummaryTablePrint();
            Program.stp.ShowDialog();
        }

        private void mnuSummaryTableExport(object sender, EventArgs e)
        {
            if (!Program.switchToD()) { return; }
            // Export is reachable only through the button, which Log_Shown shows only when
            // currentSummaryTable is set and has rows.
            Program.currentSummaryTable.writeFile();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds the context menu, so disposing it also releases the menu.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Log));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnDetail = new System.Windows.Forms.Button();
            this.btnViewInTextEditor = new System.Windows.Forms.Button();
            this.btnSummaryTable = new System.Windows.Forms.Button();
            this.contextMenuStripSummaryTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ViewPrintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripSummaryTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(12, 14);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(728, 507);
            this.textBox1.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(607, 530);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(53, 24);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnDetail
            // 
            this.btnDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDetail.Location = new System.Drawing.Point(94, 530);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Size = new System.Drawing.Size(75, 24);
            this.btnDetail.TabIndex = 2;
            this.btnDetail.Text = "More Detail";
            this.btnDetail.UseVisualStyleBackColor = true;
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // btnViewInTextEditor
            // 
            this.btnViewInTextEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnViewInTextEditor.Location = new System.Drawing.Point(176, 530);
            this.btnViewInTextEditor.Name = "btnViewInTextEditor";
            this.btnViewInTextEditor.Size = new System.Drawing.Size(120, 24);
            this.btnViewInTextEditor.TabIndex = 3;
            this.btnViewInTextEditor.Text = "Open in Text Editor...";
            this.btnViewInTextEditor.UseVisualStyleBackColor = true;
            this.btnViewInTextEditor.Click += new System.EventHandler(this.btnViewInTextEditor_Click);
            // 
            // btnSummaryTable
            // 
            this.btnSummaryTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSummaryTable.BackColor = System.Drawing.SystemColors.Control;
            this.btnSummaryTable.Location = new System.Drawing.Point(380, 529);
            this.btnSummaryTable.Name = "btnSummaryTable";
            this.btnSummaryTable.Size = new System.Drawing.Size(150, 24);
            this.btnSummaryTable.TabIndex = 10;
            this.btnSummaryTable.Text = "Summary Table (1 row)";
            this.btnSummaryTable.UseVisualStyleBackColor = true;
            this.btnSummaryTable.Click += new System.EventHandler(this.btnSummaryTable_Click);
            // 
            // contextMenuStripSummaryTable
            // 
            this.contextMenuStripSummaryTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewPrintToolStripMenuItem,
            this.ExportToolStripMenuItem});
            this.contextMenuStripSummaryTable.Name = "contextMenuStrip1";
            this.contextMenuStripSummaryTable.Size = new System.Drawing.Size(139, 48);
            // 
            // ViewPrintToolStripMenuItem
            // 
            this.ViewPrintToolStripMenuItem.Name = "ViewPrintToolStripMenuItem";
            this.ViewPrintToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.ViewPrintToolStripMenuItem.Text = "&View/Print...";
            this.ViewPrintToolStripMenuItem.Click += new System.EventHandler(this.mnuSummaryTableViewPrint);
            // 
            // ExportToolStripMenuItem
            // 
            this.ExportToolStripMenuItem.Name = "ExportToolStripMenuItem";
            this.ExportToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.ExportToolStripMenuItem.Text = "&Export...";
            this.ExportToolStripMenuItem.Click += new System.EventHandler(this.mnuSummaryTableExport);
            // 
            // Log
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(752, 564);
            this.Controls.Add(this.btnSummaryTable);
            this.Controls.Add(this.btnViewInTextEditor);
            this.Controls.Add(this.btnDetail);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.textBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Log";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Log";
            this.Shown += new System.EventHandler(this.Log_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Log_HelpRequested);
            this.contextMenuStripSummaryTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
