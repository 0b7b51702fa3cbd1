/*
 * Turns the order of four averages of Price into a score from -5 to +5, confirms it with the
 * 8-point MA of C against that of O, and returns only Event, a downward crossing of the combined
 * state Sys through 0.5. Run does all the work in one pass from Price to Event; the constructor
 * only registers the four periods, and no state is kept between calls.
 */
using JalveVel.Edge;

namespace VALLATRO.HK
{ 
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_w_8OC_Long_Exit : JalveVel.Edge.Scripting.FormulaBase
    {        
        /// <summary>
        /// Periods for SMA1–SMA4; the names match those given to AddParam. The score depends only
        /// on the index order 1 to 4, not on which period is longest.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_4_EMA_Rank_w_8OC_Long_Exit()
        {
            AddParam("N1", "5", "2", "200");
            AddParam("N2", "20", "4", "250");
            AddParam("N3", "60", "8", "300");
            AddParam("N4", "120", "10", "350");
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // Price is the mean of the series O, H, L and C, and every average below is taken from
            // it.
            var Price = (O + H + L + C) / 4;
            Price.Name = "Price";
            // SMA1–SMA4 are all built with EMA over N1–N4.
            var SMA1 = EMA(Price, N1);
            SMA1.Name = "SMA1";
            var SMA2 = EMA(Price, N2);
            SMA2.Name = "SMA2";
            var SMA3 = EMA(Price, N3);
            SMA3.Name = "SMA3";
            var SMA4 = EMA(Price, N4);
            SMA4.Name = "SMA4";

            // Every strict ordering of SMA1–SMA4 scores 5 minus half the sum of squared gaps
            // between each average's rank and its index. For example, SMA2>SMA1>SMA4>SMA3 puts
            // each one place off, giving a sum of 4 and a score of 3, which is P3. Two orderings,
            // SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2, have a sum of 10 and so match no
            // condition.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & 
                        SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & 
                           SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & 
                           SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 &
                           SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            var P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & 
                        SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & 
                           SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";
            var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 &
                           SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";
            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 &
                           SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";
            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 &
                           SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";
            var P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & 
                           SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";
            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 &
                           SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";
            var P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // The negative terms mirror the positive ones: reversing an ordering negates its
            // score, so SMA4>SMA3>SMA2>SMA1 gives -5.
            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & 
                        SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 &
                            SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & 
                            SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 &
                            SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";
            var M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & 
                        SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & 
                            SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 &
                            SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 &
                            SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 &
                            SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 &
                            SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 &
                            SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // The conditions exclude one another, so at most one term is nonzero and Total stays
            // within -5..5. All comparisons are strict, so a tie between any two averages leaves
            // Total at 0.
            var Total = P5 + P4 + P3 + P2 + P1 +
                        M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            var A = MA(C, 8);
            A.Name = "A";
            var B = MA(O, 8);
            B.Name = "B";

            // Sys is 1 or -1 only when the sign of Total and the A/B comparison agree. For
            // example, Total 4 with A > B gives 1, but Total 4 with A < B gives 0.
            var Sys = IF(Total > 0 & A > B, 1,
                      IF(Total < 0 & A < B, -1, 0));
            Sys.Name = "Sys";
            Sys.SetAttrs("ColorBlack");

            // Sys holds only 1, 0 or -1, so the level 0.5 lies between 1 and the other two values.
            // Only a move from 1 to 0 or to -1 passes it going down; a move from 0 to -1 never
            // does.
            var Event = CROSSBELOW(Sys,0.5);
            Event.Name = "Event";

            // Event is the only series placed in the package.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { Event }, "");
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
