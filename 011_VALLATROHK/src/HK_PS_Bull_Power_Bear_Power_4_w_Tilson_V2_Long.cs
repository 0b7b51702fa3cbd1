/*
 * Builds a long-entry event for a chart formula by combining two filters on each bar. Four
 * smoothing chains of different lengths are run over the open/close midpoint, and the order of the
 * four resulting lines is scored from -5 to +5 as TD. Troughs in low minus EMA of close and peaks
 * in high minus EMA of close decide which of A or B happened last. Long needs A to be the more
 * recent and TD above zero, and Event fires when Long turns true. Only the two shaded regions and
 * Event are returned to the host.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Parameters are declared in the constructor with names matching the public fields below, and
    /// all the work happens in Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Bull_Power_Bear_Power_4_w_Tilson_V2_Long : FormulaBase
    {
        /// <summary>
        /// Length of the EMA of close that is subtracted from the low and the high in the power
        /// series; defaults to 13.
        /// </summary>
        public double BPN;
        /// <summary>
        /// Lengths of the four smoothing chains, defaulting to 3, 4, 5 and 6, so T1 is built from
        /// the shortest EMAs and T4 from the longest.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        /// <summary>
        /// Each AddParam call gives a name, a default, a minimum and a maximum, and marks the
        /// parameter as an integer.
        /// </summary>
        public HK_PS_Bull_Power_Bear_Power_4_w_Tilson_V2_Long()
        {
            this.AddParam("BPN", "13", "0", "100", "", FormulaParamType.INT);
            this.AddParam("N1", "3", "0", "100", "", FormulaParamType.INT);
            this.AddParam("N2", "4", "0", "200", "", FormulaParamType.INT);
            this.AddParam("N3", "5", "0", "300", "", FormulaParamType.INT);
            this.AddParam("N4", "6", "0", "400", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // The midpoint of open and close is the only input to all four chains.
            FormulaData A1 = (O + C) / 2;
            A1.Name = "A1";

            // Each chain is six EMAs of one length, each fed by the one before, so e6 has been
            // smoothed six times.
            FormulaData e1 = EMA(A1, N1);
            e1.Name = "e1";

            FormulaData e2 = EMA(e1, N1);
            e2.Name = "e2";

            FormulaData e3 = EMA(e2, N1);
            e3.Name = "e3";

            FormulaData e4 = EMA(e3, N1);
            e4.Name = "e4";

            FormulaData e5 = EMA(e4, N1);
            e5.Name = "e5";

            FormulaData e6 = EMA(e5, N1);
            e6.Name = "e6";

            FormulaData e1a = EMA(A1, N2);
            e1a.Name = "e1a";

            FormulaData e2a = EMA(e1a, N2);
            e2a.Name = "e2a";

            FormulaData e3a = EMA(e2a, N2);
            e3a.Name = "e3a";

            FormulaData e4a = EMA(e3a, N2);
            e4a.Name = "e4a";

            FormulaData e5a = EMA(e4a, N2);
            e5a.Name = "e5a";

            FormulaData e6a = EMA(e5a, N2);
            e6a.Name = "e6a";

            FormulaData e1b = EMA(A1, N3);
            e1b.Name = "e1b";

            FormulaData e2b = EMA(e1b, N3);
            e2b.Name = "e2b";

            FormulaData e3b = EMA(e2b, N3);
            e3b.Name = "e3b";

            FormulaData e4b = EMA(e3b, N3);
            e4b.Name = "e4b";

            FormulaData e5b = EMA(e4b, N3);
            e5b.Name = "e5b";

            FormulaData e6b = EMA(e5b, N3);
            e6b.Name = "e6b";

            FormulaData e1c = EMA(A1, N4);
            e1c.Name = "e1c";

            FormulaData e2c = EMA(e1c, N4);
            e2c.Name = "e2c";

            FormulaData e3c = EMA(e2c, N4);
            e3c.Name = "e3c";

            FormulaData e4c = EMA(e3c, N4);
            e4c.Name = "e4c";

            FormulaData e5c = EMA(e4c, N4);
            e5c.Name = "e5c";

            FormulaData e6c = EMA(e5c, N4);
            e6c.Name = "e6c";

            // The four coefficients add up to exactly 1, so a flat input passes through unchanged:
            // if every e-series holds 10, each T line is 10 × 1 = 10.
            FormulaData c1 = -0.236029032;
            c1.Name = "c1";

            FormulaData c2 = 1.853859096;
            c2.Name = "c2";

            FormulaData c3 = -4.853631096;
            c3.Name = "c3";

            FormulaData c4 = 4.235801032;
            c4.Name = "c4";

            // Each T line weights the 6th, 5th, 4th and 3rd EMAs of its own chain by c1 to c4.
            FormulaData T4 =  c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c;
            T4.Name = "T4";
            T4.SetAttrs("Width2,ColorBlue");

            FormulaData T3 =  c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b;
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorCyan");
            FormulaData T2 =  c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
            T2.Name = "T2";
            T2.SetAttrs("Width2,ColorRed");
            FormulaData T1 =  c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
            T1.Name = "T1";
            T1.SetAttrs("Width2,ColorGreen");

            // Plain copies of T1 to T4 under new names; every ordering test below compares these
            // copies.
            FormulaData SMA1 = T1.Clone();
            SMA1.Name = "SMA1";
            FormulaData SMA2 = T2.Clone();
            SMA2.Name = "SMA2";
            FormulaData SMA3 = T3.Clone();
            SMA3.Name = "SMA3";
            FormulaData SMA4 = T4.Clone();
            SMA4.Name = "SMA4";

            // Each strict ordering of the four lines gets its own term, and the orderings are
            // mutually exclusive, so at most one term on a bar is non-zero. 22 of the 24 orderings
            // carry a score, while 2>4>1>3, 3>1>4>2 and any tie give 0.
            FormulaData P5 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 >SMA3) , 4 , 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) , 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) , 4, 0);
            Con4C.Name = "Con4C";
            FormulaData P4 =  Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3 = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 3 , 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con2A = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), 2, 0);
            Con2D.Name = "Con2D";
            FormulaData P2 =  Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con1A = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1 =  Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // The negative terms mirror the positive ones, because reversing an ordering negates
            // its score. For example, 1>2>4>3 gives +4 and 3>4>2>1 gives -4.
            FormulaData M5 = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4 , 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4 , 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4 , 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 =  ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3 = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2A = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 =  ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData Con1M1A = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1, 0);
            Con1M1A.Name = "ConM1A";
            FormulaData Con1M1B = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1, 0);
            Con1M1B.Name = "ConM1B";
            FormulaData M1 =  Con1M1A + Con1M1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // Because only one term can be non-zero, TD is a single value from -5 to +5, and its
            // sign decides which side the trend filter allows.
            FormulaData TD =  P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            TD.Name = "TD";
            TD.SetAttrs("ColorBlack");

            // With X = L - EMA(C, BPN), bear1 marks the bar after a dip in X. For X of -3, -5 and
            // -4 over three bars, -4 > -5 and -5 < -3, so bear1 is true.
            FormulaData bear1 = ((L - EMA(C, BPN)) > REF(L - EMA(C, BPN), 1)) & (REF(L - EMA(C, BPN), 1) < REF(L - EMA(C, BPN), 2));
            bear1.Name = "bear1";
            // bull1 is the mirror case: H minus the EMA falls after rising, so the previous bar
            // was a peak.
            FormulaData bull1 = ((H - EMA(C, BPN)) < REF(H - EMA(C, BPN), 1)) & (REF(H - EMA(C, BPN), 1) > REF(H - EMA(C, BPN), 2));
            bull1.Name = "bull1";
            // Val1 and Val2 are taken one bar back, so the value recorded when bear1 or bull1
            // fires is the dip or peak itself.
            FormulaData Val1 = REF(L - EMA(C, BPN), 1);
            Val1.Name = "Val1";
            FormulaData Val2 = REF(H - EMA(C, BPN), 1);
            Val2.Name = "Val2";
            // A needs the latest dip to be higher than the dip before it, and the latest dip to be
            // more recent than the latest peak, since a smaller BARSSINCE means more recent.
            FormulaData A = (VALUEWHEN(Val1, bear1, 1) > VALUEWHEN(Val1, bear1, 2)) & (BARSSINCE(bear1) < BARSSINCE(bull1));
            A.Name = "A";
            // B needs the latest peak to be lower than the peak before it, and the latest peak to
            // be more recent than the latest dip.
            FormulaData B = (VALUEWHEN(Val2, bull1, 1) < VALUEWHEN(Val2, bull1, 2)) & (BARSSINCE(bear1) > BARSSINCE(bull1));
            B.Name = "B";
            // Long needs A to have happened more recently than B and the ordering score to be
            // positive. Short is the same test with B more recent and a negative score.
            FormulaData Long = (BARSSINCE(A) < BARSSINCE(B)) & (TD > 0);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = (BARSSINCE(A) > BARSSINCE(B)) & (TD < 0);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            // Shades from 0 up to each series on the bars where it holds, and these two regions
            // are what gets drawn.
            FormulaData LongFR = FILLRGN((Long > 0), 0, Long);
            LongFR.SetAttrs(@"Brush#50008000");
            FormulaData ShortFR = FILLRGN((Short > 0), 0, Short);
            ShortFR.SetAttrs(@"Brush#50800000");

            // Long is a true/false series, so crossing 0.5 means going from false to true, and
            // Event fires only on the first bar of each run of Long.
            FormulaData Event = CROSS(Long, 0.5f);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[]{LongFR, ShortFR, Event}, "");
        }

        /// <summary>
        /// The host is given "Event" as the formula's long name.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
