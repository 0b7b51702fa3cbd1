/*
 * Flags the bars where a ranking score for four exponential moving averages falls to exactly 1
 * from a higher value on the bar before. Run averages open, high, low and close into one price and
 * takes its EMA over the periods N1 to N4. It then scores each bar by which strict ordering of the
 * four averages holds. Score constants run from 5 down to -5, and the per-bar score is named
 * Total. Only the Event series, which compares Total with its previous bar, goes back in the
 * package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_Falling_1 : FormulaBase
    {
        /// <summary>
        /// The periods for SMA1 to SMA4, in that order; Run reads these fields, but the shown code
        /// never assigns them.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        /// <summary>
        /// Registers four integer parameters whose names match the fields; the second arguments 5,
        /// 20, 60 and 120 rise, so N1 is the shortest of them.
        /// </summary>
        public HK_4_EMA_Rank_Falling_1()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Int);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Int);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Int);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Int);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // Typical price per bar, e.g. O=10, H=12, L=9, C=11 gives 42/4 = 10.5.
            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";
            FormulaData SMA1 = EMA(Price, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = EMA(Price, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = EMA(Price, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = EMA(Price, N4);
            SMA4.Name = "SMA4";
            // Each IF test is per bar and checks one full strict ordering of the four averages;
            // any tie fails every test and scores 0.
            FormulaData PW = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            PW.Name = "P5"; PW.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData PX1 = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            PX1.Name = "Con4A";
            FormulaData PX2 = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            PX2.Name = "Con4B";
            FormulaData PX3 = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            PX3.Name = "Con4C";
            // Con4A, Con4B and Con4C are different orderings, so at most one is true on a bar and
            // P4 is 4 or 0, never 8 or 12.
            FormulaData PX = PX1 + PX2 + PX3;
            PX.Name = "P4"; PX.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData PY = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            PY.Name = "P3"; PY.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData PZ1 = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            PZ1.Name = "Con2A";
            FormulaData PZ2 = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            PZ2.Name = "Con2B";
            FormulaData PZ3 = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            PZ3.Name = "Con2C";
            FormulaData PZ4 = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            PZ4.Name = "Con2D";
            FormulaData PZ = PZ1 + PZ2 + PZ3 + PZ4;
            PZ.Name = "P2"; PZ.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData PZZ1 = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            PZZ1.Name = "Con1A";
            FormulaData PZZ2 = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            PZZ2.Name = "Con1B";
            FormulaData PZZ = PZZ1 + PZZ2;
            PZZ.Name = "P1"; PZZ.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData NW = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            NW.Name = "M5"; NW.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData NX1 = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            NX1.Name = "ConM4A";
            FormulaData NX2 = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            NX2.Name = "ConM4B";
            FormulaData NX3 = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            NX3.Name = "ConM4C";
            FormulaData NX = NX1 + NX2 + NX3;
            NX.Name = "M4"; NX.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData NY = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            NY.Name = "M3"; NY.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData NZ1 = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            NZ1.Name = "ConM2A";
            FormulaData NZ2 = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            NZ2.Name = "ConM2B";
            FormulaData NZ3 = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            NZ3.Name = "ConM2C";
            FormulaData NZ4 = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            NZ4.Name = "ConM2D";
            FormulaData NZ = NZ1 + NZ2 + NZ3 + NZ4;
            NZ.Name = "M2"; NZ.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData NZZ1 = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            NZZ1.Name = "ConM1A";
            FormulaData NZZ2 = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            NZZ2.Name = "ConM1B";
            FormulaData NZZ = NZZ1 + NZZ2;
            NZZ.Name = "M1"; NZZ.SetAttrs("Width2,PointDot,ColorRed");
            // The 22 tests cover distinct orderings, so Total is just the one matching constant.
            // The orderings SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 have no test and give 0.
            // Example: SMA1..SMA4 = 10, 12, 11, 9 matches Con2C, so Total is 2.
            FormulaData PLTT = PW + PX + PY + PZ + PZZ + NW + NX + NY + NZ + NZZ;
            PLTT.Name = "Total"; PLTT.SetAttrs("ColorBlack");

            // True when Total is exactly 1 and the prior bar's Total was 2 to 5. A step from 2 to
            // 1 fires; steps from 0 or -3 to 1, or a bar that stays at 1, do not.
            FormulaData Event = PLTT == 1 & REF(PLTT, 1) > 1;
            Event.Name = "Event";

            // Only Event is packaged; the other named series are built and given display
            // attributes, but they are not returned.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
