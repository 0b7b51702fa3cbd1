/*
 * Builds a long/short system signal from two separate studies. FillTilsonOscCalc smooths the bar's
 * average price into four curves of different lengths and scores how they are ordered, from -5 to
 * +5. FillAroonIndicators turns two smoothed Aroon oscillators into Up and Down flags.
 * FillEntryExitIndicators needs both results: it marks long-entry bars where Up is the more recent
 * flag and the score is positive, and short-entry bars the other way round. Run calls these in
 * that order, and FillShadingAndReturnPacket adds shaded regions for long, short and neither, then
 * returns them with LE and SE.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Dual_Aroon_Osc_System_w_Tilson_Wilders : FormulaBase
    {

        public HK_Dual_Aroon_Osc_System_w_Tilson_Wilders()
        {
        }


        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set first, because every helper below builds its series from it, and FML is passed
            // it directly.
            DataProvider = DP;

            FormulaData tilsonOsc = FillTilsonOscCalc();

            FormulaData Up;
            FormulaData Down;
            FillAroonIndicators(out Up, out Down);

            FormulaData LE;
            FormulaData SE;
            FillEntryExitIndicators(tilsonOsc, Up, Down, out LE, out SE);

            return FillShadingAndReturnPacket(LE, SE);

        }

        /// <summary>
        /// Each length (3, 5, 8, 13) gets a chain of six WMA passes over A1, each pass taking the
        /// previous one as input. Only passes three to six feed the weighted combination; the first
        /// two exist to feed the later ones.
        /// </summary>
        private FormulaData FillTilsonOscCalc()
        {
            // A1 is the plain mean of open, high, low and close; for example, 10, 12, 9 and 11
            // give 10.5.
            FormulaData A1 = (O + H + L + C) / 4;
            A1.Name = "A1";
            FormulaData e1 = WMA(A1, 3);
            e1.Name = "e1";
            FormulaData e2 = WMA(e1, 3);
            e2.Name = "e2";
            FormulaData e3 = WMA(e2, 3);
            e3.Name = "e3";
            FormulaData e4 = WMA(e3, 3);
            e4.Name = "e4";
            FormulaData e5 = WMA(e4, 3);
            e5.Name = "e5";
            FormulaData e6 = WMA(e5, 3);
            e6.Name = "e6";

            FormulaData e1a = WMA(A1, 5);
            e1a.Name = "e1a";
            FormulaData e2a = WMA(e1a, 5);
            e2a.Name = "e2a";
            FormulaData e3a = WMA(e2a, 5);
            e3a.Name = "e3a";
            FormulaData e4a = WMA(e3a, 5);
            e4a.Name = "e4a";
            FormulaData e5a = WMA(e4a, 5);
            e5a.Name = "e5a";
            FormulaData e6a = WMA(e5a, 5);
            e6a.Name = "e6a";

            FormulaData e1b = WMA(A1, 8);
            e1b.Name = "e1b";
            FormulaData e2b = WMA(e1b, 8);
            e2b.Name = "e2b";
            FormulaData e3b = WMA(e2b, 8);
            e3b.Name = "e3b";
            FormulaData e4b = WMA(e3b, 8);
            e4b.Name = "e4b";
            FormulaData e5b = WMA(e4b, 8);
            e5b.Name = "e5b";
            FormulaData e6b = WMA(e5b, 8);
            e6b.Name = "e6b";

            FormulaData e1c = WMA(A1, 13);
            e1c.Name = "e1c";
            FormulaData e2c = WMA(e1c, 13);
            e2c.Name = "e2c";
            FormulaData e3c = WMA(e2c, 13);
            e3c.Name = "e3c";
            FormulaData e4c = WMA(e3c, 13);
            e4c.Name = "e4c";
            FormulaData e5c = WMA(e4c, 13);
            e5c.Name = "e5c";
            FormulaData e6c = WMA(e5c, 13);
            e6c.Name = "e6c";

            // The four weights sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032 = 1), so each T line is a mix of smoothing passes with a total weight of
            // one.
            FormulaData c1 = -.236029032;
            c1.Name = "c1";
            FormulaData c2 = 1.853859096;
            c2.Name = "c2";
            FormulaData c3 = -4.853631096;
            c3.Name = "c3";
            FormulaData c4 = 4.235801032;
            c4.Name = "c4";

            // T13, T8, T5 and T3 apply the same weights to passes three to six of the 13, 8, 5 and
            // 3 chains respectively.
            FormulaData T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c;
            T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");
            FormulaData T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b;
            T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");
            FormulaData T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
            T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");
            FormulaData T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");

            // SMA1 to SMA4 are T3, T5, T8 and T13 under the names the ordering tests use, so SMA1
            // comes from the shortest period and SMA4 from the longest.
            FormulaData SMA1 = T3.Clone();
            SMA1.Name = "SMA1";
            FormulaData SMA2 = T5.Clone();
            SMA2.Name = "SMA2";
            FormulaData SMA3 = T8.Clone();
            SMA3.Name = "SMA3";
            FormulaData SMA4 = T13.Clone();
            SMA4.Name = "SMA4";

            // Each IF below tests one strict ordering of the four lines and yields its score or 0.
            // Orderings with the shorter lines on top score positive and their reversals score
            // negative; P5 is SMA1 > SMA2 > SMA3 > SMA4.
            FormulaData P5 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 4, 0);
            Con4C.Name = "Con4C";
            // The three Con4 orderings exclude each other, so this sum is 4 or 0 and never 8; the
            // same holds for P2, P1, M4, M2 and M1.
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3 = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 3, 0);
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
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con1A = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData M5 = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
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
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM1A = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // Every condition is a distinct strict ordering, so at most one term is non-zero per
            // bar and TD runs from -5 to 5. Only 22 of the 24 orderings are scored: SMA2 > SMA4 >
            // SMA1 > SMA3, SMA3 > SMA1 > SMA4 > SMA2 and any tie between two lines leave TD at 0.
            FormulaData TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            TD.Name = "TD";
            TD.SetAttrs("ColorBlack");
            return TD;
        }

        /// <summary>
        /// Smooths the 10- and 20-period Aroon oscillators, fetched by name through FML, with three
        /// passes of a 2-period MA each. Up needs the shorter one above the longer and above zero;
        /// Down needs it below both. When A1 sits between zero and A2, for example A1 = 15 and A2 =
        /// 30, neither flag is set.
        /// </summary>
        private void FillAroonIndicators(out FormulaData Up, out FormulaData Down)
        {
            FormulaData A1 = MA(MA(MA(FML(DataProvider, "AroonOsc(10)[Oscillator]"), 2), 2), 2);
            A1.Name = "A1";
            FormulaData A2 = MA(MA(MA(FML(DataProvider, "AroonOsc(20)[Oscillator]"), 2), 2), 2);
            A2.Name = "A2";

            Up = (A1 > A2) & (A1 > 0);
            Up.Name = "Up";
            Down = (A1 < A2) & (A1 < 0);
            Down.Name = "Down";
        }

        /// <summary>
        /// A bar is a long entry when Up's BARSSINCE count is below Down's, meaning Up fired more
        /// recently, and the Tilson score TD is positive. For example, Up 2 bars ago, Down 9 bars
        /// ago and TD = 4 make LE true and SE false. Because the comparisons are strict, equal
        /// counts set neither flag.
        /// </summary>
        private void FillEntryExitIndicators(FormulaData TD, FormulaData Up, FormulaData Down, out FormulaData LE, out FormulaData SE)
        {
            LE = ((BARSSINCE(Up) < BARSSINCE(Down)) & (TD > 0));
            LE.Name = "LE";
            LE.SetAttrs("ColorGreen");

            SE = ((BARSSINCE(Down) < BARSSINCE(Up)) & (TD < 0));
            SE.Name = "SE";
            SE.SetAttrs("ColorRed");
        }

        /// <summary>
        /// Shades from 0 up to LE on long bars and up to SE on short bars, and from 0 to 1 where
        /// neither is set. LE and SE need TD of opposite sign, so they are never both set and the
        /// three regions never overlap.
        /// </summary>
        private FormulaPackage FillShadingAndReturnPacket(FormulaData LE, FormulaData SE)
        {
            FormulaData tmpLong = FILLRGN((LE > 0), 0, LE);
            tmpLong.SetAttrs("Brush#50008000");
            FormulaData tmpShort = FILLRGN((SE > 0), 0, SE);
            tmpShort.SetAttrs("Brush#50800000");
            FormulaData tmpEvent = FILLRGN(((LE == 0) & (SE == 0)), 0, 1);
            tmpEvent.SetAttrs("Brush#501E90FF");

            FormulaPackage packet = new FormulaPackage(new FormulaData[] { LE, SE, tmpLong, tmpShort, tmpEvent });

            return packet;

        }


        public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get { return string.Empty; }
        }
    }
}
