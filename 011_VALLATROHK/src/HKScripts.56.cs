/*
 * Two chart formulas build exponential moving averages of the high, close and low at three
 * lengths, L1, L2 and L3. The first turns the high and low averages into a position score for each
 * length. It plots the weighted sum of those scores against its one-bar-lagged copy, shading where
 * the two lines differ and where both sit on one side of zero. The second plots all nine averages
 * and shades the band between the high and low average of each length. Each Run assigns the data
 * provider before computing any series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Raghee_Horner_GRaB_Candles_Triple_Binary : FormulaBase
    {
        /// <summary>
        /// Average lengths, registered as parameters in the constructor with the values 8, 32 and
        /// 64 given to AddParam, so L1 drives the fastest band and L3 the slowest.
        /// </summary>
        public double L1, L2, L3;
        public HK_Raghee_Horner_GRaB_Candles_Triple_Binary()
        {
            AddParam("L1", "8", "0", "200", "");
            AddParam("L2", "32", "0", "200", "");
            AddParam("L3", "64", "0", "200", "");
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData HB = EMA(HIGH, L1);
            HB.Name = "HB";
            HB.SetAttrs("width2,ColorGreen");

            FormulaData CB = EMA(CLOSE, L1);
            CB.Name = "CB";
            CB.SetAttrs("width2,ColorBlue");

            FormulaData LB = EMA(LOW, L1);
            LB.Name = "LB";
            LB.SetAttrs("width2,ColorRed");

            FormulaData HBb = EMA(HIGH, L2);
            HBb.Name = "HBb";
            HBb.SetAttrs("width3,ColorGreen");

            FormulaData CBb = EMA(CLOSE, L2);
            CBb.Name = "CBb";
            CBb.SetAttrs("width3,ColorBlue");

            FormulaData LBb = EMA(LOW, L2);
            LBb.Name = "LBb";
            LBb.SetAttrs("width3,ColorRed");

            FormulaData HBc = EMA(HIGH, L3);
            HBc.Name = "HBc";
            HBc.SetAttrs("width4,ColorGreen");

            FormulaData CBc = EMA(CLOSE, L3);
            CBc.Name = "CBc";
            CBc.SetAttrs("width4,ColorBlue");

            FormulaData LBc = EMA(LOW, L3);
            LBc.Name = "LBc";
            LBc.SetAttrs("width4,ColorRed");

            // Scores the close against the L1 band on each bar: 1 above the high average, -1 below
            // the low average, and 0 inside the band or exactly on an edge, since both tests are
            // strict.
            FormulaData sys1 = IF(CLOSE > HB, 1, IF(CLOSE < LB, -1, 0));
            sys1.Name = "Sys1";

            FormulaData sys2 = IF(CLOSE > HBb, 1, IF(CLOSE < LBb, -1, 0));
            sys2.Name = "Sys2";

            FormulaData sys3 = IF(CLOSE > HBc, 1, IF(CLOSE < LBc, -1, 0));
            sys3.Name = "Sys3";

            // The weights favour the fastest band, so the sum ranges from -6 to 6. For example, a
            // close above both HB and HBb but inside the L3 band gives 3*1 + 2*1 + 0 = 5.
            FormulaData TotalSys = 3 * sys1 + 2 * sys2 + sys3;
            TotalSys.Name = "TotalSys";
            TotalSys.SetAttrs("Width2,ColorBlue");

            // The previous bar's score serves as a signal line, so any change in the score
            // separates the two lines and shows up in the fills below.
            FormulaData TSR = REF(TotalSys, 1);
            TSR.Name = "TSR";
            TSR.SetAttrs("Width2,ColorRed");

            // Shades between the score and its lag only on bars where the score rose, such as from
            // 3 to 5. The next fill covers falls, and bars with no change get neither.
            FormulaData bulls = FILLRGN(TotalSys > TSR, TotalSys, TSR);
            bulls.SetAttrs("Brush#700000FF");

            FormulaData bears = FILLRGN(TotalSys < TSR, TotalSys, TSR);
            bears.SetAttrs("Brush#70800000");

            // A constant zero series serves as the baseline for the outer fills and is returned so
            // it is drawn.
            FormulaData z = (FormulaData)0;
            z.Name = "Z";
            z.SetAttrs("Width2,ColorBlack");

            // The upper and lower of the two lines on each bar, used to test both lines against
            // zero at once.
            FormulaData mx = MAX(TotalSys, TSR);
            mx.Name = "Mx";

            FormulaData mn = MIN(TotalSys, TSR);
            mn.Name = "Mn";

            SETTEXTVISIBLE(TotalSys, false);
            SETTEXTVISIBLE(TSR, false);
            SETTEXTVISIBLE(z, false);

            // Because it uses the minimum, this fill applies only when both lines are above zero,
            // and the next one, using the maximum, only when both are below. A bar where they
            // straddle or touch zero gets no baseline shading.
            FormulaData redrgn = FILLRGN(mn > z, mn, z);
            redrgn.SetAttrs("Brush#200000FF");

            FormulaData grnrgn = FILLRGN(mx < z, z, mx);
            grnrgn.SetAttrs("Brush#20800000");




            return new FormulaPackage(new FormulaData[]{TotalSys, TSR, bulls, bears, z, redrgn, grnrgn });
        }

        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }














    [UserCategory("HK")]
    public class HK_Raghee_Horner_Grab_Candles_Triple : FormulaBase
    {
        public double L1, L2, L3;

        public HK_Raghee_Horner_Grab_Candles_Triple()
        {
            AddParam("L1", "8", "0", "200", "");
            AddParam("L2", "32", "0", "200", "");
            AddParam("L3", "64", "0", "200", "");
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData HB = EMA(HIGH, L1);
            HB.Name = "HB";
            HB.SetAttrs("width2,ColorGreen");

            FormulaData CB = EMA(CLOSE, L1);
            CB.Name = "CB";
            CB.SetAttrs("width2,ColorBlue");

            FormulaData LB = EMA(LOW, L1);
            LB.Name = "LB";
            LB.SetAttrs("width2,ColorRed");

            FormulaData HBb = EMA(HIGH, L2);
            HBb.Name = "HBb";
            HBb.SetAttrs("width3,ColorGreen");

            FormulaData CBb = EMA(CLOSE, L2);
            CBb.Name = "CBb";
            CBb.SetAttrs("width3,ColorBlue");

            FormulaData LBb = EMA(LOW, L2);
            LBb.Name = "LBb";
            LBb.SetAttrs("width3,ColorRed");

            FormulaData HBc = EMA(HIGH, L3);
            HBc.Name = "HBc";
            HBc.SetAttrs("width4,ColorGreen");

            FormulaData CBc = EMA(CLOSE, L3);
            CBc.Name = "CBc";
            CBc.SetAttrs("width4,ColorBlue");

            FormulaData LBc = EMA(LOW, L3);
            LBc.Name = "LBc";
            LBc.SetAttrs("width4,ColorRed");

            // A condition of 1 holds on every bar, so the region between each length's high and
            // low average is shaded along the whole chart.
            FormulaData L1rgn = FILLRGN(1, HB, LB);
            L1rgn.SetAttrs("Brush#20008000");

            FormulaData L2rgn = FILLRGN(1, HBb, LBb);
            L2rgn.SetAttrs("Brush#20800000");

            FormulaData L3rgn = FILLRGN(1, HBc, LBc);
            L3rgn.SetAttrs("Brush#200000FF");

            // Value labels are hidden for all nine averages, while the lines themselves are still
            // returned in the package below.
            SETTEXTVISIBLE(HB, false);
            SETTEXTVISIBLE(HBb, false);

            SETTEXTVISIBLE(CB, false);
            SETTEXTVISIBLE(CBb, false);

            SETTEXTVISIBLE(LB, false);
            SETTEXTVISIBLE(LBb, false);

            SETTEXTVISIBLE(CBc, false);
            SETTEXTVISIBLE(HBc, false);
            SETTEXTVISIBLE(LBc, false);

            return new FormulaPackage(new FormulaData[]{
                HB, CB, LB,
                HBb, CBb, LBb,
                HBc, CBc, LBc,
                L1rgn, L2rgn, L3rgn
            });
        }

        public override string LongName
        {
            get
            {
                return "Price";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
