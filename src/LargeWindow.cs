using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Belrilin
{
    #region LargeWindow
    /// <summary>
    /// Edits a copy of the passed-in list; the original is changed only by saveChanges, when the
    /// user confirms.
    /// </summary>
    public class LargeWindow : Form
    {
        private CheckedListBox clbExternal;     // "external" = what was passed-in
        /// <summary>
        /// Set by any mouse-down on the list, including right-clicks, so the close prompt can
        /// appear even if no check state changed.
        /// </summary>
        private bool bChanged;                  // if user changed anything
        private System.ComponentModel.IContainer components;
        private CheckedListBox chkdLstBx_main;
        private ContextMenuStrip mainMenuStrip;
        private ToolStripMenuItem selectToolStripMenuItem;
        private ToolStripMenuItem mnuWell_Select_Above;
        private ToolStripMenuItem mnuWell_Select_Below;
        private ToolStripMenuItem mnuWell_Select_All;
        private ToolStripMenuItem deselectToolStripMenuItem;
        private ToolStripMenuItem mnuWell_Deselect_Above;
        private ToolStripMenuItem mnuWell_Deselect_Below;
        private ToolStripMenuItem mnuWell_Deselect_All;
        private ToolStripMenuItem mnuWell_Summary;
        private ToolTip toolTip1;

        /// <summary>
        /// Constructor; save pointers to what was passed in, and also update this
        /// class' internal representation of what's needed.
        /// </summary>
        /// <param name="clb"></param>
        public LargeWindow(CheckedListBox clb)
        {
            InitializeComponent();

            // load up with items from passed-in list and check the same items (we're re-creating here
            // and they may have changed in length)...
            chkdLstBx_main.Items.AddRange(clb.Items);
            // Check states are copied by index; the items were just added in the same order.
            foreach (int i in clb.CheckedIndices)
            {
                chkdLstBx_main.SetItemChecked(i, true);
            }

            // ...but save pointer to the original
            clbExternal = clb;

            // special keys
            this.KeyDown += new KeyEventHandler(keyDown);
            // Without KeyPreview the form does not see keys while the list has focus, so the list
            // needs its own handler.
            chkdLstBx_main.KeyDown += new KeyEventHandler(keyDown);
        }
        /// <summary>
        /// CheckedListBox can only handle keys when in focus; this will catch it when
        /// the form's focus is showing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void keyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // close without changes
                bChanged = false;
                Close();
            }

            if (e.KeyCode == Keys.Enter)
            {
                // save changes & close
                saveChanges();
                // Cleared after saving so that LargeWindowClosing does not ask a second time on
                // the Close below.
                bChanged = false;
                Close();
            }
        }

        /// <summary>
        /// User clicked on the checked list box; if right-click then show the menu.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkdLstBx_main_MouseDown(object sender, MouseEventArgs e)
        {
            // all clicks are "changed"...
            bChanged = true;

            // menu
            if (e.Button == MouseButtons.Right)
            {
                // figure out which row the user is over, move select cursor there, and show menu
                chkdLstBx_main.SelectedIndex = chkdLstBx_main.IndexFromPoint(e.Location);
                // Uses the screen cursor position, since e.Location is relative to the list box.
                mainMenuStrip.Show(Cursor.Position, ToolStripDropDownDirection.BelowRight);
            }
        }

        /// <summary>
        /// Menu item select...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnu_click(object sender, EventArgs e)
        {
            Util.handlePopupMenuChoice(sender, e, this.chkdLstBx_main, this);
        }

        /// <summary>
        /// Save changes back to original clb list.
        /// </summary>
        private void saveChanges()
        {
            // Carry each row's check state back (the rows are the original's, in the same order);
            // a changed state raises the original list's ItemCheck, which for the observations
            // marks the data point (in)active.
            for (int i = 0; i < chkdLstBx_main.Items.Count; i++)
            {
                clbExternal.SetItemChecked(i, chkdLstBx_main.GetItemChecked(i));
            }

            // do update...
            if (!Program.vwCurrentView.treeviewGroup.Visible)
            {
                // Data is refreshed only when treeviewGroup is hidden; the handler is called with
                // null sender and args once this window has closed (while it closes the View is
                // still disabled, and a disabled View's lists are not refilled).
                Program.vwCurrentView.BeginInvoke(new EventHandler(Program.vwCurrentView.btnGetData_Click), null, null);
            }
        }

        /// <summary>
        /// Do save or cancel when closing...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LargeWindowClosing(object sender, FormClosingEventArgs e)
        {
            if (bChanged)
            {
                // ask whether to save or not?
                string sOut = Util.request("Save changed selections?", MessageBoxIcon.Question, "Yes", "No", "Cancel");
                // An empty answer is handled the same as Cancel: the window stays open.
                if (sOut == "Cancel" || sOut == "")
                {
                    e.Cancel = true;
                    return;
                }

                // "No" falls through, so the window closes and the edits are dropped.
                if (sOut == "Yes")
                {
                    saveChanges();
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LargeWindow));
            this.chkdLstBx_main = new System.Windows.Forms.CheckedListBox();
            this.mainMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWell_Select_Above = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWell_Select_Below = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWell_Select_All = new System.Windows.Forms.ToolStripMenuItem();
            this.deselectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWell_Deselect_Above = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWell_Deselect_Below = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWell_Deselect_All = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWell_Summary = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mainMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkdLstBx_main
            // 
            this.chkdLstBx_main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkdLstBx_main.CheckOnClick = true;
            this.chkdLstBx_main.FormattingEnabled = true;
            this.chkdLstBx_main.Location = new System.Drawing.Point(7, 12);
            this.chkdLstBx_main.Name = "chkdLstBx_main";
            this.chkdLstBx_main.Size = new System.Drawing.Size(416, 484);
            this.chkdLstBx_main.TabIndex = 0;
            this.chkdLstBx_main.ThreeDCheckBoxes = true;
            this.toolTip1.SetToolTip(this.chkdLstBx_main, "click a row to toggle selection or right-click for options");
            this.chkdLstBx_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chkdLstBx_main_MouseDown);
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectToolStripMenuItem,
            this.deselectToolStripMenuItem,
            this.mnuWell_Summary});
            this.mainMenuStrip.Name = "wellMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(131, 70);
            // 
            // selectToolStripMenuItem
            // 
            this.selectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuWell_Select_Above,
            this.mnuWell_Select_Below,
            this.mnuWell_Select_All});
            this.selectToolStripMenuItem.Name = "selectToolStripMenuItem";
            this.selectToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.selectToolStripMenuItem.Text = "Select";
            // 
            // mnuWell_Select_Above
            // 
            this.mnuWell_Select_Above.Name = "mnuWell_Select_Above";
            this.mnuWell_Select_Above.Size = new System.Drawing.Size(105, 22);
            this.mnuWell_Select_Above.Text = "Above";
            this.mnuWell_Select_Above.Click += new System.EventHandler(this.mnu_click);
            // 
            // mnuWell_Select_Below
            // 
            this.mnuWell_Select_Below.Name = "mnuWell_Select_Below";
            this.mnuWell_Select_Below.Size = new System.Drawing.Size(105, 22);
            this.mnuWell_Select_Below.Text = "Below";
            this.mnuWell_Select_Below.Click += new System.EventHandler(this.mnu_click);
            // 
            // mnuWell_Select_All
            // 
            this.mnuWell_Select_All.Name = "mnuWell_Select_All";
            this.mnuWell_Select_All.Size = new System.Drawing.Size(105, 22);
            this.mnuWell_Select_All.Text = "All";
            this.mnuWell_Select_All.Click += new System.EventHandler(this.mnu_click);
            // 
            // deselectToolStripMenuItem
            // 
            this.deselectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuWell_Deselect_Above,
            this.mnuWell_Deselect_Below,
            this.mnuWell_Deselect_All});
            this.deselectToolStripMenuItem.Name = "deselectToolStripMenuItem";
            this.deselectToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.deselectToolStripMenuItem.Text = "Deselect";
            // 
            // mnuWell_Deselect_Above
            // 
            this.mnuWell_Deselect_Above.Name = "mnuWell_Deselect_Above";
            this.mnuWell_Deselect_Above.Size = new System.Drawing.Size(105, 22);
            this.mnuWell_Deselect_Above.Text = "Above";
            this.mnuWell_Deselect_Above.Click += new System.EventHandler(this.mnu_click);
            // 
            // mnuWell_Deselect_Below
            // 
            this.mnuWell_Deselect_Below.Name = "mnuWell_Deselect_Below";
            this.mnuWell_Deselect_Below.Size = new System.Drawing.Size(105, 22);
            this.mnuWell_Deselect_Below.Text = "Below";
            this.mnuWell_Deselect_Below.Click += new System.EventHandler(this.mnu_click);
            // 
            // mnuWell_Deselect_All
            // 
            this.mnuWell_Deselect_All.Name = "mnuWell_Deselect_All";
            this.mnuWell_Deselect_All.Size = new System.Drawing.Size(105, 22);
            this.mnuWell_Deselect_All.Text = "All";
            this.mnuWell_Deselect_All.Click += new System.EventHandler(this.mnu_click);
            // 
            // mnuWell_Summary
            // 
            this.mnuWell_Summary.Name = "mnuWell_Summary";
            this.mnuWell_Summary.Size = new System.Drawing.Size(130, 22);
            this.mnuWell_Summary.Text = "Summary...";
            this.mnuWell_Summary.Click += new System.EventHandler(this.mnu_click);
            // 
            // LargeWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(431, 507);
            this.Controls.Add(this.chkdLstBx_main);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LargeWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select/DeSelect...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LargeWindowClosing);
            this.mainMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
    #endregion
}
