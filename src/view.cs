/*
 * Drives the form where the user picks which data to examine. It fills checked lists of monitoring
 * points, sample dates and comparison dates, a constituent combo box and a constituent/point tree
 * from the OLE DB database. It then applies the selections saved for the current view from side
 * files under the util folder, named after the view with extensions .vi1 to .vi9 and .vj4.
 * initializeView rebuilds everything for a view. updateView re-reads the database and data file
 * while keeping per-observation edits. saveTempView and restoreTempView swap
 * Program.currentViewName to tmpViewName around the shared save and load paths.
 * bViewChangedSinceSaved decides whether saveViewIfNecessary prompts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Belrilin
{
	/// <summary>
	/// Represents the dialog box with which the user can select data to be examined
	/// </summary>
	public partial class View : System.Windows.Forms.Form
	{
        /// <summary>
        /// updateView sets this false for the length of its rebuild; while it is false,
        /// initializeView returns at once and btnGetData_Click does not repopulate the observation
        /// list.
        /// </summary>
        internal bool bEvents = true;

        /// <summary>
        /// Builds the controls and loads the current view if a data file is open. It then relabels
        /// menu items by splicing Program.strMP into their text.
        /// </summary>
        public View()
		{		  
			// Must run first: initializeView reads and writes the designer-created controls.
			InitializeComponent();
            initializeView();
            clbObs.Refresh();			
			clbObs.ResumeLayout(true);			
			this.Refresh();
			this.ResumeLayout();

            // multConsts is matched by exact text against cmbxConstituent.Text throughout this
            // class, so the prefixed string is what the combo box must show to select
            // multi-constituent mode.
            if (Program.bWQStat)
            {
                multConsts = "[Demo] " + multConsts;
            }

            // Each label below embeds Program.strMP; for example, if it were "Well", the pair item
            // reads "Where Constituent/Well &Pair", with the ampersand marking the keyboard
            // accelerator.
            mnuWell_ChangeGradient.ToolTipText = "Change the Gradient of the selected " + Program.strMP;
            treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells.Text = "In &Background " + Program.strMP + "s";
            treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells.Text = "In &Background " + Program.strMP + "s";
            treeViewMenuStrip_DeSelect_Where_Constituent_IsDetect_InBackgroundWells.Text = "In &Background " + Program.strMP + "s";
            treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells.Text = "In &Background " + Program.strMP + "s";
            treeViewMenuStrip_Select_WherePair.Text = "Where Constituent/" + Program.strMP + " &Pair";
            treeViewMenuStrip_DeSelect_WherePair.Text = "Where Constituent/"  + Program.strMP + " &Pair"; 
            treeViewMenuStrip_InvertSelections_Wells.Text = Program.strMP + "s";
            listSelectedConstituentWellPairsToolStripMenuItem.Text = "List Selected Constituent/" + Program.strMP + " Pairs";
            selectionsMenuStrip_Reports_Pairs_SortByWell.Text = "Sort By " + Program.strMP + "...";
            treeViewMenuStrip_Select_AllWellsForThisConstituent.Text = "All " + Program.strMP + "s &For This Constituent";
            treeViewMenuStrip_DeSelect_AllWellsForThisConstituent.Text = "All " + Program.strMP + "s &For This Constituent";
            mnuObs_SortBy_WellName.Text = "&" + Program.strMP;
            // Lower-cased because the term falls mid-sentence in these tooltips.
            mnuObs_AlternateValues_Transform_Residuals.ToolTipText = "Subtract the " + Program.strMP.ToLower() + " mean from each Alt. Value";
            mnuDate_backgroundCompliance.ToolTipText = "Allows you to read in different data based on the " + Program.strMP.ToLower() + "'s gradient." + 
                Environment.NewLine + "Note that this is NOT how you specify intra" + Program.strMP.ToLower() + 
                " background (that's handled when the test is selected).";

            // initializeView reapplies the same ini setting on every load.
            btnReset.Visible = ini.GENERAL__SHOW_RESET_BUTTON_IN_VIEW;
		}
        /// <summary>
        /// saveView takes its target name from Program.currentViewName, so the name is swapped to
        /// tmpViewName for the save and put back afterwards. The title and later saves then still
        /// refer to the user's view.
        /// </summary>
        public void saveTempView()
        {
            string strOriginal = Program.currentViewName;
            Program.currentViewName = tmpViewName;

            saveView();
            Program.currentViewName = strOriginal;
        }
        /// <summary>
        /// Reloads what saveTempView stored, using the same name swap. The unsaved-changes flag is
        /// captured first and restored last, so the reload and title update cannot alter the user's
        /// pending-changes state.
        /// </summary>
        public void restoreTempView()
        {
            bool bOriginal = bViewChangedSinceSaved;
            string strOriginal = Program.currentViewName;
            
            Program.currentViewName = tmpViewName;

            // While the name equals tmpViewName, initializeView keeps Program.oCurrentOutputWindow
            // and does not reset bViewChangedSinceSaved.
            initializeView();
            Program.currentViewName = strOriginal;
            setViewTitle(false);

            bViewChangedSinceSaved = bOriginal;
        }
        /// <summary>
        /// Rebuilds every selection control for Program.currentViewName. Database lists are filled
        /// first with all entries checked, and then the optional side files uncheck or restore what
        /// the view recorded; a missing file leaves the defaults. Order matters: clbWells must be
        /// filled before the tree because tree children are copied from it, and clbDates before
        /// clbDates2, which clones it.
        /// </summary>
        public void initializeView()
        {
			// Nothing can load without an open data file and original file name. The call is also
			// skipped while bEvents is false, that is, during updateView.
			if (Program.currentDataFile == null || !bEvents || Program.strOriginalFileName == null || Program.strOriginalFileName == "")
				return;
            // Switching to a real view drops the output window reference; loading the temp view
            // keeps it.
            if (Program.currentViewName != tmpViewName)            
                Program.oCurrentOutputWindow = null;            
            MonitoringPoint.ampMPs = MonitoringPoint.ampMPs; // this ensures that names are read from vals

            try
            {
                btnReset.Visible = ini.GENERAL__SHOW_RESET_BUTTON_IN_VIEW;

                (menuStrip1.Items["analysisToolStripMenuItem"] as ToolStripMenuItem).Enabled = true;
                (menuStrip1.Items["optionsToolStripMenuItem"] as ToolStripMenuItem).Enabled = true;
                (menuStrip1.Items["viewToolStripMenuItem"] as ToolStripMenuItem).Enabled = true;

                cmbxConstituent.Enabled = true;
                rbtnAltVals.Enabled = true;
                rbtnOrigVals.Enabled = true;
                rbtnAltVals.Checked = false;
                rbtnOrigVals.Checked = true;

                string strViewPath = Application.StartupPath + @"\util\" + Program.currentDataFile + "\\" + Program.currentViewName;

                Cursor.Current = Cursors.WaitCursor;

                setViewTitle(false);

                #region constituents
                // Only a placeholder here; the constituent names are filled elsewhere, for example
                // when updateView rebuilds the list from the constituent table.
                cmbxConstituent.Items.Clear();
                cmbxConstituent.Items.Add("- PLEASE SELECT CONSTITUENT -");
                cmbxConstituent.Text = "- PLEASE SELECT CONSTITUENT -";
                #endregion

                #region wells
                using (OleDbConnection cnn = new OleDbConnection(Program.dbConnectString))
                {
                    cnn.Open();

                    OleDbCommand cmd = cnn.CreateCommand();
                    // Each item reads "name (gradient)", e.g. "MW-1 (up)". Tree children later
                    // take only the text before the first space, giving "MW-1".
                    cmd.CommandText = "select name + ' (' + gradient + ')' from monitoringpoint";

                    using (OleDbDataReader myReader = cmd.ExecuteReader())
                    {
                        clbWells.Items.Clear();
                        while (myReader.Read())
                            clbWells.Items.Add(myReader.GetString(0), true);
                    }//dr

                    cnn.Close();
                }//cnn
                #endregion

                #region dates
                using (OleDbConnection cnn = new OleDbConnection(Program.dbConnectString))
                {
                    cnn.Open();

                    OleDbCommand cmd = cnn.CreateCommand();
                    // Distinct dates in ascending order, shown as short date strings. The saved
                    // .vi4 and .vj4 files match on this exact text, so they depend on the same
                    // date format.
                    cmd.CommandText = "select distinct sampledate from data order by sampledate";

                    using (OleDbDataReader myReader = cmd.ExecuteReader())
                    {
                        clbDates.Items.Clear();
                        while (myReader.Read())
                            clbDates.Items.Add(myReader.GetDateTime(0).ToShortDateString(), true);

                        // An empty data table leaves nothing to select. The user is told, the file
                        // is closed and the form is put into its no-data state before returning;
                        // the finally block still runs.
                        if (clbDates.Items.Count == 0)
                        {
                            Cursor.Current = Cursors.Default;
                            Util.request("The data file " + Program.strOriginalFileName + " appears to be empty.");
                            Log.log("The data file appears to be empty.");
                            Program.closeThisFile();
                            if (cnn.State == ConnectionState.Open)                            
                                cnn.Close();
                            setNoDataFile();

                            return;
                        }
                        // clbDates2 starts as a copy of clbDates with the same check states, so
                        // both date lists always have identical items.
                        clbDates2.Items.Clear();
                        clbDates2.Items.AddRange(clbDates.Items);
                        for (int i = 0; i < clbDates2.Items.Count; i++)
                            clbDates2.SetItemCheckState(i, clbDates.GetItemCheckState(i));
                    }//dr

                    if (cnn.State == ConnectionState.Open)
                        cnn.Close();
                }//cnn
                #endregion

                // Starts with an empty observation set, so a view without a .vi1 carries no
                // previous per-observation state.
                Program.viewDataSet = new DataStore();
                clbDates2.Visible = false;
                clbDates.Width = clbWells.Width;
                toolTip1.SetToolTip(clbDates, "Click a row to toggle selection or right-click for options");
                (DateMenuStrip.Items["mnuDate_backgroundCompliance"] as ToolStripMenuItem).Checked = false;

                // .vi1 holds the binary-serialized DataStore of observations for this view,
                // replacing the empty one.
                if (File.Exists(strViewPath + ".vi1"))
                {
                    Stream str = File.Open(strViewPath + ".vi1", FileMode.Open);
                    BinaryFormatter bf = new BinaryFormatter();
                    Program.viewDataSet = (DataStore)bf.Deserialize(str);
                    str.Close();
                }

                MonitoringPoint.setupMPArray(false);

                // .vi2 is read strictly line by line: enable-all flag, constituent text,
                // alt-values radio, original-values radio, background/compliance flag, constituent
                // ID, and an optional observations-edited flag. A missing or malformed middle line
                // makes Boolean.Parse or Int32.Parse throw, and the exception leaves through the
                // finally block.
                if (File.Exists(strViewPath + ".vi2"))
                {
					StreamReader str = new StreamReader(strViewPath + ".vi2");					
					bool otherresult;
					// TryParse, so an unparsable first line leaves the controls as they are
					// instead of aborting the load.
					if (Boolean.TryParse(str.ReadLine(), out otherresult))
					{
						if (otherresult)											
							enableAll();						
					}
					
					// Runs the drop-down handler before assigning the saved text and the
					// drop-down-closed handler after it, mimicking a user picking that
					// constituent.
					cmbxConstituent_DropDown(new object(), new EventArgs());
                    cmbxConstituent.Text = str.ReadLine();
                    Program.currentConstituent = cmbxConstituent.Text;
                    cmbxConstituent_DropDownClosed(null, null);

                    // A multi-constituent view shows the tree in place of the flags header.
                    if (cmbxConstituent.Text == multConsts)
                    {
                        treeviewGroup.Visible = true;
                        lblHdrFlags.Visible = false;
                    }
                    else
                    {
                        treeviewGroup.Visible = false;
                        lblHdrFlags.Visible = true;
                    }
                  
                    // Both radio states are stored and restored separately.
                    rbtnAltVals.Checked = Boolean.Parse(str.ReadLine());
                    rbtnOrigVals.Checked = Boolean.Parse(str.ReadLine());

                    // This is for BackgroundCompliance. These are not synchronized. One is written to the file and the other is coming from the INI file.
                    // The one read from the file only refers to this particular *view*
                    bool bReadChecks = Boolean.Parse(str.ReadLine());
                    // The second date list appears only for background/compliance views, and the
                    // first list narrows to match its width.
                    clbDates2.Visible = bReadChecks;
                    if (bReadChecks)
                    {
                        clbDates.Width = clbDates2.Width;
                        toolTip1.SetToolTip(clbDates, "Background " + Program.strMP + "s");
                        toolTip1.SetToolTip(clbDates2, "Compliance " + Program.strMP + "s");
                        (DateMenuStrip.Items["mnuDate_backgroundCompliance"] as ToolStripMenuItem).Checked = true;
                    }
                    else
                    {
                        clbDates.Width = clbWells.Width;
                        toolTip1.SetToolTip(clbDates, "Click a row to toggle selection or right-click for options");
                        (DateMenuStrip.Items["mnuDate_backgroundCompliance"] as ToolStripMenuItem).Checked = false;
                    }

                    // Sixth line: the constituent ID.
                    Program.constID = Int32.Parse(str.ReadLine());

                    // The last line is optional; when it is missing or empty, bObservationsEdited
                    // keeps its current value.
                    string RawValor = str.ReadLine();
                    if (RawValor != null && RawValor != "")
                        bObservationsEdited = Boolean.Parse(RawValor);
                    
					str.Close();
				}

                if (File.Exists(strViewPath + ".vi3"))
                {
                    // wells
                    StreamReader str = new StreamReader(strViewPath + ".vi3");
                    String line = str.ReadToEnd();
                    // BeginUpdate/EndUpdate suppress a repaint for every item changed in the loop.
                    clbWells.BeginUpdate();
                    for (int i = 0; i < clbWells.Items.Count; i++)
                        clbWells.SetItemChecked(i, !line.Contains('\uFFFF' + (string)clbWells.Items[i] + '\uFFFF'));
                    clbWells.EndUpdate();
                    str.Close();
                }

                // Same delimiter scheme as .vi3, applied to the main date list.
                if (File.Exists(strViewPath + ".vi4"))
                {
                    // dates
                    StreamReader str = new StreamReader(strViewPath + ".vi4");
                    String line = str.ReadToEnd();
                    clbDates.BeginUpdate();
                    for (int i = 0; i < clbDates.Items.Count; i++)
                        clbDates.SetItemChecked(i, !line.Contains('\uFFFF' + (string)clbDates.Items[i] + '\uFFFF'));
                    clbDates.EndUpdate();
                    str.Close();
                }
                // Same scheme for the comparison date list.
                if (File.Exists(strViewPath + ".vj4"))
                {
                    // compare dates
                    StreamReader str = new StreamReader(strViewPath + ".vj4");
                    String line = str.ReadToEnd();
                    clbDates2.BeginUpdate();
                    for (int i = 0; i < clbDates2.Items.Count; i++)
                        clbDates2.SetItemChecked(i, !line.Contains('\uFFFF' + (string)clbDates2.Items[i] + '\uFFFF'));
                    clbDates2.EndUpdate();
                    str.Close();
                }

                // Recomputed here so the tree and header visibility are right even when no .vi2
                // exists.
                treeviewGroup.Visible = (cmbxConstituent.Text == multConsts);
                lblHdrFlags.Visible = !treeviewGroup.Visible;

                // The tree is rebuilt from scratch on every load.
                treeviewGroup.Nodes.Clear();
                string strSQlOrder = "";
                // The INI value defaults to "true"; any other value leaves the constituents in
                // table order.
                if (Program.getFromINI("GENERAL", "SORT_CONSTITUENTS", "true").ToLower() == "true")
                    strSQlOrder = " ORDER BY name";

                using (OleDbConnection cnn = new OleDbConnection(Program.dbConnectString))
                {
                    cnn.Open();

                    OleDbCommand cmd = cnn.CreateCommand();
                    // Node text is "name (units)", the same form updateView puts in the combo box.
                    cmd.CommandText = "SELECT name + ' (' + units + ')' FROM constituent" + strSQlOrder;;

                    using (OleDbDataReader myReader = cmd.ExecuteReader())
                    {
                        treeviewGroup.BeginUpdate();
                        treeviewGroup.UseWaitCursor = true;

                        while (myReader.Read())
                        {
                            // Every constituent gets one checked child per point, so 3
                            // constituents and 4 points give 3 parents with 12 children in all.
                            TreeNode tn = treeviewGroup.Nodes.Add(myReader.GetString(0));
                            tn.Checked = true;

                            for (int i = 0; i < clbWells.Items.Count; i++)
                                tn.Nodes.Add(clbWells.Items[i].ToString().Split(' ')[0]).Checked = true;

                        }//while
                        cnn.Close();
                    }//dr

                    if (cnn.State == ConnectionState.Open)
                        cnn.Close();
                }//cnn

                // .vi5 is a flat run of characters, one per node in pre-order: each parent, then
                // its children. A '1' checks the node and anything else unchecks it. The counts
                // and order must match those in place when the file was saved, or the checks shift
                // onto other nodes. Once the file is exhausted, Read returns -1, so the remaining
                // nodes come out unchecked.
                if (File.Exists(strViewPath + ".vi5"))
                {
                    StreamReader str = new StreamReader(strViewPath + ".vi5");
                    for (int i = 0; i < treeviewGroup.Nodes.Count; i++)
                    {
                        treeviewGroup.Nodes[i].Checked = (str.Read() == '1');

                        for (int j = 0; j < treeviewGroup.Nodes[i].Nodes.Count; j++)
                            treeviewGroup.Nodes[i].Nodes[j].Checked = (str.Read() == '1');
                    }//for
                    str.Close();
                }
                // .vi7 has one character per constituent node; '1' expands it.
                if (File.Exists(strViewPath + ".vi7"))
                {
                    StreamReader str = new StreamReader(strViewPath + ".vi7");

                    for (int i = 0; i < treeviewGroup.Nodes.Count; i++)                    
                        if (str.Read() == '1')
                            treeviewGroup.Nodes[i].Expand();                    
                    str.Close();
                }

                // Closes the BeginUpdate started before the tree was filled.
                treeviewGroup.EndUpdate();
                treeviewGroup.UseWaitCursor = false;

                // Children are greyed when their constituent is unchecked, and a constituent is
                // greyed when none of its children is checked. For example, a checked parent whose
                // children are all unchecked shows a grey parent with black children.
                foreach (TreeNode tn in treeviewGroup.Nodes)
                {
                    bool hasSelected = false;
                    foreach (TreeNode tn2 in tn.Nodes)
                    {
                        tn2.ForeColor = tn.Checked ? Color.Black : Color.Gray;

                        if(tn2.Checked)
                            hasSelected = true;
                    }
                    tn.ForeColor = hasSelected ? Color.Black : Color.Gray;
                }



                populateScrollingList(false);
                cleanUpTreeView();
            
            }
            finally
            {
                // Focus goes to whichever selector is visible.
                if (treeviewGroup.Visible)
                    treeviewGroup.Select();
                else
                    clbObs.Select();

                // The view just loaded matches its saved files, so it is marked unchanged. Loading
                // the temp view must not do this, because that would hide the user's unsaved
                // edits.
                if (Program.currentViewName != tmpViewName)
                    bViewChangedSinceSaved = false;

                treeviewGroup.UseWaitCursor = false;
            }
        }
        /// <summary>
        /// Composes the window title from the data file's root name and the view name, then appends
        /// notes in this order: overall date ranges, excluded flags and the trial countdown.
        /// </summary>
        public void setViewTitle(bool bNoData)
        {
            // bNoData forces the no-data title even while a file name is still set.
            if (bNoData || Program.strOriginalFileName == null || Program.strOriginalFileName == "")
				this.Text = "Belrilin™ Version v.10.0.16 - No data file selected";
            else
                this.Text = "Belrilin™ Version v.10.0.16 - Data: " + Util.fnRootNoPath(Program.strOriginalFileName) + ", View: " + Program.currentViewName;

            if (DateRanges.overallDateRangesExist(DateRanges.strDateRangesFileName))
                this.Text += "  OVERALL DATE RANGES IN USE";

            // Exclusion flags are shown in upper case, whatever case the user typed.
            if (Program.optionsInUse.tbxExcludeFlags.Text != "")
                this.Text += ", Excluding " + Program.optionsInUse.tbxExcludeFlags.Text.ToUpper() + " flags.";

            if(Program.strDText != "")
                this.Text += "   Trial version expires in " + Program.strDText + " days.";

        }

		/// <summary>
		/// Re-syncs the form with the database and data file while keeping per-observation edits
		/// from the current Program.viewDataSet. With bExamineObsOnly true, only the observation
		/// merge, date-range filtering and list refresh run. Otherwise the constituent, point and
		/// date lists are also reloaded, the tree checks are reconciled and the view is saved.
		/// </summary>
		public void updateView(bool bExamineObsOnly)
		{
			Cursor.Current = Cursors.WaitCursor;
			// Stays false for the whole rebuild; it is set back in the tree section's finally
			// block and again at the end.
			bEvents = false;

            string strViewPath = Application.StartupPath + @"\util\" + Program.currentDataFile + "\\" + Program.currentViewName;
			if (!bExamineObsOnly)
			{
				// *** c
                try
                {
                    // Remembered so the same constituent is shown again once the list has been
                    // rebuilt.
                    string strConst = cmbxConstituent.Text;
                    cmbxConstituent.Items.Clear();
                    // The multi-constituent entry goes first; with more than 24 constituents it is
                    // appended at the end as well.
                    cmbxConstituent.Items.Add(multConsts);

                    string strSQlOrder = "";
                    if (Program.getFromINI("GENERAL", "SORT_CONSTITUENTS", "true").ToLower() == "true")
                        strSQlOrder = " ORDER BY name";

                    using (OleDbConnection cnn = new OleDbConnection(Program.dbConnectString))
                    {
                        cnn.Open();

                        OleDbCommand cmd = cnn.CreateCommand();
                        cmd.CommandText = "SELECT name + ' (' + units + ')' FROM constituent" + strSQlOrder; ;

                        using (OleDbDataReader myReader = cmd.ExecuteReader())
                        {
                            while (myReader.Read())
                                cmbxConstituent.Items.Add(myReader.GetString(0));

                            if (cmbxConstituent.Items.Count > 24)
                                cmbxConstituent.Items.Add(multConsts);

                            // The remembered text is reassigned, and the placeholder is added and
                            // shown only when that text was empty.
                            cmbxConstituent.Text = strConst;
                            if (cmbxConstituent.Text == "")
                            {
                                cmbxConstituent.Items.Add("- PLEASE SELECT CONSTITUENT -");
                                cmbxConstituent.Text = "- PLEASE SELECT CONSTITUENT -";
                            }//if
                        }//dr

                        if (cnn.State == ConnectionState.Open)
                            cnn.Close();
                    }//cnn
                }
                catch (Exception e)
                {
                    // Errors are reported and the method carries on with the remaining lists.
                    Util.errorWithEmailOption("Unable to update constituent list: " + e.Message);
                }

				//Monitoring Points
				try
				{
					//*** w
					using (OleDbConnection cnn = new OleDbConnection(Program.dbConnectString))
					{
						cnn.Open();
						OleDbCommand cmd = cnn.CreateCommand();
						cmd.CommandText = "select name + ' (' + gradient + ')' from monitoringpoint";
						using (OleDbDataReader myReader = cmd.ExecuteReader())
						{
							clbWells.Items.Clear();
							while (myReader.Read())
                                clbWells.Items.Add(myReader.GetString(0), true);							
						}//dr
						
						if (cnn.State == ConnectionState.Open)
							cnn.Close();
					}//cnn

                    //wells
                    if (File.Exists(strViewPath + ".vi3"))
                    {
                        // Same .vi3 delimiter scheme as in initializeView.
                        StreamReader str = new StreamReader(strViewPath + ".vi3");
                        String line = str.ReadToEnd();
                        clbWells.BeginUpdate();
                        for (int i = 0; i < clbWells.Items.Count; i++)
                            clbWells.SetItemChecked(i, !line.Contains('\uFFFF' + (string)clbWells.Items[i] + '\uFFFF'));
                        clbWells.EndUpdate();
                        str.Close();
                    }

					//Dates
					//*** dt
					using (OleDbConnection cnn = new OleDbConnection(Program.dbConnectString))
					{
						cnn.Open();
						OleDbCommand cmd = cnn.CreateCommand();
						cmd.CommandText = "select distinct sampledate from data order by sampledate";
						using (OleDbDataReader myReader = cmd.ExecuteReader())
						{
							clbDates.Items.Clear();
							while (myReader.Read())
                                clbDates.Items.Add(myReader.GetDateTime(0).ToShortDateString(), true);							
						}//dr

						if (cnn.State == ConnectionState.Open)
							cnn.Close();
					}//cnn

					// Unlike initializeView, an empty date table only warns here and does not
					// close the file.
					if (clbDates.Items.Count == 0)
					{
						Util.request("No dates in data file.");
					}
					
					// Cloned before .vi4 is applied, so clbDates2 starts with every date checked
					// rather than copying the saved main-list state; .vj4 then sets its own
					// checks.
					clbDates2.Items.Clear();
					clbDates2.Items.AddRange (clbDates.Items);
					for (int i = 0; i < clbDates2.Items.Count; i++)
						clbDates2.SetItemCheckState(i, clbDates.GetItemCheckState(i));



                    if (File.Exists(strViewPath + ".vi4"))
                    {
                        // dates
                        StreamReader str = new StreamReader(strViewPath + ".vi4");
                        String line = str.ReadToEnd();
                        clbDates.BeginUpdate();
                        for (int i = 0; i < clbDates.Items.Count; i++)
                            clbDates.SetItemChecked(i, !line.Contains('\uFFFF' + (string)clbDates.Items[i] + '\uFFFF'));
                        clbDates.EndUpdate();
                        str.Close();
                    }
                    if (File.Exists(strViewPath + ".vj4"))
                    {
                        // compare dates
                        StreamReader str = new StreamReader(strViewPath + ".vj4");
                        String line = str.ReadToEnd();
                        clbDates2.BeginUpdate();
                        for (int i = 0; i < clbDates2.Items.Count; i++)
                            clbDates2.SetItemChecked(i, !line.Contains('\uFFFF' + (string)clbDates2.Items[i] + '\uFFFF'));
                        clbDates2.EndUpdate();
                        str.Close();
                    }

                }
				catch (Exception e)
				{
                    Util.errorWithEmailOption("Unable to update mp/date lists: " + e.Message);
				}

			}

            // Fresh observations come from the data file. For each one, the first saved
            // observation with the same dateOffset and MPIndex supplies active, altval,
            // fTransformedVal and any user-flag characters not already present. For example, new
            // flags "A" merged with saved "AB" give "AB". The nested scan costs the product of the
            // two counts.
            DataStore d = Program.readDataFile();
			for (int k = 0; k < d.Count; k++)
			{
				for (int j = 0; j < Program.viewDataSet.Count; j++)
				{
					if (Program.viewDataSet[j].dateOffset == d[k].dateOffset && Program.viewDataSet[j].MPIndex == d[k].MPIndex)
					{
						d[k].active = Program.viewDataSet[j].active;
						d[k].altval = Program.viewDataSet[j].altval;
                        d[k].fTransformedVal = Program.viewDataSet[j].fTransformedVal;
						string s = Program.viewDataSet[j].userFlags;
						for (int i = 0; i < s.Length; i++)
						{
							char ch = s[i];
							if (!d[k].userFlags.Contains(new string(ch, 1)))
								d[k].userFlags += ch.ToString();							
						}
						// Only the first match is used, so a duplicate key in the saved set is
						// ignored.
						break;//done once found
					}
				}//j		
			}//k


            // With overall date ranges in use, each observation outside its point's range is
            // deactivated. The range is looked up once per run of equal MPIndex values.
            if (DateRanges.overallDateRangesExist(DateRanges.strDateRangesFileName))
            {
                // update the dates:
                MonitoringPoint.setupMPArray(false);
                DateTime oStart = DateTime.Parse("1/1/1000");
                DateTime oEnd = DateTime.Parse("1/1/3000");
                int iLastMonitoringPointIndex = -1;

                foreach (DataPoint D in d)
                {
                    if (D.MPIndex != iLastMonitoringPointIndex)
                    {
                        // An empty range result means no limits for this point: the bounds fall
                        // back to 1/1/1000 and 1/1/3000.
                        string strDateRange = DateRanges.extractDateRange(DateRanges.getThisLine(Program.strCurrentConstituent, D.MP.strNameNoGradient, DateRanges.strDateRangesFileName), false);
                        if (strDateRange == "")
                        {
                            oStart = DateTime.Parse("1/1/1000");
                            oEnd = DateTime.Parse("1/1/3000");
                        }
                        else
                        {
                            // The range text is split on '-': "1/1/2010-12/31/2015" gives a start
                            // of 1/1/2010 and an end of 12/31/2015, and either side that fails to
                            // parse falls back to its wide default.
                            if (!DateTime.TryParse(strDateRange.Split('-')[0], out oStart))
                                oStart = DateTime.Parse("1/1/1000");
                            if (!DateTime.TryParse(strDateRange.Split('-')[1], out oEnd))
                                oEnd = DateTime.Parse("1/1/3000");                            
                        }
                        iLastMonitoringPointIndex = D.MPIndex;
                    }
                    // Bounds are inclusive: a sample dated exactly on the start or end stays
                    // active.
                    if (D.date < oStart || D.date > oEnd)
                        D.active = false;
                }
            }

            // The merged, filtered set replaces the view's observations.
            Program.viewDataSet = d;
			// The cached point file is removed when MPsHaveChanged reports a change, before
			// setupMPArray runs again.
			if (File.Exists(MonitoringPoint.strSerializedFile) && MonitoringPoint.MPsHaveChanged())
				File.Delete(MonitoringPoint.strSerializedFile);

			MonitoringPoint.setupMPArray(false);

			populateScrollingList(false);

			if (!bExamineObsOnly)
			{
                string[] strConstituents = null;
                string[] strMonitoringPoints = null;
                // update tree nodes
                try
                {
                    treeviewGroup.UseWaitCursor = true;
                    // Reconciliation only matters in multi-constituent mode and only when some
                    // node is unchecked; otherwise new nodes end up checked anyway.
                    bool updateNodeChecks = (cmbxConstituent.Text == multConsts);

                    string strAddedItems = "";
                    bool bHasDeselectedNodes = false;                    

                    if (updateNodeChecks)
                    {
                        foreach(TreeNode tn in treeviewGroup.Nodes)
                        {
                            foreach (TreeNode child in tn.Nodes)
                            {
                                if (tn.Checked == false || child.Checked == false)
                                    bHasDeselectedNodes = true;
                            }
                        }
                    }

                    if (!bHasDeselectedNodes)
                        updateNodeChecks = false;
                   
                    // New items are detected by count alone: the constituent count is compared
                    // with the names saved in .vi8, and the point count with .vi9. A missing or
                    // unreadable file leaves the array null, which counts as nothing new. For
                    // example, 12 constituents in the table against 11 lines in .vi8 sets
                    // bNewConstituent.
                    if (updateNodeChecks)
                    {
                        //new constituents or monitoring points created?
                     
                        int iConstituentsInDB;
                        using (OleDbConnection cnn = new OleDbConnection(Program.dbConnectString))
                        {
                            cnn.Open();

                            OleDbCommand cmd = cnn.CreateCommand();
                            cmd.CommandText = "SELECT COUNT(*) FROM constituent";
                            iConstituentsInDB = (int)cmd.ExecuteScalar();
                            
                            cnn.Close();
                        }
                        try
                        {
                            using (StreamReader sr = new StreamReader(strViewPath + ".vi8"))
                            {
                                strConstituents = sr.ReadToEnd().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                            }
                        }
                        catch (Exception) { }
                        bool bNewConstituent = (strConstituents != null && iConstituentsInDB > strConstituents.Length);

                        int iMonitoringPointsInDB;
                        using (OleDbConnection cnn = new OleDbConnection(Program.dbConnectString))
                        {
                            cnn.Open();

                            OleDbCommand cmd = cnn.CreateCommand();
                            cmd.CommandText = "SELECT COUNT(*) FROM monitoringPoint";
                            iMonitoringPointsInDB = (int)cmd.ExecuteScalar();

                            cnn.Close();
                        }
                        try
                        {
                            using (StreamReader sr = new StreamReader(strViewPath + ".vi9"))
                            {
                                strMonitoringPoints = sr.ReadToEnd().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                            }
                        }
                        catch (Exception) { }
                        bool bNewMonitoringPoints = (strMonitoringPoints != null && iMonitoringPointsInDB > strMonitoringPoints.Length);

                        // Only this branch turns reconciliation off; the others choose how the
                        // prompt names what was added.
                        if (!bNewConstituent && !bNewMonitoringPoints)
                            updateNodeChecks = false;
                        else if (bNewMonitoringPoints && bNewConstituent)
                            strAddedItems = "Constituents and " + Program.strMP.ToLower() + "s";
                        else if (bNewConstituent)
                            strAddedItems = "Constituents";
                        else
                            strAddedItems = Program.strMP + "s";
                    }

                    if (updateNodeChecks)
                    {
                        // Only the answer "Deselected" keeps updateNodeChecks true; "Selected",
                        // dismissing the prompt or any other answer leaves new nodes checked.
                        // Either way the view is marked changed.
                        if (Util.request(strAddedItems + " have been added to the data file since this View was last saved.  Would you like these new items to be Selected or Deselected in this View?",
                                MessageBoxIcon.Question, new string[] { "Selected", "Deselected" }) != "Deselected")
                        {
                            updateNodeChecks = false;
                        }                           
                        bViewChangedSinceSaved = true;
                    }

                    // .vi6 lists unchecked nodes: a constituent as delimiter, name, then two
                    // delimiters, and a child as the constituent name, delimiter, child text,
                    // delimiter. Nodes named in .vi8/.vi9 take their saved state. Nodes not found
                    // there are new and get the opposite of updateNodeChecks, so they are checked
                    // unless the user chose Deselected.
                    if (File.Exists(strViewPath + ".vi6"))
                    {
                        StreamReader str = new StreamReader(strViewPath + ".vi6");
                        String line = str.ReadToEnd();
                        
                        // check the constituent nodes:
                        for (int i = 0; i < treeviewGroup.Nodes.Count; i++)
                        {
                            // The trailing double delimiter keeps a constituent entry from
                            // matching a child entry that begins with the same name.
                            if (strConstituents == null || Array.IndexOf(strConstituents, treeviewGroup.Nodes[i].Text) >= 0)
                                treeviewGroup.Nodes[i].Checked = !line.Contains('\uFFFF' + treeviewGroup.Nodes[i].Text + '\uFFFF' + '\uFFFF');
                            else
                                treeviewGroup.Nodes[i].Checked = !updateNodeChecks;

                            for (int j = 0; j < treeviewGroup.Nodes[i].Nodes.Count; j++)
                            {
                                // A child counts as known only when both its point and its
                                // constituent appear in the saved name lists.
                                if (strMonitoringPoints == null ||
                                    (Array.IndexOf(strMonitoringPoints, treeviewGroup.Nodes[i].Nodes[j].Text) >= 0 &&
                                     Array.IndexOf(strConstituents, treeviewGroup.Nodes[i].Text) >= 0))
                                {
                                    // For example, child "MW-1" under "Lead (mg/L)" is unchecked
                                    // when the text contains "Lead (mg/L)", a delimiter, "MW-1"
                                    // and a delimiter.
                                    treeviewGroup.Nodes[i].Nodes[j].Checked = !line.Contains(treeviewGroup.Nodes[i].Text + '\uFFFF' + treeviewGroup.Nodes[i].Nodes[j].Text + '\uFFFF');
                                }
                                else
                                    treeviewGroup.Nodes[i].Nodes[j].Checked = !updateNodeChecks;
                            }//for
                        }//for

                        treeviewGroup.UseWaitCursor = false;
                        str.Close();
                    }//if                    

                    cleanUpTreeView();
                    // bEvents is turned back on before saveView writes the reconciled state.
                    bEvents = true;
                    saveView();
					treeviewGroup.UseWaitCursor = false;
                }
				catch (Exception e)
				{
                    Util.errorWithEmailOption("Unable to update tree view: " + e.Message);
				}
                finally
                {
                    bEvents = true;
                    treeviewGroup.EndUpdate();
                    treeviewGroup.UseWaitCursor = false;
                }
			}//if

            // This final reset also covers the bExamineObsOnly path, which skips the tree section.
            bEvents = true;
		}
        /// <summary>
        /// Makes sure a data file is open, offering the data selector if none is. It then asks for
        /// a legal file name, confirms before replacing a view whose .vi1 exists, switches to the
        /// name, loads it and saves at once so the view's files exist. Any cancellation returns
        /// false and leaves the current view name untouched.
        /// </summary>
        public bool newView()
        {
            // Checked twice because the user may close the selector without choosing a file.
            if (Program.currentMDBFilePath == null)
                mnuFile_SelectData_Click(null, null);
            if (Program.currentMDBFilePath == null)
                return false;

            GetUserString frm = new GetUserString("Enter Name for New View:", "OK", "Cancel");
            frm.bCheckForLegalFileName = true;

            if (frm.ShowDialog() == DialogResult.Cancel)            
                return false;
            
            string strViewPath = Application.StartupPath + @"\util\" + Program.currentDataFile + '\\' + frm.UserString;
            // The presence of the .vi1 file is what marks a view name as already taken.
            if (File.Exists(strViewPath + ".vi1") && Util.request("Replace existing View " + frm.UserString + "?", MessageBoxIcon.Warning, 
                    new string[] { "Yes", "Cancel" }) != "Yes")            
                return false;

            Program.currentViewName = frm.UserString;
            setViewTitle(false);

            initializeView();
            saveView();
            return true;
        }
        /// <summary>
        /// Returns false only when the user cancels or dismisses the prompt; true lets the caller
        /// proceed. Without pending changes or an open data file, it returns true without asking.
        /// </summary>
        public bool saveViewIfNecessary()
        {
            if (bViewChangedSinceSaved && Program.currentDataFile != null && Program.currentDataFile!= "")
            {
                string strText;
                // "Default View" is worded as "the current View" in the prompt.
                if (Program.currentViewName == "Default View")
                    strText = "the current View";
                else
                    strText = "View '" + Program.currentViewName + "'";

                string s = Util.request("Save changes to " + strText + "?", MessageBoxIcon.None, new string[] { "Yes", "No", "Cancel" });
                if (s == null || s == "" || s == "Cancel")
                    return false;
                if (s == "Yes")
                    saveView();
                // Declining clears the flag, so the same changes are not offered for saving again.
                if (s == "No")
                    bViewChangedSinceSaved = false;
            }
            return true;

        }

        /// <summary>
        /// Loads observations for the chosen constituent. Multi-constituent mode shows the tree and
        /// computes summary statistics. Single mode either merges through updateView(true) when
        /// observations were edited, so the edits survive, or reads the data file fresh.
        /// </summary>
        public void btnGetData_Click(object sender, System.EventArgs e)
		{
			if (Program.currentMDBFilePath == null)
			{
                Util.request("You must select a data file.");
                return;
			}

            Cursor.Current = Cursors.WaitCursor;

			MonitoringPoint.setupMPArray(false);

			if (cmbxConstituent.Text == multConsts)
			{
				treeviewGroup.Visible = true;
				treeviewGroup.EndUpdate();
                calculateSummaryStats(false);
			}
			else
			{
				treeviewGroup.Visible = false;
				if (bObservationsEdited)
				{
					updateView(true);
				}
				else
				{
                    Program.viewDataSet = Program.readDataFile();
					// The list is repopulated only while the form is enabled and bEvents is on;
					// the ini setting decides whether zeros in the data trigger a warning.
					if (this.Enabled && bEvents)
                        populateScrollingList(ini.GENERAL__WARN_ABOUT_ZEROS_IN_DATA);
                    // A fresh read means nothing is edited yet, so the next click reads the file
                    // again instead of merging.
                    bObservationsEdited = false;
				}
				enableAll();
			}

			lblHdrFlags.Visible = !treeviewGroup.Visible;
            // Program.currentConstituent follows the combo box only after the data has been
            // fetched.
            Program.currentConstituent = cmbxConstituent.Text;
            clbObs.EndUpdate();
        }

        /// <summary>
        /// Applies the same width, tooltip and menu-check switch that initializeView uses when a
        /// view is loaded, with slightly different tooltip wording.
        /// </summary>
        public void setDateCLBWidths(bool bDates2Visible)
        {
            if (bDates2Visible)
            {
                clbDates.Width = clbDates2.Width;
                toolTip1.SetToolTip(clbDates, "Dates for Background " + Program.strMP + "s");
                toolTip1.SetToolTip(clbDates2, "Dates for Compliance " + Program.strMP + "s");
                (DateMenuStrip.Items["mnuDate_backgroundCompliance"] as ToolStripMenuItem).Checked = true;
            }
            else
            {
                clbDates.Width = clbWells.Width;
                toolTip1.SetToolTip(clbDates, "Click a row to toggle selection or right-click for options");
                (DateMenuStrip.Items["mnuDate_backgroundCompliance"] as ToolStripMenuItem).Checked = false;
            }
        }
       
    }
}
