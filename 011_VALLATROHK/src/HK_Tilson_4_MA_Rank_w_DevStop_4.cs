/*
 * Builds a trend-rank trading signal from price bars. The bar's average price is smoothed into
 * four lines of periods 3, 5, 8 and 13, each a weighted blend of the third to sixth stages of a
 * chain of EMAs. The order of these four lines on each bar is scored from -5 to +5. The sign of
 * that score decides whether a set of volatility bands trails below the highs or above the lows. A
 * long or short flag is set when price stays on the far side of the middle band for two bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Tilson_4_MA_Rank_w_DevStop_4 : FormulaBase
    {
        public HK_Tilson_4_MA_Rank_w_DevStop_4() { }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stores the provider on the base before the price series O, H, L and C are read
            // below.
            base.DataProvider = DP;
            var A1 = (O + H + L + C) / 4.0;
            A1.Name = "A1";
            // Six EMA stages chained at period 3, each feeding the next, so e6 is A1 smoothed six
            // times; the a, b and c chains repeat this at periods 5, 8 and 13.
            var e1 = EMA(A1, 3);
            e1.Name = "e1";
            var e2 = EMA(e1, 3);
            e2.Name = "e2";
            var e3 = EMA(e2, 3);
            e3.Name = "e3";
            var e4 = EMA(e3, 3);
            e4.Name = "e4";
            var e5 = EMA(e4, 3);
            e5.Name = "e5";
            var e6 = EMA(e5, 3);
            e6.Name = "e6";
            var e1a = EMA(A1, 5);
            e1a.Name = "e1a";
            var e2a = EMA(e1a, 5);
            e2a.Name = "e2a";
            var e3a = EMA(e2a, 5);
            e3a.Name = "e3a";
            var e4a = EMA(e3a, 5);
            e4a.Name = "e4a";
            var e5a = EMA(e4a, 5);
            e5a.Name = "e5a";
            var e6a = EMA(e5a, 5);
            e6a.Name = "e6a";
            var e1b = EMA(A1, 8);
            e1b.Name = "e1b";
            var e2b = EMA(e1b, 8);
            e2b.Name = "e2b";
            var e3b = EMA(e2b, 8);
            e3b.Name = "e3b";
            var e4b = EMA(e3b, 8);
            e4b.Name = "e4b";
            var e5b = EMA(e4b, 8);
            e5b.Name = "e5b";
            var e6b = EMA(e5b, 8);
            e6b.Name = "e6b";
            var e1c = EMA(A1, 13);
            e1c.Name = "e1c";
            var e2c = EMA(e1c, 13);
            e2c.Name = "e2c";
            var e3c = EMA(e2c, 13);
            e3c.Name = "e3c";
            var e4c = EMA(e3c, 13);
            e4c.Name = "e4c";
            var e5c = EMA(e4c, 13);
            e5c.Name = "e5c";
            var e6c = EMA(e5c, 13);
            e6c.Name = "e6c";
            // The four weights sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032), so a flat A1 of 100 yields a line of 100: the blend adds no offset.
            FormulaData c1 = -0.236029032;
            c1.Name = "c1";
            FormulaData c2 = 1.8538590959999999;
            c2.Name = "c2";
            FormulaData c3 = -4.853631096;
            c3.Name = "c3";
            FormulaData c4 = 4.2358010319999995;
            c4.Name = "c4";
            var T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c;
            T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");
            var T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b;
            T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");
            var T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
            T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");
            var T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");
            // SMA1 to SMA4 hold T3, T5, T8 and T13 under separate names, ordered from shortest to
            // longest period.
            var SMA1 = (FormulaData)(object)(T3).Clone();
            SMA1.Name = "SMA1";
            var SMA2 = (FormulaData)(object)(T5).Clone();
            SMA2.Name = "SMA2";
            var SMA3 = (FormulaData)(object)(T8).Clone();
            SMA3.Name = "SMA3";
            var SMA4 = (FormulaData)(object)(T13).Clone();
            SMA4.Name = "SMA4";
            // Each condition is one complete strict ordering of the four lines, so at most one of
            // all the conditions below can hold on a bar, and Total stays within -5 to 5. P5 is
            // the fully stacked case with the shortest period on top; orderings further from it
            // score 4 down to 1.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            var P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";
            var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";
            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";
            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";
            var P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";
            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";
            var P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            // Negative scores mirror the positive ones, with M5 the order that has the longest
            // period on top. Ties, and orderings listed in neither group, make every condition 0.
            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";
            var M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");
            // The range spans the current and previous bar (highest of two highs minus lowest of
            // two lows); AVTR is its 20-bar mean and SD its 20-bar standard deviation.
            var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";
            var SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";
            // With a positive Total the band is the highest of H - AVTR - k·SD over 20 bars and
            // trails below price; otherwise it is the lowest of L + AVTR + k·SD and trails above
            // price. Example: H = 110, AVTR = 4, SD = 1 gives 110 - 4 - 4 = 102 for Val6 on that
            // bar.
            var Val6 = IF((Total > 0), HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20));
            Val6.Name = "Val6";
            Val6.SetAttrs("pointdot");
            var Val5 = IF((Total > 0), HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20));
            Val5.Name = "Val5";
            Val5.SetAttrs("pointdot");
            var Val4 = IF((Total > 0), HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20));
            Val4.Name = "Val4";
            Val4.SetAttrs("pointdot");
            var Val3 = IF((Total > 0), HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20));
            Val3.Name = "Val3";
            Val3.SetAttrs("pointdot");
            var Val2 = IF((Total > 0), HHV(H - AVTR, 20), LLV(L + AVTR, 20));
            Val2.Name = "Val2";
            Val2.SetAttrs("pointdot");
            // Val1 adds SD back instead of subtracting it, so it sits nearest to price, and Val6
            // sits furthest.
            var Val1 = IF((Total > 0), HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20));
            Val1.Name = "Val1";
            Val1.SetAttrs("pointdot");
            // SUM over 2 bars of the true/false test equals 2 only when both the current and the
            // previous low are above Val4. For example, Val4 = 104 with lows of 105 and 106 sets
            // Long to 1 if Total > 0.
            var Long = IF(Total > 0 & SUM((L> Val4), 2) == 2, 1, 0);
            Long.Name = "Long";
            // Short mirrors Long with highs below Val4. When Total is 0, neither flag can be set.
            var Short = IF(Total < 0 & SUM((H< Val4), 2) == 2, 1, 0);
            Short.Name = "Short";
            // Shades the region from 0 up to the flag's value on bars where the flag is set.
            var FillGreen = FILLRGN((Long > 0), 0, Long);
            FillGreen.SetAttrs("Brush#50008000");
            var FillRed = FILLRGN((Short > 0), 0, Short);
            FillRed.SetAttrs("Brush#50800000");
            // Shades from 0 to 1 on bars with neither flag.
            var FillBlue = FILLRGN((Long == 0 & Short == 0), 0, 1);
            FillBlue.SetAttrs("Brush#501E90FF");
            // The package carries only the two flags and the three shaded regions; the lines,
            // scores and bands are not included.
            return new FormulaPackage(new FormulaData[] { Long, Short, FillGreen, FillRed, FillBlue }, "");
        }

        public override string LongName
        {
            // Display name reported for this formula.
            get { return "System"; }
        }

        public override string Description
        {
            // No description text is supplied.
            get { return ""; }
        }
    }
}
