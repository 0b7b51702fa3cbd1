/*
 * Scores how four moving averages of the bar's mean price are stacked, and pairs that score with
 * the most recent of two candle patterns to mark long and short stretches. Run builds every series
 * in one pass from the data provider it receives. N1–N4 set the periods of SMA1–SMA4. Strict
 * orderings of those averages add up into Total, and patterns a and b decide direction. Only the
 * two fill regions and the bars where Long switches on are returned, so every other series here
 * exists only to build them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_2_w_4MA_Rank_Long : FormulaBase {
        /// <summary>
        /// Periods for SMA1 to SMA4. The scoring treats SMA1 on top and SMA4 at the bottom as most
        /// bullish, so it relies on N1 &lt; N2 &lt; N3 &lt; N4, as the first values 5, 20, 60 and
        /// 120 give.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_PS_Pattern_Trading_System_2_w_4MA_Rank_Long() {
            AddParam("N1", "5", "2", "200");
            AddParam("N2", "20", "4", "250");
            AddParam("N3", "60", "8", "300");
            AddParam("N4", "120", "16", "350");
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP) {
            this.DataProvider = DP;
            // Mean of open, high, low and close for each bar; for example 10, 12, 9 and 11 gives
            // 10.5.
            FormulaData X = (O + H + L + C) / 4;
            X.Name = "Price";

            FormulaData SMA1 = MA(X, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = MA(X, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = MA(X, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = MA(X, N4);
            SMA4.Name = "SMA4";

            // Each IF tests one strict ordering of the four averages, so at most one of them is
            // nonzero on a bar, and any tie between averages scores 0.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            // The three orderings one adjacent swap away from the full stack each score 4. Adding
            // them cannot double count, because only one ordering can hold at a time.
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

            // The negative side mirrors the positive one: the full stack with the slowest average
            // on top scores -5, and so on down to -1.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData Con4D = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            Con4D.Name = "ConM4A";
            FormulaData Con4E = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            Con4E.Name = "ConM4B";
            FormulaData Con4F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            Con4F.Name = "ConM4C";
            FormulaData M4 = Con4D + Con4E + Con4F;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData Con2DA = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            Con2DA.Name = "ConM2A";
            FormulaData Con2DB = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            Con2DB.Name = "ConM2B";
            FormulaData Con2DC = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            Con2DC.Name = "ConM2C";
            FormulaData Con2DD = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            Con2DD.Name = "ConM2D";
            FormulaData M2 = Con2DA + Con2DB + Con2DC + Con2DD;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData Con1DA = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            Con1DA.Name = "ConM1A";
            FormulaData Con1DB = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            Con1DB.Name = "ConM1B";
            FormulaData M1 = Con1DA + Con1DB;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // Lies in -5..5 and equals the score of whichever ordering holds. With SMA1 12, SMA2
            // 11, SMA3 9 and SMA4 10, only Con4A matches, so Total is 4. The orders 2>4>1>3 and
            // 3>1>4>2 match no condition and give 0, the same as a tie.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            // a needs a higher low, a close above the prior high, an open above the prior close,
            // and a close above both the bar's midpoint and its open. b is the exact mirror using
            // highs and lows.
            FormulaData a = L > REF(L, 1) & C > REF(H, 1) & O > REF(C, 1) & C > (H + L) / 2 & C > O;
            a.Name = "a";
            FormulaData b = H < REF(H, 1) & C < REF(L, 1) & O < REF(C, 1) & C < (H + L) / 2 & C < O;
            b.Name = "b";
            // True when the latest a bar is more recent than the latest b bar and Total is
            // positive. For example, a 3 bars ago and b 10 bars ago gives 3 < 10, and with Total
            // 4, Long holds. Short needs Total below 0, so Long and Short never hold on the same
            // bar.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & Total > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & Total < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            // Fills between zero and Long only on bars where Long is above zero; RR does the same
            // for Short.
            FormulaData GG = FILLRGN(Long > 0, 0, Long);
            GG.SetAttrs("Brush#50008000");
            FormulaData RR = FILLRGN(Short > 0, 0, Short);
            RR.SetAttrs("Brush#50800000");

            // Compared against 0.5, with Long taking 0 or 1, this marks only the first bar of each
            // Long stretch, not every bar on which Long holds.
            FormulaData xx = CROSS(Long, 0.5);
            xx.Name = "Event";

            // Total, P1–P5 and M1–M5 carry names and attributes but are not part of the output.
            return new FormulaPackage(new FormulaData[] { GG, RR, xx });
        }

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
