/*
 * Builds a frequency histogram of the current data values on the form's chart and annotates it
 * with skewness and kurtosis. histogram reads shared state from Program (gValues, batch mode,
 * alternate-value flag, font scale, bar colour). It checks the count and variation, optionally
 * asks for a class count and sorts the values. It then bins them into equal-width classes with a
 * rounded width and binds counts, x positions and tick labels to one series. Every early return
 * clears Program.header before leaving.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using GraphicsServer.GSNet.Charting;
using GraphicsServer.GSNet.SeriesData;
using Series = GraphicsServer.GSNet.SeriesData.Series;


namespace Belrilin
{
	public partial class Output : Form
	{
		/// <summary>
		/// Needs at least 4 values that are not all equal. In batch mode there is no prompt and the
		/// class count stays at 10.
		/// </summary>
		public void histogram()
		{
			int numClasses = 10;
			Program.getViewInformation();
			strTitleSecondLine = "";
			// The second title line names the selection only when exactly one index is selected.
			if (Program.gValues.selectedMPIndices().Count == 1)
			{
				strTitleSecondLine = Program.gValues.selectedMPNames()[0];
			}
			if (Program.bUsingAltValues)
			{
				strTitleSecondLine += " (Alt. Values)";
			}
			if (Program.gValues.Count < 4)
			{
				Log.log("REPORT NOT PRODUCED: insufficient data (minimum is 4, yours is " + Program.gValues.Count.ToString() + ")", Log.LogPriority.f_alsoBatchLogOrDialog);
				Program.header = "";
				return;
			}
			Log.log("Running Histogram, Constituent = " + Program.currentConstituent, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
			if (!Program.bBatchMode)
			{
				string input = Util.ask("How many classes?", numClasses.ToString());
				// An empty answer, or one that Stats.isPositiveInteger rejects, ends the report
				// with no chart.
				if (input == "")
				{
					Program.header = "";
					return;
				}
				if (!Stats.isPositiveInteger(input, false))
				{
					Program.header = "";
					return;
				}
				numClasses = int.Parse(input);
				// Clamps the answer into 3..24, so 50 becomes 24 and 2 becomes 3, and tells the
				// user which value is used.
				if (numClasses < 3)
				{
					Util.request("Using 3.");
					numClasses = 3;
				}
				if (numClasses > 24)
				{
					Util.request("Using 24.");
					numClasses = 24;
				}
			}
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// Sorting is required because the first and last elements are then read as the minimum
			// and maximum.
			Program.gValues.sort(DataPointComparer.SortOrder.FinalValue);
			double[] allElements = Program.gValues.toDoubleArray(false);
			int myCount = allElements.Length;
			// With no variation the range is zero, so classWidth would be 0 and every class bound
			// would collapse onto one value.
			if (!Stats.variation(allElements))
			{
				Log.log("REPORT NOT PRODUCED: all data a single value", Log.LogPriority.f_alsoBatchLogOrDialog);
				Program.header = "";
				return;
			}
			// Slot 0 and slot numClasses + 1 hold no class; classes occupy slots 1..numClasses,
			// and x positions are just the slot indices.
			double[] xValues = new double[numClasses + 2];  // first x is blank
			for (int z = 0; z < numClasses + 2; z++)
			{
				xValues[z] = z;
			}
			int[] yValues = new int[numClasses + 2];  // first x is blank
			string[] tickLabels = new string[numClasses + 2];  // first x is blank
			double classStart = allElements[0];
			double classWidth = (allElements[myCount - 1] - classStart) / numClasses;
			// The checks run in sequence, so a width is truncated by every rule it still exceeds:
			// 13.5 becomes 13 and then stays 13, and 7342 becomes 7000. Truncation can only shrink
			// the width, so the classes may end below the maximum; the binning loop sends those
			// values to the last class.
			if (classWidth > 5000)
			{
				classWidth = Math.Truncate(classWidth / 1000) * 1000;
			}
			if (classWidth > 500)
			{
				classWidth = Math.Truncate(classWidth / 100) * 100;
			}
			if (classWidth > 50)
			{
				classWidth = Math.Truncate(classWidth / 10) * 10;
			}
			if (classWidth > 5)
			{
				classWidth = Math.Truncate(classWidth);
			}
			if (classWidth > 0.5)
			{
				classWidth = Math.Truncate(classWidth * 10) / 10;
			}
			if (classWidth > 0.05)
			{
				classWidth = Math.Truncate(classWidth * 100) / 100;
			}
			if (classWidth > 0.005)
			{
				classWidth = Math.Truncate(classWidth * 1000) / 1000;
			}
			tickLabels[0] = "";
			double divider = 1;
			// Widths under 0.01 get labels scaled by 1000, and the spare last slot is labelled
			// "/1000" to mark the scale.
			if (classWidth < 0.01)
			{
				divider = 1000;
			}
			for (int z = 1; z < numClasses + 1; z++)
			{
				// Each label is the class's lower bound. For example, with start 2 and width 13
				// the labels are 2, 15, 28 and so on up to ">119", which carries a ">" because the
				// last class also holds everything above its nominal range.
				tickLabels[z] = Util.autoFormat(classWidth * divider * (z - 1) + classStart * divider);
				if (z == numClasses)
				{
					tickLabels[z] = ">" + Util.autoFormat(classWidth * divider * (z - 1) + classStart * divider);
				}
				// int.MaxValue marks a class that has not yet received a value; the first hit
				// resets it to 0 before counting.
				yValues[z] = int.MaxValue;
			}
			tickLabels[numClasses + 1] = "";
			if (divider > 1)
			{
				tickLabels[numClasses + 1] = "/1000";
			}
			// Each value goes into the first class whose upper bound, classStart + classWidth *
			// kk, it does not exceed. Values above classStart + classWidth * numClasses are caught
			// by the else branch at kk = 1 and go straight to the last class. With start 2 and
			// width 13, the value 2 lands in class 1 and 137 (above 132) lands in class 10.
			for (int i = 0; i < myCount; i++)
			{
				for (int kk = 1; kk <= numClasses; kk++)
				{
					if (allElements[i] <= classWidth * kk + classStart)
					{
						if (yValues[kk] == int.MaxValue)
						{
							yValues[kk] = 0;
						}
						yValues[kk]++;
						break;
					}
					else if (allElements[i] > classWidth * numClasses + classStart)
					{
						if (yValues[numClasses] == int.MaxValue)
						{
							yValues[numClasses] = 0;
						}
						yValues[numClasses]++;
						break;
					}
				}
			}
			// Empty classes turn from the marker back to 0. Slots 0 and numClasses + 1 were never
			// marked and already hold 0.
			for (int i = 0; i < numClasses + 1; i++)
			{
				if (yValues[i] == int.MaxValue)
				{
					yValues[i] = 0;
				}
			}
			Series s = new Series();
			this.gsnwcTimeSeries.Chart.RemoveAllSeries();
			this.addStandardText(this.gsnwcTimeSeries);
			// The counts, slot positions and labels are bound to the same series, so their array
			// lengths must match.
			AbstractDataProvider aDataProvider = new ArrayDataProvider(yValues);
			s.BindComponent(SeriesComponent.YValues, aDataProvider, string.Empty);
			aDataProvider = new ArrayDataProvider(xValues);
			s.BindComponent(SeriesComponent.XValues, aDataProvider, string.Empty);
			aDataProvider = new ArrayDataProvider(tickLabels);
			s.BindComponent(SeriesComponent.Labels, aDataProvider, string.Empty);
			this.gsnwcTimeSeries.Chart.AddSeries(s);
			this.gsnwcTimeSeries.Chart.SetGridLeftTitle("Frequency");
			this.gsnwcTimeSeries.Chart.GetGridLeftTitle().Size = new Size((int)(this.gsnwcTimeSeries.Chart.GetGridLeftTitle().Size.Width * Program.optionsInUse.fFontScale), (int)(this.gsnwcTimeSeries.Chart.GetGridLeftTitle().Size.Height * Program.optionsInUse.fFontScale));
            SeriesDrawing sd = this.gsnwcTimeSeries.Chart.GetSeriesDrawing(0);
			sd.MarkerFill.Color = Program.clrBarColor;
			sd.MarkerOutline.Color = Color.Black;
			sd.MarkerOutlineEnabled = true;
            this.gsnwcTimeSeries.Chart.Grid.AxisX.TickMode = TickMode.Fixed;
            this.gsnwcTimeSeries.Chart.Grid.AxisX.TickSize = 0;
			this.gsnwcTimeSeries.Chart.Grid.AxisX.GridLinesOn = false;
			this.gsnwcTimeSeries.Chart.Grid.AxisY.GridLinesOn = false;
			this.gsnwcTimeSeries.Chart.Grid.AxisX.MajorTickCount = numClasses + 2;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DX.TickMode = TickMode.Fixed;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DX.TickSize = 0;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DX.GridLinesOn = false;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DX.GridLinesOn = false;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DX.MajorTickCount = numClasses + 2;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DX.MaxAxisValueUser = numClasses;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DX.AxisScale = AxisScaleType.Scale48;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DX.LabelProperties.Font = new Font(this.gsnwcTimeSeries.Chart.Grid.AxisX.LabelProperties.Font.FontFamily, this.gsnwcTimeSeries.Chart.Grid.AxisX.LabelProperties.Font.Size * 0.75f * Program.optionsInUse.fFontScale);
			this.gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelProperties.Font = new Font(this.gsnwcTimeSeries.Chart.Grid.AxisY.LabelProperties.Font.FontFamily, this.gsnwcTimeSeries.Chart.Grid.AxisY.LabelProperties.Font.Size * 0.75f * Program.optionsInUse.fFontScale);
			this.gsnwcTimeSeries.Chart.Grid.AxisX.LabelProperties.Font = new Font(this.gsnwcTimeSeries.Chart.Grid.AxisX.LabelProperties.Font.FontFamily, this.gsnwcTimeSeries.Chart.Grid.AxisX.LabelProperties.Font.Size * 0.75f * Program.optionsInUse.fFontScale);
			this.gsnwcTimeSeries.Chart.Grid.AxisY.LabelProperties.Font = new Font(this.gsnwcTimeSeries.Chart.Grid.AxisY.LabelProperties.Font.FontFamily, this.gsnwcTimeSeries.Chart.Grid.AxisY.LabelProperties.Font.Size * 0.75f * Program.optionsInUse.fFontScale);
			this.gsnwcTimeSeries.Chart.Grid.AxisY.LabelFormatMask = Util.getFormatString(this.gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser);
			// The generator receives the same tickLabels array, so both x axes show class bounds
			// instead of slot numbers.
			CustomLabelGenerator myCustomLabelGenerator = new CustomLabelGenerator();
			myCustomLabelGenerator.astrLabels = tickLabels;
			this.gsnwcTimeSeries.Chart.Grid.AxisX.AxisLabelGenerator = myCustomLabelGenerator;
			this.gsnwcTimeSeries.Chart.Grid.Axis3DX.AxisLabelGenerator = myCustomLabelGenerator;
			this.gsnwcTimeSeries.Chart.Legend.IsVisible = false;
			// Skewness uses the biased (population) second central moment
			double mean = Stats.average(allElements);
			// Skewness is m3 / m2^1.5, where each moment is a sum divided by n. For the values 1,
			// 2, 3 and 10, the mean is 4, m3 = 180 / 4 = 45 and m2 = 50 / 4 = 12.5, which gives a
			// skewness of about 1.02.
			double moment3 = 0.0, variance = 0.0;
			for (int i = 0; i < myCount; i++)
			{
				moment3 += Math.Pow((allElements[i] - mean), 3);
				variance += Math.Pow((allElements[i] - mean), 2);
			}
			double skewness = (moment3 / (myCount) / Math.Pow(Math.Sqrt(variance / myCount), 3));
			Annotation a = new Annotation("Skewness");
			// Only the first four characters are shown, so 1.0183 is displayed as "1.01" and
			// -0.5123 as "-0.5"; exactly zero is shown as "0.0".
			a.Text = "Skewness = " + Environment.NewLine + (skewness == 0.0 ? "0.0" : skewness.ToString("0.##########").Substring(0, Math.Min(skewness.ToString("0.##########").Length, 4)));
			a.Size = new Size((int)(120.0f * Program.optionsInUse.fFontScale), (int)(28.0f * Program.optionsInUse.fFontScale));
			// The annotation sits just right of the grid at y 200, and the kurtosis annotation
			// sits below it at y 300.
			a.Location = new Point(this.gsnwcTimeSeries.Chart.Grid.Size.Width + this.gsnwcTimeSeries.Chart.Grid.Location.X, 200);
			a.TextFormat.Font = new Font(ini.fontFamGraph, 6f * Program.optionsInUse.fFontScale);
			a.Anchor = GSAnchorStyles.RightBottom;
			this.gsnwcTimeSeries.Chart.AnnotationList.Add(a);
			// Sample excess kurtosis (G2), based on the standardized fourth powers
			double devsum = Stats.standardDeviation(allElements), tmp = 0.0;
			for (int i = 0; i < myCount; i++)
			{
				tmp += Math.Pow((allElements[i] - mean) / devsum, 4);
			}
			// The bias-correction terms divide by (n - 2) and (n - 3), and the earlier minimum of
			// 4 values keeps both denominators nonzero.
			double dN = (double)myCount;
			double kurtosis= (dN) * (dN + 1) / ((dN - 1) * (dN - 2) * (dN - 3)) * tmp
						   - 3 * (dN - 1) * (dN - 1) / ((dN - 2) * (dN - 3));

			a = new Annotation("Kurtosis");
			a.Text = "Kurtosis = " + Environment.NewLine + kurtosis.ToString("0.##");
			a.Size = new Size((int)(120.0f * Program.optionsInUse.fFontScale), (int)(28.0f * Program.optionsInUse.fFontScale));
			a.Location = new Point(this.gsnwcTimeSeries.Chart.Grid.Size.Width + this.gsnwcTimeSeries.Chart.Grid.Location.X, 300);
			a.TextFormat.Font = new Font(ini.fontFamGraph, 6f * Program.optionsInUse.fFontScale);
			a.Anchor = GSAnchorStyles.RightBottom;
			this.gsnwcTimeSeries.Chart.AnnotationList.Add(a);
			this.gsnwcTimeSeries.Chart.ChartType = ChartType.PlotCartesian;
			// Layout is recalculated after all series, axis and annotation settings have been
			// applied.
			this.gsnwcTimeSeries.Chart.RecalcLayout();
		}
	}
}
