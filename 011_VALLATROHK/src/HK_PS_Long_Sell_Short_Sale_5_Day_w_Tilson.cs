/*
 * Builds a long/short signal from price bars. Each bar's open, high, low and close are averaged,
 * and that average is smoothed through four chains of six cascaded EMAs with periods 3, 5, 8 and
 * 13. Each chain is folded into one line, and how the four lines are stacked is scored into TD,
 * from -5 to +5. Separately, a five-bar range position records whether a weak or a strong extreme
 * came last. Long or Short holds only when that latest extreme agrees with the sign of TD.
 */
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_Long_Sell_Short_Sale_5_Day_w_Tilson : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_PS_Long_Sell_Short_Sale_5_Day_w_Tilson() : base() { }
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any series is built from O, H, L or C below.
            base.DataProvider = DP;
            // Bar average that every EMA chain starts from, e.g. O=10, H=12, L=9, C=11 gives 42 /
            // 4 = 10.5.
            JalveVel.Edge.Scripting.FormulaData A1 = (O + H + L + C) / 4.0;
            A1.Name = "A1";
            // Each chain feeds an EMA's output into the next EMA with the same period, six deep.
            // Unsuffixed names use period 3, suffix a uses 5, b uses 8 and c uses 13.
            JalveVel.Edge.Scripting.FormulaData e1 = EMA(A1, 3);
            e1.Name = "e1";
            JalveVel.Edge.Scripting.FormulaData e2 = EMA(e1, 3);
            e2.Name = "e2";
            JalveVel.Edge.Scripting.FormulaData e3 = EMA(e2, 3);
            e3.Name = "e3";
            JalveVel.Edge.Scripting.FormulaData e4 = EMA(e3, 3);
            e4.Name = "e4";
            JalveVel.Edge.Scripting.FormulaData e5 = EMA(e4, 3);
            e5.Name = "e5";
            JalveVel.Edge.Scripting.FormulaData e6 = EMA(e5, 3);
            e6.Name = "e6";
            JalveVel.Edge.Scripting.FormulaData e1a = EMA(A1, 5);
            e1a.Name = "e1a";
            JalveVel.Edge.Scripting.FormulaData e2a = EMA(e1a, 5);
            e2a.Name = "e2a";
            JalveVel.Edge.Scripting.FormulaData e3a = EMA(e2a, 5);
            e3a.Name = "e3a";
            JalveVel.Edge.Scripting.FormulaData e4a = EMA(e3a, 5);
            e4a.Name = "e4a";
            JalveVel.Edge.Scripting.FormulaData e5a = EMA(e4a, 5);
            e5a.Name = "e5a";
            JalveVel.Edge.Scripting.FormulaData e6a = EMA(e5a, 5);
            e6a.Name = "e6a";
            JalveVel.Edge.Scripting.FormulaData e1b = EMA(A1, 8);
            e1b.Name = "e1b";
            JalveVel.Edge.Scripting.FormulaData e2b = EMA(e1b, 8);
            e2b.Name = "e2b";
            JalveVel.Edge.Scripting.FormulaData e3b = EMA(e2b, 8);
            e3b.Name = "e3b";
            JalveVel.Edge.Scripting.FormulaData e4b = EMA(e3b, 8);
            e4b.Name = "e4b";
            JalveVel.Edge.Scripting.FormulaData e5b = EMA(e4b, 8);
            e5b.Name = "e5b";
            JalveVel.Edge.Scripting.FormulaData e6b = EMA(e5b, 8);
            e6b.Name = "e6b";
            JalveVel.Edge.Scripting.FormulaData e1c = EMA(A1, 13);
            e1c.Name = "e1c";
            JalveVel.Edge.Scripting.FormulaData e2c = EMA(e1c, 13);
            e2c.Name = "e2c";
            JalveVel.Edge.Scripting.FormulaData e3c = EMA(e2c, 13);
            e3c.Name = "e3c";
            JalveVel.Edge.Scripting.FormulaData e4c = EMA(e3c, 13);
            e4c.Name = "e4c";
            JalveVel.Edge.Scripting.FormulaData e5c = EMA(e4c, 13);
            e5c.Name = "e5c";
            JalveVel.Edge.Scripting.FormulaData e6c = EMA(e5c, 13);
            e6c.Name = "e6c";
            // The four weights sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032 = 1). So once the EMAs settle on a flat A1, every T line equals that
            // price.
            JalveVel.Edge.Scripting.FormulaData c1 = -0.236029032;
            c1.Name = "c1";
            JalveVel.Edge.Scripting.FormulaData c2 = 1.853859096;
            c2.Name = "c2";
            JalveVel.Edge.Scripting.FormulaData c3 = -4.853631096;
            c3.Name = "c3";
            JalveVel.Edge.Scripting.FormulaData c4 = 4.235801032;
            c4.Name = "c4";
            // Only stages e3 to e6 of a chain are weighted; e1 and e2 matter only as inputs to the
            // later stages.
            JalveVel.Edge.Scripting.FormulaData T13 = (c1 * e6c) + (c2 * e5c) + (c3 * e4c) + (c4 * e3c);
            T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");
            JalveVel.Edge.Scripting.FormulaData T8 = (c1 * e6b) + (c2 * e5b) + (c3 * e4b) + (c4 * e3b);
            T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");
            JalveVel.Edge.Scripting.FormulaData T5 = (c1 * e6a) + (c2 * e5a) + (c3 * e4a) + (c4 * e3a);
            T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");
            JalveVel.Edge.Scripting.FormulaData T3 = (c1 * e6) + (c2 * e5) + (c3 * e4) + (c4 * e3);
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");
            // SMA1 to SMA4 are T3, T5, T8 and T13, from the fastest period to the slowest, so SMA1
            // > SMA2 > SMA3 > SMA4 is the fully ordered stack.
            JalveVel.Edge.Scripting.FormulaData SMA1 = T3.Clone();
            SMA1.Name = "SMA1";
            JalveVel.Edge.Scripting.FormulaData SMA2 = T5.Clone();
            SMA2.Name = "SMA2";
            JalveVel.Edge.Scripting.FormulaData SMA3 = T8.Clone();
            SMA3.Name = "SMA3";
            JalveVel.Edge.Scripting.FormulaData SMA4 = T13.Clone();
            SMA4.Name = "SMA4";
            // Every condition below is a strict ordering of all four lines, so at most one of
            // these IF series is nonzero on a bar. Any tie between two lines makes all of them
            // zero.
            JalveVel.Edge.Scripting.FormulaData P5 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5.0, 0.0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            JalveVel.Edge.Scripting.FormulaData Con4A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 4.0, 0.0);
            Con4A.Name = "Con4A";
            JalveVel.Edge.Scripting.FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 4.0, 0.0);
            Con4B.Name = "Con4B";
            JalveVel.Edge.Scripting.FormulaData Con4C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 4.0, 0.0);
            Con4C.Name = "Con4C";
            // Sub-cases of equal score are added, which is safe because only one can be nonzero on
            // a bar.
            JalveVel.Edge.Scripting.FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            JalveVel.Edge.Scripting.FormulaData P3 = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 3.0, 0.0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            JalveVel.Edge.Scripting.FormulaData Con2A = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 2.0, 0.0);
            Con2A.Name = "Con2A";
            JalveVel.Edge.Scripting.FormulaData Con2B = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 2.0, 0.0);
            Con2B.Name = "Con2B";
            JalveVel.Edge.Scripting.FormulaData Con2C = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), 2.0, 0.0);
            Con2C.Name = "Con2C";
            JalveVel.Edge.Scripting.FormulaData Con2D = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), 2.0, 0.0);
            Con2D.Name = "Con2D";
            JalveVel.Edge.Scripting.FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            JalveVel.Edge.Scripting.FormulaData Con1A = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), 1.0, 0.0);
            Con1A.Name = "Con1A";
            JalveVel.Edge.Scripting.FormulaData Con1B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), 1.0, 0.0);
            Con1B.Name = "Con1B";
            JalveVel.Edge.Scripting.FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            // The negative scores mirror the positive ones; -5 is the fully reversed stack SMA4 >
            // SMA3 > SMA2 > SMA1.
            JalveVel.Edge.Scripting.FormulaData M5 = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5.0, 0.0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            JalveVel.Edge.Scripting.FormulaData ConM4A = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4.0, 0.0);
            ConM4A.Name = "ConM4A";
            JalveVel.Edge.Scripting.FormulaData ConM4B = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4.0, 0.0);
            ConM4B.Name = "ConM4B";
            JalveVel.Edge.Scripting.FormulaData ConM4C = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4.0, 0.0);
            ConM4C.Name = "ConM4C";
            JalveVel.Edge.Scripting.FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            JalveVel.Edge.Scripting.FormulaData M3 = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -3.0, 0.0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            JalveVel.Edge.Scripting.FormulaData ConM2A = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -2.0, 0.0);
            ConM2A.Name = "ConM2A";
            JalveVel.Edge.Scripting.FormulaData ConM2B = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -2.0, 0.0);
            ConM2B.Name = "ConM2B";
            JalveVel.Edge.Scripting.FormulaData ConM2C = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -2.0, 0.0);
            ConM2C.Name = "ConM2C";
            JalveVel.Edge.Scripting.FormulaData ConM2D = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -2.0, 0.0);
            ConM2D.Name = "ConM2D";
            JalveVel.Edge.Scripting.FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            JalveVel.Edge.Scripting.FormulaData ConM1A = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1.0, 0.0);
            ConM1A.Name = "ConM1A";
            JalveVel.Edge.Scripting.FormulaData ConM1B = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1.0, 0.0);
            ConM1B.Name = "ConM1B";
            JalveVel.Edge.Scripting.FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // Score of the current stacking, in -5..5. Orderings are covered in 22 of the 24
            // possible ways. The two orderings SMA2 > SMA4 > SMA1 > SMA3 and SMA3 > SMA1 > SMA4 >
            // SMA2 match no condition and score 0, as do ties.
            JalveVel.Edge.Scripting.FormulaData TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            TD.Name = "TD";
            TD.SetAttrs("ColorBlack");
            // The ratio averages (five-bar high minus the open four bars back) and (close minus
            // five-bar low) over the five-bar range, which places it in 0..1. Example: high 110,
            // low 100, old open 102, close 108 gives (8 + 8) / 20 = 0.8, so not weak.
            JalveVel.Edge.Scripting.FormulaData weakRange = ((HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2.0 * (HHV(H, 5) - LLV(L, 5)))) < 0.3;
            weakRange.Name = "a";
            // Same ratio with the upper threshold. A bar cannot be both below 0.3 and above 0.7,
            // so weakRange and strongRange never fire together.
            JalveVel.Edge.Scripting.FormulaData strongRange = ((HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2.0 * (HHV(H, 5) - LLV(L, 5)))) > 0.7;
            strongRange.Name = "b";
            // A smaller BARSSINCE means more recent. Long therefore needs the last strong bar to
            // be newer than the last weak one, plus a positive TD.
            JalveVel.Edge.Scripting.FormulaData Long = (BARSSINCE(weakRange) > BARSSINCE(strongRange)) & (TD > 0);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            // Mirror of Long: the last weak bar is newer than the last strong one, and TD is
            // negative.
            JalveVel.Edge.Scripting.FormulaData Short = (BARSSINCE(weakRange) < BARSSINCE(strongRange)) & (TD < 0);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            // Shades between zero and Long on the bars where Long is true; ShortFill does the same
            // for Short.
            JalveVel.Edge.Scripting.FormulaData LongFill = FILLRGN(Long > 0, 0, Long);
            LongFill.SetAttrs("Brush#50008000");
            JalveVel.Edge.Scripting.FormulaData ShortFill = FILLRGN(Short > 0, 0, Short);
            ShortFill.SetAttrs("Brush#50800000");
            // Only these four series are returned. The T, P and M series and TD carry names and
            // plot attributes, but they serve only as inputs here.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[4] { Long, Short, LongFill, ShortFill }, "");
        }

        public override string LongName => "System";

        public override string Description => "";
    }
}
