/*
 * Paints Stiff diagrams for up to 24 entries, and aligns the lists used by Piper diagram code by
 * name. The paint routine divides each entry's ion values by per-ion equivalent-weight divisors.
 * It takes the largest left (cation) and right (anion) totals across all entries, so every diagram
 * shares one horizontal scale. It then picks slot positions and a size factor from the entry
 * count, and draws each diagram as separate segments on both sides of a vertical spine. An
 * override kept in strStiffUserOverrides between paints can replace both maxima and the size. The
 * list helpers rebuild seven or eight parallel lists so each index holds one name in every list,
 * filling gaps through locateAndRemoveOrCreate, which removes each match from its source list.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Belrilin;

public partial class Output : Form
{
    /// <summary>
    /// Every diagram uses the same left and right maxima, so all share one horizontal scale. Only
    /// the background and watermark are drawn when there are more than 24 entries or when the
    /// user-scale placeholder is set.
    /// </summary>
    protected void StiffPostPaint(PaintEventArgs paintEvnt)
    {
        // The list is read from AlstGenericObjectClone on every paint, and the cast below requires
        // it to be an ArrayList whose items are stiffData.
        Program.genericObject = AlstGenericObjectClone;
        var draw6Paths = Program.optionsInUse.ot_cbxPiperLabelAxes.Checked;
        var drawSpatta = Program.optionsInUse.ot_cbxPiperLabelConstituents.Checked; //draw Ca, Mg, Na+K, Cl, HCO3, SO4
            

        var paperCanvas = paintEvnt.Graphics;
        // The background is filled before the maximized ScaleTransform is applied, so it keeps its
        // fixed 700 by 420 size while everything drawn later is enlarged by 1.2.
        Brush b = new SolidBrush(Color.White);
        Rectangle r = new Rectangle(20, 60, 700, 420);
        paperCanvas.FillRectangle(b, r);
        b = new SolidBrush(Color.Black);
        

        var    d = (ArrayList)Program.genericObject;
        var iNumToDraw = d.Count;

        if (WindowState == FormWindowState.Maximized)
            paperCanvas.ScaleTransform(1.2f, 1.2f);

        // A non-empty draft string is drawn as a large grey watermark near the middle of the
        // visible area, shifted left by 12 units per character.
        if (Program.strDraft is not null and not "")
            paperCanvas.DrawString(Program.strDraft, new Font(FontFamily.GenericSerif, 40, FontStyle.Bold | FontStyle.Italic), Brushes.Gray, 
                new Point((int) (paperCanvas.VisibleClipBounds.Width * 0.5 - Program.strDraft.Length * 12),
                    (int) (paperCanvas.VisibleClipBounds.Height * 0.5)));

        // dbOtherMax collects the largest left-side value and dbMax the largest right-side value
        // across all entries; both start at 0, so with no entries or only negative values they
        // stay 0 before smoothing.
        double dbOtherMax = 0;
        double dbMax = 0;
        for (var i = 0; i < iNumToDraw; i++)
        {
            // Na and K are summed because they share one vertex; for example Na 46 and K 39.1 give
            // 46/23 + 39.1/39.1 = 3.
            if (((stiffData) d[i]).Na/23 + ((stiffData) d[i]).K/39.1 > dbOtherMax)
                dbOtherMax = ((stiffData) d[i]).Na/23 + ((stiffData) d[i]).K/39.1;
            if (((stiffData) d[i]).Ca*2/40.08 > dbOtherMax) dbOtherMax = ((stiffData) d[i]).Ca*2/40.08;
            if (((stiffData) d[i]).Mg*2/24.31 > dbOtherMax) dbOtherMax = ((stiffData) d[i]).Mg*2/24.31;
            if (((stiffData) d[i]).Cl/35.5 > dbMax) dbMax = ((stiffData) d[i]).Cl/35.5;
            if (((stiffData) d[i]).HCO3/61 > dbMax) dbMax = ((stiffData) d[i]).HCO3/61;
            if (((stiffData) d[i]).SO4*2/96 > dbMax) dbMax = ((stiffData) d[i]).SO4*2/96;
            // In the alternate constituent mode HCO3/30 also competes for the right maximum,
            // alongside the plain HCO3/61 term above.
            if (bAltConstsStiff && ((stiffData) d[i]).HCO3/30 > dbMax) dbMax = ((stiffData) d[i]).HCO3/30.0;
        }

        double dbAlts = 0;
        // Util.smooth receives each maximum by reference together with the zero-initialised
        // dbAlts, so whatever it leaves in the second argument is the maximum used for scaling
        // from here on.
        Util.smooth(ref dbAlts, ref dbOtherMax);
        Util.smooth(ref dbAlts, ref dbMax);

        int[]  xs, ys;
        double dbBatchDifferenceSize;
        Font   f150, f200;
        Pen    pn2;
        // Each case gives one slot centre per entry, in row order, on a larger design grid that a
        // loop below shrinks to canvas pixels. It also sets a size factor that shrinks fonts, pen
        // width and diagrams as the count grows. Counts 11 and 12 share a 4-by-3 grid and 13 to 15
        // a 5-by-3 grid, so some slots stay unused.
        switch (iNumToDraw)
        {
            case 1:
                xs                  = new[] {900};
                ys                  = new[] {200};
                dbBatchDifferenceSize = 2;
                break;
            case 2:
                xs                  = new[] {440, 1140};
                ys                  = new[] {300, 300};
                dbBatchDifferenceSize = 1.1;
                break;
            case 3:
                xs                  = new[] {300, 760, 1220};
                ys                  = new[] {120, 580, 120};
                dbBatchDifferenceSize = 0.9;
                break;
            case 4:
                xs                  = new[] {450, 1150, 450, 1150};
                ys                  = new[] {150, 150, 550, 550};
                dbBatchDifferenceSize = 0.9;
                break;
            case 5:
                xs                  = new[] {300, 800, 1300, 500, 1200};
                ys                  = new[] {150, 150, 150, 550, 550, 550};
                dbBatchDifferenceSize = 0.8;
                break;
            case 6:
                xs                  = new[] {300, 800, 1300, 300, 800, 1300};
                ys                  = new[] {150, 150, 150, 550, 550, 550};
                dbBatchDifferenceSize = 0.8;
                break;
            case 7:
                xs                  = new[] {300, 800, 1350, 280, 605, 990, 1370};
                ys                  = new[] {150, 150, 150, 550, 550, 550, 550};
                dbBatchDifferenceSize = 0.66;
                break;
            case 8:
                xs                  = new[] {250, 615, 980, 1350, 250, 615, 980, 1350};
                ys                  = new[] {150, 150, 150, 150, 550, 550, 550, 550};
                dbBatchDifferenceSize = 0.66;
                break;
            case 9:
                xs                  = new[] {250, 615, 980, 1350, 200, 520, 840, 1160, 1480};
                ys                  = new[] {150, 150, 150, 150, 550, 550, 550, 550, 550};
                dbBatchDifferenceSize = 0.63;
                break;
            case 10:
                xs                  = new[] {200, 520, 840, 1160, 1480, 200, 520, 840, 1160, 1480};
                ys                  = new[] {150, 150, 150, 150, 150, 550, 550, 550, 550, 550};
                dbBatchDifferenceSize = 0.63;
                break;
            case 11 or 12:
                xs                  = new[] {250, 615, 980, 1350, 250, 615, 980, 1350, 250, 615, 980, 1350};
                ys                  = new[] {60, 60, 60, 60, 375, 375, 375, 375, 690, 690, 690, 690};
                dbBatchDifferenceSize = 0.63;
                break;
            case 13 or 14 or 15:
                xs                  = new[] {200, 520, 840, 1160, 1480, 200, 520, 840, 1160, 1480, 200, 520, 840, 1160, 1480};
                ys                  = new[] {60, 60, 60, 60, 60, 375, 375, 375, 375, 375, 690, 690, 690, 690, 690};
                dbBatchDifferenceSize = 0.63;
                break;
            case 16 or 17 or 18 or 19 or 20:
                xs = new[]
                {
                    200, 520, 840, 1160, 1480, 200, 520, 840, 1160, 1480, 200, 520, 840, 1160, 1480, 200, 520, 840, 1160,
                    1480
                };
                ys = new[]
                {
                    60, 60, 60, 60, 60, 275, 275, 275, 275, 275, 490, 490, 490, 490, 490, 705, 705, 705, 705, 705
                };
                dbBatchDifferenceSize = 0.51;
                break;
            // The default branch takes counts of 0 and of 21 or more. Above 24 it logs, writes a
            // message on the canvas and returns; otherwise it uses a 6-by-4 grid of 24 slots with
            // the smallest size factor.
            default:
                    if (iNumToDraw > 24){
                    Log.log("too many groups (max=24, yours=" + iNumToDraw + ")", Log.LogPriority.d_alsoBatchLog);
                    paperCanvas.DrawString("Too many groups (max=24, yours=" + iNumToDraw + ") cannot continue.", new Font(ini.fontFamGraph, 14, FontStyle.Regular),
                    new SolidBrush(Color.Black), 100, 100);
                    return;
                }
                     xs = new[]
                    {
                        140, 410, 680, 950, 1220, 1490, 140, 410, 680, 950, 1220, 1490,
                        140, 410, 680, 950, 1220, 1490, 140, 410, 680, 950, 1220, 1490
                    };
                    ys = new[]
                    {
                        60, 60, 60, 60, 60, 60, 275, 275, 275, 275, 275, 275,
                        490, 490, 490, 490, 490, 490, 705, 705, 705, 705, 705, 705
                    };
                dbBatchDifferenceSize = 0.45;
                break;
        }

        // Fonts scale with the user font scale and the layout factor before that factor is
        // enlarged below; for example a font scale of 1 and factor 0.63 give 5.04 pt and 6.3 pt.
        f150 = new Font(ini.fontFamGraph, 8 * Program.optionsInUse.fFontScale * (float) dbBatchDifferenceSize);
        f200 = new Font(ini.fontFamGraph, 10 * Program.optionsInUse.fFontScale * (float) dbBatchDifferenceSize);

        // The pen width is the layout factor itself, and the thick-lines option adds one, so 0.63
        // becomes 1.63.
        pn2 = new Pen(Color.Black, (float) dbBatchDifferenceSize);
        if (Program.optionsInUse.cbxThickPlotLines.Checked)
            pn2 = new Pen(Color.Black, pn2.Width + 1);

        // Maps design-grid slots to canvas pixels by integer truncation; for example the
        // single-entry slot (900, 200) becomes (388, 102), since 900/2.2 truncates to 409 and
        // 200/2.05 to 97.
        for (var i = 0; i < xs.Length; i++)
        {
            xs[i] = (int) (xs[i]/2.2) - 21;
            ys[i] = (int) (ys[i]/2.05) + 5;
        }
        // From here the factor is a drawing size: 2 becomes 6.6 and 0.45 becomes 1.485. It
        // multiplies textOffset for diagram height and sets label spacing and the 15-unit room
        // test for axis labels.
        dbBatchDifferenceSize *= 3.3;

        // The override string persists in strStiffUserOverrides across paints as "left max,right
        // max,size", so the user is asked at most once while it stays set; the string passed to
        // Util.ask holds the computed values after smoothing and the 3.3 factor.
        if (Program.optionsInUse.cbxUserSetScale.Checked)
        {
            // A string still holding the placeholder ends the paint here, leaving only the
            // background and watermark.
            if (strStiffUserOverrides.StartsWith("DON'T")) return;
            if (strStiffUserOverrides == "")
            {
                // The placeholder is stored before Util.ask runs, so any re-entry of this method
                // while Util.ask is running returns at the check above instead of prompting again;
                // the answer then overwrites it.
                strStiffUserOverrides =
                    "DON'T PROMPT, WE GOT THIS"; //Dang I wish variables that are only supposed to be set once were allowed to be ReadOnly
                strStiffUserOverrides = Util.ask("L,R,Scale:", dbOtherMax.ToString(CultureInfo.InvariantCulture) + "," + dbMax.ToString(CultureInfo.InvariantCulture) + "," + (dbBatchDifferenceSize).ToString(CultureInfo.InvariantCulture));

                // An empty answer is replaced by the computed defaults, so the field is non-empty
                // afterward and later paints reuse it without asking.
                if (strStiffUserOverrides == "")
                    strStiffUserOverrides = dbOtherMax.ToString(CultureInfo.InvariantCulture) + "," + dbMax.ToString(CultureInfo.InvariantCulture) + "," + (dbBatchDifferenceSize).ToString(CultureInfo.InvariantCulture);
                // A short string is only logged here; parsing below then fails on the missing
                // part.
                if (strStiffUserOverrides.Split(',').Length < 3)
                    Log.log("Invalid user scale in Stiff:" + strStiffUserOverrides, Log.LogPriority.d_alsoBatchLog);
            }
            if (strStiffUserOverrides != "")
            {
                try
                {
                    // Each part is parsed in turn with the invariant culture, so a failure keeps
                    // values already assigned: "5,8" sets the left max to 5 and the right max to
                    // 8, then throws on the third part and keeps the computed size.
                    dbOtherMax = double.Parse(strStiffUserOverrides.Split(',')[0], CultureInfo.InvariantCulture);
                    dbMax = double.Parse(strStiffUserOverrides.Split(',')[1], CultureInfo.InvariantCulture);
                    dbBatchDifferenceSize = double.Parse(strStiffUserOverrides.Split(',')[2], CultureInfo.InvariantCulture);
                }
                catch (Exception e2)
                {
                    // Any parse error is logged and drawing continues with whatever values were
                    // assigned before it.
                    Log.log("Invalid user scale in Stiff:" + strStiffUserOverrides,Log.LogPriority.d_alsoBatchLog);
                }
            }
        }

        // The left half grows toward negative x, so the left maximum is negated.
        var negativeL = - 1 * dbOtherMax;

        var   scale  = dbMax;
        // scale2 is 100 times the size over the combined left and right maxima, and every vertex
        // offset is value * scale2 / 2, so the span from left end to right end is 50 times the
        // size. With size 6.6, left max 4 and right max 6, scale2 is 66 and the span is 330
        // pixels.
        var   scale2 = 100*( dbBatchDifferenceSize / ( scale - negativeL));
        var textOffset = 40;

        // Shifts each spine left by a quarter of (right max - left max) * scale2 so the span
        // midpoint sits on the slot: with the numbers above the shift is 2/4*66 = 33, the ends
        // fall 132 left and 198 right of the spine, and their midpoint is back on the original
        // slot x.
        for (var i = 0; i < iNumToDraw; i++)
            xs[i] = xs[i] - (int) (( scale + negativeL)/4*scale2);
        
        for (var i = 0; i < iNumToDraw; i++)
        {
            // Per-entry flags telling leftNeg and rightNeg whether leftSide or rightSide already
            // drew the middle-row label, so it appears once.
            var lNegEndPlot = false;
            var rNegEndPlot = false;
            (double Cl, double Na, double Ca, double Mg, double HCO3, double SO4, double K1, double NaPlusK,
                double HCO3PlusCO3) labelsAndAmounts =
                (((stiffData) d[i]).Cl/35.5, ((stiffData) d[i]).Na/23, ((stiffData) d[i]).Ca*2/40.08,
                    ((stiffData) d[i]).Mg*2/24.31, ((stiffData) d[i]).HCO3/61, ((stiffData) d[i]).SO4*2/96,
                    ((stiffData) d[i]).K/39.1, ((stiffData) d[i]).Na/23 + ((stiffData) d[i]).K/39.1,
                    ((stiffData) d[i]).HCO3/61 + ((stiffData) d[i]).CO3/30);
            // In alternate mode the HCO3 slot takes the SO4 value and the SO4 slot takes HCO3 plus
            // CO3, matching the texts chosen in rightSide. Reversing the two assignments would
            // copy HCO3 plus CO3 into both slots.
            if (bAltConstsStiff)
            {
                labelsAndAmounts.HCO3 = labelsAndAmounts.SO4;
                labelsAndAmounts.SO4   = labelsAndAmounts.HCO3PlusCO3;
            }
            // Axis ends: with the spine at 400 and the numbers above, the left end is 400 - 4*66/2
            // = 268 and the right end 400 + 6*66/2 = 598.
            int lLeftEndX = (int) (xs[i] + negativeL * scale2/2), rRightEndX = (int) (xs[i] + scale*scale2/2);

            if (draw6Paths)
            {
                // The left end value is drawn only when the left half is wider than 15 size units
                // (99 pixels at size 6.6); it shows the left maximum truncated to a whole number
                // before formatting.
                if (xs[i] - lLeftEndX > 15 * dbBatchDifferenceSize) 
                    paperCanvas.DrawString(Util.autoFormat((double) (int) (-1*negativeL)), f150, b,(float) (lLeftEndX-1*dbBatchDifferenceSize), (float) (ys[i] + 4 + dbBatchDifferenceSize + dbBatchDifferenceSize * textOffset));
                
                paperCanvas.DrawString("0", f150, b, (float) (xs[i] -1*dbBatchDifferenceSize) , (float) (ys[i] + 4 + dbBatchDifferenceSize + dbBatchDifferenceSize * textOffset));
                
                // The right end label prints the right maximum untruncated, in the current
                // culture, followed by mEq, and has the same room test.
                if (rRightEndX - xs[i] > 15 * dbBatchDifferenceSize) 
                    paperCanvas.DrawString(scale + " mEq", f150, b, (float) (rRightEndX - dbBatchDifferenceSize - 1*dbBatchDifferenceSize), (float) (ys[i] + 4 + dbBatchDifferenceSize + dbBatchDifferenceSize * textOffset));
                
                // The axis runs just below the bottom row of the diagram, offset by 4 plus one
                // size unit.
                paperCanvas.DrawLine(pn2, lLeftEndX, (float) (ys[i] + 4 + dbBatchDifferenceSize + dbBatchDifferenceSize*textOffset),
                    rRightEndX, (float) (ys[i] + 4 + dbBatchDifferenceSize + dbBatchDifferenceSize*textOffset));
            }

            // The spine joins the top row (Na+K and Cl) to the bottom row (Mg and HCO3); the
            // horizontal segments drawn below meet it at both ends.
            paperCanvas.DrawLine(pn2, xs[i], ys[i], xs[i], (int) (ys[i] + textOffset*dbBatchDifferenceSize)); //tick mark at center ( start of line to axis )
           
            // The name sits below the bottom row, lower when the axis is drawn, and moves left one
            // pixel per character.
            paperCanvas.DrawString(((stiffData) d[i]).name, f200, b, (float) (xs[i]) - ((stiffData) d[i]).name.Length,
                (float) (ys[i] + (draw6Paths ? 15 : 9) + dbBatchDifferenceSize*2 + dbBatchDifferenceSize*textOffset));


            // Left lower part: ratio is Mg (bottom row) and ratio2 is Ca (middle row); each vertex
            // x is the spine minus value * scale2 / 2. Like the other three local functions it
            // captures i and the layout values of the current loop pass.
            void leftSide(double ratio, double ratio2) 
            {
                if (!double.IsNaN(ratio) && !double.IsNaN(ratio2))
                {
                    if (drawSpatta) 
                        paperCanvas.DrawString("Ca", f150, b, (float) (xs[i] - ratio2*scale2*.5 - 6*dbBatchDifferenceSize), (float) (ys[i] + textOffset*.5*dbBatchDifferenceSize - 2*dbBatchDifferenceSize));
                
                    // Set only when both values exist, so leftNeg draws the Ca label only when no
                    // Ca-to-Mg edge was drawn here.
                    lNegEndPlot = true;

                    paperCanvas.DrawLine(pn2, (int) (xs[i] - ratio*scale2*.5), (int) (ys[i] + textOffset * dbBatchDifferenceSize), (int) (xs[i] - ratio2 * scale2 * .5), (int) (ys[i] + textOffset *.5 * dbBatchDifferenceSize));
                }

                // A missing Mg value drops the bottom horizontal; a present Mg with a missing Ca
                // still gets it.
                if (double.IsNaN(ratio)) return;
                if (drawSpatta)
                    paperCanvas.DrawString("Mg", f150, b, (float) (xs[i] - ratio*scale2*.5 - 6*dbBatchDifferenceSize), (float) (ys[i] + textOffset*dbBatchDifferenceSize - 2*dbBatchDifferenceSize));
                paperCanvas.DrawLine(pn2, (int) (xs[i] - ratio*scale2*.5), (int) (ys[i] + textOffset*dbBatchDifferenceSize), xs[i], (int) (ys[i] + textOffset*dbBatchDifferenceSize));
            }
    
            // Left upper part: ratio is Ca (middle row) and ratio2 is Na+K (top row). The edge
            // needs Ca, Na and K all present, tested one by one rather than through the sum.
            void leftNeg(double ratio, double ratio2)
            {
                if (!double.IsNaN(ratio) && !double.IsNaN(labelsAndAmounts.Na) && !double.IsNaN(labelsAndAmounts.K1))
                {
                    if (drawSpatta && !lNegEndPlot)
                        paperCanvas.DrawString("Ca", f150, b, (float) (xs[i] - ratio*scale2*.5 - 6*dbBatchDifferenceSize), (float) (ys[i] + textOffset*.5*dbBatchDifferenceSize - 2*dbBatchDifferenceSize));
                    paperCanvas.DrawLine(pn2, (int) (xs[i] - ratio * scale2 * 0.5), (int) (ys[i] + textOffset * 0.5 * dbBatchDifferenceSize), (int) (xs[i] - ratio2 * scale2 * 0.5), ys[i]);
                }

                // The top horizontal needs only the Na+K sum, so it is drawn even when Ca is
                // missing.
                if (double.IsNaN(ratio2)) return;
                if (drawSpatta) paperCanvas.DrawString("Na+K", f150, b, (float) (xs[i] - ratio2 * scale2*0.5 - 10 * dbBatchDifferenceSize),  (float) (ys[i] - 2 * dbBatchDifferenceSize));
                paperCanvas.DrawLine(pn2, (int) (xs[i] - ratio2 * scale2 * 0.5), ys[i], xs[i], ys[i]);
            }
            // leftSide must run before leftNeg because it sets lNegEndPlot, which decides whether
            // leftNeg repeats the Ca label.
            leftSide(labelsAndAmounts.Mg, labelsAndAmounts.Ca);

            leftNeg(labelsAndAmounts.Ca, labelsAndAmounts.NaPlusK);

            // Mirror of leftSide, adding the offset to the spine: ratio is the HCO3 slot (bottom
            // row) and ratio2 the SO4 slot (middle row), whose label texts switch with
            // bAltConstsStiff to match the swap above.
            void rightSide(double ratio, double ratio2)
            {
                if (!double.IsNaN(ratio) && !double.IsNaN(ratio2))
                {
                    if (drawSpatta) paperCanvas.DrawString(bAltConstsStiff ? "HCO3 + CO3" : "SO4", f150, b, (float) (xs[i] + ratio2 * scale2 * 0.5 + 2 * dbBatchDifferenceSize) , (float) (ys[i] + textOffset * 0.5 * dbBatchDifferenceSize - 2 * dbBatchDifferenceSize)); 
                    rNegEndPlot = true;

                    paperCanvas.DrawLine(pn2, (int) (xs[i] + ratio * scale2 * 0.5), (int) (ys[i] + textOffset * dbBatchDifferenceSize), (int) (xs[i] + ratio2 * scale2 * 0.5), (int) (ys[i] + textOffset * 0.5 * dbBatchDifferenceSize));
                }

                if (double.IsNaN(ratio)) return;
                if (drawSpatta) paperCanvas.DrawString(bAltConstsStiff ? "SO4" : "HCO3", f150, b, (float) (xs[i] + ratio * scale2 * 0.5 + 2 * dbBatchDifferenceSize), (float) (ys[i] + textOffset * dbBatchDifferenceSize - 2 * dbBatchDifferenceSize));
                paperCanvas.DrawLine(pn2, (int) (xs[i] + ratio * scale2 * 0.5), (int) (ys[i] + textOffset * dbBatchDifferenceSize), xs[i], (int) (ys[i] + textOffset * dbBatchDifferenceSize));
            } 
  
   
            // Mirror of leftNeg: ratio is the SO4 slot (middle row) and ratio2 is Cl (top row);
            // the edge needs both, and the top horizontal needs only Cl.
            void rightNeg(double ratio, double ratio2)
            {
                if (!double.IsNaN(ratio) && !double.IsNaN(ratio2))
                {
                    if (drawSpatta && !rNegEndPlot) paperCanvas.DrawString("SO4", f150, b, (float) (xs[i] + ratio*scale2*0.5 + 2 * dbBatchDifferenceSize), (float) (ys[i] + textOffset * 0.5 * dbBatchDifferenceSize - 2 * dbBatchDifferenceSize));
                    paperCanvas.DrawLine(pn2, (int) (xs[i] + ratio * scale2 * 0.5), (int) (ys[i] + textOffset * 0.5 * dbBatchDifferenceSize), (int) (xs[i] + ratio2 * scale2 * 0.5), ys[i]);
                }

                if (double.IsNaN(ratio2)) return;
                if (drawSpatta) paperCanvas.DrawString("Cl", f150, b, (float) (xs[i] + ratio2*scale2*0.5 + 2 * dbBatchDifferenceSize), (float) (ys[i] - 2 * dbBatchDifferenceSize));
                
                paperCanvas.DrawLine(pn2, xs[i], ys[i], (int) (xs[i] + ratio2 * scale2 * 0.5), ys[i]);
            }
    
            // Same order rule as on the left: rightSide sets rNegEndPlot before rightNeg reads it.
            rightSide(labelsAndAmounts.HCO3, labelsAndAmounts.SO4);

            rightNeg(labelsAndAmounts.SO4, labelsAndAmounts.Cl);

        }
        
    }

    /// <summary>
    /// In new interpolator code, for piper diagram:
    /// Find a constituent in an alternate list, and if found return it and remove it.  Otherwise, 
    /// don't remove it but create a new copy of it in zero form.
    /// </summary>
    /// <param name="pcd">pcd element to test</param>
    /// <param name="alst">list to look in & to delete from if found</param>
    /// <returns>copy of the found item or if none found then copy that is 0 valued.</returns>
    private piperConstituentData locateAndRemoveOrCreate(piperConstituentData pcd, ArrayList alst)
    {
        // Linear search by name; the first match is removed and returned at once, so removing
        // inside the loop never skips an element. Later same-named entries stay in alst.
        for (var i = 0; i < alst.Count; i++)
        {
            if (((piperConstituentData) alst[i]).name != pcd.name) continue;
            var pcdb = (piperConstituentData) alst[i];
            alst.RemoveAt(i);
            return pcdb;
        }
        // No match leaves alst unchanged and returns a new zero-valued entry carrying pcd's name.
        return new piperConstituentData(pcd.name, (double) 0, 0);
    }

    /// <summary>
    /// In Piper diagram code, if the lists are different lengths, fill it with 0 so 
    /// that cross product generates all possibilities.
    /// </summary>
    /// <param name="alstNa">na element.</param>
    /// <param name="alstK">k element.</param>
    /// <param name="alstCa">ca element.</param>
    /// <param name="alstMg">mg element.</param>
    /// <param name="alstCl">cl element.</param>
    /// <param name="alstHCO3">hco3 element.</param>
    /// <param name="alstSO4">so4 element.</param>
    private void makeTheseListsConsistent(ref ArrayList alstNa, ref ArrayList alstK, ref ArrayList alstCa, ref ArrayList alstMg,
        ref ArrayList alstCl, ref ArrayList alstHCO3, ref ArrayList alstSO4)
    {
        // Every pass below appends exactly one entry to each of the seven new lists per item, so
        // they always have equal length and index j holds the same name in all of them.
        var alstNaNew = new ArrayList();
        var alstKNew = new ArrayList();
        var alstCaNew = new ArrayList();
        var alstMgNew = new ArrayList();
        var alstClNew = new ArrayList();
        var alstHCO3New = new ArrayList();
        var alstSO4New = new ArrayList();

        // Every Na entry starts a row, and matching entries are pulled out of the other six lists,
        // so later passes see only names not yet placed, plus any duplicates.
        foreach (piperConstituentData na in alstNa)
        {
            alstNaNew.Add(na);
            alstKNew.Add(locateAndRemoveOrCreate(na, alstK));
            alstCaNew.Add(locateAndRemoveOrCreate(na, alstCa));
            alstMgNew.Add(locateAndRemoveOrCreate(na, alstMg));
            alstClNew.Add(locateAndRemoveOrCreate(na, alstCl));
            alstHCO3New.Add(locateAndRemoveOrCreate(na, alstHCO3));
            alstSO4New.Add(locateAndRemoveOrCreate(na, alstSO4));
        }

        // Each later pass handles one list's leftovers. Columns of lists already processed get NaN
        // entries, while lists still to come are searched and give a match or a zero entry. Each
        // pass searches only later lists, so no ArrayList is changed while a foreach enumerates
        // it. Example: Na [A], K [A, B], Ca [C] give rows A (A, A, 0), B (NaN, B, 0) and C (NaN,
        // NaN, C), with 0 in the remaining columns.
        foreach (piperConstituentData k in alstK)
        {//add element not already added, as NaN values
            alstNaNew.Add(new piperConstituentData(k.name, double.NaN, 0));
            alstKNew.Add(k);
            alstCaNew.Add(locateAndRemoveOrCreate(k, alstCa));
            alstMgNew.Add(locateAndRemoveOrCreate(k, alstMg));
            alstClNew.Add(locateAndRemoveOrCreate(k, alstCl));
            alstHCO3New.Add(locateAndRemoveOrCreate(k, alstHCO3));
            alstSO4New.Add(locateAndRemoveOrCreate(k, alstSO4));
        }

        foreach (piperConstituentData ca in alstCa)
        {//add element not already added, as NaN values
            alstNaNew.Add(new piperConstituentData(ca.name, double.NaN, 0));
            alstKNew.Add(new piperConstituentData(ca.name, double.NaN, 0));
            alstCaNew.Add(ca);
            alstMgNew.Add(locateAndRemoveOrCreate(ca, alstMg));
            alstClNew.Add(locateAndRemoveOrCreate(ca, alstCl));
            alstHCO3New.Add(locateAndRemoveOrCreate(ca, alstHCO3));
            alstSO4New.Add(locateAndRemoveOrCreate(ca, alstSO4));
        }

        foreach (piperConstituentData mg in alstMg)
        {//add element not already added, as NaN values
            alstNaNew.Add(new piperConstituentData(mg.name, double.NaN, 0));
            alstKNew.Add(new piperConstituentData(mg.name, double.NaN, 0));
            alstCaNew.Add(new piperConstituentData(mg.name, double.NaN, 0));
            alstMgNew.Add(mg);
            alstClNew.Add(locateAndRemoveOrCreate(mg, alstCl));
            alstHCO3New.Add(locateAndRemoveOrCreate(mg, alstHCO3));
            alstSO4New.Add(locateAndRemoveOrCreate(mg, alstSO4));
        }

        foreach (piperConstituentData cl in alstCl)
        {//add element not already added, as NaN values
            alstNaNew.Add(new piperConstituentData(cl.name, double.NaN, 0));
            alstKNew.Add(new piperConstituentData(cl.name, double.NaN, 0));
            alstCaNew.Add(new piperConstituentData(cl.name, double.NaN, 0));
            alstMgNew.Add(new piperConstituentData(cl.name, double.NaN, 0));
            alstClNew.Add(cl);
            alstHCO3New.Add(locateAndRemoveOrCreate(cl, alstHCO3));
            alstSO4New.Add(locateAndRemoveOrCreate(cl, alstSO4));
        }

        foreach (piperConstituentData hco3 in alstHCO3)
        {//add element not already added, as NaN values
            alstNaNew.Add(new piperConstituentData(hco3.name, double.NaN, 0));
            alstKNew.Add(new piperConstituentData(hco3.name, double.NaN, 0));
            alstCaNew.Add(new piperConstituentData(hco3.name, double.NaN, 0));
            alstMgNew.Add(new piperConstituentData(hco3.name, double.NaN, 0));
            alstClNew.Add(new piperConstituentData(hco3.name, double.NaN, 0));
            alstHCO3New.Add(hco3);
            alstSO4New.Add(locateAndRemoveOrCreate(hco3, alstSO4));
        }

        foreach (piperConstituentData so4 in alstSO4)
        {//add element not already added, as NaN values
            alstNaNew.Add(new piperConstituentData(so4.name, double.NaN, 0));
            alstKNew.Add(new piperConstituentData(so4.name, double.NaN, 0));
            alstCaNew.Add(new piperConstituentData(so4.name, double.NaN, 0));
            alstMgNew.Add(new piperConstituentData(so4.name, double.NaN, 0));
            alstClNew.Add(new piperConstituentData(so4.name, double.NaN, 0));
            alstHCO3New.Add(new piperConstituentData(so4.name, double.NaN, 0));
            alstSO4New.Add(so4);
        }

        // The caller's variables are replaced with the aligned lists; the list objects passed in
        // for K through SO4 are left with their matched entries removed.
        alstNa = alstNaNew;
        alstK = alstKNew;
        alstCa = alstCaNew;
        alstMg = alstMgNew;
        alstCl = alstClNew;
        alstHCO3 = alstHCO3New;
        alstSO4 = alstSO4New;
    }



    /// <summary>
    /// In Piper diagram code, if the lists are different lengths, fill it with 0 so 
    /// that cross product generates all possibilities.
    /// </summary>
    /// <param name="alstCO3">CO3 values in lists.</param>
    /// <param name="alstNa">Na values in lists.</param>
    /// <param name="alstK">K values in lists.</param>
    /// <param name="alstCa">Ca values in lists.</param>
    /// <param name="alstMg">Mg values in lists.</param>
    /// <param name="alstCl">Cl values in lists.</param>
    /// <param name="alstHCO3">HCO3 values in lists.</param>
    /// <param name="alstSO4">SO4 values in lists.</param>
    private void makeTheseListsConsistent(ref ArrayList alstCO3, ref ArrayList alstNa, ref ArrayList alstK, ref ArrayList alstCa, 
        ref ArrayList alstMg, ref ArrayList alstCl, ref ArrayList alstHCO3, ref ArrayList alstSO4)
    {
        // Same alignment with a leading CO3 list: CO3 entries start the rows, then each other
        // list's leftovers follow in the same order as the seven-list version.
        var alstCO3New = new ArrayList();
        var alstNaNew = new ArrayList();
        var alstKNew = new ArrayList();
        var alstCaNew = new ArrayList();
        var alstMgNew = new ArrayList();
        var alstClNew = new ArrayList();
        var alstHCO3New = new ArrayList();
        var alstSO4New = new ArrayList();

        foreach (piperConstituentData co3 in alstCO3)
        {
            alstCO3New.Add(co3);
            alstNaNew.Add(locateAndRemoveOrCreate(co3, alstNa));
            alstKNew.Add(locateAndRemoveOrCreate(co3, alstK));
            alstCaNew.Add(locateAndRemoveOrCreate(co3, alstCa));
            alstMgNew.Add(locateAndRemoveOrCreate(co3, alstMg));
            alstClNew.Add(locateAndRemoveOrCreate(co3, alstCl));
            alstHCO3New.Add(locateAndRemoveOrCreate(co3, alstHCO3));
            alstSO4New.Add(locateAndRemoveOrCreate(co3, alstSO4));
        }

        // The CO3 pass removes nothing from alstCO3, but any Na entry sharing a CO3 name was
        // already pulled out of alstNa there, so the CO3 column here is normally a zero entry.
        foreach (piperConstituentData na in alstNa)
        {
            alstCO3New.Add(locateAndRemoveOrCreate(na, alstCO3));//add alt, as 0 values
            alstNaNew.Add(na);
            alstKNew.Add(locateAndRemoveOrCreate(na, alstK));
            alstCaNew.Add(locateAndRemoveOrCreate(na, alstCa));
            alstMgNew.Add(locateAndRemoveOrCreate(na, alstMg));
            alstClNew.Add(locateAndRemoveOrCreate(na, alstCl));
            alstHCO3New.Add(locateAndRemoveOrCreate(na, alstHCO3));
            alstSO4New.Add(locateAndRemoveOrCreate(na, alstSO4));
        }

        // Unlike the columns after it, CO3 is searched in every later pass, so its gaps are zero
        // entries rather than NaN; Na onward keep the NaN rule for columns already processed.
        foreach (piperConstituentData k in alstK)
        {//add element not already added, as NaN values
            alstCO3New.Add(locateAndRemoveOrCreate(k, alstCO3));
            alstNaNew.Add(new piperConstituentData(k.name, double.NaN, 0));
            alstKNew.Add(k);
            alstCaNew.Add(locateAndRemoveOrCreate(k, alstCa));
            alstMgNew.Add(locateAndRemoveOrCreate(k, alstMg));
            alstClNew.Add(locateAndRemoveOrCreate(k, alstCl));
            alstHCO3New.Add(locateAndRemoveOrCreate(k, alstHCO3));
            alstSO4New.Add(locateAndRemoveOrCreate(k, alstSO4));
        }

        foreach (piperConstituentData ca in alstCa)
        {//add element not already added, as NaN values
            alstCO3New.Add(locateAndRemoveOrCreate(ca, alstCO3));
            alstNaNew.Add(new piperConstituentData(ca.name, double.NaN, 0));
            alstKNew.Add(new piperConstituentData(ca.name, double.NaN, 0));
            alstCaNew.Add(ca);
            alstMgNew.Add(locateAndRemoveOrCreate(ca, alstMg));
            alstClNew.Add(locateAndRemoveOrCreate(ca, alstCl));
            alstHCO3New.Add(locateAndRemoveOrCreate(ca, alstHCO3));
            alstSO4New.Add(locateAndRemoveOrCreate(ca, alstSO4));
        }

        foreach (piperConstituentData mg in alstMg)
        {//add element not already added, as NaN values
            alstCO3New.Add(locateAndRemoveOrCreate(mg, alstCO3));
            alstNaNew.Add(new piperConstituentData(mg.name, double.NaN, 0));
            alstKNew.Add(new piperConstituentData(mg.name, double.NaN, 0));
            alstCaNew.Add(new piperConstituentData(mg.name, double.NaN, 0));
            alstMgNew.Add(mg);
            alstClNew.Add(locateAndRemoveOrCreate(mg, alstCl));
            alstHCO3New.Add(locateAndRemoveOrCreate(mg, alstHCO3));
            alstSO4New.Add(locateAndRemoveOrCreate(mg, alstSO4));
        }

        foreach (piperConstituentData cl in alstCl)
        {//add element not already added, as NaN values
            alstCO3New.Add(locateAndRemoveOrCreate(cl, alstCO3));
            alstNaNew.Add(new piperConstituentData(cl.name, double.NaN, 0));
            alstKNew.Add(new piperConstituentData(cl.name, double.NaN, 0));
            alstCaNew.Add(new piperConstituentData(cl.name, double.NaN, 0));
            alstMgNew.Add(new piperConstituentData(cl.name, double.NaN, 0));
            alstClNew.Add(cl);
            alstHCO3New.Add(locateAndRemoveOrCreate(cl, alstHCO3));
            alstSO4New.Add(locateAndRemoveOrCreate(cl, alstSO4));
        }

        foreach (piperConstituentData hco3 in alstHCO3)
        {//add element not already added, as NaN values
            alstCO3New.Add(locateAndRemoveOrCreate(hco3, alstCO3));
            alstNaNew.Add(new piperConstituentData(hco3.name, double.NaN, 0));
            alstKNew.Add(new piperConstituentData(hco3.name, double.NaN, 0));
            alstCaNew.Add(new piperConstituentData(hco3.name, double.NaN, 0));
            alstMgNew.Add(new piperConstituentData(hco3.name, double.NaN, 0));
            alstClNew.Add(new piperConstituentData(hco3.name, double.NaN, 0));
            alstHCO3New.Add(hco3);
            alstSO4New.Add(locateAndRemoveOrCreate(hco3, alstSO4));
        }

        foreach (piperConstituentData so4 in alstSO4)
        {//add element not already added, as NaN values
            alstCO3New.Add(locateAndRemoveOrCreate(so4, alstCO3));
            alstNaNew.Add(new piperConstituentData(so4.name, double.NaN, 0));
            alstKNew.Add(new piperConstituentData(so4.name, double.NaN, 0));
            alstCaNew.Add(new piperConstituentData(so4.name, double.NaN, 0));
            alstMgNew.Add(new piperConstituentData(so4.name, double.NaN, 0));
            alstClNew.Add(new piperConstituentData(so4.name, double.NaN, 0));
            alstHCO3New.Add(new piperConstituentData(so4.name, double.NaN, 0));
            alstSO4New.Add(so4);
        }
        
        // The caller's variables now point at the aligned lists; the original list objects may
        // have lost entries removed during matching.
        alstCO3 = alstCO3New;
        alstNa = alstNaNew;
        alstK = alstKNew;
        alstCa = alstCaNew;
        alstMg = alstMgNew;
        alstCl = alstClNew;
        alstHCO3 = alstHCO3New;
        alstSO4 = alstSO4New;

    }
}
