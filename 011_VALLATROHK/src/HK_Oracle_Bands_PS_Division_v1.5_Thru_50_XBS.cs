/*
 * Counts how many of ten lookback lengths agree on one direction, and emits a single signal series
 * when that count drops below its own smoothed line. For each length from 5 to 50, in steps of 5,
 * SLOPELR of C over that length is divided by C and compared with MA of itself over 5 bars.
 * BARSSINCE then ranks the latest "above" bar against the latest "below" bar to give a Long flag
 * for that length. The ten flags are summed and scaled by 10 into Total, and TotalA is MA(Total,
 * 3). Event marks where Total crosses below TotalA and is the only returned series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_PS_Division_v1_5_Thru_50_XBS : FormulaBase
    {
        public HK_Oracle_Bands_PS_Division_v1_5_Thru_50_XBS()
        {
        }

        /// <summary>
        /// Run keeps no state in fields. Every series is rebuilt from DP on each call, and the
        /// result is a package holding only Event.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // DataProvider is set before C or any series function is used, so every series below
            // is built after DP is in place. Moving this line lower would run those calls before
            // the assignment.
            DataProvider = DP;
            /*  PLR UPTREND/DOWNTREND INDICATOR.        */
            /*  BARSSINCE FUNCTION WILL WORK AS A       */
            /*  ENTRY TRIGGER.                          */
            FormulaData Var5 = SLOPELR(C, 5) / C;
            Var5.Name = "Var5";

            // A5 and B5 are both strict. On a bar where Var5 equals MA(Var5, 5), neither holds, so
            // B5 is not simply the negation of A5.
            FormulaData A5 = (Var5 > MA(Var5, 5));
            A5.Name = "A5";

            FormulaData B5 = (Var5 < MA(Var5, 5));
            B5.Name = "B5";
            // Long5 holds where BARSSINCE(A5) is below BARSSINCE(B5). With counts of 3 and 8, 3 <
            // 8, so Long5 holds. With equal counts, Long5 and Short5 are both false.
            FormulaData Long5 = (BARSSINCE(A5) < BARSSINCE(B5));
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // Short5 is the reverse test and is styled red. Only the Long flags are summed into
            // Total.
            FormulaData Short5 = (BARSSINCE(A5) > BARSSINCE(B5));
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // The same block repeats for lengths 10 through 50. Only the SLOPELR length changes;
            // every block smooths with MA over 5, and each block's constants are independent of
            // the others.
            FormulaData Var10 = SLOPELR(C, 10) / C;
            Var10.Name = "Var10";

            FormulaData A10 = (Var10 > MA(Var10, 5));
            A10.Name = "A10";

            FormulaData B10 = (Var10 < MA(Var10, 5));
            B10.Name = "B10";
            FormulaData Long10 = (BARSSINCE(A10) < BARSSINCE(B10));
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = (BARSSINCE(A10) > BARSSINCE(B10));
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            FormulaData Var15 = SLOPELR(C, 15) / C;
            Var15.Name = "Var15";

            FormulaData A15 = (Var15 > MA(Var15, 5));
            A15.Name = "A15";

            FormulaData B15 = (Var15 < MA(Var15, 5));
            B15.Name = "B15";
            FormulaData Long15 = (BARSSINCE(A15) < BARSSINCE(B15));
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = (BARSSINCE(A15) > BARSSINCE(B15));
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            FormulaData Var20 = SLOPELR(C, 20) / C;
            Var20.Name = "Var20";

            FormulaData A20 = (Var20 > MA(Var20, 5));
            A20.Name = "A20";

            FormulaData B20 = (Var20 < MA(Var20, 5));
            B20.Name = "B20";
            FormulaData Long20 = (BARSSINCE(A20) < BARSSINCE(B20));
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = (BARSSINCE(A20) > BARSSINCE(B20));
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            FormulaData Var25 = SLOPELR(C, 25) / C;
            Var25.Name = "Var25";

            FormulaData A25 = (Var25 > MA(Var25, 5));
            A25.Name = "A25";

            FormulaData B25 = (Var25 < MA(Var25, 5));
            B25.Name = "B25";
            FormulaData Long25 = (BARSSINCE(A25) < BARSSINCE(B25));
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = (BARSSINCE(A25) > BARSSINCE(B25));
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            FormulaData Var30 = SLOPELR(C, 30) / C;
            Var30.Name = "Var30";

            FormulaData A30 = (Var30 > MA(Var30, 5));
            A30.Name = "A30";

            FormulaData B30 = (Var30 < MA(Var30, 5));
            B30.Name = "B30";
            FormulaData Long30 = (BARSSINCE(A30) < BARSSINCE(B30));
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = (BARSSINCE(A30) > BARSSINCE(B30));
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            FormulaData Var35 = SLOPELR(C, 35) / C;
            Var35.Name = "Var35";

            FormulaData A35 = (Var35 > MA(Var35, 5));
            A35.Name = "A35";

            FormulaData B35 = (Var35 < MA(Var35, 5));
            B35.Name = "B35";
            FormulaData Long35 = (BARSSINCE(A35) < BARSSINCE(B35));
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = (BARSSINCE(A35) > BARSSINCE(B35));
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            FormulaData Var40 = SLOPELR(C, 40) / C;
            Var40.Name = "Var40";

            FormulaData A40 = (Var40 > MA(Var40, 5));
            A40.Name = "A40";

            FormulaData B40 = (Var40 < MA(Var40, 5));
            B40.Name = "B40";
            FormulaData Long40 = (BARSSINCE(A40) < BARSSINCE(B40));
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = (BARSSINCE(A40) > BARSSINCE(B40));
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            FormulaData Var45 = SLOPELR(C, 45) / C;
            Var45.Name = "Var45";

            FormulaData A45 = (Var45 > MA(Var45, 5));
            A45.Name = "A45";

            FormulaData B45 = (Var45 < MA(Var45, 5));
            B45.Name = "B45";
            FormulaData Long45 = (BARSSINCE(A45) < BARSSINCE(B45));
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = (BARSSINCE(A45) > BARSSINCE(B45));
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            FormulaData Var50 = SLOPELR(C, 50) / C;
            Var50.Name = "Var50";

            FormulaData A50 = (Var50 > MA(Var50, 5));
            A50.Name = "A50";

            FormulaData B50 = (Var50 < MA(Var50, 5));
            B50.Name = "B50";
            FormulaData Long50 = (BARSSINCE(A50) < BARSSINCE(B50));
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = (BARSSINCE(A50) > BARSSINCE(B50));
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // Total is the sum of the ten Long flags times 10. If each flag is 1 where it holds
            // and 0 elsewhere, Total ranges from 0 to 100, and four holding flags give 40. Adding
            // or removing a block shifts that range by 10 per block.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) *
                (FormulaData)10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is MA(Total, 3). Unlike a fixed level, it moves with Total, so Event depends
            // on the recent path of Total and not on a single threshold.
            FormulaData TotalA = (MA(Total, 3));
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // CROSSBELOW compares Total against TotalA. Suppose one bar has Total 60 and TotalA
            // 55, and the next has Total 40 and TotalA 50. Total has then moved from above its
            // smoothed line to below it.
            FormulaData Event = (CROSSBELOW(Total, TotalA));
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            // Only Event is returned, with an empty string as the second argument. Total, TotalA
            // and the per-length series are not part of the package.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// LongName matches the Name given to the returned Event series.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        /// <summary>
        /// Description is empty.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
