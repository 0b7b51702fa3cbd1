/*
 * Draws a price overlay for a candle chart. It has two high, close and low exponential
 * moving-average channels: a short one over L1 bars and a long one over L2 bars. Around the long
 * channel it adds three tiers of bands built from a smoothed, scaled ATR. Each bar is classed as
 * above, inside or below a channel, and as an up or down close. Run uses DALDARA to turn that
 * class into exactly one coloured candle series, or none. All series, fills and candle sets are
 * built in one pass and returned together in a single FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula shown under the "HK" category; its only state is the three parameter fields read by
    /// Run.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_Raghee_Horner_Grab_Candles_Dual_w_ATR_Bands : FormulaBase
    {
        /// <summary>
        /// Lookback for the short channel (HB, CB, LB); registered with default 8 and range 0 to
        /// 100.
        /// </summary>
        public double L1;

        /// <summary>
        /// Lookback for the long channel (HBb, CBb, LBb) and for the ATR smoothing; registered with
        /// default 64 and range 0 to 100.
        /// </summary>
        public double L2;

        /// <summary>
        /// Candle scheme selector; Run compares it with 1, 2 and 3 only.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the three parameters with the base class, each with name, default, minimum and
        /// maximum as strings and each typed as LOOKBACK.
        /// </summary>
        public DALDARA_HK_Raghee_Horner_Grab_Candles_Dual_w_ATR_Bands()
        {
            if (true)
            {
                // register the properties with the base class for display and data entry
                this.AddParam(
                    "L1",     //parameter name
                    "8",      //default value
                    "0",      //minimum value
                    "100",      //maximum value
                    "",
                    FormulaParamType.LOOKBACK
                );

                this.AddParam(
                    "L2",     //parameter name
                    "64",      //default value
                    "0",      //minimum value
                    "100",      //maximum value
                    "",
                    FormulaParamType.LOOKBACK
                );


                // DALDARA picks the candle scheme: 1 colours by the short channel, 2 by the long
                // channel, and 3 by both combined. At 0, no AA series is ever drawn, and the chart
                // shows only the lines and bands.
                this.AddParam(
                   "DALDARA",     //parameter name
                   "1",      //default value
                   "0",      //minimum value
                    "3",      //maximum value
                   "",
                   FormulaParamType.LOOKBACK
               );


            }
        }

        /// <summary>
        /// Builds every plotted series from the provider's price data and returns them in one
        /// package; the candle series depend on the channels, so the channels are built first.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is built, so the HIGH, CLOSE and LOW calls below read from
            // this provider.
            this.DataProvider = DP;


            // Short channel: EMAs of high, close and low over L1, drawn two pixels wide.
            FormulaData HB_1_8 = EMA(HIGH, L1);
            HB_1_8.Name = "HB";
            HB_1_8.SetAttrs("width2,ColorGreen");

            FormulaData CB_1_8 = EMA(CLOSE, L1);
            CB_1_8.Name = "CB";
            CB_1_8.SetAttrs("width2,ColorBlue");

            FormulaData LB_1_8 = EMA(LOW, L1);
            LB_1_8.Name = "LB";
            LB_1_8.SetAttrs("width2,ColorRed");

            // Long channel: the same three EMAs over L2, drawn three pixels wide to set it apart
            // from the short one.
            FormulaData HBb_64 = EMA(HIGH, L2);
            HBb_64.Name = "HBb";
            HBb_64.SetAttrs("width3,ColorGreen");

            FormulaData CBb_64 = EMA(CLOSE, L2);
            CBb_64.Name = "CBb";
            CBb_64.SetAttrs("width3,ColorBlue");

            FormulaData LBb_64 = EMA(LOW, L2);
            LBb_64.Name = "LBb";
            LBb_64.SetAttrs("width3,ColorRed");

            // The first fill spans the short channel between its high and low EMAs, and the second
            // spans the long channel; the names do not match what is filled.
            FormulaData RGN_8_64_BULL = FILLRGN(1, HB_1_8, LB_1_8);
            RGN_8_64_BULL.SetAttrs("Brush#20008000");

            FormulaData RGN_8_64_BEAR = FILLRGN(1, HBb_64, LBb_64);
            RGN_8_64_BEAR.SetAttrs("Brush#20800000");

            //   *** Begin ATR Bands ***

            FormulaData ATR_1_30 = 1.30 * ATR(10);
            // Ten-bar ATR scaled by 1.30; it is kept only as an input to the band width and is not
            // returned.
            ATR_1_30.Name = "A";

            // The scaled ATR is averaged over L2, so the band width is smoothed over the same span
            // as the long channel.
            FormulaData MA_ATR = MA(ATR_1_30, L2);
            MA_ATR.Name = "TR";

            // Upper bands sit above the long high EMA at 1.618, 2.618 and 4.25 times the smoothed
            // ATR; e.g. HBb 100 and TR 2.0 give UB1 103.236, UB2 105.236, UB3 108.5.
            FormulaData UB3 = HBb_64 + 4.25 * MA_ATR;
            UB3.Name = "UB3";
            UB3.SetAttrs("ColorOrange");
            SETTEXTVISIBLE(UB3, false);

            FormulaData UB2 = HBb_64 + 2.618 * MA_ATR;
            UB2.Name = "UB2";
            UB2.SetAttrs("ColorViolet");
            SETTEXTVISIBLE(UB2, false);

            FormulaData UB1 = HBb_64 + 1.618 * MA_ATR;
            UB1.Name = "UB1";
            UB1.SetAttrs("ColorOrange");
            SETTEXTVISIBLE(UB1, false);

            // Lower bands mirror the upper ones but hang below the long low EMA, not the close
            // EMA; e.g. LBb 95 and TR 2.0 give LB1 91.764, LB2 89.764, LB3 86.5.
            FormulaData LB1 = LBb_64 - 1.618 * MA_ATR;
            LB1.Name = "LB1";
            LB1.SetAttrs("ColorOrange");
            SETTEXTVISIBLE(LB1, false);

            FormulaData LB2 = LBb_64 - 2.618 * MA_ATR;
            LB2.Name = "LB2";
            LB2.SetAttrs("ColorViolet");
            SETTEXTVISIBLE(LB2, false);

            FormulaData LB3 = LBb_64 - 4.25 * MA_ATR;
            LB3.Name = "LB3";
            LB3.SetAttrs("ColorOrange");
            SETTEXTVISIBLE(LB3, false);

            // Fills the gaps between neighbouring levels, from the channel edge out to tier 1,
            // tier 1 to 2, and 2 to 3, with the same three brushes on both sides.
            FormulaData RGNa_T0_U1 = FILLRGN(1, HBb_64, UB1);
            RGNa_T0_U1.SetAttrs("Brush#3098FB98");

            FormulaData RGNb_U1_U2 = FILLRGN(1, UB1, UB2);
            RGNb_U1_U2.SetAttrs("Brush#30FA8072");

            FormulaData RGNc_U2_U3 = FILLRGN(1, UB2, UB3);
            RGNc_U2_U3.SetAttrs("Brush#30EEE8AA");

            FormulaData RGNa_TO_L1 = FILLRGN(1, LBb_64, LB1);
            RGNa_TO_L1.SetAttrs("Brush#3098FB98");

            FormulaData RGNb_L1_L2 = FILLRGN(1, LB1, LB2);
            RGNb_L1_L2.SetAttrs("Brush#30FA8072");

            FormulaData RGNc_L2_L3 = FILLRGN(1, LB2, LB3);
            RGNc_L2_L3.SetAttrs("Brush#30EEE8AA");


            // Uses >=, so a bar whose close equals the prior close counts as an up close; with the
            // strict < below, each bar with a prior close falls in exactly one of the two.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";

            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";



            // Short-channel state: 1 when the close is above the high EMA, -1 when below the low
            // EMA, else 0. The upper test runs first, so it takes priority.
            FormulaData Sys1 = IF((CLOSE > HB_1_8), 1, IF((CLOSE < LB_1_8), -1, 0));
            Sys1.Name = "Sys1";

            // Long-channel state, computed the same way against HBb and LBb.
            FormulaData Sys2 = IF((CLOSE > HBb_64), 1, IF((CLOSE < LBb_64), -1, 0));
            Sys2.Name = "Sys2";



            // Each AA series returns the bar (STOCK) where its test holds and NaN elsewhere, so a
            // bar is drawn only by the series whose test matches. Mode 1 keys on Sys1 alone:
            // DarkRed below, Blue above, Gold inside.
            FormulaData AA1 = IF((DALDARA == 1 & Sys1 == -1 & Closeup), STOCK, double.NaN);
            AA1.Name = "AA1";
            // Up-close candles use a white brush with a coloured outline and down-close candles
            // are filled with the outline colour, so within each colour the hollow ones are up
            // bars.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA2 = IF((DALDARA == 1 & Sys1 == -1 & CloseDn), STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA3 = IF((DALDARA == 1 & Sys1 == 1 & Closeup), STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF((DALDARA == 1 & Sys1 == 1 & CloseDn), STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA5 = IF((DALDARA == 1 & Sys1 == 0 & Closeup), STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA6 = IF((DALDARA == 1 & Sys1 == 0 & CloseDn), STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");




            // Mode 2 repeats the mode 1 palette and up/down styling, but keys on the long-channel
            // state Sys2.
            FormulaData AA7 = IF((DALDARA == 2 & Sys2 == -1 & Closeup), STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA8 = IF((DALDARA == 2 & Sys2 == -1 & CloseDn), STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA9 = IF((DALDARA == 2 & Sys2 == 1 & Closeup), STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA10 = IF((DALDARA == 2 & Sys2 == 1 & CloseDn), STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA11 = IF((DALDARA == 2 & Sys2 == 0 & Closeup), STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA12 = IF((DALDARA == 2 & Sys2 == 0 & CloseDn), STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");




            // Mode 3 crosses both states into nine combinations, each split by up or down close.
            // Both above is Navy, both below DarkRed, and both inside Gold.
            FormulaData AA13 = IF((DALDARA == 3 & Sys1 == 1 & Sys2 == 1 & Closeup), STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORNavy");

            FormulaData AA14 = IF((DALDARA == 3 & Sys1 == 1 & Sys2 == 1 & CloseDn), STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHNavy,COLORNavy");

            // Short above with long inside is Blue; short above with long below uses Cyan, the
            // same colour as short inside with long above.
            FormulaData AA15 = IF((DALDARA == 3 & Sys1 == 1 & Sys2 == 0 & Closeup), STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA16 = IF((DALDARA == 3 & Sys1 == 1 & Sys2 == 0 & CloseDn), STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA17 = IF((DALDARA == 3 & Sys1 == 1 & Sys2 == -1 & Closeup), STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORCyan");

            FormulaData AA18 = IF((DALDARA == 3 & Sys1 == 1 & Sys2 == -1 & CloseDn), STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHCyan,COLORCyan");

            FormulaData AA19 = IF((DALDARA == 3 & Sys1 == 0 & Sys2 == 1 & Closeup), STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORCyan");

            FormulaData AA20 = IF((DALDARA == 3 & Sys1 == 0 & Sys2 == 1 & CloseDn), STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHCyan,COLORCyan");

            FormulaData AA21 = IF((DALDARA == 3 & Sys1 == 0 & Sys2 == 0 & Closeup), STOCK, double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA22 = IF((DALDARA == 3 & Sys1 == 0 & Sys2 == 0 & CloseDn), STOCK, double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Short inside with long below uses Magenta, as does short below with long above;
            // short below with long inside is Red.
            FormulaData AA23 = IF((DALDARA == 3 & Sys1 == 0 & Sys2 == -1 & Closeup), STOCK, double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORMagenta");

            FormulaData AA24 = IF((DALDARA == 3 & Sys1 == 0 & Sys2 == -1 & CloseDn), STOCK, double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHMagenta,COLORMagenta");

            FormulaData AA25 = IF((DALDARA == 3 & Sys1 == -1 & Sys2 == 1 & Closeup), STOCK, double.NaN);
            AA25.Name = "AA25";
            AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORMagenta");

            FormulaData AA26 = IF((DALDARA == 3 & Sys1 == -1 & Sys2 == 1 & CloseDn), STOCK, double.NaN);
            AA26.Name = "AA26";
            AA26.SetAttrs("width2,MONOSTOCK,BRUSHMagenta,COLORMagenta");

            FormulaData AA27 = IF((DALDARA == 3 & Sys1 == -1 & Sys2 == 0 & Closeup), STOCK, double.NaN);
            AA27.Name = "AA27";
            AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA28 = IF((DALDARA == 3 & Sys1 == -1 & Sys2 == 0 & CloseDn), STOCK, double.NaN);
            AA28.Name = "AA28";
            AA28.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA29 = IF((DALDARA == 3 & Sys1 == -1 & Sys2 == -1 & Closeup), STOCK, double.NaN);
            AA29.Name = "AA29";
            AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA30 = IF((DALDARA == 3 & Sys1 == -1 & Sys2 == -1 & CloseDn), STOCK, double.NaN);
            AA30.Name = "AA30";
            AA30.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");



            // Turns off the text display for every candle series; these have no effect on which
            // bars are drawn.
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
            SETTEXTVISIBLE(AA29, false);
            SETTEXTVISIBLE(AA30, false);

            // Also turns off the text display for the six channel lines. The bands had theirs
            // turned off where they were built.
            SETTEXTVISIBLE(HB_1_8, false);
            SETTEXTVISIBLE(HBb_64, false);
            SETTEXTVISIBLE(CB_1_8, false);
            SETTEXTVISIBLE(CBb_64, false);
            SETTEXTVISIBLE(LB_1_8, false);
            SETTEXTVISIBLE(LBb_64, false);

            // Intermediates (A, TR, Closeup, CloseDn, Sys1, Sys2) are left out, so they serve only
            // as inputs; the package holds the lines, the fills, the six bands and all thirty
            // candle series.
            return new FormulaPackage(new FormulaData[] {
                HB_1_8,
                CB_1_8,
                LB_1_8,
                HBb_64,
                CBb_64,
                LBb_64,
                RGN_8_64_BULL,
                RGN_8_64_BEAR,
                UB3,
                UB2,
                UB1,
                LB1,
                LB2,
                LB3,
                RGNa_T0_U1,
                RGNb_U1_U2,
                RGNc_U2_U3,
                RGNa_TO_L1,
                RGNb_L1_L2,
                RGNc_L2_L3,
                AA1,

                AA2,
                AA3,
                AA4,
                AA5,
                AA6,

                AA7,
                AA8,
                AA9,
                AA10,
                AA11,
                AA12,

                AA13,
                AA14,
                AA15,
                AA16,
                AA17,
                AA18,
                AA19,
                AA20,
                AA21,
                AA22,
                AA23,
                AA24,
                AA25,
                AA26,
                AA27,
                AA28,
                AA29,
                AA30
            }, "");
        }

        /// <summary>
        /// Name reported for the formula; it returns the fixed text "Price".
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Price";
            }
        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }

    }
}
