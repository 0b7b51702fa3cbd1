/*
 * Builds a smoothed momentum oscillator from the series C and returns it as plotted series. Run
 * splits each change in C into up and down moves and turns their windowed sums into a value B
 * between -100 and 100. It then draws a signal line, bands and four series that split B by sign
 * and direction.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Chande_Momentum_Osc_Smoothed: FormulaBase
    {
        /// <summary>
        /// Window length for every SUM call in Run.
        /// </summary>
        public double PER1;
        public HK_Chande_Momentum_Osc_Smoothed()
        {
            AddParam("Per1", "20", "2", "200", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // momu and momd are never negative, and at most one of them is nonzero on a bar.
            FormulaData momu = IF(C > REF(C, 1), C - REF(C, 1), 0); momu.Name = "momu";
            FormulaData momd = IF(C < REF(C, 1), REF(C, 1) - C, 0); momd.Name = "momd";
            // Since (U-D)/(U+D) with U,D >= 0 lies in [-1,1], B spans -100 to 100; for example,
            // U=30 and D=10 give 100*20/40 = 50. When both sums are 0 the guard yields 0 instead
            // of dividing by zero. B is then averaged twice over 2 bars.
            FormulaData B = MA(MA(IF(SUM(momu, PER1) + SUM(momd, PER1) > 0, 100 * ((SUM(momu, PER1) - SUM(momd, PER1)) / (SUM(momu, PER1) + SUM(momd, PER1))), 0), 2), 2); B.Name = "B";
            FormulaData Signal = MA(B, 5); Signal.Name = "Signal"; Signal.SetAttrs("ColorBlue");
            FormulaData Con1 = (B >= 0); Con1.Name = "Con1"; 
            FormulaData Con2 = (B < 0); Con2.Name = "Con2"; 
            // Con3 and Con4 are both false when B equals its previous value, so all four split
            // series are 0 on that bar.
            FormulaData Con3 = (B > REF(B, 1)); Con3.Name = "Con3"; 
            FormulaData Con4 = (B < REF(B, 1)); Con4.Name = "Con4"; 
            FormulaData BullRise = IF(Con1 & Con3, B, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, B, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, B, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, B, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
            FormulaData Fifty = 50; Fifty.Name = "Fifty"; Fifty.SetAttrs("ColorBlack");
            FormulaData ZeroLine = 0; ZeroLine.Name = "ZeroLine"; ZeroLine.SetAttrs("ColorBlack");
            FormulaData NFifty = -50; NFifty.Name = "NFifty"; NFifty.SetAttrs("ColorBlack");
            // The bands sit 1.3185 rolling deviations of B above and below its 34-bar average.
            FormulaData UpperZone = MA(B, 34) + 1.3185 * STD(B, 34); UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("Width2,ColorViolet");
            FormulaData LowerZone = MA(B, 34) - 1.3185 * STD(B, 34); LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("Width2,ColorViolet");
            FormulaData BullishRiseArea = FILLRGN(1, BullRise, 0); BullishRiseArea.SetAttrs("Brush#5000FF00");
            FormulaData BullishFallArea = FILLRGN(1, BullFall, 0); BullishFallArea.SetAttrs("Brush#50006400");
            FormulaData BearishFallArea = FILLRGN(1, BearRise, 0); BearishFallArea.SetAttrs("Brush#508B0000");
            FormulaData BearishRiseArea = FILLRGN(1, BearFall, 0); BearishRiseArea.SetAttrs("Brush#50FF0000");
            // B and the conditions are not returned themselves; B appears only through the split
            // series.
            return new FormulaPackage(new FormulaData[] { Signal, BullRise, BullFall, BearFall, BearRise, Fifty, ZeroLine, NFifty, UpperZone, LowerZone, BullishRiseArea, BullishFallArea, BearishFallArea, BearishRiseArea }, "");
        }
        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }

    }
}
