/*
 * Declares small record types for named chart points, constituent values and per-sample ion
 * concentrations, with name-based ordering for the point and ion records. It also holds statistic
 * buffers that are shared by every Output instance because they are static.
 */
namespace Belrilin
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.IO.Compression;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Windows.Forms;
    using GraphicsServer.GSNet;
    using GraphicsServer.GSNet.Charting;

    public partial class Output : Form
    {
        private static double fRecentBoxPlotHashedSettings = 0.0;
        /// <summary>
        /// Each buffer is indexed 0 to 255, and an index of 256 or more throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static double[] ad50s = new double[0x100];
        private static double[] adMeans = new double[0x100];
        private static int[] aiNs = new int[0x100];
        private static string[] astrExtraWellText = new string[0x100];
        private static double[] adUpperBound = new double[0x100];
        private static double[] adLowerBound = new double[0x100];

        private class piperConstituentData
        {
            public string name;
            public double val;
            public int count;

            public piperConstituentData(string strName, double fVal, int iCount)
            {
                this.name = strName;
                this.val = fVal;
                this.count = iCount;
            }
        }

        private class piperDataPoint
        {
            public string name;
            public double x;
            public double y;

            public piperDataPoint(string strName, double fX, double fY)
            {
                this.name = strName;
                this.x = fX;
                this.y = fY;
            }
        }

        public class piperDataPointComparer : IComparer
        {
            /// <summary>
            /// Because this field is static, each new comparer overwrites the order seen by all the
            /// others, and Compare never reads it.
            /// </summary>
            private static SortOrder soCurrentSort;

            public piperDataPointComparer(SortOrder order)
            {
                soCurrentSort = order;
            }

            public int Compare(object x, object y)
            {
                // Orders by name with culture-sensitive string comparison. Both arguments must be
                // piperDataPoint or the cast throws InvalidCastException.
                return ((Output.piperDataPoint) x).name.CompareTo(((Output.piperDataPoint) y).name);
            }

            public enum SortOrder
            {
                Name
            }
        }

        public class stiffData : IComparable<Output.stiffData>
        {
            public string name;
            public double Na;
            public double K;
            public double Ca;
            public double Mg;
            public double Cl;
            public double SO4;
            public double HCO3;
            public double CO3;

            public int CompareTo(Output.stiffData obj)
            {
                // Sorts records by name. A null name on this record throws, while a null name on
                // obj sorts obj first.
                return this.name.CompareTo(obj.name);
            }
        }
    }
}
