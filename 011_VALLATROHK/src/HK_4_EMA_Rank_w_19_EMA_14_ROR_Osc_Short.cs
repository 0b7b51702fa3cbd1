/*
 * Computes the same rank-and-momentum states as the neutral variant and returns one series that
 * fires where a short state begins. A rank from -5 to 5 comes from which of the listed strict
 * orderings the four price averages are in. A smoothed ROR series supplies its sign and bar-to-bar
 * direction. A short state needs a negative rank and a falling ROR line. Assigning the data
 * provider must stay first in Run, because every series after it reads bar data.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_w_19_EMA_14_ROR_Osc_Short : FormulaBase {
        /// <summary>
        /// Positional periods for SMA1..SMA4. SMA1 is compared as the first average in every
        /// ordering below, whatever value it is given.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_4_EMA_Rank_w_19_EMA_14_ROR_Osc_Short() {
            AddParam("N1", "5", "2", "200");
            AddParam("N2", "20", "4", "250");
            AddParam("N3", "60", "8", "300");
            AddParam("N4", "120", "10", "350");
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;

            // Gives equal weight to the four prices of each bar.
            FormulaData Price = (O + H + L + C) / 4; Price.Name = "Price";
            FormulaData SMA1 = EMA(Price, N1); SMA1.Name = "SMA1";
            FormulaData SMA2 = EMA(Price, N2); SMA2.Name = "SMA2";
            FormulaData SMA3 = EMA(Price, N3); SMA3.Name = "SMA3";
            FormulaData SMA4 = EMA(Price, N4); SMA4.Name = "SMA4";

            // Scores run from 5 for SMA1>SMA2>SMA3>SMA4 down through 4, 3, 2 and 1 as the ordering
            // moves away from it, with mirrored negatives for the reversed orders.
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
            // Four exclusive orderings, so P2 is either 2 or 0.
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
            // Like P4, M4 is -4 or 0 because its three orderings exclude each other.
            FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");

            // Exactly one strict ordering holds unless two averages are equal, so Total stays in
            // -5..5. Example: SMA4=12, SMA3=11, SMA2=10, SMA1=9 matches only M5 and gives -5.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");


            // Smooths the 14-bar ROR with a 19-bar EMA. Only its sign and its change from the
            // previous bar feed the states below.
            FormulaData Data1 = EMA(ROR(C, 14), 19); Data1.Name = "Data1";
            FormulaData Con1 = Data1 >= 0; Con1.Name = "Con1";
            FormulaData Con2 = Data1 < 0; Con2.Name = "Con2";
            FormulaData Con3 = Data1 > REF(Data1, 1); Con3.Name = "Con3";
            FormulaData Con4 = Data1 < REF(Data1, 1); Con4.Name = "Con4";
            FormulaData BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("Width2,ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("Width2,ColorDarkRed");
            // Parsed as (Total>0 & BullRise==1) | (Total>0 & BearRise==1), because & binds tighter
            // than |.
            FormulaData Long = Total > 0 & BullRise == 1 | Total > 0 & BearRise == 1; Long.Name = "Long"; Long.SetAttrs("Width2,ColorBlack");
            // Requires a negative rank and a Data1 lower than on the previous bar, whether Data1
            // is above or below zero.
            FormulaData Short = Total < 0 & BullFall == 1 | Total < 0 & BearFall == 1; Short.Name = "Short"; Short.SetAttrs("Width2,ColorBlack");
            // Computed but not used by Event in this variant.
            FormulaData Neutral = NOT(Long) & NOT(Short); Neutral.Name = "Neutral"; Neutral.SetAttrs("Width2,ColorBlack");
            // Short is 0 or 1, so crossing 0.5 fires on the first bar of each short run. It does
            // not fire again until Short has dropped back to 0.
            FormulaData Event = CROSSABOVE(Short, .5); Event.Name = "Event"; Event.SetAttrs("ColorRed");

            // The caller receives only Event; the other series stay inside Run.
            return new FormulaPackage(new[] { Event }, "");

        }

        public override string LongName {
            get { return "Event"; }
        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description {
            get { return ""; }
        }
    }
}
