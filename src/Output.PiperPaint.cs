/*
 * Draws a Piper diagram onto the Output form: a central diamond, a cation triangle and an anion
 * triangle, each with gridlines and labels, plus the sample symbols and a legend. It also builds
 * per-constituent lists of labelled values. PiperPostPaint reads one flat list of plot points in
 * which each run of three consecutive points is one sample, so every symbol, color and legend
 * entry is picked by point index divided by three. getPiperData turns one constituent's stored
 * readings into labelled entries, summing them when wells or dates are combined. It also sets the
 * form's Tag, which the paint method draws as the subtitle under the title. unrecognized checks a
 * units string against the four units that getPiperData knows how to scale.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Data.OleDb;
using System.Drawing.Imaging;

namespace Belrilin
{
    public partial class Output : Form
    {
        /// <summary>
        /// Repaints the whole diagram from Program.genericObject each time, using fixed pixel
        /// geometry that is scaled by 1.2 only when the window is maximized. The point list must
        /// not be empty, because its first point is read before anything is drawn.
        /// </summary>
        protected void PiperPostPaint(PaintEventArgs paintEvnt)
        {
            // Every later read goes through the shared Program.genericObject, so it is pointed at
            // this form's clone before anything else.
            Program.genericObject = AlstGenericObjectClone;
            Font mapSymbolsFont = null;

            // Symbols are drawn as single characters, so their look depends on the glyph font.
            // When "Map Symbols" is not installed, the first family of Program.pfc is used at a
            // slightly smaller size.
            if (Util.fontInstalled("Map Symbols", 10.0f))
                mapSymbolsFont = new Font(new FontFamily("Map Symbols"), 10f);
            else
                mapSymbolsFont = new Font(Program.pfc.Families[0], 9.75f);

            Point[] legendPoints;
            // Legend slots depend on the sample count, which is points divided by three. Under 14
            // samples they form one column at x 600 spaced 20 pixels, under 25 two columns at x
            // 480 and 600, and otherwise two columns spaced 10 pixels. Samples beyond the chosen
            // array's length get no legend entry.
            if (((ArrayList)Program.genericObject).Count / 3 < 14)
                legendPoints = new Point[]{new Point(600, 70), new Point(600, 90), 
                                new Point(600, 110), new Point(600, 130),  
                                new Point(600, 150), new Point(600, 170),
                                new Point(600, 190), new Point(600, 210),
                                new Point(600, 230), new Point(600, 250),
                                new Point(600, 270), new Point(600, 290), 
                                new Point(600, 310), new Point(600, 330),  
                                new Point(600, 350), new Point(600, 370),
                                new Point(600, 390), new Point(600, 410),
                                new Point(600, 430), new Point(600, 450),
                                new Point(600, 470)};
            else if (((ArrayList)Program.genericObject).Count / 3 < 25)
                legendPoints = new Point[]{new Point(480, 30), new Point(480, 50), 
                                new Point(480, 70), new Point(480, 90),  
                                new Point(480, 110), new Point(480, 130),
                                new Point(480, 150), new Point(600, 30),
                                new Point(600, 50), new Point(600, 70),
                                new Point(600, 90), new Point(600, 110), 
                                new Point(600, 130), new Point(600, 150),  
                                new Point(600, 170), new Point(600, 190),
                                new Point(600, 210), new Point(600, 230),
                                new Point(600, 250), new Point(600, 270),
                                new Point(600, 290), new Point(600, 310), 
                                new Point(600, 330), new Point(600, 350),  
                                new Point(600, 370), new Point(600, 390),
                                new Point(600, 410), new Point(600, 430), 
                                new Point(600, 450), new Point(600, 470),
                                new Point(600, 490), new Point(600, 510),
                                new Point(600, 530), new Point(600, 550),
                                new Point(600, 570), new Point(600, 590), 
                                new Point(600, 610), new Point(600, 630),  
                                new Point(600, 650), new Point(600, 670)};
            else
                legendPoints = new Point[]{new Point(480, 30), new Point(480, 40), 
                                new Point(480, 50), new Point(480, 60),  
                                new Point(480, 70), new Point(480, 80),
                                new Point(480, 90), new Point(480, 100),
                                new Point(480, 110), new Point(480, 120), 
                                new Point(480, 130), new Point(480, 140),  
                                new Point(480, 150), new Point(480, 160),
                                new Point(480, 170), new Point(480, 180),
                                new Point(480, 190), new Point(480, 200),
                                new Point(480, 210), new Point(600, 30),
                                new Point(600, 40), new Point(600, 50),
                                new Point(600, 60), new Point(600, 70), 
                                new Point(600, 80), new Point(600, 90),  
                                new Point(600, 100), new Point(600, 110), 
                                new Point(600, 120), new Point(600, 130),
                                new Point(600, 140), new Point(600, 150), 
                                new Point(600, 160), new Point(600, 170),
                                new Point(600, 180), new Point(600, 190),
                                new Point(600, 200), new Point(600, 210),
                                new Point(600, 220), new Point(600, 230), 
                                new Point(600, 240), new Point(600, 250), 
                                new Point(600, 260), new Point(600, 270), 
                                new Point(600, 280), new Point(600, 290),  
                                new Point(600, 300), new Point(600, 310), 
                                new Point(600, 320), new Point(600, 330),
                                new Point(600, 340), new Point(600, 350), 
                                new Point(600, 360), new Point(600, 370),
                                new Point(600, 380), new Point(600, 390),
                                new Point(600, 400), new Point(600, 410),
                                new Point(600, 420), new Point(600, 430), 
                                new Point(600, 440), new Point(600, 450), 
                                new Point(600, 460), new Point(600, 470), 
                                new Point(600, 480), new Point(600, 490),  
                                new Point(600, 500), new Point(600, 510), 
                                new Point(600, 520), new Point(600, 530),
                                new Point(600, 540), new Point(600, 550), 
                                new Point(600, 560), new Point(600, 570),
                                new Point(600, 590), new Point(600, 610),
                                new Point(600, 630), new Point(600, 650),
                                new Point(600, 670)};

            // Symbol strings are indexed by sample number, and only the first character of an
            // entry is drawn, so "&&" renders as a single "&". filledPoints repeats a set of five,
            // while connectedPoints cycles through a longer set.
            string[] filledPoints = {"\"", "!", "#", "%", "&&",
                                        "\"", "!", "#", "%", "&&",
                                        "\"", "!", "#", "%", "&&",
                                        "\"", "!", "#", "%", "&&",
                                        "\"", "!", "#", "%", "&&",
                                        "\"", "!", "#", "%", "&&",
                                        "\"", "!", "#", "%", "&&",
                                        "\"", "!", "#", "%", "&&",
                                        "\"", "!", "#", "%", "&&",
                                        "\"", "!", "#", "%", "&&",
                                        "\"", "!", "#", "%", "&&",
                                        "\"", "!", "#", "%", "&&",
                                        "\"", "!", "#", "%", "&&",
                                        "\"", "!", "#", "%", "&&",
                                        "\"", "!", "#", "%", "&&",
                                        "\"", "!", "#", "%", "&&"};
            string[] connectedPoints = {"\"", "!", "#", "%", "&&",
                                        "(", "'", ")", "+", ",",
                                        "<", "3", "2", "\"", "!", 
                                        "#", "%", "&&", "(", "'", 
                                        ")", "+", ",", "<", "3", 
                                        "2", "\"", "!", "#", "%", 
                                        "&&", "(", "'", ")", "+", 
                                        ",", "<", "3", "2", "\"", 
                                        "!", "#", "%", "&&", "(", 
                                        "'", ")", "+", ",", "<", 
                                        "3", "2", "\"", "!", "#", 
                                        "%", "&&", "(", "'", ")", 
                                        "+", ",", "<", "3", "2", 
                                        "\"", "!", "#", "%", "&&", 
                                        "(", "'", ")", "+", ",", 
                                        "<", "3", "2"};

            // connectedPoints is the default, and MonitoringPoint.bUseSolidSymbols switches to the
            // filled set.
            string[] symbols = connectedPoints;
            if (MonitoringPoint.bUseSolidSymbols)
                symbols = filledPoints;

            // Colors are indexed by sample number. Index 0 is Black, which the per-well coloring
            // below skips by starting its index at 1.
            Color[] colors = { Color.Black, Color.Blue, Color.Green, Color.Red, Color.Brown, 
                                    Color.DarkGray, Color.BlueViolet, Color.Magenta, Color.DarkTurquoise, 
                                    Color.DarkSalmon, Color.Purple, Color.Black, Color.Blue, 
                                    Color.Green, Color.Red, Color.Brown, Color.DarkGray, Color.Purple, 
                                    Color.Magenta, Color.DarkTurquoise, Color.DarkSalmon, Color.BlueViolet, 
                                    Color.Black, Color.Blue, Color.Green, Color.Red, Color.Brown, Color.Gray, Color.Purple, 
                                    Color.Magenta, Color.DarkTurquoise, Color.DarkSalmon, Color.DarkGray, 
                                    Color.Black, Color.Blue, Color.Green, Color.Red, Color.Brown, Color.Gray, Color.Purple, 
                                    Color.Magenta, Color.DarkTurquoise, Color.DarkSalmon, Color.DarkGray, 
                                    Color.Black, Color.Blue, Color.Green, Color.Red, Color.Brown, Color.Gray, Color.Purple, 
                                    Color.Magenta, Color.DarkTurquoise, Color.DarkSalmon, Color.DarkGray, 
                                    Color.Black, Color.Blue, Color.Green, Color.Red, Color.Brown, Color.Gray, Color.Purple, 
                                    Color.Magenta, Color.DarkTurquoise, Color.DarkSalmon, Color.DarkGray, 
                                    Color.Black, Color.Blue, Color.Green, Color.Red, Color.Brown, Color.Gray, Color.Purple, 
                                    Color.Magenta, Color.DarkTurquoise, Color.DarkSalmon, Color.DarkGray};

            //  Multiple dates for multiple wells: optionally one color per well and one symbol per date
            Output.piperDataPoint firstPoint = (Output.piperDataPoint)((ArrayList)Program.genericObject)[0];
            // A space in the first point's name marks labels of the form "well date". Only then
            // are per-well colors and per-date symbols worked out.
            if (firstPoint.name.Contains(" "))
            {
                string lastWell = firstPoint.name.Split(' ')[0];
                string firstDate = firstPoint.name.Split(' ')[1];
                bool multipleDates = false;
                bool multipleWells = false;
                // Starts at 1 so the first well gets colors[1], and the index grows by one each
                // time the well name changes from the previous sample. A well that reappears after
                // another well therefore gets a new color.
                int wellColorIndex = 1;
                Color[] wellColors = new Color[colors.Length];
                string[] dateSymbols = new string[symbols.Length];
                ArrayList dates = new ArrayList();
                // Visits one point per sample (indices 1, 4, 7, ...), and pt / 3 maps these to
                // sample numbers 0, 1, 2, the same index the drawing loops use.
                for (int pt = 1; pt < ((ArrayList)Program.genericObject).Count; pt += 3)
                {
                    Output.piperDataPoint point = (Output.piperDataPoint)((ArrayList)Program.genericObject)[pt];
                    // Any name without a space stops the scan and clears multipleDates, so the
                    // single-color question is not asked.
                    if (!point.name.Contains(" "))
                    {
                        multipleDates = false;
                        break;
                    }
                    string well = point.name.Split(' ')[0];
                    string date = point.name.Split(' ')[1];
                    // A change of well name resets multipleDates, so only the dates seen from the
                    // last well change onward decide whether the question appears.
                    if (well != lastWell)
                    {
                        multipleWells = true;
                        multipleDates = false;
                        wellColorIndex++;
                        lastWell = well;
                    }
                    // Records the current well's color for this sample, so samples of one well
                    // share a slot value.
                    wellColors[pt / 3] = colors[wellColorIndex];
                    if (date != firstDate)
                        multipleDates = true;

                    // dateIndex is 1-based: the first distinct date gets symbols[1], the next
                    // symbols[2], and a repeated date reuses its first number. For example, dates
                    // A, B, A give symbol indexes 1, 2, 1.
                    int dateIndex = 0;
                    bool dateFound = false;
                    for (int d = 0; d < dates.Count; d++)
                    {
                        if ((string)dates[d] == date)
                        {
                            dateFound = true;
                            dateIndex = d + 1;
                            break;
                        }
                    }
                    if (!dateFound)
                    {
                        dates.Add(date);
                        dateIndex = dates.Count;
                    }
                    dateSymbols[pt / 3] = symbols[dateIndex];
                }
                // The user is asked only when both several wells and several dates were found.
                if (multipleWells & multipleDates)
                {
                    // The answer is kept in this form field and asked for once; null means the
                    // question has not been asked yet.
                    if (strUserChoiceForPiperSingleColorPerWell == null)
                    {
                        // Set before the request, so a repaint that runs while the question is
                        // pending sees a non-null value and does not ask again.
                        strUserChoiceForPiperSingleColorPerWell = "asking user";
                        strUserChoiceForPiperSingleColorPerWell = Util.request("Plotting multiple dates for multiple wells. Assign each well a single color?", MessageBoxIcon.Question, new string[] { "Yes", "No" });
                    }
                    // On "Yes", the per-sample arrays replace the tables, so one well's samples
                    // share a color and one date's samples share a symbol. Any other answer keeps
                    // one color and one symbol per sample.
                    if (strUserChoiceForPiperSingleColorPerWell == "Yes")
                    {
                        colors = wellColors;
                        symbols = dateSymbols;
                    }
                }
            }

            // yLabelShown controls the percentage numbers on the gridlines, and zLabelShown
            // controls the constituent names and corner labels.
            bool yLabelShown = Program.optionsInUse.ot_cbxPiperLabelAxes.Checked;
            bool zLabelShown = Program.optionsInUse.ot_cbxPiperLabelConstituents.Checked;

            Graphics g = paintEvnt.Graphics;
            Brush bush = new SolidBrush(Color.White);
            // The background and the draft text are drawn before the maximized scale transform, so
            // they are not enlarged; the title, grid and points drawn afterwards are.
            Rectangle rect = new Rectangle(20, 60, 700, 420);
            g.FillRectangle(bush, rect);
            bush = new SolidBrush(Color.Black);
            // The pen's color and dash style are changed on every grid pass, so each DrawLine uses
            // whatever the current pass last set.
            Pen pen = new Pen(Color.Black);

            if (Program.strDraft != null && Program.strDraft != "" )
            {                
                // Roughly centers the watermark by shifting it left 12 pixels per character from
                // the middle of the visible area.
                g.DrawString(Program.strDraft, new Font(FontFamily.GenericSerif, 40f,
                        (FontStyle.Italic | FontStyle.Bold)),
                        Brushes.Gray, new Point((int)(g.VisibleClipBounds.Width*0.5 - Program.strDraft.Length*12), (int)(g.VisibleClipBounds.Height*0.5)));
            }
            // Both label fonts grow with the user's font scale, so the fixed pixel offsets used
            // below stay the same while the text size changes.
            Font smallFont = new Font(ini.fontFamGraph, 5f * Program.optionsInUse.fFontScale);
            Font bigFont = new Font(ini.fontFamGraph, 6f * Program.optionsInUse.fFontScale);
            // These four values are reused below under other names; the arithmetic, not the names,
            // gives the geometry.
            float x_origin_mg = 225.0F;
            float y_origin_na = 40.0F;
            float y_origin_so = 245.0F;
            float I = 450.0F;

            if (WindowState == FormWindowState.Maximized)
                g.ScaleTransform(1.2f, 1.2f);

            float x_origin_ca = x_origin_mg;
            float y_origin_ca = y_origin_na;
            float x_origin_cl = y_origin_so;
            float x_origin_so = I;
            // triangleBase is 450 − 245 = 205. triangleHeight is 40 − 225 = −185, negative because
            // screen y grows downward, so slope is −185 / 102.5 ≈ −1.805. The diamond's middle
            // line runs from x 245 to 450 at y 225, with its apexes at (347.5, 40) and (347.5,
            // 410).
            float triangleBase = x_origin_so - x_origin_cl;
            float triangleHeight = y_origin_ca - x_origin_ca;
            float slope = triangleHeight / (triangleBase / 2.0F);

            if (zLabelShown)
            {
                // Each rotated label group is set up by translating and then rotating, and is
                // undone in reverse order; leaving out or reordering the undo would leave all
                // later drawing rotated. The 60.5 degrees is close to the side angle, atan(185 /
                // 102.5) ≈ 61 degrees.
                g.TranslateTransform(400, 0);
                g.RotateTransform(60.5f);
                g.DrawString("<< Calcium (Ca) + Magnesium (Mg)", smallFont, bush, (float)60, (float)39);
                g.DrawString("<< Sulfate (SO4)", smallFont, bush, (float)340, (float)39);
                g.DrawString("Sodium (Na) + Potassium (K) >>", smallFont, bush, (float)190, (float)259);
                g.RotateTransform(-60.5f);
                g.TranslateTransform(-400, 0);

                // The second group pivots about (0, 400) and rotates the opposite way, for the
                // sides sloping the other direction.
                g.TranslateTransform(0, 400);
                g.RotateTransform(-60.5f);
                g.DrawString("Magnesium (Mg) >>", smallFont, bush, (float)100, (float)99);
                g.DrawString("Sulfate (SO4) + Chloride (Cl) >>", smallFont, bush, (float)330, (float)99);
                g.DrawString("<<Carbonate (CO3) + Bicarbonate (HCO3)", smallFont, bush, (float)185, (float)321);
                g.RotateTransform(60.5f);
                g.TranslateTransform(0, -400);
            }

            g.DrawString("Piper Diagram", new Font(FontFamily.GenericSerif, 14f * Program.optionsInUse.fFontScale), bush, (float)20, (float)50);
            // Tag holds the subtitle set by getPiperData (combined wells, dates, a well name or a
            // date) and is drawn under the title.
            if ((string)Tag != "")
            {
               g.DrawString((string)Tag, new Font(FontFamily.GenericSerif, 8f * Program.optionsInUse.fFontScale), bush, (float)20, (float)72);
            }

            //  These are the lines between Ca and Cl:
            double yPos;
            // Upper half of the diamond. Pass yPos draws two sloped lines parallel to the upper
            // edges and a horizontal line at y 40 + 18.5 × yPos; for example, yPos 5 gives y 132.5
            // with the horizontal running from x 296.25 to 398.75. The loop stops before 10
            // because that pass would be the middle line, which the next loop draws at xPos 0.
            for (yPos = 0.0F; yPos < 10.0F; yPos += 1.0F)
            {
                float yVal = y_origin_ca + -1.0F * triangleHeight / 10.0F * (float)yPos;
                float xVal = y_origin_so + triangleBase / 10.0F * (float)yPos;
                float zVal = x_origin_so + -1.0F * triangleBase / 10.0F * (float)yPos;
                
                // Even passes are solid black and carry percentage labels every 20 percent, while
                // odd passes are gray and dotted. No label is drawn at yPos 0, where the lines
                // meet at the apex.
                if (((int)(yPos)) % 2 == 0)
                {
                    pen.Color = Color.Black;
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    if (yLabelShown && yPos != 0)
                    {
                        // Labels read 100 minus ten times the pass number, so yPos 2 prints 80 on
                        // both sides.
                        g.DrawString(((int)(10 - yPos) * 10).ToString(), smallFont, bush, 
                            (yVal - x_origin_ca) / (-1.0F * slope) + zVal - 12.0F, 
                            yVal - 4.0F);

                        g.DrawString(((int)(10 - yPos) * 10).ToString(), smallFont, bush, 
                            (yVal - x_origin_ca) / slope + xVal + 3.0F, 
                            yVal - 4.0F);
                    }
                }
                else
                {
                    pen.Color = Color.Gray;
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                }
                g.DrawLine(pen, xVal, x_origin_ca, (yVal - x_origin_ca) / slope + xVal, yVal);
                g.DrawLine(pen, zVal, x_origin_ca, (yVal - x_origin_ca) / (-1.0F * slope) + zVal, yVal);
                // The horizontal line joins the loose ends of the two sloped lines. At the apex
                // pass it has zero length.
                g.DrawLine(pen, (yVal - x_origin_ca) / slope + xVal, yVal, (yVal - x_origin_ca) / (-1.0F * slope) + zVal, yVal);
            }

            // Lower half of the diamond. yVal starts at the middle line, y 225, and grows by 18.5
            // per pass down to the bottom apex at y 410; the sloped lines run downward because
            // yVal − x_origin_ca is now positive. Labels skip passes 0 and 10, which are the
            // middle line and the apex.
            for (var xPos = 0.0F; xPos < 11.0F; xPos += 1.0F)
            {
                float yVal = x_origin_ca + -1.0F * triangleHeight / 10F * xPos;
                float xVal = y_origin_so + triangleBase / 10F * xPos;
                float zVal = x_origin_so + -1.0F * triangleBase / 10F * xPos;
                if ((double)((int)xPos) % 2.0 == 0.0)
                {
                    pen.Color = Color.Black;
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                    if (yLabelShown && xPos != 0 && xPos != 10)
                    {
                        g.DrawString(((int)(xPos * 10)).ToString(), smallFont, bush, 
                            (yVal - x_origin_ca) / (-1.0F * slope) + zVal + 3.0F, 
                            yVal - 4.0F);

                        g.DrawString(((int)(xPos * 10)).ToString(), smallFont, bush, 
                            (yVal - x_origin_ca) / slope + xVal - 12.0F, yVal - 4.0F);
                    }
                }
                else
                {
                    pen.Color = Color.Gray;
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                }
                g.DrawLine(pen, xVal, x_origin_ca, (yVal - x_origin_ca) / slope + xVal, yVal);
                g.DrawLine(pen, zVal, x_origin_ca, (yVal - x_origin_ca) / (-1.0F * slope) + zVal, yVal);
                g.DrawLine(pen, (yVal - x_origin_ca) / slope + xVal, yVal, (yVal - x_origin_ca) / (-1.0F * slope) + zVal, yVal);
            }

            //  These are the lines between Mg and Na:
            x_origin_ca = x_origin_mg - (triangleHeight / 10.0F * 2.0F + triangleHeight);
            // The origins move to the cation triangle. x_origin_ca becomes 225 − (−37 − 185) =
            // 447, the base line, and y_origin_ca becomes 262, the apex height. The left and right
            // corners shift left by six tenths of the base (123) to x 122 and 327, leaving a gap
            // of two tenths of the height (37 pixels) below the diamond's bottom at y 410.
            y_origin_ca = y_origin_na - (triangleHeight / 10.0F * 2.0F + triangleHeight);
            x_origin_cl = y_origin_so - triangleBase / 10.0F * 6.0F;
            x_origin_so = I - triangleBase / 10.0F * 6.0F;
            // Corner labels go at the apex (Mg), the left corner (Ca) and the right corner (Na+K).
            // The apex label is drawn at 447 − 185 − 8 = 254, just above the apex at 262.
            if (zLabelShown)
            {
                g.DrawString("Mg", smallFont, bush, x_origin_cl + triangleBase / 2.0F - 5.0F, 
                    x_origin_ca + triangleHeight - 8.0F);
                g.DrawString("Ca", smallFont, bush, x_origin_cl - 6.0F, x_origin_ca);
                g.DrawString("Na+K", smallFont, bush, x_origin_cl + triangleBase - 6.0F, x_origin_ca);
                g.DrawString("<< Calcium (Ca)", smallFont, bush, x_origin_cl + triangleBase / 3.0F, 
                    x_origin_ca + 12.0F);
            }

            // Cation triangle. Pass 0 draws the two sides meeting at the apex (224.5, 262), pass
            // 10 draws the base from x 122 to 327 at y 447, and the passes in between draw the
            // grid parallel to each side.
            for (var xPos = 0.0F; xPos < 11.0F; xPos += 1.0F)
            {
                float yVal = y_origin_ca - triangleHeight / 10.0F * xPos;
                float xVal = x_origin_cl + triangleBase / 10.0F * xPos;
                float zVal = x_origin_so - triangleBase / 10.0F * xPos;

                if ((double)((int)xPos) % 2.0 == 0.0)
                {
                    pen.Color = Color.Black;
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                    // Besides the two side labels, a third label is written along the base at
                    // xVal. On this triangle it counts down (100 − 10 × pass) from left to right.
                    if (yLabelShown && xPos != 0 && xPos != 10)
                    {
                        g.DrawString(((int)(10 - xPos) * 10).ToString(), smallFont, bush, 
                            (yVal - x_origin_ca) / (-1.0F * slope) + zVal - 12.0F, yVal - 4.0F);

                        g.DrawString(((int)(xPos * 10)).ToString(), smallFont, bush, 
                            (yVal - x_origin_ca) / slope + xVal + 3.0F, yVal - 4.0F);

                        g.DrawString(((int)(10 - xPos) * 10).ToString(), smallFont, bush, 
                            xVal - 5.0F, x_origin_ca);
                    }
                }
                else
                {
                    pen.Color = Color.Gray;
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                }
                
                g.DrawLine(pen, xVal, x_origin_ca, (yVal - x_origin_ca) / slope + xVal, yVal);
                g.DrawLine(pen, zVal, x_origin_ca, (yVal - x_origin_ca) / (-1.0F * slope) + zVal, yVal);
                g.DrawLine(pen, (yVal - x_origin_ca) / slope + xVal, yVal, (yVal - x_origin_ca) / (-1.0F * slope) + zVal, yVal);
            }

            //  These are the lines between HCO3+CO3 and SO4:
            x_origin_cl = y_origin_so + triangleBase / 10.0F * 6.0F;
            // The anion triangle keeps the cation triangle's y values and shifts right instead, so
            // its corners are at 245 + 123 = 368 and 450 + 123 = 573.
            x_origin_so = I + triangleBase / 10.0F * 6.0F;
            if (zLabelShown)
            {
                g.DrawString("SO4", smallFont, bush, x_origin_so - triangleBase / 2.0F - 7.0F, 
                    x_origin_ca + triangleHeight - 8.0F);
                g.DrawString("HCO3+CO3", smallFont, bush, x_origin_so - triangleBase - 12.0F, 
                    x_origin_ca);
                g.DrawString("Cl", smallFont, bush, x_origin_so - 3.0F, x_origin_ca);

                g.DrawString("%meq/l", smallFont, bush, x_origin_so - triangleBase - 30.0F, 
                    x_origin_ca + 20.0F);
                g.DrawString("Chloride (Cl) >>", smallFont, bush, x_origin_cl + triangleBase / 2.5F, 
                    x_origin_ca + 12.0F);
            }

            // x_origin_cl already holds the anion triangle's left corner, so CATIONS is placed
            // relative to it, at x 368 − 287 + 6 = 87 and y 447 − 100 = 347. Moving this line
            // above the anion update would move the label.
            g.DrawString("CATIONS", bigFont, bush, x_origin_cl - triangleBase * 1.4f + 6.0F, 
                x_origin_ca - 100.0F);
            g.DrawString("ANIONS", bigFont, bush, x_origin_so - 6.0F, x_origin_ca - 100.0F);

            // Anion triangle grid, built the same way as the cation one. Its base labels count up
            // from left to right (10 × pass), and its side labels are mirrored.
            for (double xPos = 0.0F; xPos < 11.0F; xPos += 1.0F)
            {
                float yVal = y_origin_ca + -1.0F * triangleHeight / 10.0F * (float)xPos;
                float xVal = x_origin_cl + triangleBase / 10.0F * (float)xPos;
                float zVal = x_origin_so + -1.0F * triangleBase / 10.0F * (float)xPos;
                if ((double)((int)xPos) % 2.0 == 0.0)
                {
                    pen.Color = Color.Black;
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                    if (yLabelShown && xPos != 0 && xPos != 10)
                    {
                        g.DrawString(((int)(xPos * 10)).ToString(), smallFont, bush, 
                            (yVal - x_origin_ca) / (-1.0F * slope) + zVal - 12.0F, yVal - 4.0F);

                        g.DrawString(((int)(10 - xPos) * 10).ToString(), smallFont, bush, 
                            (yVal - x_origin_ca) / slope + xVal + 3.0F, yVal - 4.0F);

                        g.DrawString(((int)(xPos * 10)).ToString(), smallFont, bush, 
                            xVal - 5.0F, x_origin_ca);
                    }
                }
                else
                {
                    pen.Color = Color.Gray;
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                }
                g.DrawLine(pen, xVal, x_origin_ca, (yVal - x_origin_ca) / slope + xVal, yVal);
                g.DrawLine(pen, zVal, x_origin_ca, (yVal - x_origin_ca) / (-1.0F * slope) + zVal, yVal);
                g.DrawLine(pen, (yVal - x_origin_ca) / slope + xVal, yVal, (yVal - x_origin_ca) / (-1.0F * slope) + zVal, yVal);
            }

             //  These are the dots:
            int pointIndex = 0;
            // Each point is drawn as one glyph at its own x and y, truncated to whole pixels.
            // pointIndex / 3 gives the sample number, so the three points of a sample share one
            // symbol and one color.
            foreach (Output.piperDataPoint gd1 in (ArrayList)Program.genericObject)
            {
                string symbol = "";

                // Unless wells are combined, a monitoring point whose name equals the point's name
                // supplies its own symbol and color. With several matches the last one wins, since
                // the loop does not stop. The black-and-white option affects only the fallback
                // below.
                if (!Program.optionsInUse.ot_cbxPiperCombineWells.Checked)
                {
                    foreach (MonitoringPoint mp in MonitoringPoint.ampMPs)
                    {
                        if (mp != null && mp.strName == gd1.name)
                        {
                            symbol = mp.strSymbol;
                            bush = new SolidBrush(mp.color);
                        }
                    }
                }
                if (symbol == "")
                {
                    // For example, pointIndex 7 gives 7 / 3 = 2, the third sample.
                    symbol = symbols[pointIndex / 3];
                    if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
                        bush = new SolidBrush(Color.Black);
                    else
                        bush = new SolidBrush(colors[pointIndex / 3]);
                }
                g.DrawString(symbol.Substring(0, 1), mapSymbolsFont, bush, (float)(int)gd1.x, (float)(int)gd1.y);
                pointIndex++;
            }

            //  Here's the legend below the plot:
            for (int i = 0; i < ((ArrayList)Program.genericObject).Count / 3; i++)
            {
                // The legend takes its name from the first point of each sample, at index i * 3.
                // It uses the same symbol and color rules as the dots, with i as the sample
                // number.
                Output.piperDataPoint name = (Output.piperDataPoint)((ArrayList)Program.genericObject)[i * 3];
                string symbol = "";

                if (!Program.optionsInUse.ot_cbxPiperCombineWells.Checked)
                {
                    foreach (MonitoringPoint mp in MonitoringPoint.ampMPs)
                    {
                        if (mp != null && mp.strName == name.name)
                        {
                            symbol = mp.strSymbol;
                            bush = new SolidBrush(mp.color);
                        }
                    }
                }

                if (symbol == "")
                {
                    symbol = symbols[i];
                    if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
                        bush = new SolidBrush(Color.Black);
                    else
                        bush = new SolidBrush(colors[i]);
                }

                // Samples past the end of legendPoints are skipped, so a sample can be plotted
                // without a legend line. Each name is drawn 13 pixels to the right of its symbol.
                if (i < legendPoints.Length)
                {
                    g.DrawString(symbol.Substring(0, 1), mapSymbolsFont, bush, (Point)legendPoints[i]);
                    g.DrawString(name.name, bigFont, bush, (float)(legendPoints[i].X + 13), (float)legendPoints[i].Y);
                }
            }

            // intraWellName is shown as it stands; this method does not compute it.
            if (Program.optionsInUse.ot_cbxPiperCompareCationAnion.Checked)
            {
                g.DrawString("Cation-Anion Balance = " + intraWellName,
                    new Font(bigFont.FontFamily, 7f * Program.optionsInUse.fFontScale), new SolidBrush(Color.Black), new Point(20, 180));
            }
        }

        /// <summary>
        /// Reads one constituent's readings and returns piperConstituentData entries, each holding
        /// a label, a value scaled by the units factor, and the number of readings behind it. The
        /// branch taken depends first on the combine-wells and combine-dates options, then on which
        /// dates and wells are checked, and every branch that returns data also sets Tag. The list
        /// is empty when no constituent was chosen or when no readings exist.
        /// </summary>
        private ArrayList getPiperData(int pConstID, string pUnits, string pConstName)
        {
            ArrayList arrListResult = new ArrayList();
            if (pConstID == Int32.MinValue) //i.e., not selected by the user
            {
                return arrListResult;
            }

            Double total = 0.0D;
            int numDataPoints = 0;
            // For ppb and ug/l values are multiplied by 0.001; ppm, mg/l and any other units
            // string keep a factor of 1.
            Double mgConversionFactor;
            if (pUnits == "ug/l" || pUnits == "ppb")
                mgConversionFactor = 0.001;
            else
                mgConversionFactor = 1.0;

            DataStore ds = Program.readDataFile(pConstID);
            // Readings are added to Program.gValues and logged under the constituent name before
            // the empty check.
            Program.gValues.AddRange(ds);
            ds.logMe(pConstName);

            if (ds.Count == 0)
            {
                // The message is logged only when Program.header contains "Piper"; either way the
                // empty list is returned.
                if (Program.header.Contains("Piper"))
                {
                    Log.log("No data for " + pConstName + ".  Report cannot be produced.", Log.LogPriority.d_alsoBatchLog);
                }
                return arrListResult;
            }

            DataPoint dp;

            if (Program.optionsInUse.ot_cbxPiperCombineWells.Checked &&
                Program.optionsInUse.ot_cbxPiperCombineDates.Checked)
            {
                // Every reading is logged and then summed into a single "Combined" entry, whose
                // count is the number of readings.
                for (int i = 0; i < ds.Count; i++)
                {
                    dp = (DataPoint)ds[i];
                    Log.log(dp.MP.strName + ", " + dp.date.ToShortDateString() + ", " + dp.ToString());

                    total += dp.ToDouble(true, false);
                }
                arrListResult.Add(new piperConstituentData("Combined", total * mgConversionFactor, ds.Count));
                Tag = "Combined " + Program.strMP + "s and Dates";
                return arrListResult;
            }
            else if (Program.optionsInUse.ot_cbxPiperCombineWells.Checked)
            {
                // Sorting by date puts equal dates next to each other, so one pass can close a
                // group whenever the date changes. For example, dates D1, D1, D2 give an entry for
                // D1 with two readings summed, then an entry for D2 with count 1, which is added
                // after the loop. Reading ds[0] depends on the earlier return for empty data.
                ds.sort(DataPointComparer.SortOrder.Date);
                DateTime dt = ((DataPoint)ds[0]).date;
                for (int i = 0; i < ds.Count; i++)
                {
                    dp = (DataPoint)ds[i];
                    if (dp.date == dt)
                    {
                        total += dp.ToDouble(true, false);
                        numDataPoints++;
                    }
                    else
                    {
                        arrListResult.Add(new piperConstituentData(dt.ToString("yyyy-MM-dd"), total * mgConversionFactor, numDataPoints));
                        // The reading that opens a new group starts the next total and sets the
                        // count to 1.
                        total = dp.ToDouble();
                        dt = dp.date;
                        numDataPoints = 1;
                    }
                }
                arrListResult.Add(new piperConstituentData(dt.ToString("yyyy-MM-dd"), total * mgConversionFactor, numDataPoints));
                // Tag lists the names of the selected monitoring points.
                Tag = ds.selectedMPNamesCommaDelimited(44);

                // This log line is written only for the "Calcium" call.
                if (pConstName == "Calcium")
                    Log.log("Combining " + ds.selectedMPNamesCommaDelimited(999), Log.LogPriority.d_alsoBatchLog);

                return arrListResult;
            }
            else if (Program.optionsInUse.ot_cbxPiperCombineDates.Checked)
            {
                // The same grouping as above, but by monitoring point name after sorting by
                // monitoring point, which gives one summed entry per well.
                ds.sort(DataPointComparer.SortOrder.MP);
                String strLastNonComboMP = ((DataPoint)ds[0]).MP.strName;
                for (int i = 0; i < ds.Count; i++)
                {
                    dp = (DataPoint)ds[i];
                    if (dp.MP.strName == strLastNonComboMP)
                    {
                        total += dp.ToDouble(true, false);
                        numDataPoints++;
                    }
                    else
                    {
                        arrListResult.Add(new piperConstituentData(strLastNonComboMP, total * mgConversionFactor, numDataPoints));
                        strLastNonComboMP = dp.MP.strName;
                        total = dp.ToDouble();
                        numDataPoints = 1;
                    }
                }
                //  find combined dates:
                arrListResult.Add(new piperConstituentData(strLastNonComboMP, total * mgConversionFactor, numDataPoints));
                string strDates = "";
                foreach (DateTime dt in ds.selectedDates())
                    if (strDates == "")
                        strDates = dt.ToShortDateString();
                    else
                        strDates += ", " + dt.ToShortDateString();

                if (pConstName == "Calcium")
                    Log.log("Combining " + strDates, Log.LogPriority.d_alsoBatchLog);

                // Long date lists are shortened for the subtitle; a 60-character list becomes its
                // first 48 characters plus "...". The log line above keeps the full list.
                if (strDates.Length > 50)
                    strDates = strDates.Substring(0, Math.Min(strDates.Length - 1, 48)) + "...";
                Tag = strDates;

                return arrListResult;
            }

            // Without combining: when at most one date is checked, and the second date list is
            // hidden or has at most one date checked, entries are labelled by well name and Tag
            // shows the first reading's date.
            if (Program.vwCurrentView.clbDates.CheckedItems.Count <= 1 &&
                (!Program.vwCurrentView.clbDates2.Visible ||
                Program.vwCurrentView.clbDates2.CheckedItems.Count <= 1))
            {
                for (int i = 0; i < ds.Count; i++)
                {
                    dp = (DataPoint)ds[i];
                    arrListResult.Add(new piperConstituentData(dp.MP.strName, dp.ToDouble() * mgConversionFactor, 1));
                }
                Tag = ((DataPoint)ds[0]).date.ToShortDateString();
                return arrListResult;
            }
            else if (Program.vwCurrentView.clbWells.CheckedItems.Count == 1)
            {
                // With several dates but exactly one well checked, entries are labelled by date
                // and Tag shows that well's name.
                for (int i = 0; i < ds.Count; i++)
                {
                    dp = (DataPoint)ds[i];
                    arrListResult.Add(new piperConstituentData(dp.date.ToString("yyyy-MM-dd"), dp.ToDouble() * mgConversionFactor, 1));
                }
                Tag = ((DataPoint)ds[0]).MP.strName;
                return arrListResult;
            }
            else
            {
                // Otherwise each label is the well name, then a "*" for a well whose gradient is
                // "u" in any case when the upgradient option is on, then a space and the date.
                // This matches the "well date" shape that PiperPostPaint splits at a space. Tag is
                // cleared because the labels carry both parts.
                for (int i = 0; i < ds.Count; i++)
                {
                    dp = (DataPoint)ds[i];
                    arrListResult.Add(new piperConstituentData(dp.MP.strNameNoGradient +
                        (Program.optionsInUse.cbxLabelUpgradient.Checked &&
                        dp.MP.strGradient.ToLower() == "u" ? "*" : "") + " " +
                        dp.date.ToString("yyyy-MM-dd"), dp.ToDouble() * mgConversionFactor, 1));
                }
                Tag = "";
                return arrListResult;
            }
        }

        /// <summary>
        /// Returns true, after logging the reason, for any units other than ppm, ppb, mg/l or ug/l.
        /// The comparison is exact and case-sensitive, so "PPM" is rejected.
        /// </summary>
        private bool unrecognized(string units)
        {
            if (units != "ppm" && units != "ppb" && units != "mg/l" && units != "ug/l")
            {
                Log.log("Units must be one of the following: ppm, ppb, mg/l, ug/l.  Report cannot be produced.", Log.LogPriority.d_alsoBatchLog);
                return true;
            }
            return false;
        }
    }
}
