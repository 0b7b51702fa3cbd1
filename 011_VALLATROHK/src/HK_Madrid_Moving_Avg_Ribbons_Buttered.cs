/*
 * Draws twenty smoothed ribbons of the bar midpoint on the price chart, colours each ribbon bar by
 * bar, and shades the gaps between neighbouring ribbons. Run builds each ribbon Bk by running a
 * two-pole Butterworth filter over (OPEN + CLOSE) / 2 with period BL + (k - 1) * INC, then
 * shifting it LB bars with REF. Each ribbon gets a state series Ck from two tests: its own one-bar
 * slope, and whether the fastest ribbon B1 is at or above the slowest ribbon B20. That state
 * splits the ribbon into five series, each holding the ribbon's value only on bars of one state
 * and NaN elsewhere. FILLRGN pairs then shade every band between adjacent ribbons with one of two
 * brushes, depending on which ribbon is on top, and Run returns all the split series and fills
 * together in one FormulaPackage.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using VALLATRO;
using VALLATRO.HK;

namespace VALLATRO.HK {
    /// <summary>
    /// HK_Madrid_Moving_Avg_Ribbons_Buttered
    /// </summary>
    [UserCategory("HK")]
    public class HK_Madrid_Moving_Avg_Ribbons_Buttered : FormulaBase {

        /// <summary>
        /// Inputs read by Run: BL is the filter period of the first ribbon, INC is the step added
        /// for each later ribbon, and LB is the REF offset applied to all twenty. They are Double,
        /// so the period sums BL + k * INC use Double arithmetic. For example, BL = 3 and INC = 3
        /// give periods 3, 6, 9 and so on, up to 3 + 19 * 3 = 60 for B20.
        /// </summary>
        public Double BL, INC, LB;

        /// <summary>
        /// Only registers the three user parameters, each typed INT_LIST; all series work happens
        /// in Run.
        /// </summary>
        public HK_Madrid_Moving_Avg_Ribbons_Buttered() {

            // Base period. Together with the step it fixes all twenty ribbon periods, so raising
            // it by one raises every ribbon's period by one.
            AddParam("BL", "3", "2", "100", "", FormulaParamType.INT_LIST);
            // Step between consecutive ribbon periods. The fastest and slowest ribbons are 19
            // steps apart, so a step of 5 with a base of 2 spans periods 2 to 97.
            AddParam("Inc", "3", "2", "100", "", FormulaParamType.INT_LIST);
            // Bar offset passed to REF for every ribbon. Because all ribbons share it, their order
            // against each other on any bar is the same as without the shift, and the states and
            // fills move with them as a block.
            AddParam("LB", "0", "0", "100", "", FormulaParamType.INT_LIST);

        }

        /// <summary>
        /// Builds every output in one straight pass: first the twenty ribbons, then each ribbon's
        /// state and five coloured parts, then the fills. Each step reads only series made earlier,
        /// so the blocks must keep this order.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            // Set before any series such as OPEN or CLOSE is read below, so that every ribbon is
            // computed from the provider passed in for this run.
            DataProvider = DP;

            // Fastest ribbon. Each bar's midpoint (open 100 and close 104 give 102) is filtered
            // with period BL and moved LB bars by REF. B1 is also the fast side of the trend test
            // used in every state block below.
            FormulaData B1 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL), LB);
            B1.Name = "B1";
            // Each further ribbon adds one more INC to the period: with BL = 3 and INC = 3, B2
            // uses 6, B3 uses 9, and so on.
            FormulaData B2 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 1 * INC), LB);
            B2.Name = "B2";
            FormulaData B3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 2 * INC), LB);
            B3.Name = "B3";
            FormulaData B4 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 3 * INC), LB);
            B4.Name = "B4";
            FormulaData B5 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 4 * INC), LB);
            B5.Name = "B5";
            FormulaData B6 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 5 * INC), LB);
            B6.Name = "B6";
            FormulaData B7 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 6 * INC), LB);
            B7.Name = "B7";
            FormulaData B8 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 7 * INC), LB);
            B8.Name = "B8";
            FormulaData B9 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 8 * INC), LB);
            B9.Name = "B9";
            // B10 sits in the middle of the set; with BL = 3 and INC = 3 its period is 3 + 9 * 3 =
            // 30.
            FormulaData B10 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 9 * INC), LB);
            B10.Name = "B10";
            FormulaData B11 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 10 * INC), LB);
            B11.Name = "B11";
            FormulaData B12 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 11 * INC), LB);
            B12.Name = "B12";
            FormulaData B13 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 12 * INC), LB);
            B13.Name = "B13";
            FormulaData B14 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 13 * INC), LB);
            B14.Name = "B14";
            FormulaData B15 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 14 * INC), LB);
            B15.Name = "B15";
            FormulaData B16 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 15 * INC), LB);
            B16.Name = "B16";
            FormulaData B17 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 16 * INC), LB);
            B17.Name = "B17";
            FormulaData B18 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 17 * INC), LB);
            B18.Name = "B18";
            FormulaData B19 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 18 * INC), LB);
            B19.Name = "B19";
            // Slowest ribbon, with period BL + 19 * INC. Besides being drawn, it is the reference
            // that B1 is compared with in all twenty state series.
            FormulaData B20 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 19 * INC), LB);
            B20.Name = "B20";

            // State of B1 on each bar from two tests. The slope test compares B1 with its value
            // one bar earlier, and a tie counts as rising; the trend test asks whether B1 >= B20.
            // Rising and at or above gives 2, rising and below gives 1, falling and at or above
            // gives -1, falling and below gives -2. The value 0 is left for bars where none of the
            // four tests holds. Example: B1 at 105 after 104 with B20 at 100 gives 2; B1 at 103
            // after 104 with B20 at 106 gives -2.
            FormulaData C1 = IF((
                (B1 >= REF(B1, 1) & B1 >= B20)),2,
                IF(
                    ((B1 >= REF(B1, 1) & B1 < B20)),1,
                    IF(
                        ((B1< REF(B1, 1) & B1 >= B20)),-1,
                        IF(
                            ((B1< REF(B1, 1) & B1 < B20)),-2,0
                        )
                    )
                )
            );
            C1.Name = "C1";
            // Carries B1 only on state-2 bars and NaN on every other bar. Each of the five split
            // series therefore shows just its own stretches, and together they redraw B1 in state
            // colours.
            FormulaData C1P2 = IF(C1 == 2, B1, Double.NaN);
            C1P2.Name = "C1P2";
            // B1 is drawn at Width3, as is B20, while B10 uses Width2 and the other ribbons
            // Width1, so the two outer ribbons are the thickest lines.
            C1P2.SetAttrs("ColorGreen,PartLine,Width3");
            // State -2 (falling, B1 below B20) takes the red style, the mirror of the green state
            // 2 above.
            FormulaData C1M2 = IF(C1 == -2, B1, Double.NaN);
            C1M2.Name = "C1M2";
            C1M2.SetAttrs("ColorRed,PartLine,Width3");
            // State 1 (rising but B1 below B20) uses the darker green, so a plain green ribbon
            // means both tests agree on up.
            FormulaData C1P1 = IF(C1 == 1, B1, Double.NaN);
            C1P1.Name = "C1P1";
            C1P1.SetAttrs("ColorDarkGreen,PartLine,Width3");
            // State -1 (falling while B1 is at or above B20) uses the darker red, the mirror of
            // state 1.
            FormulaData C1M1 = IF(C1 == -1, B1, Double.NaN);
            C1M1.Name = "C1M1";
            C1M1.SetAttrs("ColorDarkRed,PartLine,Width3");
            // State 0 gets its own gray series, so bars that match none of the four tests are
            // still drawn rather than left as a gap.
            FormulaData C1Z = IF(C1 == 0, B1, Double.NaN);
            C1Z.Name = "C1Z";
            C1Z.SetAttrs("ColorDarkGray,partline,Width3");
            // Text display is switched off for all five split series of this ribbon; the same five
            // calls close every block below.
            SETTEXTVISIBLE(C1Z, false);
            SETTEXTVISIBLE(C1P2, false);
            SETTEXTVISIBLE(C1P1, false);
            SETTEXTVISIBLE(C1M1, false);
            SETTEXTVISIBLE(C1M2, false);

            // Same four-way state as C1, but the slope is B2's own while the trend test stays B1
            // against B20. All ribbons therefore share one trend split and differ only in slope.
            // Example: if B2 falls from 50 to 49 while B1 is above B20, C2 is -1.
            FormulaData C2 = IF((
                (B2 >= REF(B2, 1) & B1 >= B20)),2,
                IF(
                    ((B2 >= REF(B2, 1) & B1 < B20)),1,
                    IF(
                        ((B2< REF(B2, 1) & B1 >= B20)),-1,
                        IF(
                            ((B2< REF(B2, 1) & B1 < B20)),-2,0
                        )
                    )
                )
            );
            C2.Name = "C2";
            // B2's split series follow the pattern of B1's, keyed on C2 and drawn at Width1.
            FormulaData C2P2 = IF(C2 == 2, B2, Double.NaN);
            C2P2.Name = "C2P2";
            C2P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C2M2 = IF(C2 == -2, B2, Double.NaN);
            C2M2.Name = "C2M2";
            C2M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C2P1 = IF(C2 == 1, B2, Double.NaN);
            C2P1.Name = "C2P1";
            C2P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C2M1 = IF(C2 == -1, B2, Double.NaN);
            C2M1.Name = "C2M1";
            C2M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C2Z = IF(C2 == 0, B2, Double.NaN);
            C2Z.Name = "C2Z";
            C2Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C2Z, false);
            SETTEXTVISIBLE(C2P2, false);
            SETTEXTVISIBLE(C2P1, false);
            SETTEXTVISIBLE(C2M1, false);
            SETTEXTVISIBLE(C2M2, false);

            // B3's state combines B3's one-bar slope with the shared B1-against-B20 test; a flat
            // B3 (equal to its previous value) counts as rising.
            FormulaData C3 = IF((
                (B3 >= REF(B3, 1) & B1 >= B20)),2,
                IF(
                    ((B3 >= REF(B3, 1) & B1 < B20)),1,
                    IF(
                        ((B3< REF(B3, 1) & B1 >= B20)),-1,
                        IF(
                            ((B3< REF(B3, 1) & B1 < B20)),-2,0
                        )
                    )
                )
            );
            C3.Name = "C3";
            FormulaData C3P2 = IF(C3 == 2, B3, Double.NaN);
            C3P2.Name = "C3P2";
            C3P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C3M2 = IF(C3 == -2, B3, Double.NaN);
            C3M2.Name = "C3M2";
            C3M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C3P1 = IF(C3 == 1, B3, Double.NaN);
            C3P1.Name = "C3P1";
            C3P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C3M1 = IF(C3 == -1, B3, Double.NaN);
            C3M1.Name = "C3M1";
            C3M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C3Z = IF(C3 == 0, B3, Double.NaN);
            C3Z.Name = "C3Z";
            C3Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C3Z, false);
            SETTEXTVISIBLE(C3P2, false);
            SETTEXTVISIBLE(C3P1, false);
            SETTEXTVISIBLE(C3M1, false);
            SETTEXTVISIBLE(C3M2, false);

            // B4's state follows the same rule. With B1 below B20, a B4 of 20.1 after 20.0 gives
            // 1, and 19.9 after 20.0 gives -2.
            FormulaData C4 = IF((
                (B4 >= REF(B4, 1) & B1 >= B20)),2,
                IF(
                    ((B4 >= REF(B4, 1) & B1 < B20)),1,
                    IF(
                        ((B4< REF(B4, 1) & B1 >= B20)),-1,
                        IF(
                            ((B4< REF(B4, 1) & B1 < B20)),-2,0
                        )
                    )
                )
            );
            C4.Name = "C4";
            FormulaData C4P2 = IF(C4 == 2, B4, Double.NaN);
            C4P2.Name = "C4P2";
            C4P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C4M2 = IF(C4 == -2, B4, Double.NaN);
            C4M2.Name = "C4M2";
            C4M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C4P1 = IF(C4 == 1, B4, Double.NaN);
            C4P1.Name = "C4P1";
            C4P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C4M1 = IF(C4 == -1, B4, Double.NaN);
            C4M1.Name = "C4M1";
            C4M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C4Z = IF(C4 == 0, B4, Double.NaN);
            C4Z.Name = "C4Z";
            C4Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C4Z, false);
            SETTEXTVISIBLE(C4P2, false);
            SETTEXTVISIBLE(C4P1, false);
            SETTEXTVISIBLE(C4M1, false);
            SETTEXTVISIBLE(C4M2, false);

            // B5's state, built the same way. Only the slope test changes from ribbon to ribbon,
            // so C5 can differ from C1 only in sign, never in the trend half.
            FormulaData C5 = IF((
                (B5 >= REF(B5, 1) & B1 >= B20)),2,
                IF(
                    ((B5 >= REF(B5, 1) & B1 < B20)),1,
                    IF(
                        ((B5< REF(B5, 1) & B1 >= B20)),-1,
                        IF(
                            ((B5< REF(B5, 1) & B1 < B20)),-2,0
                        )
                    )
                )
            );
            C5.Name = "C5";
            FormulaData C5P2 = IF(C5 == 2, B5, Double.NaN);
            C5P2.Name = "C5P2";
            C5P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C5M2 = IF(C5 == -2, B5, Double.NaN);
            C5M2.Name = "C5M2";
            C5M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C5P1 = IF(C5 == 1, B5, Double.NaN);
            C5P1.Name = "C5P1";
            C5P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C5M1 = IF(C5 == -1, B5, Double.NaN);
            C5M1.Name = "C5M1";
            C5M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C5Z = IF(C5 == 0, B5, Double.NaN);
            C5Z.Name = "C5Z";
            C5Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C5Z, false);
            SETTEXTVISIBLE(C5P2, false);
            SETTEXTVISIBLE(C5P1, false);
            SETTEXTVISIBLE(C5M1, false);
            SETTEXTVISIBLE(C5M2, false);

            // B6's state. The slower ribbons react later to price turns, so their slope sign can
            // lag that of B1 for some bars while sharing the same trend half.
            FormulaData C6 = IF((
                (B6 >= REF(B6, 1) & B1 >= B20)),2,
                IF(
                    ((B6 >= REF(B6, 1) & B1 < B20)),1,
                    IF(
                        ((B6< REF(B6, 1) & B1 >= B20)),-1,
                        IF(
                            ((B6< REF(B6, 1) & B1 < B20)),-2,0
                        )
                    )
                )
            );
            C6.Name = "C6";
            FormulaData C6P2 = IF(C6 == 2, B6, Double.NaN);
            C6P2.Name = "C6P2";
            C6P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C6M2 = IF(C6 == -2, B6, Double.NaN);
            C6M2.Name = "C6M2";
            C6M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C6P1 = IF(C6 == 1, B6, Double.NaN);
            C6P1.Name = "C6P1";
            C6P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C6M1 = IF(C6 == -1, B6, Double.NaN);
            C6M1.Name = "C6M1";
            C6M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C6Z = IF(C6 == 0, B6, Double.NaN);
            C6Z.Name = "C6Z";
            C6Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C6Z, false);
            SETTEXTVISIBLE(C6P2, false);
            SETTEXTVISIBLE(C6P1, false);
            SETTEXTVISIBLE(C6M1, false);
            SETTEXTVISIBLE(C6M2, false);

            // B7's state; its five split series below are again keyed on C7 and drawn at Width1.
            FormulaData C7 = IF((
                (B7 >= REF(B7, 1) & B1 >= B20)),2,
                IF(
                    ((B7 >= REF(B7, 1) & B1 < B20)),1,
                    IF(
                        ((B7< REF(B7, 1) & B1 >= B20)),-1,
                        IF(
                            ((B7< REF(B7, 1) & B1 < B20)),-2,0
                        )
                    )
                )
            );
            C7.Name = "C7";
            FormulaData C7P2 = IF(C7 == 2, B7, Double.NaN);
            C7P2.Name = "C7P2";
            C7P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C7M2 = IF(C7 == -2, B7, Double.NaN);
            C7M2.Name = "C7M2";
            C7M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C7P1 = IF(C7 == 1, B7, Double.NaN);
            C7P1.Name = "C7P1";
            C7P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C7M1 = IF(C7 == -1, B7, Double.NaN);
            C7M1.Name = "C7M1";
            C7M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C7Z = IF(C7 == 0, B7, Double.NaN);
            C7Z.Name = "C7Z";
            C7Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C7Z, false);
            SETTEXTVISIBLE(C7P2, false);
            SETTEXTVISIBLE(C7P1, false);
            SETTEXTVISIBLE(C7M1, false);
            SETTEXTVISIBLE(C7M2, false);

            // B8's state. When B1 equals B20 exactly, the trend half counts as at or above, giving
            // 2 or -1 depending on B8's slope.
            FormulaData C8 = IF((
                (B8 >= REF(B8, 1) & B1 >= B20)),2,
                IF(
                    ((B8 >= REF(B8, 1) & B1 < B20)),1,
                    IF(
                        ((B8< REF(B8, 1) & B1 >= B20)),-1,
                        IF(
                            ((B8< REF(B8, 1) & B1 < B20)),-2,0
                        )
                    )
                )
            );
            C8.Name = "C8";
            FormulaData C8P2 = IF(C8 == 2, B8, Double.NaN);
            C8P2.Name = "C8P2";
            C8P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C8M2 = IF(C8 == -2, B8, Double.NaN);
            C8M2.Name = "C8M2";
            C8M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C8P1 = IF(C8 == 1, B8, Double.NaN);
            C8P1.Name = "C8P1";
            C8P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C8M1 = IF(C8 == -1, B8, Double.NaN);
            C8M1.Name = "C8M1";
            C8M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C8Z = IF(C8 == 0, B8, Double.NaN);
            C8Z.Name = "C8Z";
            C8Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C8Z, false);
            SETTEXTVISIBLE(C8P2, false);
            SETTEXTVISIBLE(C8P1, false);
            SETTEXTVISIBLE(C8M1, false);
            SETTEXTVISIBLE(C8M2, false);

            // B9's state, the last Width1 ribbon before the middle ribbon B10.
            FormulaData C9 = IF((
                (B9 >= REF(B9, 1) & B1 >= B20)),2,
                IF(
                    ((B9 >= REF(B9, 1) & B1 < B20)),1,
                    IF(
                        ((B9< REF(B9, 1) & B1 >= B20)),-1,
                        IF(
                            ((B9< REF(B9, 1) & B1 < B20)),-2,0
                        )
                    )
                )
            );
            C9.Name = "C9";
            FormulaData C9P2 = IF(C9 == 2, B9, Double.NaN);
            C9P2.Name = "C9P2";
            C9P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C9M2 = IF(C9 == -2, B9, Double.NaN);
            C9M2.Name = "C9M2";
            C9M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C9P1 = IF(C9 == 1, B9, Double.NaN);
            C9P1.Name = "C9P1";
            C9P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C9M1 = IF(C9 == -1, B9, Double.NaN);
            C9M1.Name = "C9M1";
            C9M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C9Z = IF(C9 == 0, B9, Double.NaN);
            C9Z.Name = "C9Z";
            C9Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C9Z, false);
            SETTEXTVISIBLE(C9P2, false);
            SETTEXTVISIBLE(C9P1, false);
            SETTEXTVISIBLE(C9M1, false);
            SETTEXTVISIBLE(C9M2, false);

            // B10's state, built like the others; only its drawing width differs.
            FormulaData C10 = IF((
                (B10 >= REF(B10, 1) & B1 >= B20)),2,
                IF(
                    ((B10 >= REF(B10, 1) & B1 < B20)),1,
                    IF(
                        ((B10< REF(B10, 1) & B1 >= B20)),-1,
                        IF(
                            ((B10< REF(B10, 1) & B1 < B20)),-2,0
                        )
                    )
                )
            );
            C10.Name = "C10";
            FormulaData C10P2 = IF(C10 == 2, B10, Double.NaN);
            C10P2.Name = "C10P2";
            // Width2 sets the middle ribbon apart from its Width1 neighbours on both sides.
            C10P2.SetAttrs("ColorGreen,PartLine,Width2");
            FormulaData C10M2 = IF(C10 == -2, B10, Double.NaN);
            C10M2.Name = "C10M2";
            C10M2.SetAttrs("ColorRed,PartLine,Width2");
            FormulaData C10P1 = IF(C10 == 1, B10, Double.NaN);
            C10P1.Name = "C10P1";
            C10P1.SetAttrs("ColorDarkGreen,PartLine,Width2");
            FormulaData C10M1 = IF(C10 == -1, B10, Double.NaN);
            C10M1.Name = "C10M1";
            C10M1.SetAttrs("ColorDarkRed,PartLine,Width2");
            FormulaData C10Z = IF(C10 == 0, B10, Double.NaN);
            C10Z.Name = "C10Z";
            C10Z.SetAttrs("ColorDarkGray,partline,Width2");
            SETTEXTVISIBLE(C10Z, false);
            SETTEXTVISIBLE(C10P2, false);
            SETTEXTVISIBLE(C10P1, false);
            SETTEXTVISIBLE(C10M1, false);
            SETTEXTVISIBLE(C10M2, false);

            // B11's state; from here to B19 the styling returns to Width1, and the block is
            // otherwise identical to those above.
            FormulaData C11 = IF((
                (B11 >= REF(B11, 1) & B1 >= B20)),2,
                IF(
                    ((B11 >= REF(B11, 1) & B1 < B20)),1,
                    IF(
                        ((B11< REF(B11, 1) & B1 >= B20)),-1,
                        IF(
                            ((B11< REF(B11, 1) & B1 < B20)),-2,0
                        )
                    )
                )
            );
            C11.Name = "C11";
            FormulaData C11P2 = IF(C11 == 2, B11, Double.NaN);
            C11P2.Name = "C11P2";
            C11P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C11M2 = IF(C11 == -2, B11, Double.NaN);
            C11M2.Name = "C11M2";
            C11M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C11P1 = IF(C11 == 1, B11, Double.NaN);
            C11P1.Name = "C11P1";
            C11P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C11M1 = IF(C11 == -1, B11, Double.NaN);
            C11M1.Name = "C11M1";
            C11M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C11Z = IF(C11 == 0, B11, Double.NaN);
            C11Z.Name = "C11Z";
            C11Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C11Z, false);
            SETTEXTVISIBLE(C11P2, false);
            SETTEXTVISIBLE(C11P1, false);
            SETTEXTVISIBLE(C11M1, false);
            SETTEXTVISIBLE(C11M2, false);

            // B12's state. Example: B12 unchanged at 75 with B1 at or above B20 gives 2, because
            // equality passes the rising test.
            FormulaData C12 = IF((
                (B12 >= REF(B12, 1) & B1 >= B20)),2,
                IF(
                    ((B12 >= REF(B12, 1) & B1 < B20)),1,
                    IF(
                        ((B12< REF(B12, 1) & B1 >= B20)),-1,
                        IF(
                            ((B12< REF(B12, 1) & B1 < B20)),-2,0
                        )
                    )
                )
            );
            C12.Name = "C12";
            FormulaData C12P2 = IF(C12 == 2, B12, Double.NaN);
            C12P2.Name = "C12P2";
            C12P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C12M2 = IF(C12 == -2, B12, Double.NaN);
            C12M2.Name = "C12M2";
            C12M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C12P1 = IF(C12 == 1, B12, Double.NaN);
            C12P1.Name = "C12P1";
            C12P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C12M1 = IF(C12 == -1, B12, Double.NaN);
            C12M1.Name = "C12M1";
            C12M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C12Z = IF(C12 == 0, B12, Double.NaN);
            C12Z.Name = "C12Z";
            C12Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C12Z, false);
            SETTEXTVISIBLE(C12P2, false);
            SETTEXTVISIBLE(C12P1, false);
            SETTEXTVISIBLE(C12M1, false);
            SETTEXTVISIBLE(C12M2, false);

            // B13's state, combining its own slope with the shared trend half.
            FormulaData C13 = IF((
                (B13 >= REF(B13, 1) & B1 >= B20)),2,
                IF(
                    ((B13 >= REF(B13, 1) & B1 < B20)),1,
                    IF(
                        ((B13< REF(B13, 1) & B1 >= B20)),-1,
                        IF(
                            ((B13< REF(B13, 1) & B1 < B20)),-2,0
                        )
                    )
                )
            );
            C13.Name = "C13";
            FormulaData C13P2 = IF(C13 == 2, B13, Double.NaN);
            C13P2.Name = "C13P2";
            C13P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C13M2 = IF(C13 == -2, B13, Double.NaN);
            C13M2.Name = "C13M2";
            C13M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C13P1 = IF(C13 == 1, B13, Double.NaN);
            C13P1.Name = "C13P1";
            C13P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C13M1 = IF(C13 == -1, B13, Double.NaN);
            C13M1.Name = "C13M1";
            C13M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C13Z = IF(C13 == 0, B13, Double.NaN);
            C13Z.Name = "C13Z";
            C13Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C13Z, false);
            SETTEXTVISIBLE(C13P2, false);
            SETTEXTVISIBLE(C13P1, false);
            SETTEXTVISIBLE(C13M1, false);
            SETTEXTVISIBLE(C13M2, false);

            // B14's state. A change of B14 from a rising to a falling slope while B1 stays below
            // B20 moves C14 from 1 to -2, switching it from the dark green to the red series.
            FormulaData C14 = IF((
                (B14 >= REF(B14, 1) & B1 >= B20)),2,
                IF(
                    ((B14 >= REF(B14, 1) & B1 < B20)),1,
                    IF(
                        ((B14< REF(B14, 1) & B1 >= B20)),-1,
                        IF(
                            ((B14< REF(B14, 1) & B1 < B20)),-2,0
                        )
                    )
                )
            );
            C14.Name = "C14";
            FormulaData C14P2 = IF(C14 == 2, B14, Double.NaN);
            C14P2.Name = "C14P2";
            C14P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C14M2 = IF(C14 == -2, B14, Double.NaN);
            C14M2.Name = "C14M2";
            C14M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C14P1 = IF(C14 == 1, B14, Double.NaN);
            C14P1.Name = "C14P1";
            C14P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C14M1 = IF(C14 == -1, B14, Double.NaN);
            C14M1.Name = "C14M1";
            C14M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C14Z = IF(C14 == 0, B14, Double.NaN);
            C14Z.Name = "C14Z";
            C14Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C14Z, false);
            SETTEXTVISIBLE(C14P2, false);
            SETTEXTVISIBLE(C14P1, false);
            SETTEXTVISIBLE(C14M1, false);
            SETTEXTVISIBLE(C14M2, false);

            // B15's state, built the same way as the others.
            FormulaData C15 = IF((
                (B15 >= REF(B15, 1) & B1 >= B20)),2,
                IF(
                    ((B15 >= REF(B15, 1) & B1 < B20)),1,
                    IF(
                        ((B15< REF(B15, 1) & B1 >= B20)),-1,
                        IF(
                            ((B15< REF(B15, 1) & B1 < B20)),-2,0
                        )
                    )
                )
            );
            C15.Name = "C15";
            FormulaData C15P2 = IF(C15 == 2, B15, Double.NaN);
            C15P2.Name = "C15P2";
            C15P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C15M2 = IF(C15 == -2, B15, Double.NaN);
            C15M2.Name = "C15M2";
            C15M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C15P1 = IF(C15 == 1, B15, Double.NaN);
            C15P1.Name = "C15P1";
            C15P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C15M1 = IF(C15 == -1, B15, Double.NaN);
            C15M1.Name = "C15M1";
            C15M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C15Z = IF(C15 == 0, B15, Double.NaN);
            C15Z.Name = "C15Z";
            C15Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C15Z, false);
            SETTEXTVISIBLE(C15P2, false);
            SETTEXTVISIBLE(C15P1, false);
            SETTEXTVISIBLE(C15M1, false);
            SETTEXTVISIBLE(C15M2, false);

            // B16's state. As periods grow toward B20, these ribbons flip slope less often, so
            // their colour stretches tend to be longer.
            FormulaData C16 = IF((
                (B16 >= REF(B16, 1) & B1 >= B20)),2,
                IF(
                    ((B16 >= REF(B16, 1) & B1 < B20)),1,
                    IF(
                        ((B16< REF(B16, 1) & B1 >= B20)),-1,
                        IF(
                            ((B16< REF(B16, 1) & B1 < B20)),-2,0
                        )
                    )
                )
            );
            C16.Name = "C16";
            FormulaData C16P2 = IF(C16 == 2, B16, Double.NaN);
            C16P2.Name = "C16P2";
            C16P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C16M2 = IF(C16 == -2, B16, Double.NaN);
            C16M2.Name = "C16M2";
            C16M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C16P1 = IF(C16 == 1, B16, Double.NaN);
            C16P1.Name = "C16P1";
            C16P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C16M1 = IF(C16 == -1, B16, Double.NaN);
            C16M1.Name = "C16M1";
            C16M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C16Z = IF(C16 == 0, B16, Double.NaN);
            C16Z.Name = "C16Z";
            C16Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C16Z, false);
            SETTEXTVISIBLE(C16P2, false);
            SETTEXTVISIBLE(C16P1, false);
            SETTEXTVISIBLE(C16M1, false);
            SETTEXTVISIBLE(C16M2, false);

            // B17's state; its split series again hide their text at the end of the block.
            FormulaData C17 = IF((
                (B17 >= REF(B17, 1) & B1 >= B20)),2,
                IF(
                    ((B17 >= REF(B17, 1) & B1 < B20)),1,
                    IF(
                        ((B17< REF(B17, 1) & B1 >= B20)),-1,
                        IF(
                            ((B17< REF(B17, 1) & B1 < B20)),-2,0
                        )
                    )
                )
            );
            C17.Name = "C17";
            FormulaData C17P2 = IF(C17 == 2, B17, Double.NaN);
            C17P2.Name = "C17P2";
            C17P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C17M2 = IF(C17 == -2, B17, Double.NaN);
            C17M2.Name = "C17M2";
            C17M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C17P1 = IF(C17 == 1, B17, Double.NaN);
            C17P1.Name = "C17P1";
            C17P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C17M1 = IF(C17 == -1, B17, Double.NaN);
            C17M1.Name = "C17M1";
            C17M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C17Z = IF(C17 == 0, B17, Double.NaN);
            C17Z.Name = "C17Z";
            C17Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C17Z, false);
            SETTEXTVISIBLE(C17P2, false);
            SETTEXTVISIBLE(C17P1, false);
            SETTEXTVISIBLE(C17M1, false);
            SETTEXTVISIBLE(C17M2, false);

            // B18's state, following the same four tests.
            FormulaData C18 = IF((
                (B18 >= REF(B18, 1) & B1 >= B20)),2,
                IF(
                    ((B18 >= REF(B18, 1) & B1 < B20)),1,
                    IF(
                        ((B18< REF(B18, 1) & B1 >= B20)),-1,
                        IF(
                            ((B18< REF(B18, 1) & B1 < B20)),-2,0
                        )
                    )
                )
            );
            C18.Name = "C18";
            FormulaData C18P2 = IF(C18 == 2, B18, Double.NaN);
            C18P2.Name = "C18P2";
            C18P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C18M2 = IF(C18 == -2, B18, Double.NaN);
            C18M2.Name = "C18M2";
            C18M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C18P1 = IF(C18 == 1, B18, Double.NaN);
            C18P1.Name = "C18P1";
            C18P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C18M1 = IF(C18 == -1, B18, Double.NaN);
            C18M1.Name = "C18M1";
            C18M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C18Z = IF(C18 == 0, B18, Double.NaN);
            C18Z.Name = "C18Z";
            C18Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C18Z, false);
            SETTEXTVISIBLE(C18P2, false);
            SETTEXTVISIBLE(C18P1, false);
            SETTEXTVISIBLE(C18M1, false);
            SETTEXTVISIBLE(C18M2, false);

            // B19's state, the last of the Width1 ribbons.
            FormulaData C19 = IF((
                (B19 >= REF(B19, 1) & B1 >= B20)),2,
                IF(
                    ((B19 >= REF(B19, 1) & B1 < B20)),1,
                    IF(
                        ((B19< REF(B19, 1) & B1 >= B20)),-1,
                        IF(
                            ((B19< REF(B19, 1) & B1 < B20)),-2,0
                        )
                    )
                )
            );
            C19.Name = "C19";
            FormulaData C19P2 = IF(C19 == 2, B19, Double.NaN);
            C19P2.Name = "C19P2";
            C19P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C19M2 = IF(C19 == -2, B19, Double.NaN);
            C19M2.Name = "C19M2";
            C19M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C19P1 = IF(C19 == 1, B19, Double.NaN);
            C19P1.Name = "C19P1";
            C19P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C19M1 = IF(C19 == -1, B19, Double.NaN);
            C19M1.Name = "C19M1";
            C19M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            FormulaData C19Z = IF(C19 == 0, B19, Double.NaN);
            C19Z.Name = "C19Z";
            C19Z.SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C19Z, false);
            SETTEXTVISIBLE(C19P2, false);
            SETTEXTVISIBLE(C19P1, false);
            SETTEXTVISIBLE(C19M1, false);
            SETTEXTVISIBLE(C19M2, false);

            // For B20 the trend test compares B1 with B20 itself, so C20 pairs the slow ribbon's
            // slope with where the fast ribbon sits against it. Example: B20 rising while B1 is
            // below it gives 1.
            FormulaData C20 = IF((
                (B20 >= REF(B20, 1) & B1 >= B20)),2,
                IF(
                    ((B20 >= REF(B20, 1) & B1 < B20)),1,
                    IF(
                        ((B20< REF(B20, 1) & B1 >= B20)),-1,
                        IF(
                            ((B20< REF(B20, 1) & B1 < B20)),-2,0
                        )
                    )
                )
            );
            C20.Name = "C20";
            // Width3 matches C1's styling, so the set is framed by its two thickest lines.
            FormulaData C20P2 = IF(C20 == 2, B20, Double.NaN);
            C20P2.Name = "C20P2";
            C20P2.SetAttrs("ColorGreen,PartLine,Width3");
            FormulaData C20M2 = IF(C20 == -2, B20, Double.NaN);
            C20M2.Name = "C20M2";
            C20M2.SetAttrs("ColorRed,PartLine,Width3");
            FormulaData C20P1 = IF(C20 == 1, B20, Double.NaN);
            C20P1.Name = "C20P1";
            C20P1.SetAttrs("ColorDarkGreen,PartLine,Width3");
            FormulaData C20M1 = IF(C20 == -1, B20, Double.NaN);
            C20M1.Name = "C20M1";
            C20M1.SetAttrs("ColorDarkRed,PartLine,Width3");
            FormulaData C20Z = IF(C20 == 0, B20, Double.NaN);
            C20Z.Name = "C20Z";
            C20Z.SetAttrs("ColorDarkGray,partline,Width3");
            // Final text-hiding block, covering the five split series of the slowest ribbon.
            SETTEXTVISIBLE(C20Z, false);
            SETTEXTVISIBLE(C20P2, false);
            SETTEXTVISIBLE(C20P1, false);
            SETTEXTVISIBLE(C20M1, false);
            SETTEXTVISIBLE(C20M2, false);

            // Shades the band between B1 and B2 with the first brush on bars where B1 >= B2. R2
            // takes the complementary bars, where B1 < B2, with the second brush, so for ordinary
            // values each bar of the band gets exactly one fill.
            FormulaData R1 = FILLRGN((B1 >= B2), B1, B2);
            // Every odd-numbered R uses this brush with ExtendLR, and every even-numbered R uses
            // the other brush; the attribute strings are passed through unchanged.
            R1.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData R2 = FILLRGN((B1 < B2), B1, B2);
            R2.SetAttrs("ExtendLR,Brush#20FF0000");
            // The pair pattern repeats down the set, one pair for each pair of neighbours Bk and
            // Bk+1: 19 pairs, 38 regions.
            FormulaData R3 = FILLRGN((B2 >= B3), B2, B3);
            R3.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData R4 = FILLRGN((B2 < B3), B2, B3);
            R4.SetAttrs("ExtendLR,Brush#20FF0000");
            // Band between B3 and B4: first brush when B3 is at or above B4, second brush
            // otherwise.
            FormulaData R5 = FILLRGN((B3 >= B4), B3, B4);
            R5.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData R6 = FILLRGN((B3 < B4), B3, B4);
            R6.SetAttrs("ExtendLR,Brush#20FF0000");
            // Band between B4 and B5, split by the same >= and < tests, so a bar where the two are
            // equal falls to the first brush.
            FormulaData R7 = FILLRGN((B4 >= B5), B4, B5);
            R7.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData R8 = FILLRGN((B4 < B5), B4, B5);
            R8.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData R9 = FILLRGN((B5 >= B6), B5, B6);
            R9.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData R10 = FILLRGN((B5 < B6), B5, B6);
            R10.SetAttrs("ExtendLR,Brush#20FF0000");
            // Band between B6 and B7. The fill is chosen only from the order of the two
            // neighbours, independently of the Ck states that colour the lines.
            FormulaData R11 = FILLRGN((B6 >= B7), B6, B7);
            R11.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData R12 = FILLRGN((B6 < B7), B6, B7);
            R12.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData R13 = FILLRGN((B7 >= B8), B7, B8);
            R13.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData R14 = FILLRGN((B7 < B8), B7, B8);
            R14.SetAttrs("ExtendLR,Brush#20FF0000");
            // Band between B8 and B9, following the same two-brush rule.
            FormulaData R15 = FILLRGN((B8 >= B9), B8, B9);
            R15.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData R16 = FILLRGN((B8 < B9), B8, B9);
            R16.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData R17 = FILLRGN((B9 >= B10), B9, B10);
            R17.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData R18 = FILLRGN((B9 < B10), B9, B10);
            R18.SetAttrs("ExtendLR,Brush#20FF0000");
            // Band between B10 and B11, on either side of the Width2 middle ribbon.
            FormulaData R19 = FILLRGN((B10 >= B11), B10, B11);
            R19.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData R20 = FILLRGN((B10 < B11), B10, B11);
            R20.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData R21 = FILLRGN((B11 >= B12), B11, B12);
            R21.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData R22 = FILLRGN((B11 < B12), B11, B12);
            R22.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData R23 = FILLRGN((B12 >= B13), B12, B13);
            R23.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData R24 = FILLRGN((B12 < B13), B12, B13);
            R24.SetAttrs("ExtendLR,Brush#20FF0000");
            // Band between B13 and B14, with the first brush when the faster ribbon B13 is on top.
            FormulaData R25 = FILLRGN((B13 >= B14), B13, B14);
            R25.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData R26 = FILLRGN((B13 < B14), B13, B14);
            R26.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData R27 = FILLRGN((B14 >= B15), B14, B15);
            R27.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData R28 = FILLRGN((B14 < B15), B14, B15);
            R28.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData R29 = FILLRGN((B15 >= B16), B15, B16);
            R29.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData R30 = FILLRGN((B15 < B16), B15, B16);
            R30.SetAttrs("ExtendLR,Brush#20FF0000");
            // Band between B16 and B17, built the same way.
            FormulaData R31 = FILLRGN((B16 >= B17), B16, B17);
            R31.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData R32 = FILLRGN((B16 < B17), B16, B17);
            R32.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData R33 = FILLRGN((B17 >= B18), B17, B18);
            R33.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData R34 = FILLRGN((B17 < B18), B17, B18);
            R34.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData R35 = FILLRGN((B18 >= B19), B18, B19);
            R35.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData R36 = FILLRGN((B18 < B19), B18, B19);
            R36.SetAttrs("ExtendLR,Brush#20FF0000");
            // Last pair: shades between B19 and B20, the two slowest ribbons.
            FormulaData R37 = FILLRGN((B19 >= B20), B19, B20);
            R37.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData R38 = FILLRGN((B19 < B20), B19, B20);
            R38.SetAttrs("ExtendLR,Brush#20FF0000");
            // Output order: for each ribbon k from 1 to 20, its five split series in P2, M2, P1,
            // M1, Z order (100 series), then R1 to R38, for 138 entries in all. B1 to B20 and C1
            // to C20 are not in the array, so they appear only through their split and fill forms.
            // The second argument is an empty string.
            return new FormulaPackage(new FormulaData[]{C1P2,C1M2,C1P1,C1M1,C1Z,C2P2,C2M2,C2P1,C2M1,C2Z,C3P2,C3M2,C3P1,C3M1,C3Z,C4P2,C4M2,C4P1,C4M1,C4Z,C5P2,C5M2,C5P1,C5M1,C5Z,C6P2,C6M2,C6P1,C6M1,C6Z,C7P2,C7M2,C7P1,C7M1,C7Z,C8P2,C8M2,C8P1,C8M1,C8Z,C9P2,C9M2,C9P1,C9M1,C9Z,C10P2,C10M2,C10P1,C10M1,C10Z,C11P2,C11M2,C11P1,C11M1,C11Z,C12P2,C12M2,C12P1,C12M1,C12Z,C13P2,C13M2,C13P1,C13M1,C13Z,C14P2,C14M2,C14P1,C14M1,C14Z,C15P2,C15M2,C15P1,C15M1,C15Z,C16P2,C16M2,C16P1,C16M1,C16Z,C17P2,C17M2,C17P1,C17M1,C17Z,C18P2,C18M2,C18P1,C18M1,C18Z,C19P2,C19M2,C19P1,C19M1,C19Z,C20P2,C20M2,C20P1,C20M1,C20Z,R1,R2,R3,R4,R5,R6,R7,R8,R9,R10,R11,R12,R13,R14,R15,R16,R17,R18,R19,R20,R21,R22,R23,R24,R25,R26,R27,R28,R29,R30,R31,R32,R33,R34,R35,R36,R37,R38}, "");
        }
        /// <summary>
        /// Display name returned as a constant string; it takes no part in the calculation.
        /// </summary>
        public override String LongName
        {
            get { return "Ma's Plot on Price"; }
        }

        /// <summary>
        /// Returns an empty verbatim string, so no description text is supplied.
        /// </summary>
        public override String Description
        {
            get { return @""; }
        }
    }
}
