/*
 * Computes a chart indicator from one price feed. The bar's average price is smoothed through four
 * chains of six repeated EMAs, with periods 3, 5, 8 and 13. Fixed weights blend the last four
 * stages of each chain into one line, giving four smoothed lines. On every bar the strict ordering
 * of those lines is scored from -5 to 5. Counts of rising and falling closes over N bars are then
 * combined with that score into Long and Short flags. Only the shaded Long and Short regions and
 * the Event series are returned.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_Cycle_Progression_w_Tilson_Short : FormulaBase
    {
        /// <summary>
        /// Window length in bars for the up and down close counts built in Run.
        /// </summary>
        public double N;

        public HK_PS_Cycle_Progression_w_Tilson_Short()
        {
            // Registers N as a tunable double parameter, with its numeric settings passed as
            // strings.
            AddParam("N", "5", "2", "100", "周期", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, because O, H, L and C in the expressions below
            // are read through this provider.
            DataProvider = DP;
            {
                // Average of the four bar prices, for example (10 + 12 + 8 + 11) / 4 = 10.25. All
                // four chains start from this series.
                FormulaData Out0 = (O + H + L + C) / 4; // AutoGen8
                Out0.Name = "A1";
                // Each stage applies an EMA of the same period to the previous stage, so e6 is six
                // passes of a 3-bar EMA. The 5, 8 and 13 chains below repeat this pattern.
                FormulaData Out1 = EMA(Out0, 3); // AutoGen8
                Out1.Name = "e1";
                FormulaData Out2 = EMA(Out1, 3); // AutoGen8
                Out2.Name = "e2";
                FormulaData Out3 = EMA(Out2, 3); // AutoGen8
                Out3.Name = "e3";
                FormulaData Out4 = EMA(Out3, 3); // AutoGen8
                Out4.Name = "e4";
                FormulaData Out5 = EMA(Out4, 3); // AutoGen8
                Out5.Name = "e5";
                FormulaData Out6 = EMA(Out5, 3); // AutoGen8
                Out6.Name = "e6";
                FormulaData Out7 = EMA(Out0, 5); // AutoGen8
                Out7.Name = "e1a";
                FormulaData Out8 = EMA(Out7, 5); // AutoGen8
                Out8.Name = "e2a";
                FormulaData Out9 = EMA(Out8, 5); // AutoGen8
                Out9.Name = "e3a";
                FormulaData Out10 = EMA(Out9, 5); // AutoGen8
                Out10.Name = "e4a";
                FormulaData Out11 = EMA(Out10, 5); // AutoGen8
                Out11.Name = "e5a";
                FormulaData Out12 = EMA(Out11, 5); // AutoGen8
                Out12.Name = "e6a";
                FormulaData Out13 = EMA(Out0, 8); // AutoGen8
                Out13.Name = "e1b";
                FormulaData Out14 = EMA(Out13, 8); // AutoGen8
                Out14.Name = "e2b";
                FormulaData Out15 = EMA(Out14, 8); // AutoGen8
                Out15.Name = "e3b";
                FormulaData Out16 = EMA(Out15, 8); // AutoGen8
                Out16.Name = "e4b";
                FormulaData Out17 = EMA(Out16, 8); // AutoGen8
                Out17.Name = "e5b";
                FormulaData Out18 = EMA(Out17, 8); // AutoGen8
                Out18.Name = "e6b";
                FormulaData Out19 = EMA(Out0, 13); // AutoGen8
                Out19.Name = "e1c";
                FormulaData Out20 = EMA(Out19, 13); // AutoGen8
                Out20.Name = "e2c";
                FormulaData Out21 = EMA(Out20, 13); // AutoGen8
                Out21.Name = "e3c";
                FormulaData Out22 = EMA(Out21, 13); // AutoGen8
                Out22.Name = "e4c";
                FormulaData Out23 = EMA(Out22, 13); // AutoGen8
                Out23.Name = "e5c";
                FormulaData Out24 = EMA(Out23, 13); // AutoGen8
                Out24.Name = "e6c";
                // The four weights sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
                // 4.235801032). A flat price therefore yields blended lines equal to that price.
                FormulaData Out25 = (-0.236029032); // AutoGen8
                Out25.Name = "c1";
                FormulaData Out26 = 1.8538590959999999; // AutoGen8
                Out26.Name = "c2";
                FormulaData Out27 = (-4.853631096); // AutoGen8
                Out27.Name = "c3";
                FormulaData Out28 = 4.2358010319999995; // AutoGen8
                Out28.Name = "c4";
                // Weights the slowest chain's stages e6c, e5c, e4c and e3c. The next three lines
                // apply the same weights to their own chains, giving T8, T5 and T3.
                FormulaData Out29 = Out25 * Out24 + Out26 * Out23 + Out27 * Out22 + Out28 * Out21; // AutoGen8
                Out29.Name = "T13";
                Out29.SetAttrs("Width2,ColorBlue");
                FormulaData Out30 = Out25 * Out18 + Out26 * Out17 + Out27 * Out16 + Out28 * Out15; // AutoGen8
                Out30.Name = "T8";
                Out30.SetAttrs("Width2,ColorCyan");
                FormulaData Out31 = Out25 * Out12 + Out26 * Out11 + Out27 * Out10 + Out28 * Out9; // AutoGen8
                Out31.Name = "T5";
                Out31.SetAttrs("Width2,ColorRed");
                FormulaData Out32 = Out25 * Out6 + Out26 * Out5 + Out27 * Out4 + Out28 * Out3; // AutoGen8
                Out32.Name = "T3";
                Out32.SetAttrs("Width2,ColorGreen");
                // Renamed copies for the ranking: SMA1 is the period-3 line and SMA4 the period-13
                // line. They are clones of the blended lines, not separate averages.
                FormulaData Out33 = Out32.Clone(); // AutoGen8
                Out33.Name = "SMA1";
                FormulaData Out34 = Out31.Clone(); // AutoGen8
                Out34.Name = "SMA2";
                FormulaData Out35 = Out30.Clone(); // AutoGen8
                Out35.Name = "SMA3";
                FormulaData Out36 = Out29.Clone(); // AutoGen8
                Out36.Name = "SMA4";
                // Each IF tests one strict ordering of the four lines, and P5 requires the fastest
                // line above the next fastest down to the slowest. Because every comparison is
                // strict, any tie fails it.
                FormulaData Out37 = IF(Out33 > Out34 & Out34 > Out35 & Out35 > Out36, 5, 0); // AutoGen8
                Out37.Name = "P5";
                Out37.SetAttrs("Width2,PointDot,ColorGreen");
                FormulaData Out38 = IF(Out33 > Out34 & Out34 > Out36 & Out36 > Out35, 4, 0); // AutoGen8
                Out38.Name = "Con4A";
                FormulaData Out39 = IF(Out33 > Out35 & Out35 > Out34 & Out34 > Out36, 4, 0); // AutoGen8
                Out39.Name = "Con4B";
                FormulaData Out40 = IF(Out34 > Out33 & Out33 > Out35 & Out35 > Out36, 4, 0); // AutoGen8
                Out40.Name = "Con4C";
                // The three sub-conditions are different orderings, so at most one holds and P4 is
                // 4 or 0. P2 and P1 are built the same way.
                FormulaData Out41 = Out38 + Out39 + Out40; // AutoGen8
                Out41.Name = "P4";
                Out41.SetAttrs("Width2,PointDot,ColorGreen");
                FormulaData Out42 = IF(Out34 > Out33 & Out33 > Out36 & Out36 > Out35, 3, 0); // AutoGen8
                Out42.Name = "P3";
                Out42.SetAttrs("Width2,PointDot,ColorGreen");
                FormulaData Out43 = IF(Out33 > Out35 & Out35 > Out36 & Out36 > Out34, 2, 0); // AutoGen8
                Out43.Name = "Con2A";
                FormulaData Out44 = IF(Out33 > Out36 & Out36 > Out34 & Out34 > Out35, 2, 0); // AutoGen8
                Out44.Name = "Con2B";
                FormulaData Out45 = IF(Out34 > Out35 & Out35 > Out33 & Out33 > Out36, 2, 0); // AutoGen8
                Out45.Name = "Con2C";
                FormulaData Out46 = IF(Out35 > Out33 & Out33 > Out34 & Out34 > Out36, 2, 0); // AutoGen8
                Out46.Name = "Con2D";
                FormulaData Out47 = Out43 + Out44 + Out45 + Out46; // AutoGen8
                Out47.Name = "P2";
                Out47.SetAttrs("Width2,PointDot,ColorGreen");
                FormulaData Out48 = IF(Out33 > Out36 & Out36 > Out35 & Out35 > Out34, 1, 0); // AutoGen8
                Out48.Name = "Con1A";
                FormulaData Out49 = IF(Out35 > Out34 & Out34 > Out33 & Out33 > Out36, 1, 0); // AutoGen8
                Out49.Name = "Con1B";
                FormulaData Out50 = Out48 + Out49; // AutoGen8
                Out50.Name = "P1";
                Out50.SetAttrs("Width2,PointDot,ColorGreen");
                // Each negative condition is the exact reverse ordering of a positive one with the
                // same magnitude. For example, M5 reverses P5 as SMA4 > SMA3 > SMA2 > SMA1.
                FormulaData Out51 = IF(Out36 > Out35 & Out35 > Out34 & Out34 > Out33, (-5), 0); // AutoGen8
                Out51.Name = "M5";
                Out51.SetAttrs("Width2,PointDot,ColorRed");
                FormulaData Out52 = IF(Out35 > Out36 & Out36 > Out34 & Out34 > Out33, (-4), 0); // AutoGen8
                Out52.Name = "ConM4A";
                FormulaData Out53 = IF(Out36 > Out34 & Out34 > Out35 & Out35 > Out33, (-4), 0); // AutoGen8
                Out53.Name = "ConM4B";
                FormulaData Out54 = IF(Out36 > Out35 & Out35 > Out33 & Out33 > Out34, (-4), 0); // AutoGen8
                Out54.Name = "ConM4C";
                FormulaData Out55 = Out52 + Out53 + Out54; // AutoGen8
                Out55.Name = "M4";
                Out55.SetAttrs("Width2,PointDot,ColorRed");
                FormulaData Out56 = IF(Out35 > Out36 & Out36 > Out33 & Out33 > Out34, (-3), 0); // AutoGen8
                Out56.Name = "M3";
                Out56.SetAttrs("Width2,PointDot,ColorRed");
                FormulaData Out57 = IF(Out34 > Out36 & Out36 > Out35 & Out35 > Out33, (-2), 0); // AutoGen8
                Out57.Name = "ConM2A";
                FormulaData Out58 = IF(Out35 > Out34 & Out34 > Out36 & Out36 > Out33, (-2), 0); // AutoGen8
                Out58.Name = "ConM2B";
                FormulaData Out59 = IF(Out36 > Out33 & Out33 > Out35 & Out35 > Out34, (-2), 0); // AutoGen8
                Out59.Name = "ConM2C";
                FormulaData Out60 = IF(Out36 > Out34 & Out34 > Out33 & Out33 > Out35, (-2), 0); // AutoGen8
                Out60.Name = "ConM2D";
                FormulaData Out61 = Out57 + Out58 + Out59 + Out60; // AutoGen8
                Out61.Name = "M2";
                Out61.SetAttrs("Width2,PointDot,ColorRed");
                FormulaData Out62 = IF(Out34 > Out35 & Out35 > Out36 & Out36 > Out33, (-1), 0); // AutoGen8
                Out62.Name = "ConM1A";
                FormulaData Out63 = IF(Out36 > Out33 & Out33 > Out34 & Out34 > Out35, (-1), 0); // AutoGen8
                Out63.Name = "ConM1B";
                FormulaData Out64 = Out62 + Out63; // AutoGen8
                Out64.Name = "M1";
                Out64.SetAttrs("Width2,PointDot,ColorRed");
                // The 22 conditions cover 22 of the 24 possible orderings with no overlap, so TD
                // equals the single matching score in -5..5. The orderings SMA2 > SMA4 > SMA1 >
                // SMA3 and SMA3 > SMA1 > SMA4 > SMA2 give 0, as does any tie.
                FormulaData Out65 = Out37 + Out41 + Out42 + Out47 + Out50 + Out51 + Out55 + Out56 + Out61 + Out64; // AutoGen8
                Out65.Name = "TD";
                Out65.SetAttrs("ColorBlack");
                // Counts closes above and below the previous close over the last N bars, and
                // unchanged closes count for neither. With N = 5 and 1 up, 3 down and 1 flat
                // close, a is true and b false. Equal counts make both false.
                FormulaData Out66 = SUM(IF((C > REF(C, 1)), 1, 0), N) < SUM(IF((C < REF(C, 1)), 1, 0), N); // AutoGen8
                Out66.Name = "a";
                FormulaData Out67 = SUM(IF((C > REF(C, 1)), 1, 0), N) > SUM(IF((C < REF(C, 1)), 1, 0), N); // AutoGen8
                Out67.Name = "b";
                // BARSSINCE gives the bars since each condition was last true. Long therefore
                // needs a to have held more recently than b, together with a positive TD. Short
                // needs the reverse, together with a negative TD.
                FormulaData Out68 = BARSSINCE(Out66) < BARSSINCE(Out67) & Out65 > 0; // AutoGen8
                Out68.Name = "Long";
                Out68.SetAttrs("ColorGreen");
                FormulaData Out69 = BARSSINCE(Out66) > BARSSINCE(Out67) & Out65 < 0; // AutoGen8
                Out69.Name = "Short";
                Out69.SetAttrs("ColorRed");
                // Shades the area between 0 and each flag wherever that flag is set. The brush
                // attribute sets the fill used for each region.
                FormulaData Out70 = FILLRGN((Out68 > 0), 0, Out68); // AutoGen8
                Out70.SetAttrs("Brush#50008000");
                FormulaData Out71 = FILLRGN((Out69 > 0), 0, Out69); // AutoGen8
                Out71.SetAttrs("Brush#50800000");
                // Short is 0 or 1, so crossing above 0.5 marks the first bar of each Short run.
                // This series carries the formula's Event name.
                FormulaData Out72 = CROSS(Out69, 0.5); // AutoGen8
                Out72.Name = "Event";
                // Only the two shaded regions and Event reach the host. The score lines and flags
                // serve only to build them.
                return new FormulaPackage(new[] { Out70, Out71, Out72 }, "");
            }
        }

        /// <summary>
        /// Matches the name given to the returned Event series, while Description repeats the class
        /// name.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "HK_PS_Cycle_Progression_w_Tilson_Short";
    }
}
