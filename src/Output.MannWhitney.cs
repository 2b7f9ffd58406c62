/*
 * Runs a Mann-Whitney (Wilcoxon rank sum) test of background against compliance data held in
 * Program.gValues and draws the result on the gsnwcTimeSeries chart. mannWhitney first picks the
 * data (an intra-well split, or inter-well groups with optional combining), then ranks every value
 * with tie averaging, derives Z with a tie and continuity correction, and compares it to a fixed
 * table of critical values. It then re-sorts by date, plots one series per monitoring point plus
 * hollow overlays for censored points, and adds results, median and explanation annotations. Last,
 * it writes one row to Program.currentSummaryTable; it returns false without a report on cancel or
 * too little data.
 */
#define StdProtect

using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GraphicsServer.GSNet.Charting;
using GraphicsServer.GSNet.SeriesData;

namespace Belrilin
{
	public partial class Output : System.Windows.Forms.Form
	{



		/// <summary>
		/// Returns true only after the chart and summary row are built; pResponse, when not null,
		/// answers the multiple-compliance question in place of the dialog.
		/// </summary>
		public bool mannWhitney (
			bool intra, 
			string explanation, 
			string shortExplanation,
			string pResponse)
		{

		// Set when background wells are combined; it later forces the "Combine" answer and names
		// the combined point as background.
		bool bComputedMannWhitneyUsingCombinedBackground = false;


		bIntra = intra;

		Program.header = "Mann-Whitney (Wilcoxon Rank Sum)";

		Log.log ("Running Mann-Whitney (Wilcoxon Rank Sum)", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);

		MonitoringPoint mp;

		DataStore gvBackground, gvCompliance;

		double[] background;

		double[] rgAlphaSheets, rgSignificanceLevels;

		bool bUseTwoTail = false;

		bool ani = false;

		// Holds the chosen alpha: 0.01 for intra, 0.05 for inter, doubled for two-tail, or the
		// user's modified alpha; it selects which table row fills strDL and bExceeds.
		float hypotenuse = 0.01f;

		if (bIntra)
		{
			// The monitoring point is read before the intra adjustment rewrites gValues.
			mp = Program.gValues[0].MP;

			strIntraWellName = Program.adjustDataForIntra (ref Program.gValues);

			if (Program.gValues.Count == 0)
				return false;

			gvBackground = Program.gValues.backgroundData ();

			background = gvBackground.toDoubleArray (false);

			gvCompliance = Program.gValues.complianceData ();

			// The combined data page is used unless deselected values are to be shown.
			bUseCombinedDataPage = ! Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked;
		}
		else
		{

			if (!intra)	// if intra we're using the user mp chosen for intra already
				if (Program.optionsInUse.ot_cbxMannWCombineBackgroundWells.Checked)
				{
					bComputedMannWhitneyUsingCombinedBackground = true;

					// The combined-background routine reshapes Program.gValues; a false return is
					// treated as a cancel.
					if (! Program.getMannWhitneyCombinedBG ())
					{
						Log.log ("canceled", Log.LogPriority.d_alsoBatchLog);
						return false;
					}
				}


			gvBackground = Program.gValues.backgroundData ();
			background = gvBackground.toDoubleArray (false);

			gvCompliance = Program.gValues.complianceData ();
			// Inter-well needs at least 4 points in each group; the later check for 3 applies to
			// both paths.
			if(gvBackground.Count < 4 || gvCompliance.Count < 4 )
			{
				Log.log ("REPORT NOT PRODUCED: insufficient data (required are background and compliance groups each containing at least 4 points).", Log.LogPriority.d_alsoBatchLog);
				return false;
			}


			ArrayList compliance_ids = gvCompliance.selectedMPIndices();


			if(compliance_ids.Count == 1)
				mp = MonitoringPoint.ampMPs[(int)compliance_ids[0]];

			else
			{
				string sResponse;
				// Batch mode and combined background never show the dialog and always combine the
				// compliance points.
				if(Program.bBatchMode | bComputedMannWhitneyUsingCombinedBackground)
					sResponse = "Combine";
				else if(pResponse != null)
					sResponse = pResponse;
				else
					sResponse = Util.request ("The selected View contains more than one compliance "+Program.strMP.ToLower()+".  Ordinarily this (two-sample) test compares one compliance group to the combined background data.  However the option is also available to combine the compliance data.", 
						MessageBoxIcon.Question, 
						new string[]{"1 Compliance "+Program.strMP, "Combined Compliance", "Cancel"});

				if(sResponse == "Cancel")
				{
					Log.log ("user canceled", Log.LogPriority.d_alsoBatchLog);
					return false;
				}

				// The combined point gets gradient "d", the same marker the rank sum uses for
				// compliance values.
				if(sResponse.Contains("Combine"))
					mp = new MonitoringPoint("Combined "+ (bComputedMannWhitneyUsingCombinedBackground ? "Background " : "Compliance ")+Program.strMP + "s", "d");
				
				else
				{
					gvCompliance = gvCompliance.getUserSpecifiedMP();
					if(gvCompliance == null)
					{
						Log.log ("user canceled", Log.LogPriority.d_alsoBatchLog);
						return false;
					}
					mp = gvCompliance[0].MP;
					// gValues is rebuilt from the background and the single chosen compliance
					// point, so ranking below sees only those two groups.
					Program.gValues = new DataStore();
					Program.gValues.AddRange(gvBackground);
					Program.gValues.AddRange(gvCompliance);
				}

			}
			hypotenuse = 0.05f;

		}


		Log.log (Program.currentConstituent+", "+mp.strName, Log.LogPriority.d_alsoBatchLog);


		// With all values equal, every rank is the same and SDW would be zero, so no report is
		// made.
		if(Stats.variation (Program.gValues.toDoubleArray(false)) == false)
		{
			Log.log ("REPORT NOT PRODUCED: no variation in data", Log.LogPriority.d_alsoBatchLog);
			return false;
		}

		if(Program.optionsInUse.ot_cbx2Tail.Checked || Util.autoTwoTail())
		{
			hypotenuse *= 2;
			bUseTwoTail = true;
			// Critical Z values paired by index with each alpha; two-tail adds a 0.20 row, which
			// shifts the other rows up by one index.
			rgAlphaSheets = new double[]{0.20, 0.1, 0.05, 0.02, 0.01};
			rgSignificanceLevels = new double[]{1.282, 1.645, 1.960, 2.326, 2.576};
		}
		else
		{
			rgAlphaSheets = new double[]{0.10, 0.05, 0.025, 0.01};
			rgSignificanceLevels = new double[]{1.282, 1.645, 1.960, 2.326};
		}

		// n is the background count, m the compliance count, N the pooled count used in the tie
		// factor and SDW.
		double n = background.Length, m = gvCompliance.Count, N = n + m;

		if (n < 3 || m < 3)
		{
			Log.log ("insufficient data"+(n == 0 ?": no background data":"")+" (required are a minimum of 3 in each of the background and compliance groups)", Log.LogPriority.d_alsoBatchLog);
			return false;
		}

		if(Program.optionsInUse.ot_cbxUseModifiedAlpha.Checked)
		{
			try
			{
				// A parse failure only logs and keeps the alpha chosen above.
				hypotenuse = float.Parse(Program.optionsInUse.ot_mtbxAlpha.Text);
			}
			catch(Exception)
			{
				Log.log ("Invalid modified alpha = "+Program.optionsInUse.ot_mtbxAlpha.Text);
			}
		}

		string strDL = "";


		strTitleSecondLine = mp.strName;

		gsnwcTimeSeries.Chart.ChartEventsToEnable.EnableMarkerMouseClickEvent = true;


		Series series = new Series(mp.strName);

		// create tie groups
	
		Program.gValues.sort (DataPointComparer.SortOrder.FinalValue);
		// Collects the length of each run of tied values for the tie correction.
		ArrayList tieGroupLengths = new ArrayList();
		int i, first = 0, k;
		// After the value sort, each value gets its zero-based position in fExtraField; a tied run
		// starting at i with k members gets the mean of positions i to i+k-1. Example: 3,5,5,5,8
		// gives positions 0, then (1+1+3)/2-0.5 = 2 for the three fives, then 4.
		for(i=0; i<Program.gValues.Count-1; i++)
			if(Program.gValues[i].ToDouble() == Program.gValues[i+1].ToDouble())
			{
				// k grows until the run ends or the list ends; i+k == Count means the run reaches
				// the last element.
				for(k=1; k<Program.gValues.Count; k++)	// if equal, find the last number in the group
					if(i+k == Program.gValues.Count || Program.gValues[i].ToDouble() != Program.gValues[i+k].ToDouble())
					{
						for(int j=i; j<(i+k); j++)
							Program.gValues[j].fExtraField = (i+i+k)/2.0f-0.5f;	// avg x
							
						first = i+k;
						// Jumps i to the run's last element so the loop's i++ lands on the first
						// value after it.
						i+=k-1;
						tieGroupLengths.Add(k);
						break;
					}
			}
			else
				Program.gValues[i].fExtraField = first ++;

		// The loop stops before the last element, so a final untied value gets its position from
		// first here.
		if(Program.gValues[Program.gValues.Count-1].fExtraField == 0)
			Program.gValues[Program.gValues.Count-1].fExtraField = first;


		//// create ranks

		foreach(DataPoint d in Program.gValues)
		{
			// Shifts zero-based positions to one-based ranks; the example above becomes 1,3,3,3,5.
			d.fExtraField ++;
		}


		float W = 0f;
		// W is the rank sum of the compliance points, marked by gradient "d".
		foreach(DataPoint dp in Program.gValues)
			if (dp.gradient.ToLower() == "d")
				W += dp.fExtraField;

		// U removes the smallest possible compliance rank sum m(m+1)/2; EW is U's mean under no
		// difference, n*m/2.
		float U = W - (float)m*((float)m+1)/2f;
		double EW = n*m/2d, tiex = 0d;
		// Tie factor is 1 minus the sum of (l^3-l)/(N^3-N) over tied runs. Example: one run of 3
		// in N = 6 gives 24/210 = 0.114, so the factor is 0.886.
		foreach(int l in tieGroupLengths)
			tiex += (Math.Pow (l, 3)-l)/(Math.Pow (N, 3)-N);
		tiex = 1-tiex;
		double SDW = Math.Sqrt (tiex*n*m*(N+1)/12);
		Log.log ("SDW = Math.Sqrt((tie factor) * m * n * (N + 1) / 12) = Math.Sqrt("+tiex.ToString()+" * "+n.ToString()+" * "+m.ToString()+" * ("+N.ToString()+" + 1) / 12)");
		// Continuity correction: two-tail moves U half a unit toward EW, one-tail always subtracts
		// 0.5. Example: n = m = 3, compliance ranks 4,5,6: W = 15, U = 9, EW = 4.5, SDW =
		// sqrt(9*7/12) = 2.291, one-tail Z = 4/2.291 = 1.746.
		Double Z = (U - EW - (bUseTwoTail ? 0.5*Math.Sign (U - EW) : 0.5))/SDW;
		Log.log ("W = "+U.ToString()+", EW = "+EW.ToString()+", SDW = "+SDW.ToString()+", Z = "+Z.ToString());
		
		// The chart, the 3D date annotations and the per-point data all use date order from here.
		Program.gValues.sort(DataPointComparer.SortOrder.Date);


		int maxnum = 20;
		// Room for a main series and a censored overlay series for each of up to maxnum points.
		Series[] rgs = new Series[maxnum*2];


		if(Program.gValues.selectedMPIndices().Count > maxnum)
		{
			Log.log ("REPORT NOT PRODUCED: maximum of "+maxnum+" "+Program.strMP.ToLower()+"s exceeded.", Log.LogPriority.f_alsoBatchLogOrDialog);
			Program.header = "";
			return false;
		}


		int ii = 0, iLargestArrayIndex = 0;
		string strMPNameWithLargestData = "";
		// ii follows the position in MonitoringPoint.ampMPs, so getThisMP(ii) matches ampMP; the
		// point with the most data gets the exact-date axis labels.
		foreach(MonitoringPoint ampMP in MonitoringPoint.ampMPs)
		{
			// Any point with symbols hidden switches the whole chart to plain lines.
			if(ampMP != null && ampMP.bShowSymbol == false)
				gsnwcTimeSeries.Chart.ChartType = ChartType.Line2D;

			if(ampMP != null && Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked)
				if(Program.gValues.getThisMP(ii).Count > iLargestArrayIndex)
				{
					iLargestArrayIndex = Program.gValues.getThisMP(ii).Count;
					strMPNameWithLargestData = ampMP.strName;
				}

			ii++;
		}


		gsnwcTimeSeries.Chart.RemoveAllSeries ();

		addStandardText (gsnwcTimeSeries);


		// Grid size is set before the 3D choice and the annotations that are placed relative to
		// the grid.
		gsnwcTimeSeries.Chart.Grid.Size = new System.Drawing.Size (460, 404);


		if(Program.optionsInUse.cbx3D.Checked)
		{
			gsnwcTimeSeries.Chart.ChartType = ChartType.Line3D;
			// Rotation grows with the number of plotted points, half a degree each, capped at 20.
			gsnwcTimeSeries.Chart.Grid.Cage.Rotation.XAxisRotation = Math.Min (20, (1+Program.gValues.selectedMPIndices().Count)/2);
		}



		ArrayDataProvider provider;

		// i counts series in the order they are added, so GetSeriesDrawing(i) returns the drawing
		// of the series just added.
		i = 0;

		foreach (int gv_i in Program.gValues.selectedMPIndices())
		{

			MonitoringPoint mp2 = MonitoringPoint.ampMPs[gv_i];

			if(bIntra)
			{
				// Intra series are named by point without gradient and tagged compliance for "d",
				// otherwise background.
				rgs[i] = new Series (mp2.strNameNoGradient);

				if(mp2.strGradient == "d")
					rgs[i].SeriesName += " compliance";
				else
					rgs[i].SeriesName += " background";
			}
			else
				rgs[i] = new Series (mp2.strName);


			DataStore currentData = Program.gValues.getThisMP (gv_i);

			// Only active points are plotted.
			currentData = currentData.getActiveData ();

			provider = new ArrayDataProvider(currentData.toDoubleArray(false));
			rgs[i].BindComponent(SeriesComponent.LinesBarSlicesPiesYValues, provider);

			provider = new ArrayDataProvider (currentData.toDateTimeArray());
			rgs[i].BindComponent(SeriesComponent.XValuesOrLabels, provider);

			gsnwcTimeSeries.Chart.AddSeries(rgs[i]);

			SeriesDrawing sd = gsnwcTimeSeries.Chart.GetSeriesDrawing(i);

			sd.MarkerOutlineEnabled = true;

			sd.MarkerLine.Color = mp2.color;
			sd.MarkerFill.Color = mp2.color;

			sd.SymbolsOn = mp2.bShowSymbol;

			if(Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked && strMPNameWithLargestData == mp2.strName)
			{

				// t is the date of the last shown label, starting near the minimum so the first
				// date after index 0 is labeled.
				DateTime t = new DateTime (1);

				sd.SetUserMarkerLabel(0, "");

				for(int j=1; j<currentData.Count; j++)
				{
					// A date is labeled only when it lies more than one sixth of the full date
					// span after the previous label, giving roughly six labels at most.
					if (((DateTime)(provider.DataArray.GetValue(j))).Ticks  >  t.Ticks+((DateTime)provider.DataArray.GetValue(provider.DataArray.Length-1)-(DateTime)provider.DataArray.GetValue(0)).Ticks/6)	// to remove x axis clutter, dates will appear only occasionally
					{
						sd.SetUserMarkerLabel(j, ((DateTime)(provider.DataArray.GetValue(j))).ToShortDateString());
						t = (DateTime)provider.DataArray.GetValue(j);
					}
					else
						sd.SetUserMarkerLabel(j, "");
	
					sd.MarkerLabelsOn = true;

				}
			}
			else
			{
				// Without exact-date labels each marker gets a tooltip of point name and date
				// instead.
				for(int j=0; j<currentData.Count; j++)
				{
					sd.SetUserMarkerToolTip(j, currentData[0].MP.strName+" "+((DateTime)(provider.DataArray.GetValue(j))).ToShortDateString());
					sd.SetUserMarkerLabel(j, "");
				}
				gsnwcTimeSeries.ToolTipEnabled = true;
			}

			sd.LinesOn = true;
			
			if ( bIntra )
			{
				// Unless colors apply to all reports, intra uses default symbols, turned for
				// gradient "u", and the default intra color.
				sd.Symbol.Shape = MonitoringPoint.bColorsApplyToAllReports ? mp2.ssSymbol : (mp2.strGradient == "u" ? Program.ssDefaultSymbolTurned : Program.ssDefaultSymbol);
				sd.Symbol.Background.Color = MonitoringPoint.bColorsApplyToAllReports ? mp2.color : Program.clrDefaultIntraColor;
			}
			else
			{
				sd.Symbol.Shape = mp2.ssSymbol;
				sd.Symbol.Background.Color = mp2.bHollowSymbol ? Color.White : mp2.color;	// hollow symbol data sets become white
				sd.Symbol.Outline.Color = mp2.color;

				// With combined background wells, the individual background points stay off the
				// legend.
				if(Program.optionsInUse.ot_cbxMannWCombineBackgroundWells.Checked && mp2.strGradient == "u")
					sd.DisplayInLegend = false;
			}

			sd.MarkerLine.Color = (MonitoringPoint.bColorsApplyToAllReports || !bIntra) ? mp2.color : Program.clrDefaultIntraColor;
			sd.MarkerLine.Thickness = (MonitoringPoint.bColorsApplyToAllReports || !bIntra) ? mp2.iLineThickness : Program.optionsInUse.cbxThickPlotLines.Checked ? 2 : 1;
			
			// Moves past the main series before any censored overlay claims the next slot.
			i ++;

			// Censored overlays are drawn only for solid-symbol points outside 3D when hollow
			// censored values are enabled.
			if (mp2.bHollowSymbol == false && MonitoringPoint.bHollowCensoredValues && MonitoringPoint.bUseSolidSymbols && ! Program.optionsInUse.cbx3D.Checked)
			{
				DataStore gvsCensored = new DataStore();

				foreach(DataPoint dp in currentData)
				{
					bool bCensored = false;

					if(MonitoringPoint.strCensoredFlags != "")
					{
						string strUserFlags = dp.userFlags;
						// A point counts as censored if any of its user flag characters appears in
						// strCensoredFlags, ignoring case.
						for(int j2 = 0; j2<strUserFlags.Length; j2++)
							if(MonitoringPoint.strCensoredFlags.ToLower().Contains (strUserFlags[j2].ToString().ToLower()))
							{
								bCensored = true;
								break;
							}
					}
					if (dp is NonDetect || bCensored)
					{
						gvsCensored.Add (dp);
					}
				}

				if(gvsCensored.Count > 0)
				{
					ani = true;


					// The overlay repeats the censored points as white-filled symbols with no
					// lines and no legend entry, so they look hollow over the main series.
					rgs[i] = new Series (mp2.strName);
					provider = new ArrayDataProvider(gvsCensored.toDoubleArray(false));
					rgs[i].BindComponent(SeriesComponent.LinesBarSlicesPiesYValues, provider);

					provider = new ArrayDataProvider (gvsCensored.toDateTimeArray());
					rgs[i].BindComponent(SeriesComponent.XValuesOrLabels, provider);
					gsnwcTimeSeries.Chart.AddSeries(rgs[i]);


					sd = gsnwcTimeSeries.Chart.GetSeriesDrawing(i);

					sd.MarkerOutlineEnabled = true;

					sd.Symbol.Outline.Color = (MonitoringPoint.bColorsApplyToAllReports || !bIntra) ? mp2.color : Program.clrDefaultIntraColor;



					sd.MarkerLine.Color = (MonitoringPoint.bColorsApplyToAllReports || !bIntra) ? mp2.color : Program.clrDefaultIntraColor;

					if(Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
					{
						sd.MarkerLine.Color = Color.Black;
						sd.Symbol.Outline.Color = Color.Black;
					}

					sd.SymbolsOn = mp2.bShowSymbol;

					sd.LinesOn = false;

					if (bIntra )
					{
						sd.Symbol.Shape = MonitoringPoint.bColorsApplyToAllReports ? mp2.ssSymbol : (mp2.strGradient == "u" ? Program.ssDefaultSymbolTurned : Program.ssDefaultSymbol);
					}
					else
						sd.Symbol.Shape = mp2.ssSymbol;

					sd.Symbol.Background.Color = Color.White;

					sd.DisplayInLegend = false;

					i++;

				}
			}
		}
		// The censored-symbol note is added only when at least one overlay was drawn.
		if (ani)
		{
			Annotation anis = new Annotation ("hollow symbols");
			anis.Text = ini.GRAPH__CENSORED_TEXT;
			anis.Location = new Point (ini.GRAPH__CENSORED_TEXT_LOCATION_X, ini.GRAPH__CENSORED_TEXT_LOCATION_Y);
			anis.Background.Transparency = 100;
			anis.Size = new Size ((int)(200*Program.optionsInUse.fFontScale), (int)(23*Program.optionsInUse.fFontScale));
			anis.TextFormat.Font = new Font (ini.fontFamGraph, 6*Program.optionsInUse.fFontScale);
			gsnwcTimeSeries.Chart.AnnotationList.Add (anis);
		}



		if(Program.optionsInUse.cbxUserSetScale.Checked && ! Program.bBatchMode)
			try 
			{
				// Layout is recalculated first so GetActiveMaxValue offers the current automatic
				// maximum.
				gsnwcTimeSeries.Chart.RecalcLayout ();

				((AxisLinear) gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser = Double.Parse (Util.ask ("Enter Y Max:", ((AxisLinear) gsnwcTimeSeries.Chart.Grid.AxisY).GetActiveMaxValue().ToString()));

				((AxisLinear) gsnwcTimeSeries.Chart.Grid.Axis3DY).MaxAxisValueUser = ((AxisLinear) gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser;

				((AxisLinear) gsnwcTimeSeries.Chart.Grid.AxisY).AxisScale = AxisScaleType.Linear;

				((AxisLinear) gsnwcTimeSeries.Chart.Grid.Axis3DY).AxisScale = AxisScaleType.Linear;

			}
			catch (Exception) { } // user hit cancel in the ask


		if(Program.optionsInUse.cbx3D.Checked)
		{
			Program.gValues.sort (DataPointComparer.SortOrder.Date);
			Annotation annotation3d = new Annotation("yAxisMin");
			annotation3d.TextFormat.Font = new Font (ini.fontFamGraph, 10);
			// After the date sort the first and last values give the dates written under the ends
			// of the 3D axis.
			annotation3d.Text = Program.gValues[0].date.ToShortDateString();
			annotation3d.TextFormat.HorizontalAlignment = StringAlignment.Near;
			annotation3d.TextFormat.VerticalAlignment = StringAlignment.Far;
			annotation3d.AutoSizeText = false;
			annotation3d.Background.Transparency = 100;
			annotation3d.IsSelectable = false;
			annotation3d.Location = new Point (gsnwcTimeSeries.Chart.Grid.Location.X + gsnwcTimeSeries.Chart.Grid.MarginAxisLeft, 20 + gsnwcTimeSeries.Chart.Grid.Location.Y + (gsnwcTimeSeries.Chart.Grid.Size.Height - (gsnwcTimeSeries.Chart.Grid.MarginAxisBottom + gsnwcTimeSeries.Chart.Grid.MarginAxisTop)));
			gsnwcTimeSeries.Chart.AnnotationList.Add (annotation3d);
			annotation3d.CoupleToObject = CoupleToObject.Rectangle;
			annotation3d.CoupleToEdge = CoupleToEdge.Bottom;


			annotation3d = new Annotation("yAxisMax");
			annotation3d.TextFormat.Font = new Font (ini.fontFamGraph, 10);
			annotation3d.Text = Program.gValues[Program.gValues.Count-1].date.ToShortDateString();
			annotation3d.TextFormat.HorizontalAlignment = StringAlignment.Near;
			annotation3d.TextFormat.VerticalAlignment = StringAlignment.Far;
			annotation3d.AutoSizeText = false;
			annotation3d.Background.Transparency = 100;
			annotation3d.IsSelectable = false;
			annotation3d.Location = new Point (gsnwcTimeSeries.Chart.Grid.Location.X - 20 + gsnwcTimeSeries.Chart.Grid.Size.Width - gsnwcTimeSeries.Chart.Grid.MarginAxisLeft, 20 + gsnwcTimeSeries.Chart.Grid.Location.Y + (gsnwcTimeSeries.Chart.Grid.Size.Height - (gsnwcTimeSeries.Chart.Grid.MarginAxisBottom + gsnwcTimeSeries.Chart.Grid.MarginAxisTop)));
			gsnwcTimeSeries.Chart.AnnotationList.Add (annotation3d);
			annotation3d.CoupleToObject = CoupleToObject.Rectangle;
			annotation3d.CoupleToEdge = CoupleToEdge.Bottom;
		}


		// numerical results box
		Annotation aE = new Annotation ("numerical results");
		aE.Text = " "+Environment.NewLine+" Z = "+Util.autoFormat(Z)+(bUseTwoTail ?" (two-tail)" : "");
		aE.Text += Environment.NewLine+Environment.NewLine+" Alpha    Table    Sig.";
		// One line per alpha with its critical Z and whether it is exceeded; two-tail also counts
		// a negative Z by magnitude.
		for(i=0; i<rgAlphaSheets.Length; i++)
		{
			aE.Text += Environment.NewLine+" "+rgAlphaSheets[i].ToString().PadRight (9);

			if(Z > rgSignificanceLevels[i] || bUseTwoTail && Math.Abs (Z) > rgSignificanceLevels[i])
				aE.Text += rgSignificanceLevels[i].ToString ().PadRight (9)+"Yes";
			else
				aE.Text += rgSignificanceLevels[i].ToString ().PadRight (9)+"No";

			// strDL takes the first alpha at or below the chosen alpha, within a small tolerance,
			// or the last row if none is. Example: one-tail inter alpha 0.05 picks row 1, "0.05";
			// two-tail intra alpha 0.02 picks row 3, "0.02".
			if(strDL == "")
				if(rgAlphaSheets[i] <= hypotenuse + 0.00001 || i == rgAlphaSheets.Length-1)
				{
					if(Z > rgSignificanceLevels[i] || bUseTwoTail && Math.Abs (Z) > rgSignificanceLevels[i])
						bExceeds = true;
					strDL = rgAlphaSheets[i].ToString();
				}
		}

		Log.log (aE.Text, Log.LogPriority.b_blankLineBefore);

		aE.Location = new Point (gsnwcTimeSeries.Chart.Grid.Rectangle.Right+10, 320);
		aE.Background.Transparency = 100;
		aE.Border.BorderType = BorderType.ThinSolid;
		aE.Size = new Size((int)(165*Program.optionsInUse.fFontScale), (int)(106*Program.optionsInUse.fFontScale+(bUseTwoTail ? 10 : 0)));
		aE.AutoSizeText = false;
		aE.TextFormat.Font = new Font (FontFamily.GenericMonospace, 8*Program.optionsInUse.fFontScale);
		aE.Anchor = GSAnchorStyles.Bottom | GSAnchorStyles.Right;		// resizes with resizing of chart
		gsnwcTimeSeries.Chart.AnnotationList.Add (aE);

		gsnwcTimeSeries.Chart.Legend.Location = new Point (gsnwcTimeSeries.Chart.Legend.Location.X-70, gsnwcTimeSeries.Chart.Legend.Location.Y);
		gsnwcTimeSeries.Chart.Legend.Size = new Size (194, 246);

		// Layout is recalculated so the calculated Y maximum is current before the label format is
		// chosen from it, then again to apply that format.
		gsnwcTimeSeries.Chart.RecalcLayout ();



		((AxisBase) gsnwcTimeSeries.Chart.Grid.AxisY).LabelFormatMask = Util.getFormatString(((AxisLinear) gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMaxValue());
		((AxisBase) gsnwcTimeSeries.Chart.Grid.Axis3DY).LabelFormatMask = Util.getFormatString(((AxisLinear) gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMaxValue());

		gsnwcTimeSeries.Chart.RecalcLayout ();

		double median_background = Stats.median (gvBackground.toDoubleArray(false));
		Log.log ("background median = "+median_background  );
		// Fraction along the time axis for the median labels: the midpoint between the last
		// background date and the first compliance date, measured from the first background date
		// over the span to the last compliance date. Example: background ticks 0 to 100 and
		// compliance 120 to 200 give 110/200 = 0.55.
		double verticalLocation = (gvBackground[gvBackground.Count-1].date.Ticks + (gvCompliance[0].date.Ticks))/2 - gvBackground[0].date.Ticks;
		verticalLocation /= (gvCompliance[gvCompliance.Count-1].date.Ticks - gvBackground[0].date.Ticks);

		if((Program.getFromINI ("MANN_WHITNEY", "SHOW_MEDIANS", "true").ToLower() != "false"))
		{
			if (Program.optionsInUse.ot_cbxMannWCombineBackgroundWells.Checked)
			{
				// The combined-background groups are sorted by date first, since the fraction
				// reads first and last elements.
				gvBackground.sort(DataPointComparer.SortOrder.Date);
				gvCompliance.sort(DataPointComparer.SortOrder.Date);
				verticalLocation = (gvBackground[gvBackground.Count-1].date.Ticks + (gvCompliance[0].date.Ticks))/2 - gvBackground[0].date.Ticks;
				verticalLocation /= (gvCompliance[gvCompliance.Count-1].date.Ticks - gvBackground[0].date.Ticks);
			}

			if(!bIntra && !Program.optionsInUse.ot_cbxMannWCombineBackgroundWells.Checked)
			{
				addLine (median_background, Util.autoFormat(median_background), "background median", StringAlignment.Center, StringAlignment.Near, 0.5, false, false);

				double median_compliance = Stats.median (gvCompliance.toDoubleArray(false));
				Log.log ("compliance median = "+median_compliance);

				addLine (median_compliance, Util.autoFormat(median_compliance), "compliance median", StringAlignment.Center, StringAlignment.Far, 0.5, false, false);
			}
			else
			{
				// A compliance group starting before the end of background gives zero or less; it
				// is clamped to 0 with the label aligned the other way.
				if (verticalLocation <= 0)
				{
					verticalLocation = 0;
					addLine (median_background, Util.autoFormat(median_background), "background median", StringAlignment.Center, StringAlignment.Far, verticalLocation, false, false);
				}
				else
					addLine (median_background, Util.autoFormat(median_background), "background median", StringAlignment.Center, StringAlignment.Near, verticalLocation, false, false);

				double median_compliance = Stats.median (gvCompliance.toDoubleArray(false));
				Log.log ("compliance median = "+median_compliance);

				addLine (median_compliance, Util.autoFormat(median_compliance), "compliance median", StringAlignment.Center, StringAlignment.Far, verticalLocation, false, false);
			}
		}

		Annotation anE = new Annotation ("explanatory");
		anE.Text = explanation;

		if(Program.gOutliers.Count > 0)
		{
			// Up to five outliers are written as words, indexed by count minus one; more are
			// written as a number.
			if (Program.gOutliers.Count > 5)
				anE.Text += "  "+Program.gOutliers.Count+" background outliers were removed (see data page or log).  ";
			else
				anE.Text += "  "+new string[]{"A","Two","Three","Four","Five"}[Program.gOutliers.Count-1]+" background outlier"+(Program.gOutliers.Count == 1 ? " was" : "s were")+" removed, see data page or log.  ";
		}

		anE.TextFormat.Font = new Font (ini.fontFamGraph, 9*Program.optionsInUse.fFontScale);
		anE.Location = new Point (33, 445);
		anE.Size = new Size (686, 44);
		anE.AutoSizeText = false;
		anE.Anchor = GSAnchorStyles.Bottom;		// resizes with resizing of chart
		gsnwcTimeSeries.Chart.AnnotationList.Add (anE);


		SummaryTable summaryTable = Program.currentSummaryTable;
		// The four Yes/No columns test the four alphas after the 0.20 row in two-tail and the
		// first four in one-tail, so both cover 0.10 down to 0.01; then come strDL, the exceeds
		// flag, the background names or the intra label, and the test label.
		summaryTable.AddOneRow (mp.strName.Contains ("Combined ") ? "Combined" : mp.strName, "'"+Util.autoFormat(Z)+"','"+(Z > rgSignificanceLevels[bUseTwoTail ? 1 : 0] || (bUseTwoTail && Math.Abs (Z) > rgSignificanceLevels[bUseTwoTail ? 1 : 0])?"Yes":"No")+"','"+(Z > rgSignificanceLevels[1+ (bUseTwoTail ? 1 : 0)] || (bUseTwoTail && Math.Abs (Z) > rgSignificanceLevels[1+ (bUseTwoTail ? 1 : 0)])?"Yes":"No")+"','"+(Z > rgSignificanceLevels[2+ (bUseTwoTail ? 1 : 0)] || (bUseTwoTail && Math.Abs (Z) > rgSignificanceLevels[2+ (bUseTwoTail ? 1 : 0)])?"Yes":"No")+"','"+(Z > rgSignificanceLevels[3+ (bUseTwoTail ? 1 : 0)] || (bUseTwoTail && Math.Abs (Z) > rgSignificanceLevels[3+ (bUseTwoTail ? 1 : 0)])?"Yes":"No")+"','"+strDL+"','"+(bExceeds ? "Yes" : "No")+"','"+(bIntra ? "(intra"+Program.strMP.ToLower()+")" : gvBackground.selectedMPNamesCommaDelimited(45))+"','Mann-W"+shortExplanation+"',' ',true");

		return true;
		}
	}
}
