/*
 * Builds a multi-window trend vote from one input series C and returns a single signal series
 * named Event. For ten windows from 4 to 40 bars, SLOPELR(C, n) is divided by C, and the result is
 * compared with MA of itself over 10 bars. BARSSINCE then turns each comparison into a Long and a
 * Short flag, depending on which side held more recently. The ten Long flags are summed into
 * Total, and Event marks where Total crosses below the fixed level 50.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v2_4_Thru_40_XB50 : FormulaBase {

        public HK_Oracle_Bands_PS_Division_v2_4_Thru_40_XB50() : base() { }

        /// <summary>
        /// DataProvider is assigned first, and every series below is built after it. The whole
        /// calculation runs on each call, with no state kept between calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;
            // Dividing the slope by C expresses it relative to the level of C. This keeps the ten
            // windows, and inputs at different price levels, on a comparable scale.
            FormulaData Var5 = (SLOPELR(C, 4) / C); Var5.Name = "Var5";
            // A5 and B5 use strict comparisons, so they never hold on the same bar. On a bar where
            // Var5 exactly equals MA(Var5, 10), neither holds.
            FormulaData A5 = (Var5 > MA(Var5, 10)); A5.Name = "A5";
            FormulaData B5 = (Var5 < MA(Var5, 10)); B5.Name = "B5";
            // Long5 is 1 when A5 held more recently than B5. For example, if A5 last held 2 bars
            // ago and B5 held 7 bars ago, then 2 < 7 gives Long5 = 1 and Short5 = 0. When the two
            // counts are equal, both flags are 0.
            FormulaData Long5 = ((BARSSINCE(A5) < BARSSINCE(B5))); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            FormulaData Short5 = ((BARSSINCE(A5) > BARSSINCE(B5))); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
            // The same five-step block repeats for each suffix, using a window of suffix × 4 / 5.
            // Var10 through Var50 therefore use windows 8, 12, … 40, while the MA length stays at
            // 10 throughout.
            FormulaData Var10 = (SLOPELR(C, 8) / C); Var10.Name = "Var10";
            FormulaData A10 = (Var10 > MA(Var10, 10)); A10.Name = "A10";
            FormulaData B10 = (Var10 < MA(Var10, 10)); B10.Name = "B10";
            FormulaData Long10 = ((BARSSINCE(A10) < BARSSINCE(B10))); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = ((BARSSINCE(A10) > BARSSINCE(B10))); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
            FormulaData Var15 = (SLOPELR(C, 12) / C); Var15.Name = "Var15";
            FormulaData A15 = (Var15 > MA(Var15, 10)); A15.Name = "A15";
            FormulaData B15 = (Var15 < MA(Var15, 10)); B15.Name = "B15";
            FormulaData Long15 = ((BARSSINCE(A15) < BARSSINCE(B15))); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = ((BARSSINCE(A15) > BARSSINCE(B15))); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
            FormulaData Var20 = (SLOPELR(C, 16) / C); Var20.Name = "Var20";
            FormulaData A20 = (Var20 > MA(Var20, 10)); A20.Name = "A20";
            FormulaData B20 = (Var20 < MA(Var20, 10)); B20.Name = "B20";
            FormulaData Long20 = ((BARSSINCE(A20) < BARSSINCE(B20))); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = ((BARSSINCE(A20) > BARSSINCE(B20))); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
            FormulaData Var25 = (SLOPELR(C, 20) / C); Var25.Name = "Var25";
            FormulaData A25 = (Var25 > MA(Var25, 10)); A25.Name = "A25";
            FormulaData B25 = (Var25 < MA(Var25, 10)); B25.Name = "B25";
            FormulaData Long25 = ((BARSSINCE(A25) < BARSSINCE(B25))); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = ((BARSSINCE(A25) > BARSSINCE(B25))); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
            FormulaData Var30 = (SLOPELR(C, 24) / C); Var30.Name = "Var30";
            FormulaData A30 = (Var30 > MA(Var30, 10)); A30.Name = "A30";
            FormulaData B30 = (Var30 < MA(Var30, 10)); B30.Name = "B30";
            FormulaData Long30 = ((BARSSINCE(A30) < BARSSINCE(B30))); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = ((BARSSINCE(A30) > BARSSINCE(B30))); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
            FormulaData Var35 = (SLOPELR(C, 28) / C); Var35.Name = "Var35";
            FormulaData A35 = (Var35 > MA(Var35, 10)); A35.Name = "A35";
            FormulaData B35 = (Var35 < MA(Var35, 10)); B35.Name = "B35";
            FormulaData Long35 = ((BARSSINCE(A35) < BARSSINCE(B35))); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = ((BARSSINCE(A35) > BARSSINCE(B35))); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
            FormulaData Var40 = (SLOPELR(C, 32) / C); Var40.Name = "Var40";
            FormulaData A40 = (Var40 > MA(Var40, 10)); A40.Name = "A40";
            FormulaData B40 = (Var40 < MA(Var40, 10)); B40.Name = "B40";
            FormulaData Long40 = ((BARSSINCE(A40) < BARSSINCE(B40))); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = ((BARSSINCE(A40) > BARSSINCE(B40))); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
            FormulaData Var45 = (SLOPELR(C, 36) / C); Var45.Name = "Var45";
            FormulaData A45 = (Var45 > MA(Var45, 10)); A45.Name = "A45";
            FormulaData B45 = (Var45 < MA(Var45, 10)); B45.Name = "B45";
            FormulaData Long45 = ((BARSSINCE(A45) < BARSSINCE(B45))); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = ((BARSSINCE(A45) > BARSSINCE(B45))); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
            FormulaData Var50 = (SLOPELR(C, 40) / C); Var50.Name = "Var50";
            FormulaData A50 = (Var50 > MA(Var50, 10)); A50.Name = "A50";
            FormulaData B50 = (Var50 < MA(Var50, 10)); B50.Name = "B50";
            FormulaData Long50 = ((BARSSINCE(A50) < BARSSINCE(B50))); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = ((BARSSINCE(A50) > BARSSINCE(B50))); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
            // Only the Long flags enter Total, and Short5 through Short50 play no part in it. Each
            // flag adds 10, so Total ranges from 0 to 100 in steps of 10. For example, seven Long
            // flags set gives 70.
            FormulaData Total = ((Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = (MA(Total, 3)); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Event is the 50-level cross. For example, Total at 60 on one bar and 40 on the next
            // marks a cross below 50, meaning the Long votes fell from six windows to four.
            FormulaData Event = (CROSSBELOW(Total, 50)); Event.Name = "Event"; Event.SetAttrs("ColorRed");
            // The package carries Event only, together with an empty string. The other named
            // series are computed along the way but not returned.
            return new FormulaPackage(new FormulaData[]{Event},"");
        }

        /// <summary>
        /// LongName returns the same text as the returned series' Name.
        /// </summary>
        public override string LongName {
            get {
                return "Event";
            }
        }

        public override string Description {
            get {
                return "";
            }
        }
    }
}
