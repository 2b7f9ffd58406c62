/*
 * Lets the user split the date-sorted sample dates into a leading background group and a trailing
 * compliance group, or instead enter fixed counts. The shared field complianceN holds how many
 * trailing dates count as compliance. The constructor picks its starting value from the batch-mode
 * checked dates, the header text, the retest plan, the fixed background n and any stored date
 * range, then updateDateLists redraws both lists from it. List clicks and held arrow buttons
 * change complianceN and redraw, with held presses running on a worker thread. OK validates the
 * chosen mode and sets lastBGDate, which callers read through lastBackgroundDate after the form
 * closes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

namespace Belrilin
{
    /// <summary>
    /// After the form closes, lastBackgroundDate is MinValue if Cancel was pressed or OK was
    /// pressed with no mode chosen and an empty background list. It is MaxValue when a fixed-count
    /// mode was chosen, and otherwise it is the last background date.
    /// </summary>
    public class IntraDates : Form
    {
        /// <summary>
        /// Constructor for IntraDates.
        /// </summary>
        ///
        public IntraDates()
        {
            // Must run first, because the radio buttons and text boxes set further down are
            // created here.
            InitializeComponent();

            if (Program.bBatchMode)
            {
                // The same index i is read from both view lists, so a date is taken when it is
                // checked at that position in either list; clbDates2 counts only while it is
                // visible.
                for (int i = 0; i < Program.vwCurrentView.clbDates.Items.Count; i++)
                {
                    if (Program.vwCurrentView.clbDates.GetItemChecked(i) ||
                        (Program.vwCurrentView.clbDates2.Visible && Program.vwCurrentView.clbDates2.GetItemChecked(i)))
                    {
                        clbCheckedDates.Items.Add(Program.vwCurrentView.clbDates.Items[i]);
                    }
                }

                // Returning here skips enableAndDisable and updateDateLists, so the form keeps its
                // empty lists.
                if (clbCheckedDates.Items.Count == 0)
                {
                    Util.request("Error: no dates are selected in the view.");
                    return;
                }
            }

            // For special cases, initialize to the right number.
            // It'll get over-ridden below (in updateDateLists) if there's a different specified number of background values,
            // or a stored background date range
            if (!Program.bBatchMode)
            {
                // For control charts and Rank Sum, WRST, Welch's and "Wilcoxon" compliance points are necessarily 1/2 of the data
                // (separate temporal background and downgradient wells)
                if (Program.header.ToLower().Contains("control chart") || Program.header.ToLower().Contains("rank sum") ||
                    Program.header.ToLower().Contains ("welch") || Program.header.ToLower().Contains("whitney"))
                    complianceN = Program.gValues.Count / 2;
            }

            // This check runs in batch mode as well; a plan ending in "2" gives complianceN 2 and
            // any other plan gives 3.
            if (Program.header.ToLower().Contains("prediction") && Program.strStandards == "UG" &&
                Program.optionsInUse.RetestPlan.ToLower().Contains("means"))
            {
                if (Program.optionsInUse.RetestPlan.EndsWith("2"))
                    complianceN = 2;
                else
                    complianceN = 3;
            }
            // If data are being dropped, overwrite complianceN (this only applies if there is fixed background n)
            if (Program.iBackgroundN > 0)
            {
                // For example, 10 checked dates with iBackgroundN 6 give complianceN 4; with
                // iBackgroundN 12 the result is -2, which the next step clamps to 0.
                if (Program.bBatchMode)
                    complianceN = clbCheckedDates.Items.Count - Program.iBackgroundN;
                else
                    complianceN = Program.gValues.Count - Program.iBackgroundN;
                if (complianceN < 0) // shouldn't happen
                    complianceN = 0;
            }

            // If a date range has been stored for this background well, have the default last date be the stored last date if possible 
            // (MP arg below true means NameNoGradient)
            if (!Program.bBatchMode &&
                DateRanges.backgroundDateRangesExist(DateRanges.strDateRangesFileName))
            {
                // The stored range is looked up by current constituent and the name of the first
                // data point's MP, and is expected as begin-end text.
                string dateRange = DateRanges.extractDateRange(
                        DateRanges.getThisLine(Program.strCurrentConstituent, Program.gValues[0].MP.strNameNoGradient,
                                                DateRanges.strDateRangesFileName), true);
                if (dateRange != "")
                {
                    // Begin is the text before the first hyphen; end is the text after it with
                    // commas removed.
                    string sBegin = dateRange.Split('-')[0];
                    string sEnd = dateRange.Split('-')[1].Replace(",", "");

                    // If earliest data date > stored starting date, offer to drop data prior to the stored starting date
                    DateTime dtLastGValuesDate = DateTime.MaxValue;
                    DateTime dtStoredEnd = DateTime.MaxValue;
                    bool bStoredDatesValid = true;
                    // On a failed parse the error is shown and the stored range is ignored: no
                    // data are dropped and complianceN keeps its earlier value.
                    if (!DateTime.TryParse(sEnd, out dtStoredEnd) ||
                        !DateTime.TryParse(sBegin, out dtLastGValuesDate)) // dtLastGValuesDate was earliest date for this if
                    {
                        Util.errorWithEmailOption("Invalid date(s) found in stored background date ranges!");
                        bStoredDatesValid = false;
                    }
                    Log.log("Background date range (from stored background date ranges window): " + sBegin + "-" + sEnd);

                    // gValues[0] is treated as the earliest value, so the drop is offered only
                    // when data start before the stored begin date.
                    if (bStoredDatesValid && dtLastGValuesDate > Program.gValues[0].date)
                    {
                        if (Util.request("Do you want to drop data before " + sBegin + " to match the stored background date range " +
                                  "for this constituent/" + Program.strMP.ToLower() + "?", MessageBoxIcon.Question, new string[2] { "Yes", "No" }) == "Yes")
                        {
                            // Leading points dated before the stored begin are marked inactive and
                            // moved to dsInactiveData. The loop stops at the first point on or
                            // after that date, so it relies on gValues being in date order.
                            while (Program.gValues.Count > 0 && Program.gValues[0].date < dtLastGValuesDate)
                            {
                                Program.gValues[0].active = false;
                                Program.dsInactiveData.Add(Program.gValues[0]);
                                Program.gValues.RemoveAt(0);
                            }
                        }
                    }

                    // With valid stored dates, complianceN is recounted as the points strictly
                    // later than the stored end; three such points give complianceN 3.
                    if (bStoredDatesValid)
                        complianceN = 0; // we want to base this new count on the dtStoredEnd
                    foreach (DataPoint gValuesPoint in Program.gValues)
                    {
                        if (bStoredDatesValid && gValuesPoint.date > dtStoredEnd)
                            complianceN++;
                    }
                }
            }


            // With no last background date set, a fixed mode is preselected; int.MinValue in
            // iFixedComplianceN marks that no fixed compliance count exists. Setting Checked fires
            // CheckedChanged, which runs enableAndDisable.
            if (Program.dtLastBackgroundDate == DateTime.MaxValue)
            {
                if (Program.iFixedComplianceN > int.MinValue)
                {
                    rbtnLastValsComplianceAndPriorBG.Checked = true;
                    tbxCompliance.Text = Program.iFixedComplianceN.ToString();
                    tbxPrior.Text = Program.iFixedBackgroundN.ToString();
                }
                else
                {
                    rbtnFirstValsBG.Checked = true;
                    tbxFixedBackgroundN.Text = Program.iFixedBackgroundN.ToString();
                }
            }

            // updateDateLists may Close the form here when fewer than four values exist.
            enableAndDisable();
            updateDateLists();
        }

        /// <summary>
        /// Updates the date lists to display the appropriate background and compliance dates
        /// </summary>
        ///
        private void updateDateLists ()
        {
            // Rebuilds both lists from scratch on every call.
            lbxBackground.Items.Clear();
            lbxCompliance.Items.Clear();

            // i is shared by both loops. The first Count - complianceN dates go to background and
            // the rest to compliance: 10 dates with complianceN 3 put indices 0-6 in background
            // and 7-9 in compliance. A complianceN at or above Count puts every date in
            // compliance.
            int i;
            if (Program.bBatchMode)
            {
                // clbCheckedDates is never added to the form; it only holds the dates gathered in
                // the constructor.
                for (i = 0; i < clbCheckedDates.Items.Count - complianceN; i++)
                    lbxBackground.Items.Add(clbCheckedDates.Items[i]);

                for (; i < clbCheckedDates.Items.Count; i++)
                    lbxCompliance.Items.Add(clbCheckedDates.Items[i]);
            }
            else
            {
                // Fewer than four values closes the form; the message is logged only when the list
                // exists.
                if (Program.gValues == null || Program.gValues.Count < 4)
                {
                    if (Program.gValues != null)
                        Log.log("Insufficient data", Log.LogPriority.f_alsoBatchLogOrDialog);
                    Close();
                    return;
                }

                ArrayList selectedDates = Program.gValues.selectedDates();
                // Sorting puts dates in ascending order, so background is always the earliest
                // block.
                selectedDates.Sort();

                for (i = 0; i < selectedDates.Count - complianceN; i++)
                    lbxBackground.Items.Add(selectedDates[i]);

                for (; i < selectedDates.Count; i++)
                    lbxCompliance.Items.Add(selectedDates[i]);
            }

            //set mouse down to false if it happened to get stuck while holding a button and cursor is no longer over button
            if (!btnLeftArrow.Bounds.Contains(this.PointToClient(Cursor.Position)))
                if (!btnRightArrow.Bounds.Contains(this.PointToClient(Cursor.Position)))
                    bMouseDown = false;

            lblBackgroundN.Text = lbxBackground.Items.Count + " selected";
            lblComplianceN.Text = lbxCompliance.Items.Count + " selected";
        }

        /// <summary>
        /// Return last date considered to be part of background
        /// </summary>
        public DateTime lastBackgroundDate { get { return lastBGDate; } }

        /// <summary>
        /// Cancels out and exits
        /// </summary>
        ///
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // lastBGDate is left unchanged, so callers see MinValue.
            Close();
        }

        /// <summary>
        /// Sets compliance dates and exits
        /// </summary>
        ///
        public int complianceN = 1;
        /// <summary>
        /// MinValue stays when no choice is confirmed.
        /// </summary>
        private DateTime lastBGDate = DateTime.MinValue;
        private CheckedListBox clbCheckedDates = new CheckedListBox();
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Exactly one branch runs: first fixed mode, second fixed mode, or the manual split
            // when background is non-empty.
            if (rbtnFirstValsBG.Checked)
            {
                // Get fixed background n
                if (!Stats.isPositiveInteger(tbxFixedBackgroundN.Text, false))
                {
                    Util.request("Fixed background n must be a positive integer.");
                    return;
                }
                // Only the upper bound of 999 is checked here; positivity was checked above.
                if (Util.safeIntParse(tbxFixedBackgroundN.Text, "Fixed background n", 8) > 999)
                {
                    Util.request("Fixed background n must be < 1000.");
                    return;
                }
                Log.log("Fixed background n = first " + tbxFixedBackgroundN.Text + " values");
                // MaxValue tells callers a fixed count was chosen instead of a date.
                lastBGDate = DateTime.MaxValue;
            }
            else if (rbtnLastValsComplianceAndPriorBG.Checked) // Get fixed prior and compliance n
            {
                // Compliance n may be 0, but prior background n must be positive.
                if (!Stats.isPositiveInteger(tbxCompliance.Text, false) && tbxCompliance.Text != "0")
                {
                    Util.request("Fixed compliance n must be a non-negative integer.");
                    return;
                }
                if (!Stats.isPositiveInteger(tbxPrior.Text, false))
                {
                    Util.request("Fixed background n must be a positive integer.");
                    return;
                }
                if (Util.safeIntParse(tbxCompliance.Text, "Compliance n", 8) > 999)
                {
                    Util.request("Fixed compliance n must be < 1000.");
                    return;
                }
                if (Util.safeIntParse(tbxPrior.Text, "Background n", 8) > 999)
                {
                    Util.request("Fixed background n must be < 1000.");
                    return;
                }
                Log.log("Fixed background n = most recent " + tbxPrior.Text + " values prior to " +tbxCompliance.Text + " compliance values");
                lastBGDate = DateTime.MaxValue;
            }
            else if(lbxBackground.Items.Count != 0) // Get last background date
            {
                // A manual split needs at least three background dates; an empty background list
                // skips this branch and closes with lastBGDate unchanged.
                if (lbxBackground.Items.Count < 3)
                {
                    Util.request("Insufficient background data");
                    return;
                }
                // The last background entry is parsed back from its display text, so that text
                // must be a parseable date.
                lastBGDate = DateTime.Parse(lbxBackground.Items[lbxBackground.Items.Count - 1].ToString());
                Log.log(lastBGDate.ToShortDateString() + " chosen as last background date");
                Program.iBackgroundN = lbxBackground.Items.Count;
            }

            Close();
            // The wait cursor is set after Close returns, for whatever work follows.
            Cursor.Current = Cursors.WaitCursor;
        }

        #region Events
        /// <summary>
        /// Makes the clicked background date the first compliance date
        /// </summary>
        ///
        private void lbxBackground_Click(object sender, EventArgs e)
        {
            // Makes the clicked date the first compliance date: with 7 background and 3
            // compliance, clicking background index 4 gives 10 - 4 = 6, so indices 4-9 become
            // compliance.
            complianceN = lbxBackground.Items.Count + lbxCompliance.Items.Count - lbxBackground.SelectedIndex;
            updateDateLists();
        }

        /// <summary>
        /// Makes the clicked compliance date the last background date
        /// </summary>
        ///
        private void lbxCompliance_Click(object sender, EventArgs e)
        {
            // Makes the clicked date the last background date: with 3 compliance dates, clicking
            // index 1 gives 3 - 1 - 1 = 1, leaving one date in compliance.
            complianceN = lbxCompliance.Items.Count - lbxCompliance.SelectedIndex - 1;
            updateDateLists();
        }
        #endregion

        #region Buttting Arrows
        /// <summary>
        /// Set and cleared by the UI handlers and read by the worker loops to decide when to stop.
        /// </summary>
        private bool bMouseDown;
        /// <summary>
        /// Each press starts a new worker and stores it here, replacing the earlier reference.
        /// </summary>
        private Thread mouseDownThread;
        /// <summary>
        /// Begins pretend clicking for for long presses.
        /// </summary>
        ///
        private void btnRightArrow_MouseDown(object sender, MouseEventArgs e)
        {
            bMouseDown = true;
            mouseDownThread = new Thread(rightArrowMouseHeldDown);
            mouseDownThread.Start();
        }

        /// <summary>
        /// Begins pretend clicking for for long presses.
        /// </summary>
        ///
        private void btnLeftArrow_MouseDown(object sender, MouseEventArgs e)
        {
            bMouseDown = true;
            mouseDownThread = new Thread(leftArrowMouseHeldDown);
            mouseDownThread.Start();
        }

        /// <summary>
        /// Each step moves one date from background to compliance and speeds up. The sleeps run
        /// 200, 199, 197, 193, 185, 169, 137, 73 ms; then 73 is not above the increment of 128, so
        /// every later sleep is 10 ms.
        /// </summary>
        private void rightArrowMouseHeldDown ()
        {
            UpdateDelegate del = new UpdateDelegate(updateDateLists);
            int interval = 200;
            int increment = 1;
            while (bMouseDown)
            {
                // complianceN equal to the total already puts every date in compliance, so the
                // loop stops there.
                if (complianceN >= lbxBackground.Items.Count + lbxCompliance.Items.Count)
                    break;
                complianceN++;
                Thread.Sleep(0);
                // Invoke runs the redraw on the UI thread and blocks until it finishes, so the
                // counts read at the next check reflect the new lists.
                Invoke(del);
                Thread.Sleep(interval);
                if (interval > increment)
                {
                    interval -= increment;
                    increment *= 2;
                }
                else
                {
                    interval = 10;
                }
            }
        }

        /// <summary>
        /// Lets the worker threads pass updateDateLists to Invoke.
        /// </summary>
        private delegate void UpdateDelegate();

        /// <summary>
        /// Mirror of the right-arrow loop with the same timing, moving one date from compliance to
        /// background per step.
        /// </summary>
        private void leftArrowMouseHeldDown ()
        {
            UpdateDelegate del = new UpdateDelegate(updateDateLists);
            int interval = 200;
            int increment = 1;
            while (bMouseDown)
            {
                // At zero every date is already background.
                if (complianceN == 0)
                    break;
                complianceN--;
                Thread.Sleep(0);
                Invoke(del);
                Thread.Sleep(interval);
                if (interval > increment)
                {
                    interval -= increment;
                    increment *= 2;
                }
                else
                {
                    interval = 10;
                }
            }
        }

        /// <summary>
        /// Stops the browsing date list if the left mouse button is released.
        /// </summary>
        ///
        private void btnRightArrow_MouseUp(object sender, MouseEventArgs e)
        {
            // The worker exits at its next loop check, after its current sleep.
            bMouseDown = false;
        }

        /// <summary>
        /// Stops the browsing date list if the cursor leaves the button.
        /// </summary>
        ///
        private void btnRightArrow_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the button ends the press even if MouseUp is then delivered elsewhere.
            bMouseDown = false;
        }

        /// <summary>
        /// Stops the browsing date list if the left mouse button is released.
        /// </summary>
        ///
        private void btnLeftArrow_MouseUp(object sender, MouseEventArgs e)
        {
            bMouseDown = false;
        }

        /// <summary>
        /// Stops the browsing date list if the cursor leaves the button.
        /// </summary>
        ///
        private void btnLeftArrow_MouseLeave(object sender, EventArgs e)
        {
            bMouseDown = false;
        }
        #endregion

        #region Component Designer generated code

        private IContainer components;
        private ListBox lbxBackground;
        private Button btnRightArrow;
        private Button btnLeftArrow;
        private Label label1;
        private GroupBox groupBox1;
        private Label lblBackgroundN;
        private ListBox lbxCompliance;
        private GroupBox groupBox2;
        private Label lblComplianceN;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        ///
        protected override void Dispose( bool disposing )
        {
            // components is disposed only on explicit disposal, not from the finalizer path.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        ///
        private void InitializeComponent()
        {
            lbxBackground = new ListBox();
            label1 = new Label();
            groupBox1 = new GroupBox();
            lblBackgroundN = new Label();
            lbxCompliance = new ListBox();
            groupBox2 = new GroupBox();
            lblComplianceN = new Label();
            btnOK = new Button();
            btnCancel = new Button();
            btnLeftArrow = new Button();
            btnRightArrow = new Button();
            label2 = new Label();
            tbxFixedBackgroundN = new TextBox();
            rbtnFirstValsBG = new RadioButton();
            rbtnLastValsComplianceAndPriorBG = new RadioButton();
            tbxCompliance = new TextBox();
            tbxPrior = new TextBox();
            btnEnable = new Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbxBackground
            // 
            this.lbxBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)); 
            this.lbxBackground.FormattingEnabled = true;
            this.lbxBackground.Location = new System.Drawing.Point(20, 59);
            this.lbxBackground.Name = "lbxBackground";
            this.lbxBackground.Size = new System.Drawing.Size(114, 212);
            this.lbxBackground.TabIndex = 0;
            this.lbxBackground.Click += new System.EventHandler(this.lbxBackground_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(14, 5);
            this.label1.MaximumSize = new System.Drawing.Size(320, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(301, 28);
            this.label1.TabIndex = 4;
            this.label1.Text = "Click a date or use the arrow buttons to divide your data into background and com" +
                "pliance groups.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)); 
            this.groupBox1.Controls.Add(this.lblBackgroundN);
            this.groupBox1.Location = new System.Drawing.Point(20, 41);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(114, 267);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Background";
            // 
            // lblBackgroundN
            // 
            this.lblBackgroundN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
            this.lblBackgroundN.AutoSize = true;
            this.lblBackgroundN.Location = new System.Drawing.Point(27, 248);
            this.lblBackgroundN.Name = "lblBackgroundN";
            this.lblBackgroundN.Size = new System.Drawing.Size(62, 13);
            this.lblBackgroundN.TabIndex = 6;
            this.lblBackgroundN.Text = "12 selected";
            this.lblBackgroundN.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbxCompliance
            // 
            this.lbxCompliance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)); 
            this.lbxCompliance.FormattingEnabled = true;
            this.lbxCompliance.Location = new System.Drawing.Point(203, 59);
            this.lbxCompliance.Name = "lbxCompliance";
            this.lbxCompliance.Size = new System.Drawing.Size(114, 212);
            this.lbxCompliance.TabIndex = 6;
            this.lbxCompliance.Click += new System.EventHandler(this.lbxCompliance_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)); 
            this.groupBox2.Controls.Add(this.lblComplianceN);
            this.groupBox2.Location = new System.Drawing.Point(203, 41);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(114, 267);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Compliance";
            // 
            // lblComplianceN
            // 
            this.lblComplianceN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
            this.lblComplianceN.AutoSize = true;
            this.lblComplianceN.Location = new System.Drawing.Point(27, 248);
            this.lblComplianceN.Name = "lblComplianceN";
            this.lblComplianceN.Size = new System.Drawing.Size(62, 13);
            this.lblComplianceN.TabIndex = 6;
            this.lblComplianceN.Text = "12 selected";
            this.lblComplianceN.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
            this.btnOK.Location = new System.Drawing.Point(97, 396);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(168, 396);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnLeftArrow
            // 
            this.btnLeftArrow.Image = global::Belrilin.Properties.Resources.leftarrow;
            this.btnLeftArrow.Location = new System.Drawing.Point(148, 117);
            this.btnLeftArrow.Name = "btnLeftArrow";
            this.btnLeftArrow.Size = new System.Drawing.Size(39, 38);
            this.btnLeftArrow.TabIndex = 3;
            this.btnLeftArrow.UseVisualStyleBackColor = true;
            this.btnLeftArrow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnLeftArrow_MouseDown);
            this.btnLeftArrow.MouseLeave += new System.EventHandler(this.btnLeftArrow_MouseLeave);
            this.btnLeftArrow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnLeftArrow_MouseUp);
            // 
            // btnRightArrow
            // 
            this.btnRightArrow.Image = global::Belrilin.Properties.Resources.rightarrow;
            this.btnRightArrow.Location = new System.Drawing.Point(148, 75);
            this.btnRightArrow.Name = "btnRightArrow";
            this.btnRightArrow.Size = new System.Drawing.Size(39, 38);
            this.btnRightArrow.TabIndex = 2;
            this.btnRightArrow.UseVisualStyleBackColor = true;
            this.btnRightArrow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnRightArrow_MouseDown);
            this.btnRightArrow.MouseLeave += new System.EventHandler(this.btnRightArrow_MouseLeave);
            this.btnRightArrow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRightArrow_MouseUp);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(32, 324);
            this.label2.MaximumSize = new System.Drawing.Size(320, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(243, 14);
            this.label2.TabIndex = 10;
            this.label2.Text = "Or enter fixed background and/or compliance n:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tbxFixedBackgroundN
            // 
            this.tbxFixedBackgroundN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
            this.tbxFixedBackgroundN.Enabled = false;
            this.tbxFixedBackgroundN.Location = new System.Drawing.Point(41, 345);
            this.tbxFixedBackgroundN.Name = "tbxFixedBackgroundN";
            this.tbxFixedBackgroundN.Size = new System.Drawing.Size(24, 20);
            this.tbxFixedBackgroundN.TabIndex = 11;
            this.tbxFixedBackgroundN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbxFixedBackgroundN.TextChanged += new System.EventHandler(this.tbxFixedBackgroundN_TextChanged);
            // 
            // rbtnFirstValsBG
            // 
            this.rbtnFirstValsBG.AutoSize = true;
            this.rbtnFirstValsBG.Location = new System.Drawing.Point(7, 347);
            this.rbtnFirstValsBG.Name = "rbtnFirstValsBG";
            this.rbtnFirstValsBG.Size = new System.Drawing.Size(316, 18);
            this.rbtnFirstValsBG.TabIndex = 12;
            this.rbtnFirstValsBG.TabStop = true;
            this.rbtnFirstValsBG.Text = "1st         values are background, remainder are compliance";
            this.rbtnFirstValsBG.UseCompatibleTextRendering = true;
            this.rbtnFirstValsBG.UseVisualStyleBackColor = true;
            this.rbtnFirstValsBG.CheckedChanged += new System.EventHandler(this.rbtnFirstValsBG_CheckedChanged);
            // 
            // rbtnLastValsComplianceAndPriorBG
            // 
            this.rbtnLastValsComplianceAndPriorBG.AutoSize = true;
            this.rbtnLastValsComplianceAndPriorBG.Location = new System.Drawing.Point(7, 370);
            this.rbtnLastValsComplianceAndPriorBG.Name = "rbtnLastValsComplianceAndPriorBG";
            this.rbtnLastValsComplianceAndPriorBG.Size = new System.Drawing.Size(302, 17);
            this.rbtnLastValsComplianceAndPriorBG.TabIndex = 13;
            this.rbtnLastValsComplianceAndPriorBG.TabStop = true;
            this.rbtnLastValsComplianceAndPriorBG.Text = "Last         is/are compliance and prior         are background";
            this.rbtnLastValsComplianceAndPriorBG.UseVisualStyleBackColor = true;
            this.rbtnLastValsComplianceAndPriorBG.CheckedChanged += new System.EventHandler(this.rbtnLastValsComplianceAndPriorBG_CheckedChanged);
            // 
            // tbxCompliance
            // 
            this.tbxCompliance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
            this.tbxCompliance.Enabled = false;
            this.tbxCompliance.Location = new System.Drawing.Point(47, 368);
            this.tbxCompliance.Name = "tbxCompliance";
            this.tbxCompliance.Size = new System.Drawing.Size(24, 20);
            this.tbxCompliance.TabIndex = 14;
            this.tbxCompliance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbxPrior
            // 
            this.tbxPrior.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
            this.tbxPrior.Enabled = false;
            this.tbxPrior.Location = new System.Drawing.Point(202, 368);
            this.tbxPrior.Name = "tbxPrior";
            this.tbxPrior.Size = new System.Drawing.Size(24, 20);
            this.tbxPrior.TabIndex = 15;
            this.tbxPrior.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnEnable
            // 
            this.btnEnable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
            this.btnEnable.Location = new System.Drawing.Point(143, 102);
            this.btnEnable.Name = "btnEnable";
            this.btnEnable.Size = new System.Drawing.Size(51, 22);
            this.btnEnable.TabIndex = 16;
            this.btnEnable.Text = "Enable";
            this.btnEnable.UseVisualStyleBackColor = true;
            this.btnEnable.Visible = false;
            this.btnEnable.Click += new System.EventHandler(this.btnEnable_Click);
            // 
            // IntraDates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(338, 422);
            this.ControlBox = false;
            this.Controls.Add(this.btnEnable);
            this.Controls.Add(this.tbxPrior);
            this.Controls.Add(this.tbxCompliance);
            this.Controls.Add(this.tbxFixedBackgroundN);
            this.Controls.Add(this.rbtnLastValsComplianceAndPriorBG);
            this.Controls.Add(this.rbtnFirstValsBG);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lbxCompliance);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnLeftArrow);
            this.Controls.Add(this.btnRightArrow);
            this.Controls.Add(this.lbxBackground);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(354, 999);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(337, 342);
            this.Name = "IntraDates";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.IntraDates_HelpRequested);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private void IntraDates_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the partitioning help page when help is requested on the form.
            Program.ShowHelp("PartitioningDataforIntrawell.htm");
        }

        private Label label2;
        /// <summary>
        /// Public, so code outside the form can reach the fixed-count controls directly.
        /// </summary>
        public TextBox tbxFixedBackgroundN;
        public RadioButton rbtnFirstValsBG;
        public RadioButton rbtnLastValsComplianceAndPriorBG;
        public TextBox tbxCompliance;
        public TextBox tbxPrior;
        private Button btnEnable;

        private void rbtnFirstValsBG_CheckedChanged(object sender, EventArgs e)
        {
            enableAndDisable();
        }
        /// <summary>
        /// Sets the controls for three states. The first mode enables only the fixed background
        /// box. The second mode enables the compliance and prior boxes. With neither mode checked,
        /// the manual list part is enabled. In both fixed modes the lists and arrows are disabled
        /// and the Enable button is shown.
        /// </summary>
        private void enableAndDisable()
        {
            if (rbtnFirstValsBG.Checked)
            {
                tbxFixedBackgroundN.Enabled = true;
                tbxCompliance.Enabled = false;
                tbxPrior.Enabled = false;
                enableDisableTopPart(false);
            }
            else if (rbtnLastValsComplianceAndPriorBG.Checked)
            {
                tbxFixedBackgroundN.Enabled = false;
                tbxCompliance.Enabled = true;
                tbxPrior.Enabled = true;
                enableDisableTopPart(false);
            }
            else
            {
                enableDisableTopPart(true);
            }
        }
        private void enableDisableTopPart (bool pEnable) // enable or disable the part of the form that depends on manual case selection (vs fixed bg and/or compliance #)
        {
            // One value drives the arrows and both lists, and the Enable button is always shown in
            // the opposite state.
            btnLeftArrow.Enabled = btnRightArrow.Enabled = lbxBackground.Enabled = lbxCompliance.Enabled = pEnable;
            btnEnable.Visible = !pEnable;
        }

        private void tbxFixedBackgroundN_TextChanged(object sender, EventArgs e)
        {
            // Any text in the fixed background box disables the lists, arrows and group boxes, and
            // clearing it enables them again, whatever the radio state.
            if (tbxFixedBackgroundN.Text == "")
            {
                lbxBackground.Enabled = true;
                lbxCompliance.Enabled = true;
                groupBox1.Enabled = true;
                groupBox2.Enabled = true;
                btnRightArrow.Enabled = true;
                btnLeftArrow.Enabled = true;
            }
            else
            {
                lbxBackground.Enabled = false;
                lbxCompliance.Enabled = false;
                groupBox1.Enabled = false;
                groupBox2.Enabled = false;
                btnLeftArrow.Enabled = false;
                btnRightArrow.Enabled = false;
            }
        }

        private void rbtnLastValsComplianceAndPriorBG_CheckedChanged(object sender, EventArgs e)
        {
            enableAndDisable();
        }

        /// <summary>
        /// Unchecking both radios makes enableAndDisable take its neither branch, which re-enables
        /// the manual split and hides this button.
        /// </summary>
        private void btnEnable_Click(object sender, EventArgs e)
        {
            rbtnFirstValsBG.Checked = false;
            rbtnLastValsComplianceAndPriorBG.Checked = false;
            tbxFixedBackgroundN.Enabled = false;
            tbxCompliance.Enabled = false;
            tbxPrior.Enabled = false;
            btnEnable.Visible = false;
            enableAndDisable();
        }
    }
}
