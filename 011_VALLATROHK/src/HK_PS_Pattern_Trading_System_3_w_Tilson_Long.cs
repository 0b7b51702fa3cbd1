/*
 * Turns price bars into a long-entry event. The average of open, high, low and close is smoothed
 * by four six-stage EMA chains with periods 3, 5, 8 and 13, giving four weighted lines. The
 * ordering of those lines gives a trend score from -5 to 5. A candle test then decides whether the
 * latest qualifying bar was bullish or bearish. Run must set DataProvider before reading O, H, L,
 * C or calling any indicator helper. Only the two shaded regions and the Event series are
 * returned, so every other named series is intermediate.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_3_w_Tilson_Long : FormulaBase
    {
        public HK_PS_Pattern_Trading_System_3_w_Tilson_Long() { }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Must come first, because the price series and EMA, FML, REF, BARSSINCE and CROSS
            // below all read from this provider.
            DataProvider = DP;
            // Per-bar mean of the four prices, e.g. O=10, H=12, L=9, C=11 gives 42/4 = 10.5; all
            // four smoothing chains start from this one series.
            FormulaData A1 = (O + H + L + C) / 4;
            A1.Name = "A1";
            // First of six EMAs with the same period, each fed the previous stage's output; only
            // stages three to six reach the weighted sum below, but each needs the earlier ones.
            FormulaData e11 = EMA(A1, 3);
            e11.Name = "e1";
            FormulaData e21 = EMA(e11, 3);
            e21.Name = "e2";
            FormulaData e31 = EMA(e21, 3);
            e31.Name = "e3";
            FormulaData e41 = EMA(e31, 3);
            e41.Name = "e4";
            FormulaData e51 = EMA(e41, 3);
            e51.Name = "e5";
            FormulaData e61 = EMA(e51, 3);
            e61.Name = "e6";
            FormulaData e1a1 = EMA(A1, 5);
            e1a1.Name = "e1a";
            FormulaData e2a1 = EMA(e1a1, 5);
            e2a1.Name = "e2a";
            FormulaData e3a1 = EMA(e2a1, 5);
            e3a1.Name = "e3a";
            FormulaData e4a1 = EMA(e3a1, 5);
            e4a1.Name = "e4a";
            FormulaData e5a1 = EMA(e4a1, 5);
            e5a1.Name = "e5a";
            FormulaData e6a1 = EMA(e5a1, 5);
            e6a1.Name = "e6a";
            FormulaData e1b1 = EMA(A1, 8);
            e1b1.Name = "e1b";
            FormulaData e2b1 = EMA(e1b1, 8);
            e2b1.Name = "e2b";
            FormulaData e3b1 = EMA(e2b1, 8);
            e3b1.Name = "e3b";
            FormulaData e4b1 = EMA(e3b1, 8);
            e4b1.Name = "e4b";
            FormulaData e5b1 = EMA(e4b1, 8);
            e5b1.Name = "e5b";
            FormulaData e6b1 = EMA(e5b1, 8);
            e6b1.Name = "e6b";
            FormulaData e1c1 = EMA(A1, 13);
            e1c1.Name = "e1c";
            FormulaData e2c1 = EMA(e1c1, 13);
            e2c1.Name = "e2c";
            FormulaData e3c1 = EMA(e2c1, 13);
            e3c1.Name = "e3c";
            FormulaData e4c1 = EMA(e3c1, 13);
            e4c1.Name = "e4c";
            FormulaData e5c1 = EMA(e4c1, 13);
            e5c1.Name = "e5c";
            FormulaData e6c1 = EMA(e5c1, 13);
            e6c1.Name = "e6c";
            // These four weights sum to exactly 1 (6.089660128 - 5.089660128), so once a flat
            // input has settled through every stage the weighted line equals that input.
            FormulaData c11 = (FormulaData)(-0.236029032);
            c11.Name = "c1";
            FormulaData c21 = (FormulaData)1.8538590959999999;
            c21.Name = "c2";
            FormulaData c31 = (FormulaData)(-4.853631096);
            c31.Name = "c3";
            FormulaData c41 = (FormulaData)4.2358010319999995;
            c41.Name = "c4";
            // Each T line combines stages six, five, four and three of one chain with the same
            // four weights; the chain period is the only difference between T3, T5, T8 and T13.
            FormulaData T131 = c11 * e6c1 + c21 * e5c1 + c31 * e4c1 + c41 * e3c1;
            T131.Name = "T13";
            T131.SetAttrs("Width2,ColorBlue");
            FormulaData T81 = c11 * e6b1 + c21 * e5b1 + c31 * e4b1 + c41 * e3b1;
            T81.Name = "T8";
            T81.SetAttrs("Width2,ColorCyan");
            FormulaData T51 = c11 * e6a1 + c21 * e5a1 + c31 * e4a1 + c41 * e3a1;
            T51.Name = "T5";
            T51.SetAttrs("Width2,ColorRed");
            FormulaData T31 = c11 * e61 + c21 * e51 + c31 * e41 + c41 * e31;
            T31.Name = "T3";
            T31.SetAttrs("Width2,ColorGreen");
            // Copies of the four T lines, in order of rising period; every ranking condition below
            // compares only these copies.
            FormulaData SMA11 = T31.Clone();
            SMA11.Name = "SMA1";
            FormulaData SMA21 = T51.Clone();
            SMA21.Name = "SMA2";
            FormulaData SMA31 = T81.Clone();
            SMA31.Name = "SMA3";
            FormulaData SMA41 = T131.Clone();
            SMA41.Name = "SMA4";
            // Each condition is one strict ordering of the four lines and yields its score or 0.
            // For example T3=12, T5=11, T8=10, T13=9 gives P5 = 5.
            FormulaData P51 = IF(SMA11 > SMA21 & SMA21 > SMA31 & SMA31 > SMA41, 5, 0);
            P51.Name = "P5";
            P51.SetAttrs("Width2,PointDot,ColorGreen");
            // Orderings that share a score are written as separate conditions and added together;
            // because two strict orderings cannot hold on the same bar, the sum is still just that
            // score or 0.
            FormulaData Con4A1 = IF(SMA11 > SMA21 & SMA21 > SMA41 & SMA41 > SMA31, 4, 0);
            Con4A1.Name = "Con4A";
            FormulaData Con4B1 = IF(SMA11 > SMA31 & SMA31 > SMA21 & SMA21 > SMA41, 4, 0);
            Con4B1.Name = "Con4B";
            FormulaData Con4C1 = IF(SMA21 > SMA11 & SMA11 > SMA31 & SMA31 > SMA41, 4, 0);
            Con4C1.Name = "Con4C";
            FormulaData P41 = Con4A1 + Con4B1 + Con4C1;
            P41.Name = "P4";
            P41.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P31 = IF(SMA21 > SMA11 & SMA11 > SMA41 & SMA41 > SMA31, 3, 0);
            P31.Name = "P3";
            P31.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A1 = IF(SMA11 > SMA31 & SMA31 > SMA41 & SMA41 > SMA21, 2, 0);
            Con2A1.Name = "Con2A";
            FormulaData Con2B1 = IF(SMA11 > SMA41 & SMA41 > SMA21 & SMA21 > SMA31, 2, 0);
            Con2B1.Name = "Con2B";
            FormulaData Con2C1 = IF(SMA21 > SMA31 & SMA31 > SMA11 & SMA11 > SMA41, 2, 0);
            Con2C1.Name = "Con2C";
            FormulaData Con2D1 = IF(SMA31 > SMA11 & SMA11 > SMA21 & SMA21 > SMA41, 2, 0);
            Con2D1.Name = "Con2D";
            FormulaData P21 = Con2A1 + Con2B1 + Con2C1 + Con2D1;
            P21.Name = "P2";
            P21.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A1 = IF(SMA11 > SMA41 & SMA41 > SMA31 & SMA31 > SMA21, 1, 0);
            Con1A1.Name = "Con1A";
            FormulaData Con1B1 = IF(SMA31 > SMA21 & SMA21 > SMA11 & SMA11 > SMA41, 1, 0);
            Con1B1.Name = "Con1B";
            FormulaData P11 = Con1A1 + Con1B1;
            P11.Name = "P1";
            P11.SetAttrs("Width2,PointDot,ColorGreen");
            // The M conditions mirror the P side with negative scores, and M5 is the exact reverse
            // of P5.
            FormulaData M51 = IF(SMA41 > SMA31 & SMA31 > SMA21 & SMA21 > SMA11, (-5), 0);
            M51.Name = "M5";
            M51.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A1 = IF(SMA31 > SMA41 & SMA41 > SMA21 & SMA21 > SMA11, (-4), 0);
            ConM4A1.Name = "ConM4A";
            FormulaData ConM4B1 = IF(SMA41 > SMA21 & SMA21 > SMA31 & SMA31 > SMA11, (-4), 0);
            ConM4B1.Name = "ConM4B";
            FormulaData ConM4C1 = IF(SMA41 > SMA31 & SMA31 > SMA11 & SMA11 > SMA21, (-4), 0);
            ConM4C1.Name = "ConM4C";
            FormulaData M41 = ConM4A1 + ConM4B1 + ConM4C1;
            M41.Name = "M4";
            M41.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M31 = IF(SMA31 > SMA41 & SMA41 > SMA11 & SMA11 > SMA21, (-3), 0);
            M31.Name = "M3";
            M31.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A1 = IF(SMA21 > SMA41 & SMA41 > SMA31 & SMA31 > SMA11, (-2), 0);
            ConM2A1.Name = "ConM2A";
            FormulaData ConM2B1 = IF(SMA31 > SMA21 & SMA21 > SMA41 & SMA41 > SMA11, (-2), 0);
            ConM2B1.Name = "ConM2B";
            FormulaData ConM2C1 = IF(SMA41 > SMA11 & SMA11 > SMA31 & SMA31 > SMA21, (-2), 0);
            ConM2C1.Name = "ConM2C";
            FormulaData ConM2D1 = IF(SMA41 > SMA21 & SMA21 > SMA11 & SMA11 > SMA31, (-2), 0);
            ConM2D1.Name = "ConM2D";
            FormulaData M21 = ConM2A1 + ConM2B1 + ConM2C1 + ConM2D1;
            M21.Name = "M2";
            M21.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A1 = IF(SMA21 > SMA31 & SMA31 > SMA41 & SMA41 > SMA11, (-1), 0);
            ConM1A1.Name = "ConM1A";
            FormulaData ConM1B1 = IF(SMA41 > SMA11 & SMA11 > SMA21 & SMA21 > SMA31, (-1), 0);
            ConM1B1.Name = "ConM1B";
            FormulaData M11 = ConM1A1 + ConM1B1;
            M11.Name = "M1";
            M11.SetAttrs("Width2,PointDot,ColorRed");
            // All 22 conditions are distinct strict orderings, so at most one is nonzero and TD
            // stays within -5..5. The orderings SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 have
            // no condition and give 0, as does any bar where two lines are equal, since every
            // comparison is strict.
            FormulaData TD1 = P51 + P41 + P31 + P21 + P11 + M51 + M41 + M31 + M21 + M11;
            TD1.Name = "TD";
            TD1.SetAttrs("ColorBlack");
            FormulaData A11 = FML(DP, "Aroon(14)[Up]");
            A11.Name = "A1";
            FormulaData A21 = FML(DP, "Aroon(14)[Down]");
            A21.Name = "A2";
            FormulaData a1 = (A11 == 100 & A21 == 0);
            a1.Name = "a";
            FormulaData b1 = (A11 == 0 & A21 == 100);
            b1.Name = "b";
            // Bullish bar test: it closes above its open, opens above the prior close, and closes
            // in the upper half of its range. For example, prior C=10, O=10.2, H=10.8, L=10,
            // C=10.6 passes, because the midpoint 10.4 is at or below the close.
            FormulaData a2 = (C > O & O > REF(C, 1) & C >= (H + L) / 2);
            a2.Name = "a";
            // Mirror of the bullish test. A bar cannot pass both, since one needs C>O and the
            // other C<O.
            FormulaData b2 = (C < O & O < REF(C, 1) & C <= (H + L) / 2);
            b2.Name = "b";
            // Long holds while the latest bullish bar is more recent than the latest bearish one
            // and the trend score is positive; both must hold on the same bar.
            FormulaData Long1 = (BARSSINCE(a2) < BARSSINCE(b2) & TD1 > 0);
            Long1.Name = "Long";
            Long1.SetAttrs("ColorGreen");
            FormulaData Short1 = (BARSSINCE(a2) > BARSSINCE(b2) & TD1 < 0);
            Short1.Name = "Short";
            Short1.SetAttrs("ColorRed");
            // Shades between zero and the Long series on bars where Long is above zero.
            FormulaData FILLRGN1 = FILLRGN(Long1 > 0, 0, Long1);
            FILLRGN1.SetAttrs("Brush#50008000");
            FormulaData FILLRGN2 = FILLRGN(Short1 > 0, 0, Short1);
            FILLRGN2.SetAttrs("Brush#50800000");
            // Fires on the bar where Long crosses 0.5, which turns a run of Long bars into a
            // single entry signal at its start.
            FormulaData Event = CROSS(Long1, 0.5);
            Event.Name = "Event";
            // Only these three series are plotted or exposed; the T lines, TD and Short affect
            // output only through Long.
            return new FormulaPackage(new FormulaData[] { FILLRGN1, FILLRGN2, Event }, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
