/*
 * Lets the user choose a symbol, line weight and color for each monitoring point, and sets the
 * solid-symbol and censored-value options. The scrolling list box shows one point per row, and a
 * fixed grid of nine row labels per column (symbolN, lineN, colorN) sits over its visible rows.
 * Clicking a row label or a column header writes the change straight into MonitoringPoint.ampMPs
 * and updates the labels. Scrolling redraws the grid from the array at the list's TopIndex. OK
 * copies the checkbox options to MonitoringPoint statics and calls save; Cancel calls
 * setupMPArray(false) and closes without saving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GraphicsServer.GSNet.Charting;

namespace Belrilin
{
	public class Colors : Form
	{
		/// <summary>
		/// Owns the tool tip so Dispose can release it.
		/// </summary>
		private IContainer components;
		private Label lblWellColumnHeader;
		private Button btnSymbols;
		private Button btnLines;
		private Button btnColors;
		/// <summary>
		/// The row labels come in three columns of nine, numbered 0–8. Code finds them by name
		/// through Controls, and toggle reads the row from the last character of the name, so a row
		/// number above 9 would break that lookup.
		/// </summary>
		private Label symbol0;
		private Label symbol1;
		private Label symbol2;
		private Label symbol3;
		private Label symbol4;
		private Label symbol5;
		private Label symbol6;
		private Label symbol7;
		private Label symbol8;
		private Label line8;
		private Label line7;
		private Label line6;
		private Label line5;
		private Label line4;
		private Label line3;
		private Label line2;
		private Label line1;
		private Label line0;
		private Label color8;
		private Label color7;
		private Label color6;
		private Label color5;
		private Label color4;
		private Label color3;
		private Label color2;
		private Label color1;
		private Label color0;
		private CheckBox cbxSolidSymbols;
		private CheckBox cbxHollowCensoredValues;
		private Button btnOK;
		private Button btnCancel;
		private Button btnDefaults;
		private ScrollingListBox scrollingListBox1;
		private Button btnImportFrom;
		private ColorDialog colorDialog1;
		private CheckBox cbxApplyToAllReports;
		private TextBox tbxCensoredFlag;
		private ToolTip toolTip1;
		private Label label1;

		/// <summary>
		/// False while the constructor loads saved options, so cbxSolidSymbols_CheckedChanged does
		/// not run symbolDefaults and wipe the loaded symbols.
		/// </summary>
		private bool bEvents = true;

		public Colors()
		{
			bEvents = false;
			InitializeComponent();
			MonitoringPoint.setupMPArray(false);
			scrollingListBox1.Items.Clear();
			scrollingListBox1.Items.AddRange(MonitoringPoint.MPsFormattedForListBox());
			cbxSolidSymbols.Checked = MonitoringPoint.bUseSolidSymbols;
			cbxHollowCensoredValues.Checked = MonitoringPoint.bHollowCensoredValues;
			cbxApplyToAllReports.Checked = MonitoringPoint.bColorsApplyToAllReports;
			tbxCensoredFlag.Text = MonitoringPoint.strCensoredFlags;
			cbxHollowCensoredValues.Enabled = cbxSolidSymbols.Checked;
			lblWellColumnHeader.Text = Program.strMP;
			cbxApplyToAllReports.Text = "Use Symbol/Color/Line in Intra" + Program.strMP.ToLower() + " Reports";

			// Blanks every visible row to white before displayCurrentSettings fills rows that have
			// a point, so empty rows show nothing. The row count is Height / ItemHeight, capped at
			// nine by the break: a height of 121 with 13-pixel items gives 9 rows.
			for (int i = 0; i < scrollingListBox1.Height / scrollingListBox1.ItemHeight; i++)
			{
				if (i > 8) break;
				Controls["color" + i.ToString()].BackColor = Color.White;
				Controls["symbol" + i.ToString()].ForeColor = Color.White;
				// Symbols are drawn with the first family in Program.pfc, so each symbol string is
				// a glyph in that font.
				Controls["symbol" + i.ToString()].Font = new Font(Program.pfc.Families[0], 9.75F);
				Controls["line" + i.ToString()].ForeColor = Color.White;
			}
			displayCurrentSettings();
			bEvents = true;
		}

		/// <summary>
		/// Repaints the visible rows from ampMPs, starting at the list's TopIndex, so row i shows
		/// point TopIndex + i. Rows whose point is null keep their current look.
		/// </summary>
		private void displayCurrentSettings()
		{
			int iStart = scrollingListBox1.TopIndex;
			for (int i = 0; i < Math.Min(scrollingListBox1.Height / scrollingListBox1.ItemHeight,MonitoringPoint.ampMPs.Length); i++)
			{
				if (i > 8) break;
				if (MonitoringPoint.ampMPs[i + iStart] == null) continue;
				Controls["color" + i.ToString()].BackColor = MonitoringPoint.ampMPs[i+iStart].color;
				Controls["symbol" + i.ToString()].ForeColor = MonitoringPoint.ampMPs[i + iStart].color;
				Controls["line" + i.ToString()].ForeColor = MonitoringPoint.ampMPs[i + iStart].color;
				// A point with bShowSymbol false shows an empty symbol cell.
				Controls["symbol" + i.ToString()].Text = MonitoringPoint.ampMPs[i + iStart].bShowSymbol ? MonitoringPoint.ampMPs[i + iStart].strSymbol : "";
				// Line thickness 1 shows as a regular dash and any other value as bold.
				Controls["line" + i.ToString()].Font = MonitoringPoint.ampMPs[i + iStart].iLineThickness == 1 ? new Font(Controls["line" + i.ToString()].Font, FontStyle.Regular) : new Font(Controls["line" + i.ToString()].Font, FontStyle.Bold);
			}
		}

		/// <summary>
		/// Resets the stored line, symbol and color defaults and the option checkboxes, but does
		/// not redraw; btnDefaults_Click calls displayCurrentSettings next. If Solid Symbols was
		/// unchecked, checking it here raises cbxSolidSymbols_CheckedChanged, which runs
		/// symbolDefaults again and redraws.
		/// </summary>
		public void SetAllToDefaults()
		{
			MonitoringPoint.lineDefaults();
			MonitoringPoint.symbolDefaults();
			MonitoringPoint.colorDefaults();
			cbxApplyToAllReports.Checked = false;
			cbxSolidSymbols.Checked = true;
			cbxHollowCensoredValues.Enabled = true;
			cbxHollowCensoredValues.Checked = true;
			tbxCensoredFlag.Enabled = true;
		}

		/// <summary>
		/// Handles the three column headers and applies one choice to every point in ampMPs,
		/// visible or not. The header is chosen by its lower-cased name containing "symbol",
		/// "color" or "line".
		/// </summary>
		private void toggleColumn(object o, EventArgs e)
		{
			string[] strarrPossibilities;
			SymbolShape[] ssarrPossibilities;

			string strButtonType = ((Button)o).Name.ToLower();
			int iPos = 0;

			if (strButtonType.Contains("symbol"))
			{
				if (cbxSolidSymbols.Checked)
				{
					// The two arrays are parallel: index k holds both the font glyph and the chart
					// shape. Solid mode uses six entries and hollow mode eleven, and both end with
					// "" for no symbol.
					strarrPossibilities = new String[] { "\"", "!", "#", "%", "&&", "" };
					ssarrPossibilities = new SymbolShape[] { SymbolShape.Circle, SymbolShape.Square, SymbolShape.Triangle, SymbolShape.Diamond, SymbolShape.None, SymbolShape.None };
				}
				else
				{
					strarrPossibilities = new String[] { "\"", "!", "#", "%", "&&", "(", "'", ")", "+", ",", "" };
					ssarrPossibilities = new SymbolShape[] { SymbolShape.Circle, SymbolShape.Square, SymbolShape.Triangle, SymbolShape.Diamond, SymbolShape.None, SymbolShape.Circle, SymbolShape.Square, SymbolShape.Triangle, SymbolShape.Diamond, SymbolShape.None, SymbolShape.None };
				}
				// The next symbol comes from row 0's label. If it shows entry 2, iPos becomes 3;
				// the last entry wraps to 0; text not found leaves iPos at 0.
				for (int i = 0; i < strarrPossibilities.Length; i++)
				{
					if (symbol0.Text == strarrPossibilities[i])
					{
						if (i == strarrPossibilities.Length - 1) iPos = 0;
						else iPos = i + 1;
					}
				}
				for (int i = 0; i < Math.Min(scrollingListBox1.Height / scrollingListBox1.ItemHeight,MonitoringPoint.ampMPs.Length); i++)
				{
					if (i > 8) break;
					string strControlToSet = "symbol" + i.ToString();
					((Label)Controls[strControlToSet]).Text = strarrPossibilities[iPos];
				}
				
				for (int i = 0; i < MonitoringPoint.ampMPs.Length; i++)
				{
					if (MonitoringPoint.ampMPs[i] == null) continue;
					MonitoringPoint.ampMPs[i].strSymbol = strarrPossibilities[iPos];
					MonitoringPoint.ampMPs[i].ssSymbol = ssarrPossibilities[iPos];
					// Entries after index 4 are the hollow glyphs in the eleven-entry list. In the
					// six-entry list index 5 is "", so nothing is hollow there.
					MonitoringPoint.ampMPs[i].bHollowSymbol = iPos > 4 && strarrPossibilities[iPos] != "";
					MonitoringPoint.ampMPs[i].bShowSymbol = strarrPossibilities[iPos] != "";
				}
			
			}
			if (strButtonType.Contains("color"))
			{
				if (colorDialog1.ShowDialog() != DialogResult.OK) return;
                for (int i = 0; i < Math.Min(scrollingListBox1.Height / scrollingListBox1.ItemHeight,MonitoringPoint.ampMPs.Length); i++)
				{
					if (i > 8) break;
					((Label)Controls["color" + i.ToString()]).BackColor = colorDialog1.Color;
					Controls["symbol" + i.ToString()].ForeColor = colorDialog1.Color;
					Controls["line" + i.ToString()].ForeColor = colorDialog1.Color;
				}
				for (int i = 0; i < MonitoringPoint.ampMPs.Length; i++)
				{
					if (MonitoringPoint.ampMPs[i] == null) continue;
					MonitoringPoint.ampMPs[i].color = colorDialog1.Color;
				}
				}

			if(strButtonType.Contains("line"))
			{
				// Flips row 0's weight and applies the result to every row: if line0 is bold, all
				// become regular with thickness 1, otherwise bold with thickness 2.
				Font newFont = new Font(line0.Font,line0.Font.Bold == true ? FontStyle.Regular : FontStyle.Bold);
				for (int i = 0; i < Math.Min(scrollingListBox1.Height / scrollingListBox1.ItemHeight,MonitoringPoint.ampMPs.Length); i++)
				{
					if (i > 8) break;
					((Label)Controls["line" + i.ToString()]).Font = newFont;
				}
				for (int i = 0; i < MonitoringPoint.ampMPs.Length; i++)
				{
					if (MonitoringPoint.ampMPs[i] == null) continue;
					MonitoringPoint.ampMPs[i].iLineThickness = newFont.Bold ? 2 : 1;
				}
			}
		}

		/// <summary>
		/// Handles a click on one row label and changes only the point shown on that row. With
		/// TopIndex 10, a click on "line3" edits point 13. Clicks on rows past the list's end, or
		/// on rows whose point is null, do nothing.
		/// </summary>
		private void toggle(object o, EventArgs e)
		{
			
			int iStart = scrollingListBox1.TopIndex;
			string[] strarrPossibilities;
			SymbolShape[] ssarrPossibilities;

			string strID = ((Label)o).Name;
			int iPos = int.Parse(strID.Substring(strID.Length - 1))+iStart;

			if (iPos >= scrollingListBox1.Items.Count || MonitoringPoint.ampMPs[iPos] == null) return;

			if (strID.StartsWith("symbol"))
			{
				if (cbxSolidSymbols.Checked)
				{
					strarrPossibilities = new String[] { "\"", "!", "#", "%", "&&", "" };
					ssarrPossibilities = new SymbolShape[] { SymbolShape.Circle, SymbolShape.Square, SymbolShape.Triangle, SymbolShape.Diamond, SymbolShape.None, SymbolShape.None };
				}
				else
				{
					strarrPossibilities = new String[] { "\"", "!", "#", "%", "&&", "(", "'", ")", "+", ",", "" };
					ssarrPossibilities = new SymbolShape[] { SymbolShape.Circle, SymbolShape.Square, SymbolShape.Triangle, SymbolShape.Diamond, SymbolShape.None, SymbolShape.Circle, SymbolShape.Square, SymbolShape.Triangle, SymbolShape.Diamond, SymbolShape.None, SymbolShape.None };
				}
				// Moves the clicked label to the next entry in its list and wraps from the last
				// entry ("") back to the first. The return stops the fallback below from running.
				for (int i = 0; i < strarrPossibilities.Length; i++)
				{
					if (((Label)o).Text == strarrPossibilities[i])
					{
						if (i == strarrPossibilities.Length - 1)
						{
							((Label)o).Text = strarrPossibilities[0];
							MonitoringPoint.ampMPs[iPos].strSymbol = strarrPossibilities[0];
							MonitoringPoint.ampMPs[iPos].ssSymbol = ssarrPossibilities[0];
							MonitoringPoint.ampMPs[iPos].bHollowSymbol = false;
							MonitoringPoint.ampMPs[iPos].bShowSymbol = true;
						}
						else
						{
							((Label)o).Text = strarrPossibilities[i + 1].ToString();
							MonitoringPoint.ampMPs[iPos].strSymbol = strarrPossibilities[i + 1];
							MonitoringPoint.ampMPs[iPos].ssSymbol = ssarrPossibilities[i + 1];
							MonitoringPoint.ampMPs[iPos].bHollowSymbol = i + 1 > 4 && strarrPossibilities[i + 1] != "";
							MonitoringPoint.ampMPs[iPos].bShowSymbol = strarrPossibilities[i + 1] != "";
						}
						return;
					}
				}
				// The label's text is in neither list, for example after the Solid Symbols mode
				// changed. It restarts at the first solid glyph (index 0) or the first hollow
				// glyph (index 5).
				if (cbxSolidSymbols.Checked)
				{
					((Label)o).Text = strarrPossibilities[0];
					MonitoringPoint.ampMPs[iPos].strSymbol = strarrPossibilities[0];
					MonitoringPoint.ampMPs[iPos].ssSymbol = ssarrPossibilities[0];
				}
				else
				{
					((Label)o).Text = strarrPossibilities[5];
					MonitoringPoint.ampMPs[iPos].strSymbol = strarrPossibilities[5];
					MonitoringPoint.ampMPs[iPos].ssSymbol = ssarrPossibilities[5];
				}
			}

			// Color editing is skipped while the options form has black-and-white output checked.
			// A chosen color is applied to the row's symbol and line labels too, so the row
			// matches the stored color.
			if (strID.StartsWith("color") && !Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
			{
				if (colorDialog1.ShowDialog() != DialogResult.OK) return;
				((Label)o).BackColor = colorDialog1.Color;
				Controls["symbol" + strID.Substring(strID.Length - 1)].ForeColor = colorDialog1.Color;
				Controls["line" + strID.Substring(strID.Length - 1)].ForeColor = colorDialog1.Color;
				MonitoringPoint.ampMPs[iPos].color = colorDialog1.Color;
			}

			if (strID.StartsWith("line"))
			{
				if (((Label)o).Font.Bold)
				{
					((Label)o).Font = new Font(((Label)o).Font, FontStyle.Regular);
					MonitoringPoint.ampMPs[iPos].iLineThickness = 1;
				}
				else
				{
					((Label)o).Font = new Font(((Label)o).Font, FontStyle.Bold);
					MonitoringPoint.ampMPs[iPos].iLineThickness = 2;
				}
			}
		}

		private void btnDefaults_Click(object sender, EventArgs e)
		{
			SetAllToDefaults();
			displayCurrentSettings();
		}

		/// <summary>
		/// Scrolling changes TopIndex, so the grid must be redrawn to show the new points.
		/// </summary>
		private void ScrollingListBox1_Scrolled(object o, ScrollEventArgs sea)
		{
			displayCurrentSettings();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Checkbox options are stored only here. The per-point edits are already in ampMPs,
			// and save then writes them.
			MonitoringPoint.bUseSolidSymbols = cbxSolidSymbols.Checked;
			MonitoringPoint.bHollowCensoredValues = cbxHollowCensoredValues.Checked;
			MonitoringPoint.strCensoredFlags = tbxCensoredFlag.Text;
			MonitoringPoint.bColorsApplyToAllReports = cbxApplyToAllReports.Checked;
			MonitoringPoint.save();
			Close();
		}
		private void saveRedundant()
		{
			var file = new System.IO.StreamWriter(Application.StartupPath + "\\" + Program.currentDataFile + "\\" + "colors.txt");
		}
		/// <summary>
		/// The per-point edits went straight into ampMPs. Cancel calls the same setupMPArray(false)
		/// the constructor uses, skips save, and closes.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			MonitoringPoint.setupMPArray(false);
			Close();
		}

		/// <summary>
		/// Hollow censored values are only offered with solid symbols. Changing the mode changes
		/// which symbol list is used, so all symbols are reset to defaults and redrawn.
		/// </summary>
		private void cbxSolidSymbols_CheckedChanged(object sender, EventArgs e)
		{
			if (!bEvents) return;
			if (cbxSolidSymbols.Checked)
			{
				cbxHollowCensoredValues.Enabled = true;
				MonitoringPoint.bUseSolidSymbols = true;
			}
			else
			{
				cbxHollowCensoredValues.Enabled = false;
				MonitoringPoint.bUseSolidSymbols = false;
			}
			MonitoringPoint.symbolDefaults();
			displayCurrentSettings();
		}

		/// <summary>
		/// This handler has no bEvents guard, so it also runs when the constructor sets the box.
		/// The censored-flag text box is only editable while the box is checked.
		/// </summary>
		private void cbxHollowCensoredValues_CheckedChanged(object sender, EventArgs e)
		{
			MonitoringPoint.bHollowCensoredValues = cbxHollowCensoredValues.Checked;
			tbxCensoredFlag.Enabled = cbxHollowCensoredValues.Checked;
		}

		private void Colors_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			Program.ShowHelp("OutputTab.htm");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the form and wires all 27 row labels to toggle and the three header buttons to
		/// toggleColumn. btnCancel is also the form's CancelButton, so Escape runs btnCancel_Click
		/// too.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Colors));
			this.lblWellColumnHeader = new Label();
			this.btnSymbols = new Button();
			this.btnLines = new Button();
			this.btnColors = new Button();
			this.symbol0 = new Label();
			this.symbol1 = new Label();
			this.symbol2 = new Label();
			this.symbol3 = new Label();
			this.symbol4 = new Label();
			this.symbol5 = new Label();
			this.symbol6 = new Label();
			this.symbol7 = new Label();
			this.symbol8 = new Label();
			this.line8 = new Label();
			this.line7 = new Label();
			this.line6 = new Label();
			this.line5 = new Label();
			this.line4 = new Label();
			this.line3 = new Label();
			this.line2 = new Label();
			this.line1 = new Label();
			this.line0 = new Label();
			this.color8 = new Label();
			this.color7 = new Label();
			this.color6 = new Label();
			this.color5 = new Label();
			this.color4 = new Label();
			this.color3 = new Label();
			this.color2 = new Label();
			this.color1 = new Label();
			this.color0 = new Label();
			this.cbxSolidSymbols = new CheckBox();
			this.cbxHollowCensoredValues = new CheckBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.btnDefaults = new Button();
			this.btnImportFrom = new Button();
			this.colorDialog1 = new ColorDialog();
			this.cbxApplyToAllReports = new CheckBox();
			this.tbxCensoredFlag = new TextBox();
			this.toolTip1 = new ToolTip(this.components);
			this.scrollingListBox1 = new ScrollingListBox();
			this.label1 = new Label();
			this.SuspendLayout();
			// 
			// lblWellColumnHeader
			// 
			this.lblWellColumnHeader.AutoSize = true;
			this.lblWellColumnHeader.BorderStyle = BorderStyle.Fixed3D;
			this.lblWellColumnHeader.Location = new Point(23, 23);
			this.lblWellColumnHeader.MinimumSize = new Size(122, 20);
			this.lblWellColumnHeader.Name = "lblWellColumnHeader";
			this.lblWellColumnHeader.Size = new Size(122, 20);
			this.lblWellColumnHeader.TabIndex = 2;
			this.lblWellColumnHeader.Text = "Well";
			this.lblWellColumnHeader.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// btnSymbols
			// 
			this.btnSymbols.FlatStyle = FlatStyle.Popup;
			this.btnSymbols.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnSymbols.Location = new Point(145, 23);
			this.btnSymbols.Margin = new Padding(0);
			this.btnSymbols.Name = "btnSymbols";
			this.btnSymbols.Size = new Size(49, 21);
			this.btnSymbols.TabIndex = 3;
			this.btnSymbols.Text = "Symbol";
			this.btnSymbols.UseVisualStyleBackColor = true;
			this.btnSymbols.Click += new EventHandler(this.toggleColumn);
			// 
			// btnLines
			// 
			this.btnLines.FlatStyle = FlatStyle.Popup;
			this.btnLines.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnLines.Location = new Point(194, 23);
			this.btnLines.Margin = new Padding(0);
			this.btnLines.Name = "btnLines";
			this.btnLines.Size = new Size(40, 21);
			this.btnLines.TabIndex = 4;
			this.btnLines.Text = "Line";
			this.btnLines.UseVisualStyleBackColor = true;
			this.btnLines.Click += new EventHandler(this.toggleColumn);
			// 
			// btnColors
			// 
			this.btnColors.FlatStyle = FlatStyle.Popup;
			this.btnColors.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnColors.Location = new Point(234, 23);
			this.btnColors.Margin = new Padding(0);
			this.btnColors.Name = "btnColors";
			this.btnColors.Size = new Size(51, 21);
			this.btnColors.TabIndex = 5;
			this.btnColors.Text = "Color";
			this.btnColors.UseVisualStyleBackColor = true;
			this.btnColors.Click += new EventHandler(this.toggleColumn);
			// 
			// symbol0
			// 
			this.symbol0.AutoSize = true;
			this.symbol0.BackColor = SystemColors.Window;
			this.symbol0.Font = new Font("Microsoft Sans Serif", 9.75F);
			this.symbol0.Location = new Point(152, 48);
			this.symbol0.MaximumSize = new Size(40, 10);
			this.symbol0.MinimumSize = new Size(40, 10);
			this.symbol0.Name = "symbol0";
			this.symbol0.Size = new Size(40, 10);
			this.symbol0.TabIndex = 6;
			this.symbol0.Text = "&&";
			this.symbol0.TextAlign = ContentAlignment.MiddleCenter;
			this.symbol0.Click += new EventHandler(this.toggle);
			// 
			// symbol1
			// 
			this.symbol1.AutoSize = true;
			this.symbol1.BackColor = SystemColors.Window;
			this.symbol1.Font = new Font("Microsoft Sans Serif", 9.75F);
			this.symbol1.Location = new Point(152, 60);
			this.symbol1.MaximumSize = new Size(40, 10);
			this.symbol1.MinimumSize = new Size(40, 10);
			this.symbol1.Name = "symbol1";
			this.symbol1.Size = new Size(40, 10);
			this.symbol1.TabIndex = 7;
			this.symbol1.Text = "9";
			this.symbol1.TextAlign = ContentAlignment.MiddleCenter;
			this.symbol1.Click += new EventHandler(this.toggle);
			// 
			// symbol2
			// 
			this.symbol2.AutoSize = true;
			this.symbol2.BackColor = SystemColors.Window;
			this.symbol2.Font = new Font("Microsoft Sans Serif", 9.75F);
			this.symbol2.Location = new Point(152, 73);
			this.symbol2.MaximumSize = new Size(40, 10);
			this.symbol2.MinimumSize = new Size(40, 10);
			this.symbol2.Name = "symbol2";
			this.symbol2.Size = new Size(40, 10);
			this.symbol2.TabIndex = 8;
			this.symbol2.Text = "9";
			this.symbol2.TextAlign = ContentAlignment.MiddleCenter;
			this.symbol2.Click += new EventHandler(this.toggle);
			// 
			// symbol3
			// 
			this.symbol3.AutoSize = true;
			this.symbol3.BackColor = SystemColors.Window;
			this.symbol3.Font = new Font("Microsoft Sans Serif", 9.75F);
			this.symbol3.Location = new Point(152, 86);
			this.symbol3.MaximumSize = new Size(40, 10);
			this.symbol3.MinimumSize = new Size(40, 10);
			this.symbol3.Name = "symbol3";
			this.symbol3.Size = new Size(40, 10);
			this.symbol3.TabIndex = 9;
			this.symbol3.Text = "9";
			this.symbol3.TextAlign = ContentAlignment.MiddleCenter;
			this.symbol3.Click += new EventHandler(this.toggle);
			// 
			// symbol4
			// 
			this.symbol4.AutoSize = true;
			this.symbol4.BackColor = SystemColors.Window;
			this.symbol4.Font = new Font("Microsoft Sans Serif", 9.75F);
			this.symbol4.Location = new Point(152, 98);
			this.symbol4.MaximumSize = new Size(40, 10);
			this.symbol4.MinimumSize = new Size(40, 10);
			this.symbol4.Name = "symbol4";
			this.symbol4.Size = new Size(40, 10);
			this.symbol4.TabIndex = 10;
			this.symbol4.Text = "9";
			this.symbol4.TextAlign = ContentAlignment.MiddleCenter;
			this.symbol4.Click += new EventHandler(this.toggle);
			// 
			// symbol5
			// 
			this.symbol5.AutoSize = true;
			this.symbol5.BackColor = SystemColors.Window;
			this.symbol5.Font = new Font("Microsoft Sans Serif", 9.75F);
			this.symbol5.Location = new Point(152, 111);
			this.symbol5.MaximumSize = new Size(40, 10);
			this.symbol5.MinimumSize = new Size(40, 10);
			this.symbol5.Name = "symbol5";
			this.symbol5.Size = new Size(40, 10);
			this.symbol5.TabIndex = 11;
			this.symbol5.Text = "9";
			this.symbol5.TextAlign = ContentAlignment.MiddleCenter;
			this.symbol5.Click += new EventHandler(this.toggle);
			// 
			// symbol6
			// 
			this.symbol6.AutoSize = true;
			this.symbol6.BackColor = SystemColors.Window;
			this.symbol6.Font = new Font("Microsoft Sans Serif", 9.75F);
			this.symbol6.Location = new Point(152, 123);
			this.symbol6.MaximumSize = new Size(40, 10);
			this.symbol6.MinimumSize = new Size(40, 10);
			this.symbol6.Name = "symbol6";
			this.symbol6.Size = new Size(40, 10);
			this.symbol6.TabIndex = 12;
			this.symbol6.Text = "9";
			this.symbol6.TextAlign = ContentAlignment.MiddleCenter;
			this.symbol6.Click += new EventHandler(this.toggle);
			// 
			// symbol7
			// 
			this.symbol7.AutoSize = true;
			this.symbol7.BackColor = SystemColors.Window;
			this.symbol7.Font = new Font("Microsoft Sans Serif", 9.75F);
			this.symbol7.Location = new Point(152, 136);
			this.symbol7.MaximumSize = new Size(40, 10);
			this.symbol7.MinimumSize = new Size(40, 10);
			this.symbol7.Name = "symbol7";
			this.symbol7.Size = new Size(40, 10);
			this.symbol7.TabIndex = 13;
			this.symbol7.Text = "9";
			this.symbol7.TextAlign = ContentAlignment.MiddleCenter;
			this.symbol7.Click += new EventHandler(this.toggle);
			// 
			// symbol8
			// 
			this.symbol8.AutoSize = true;
			this.symbol8.BackColor = SystemColors.Window;
			this.symbol8.Font = new Font("Microsoft Sans Serif", 9.75F);
			this.symbol8.Location = new Point(152, 149);
			this.symbol8.MaximumSize = new Size(40, 10);
			this.symbol8.MinimumSize = new Size(40, 10);
			this.symbol8.Name = "symbol8";
			this.symbol8.Size = new Size(40, 10);
			this.symbol8.TabIndex = 14;
			this.symbol8.Text = "9";
			this.symbol8.TextAlign = ContentAlignment.MiddleCenter;
			this.symbol8.Click += new EventHandler(this.toggle);
			// 
			// line8
			// 
			this.line8.AutoSize = true;
			this.line8.BackColor = SystemColors.Window;
			this.line8.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.line8.Location = new Point(196, 146);
			this.line8.MaximumSize = new Size(40, 12);
			this.line8.MinimumSize = new Size(40, 12);
			this.line8.Name = "line8";
			this.line8.Size = new Size(40, 12);
			this.line8.TabIndex = 23;
			this.line8.Text = "—";
			this.line8.TextAlign = ContentAlignment.TopCenter;
			this.line8.Click += new EventHandler(this.toggle);
			// 
			// line7
			// 
			this.line7.AutoSize = true;
			this.line7.BackColor = SystemColors.Window;
			this.line7.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.line7.Location = new Point(196, 133);
			this.line7.MaximumSize = new Size(40, 12);
			this.line7.MinimumSize = new Size(40, 12);
			this.line7.Name = "line7";
			this.line7.Size = new Size(40, 12);
			this.line7.TabIndex = 22;
			this.line7.Text = "—";
			this.line7.TextAlign = ContentAlignment.TopCenter;
			this.line7.Click += new EventHandler(this.toggle);
			// 
			// line6
			// 
			this.line6.AutoSize = true;
			this.line6.BackColor = SystemColors.Window;
			this.line6.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.line6.Location = new Point(196, 120);
			this.line6.MaximumSize = new Size(40, 12);
			this.line6.MinimumSize = new Size(40, 12);
			this.line6.Name = "line6";
			this.line6.Size = new Size(40, 12);
			this.line6.TabIndex = 21;
			this.line6.Text = "—";
			this.line6.TextAlign = ContentAlignment.TopCenter;
			this.line6.Click += new EventHandler(this.toggle);
			// 
			// line5
			// 
			this.line5.AutoSize = true;
			this.line5.BackColor = SystemColors.Window;
			this.line5.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.line5.Location = new Point(196, 108);
			this.line5.MaximumSize = new Size(40, 12);
			this.line5.MinimumSize = new Size(40, 12);
			this.line5.Name = "line5";
			this.line5.Size = new Size(40, 12);
			this.line5.TabIndex = 20;
			this.line5.Text = "—";
			this.line5.TextAlign = ContentAlignment.TopCenter;
			this.line5.Click += new EventHandler(this.toggle);
			// 
			// line4
			// 
			this.line4.AutoSize = true;
			this.line4.BackColor = SystemColors.Window;
			this.line4.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.line4.Location = new Point(196, 95);
			this.line4.MaximumSize = new Size(40, 12);
			this.line4.MinimumSize = new Size(40, 12);
			this.line4.Name = "line4";
			this.line4.Size = new Size(40, 12);
			this.line4.TabIndex = 19;
			this.line4.Text = "—";
			this.line4.TextAlign = ContentAlignment.TopCenter;
			this.line4.Click += new EventHandler(this.toggle);
			// 
			// line3
			// 
			this.line3.AutoSize = true;
			this.line3.BackColor = SystemColors.Window;
			this.line3.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.line3.Location = new Point(196, 83);
			this.line3.MaximumSize = new Size(40, 12);
			this.line3.MinimumSize = new Size(40, 12);
			this.line3.Name = "line3";
			this.line3.Size = new Size(40, 12);
			this.line3.TabIndex = 18;
			this.line3.Text = "—";
			this.line3.TextAlign = ContentAlignment.TopCenter;
			this.line3.Click += new EventHandler(this.toggle);
			// 
			// line2
			// 
			this.line2.AutoSize = true;
			this.line2.BackColor = SystemColors.Window;
			this.line2.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.line2.Location = new Point(196, 70);
			this.line2.MaximumSize = new Size(40, 12);
			this.line2.MinimumSize = new Size(40, 12);
			this.line2.Name = "line2";
			this.line2.Size = new Size(40, 12);
			this.line2.TabIndex = 17;
			this.line2.Text = "—";
			this.line2.TextAlign = ContentAlignment.TopCenter;
			this.line2.Click += new EventHandler(this.toggle);
			// 
			// line1
			// 
			this.line1.AutoSize = true;
			this.line1.BackColor = SystemColors.Window;
			this.line1.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.line1.Location = new Point(196, 57);
			this.line1.MaximumSize = new Size(40, 12);
			this.line1.MinimumSize = new Size(40, 12);
			this.line1.Name = "line1";
			this.line1.Size = new Size(40, 12);
			this.line1.TabIndex = 16;
			this.line1.Text = "—";
			this.line1.TextAlign = ContentAlignment.TopCenter;
			this.line1.Click += new EventHandler(this.toggle);
			// 
			// line0
			// 
			this.line0.AutoSize = true;
			this.line0.BackColor = SystemColors.Window;
			this.line0.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.line0.Location = new Point(196, 45);
			this.line0.MaximumSize = new Size(40, 12);
			this.line0.MinimumSize = new Size(40, 12);
			this.line0.Name = "line0";
			this.line0.Size = new Size(40, 12);
			this.line0.TabIndex = 15;
			this.line0.Text = "—";
			this.line0.TextAlign = ContentAlignment.TopCenter;
			this.line0.Click += new EventHandler(this.toggle);
			// 
			// color8
			// 
			this.color8.AutoSize = true;
			this.color8.BackColor = SystemColors.Window;
			this.color8.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.color8.Location = new Point(239, 150);
			this.color8.MaximumSize = new Size(30, 10);
			this.color8.MinimumSize = new Size(30, 10);
			this.color8.Name = "color8";
			this.color8.Size = new Size(30, 10);
			this.color8.TabIndex = 32;
			this.color8.TextAlign = ContentAlignment.TopCenter;
			this.color8.Click += new EventHandler(this.toggle);
			// 
			// color7
			// 
			this.color7.AutoSize = true;
			this.color7.BackColor = SystemColors.Window;
			this.color7.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.color7.Location = new Point(239, 137);
			this.color7.MaximumSize = new Size(30, 10);
			this.color7.MinimumSize = new Size(30, 10);
			this.color7.Name = "color7";
			this.color7.Size = new Size(30, 10);
			this.color7.TabIndex = 31;
			this.color7.TextAlign = ContentAlignment.TopCenter;
			this.color7.Click += new EventHandler(this.toggle);
			// 
			// color6
			// 
			this.color6.AutoSize = true;
			this.color6.BackColor = SystemColors.Window;
			this.color6.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.color6.Location = new Point(239, 124);
			this.color6.MaximumSize = new Size(30, 10);
			this.color6.MinimumSize = new Size(30, 10);
			this.color6.Name = "color6";
			this.color6.Size = new Size(30, 10);
			this.color6.TabIndex = 30;
			this.color6.TextAlign = ContentAlignment.TopCenter;
			this.color6.Click += new EventHandler(this.toggle);
			// 
			// color5
			// 
			this.color5.AutoSize = true;
			this.color5.BackColor = SystemColors.Window;
			this.color5.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.color5.Location = new Point(239, 112);
			this.color5.MaximumSize = new Size(30, 10);
			this.color5.MinimumSize = new Size(30, 10);
			this.color5.Name = "color5";
			this.color5.Size = new Size(30, 10);
			this.color5.TabIndex = 29;
			this.color5.TextAlign = ContentAlignment.TopCenter;
			this.color5.Click += new EventHandler(this.toggle);
			// 
			// color4
			// 
			this.color4.AutoSize = true;
			this.color4.BackColor = SystemColors.Window;
			this.color4.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.color4.Location = new Point(239, 99);
			this.color4.MaximumSize = new Size(30, 10);
			this.color4.MinimumSize = new Size(30, 10);
			this.color4.Name = "color4";
			this.color4.Size = new Size(30, 10);
			this.color4.TabIndex = 28;
			this.color4.TextAlign = ContentAlignment.TopCenter;
			this.color4.Click += new EventHandler(this.toggle);
			// 
			// color3
			// 
			this.color3.AutoSize = true;
			this.color3.BackColor = SystemColors.Window;
			this.color3.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.color3.Location = new Point(239, 87);
			this.color3.MaximumSize = new Size(30, 10);
			this.color3.MinimumSize = new Size(30, 10);
			this.color3.Name = "color3";
			this.color3.Size = new Size(30, 10);
			this.color3.TabIndex = 27;
			this.color3.TextAlign = ContentAlignment.TopCenter;
			this.color3.Click += new EventHandler(this.toggle);
			// 
			// color2
			// 
			this.color2.AutoSize = true;
			this.color2.BackColor = SystemColors.Window;
			this.color2.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.color2.Location = new Point(239, 74);
			this.color2.MaximumSize = new Size(30, 10);
			this.color2.MinimumSize = new Size(30, 10);
			this.color2.Name = "color2";
			this.color2.Size = new Size(30, 10);
			this.color2.TabIndex = 26;
			this.color2.TextAlign = ContentAlignment.TopCenter;
			this.color2.Click += new EventHandler(this.toggle);
			// 
			// color1
			// 
			this.color1.AutoSize = true;
			this.color1.BackColor = SystemColors.Window;
			this.color1.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.color1.Location = new Point(239, 61);
			this.color1.MaximumSize = new Size(30, 10);
			this.color1.MinimumSize = new Size(30, 10);
			this.color1.Name = "color1";
			this.color1.Size = new Size(30, 10);
			this.color1.TabIndex = 25;
			this.color1.TextAlign = ContentAlignment.TopCenter;
			this.color1.Click += new EventHandler(this.toggle);
			// 
			// color0
			// 
			this.color0.AutoSize = true;
			this.color0.BackColor = SystemColors.InfoText;
			this.color0.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.color0.Location = new Point(239, 49);
			this.color0.MaximumSize = new Size(30, 10);
			this.color0.MinimumSize = new Size(30, 10);
			this.color0.Name = "color0";
			this.color0.Size = new Size(30, 10);
			this.color0.TabIndex = 24;
			this.color0.TextAlign = ContentAlignment.TopCenter;
			this.color0.Click += new EventHandler(this.toggle);
			// 
			// cbxSolidSymbols
			// 
			this.cbxSolidSymbols.AutoSize = true;
			this.cbxSolidSymbols.Location = new Point(12, 169);
			this.cbxSolidSymbols.Name = "cbxSolidSymbols";
			this.cbxSolidSymbols.Size = new Size(91, 17);
			this.cbxSolidSymbols.TabIndex = 33;
			this.cbxSolidSymbols.Text = "Solid Symbols";
			this.cbxSolidSymbols.UseVisualStyleBackColor = true;
			this.cbxSolidSymbols.CheckedChanged += new EventHandler(this.cbxSolidSymbols_CheckedChanged);
			// 
			// cbxHollowCensoredValues
			// 
			this.cbxHollowCensoredValues.AutoSize = true;
			this.cbxHollowCensoredValues.Location = new Point(25, 187);
			this.cbxHollowCensoredValues.Name = "cbxHollowCensoredValues";
			this.cbxHollowCensoredValues.Size = new Size(242, 17);
			this.cbxHollowCensoredValues.TabIndex = 34;
			this.cbxHollowCensoredValues.Text = "Hollow Censored Values.  Include these flags:";
			this.cbxHollowCensoredValues.UseVisualStyleBackColor = true;
			this.cbxHollowCensoredValues.CheckedChanged += new EventHandler(this.cbxHollowCensoredValues_CheckedChanged);
			// 
			// btnOK
			// 
			this.btnOK.Location = new Point(15, 234);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(57, 24);
			this.btnOK.TabIndex = 35;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(72, 234);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(57, 24);
			this.btnCancel.TabIndex = 36;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnDefaults
			// 
			this.btnDefaults.Location = new Point(233, 234);
			this.btnDefaults.Name = "btnDefaults";
			this.btnDefaults.Size = new Size(57, 24);
			this.btnDefaults.TabIndex = 37;
			this.btnDefaults.Text = "Defaults";
			this.btnDefaults.UseVisualStyleBackColor = true;
			this.btnDefaults.Click += new EventHandler(this.btnDefaults_Click);
			// 
			// btnImportFrom
			// 
			this.btnImportFrom.Location = new Point(151, 234);
			this.btnImportFrom.Name = "btnImportFrom";
			this.btnImportFrom.Size = new Size(82, 24);
			this.btnImportFrom.TabIndex = 39;
			this.btnImportFrom.Text = "Import From...";
			this.btnImportFrom.UseVisualStyleBackColor = true;
			this.btnImportFrom.Visible = false;
			// 
			// cbxApplyToAllReports
			// 
			this.cbxApplyToAllReports.AutoSize = true;
			this.cbxApplyToAllReports.Location = new Point(12, 208);
			this.cbxApplyToAllReports.Name = "cbxApplyToAllReports";
			this.cbxApplyToAllReports.Size = new Size(243, 17);
			this.cbxApplyToAllReports.TabIndex = 40;
			this.cbxApplyToAllReports.Text = "Apply Symbol/Line/Color to Intra-Well Reports";
			this.cbxApplyToAllReports.UseVisualStyleBackColor = true;
			// 
			// tbxCensoredFlag
			// 
			this.tbxCensoredFlag.Location = new Point(266, 185);
			this.tbxCensoredFlag.Name = "tbxCensoredFlag";
			this.tbxCensoredFlag.Size = new Size(25, 20);
			this.tbxCensoredFlag.TabIndex = 41;
			this.toolTip1.SetToolTip(this.tbxCensoredFlag, "note: flags are single characters, so for example to include TR, it is only necessary to enter either T or R, case-insensitive");
			// 
			// scrollingListBox1
			// 
			this.scrollingListBox1.FormattingEnabled = true;
			this.scrollingListBox1.Location = new Point(23, 42);
			this.scrollingListBox1.Name = "scrollingListBox1";
			this.scrollingListBox1.ScrollAlwaysVisible = true;
			this.scrollingListBox1.SelectionMode = SelectionMode.None;
			this.scrollingListBox1.Size = new Size(264, 121);
			this.scrollingListBox1.TabIndex = 38;
			this.scrollingListBox1.Scrolled += new ScrollEventHandler(this.ScrollingListBox1_Scrolled);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = SystemColors.ControlDarkDark;
			this.label1.Location = new Point(7, 2);
			this.label1.Name = "label1";
			this.label1.Size = new Size(291, 12);
			this.label1.TabIndex = 42;
			this.label1.Text = "Settings below (except Solid Symbols) do not apply to Piper Diagrams.";
			// 
			// Colors
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(308, 263);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tbxCensoredFlag);
			this.Controls.Add(this.cbxApplyToAllReports);
			this.Controls.Add(this.btnImportFrom);
			this.Controls.Add(this.btnDefaults);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.cbxHollowCensoredValues);
			this.Controls.Add(this.cbxSolidSymbols);
			this.Controls.Add(this.color8);
			this.Controls.Add(this.color7);
			this.Controls.Add(this.color6);
			this.Controls.Add(this.color5);
			this.Controls.Add(this.color4);
			this.Controls.Add(this.color3);
			this.Controls.Add(this.color2);
			this.Controls.Add(this.color1);
			this.Controls.Add(this.color0);
			this.Controls.Add(this.line8);
			this.Controls.Add(this.line7);
			this.Controls.Add(this.line6);
			this.Controls.Add(this.line5);
			this.Controls.Add(this.line4);
			this.Controls.Add(this.line3);
			this.Controls.Add(this.line2);
			this.Controls.Add(this.line1);
			this.Controls.Add(this.line0);
			this.Controls.Add(this.symbol8);
			this.Controls.Add(this.symbol7);
			this.Controls.Add(this.symbol6);
			this.Controls.Add(this.symbol5);
			this.Controls.Add(this.symbol4);
			this.Controls.Add(this.symbol3);
			this.Controls.Add(this.symbol2);
			this.Controls.Add(this.symbol1);
			this.Controls.Add(this.symbol0);
			this.Controls.Add(this.btnColors);
			this.Controls.Add(this.btnLines);
			this.Controls.Add(this.btnSymbols);
			this.Controls.Add(this.lblWellColumnHeader);
			this.Controls.Add(this.scrollingListBox1);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Colors";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Colors";
			this.HelpRequested += new HelpEventHandler(this.Colors_HelpRequested);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
