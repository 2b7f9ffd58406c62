/*
 * A dialog that adds a monitoring point or changes the name and gradient of an existing one. A
 * null row puts it in add mode, which Save recognises by the window title. A grid row supplies the
 * name in cell 0, the gradient in cell 1 and the ID in cell 2. Save checks the name, then inserts
 * or updates, and calls DB.writeFileIndicatingMajorChanges after any change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Belrilin
{
	/// <summary>
	/// Summary description for EditDBMP.
	/// </summary>
	public class EditDBMP : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label7;
		public  System.Windows.Forms.TextBox tbxName;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.RadioButton rbtnUpGradient;
		public System.Windows.Forms.RadioButton rbtnDownGradient;
		/// <summary>
		/// Null in add mode; the edit path reads the original name, gradient and ID from its cells.
		/// </summary>
		private System.Windows.Forms.DataGridViewRow dgvrOrigRow;

		/// <summary>
		/// A gradient of "u" in any case selects Up and anything else Down. In add mode neither
		/// button is checked, so Save requires the user to pick one.
		/// </summary>
		public EditDBMP(System.Windows.Forms.DataGridViewRow row)
		{
			InitializeComponent();

			if (row == null)
			{
				this.Text = "Add a Monitoring Point";
			}
			else
			{
				this.tbxName.Text = row.Cells[0].Value.ToString();
				if (row.Cells[1].Value.ToString().ToLower() == "u")
					this.rbtnUpGradient.Checked = true;
				else
					this.rbtnDownGradient.Checked = true;
				this.dgvrOrigRow = row;
			}
		}

		/// <summary>
		/// Checks run in order and the first failure keeps the dialog open. The name must be
		/// non-empty and no longer than 16 characters, with no quotes, spaces or parentheses.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (!rbtnUpGradient.Checked && !rbtnDownGradient.Checked)
			{
				Util.error("No gradient is selected.");
				return;
			}
			if (this.tbxName.Text == "")
			{
				Util.error("Name is required.");
				return;
			}
			if (this.tbxName.Text.Contains("'") || this.tbxName.Text.Contains("\""))
			{
				Util.error("Name cannot contain quotes.");
				return;
			}
			if (this.tbxName.Text.Contains(" "))
			{
				Util.error("Name cannot contain spaces (underscores are allowed).");
				return;
			}
			if (this.tbxName.Text.Contains("(") || this.tbxName.Text.Contains(")"))
			{
				Util.error("Name cannot contain parentheses (square brackets are allowed).");
				return;
			}
			if (this.tbxName.Text.Length > 16)
			{
				Util.error(Program.strMP + " name length is limited to " +
					16.ToString() + " characters.");
				return;
			}

			// If the dialog is titled "Add..." do this
			if (this.Text == "Add a Monitoring Point")
			{
				try
				{
					using (OleDbConnection conn = new OleDbConnection(Program.dbConnectString))
					{
						conn.Open();
						OleDbCommand cmd = conn.CreateCommand();

						cmd.CommandText = "SELECT COUNT(*) FROM monitoringPoint WHERE name = '" + this.tbxName.Text + "'";
						if (Convert.ToInt32( cmd.ExecuteScalar() ) > 0)
						{
							Util.request("This " + Program.strMP.ToLower() + " name is already in the database.");
							return;
						}

						// The new ID is one above the largest; existing IDs 3 and 7 give 8. On an
						// empty table MAX returns DBNull, the conversion throws, and the first
						// point gets ID 0.
						cmd.CommandText = "SELECT MAX(monitoringPointID) FROM monitoringPoint";

						int gMP_ID;
						try
						{
							gMP_ID = 1 + Convert.ToInt32( cmd.ExecuteScalar() );
						}
						catch(System.Exception)
						{
							gMP_ID = 0;
						}

						cmd.CommandText = "INSERT INTO monitoringPoint (monitoringPointID, name, gradient) VALUES (" + gMP_ID.ToString() + ", '" + this.tbxName.Text + "','" + (this.rbtnUpGradient.Checked?"u":"d") + "')";
						cmd.ExecuteNonQuery();

						// After a successful insert it refreshes the point array and closes with
						// OK, then returns without reaching the shared close below.
						MonitoringPoint.setupMPArray(false);
						this.DialogResult = DialogResult.OK;
						this.Close();
						DB.writeFileIndicatingMajorChanges();
						return;
					}
				}
				catch(System.Exception x)
				{
					Util.errorWithEmailOption("Error 1 in save: " + x.Message);
				}
			}
			else
			{
				try
				{
					using (OleDbConnection conn = new OleDbConnection(Program.dbConnectString))
					{
						conn.Open();
						OleDbCommand cmd = conn.CreateCommand();
						bool changed = false;

						// The duplicate check skips this row's own ID. Parameters are cleared so
						// the same command can run the UPDATE without leftover bindings.
						if (this.tbxName.Text != this.dgvrOrigRow.Cells[0].Value.ToString())
						{
							cmd.CommandText = "SELECT COUNT(*) FROM monitoringPoint WHERE name = ? AND monitoringPointID <> ?";
							cmd.Parameters.AddWithValue("?", this.tbxName.Text);
							cmd.Parameters.AddWithValue("?", this.dgvrOrigRow.Cells[2].Value);
							int nSameName = Convert.ToInt32( cmd.ExecuteScalar() );
							cmd.Parameters.Clear();
							if (nSameName > 0)
							{
								Util.request("This " + Program.strMP.ToLower() + " name is already in the database.");
								return;
							}

							cmd.CommandText = "UPDATE monitoringPoint SET name = '" + this.tbxName.Text + "' WHERE monitoringPointID = " + this.dgvrOrigRow.Cells[2].Value;
							cmd.ExecuteNonQuery();
							changed = true;
						}

						string newGradient = "d";
						if (this.rbtnUpGradient.Checked)
							newGradient = "u";

						if (newGradient != this.dgvrOrigRow.Cells[1].Value.ToString())
						{
							cmd.CommandText = "UPDATE monitoringPoint SET gradient = '" + newGradient + "' WHERE monitoringPointID = " + this.dgvrOrigRow.Cells[2].Value;
							cmd.ExecuteNonQuery();
							changed = true;
						}

						// The change marker is written only when the name or the gradient was
						// actually updated.
						if (changed)
							DB.writeFileIndicatingMajorChanges();
					}
				}
				catch(System.Exception x)
				{
					Util.errorWithEmailOption("Error 2 in save: " + x.Message);
				}
			}

			// Reached by the edit path and after add mode reports an error; both close the dialog
			// with OK.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void EditDBMP_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			Program.ShowHelp("EditingDataFiles.htm");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditDBMP));
			this.label7 = new System.Windows.Forms.Label();
			this.tbxName = new System.Windows.Forms.TextBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbtnUpGradient = new System.Windows.Forms.RadioButton();
			this.rbtnDownGradient = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(36, 7);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(38, 13);
			this.label7.TabIndex = 48;
			this.label7.Text = "Name:";
			// 
			// tbxName
			// 
			this.tbxName.Location = new System.Drawing.Point(11, 23);
			this.tbxName.Name = "tbxName";
			this.tbxName.Size = new System.Drawing.Size(126, 20);
			this.tbxName.TabIndex = 44;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(147, 61);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(55, 23);
			this.btnCancel.TabIndex = 46;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(90, 61);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(53, 23);
			this.btnSave.TabIndex = 45;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rbtnUpGradient);
			this.groupBox1.Controls.Add(this.rbtnDownGradient);
			this.groupBox1.Location = new System.Drawing.Point(156, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(128, 44);
			this.groupBox1.TabIndex = 50;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Gradient";
			// 
			// rbtnUpGradient
			// 
			this.rbtnUpGradient.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.rbtnUpGradient.AutoSize = true;
			this.rbtnUpGradient.Location = new System.Drawing.Point(15, 19);
			this.rbtnUpGradient.Name = "rbtnUpGradient";
			this.rbtnUpGradient.Size = new System.Drawing.Size(39, 17);
			this.rbtnUpGradient.TabIndex = 2;
			this.rbtnUpGradient.Text = "Up";
			this.rbtnUpGradient.UseVisualStyleBackColor = true;
			// 
			// rbtnDownGradient
			// 
			this.rbtnDownGradient.AutoSize = true;
			this.rbtnDownGradient.Location = new System.Drawing.Point(65, 19);
			this.rbtnDownGradient.Name = "rbtnDownGradient";
			this.rbtnDownGradient.Size = new System.Drawing.Size(53, 17);
			this.rbtnDownGradient.TabIndex = 3;
			this.rbtnDownGradient.Text = "Down";
			this.rbtnDownGradient.UseVisualStyleBackColor = true;
			// 
			// EditDBMP
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(295, 92);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.tbxName);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "EditDBMP";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Edit Monitoring Point";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.EditDBMP_HelpRequested);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
