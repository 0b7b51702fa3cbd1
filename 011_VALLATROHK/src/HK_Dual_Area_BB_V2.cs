/*
 * Draws two Bollinger-style envelopes around moving averages of close: a short one over N1 bars
 * and a long one over N2 bars, each P population standard deviations wide. The short envelope is
 * also drawn as it stood two bars earlier. Fills shade four comparisons: the current short bands
 * against that older copy, the overlap of the two short envelopes, the short bands against the
 * long ones, and the two middles against each other.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Dual_Area_BB_V2 : FormulaBase {
        public double N1;
        public double N2;
        public double P;

        public HK_Dual_Area_BB_V2()
        {
            AddParam("N1", "20", "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("N2", "60", "0", "200", "", FormulaParamType.DEFAULT);
            AddParam("P", "2", "0", "100", "", FormulaParamType.DEFAULT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData MID1 = MA(CLOSE, N1);
            MID1.Name = "MID1";
            MID1.SetAttrs("width3,ColorGreen");

            // The N1 average from two bars back. The fills below compare the current short bands
            // with bands built on this value.
            FormulaData MID1R = REF(MA(CLOSE, N1), 2);
            MID1R.Name = "MID1R";
            MID1R.SetAttrs("width3,ColorGreen");

            FormulaData UPPER1 = MID1 + P * STDP(CLOSE, N1);
            UPPER1.Name = "UPPER1";
            UPPER1.SetAttrs("Width3,ColorYellow");

            FormulaData LOWER1 = MID1 - P * STDP(CLOSE, N1);
            LOWER1.Name = "LOWER1";
            LOWER1.SetAttrs("Width3,ColorYellow");

            // Uses the same deviation term as UPPER1, taken on the current bar, around the shifted
            // middle. As a result, UPPER1 minus UPPER1R always equals MID1 minus MID1R.
            FormulaData UPPER1R = MID1R + P * STDP(CLOSE, N1);
            UPPER1R.Name = "UPPER1R";
            UPPER1R.SetAttrs("Width3,ColorYellow");

            FormulaData LOWER1R = MID1R - P * STDP(CLOSE, N1);
            LOWER1R.Name = "LOWER1R";
            LOWER1R.SetAttrs("Width3,ColorYellow");

            // RG1 and RG2 share one brush where a band is above its two-bar-old copy, and RG3 and
            // RG4 share another where it is below. On bars where the two are equal, neither fills.
            FormulaData RG1 = FILLRGN(UPPER1 > UPPER1R, UPPER1, UPPER1R);
            RG1.SetAttrs("Brush#80880000");

            FormulaData RG2 = FILLRGN(LOWER1 > LOWER1R, LOWER1, LOWER1R);
            RG2.SetAttrs("Brush#80880000");

            FormulaData RG3 = FILLRGN(UPPER1 < UPPER1R, UPPER1, UPPER1R);
            RG3.SetAttrs("Brush#50FFFF00");

            FormulaData RG4 = FILLRGN(LOWER1 < LOWER1R, LOWER1, LOWER1R);
            RG4.SetAttrs("Brush#50FFFF00");

            // These are ordered versions of each band pair. Only RG5, RG7 and RG8 use them, and
            // they are not returned themselves.
            FormulaData BBUMx = MAX(new FormulaData[] { UPPER1, UPPER1R });
            BBUMx.Name = "BBUMx";

            FormulaData BBUMn = MIN(new FormulaData[] { UPPER1, UPPER1R });
            BBUMn.Name = "BBUMn";

            FormulaData BBLMx = MAX(new FormulaData[] { LOWER1, LOWER1R });
            BBLMx.Name = "BBLMx";

            FormulaData BBLMn = MIN(new FormulaData[] { LOWER1, LOWER1R });
            BBLMn.Name = "BBLMn";

            // The constant 1 makes this fill apply on every bar, between the higher lower band and
            // the lower upper band. For example, with UPPER1 at 105, UPPER1R at 104, LOWER1 at 95
            // and LOWER1R at 96, it spans 96 to 104.
            FormulaData RG5 = FILLRGN(1d, BBLMx, BBUMn);
            RG5.SetAttrs("Brush#50C0C0C0");

            FormulaData MID2 = MA(CLOSE, N2);
            MID2.Name = "MID2";
            MID2.SetAttrs("Width2,ColorRed");

            FormulaData UPPER2 = MID2 + P * STDP(CLOSE, N2);
            UPPER2.Name = "UPPER2";
            UPPER2.SetAttrs("ColorBlue");

            FormulaData LOWER2 = MID2 - P * STDP(CLOSE, N2);
            LOWER2.Name = "LOWER2";
            LOWER2.SetAttrs("ColorBlue");

            FormulaData RG6 = FILLRGN(1d, LOWER2, UPPER2);
            RG6.SetAttrs("Brush#10D3D3D3");

            // Shades where the short upper band rises above the long one, from the lower of the
            // two short upper bands up to UPPER2. RG8 mirrors this where LOWER1 drops below
            // LOWER2.
            FormulaData RG7 = FILLRGN(UPPER1 > UPPER2, BBUMn, UPPER2);
            RG7.SetAttrs("Brush#95A9A9A9");

            FormulaData RG8 = FILLRGN(LOWER1 < LOWER2, BBLMx, LOWER2);
            RG8.SetAttrs("Brush#95A9A9A9");

            // RG9 and RG10 use two brushes to mark whether the short middle is above or below the
            // long middle. Where the two are equal, neither fills.
            FormulaData RG9 = FILLRGN(MID1 > MID2, MID1, MID2);
            RG9.SetAttrs("Brush#2000FF00");

            FormulaData RG10 = FILLRGN(MID1 < MID2, MID1, MID2);
            RG10.SetAttrs("Brush#20FF0000");

            return new FormulaPackage(new FormulaData[] {MID1, MID1R, UPPER1, LOWER1, UPPER1R, LOWER1R, RG1, RG2,
				RG3, RG4, RG5, MID2, UPPER2, LOWER2, RG6, RG7, RG8, RG9, RG10}, "");
        }

        public override string LongName {
            get {return "Dual Bollinger Bands";}
        }

        public override string Description {
            get {return "";}
        }
    }
}
