/*
 * Saves and restores the Probability Plot dialog's control states in util\probplot.stt under the
 * application's startup folder. The constructor loads the saved states, and OK writes them back
 * before closing. Each control's entry is its name, then its Enabled value, then one value line
 * for check boxes, radio buttons, text boxes, masked text boxes and combo boxes.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Belrilin {
	public partial class ProbabilityPlotSetup : Form {
		public ProbabilityPlotSetup() {
			InitializeComponent();
			// Set before loading so the dialog reports Cancel unless OK is clicked.
			DialogResult = DialogResult.Cancel;
			readSavedSettings();
		}

		private void btnOK_Click(object sender, EventArgs e) {
			// Settings are written before closing, so the next dialog starts with these choices.
			save();
			DialogResult = DialogResult.OK;
			Close();
		} // btnOK_Click


		private void btnCancel_Click(object sender, EventArgs e) {
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void ProbabilityPlotSetup_HelpRequested(object sender, HelpEventArgs hlpevent) {
			Program.ShowHelp("Default.htm");
		}

		private void readSavedSettings() {
			StreamReader srIn = null;
			try {
				srIn = new StreamReader(Application.StartupPath + @"\util\probplot.stt");
				while (srIn.Peek() != -1) {
					string strName = srIn.ReadLine();
					// Lines whose name matches no control are skipped, and the value lines that
					// follow are then read as names.
					Control c = Controls[strName];
					if (c != null) {
						c.Enabled = bool.Parse(srIn.ReadLine());
						if (c is CheckBox) ((CheckBox)c).Checked = bool.Parse(srIn.ReadLine());
						if (c is RadioButton) ((RadioButton)c).Checked = bool.Parse(srIn.ReadLine());
						if (c is TextBox) ((TextBox)c).Text = srIn.ReadLine();
						if (c is MaskedTextBox) ((MaskedTextBox)c).Text = srIn.ReadLine();
						if (c is ComboBox) ((ComboBox)c).SelectedIndex = int.Parse(srIn.ReadLine());
					}
				}
			} catch (Exception) {
				// Any read or parse failure falls back to the first transform. Controls already
				// restored before the failure keep their loaded values.
				cmbxTransform.SelectedIndex = 0;
			} finally {
				if (srIn != null) srIn.Close();
			}
		} // readSavedSettings


		public void save() {
			StreamWriter srOut = null;
			try {
				srOut = new StreamWriter(Application.StartupPath + @"\util\probplot.stt");
				foreach (Control c in Controls) {
					srOut.WriteLine(c.Name);
					srOut.WriteLine(c.Enabled);
					if (c is CheckBox) srOut.WriteLine(((CheckBox)c).Checked);
					if (c is RadioButton) srOut.WriteLine(((RadioButton)c).Checked);
					if (c is TextBox) srOut.WriteLine(((TextBox)c).Text);
					if (c is MaskedTextBox) srOut.WriteLine(((MaskedTextBox)c).Text);
					if (c is ComboBox) srOut.WriteLine(((ComboBox)c).SelectedIndex);
				}
			} catch (Exception ex) {
				Util.request("Unable to save settings: " + ex.Message);
			} finally {
				if (srOut != null) srOut.Close();
			}
		} // save()
	} // class
} // namespace
