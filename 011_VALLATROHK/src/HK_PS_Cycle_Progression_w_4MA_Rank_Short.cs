/*
 * Computes the same four-average ranking score and close-count majorities as the long variant, and
 * shades the same long and short regions. The difference is that its Event series marks where the
 * short flag turns on. A short flag needs a negative score, meaning the averages are mostly in
 * reverse order, and a majority of rising closes over the last N bars seen more recently than a
 * majority of falling ones. Every series is built in one pass inside Run.
 */
#region Using directives

using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using System.Drawing;

using ParamType = JalveVel.Edge.Scripting.FormulaParamType;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

#endregion Using directives

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Cycle_Progression_w_4MA_Rank_Short : FormulaBase
    {

        /// <summary>
        /// Look-back in bars for counting rising and falling closes.
        /// </summary>
        public double N;
        /// <summary>
        /// Periods of SMA15, SMA24, SMA32 and SMA40 respectively; only their relative order on each
        /// bar affects the score.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;


        public HK_PS_Cycle_Progression_w_4MA_Rank_Short()
        {
            AddParam("N", "5", "2", "100");
            AddParam("N1", "5", "2", "200");
            AddParam("N2", "20", "4", "250");
            AddParam("N3", "60", "8", "300");
            AddParam("N4", "120", "16", "350");
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Set before any price series or function below is evaluated.
            DataProvider = DP;
        
        // Bar mean price, e.g. O=20, H=22, L=18, C=20 gives 20.
        FormulaData Price = (O + H + L + C) / 4.0;
        Price.Name = "Price";
        FormulaData SMA15 = MA(Price, N1);
        SMA15.Name = "SMA1";
        FormulaData SMA24 = MA(Price, N2);
        SMA24.Name = "SMA2";
        FormulaData SMA32 = MA(Price, N3);
        SMA32.Name = "SMA3";
        FormulaData SMA40 = MA(Price, N4);
        SMA40.Name = "SMA4";


        // Strict comparisons throughout: each IF matches one exact order of the four averages, and
        // a tie anywhere zeroes every term.
        FormulaData P5 = IF(SMA15 > SMA24 & SMA24 > SMA32 & SMA32 > SMA40, 5, 0);
        P5.Name = "P5";
        P5.SetAttrs("Width2,PointDot,ColorGreen");
        FormulaData Con4A = IF(SMA15 > SMA24 & SMA24 > SMA40 & SMA40 > SMA32, 4, 0);
        Con4A.Name = "Con4A";
        FormulaData Con4B = IF(SMA15 > SMA32 & SMA32 > SMA24 & SMA24 > SMA40, 4, 0);
        Con4B.Name = "Con4B";
        FormulaData Con4C = IF(SMA24 > SMA15 & SMA15 > SMA32 & SMA32 > SMA40, 4, 0);
        Con4C.Name = "Con4C";
        // Because the orders are mutually exclusive, this sum is 4 or 0.
        FormulaData P4 = Con4A + Con4B + Con4C;
        P4.Name = "P4";
        P4.SetAttrs("Width2,PointDot,ColorGreen");

        FormulaData P3 = IF(SMA24 > SMA15 & SMA15 > SMA40 & SMA40 > SMA32, 3, 0);
        P3.Name = "P3";
        P3.SetAttrs("Width2,PointDot,ColorGreen");
        FormulaData Con2A = IF(SMA15 > SMA32 & SMA32 > SMA40 & SMA40 > SMA24, 2, 0);
        Con2A.Name = "Con2A";
        FormulaData Con2B = IF(SMA15 > SMA40 & SMA40 > SMA24 & SMA24 > SMA32, 2, 0);
        Con2B.Name = "Con2B";
        FormulaData Con2C = IF(SMA24 > SMA32 & SMA32 > SMA15 & SMA15 > SMA40, 2, 0);
        Con2C.Name = "Con2C";
        FormulaData Con2D = IF(SMA32 > SMA15 & SMA15 > SMA24 & SMA24 > SMA40, 2, 0);
        Con2D.Name = "Con2D";
        FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
        P2.Name = "P2";
        P2.SetAttrs("Width2,PointDot,ColorGreen");

        FormulaData Con1A = IF(SMA15 > SMA40 & SMA40 > SMA32 & SMA32 > SMA24, 1, 0);
        Con1A.Name = "Con1A";
        FormulaData Con1B = IF(SMA32 > SMA24 & SMA24 > SMA15 & SMA15 > SMA40, 1, 0);
        Con1B.Name = "Con1B";
        FormulaData P1 = Con1A + Con1B;
        P1.Name = "P1";
        P1.SetAttrs("Width2,PointDot,ColorGreen");

        // The negative terms mirror the positive ones, with M5 matching the fully reversed order.
        FormulaData M5 = IF(SMA40 > SMA32 & SMA32 > SMA24 & SMA24 > SMA15, -5, 0);
        M5.Name = "M5";
        M5.SetAttrs("Width2,PointDot,ColorRed");
        FormulaData ConM4A = IF(SMA32 > SMA40 & SMA40 > SMA24 & SMA24 > SMA15, -4, 0);
        ConM4A.Name = "ConM4A";
        FormulaData ConM4B = IF(SMA40 > SMA24 & SMA24 > SMA32 & SMA32 > SMA15, -4, 0);
        ConM4B.Name = "ConM4B";
        FormulaData ConM4C = IF(SMA40 > SMA32 & SMA32 > SMA15 & SMA15 > SMA24, -4, 0);
        ConM4C.Name = "ConM4C";
        FormulaData M4 = ConM4A + ConM4B + ConM4C;
        M4.Name = "M4";
        M4.SetAttrs("Width2,PointDot,ColorRed");

        FormulaData M3 = IF(SMA32 > SMA40 & SMA40 > SMA15 & SMA15 > SMA24, -3, 0);
        M3.Name = "M3";
        M3.SetAttrs("Width2,PointDot,ColorRed");
        FormulaData ConM2A = IF(SMA24 > SMA40 & SMA40 > SMA32 & SMA32 > SMA15, -2, 0);
        ConM2A.Name = "ConM2A";
        FormulaData ConM2B = IF(SMA32 > SMA24 & SMA24 > SMA40 & SMA40 > SMA15, -2, 0);
        ConM2B.Name = "ConM2B";
        FormulaData ConM2C = IF(SMA40 > SMA15 & SMA15 > SMA32 & SMA32 > SMA24, -2, 0);
        ConM2C.Name = "ConM2C";
        FormulaData ConM2D = IF(SMA40 > SMA24 & SMA24 > SMA15 & SMA15 > SMA32, -2, 0);
        ConM2D.Name = "ConM2D";
        FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
        M2.Name = "M2";
        M2.SetAttrs("Width2,PointDot,ColorRed");

        FormulaData ConM1A = IF(SMA24 > SMA32 & SMA32 > SMA40 & SMA40 > SMA15, -1, 0);
        ConM1A.Name = "ConM1A";
        FormulaData ConM1B = IF(SMA40 > SMA15 & SMA15 > SMA24 & SMA24 > SMA32, -1, 0);
        ConM1B.Name = "ConM1B";
        FormulaData M1 = ConM1A + ConM1B;
        M1.Name = "M1";
        M1.SetAttrs("Width2,PointDot,ColorRed");


        // Ranges from -5 to 5; the orders SMA24>SMA40>SMA15>SMA32 and SMA32>SMA15>SMA40>SMA24
        // match no term and score 0.
        FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
        Total.Name = "Total";
        Total.SetAttrs("ColorBlack");

        // Counts of rising versus falling closes over the last N bars; e.g. with N=5, 3 up and 1
        // down (one unchanged) make MoreUp true and MoreDown false.
        FormulaData MoreDown = SUM(IF(C > REF(C, 1), 1, 0), N) < SUM(IF(C < REF(C, 1), 1, 0), N);
        MoreDown.Name = "a";
        FormulaData MoreUp = SUM(IF(C > REF(C, 1), 1, 0), N) > SUM(IF(C < REF(C, 1), 1, 0), N);
        MoreUp.Name = "b";

        // The latest majority of falling closes must be nearer than the latest majority of rising
        // ones, and the ranking must be positive.
        FormulaData Long = BARSSINCE(MoreDown) < BARSSINCE(MoreUp) & Total > 0;
        Long.Name = "Long";
        Long.SetAttrs("ColorGreen");
        // e.g. MoreUp true 1 bar ago and MoreDown last true 6 bars ago with Total -4: 6 > 1 and -4
        // < 0, so Short is true.
        FormulaData Short = BARSSINCE(MoreDown) > BARSSINCE(MoreUp) & Total < 0;
        Short.Name = "Short";
        Short.SetAttrs("ColorRed");

        // Fill from 0 up to the flag value, drawn only where the flag is on.
        FormulaData P = FILLRGN(Long > 0, 0, Long);
        P.SetAttrs("Brush#50008000");

        FormulaData S = FILLRGN(Short > 0, 0, Short);
        S.SetAttrs("Brush#50800000");

        // Short holds only 0 or 1, so crossing 0.5 marks each bar where the short flag turns on.
        FormulaData Event = CROSS(Short, 0.5);
        Event.Name = "Event";

        // Only the two shaded regions and Event are returned; the other series exist only to build
        // them.
        return new FormulaPackage(new FormulaData[] { P, S, Event }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
