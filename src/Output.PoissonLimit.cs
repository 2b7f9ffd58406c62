/*
 * Builds a Poisson prediction-limit report on the form's gsnwcTimeSeries chart. Each selected
 * compliance point gets one bar for its Tk* sum, and a horizontal line marks the limit. The method
 * takes the background set from Program.gValues and gets k from PredictionLimit.getK. The limit
 * and the per-point sums also come from PredictionLimit. For every bar it appends a row to
 * Program.currentSummaryTable, using a different column layout for control-chart reports. It
 * returns false when no report is produced, after too little background data or a NaN limit, and
 * true once the chart, limit line and notes are in place.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GraphicsServer;
using GraphicsServer.GSNet.Charting;
using GraphicsServer.GSNet.SeriesData;

namespace Belrilin
{
	public partial class Output : System.Windows.Forms.Form
	{
		// create a Poisson Prediction Limit report:
		public bool poisson(
			bool intra,					// use intra-well test?							
			string explanation,			// text to show on report about prediction limit test
			string shortExplanation)	// version for display in summary table
		{
			// bIntra is a form field, so the chosen mode stays visible to the rest of the form
			// after this call.
			bIntra=intra;
			DataStore cbackground;
			double poissonLimit;
			int nBkgd;
			string strPoisson;										// formatted prediction Limit based on Poisson
			int nWellsUsed=0,nPointsPerWell=0;                      // for Poisson, and for ProUCL, for reference
			int k=0;
			string strSelectedValuesPlus="n/a";
			Program.optionsInUse.RetestPlan.ToLower();

			if (bIntra)
			{
				strTitleSecondLine=("Intra"+Program.strMP).ToLower();
				// This is set only in intra mode, as the inverse of the option that shows
				// deselected values on data pages.
				bUseCombinedDataPage=!Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked;
			    // pick the intra well to test, if not already done:
				if (strIntraWellName=="n/a")
					strIntraWellName=Program.adjustDataForIntra(ref Program.gValues);

				// see if there's any intra background data:
				if (Program.gValues.Count==0)
					return false;
			}
			else
				strTitleSecondLine=Program.gValues.selectedMPNamesCommaDelimited(70);

			Program.header="Poisson Prediction Limit";

			Log.log("Running Poisson Prediction Limit, "+Program.currentConstituent+(bIntra ? ", "+strIntraWellName : ""),Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);

			// The background subset drives the rest: its size is checked next, and its count and
			// ND percent go into every summary row.
			cbackground=Program.gValues.backgroundData();
			nBkgd=cbackground.Count;

			// At least 4 background values are required. With 3, for example, the reason is logged
			// and nothing is drawn or added to the summary table.
			if (nBkgd<4)
			{
				Log.log("REPORT NOT PRODUCED: Insufficient background data (minimum is 4, yours is "+nBkgd.ToString()+")",Log.LogPriority.d_alsoBatchLog);
				return false;
			}

			// An empty compliance set only logs a warning. The report still goes on, with a
			// placeholder bar.
			if (Program.gValues.Count-nBkgd==0)										// just checking
				Log.log("warning: no compliance data to plot against limit");

			double pctBackgroundND;
			// The background non-detect percentage goes into the summary rows and is added to the
			// explanatory note when it is above zero.
			pctBackgroundND=cbackground.percentNDs(true,false);						// check % of NDs, assuming never missed
			// getK fills k, nWellsUsed and nPointsPerWell through ref. An int.MaxValue result is
			// replaced by 1, so k is a finite count for the sums and the note text.
			PredictionLimit.getK(Program.gValues,bIntra,ref nWellsUsed,ref nPointsPerWell,ref k);
			if (k==int.MaxValue)
				k=1;
            
			// This is at least 1, so the arrays always have a slot. With no selected points the
			// chart shows one placeholder bar with X 1, sum 0 and label "n/a".
			int nDataRows=Math.Max(1,Program.gValues.complianceDataSharedMemory().selectedMPIndices().Count);	            // if nothing, can have empty chart
			poissonLimit=PredictionLimit.poissonLimit(Program.gValues,bIntra,k);
			// A NaN limit ends the report before anything is added to the chart or the summary
			// table.
			if (double.IsNaN(poissonLimit))
			{
				Log.log("REPORT NOT PRODUCED",Log.LogPriority.d_alsoBatchLog);
				return false;
			}

			// The two-tailed options only cause a logged note. The limit and comparisons below
			// stay one-sided.
			if (Program.optionsInUse.pl_cbx2Tail.Checked || Util.autoTwoTail())
				Log.log("Note that two-tailed Poisson test is not available",Log.LogPriority.d_alsoBatchLog);

			double[] values=new double[nDataRows],dataSums=new double[nDataRows];
			string[] dataLabels=new string[nDataRows];

			// format the limit:
			if (Program.numSigDigits>0)
			{
				Log.log("Rounding to " + Program.numSigDigits.ToString() + " significant digits");
				// The rounded value replaces the limit itself, so the bar comparisons and the
				// drawn line use the same number the report text shows.
				poissonLimit=(double) Stats.sig(poissonLimit);
				decimal dPoissonLimit=(decimal)Stats.sig(poissonLimit);
				strPoisson=dPoissonLimit.ToString();
			}
			else
				strPoisson=Util.autoFormat(poissonLimit);

			addStandardText(gsnwcTimeSeries);

			// kind of chart (2D or 3D bar):
			if (Program.optionsInUse.cbx3D.Checked)
				gsnwcTimeSeries.Chart.ChartType=ChartType.ThreeDimensionalBar;
			else
				gsnwcTimeSeries.Chart.ChartType=ChartType.VerticalBarChart;

			// add data to chart:
			values[0]=1;																// avoid bar height zero error by setting first bar value to 1
			dataSums[0]=0;
			dataLabels[0]="n/a";
			// nDisplayed indexes the arrays. The loop walks the same selected indices that sized
			// nDataRows, so it stays within bounds.
			int nDisplayed=0;															// number of rows above (not necessarily one per well)
			bool bAnyExceeds=false;
			foreach (int k33 in Program.gValues.complianceDataSharedMemory().selectedMPIndices())
			{
				// bExceeds is a form field reset for each point. After the loop it holds only the
				// last point's result until it is restored below.
				bExceeds=false;
				string xLabel=MonitoringPoint.MPNameFromIndex(k33);
				values[nDisplayed]=nDisplayed;
				// A sum of -1 gives a bare name label and "Tk*=0" in the summary row. The call can
				// change strSelectedValuesPlus through ref, and its final value later picks which
				// note text is shown.
				dataSums[nDisplayed]=PredictionLimit.poissonComplianceSum(Program.gValues.getThisMPSharedMemory(k33),k,ref strSelectedValuesPlus);
				if (dataSums[nDisplayed]==-1)
					dataLabels[nDisplayed]=xLabel;
				else
					dataLabels[nDisplayed]=xLabel+"\nTk* = "+Util.autoFormat(dataSums[nDisplayed]);
				// The comparison is strict: with a limit of 5, a Tk* of 5 is within and 6 is
				// marked with a dagger.
				if (dataSums[nDisplayed]>poissonLimit)
				{
					// bExceeds is set per point; any exceedance is kept in bAnyExceeds so the
					// note below reports it.
					bExceeds=true;
					dataLabels[nDisplayed]+="†";
				}

				// This tests the ND percentage of the whole compliance set, not this point alone.
				// Above 99.9% it cancels the exceedance and labels the bar " (nd)".
				if (bExceeds && (Program.gValues.complianceDataSharedMemory().percentNDs(true,true)>99.9))
				{
					bExceeds=false;	
					dataLabels[nDisplayed]+=" (nd)";
				}

                // The row fields are passed as one quoted, comma-separated string. In the
                // non-control-chart layout the Yes/No column compares the sum with the limit
                // directly, so it does not see the ND override above.
                if (Program.currentSummaryTable.ReportType==SummaryTable.reportType.ControlChart)
                    Program.currentSummaryTable.AddOneRow(strIntraWellName,"'"+(bExceeds ? "Yes" : "No")+"','PL="+
                        strPoisson +
                        "','Tk*="+(dataSums[nDisplayed]==-1 ? "0" : dataSums[nDisplayed].ToString())+
                        "','"+nBkgd.ToString()+
                        "','n/a','n/a','"+
                        Util.autoFormat(pctBackgroundND)+
                        "','n/a" +
                        "','"+(Program.gValues.bDeseasonalized ? "Yes" : "No")+
						"','No','Poisson "+shortExplanation+
                        "',' ',true");
                else
                    Program.currentSummaryTable.AddOneRow(bIntra ? strIntraWellName : xLabel,"'" +
                        strPoisson +
                        "','n/a','" +
                        strSelectedValuesPlus +
                        "','Tk*="+(dataSums[nDisplayed]==-1 ? "0" : dataSums[nDisplayed].ToString())+
                        "','" + 
                        (dataSums[nDisplayed]>poissonLimit ? "Yes" : "No") +
                        "','" + 
                        nBkgd.ToString() +
                        "','" + 
                        (bIntra ? "n/a" : cbackground.selectedMPNamesCommaDelimited(45)) +
                        "','n/a" +
						"','n/a" +
                        "','"+Util.autoFormat(pctBackgroundND) +
                        "','n/a','n/a" +
                        "','" + Util.autoFormat(PredictionLimit.wellAlpha) +
                        "','Poisson "+ (bIntra ? "Intra" : "Inter")+" "+shortExplanation+"',' ',true");

				// Any exceeding point sets bAnyExceeds, no matter which point comes last.
				bAnyExceeds|=bExceeds;
				nDisplayed++;
			}
			// This restores bExceeds from all points, so the closing note reports an exceedance
			// anywhere, not just at the last point.
			if (bAnyExceeds)
				bExceeds=true;

			// With no compliance data the loop may add no rows, so one row is written here so the
			// test still appears in the summary.
			if (Program.gValues.complianceDataSharedMemory().Count==0)
			{
                if (Program.currentSummaryTable.ReportType==SummaryTable.reportType.ControlChart)
                    Program.currentSummaryTable.AddOneRow(strIntraWellName,"'"+(bExceeds ? "Yes" : "No")+"','PL="+
                        strPoisson +
                        "','Tk*="+(dataSums[nDisplayed]==-1 ? "n/a" : dataSums[nDisplayed].ToString())+
                        "','"+nBkgd.ToString()+
                        "','n/a','n/a','"+
						Util.autoFormat(pctBackgroundND)+
                        "','n/a" +
                        "','"+(Program.gValues.bDeseasonalized ? "Yes" : "No")+
						"','No','Poisson "+shortExplanation+
						"',' ',true");
                else
                    Program.currentSummaryTable.AddOneRow(bIntra ? strIntraWellName : Program.gValues.complianceDataSharedMemory().selectedMPNamesCommaDelimited(19),"'" +
                        strPoisson +
                        "','n/a','" +
                        strSelectedValuesPlus +
                        "','Tk*="+(dataSums[nDisplayed]==-1 ? "n/a" : dataSums[nDisplayed].ToString())+
                        "','" + 
                        (dataSums[nDisplayed]>poissonLimit ? "Yes" : "No") +
                        "','" + 
                        nBkgd.ToString() +
                        "','" + 
                        (bIntra ? "n/a" : cbackground.selectedMPNamesCommaDelimited(45)) +
                        "','n/a" +
						"','n/a" +
						"','"+Util.autoFormat(pctBackgroundND) +
						"','n/a','n/a" +
                        "','" + Util.autoFormat(PredictionLimit.wellAlpha) +
                        "','Poisson "+ (bIntra ? "Intra" : "Inter")+" "+shortExplanation+"',' ',true");
			}

			ISeries dataSeries1=new Series();
			// The chart control is reused across reports, so earlier series are cleared before the
			// new one is added.
			gsnwcTimeSeries.Chart.RemoveAllSeries();

			// add data:
            ArrayDataProvider dp=new ArrayDataProvider(dataSums);
			// The Y, X and Label components are bound from three parallel arrays of length
			// nDataRows.
			dataSeries1.BindComponent(SeriesComponent.Y,dp,String.Empty);
			dp=new ArrayDataProvider(values);
			dataSeries1.BindComponent(SeriesComponent.X,dp,String.Empty);
			dp=new ArrayDataProvider(dataLabels);
			dataSeries1.BindComponent(SeriesComponent.Label,dp,String.Empty);
			gsnwcTimeSeries.Chart.AddSeries(dataSeries1);

			// make sure all well names are displayed:
			gsnwcTimeSeries.Chart.Grid.Size=new Size(nWellsUsed==1 ? 300 : 482,362);
			// The wide left margin leaves room for the concentration axis title.
			gsnwcTimeSeries.Chart.Grid.MarginAxisLeft=100;
			gsnwcTimeSeries.Chart.SetGridLeftTitle("Total Concentration ("+Util.getUnits(Program.currentConstituent)+")");
			gsnwcTimeSeries.Chart.GetGridLeftTitle().Size=new Size((int)(gsnwcTimeSeries.Chart.GetGridLeftTitle().Size.Width*Program.optionsInUse.fFontScale),(int)(gsnwcTimeSeries.Chart.GetGridLeftTitle().Size.Height*Program.optionsInUse.fFontScale)); // so it doesn't say '...' and chop text

			// adjust color of series displays:
			SeriesDrawing bar=gsnwcTimeSeries.Chart.GetSeriesDrawing(0);
			// Black-and-white output uses white bar faces. The black outline below keeps the bars
			// visible.
			if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
				bar.MarkerFill.Color=Color.White;
			else
				bar.MarkerFill.Color=Program.clrBarColor;					// face color of 3D bars
			bar.MarkerOutline.Color=Color.Black;							// edge color of 3D bars
			bar.MarkerOutlineEnabled=true;

			// adjust axis:
			((AxisLinear) gsnwcTimeSeries.Chart.Grid.AxisX).TickMode=TickMode.User;
			((AxisLinear) gsnwcTimeSeries.Chart.Grid.AxisX).TickSize=0;
			// Tick and grid settings are applied to both the 2D and 3D X axes, so either chart
			// type shows one unlabeled tick per row.
			gsnwcTimeSeries.Chart.Grid.AxisX.GridLinesOn=false;
			gsnwcTimeSeries.Chart.Grid.AxisY.GridLinesOn=false;
			((AxisLinear) gsnwcTimeSeries.Chart.Grid.AxisX).MajorTickCount=nDataRows;
			((AxisLinear) gsnwcTimeSeries.Chart.Grid.Axis3DX).TickMode=TickMode.User;
			((AxisLinear) gsnwcTimeSeries.Chart.Grid.Axis3DX).TickSize=0;
			gsnwcTimeSeries.Chart.Grid.Axis3DX.GridLinesOn=false;
			gsnwcTimeSeries.Chart.Grid.Axis3DX.GridLinesOn=false;
			((AxisLinear) gsnwcTimeSeries.Chart.Grid.Axis3DX).MajorTickCount=nDataRows;
			((AxisLinear) gsnwcTimeSeries.Chart.Grid.Axis3DX).MaxAxisValueUser=(double) nDataRows;
			((AxisLinear) gsnwcTimeSeries.Chart.Grid.Axis3DX).AxisScale=AxisScaleType.Linear;
			// Fonts shrink to 75% times the font scale, for example 10pt at scale 1.2 becomes 9pt.
			// The 3D axes are set first because they read the 2D fonts before those are replaced.
			gsnwcTimeSeries.Chart.Grid.Axis3DX.LabelProperties.Font=new Font(gsnwcTimeSeries.Chart.Grid.AxisX.LabelProperties.Font.FontFamily,gsnwcTimeSeries.Chart.Grid.AxisX.LabelProperties.Font.Size*0.75F*Program.optionsInUse.fFontScale);
			gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelProperties.Font=new Font(gsnwcTimeSeries.Chart.Grid.AxisY.LabelProperties.Font.FontFamily,gsnwcTimeSeries.Chart.Grid.AxisY.LabelProperties.Font.Size*0.75F*Program.optionsInUse.fFontScale);
			gsnwcTimeSeries.Chart.Grid.AxisX.LabelProperties.Font=new Font(gsnwcTimeSeries.Chart.Grid.AxisX.LabelProperties.Font.FontFamily,gsnwcTimeSeries.Chart.Grid.AxisX.LabelProperties.Font.Size*0.75F*Program.optionsInUse.fFontScale);
			gsnwcTimeSeries.Chart.Grid.AxisY.LabelProperties.Font=new Font(gsnwcTimeSeries.Chart.Grid.AxisY.LabelProperties.Font.FontFamily,gsnwcTimeSeries.Chart.Grid.AxisY.LabelProperties.Font.Size*0.75F*Program.optionsInUse.fFontScale);

			// The generator shares the label array, so axis labels show the point name, Tk* and
			// any dagger or "(nd)" mark.
			CustomLabelGenerator cg=new CustomLabelGenerator();
			cg.astrLabels=dataLabels;
			gsnwcTimeSeries.Chart.Grid.AxisX.AxisLabelGenerator=cg;
			gsnwcTimeSeries.Chart.Grid.Axis3DX.AxisLabelGenerator=cg;

			gsnwcTimeSeries.Chart.Legend.IsVisible=false;

			if (bIntra)
			{
				// In intra mode the tested well's name is shown at the right of the chart.
				Annotation wellName=new Annotation("Monitoring Point Name");
				wellName.Text=strIntraWellName;
				wellName.TextFormat.Font=new Font(ini.fontFamGraph,(float) 9F*Program.optionsInUse.fFontScale);
				wellName.Location=new Point(550,120);
				wellName.Size=new Size(200,30);
				wellName.AutoSizeText=false;
				wellName.Anchor=GSAnchorStyles.Right;
				gsnwcTimeSeries.Chart.AnnotationList.Add(wellName);
			}

			// The layout is recalculated so the computed Y maximum is current before the label
			// format mask is built from it.
			gsnwcTimeSeries.Chart.RecalcLayout();
			// change max y if it would otherwise truncate limit line:
			gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelFormatMask=Util.getFormatString(((AxisLinear) gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMaxValue());
			gsnwcTimeSeries.Chart.Grid.AxisY.LabelFormatMask=Util.getFormatString(((AxisLinear) gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMaxValue());
			gsnwcTimeSeries.Chart.RecalcLayout();
			// If the limit is above the visible Y maximum, the axis top is raised to a value
			// Util.smooth derives from a 0 minimum and the limit, so the limit line is not
			// clipped.
			if (poissonLimit>((AxisLinear) gsnwcTimeSeries.Chart.Grid.AxisY).GetActiveMaxValue())
			{
				double usr=poissonLimit;
				double min=0;
				Util.smooth(ref min,ref usr);
				((AxisLinear) gsnwcTimeSeries.Chart.Grid.AxisY).AxisScale=AxisScaleType.Linear;
				((AxisLinear) gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser=usr;
				gsnwcTimeSeries.Chart.RecalcLayout();
			}

			// look better and avoid drawing issue with smoothed lines:
			Util.showWindowInvisibly(this,1);
			// The line is drawn at the rounded limit when rounding is on.
			addLine(poissonLimit,"Limit",StringAlignment.Center,false,false);
			
			Annotation aNote=new Annotation("explanatory");
			aNote.Text=explanation;
			if (pctBackgroundND>0)
				aNote.Text+=" "+Util.autoFormat(pctBackgroundND)+"% NDs.";

			// The k sentence appears only when the sum routine changed strSelectedValuesPlus. For
			// example, k 2 with 3 wells reads "Comparing 2 points per well to limit."
			if (strSelectedValuesPlus!="n/a")
				aNote.Text+="  Comparing "+k.ToString()+" point"+(k==1 ? "" : "s")+(nWellsUsed>1 ? (" per "+Program.strMP.ToLower()) : "")+" to limit.";

			aNote.Text+="  Per-"+Program.strMP.ToLower()+" alpha = "+Util.autoFormat(PredictionLimit.wellAlpha)+".";

			// && binds tighter than ||, so outlier text is added when either the prediction-limit
			// or the control-chart option matches the current report type.
			if (Program.optionsInUse.pl_cbxRemoveOutliers.Checked && Program.currentSummaryTable.ReportType==SummaryTable.reportType.PredictionLimit ||
               Program.optionsInUse.cc_cbxRemoveOutliers.Checked && Program.currentSummaryTable.ReportType==SummaryTable.reportType.ControlChart)
				aNote.Text+=Outliers.autoOutlierText();

			aNote.TextFormat.Font=new Font(ini.fontFamGraph,(float) 9F*Program.optionsInUse.fFontScale);
			aNote.Location=new Point(33,410);
			aNote.Size=new Size(677,60);
			aNote.AutoSizeText=false;
			aNote.Anchor=GSAnchorStyles.Left;
			gsnwcTimeSeries.Chart.AnnotationList.Add(aNote);
			// The full note text is also logged, so the output log carries the same explanation as
			// the chart.
			Log.log(aNote.Text);

			Annotation aNote2=new Annotation("exceeds");
			// If strSelectedValuesPlus is still "n/a", the note reports that the user-set k
			// exceeds the available data instead of a pass or fail.
			if (strSelectedValuesPlus=="n/a")
				aNote2.Text="Based on user-set k of "+k.ToString()+" points per well (which exceeds available data).";
			else
                aNote2.Text=(bExceeds ? "†Exceeds" : "Within")+" Predicted Limit.";

			Log.log(aNote2.Text);

			aNote2.TextFormat.Font=new Font(ini.fontFamGraph,(float) 9F*Program.optionsInUse.fFontScale);
			aNote2.Location=new Point(33,390);
			aNote2.Size=new Size(677,26);
			// Full transparency lets this note sit over the chart area without hiding it.
			aNote2.Background.Transparency=100;
			aNote2.AutoSizeText=false;
			gsnwcTimeSeries.Chart.AnnotationList.Add(aNote2);

			// Reaching this point means the chart, limit line and both notes are in place.
			return true;
		}
	}
}
