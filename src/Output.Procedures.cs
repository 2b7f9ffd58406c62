using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using GraphicsServer.GSNet.Charting;
using System.Collections;

namespace Belrilin
{
	public partial class Output : System.Windows.Forms.Form
	{
		#region Private procedures

		/// <summary>
		/// For an input double value return value squared.
		/// </summary>
		/// <param name="p">The input value.</param>
		/// <returns></returns>
        private double sq(double p) { return p * p; }

        #endregion
        public void multConstTimeSeries()
        {
            string strTransformYesOrNo = "unasked";
            bool bTransformed = false;
            DataStore dsAll = new DataStore();
            ArrayList alDataPerMP = new ArrayList();

            int counter = 1;// used to set MPIndex of each point

            if (Program.vwCurrentView.clbWells.CheckedIndices.Count != 1)
            {
                Util.error("To run this report you must select exactly one " + Program.strMP.ToLower() +
                    " (use the " + Program.strMP.ToLower() + " list on the left-hand side; this report"
                    + " ignores " + Program.strMP.ToLower() + " selections in the 'tree view' on the"
                    + " right-hand side).");
                Program.header = "";
                return;
            }

            //stop at 10
            if (Stats.isPositiveInteger(Program.vwCurrentView.lblSummaryStats.Text.Split(' ')[0], true) &&
                int.Parse(Program.vwCurrentView.lblSummaryStats.Text.Split(' ')[0]) > 10)
            {
                Util.error("Maximum of 10 constituents exceeded.");
                Program.header = "";
                return;
            }

            double dblMPMaximumOfAll = double.MinValue;
            double dblPenMPMaximumOfAll = double.MinValue;
            double dblMPMinimumOfAll = double.MinValue;
            double dblPenMPMinimumOfAll = double.MinValue;

            foreach (TreeNode nodeLoop in Program.vwCurrentView.treeviewGroup.Nodes)
            {
                if (nodeLoop.Checked)
                {
                    Log.log("Collecting data for " + nodeLoop.Text);
                    Program.vwCurrentView.Controls["cmbxConstituent"].Text = nodeLoop.Text;
                    Program.viewDataSet = Program.readDataFile();//load data into a list of type MPDate

                    Program.getViewInformation();//creates arrays of graphable value

                    foreach (DataPoint dp in Program.gValues)
                    {
                        dp.MPIndex = counter;
                    }

                    dsAll.AddRange(Program.gValues.clone());
                    alDataPerMP.Add(Program.gValues.clone()); // clone is needed, as is toDoubleArray(), because 
                    //Program.gValues gets recycled - because I assume it  is a global variable that other procedures assume is "used"; if I replaced it w/ a local variable, I wouldn't need cone() or to converted to double array because each call would generate to a new store of values.

                    if (counter == 1)
                    {
                        dblMPMaximumOfAll = Stats.max(Program.gValues.toDoubleArray(false));
                        dblMPMinimumOfAll = Stats.min(Program.gValues.toDoubleArray(false));
                    }
                    if (counter == 2)
                    {
                        dblPenMPMaximumOfAll = Stats.max(Program.gValues.toDoubleArray(false));
                        dblPenMPMinimumOfAll = Stats.min(Program.gValues.toDoubleArray(false));
                    }
                    counter = counter + 1;//contains number of checked nodes
                }
            }

            if (dsAll.selectedMPIndices().Count == 1)
            {
                Log.log("Only finding data for one constituent.", Log.LogPriority.f_alsoBatchLogOrDialog);
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            }

            counter = 1;
            if (Program.menuItemNameLowerCase.Contains("semilog") == false) // because doesn't make sense on a semilog
            {
                foreach (DataStore dsLoop in alDataPerMP) // for each node that's checked, containing graphable values of datasets by MP
                {
                    DataStore dsOtherMPs = new DataStore(); // graphable values for all *other* checked MPs
                    foreach (DataStore ds in alDataPerMP)
                    {
                        if (ds != dsLoop)
                        {
                            dsOtherMPs.AddRange(ds);
                        }
                    }

                    if (dsOtherMPs.Count == 0)
                    {
                        break;
                    }

                    // average of all graphable values for MPs other than this one
                    double dblAverageOthers = Stats.average(dsOtherMPs.toDoubleArray(true));

                    // ratio between avg. of this MP and the others
                    double dblDifference = Stats.average(dsLoop.toDoubleArray(false)) / dblAverageOthers;

                    double dblThreshold = Program.getDoubleFromINI(
                        "GRAPH", "XFORM_MULT_CONST_TS_IF_DIFFERENCE", .1);
                    // when tranformed, difference will be huge or tiny; if small difference, 
                    // then datasets are close; otherwise, should generally be normalized to [0,1]
                    if (!(dblDifference > dblThreshold
                        || dblDifference < 1 / dblThreshold && !Double.IsInfinity(dblDifference) && dblDifference != 0))
                        continue;
                    // so skip to dataset
                    if (strTransformYesOrNo == "unasked")//if ask was not yet asked
                    {
                        strTransformYesOrNo = Util.request("Would you like to make constituent magnitudes more consistent to fit?",
                            System.Windows.Forms.MessageBoxIcon.Question, new string[] { "Yes", "No", "Cancel" });
                    }

                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor; //because request() has returned
                    //above, it's now working after user's input

                    if (strTransformYesOrNo == "Cancel" || strTransformYesOrNo == "")
                    {
                        Program.header = "";
                        return;
                    }
                    else if (strTransformYesOrNo == "Yes")
                    {
                        bTransformed = true;
                        gsnwcTimeSeries.Chart.Grid.AxisY.LabelProperties.TextTransparency = 100;
                        break; // all data needs to be transformed
                    }
                    // else don't transform
                }

                if (strTransformYesOrNo == "Yes")//transfrom y axis values to 0-1. 
                {
                    bTransformed = true;
                    Program.gValues = new DataStore();
                    foreach (DataStore ds in alDataPerMP)
                    {
                        double dblMin = Stats.min(ds.toDoubleArray(true));
                        double dblMax = Stats.max(ds.toDoubleArray(true));

                        Log.log("Adjusting magnitude to match other data on chart");

                        //normalize each MP's data into 0-1 so that they share the same y axis.
                        foreach (DataPoint dp in ds)
                        {
                            if (dblMax == dblMin)
                            {
                                dp.fTransformedVal = .5;
                            }
                            else
                            {
                                dp.fTransformedVal = (dp.ToDouble() - dblMin) / (dblMax - dblMin);
                            }
                        }
                        Program.gValues.AddRange(ds);
                    }
                } else
                    // otherwise, ranges are similar and no need to transform each dataset
                {
                    Program.gValues = dsAll;
                }
            } else
            {
                Program.gValues = dsAll;
            }

            counter = 1;
            int numChecked = 0;
            foreach (TreeNode nodeLoop in Program.vwCurrentView.treeviewGroup.Nodes)
            {
                if (nodeLoop.Checked)
                {
                    numChecked++;
                    //arrays of data need to be bigger
                    if (MonitoringPoint.ampMPs.Length < counter + 1)
                    {
                        Array.Resize(ref MonitoringPoint.ampMPs, counter + 1);
                        MonitoringPoint.ampMPs[counter] = new MonitoringPoint("temp", "d");
                    }

                    //new MP
                    if (MonitoringPoint.ampMPs[counter] == null)
                        MonitoringPoint.ampMPs[counter] = new MonitoringPoint("", "");

                    MonitoringPoint.ampMPs[counter].strGradient = "d";
                    MonitoringPoint.ampMPs[counter++].strName = nodeLoop.Text;
                }
            }

            MonitoringPoint.symbolDefaults();
            MonitoringPoint.colorDefaults();
            MonitoringPoint.lineDefaults();

            //need to reassign color/symbol properties for properly transformed constituents
            if (bTransformed && Program.gValues.getActiveData().selectedMPIndices().Count == 2)
            {
                MonitoringPoint.ampMPs[1].ssSymbol = SymbolShape.Circle;
                MonitoringPoint.ampMPs[2].ssSymbol = SymbolShape.Diamond;

                MonitoringPoint.ampMPs[1].color = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked
                    ? Color.Black : Color.DarkBlue;
                MonitoringPoint.ampMPs[2].color = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked
                    ? Color.Black : Color.DarkGreen;
            }

            Program.dsInactiveData = new DataStore();

            timeSeries(Double.MinValue, Double.MaxValue,
                DateTime.MinValue, DateTime.MaxValue, false);
            if (bTransformed)
            {
                gsnwcTimeSeries.Chart.SetGridLeftTitle("Magnitudes adjusted for display purposes.");
                Program.gValues = dsAll;

                //add titles
                if (Program.gValues.getActiveData().selectedMPIndices().Count == 2 &&
                    numChecked == 2)
                {
                    gsnwcTimeSeries.Chart.Legend.IsVisible = false;
                    gsnwcTimeSeries.Chart.SetGridLeftTitle(Program.gValues.getActiveData().selectedMPNames()[0]);
                    gsnwcTimeSeries.Chart.GetGridLeftTitle().Location = new System.Drawing.Point(
                        gsnwcTimeSeries.Chart.GetGridLeftTitle().Location.X - 1,
                        gsnwcTimeSeries.Chart.GetGridLeftTitle().Location.Y);
                    gsnwcTimeSeries.Chart.GetGridLeftTitle().TextFormat.Color =
                        Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.DarkBlue;
                    gsnwcTimeSeries.Chart.GetGridLeftTitle().AutoSizeText = false;
                    gsnwcTimeSeries.Chart.SetGridRightTitle(Program.gValues.getActiveData().selectedMPNames()[1]);
                    gsnwcTimeSeries.Chart.GetGridRightTitle().Size =
                        gsnwcTimeSeries.Chart.GetGridLeftTitle().Size;
                    gsnwcTimeSeries.Chart.GetGridRightTitle().TextFormat.Font =
                        gsnwcTimeSeries.Chart.GetGridLeftTitle().TextFormat.Font;
                    gsnwcTimeSeries.Chart.GetGridRightTitle().Location = new System.Drawing.Point(
                        gsnwcTimeSeries.Chart.GetGridRightTitle().Location.X + 29,
                        gsnwcTimeSeries.Chart.GetGridRightTitle().Location.Y);
                    gsnwcTimeSeries.Chart.GetGridRightTitle().AutoSizeText = false;
                    gsnwcTimeSeries.Chart.GetGridRightTitle().TextFormat.Color =
                        Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.DarkGreen;

                    //label the axis with the original adjusted values for each constituent

                    overwriteYAxisLabel(Util.autoFormat(dblMPMaximumOfAll), 5, 1, false);
                    overwriteYAxisLabel(Util.autoFormat(dblMPMinimumOfAll + (dblMPMaximumOfAll - dblMPMinimumOfAll) * .8), 5, 2, false);
                    overwriteYAxisLabel(Util.autoFormat(dblMPMinimumOfAll + (dblMPMaximumOfAll - dblMPMinimumOfAll) * .6), 5, 3, false);
                    overwriteYAxisLabel(Util.autoFormat(dblMPMinimumOfAll + (dblMPMaximumOfAll - dblMPMinimumOfAll) * .4), 5, 4, false);
                    overwriteYAxisLabel(Util.autoFormat(dblMPMinimumOfAll + (dblMPMaximumOfAll - dblMPMinimumOfAll) * .2), 5, 5, false);
                    overwriteYAxisLabel(Util.autoFormat(dblMPMinimumOfAll), 5, 6, false);
                    overwriteYAxisLabel(Util.autoFormat(dblPenMPMaximumOfAll), 5, 1, true);
                    overwriteYAxisLabel(Util.autoFormat(dblPenMPMinimumOfAll + (dblPenMPMaximumOfAll - dblPenMPMinimumOfAll) * .8), 5, 2, true);
                    overwriteYAxisLabel(Util.autoFormat(dblPenMPMinimumOfAll + (dblPenMPMaximumOfAll - dblPenMPMinimumOfAll) * .6), 5, 3, true);
                    overwriteYAxisLabel(Util.autoFormat(dblPenMPMinimumOfAll + (dblPenMPMaximumOfAll - dblPenMPMinimumOfAll) * .4), 5, 4, true);
                    overwriteYAxisLabel(Util.autoFormat(dblPenMPMinimumOfAll + (dblPenMPMaximumOfAll - dblPenMPMinimumOfAll) * .2), 5, 5, true);
                    overwriteYAxisLabel(Util.autoFormat(dblPenMPMinimumOfAll), 5, 6, true);


                    Annotation dblTriangle = new Annotation();
                    dblTriangle.Text = "▲";
                    dblTriangle.TextFormat.Color =
                        Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.DarkBlue;
                    dblTriangle.Background.Transparency = 100;
                    dblTriangle.Size = new System.Drawing.Size((int)(20 * Program.optionsInUse.fFontScale),
                        (int)(20 * Program.optionsInUse.fFontScale));
                    dblTriangle.Location = new System.Drawing.Point(
                        gsnwcTimeSeries.Chart.GetGridLeftTitle().Location.X + 17,
                        gsnwcTimeSeries.Chart.GetGridLeftTitle().Location.Y +
                            gsnwcTimeSeries.Chart.GetGridLeftTitle().Size.Height / 2);
                    gsnwcTimeSeries.Chart.AnnotationList.Add(dblTriangle);

                    Annotation dblTriangle2 = new Annotation();
                    dblTriangle2.Text = "▼";
                    dblTriangle2.TextFormat.Color =
                        Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.DarkGreen;
                    dblTriangle2.Background.Transparency = 100;
                    dblTriangle2.Size = new System.Drawing.Size((int)(20 * Program.optionsInUse.fFontScale),
                        (int)(20 * Program.optionsInUse.fFontScale));
                    dblTriangle2.Location = new System.Drawing.Point(
                        gsnwcTimeSeries.Chart.GetGridRightTitle().Location.X - 16,
                        gsnwcTimeSeries.Chart.GetGridRightTitle().Location.Y +
                            gsnwcTimeSeries.Chart.GetGridRightTitle().Size.Height / 2);
                    gsnwcTimeSeries.Chart.AnnotationList.Add(dblTriangle2);
                }
            }
        }
    }
}
