/*
 * Ranks, on every bar, the order of four moving averages of the mean of open, high, low and close,
 * and marks the bar where that rank climbs to -3 from lower values. Run computes the price,
 * averages over N1 to N4, one signed score per ordering, and the sum Total. From Total it derives
 * Event, which is the only series it returns. Every scoring condition pins down a strict order of
 * all four averages, so no two can hold together and Total takes one value from -5 to 5.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("HK")]
    public class HK_4_MA_Rank_Rising_M3 : FormulaBase
    {
        /// <summary>
        /// Periods for SMA1 to SMA4. The sign of the score reads as short over long only if N1 &lt;
        /// N2 &lt; N3 &lt; N4, as with the first values 5, 20, 60 and 120 given to AddParam.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_4_MA_Rank_Rising_M3()
        {
            base.AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
            base.AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);
            base.AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);
            base.AddParam("N4", "120", "10", "350", "", FormulaParamType.Integer);
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is formed from O, H, L and C.
            base.DataProvider = DP;

            // For a bar with O=20, H=24, L=18 and C=22, the price is 84 / 4 = 21.
            var DP_Price = (O + H + L + C) / 4.0;
            DP_Price.Name = "Price";
            var SMA1 = MA(DP_Price, N1);
            SMA1.Name = "SMA1";
            var SMA2 = MA(DP_Price, N2);
            SMA2.Name = "SMA2";
            var SMA3 = MA(DP_Price, N3);
            SMA3.Name = "SMA3";
            var SMA4 = MA(DP_Price, N4);
            SMA4.Name = "SMA4";

            // Strict comparisons mean a tie between any two averages fails this and every other
            // ordering, leaving Total at 0.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5.0, 0.0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            // Each of these orderings swaps one neighbouring pair in the full stack. They cannot
            // hold together, so P4 is 4 or 0.
            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4.0, 0.0);
            Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4.0, 0.0);
            Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4.0, 0.0);
            Con4C.Name = "Con4C";
            var P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3.0, 0.0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            // These four orderings are mutually exclusive as well, so their sum P2 is 2 or 0.
            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2.0, 0.0);
            Con2A.Name = "Con2A";
            var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2.0, 0.0);
            Con2B.Name = "Con2B";
            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2.0, 0.0);
            Con2C.Name = "Con2C";
            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2.0, 0.0);
            Con2D.Name = "Con2D";
            var P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1.0, 0.0);
            Con1A.Name = "Con1A";
            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1.0, 0.0);
            Con1B.Name = "Con1B";
            var P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            //M
            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5.0, 0.0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            // Each negative ordering reverses the one carrying the same positive score; for
            // example, SMA4 > SMA2 > SMA3 > SMA1 reverses SMA1 > SMA3 > SMA2 > SMA4. Reversing the
            // order of the averages therefore negates Total.
            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4.0, 0.0);
            ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4.0, 0.0);
            ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4.0, 0.0); ;
            ConM4C.Name = "ConM4C";
            var M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3.0, 0.0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2.0, 0.0);
            ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2.0, 0.0);
            ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2.0, 0.0);
            ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2.0, 0.0);
            ConM2D.Name = "ConM2D";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1.0, 0.0); //SMA2 > SMA3 > SMA4 > SMA1
            ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1.0, 0.0);
            ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // Total is the one score whose ordering matched. SMA2 > SMA4 > SMA1 > SMA3 and SMA3 >
            // SMA1 > SMA4 > SMA2 have no condition, so they score 0 as ties do.
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            // With REF(Total, 1) as the prior bar's Total, this is true for -5 or -4 followed by
            // -3. It is false for -3 after -3, or -3 after -2.
            var Event = Total == -3 & REF(Total, 1) < -3;
            Event.Name = "Event";
            
            

            // Event alone is returned; the other named series exist only to build it.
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
