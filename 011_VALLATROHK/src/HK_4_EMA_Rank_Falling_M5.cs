/*
 * Scores how four averaged price series are ordered on each bar and flags bars where that score is
 * at its lowest. Run builds PP from O, H, L and C and passes it to MA with the periods N1 to N4.
 * It then tests the four results against fixed strict orderings, each of which carries a signed
 * score. The scores are summed into Total, and only the Event series derived from Total is
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using Float = System.Single;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_Falling_M5 : FormulaBase
    {
        public double N1 = 0;
        public double N2 = 0;
        public double N3 = 0;
        public double N4 = 0;
        /// <summary>
        /// Registers one parameter per field with a default and an allowed range, for example N2
        /// defaults to 20 within 4 to 250.
        /// </summary>
        public HK_4_EMA_Rank_Falling_M5()
        {
            AddParam("N1", "5", Fr: "2", To: "200", Incremental: "");
            AddParam("N2", "20", Fr: "4", To: "250", Incremental: "");
            AddParam("N3", "60", Fr: "8", To: "300", Incremental: "");
            AddParam("N4", "120", Fr: "10", To: "350", Incremental: "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            // PP is the mean of the four inputs, for example 10, 12, 8 and 11 give 41 / 4 = 10.25.
            FormulaData PP = (this.O + this.H + this.L + this.C) / 4; PP.Name = "Price";
            FormulaData SMA1 = MA(PP, N1); SMA1.Name = "SMA1";
            FormulaData SMA2 = MA(PP, N2); SMA2.Name = "SMA2";
            FormulaData SMA3 = MA(PP, N3); SMA3.Name = "SMA3";
            FormulaData SMA4 = MA(PP, N4); SMA4.Name = "SMA4";

            // All tests use strict comparisons, so the orderings exclude each other, and a bar
            // where any two series are equal matches none of them. Positive scores go to orderings
            // led by SMA1 or SMA2 ranking high, with 5 only for SMA1 > SMA2 > SMA3 > SMA4.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");

            // Each negative test is the exact reverse of a positive one and carries the opposite
            // score. For example, SMA1 > SMA2 > SMA4 > SMA3 scores 4, and SMA3 > SMA4 > SMA2 >
            // SMA1 scores -4.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
            FormulaData ConTotalM4 = ConM4A + ConM4B + ConM4C; ConTotalM4.Name = "M4"; ConTotalM4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            FormulaData ConTotalM2 = ConM2A + ConM2B + ConM2C + ConM2D; ConTotalM2.Name = "M2"; ConTotalM2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            FormulaData ConTotalM1 = ConM1A + ConM1B; ConTotalM1.Name = "M1"; ConTotalM1.SetAttrs("Width2,PointDot,ColorRed");

            // At most one test matches per bar, so Total lies between -5 and 5. The tests cover 22
            // of the 24 possible orderings. SMA2 > SMA4 > SMA1 > SMA3, SMA3 > SMA1 > SMA4 > SMA2
            // and any tie all leave Total at 0.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + ConTotalM4 + M3 + ConTotalM2 + ConTotalM1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");

            // Event holds only where Total equals -5 while REF(Total, 1) is above -5, meaning that
            // value is any score from -4 to 5.
            FormulaData Event = Total == -5 & REF(Total, 1) > -5; Event.Name = "Event";

            // Only Event goes into the returned package, and the other named series serve as
            // intermediate values for it.
            return new FormulaPackage(new FormulaData[] { Event
            }
            , ""
            );
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
