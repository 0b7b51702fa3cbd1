/*
 * Smooths the average of each bar's open and close through twenty two-pole Butterworth filters
 * whose periods step evenly from BL by INC, then turns them into a coloured ribbon with bands
 * around its slowest line. Run is the one entry point: it reads the fields BL, INC and LB, builds
 * the filtered series B1 to B20, derives a four-state code for each line, and splits every line
 * into four masked plots. Neighbouring lines are shaded against each other, and B20 also anchors
 * eight offset bands whose width comes from a smoothed ATR. Only the masked plots, shadings, bands
 * and band regions are returned; the B and C series stay internal.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System.Drawing;
namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Madrid_Moving_Avg_Ribbons_Buttered_w_MMA_ATR_Bands: FormulaBase {
        /// <summary>
        /// The constructor only registers parameters; every series is built later in Run, so
        /// nothing here touches price data.
        /// </summary>
        public HK_Madrid_Moving_Avg_Ribbons_Buttered_w_MMA_ATR_Bands()
            : base() {
            AddParam("BL", "3", "2", "100", "");
            AddParam("Inc", "3", "2", "100", "");
            // LB is the only parameter here whose value list starts at 0; in Run it appears only
            // as the REF offset applied to the filtered lines.
            AddParam("LB", "0", "0", "100", "");
        }

        /// <summary>
        /// LongName returns a fixed label and Description returns an empty string; neither depends
        /// on the parameters.
        /// </summary>
        public override string LongName {
            get { return "Ma's Plot on Price"; }
        }
        public override string Description {
            get { return ""; }
        }
        /// <summary>
        /// BL is the period of B1 and the base of every later period, and it is also part of the
        /// period used to average the ATR in TR.
        /// </summary>
        public double BL;
        /// <summary>
        /// INC is the step between consecutive filter periods: line k uses BL + (k-1) * INC, so B20
        /// uses BL + 19 * INC; with BL and INC both 3 the periods run 3, 6, 9 and so on up to 60.
        /// </summary>
        public double INC;
        /// <summary>
        /// LB is passed as the REF offset to all twenty filtered lines alike, so every line is
        /// shifted by the same amount and their comparisons with each other stay bar-aligned.
        /// </summary>
        public double LB;

        /// <summary>
        /// Builds the whole output in one pass: the filtered lines come first because the colour
        /// codes, shadings and bands are all expressions over them, and the package is assembled
        /// last.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            // The data provider is stored before any series expression is built; every use of
            // OPEN, CLOSE and ATR in this method comes after this line.
            DataProvider = DP;
            #region " MAs "
            // The filter input is the open-close midpoint, so a bar with open 10 and close 12
            // contributes 11; B1 uses the shortest period, BL, and the Name set here labels the
            // series.
            var B1 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL), LB); B1.Name = "B1";
            // From here each line adds one more INC to the period; with BL 3 and INC 3, B2 uses 6
            // and B3 uses 9, while every line filters the same midpoint expression.
            var B2 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 1 * INC), LB); B2.Name = "B2";
            var B3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 2 * INC), LB); B3.Name = "B3";
            var B4 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 3 * INC), LB); B4.Name = "B4";
            var B5 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 4 * INC), LB); B5.Name = "B5";
            var B6 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 5 * INC), LB); B6.Name = "B6";
            var B7 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 6 * INC), LB); B7.Name = "B7";
            var B8 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 7 * INC), LB); B8.Name = "B8";
            var B9 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 8 * INC), LB); B9.Name = "B9";
            var B10 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 9 * INC), LB); B10.Name = "B10";
            var B11 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 10 * INC), LB); B11.Name = "B11";
            var B12 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 11 * INC), LB); B12.Name = "B12";
            var B13 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 12 * INC), LB); B13.Name = "B13";
            var B14 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 13 * INC), LB); B14.Name = "B14";
            var B15 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 14 * INC), LB); B15.Name = "B15";
            var B16 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 15 * INC), LB); B16.Name = "B16";
            var B17 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 16 * INC), LB); B17.Name = "B17";
            var B18 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 17 * INC), LB); B18.Name = "B18";
            var B19 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 18 * INC), LB); B19.Name = "B19";
            // B20 has the longest period, BL + 19 * INC (60 with both at 3); every colour code
            // compares B1 against it, and it is also the centre of the bands below.
            var B20 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 19 * INC), LB); B20.Name = "B20";
            #endregion

            #region " Candle Colors "
            // C1 packs two tests into one code: the sign comes from comparing B1 with REF(B1, 1),
            // and the magnitude is 2 when that test and the B1-versus-B20 test agree (both >= or
            // both <) and 1 when they differ. For example, B1 11, REF(B1, 1) 10.5 and B20 10 give
            // 2, while B20 12 gives 1. The four tests cover every ordered pair, so 0 appears only
            // when a comparison fails both ways.
            var C1 = IF(B1 >= REF(B1, 1) & B1 >= B20, 2, IF(B1 >= REF(B1, 1) & B1 < B20, 1, IF(B1 < REF(B1, 1) & B1 >= B20, -1, IF(B1 < REF(B1, 1) & B1 < B20, -2, 0)))); C1.Name = "C1";
            // Each of the four plots holds B1 only on bars whose code matches and NaN elsewhere,
            // so on any bar at most one of C1P2, C1M2, C1P1 and C1M1 carries a value; together
            // they trace B1 in the colour of its code, here at Width3.
            var C1P2 = IF(C1 == 2, B1, double.NaN); C1P2.Name = "C1P2"; C1P2.SetAttrs("ColorGreen,PartLine,Width3");
            var C1M2 = IF(C1 == -2, B1, double.NaN); C1M2.Name = "C1M2"; C1M2.SetAttrs("ColorRed,PartLine,Width3");
            var C1P1 = IF(C1 == 1, B1, double.NaN); C1P1.Name = "C1P1"; C1P1.SetAttrs("ColorDarkGreen,PartLine,Width3");
            var C1M1 = IF(C1 == -1, B1, double.NaN); C1M1.Name = "C1M1"; C1M1.SetAttrs("ColorDarkRed,PartLine,Width3");
            // Text visibility is switched off for all four plots of this line, and the same four
            // calls follow the plots of every other line.
            SETTEXTVISIBLE(C1P2, false);
            SETTEXTVISIBLE(C1P1, false);
            SETTEXTVISIBLE(C1M1, false);
            SETTEXTVISIBLE(C1M2, false);


            // Every later code takes its sign from its own line's REF test but still compares B1,
            // not its own line, against B20, so on a given bar all twenty codes share the same
            // B1-versus-B20 half; when B1 >= B20 each code is either 2 or -1.
            var C2 = IF(B2 >= REF(B2, 1) & B1 >= B20, 2, IF(B2 >= REF(B2, 1) & B1 < B20, 1, IF(B2 < REF(B2, 1) & B1 >= B20, -1, IF(B2 < REF(B2, 1) & B1 < B20, -2, 0)))); C2.Name = "C2";
            var C2P2 = IF(C2 == 2, B2, double.NaN); C2P2.Name = "C2P2"; C2P2.SetAttrs("ColorGreen,PartLine,Width1");
            var C2M2 = IF(C2 == -2, B2, double.NaN); C2M2.Name = "C2M2"; C2M2.SetAttrs("ColorRed,PartLine,Width1");
            var C2P1 = IF(C2 == 1, B2, double.NaN); C2P1.Name = "C2P1"; C2P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C2M1 = IF(C2 == -1, B2, double.NaN); C2M1.Name = "C2M1"; C2M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C2P2, false);
            SETTEXTVISIBLE(C2P1, false);
            SETTEXTVISIBLE(C2M1, false);
            SETTEXTVISIBLE(C2M2, false);

            var C3 = IF(B3 >= REF(B3, 1) & B1 >= B20, 2, IF(B3 >= REF(B3, 1) & B1 < B20, 1, IF(B3 < REF(B3, 1) & B1 >= B20, -1, IF(B3 < REF(B3, 1) & B1 < B20, -2, 0)))); C3.Name = "C3";
            var C3P2 = IF(C3 == 2, B3, double.NaN); C3P2.Name = "C3P2"; C3P2.SetAttrs("ColorGreen,PartLine,Width1");
            var C3M2 = IF(C3 == -2, B3, double.NaN); C3M2.Name = "C3M2"; C3M2.SetAttrs("ColorRed,PartLine,Width1");
            var C3P1 = IF(C3 == 1, B3, double.NaN); C3P1.Name = "C3P1"; C3P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C3M1 = IF(C3 == -1, B3, double.NaN); C3M1.Name = "C3M1"; C3M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C3P2, false);
            SETTEXTVISIBLE(C3P1, false);
            SETTEXTVISIBLE(C3M1, false);
            SETTEXTVISIBLE(C3M2, false);


            var C4 = IF(B4 >= REF(B4, 1) & B1 >= B20, 2, IF(B4 >= REF(B4, 1) & B1 < B20, 1, IF(B4 < REF(B4, 1) & B1 >= B20, -1, IF(B4 < REF(B4, 1) & B1 < B20, -2, 0)))); C4.Name = "C4";
            var C4P2 = IF(C4 == 2, B4, double.NaN); C4P2.Name = "C4P2"; C4P2.SetAttrs("ColorGreen,PartLine,Width1");
            var C4M2 = IF(C4 == -2, B4, double.NaN); C4M2.Name = "C4M2"; C4M2.SetAttrs("ColorRed,PartLine,Width1");
            var C4P1 = IF(C4 == 1, B4, double.NaN); C4P1.Name = "C4P1"; C4P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C4M1 = IF(C4 == -1, B4, double.NaN); C4M1.Name = "C4M1"; C4M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C4P2, false);
            SETTEXTVISIBLE(C4P1, false);
            SETTEXTVISIBLE(C4M1, false);
            SETTEXTVISIBLE(C4M2, false);

            var C5 = IF(B5 >= REF(B5, 1) & B1 >= B20, 2, IF(B5 >= REF(B5, 1) & B1 < B20, 1, IF(B5 < REF(B5, 1) & B1 >= B20, -1, IF(B5 < REF(B5, 1) & B1 < B20, -2, 0)))); C5.Name = "C5";
            var C5P2 = IF(C5 == 2, B5, double.NaN); C5P2.Name = "C5P2"; C5P2.SetAttrs("ColorGreen,PartLine,Width1");
            var C5M2 = IF(C5 == -2, B5, double.NaN); C5M2.Name = "C5M2"; C5M2.SetAttrs("ColorRed,PartLine,Width1");
            var C5P1 = IF(C5 == 1, B5, double.NaN); C5P1.Name = "C5P1"; C5P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C5M1 = IF(C5 == -1, B5, double.NaN); C5M1.Name = "C5M1"; C5M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C5P2, false);
            SETTEXTVISIBLE(C5P1, false);
            SETTEXTVISIBLE(C5M1, false);
            SETTEXTVISIBLE(C5M2, false);


            var C6 = IF(B6 >= REF(B6, 1) & B1 >= B20, 2, IF(B6 >= REF(B6, 1) & B1 < B20, 1, IF(B6 < REF(B6, 1) & B1 >= B20, -1, IF(B6 < REF(B6, 1) & B1 < B20, -2, 0)))); C6.Name = "C6";
            var C6P2 = IF(C6 == 2, B6, double.NaN); C6P2.Name = "C6P2"; C6P2.SetAttrs("ColorGreen,PartLine,Width1");
            var C6M2 = IF(C6 == -2, B6, double.NaN); C6M2.Name = "C6M2"; C6M2.SetAttrs("ColorRed,PartLine,Width1");
            var C6P1 = IF(C6 == 1, B6, double.NaN); C6P1.Name = "C6P1"; C6P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C6M1 = IF(C6 == -1, B6, double.NaN); C6M1.Name = "C6M1"; C6M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C6P2, false);
            SETTEXTVISIBLE(C6P1, false);
            SETTEXTVISIBLE(C6M1, false);
            SETTEXTVISIBLE(C6M2, false);

            var C7 = IF(B7 >= REF(B7, 1) & B1 >= B20, 2, IF(B7 >= REF(B7, 1) & B1 < B20, 1, IF(B7 < REF(B7, 1) & B1 >= B20, -1, IF(B7 < REF(B7, 1) & B1 < B20, -2, 0)))); C7.Name = "C7";
            var C7P2 = IF(C7 == 2, B7, double.NaN); C7P2.Name = "C7P2"; C7P2.SetAttrs("ColorGreen,PartLine,Width1");
            var C7M2 = IF(C7 == -2, B7, double.NaN); C7M2.Name = "C7M2"; C7M2.SetAttrs("ColorRed,PartLine,Width1");
            var C7P1 = IF(C7 == 1, B7, double.NaN); C7P1.Name = "C7P1"; C7P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C7M1 = IF(C7 == -1, B7, double.NaN); C7M1.Name = "C7M1"; C7M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C7P2, false);
            SETTEXTVISIBLE(C7P1, false);
            SETTEXTVISIBLE(C7M1, false);
            SETTEXTVISIBLE(C7M2, false);

            var C8 = IF(B8 >= REF(B8, 1) & B1 >= B20, 2, IF(B8 >= REF(B8, 1) & B1 < B20, 1, IF(B8 < REF(B8, 1) & B1 >= B20, -1, IF(B8 < REF(B8, 1) & B1 < B20, -2, 0)))); C8.Name = "C8";
            var C8P2 = IF(C8 == 2, B8, double.NaN); C8P2.Name = "C8P2"; C8P2.SetAttrs("ColorGreen,PartLine,Width1");
            var C8M2 = IF(C8 == -2, B8, double.NaN); C8M2.Name = "C8M2"; C8M2.SetAttrs("ColorRed,PartLine,Width1");
            var C8P1 = IF(C8 == 1, B8, double.NaN); C8P1.Name = "C8P1"; C8P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C8M1 = IF(C8 == -1, B8, double.NaN); C8M1.Name = "C8M1"; C8M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C8P2, false);
            SETTEXTVISIBLE(C8P1, false);
            SETTEXTVISIBLE(C8M1, false);
            SETTEXTVISIBLE(C8M2, false);

            var C9 = IF(B9 >= REF(B9, 1) & B1 >= B20, 2, IF(B9 >= REF(B9, 1) & B1 < B20, 1, IF(B9 < REF(B9, 1) & B1 >= B20, -1, IF(B9 < REF(B9, 1) & B1 < B20, -2, 0)))); C9.Name = "C9";
            var C9P2 = IF(C9 == 2, B9, double.NaN); C9P2.Name = "C9P2"; C9P2.SetAttrs("ColorGreen,PartLine,Width1");
            var C9M2 = IF(C9 == -2, B9, double.NaN); C9M2.Name = "C9M2"; C9M2.SetAttrs("ColorRed,PartLine,Width1");
            var C9P1 = IF(C9 == 1, B9, double.NaN); C9P1.Name = "C9P1"; C9P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C9M1 = IF(C9 == -1, B9, double.NaN); C9M1.Name = "C9M1"; C9M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C9P2, false);
            SETTEXTVISIBLE(C9P1, false);
            SETTEXTVISIBLE(C9M1, false);
            SETTEXTVISIBLE(C9M2, false);

            var C10 = IF(B10 >= REF(B10, 1) & B1 >= B20, 2, IF(B10 >= REF(B10, 1) & B1 < B20, 1, IF(B10 < REF(B10, 1) & B1 >= B20, -1, IF(B10 < REF(B10, 1) & B1 < B20, -2, 0)))); C10.Name = "C10";
            // C10's plots use Width2, between the Width1 of the other inner lines and the Width3
            // of C1 and C20.
            var C10P2 = IF(C10 == 2, B10, double.NaN); C10P2.Name = "C10P2"; C10P2.SetAttrs("ColorGreen,PartLine,Width2");
            var C10M2 = IF(C10 == -2, B10, double.NaN); C10M2.Name = "C10M2"; C10M2.SetAttrs("ColorRed,PartLine,Width2");
            var C10P1 = IF(C10 == 1, B10, double.NaN); C10P1.Name = "C10P1"; C10P1.SetAttrs("ColorDarkGreen,PartLine,Width2");
            var C10M1 = IF(C10 == -1, B10, double.NaN); C10M1.Name = "C10M1"; C10M1.SetAttrs("ColorDarkRed,PartLine,Width2");
            SETTEXTVISIBLE(C10P2, false);
            SETTEXTVISIBLE(C10P1, false);
            SETTEXTVISIBLE(C10M1, false);
            SETTEXTVISIBLE(C10M2, false);

            var C11 = IF(B11 >= REF(B11, 1) & B1 >= B20, 2, IF(B11 >= REF(B11, 1) & B1 < B20, 1, IF(B11 < REF(B11, 1) & B1 >= B20, -1, IF(B11 < REF(B11, 1) & B1 < B20, -2, 0)))); C11.Name = "C11";
            var C11P2 = IF(C11 == 2, B11, double.NaN); C11P2.Name = "C11P2"; C11P2.SetAttrs("ColorGreen,PartLine,Width1");
            var C11M2 = IF(C11 == -2, B11, double.NaN); C11M2.Name = "C11M2"; C11M2.SetAttrs("ColorRed,PartLine,Width1");
            var C11P1 = IF(C11 == 1, B11, double.NaN); C11P1.Name = "C11P1"; C11P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C11M1 = IF(C11 == -1, B11, double.NaN); C11M1.Name = "C11M1"; C11M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C11P2, false);
            SETTEXTVISIBLE(C11P1, false);
            SETTEXTVISIBLE(C11M1, false);
            SETTEXTVISIBLE(C11M2, false);

            var C12 = IF(B12 >= REF(B12, 1) & B1 >= B20, 2, IF(B12 >= REF(B12, 1) & B1 < B20, 1, IF(B12 < REF(B12, 1) & B1 >= B20, -1, IF(B12 < REF(B12, 1) & B1 < B20, -2, 0)))); C12.Name = "C12";
            var C12P2 = IF(C12 == 2, B12, double.NaN); C12P2.Name = "C12P2"; C12P2.SetAttrs("ColorGreen,PartLine,Width1");
            var C12M2 = IF(C12 == -2, B12, double.NaN); C12M2.Name = "C12M2"; C12M2.SetAttrs("ColorRed,PartLine,Width1");
            var C12P1 = IF(C12 == 1, B12, double.NaN); C12P1.Name = "C12P1"; C12P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C12M1 = IF(C12 == -1, B12, double.NaN); C12M1.Name = "C12M1"; C12M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C12P2, false);
            SETTEXTVISIBLE(C12P1, false);
            SETTEXTVISIBLE(C12M1, false);
            SETTEXTVISIBLE(C12M2, false);

            var C13 = IF(B13 >= REF(B13, 1) & B1 >= B20, 2, IF(B13 >= REF(B13, 1) & B1 < B20, 1, IF(B13 < REF(B13, 1) & B1 >= B20, -1, IF(B13 < REF(B13, 1) & B1 < B20, -2, 0)))); C13.Name = "C13";
            var C13P2 = IF(C13 == 2, B13, double.NaN); C13P2.Name = "C13P2"; C13P2.SetAttrs("ColorGreen,PartLine,Width1");
            var C13M2 = IF(C13 == -2, B13, double.NaN); C13M2.Name = "C13M2"; C13M2.SetAttrs("ColorRed,PartLine,Width1");
            var C13P1 = IF(C13 == 1, B13, double.NaN); C13P1.Name = "C13P1"; C13P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C13M1 = IF(C13 == -1, B13, double.NaN); C13M1.Name = "C13M1"; C13M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C13P2, false);
            SETTEXTVISIBLE(C13P1, false);
            SETTEXTVISIBLE(C13M1, false);
            SETTEXTVISIBLE(C13M2, false);

            var C14 = IF(B14 >= REF(B14, 1) & B1 >= B20, 2, IF(B14 >= REF(B14, 1) & B1 < B20, 1, IF(B14 < REF(B14, 1) & B1 >= B20, -1, IF(B14 < REF(B14, 1) & B1 < B20, -2, 0)))); C14.Name = "C14";
            var C14P2 = IF(C14 == 2, B14, double.NaN); C14P2.Name = "C14P2"; C14P2.SetAttrs("ColorGreen,PartLine,Width1");
            var C14M2 = IF(C14 == -2, B14, double.NaN); C14M2.Name = "C14M2"; C14M2.SetAttrs("ColorRed,PartLine,Width1");
            var C14P1 = IF(C14 == 1, B14, double.NaN); C14P1.Name = "C14P1"; C14P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C14M1 = IF(C14 == -1, B14, double.NaN); C14M1.Name = "C14M1"; C14M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C14P2, false);
            SETTEXTVISIBLE(C14P1, false);
            SETTEXTVISIBLE(C14M1, false);
            SETTEXTVISIBLE(C14M2, false);

            var C15 = IF(B15 >= REF(B15, 1) & B1 >= B20, 2, IF(B15 >= REF(B15, 1) & B1 < B20, 1, IF(B15 < REF(B15, 1) & B1 >= B20, -1, IF(B15 < REF(B15, 1) & B1 < B20, -2, 0)))); C15.Name = "C15";
            var C15P2 = IF(C15 == 2, B15, double.NaN); C15P2.Name = "C15P2"; C15P2.SetAttrs("ColorGreen,PartLine,Width1");
            var C15M2 = IF(C15 == -2, B15, double.NaN); C15M2.Name = "C15M2"; C15M2.SetAttrs("ColorRed,PartLine,Width1");
            var C15P1 = IF(C15 == 1, B15, double.NaN); C15P1.Name = "C15P1"; C15P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C15M1 = IF(C15 == -1, B15, double.NaN); C15M1.Name = "C15M1"; C15M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C15P2, false);
            SETTEXTVISIBLE(C15P1, false);
            SETTEXTVISIBLE(C15M1, false);
            SETTEXTVISIBLE(C15M2, false);

            var C16 = IF(B16 >= REF(B16, 1) & B1 >= B20, 2, IF(B16 >= REF(B16, 1) & B1 < B20, 1, IF(B16 < REF(B16, 1) & B1 >= B20, -1, IF(B16 < REF(B16, 1) & B1 < B20, -2, 0)))); C16.Name = "C16";
            var C16P2 = IF(C16 == 2, B16, double.NaN); C16P2.Name = "C16P2"; C16P2.SetAttrs("ColorGreen,PartLine,Width1");
            var C16M2 = IF(C16 == -2, B16, double.NaN); C16M2.Name = "C16M2"; C16M2.SetAttrs("ColorRed,PartLine,Width1");
            var C16P1 = IF(C16 == 1, B16, double.NaN); C16P1.Name = "C16P1"; C16P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C16M1 = IF(C16 == -1, B16, double.NaN); C16M1.Name = "C16M1"; C16M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C16P2, false);
            SETTEXTVISIBLE(C16P1, false);
            SETTEXTVISIBLE(C16M1, false);
            SETTEXTVISIBLE(C16M2, false);

            var C17 = IF(B17 >= REF(B17, 1) & B1 >= B20, 2, IF(B17 >= REF(B17, 1) & B1 < B20, 1, IF(B17 < REF(B17, 1) & B1 >= B20, -1, IF(B17 < REF(B17, 1) & B1 < B20, -2, 0)))); C17.Name = "C17";
            var C17P2 = IF(C17 == 2, B17, double.NaN); C17P2.Name = "C17P2"; C17P2.SetAttrs("ColorGreen,PartLine,Width1");
            var C17M2 = IF(C17 == -2, B17, double.NaN); C17M2.Name = "C17M2"; C17M2.SetAttrs("ColorRed,PartLine,Width1");
            var C17P1 = IF(C17 == 1, B17, double.NaN); C17P1.Name = "C17P1"; C17P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C17M1 = IF(C17 == -1, B17, double.NaN); C17M1.Name = "C17M1"; C17M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C17P2, false);
            SETTEXTVISIBLE(C17P1, false);
            SETTEXTVISIBLE(C17M1, false);
            SETTEXTVISIBLE(C17M2, false);

            var C18 = IF(B18 >= REF(B18, 1) & B1 >= B20, 2, IF(B18 >= REF(B18, 1) & B1 < B20, 1, IF(B18 < REF(B18, 1) & B1 >= B20, -1, IF(B18 < REF(B18, 1) & B1 < B20, -2, 0)))); C18.Name = "C18";
            var C18P2 = IF(C18 == 2, B18, double.NaN); C18P2.Name = "C18P2"; C18P2.SetAttrs("ColorGreen,PartLine,Width1");
            var C18M2 = IF(C18 == -2, B18, double.NaN); C18M2.Name = "C18M2"; C18M2.SetAttrs("ColorRed,PartLine,Width1");
            var C18P1 = IF(C18 == 1, B18, double.NaN); C18P1.Name = "C18P1"; C18P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C18M1 = IF(C18 == -1, B18, double.NaN); C18M1.Name = "C18M1"; C18M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C18P2, false);
            SETTEXTVISIBLE(C18P1, false);
            SETTEXTVISIBLE(C18M1, false);
            SETTEXTVISIBLE(C18M2, false);


            var C19 = IF(B19 >= REF(B19, 1) & B1 >= B20, 2, IF(B19 >= REF(B19, 1) & B1 < B20, 1, IF(B19 < REF(B19, 1) & B1 >= B20, -1, IF(B19 < REF(B19, 1) & B1 < B20, -2, 0)))); C19.Name = "C19";
            var C19P2 = IF(C19 == 2, B19, double.NaN); C19P2.Name = "C19P2"; C19P2.SetAttrs("ColorGreen,PartLine,Width1");
            var C19M2 = IF(C19 == -2, B19, double.NaN); C19M2.Name = "C19M2"; C19M2.SetAttrs("ColorRed,PartLine,Width1");
            var C19P1 = IF(C19 == 1, B19, double.NaN); C19P1.Name = "C19P1"; C19P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C19M1 = IF(C19 == -1, B19, double.NaN); C19M1.Name = "C19M1"; C19M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            SETTEXTVISIBLE(C19P2, false);
            SETTEXTVISIBLE(C19P1, false);
            SETTEXTVISIBLE(C19M1, false);
            SETTEXTVISIBLE(C19M2, false);


            // Here the line tested and the reference are both B20, yet the comparison with B1 is
            // still the same B1 >= B20 test used in every other code.
            var C20 = IF(B20 >= REF(B20, 1) & B1 >= B20, 2, IF(B20 >= REF(B20, 1) & B1 < B20, 1, IF(B20 < REF(B20, 1) & B1 >= B20, -1, IF(B20 < REF(B20, 1) & B1 < B20, -2, 0)))); C20.Name = "C20";
            // C20's plots use Width3 like C1's, so the first and last lines of the ribbon are
            // drawn heavier than those between them.
            var C20P2 = IF(C20 == 2, B20, double.NaN); C20P2.Name = "C20P2"; C20P2.SetAttrs("ColorGreen,PartLine,Width3");
            var C20M2 = IF(C20 == -2, B20, double.NaN); C20M2.Name = "C20M2"; C20M2.SetAttrs("ColorRed,PartLine,Width3");
            var C20P1 = IF(C20 == 1, B20, double.NaN); C20P1.Name = "C20P1"; C20P1.SetAttrs("ColorDarkGreen,PartLine,Width3");
            var C20M1 = IF(C20 == -1, B20, double.NaN); C20M1.Name = "C20M1"; C20M1.SetAttrs("ColorDarkRed,PartLine,Width3");
            SETTEXTVISIBLE(C20P2, false);
            SETTEXTVISIBLE(C20P1, false);
            SETTEXTVISIBLE(C20M1, false);
            SETTEXTVISIBLE(C20M2, false);
            #endregion

            #region " Color Zones "
            // Each neighbouring pair of lines gets two regions with opposite conditions, B1 >= B2
            // with one brush and B1 < B2 with the other, so on bars with ordered values exactly
            // one region of each pair is active; nineteen pairs give 38 regions.
            var y1 = FILLRGN(B1 >= B2, B1, B2); y1.SetAttrs("Brush#307FFF00");
            var y2 = FILLRGN(B1 < B2, B1, B2); y2.SetAttrs("Brush#20FF0000");
            var y3 = FILLRGN(B2 >= B3, B2, B3); y3.SetAttrs("Brush#307FFF00");
            var y4 = FILLRGN(B2 < B3, B2, B3); y4.SetAttrs("Brush#20FF0000");
            var y5 = FILLRGN(B3 >= B4, B3, B4); y5.SetAttrs("Brush#307FFF00");
            var y6 = FILLRGN(B3 < B4, B3, B4); y6.SetAttrs("Brush#20FF0000");
            var y7 = FILLRGN(B4 >= B5, B4, B5); y7.SetAttrs("Brush#307FFF00");
            var y8 = FILLRGN(B4 < B5, B4, B5); y8.SetAttrs("Brush#20FF0000");
            var y9 = FILLRGN(B5 >= B6, B5, B6); y9.SetAttrs("Brush#307FFF00");
            var y10 = FILLRGN(B5 < B6, B5, B6); y10.SetAttrs("Brush#20FF0000");
            var y11 = FILLRGN(B6 >= B7, B6, B7); y11.SetAttrs("Brush#307FFF00");
            var y12 = FILLRGN(B6 < B7, B6, B7); y12.SetAttrs("Brush#20FF0000");
            var y13 = FILLRGN(B7 >= B8, B7, B8); y13.SetAttrs("Brush#307FFF00");
            var y14 = FILLRGN(B7 < B8, B7, B8); y14.SetAttrs("Brush#20FF0000");
            var y15 = FILLRGN(B8 >= B9, B8, B9); y15.SetAttrs("Brush#307FFF00");
            var y16 = FILLRGN(B8 < B9, B8, B9); y16.SetAttrs("Brush#20FF0000");
            var y17 = FILLRGN(B9 >= B10, B9, B10); y17.SetAttrs("Brush#307FFF00");
            var y18 = FILLRGN(B9 < B10, B9, B10); y18.SetAttrs("Brush#20FF0000");
            var y19 = FILLRGN(B10 >= B11, B10, B11); y19.SetAttrs("Brush#307FFF00");
            var y20 = FILLRGN(B10 < B11, B10, B11); y20.SetAttrs("Brush#20FF0000");
            var y21 = FILLRGN(B11 >= B12, B11, B12); y21.SetAttrs("Brush#307FFF00");
            var y22 = FILLRGN(B11 < B12, B11, B12); y22.SetAttrs("Brush#20FF0000");
            var y23 = FILLRGN(B12 >= B13, B12, B13); y23.SetAttrs("Brush#307FFF00");
            var y24 = FILLRGN(B12 < B13, B12, B13); y24.SetAttrs("Brush#20FF0000");
            var y25 = FILLRGN(B13 >= B14, B13, B14); y25.SetAttrs("Brush#307FFF00");
            var y26 = FILLRGN(B13 < B14, B13, B14); y26.SetAttrs("Brush#20FF0000");
            var y27 = FILLRGN(B14 >= B15, B14, B15); y27.SetAttrs("Brush#307FFF00");
            var y28 = FILLRGN(B14 < B15, B14, B15); y28.SetAttrs("Brush#20FF0000");
            var y29 = FILLRGN(B15 >= B16, B15, B16); y29.SetAttrs("Brush#307FFF00");
            var y30 = FILLRGN(B15 < B16, B15, B16); y30.SetAttrs("Brush#20FF0000");
            var y31 = FILLRGN(B16 >= B17, B16, B17); y31.SetAttrs("Brush#307FFF00");
            var y32 = FILLRGN(B16 < B17, B16, B17); y32.SetAttrs("Brush#20FF0000");
            var y33 = FILLRGN(B17 >= B18, B17, B18); y33.SetAttrs("Brush#307FFF00");
            var y34 = FILLRGN(B17 < B18, B17, B18); y34.SetAttrs("Brush#20FF0000");
            var y35 = FILLRGN(B18 >= B19, B18, B19); y35.SetAttrs("Brush#307FFF00");
            var y36 = FILLRGN(B18 < B19, B18, B19); y36.SetAttrs("Brush#20FF0000");
            // The last pair joins B19 and B20, closing the chain that starts with B1 and B2; B20
            // is never paired directly with B1 here.
            var y37 = FILLRGN(B19 >= B20, B19, B20); y37.SetAttrs("Brush#307FFF00");
            var y38 = FILLRGN(B19 < B20, B19, B20); y38.SetAttrs("Brush#20FF0000");
            // Base carries B20's values under its own name and is the centre that every band below
            // adds to or subtracts from.
            var Base = B20.Clone(); Base.Name = "Base";
            // A is the 10-bar ATR multiplied by 1, so its values equal ATR(10).
            var A = 1 * ATR(10); A.Name = "A";
            // TR averages A over BL + 19 * INC bars, the same period as B20, so the band width is
            // smoothed over the same length as the centre line; with BL and INC at 3 that is 60
            // bars.
            var TR = MA(A, BL + 19 * INC); TR.Name = "TR";
            // Each band is Base plus a fixed multiple of TR; with Base 100 and TR 2, UB4 is 100 +
            // 6.85 * 2 = 113.7 and UB3 is 108.5.
            var UB4 = Base + 6.850000 * TR; UB4.Name = "UB4"; UB4.SetAttrs("colorViolet"); SETTEXTVISIBLE(UB4, false);
            var UB3 = Base + 4.250000 * TR; UB3.Name = "UB3"; UB3.SetAttrs("ColorOrange"); SETTEXTVISIBLE(UB3, false);
            // With the same Base 100 and TR 2, UB2 is 105.236 and UB1 is 103.236, so the upper
            // bands are ordered UB1 < UB2 < UB3 < UB4 whenever TR is positive.
            var UB2 = Base + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("ColorViolet"); SETTEXTVISIBLE(UB2, false);
            var UB1 = Base + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("ColorOrange"); SETTEXTVISIBLE(UB1, false);
            // Cen repeats Base under its own name and is the shared inner edge of rgn1 and rgn5,
            // drawn blue at Width3.
            var Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
            // The lower bands subtract the same multipliers, so each LBk sits as far below Base as
            // UBk sits above; with Base 100 and TR 2, LB1 is 96.764 and LB4 is 86.3.
            var LB1 = Base - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("ColorOrange"); SETTEXTVISIBLE(LB1, false);
            var LB2 = Base - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("ColorViolet"); SETTEXTVISIBLE(LB2, false);
            var LB3 = Base - 4.250000 * TR; LB3.Name = "LB3"; LB3.SetAttrs("ColorOrange"); SETTEXTVISIBLE(LB3, false);
            var LB4 = Base - 6.850000 * TR; LB4.Name = "LB4"; LB4.SetAttrs("ColorViolet"); SETTEXTVISIBLE(LB4, false);
            // The four upper regions each span one gap of the chain Cen, UB1, UB2, UB3, UB4, so
            // they stack without overlap when TR is positive; each passes its first edge as the
            // condition argument, unlike the comparison conditions of the ribbon fills.
            var rgn1 = FILLRGN(Cen, Cen, UB1); rgn1.SetAttrs("ExtendLR,Brush#1598FB98");
            var rgn2 = FILLRGN(UB1, UB1, UB2); rgn2.SetAttrs("ExtendLR,Brush#20FA8072");
            var rgn3 = FILLRGN(UB2, UB2, UB3); rgn3.SetAttrs("ExtendLR,Brush#15EEE8AA");
            var rgn4 = FILLRGN(UB3, UB3, UB4); rgn4.SetAttrs("ExtendLR,Brush#2587CEFA");
            // The lower regions reuse the upper regions' brushes in the same order, so each gap
            // below Base is shaded like its mirror above.
            var rgn5 = FILLRGN(Cen, Cen, LB1); rgn5.SetAttrs("ExtendLR,Brush#1598FB98");
            var rgn6 = FILLRGN(LB1, LB1, LB2); rgn6.SetAttrs("ExtendLR,Brush#20FA8072");
            var rgn7 = FILLRGN(LB2, LB2, LB3); rgn7.SetAttrs("ExtendLR,Brush#15EEE8AA");
            var rgn8 = FILLRGN(LB3, LB3, LB4); rgn8.SetAttrs("ExtendLR,Brush#2587CEFA");
            #endregion

            // The package lists 134 series in a fixed order: the 80 masked plots line by line,
            // then the 38 ribbon fills, then the eight bands from UB4 down to LB4, then the eight
            // band regions; the B and C series, A, TR and Base are not listed.
            return new FormulaPackage(new FormulaData[] {
                C1P2 ,C1M2 ,C1P1 ,C1M1 , C2P2 ,C2M2 ,C2P1 ,C2M1 , C3P2 ,C3M2 ,C3P1 ,C3M1 , C4P2 ,C4M2 ,C4P1 ,C4M1 ,  C5P2 ,C5M2 ,C5P1 ,C5M1 , C6P2 ,C6M2 ,C6P1 ,C6M1 , C7P2 ,C7M2 ,C7P1 ,C7M1 , C8P2 ,C8M2 ,C8P1 ,C8M1 ,  C9P2 ,C9M2 ,C9P1 ,C9M1 , C10P2 ,C10M2 ,C10P1 ,C10M1 , C11P2 ,C11M2 ,C11P1 ,C11M1 , C12P2 ,C12M2 ,C12P1 ,C12M1 ,  C13P2 ,C13M2 ,C13P1 ,C13M1 , C14P2 ,C14M2 ,C14P1 ,C14M1 , C15P2 ,C15M2 ,C15P1 ,C15M1 , C16P2 ,C16M2 ,C16P1 ,C16M1 ,  C17P2 ,C17M2 ,C17P1 ,C17M1 , C18P2 ,C18M2 ,C18P1 ,C18M1 , C19P2 ,C19M2 ,C19P1 ,C19M1 , C20P2 ,C20M2 ,C20P1 ,C20M1 ,
                y1, y2, y3, y4, y5, y6, y7, y8, y9, y10, y11, y12, y13, y14, y15, y16, y17, y18, y19, y20, y21, y22, y23, y24, y25, y26, y27, y28, y29, y30, y31, y32, y33, y34, y35, y36, y37, y38,
                UB4, UB3, UB2, UB1, LB1, LB2, LB3, LB4, rgn1, rgn2, rgn3, rgn4, rgn5, rgn6, rgn7, rgn8
            }, "");
        }

    }
}
