using System;
using System.Windows.Forms;

namespace Belrilin
{
    /// <summary>ASTM D6312 settings dialog.</summary>
    public partial class ASTM : Form
    {
        public ASTM() { InitializeComponent(); }

        /// <summary>Confidence of the non-parametric prediction limit (max of nBackground values) under the selected 1-of-m plan:
        /// (1 - 1/C(n+m, m))^c over nConstituents comparisons (one if int.MinValue). Negative when it reaches 99%, i.e. NP is optional.</summary>
        public static double tableLookup(int nBackground, int nConstituents)
        {
            ASTM a = Program.astmCurrentASTM;
            int m = a == null || a.rbtn1of1.Checked ? 1 : a.rbtn1of2.Checked ? 2 : 3;
            double p = 1;
            for (int i = 1; i <= m; i++) p *= (double)i / (nBackground + i);
            double conf = Math.Pow(1 - p, Math.Max(1, nConstituents));
            return conf >= 0.99 ? -conf : conf;
        }
    }
}
