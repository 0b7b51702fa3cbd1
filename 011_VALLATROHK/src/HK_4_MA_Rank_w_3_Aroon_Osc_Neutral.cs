/*
 * Scores the strict ordering of four moving averages of the average bar price into Total (-5..5),
 * and sums +1/-1 votes from Aroon up-minus-down oscillators of lengths 3, 8 and 13 into Z. Long
 * and Short require Total and Z to share a sign. Neutral covers every other bar, and the returned
 * Event marks the bar where Neutral begins.
 */
using VALLATRO;
    
// Namespace prevents conflict with user editable formulas
namespace VALLATRO.HK
{
    // @@Long:Run@@

    using JalveVel.Edge;
    using JalveVel.Edge.Scripting.DataProvider;
    using JalveVel.Edge.Scripting;

    [UserCategory("HK")]
    public class HK_4_MA_Rank_w_3_Aroon_Osc_Neutral : FormulaBase
    {
        /// <summary>
        /// Run uses these as averaging lengths. They are declared double but registered below as
        /// integer parameters under the same names.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_4_MA_Rank_w_3_Aroon_Osc_Neutral()
        {
            // The lengths are registered as integers in increasing order, so SMA1 is the fastest
            // average and SMA4 the slowest.
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Int);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Int);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Int);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Int);
        }
    
        public override FormulaPackage Run(IDataProvider DP)
        {
            // This is set before O, H, L and C are read on the next line.
            DataProvider = DP;

            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";
            // With the first listed lengths, SMA1 averages the last 5 prices and SMA4 the last
            // 120.
            FormulaData SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";
            
            // With SMA1=10, SMA2=9, SMA3=8 and SMA4=7, only this test matches, so Total becomes 5.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");

            // Several orderings share a score, so P4, P2, P1 and their negative counterparts add
            // up their tests. At most one test is non-zero on any bar, because the orderings
            // exclude one another.
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");

            // Total is 0 on ties between any two averages and for the two orderings with no test:
            // SMA2 > SMA4 > SMA1 > SMA3 and SMA3 > SMA1 > SMA4 > SMA2.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");

            FormulaData Osc1 = FML("Aroon(3)[UP]") - FML("Aroon(3)[DOWN]"); Osc1.Name = "Osc1";
            FormulaData Osc2 = FML("Aroon(8)[UP]") - FML("Aroon(8)[DOWN]"); Osc2.Name = "Osc2";
            FormulaData Osc3 = FML("Aroon(13)[UP]") - FML("Aroon(13)[DOWN]"); Osc3.Name = "Osc3";

            // A zero reading votes -1, so Z is always odd (-3, -1, 1 or 3) and cannot sit at 0.
            FormulaData Con1 = IF(Osc1>0, 1, -1); Con1.Name = "Con1";
            FormulaData Con2 = IF(Osc2>0, 1, -1); Con2.Name = "Con2";
            FormulaData Con3 = IF(Osc3>0, 1, -1); Con3.Name = "Con3";

            FormulaData Z = Con1 + Con2 + Con3; Z.Name = "Z";Z.SetAttrs("Colorstick");

            FormulaData Long = Total > 0 & Z > 0; Long.Name = "Long";Long.SetAttrs("Width2,ColorBlack");
            FormulaData Short = Total < 0 & Z < 0; Short.Name = "Short";Short.SetAttrs("Width2,ColorBlack");
            // Neutral holds when Total is 0, or when Total and Z point in opposite directions,
            // such as Total = -2 with Z = 1.
            FormulaData Neutral = NOT(Long)&NOT(Short);Neutral.Name = "Neutral";Neutral.SetAttrs("Width2,ColorBlack");

            // Neutral is 0 or 1, so the 0.5 cross marks the first bar of each neutral stretch. A
            // move straight from Long to Short never fires it.
            FormulaData Event = CROSSABOVE(Neutral, 0.5);
            Event.Name = "Event"; Event.SetAttrs("ColorBlue");

            return new FormulaPackage(Event,"");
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
