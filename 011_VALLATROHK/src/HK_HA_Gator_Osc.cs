/*
 * Builds two oscillators from three weighted averages of the Heikin-Ashi midpoint, with fixed
 * periods 5, 13 and 34. It splits each oscillator into four histogram series by sign and direction
 * and shades each series down to a zero line. For each oscillator, the four sign/direction tests
 * feed four IF series. Each IF series carries the oscillator value only when its case holds, and
 * each is paired with a fill. The package returns the two oscillators, the zero line, and the
 * eight histogram series with their eight fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_Gator_Osc : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData haClose = this.STOCKHEIKINASHI;
            haClose.Name = "HC";
            FormulaData haOpen = haClose["O"];
            haOpen.Name = "HO";
            ( haClose["H"]).Name = "HH";
            ( haClose["L"]).Name = "HL";
            FormulaData price = (haOpen + haClose) / (FormulaData) 2.0;
            price.Name = "Price";
            // The three averages are fixed at 5, 13 and 34 bars. Unlike the other averaging
            // formulas here, they take no parameters.
            FormulaData fastAverage = FormulaBase.WMA(price, 5.0);
            fastAverage.Name = "A1";
            fastAverage.SetAttrs("Width2,ColorGreen");
            FormulaData middleAverage = FormulaBase.WMA(price, 13.0);
            middleAverage.Name = "A2";
            middleAverage.SetAttrs("Width2,ColorRed");
            FormulaData slowAverage = FormulaBase.WMA(price, 34.0);
            slowAverage.Name = "A3";
            slowAverage.SetAttrs("Width2,ColorBlue");
            // Both oscillators are measured against the 13-bar average. UpOsc is positive when the
            // fast average is above it; DnOsc is positive when the slow average is above it.
            FormulaData upOsc = fastAverage - middleAverage;
            upOsc.Name = "UpOsc";
            upOsc.SetAttrs("Width2, ColorDarkGreen");
            FormulaData downOsc = slowAverage - middleAverage;
            downOsc.Name = "DnOsc";
            downOsc.SetAttrs("Width2,ColorDarkRed");
            // The sign tests cover every value, because zero counts as non-negative. The direction
            // tests are strict, so a bar equal to the one before is neither rising nor falling.
            FormulaData upNonNegative = upOsc >= 0.0;
            upNonNegative.Name = "Con1A";
            FormulaData upNegative = upOsc < 0.0;
            upNegative.Name = "Con2A";
            FormulaData upRising = upOsc > FormulaBase.REF(upOsc, 1.0);
            upRising.Name = "Con3A";
            FormulaData upFalling = upOsc < FormulaBase.REF(upOsc, 1.0);
            upFalling.Name = "Con4A";
            // At most one of the four IF series carries the oscillator value on any bar; the rest
            // are 0. For example, UpOsc 0.4 after 0.2 puts 0.4 in BullRiseA only. A bar with no
            // change leaves all four at 0.
            FormulaData upBullRise = FormulaBase.IF(upNonNegative & upRising, upOsc, 0.0);
            upBullRise.Name = "BullRiseA";
            upBullRise.SetAttrs("ColorLime");
            FormulaData upBullFall = FormulaBase.IF(upNonNegative & upFalling, upOsc, 0.0);
            upBullFall.Name = "BullFallA";
            upBullFall.SetAttrs("ColorGreen");
            FormulaData upBearFall = FormulaBase.IF(upNegative & upFalling, upOsc, 0.0);
            upBearFall.Name = "BearFallA";
            upBearFall.SetAttrs("ColorRed");
            FormulaData upBearRise = FormulaBase.IF(upNegative & upRising, upOsc, 0.0);
            upBearRise.Name = "BearRiseA";
            upBearRise.SetAttrs("ColorDarkRed");
            // A constant zero series gives the histograms a visible baseline and the fills a lower
            // edge.
            FormulaData zeroLine = 0.0;
            zeroLine.Name = "ZeroLine";
            zeroLine.SetAttrs("ColorBlack");
            // The condition 1.0 keeps each fill on for every bar. Shading therefore only shows
            // where its histogram series is non-zero, since elsewhere both edges are 0.
            FormulaData upBullRiseFill = this.FILLRGN(1.0, upBullRise, 0.0);
            upBullRiseFill.SetAttrs("Brush#5000FF00");
            FormulaData upBullFallFill = this.FILLRGN(1.0, upBullFall, 0.0);
            upBullFallFill.SetAttrs("Brush#50006400");
            FormulaData upBearRiseFill = this.FILLRGN(1.0, upBearRise, 0.0);
            upBearRiseFill.SetAttrs("Brush#508B0000");
            FormulaData upBearFallFill = this.FILLRGN(1.0, upBearFall, 0.0);
            upBearFallFill.SetAttrs("Brush#50FF0000");
            // The same four-way split and fills are repeated for DnOsc, with the same colour
            // meanings.
            FormulaData downNonNegative = downOsc >= 0.0;
            downNonNegative.Name = "Con1B";
            FormulaData downNegative = downOsc < 0.0;
            downNegative.Name = "Con2B";
            FormulaData downRising = downOsc > FormulaBase.REF(downOsc, 1.0);
            downRising.Name = "Con3B";
            FormulaData downFalling = downOsc < FormulaBase.REF(downOsc, 1.0);
            downFalling.Name = "Con4B";
            FormulaData downBullRise = FormulaBase.IF(downNonNegative & downRising, downOsc, 0.0);
            downBullRise.Name = "BullRiseB";
            downBullRise.SetAttrs("ColorLime");
            FormulaData downBullFall = FormulaBase.IF(downNonNegative & downFalling, downOsc, 0.0);
            downBullFall.Name = "BullFallB";
            downBullFall.SetAttrs("ColorGreen");
            FormulaData downBearFall = FormulaBase.IF(downNegative & downFalling, downOsc, 0.0);
            downBearFall.Name = "BearFallB";
            downBearFall.SetAttrs("ColorRed");
            FormulaData downBearRise = FormulaBase.IF(downNegative & downRising, downOsc, 0.0);
            downBearRise.Name = "BearRiseB";
            downBearRise.SetAttrs("ColorDarkRed");
            FormulaData downBullRiseFill = this.FILLRGN(1.0, downBullRise, 0.0);
            downBullRiseFill.SetAttrs("Brush#5000FF00");
            FormulaData downBullFallFill = this.FILLRGN(1.0, downBullFall, 0.0);
            downBullFallFill.SetAttrs("Brush#50006400");
            FormulaData downBearRiseFill = this.FILLRGN(1.0, downBearRise, 0.0);
            downBearRiseFill.SetAttrs("Brush#508B0000");
            FormulaData downBearFallFill = this.FILLRGN(1.0, downBearFall, 0.0);
            downBearFallFill.SetAttrs("Brush#50FF0000");
            // The zero line sits between the two groups of histogram series. It is shared by both.
            return new FormulaPackage(new FormulaData[19]
            {
                upOsc,
                downOsc,
                upBullRise,
                upBullFall,
                upBearFall,
                upBearRise,
                zeroLine,
                upBullRiseFill,
                upBullFallFill,
                upBearRiseFill,
                upBearFallFill,
                downBullRise,
                downBullFall,
                downBearFall,
                downBearRise,
                downBullRiseFill,
                downBullFallFill,
                downBearRiseFill,
                downBearFallFill
            }, "");
        }

        public override string LongName => "OSC";

        public override string Description => "";
    }
}
