/*
 * Produces a signal series from the same four-line construction: each bar's OHLC mean is smoothed
 * by six chained EMAs at periods 3, 5, 8 and 13, and each chain is blended into one line with
 * fixed weights. The four lines are ranked on every bar into plus and minus scores. Run is the
 * sole entry point and works top to bottom, keeping no state beyond the provider it assigns.
 * Event, the only returned series, marks where P1 turns on, that is, where one of the two orders
 * scored +1 appears.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory ("HK")]
    public class HK_Tilson_4_MA_Rank_P_1 : FormulaBase {

        public HK_Tilson_4_MA_Rank_P_1 () {

        }
        public override FormulaPackage Run (IDataProvider DP) {
            // Assigned ahead of the first price or EMA reference so every series in this run is
            // built from DP.
            DataProvider = DP;
            var A1 = (O + H + L + C) / 4;
            A1.Name = "A1";
            // Period 3 is the fastest chain; its stages 3 to 6 produce T3, the line later named
            // SMA1.
            var e1 = EMA (A1, 3);
            e1.Name = "e1";
            var e2 = EMA (e1, 3);
            e2.Name = "e2";
            var e3 = EMA (e2, 3);
            e3.Name = "e3";
            var e4 = EMA (e3, 3);
            e4.Name = "e4";
            var e5 = EMA (e4, 3);
            e5.Name = "e5";
            var e6 = EMA (e5, 3);
            e6.Name = "e6";
            // Across the four chains the period steps through 3, 5, 8 and 13, giving one line per
            // period.
            var e1a = EMA (A1, 5);
            e1a.Name = "e1a";
            var e2a = EMA (e1a, 5);
            e2a.Name = "e2a";
            var e3a = EMA (e2a, 5);
            e3a.Name = "e3a";
            var e4a = EMA (e3a, 5);
            e4a.Name = "e4a";
            var e5a = EMA (e4a, 5);
            e5a.Name = "e5a";
            var e6a = EMA (e5a, 5);
            e6a.Name = "e6a";
            var e1b = EMA (A1, 8);
            e1b.Name = "e1b";
            var e2b = EMA (e1b, 8);
            e2b.Name = "e2b";
            var e3b = EMA (e2b, 8);
            e3b.Name = "e3b";
            var e4b = EMA (e3b, 8);
            e4b.Name = "e4b";
            var e5b = EMA (e4b, 8);
            e5b.Name = "e5b";
            var e6b = EMA (e5b, 8);
            e6b.Name = "e6b";
            var e1c = EMA (A1, 13);
            e1c.Name = "e1c";
            var e2c = EMA (e1c, 13);
            e2c.Name = "e2c";
            var e3c = EMA (e2c, 13);
            e3c.Name = "e3c";
            var e4c = EMA (e3c, 13);
            e4c.Name = "e4c";
            var e5c = EMA (e4c, 13);
            e5c.Name = "e5c";
            var e6c = EMA (e5c, 13);
            e6c.Name = "e6c";
            // Every chain uses the same weights; with e3 = e4 = e5 = e6 = 100, the blend is 100 ×
            // (c1 + c2 + c3 + c4) = 100.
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
            T13.SetAttrs ("Width2,ColorBlue");
            var T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b;
            T8.Name = "T8";
            T8.SetAttrs ("Width2,ColorCyan");
            var T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
            T5.Name = "T5";
            T5.SetAttrs ("Width2,ColorRed");
            // T3 draws on the unlettered chain; e1 and e2 reach it only through e3.
            var T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
            T3.Name = "T3";
            T3.SetAttrs ("Width2,ColorGreen");
            // These are renamed copies used by the ranking: SMA1 is the period-3 line and SMA4 the
            // period-13 line, so SMA1 on top means the faster lines sit above the slower ones.
            var SMA1 = (FormulaData)(object)T3.Clone ();
            SMA1.Name = "SMA1";
            var SMA2 = (FormulaData)(object)T5.Clone ();
            SMA2.Name = "SMA2";
            var SMA3 = (FormulaData)(object)T8.Clone ();
            SMA3.Name = "SMA3";
            var SMA4 = (FormulaData)(object)T13.Clone ();
            SMA4.Name = "SMA4";
            // Scores run from 5 down to 1 across 11 orders and from -5 down to -1 across their 11
            // reversals. Each IF yields its score where its strict chain holds and 0 elsewhere,
            // and since every test demands a different complete order, at most one P or M series
            // is nonzero on any bar.
            var P5 = IF (SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs ("Width2,PointDot,ColorGreen");
            var Con4A = IF (SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            var Con4B = IF (SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            var Con4C = IF (SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            var P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs ("Width2,PointDot,ColorGreen");
            var P3 = IF (SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs ("Width2,PointDot,ColorGreen");
            var Con2A = IF (SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";
            var Con2B = IF (SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";
            var Con2C = IF (SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";
            var Con2D = IF (SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";
            var P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs ("Width2,PointDot,ColorGreen");
            // Con1A needs SMA1 > SMA4 > SMA3 > SMA2, with the fastest line on top and the rest
            // inverted, while Con1B needs SMA3 > SMA2 > SMA1 > SMA4, with the slowest line at the
            // bottom; the two cannot hold together.
            var Con1A = IF (SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";
            var Con1B = IF (SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";
            // P1 therefore takes only 0 or 1, and it is also 0 on any bar where two lines tie.
            var P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs ("Width2,PointDot,ColorGreen");
            var M5 = IF (SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs ("Width2,PointDot,ColorRed");
            var ConM4A = IF (SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            var ConM4B = IF (SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            var ConM4C = IF (SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";
            var M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs ("Width2,PointDot,ColorRed");
            var M3 = IF (SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs ("Width2,PointDot,ColorRed");
            var ConM2A = IF (SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";
            var ConM2B = IF (SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";
            var ConM2C = IF (SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";
            var ConM2D = IF (SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs ("Width2,PointDot,ColorRed");
            var ConM1A = IF (SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            var ConM1B = IF (SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs ("Width2,PointDot,ColorRed");
            // 0.5 lies between P1's two values. If CROSS(a, b) is read as a rising from not above
            // b to above b, Event fires on the bar where P1 goes from 0 to 1, and it does not fire
            // again while P1 stays at 1.
            var Event = CROSS (P1, 0.5);
            Event.Name = "Event";
            // The package holds Event alone, so P1 and the other scores are not returned.
            return new FormulaPackage (new FormulaData[] { Event }, "");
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
