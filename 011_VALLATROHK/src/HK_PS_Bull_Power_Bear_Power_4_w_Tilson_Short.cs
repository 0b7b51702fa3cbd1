/*
 * Computes a trading signal from price bars in two parts. Four smoothed lines of the bar's mean
 * price are ranked against each other to give a trend score. Separately, turning points in the
 * distance of the low and the high from a 13-bar EMA of the close decide which side that score may
 * signal. Run builds the smoothed lines, scores their ordering into TD, finds the pivot conditions
 * A and B, and combines both into the Long and Short flags. Only the shaded Long and Short regions
 * and the Event series are returned to the platform.
 */
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_Bull_Power_Bear_Power_4_w_Tilson_Short : JalveVel.Edge.Scripting.FormulaBase
    {
        public double N;

        public HK_PS_Bull_Power_Bear_Power_4_w_Tilson_Short()
        {
            this.AddParam("N", "5", "2", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
        }

        /// <summary>
        /// Each series is built over the whole bar history at once. The returned package holds
        /// three series, in the order Long_Vol, Short_Vol, Event.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored on the base before O, H, L and C are read, so those series come from the bars
            // passed in DP.
            base.DataProvider = DP;
            // Mean of the four prices of each bar; for example O=10, H=12, L=9, C=11 gives 42/4 =
            // 10.5.
            JalveVel.Edge.Scripting.FormulaData A1 = (((base.O + base.H) + base.L) + base.C) / 4d; A1.Name = ("A1");
            // Each stage re-smooths the stage before it, so lag grows along the chain. The chains
            // for periods 5, 8 and 13 below repeat this pattern with six stages each.
            JalveVel.Edge.Scripting.FormulaData e1 = EMA(A1, 3d); e1.Name = ("e1");
            JalveVel.Edge.Scripting.FormulaData e2 = EMA(e1, 3d); e2.Name = ("e2");
            JalveVel.Edge.Scripting.FormulaData e3 = EMA(e2, 3d); e3.Name = ("e3");
            JalveVel.Edge.Scripting.FormulaData e4 = EMA(e3, 3d); e4.Name = ("e4");
            JalveVel.Edge.Scripting.FormulaData e5 = EMA(e4, 3d); e5.Name = ("e5");
            JalveVel.Edge.Scripting.FormulaData e6 = EMA(e5, 3d); e6.Name = ("e6");
            JalveVel.Edge.Scripting.FormulaData e1a = EMA(A1, 5d); e1a.Name = ("e1a");
            JalveVel.Edge.Scripting.FormulaData e2a = EMA(e1a, 5d); e2a.Name = ("e2a");
            JalveVel.Edge.Scripting.FormulaData e3a = EMA(e2a, 5d); e3a.Name = ("e3a");
            JalveVel.Edge.Scripting.FormulaData e4a = EMA(e3a, 5d); e4a.Name = ("e4a");
            JalveVel.Edge.Scripting.FormulaData e5a = EMA(e4a, 5d); e5a.Name = ("e5a");
            JalveVel.Edge.Scripting.FormulaData e6a = EMA(e5a, 5d); e6a.Name = ("e6a");
            JalveVel.Edge.Scripting.FormulaData e1b = EMA(A1, 8d); e1b.Name = ("e1b");
            JalveVel.Edge.Scripting.FormulaData e2b = EMA(e1b, 8d); e2b.Name = ("e2b");
            JalveVel.Edge.Scripting.FormulaData e3b = EMA(e2b, 8d); e3b.Name = ("e3b");
            JalveVel.Edge.Scripting.FormulaData e4b = EMA(e3b, 8d); e4b.Name = ("e4b");
            JalveVel.Edge.Scripting.FormulaData e5b = EMA(e4b, 8d); e5b.Name = ("e5b");
            JalveVel.Edge.Scripting.FormulaData e6b = EMA(e5b, 8d); e6b.Name = ("e6b");
            JalveVel.Edge.Scripting.FormulaData e1c = EMA(A1, 13d); e1c.Name = ("e1c");
            JalveVel.Edge.Scripting.FormulaData e2c = EMA(e1c, 13d); e2c.Name = ("e2c");
            JalveVel.Edge.Scripting.FormulaData e3c = EMA(e2c, 13d); e3c.Name = ("e3c");
            JalveVel.Edge.Scripting.FormulaData e4c = EMA(e3c, 13d); e4c.Name = ("e4c");
            JalveVel.Edge.Scripting.FormulaData e5c = EMA(e4c, 13d); e5c.Name = ("e5c");
            JalveVel.Edge.Scripting.FormulaData e6c = EMA(e5c, 13d); e6c.Name = ("e6c");
            // The four weights sum to exactly 1 (−0.236029032 + 1.853859096 − 4.853631096 +
            // 4.235801032 = 1). On a flat price, where every stage equals the price, each T line
            // therefore equals that price too.
            JalveVel.Edge.Scripting.FormulaData c1 = -0.236029032; c1.Name = ("c1");
            JalveVel.Edge.Scripting.FormulaData c2 = 1.853859096; c2.Name = ("c2");
            JalveVel.Edge.Scripting.FormulaData c3 = -4.853631096; c3.Name = ("c3");
            JalveVel.Edge.Scripting.FormulaData c4 = 4.23580103200000; c4.Name = ("c4");
            // Combines stages 3 to 6 of the period-13 chain. T8, T5 and T3 do the same with their
            // own chains, so T3 follows price most closely and T13 most slowly.
            JalveVel.Edge.Scripting.FormulaData T13 = ((((((c1 * e6c) + (c2 * e5c)) + (c3 * e4c)) + (c4 * e3c)))); T13.Name = ("T13"); T13.SetAttrs("Width2,ColorBlue");
            JalveVel.Edge.Scripting.FormulaData T8 = ((((((c1 * e6b) + (c2 * e5b)) + (c3 * e4b)) + (c4 * e3b)))); T8.Name = ("T8"); T8.SetAttrs("Width2,ColorCyan");
            JalveVel.Edge.Scripting.FormulaData T5 = ((((((c1 * e6a) + (c2 * e5a)) + (c3 * e4a)) + (c4 * e3a)))); T5.Name = ("T5"); T5.SetAttrs("Width2,ColorRed");
            JalveVel.Edge.Scripting.FormulaData T3 = ((((((c1 * e6) + (c2 * e5)) + (c3 * e4)) + (c4 * e3)))); T3.Name = ("T3"); T3.SetAttrs("Width2,ColorGreen");
            // Copies ordered fastest (SMA1) to slowest (SMA4); all the ranking below compares
            // these copies.
            JalveVel.Edge.Scripting.FormulaData SMA1 = T3.Clone(); SMA1.Name = ("SMA1");
            JalveVel.Edge.Scripting.FormulaData SMA2 = T5.Clone(); SMA2.Name = ("SMA2");
            JalveVel.Edge.Scripting.FormulaData SMA3 = T8.Clone(); SMA3.Name = ("SMA3");
            JalveVel.Edge.Scripting.FormulaData SMA4 = T13.Clone(); SMA4.Name = ("SMA4");
            // Each IF tests one strict top-to-bottom ordering of the four lines. For example,
            // T3=10, T5=9, T8=8, T13=7 matches here and gives P5 = 5.
            JalveVel.Edge.Scripting.FormulaData P5 = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA1 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA4))), 5, 0); P5.Name = ("P5"); P5.SetAttrs("Width2,PointDot,ColorGreen");
            JalveVel.Edge.Scripting.FormulaData Con4A = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA1 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA3))), 4, 0); Con4A.Name = ("Con4A");
            JalveVel.Edge.Scripting.FormulaData Con4B = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA1 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA4))), 4, 0); Con4B.Name = ("Con4B");
            JalveVel.Edge.Scripting.FormulaData Con4C = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA2 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA4))), 4, 0); Con4C.Name = ("Con4C");
            // The three conditions are distinct orderings, so at most one holds and P4 is 4 or 0,
            // never 8 or 12. P2, P1, M4, M2 and M1 add up their parts the same way.
            JalveVel.Edge.Scripting.FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = ("P4"); P4.SetAttrs("Width2,PointDot,ColorGreen");
            JalveVel.Edge.Scripting.FormulaData P3 = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA2 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA3))), 3, 0); P3.Name = ("P3"); P3.SetAttrs("Width2,PointDot,ColorGreen");
            JalveVel.Edge.Scripting.FormulaData Con2A = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA1 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA2))), 2, 0); Con2A.Name = ("Con2A");
            JalveVel.Edge.Scripting.FormulaData Con2B = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA1 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA3))), 2, 0); Con2B.Name = ("Con2B");
            JalveVel.Edge.Scripting.FormulaData Con2C = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA2 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA4))), 2, 0); Con2C.Name = ("Con2C");
            JalveVel.Edge.Scripting.FormulaData Con2D = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA3 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA4))), 2, 0); Con2D.Name = ("Con2D");
            JalveVel.Edge.Scripting.FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = ("P2"); P2.SetAttrs("Width2,PointDot,ColorGreen");
            JalveVel.Edge.Scripting.FormulaData Con1A = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA1 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA2))), 1, 0); Con1A.Name = ("Con1A");
            JalveVel.Edge.Scripting.FormulaData Con1B = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA3 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA4))), 1, 0); Con1B.Name = ("Con1B");
            JalveVel.Edge.Scripting.FormulaData P1 = Con1A + Con1B; P1.Name = ("P1"); P1.SetAttrs("Width2,PointDot,ColorGreen");
            // The negative scores mirror the positive ones; −5 means the order is fully reversed,
            // with the slowest line on top.
            JalveVel.Edge.Scripting.FormulaData M5 = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA4 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA1))), (-5), 0); M5.Name = ("M5"); M5.SetAttrs("Width2,PointDot,ColorRed");
            JalveVel.Edge.Scripting.FormulaData ConM4A = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA3 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA1))), (-4), 0); ConM4A.Name = ("ConM4A");
            JalveVel.Edge.Scripting.FormulaData ConM4B = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA4 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA1))), (-4), 0); ConM4B.Name = ("ConM4B");
            JalveVel.Edge.Scripting.FormulaData ConM4C = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA4 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA2))), (-4), 0); ConM4C.Name = ("ConM4C");
            JalveVel.Edge.Scripting.FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = ("M4"); M4.SetAttrs("Width2,PointDot,ColorRed");
            JalveVel.Edge.Scripting.FormulaData M3 = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA3 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA2))), (-3), 0); M3.Name = ("M3"); M3.SetAttrs("Width2,PointDot,ColorRed");
            JalveVel.Edge.Scripting.FormulaData ConM2A = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA2 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA1))), (-2), 0); ConM2A.Name = ("ConM2A");
            JalveVel.Edge.Scripting.FormulaData ConM2B = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA3 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA1))), (-2), 0); ConM2B.Name = ("ConM2B");
            JalveVel.Edge.Scripting.FormulaData ConM2C = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA4 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA2))), (-2), 0); ConM2C.Name = ("ConM2C");
            JalveVel.Edge.Scripting.FormulaData ConM2D = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA4 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA3))), (-2), 0); ConM2D.Name = ("ConM2D");
            JalveVel.Edge.Scripting.FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = ("M2"); M2.SetAttrs("Width2,PointDot,ColorRed");
            JalveVel.Edge.Scripting.FormulaData ConM1A = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA2 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA1))), (-1), 0); ConM1A.Name = ("ConM1A");
            JalveVel.Edge.Scripting.FormulaData ConM1B = JalveVel.Edge.Scripting.FormulaBase.IF(((((SMA4 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA3))), (-1), 0); ConM1B.Name = ("ConM1B");
            JalveVel.Edge.Scripting.FormulaData M1 = ConM1A + ConM1B; M1.Name = ("M1"); M1.SetAttrs("Width2,PointDot,ColorRed");
            // At most one term is non-zero, so TD lies between −5 and 5. The orderings
            // SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 match no condition, and neither does any
            // tie, so TD is 0 there.
            JalveVel.Edge.Scripting.FormulaData TD = ((((((((((P5 + P4) + P3) + P2) + P1) + M5) + M4) + M3) + M2) + M1)); TD.Name = ("TD"); TD.SetAttrs("ColorBlack");
            // True when L − EMA(C,13) rose on this bar after falling into the previous one, making
            // the previous bar a local trough. For example, the values 2, −1, 0.5 over three bars
            // make it true on the last bar. The comparisons are strict, so flat steps never count.
            JalveVel.Edge.Scripting.FormulaData bear1 = base.L - EMA(base.C, 13d) > REF(base.L - EMA(base.C, 13d), 1d) & REF(base.L - EMA(base.C, 13d), 1d) < REF(base.L - EMA(base.C, 13d), 2d); bear1.Name = ("bear1");
            // Mirror of bear1 for H − EMA(C,13): true when the previous bar is a local peak.
            JalveVel.Edge.Scripting.FormulaData bull1 = base.H - EMA(base.C, 13d) < REF(base.H - EMA(base.C, 13d), 1d) & REF(base.H - EMA(base.C, 13d), 1d) > REF(base.H - EMA(base.C, 13d), 2d); bull1.Name = ("bull1");
            // On bars where bear1 or bull1 holds, this previous-bar value is the trough or peak
            // itself.
            JalveVel.Edge.Scripting.FormulaData Val1 = REF(base.L - EMA(base.C, 13d), 1d); Val1.Name = ("Val1");
            JalveVel.Edge.Scripting.FormulaData Val2 = REF(base.H - EMA(base.C, 13d), 1d); Val2.Name = ("Val2");
            // True when the latest trough is higher than the one before it and that trough is more
            // recent than the latest peak. For example, troughs of −1 and then −0.4 satisfy the
            // first part.
            JalveVel.Edge.Scripting.FormulaData A = VALUEWHEN(Val1, bear1, 1d) > VALUEWHEN(Val1, bear1, 2d) & BARSSINCE(bear1) < BARSSINCE(bull1); A.Name = ("A");
            // Mirror of A: the latest peak is lower than the one before it, and that peak is more
            // recent than the latest trough.
            JalveVel.Edge.Scripting.FormulaData B = VALUEWHEN(Val2, bull1, 1d) < VALUEWHEN(Val2, bull1, 2d) & BARSSINCE(bear1) > BARSSINCE(bull1); B.Name = ("B");
            // Long needs A to be more recent than B and a positive TD. If A and B last held on the
            // same bar, the counts are equal and neither Long nor Short is set.
            JalveVel.Edge.Scripting.FormulaData Long = BARSSINCE(A) < BARSSINCE(B) & TD > 0; Long.Name = ("Long"); Long.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData Short = BARSSINCE(A) > BARSSINCE(B) & TD < 0; Short.Name = ("Short"); Short.SetAttrs("ColorRed");
            // Long is a 0/1 flag, so each shaded stretch fills from 0 up to 1.
            JalveVel.Edge.Scripting.FormulaData Long_Vol = base.FILLRGN(Long > 0, 0, Long); Long_Vol.SetAttrs("Brush#50008000");
            JalveVel.Edge.Scripting.FormulaData Short_Vol = base.FILLRGN(Short > 0, 0, Short); Short_Vol.SetAttrs("Brush#50800000");
            // Short is 0 or 1, so crossing 0.5 happens only on the first bar of each run of Short.
            JalveVel.Edge.Scripting.FormulaData Event = CROSS(Short, 0.5d); Event.Name = ("Event");
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {
                        Long_Vol,
                        Short_Vol,
                        Event}, "");
        }

        /// <summary>
        /// The display name matches the Event series, the last one in the returned package.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
