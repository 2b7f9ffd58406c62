/*
 * Holds the non-detect and trace substitution choices as radio buttons and check boxes, and stores
 * them in util\ARL.dat under the startup folder, one True/False line per control. The constructor
 * builds the controls, then restoreSettings reads the lines back in the same fixed order that save
 * writes them: groupBox1, the three groupBox3 buttons, groupBox4, the ND database box, groupBox2,
 * groupBox5, groupBox6, then the PQL database box. OK saves and closes; Cancel reloads the file.
 * The bEvents flag keeps the trace-flag note quiet while settings are being loaded.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.Odbc;
using System.IO;


namespace Belrilin
{
	public class ARL : Form
	{
		private IContainer components;

		private GroupBox groupBox1;

		private Button btnOkay;

		private Button btnCancel;

		public RadioButton rbtnNDMostRecentMDL;

		public RadioButton rbtnNDHighestMDL;

		public RadioButton rbtnNDMedianMDL;

		public RadioButton rbtnNDNoReplacement;

		public CheckBox cbxTraceUseObserved;

		/// <summary>
		/// Never enumerated; its three buttons are written and read by name so that older files,
		/// which lack the first button's line, still load.
		/// </summary>
		private GroupBox groupBox3;

		private GroupBox groupBox4;

		public RadioButton rbtnNDMDL;

		public RadioButton rbtnNDMDL2;

		public RadioButton rbtnTracePQL2;

		public RadioButton rbtnTracePQL;

		public RadioButton rbtnTraceAvg;

		private Label label1;

		public CheckBox cbxUseND_DB_ARLs;

		private GroupBox groupBox2;

		public RadioButton rbtnJorTR;

		public RadioButton rbtnTR;

		public RadioButton rbtnJ;

		private Label label2;

		private GroupBox groupBox5;

		public RadioButton rbtnFlaggedTracePQL;

		public RadioButton rbtnFlaggedTracePQL2;

		public CheckBox cbxUsePQL_DB_ARLs;

		private GroupBox groupBox6;

		public RadioButton rbtnTraceMostRecentPQL;

		public RadioButton rbtnTraceHighestPQL;

		public RadioButton rbtnTraceMedianPQL;

		public RadioButton rbtnTraceNoReplacement;

		private ToolTip toolTip1;

		private Label label3;

		private Label label4;

		public RadioButton rbtnNDMDL_exceptLT15simpleSubstitution;

		/// <summary>
		/// Cleared while restoreSettings applies file values, so rbtnTR_CheckedChanged shows its
		/// note only for user clicks.
		/// </summary>
		private bool bEvents = true;

		public ARL()
		{
			InitializeComponent();
			restoreSettings(Application.StartupPath + "\\util\\ARL.dat");
		}

		/// <summary>
		/// A missing or empty file leaves the designer defaults in place.
		/// </summary>
		public void restoreSettings(string fn)
        {
			if (!File.Exists(fn))
			{
				Log.log("File " + fn + " not found in ARL.restoreSettings(): presumably options saved from a prior version.");
				return;
			}
			StreamReader streamReader = new StreamReader(fn);
			if (streamReader.Peek() == -1)
			{
				streamReader.Close();
				return;
			}
			//1=using a form w/ new non-detect substitution options
			bool isNewARLformat = false;
			// The file is read twice. This first pass only counts lines, because the current
			// layout has 22 (4+3+4+1+3+2+4+1) and includes the RL-except-RL/2 button. Any other
			// count is treated as the older layout without that line.
			int numLines = 0;
			while (streamReader.ReadLine() != null)
			{
				numLines++;
			}
			streamReader.Close();
			if (numLines == 22) { isNewARLformat = true; }
			Log.log("New ARL file format = " + isNewARLformat);
			try
			{
				bEvents = false;
				streamReader = new StreamReader(fn);
				if (streamReader.Peek() == -1)
				{
					return;
				}
				// Controls enumerate in the order InitializeComponent added them, as in save.
				// Checking a radio button unchecks its siblings in the same group box, so the one
				// True line per group decides the choice.
				foreach (Control control in groupBox1.Controls)
				{
					if (control is CheckBox)
					{
						((CheckBox)control).Checked = bool.Parse(streamReader.ReadLine());
					}
					else
					{
						((RadioButton)control).Checked = bool.Parse(streamReader.ReadLine());
					}
				}
				if (!isNewARLformat) //new setting isn't included in ARL file, so shifted all following rows from prior version by 1
				{
					// Older files have no line for this button, so it is cleared and the next two
					// lines go to RL and RL/2.
					rbtnNDMDL_exceptLT15simpleSubstitution.Checked = false; //default (for prior versions)
					rbtnNDMDL.Checked = bool.Parse(streamReader.ReadLine());
					rbtnNDMDL2.Checked = bool.Parse(streamReader.ReadLine());
				}
                else
                {
					rbtnNDMDL_exceptLT15simpleSubstitution.Checked = bool.Parse(streamReader.ReadLine());
					rbtnNDMDL.Checked = bool.Parse(streamReader.ReadLine());
					rbtnNDMDL2.Checked = bool.Parse(streamReader.ReadLine());
				}
				foreach (Control control2 in groupBox4.Controls)
				{
					if (control2 is CheckBox)
					{
						((CheckBox)control2).Checked = bool.Parse(streamReader.ReadLine());
					}
					else
					{
						((RadioButton)control2).Checked = bool.Parse(streamReader.ReadLine());
					}
				}
				// A line other than "true" or "false", in any letter case, is consumed but
				// ignored, and the check box keeps its value. A null here, from a short file,
				// throws into the outer catch.
				string text = streamReader.ReadLine();
				if (text.ToLower() == "true" || text.ToLower() == "false")
				{
					cbxUseND_DB_ARLs.Checked = bool.Parse(text);
				}
				// A failure in the later groups is logged at normal priority. Values already
				// applied stay, and the reader is still closed.
				try
				{
					foreach (Control control3 in groupBox2.Controls)
					{
						if (control3 is CheckBox)
						{
							((CheckBox)control3).Checked = bool.Parse(streamReader.ReadLine());
						}
						else
						{
							((RadioButton)control3).Checked = bool.Parse(streamReader.ReadLine());
						}
					}
					foreach (Control control4 in groupBox5.Controls)
					{
						if (control4 is CheckBox)
						{
							((CheckBox)control4).Checked = bool.Parse(streamReader.ReadLine());
						}
						else
						{
							((RadioButton)control4).Checked = bool.Parse(streamReader.ReadLine());
						}
					}
					foreach (Control control5 in groupBox6.Controls)
					{
						if (control5 is CheckBox)
						{
							((CheckBox)control5).Checked = bool.Parse(streamReader.ReadLine());
						}
						else
						{
							((RadioButton)control5).Checked = bool.Parse(streamReader.ReadLine());
						}
					}
					cbxUsePQL_DB_ARLs.Checked = bool.Parse(streamReader.ReadLine());
				}
				catch (Exception ex)
				{
					Log.log("ERROR1 in ARL.restoreSettings(): " + ex.Message);
				}
				streamReader.Close();
				bEvents = true;
			}
			catch (Exception ex)
			{
				// Reached on an unparsable or missing line in the earlier groups; settings applied
				// before the failure remain.
				Log.log("Unable to restore ARL settings: " + ex.Message, Log.LogPriority.f_alsoBatchLogOrDialog);
				bEvents = true;
			}
		}

		/// <summary>
		/// Writes the current choices to the default path before closing with OK.
		/// </summary>
		private void btnOkay_Click(object sender, EventArgs e)
		{
			save(null);
			base.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// A null fn means the default util\ARL.dat. The file is overwritten in the order
		/// restoreSettings expects. bool.ToString gives "True"/"False", which bool.Parse reads
		/// back.
		/// </summary>
		public void save(string fn)
        {
			try
			{
				if (fn == null) { fn = Application.StartupPath + "\\util\\ARL.dat"; }
				StreamWriter streamWriter = new StreamWriter(fn);
				foreach (Control control in groupBox1.Controls)
				{
					streamWriter.WriteLine(((control is CheckBox) ? ((CheckBox)control).Checked.ToString() : ((RadioButton)control).Checked.ToString()));
				}
				// The groupBox3 buttons are written by name, in the order of the current-layout
				// branch of restoreSettings.
				streamWriter.WriteLine(this.rbtnNDMDL_exceptLT15simpleSubstitution.Checked.ToString());
				streamWriter.WriteLine(this.rbtnNDMDL.Checked.ToString());
				streamWriter.WriteLine(this.rbtnNDMDL2.Checked.ToString());
				foreach (Control control2 in groupBox4.Controls)
				{
					streamWriter.WriteLine(((control2 is CheckBox) ? ((CheckBox)control2).Checked.ToString() : ((RadioButton)control2).Checked.ToString()));
				}
				streamWriter.WriteLine(cbxUseND_DB_ARLs.Checked.ToString());
				foreach (Control control3 in groupBox2.Controls)
				{
					streamWriter.WriteLine(((control3 is CheckBox) ? ((CheckBox)control3).Checked.ToString() : ((RadioButton)control3).Checked.ToString()));
				}
				foreach (Control control4 in groupBox5.Controls)
				{
					streamWriter.WriteLine(((control4 is CheckBox) ? ((CheckBox)control4).Checked.ToString() : ((RadioButton)control4).Checked.ToString()));
				}
				foreach (Control control5 in groupBox6.Controls)
				{
					streamWriter.WriteLine(((control5 is CheckBox) ? ((CheckBox)control5).Checked.ToString() : ((RadioButton)control5).Checked.ToString()));
				}
				streamWriter.WriteLine(cbxUsePQL_DB_ARLs.Checked.ToString());
				streamWriter.Close();
			}
			catch (Exception ex)
			{
				Log.log("Unable to save ARL settings: " + ex.Message, Log.LogPriority.f_alsoBatchLogOrDialog);
			}
		}

        /// <summary>
        /// Reloading the saved file returns any controls clicked before Cancel to their last saved
        /// state.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            restoreSettings(Application.StartupPath + "\\util\\ARL.dat");
            base.DialogResult = DialogResult.Cancel;
            Close();
		}

		private void ARL_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Program.ShowHelp("DataTab.htm");
        }

        /// <summary>
        /// Wired to rbtnJ.CheckedChanged, so it runs when J becomes unchecked by choosing TR or
        /// J-or-TR. The non-short-circuit &amp; evaluates both operands.
        /// </summary>
        private void rbtnTR_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbtnJ.Checked & bEvents)
            {
                Util.request("Note that 'TR' contains 'R', which is used in automatic retest handling.  To flag a value as both a retest and trace, use 'TRR' or 'RTR'.");
            }
        }

        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The order of the Controls.Add calls in each group box sets the line order of ARL.dat.
		/// Reordering or adding controls there changes the file layout and the 22-line check.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ARL));
			this.rbtnNDMostRecentMDL = new System.Windows.Forms.RadioButton();
			this.rbtnNDHighestMDL = new System.Windows.Forms.RadioButton();
			this.rbtnNDMedianMDL = new System.Windows.Forms.RadioButton();
			this.rbtnNDNoReplacement = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbxTraceUseObserved = new System.Windows.Forms.CheckBox();
			this.btnOkay = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.rbtnNDMDL_exceptLT15simpleSubstitution = new System.Windows.Forms.RadioButton();
			this.rbtnNDMDL = new System.Windows.Forms.RadioButton();
			this.rbtnNDMDL2 = new System.Windows.Forms.RadioButton();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.rbtnTracePQL2 = new System.Windows.Forms.RadioButton();
			this.rbtnTracePQL = new System.Windows.Forms.RadioButton();
			this.rbtnTraceAvg = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.cbxUseND_DB_ARLs = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rbtnJorTR = new System.Windows.Forms.RadioButton();
			this.rbtnTR = new System.Windows.Forms.RadioButton();
			this.rbtnJ = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.rbtnFlaggedTracePQL = new System.Windows.Forms.RadioButton();
			this.rbtnFlaggedTracePQL2 = new System.Windows.Forms.RadioButton();
			this.cbxUsePQL_DB_ARLs = new System.Windows.Forms.CheckBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.rbtnTraceMostRecentPQL = new System.Windows.Forms.RadioButton();
			this.rbtnTraceHighestPQL = new System.Windows.Forms.RadioButton();
			this.rbtnTraceMedianPQL = new System.Windows.Forms.RadioButton();
			this.rbtnTraceNoReplacement = new System.Windows.Forms.RadioButton();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.SuspendLayout();
			// 
			// rbtnNDMostRecentMDL
			// 
			this.rbtnNDMostRecentMDL.AutoSize = true;
			this.rbtnNDMostRecentMDL.Location = new System.Drawing.Point(401, 19);
			this.rbtnNDMostRecentMDL.Name = "rbtnNDMostRecentMDL";
			this.rbtnNDMostRecentMDL.Size = new System.Drawing.Size(103, 17);
			this.rbtnNDMostRecentMDL.TabIndex = 7;
			this.rbtnNDMostRecentMDL.Text = "Most Recent RL";
			this.rbtnNDMostRecentMDL.UseVisualStyleBackColor = true;
			// 
			// rbtnNDHighestMDL
			// 
			this.rbtnNDHighestMDL.AutoSize = true;
			this.rbtnNDHighestMDL.Location = new System.Drawing.Point(279, 19);
			this.rbtnNDHighestMDL.Name = "rbtnNDHighestMDL";
			this.rbtnNDHighestMDL.Size = new System.Drawing.Size(78, 17);
			this.rbtnNDHighestMDL.TabIndex = 6;
			this.rbtnNDHighestMDL.Text = "Highest RL";
			this.rbtnNDHighestMDL.UseVisualStyleBackColor = true;
			// 
			// rbtnNDMedianMDL
			// 
			this.rbtnNDMedianMDL.AutoSize = true;
			this.rbtnNDMedianMDL.Location = new System.Drawing.Point(148, 19);
			this.rbtnNDMedianMDL.Name = "rbtnNDMedianMDL";
			this.rbtnNDMedianMDL.Size = new System.Drawing.Size(77, 17);
			this.rbtnNDMedianMDL.TabIndex = 5;
			this.rbtnNDMedianMDL.Text = "Median RL";
			this.rbtnNDMedianMDL.UseVisualStyleBackColor = true;
			// 
			// rbtnNDNoReplacement
			// 
			this.rbtnNDNoReplacement.AutoSize = true;
			this.rbtnNDNoReplacement.Checked = true;
			this.rbtnNDNoReplacement.Location = new System.Drawing.Point(15, 19);
			this.rbtnNDNoReplacement.Name = "rbtnNDNoReplacement";
			this.rbtnNDNoReplacement.Size = new System.Drawing.Size(105, 17);
			this.rbtnNDNoReplacement.TabIndex = 4;
			this.rbtnNDNoReplacement.TabStop = true;
			this.rbtnNDNoReplacement.Text = "No Replacement";
			this.rbtnNDNoReplacement.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rbtnNDMostRecentMDL);
			this.groupBox1.Controls.Add(this.rbtnNDHighestMDL);
			this.groupBox1.Controls.Add(this.rbtnNDMedianMDL);
			this.groupBox1.Controls.Add(this.rbtnNDNoReplacement);
			this.groupBox1.Location = new System.Drawing.Point(36, 31);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(529, 47);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Replace Reporting Limit with:";
			// 
			// cbxTraceUseObserved
			// 
			this.cbxTraceUseObserved.AutoSize = true;
			this.cbxTraceUseObserved.Location = new System.Drawing.Point(15, 44);
			this.cbxTraceUseObserved.Name = "cbxTraceUseObserved";
			this.cbxTraceUseObserved.Size = new System.Drawing.Size(350, 17);
			this.cbxTraceUseObserved.TabIndex = 36;
			this.cbxTraceUseObserved.Text = "Use Observed Value when available (as in \"<MDL+PQL+Observed\")";
			this.cbxTraceUseObserved.UseVisualStyleBackColor = true;
			// 
			// btnOkay
			// 
			this.btnOkay.Location = new System.Drawing.Point(215, 469);
			this.btnOkay.Name = "btnOkay";
			this.btnOkay.Size = new System.Drawing.Size(58, 22);
			this.btnOkay.TabIndex = 38;
			this.btnOkay.Text = "OK";
			this.btnOkay.UseVisualStyleBackColor = true;
			this.btnOkay.Click += new System.EventHandler(this.btnOkay_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(278, 469);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(61, 22);
			this.btnCancel.TabIndex = 39;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.rbtnNDMDL_exceptLT15simpleSubstitution);
			this.groupBox3.Controls.Add(this.rbtnNDMDL);
			this.groupBox3.Controls.Add(this.rbtnNDMDL2);
			this.groupBox3.Location = new System.Drawing.Point(36, 112);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(529, 47);
			this.groupBox3.TabIndex = 40;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Substitution Method:";
			// 
			// rbtnNDMDL_exceptLT15simpleSubstitution
			// 
			this.rbtnNDMDL_exceptLT15simpleSubstitution.AutoSize = true;
			this.rbtnNDMDL_exceptLT15simpleSubstitution.Checked = true;
			this.rbtnNDMDL_exceptLT15simpleSubstitution.Location = new System.Drawing.Point(16, 20);
			this.rbtnNDMDL_exceptLT15simpleSubstitution.Name = "rbtnNDMDL_exceptLT15simpleSubstitution";
			this.rbtnNDMDL_exceptLT15simpleSubstitution.Size = new System.Drawing.Size(190, 17);
			this.rbtnNDMDL_exceptLT15simpleSubstitution.TabIndex = 2;
			this.rbtnNDMDL_exceptLT15simpleSubstitution.TabStop = true;
			this.rbtnNDMDL_exceptLT15simpleSubstitution.Text = "RL, except RL/2 when NDs < 15%";
			this.rbtnNDMDL_exceptLT15simpleSubstitution.UseVisualStyleBackColor = true;
			// 
			// rbtnNDMDL
			// 
			this.rbtnNDMDL.AutoSize = true;
			this.rbtnNDMDL.Location = new System.Drawing.Point(279, 19);
			this.rbtnNDMDL.Name = "rbtnNDMDL";
			this.rbtnNDMDL.Size = new System.Drawing.Size(39, 17);
			this.rbtnNDMDL.TabIndex = 1;
			this.rbtnNDMDL.Text = "RL";
			this.rbtnNDMDL.UseVisualStyleBackColor = true;
			// 
			// rbtnNDMDL2
			// 
			this.rbtnNDMDL2.AutoSize = true;
			this.rbtnNDMDL2.Checked = true;
			this.rbtnNDMDL2.Location = new System.Drawing.Point(401, 19);
			this.rbtnNDMDL2.Name = "rbtnNDMDL2";
			this.rbtnNDMDL2.Size = new System.Drawing.Size(50, 17);
			this.rbtnNDMDL2.TabIndex = 0;
			this.rbtnNDMDL2.TabStop = true;
			this.rbtnNDMDL2.Text = "RL/2";
			this.rbtnNDMDL2.UseVisualStyleBackColor = true;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.rbtnTracePQL2);
			this.groupBox4.Controls.Add(this.rbtnTracePQL);
			this.groupBox4.Controls.Add(this.cbxTraceUseObserved);
			this.groupBox4.Controls.Add(this.rbtnTraceAvg);
			this.groupBox4.Location = new System.Drawing.Point(36, 338);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(529, 69);
			this.groupBox4.TabIndex = 41;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Substitution Method for values of the form <MDL+PQL";
			// 
			// rbtnTracePQL2
			// 
			this.rbtnTracePQL2.AutoSize = true;
			this.rbtnTracePQL2.Location = new System.Drawing.Point(279, 20);
			this.rbtnTracePQL2.Name = "rbtnTracePQL2";
			this.rbtnTracePQL2.Size = new System.Drawing.Size(57, 17);
			this.rbtnTracePQL2.TabIndex = 4;
			this.rbtnTracePQL2.Text = "PQL/2";
			this.rbtnTracePQL2.UseVisualStyleBackColor = true;
			// 
			// rbtnTracePQL
			// 
			this.rbtnTracePQL.AutoSize = true;
			this.rbtnTracePQL.Location = new System.Drawing.Point(148, 20);
			this.rbtnTracePQL.Name = "rbtnTracePQL";
			this.rbtnTracePQL.Size = new System.Drawing.Size(46, 17);
			this.rbtnTracePQL.TabIndex = 3;
			this.rbtnTracePQL.Text = "PQL";
			this.rbtnTracePQL.UseVisualStyleBackColor = true;
			// 
			// rbtnTraceAvg
			// 
			this.rbtnTraceAvg.AutoSize = true;
			this.rbtnTraceAvg.Checked = true;
			this.rbtnTraceAvg.Location = new System.Drawing.Point(15, 21);
			this.rbtnTraceAvg.Name = "rbtnTraceAvg";
			this.rbtnTraceAvg.Size = new System.Drawing.Size(92, 17);
			this.rbtnTraceAvg.TabIndex = 2;
			this.rbtnTraceAvg.TabStop = true;
			this.rbtnTraceAvg.Text = "(MDL+PQL)/2";
			this.rbtnTraceAvg.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 171);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 13);
			this.label1.TabIndex = 42;
			this.label1.Text = "Trace Values";
			this.toolTip1.SetToolTip(this.label1, "trace syntax: <MDL+PQL[+observed], observed(trace flag) or <PQL(trace flag)");
			// 
			// cbxUseND_DB_ARLs
			// 
			this.cbxUseND_DB_ARLs.AutoSize = true;
			this.cbxUseND_DB_ARLs.Location = new System.Drawing.Point(54, 87);
			this.cbxUseND_DB_ARLs.Name = "cbxUseND_DB_ARLs";
			this.cbxUseND_DB_ARLs.Size = new System.Drawing.Size(226, 17);
			this.cbxUseND_DB_ARLs.TabIndex = 43;
			this.cbxUseND_DB_ARLs.Text = "Use Alternate RL when found in Database";
			this.cbxUseND_DB_ARLs.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.rbtnJorTR);
			this.groupBox2.Controls.Add(this.rbtnTR);
			this.groupBox2.Controls.Add(this.rbtnJ);
			this.groupBox2.Location = new System.Drawing.Point(36, 196);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(529, 47);
			this.groupBox2.TabIndex = 44;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Trace Flag (for trace values of the form \'observation(flag)\' or \'<PQL(flag)\')";
			// 
			// rbtnJorTR
			// 
			this.rbtnJorTR.AutoSize = true;
			this.rbtnJorTR.Location = new System.Drawing.Point(279, 21);
			this.rbtnJorTR.Name = "rbtnJorTR";
			this.rbtnJorTR.Size = new System.Drawing.Size(69, 17);
			this.rbtnJorTR.TabIndex = 2;
			this.rbtnJorTR.Text = "J or TR...";
			this.rbtnJorTR.UseVisualStyleBackColor = true;
			// 
			// rbtnTR
			// 
			this.rbtnTR.AutoSize = true;
			this.rbtnTR.Location = new System.Drawing.Point(148, 21);
			this.rbtnTR.Name = "rbtnTR";
			this.rbtnTR.Size = new System.Drawing.Size(49, 17);
			this.rbtnTR.TabIndex = 1;
			this.rbtnTR.Text = "TR...";
			this.rbtnTR.UseVisualStyleBackColor = true;
			// 
			// rbtnJ
			// 
			this.rbtnJ.AutoSize = true;
			this.rbtnJ.Checked = true;
			this.rbtnJ.Location = new System.Drawing.Point(14, 21);
			this.rbtnJ.Name = "rbtnJ";
			this.rbtnJ.Size = new System.Drawing.Size(30, 17);
			this.rbtnJ.TabIndex = 0;
			this.rbtnJ.TabStop = true;
			this.rbtnJ.Text = "J";
			this.rbtnJ.UseVisualStyleBackColor = true;
			this.rbtnJ.CheckedChanged += new System.EventHandler(this.rbtnTR_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(147, 13);
			this.label2.TabIndex = 45;
			this.label2.Text = "Non-Detects (<MDL or <PQL)";
			this.toolTip1.SetToolTip(this.label2, "non-detect syntax: <RL");
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.rbtnFlaggedTracePQL);
			this.groupBox5.Controls.Add(this.rbtnFlaggedTracePQL2);
			this.groupBox5.Location = new System.Drawing.Point(36, 413);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(529, 47);
			this.groupBox5.TabIndex = 42;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Substitution Method for values of the form <PQL(trace flag)";
			// 
			// rbtnFlaggedTracePQL
			// 
			this.rbtnFlaggedTracePQL.AutoSize = true;
			this.rbtnFlaggedTracePQL.Location = new System.Drawing.Point(148, 21);
			this.rbtnFlaggedTracePQL.Name = "rbtnFlaggedTracePQL";
			this.rbtnFlaggedTracePQL.Size = new System.Drawing.Size(46, 17);
			this.rbtnFlaggedTracePQL.TabIndex = 3;
			this.rbtnFlaggedTracePQL.Text = "PQL";
			this.rbtnFlaggedTracePQL.UseVisualStyleBackColor = true;
			// 
			// rbtnFlaggedTracePQL2
			// 
			this.rbtnFlaggedTracePQL2.AutoSize = true;
			this.rbtnFlaggedTracePQL2.Checked = true;
			this.rbtnFlaggedTracePQL2.Location = new System.Drawing.Point(16, 21);
			this.rbtnFlaggedTracePQL2.Name = "rbtnFlaggedTracePQL2";
			this.rbtnFlaggedTracePQL2.Size = new System.Drawing.Size(57, 17);
			this.rbtnFlaggedTracePQL2.TabIndex = 2;
			this.rbtnFlaggedTracePQL2.TabStop = true;
			this.rbtnFlaggedTracePQL2.Text = "PQL/2";
			this.rbtnFlaggedTracePQL2.UseVisualStyleBackColor = true;
			// 
			// cbxUsePQL_DB_ARLs
			// 
			this.cbxUsePQL_DB_ARLs.AutoSize = true;
			this.cbxUsePQL_DB_ARLs.Location = new System.Drawing.Point(54, 309);
			this.cbxUsePQL_DB_ARLs.Name = "cbxUsePQL_DB_ARLs";
			this.cbxUsePQL_DB_ARLs.Size = new System.Drawing.Size(278, 17);
			this.cbxUsePQL_DB_ARLs.TabIndex = 46;
			this.cbxUsePQL_DB_ARLs.Text = "Use Alternate PQL (or \'RL2\') when found in Database";
			this.cbxUsePQL_DB_ARLs.UseVisualStyleBackColor = true;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.rbtnTraceMostRecentPQL);
			this.groupBox6.Controls.Add(this.rbtnTraceHighestPQL);
			this.groupBox6.Controls.Add(this.rbtnTraceMedianPQL);
			this.groupBox6.Controls.Add(this.rbtnTraceNoReplacement);
			this.groupBox6.Location = new System.Drawing.Point(36, 252);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(529, 47);
			this.groupBox6.TabIndex = 13;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Replace PQL with:";
			// 
			// rbtnTraceMostRecentPQL
			// 
			this.rbtnTraceMostRecentPQL.AutoSize = true;
			this.rbtnTraceMostRecentPQL.Location = new System.Drawing.Point(401, 20);
			this.rbtnTraceMostRecentPQL.Name = "rbtnTraceMostRecentPQL";
			this.rbtnTraceMostRecentPQL.Size = new System.Drawing.Size(110, 17);
			this.rbtnTraceMostRecentPQL.TabIndex = 7;
			this.rbtnTraceMostRecentPQL.Text = "Most Recent PQL";
			this.rbtnTraceMostRecentPQL.UseVisualStyleBackColor = true;
			// 
			// rbtnTraceHighestPQL
			// 
			this.rbtnTraceHighestPQL.AutoSize = true;
			this.rbtnTraceHighestPQL.Location = new System.Drawing.Point(279, 20);
			this.rbtnTraceHighestPQL.Name = "rbtnTraceHighestPQL";
			this.rbtnTraceHighestPQL.Size = new System.Drawing.Size(85, 17);
			this.rbtnTraceHighestPQL.TabIndex = 6;
			this.rbtnTraceHighestPQL.Text = "Highest PQL";
			this.rbtnTraceHighestPQL.UseVisualStyleBackColor = true;
			// 
			// rbtnTraceMedianPQL
			// 
			this.rbtnTraceMedianPQL.AutoSize = true;
			this.rbtnTraceMedianPQL.Location = new System.Drawing.Point(148, 20);
			this.rbtnTraceMedianPQL.Name = "rbtnTraceMedianPQL";
			this.rbtnTraceMedianPQL.Size = new System.Drawing.Size(84, 17);
			this.rbtnTraceMedianPQL.TabIndex = 5;
			this.rbtnTraceMedianPQL.Text = "Median PQL";
			this.rbtnTraceMedianPQL.UseVisualStyleBackColor = true;
			// 
			// rbtnTraceNoReplacement
			// 
			this.rbtnTraceNoReplacement.AutoSize = true;
			this.rbtnTraceNoReplacement.Checked = true;
			this.rbtnTraceNoReplacement.Location = new System.Drawing.Point(15, 20);
			this.rbtnTraceNoReplacement.Name = "rbtnTraceNoReplacement";
			this.rbtnTraceNoReplacement.Size = new System.Drawing.Size(105, 17);
			this.rbtnTraceNoReplacement.TabIndex = 4;
			this.rbtnTraceNoReplacement.TabStop = true;
			this.rbtnTraceNoReplacement.Text = "No Replacement";
			this.rbtnTraceNoReplacement.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ForeColor = System.Drawing.SystemColors.AppWorkspace;
			this.label3.Location = new System.Drawing.Point(164, 4);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(403, 13);
			this.label3.TabIndex = 47;
			this.label3.Text = "__________________________________________________________________";
			this.toolTip1.SetToolTip(this.label3, "non-detect syntax: <MDL");
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.ForeColor = System.Drawing.SystemColors.AppWorkspace;
			this.label4.Location = new System.Drawing.Point(85, 166);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(481, 13);
			this.label4.TabIndex = 48;
			this.label4.Text = "_______________________________________________________________________________";
			this.toolTip1.SetToolTip(this.label4, "non-detect syntax: <MDL");
			// 
			// ARL
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(574, 495);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.cbxUsePQL_DB_ARLs);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.cbxUseND_DB_ARLs);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOkay);
			this.Controls.Add(this.groupBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ARL";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Non-Detect / Trace Handling (settings apply to all data files)";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ARL_HelpRequested);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
