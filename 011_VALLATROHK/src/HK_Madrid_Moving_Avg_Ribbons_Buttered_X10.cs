/*
 * Builds a chart indicator of ten Butterworth-smoothed lines of the bar midpoint, (OPEN + CLOSE) /
 * 2. Their lengths step up from BL by INC, and all ten are shifted back LB bars. Run computes the
 * ten lines first. It then gives each line, on every bar, a state code from two tests: its own
 * one-bar direction, and whether the shortest line B1 is at or above the longest line B10. Each
 * line is split into five series, each holding the line's value only on bars in one state. The
 * shaded bands between adjacent lines come last, and the returned package holds the fifty state
 * series followed by the eighteen fills.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting.DataProvider;

    /// <summary>
    /// Chart formula listed under the HK category. The constructor registers the three inputs. Run
    /// rebuilds every series on each call from the data provider and the three public fields,
    /// keeping nothing else between calls.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Madrid_Moving_Avg_Ribbons_Buttered_X10 : FormulaBase
    {
        /// <summary>
        /// Length argument given to the shortest filter, B1; with BL and INC both 3 the ten lengths
        /// are 3, 6, 9 and so on up to 30.
        /// </summary>
        public double BL;
        /// <summary>
        /// Step added per line, so line k uses BL + (k-1) * INC; B10 gets BL + 9 * INC, which is
        /// the longest length whenever INC is positive.
        /// </summary>
        public double INC;
        /// <summary>
        /// Bar offset passed to REF for all ten lines, so the whole ribbon moves together; at 0
        /// each filtered value stays on the bar it was computed for.
        /// </summary>
        public double LB;

        /// <summary>
        /// Registers the three inputs the user can set. The one named "Inc" feeds the INC field
        /// read in Run. BL and Inc are given the same three numeric strings, while LB's strings
        /// start at "0".
        /// </summary>
        public HK_Madrid_Moving_Avg_Ribbons_Buttered_X10()
        {
            AddParam("BL", "3", "2", "100", "", 0);
            AddParam("Inc", "3", "2", "100", "", 0);
            AddParam("LB", "0", "0", "100", "", 0);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
        	// Assigned before any series expression so that OPEN, CLOSE and the filter calls below
        	// work on the bars of this call's provider.
        	DataProvider = DP;
            // Each line filters the midpoint of the bar body and then shifts the result back LB
            // bars; a bar with open 100 and close 104 feeds 102 into the filter.
            FormulaData B1 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL), LB);
            B1.Name = "B1";
            // B2 through B10 repeat B1 with the length raised by one more INC each time, so with
            // BL 3 and INC 3, B2 uses 6 and B5 uses 15.
            FormulaData B2 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 1.0*INC), LB);
            B2.Name = "B2";
            FormulaData B3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 2.0*INC), LB);
            B3.Name = "B3";
            FormulaData B4 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 3.0*INC), LB);
            B4.Name = "B4";
            FormulaData B5 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 4.0*INC), LB);
            B5.Name = "B5";
            FormulaData B6 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 5.0*INC), LB);
            B6.Name = "B6";
            FormulaData B7 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 6.0*INC), LB);
            B7.Name = "B7";
            FormulaData B8 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 7.0*INC), LB);
            B8.Name = "B8";
            FormulaData B9 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 8.0*INC), LB);
            B9.Name = "B9";
            FormulaData B10 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 9.0*INC), LB);
            B10.Name = "B10";

            // State code of B1 per bar. Rising or flat against the prior bar with B1 >= B10 gives
            // 2, rising with B1 < B10 gives 1, falling with B1 >= B10 gives -1, and falling with
            // B1 < B10 gives -2. The fallback 0 results only when none of those four tests holds.
            // Example: B1 102.0, prior B1 101.5, B10 99.0 gives 2.
            FormulaData C1 = IF(B1 >= REF(B1, 1.0) & B1 >= B10, 2.0, IF(B1 >= REF(B1, 1.0) & B1 < B10, 1.0, IF(B1 < REF(B1, 1.0) & B1 >= B10, -1.0, IF(B1 < REF(B1, 1.0) & B1 < B10, -2.0, 0.0))));
            C1.Name = "C1";

            // Each of the five series keeps B1 where C1 has one particular code and NaN elsewhere.
            // Because C1 takes exactly one of the five constants, only one series carries the line
            // on a given bar, and the line is drawn in that state's colour.
            FormulaData C1P2 = IF(C1 == 2.0, B1, double.NaN);
            C1P2.Name = "C1P2";
            // B1 and B10, the two outer lines of the ribbon, are drawn with Width3; the eight
            // lines between them use Width1.
            C1P2.SetAttrs("ColorGreen,PartLine,Width3");
            FormulaData C1M2 = IF(C1 == -2.0, B1, double.NaN);
            C1M2.Name = "C1M2";
            C1M2.SetAttrs("ColorRed,PartLine,Width3");
            FormulaData C1P1 = IF(C1 == 1.0, B1, double.NaN);
            C1P1.Name = "C1P1";
            C1P1.SetAttrs("ColorDarkGreen,PartLine,Width3");
            FormulaData C1M1 = IF(C1 == -1.0, B1, double.NaN);
            C1M1.Name = "C1M1";
            C1M1.SetAttrs("ColorDarkRed,PartLine,Width3");
            FormulaData C1Z = IF(C1 == 0.0, B1, double.NaN);
            C1Z.Name = "C1Z";
            C1Z.SetAttrs("ColorDarkGray,partline,Width3");
            // Text display is switched off for all five state series of this line; the same five
            // calls follow every line's series.
            SETTEXTVISIBLE(C1Z, false);
            SETTEXTVISIBLE(C1P2, false);
            SETTEXTVISIBLE(C1P1, false);
            SETTEXTVISIBLE(C1M1, false);
            SETTEXTVISIBLE(C1M2, false);
            // C2 tests B2's own direction but still compares B1 with B10 for its second test, as
            // do C3 to C10. All ten codes therefore share one ribbon-wide order flag and differ
            // only in each line's own slope.
            FormulaData C2 = IF(B2 >= REF(B2, 1.0) & B1 >= B10, 2.0, IF(B2 >= REF(B2, 1.0) & B1 < B10, 1.0, IF(B2 < REF(B2, 1.0) & B1 >= B10, -1.0, IF(B2 < REF(B2, 1.0) & B1 < B10, -2.0, 0.0))));
            C2.Name = "C2";

            FormulaData C2P2 = IF(C2 == 2.0, B2, double.NaN);
            C2P2.Name = "C2P2";
            C2P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C2M2 = IF(C2 == -2.0, B2, double.NaN);
            C2M2.Name = "C2M2";
            C2M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C2P1 = IF(C2 == 1.0, B2, double.NaN);
            C2P1.Name = "C2P1";
            C2P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C2M1 = IF(C2 == -1.0, B2, double.NaN);
            C2M1.Name = "C2M1";
            C2M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C2Z = IF(C2 == 0.0, B2, double.NaN);
            C2Z.Name = "C2Z";
            C2Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C2Z, false);
            SETTEXTVISIBLE(C2P2, false);
            SETTEXTVISIBLE(C2P1, false);
            SETTEXTVISIBLE(C2M1, false);
            SETTEXTVISIBLE(C2M2, false);
        	// Same pattern for B3: only the line being tested and plotted changes, while the B1
        	// against B10 test and the code values stay the same.
        	FormulaData C3 = IF(B3 >= REF(B3, 1.0) & B1 >= B10, 2.0, IF(B3 >= REF(B3, 1.0) & B1 < B10, 1.0, IF(B3 < REF(B3, 1.0) & B1 >= B10, -1.0, IF(B3 < REF(B3, 1.0) & B1 < B10, -2.0, 0.0))));
            C3.Name = "C3";

            FormulaData C3P2 = IF(C3 == 2.0, B3, double.NaN);
            C3P2.Name = "C3P2";
            C3P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C3M2 = IF(C3 == -2.0, B3, double.NaN);
            C3M2.Name = "C3M2";
            C3M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C3P1 = IF(C3 == 1.0, B3, double.NaN);
            C3P1.Name = "C3P1";
            C3P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C3M1 = IF(C3 == -1.0, B3, double.NaN);
            C3M1.Name = "C3M1";
            C3M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C3Z = IF(C3 == 0.0, B3, double.NaN);
            C3Z.Name = "C3Z";
            C3Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C3Z, false);
            SETTEXTVISIBLE(C3P2, false);
            SETTEXTVISIBLE(C3P1, false);
            SETTEXTVISIBLE(C3M1, false);
            SETTEXTVISIBLE(C3M2, false);
   
        	// Because of the shared test, on a bar where B1 >= B10 every code is 2, -1 or 0, so
        	// the lines show only ColorGreen, ColorDarkRed or ColorDarkGray. When B1 < B10 they
        	// can only use ColorDarkGreen, ColorRed or ColorDarkGray.
        	FormulaData C4 = IF(B4 >= REF(B4, 1.0) & B1 >= B10, 2.0, IF(B4 >= REF(B4, 1.0) & B1 < B10, 1.0, IF(B4 < REF(B4, 1.0) & B1 >= B10, -1.0, IF(B4 < REF(B4, 1.0) & B1 < B10, -2.0, 0.0))));
            C4.Name = "C4";

            FormulaData C4P2 = IF(C4 == 2.0, B4, double.NaN);
            C4P2.Name = "C4P2";
            C4P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C4M2 = IF(C4 == -2.0, B4, double.NaN);
            C4M2.Name = "C4M2";
            C4M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C4P1 = IF(C4 == 1.0, B4, double.NaN);
            C4P1.Name = "C4P1";
            C4P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C4M1 = IF(C4 == -1.0, B4, double.NaN);
            C4M1.Name = "C4M1";
            C4M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C4Z = IF(C4 == 0.0, B4, double.NaN);
            C4Z.Name = "C4Z";
            C4Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C4Z, false);
            SETTEXTVISIBLE(C4P2, false);
            SETTEXTVISIBLE(C4P1, false);
            SETTEXTVISIBLE(C4M1, false);
            SETTEXTVISIBLE(C4M2, false);
      
        	// The >= in the direction test means a flat bar, where B5 equals its prior value,
        	// counts as rising and gets 2 or 1 rather than a negative code.
        	FormulaData C5 = IF(B5 >= REF(B5, 1.0) & B1 >= B10, 2.0, IF(B5 >= REF(B5, 1.0) & B1 < B10, 1.0, IF(B5 < REF(B5, 1.0) & B1 >= B10, -1.0, IF(B5 < REF(B5, 1.0) & B1 < B10, -2.0, 0.0))));
            C5.Name = "C5";

            FormulaData C5P2 = IF(C5 == 2.0, B5, double.NaN);
            C5P2.Name = "C5P2";
            C5P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C5M2 = IF(C5 == -2.0, B5, double.NaN);
            C5M2.Name = "C5M2";
            C5M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C5P1 = IF(C5 == 1.0, B5, double.NaN);
            C5P1.Name = "C5P1";
            C5P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C5M1 = IF(C5 == -1.0, B5, double.NaN);
            C5M1.Name = "C5M1";
            C5M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C5Z = IF(C5 == 0.0, B5, double.NaN);
            C5Z.Name = "C5Z";
            C5Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C5Z, false);
            SETTEXTVISIBLE(C5P2, false);
            SETTEXTVISIBLE(C5P1, false);
            SETTEXTVISIBLE(C5M1, false);
            SETTEXTVISIBLE(C5M2, false);
   
        	// With BL and INC both 3, B6 uses length 18, so its slope turns later than that of B1
        	// and the colour changes move outward through the ribbon after a turn.
        	FormulaData C6 = IF(B6 >= REF(B6, 1.0) & B1 >= B10, 2.0, IF(B6 >= REF(B6, 1.0) & B1 < B10, 1.0, IF(B6 < REF(B6, 1.0) & B1 >= B10, -1.0, IF(B6 < REF(B6, 1.0) & B1 < B10, -2.0, 0.0))));
            C6.Name = "C6";

            FormulaData C6P2 = IF(C6 == 2.0, B6, double.NaN);
            C6P2.Name = "C6P2";
            C6P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C6M2 = IF(C6 == -2.0, B6, double.NaN);
            C6M2.Name = "C6M2";
            C6M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C6P1 = IF(C6 == 1.0, B6, double.NaN);
            C6P1.Name = "C6P1";
            C6P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C6M1 = IF(C6 == -1.0, B6, double.NaN);
            C6M1.Name = "C6M1";
            C6M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C6Z = IF(C6 == 0.0, B6, double.NaN);
            C6Z.Name = "C6Z";
            C6Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C6Z, false);
            SETTEXTVISIBLE(C6P2, false);
            SETTEXTVISIBLE(C6P1, false);
            SETTEXTVISIBLE(C6M1, false);
            SETTEXTVISIBLE(C6M2, false);

        	FormulaData C7 = IF(B7 >= REF(B7, 1.0) & B1 >= B10, 2.0, IF(B7 >= REF(B7, 1.0) & B1 < B10, 1.0, IF(B7 < REF(B7, 1.0) & B1 >= B10, -1.0, IF(B7 < REF(B7, 1.0) & B1 < B10, -2.0, 0.0))));
            C7.Name = "C7";

            FormulaData C7P2 = IF(C7 == 2.0, B7, double.NaN);
            C7P2.Name = "C7P2";
            C7P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C7M2 = IF(C7 == -2.0, B7, double.NaN);
            C7M2.Name = "C7M2";
            C7M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C7P1 = IF(C7 == 1.0, B7, double.NaN);
            C7P1.Name = "C7P1";
            C7P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C7M1 = IF(C7 == -1.0, B7, double.NaN);
            C7M1.Name = "C7M1";
            C7M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C7Z = IF(C7 == 0.0, B7, double.NaN);
            C7Z.Name = "C7Z";
            C7Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C7Z, false);
            SETTEXTVISIBLE(C7P2, false);
            SETTEXTVISIBLE(C7P1, false);
            SETTEXTVISIBLE(C7M1, false);
            SETTEXTVISIBLE(C7M2, false);

            // Example for B8: if B8 is 100.4 against a prior 100.9 and B1 is below B10, the third
            // and fourth tests decide, and C8 is -2, so C8M2 carries B8 in ColorRed.
            FormulaData C8 = IF(B8 >= REF(B8, 1.0) & B1 >= B10, 2.0, IF(B8 >= REF(B8, 1.0) & B1 < B10, 1.0, IF(B8 < REF(B8, 1.0) & B1 >= B10, -1.0, IF(B8 < REF(B8, 1.0) & B1 < B10, -2.0, 0.0))));
            C8.Name = "C8";

            FormulaData C8P2 = IF(C8 == 2.0, B8, double.NaN);
            C8P2.Name = "C8P2";
            C8P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C8M2 = IF(C8 == -2.0, B8, double.NaN);
            C8M2.Name = "C8M2";
            C8M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C8P1 = IF(C8 == 1.0, B8, double.NaN);
            C8P1.Name = "C8P1";
            C8P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C8M1 = IF(C8 == -1.0, B8, double.NaN);
            C8M1.Name = "C8M1";
            C8M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C8Z = IF(C8 == 0.0, B8, double.NaN);
            C8Z.Name = "C8Z";
            C8Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C8Z, false);
            SETTEXTVISIBLE(C8P2, false);
            SETTEXTVISIBLE(C8P1, false);
            SETTEXTVISIBLE(C8M1, false);
            SETTEXTVISIBLE(C8M2, false);

       		FormulaData C9 = IF(B9 >= REF(B9, 1.0) & B1 >= B10, 2.0, IF(B9 >= REF(B9, 1.0) & B1 < B10, 1.0, IF(B9 < REF(B9, 1.0) & B1 >= B10, -1.0, IF(B9 < REF(B9, 1.0) & B1 < B10, -2.0, 0.0))));
            C9.Name = "C9";

            FormulaData C9P2 = IF(C9 == 2.0, B9, double.NaN);
            C9P2.Name = "C9P2";
            C9P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C9M2 = IF(C9 == -2.0, B9, double.NaN);
            C9M2.Name = "C9M2";
            C9M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C9P1 = IF(C9 == 1.0, B9, double.NaN);
            C9P1.Name = "C9P1";
            C9P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C9M1 = IF(C9 == -1.0, B9, double.NaN);
            C9M1.Name = "C9M1";
            C9M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C9Z = IF(C9 == 0.0, B9, double.NaN);
            C9Z.Name = "C9Z";
            C9Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C9Z, false);
            SETTEXTVISIBLE(C9P2, false);
            SETTEXTVISIBLE(C9P1, false);
            SETTEXTVISIBLE(C9M1, false);
            SETTEXTVISIBLE(C9M2, false);

       		// For C10 the slope test is on B10 itself while the order test is again B1 against
       		// B10, so the longest line's colour reflects both its own turn and where the shortest
       		// line sits relative to it.
       		FormulaData C10 = IF(B10 >= REF(B10, 1.0) & B1 >= B10, 2.0, IF(B10 >= REF(B10, 1.0) & B1 < B10, 1.0, IF(B10 < REF(B10, 1.0) & B1 >= B10, -1.0, IF(B10 < REF(B10, 1.0) & B1 < B10, -2.0, 0.0))));
            C10.Name = "C10";

            // B10 gets Width3 like B1, so the two lines whose order drives every code stand out
            // from the inner lines.
            FormulaData C10P2 = IF(C10 == 2.0, B10, double.NaN);
            C10P2.Name = "C10P2";
            C10P2.SetAttrs("ColorGreen,PartLine,Width3");
            FormulaData C10M2 = IF(C10 == -2.0, B10, double.NaN);
            C10M2.Name = "C10M2";
            C10M2.SetAttrs("ColorRed,PartLine,Width3");
            FormulaData C10P1 = IF(C10 == 1.0, B10, double.NaN);
            C10P1.Name = "C10P1";
            C10P1.SetAttrs("ColorDarkGreen,PartLine,Width3");
            FormulaData C10M1 = IF(C10 == -1.0, B10, double.NaN);
            C10M1.Name = "C10M1";
            C10M1.SetAttrs("ColorDarkRed,PartLine,Width3");
            FormulaData C10Z = IF(C10 == 0.0, B10, double.NaN);
            C10Z.Name = "C10Z";
            C10Z.SetAttrs("ColorDarkGray,partline,Width3");
            SETTEXTVISIBLE(C10Z, false);
            SETTEXTVISIBLE(C10P2, false);
            SETTEXTVISIBLE(C10P1, false);
            SETTEXTVISIBLE(C10M1, false);
            SETTEXTVISIBLE(C10M2, false);

			// Fills between each adjacent pair in two complementary pieces: the first brush where
			// the shorter line is at or above the next longer one, the second where it is below.
			// This gives nine bands from B1/B2 to B9/B10; for example, B1 102 against B2 101
			// selects FL1's brush for that bar.
			FormulaData FL1 = FILLRGN(B1 >= B2, B1, B2);
            FL1.SetAttrs("ExtendLR,Brush#307FFF00");
            // The < test is the complement of the >= test above on valid values, so each bar
            // within a band is shaded by one of the two brushes and not both.
            FormulaData FL2 = FILLRGN(B1 < B2, B1, B2);
            FL2.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData FL3 = FILLRGN(B2 >= B3, B2, B3);
            FL3.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData FL4 = FILLRGN(B2 < B3, B2, B3);
            FL4.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData FL5 = FILLRGN(B3 >= B4, B3, B4);
            FL5.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData FL6 = FILLRGN(B3 < B4, B3, B4);
            FL6.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData FL7 = FILLRGN(B4 >= B5, B4, B5);
            FL7.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData FL8 = FILLRGN(B4 < B5, B4, B5);
            FL8.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData FL9 = FILLRGN(B5 >= B6, B5, B6);
            FL9.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData FL10 = FILLRGN(B5 < B6, B5, B6);
            FL10.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData FL11 = FILLRGN(B6 >= B7, B6, B7);
            FL11.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData FL12 = FILLRGN(B6 < B7, B6, B7);
            FL12.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData FL13 = FILLRGN(B7 >= B8, B7, B8);
            FL13.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData FL14 = FILLRGN(B7 < B8, B7, B8);
            FL14.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData FL15 = FILLRGN(B8 >= B9, B8, B9);
            FL15.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData FL16 = FILLRGN(B8 < B9, B8, B9);
            FL16.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData FL17 = FILLRGN(B9 >= B10, B9, B10);
            FL17.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData FL18 = FILLRGN(B9 < B10, B9, B10);
            FL18.SetAttrs("ExtendLR,Brush#20FF0000");

            // Only the fifty state series and the eighteen fills are returned. B1 to B10 and C1 to
            // C10 are not in the array and reach the chart only through the series built from
            // them.
            return
                new FormulaPackage(new FormulaData[] {C1P2, C1M2, C1P1, C1M1, C1Z, C2P2, C2M2, C2P1, C2M1, C2Z, C3P2, C3M2, C3P1, C3M1, C3Z, C4P2, C4M2, C4P1, C4M1, C4Z, C5P2, C5M2, C5P1, C5M1, C5Z, C6P2, C6M2, C6P1, C6M1, C6Z, C7P2, C7M2, C7P1, C7M1, C7Z, C8P2, C8M2, C8P1, C8M1, C8Z, C9P2, C9M2, C9P1, C9M1, C9Z, C10P2, C10M2, C10P1, C10M1, C10Z, FL1, FL2, FL3, FL4,FL5, FL6, FL7, FL8,FL9, FL10, FL11, FL12, FL13, FL14, FL15, FL16, FL17, FL18}, "");
        }
        /// <summary>
        /// Name shown for the formula; the description below is an empty string.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";
    }
}
