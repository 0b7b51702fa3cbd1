/*
 * Scores each bar by the order of four exponential averages of the per-bar mean of O, H, L and C.
 * It then flags bars where that score climbs to exactly -1 from a lower value. Run builds the
 * averages and tests twenty-two strict orderings, each worth a fixed score from +5 down to -5, and
 * adds them into Total. No two orderings can hold at once, so Total carries at most one nonzero
 * term per bar. Event is the only series Run returns.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

using System;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_4_EMA_Rank_Rising_M1 : FormulaBase
    {
        /// <summary>
        /// Run reads these as the average lengths: N1 feeds SMA1, N2 feeds SMA2, N3 feeds SMA3 and
        /// N4 feeds SMA4.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        
        /// <summary>
        /// Registers one parameter per field, each under the same name as the field it pairs with.
        /// </summary>
        public HK_4_EMA_Rank_Rising_M1()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Double);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Double);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Double);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Double);
        }
        
        /// <summary>
        /// The steps depend on each other in order: every score series reads the four averages,
        /// Total reads every score series, and Event reads Total.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Plain mean of the four series on each bar; for example, 10, 12, 9 and 11 give 10.5.
            FormulaData Price = (O + H + L + C) / 4.0;
            Price.Name = "Price";

            // Despite the SMA prefix, all four are exponential averages of Price.
            FormulaData SMA1 = EMA(Price, N1);
            SMA1.Name= "SMA1";

            FormulaData SMA2 = EMA(Price, N2);
            SMA2.Name = "SMA2";

            FormulaData SMA3 = EMA(Price, N3);
            SMA3.Name = "SMA3";

            FormulaData SMA4 = EMA(Price, N4);
            SMA4.Name = "SMA4";

            // ------------------------------------------------------------------
            // P5 - Rank 1234
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5.0, 0.0);
            // Every comparison is strict, so a tie between any two compared averages fails the
            // chain and leaves 0.
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            // Each Con term tests one complete ordering of the four averages and yields its score
            // or 0.
            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4.0, 0.0);
            Con4A.Name = "Con4A";

            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4.0, 0.0);
            Con4B.Name = "Con4B";

            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4.0, 0.0);
            Con4C.Name = "Con4C";

            // A bar can match only one ordering, so P4 is 4 or 0, never 8 or 12; the same holds
            // for every summed group below.
            var P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            // ------------------------------------------------------------------
            // P3

            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3.0, 0.0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            // ------------------------------------------------------------------
            // P2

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

            // ------------------------------------------------------------------
            // P1

            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1.0, 0.0); ;
            Con1A.Name = "Con1A";

            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1.0, 0.0); ;
            Con1B.Name = "Con1B";

            var P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // ------------------------------------------------------------------
            // M5

            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5.0, 0.0);
            // The mirror of P5: the fully reversed chain scores -5.
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            // ------------------------------------------------------------------
            // M4

            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4.0, 0.0);
            ConM4A.Name = "ConM4A";

            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4.0, 0.0);
            ConM4B.Name = "ConM4B";

            var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4.0, 0.0);
            ConM4C.Name = "ConM4C";

            var M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            // ------------------------------------------------------------------
            // M3

            var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3.0, 0.0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            // ------------------------------------------------------------------
            // M2
            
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

            // ------------------------------------------------------------------
            // M1
            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1.0, 0.0);
            ConM1A.Name = "ConM1A";

            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1.0, 0.0);
            ConM1B.Name = "ConM1B";

            var M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // ------------------------------------------------------------------
            //  Result

            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            // Only twenty-two of the twenty-four orderings are scored. SMA2 > SMA4 > SMA1 > SMA3,
            // SMA3 > SMA1 > SMA4 > SMA2 and any tie leave Total at 0, so Total is always a single
            // value from -5 to 5.
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            // ------------------------------------------------------------------

            var Event = (Total == -1) & (REF(Total, 1) < -1);
            // Fires on a bar whose Total is exactly -1 when the bar before scored -2 to -5. For
            // example, averages SMA1..SMA4 of 10, 12, 13, 11 match ConM2B for -2. If the next bar
            // has 10, 13, 12.5, 11, it matches ConM1A for -1, so Event is true. Moving to -1 from
            // 0 or a positive score does not fire, and neither does staying at -1.
            Event.Name = "Event";

            // Only Event goes into the returned package; the score series stay inside Run.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
