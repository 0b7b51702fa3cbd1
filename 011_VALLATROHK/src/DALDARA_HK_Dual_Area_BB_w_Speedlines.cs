/*
 * Draws two price bands of different periods, each a moving average of the close plus and minus P
 * population standard deviations. It shades each channel and the stretches where the first band's
 * edges pass outside the second's. Two smoothed typical-price speed lines, delayed by DISPLACE
 * bars, are shaded by which one is on top, and a tint marks bars where both sit above or below
 * MID1. Run then builds ten bar-colouring series gated by DALDARA and returns every series in one
 * package, whose order sets the draw order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_Dual_Area_BB_w_Speedlines : FormulaBase
    {
        /// <summary>
        /// Run uses each period twice: as the averaging length and as the deviation window for its
        /// band.
        /// </summary>
        public double BB1;
        public double BB2;
        /// <summary>
        /// Width multiplier, so both bands sit P standard deviations on either side of their own
        /// average.
        /// </summary>
        public double P;
        /// <summary>
        /// Smoothing lengths for the two speed lines, XXX1 and XXX2.
        /// </summary>
        public double N1;
        public double N2;
        /// <summary>
        /// Number of bars of delay applied to both speed lines through REF.
        /// </summary>
        public double DISPLACE;
        /// <summary>
        /// Mode switch that the AA series compare with 1 and 2; any other value leaves all ten
        /// empty.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_Dual_Area_BB_w_Speedlines()
        {
            // Each call names a parameter and gives its default, lower bound and upper bound as
            // strings; the DALDARA call adds one label for each of the values 0, 1 and 2.
            AddParam("BB1", "20", "0", "100", "", FormulaParamType.Common);
            AddParam("BB2", "60", "0", "100", "", FormulaParamType.Common);
            AddParam("P", "2", "1", "3", "", FormulaParamType.Common);
            AddParam("N1", "3", "3", "100", "", FormulaParamType.Common);
            AddParam("N2", "5", "5", "100", "", FormulaParamType.Common);
            AddParam("Displace", "2", "0", "5", "", FormulaParamType.Common);
            //choice Types
            AddParam("DALDARA", "1", "0", "2", "Simple Cross , Complete Signals , Simple Trend", FormulaParamType.Common);

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Worked example with P = 2: a 20-bar average of 100 and a population deviation of 3
            // give UPPER1 = 106 and LOWER1 = 94.
            FormulaData MID1 = MA(CLOSE, BB1);
            MID1.Name = "MID1";
            MID1.SetAttrs("width3,ColorGreen");
            FormulaData UPPER1 = MID1 + P * STDP(CLOSE, BB1);
            UPPER1.Name = "UPPER1";
            UPPER1.SetAttrs("Width2,ColorBlack");
            FormulaData LOWER1 = MID1 - P * STDP(CLOSE, BB1);
            LOWER1.Name = "LOWER1";
            LOWER1.SetAttrs("Width2,ColorBlack");
            // A constant condition of 1 shades between LOWER1 and UPPER1 on every bar.
            FormulaData CHANNEL1 = FILLRGN(1, LOWER1, UPPER1);
            CHANNEL1.SetAttrs("Brush#50C0C0C0");
            FormulaData MID2 = MA(CLOSE, BB2);
            MID2.Name = "MID2";
            MID2.SetAttrs("Width2,ColorRed");
            FormulaData UPPER2 = MID2 + P * STDP(CLOSE, BB2);
            UPPER2.Name = "UPPER2";
            UPPER2.SetAttrs("width2,ColorBlue");
            FormulaData LOWER2 = MID2 - P * STDP(CLOSE, BB2);
            LOWER2.Name = "LOWER2";
            LOWER2.SetAttrs("width2,ColorBlue");
            FormulaData CHANNEL2 = FILLRGN(1, LOWER2, UPPER2);
            CHANNEL2.SetAttrs("Brush#10D3D3D3");
            // These shade only on bars where the first band's upper edge is above the second's, or
            // its lower edge is below. On equal values nothing is filled.
            FormulaData CROSSOVER = FILLRGN(UPPER1 > UPPER2, UPPER1, UPPER2);
            CROSSOVER.SetAttrs("Brush#95A9A9A9");
            FormulaData CROSSUNDER = FILLRGN(LOWER1 < LOWER2, LOWER1, LOWER2);
            CROSSUNDER.SetAttrs("Brush#95A9A9A9");
            SETTEXTVISIBLE(MID1, false);
            SETTEXTVISIBLE(MID2, false);
            SETTEXTVISIBLE(UPPER1, false);
            SETTEXTVISIBLE(UPPER2, false);
            SETTEXTVISIBLE(LOWER1, false);
            SETTEXTVISIBLE(LOWER2, false);

            // Typical price (high + low + close) / 3 is smoothed over N1 bars, and REF then takes
            // the value DISPLACE bars back. With DISPLACE 2, the line on bar t shows the filter
            // value from bar t - 2.
            FormulaData XXX1 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N1), DISPLACE);
            XXX1.Name = "A1";
            XXX1.SetAttrs("width3,ColorCyan");
            FormulaData XXX2 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N2), DISPLACE);
            XXX2.Name = "A2";
            XXX2.SetAttrs("width3,ColorMagenta");

            // Blue fills when XXX1 is above and red when XXX2 is above. Equal values pass neither
            // test, so that bar stays unshaded.
            FormulaData CO = FILLRGN(XXX1 > XXX2, XXX1, XXX2);
            CO.SetAttrs("Brush#FF0000FF");
            FormulaData CU = FILLRGN(XXX2 > XXX1, XXX1, XXX2);
            CU.SetAttrs("Brush#FFFF0000");

            // SLMx and SLMn are the upper and lower speed line on each bar, whichever of XXX1 and
            // XXX2 that is. They are not returned and serve only the tests below.
            FormulaData SLMx = MAX(XXX1, XXX2);
            SLMx.Name = "SLMx";
            FormulaData SLMn = MIN(XXX1, XXX2);
            SLMn.Name = "SLMn";

            SETTEXTVISIBLE(XXX1, false);
            SETTEXTVISIBLE(XXX2, false);
            // A green tint shows while both speed lines are above MID1, and a red tint while both
            // are below. When MID1 lies between them, neither fills.
            FormulaData B1 = FILLRGN(SLMn > MID1, SLMn, MID1);
            B1.SetAttrs("Brush#2000FF00");
            FormulaData B2 = FILLRGN(SLMx < MID1, MID1, SLMx);
            B2.SetAttrs("Brush#20FF0000");
            // An unchanged close counts as up, so each bar with a previous close is exactly one of
            // UP or DN.
            FormulaData UP = CLOSE >= REF(CLOSE, 1);
            UP.Name = "Closeup";
            FormulaData DN = CLOSE < REF(CLOSE, 1);
            DN.Name = "CloseDn";
            // Complete-signal mode (DALDARA 1) sorts each bar by where the close sits against the two
            // speed lines: below the lower one, at or above the upper one, or strictly between
            // them. Each zone has an up and a down variant, so there are six series.
            FormulaData AA1 = IF(DALDARA == 1 & CLOSE < SLMn & UP, STOCK, double.NaN);
            AA1.Name = "AA1";
            // Within each zone, the up bar gets a white fill and the down bar a fill in its
            // outline colour.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA2 = IF(DALDARA == 1 & CLOSE < SLMn & DN, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA3 = IF(DALDARA == 1 & CLOSE >= SLMx & UP, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(DALDARA == 1 & CLOSE >= SLMx & DN, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");


            FormulaData AA5 = IF(DALDARA == 1 & CLOSE < SLMx & CLOSE > SLMn & UP, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA6 = IF(DALDARA == 1 & CLOSE < SLMx & CLOSE > SLMn & DN, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Trend mode (DALDARA 2) compares the close only with MID1. A close exactly on MID1 falls
            // in the blue group because of the >=.
            FormulaData AA7 = IF(DALDARA == 2 & CLOSE < MID1 & UP, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA8 = IF(DALDARA == 2 & CLOSE < MID1 & DN, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA9 = IF(DALDARA == 2 & CLOSE >= MID1 & UP, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA10 = IF(DALDARA == 2 & CLOSE >= MID1 & DN, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false);
            // The order of this array is the draw order, so the fills come before the coloured
            // bars. Every AA series outside the active mode is NaN on every bar. DALDARA 0 matches
            // neither 1 nor 2, so no bars are coloured.
            return new FormulaPackage(new[] {
            MID1, UPPER1, LOWER1, CHANNEL1,
            MID2, UPPER2, LOWER2, CHANNEL2,
            CROSSOVER, CROSSUNDER,
            XXX1, XXX2,
            CO, CU,
            B1, B2,

            AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10
        }, "");
        }

        public override string LongName => "Bands";
        public override string Description => "";
    }
}
