/*
 * Turns axis tick values into label text by truncating each tick to an index into astrLabels.
 */
namespace Belrilin
{
    using GraphicsServer.GSNet.Charting;

    public class CustomLabelGenerator : IAxisLabelGenerator
    {
        public string[] astrLabels;

        public string GenerateLabel(double tickValue)
        {
            // Blanks ticks that are too large for the int casts below.
            if (tickValue >= 2147483647.0)
            {
                return "";
            }
            if (((int) tickValue) >= this.astrLabels.Length)
            {
                // With two labels, out-of-range ticks above 2.0 reuse astrLabels[1], so tick 3.0
                // gives astrLabels[1] and tick 2.0 stays blank.
                if (this.astrLabels.Length == 2)
                {
                    if (tickValue > 2.0)
                    {
                        return this.astrLabels[1];
                    }
                    return "";
                }
                return "";
            }
            if (this.astrLabels.Length <= 12)
            {
                return this.astrLabels[(int) tickValue];
            }
            // With more than 12 labels, even indices are blanked, so tick 4 is empty and tick 5
            // shows astrLabels[5].
            if (((int) tickValue) % 2 == 0)
            {
                return "";
            }
            return this.astrLabels[(int) tickValue];
        }
    }
}
