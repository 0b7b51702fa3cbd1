/*
 * Draws a price overlay that smooths H, CLOSE and LOW with a two-pole Butterworth filter at a fast
 * length L1 and a slow length L2. It adds three ATR-scaled bands above the slow high line and
 * three below the slow low line, with shaded fills between them. The fast and slow high/low lines
 * also give two trend states, Sys1 and Sys2, that are each +1, -1 or 0. The DALDARA mode, together
 * with one of these states or both and the direction of the close against the previous close,
 * picks which of 30 candle series draws each bar. Run works from a single pass over the provider's
 * series and returns every drawable result in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    [global::JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_Raghee_Horner_Grab_Candles_Buttered_Dual_w_ATR_Bands : FormulaBase
    {
        /// <summary>
        /// Fast smoothing length for HB, CB and LB, so it also sets the channel that Sys1 tests; it
        /// pairs with the "L1" parameter registered in the constructor.
        /// </summary>
        public double L1;
        /// <summary>
        /// Slow smoothing length for HBb, CBb and LBb. It is also the averaging window for the band
        /// width TR, so changing it moves both the slow lines and the band spacing.
        /// </summary>
        public double L2;
        /// <summary>
        /// Run compares it for equality with 1, 2 and 3 only, so any other value enables no candle
        /// set.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the three tunable inputs, each with its default and bounds given as strings.
        /// </summary>
        public DALDARA_HK_Raghee_Horner_Grab_Candles_Buttered_Dual_w_ATR_Bands()
        {
            AddParam("L1", "8", "0", "200", "", FormulaParamType.REGULAR);
            AddParam("L2", "64", "0", "200", "", FormulaParamType.REGULAR);
            // DALDARA picks the candle colouring mode: 1 uses the fast trend, 2 the slow trend, 3 both
            // together, and 0 leaves the candles uncoloured.
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.REGULAR);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first, ahead of every series call in Run that reads bar data.
            this.DataProvider = DP;

            // Fast set: H, CLOSE and LOW each go through the filter at length L1. HB and LB become
            // the fast channel edges that Sys1 tests against, while CB is only drawn.
            FormulaData HB = BUTTERWORTHFILTER_2POLE(H, L1);
            HB.Name = "HB"; HB.SetAttrs("width2,ColorGreen");
            FormulaData CB = BUTTERWORTHFILTER_2POLE(CLOSE, L1);
            CB.Name = "CB"; CB.SetAttrs("width2,ColorBlue");
            FormulaData LB = BUTTERWORTHFILTER_2POLE(LOW, L1);
            LB.Name = "LB"; LB.SetAttrs("width2,ColorRed");

            // Slow set at length L2, drawn wider (width3) than the fast set. HBb and LBb anchor
            // the ATR bands and decide Sys2.
            FormulaData HBb = BUTTERWORTHFILTER_2POLE(H, L2);
            HBb.Name = "HBb"; HBb.SetAttrs("width3,ColorGreen");
            FormulaData CBb = BUTTERWORTHFILTER_2POLE(CLOSE, L2);
            CBb.Name = "CBb"; CBb.SetAttrs("width3,ColorBlue");
            FormulaData LBb = BUTTERWORTHFILTER_2POLE(LOW, L2);
            LBb.Name = "LBb"; LBb.SetAttrs("width3,ColorRed");

            // The band unit TR is ATR(10) scaled by 1.3 and then averaged over L2 bars. For
            // example, if ATR(10) holds at 2.0, A is 2.6 and TR settles at 2.6, giving UB1 = HBb +
            // 4.21, UB2 = HBb + 6.81 and UB3 = HBb + 11.05, with the lower bands mirrored below
            // LBb.
            FormulaData A = 1.3 * ATR(10); A.Name = "A";
            FormulaData TR = MA(A, L2); TR.Name = "TR";
            // While TR is positive, the upper bands stack as HBb < UB1 < UB2 < UB3 and the lower
            // ones as LBb > LB1 > LB2 > LB3. The fills below rely on that order to shade adjacent
            // pairs.
            FormulaData UB3 = HBb + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = HBb + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("ColorViolet");
            SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = HBb + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            FormulaData LB1 = LBb - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = LBb - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("ColorViolet");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = LBb - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("ColorOrange");
            SETTEXTVISIBLE(LB3, false);

            // The constant 1.0 is the fill condition, so each zone is shaded on every bar. The
            // upper and lower zones at the same distance share a brush.
            FormulaData BGU = FILLRGN(1.0, HBb, UB1); BGU.SetAttrs("Brush#3098FB98");
            FormulaData BOU = FILLRGN(1.0, UB1, UB2); BOU.SetAttrs("Brush#30FA8072");
            FormulaData ByU1 = FILLRGN(1.0, UB2, UB3); ByU1.SetAttrs("Brush#30EEE8AA");
            FormulaData BGD = FILLRGN(1.0, LBb, LB1); BGD.SetAttrs("Brush#3098FB98");
            FormulaData BOD = FILLRGN(1.0, LB1, LB2); BOD.SetAttrs("Brush#30FA8072");
            FormulaData BYD1 = FILLRGN(1.0, LB2, LB3); BYD1.SetAttrs("Brush#30EEE8AA");

            // BG shades between the fast high and low lines and BR between the slow ones, so both
            // channels show as translucent areas behind the candles.
            FormulaData BG = FILLRGN(1.0, HB, LB); BG.SetAttrs("Brush#20008000");
            FormulaData BR = FILLRGN(1.0, HBb, LBb); BR.SetAttrs("Brush#20800000");

            // Closeup and CloseDn are exact complements. A close equal to the previous close
            // counts as up, so on each bar exactly one of the pair is true.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
            // The tests are strict, so a close sitting exactly on HB or LB gives 0. For example,
            // with HB = 105 and LB = 100, a close of 106 gives 1, 99 gives -1, and 102 or 105
            // gives 0.
            FormulaData Sys1 = IF(CLOSE > HB, 1, IF(CLOSE < LB, -1, 0)); Sys1.Name = "Sys1";
            // Same rule against the slow lines. Because the slow channel is usually wider and lags
            // more, Sys2 can differ from Sys1 on the same bar.
            FormulaData Sys2 = IF(CLOSE > HBb, 1, IF(CLOSE < LBb, -1, 0)); Sys2.Name = "Sys2";

            // Each candle series shows the bar only when its mode, trend state and close direction
            // all match, and is NaN otherwise. So for any DALDARA value at most one series draws a
            // given bar, and DALDARA 0 draws none.
            FormulaData AA1 = IF(DALDARA == 1 & Sys1 == -1 & Closeup, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // In every mode, up-close bars use a white brush and down-close bars a brush in the
            // state colour, and both keep the state colour as COLOR. Each state therefore gets one
            // colour in two fills.
            FormulaData AA2 = IF(DALDARA == 1 & Sys1 == -1 & CloseDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA3 = IF(DALDARA == 1 & Sys1 == 1 & Closeup, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(DALDARA == 1 & Sys1 == 1 & CloseDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData AA5 = IF(DALDARA == 1 & Sys1 == 0 & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA6 = IF(DALDARA == 1 & Sys1 == 0 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 2 repeats mode 1's six cases and colours but reads Sys2, so only the trend
            // source changes.
            FormulaData AA7 = IF(DALDARA == 2 & Sys2 == -1 & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA8 = IF(DALDARA == 2 & Sys2 == -1 & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA9 = IF(DALDARA == 2 & Sys2 == 1 & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA10 = IF(DALDARA == 2 & Sys2 == 1 & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData AA11 = IF(DALDARA == 2 & Sys2 == 0 & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA12 = IF(DALDARA == 2 & Sys2 == 0 & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 3 covers all nine Sys1/Sys2 pairs times two close directions, giving 18 series.
            // Colours are not unique per pair: Cyan marks both (1,-1) and (0,1), and Magenta both
            // (0,-1) and (-1,1).
            FormulaData AA13 = IF(DALDARA == 3 & Sys1 == 1 & Sys2 == 1 & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORNavy");
            FormulaData AA14 = IF(DALDARA == 3 & Sys1 == 1 & Sys2 == 1 & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHNavy,COLORNavy");
            FormulaData AA15 = IF(DALDARA == 3 & Sys1 == 1 & Sys2 == 0 & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF(DALDARA == 3 & Sys1 == 1 & Sys2 == 0 & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA17 = IF(DALDARA == 3 & Sys1 == 1 & Sys2 == -1 & Closeup, STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORCyan");
            FormulaData AA18 = IF(DALDARA == 3 & Sys1 == 1 & Sys2 == -1 & CloseDn, STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHCyan,COLORCyan");
            FormulaData AA19 = IF(DALDARA == 3 & Sys1 == 0 & Sys2 == 1 & Closeup, STOCK, double.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORCyan");
            FormulaData AA20 = IF(DALDARA == 3 & Sys1 == 0 & Sys2 == 1 & CloseDn, STOCK, double.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHCyan,COLORCyan");
            FormulaData AA21 = IF(DALDARA == 3 & Sys1 == 0 & Sys2 == 0 & Closeup, STOCK, double.NaN); AA21.Name = "AA21"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA22 = IF(DALDARA == 3 & Sys1 == 0 & Sys2 == 0 & CloseDn, STOCK, double.NaN); AA22.Name = "AA22"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            FormulaData AA23 = IF(DALDARA == 3 & Sys1 == 0 & Sys2 == -1 & Closeup, STOCK, double.NaN); AA23.Name = "AA23"; AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORMagenta");
            FormulaData AA24 = IF(DALDARA == 3 & Sys1 == 0 & Sys2 == -1 & CloseDn, STOCK, double.NaN); AA24.Name = "AA24"; AA24.SetAttrs("width2,MONOSTOCK,BRUSHMagenta,COLORMagenta");
            FormulaData AA25 = IF(DALDARA == 3 & Sys1 == -1 & Sys2 == 1 & Closeup, STOCK, double.NaN); AA25.Name = "AA25"; AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORMagenta");
            FormulaData AA26 = IF(DALDARA == 3 & Sys1 == -1 & Sys2 == 1 & CloseDn, STOCK, double.NaN); AA26.Name = "AA26"; AA26.SetAttrs("width2,MONOSTOCK,BRUSHMagenta,COLORMagenta");
            FormulaData AA27 = IF(DALDARA == 3 & Sys1 == -1 & Sys2 == 0 & Closeup, STOCK, double.NaN); AA27.Name = "AA27"; AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA28 = IF(DALDARA == 3 & Sys1 == -1 & Sys2 == 0 & CloseDn, STOCK, double.NaN); AA28.Name = "AA28"; AA28.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA29 = IF(DALDARA == 3 & Sys1 == -1 & Sys2 == -1 & Closeup, STOCK, double.NaN); AA29.Name = "AA29"; AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA30 = IF(DALDARA == 3 & Sys1 == -1 & Sys2 == -1 & CloseDn, STOCK, double.NaN); AA30.Name = "AA30"; AA30.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Text is hidden for every candle series, and below for the six filtered lines,
            // matching the bands above.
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

            SETTEXTVISIBLE(HB, false);
            SETTEXTVISIBLE(HBb, false);
            SETTEXTVISIBLE(CB, false);
            SETTEXTVISIBLE(CBb, false);
            SETTEXTVISIBLE(LB, false);
            SETTEXTVISIBLE(LBb, false);

            // The package holds 50 series: 12 lines, 8 fills and 30 candle sets. A, TR, Closeup,
            // CloseDn, Sys1 and Sys2 feed other series and are not returned themselves.
            return new FormulaPackage(new FormulaData[]{HB, CB, LB, HBb, CBb, LBb, UB3, UB2, UB1, LB1, LB2, LB3,
                                                        BGU, BOU, ByU1, BGD, BOD, BYD1, BG, BR,
                                                        AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12,
                                                        AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24,
                                                        AA25, AA26, AA27, AA28, AA29, AA30},"");
        }

        public override string LongName
        {
            // Returns "Price", while the oscillator formula in the same category returns "Osc".
            get { return "Price"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
