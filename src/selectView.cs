/*
 * Lists the saved views of the current data file and lets the user open, create or delete one.
 * Views are found as .vi1 files under util\<currentDataFile> below the startup folder. Load fills
 * the list, leaving out the temporary view name and preselecting the current view. Open stores the
 * chosen name in Program.currentViewName and rebuilds Program.vwCurrentView, New delegates to
 * newView, and Delete removes a view's files and reloads the list.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Belrilin
{
    public partial class SelectView : System.Windows.Forms.Form
    {
        public SelectView()
        {
            InitializeComponent();
        }

        private void selectView_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            int iLastSelectedViewIndex = -1;

            // Directory.GetFiles throws if the data file's util folder does not exist.
            String[] astrFiles = Directory.GetFiles(System.Windows.Forms.Application.StartupPath + "\\util\\" + Program.currentDataFile, "*.vi1");
            string[] astrViews;
            // When the temporary view file is present, the array is one slot shorter, so it has
            // exactly one slot for each remaining name. With four .vi1 files, one of them
            // temporary, three slots are made.
            if (File.Exists(System.Windows.Forms.Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\" + View.tmpViewName + ".vi1"))
            {
                astrViews = new string[astrFiles.Length - 1];
            }
            else
            {
                astrViews = new string[astrFiles.Length];
            }

            int viewCounter = 0;
            for (int i = 0; i < astrFiles.Length; i++)
            {
                if (Path.GetFileNameWithoutExtension(astrFiles[i]) != View.tmpViewName)
                {
                    astrViews[viewCounter++] = Path.GetFileNameWithoutExtension(astrFiles[i]);
                    // The index is taken in the filtered list, which is the order the list box
                    // receives.
                    if (astrViews[viewCounter - 1] == Program.currentViewName) iLastSelectedViewIndex = viewCounter - 1;
                }
            }
            // A lone view is preselected even when it is not the current one.
            if (astrViews.Length == 1) iLastSelectedViewIndex = 0;
            lbxMain.Items.AddRange(astrViews);
            if (iLastSelectedViewIndex > -1) lbxMain.SelectedIndex = iLastSelectedViewIndex;
            // Focus on Open lets Enter, the AcceptButton, open the selection at once.
            btnOpen.Focus();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (lbxMain.SelectedIndex < 0)
            {
                Util.error("You must select a View.");
                return;
            }
            // The name is stored before the dialog closes and before initializeView and
            // updateView(false) rebuild the current view.
            Program.currentViewName = lbxMain.SelectedItem.ToString();
            Close();
            this.Cursor = Cursors.WaitCursor;
            Program.vwCurrentView.initializeView();
            Program.vwCurrentView.updateView(false);
        }

        private void lbxMain_DoubleClick(object sender, EventArgs e)
        {
            // Double-click follows the same path, including the check for an empty selection.
            btnOpen_Click(sender, e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSelect_Only_Click(object sender, EventArgs e)
        {
            Program.currentViewName = lbxMain.SelectedItem.ToString();
            Close();
            Program.vwCurrentView = null;
            Program.vwCurrentView = new View();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // The dialog closes only when newView reports success; otherwise the list stays open.
            if (Program.vwCurrentView.newView()) Close();
        }

        /// <summary>
        /// The open view cannot be deleted. All the files sharing the name (.vi1 to .vi9 and .vj4)
        /// are removed when present. The list is then cleared and refilled by the load handler,
        /// which would otherwise add every name a second time.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lbxMain.SelectedIndex < 0)
            {
                Util.error("You must select a View.");
                return;
            }
            if (lbxMain.SelectedItem.ToString() == Program.currentViewName)
            {
                Util.error("Unable to delete currently open View.");
                return;
            }
            if (File.Exists(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\" + lbxMain.SelectedItem.ToString() + ".vi1"))
                File.Delete(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\" + lbxMain.SelectedItem.ToString() + ".vi1");
            if (File.Exists(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\" + lbxMain.SelectedItem.ToString() + ".vi2"))
                File.Delete(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\" + lbxMain.SelectedItem.ToString() + ".vi2");
            if (File.Exists(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\" + lbxMain.SelectedItem.ToString() + ".vi3"))
                File.Delete(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\" + lbxMain.SelectedItem.ToString() + ".vi3");
            if (File.Exists(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\" + lbxMain.SelectedItem.ToString() + ".vi4"))
                File.Delete(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\" + lbxMain.SelectedItem.ToString() + ".vi4");
            if (File.Exists(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\" + lbxMain.SelectedItem.ToString() + ".vj4"))
                File.Delete(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\" + lbxMain.SelectedItem.ToString() + ".vj4");
            // File.Delete returns without error for a missing file, so these extensions need no
            // existence check.
            foreach (string ext in new string[] { ".vi5", ".vi6", ".vi7", ".vi8", ".vi9" })
                File.Delete(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\" + lbxMain.SelectedItem.ToString() + ext);

            lbxMain.Items.Clear();
            selectView_Load(sender, e);
        }

        private void SelectView_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 opens the help topic on views.
            Program.ShowHelp("Chapter3Views.htm");
        }
    }
}
