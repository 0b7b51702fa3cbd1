/*
 * Ranks how four moving averages of typical price are ordered on each bar, and marks the bars
 * where that rank becomes -1 from anything higher. The averages are 60-, 15- and 3-period, plus
 * the 3-period one a bar earlier, all lagged one bar. Each strict ordering of them maps to a fixed
 * score. These scores add up to a Total between -5 and 5, and a single Event series compares Total
 * with its own value on the bar before.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PLDots_Rank_Falling_M1 : FormulaBase
    {
        public HK_PLDots_Rank_Falling_M1()
        {
        }

        /// <summary>
        /// DataProvider must be assigned before H, L and C are read, because the averages below are
        /// built from it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Each average is delayed one bar with REF, so the current bar's price is not
            // included.
            FormulaData SMA4 = REF(MA((H + L + C) / 3, 60), 1);
            SMA4.Name = "SMA4";
            SMA4.SetAttrs("width2,ColorBlue");

            FormulaData SMA3 = REF(MA((H + L + C) / 3, 15), 1);
            SMA3.Name = "SMA3";
            SMA3.SetAttrs("Width2,ColorRed");

            FormulaData SMA1 = REF(MA((H + L + C) / 3, 3), 1);
            SMA1.Name = "SMA1";
            SMA1.SetAttrs("Width2,ColorLime");

            // SMA2 is SMA1 delayed once more, which is the 3-period average as of two bars back.
            FormulaData SMA2 = REF(SMA1, 1);
            SMA2.Name = "SMA2";
            SMA2.SetAttrs("Width2,ColorDarkGreen");

            // Using > rather than >= means equal averages match no pattern and add nothing to
            // Total.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";

            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";

            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";

            // Each of the three parts is a distinct ordering, so only one can fire, and P4 is 4 or
            // 0.
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";

            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";

            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";

            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";

            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";

            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";

            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // The negative scores come from the reversed orderings. M5, for example, is P5 read
            // from lowest to highest.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";

            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";

            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";

            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";

            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";

            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";

            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";

            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            // The -1 case is 2>3>4>1 or 4>1>2>3, the reverses of Con1A and Con1B.
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";

            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";

            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // Since the orderings exclude each other, Total equals the one matching score. Ties,
            // and the two unscored orderings 2>4>1>3 and 3>1>4>2, give 0.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            // The prior Total can be any value from 0 to 5, including a tie bar. For example,
            // Total=0 on the previous bar and then the order 4>1>2>3 gives -1, so Event is true. A
            // further bar at -1 is not flagged, because the prior value is no longer above -1.
            FormulaData Event = Total == -1 & REF(Total, 1) > -1;
            Event.Name = "Event";
            // The package holds only Event, with an empty second argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// The display name is the same "Event" used in HK_PLDots_Rank_Falling_4.
        /// </summary>
        public override string LongName { get { return "Event"; } }

        public override string Description { get { return ""; } }

    }
}
