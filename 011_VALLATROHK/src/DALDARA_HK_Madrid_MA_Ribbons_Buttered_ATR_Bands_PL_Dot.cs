/*
 * Turns the open/close midpoint of each bar into twenty smoothed lines whose periods step upward
 * from BL by INC, then derives every other series from them. Each line gets a four-way state code
 * from its own slope and from whether the fastest line sits at or above the slowest. That code
 * splits the line into four coloured pieces, and neighbouring lines have the gap between them
 * shaded by which one is higher. The slowest line also anchors eight ATR-scaled band levels, while
 * short typical-price averages and Tenkan/Kijun midpoints form two more price bands. Finally the
 * DALDARA input picks one of these signals to colour each price bar, and all drawable series are
 * returned in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// A chart indicator with twenty Butterworth-smoothed averages of the bar midpoint. Lines are
    /// coloured by slope and by fast-versus-slow trend, and the gaps between lines are filled. ATR
    /// bands sit around the slowest line, with pivot and Tenkan/Kijun lines alongside, and price
    /// bars are coloured according to the mode chosen in DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Madrid_MA_Ribbons_Buttered_ATR_Bands_PL_Dot : FormulaBase
    {
        /// <summary>
        /// Period of the fastest line B1 and the base for every other line's period: line k (1 to
        /// 20) uses BL + (k-1)*INC. The band width in Run is averaged over the same period as the
        /// slowest line, so BL also changes the bands.
        /// </summary>
        public double BL;
        /// <summary>
        /// Step added to the period from one line to the next. With BL = 3 and INC = 3 the twenty
        /// periods are 3, 6, 9 and so on up to 3 + 19*3 = 60. The periods grow with the line number
        /// only while INC is positive.
        /// </summary>
        public double INC;
        /// <summary>
        /// LB shifts every ribbon line back by this many bars. DALDARA selects the bar-colouring mode.
        /// </summary>
        public double LB;
        public double DALDARA;

        /// <summary>
        /// Registers the four tunable inputs. The DALDARA entry carries 23, the highest mode Run
        /// tests. It also carries 0, which matches no mode and leaves bars uncoloured.
        /// </summary>
        public DALDARA_HK_Madrid_MA_Ribbons_Buttered_ATR_Bands_PL_Dot()
        {
            AddParam("BL", "3", "2", "100", "", FormulaParamType.Standard);
            AddParam("Inc", "3", "2", "100", "", FormulaParamType.Standard);
            AddParam("LB", "0", "0", "100", "", FormulaParamType.Standard);
            AddParam("DALDARA", "1", "0", "23", "", FormulaParamType.Standard);
        }

        /// <summary>
        /// Builds whole series at once, with no per-bar loop, so the only ordering rule is that a
        /// series exists before any expression uses it. For example, every C code needs B1 and B20,
        /// and the bar colours need C1 to C20, BSL, PLmn/PLmx and MnTK/MxTK.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series is built, because every later step reads
            // prices such as OPEN, CLOSE, H and L for the chart being drawn.
            DataProvider = DP;
            // The input is the midpoint of open and close, not of high and low. For example, open
            // 100 and close 104 give 102. The smoothing period here is BL itself, which makes B1
            // the fastest line and the one used for the fast-versus-slow test in every state code.
            FormulaData B1 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL), LB); B1.Name = "B1";
            // Same input as B1 with the period raised by one INC. With the defaults this is 6.
            // Each line below adds one more INC.
            FormulaData B2 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 1 * INC), LB); B2.Name = "B2";
            FormulaData B3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 2 * INC), LB); B3.Name = "B3";
            FormulaData B4 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 3 * INC), LB); B4.Name = "B4";
            FormulaData B5 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 4 * INC), LB); B5.Name = "B5";
            FormulaData B6 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 5 * INC), LB); B6.Name = "B6";
            FormulaData B7 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 6 * INC), LB); B7.Name = "B7";
            FormulaData B8 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 7 * INC), LB); B8.Name = "B8";
            FormulaData B9 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 8 * INC), LB); B9.Name = "B9";
            // The middle line, with a period of BL + 9*INC (30 with the defaults). It is later
            // drawn at width 2 to stand out between the thin lines.
            FormulaData B10 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 9 * INC), LB); B10.Name = "B10";
            FormulaData B11 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 10 * INC), LB); B11.Name = "B11";
            FormulaData B12 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 11 * INC), LB); B12.Name = "B12";
            FormulaData B13 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 12 * INC), LB); B13.Name = "B13";
            FormulaData B14 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 13 * INC), LB); B14.Name = "B14";
            FormulaData B15 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 14 * INC), LB); B15.Name = "B15";
            FormulaData B16 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 15 * INC), LB); B16.Name = "B16";
            FormulaData B17 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 16 * INC), LB); B17.Name = "B17";
            FormulaData B18 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 17 * INC), LB); B18.Name = "B18";
            FormulaData B19 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 18 * INC), LB); B19.Name = "B19";
            // The slowest line, with a period of BL + 19*INC (60 with the defaults). Every state
            // code compares B1 against it, and it becomes Base for the ATR bands.
            FormulaData B20 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 19 * INC), LB); B20.Name = "B20";
            // The state code is 2 when B1 is rising or flat and B1 >= B20, 1 when it is rising but
            // below B20, -1 when it is falling but at or above B20, and -2 when it is falling and
            // below B20. For example, with B1 going from 100.8 to 101.2 and B20 at 99.5, the code
            // is 2. If B1 then dips to 100.5 while still above B20, the code is -1. For ordinary
            // numbers the four tests cover every case, so 0 appears only when a compared value
            // fails both >= and <.
            FormulaData C1 = IF(B1 >= REF(B1, 1) & B1 >= B20, 2, IF(B1 >= REF(B1, 1) & B1 < B20, 1, IF(B1 < REF(B1, 1) & B1 >= B20, -1, IF(B1 < REF(B1, 1) & B1 < B20, -2, 0)))); C1.Name = "C1";
            // Each bar's B1 value goes into the one piece whose code matches, and the other three
            // pieces hold NaN there. So the four pieces together redraw B1 once, with each stretch
            // in the colour of its code. A bar with code 0 appears in none of them. Widths 3 mark
            // B1 as an outer line.
            FormulaData C1P2 = IF(C1 == 2, B1, double.NaN); C1P2.Name = "C1P2"; C1P2.SetAttrs("ColorGreen,PartLine,Width3");
            FormulaData C1M2 = IF(C1 == -2, B1, double.NaN); C1M2.Name = "C1M2"; C1M2.SetAttrs("ColorRed,PartLine,Width3");
            FormulaData C1P1 = IF(C1 == 1, B1, double.NaN); C1P1.Name = "C1P1"; C1P1.SetAttrs("ColorDarkGreen,PartLine,Width3");
            FormulaData C1M1 = IF(C1 == -1, B1, double.NaN); C1M1.Name = "C1M1"; C1M1.SetAttrs("ColorDarkRed,PartLine,Width3");
            // Turns off the text of all four pieces so that only the coloured line is shown.
            SETTEXTVISIBLE(C1P2, false);
            SETTEXTVISIBLE(C1P1, false);
            SETTEXTVISIBLE(C1M1, false);
            SETTEXTVISIBLE(C1M2, false);
            // The slope test uses B2 itself, but the trend test still compares B1 with B20, not B2
            // with B20. So at any bar all twenty lines share the same above-or-below half of the
            // code, and only their slopes differ.
            FormulaData C2 = IF(B2 >= REF(B2, 1) & B1 >= B20, 2, IF(B2 >= REF(B2, 1) & B1 < B20, 1, IF(B2 < REF(B2, 1) & B1 >= B20, -1, IF(B2 < REF(B2, 1) & B1 < B20, -2, 0)))); C2.Name = "C2";
            FormulaData C2P2 = IF(C2 == 2, B2, double.NaN); C2P2.Name = "C2P2"; C2P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C2M2 = IF(C2 == -2, B2, double.NaN); C2M2.Name = "C2M2"; C2M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C2P1 = IF(C2 == 1, B2, double.NaN); C2P1.Name = "C2P1"; C2P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C2M1 = IF(C2 == -1, B2, double.NaN); C2M1.Name = "C2M1"; C2M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C2P2, false);
            SETTEXTVISIBLE(C2P1, false);
            SETTEXTVISIBLE(C2M1, false);
            SETTEXTVISIBLE(C2M2, false);
            // Same four-way code as C2, with B3's own slope and the shared B1-versus-B20 test.
            FormulaData C3 = IF(B3 >= REF(B3, 1) & B1 >= B20, 2, IF(B3 >= REF(B3, 1) & B1 < B20, 1, IF(B3 < REF(B3, 1) & B1 >= B20, -1, IF(B3 < REF(B3, 1) & B1 < B20, -2, 0)))); C3.Name = "C3";
            FormulaData C3P2 = IF(C3 == 2, B3, double.NaN); C3P2.Name = "C3P2"; C3P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C3M2 = IF(C3 == -2, B3, double.NaN); C3M2.Name = "C3M2"; C3M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C3P1 = IF(C3 == 1, B3, double.NaN); C3P1.Name = "C3P1"; C3P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C3M1 = IF(C3 == -1, B3, double.NaN); C3M1.Name = "C3M1"; C3M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C3P2, false);
            SETTEXTVISIBLE(C3P1, false);
            SETTEXTVISIBLE(C3M1, false);
            SETTEXTVISIBLE(C3M2, false);
            // Pattern continues for B4. Changing the condition for one line means editing its code
            // and leaving its four piece series as they are, since they only test the code value.
            FormulaData C4 = IF(B4 >= REF(B4, 1) & B1 >= B20, 2, IF(B4 >= REF(B4, 1) & B1 < B20, 1, IF(B4 < REF(B4, 1) & B1 >= B20, -1, IF(B4 < REF(B4, 1) & B1 < B20, -2, 0)))); C4.Name = "C4";
            FormulaData C4P2 = IF(C4 == 2, B4, double.NaN); C4P2.Name = "C4P2"; C4P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C4M2 = IF(C4 == -2, B4, double.NaN); C4M2.Name = "C4M2"; C4M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C4P1 = IF(C4 == 1, B4, double.NaN); C4P1.Name = "C4P1"; C4P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C4M1 = IF(C4 == -1, B4, double.NaN); C4M1.Name = "C4M1"; C4M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C4P2, false);
            SETTEXTVISIBLE(C4P1, false);
            SETTEXTVISIBLE(C4M1, false);
            SETTEXTVISIBLE(C4M2, false);
            FormulaData C5 = IF(B5 >= REF(B5, 1) & B1 >= B20, 2, IF(B5 >= REF(B5, 1) & B1 < B20, 1, IF(B5 < REF(B5, 1) & B1 >= B20, -1, IF(B5 < REF(B5, 1) & B1 < B20, -2, 0)))); C5.Name = "C5";
            FormulaData C5P2 = IF(C5 == 2, B5, double.NaN); C5P2.Name = "C5P2"; C5P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C5M2 = IF(C5 == -2, B5, double.NaN); C5M2.Name = "C5M2"; C5M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C5P1 = IF(C5 == 1, B5, double.NaN); C5P1.Name = "C5P1"; C5P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C5M1 = IF(C5 == -1, B5, double.NaN); C5M1.Name = "C5M1"; C5M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C5P2, false);
            SETTEXTVISIBLE(C5P1, false);
            SETTEXTVISIBLE(C5M1, false);
            SETTEXTVISIBLE(C5M2, false);
            FormulaData C6 = IF(B6 >= REF(B6, 1) & B1 >= B20, 2, IF(B6 >= REF(B6, 1) & B1 < B20, 1, IF(B6 < REF(B6, 1) & B1 >= B20, -1, IF(B6 < REF(B6, 1) & B1 < B20, -2, 0)))); C6.Name = "C6";
            FormulaData C6P2 = IF(C6 == 2, B6, double.NaN); C6P2.Name = "C6P2"; C6P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C6M2 = IF(C6 == -2, B6, double.NaN); C6M2.Name = "C6M2"; C6M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C6P1 = IF(C6 == 1, B6, double.NaN); C6P1.Name = "C6P1"; C6P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C6M1 = IF(C6 == -1, B6, double.NaN); C6M1.Name = "C6M1"; C6M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C6P2, false);
            SETTEXTVISIBLE(C6P1, false);
            SETTEXTVISIBLE(C6M1, false);
            SETTEXTVISIBLE(C6M2, false);
            // Same code for B7. A line with a long period reacts slowly, so its slope half of the
            // code changes sign less often than B1's.
            FormulaData C7 = IF(B7 >= REF(B7, 1) & B1 >= B20, 2, IF(B7 >= REF(B7, 1) & B1 < B20, 1, IF(B7 < REF(B7, 1) & B1 >= B20, -1, IF(B7 < REF(B7, 1) & B1 < B20, -2, 0)))); C7.Name = "C7";
            FormulaData C7P2 = IF(C7 == 2, B7, double.NaN); C7P2.Name = "C7P2"; C7P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C7M2 = IF(C7 == -2, B7, double.NaN); C7M2.Name = "C7M2"; C7M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C7P1 = IF(C7 == 1, B7, double.NaN); C7P1.Name = "C7P1"; C7P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C7M1 = IF(C7 == -1, B7, double.NaN); C7M1.Name = "C7M1"; C7M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C7P2, false);
            SETTEXTVISIBLE(C7P1, false);
            SETTEXTVISIBLE(C7M1, false);
            SETTEXTVISIBLE(C7M2, false);
            FormulaData C8 = IF(B8 >= REF(B8, 1) & B1 >= B20, 2, IF(B8 >= REF(B8, 1) & B1 < B20, 1, IF(B8 < REF(B8, 1) & B1 >= B20, -1, IF(B8 < REF(B8, 1) & B1 < B20, -2, 0)))); C8.Name = "C8";
            FormulaData C8P2 = IF(C8 == 2, B8, double.NaN); C8P2.Name = "C8P2"; C8P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C8M2 = IF(C8 == -2, B8, double.NaN); C8M2.Name = "C8M2"; C8M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C8P1 = IF(C8 == 1, B8, double.NaN); C8P1.Name = "C8P1"; C8P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C8M1 = IF(C8 == -1, B8, double.NaN); C8M1.Name = "C8M1"; C8M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C8P2, false);
            SETTEXTVISIBLE(C8P1, false);
            SETTEXTVISIBLE(C8M1, false);
            SETTEXTVISIBLE(C8M2, false);
            FormulaData C9 = IF(B9 >= REF(B9, 1) & B1 >= B20, 2, IF(B9 >= REF(B9, 1) & B1 < B20, 1, IF(B9 < REF(B9, 1) & B1 >= B20, -1, IF(B9 < REF(B9, 1) & B1 < B20, -2, 0)))); C9.Name = "C9";
            FormulaData C9P2 = IF(C9 == 2, B9, double.NaN); C9P2.Name = "C9P2"; C9P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C9M2 = IF(C9 == -2, B9, double.NaN); C9M2.Name = "C9M2"; C9M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C9P1 = IF(C9 == 1, B9, double.NaN); C9P1.Name = "C9P1"; C9P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C9M1 = IF(C9 == -1, B9, double.NaN); C9M1.Name = "C9M1"; C9M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C9P2, false);
            SETTEXTVISIBLE(C9P1, false);
            SETTEXTVISIBLE(C9M1, false);
            SETTEXTVISIBLE(C9M2, false);
            // Code for the middle line B10. Its four pieces below use width 2 rather than 1.
            FormulaData C10 = IF(B10 >= REF(B10, 1) & B1 >= B20, 2, IF(B10 >= REF(B10, 1) & B1 < B20, 1, IF(B10 < REF(B10, 1) & B1 >= B20, -1, IF(B10 < REF(B10, 1) & B1 < B20, -2, 0)))); C10.Name = "C10";
            // Width 2 is used only for B10's pieces.
            FormulaData C10P2 = IF(C10 == 2, B10, double.NaN); C10P2.Name = "C10P2"; C10P2.SetAttrs("ColorGreen,PartLine,Width2");
            FormulaData C10M2 = IF(C10 == -2, B10, double.NaN); C10M2.Name = "C10M2"; C10M2.SetAttrs("ColorRed,PartLine,Width2");
            FormulaData C10P1 = IF(C10 == 1, B10, double.NaN); C10P1.Name = "C10P1"; C10P1.SetAttrs("ColorDarkGreen,PartLine,Width2");
            FormulaData C10M1 = IF(C10 == -1, B10, double.NaN); C10M1.Name = "C10M1"; C10M1.SetAttrs("ColorDarkRed,PartLine,Width2");
            SETTEXTVISIBLE(C10P2, false);
            SETTEXTVISIBLE(C10P1, false);
            SETTEXTVISIBLE(C10M1, false);
            SETTEXTVISIBLE(C10M2, false);
            // Back to the common pattern and width 1 for B11 through B19.
            FormulaData C11 = IF(B11 >= REF(B11, 1) & B1 >= B20, 2, IF(B11 >= REF(B11, 1) & B1 < B20, 1, IF(B11 < REF(B11, 1) & B1 >= B20, -1, IF(B11 < REF(B11, 1) & B1 < B20, -2, 0)))); C11.Name = "C11";
            FormulaData C11P2 = IF(C11 == 2, B11, double.NaN); C11P2.Name = "C11P2"; C11P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C11M2 = IF(C11 == -2, B11, double.NaN); C11M2.Name = "C11M2"; C11M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C11P1 = IF(C11 == 1, B11, double.NaN); C11P1.Name = "C11P1"; C11P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C11M1 = IF(C11 == -1, B11, double.NaN); C11M1.Name = "C11M1"; C11M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C11P2, false);
            SETTEXTVISIBLE(C11P1, false);
            SETTEXTVISIBLE(C11M1, false);
            SETTEXTVISIBLE(C11M2, false);
            FormulaData C12 = IF(B12 >= REF(B12, 1) & B1 >= B20, 2, IF(B12 >= REF(B12, 1) & B1 < B20, 1, IF(B12 < REF(B12, 1) & B1 >= B20, -1, IF(B12 < REF(B12, 1) & B1 < B20, -2, 0)))); C12.Name = "C12";
            FormulaData C12P2 = IF(C12 == 2, B12, double.NaN); C12P2.Name = "C12P2"; C12P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C12M2 = IF(C12 == -2, B12, double.NaN); C12M2.Name = "C12M2"; C12M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C12P1 = IF(C12 == 1, B12, double.NaN); C12P1.Name = "C12P1"; C12P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C12M1 = IF(C12 == -1, B12, double.NaN); C12M1.Name = "C12M1"; C12M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C12P2, false);
            SETTEXTVISIBLE(C12P1, false);
            SETTEXTVISIBLE(C12M1, false);
            SETTEXTVISIBLE(C12M2, false);
            FormulaData C13 = IF(B13 >= REF(B13, 1) & B1 >= B20, 2, IF(B13 >= REF(B13, 1) & B1 < B20, 1, IF(B13 < REF(B13, 1) & B1 >= B20, -1, IF(B13 < REF(B13, 1) & B1 < B20, -2, 0)))); C13.Name = "C13";
            FormulaData C13P2 = IF(C13 == 2, B13, double.NaN); C13P2.Name = "C13P2"; C13P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C13M2 = IF(C13 == -2, B13, double.NaN); C13M2.Name = "C13M2"; C13M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C13P1 = IF(C13 == 1, B13, double.NaN); C13P1.Name = "C13P1"; C13P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C13M1 = IF(C13 == -1, B13, double.NaN); C13M1.Name = "C13M1"; C13M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C13P2, false);
            SETTEXTVISIBLE(C13P1, false);
            SETTEXTVISIBLE(C13M1, false);
            SETTEXTVISIBLE(C13M2, false);
            FormulaData C14 = IF(B14 >= REF(B14, 1) & B1 >= B20, 2, IF(B14 >= REF(B14, 1) & B1 < B20, 1, IF(B14 < REF(B14, 1) & B1 >= B20, -1, IF(B14 < REF(B14, 1) & B1 < B20, -2, 0)))); C14.Name = "C14";
            FormulaData C14P2 = IF(C14 == 2, B14, double.NaN); C14P2.Name = "C14P2"; C14P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C14M2 = IF(C14 == -2, B14, double.NaN); C14M2.Name = "C14M2"; C14M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C14P1 = IF(C14 == 1, B14, double.NaN); C14P1.Name = "C14P1"; C14P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C14M1 = IF(C14 == -1, B14, double.NaN); C14M1.Name = "C14M1"; C14M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C14P2, false);
            SETTEXTVISIBLE(C14P1, false);
            SETTEXTVISIBLE(C14M1, false);
            SETTEXTVISIBLE(C14M2, false);
            // Same code for B15, built from its own slope and the shared B1-versus-B20 test.
            FormulaData C15 = IF(B15 >= REF(B15, 1) & B1 >= B20, 2, IF(B15 >= REF(B15, 1) & B1 < B20, 1, IF(B15 < REF(B15, 1) & B1 >= B20, -1, IF(B15 < REF(B15, 1) & B1 < B20, -2, 0)))); C15.Name = "C15";
            FormulaData C15P2 = IF(C15 == 2, B15, double.NaN); C15P2.Name = "C15P2"; C15P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C15M2 = IF(C15 == -2, B15, double.NaN); C15M2.Name = "C15M2"; C15M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C15P1 = IF(C15 == 1, B15, double.NaN); C15P1.Name = "C15P1"; C15P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C15M1 = IF(C15 == -1, B15, double.NaN); C15M1.Name = "C15M1"; C15M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C15P2, false);
            SETTEXTVISIBLE(C15P1, false);
            SETTEXTVISIBLE(C15M1, false);
            SETTEXTVISIBLE(C15M2, false);
            FormulaData C16 = IF(B16 >= REF(B16, 1) & B1 >= B20, 2, IF(B16 >= REF(B16, 1) & B1 < B20, 1, IF(B16 < REF(B16, 1) & B1 >= B20, -1, IF(B16 < REF(B16, 1) & B1 < B20, -2, 0)))); C16.Name = "C16";
            FormulaData C16P2 = IF(C16 == 2, B16, double.NaN); C16P2.Name = "C16P2"; C16P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C16M2 = IF(C16 == -2, B16, double.NaN); C16M2.Name = "C16M2"; C16M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C16P1 = IF(C16 == 1, B16, double.NaN); C16P1.Name = "C16P1"; C16P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C16M1 = IF(C16 == -1, B16, double.NaN); C16M1.Name = "C16M1"; C16M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C16P2, false);
            SETTEXTVISIBLE(C16P1, false);
            SETTEXTVISIBLE(C16M1, false);
            SETTEXTVISIBLE(C16M2, false);
            FormulaData C17 = IF(B17 >= REF(B17, 1) & B1 >= B20, 2, IF(B17 >= REF(B17, 1) & B1 < B20, 1, IF(B17 < REF(B17, 1) & B1 >= B20, -1, IF(B17 < REF(B17, 1) & B1 < B20, -2, 0)))); C17.Name = "C17";
            FormulaData C17P2 = IF(C17 == 2, B17, double.NaN); C17P2.Name = "C17P2"; C17P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C17M2 = IF(C17 == -2, B17, double.NaN); C17M2.Name = "C17M2"; C17M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C17P1 = IF(C17 == 1, B17, double.NaN); C17P1.Name = "C17P1"; C17P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C17M1 = IF(C17 == -1, B17, double.NaN); C17M1.Name = "C17M1"; C17M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C17P2, false);
            SETTEXTVISIBLE(C17P1, false);
            SETTEXTVISIBLE(C17M1, false);
            SETTEXTVISIBLE(C17M2, false);
            FormulaData C18 = IF(B18 >= REF(B18, 1) & B1 >= B20, 2, IF(B18 >= REF(B18, 1) & B1 < B20, 1, IF(B18 < REF(B18, 1) & B1 >= B20, -1, IF(B18 < REF(B18, 1) & B1 < B20, -2, 0)))); C18.Name = "C18";
            FormulaData C18P2 = IF(C18 == 2, B18, double.NaN); C18P2.Name = "C18P2"; C18P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C18M2 = IF(C18 == -2, B18, double.NaN); C18M2.Name = "C18M2"; C18M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C18P1 = IF(C18 == 1, B18, double.NaN); C18P1.Name = "C18P1"; C18P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C18M1 = IF(C18 == -1, B18, double.NaN); C18M1.Name = "C18M1"; C18M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C18P2, false);
            SETTEXTVISIBLE(C18P1, false);
            SETTEXTVISIBLE(C18M1, false);
            SETTEXTVISIBLE(C18M2, false);
            // Same code for B19, the last thin line before the slowest one.
            FormulaData C19 = IF(B19 >= REF(B19, 1) & B1 >= B20, 2, IF(B19 >= REF(B19, 1) & B1 < B20, 1, IF(B19 < REF(B19, 1) & B1 >= B20, -1, IF(B19 < REF(B19, 1) & B1 < B20, -2, 0)))); C19.Name = "C19";
            FormulaData C19P2 = IF(C19 == 2, B19, double.NaN); C19P2.Name = "C19P2"; C19P2.SetAttrs("ColorGreen,PartLine,Width1");
            FormulaData C19M2 = IF(C19 == -2, B19, double.NaN); C19M2.Name = "C19M2"; C19M2.SetAttrs("ColorRed,PartLine,Width1");
            FormulaData C19P1 = IF(C19 == 1, B19, double.NaN); C19P1.Name = "C19P1"; C19P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            FormulaData C19M1 = IF(C19 == -1, B19, double.NaN); C19M1.Name = "C19M1"; C19M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C19P2, false);
            SETTEXTVISIBLE(C19P1, false);
            SETTEXTVISIBLE(C19M1, false);
            SETTEXTVISIBLE(C19M2, false);
            // For the slowest line, the trend test compares B1 with B20 itself, so the code is 2
            // or -2 whenever B20's slope agrees with the side B1 is on. For example, with B20
            // rising and B1 above it the code is 2, and with B20 falling and B1 below it the code
            // is -2.
            FormulaData C20 = IF(B20 >= REF(B20, 1) & B1 >= B20, 2, IF(B20 >= REF(B20, 1) & B1 < B20, 1, IF(B20 < REF(B20, 1) & B1 >= B20, -1, IF(B20 < REF(B20, 1) & B1 < B20, -2, 0)))); C20.Name = "C20";
            // B20's pieces use width 3, matching B1, so the two lines that set every code are
            // drawn thickest.
            FormulaData C20P2 = IF(C20 == 2, B20, double.NaN); C20P2.Name = "C20P2"; C20P2.SetAttrs("ColorGreen,PartLine,Width3");
            FormulaData C20M2 = IF(C20 == -2, B20, double.NaN); C20M2.Name = "C20M2"; C20M2.SetAttrs("ColorRed,PartLine,Width3");
            FormulaData C20P1 = IF(C20 == 1, B20, double.NaN); C20P1.Name = "C20P1"; C20P1.SetAttrs("ColorDarkGreen,PartLine,Width3");
            FormulaData C20M1 = IF(C20 == -1, B20, double.NaN); C20M1.Name = "C20M1"; C20M1.SetAttrs("ColorDarkRed,PartLine,Width3");
            SETTEXTVISIBLE(C20P2, false);
            SETTEXTVISIBLE(C20P1, false);
            SETTEXTVISIBLE(C20M1, false);
            SETTEXTVISIBLE(C20M2, false);
            // 1 when B1 is rising or flat since the previous bar, otherwise 0. The twenty flags
            // below use the same test, each on its own line.
            FormulaData A1 = IF((B1 >= REF(B1, 1)), 1, 0); A1.Name = "A1";
            FormulaData A2 = IF((B2 >= REF(B2, 1)), 1, 0); A2.Name = "A2";
            FormulaData A3 = IF((B3 >= REF(B3, 1)), 1, 0); A3.Name = "A3";
            FormulaData A4 = IF((B4 >= REF(B4, 1)), 1, 0); A4.Name = "A4";
            FormulaData A5 = IF((B5 >= REF(B5, 1)), 1, 0); A5.Name = "A5";
            FormulaData A6 = IF((B6 >= REF(B6, 1)), 1, 0); A6.Name = "A6";
            FormulaData A7 = IF((B7 >= REF(B7, 1)), 1, 0); A7.Name = "A7";
            FormulaData A8 = IF((B8 >= REF(B8, 1)), 1, 0); A8.Name = "A8";
            FormulaData A9 = IF((B9 >= REF(B9, 1)), 1, 0); A9.Name = "A9";
            FormulaData A10 = IF((B10 >= REF(B10, 1)), 1, 0); A10.Name = "A10";
            FormulaData A11 = IF((B11 >= REF(B11, 1)), 1, 0); A11.Name = "A11";
            FormulaData A12 = IF((B12 >= REF(B12, 1)), 1, 0); A12.Name = "A12";
            FormulaData A13 = IF((B13 >= REF(B13, 1)), 1, 0); A13.Name = "A13";
            FormulaData A14 = IF((B14 >= REF(B14, 1)), 1, 0); A14.Name = "A14";
            FormulaData A15 = IF((B15 >= REF(B15, 1)), 1, 0); A15.Name = "A15";
            FormulaData A16 = IF((B16 >= REF(B16, 1)), 1, 0); A16.Name = "A16";
            FormulaData A17 = IF((B17 >= REF(B17, 1)), 1, 0); A17.Name = "A17";
            FormulaData A18 = IF((B18 >= REF(B18, 1)), 1, 0); A18.Name = "A18";
            FormulaData A19 = IF((B19 >= REF(B19, 1)), 1, 0); A19.Name = "A19";
            // Slope flag for the slowest line, the last of the twenty that are summed into Total.
            FormulaData A20 = IF((B20 >= REF(B20, 1)), 1, 0); A20.Name = "A20";
            // Counts how many of the twenty lines are rising or flat on this bar, so Total runs
            // from 0 to 20. For example, if fourteen lines are up and six are down, Total is 14.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            // Five-bar simple average of Total. For example, Totals of 10, 12, 14, 16 and 18 give
            // 14.
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // Direction of the count: 1 when more lines are rising than on the previous bar, -1
            // when fewer, and 0 when the count is unchanged. For example, Total going from 12 to
            // 15 gives 1. Bar-colour mode 1 colours only bars where this is 1 or -1, so a bar with
            // an unchanged count stays uncoloured.
            FormulaData BSL = IF((Total > REF(Total, 1)), 1, IF((Total < REF(Total, 1)), -1, 0)); BSL.Name = "BSL";
            // Each neighbouring pair of lines gets two fills whose conditions are complementary,
            // so exactly one brush shades the gap on each bar. For example, B1 = 102 and B2 =
            // 101.5 select Zone4. Equal values also go to the >= fill.
            FormulaData Zone4 = FILLRGN((B1 >= B2), B1, B2); Zone4.SetAttrs("Brush#307FFF00");
            FormulaData Zone5 = FILLRGN((B1 < B2), B1, B2); Zone5.SetAttrs("Brush#20FF0000");
            // The same pair of fills for B2 and B3. The pattern repeats for every neighbour pair
            // down to B19 and B20, giving 38 fills in all.
            FormulaData Zone6 = FILLRGN((B2 >= B3), B2, B3); Zone6.SetAttrs("Brush#307FFF00");
            FormulaData Zone7 = FILLRGN((B2 < B3), B2, B3); Zone7.SetAttrs("Brush#20FF0000");
            FormulaData Zone8 = FILLRGN((B3 >= B4), B3, B4); Zone8.SetAttrs("Brush#307FFF00");
            FormulaData Zone9 = FILLRGN((B3 < B4), B3, B4); Zone9.SetAttrs("Brush#20FF0000");
            FormulaData Zone10 = FILLRGN((B4 >= B5), B4, B5); Zone10.SetAttrs("Brush#307FFF00");
            FormulaData Zone11 = FILLRGN((B4 < B5), B4, B5); Zone11.SetAttrs("Brush#20FF0000");
            FormulaData Zone12 = FILLRGN((B5 >= B6), B5, B6); Zone12.SetAttrs("Brush#307FFF00");
            FormulaData Zone13 = FILLRGN((B5 < B6), B5, B6); Zone13.SetAttrs("Brush#20FF0000");
            FormulaData Zone14 = FILLRGN((B6 >= B7), B6, B7); Zone14.SetAttrs("Brush#307FFF00");
            FormulaData Zone15 = FILLRGN((B6 < B7), B6, B7); Zone15.SetAttrs("Brush#20FF0000");
            FormulaData Zone16 = FILLRGN((B7 >= B8), B7, B8); Zone16.SetAttrs("Brush#307FFF00");
            FormulaData Zone17 = FILLRGN((B7 < B8), B7, B8); Zone17.SetAttrs("Brush#20FF0000");
            FormulaData Zone18 = FILLRGN((B8 >= B9), B8, B9); Zone18.SetAttrs("Brush#307FFF00");
            FormulaData Zone19 = FILLRGN((B8 < B9), B8, B9); Zone19.SetAttrs("Brush#20FF0000");
            FormulaData Zone20 = FILLRGN((B9 >= B10), B9, B10); Zone20.SetAttrs("Brush#307FFF00");
            FormulaData Zone21 = FILLRGN((B9 < B10), B9, B10); Zone21.SetAttrs("Brush#20FF0000");
            // Fills for the gap between the middle line B10 and B11, built with the same two
            // complementary conditions.
            FormulaData Zone22 = FILLRGN((B10 >= B11), B10, B11); Zone22.SetAttrs("Brush#307FFF00");
            FormulaData Zone23 = FILLRGN((B10 < B11), B10, B11); Zone23.SetAttrs("Brush#20FF0000");
            FormulaData Zone24 = FILLRGN((B11 >= B12), B11, B12); Zone24.SetAttrs("Brush#307FFF00");
            FormulaData Zone25 = FILLRGN((B11 < B12), B11, B12); Zone25.SetAttrs("Brush#20FF0000");
            FormulaData Zone26 = FILLRGN((B12 >= B13), B12, B13); Zone26.SetAttrs("Brush#307FFF00");
            FormulaData Zone27 = FILLRGN((B12 < B13), B12, B13); Zone27.SetAttrs("Brush#20FF0000");
            FormulaData Zone28 = FILLRGN((B13 >= B14), B13, B14); Zone28.SetAttrs("Brush#307FFF00");
            FormulaData Zone29 = FILLRGN((B13 < B14), B13, B14); Zone29.SetAttrs("Brush#20FF0000");
            FormulaData Zone30 = FILLRGN((B14 >= B15), B14, B15); Zone30.SetAttrs("Brush#307FFF00");
            FormulaData Zone31 = FILLRGN((B14 < B15), B14, B15); Zone31.SetAttrs("Brush#20FF0000");
            FormulaData Zone32 = FILLRGN((B15 >= B16), B15, B16); Zone32.SetAttrs("Brush#307FFF00");
            FormulaData Zone33 = FILLRGN((B15 < B16), B15, B16); Zone33.SetAttrs("Brush#20FF0000");
            FormulaData Zone34 = FILLRGN((B16 >= B17), B16, B17); Zone34.SetAttrs("Brush#307FFF00");
            FormulaData Zone35 = FILLRGN((B16 < B17), B16, B17); Zone35.SetAttrs("Brush#20FF0000");
            FormulaData Zone36 = FILLRGN((B17 >= B18), B17, B18); Zone36.SetAttrs("Brush#307FFF00");
            FormulaData Zone37 = FILLRGN((B17 < B18), B17, B18); Zone37.SetAttrs("Brush#20FF0000");
            FormulaData Zone38 = FILLRGN((B18 >= B19), B18, B19); Zone38.SetAttrs("Brush#307FFF00");
            FormulaData Zone39 = FILLRGN((B18 < B19), B18, B19); Zone39.SetAttrs("Brush#20FF0000");
            // The last pair, between B19 and the slowest line B20. No fill is drawn between
            // non-neighbouring lines.
            FormulaData Zone40 = FILLRGN((B19 >= B20), B19, B20); Zone40.SetAttrs("Brush#307FFF00");
            FormulaData Zone41 = FILLRGN((B19 < B20), B19, B20); Zone41.SetAttrs("Brush#20FF0000");
            // Copy of the slowest line used as the centre of all the band levels. Because B20 is
            // already shifted back by LB, the bands move with it.
            FormulaData Base = B20.Clone(); Base.Name = "Base";
            // The 10-bar ATR. Multiplying by 1 leaves its value unchanged.
            FormulaData A = (FormulaData)1 * ATR(10); A.Name = "A";
            // The band unit: ATR averaged over BL + 19*INC bars, the same period as B20 (60 with
            // the defaults). This average is not shifted by LB, so with LB > 0 the band width
            // follows current volatility while the centre is drawn LB bars back.
            FormulaData TR = MA(A, BL + 19 * INC); TR.Name = "TR";
            // The outermost upper level, 6.85 units above the centre. With Base 100 and TR 2, UB4
            // is 100 + 13.7 = 113.7. The four upper levels below use the same form with smaller
            // multipliers.
            FormulaData UB4 = Base + (FormulaData)6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("colorViolet"); SETTEXTVISIBLE(UB4, false);
            // With Base 100 and TR 2, UB3 is 100 + 8.5 = 108.5.
            FormulaData UB3 = Base + (FormulaData)4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("ColorOrange"); SETTEXTVISIBLE(UB3, false);
            // With Base 100 and TR 2, UB2 is 100 + 5.236 = 105.236.
            FormulaData UB2 = Base + (FormulaData)2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("ColorViolet"); SETTEXTVISIBLE(UB2, false);
            // The innermost upper level. With Base 100 and TR 2, UB1 is 100 + 3.236 = 103.236. The
            // levels stay in order UB1 < UB2 < UB3 < UB4 only while TR is positive.
            FormulaData UB1 = Base + (FormulaData)1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("ColorOrange"); SETTEXTVISIBLE(UB1, false);
            // A second copy of the centre that carries its own blue, width-3 draw attributes, so
            // Base keeps none.
            FormulaData Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
            // The lower levels mirror the upper ones with the same multipliers subtracted. With
            // Base 100 and TR 2, LB1 is 96.764.
            FormulaData LB1 = Base - (FormulaData)1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("ColorOrange"); SETTEXTVISIBLE(LB1, false);
            // With Base 100 and TR 2, LB2 is 94.764.
            FormulaData LB2 = Base - (FormulaData)2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("ColorViolet"); SETTEXTVISIBLE(LB2, false);
            // With Base 100 and TR 2, LB3 is 91.5.
            FormulaData LB3 = Base - (FormulaData)4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("ColorOrange"); SETTEXTVISIBLE(LB3, false);
            // The outermost lower level. With Base 100 and TR 2, LB4 is 86.3, the same distance
            // below the centre as UB4 is above it.
            FormulaData LB4 = Base - (FormulaData)6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("ColorViolet"); SETTEXTVISIBLE(LB4, false);
            // Shades the strip from the centre up to UB1. The next three fills each cover one
            // further strip outward, and the four lower fills repeat the same brushes strip for
            // strip below the centre.
            FormulaData Zone42 = FILLRGN(Cen, Cen, UB1); Zone42.SetAttrs("ExtendLR,Brush#1598FB98");
            FormulaData Zone43 = FILLRGN(UB1, UB1, UB2); Zone43.SetAttrs("ExtendLR,Brush#20FA8072");
            FormulaData Zone44 = FILLRGN(UB2, UB2, UB3); Zone44.SetAttrs("ExtendLR,Brush#15EEE8AA");
            FormulaData Zone45 = FILLRGN(UB3, UB3, UB4); Zone45.SetAttrs("ExtendLR,Brush#2587CEFA");
            // The lower mirror of the centre-to-UB1 strip, using the same brush.
            FormulaData Zone46 = FILLRGN(Cen, Cen, LB1); Zone46.SetAttrs("ExtendLR,Brush#1598FB98");
            FormulaData Zone47 = FILLRGN(LB1, LB1, LB2); Zone47.SetAttrs("ExtendLR,Brush#20FA8072");
            FormulaData Zone48 = FILLRGN(LB2, LB2, LB3); Zone48.SetAttrs("ExtendLR,Brush#15EEE8AA");
            FormulaData Zone49 = FILLRGN(LB3, LB3, LB4); Zone49.SetAttrs("ExtendLR,Brush#2587CEFA");
            // Three-bar average of typical price (high + low + close) / 3, taken as of the
            // previous bar. So on bar t it averages bars t-1, t-2 and t-3. For example, typical
            // prices of 100, 102 and 104 give DD = 102.
            FormulaData DD = REF(MA(((H + L + C) / 3), 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD one bar further back, covering bars t-2 to t-4. DD and DD1 together bound the
            // pivot band used by bar-colour mode 22.
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar average of typical price, again as of the previous bar. It is drawn as a
            // line but no bar colour depends on it.
            FormulaData WD = REF(MA(((H + L + C) / 3), 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorDarkRed");
            // Upper edge of the pivot band. With DD = 101 and DD1 = 99, PLmx is 101 and PLmn is
            // 99.
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            // Lower edge of the pivot band. When DD equals DD1, both edges are the same value.
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Shades between DD and DD1 with one brush when DD is higher and another when it is
            // lower. On bars where the two are equal, neither fill applies.
            FormulaData Zone29a = FILLRGN((DD > DD1), DD, DD1); Zone29a.SetAttrs("Brush#5000FF00");
            FormulaData Zone308b = FILLRGN((DD < DD1), DD, DD1); Zone308b.SetAttrs("Brush#80008000");
            // Midpoint of the highest high and the lowest low over the last 9 bars. For example, a
            // high of 110 and a low of 100 give 105.
            FormulaData Tenkan = (HHV(H, 9) + LLV(L, 9)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            // The same midpoint over 26 bars. It is not drawn itself, but it bounds the band for
            // bar-colour mode 23.
            FormulaData Kijun = (HHV(H, 26) + LLV(L, 26)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // Lower edge of the Tenkan/Kijun band. With Tenkan 105 and Kijun 103, MnTK is 103 and
            // MxTK is 105.
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            // An unchanged close counts as up. Bar series built with this flag use a white brush
            // with the outline colour.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            // The strict opposite of Closeup, so for ordinary prices each bar falls into exactly
            // one of the two. Bar series built with this flag use a solid brush in the outline
            // colour.
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
            // DALDARA picks the bar-colouring mode. 1 uses the Total trend in BSL. 2 through 21 use
            // the state code of line DALDARA-1, so 2 means C1 and 21 means C20. 22 uses the DD/DD1
            // pivot band, and 23 uses the Tenkan/Kijun band. Any other value matches no AA series,
            // and every bar stays uncoloured.
            FormulaData AA1 = IF(((DALDARA == 1) & (BSL == -1) & Closeup), STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Mode 1, count falling and close down: a solid dark red bar. Together with the series
            // around it, mode 1 shows dark red when BSL is -1 and green when it is 1.
            FormulaData AA2 = IF(((DALDARA == 1) & (BSL == -1) & CloseDn), STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mode 1, count rising and close up: a white brush with a green outline. For example,
            // Total going from 11 to 13 on a higher close lands here.
            FormulaData AA3 = IF(((DALDARA == 1) & (BSL == 1) & Closeup), STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            // Mode 1, count rising and close down: a solid green bar.
            FormulaData AA4 = IF(((DALDARA == 1) & (BSL == 1) & CloseDn), STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            // Only one branch of this chain can match, because DALDARA holds a single value. The
            // nesting just selects which line's code to test, for example DALDARA = 5 tests C4. Every
            // other bar falls through to NaN.
            FormulaData AA5 = IF(((DALDARA == 2) & (C1 == -2) & Closeup), STOCK, IF(((DALDARA == 3) & (C2 == -2) & Closeup), STOCK, IF(((DALDARA == 4) & (C3 == -2) & Closeup), STOCK, IF(((DALDARA == 5) & (C4 == -2) & Closeup), STOCK, IF(((DALDARA == 6) & (C5 == -2) & Closeup), STOCK, IF(((DALDARA == 7) & (C6 == -2) & Closeup), STOCK, IF(((DALDARA == 8) & (C7 == -2) & Closeup), STOCK, IF(((DALDARA == 9) & (C8 == -2) & Closeup), STOCK, IF(((DALDARA == 10) & (C9 == -2) & Closeup), STOCK, IF(((DALDARA == 11) & (C10 == -2) & Closeup), STOCK, IF(((DALDARA == 12) & (C11 == -2) & Closeup), STOCK, IF(((DALDARA == 13) & (C12 == -2) & Closeup), STOCK, IF(((DALDARA == 14) & (C13 == -2) & Closeup), STOCK, IF(((DALDARA == 15) & (C14 == -2) & Closeup), STOCK, IF(((DALDARA == 16) & (C15 == -2) & Closeup), STOCK, IF(((DALDARA == 17) & (C16 == -2) & Closeup), STOCK, IF(((DALDARA == 18) & (C17 == -2) & Closeup), STOCK, IF(((DALDARA == 19) & (C18 == -2) & Closeup), STOCK, IF(((DALDARA == 20) & (C19 == -2) & Closeup), STOCK, IF(((DALDARA == 21) & (C20 == -2) & Closeup), STOCK, double.NaN)))))))))))))))))))); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // The down-close counterpart of AA5. For the selected line, code -2 draws a solid red
            // bar here and a white-brushed red bar in AA5.
            FormulaData AA6 = IF(((DALDARA == 2) & (C1 == -2) & CloseDn), STOCK, IF(((DALDARA == 3) & (C2 == -2) & CloseDn), STOCK, IF(((DALDARA == 4) & (C3 == -2) & CloseDn), STOCK, IF(((DALDARA == 5) & (C4 == -2) & CloseDn), STOCK, IF(((DALDARA == 6) & (C5 == -2) & CloseDn), STOCK, IF(((DALDARA == 7) & (C6 == -2) & CloseDn), STOCK, IF(((DALDARA == 8) & (C7 == -2) & CloseDn), STOCK, IF(((DALDARA == 9) & (C8 == -2) & CloseDn), STOCK, IF(((DALDARA == 10) & (C9 == -2) & CloseDn), STOCK, IF(((DALDARA == 11) & (C10 == -2) & CloseDn), STOCK, IF(((DALDARA == 12) & (C11 == -2) & CloseDn), STOCK, IF(((DALDARA == 13) & (C12 == -2) & CloseDn), STOCK, IF(((DALDARA == 14) & (C13 == -2) & CloseDn), STOCK, IF(((DALDARA == 15) & (C14 == -2) & CloseDn), STOCK, IF(((DALDARA == 16) & (C15 == -2) & CloseDn), STOCK, IF(((DALDARA == 17) & (C16 == -2) & CloseDn), STOCK, IF(((DALDARA == 18) & (C17 == -2) & CloseDn), STOCK, IF(((DALDARA == 19) & (C18 == -2) & CloseDn), STOCK, IF(((DALDARA == 20) & (C19 == -2) & CloseDn), STOCK, IF(((DALDARA == 21) & (C20 == -2) & CloseDn), STOCK, double.NaN)))))))))))))))))))); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Code 2 on the selected line (rising, with B1 at or above B20) is shown in lime. A
            // bar whose selected code is 0 matches none of AA5 to AA12 and stays uncoloured.
            FormulaData AA7 = IF(((DALDARA == 2) & (C1 == 2) & Closeup), STOCK, IF(((DALDARA == 3) & (C2 == 2) & Closeup), STOCK, IF(((DALDARA == 4) & (C3 == 2) & Closeup), STOCK, IF(((DALDARA == 5) & (C4 == 2) & Closeup), STOCK, IF(((DALDARA == 6) & (C5 == 2) & Closeup), STOCK, IF(((DALDARA == 7) & (C6 == 2) & Closeup), STOCK, IF(((DALDARA == 8) & (C7 == 2) & Closeup), STOCK, IF(((DALDARA == 9) & (C8 == 2) & Closeup), STOCK, IF(((DALDARA == 10) & (C9 == 2) & Closeup), STOCK, IF(((DALDARA == 11) & (C10 == 2) & Closeup), STOCK, IF(((DALDARA == 12) & (C11 == 2) & Closeup), STOCK, IF(((DALDARA == 13) & (C12 == 2) & Closeup), STOCK, IF(((DALDARA == 14) & (C13 == 2) & Closeup), STOCK, IF(((DALDARA == 15) & (C14 == 2) & Closeup), STOCK, IF(((DALDARA == 16) & (C15 == 2) & Closeup), STOCK, IF(((DALDARA == 17) & (C16 == 2) & Closeup), STOCK, IF(((DALDARA == 18) & (C17 == 2) & Closeup), STOCK, IF(((DALDARA == 19) & (C18 == 2) & Closeup), STOCK, IF(((DALDARA == 20) & (C19 == 2) & Closeup), STOCK, IF(((DALDARA == 21) & (C20 == 2) & Closeup), STOCK, double.NaN)))))))))))))))))))); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
            // Code 2 with a lower close: a solid lime bar.
            FormulaData AA8 = IF(((DALDARA == 2) & (C1 == 2) & CloseDn), STOCK, IF(((DALDARA == 3) & (C2 == 2) & CloseDn), STOCK, IF(((DALDARA == 4) & (C3 == 2) & CloseDn), STOCK, IF(((DALDARA == 5) & (C4 == 2) & CloseDn), STOCK, IF(((DALDARA == 6) & (C5 == 2) & CloseDn), STOCK, IF(((DALDARA == 7) & (C6 == 2) & CloseDn), STOCK, IF(((DALDARA == 8) & (C7 == 2) & CloseDn), STOCK, IF(((DALDARA == 9) & (C8 == 2) & CloseDn), STOCK, IF(((DALDARA == 10) & (C9 == 2) & CloseDn), STOCK, IF(((DALDARA == 11) & (C10 == 2) & CloseDn), STOCK, IF(((DALDARA == 12) & (C11 == 2) & CloseDn), STOCK, IF(((DALDARA == 13) & (C12 == 2) & CloseDn), STOCK, IF(((DALDARA == 14) & (C13 == 2) & CloseDn), STOCK, IF(((DALDARA == 15) & (C14 == 2) & CloseDn), STOCK, IF(((DALDARA == 16) & (C15 == 2) & CloseDn), STOCK, IF(((DALDARA == 17) & (C16 == 2) & CloseDn), STOCK, IF(((DALDARA == 18) & (C17 == 2) & CloseDn), STOCK, IF(((DALDARA == 19) & (C18 == 2) & CloseDn), STOCK, IF(((DALDARA == 20) & (C19 == 2) & CloseDn), STOCK, IF(((DALDARA == 21) & (C20 == 2) & CloseDn), STOCK, double.NaN)))))))))))))))))))); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
            // Code -1 (falling, with B1 at or above B20) uses dark red, the same palette mode 1
            // uses for a falling count.
            FormulaData AA9 = IF(((DALDARA == 2) & (C1 == -1) & Closeup), STOCK, IF(((DALDARA == 3) & (C2 == -1) & Closeup), STOCK, IF(((DALDARA == 4) & (C3 == -1) & Closeup), STOCK, IF(((DALDARA == 5) & (C4 == -1) & Closeup), STOCK, IF(((DALDARA == 6) & (C5 == -1) & Closeup), STOCK, IF(((DALDARA == 7) & (C6 == -1) & Closeup), STOCK, IF(((DALDARA == 8) & (C7 == -1) & Closeup), STOCK, IF(((DALDARA == 9) & (C8 == -1) & Closeup), STOCK, IF(((DALDARA == 10) & (C9 == -1) & Closeup), STOCK, IF(((DALDARA == 11) & (C10 == -1) & Closeup), STOCK, IF(((DALDARA == 12) & (C11 == -1) & Closeup), STOCK, IF(((DALDARA == 13) & (C12 == -1) & Closeup), STOCK, IF(((DALDARA == 14) & (C13 == -1) & Closeup), STOCK, IF(((DALDARA == 15) & (C14 == -1) & Closeup), STOCK, IF(((DALDARA == 16) & (C15 == -1) & Closeup), STOCK, IF(((DALDARA == 17) & (C16 == -1) & Closeup), STOCK, IF(((DALDARA == 18) & (C17 == -1) & Closeup), STOCK, IF(((DALDARA == 19) & (C18 == -1) & Closeup), STOCK, IF(((DALDARA == 20) & (C19 == -1) & Closeup), STOCK, IF(((DALDARA == 21) & (C20 == -1) & Closeup), STOCK, double.NaN)))))))))))))))))))); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Code -1 with a lower close: a solid dark red bar.
            FormulaData AA10 = IF(((DALDARA == 2) & (C1 == -1) & CloseDn), STOCK, IF(((DALDARA == 3) & (C2 == -1) & CloseDn), STOCK, IF(((DALDARA == 4) & (C3 == -1) & CloseDn), STOCK, IF(((DALDARA == 5) & (C4 == -1) & CloseDn), STOCK, IF(((DALDARA == 6) & (C5 == -1) & CloseDn), STOCK, IF(((DALDARA == 7) & (C6 == -1) & CloseDn), STOCK, IF(((DALDARA == 8) & (C7 == -1) & CloseDn), STOCK, IF(((DALDARA == 9) & (C8 == -1) & CloseDn), STOCK, IF(((DALDARA == 10) & (C9 == -1) & CloseDn), STOCK, IF(((DALDARA == 11) & (C10 == -1) & CloseDn), STOCK, IF(((DALDARA == 12) & (C11 == -1) & CloseDn), STOCK, IF(((DALDARA == 13) & (C12 == -1) & CloseDn), STOCK, IF(((DALDARA == 14) & (C13 == -1) & CloseDn), STOCK, IF(((DALDARA == 15) & (C14 == -1) & CloseDn), STOCK, IF(((DALDARA == 16) & (C15 == -1) & CloseDn), STOCK, IF(((DALDARA == 17) & (C16 == -1) & CloseDn), STOCK, IF(((DALDARA == 18) & (C17 == -1) & CloseDn), STOCK, IF(((DALDARA == 19) & (C18 == -1) & CloseDn), STOCK, IF(((DALDARA == 20) & (C19 == -1) & CloseDn), STOCK, IF(((DALDARA == 21) & (C20 == -1) & CloseDn), STOCK, double.NaN)))))))))))))))))))); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Code 1 (rising, with B1 below B20) uses dark green.
            FormulaData AA11 = IF(((DALDARA == 2) & (C1 == 1) & Closeup), STOCK, IF(((DALDARA == 3) & (C2 == 1) & Closeup), STOCK, IF(((DALDARA == 4) & (C3 == 1) & Closeup), STOCK, IF(((DALDARA == 5) & (C4 == 1) & Closeup), STOCK, IF(((DALDARA == 6) & (C5 == 1) & Closeup), STOCK, IF(((DALDARA == 7) & (C6 == 1) & Closeup), STOCK, IF(((DALDARA == 8) & (C7 == 1) & Closeup), STOCK, IF(((DALDARA == 9) & (C8 == 1) & Closeup), STOCK, IF(((DALDARA == 10) & (C9 == 1) & Closeup), STOCK, IF(((DALDARA == 11) & (C10 == 1) & Closeup), STOCK, IF(((DALDARA == 12) & (C11 == 1) & Closeup), STOCK, IF(((DALDARA == 13) & (C12 == 1) & Closeup), STOCK, IF(((DALDARA == 14) & (C13 == 1) & Closeup), STOCK, IF(((DALDARA == 15) & (C14 == 1) & Closeup), STOCK, IF(((DALDARA == 16) & (C15 == 1) & Closeup), STOCK, IF(((DALDARA == 17) & (C16 == 1) & Closeup), STOCK, IF(((DALDARA == 18) & (C17 == 1) & Closeup), STOCK, IF(((DALDARA == 19) & (C18 == 1) & Closeup), STOCK, IF(((DALDARA == 20) & (C19 == 1) & Closeup), STOCK, IF(((DALDARA == 21) & (C20 == 1) & Closeup), STOCK, double.NaN)))))))))))))))))))); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            // Code 1 with a lower close: a solid dark green bar. This completes the eight series,
            // four codes times two close directions, for modes 2 to 21.
            FormulaData AA12 = IF(((DALDARA == 2) & (C1 == 1) & CloseDn), STOCK, IF(((DALDARA == 3) & (C2 == 1) & CloseDn), STOCK, IF(((DALDARA == 4) & (C3 == 1) & CloseDn), STOCK, IF(((DALDARA == 5) & (C4 == 1) & CloseDn), STOCK, IF(((DALDARA == 6) & (C5 == 1) & CloseDn), STOCK, IF(((DALDARA == 7) & (C6 == 1) & CloseDn), STOCK, IF(((DALDARA == 8) & (C7 == 1) & CloseDn), STOCK, IF(((DALDARA == 9) & (C8 == 1) & CloseDn), STOCK, IF(((DALDARA == 10) & (C9 == 1) & CloseDn), STOCK, IF(((DALDARA == 11) & (C10 == 1) & CloseDn), STOCK, IF(((DALDARA == 12) & (C11 == 1) & CloseDn), STOCK, IF(((DALDARA == 13) & (C12 == 1) & CloseDn), STOCK, IF(((DALDARA == 14) & (C13 == 1) & CloseDn), STOCK, IF(((DALDARA == 15) & (C14 == 1) & CloseDn), STOCK, IF(((DALDARA == 16) & (C15 == 1) & CloseDn), STOCK, IF(((DALDARA == 17) & (C16 == 1) & CloseDn), STOCK, IF(((DALDARA == 18) & (C17 == 1) & CloseDn), STOCK, IF(((DALDARA == 19) & (C18 == 1) & CloseDn), STOCK, IF(((DALDARA == 20) & (C19 == 1) & CloseDn), STOCK, IF(((DALDARA == 21) & (C20 == 1) & CloseDn), STOCK, double.NaN)))))))))))))))))))); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            // Mode 22, close below the pivot band: red. With PLmn 99 and PLmx 101, a close of 98
            // lands in AA13 or AA14 depending on the previous close.
            FormulaData AA13 = IF(((DALDARA == 22) & CLOSE < PLmn & Closeup), STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA14 = IF(((DALDARA == 22) & CLOSE < PLmn & CloseDn), STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Mode 22, close at or above the upper edge: blue. A close of 102, or exactly 101,
            // lands here. When DD equals DD1, a close equal to both edges also lands here.
            FormulaData AA15 = IF(((DALDARA == 22) & CLOSE >= PLmx & Closeup), STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF(((DALDARA == 22) & CLOSE >= PLmx & CloseDn), STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22, close strictly inside the band: gold, for example 100. Because the lower
            // test is strict on both sides, a close exactly equal to PLmn (when PLmn < PLmx)
            // matches no mode-22 series and stays uncoloured.
            FormulaData AA17 = IF(((DALDARA == 22) & CLOSE > PLmn & CLOSE < PLmx & Closeup), STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA18 = IF(((DALDARA == 22) & CLOSE > PLmn & CLOSE < PLmx & CloseDn), STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 uses the same three zones with Tenkan/Kijun as the edges. With MnTK 103 and
            // MxTK 105, a close of 102 is red.
            FormulaData AA19 = IF(((DALDARA == 23) & CLOSE < MnTK & Closeup), STOCK, double.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA20 = IF(((DALDARA == 23) & CLOSE < MnTK & CloseDn), STOCK, double.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Mode 23, close at or above the higher of Tenkan and Kijun: blue. A close of 106
            // lands here.
            FormulaData AA21 = IF(((DALDARA == 23) & CLOSE >= MxTK & Closeup), STOCK, double.NaN); AA21.Name = "AA21"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA22 = IF(((DALDARA == 23) & CLOSE >= MxTK & CloseDn), STOCK, double.NaN); AA22.Name = "AA22"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 23, close strictly between the two lines: gold, for example 104. A close
            // exactly at MnTK below a higher MxTK is left uncoloured, as in mode 22.
            FormulaData AA23 = IF(((DALDARA == 23) & CLOSE > MnTK & CLOSE < MxTK & Closeup), STOCK, double.NaN); AA23.Name = "AA23"; AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA24 = IF(((DALDARA == 23) & CLOSE > MnTK & CLOSE < MxTK & CloseDn), STOCK, double.NaN); AA24.Name = "AA24"; AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Turns off the text for all twenty-four bar-colour series. Only the series built for
            // the selected mode hold values, and the rest are NaN on every bar.
            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false);
            SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false);
            SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false);
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);
            SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA20, false);
            SETTEXTVISIBLE(AA21, false);
            SETTEXTVISIBLE(AA22, false);
            SETTEXTVISIBLE(AA23, false);
            SETTEXTVISIBLE(AA24, false);

            // Returns 80 coloured line pieces, 38 ribbon fills, the eight band levels and their
            // eight fills, the three typical-price lines, the two pivot fills and the 24
            // bar-colour series, in that order. A new series must be added to this array to be
            // returned.
            return new FormulaPackage(new FormulaData[] { C1P2, C1M2, C1P1, C1M1, C2P2, C2M2, C2P1, C2M1, C3P2, C3M2, C3P1, C3M1, C4P2, C4M2, C4P1, C4M1, C5P2, C5M2, C5P1, C5M1, C6P2, C6M2, C6P1, C6M1, C7P2, C7M2, C7P1, C7M1, C8P2, C8M2, C8P1, C8M1, C9P2, C9M2, C9P1, C9M1, C10P2, C10M2, C10P1, C10M1, C11P2, C11M2, C11P1, C11M1, C12P2, C12M2, C12P1, C12M1, C13P2, C13M2, C13P1, C13M1, C14P2, C14M2, C14P1, C14M1, C15P2, C15M2, C15P1, C15M1, C16P2, C16M2, C16P1, C16M1, C17P2, C17M2, C17P1, C17M1, C18P2, C18M2, C18P1, C18M1, C19P2, C19M2, C19P1, C19M1, C20P2, C20M2, C20P1, C20M1, Zone4, Zone5, Zone6, Zone7, Zone8, Zone9, Zone10, Zone11, Zone12, Zone13, Zone14, Zone15, Zone16, Zone17, Zone18, Zone19, Zone20, Zone21, Zone22, Zone23, Zone24, Zone25, Zone26, Zone27, Zone28, Zone29, Zone30, Zone31, Zone32, Zone33, Zone34, Zone35, Zone36, Zone37, Zone38, Zone39, Zone40, Zone41, UB4, UB3, UB2, UB1, LB1, LB2, LB3, LB4, Zone42, Zone43, Zone44, Zone45, Zone46, Zone47, Zone48, Zone49, DD, DD1, WD, Zone29a, Zone308b, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24 }, string.Empty);
        }

        /// <summary>
        /// Reports the fixed name "Bands", which is not the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return @""; }
        }
    }
}
