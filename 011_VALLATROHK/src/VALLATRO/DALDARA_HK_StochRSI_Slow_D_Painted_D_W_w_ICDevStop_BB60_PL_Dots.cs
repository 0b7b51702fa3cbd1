/*
 * Builds one chart overlay from price bars in a single Run call. It draws bands around a shifted
 * typical-price average and six stacked zones whose side is set by a ranking score. It also
 * computes short and long stochastics of an RSI and recolours price bars. Each series is built
 * from earlier ones: Tenkan and Kijun feed both the score and the mode 6 thresholds, the score's
 * sign picks the zone levels, and D, DS, WD and WDS drive modes 1 to 4. The numeric fields are the
 * tuning inputs Run reads. The series meant for plotting go out together in one FormulaPackage at
 * the end.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using VALLATRO;

namespace VALLATRO
{
    namespace LANDERA
    {
        /// <summary>
        /// This indicator draws the BBN bands, the Ichimoku ordering zones, the pivot lines and two
        /// stochastics of the RSI, and paints price bars by the mode chosen in DALDARA.
        /// </summary>
        [UserCategory("LANDERA")]
        public class DALDARA_HK_StochRSI_Slow_D_Painted_D_W_w_ICDevStop_BB60_PL_Dots : FormulaBase
        {
            /// <summary>
            /// Period of the typical-price average behind MID, and the window for the population
            /// standard deviation of the close that sets every band's width.
            /// </summary>
            public double BBN;
            /// <summary>
            /// Lookback for Tenkan, the midpoint of the highest high and the lowest low over this
            /// many bars.
            /// </summary>
            public double TENKANPERIOD;
            /// <summary>
            /// Serves four purposes in Run. It is the lookback for Kijun and the number of bars
            /// SenkouA and SenkouB are shifted back. It is also how far ahead Chikou reads.
            /// Doubled, it is the lookback for SenkouB's range. With 26, SenkouB spans 52 bars and
            /// is shifted 26.
            /// </summary>
            public double KIJUNPERIOD;
            /// <summary>
            /// Switch for Chikou: 0 makes every Chikou value NaN, and any other value makes it the
            /// close KIJUNPERIOD bars later.
            /// </summary>
            public double CHIKOU_PLT;
            /// <summary>
            /// Standard-deviation multiplier for the inner bands HL and LL.
            /// </summary>
            public double PZ1;
            /// <summary>
            /// Multiplier for the outer bands HL2 and LL2. Its allowed range overlaps PZ1's, so
            /// with PZ1 at 3 and PZ2 at 2 the HL2 line lies inside HL.
            /// </summary>
            public double PZ2;
            /// <summary>
            /// RSI period for A, the input of the short stochastic K.
            /// </summary>
            public double RSN;
            /// <summary>
            /// First smoothing length, shared by both stochastics: it turns K into D and WK into
            /// WD.
            /// </summary>
            public double N1;
            /// <summary>
            /// Second smoothing length, also shared: it turns D into DS and WD into WDS.
            /// </summary>
            public double N2;
            /// <summary>
            /// Lookback for the highest and lowest A used to scale K into 0 through 100.
            /// </summary>
            public double LB;
            /// <summary>
            /// Lookback for the highest and lowest WA used to scale WK, allowed up to 500 bars.
            /// </summary>
            public double WLB;
            /// <summary>
            /// RSI period for WA, the input of the long stochastic, allowed up to 500.
            /// </summary>
            public double WRSN;
            /// <summary>
            /// Compared with == against the whole numbers 1 to 6 in the AA conditions. Any value
            /// that matches none of them, such as 0, leaves every AA series NaN.
            /// </summary>
            public double DALDARA;

            /// <summary>
            /// Each AddParam gives a name, a default, a minimum and a maximum. DALDARA accepts 0 to 6,
            /// where 1 to 6 select a painting mode.
            /// </summary>
            public DALDARA_HK_StochRSI_Slow_D_Painted_D_W_w_ICDevStop_BB60_PL_Dots()
            {
                // The defaults give 60-bar bands at one and two deviations and a 9 and 26 bar
                // Ichimoku set. They also give a 10-bar RSI scaled over 10 bars with two 3-bar
                // smoothings, a 50-bar long stochastic, and painting mode 1.
                AddParam("BBN", "60", "10", "100", "", FormulaParamType.General);
                AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.General);
                AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.General);
                AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.General);
                // Pz1 and Pz2 are the only parameters with fractional bounds; the others are
                // whole-number counts or switches.
                AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.General);
                AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.General);
                AddParam("RSN", "10", "0", "100", "", FormulaParamType.General);
                AddParam("N1", "3", "0", "100", "", FormulaParamType.General);
                AddParam("N2", "3", "0", "100", "", FormulaParamType.General);
                AddParam("LB", "10", "0", "100", "", FormulaParamType.General);
                AddParam("WLB", "50", "0", "500", "", FormulaParamType.General);
                AddParam("WRSN", "50", "0", "500", "", FormulaParamType.General);
                AddParam("DALDARA", "1", "0", "6", "", FormulaParamType.General);
            }

            /// <summary>
            /// Works as one straight run of statements. Each local series is built from those
            /// declared above it, so a block cannot be moved below a line that reads it.
            /// </summary>
            public override FormulaPackage Run(IDataProvider DP)
            {
                // Set before the first series is computed, so every price read below happens after
                // this assignment.
                DataProvider = DP;

                /* Bollingo */
                var MID = REF(MA((H + L + C) / 3, BBN), 1);
                MID.Name = "MID";
                MID.SetAttrs("Width3,ColorBlue");
                // The deviation is taken from CLOSE over BBN bars and is not shifted, unlike MID.
                // Example: MID 100 and STDP 2 give HL 102 and LL 98 with PZ1 1, and HL2 104 and
                // LL2 96 with PZ2 2.
                var HL = MID + PZ1 * STDP(CLOSE, BBN);
                HL.Name = "HL";
                HL.SetAttrs("Width2,ColorBlack");
                var LL = MID - PZ1 * STDP(CLOSE, BBN);
                LL.Name = "LL";
                LL.SetAttrs("Width2,ColorBlack");
                var HL2 = MID + PZ2 * STDP(CLOSE, BBN);
                HL2.Name = "HL2";
                HL2.SetAttrs("Width2,ColorBlack");
                var LL2 = MID - PZ2 * STDP(CLOSE, BBN);
                LL2.Name = "LL2";
                LL2.SetAttrs("Width2,ColorBlack");

                // Turns off the value text of the five band lines; the lines themselves are still
                // in the returned list.
                SETTEXTVISIBLE(MID, false);
                SETTEXTVISIBLE(HL, false);
                SETTEXTVISIBLE(LL, false);
                SETTEXTVISIBLE(HL2, false);
                SETTEXTVISIBLE(LL2, false);

                /* Ichimoku Chart */
                var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
                Tenkan.Name = "Tenkan";
                Tenkan.SetAttrs("ColorCyan");

                var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
                Kijun.Name = "Kijun";
                Kijun.SetAttrs("ColorMagenta");

                // A negative REF shift reads forward, so on bar t Chikou is the close of bar t +
                // KIJUNPERIOD whenever CHIKOU_PLT is not 0.
                var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
                Chikou.Name = "Chikou";
                Chikou.SetAttrs("ColorBlack");

                // Shifted KIJUNPERIOD bars back, so bar t shows the average of Tenkan and Kijun
                // from bar t - KIJUNPERIOD.
                var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
                SenkouA.Name = "SenkouA";
                SenkouA.SetAttrs("colorBlue");

                // Midpoint of the range over twice KIJUNPERIOD bars, shifted back by KIJUNPERIOD
                // as SenkouA is.
                var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
                SenkouB.Name = "SenkouB";
                SenkouB.SetAttrs("Colorred");

                // MnTK and MxTK bound the gap between Tenkan and Kijun, and they are the
                // thresholds for DALDARA mode 6.
                var MnTK = MIN(Tenkan, Kijun);
                MnTK.Name = "MnTK";

                var MxTK = MAX(Tenkan, Kijun);
                MxTK.Name = "MxTK";

                // BLTK and BRTK are complements, and a bar where Tenkan equals Kijun falls in
                // BLTK.
                var BLTK = Tenkan >= Kijun;
                BLTK.Name = "BLTK";

                var BRTK = Tenkan < Kijun;
                BRTK.Name = "BRTK";

                // SMA1 to SMA5 stand for the close, Tenkan, Kijun, SenkouA and SenkouB, and the
                // tests below rank them against one another.
                var SMA1 = CLOSE;
                SMA1.Name = "SMA1";

                var SMA2 = Tenkan.Clone();
                SMA2.Name = "SMA2";
                var SMA3 = Kijun.Clone();
                SMA3.Name = "SMA3";
                var SMA4 = SenkouA.Clone();
                SMA4.Name = "SMA4";
                var SMA5 = SenkouB.Clone();
                SMA5.Name = "SMA5";

                // Each Con test checks one full order of the five series with strict > and yields
                // its score or 0; each P or M sum gathers the tests for one score. A tie between
                // any two series fails every test. Example: close 105, Tenkan 104, Kijun 103,
                // SenkouA 102, SenkouB 101 matches only this test, so Total is 10.
                var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
                P10.Name = "P10";
                var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
                Con9A.Name = "Con9A";
                var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
                Con9B.Name = "Con9B";
                var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
                Con9C.Name = "Con9C";
                var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
                Con9D.Name = "Con9D";
                // Each of the four 9-point orders differs from the 10-point order by one swap of
                // neighbouring series.
                var P9 = Con9A + Con9B + Con9C + Con9D;
                P9.Name = "P9";
                var Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
                Con8A.Name = "Con8A";
                var Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
                Con8B.Name = "Con8B";
                var Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
                Con8C.Name = "Con8C";
                var P8 = Con8A + Con8B + Con8C;
                P8.Name = "P8";
                var Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
                Con7A.Name = "Con7A";
                var Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
                Con7B.Name = "Con7B";
                var Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
                Con7C.Name = "Con7C";
                var Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
                Con7D.Name = "Con7D";
                var Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
                Con7E.Name = "Con7E";
                var Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
                Con7F.Name = "Con7F";
                var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
                P7.Name = "P7";
                var Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
                Con6A.Name = "Con6A";
                var Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
                Con6B.Name = "Con6B";
                var Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
                Con6C.Name = "Con6C";
                var Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
                Con6D.Name = "Con6D";
                var Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
                Con6E.Name = "Con6E";
                var Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
                Con6F.Name = "Con6F";
                var Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
                Con6G.Name = "Con6G";
                var P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
                P6.Name = "P6";
                var Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
                Con5A.Name = "Con5A";
                var Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
                Con5B.Name = "Con5B";
                var Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
                Con5C.Name = "Con5C";
                var Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
                Con5D.Name = "Con5D";
                var Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
                Con5E.Name = "Con5E";
                var Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
                Con5F.Name = "Con5F";
                var P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
                P5.Name = "P5";
                var Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
                Con4A.Name = "Con4A";
                var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
                Con4B.Name = "Con4B";
                var Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
                Con4C.Name = "Con4C";
                var Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
                Con4D.Name = "Con4D";
                var P4 = Con4A + Con4B + Con4C + Con4D;
                P4.Name = "P4";
                var Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
                Con3A.Name = "Con3A";
                var Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
                Con3B.Name = "Con3B";
                var Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
                Con3C.Name = "Con3C";
                var Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
                Con3D.Name = "Con3D";
                var Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
                Con3E.Name = "Con3E";
                var Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
                Con3F.Name = "Con3F";
                var Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
                Con3G.Name = "Con3G";
                var Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
                Con3H.Name = "Con3H";
                var Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
                Con3I.Name = "Con3I";
                var Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
                Con3J.Name = "Con3J";
                // The positive groups hold 1, 4, 3, 6, 7, 6, 4, 10, 6 and 10 tests for scores 10
                // down to 1, and M1 to M10 hold the same sizes in mirror order.
                var P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
                P3.Name = "P3";
                var Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
                Con2A.Name = "Con2A";
                var Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
                Con2B.Name = "Con2B";
                var Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
                Con2C.Name = "Con2C";
                var Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
                Con2D.Name = "Con2D";
                var Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
                Con2E.Name = "Con2E";
                var Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
                Con2F.Name = "Con2F";
                var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
                P2.Name = "P2";
                var Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
                Con1A.Name = "Con1A";
                var Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
                Con1B.Name = "Con1B";
                var Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
                Con1C.Name = "Con1C";
                var Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
                Con1D.Name = "Con1D";
                var Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
                Con1E.Name = "Con1E";
                var Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
                Con1F.Name = "Con1F";
                var Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
                Con1G.Name = "Con1G";
                var Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
                Con1H.Name = "Con1H";
                var Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
                Con1I.Name = "Con1I";
                var Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
                Con1J.Name = "Con1J";
                var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
                P1.Name = "P1";
                // Negative scores work the same way, for orders in which SenkouA and SenkouB rise
                // toward the top and the close falls toward the bottom.
                var ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
                ConM1A.Name = "ConM1A";
                var ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
                ConM1B.Name = "ConM1B";
                var ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
                ConM1C.Name = "ConM1C";
                var ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
                ConM1D.Name = "ConM1D";
                var ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
                ConM1E.Name = "ConM1E";
                var ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
                ConM1F.Name = "ConM1F";
                var ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
                ConM1G.Name = "ConM1G";
                var ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
                ConM1H.Name = "ConM1H";
                var ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
                ConM1I.Name = "ConM1I";
                var ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
                ConM1J.Name = "ConM1J";
                var M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
                M1.Name = "M1";
                var ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
                ConM2A.Name = "ConM2A";
                var ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
                ConM2B.Name = "ConM2B";
                var ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
                ConM2C.Name = "ConM2C";
                var ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
                ConM2D.Name = "ConM2D";
                var ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
                ConM2E.Name = "ConM2E";
                var ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
                ConM2F.Name = "ConM2F";
                var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
                M2.Name = "M2";
                var ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
                ConM3A.Name = "ConM3A";
                var ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
                ConM3B.Name = "ConM3B";
                var ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
                ConM3C.Name = "ConM3C";
                var ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
                ConM3D.Name = "ConM3D";
                var ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
                ConM3E.Name = "ConM3E";
                var ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
                ConM3F.Name = "ConM3F";
                var ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
                ConM3G.Name = "ConM3G";
                var ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
                ConM3H.Name = "ConM3H";
                var ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
                ConM3I.Name = "ConM3I";
                var ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
                ConM3J.Name = "ConM3J";
                var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
                M3.Name = "M3";
                var ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
                ConM4A.Name = "ConM4A";
                var ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
                ConM4B.Name = "ConM4B";
                var ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
                ConM4C.Name = "ConM4C";
                var ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
                ConM4D.Name = "ConM4D";
                var M4 = ConM4A + ConM4B + ConM4C + ConM4D;
                M4.Name = "M4";
                var ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
                ConM5A.Name = "ConM5A";
                var ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
                ConM5B.Name = "ConM5B";
                var ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
                ConM5C.Name = "ConM5C";
                var ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
                ConM5D.Name = "ConM5D";
                var ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
                ConM5E.Name = "ConM5E";
                var ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
                ConM5F.Name = "ConM5F";
                var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
                M5.Name = "M5";
                var ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
                ConM6A.Name = "ConM6A";
                var ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
                ConM6B.Name = "ConM6B";
                var ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
                ConM6C.Name = "ConM6C";
                var ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
                ConM6D.Name = "ConM6D";
                var ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
                ConM6E.Name = "ConM6E";
                var ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
                ConM6F.Name = "ConM6F";
                var ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
                ConM6G.Name = "ConM6G";
                var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
                M6.Name = "M6";
                var ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
                ConM7A.Name = "ConM7A";
                var ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
                ConM7B.Name = "ConM7B";
                var ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
                ConM7C.Name = "ConM7C";
                var ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
                ConM7D.Name = "ConM7D";
                var ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
                ConM7E.Name = "ConM7E";
                var ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
                ConM7F.Name = "ConM7F";
                var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
                M7.Name = "M7";
                var ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
                ConM8A.Name = "ConM8A";
                var ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
                ConM8B.Name = "ConM8B";
                var ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
                ConM8C.Name = "ConM8C";
                var M8 = ConM8A + ConM8B + ConM8C;
                M8.Name = "M8";
                var ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
                ConM9A.Name = "ConM9A";
                var ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
                ConM9B.Name = "ConM9B";
                var ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
                ConM9C.Name = "ConM9C";
                var ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
                ConM9D.Name = "ConM9D";
                var M9 = ConM9A + ConM9B + ConM9C + ConM9D;
                M9.Name = "M9";
                // M10 is the exact reverse of P10's order: SenkouB above SenkouA above Kijun above
                // Tenkan above the close.
                var M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
                M10.Name = "M10";

                // Sums every score series. A bar whose order no test lists, or whose series tie,
                // gets 0. Only the sign of Total is read below, to choose the zone levels.
                var Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
                Total.Name = "Total";
                Total.SetAttrs("Width2,ColorBlack");
                // Total as of the previous bar.
                var RT = REF(Total, 1);
                RT.Name = "RT";
                RT.SetAttrs("width2,ColorBlue");

                /* StochVaule */
                var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
                var SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";
                // BLV7 to BLV1 take the 20-bar highest of the high less AVTR, offset by -3 to +3
                // SD. BrV7 to BrV1 take the 20-bar lowest of the low plus AVTR, offset by +3 to -3
                // SD. Example on one bar: H 100, AVTR 4 and SD 1 give 93 to 99 for BLV7 through
                // BLV1 before the 20-bar highest is taken.
                var BLV7 = HHV(H - AVTR - 3 * SD, 20); BLV7.Name = "BLV7";
                var BrV7 = LLV(L + AVTR + 3 * SD, 20); BrV7.Name = "BrV7";
                var BLV6 = HHV(H - AVTR - 2 * SD, 20); BLV6.Name = "BLV6";
                var BrV6 = LLV(L + AVTR + 2 * SD, 20); BrV6.Name = "BrV6";
                var BLV5 = HHV(H - AVTR - SD, 20); BLV5.Name = "BLV5";
                var BrV5 = LLV(L + AVTR + SD, 20); BrV5.Name = "BrV5";
                // BLV4 and BrV4 carry no SD offset. Since SD is not negative, each BLV level is at
                // least the one after it in the list, and each BrV level at most the one after it,
                // so the fills below lie between ordered lines.
                var BLV4 = HHV(H - AVTR, 20); BLV4.Name = "BLV4";
                var BrV4 = LLV(L + AVTR, 20); BrV4.Name = "BrV4";
                var BLV3 = HHV(H - AVTR + SD, 20); BLV3.Name = "BLV3";
                var BrV3 = LLV(L + AVTR - SD, 20); BrV3.Name = "BrV3";
                var BLV2 = HHV(H - AVTR + 2 * SD, 20); BLV2.Name = "BLV2";
                var BrV2 = LLV(L + AVTR - 2 * SD, 20); BrV2.Name = "BrV2";
                var BLV1 = HHV(H - AVTR + 3 * SD, 20); BLV1.Name = "BLV1";
                var BrV1 = LLV(L + AVTR - 3 * SD, 20); BrV1.Name = "BrV1";

                // A Total of 0 or above picks the BLV set and a Total below 0 picks BrV. Bars with
                // tied series or an unlisted order, both scoring 0, therefore use the BLV levels.
                var Val7 = IF(Total >= 0, BLV7, BrV7); Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");
                var Val6 = IF(Total >= 0, BLV6, BrV6); Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
                var Val5 = IF(Total >= 0, BLV5, BrV5); Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");
                var Val4 = IF(Total >= 0, BLV4, BrV4); Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");
                var Val3 = IF(Total >= 0, BLV3, BrV3); Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");
                var Val2 = IF(Total >= 0, BLV2, BrV2); Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");
                var Val1 = IF(Total >= 0, BLV1, BrV1); Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");
                // A constant condition of 1 fills between each neighbouring pair of Val lines on
                // every bar, giving six stacked zones.
                var BG1 = FILLRGN(1, Val1, Val2); BG1.SetAttrs("Brush#45FFD700");
                var BG2 = FILLRGN(1, Val2, Val3); BG2.SetAttrs("Brush#55ADFF2F");
                var BG3 = FILLRGN(1, Val3, Val4); BG3.SetAttrs("Brush#35008000");
                var BG4 = FILLRGN(1, Val4, Val5); BG4.SetAttrs("Brush#30FF0000");
                var BG5 = FILLRGN(1, Val5, Val6); BG5.SetAttrs("Brush#2000FFFF");
                var BG6 = FILLRGN(1, Val6, Val7); BG6.SetAttrs("Brush#30D3D3D3");

                // Hides the value text of the seven level lines.
                SETTEXTVISIBLE(Val7, false);
                SETTEXTVISIBLE(Val6, false);
                SETTEXTVISIBLE(Val5, false);
                SETTEXTVISIBLE(Val4, false);
                SETTEXTVISIBLE(Val3, false);
                SETTEXTVISIBLE(Val2, false);
                SETTEXTVISIBLE(Val1, false);

                // DD is the 3-bar typical-price average shifted one bar back, and DD1 is DD one
                // more bar back. On bar t they cover bars t - 3 to t - 1 and t - 4 to t - 2.
                var DD = REF(MA((H + L + C) / 3, 3), 1);
                DD.Name = "DD";
                DD.SetAttrs("Width2,ColorDarkGreen");
                var DD1 = REF(DD, 1);
                DD1.Name = "DD1";
                DD1.SetAttrs("Width2,ColorDarkGreen");

                // A 15-bar typical-price average, also shifted one bar back. It is plotted, but no
                // painting mode reads it.
                var PLWD = REF(MA((H + L + C) / 3, 15), 1);
                PLWD.Name = "WD";
                PLWD.SetAttrs("Width3,ColorRed");

                // PLmx and PLmn are the upper and lower of DD and DD1 on each bar, and they are
                // the thresholds for DALDARA mode 5.
                var PLmx = MAX(DD, DD1);
                PLmx.Name = "PLmx";
                var PLmn = MIN(DD, DD1);
                PLmn.Name = "PLmn";

                SETTEXTVISIBLE(DD, false);
                SETTEXTVISIBLE(DD1, false);
                SETTEXTVISIBLE(PLWD, false);

                // Each fill shows only on bars where its condition holds. Bars where DD rises
                // above DD1 take the first brush and bars where it falls take the second. Bars
                // where DD equals DD1 take neither.
                var BGRDD1 = FILLRGN(DD > DD1, DD, DD1);
                BGRDD1.SetAttrs("Brush#5000FF00");
                var BGRDD2 = FILLRGN(DD < DD1, DD, DD1);
                BGRDD2.SetAttrs("Brush#80008000");

                /* RSI */
                var A = RSI((O + C) / 2, RSN); A.Name = "A";
                // Scales A within its LB-bar range to 0 through 100. Example: A of 60 with a 40
                // low and an 80 high gives K 50. When A stays flat over LB bars, the denominator
                // is zero.
                var K = ((A - LLV(A, LB)) / (HHV(A, LB) - LLV(A, LB))) * 100; K.Name = "K";
                // D smooths K over N1 bars and DS smooths D over N2 bars. D against DS, and D
                // against 50, drive DALDARA modes 1 and 2.
                var D = MA(K, N1); D.Name = "D"; D.SetAttrs("Width2,ColorGreen");
                var DS = MA(D, N2); DS.Name = "DS"; DS.SetAttrs("Width2,ColorBlack");

                // Builds the same stochastic as A and K, with WRSN and WLB in place of RSN and LB.
                var WA = RSI((O + C) / 2, WRSN); WA.Name = "WA";
                var WK = ((WA - LLV(WA, WLB)) / (HHV(WA, WLB) - LLV(WA, WLB))) * 100; WK.Name = "WK";
                // WD holds this smoothed long stochastic, apart from the typical-price average
                // above, and the returned list holds each of them once. N1 and N2 are shared with
                // the short stochastic.
                var WD = MA(WK, N1); WD.Name = "WD"; WD.SetAttrs("Width2,ColorBlue");
                var WDS = MA(WD, N2); WDS.Name = "WDS"; WDS.SetAttrs("Width2,ColorRed");

                /* DALDARA */
                var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
                var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

                // DALDARA picks one painting mode, and every AA line for the other modes is NaN, so
                // each bar is painted by only the chosen mode's lines. DALDARA 0 paints no bars. In
                // this mode, red marks D below DS and blue marks D at or above DS, so a tie is
                // blue.
                var AA1 = IF(DALDARA == 1 & D < DS & Closeup, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
                // In every mode, the Closeup line takes a white brush and the CloseDn line takes a
                // brush in its own line colour, so the two kinds of bar stay apart within one
                // colour.
                var AA2 = IF(DALDARA == 1 & D < DS & CloseDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
                var AA3 = IF(DALDARA == 1 & D >= DS & Closeup, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                var AA4 = IF(DALDARA == 1 & D >= DS & CloseDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

                //////////////////OBOS/////////////////////////////////////////////////////////////////
                var AA5 = IF(DALDARA == 2 & D < 50 & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
                var AA6 = IF(DALDARA == 2 & D < 50 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
                var AA7 = IF(DALDARA == 2 & D >= 50 & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                var AA8 = IF(DALDARA == 2 & D >= 50 & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

                /////// WEEKLY ///////////////
                var AA9 = IF(DALDARA == 3 & WD < WDS & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
                var AA10 = IF(DALDARA == 3 & WD < WDS & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
                var AA11 = IF(DALDARA == 3 & WD >= WDS & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                var AA12 = IF(DALDARA == 3 & WD >= WDS & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
                //---------OBOS-------------------------------------------
                var AA13 = IF(DALDARA == 4 & WD < 50 & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
                var AA14 = IF(DALDARA == 4 & WD < 50 & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
                var AA15 = IF(DALDARA == 4 & WD >= 50 & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                var AA16 = IF(DALDARA == 4 & WD >= 50 & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

                //////LANDERA////////////////////////////////////////////////////////////////////////////
                var AA17 = IF(DALDARA == 5 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
                var AA18 = IF(DALDARA == 5 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
                var AA19 = IF(DALDARA == 5 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                var AA20 = IF(DALDARA == 5 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
                var AA21 = IF(DALDARA == 5 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA21.Name = "AA21"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
                var AA22 = IF(DALDARA == 5 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA22.Name = "AA22"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

                // Mode 6 applies the same three-way split against MnTK and MxTK. A close exactly
                // on MnTK, below MxTK, is gold.
                var AA23 = IF(DALDARA == 6 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA23.Name = "AA23"; AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
                var AA24 = IF(DALDARA == 6 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA24.Name = "AA24"; AA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
                var AA25 = IF(DALDARA == 6 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA25.Name = "AA25"; AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                var AA26 = IF(DALDARA == 6 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA26.Name = "AA26"; AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
                var AA27 = IF(DALDARA == 6 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA27.Name = "AA27"; AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
                var AA28 = IF(DALDARA == 6 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA28.Name = "AA28"; AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

                // Hides the value text of all 28 painting lines, which would otherwise carry bar
                // values.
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
                SETTEXTVISIBLE(AA25, false);
                SETTEXTVISIBLE(AA26, false);
                SETTEXTVISIBLE(AA27, false);
                SETTEXTVISIBLE(AA28, false);

                // Tenkan, Kijun, Total, MnTK, MxTK, PLmx and PLmn are not in this list. They shape
                // the output only through the Val lines and the mode 5 and 6 bars.
                return new FormulaPackage(new FormulaData[]
                {
                    // Plot Output
                    MID, HL, LL, HL2, LL2,
                    Val7, Val6, Val5, Val4, Val3, Val2, Val1, BG1, BG2, BG3, BG4, BG5, BG6,
                    DD, DD1, PLWD,
                    BGRDD1, BGRDD2,
                    D, DS, WD, WDS,
                    AA1, AA2, AA3, AA4,
                    AA5, AA6, AA7, AA8,
                    AA9, AA10, AA11, AA12,
                    AA13, AA14, AA15, AA16,
                    AA17, AA18, AA19, AA20, AA21, AA22,
                    AA23, AA24, AA25, AA26, AA27, AA28
                }, "");
            }
            /// <summary>
            /// Short name the indicator reports to the host.
            /// </summary>
            public override string LongName { get { return "Bands"; } }
            public override string Description { get { return ""; } }
        }
    }
}
