/*
 * Two chart formulas score each bar's trend and show it as a Long or Short state only when a
 * slope-based timing filter agrees with the score. Both build a score TD and the same filter from
 * regression slopes of low and high minus a 13-period EMA of close. Long needs the filter's first
 * state plus a positive TD, and Short needs the other state plus a negative TD. The first class
 * ranks four Tilson-style smoothed lines, and the second places close against 50- and 200-bar
 * averages and adds an Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Bull_Power_Bear_Power_2_w_Tilson : FormulaBase
    {
        /// <summary>
        /// Length passed to SLOPELR in the timing filter; it is registered as parameter "N" in the
        /// constructor.
        /// </summary>
        public double N;
        public HK_PS_Bull_Power_Bear_Power_2_w_Tilson()
        {
            this.AddParam("N", "5", "2", "100", "", FormulaParamType.Value);
        }

        /// <summary>
        /// Returns Long, Short and their two fill regions; the Tilson lines and P/M parts are only
        /// intermediate series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must run before O, H, L and C are read, because they come from the current provider.
            DataProvider = DP;
            #region TILSON
            // A1 is the per-bar average of open, high, low and close, and it feeds all four
            // smoothing chains.
            var A1 = (O + H + L + C) / 4; A1.Name = "A1";
            // Each chain applies six EMAs of one period (3, 5, 8 or 13) in sequence; only levels
            // three to six are used below.
            var e1 = EMA(A1, 3); e1.Name = "e1";
            var e2 = EMA(e1, 3); e2.Name = "e2";
            var e3 = EMA(e2, 3); e3.Name = "e3";
            var e4 = EMA(e3, 3); e4.Name = "e4";
            var e5 = EMA(e4, 3); e5.Name = "e5";
            var e6 = EMA(e5, 3); e6.Name = "e6";

            var e1a = EMA(A1, 5); e1a.Name = "e1a";
            var e2a = EMA(e1a, 5); e2a.Name = "e2a";
            var e3a = EMA(e2a, 5); e3a.Name = "e3a";
            var e4a = EMA(e3a, 5); e4a.Name = "e4a";
            var e5a = EMA(e4a, 5); e5a.Name = "e5a";
            var e6a = EMA(e5a, 5); e6a.Name = "e6a";

            var e1b = EMA(A1, 8); e1b.Name = "e1b";
            var e2b = EMA(e1b, 8); e2b.Name = "e2b";
            var e3b = EMA(e2b, 8); e3b.Name = "e3b";
            var e4b = EMA(e3b, 8); e4b.Name = "e4b";
            var e5b = EMA(e4b, 8); e5b.Name = "e5b";
            var e6b = EMA(e5b, 8); e6b.Name = "e6b";

            var e1c = EMA(A1, 13); e1c.Name = "e1c";
            var e2c = EMA(e1c, 13); e2c.Name = "e2c";
            var e3c = EMA(e2c, 13); e3c.Name = "e3c";
            var e4c = EMA(e3c, 13); e4c.Name = "e4c";
            var e5c = EMA(e4c, 13); e5c.Name = "e5c";
            var e6c = EMA(e5c, 13); e6c.Name = "e6c";

            // The four weights sum to exactly 1, so on a flat A1 every T line equals A1.
            FormulaData c1 = -0.236029032; c1.Name = "c1";
            FormulaData c2 = 1.8538590959999999; c2.Name = "c2";
            FormulaData c3 = -4.853631096; c3.Name = "c3";
            FormulaData c4 = 4.2358010319999995; c4.Name = "c4";

            // T3, T5, T8 and T13 run from fastest to slowest smoothing.
            var T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c; T13.Name = "T13"; T13.SetAttrs("Width2,ColorBlue");
            var T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b; T8.Name = "T8"; T8.SetAttrs("Width2,ColorCyan");
            var T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a; T5.Name = "T5"; T5.SetAttrs("Width2,ColorRed");
            var T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3; T3.Name = "T3"; T3.SetAttrs("Width2,ColorGreen");

            // The Tilson lines are cloned under the names the ranking code uses: SMA1 is the
            // fastest and SMA4 the slowest.
            var SMA1 = T3.Clone(); SMA1.Name = "SMA1";
            var SMA2 = T5.Clone(); SMA2.Name = "SMA2";
            var SMA3 = T8.Clone(); SMA3.Name = "SMA3";
            var SMA4 = T13.Clone(); SMA4.Name = "SMA4";

            // Each IF matches one strict ordering of the four lines, so at most one term is
            // nonzero per bar. For example, SMA1>SMA2>SMA3>SMA4 gives P5=5 and TD=5.
            var P5 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");

            var Con4A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 4, 0); Con4A.Name = "Con4A";
            var Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 4, 0); Con4B.Name = "Con4B";
            var Con4C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 4, 0); Con4C.Name = "Con4C";
            var P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
            var P3 = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
            var Con2A = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 2, 0); Con2A.Name = "Con2A";
            var Con2B = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 2, 0); Con2B.Name = "Con2B";
            var Con2C = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), 2, 0); Con2C.Name = "Con2C";
            var Con2D = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), 2, 0); Con2D.Name = "Con2D";
            var P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
            var Con1A = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), 1, 0); Con1A.Name = "Con1A";
            var Con1B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), 1, 0); Con1B.Name = "Con1B";
            var P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");

            var M5 = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            var ConM4A = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4, 0); ConM4A.Name = "ConM4A";
            var ConM4B = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4, 0); ConM4B.Name = "ConM4B";
            var ConM4C = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4, 0); ConM4C.Name = "ConM4C";
            var M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
            var M3 = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
            var ConM2A = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -2, 0); ConM2A.Name = "ConM2A";
            var ConM2B = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -2, 0); ConM2B.Name = "ConM2B";
            var ConM2C = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -2, 0); ConM2C.Name = "ConM2C";
            var ConM2D = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -2, 0); ConM2D.Name = "ConM2D";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
            var ConM1A = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1, 0); ConM1A.Name = "ConM1A";
            var ConM1B = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1, 0); ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
            // Twenty-two of the 24 orderings are scored. SMA2>SMA4>SMA1>SMA3, SMA3>SMA1>SMA4>SMA2
            // and any tie give 0, so TD stays within -5..5.
            var TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; TD.Name = "TD"; TD.SetAttrs("ColorBlack");
            #endregion
            // YA marks bars where the slope of low minus EMA(C,13) rises against its previous-bar
            // value; YD marks a falling slope of high minus the same EMA.
            var YA = (SLOPELR(L - EMA(C, 13), N) > REF(SLOPELR(L - EMA(C, 13), N), 1)); YA.Name = "Var1";
            var YD = (SLOPELR(H - EMA(C, 13), N) < REF(SLOPELR(H - EMA(C, 13), N), 1)); YD.Name = "Var2";
            // YY holds while YA fired more recently than YD. ZZ on the next line is its exact
            // complement, because the IF yields only 1 or 0.
            var YY = ((IF(BARSSINCE(YA) < BARSSINCE(YD), 1, 0)) == 1); YY.Name = "a";
            var ZZ = ((IF(BARSSINCE(YA) < BARSSINCE(YD), 1, 0)) == 0); ZZ.Name = "b";

            // Long needs YY to have been true more recently than ZZ. Short uses the reverse test,
            // so the two never hold together, and a tie in BARSSINCE gives neither.
            var Long = (BARSSINCE(YY) < BARSSINCE(ZZ)) & (TD > 0); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            var Short = (BARSSINCE(YY) > BARSSINCE(ZZ)) & (TD < 0); Short.Name = "Short"; Short.SetAttrs("ColorRed");
            // The fills shade the bars where Long or Short is active, down to zero.
            var BONG = FILLRGN((Long > 0), 0, Long); BONG.SetAttrs("Brush#50008000");
            var BONG2 = FILLRGN((Short > 0), 0, Short); BONG2.SetAttrs("Brush#50800000");

            return new FormulaPackage(new[] { Long, Short, BONG, BONG2 }, "");
        }
        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }
    }

    [UserCategory("HK")]
    public class HK_PS_Bull_Power_Bear_Power_2_w_TADP_Short : FormulaBase
    {
        public double N;
        public HK_PS_Bull_Power_Bear_Power_2_w_TADP_Short()
        {
            this.AddParam("N", "5", "2", "100", "", FormulaParamType.Value);
        }

        /// <summary>
        /// Uses the same timing filter as the Tilson variant, but TD comes from moving-average
        /// regimes, and it outputs fills plus Event.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            #region TADP
            // ML1 is the 50-bar and ML2 the 200-bar simple average of close.
            var ML1 = MA(CLOSE, 50); ML1.Name = "ML1";
            var ML2 = MA(CLOSE, 200); ML2.Name = "ML2";
            // The six regimes split on ML1 versus ML2 and on where close lies, so at most one is
            // nonzero. For example, ML1>ML2 with close above both gives BullP=3.
            var RecP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE > ML1), 1, 0); RecP.Name = "RecP"; RecP.SetAttrs("ColorLightGreen");
            var WarnP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE < ML1), -1, 0); WarnP.Name = "WarnP"; WarnP.SetAttrs("ColorOrange");
            var AcumP = IF((ML1 < ML2) & (CLOSE > ML2) & (CLOSE > ML1), 2, 0); AcumP.Name = "AcumP"; AcumP.SetAttrs("ColorGreen");
            var DispP = IF((ML1 > ML2) & (CLOSE < ML2) & (CLOSE < ML1), -2, 0); DispP.Name = "DispP"; DispP.SetAttrs("ColorRed");
            var BullP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE > ML1), 3, 0); BullP.Name = "BullP"; BullP.SetAttrs("ColorDarkGreen");
            var BearP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE < ML1), -3, 0); BearP.Name = "BearP"; BearP.SetAttrs("ColorDarkRed");
            // TD ranges from -3 to 3 and is 0 whenever close or the averages are equal.
            var TD = RecP + WarnP + AcumP + DispP + BullP + BearP; TD.Name = "TD";
            #endregion
            var YA = (SLOPELR(L - EMA(C, 13), N) > REF(SLOPELR(L - EMA(C, 13), N), 1)); YA.Name = "Var1";
            var YD = (SLOPELR(H - EMA(C, 13), N) < REF(SLOPELR(H - EMA(C, 13), N), 1)); YD.Name = "Var2";
            var YY = ((IF(BARSSINCE(YA) < BARSSINCE(YD), 1, 0)) == 1); YY.Name = "a";
            var ZZ = ((IF(BARSSINCE(YA) < BARSSINCE(YD), 1, 0)) == 0); ZZ.Name = "b";

            // This has the same Long/Short logic as the Tilson class, with only the source of TD
            // changed.
            var Long = (BARSSINCE(YY) < BARSSINCE(ZZ)) & (TD > 0); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            var Short = (BARSSINCE(YY) > BARSSINCE(ZZ)) & (TD < 0); Short.Name = "Short"; Short.SetAttrs("ColorRed");
            var BONG = FILLRGN((Long > 0), 0, Long); BONG.SetAttrs("Brush#50008000");
            var BONG2 = FILLRGN((Short > 0), 0, Short); BONG2.SetAttrs("Brush#50800000");
            // Short is 0 or 1, so crossing 0.5 marks the bar where the Short state switches on.
            var Event = CROSS(Short, 0.5); Event.Name = "Event";

            // Long and Short appear only through their fills here, beside the Event marker.
            return new FormulaPackage(new[] { BONG, BONG2, Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
