using System;
using System.Windows.Forms;
using System.ComponentModel.Design;

using GraphicsServer;
using GraphicsServer.GSNet.Charting;

namespace Belrilin
{
    public partial class Output : Form
    {
        /// <summary>
        /// Rescales the Y axis only when the data is tiny and near zero; otherwise the chart keeps
        /// its automatic scale.
        /// </summary>
        private void handleMaxTooLow(DataStore ds)
        {
            if (ds[0].ToDouble(false, false) < 0.00499 && Stats.max(ds.getActiveData().toDoubleArray(false)) < 0.00499 && Stats.min(ds.getActiveData().toDoubleArray(false)) > -0.01)
            {
                // Any INI value other than "false", in any case, keeps the enforcement on.
                if (Program.getFromINI("GRAPH", "ENFORCE_MIN_Y_MAX", "true").ToLower() == "false")
                {
                    return;
                }

                // Layout must be recalculated first so the calculated axis bounds below reflect
                // the current data.
                gsnwcTimeSeries.Chart.RecalcLayout();

                double yMax = gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMaxValue();
                double yMin = gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMinValue();

                // 20120417 - this is a hack to make the default value for yMax less than 4 * our max result. It was just too easy for both yMin
                // and yMax to become to negative.
                if (yMax > Stats.max(ds.getActiveData().toDoubleArray(false)) * 4.0 && yMax >= 0.0)
                {
                    // With a largest value of 0.002, the cap is 0.008.
                    yMax = Stats.max(ds.getActiveData().toDoubleArray(false)) * 4.0;
                }

                Util.smooth(ref yMin, ref yMax);
                Log.log("in Output.handleMaxTooLow(), setting YMax = " + yMax.ToString() + " and YMin = " + yMin.ToString());
                // Applying equal bounds has been linked to hangs, so the axis is left on its
                // automatic scale.
                if (yMax == yMin)
                {
                    // 20111121 - We were getting hangs that I don't fully understand, but setting yMax equal to yMin seems to be 
                    // part of it. Bypass setting min and max equal to each other.
                    Log.log("exiting handleMaxTooLow() because YMin = YMax");
                    return;
                }

                gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser = yMax;
                gsnwcTimeSeries.Chart.Grid.AxisY.MinAxisValueUser = yMin;
                // Both the 2D and 3D Y axes switch to User scale so the bounds set above take
                // effect.
                gsnwcTimeSeries.Chart.Grid.AxisY.AxisScale = AxisScaleType.User;
                gsnwcTimeSeries.Chart.Grid.Axis3DY.AxisScale = AxisScaleType.User;
            }
        }
    }
}
