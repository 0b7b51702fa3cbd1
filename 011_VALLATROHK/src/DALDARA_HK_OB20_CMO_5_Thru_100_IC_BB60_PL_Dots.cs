/*
 * Builds one price-chart overlay from bar data in a single pass through Run. The overlay has a
 * one-bar-lagged moving average of typical price with two pairs of standard-deviation bands,
 * Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded regions between them, and a
 * short pair of lagged averages. Each series is built only from series computed above it. Twenty
 * up-versus-down momentum ratios, over windows from 5 to 100 bars, are reduced to sign flags and a
 * count. The DALDARA field then picks which flag, or which price-against-line test, colours each
 * bar, and only the series placed in the returned array are drawn.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula HK_OB20_CMO_5_Thru_100_IC_BB60_PL_Dots
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_CMO_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Bar count for both the band midline average and the close standard deviation; the
        /// constructor gives it a default of 60 and a range of 10 to 100.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier for the inner bands: with MID at 100 and a deviation of 2, the default P1 of
        /// 1 puts HL at 102 and LL at 98.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier for the second band pair: with the same MID of 100 and deviation of 2, the
        /// default P2 of 2 gives 104 and 96.
        /// </summary>
        public double P2;
        /// <summary>
        /// Window, in bars, for the high-low midpoint that forms Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used in three ways: as the Kijun window, as half the SenkouB window, and as the shift
        /// applied to SenkouA, SenkouB and Chikou, so changing it moves all of them together.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// A value of zero makes the whole Chikou series NaN; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Mode selector for bar painting: 1 uses the change in Total, 2 to 21 use one sign flag
        /// each, 22 uses DD and DD1, 23 uses Tenkan and Kijun.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Only registers the seven tunable inputs; all series are built later in Run.
        /// </summary>
        public DALDARA_HK_OB20_CMO_5_Thru_100_IC_BB60_PL_Dots()
            : base()
        {
            // Each entry gives name, default, lower limit and upper limit. DALDARA runs from 0 to 23;
            // 0 matches no branch, so no bars are painted.
            base.AddParam("BBN", "60", "10", "100", "");
            base.AddParam("P1", "1", ".8", "3", "");
            base.AddParam("P2", "2", "1.8", "4", "");
            base.AddParam("TenkanPeriod", "9", "0", "100", "");
            base.AddParam("KijunPeriod", "26", "0", "100", "");
            base.AddParam("Chikou_Plt", "0", "0", "1", "");
            base.AddParam("DALDARA", "2", "0", "23", "");
        }

        /// <summary>
        /// Stores the provider before the first price series is read, then builds every series in
        /// dependency order and returns the drawable ones.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // At bar t, this reads the BBN-bar average of (H+L+C)/3 as it stood at bar t-1. With
            // BBN 60 and t equal to 100, it averages bars 40 to 99, so the current bar never
            // enters its own midline.
            FormulaData FD1 = REF(MA((H + L + C) / 3, BBN), 1);
            FD1.Name = "MID";
            FD1.SetAttrs("Width3,ColorBlue");

            // The deviation is the population standard deviation of the last BBN closes at the
            // current bar and is not shifted. Only the midline carries the one-bar lag.
            FormulaData FD2 = FD1 + P1 * STDP(CLOSE, BBN);
            FD2.Name = "HL";
            FD2.SetAttrs("Width2,ColorBlack");

            FormulaData FD3 = FD1 - P1 * STDP(CLOSE, BBN);
            FD3.Name = "LL";
            FD3.SetAttrs("Width2,ColorBlack");

            // The allowed ranges overlap (P1 up to 3, P2 down to 1.8), so HL2 and LL2 can sit
            // inside HL and LL when P2 is set below P1.
            FormulaData FD4 = FD1 + P2 * STDP(CLOSE, BBN);
            FD4.Name = "HL2";
            FD4.SetAttrs("Width2,ColorBlack");

            FormulaData FD5 = FD1 - P2 * STDP(CLOSE, BBN);
            FD5.Name = "LL2";
            FD5.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(FD1, false);
            SETTEXTVISIBLE(FD2, false);
            SETTEXTVISIBLE(FD3, false);
            SETTEXTVISIBLE(FD4, false);
            SETTEXTVISIBLE(FD5, false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. If the highs
            // peak at 110 and the lows bottom at 90, Tenkan is 100.
            FormulaData FD6 = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            FD6.Name = "Tenkan";
            FD6.SetAttrs("ColorCyan");

            // Same midpoint rule over KIJUNPERIOD bars; the default of 26 is wider than Tenkan's
            // 9, so it reacts more slowly.
            FormulaData FD7 = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            FD7.Name = "Kijun";
            FD7.SetAttrs("ColorMagenta");

            // The negative shift makes bar t show the close of bar t+KIJUNPERIOD. Each close
            // therefore appears 26 bars to its left with the default setting.
            FormulaData FD8 = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            FD8.Name = "Chikou";
            FD8.SetAttrs("ColorBlack");

            // MnTK and MxTK are the lower and upper of Tenkan and Kijun. The above-cloud and
            // below-cloud fills and mode 23 use them.
            FormulaData FD101 = MIN(FD6, FD7);
            FD101.Name = "MnTK";

            FormulaData FD102 = MAX(FD6, FD7);
            FD102.Name = "MxTK";

            FormulaData FD1011 = FD6 >= FD7;
            FD1011.Name = "BLTK";

            FormulaData FD1012 = FD6 < FD7;
            FD1012.Name = "BRTK";

            // At bar t, this holds the Tenkan-Kijun average from bar t-KIJUNPERIOD. With the
            // default of 26, bar 126 shows the value computed at bar 100.
            FormulaData FD103 = REF((FD6 + FD7) / 2, KIJUNPERIOD);
            FD103.Name = "SenkouA";
            FD103.SetAttrs("colorBlue");

            // The high-low window is twice KIJUNPERIOD (52 by default), and the result is shifted
            // by KIJUNPERIOD like SenkouA.
            FormulaData FD104 = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            FD104.Name = "SenkouB";
            FD104.SetAttrs("Colorred");

            // MnSAB and MxSAB are the cloud bottom and top. The fills compare them with MnTK and
            // MxTK below.
            FormulaData FD105 = MIN(FD103, FD104);
            FD105.Name = "MnSAB";

            FormulaData FD106 = MAX(FD103, FD104);
            FD106.Name = "MxSAB";

            FormulaData FD1071 = FD103 >= FD104;
            FD1071.Name = "BLSAB";

            FormulaData FD1072 = FD103 < FD104;
            FD1072.Name = "BRSAB";

            // Shades only where even the lower of Tenkan and Kijun is above the cloud top. The
            // region runs from MnTK down to MxSAB.
            FormulaData FD131 = FILLRGN(FD101 > FD106, FD101, FD106);
            FD131.SetAttrs("Brush#307FFF00");

            // Shades only where even the higher of Tenkan and Kijun is below the cloud bottom. The
            // region runs from MxTK up to MnSAB.
            FormulaData FD132 = FILLRGN(FD102 < FD105, FD102, FD105);
            FD132.SetAttrs("Brush#30F4A460");

            // These two fills split the cloud by which Senkou line is higher. On bars where
            // SenkouA equals SenkouB, neither condition holds and no cloud is shaded.
            FormulaData FD133 = FILLRGN(FD103 > FD104, FD103, FD104);
            FD133.SetAttrs("Brush#300000FF");

            FormulaData FD134 = FILLRGN(FD104 > FD103, FD103, FD104);
            FD134.SetAttrs("Brush#30FF0000");

            // The same split for Tenkan against Kijun. Equal values again leave the gap unshaded.
            FormulaData FD135 = FILLRGN(FD6 > FD7, FD6, FD7);
            FD135.SetAttrs("Brush#3500FFFF");

            FormulaData FD136 = FILLRGN(FD7 > FD6, FD6, FD7);
            FD136.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(FD6, false);
            SETTEXTVISIBLE(FD7, false);
            SETTEXTVISIBLE(FD8, false);
            SETTEXTVISIBLE(FD103, false);
            SETTEXTVISIBLE(FD104, false);
            // DD is the 3-bar typical-price average lagged one bar, and DD1 lags it one bar more.
            // At bar 50, DD is the average of bars 47 to 49 and DD1 the average of bars 46 to 48.
            FormulaData FD14 = REF(MA((H + L + C) / 3, 3), 1);
            FD14.Name = "DD";
            FD14.SetAttrs("Width2,ColorDarkGreen");

            FormulaData FD15 = REF(FD14, 1);
            FD15.Name = "DD1";
            FD15.SetAttrs("Width2,ColorDarkGreen");

            // WD is a 15-bar typical-price average, also lagged one bar.
            FormulaData FD16 = REF(MA((H + L + C) / 3, 15), 1);
            FD16.Name = "WD";
            FD16.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn are the upper and lower of DD and DD1. Mode 22 tests the close against
            // them.
            FormulaData FD171 = MAX(FD14, FD15);
            FD171.Name = "PLmx";

            FormulaData FD172 = MIN(FD14, FD15);
            FD172.Name = "PLmn";
            SETTEXTVISIBLE(FD14, false);
            SETTEXTVISIBLE(FD15, false);
            SETTEXTVISIBLE(FD16, false);

            // Shades between DD and DD1 with one brush when DD is rising and another when it is
            // falling. Equal values shade nothing.
            FormulaData FD181 = FILLRGN(FD14 > FD15, FD14, FD15);
            FD181.SetAttrs("Brush#5000FF00");

            FormulaData FD182 = FILLRGN(FD14 < FD15, FD14, FD15);
            FD182.SetAttrs("Brush#80008000");

            // Splits each bar's close change into a gain or a loss. At most one of inc and dec is
            // nonzero on a bar, and both are zero when the close is unchanged.
            FormulaData FD19 = IF(C > REF(C, 1), C - REF(C, 1), 0);
            FD19.Name = "inc";

            FormulaData FD20 = IF(REF(C, 1) > C, REF(C, 1) - C, 0);
            FD20.Name = "dec";

            // Each B value is (gains - losses) / (gains + losses) * 100 over its window, so it
            // stays between -100 and 100. If a 5-bar window has gains of 3 and losses of 1, B1 is
            // (3-1)/4*100 = 50.
            FormulaData FD211 = SUM(FD19, 5);
            FD211.Name = "sumInc1";

            FormulaData FD212 = SUM(FD20, 5);
            FD212.Name = "sumDec1";

            // The guard returns 0 for a window with no close changes, avoiding a 0/0. The A flag
            // below counts such a flat window as non-negative.
            FormulaData FD21 = IF((FD211 + FD212) == 0, 0, (FD211 - FD212) / (FD211 + FD212) * 100);
            FD21.Name = "B1";

            // The same ratio repeats for wider windows in steps of 5 bars. B(k) sums over 5*k
            // bars, so B2 uses 10 and B20 uses 100.
            FormulaData FD221 = SUM(FD19, 10);
            FD221.Name = "sumInc2";

            FormulaData FD222 = SUM(FD20, 10);
            FD222.Name = "sumDec2";

            FormulaData FD22 = IF((FD221 + FD222) == 0, 0, (FD221 - FD222) / (FD221 + FD222) * 100);
            FD22.Name = "B2";

            FormulaData FD231 = SUM(FD19, 15);
            FD231.Name = "sumInc3";

            FormulaData FD232 = SUM(FD20, 15);
            FD232.Name = "sumDec3";

            FormulaData FD23 = IF((FD231 + FD232) == 0, 0, (FD231 - FD232) / (FD231 + FD232) * 100);
            FD23.Name = "B3";

            FormulaData FD241 = SUM(FD19, 20);
            FD241.Name = "sumInc4";

            FormulaData FD242 = SUM(FD20, 20);
            FD242.Name = "sumDec4";

            FormulaData FD24 = IF((FD241 + FD242) == 0, 0, (FD241 - FD242) / (FD241 + FD242) * 100);
            FD24.Name = "B4";

            FormulaData FD251 = SUM(FD19, 25);
            FD251.Name = "sumInc5";

            FormulaData FD252 = SUM(FD20, 25);
            FD252.Name = "sumDec5";

            FormulaData FD25 = IF((FD251 + FD252) == 0, 0, (FD251 - FD252) / (FD251 + FD252) * 100);
            FD25.Name = "B5";

            FormulaData FD261 = SUM(FD19, 30);
            FD261.Name = "sumInc6";

            FormulaData FD262 = SUM(FD20, 30);
            FD262.Name = "sumDec6";

            FormulaData FD26 = IF((FD261 + FD262) == 0, 0, (FD261 - FD262) / (FD261 + FD262) * 100);
            FD26.Name = "B6";

            FormulaData FD271 = SUM(FD19, 35);
            FD271.Name = "sumInc7";

            FormulaData FD272 = SUM(FD20, 35);
            FD272.Name = "sumDec7";

            FormulaData FD27 = IF((FD271 + FD272) == 0, 0, (FD271 - FD272) / (FD271 + FD272) * 100);
            FD27.Name = "B7";

            FormulaData FD281 = SUM(FD19, 40);
            FD281.Name = "sumInc8";

            FormulaData FD282 = SUM(FD20, 40);
            FD282.Name = "sumDec8";

            FormulaData FD28 = IF((FD281 + FD282) == 0, 0, (FD281 - FD282) / (FD281 + FD282) * 100);
            FD28.Name = "B8";

            FormulaData FD291 = SUM(FD19, 45);
            FD291.Name = "sumInc9";

            FormulaData FD292 = SUM(FD20, 45);
            FD292.Name = "sumDec9";

            FormulaData FD29 = IF((FD291 + FD292) == 0, 0, (FD291 - FD292) / (FD291 + FD292) * 100);
            FD29.Name = "B9";

            FormulaData FD301 = SUM(FD19, 50);
            FD301.Name = "sumInc10";

            FormulaData FD302 = SUM(FD20, 50);
            FD302.Name = "sumDec10";

            FormulaData FD30 = IF((FD301 + FD302) == 0, 0, (FD301 - FD302) / (FD301 + FD302) * 100);
            FD30.Name = "B10";

            FormulaData FD311 = SUM(FD19, 55);
            FD311.Name = "sumInc11";

            FormulaData FD312 = SUM(FD20, 55);
            FD312.Name = "sumDec11";

            FormulaData FD31 = IF((FD311 + FD312) == 0, 0, (FD311 - FD312) / (FD311 + FD312) * 100);
            FD31.Name = "B11";

            FormulaData FD321 = SUM(FD19, 60);
            FD321.Name = "sumInc12";

            FormulaData FD322 = SUM(FD20, 60);
            FD322.Name = "sumDec12";

            FormulaData FD32 = IF((FD321 + FD322) == 0, 0, (FD321 - FD322) / (FD321 + FD322) * 100);
            FD32.Name = "B12";

            FormulaData FD331 = SUM(FD19, 65);
            FD331.Name = "sumInc13";

            FormulaData FD332 = SUM(FD20, 65);
            FD332.Name = "sumDec13";

            FormulaData FD33 = IF((FD331 + FD332) == 0, 0, (FD331 - FD332) / (FD331 + FD332) * 100);
            FD33.Name = "B13";

            FormulaData FD341 = SUM(FD19, 70);
            FD341.Name = "sumInc14";

            FormulaData FD342 = SUM(FD20, 70);
            FD342.Name = "sumDec14";

            FormulaData FD34 = IF((FD341 + FD342) == 0, 0, (FD341 - FD342) / (FD341 + FD342) * 100);
            FD34.Name = "B14";

            FormulaData FD351 = SUM(FD19, 75);
            FD351.Name = "sumInc15";

            FormulaData FD352 = SUM(FD20, 75);
            FD352.Name = "sumDec15";

            FormulaData FD35 = IF((FD351 + FD352) == 0, 0, (FD351 - FD352) / (FD351 + FD352) * 100);
            FD35.Name = "B15";

            FormulaData FD361 = SUM(FD19, 80);
            FD361.Name = "sumInc16";

            FormulaData FD362 = SUM(FD20, 80);
            FD362.Name = "sumDec16";

            FormulaData FD36 = IF((FD361 + FD362) == 0, 0, (FD361 - FD362) / (FD361 + FD362) * 100);
            FD36.Name = "B16";

            FormulaData FD371 = SUM(FD19, 85);
            FD371.Name = "sumInc17";

            FormulaData FD372 = SUM(FD20, 85);
            FD372.Name = "sumDec17";

            FormulaData FD37 = IF((FD371 + FD372) == 0, 0, (FD371 - FD372) / (FD371 + FD372) * 100);
            FD37.Name = "B17";

            FormulaData FD381 = SUM(FD19, 90);
            FD381.Name = "sumInc18";

            FormulaData FD382 = SUM(FD20, 90);
            FD382.Name = "sumDec18";

            FormulaData FD38 = IF((FD381 + FD382) == 0, 0, (FD381 - FD382) / (FD381 + FD382) * 100);
            FD38.Name = "B18";

            FormulaData FD391 = SUM(FD19, 95);
            FD391.Name = "sumInc19";

            FormulaData FD392 = SUM(FD20, 95);
            FD392.Name = "sumDec19";

            FormulaData FD39 = IF((FD391 + FD392) == 0, 0, (FD391 - FD392) / (FD391 + FD392) * 100);
            FD39.Name = "B19";

            FormulaData FD401 = SUM(FD19, 100);
            FD401.Name = "sumInc20";

            FormulaData FD402 = SUM(FD20, 100);
            FD402.Name = "sumDec20";

            FormulaData FD40 = IF((FD401 + FD402) == 0, 0, (FD401 - FD402) / (FD401 + FD402) * 100);
            FD40.Name = "B20";
            // Each A flag is 1 when its ratio is zero or positive and 0 when it is negative. A
            // flag of 0 sends a bar to the dark-red series in the matching mode.
            FormulaData FD41 = IF(FD21 >= 0, 1, 0);
            FD41.Name = "A1";

            FormulaData FD42 = IF(FD22 >= 0, 1, 0);
            FD42.Name = "A2";

            FormulaData FD43 = IF(FD23 >= 0, 1, 0);
            FD43.Name = "A3";

            FormulaData FD44 = IF(FD24 >= 0, 1, 0);
            FD44.Name = "A4";

            FormulaData FD45 = IF(FD25 >= 0, 1, 0);
            FD45.Name = "A5";

            FormulaData FD46 = IF(FD26 >= 0, 1, 0);
            FD46.Name = "A6";

            FormulaData FD47 = IF(FD27 >= 0, 1, 0);
            FD47.Name = "A7";

            FormulaData FD48 = IF(FD28 >= 0, 1, 0);
            FD48.Name = "A8";

            FormulaData FD49 = IF(FD29 >= 0, 1, 0);
            FD49.Name = "A9";

            FormulaData FD50 = IF(FD30 >= 0, 1, 0);
            FD50.Name = "A10";

            FormulaData FD51 = IF(FD31 >= 0, 1, 0);
            FD51.Name = "A11";

            FormulaData FD52 = IF(FD32 >= 0, 1, 0);
            FD52.Name = "A12";

            FormulaData FD53 = IF(FD33 >= 0, 1, 0);
            FD53.Name = "A13";

            FormulaData FD54 = IF(FD34 >= 0, 1, 0);
            FD54.Name = "A14";

            FormulaData FD55 = IF(FD35 >= 0, 1, 0);
            FD55.Name = "A15";

            FormulaData FD56 = IF(FD36 >= 0, 1, 0);
            FD56.Name = "A16";

            FormulaData FD57 = IF(FD37 >= 0, 1, 0);
            FD57.Name = "A17";

            FormulaData FD58 = IF(FD38 >= 0, 1, 0);
            FD58.Name = "A18";

            FormulaData FD59 = IF(FD39 >= 0, 1, 0);
            FD59.Name = "A19";

            FormulaData FD60 = IF(FD40 >= 0, 1, 0);
            FD60.Name = "A20";

            // Total counts how many of the twenty windows are non-negative, from 0 to 20. If the
            // 5-, 10- and 15-bar ratios are negative and the rest are not, Total is 17.
            FormulaData FD61 = FD41 + FD42 + FD43 + FD44 + FD45 + FD46 + FD47 + FD48 + FD49 + FD50 + FD51 +
                FD52 + FD53 + FD54 + FD55 + FD56 + FD57 + FD58 + FD59 + FD60;
            FD61.Name = "Total";
            FD61.SetAttrs("Width3,ColorBlack");

            // Five-bar simple average of Total.
            FormulaData FD62 = MA(FD61, 5);
            FD62.Name = "TotalA";
            FD62.SetAttrs("Width3,ColorRed");

            // Closeup and CloseDn split bars by the close against the prior close. Every painting
            // series below requires one of them, which decides between a hollow (white brush) body
            // and a filled one.
            FormulaData FD371225 = CLOSE >= REF(CLOSE, 1);
            FD371225.Name = "Closeup";

            FormulaData FD371235 = CLOSE < REF(CLOSE, 1);
            FD371235.Name = "CloseDn";

            // Bar painting for DALDARA modes 1 to 21, down-trend colour. Mode 1 paints when Total fell
            // from the prior bar; mode k from 2 to 21 tests flag A(k-1), whose look-back is
            // 5*(k-1) bars, so mode 2 uses 5 bars and mode 21 uses 100. Only one DALDARA branch can
            // match, so each bar gets this series or NaN. This series takes bars whose close is at
            // or above the prior close, and the white brush draws them hollow.
            FormulaData FD1225 = IF(DALDARA == 1 & FD61 < REF(FD61, 1) & FD371225, STOCK, IF(DALDARA == 2 & FD41 == 0 & FD371225, STOCK, IF(DALDARA == 3 & FD42 == 0 & FD371225, STOCK, IF(DALDARA == 4 & FD43 == 0 & FD371225, STOCK, IF(DALDARA == 5 & FD44 == 0 & FD371225, STOCK, IF(DALDARA == 6 & FD45 == 0 & FD371225, STOCK, IF(DALDARA == 7 & FD46 == 0 & FD371225, STOCK, IF(DALDARA == 8 & FD47 == 0 & FD371225, STOCK, IF(DALDARA == 9 & FD48 == 0 & FD371225, STOCK, IF(DALDARA == 10 & FD49 == 0 & FD371225, STOCK, IF(DALDARA == 11 & FD50 == 0 & FD371225, STOCK, IF(DALDARA == 12 & FD51 == 0 & FD371225, STOCK, IF(DALDARA == 13 & FD52 == 0 & FD371225, STOCK, IF(DALDARA == 14 & FD53 == 0 & FD371225, STOCK, IF(DALDARA == 15 & FD54 == 0 & FD371225, STOCK, IF(DALDARA == 16 & FD55 == 0 & FD371225, STOCK, IF(DALDARA == 17 & FD56 == 0 & FD371225, STOCK, IF(DALDARA == 18 & FD57 == 0 & FD371225, STOCK, IF(DALDARA == 19 & FD58 == 0 & FD371225, STOCK, IF(DALDARA == 20 & FD59 == 0 & FD371225, STOCK, IF(DALDARA == 21 & FD60 == 0 & FD371225, STOCK, double.NaN)))))))))))))))))))));
            FD1225.Name = "AA1";
            FD1225.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Same mode tests as AA1 but for bars that closed lower, drawn with a filled dark-red
            // body.
            FormulaData FD1226 = IF(DALDARA == 1 & FD61 < REF(FD61, 1) & FD371235, STOCK, IF(DALDARA == 2 & FD41 == 0 & FD371235, STOCK, IF(DALDARA == 3 & FD42 == 0 & FD371235, STOCK, IF(DALDARA == 4 & FD43 == 0 & FD371235, STOCK, IF(DALDARA == 5 & FD44 == 0 & FD371235, STOCK, IF(DALDARA == 6 & FD45 == 0 & FD371235, STOCK, IF(DALDARA == 7 & FD46 == 0 & FD371235, STOCK, IF(DALDARA == 8 & FD47 == 0 & FD371235, STOCK, IF(DALDARA == 9 & FD48 == 0 & FD371235, STOCK, IF(DALDARA == 10 & FD49 == 0 & FD371235, STOCK, IF(DALDARA == 11 & FD50 == 0 & FD371235, STOCK, IF(DALDARA == 12 & FD51 == 0 & FD371235, STOCK, IF(DALDARA == 13 & FD52 == 0 & FD371235, STOCK, IF(DALDARA == 14 & FD53 == 0 & FD371235, STOCK, IF(DALDARA == 15 & FD54 == 0 & FD371235, STOCK, IF(DALDARA == 16 & FD55 == 0 & FD371235, STOCK, IF(DALDARA == 17 & FD56 == 0 & FD371235, STOCK, IF(DALDARA == 18 & FD57 == 0 & FD371235, STOCK, IF(DALDARA == 19 & FD58 == 0 & FD371235, STOCK, IF(DALDARA == 20 & FD59 == 0 & FD371235, STOCK, IF(DALDARA == 21 & FD60 == 0 & FD371235, STOCK, double.NaN)))))))))))))))))))));
            FD1226.Name = "AA2";
            FD1226.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // AA3 and AA4 mirror AA1 and AA2 with the opposite test: Total not falling in mode 1,
            // or flag equal to 1 in modes 2 to 21. When a bar's flag and close comparison are both
            // defined, the bar lands in exactly one of the four series.
            FormulaData FD12253 = IF(DALDARA == 1 & FD61 >= REF(FD61, 1) & FD371225, STOCK, IF(DALDARA == 2 & FD41 == 1 & FD371225, STOCK, IF(DALDARA == 3 & FD42 == 1 & FD371225, STOCK, IF(DALDARA == 4 & FD43 == 1 & FD371225, STOCK, IF(DALDARA == 5 & FD44 == 1 & FD371225, STOCK, IF(DALDARA == 6 & FD45 == 1 & FD371225, STOCK, IF(DALDARA == 7 & FD46 == 1 & FD371225, STOCK, IF(DALDARA == 8 & FD47 == 1 & FD371225, STOCK, IF(DALDARA == 9 & FD48 == 1 & FD371225, STOCK, IF(DALDARA == 10 & FD49 == 1 & FD371225, STOCK, IF(DALDARA == 11 & FD50 == 1 & FD371225, STOCK, IF(DALDARA == 12 & FD51 == 1 & FD371225, STOCK, IF(DALDARA == 13 & FD52 == 1 & FD371225, STOCK, IF(DALDARA == 14 & FD53 == 1 & FD371225, STOCK, IF(DALDARA == 15 & FD54 == 1 & FD371225, STOCK, IF(DALDARA == 16 & FD55 == 1 & FD371225, STOCK, IF(DALDARA == 17 & FD56 == 1 & FD371225, STOCK, IF(DALDARA == 18 & FD57 == 1 & FD371225, STOCK, IF(DALDARA == 19 & FD58 == 1 & FD371225, STOCK, IF(DALDARA == 20 & FD59 == 1 & FD371225, STOCK, IF(DALDARA == 21 & FD60 == 1 & FD371225, STOCK, double.NaN)))))))))))))))))))));
            FD12253.Name = "AA3";
            FD12253.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData FD12254 = IF(DALDARA == 1 & FD61 >= REF(FD61, 1) & FD371235, STOCK, IF(DALDARA == 2 & FD41 == 1 & FD371235, STOCK, IF(DALDARA == 3 & FD42 == 1 & FD371235, STOCK, IF(DALDARA == 4 & FD43 == 1 & FD371235, STOCK, IF(DALDARA == 5 & FD44 == 1 & FD371235, STOCK, IF(DALDARA == 6 & FD45 == 1 & FD371235, STOCK, IF(DALDARA == 7 & FD46 == 1 & FD371235, STOCK, IF(DALDARA == 8 & FD47 == 1 & FD371235, STOCK, IF(DALDARA == 9 & FD48 == 1 & FD371235, STOCK, IF(DALDARA == 10 & FD49 == 1 & FD371235, STOCK, IF(DALDARA == 11 & FD50 == 1 & FD371235, STOCK, IF(DALDARA == 12 & FD51 == 1 & FD371235, STOCK, IF(DALDARA == 13 & FD52 == 1 & FD371235, STOCK, IF(DALDARA == 14 & FD53 == 1 & FD371235, STOCK, IF(DALDARA == 15 & FD54 == 1 & FD371235, STOCK, IF(DALDARA == 16 & FD55 == 1 & FD371235, STOCK, IF(DALDARA == 17 & FD56 == 1 & FD371235, STOCK, IF(DALDARA == 18 & FD57 == 1 & FD371235, STOCK, IF(DALDARA == 19 & FD58 == 1 & FD371235, STOCK, IF(DALDARA == 20 & FD59 == 1 & FD371235, STOCK, IF(DALDARA == 21 & FD60 == 1 & FD371235, STOCK, double.NaN)))))))))))))))))))));
            FD12254.Name = "AA4";
            FD12254.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Mode 22 colours by position against the short pivot pair. Red means the close is
            // below the lower of DD and DD1, blue means at or above the higher one, and gold means
            // between (or on the lower line). A close exactly on PLmn, below PLmx, is gold.
            FormulaData FD122556 = IF(DALDARA == 22 & CLOSE < FD172 & FD371225, STOCK, double.NaN);
            // Worked case with DD at 101 and DD1 at 99: a close of 98.5 is red, 100 is gold and
            // 101 is blue. When DD equals DD1 the gold band is empty, so every bar is red or blue.
            FD122556.Name = "AA5";
            FD122556.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData FD122557 = IF(DALDARA == 22 & CLOSE < FD172 & FD371235, STOCK, double.NaN);
            FD122557.Name = "AA6";
            FD122557.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData FD122558 = IF(DALDARA == 22 & CLOSE >= FD171 & FD371225, STOCK, double.NaN);
            FD122558.Name = "AA7";
            FD122558.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData FD122559 = IF(DALDARA == 22 & CLOSE >= FD171 & FD371235, STOCK, double.NaN);
            FD122559.Name = "AA8";
            FD122559.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData FD1225510 = IF(DALDARA == 22 & CLOSE >= FD172 & CLOSE < FD171 & FD371225, STOCK, double.NaN);
            FD1225510.Name = "AA9";
            FD1225510.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData FD1225511 = IF(DALDARA == 22 & CLOSE >= FD172 & CLOSE < FD171 & FD371235, STOCK, double.NaN);
            FD1225511.Name = "AA10";
            FD1225511.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 23 uses the same three-zone rule against MnTK and MxTK, the lower and higher of
            // Tenkan and Kijun, and not against the Senkou lines. A close exactly on MnTK, below
            // MxTK, is gold in mode 22.
            FormulaData FD1225512 = IF(DALDARA == 23 & CLOSE < FD101 & FD371225, STOCK, double.NaN);
            // Worked case with Tenkan at 50 and Kijun at 52: a close of 49 is red, 51 is gold and
            // 52 is blue. A close of exactly 50 goes to AA15 or AA16 (gold), and equal Tenkan and
            // Kijun leave no gold zone.
            FD1225512.Name = "AA11";
            FD1225512.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData FD1225513 = IF(DALDARA == 23 & CLOSE < FD101 & FD371235, STOCK, double.NaN);
            FD1225513.Name = "AA12";
            FD1225513.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData FD1225514 = IF(DALDARA == 23 & CLOSE >= FD102 & FD371225, STOCK, double.NaN);
            FD1225514.Name = "AA13";
            FD1225514.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData FD1225515 = IF(DALDARA == 23 & CLOSE >= FD102 & FD371235, STOCK, double.NaN);
            FD1225515.Name = "AA14";
            FD1225515.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData FD1225516 = IF(DALDARA == 23 & CLOSE >= FD101 & CLOSE < FD102 & FD371225, STOCK, double.NaN);
            FD1225516.Name = "AA15";
            FD1225516.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData FD1225517 = IF(DALDARA == 23 & CLOSE >= FD101 & CLOSE < FD102 & FD371235, STOCK, double.NaN);
            FD1225517.Name = "AA16";
            FD1225517.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            SETTEXTVISIBLE(FD1225, false);
            SETTEXTVISIBLE(FD1226, false);
            SETTEXTVISIBLE(FD12253, false);
            SETTEXTVISIBLE(FD12254, false);
            SETTEXTVISIBLE(FD122556, false);
            SETTEXTVISIBLE(FD122557, false);
            SETTEXTVISIBLE(FD122558, false);
            SETTEXTVISIBLE(FD122559, false);
            SETTEXTVISIBLE(FD1225510, false);
            SETTEXTVISIBLE(FD1225511, false);
            SETTEXTVISIBLE(FD1225512, false);
            SETTEXTVISIBLE(FD1225513, false);
            SETTEXTVISIBLE(FD1225514, false);
            SETTEXTVISIBLE(FD1225515, false);
            SETTEXTVISIBLE(FD1225516, false);
            SETTEXTVISIBLE(FD1225517, false);

            // Only these 37 series are returned, in this order. Intermediate series such as MnTK,
            // the B ratios, the A flags and Total are computed but not in the array, so they are
            // not drawn.
            return new FormulaPackage(new FormulaData[] { FD1, FD2, FD3, FD4, FD5, FD6, FD7, FD8, FD103, FD104, FD131, FD132, FD133, FD134, FD135, FD136, FD14, FD15, FD16, FD181, FD182, FD1225, FD1226, FD12253, FD12254, FD122556, FD122557, FD122558, FD122559, FD1225510, FD1225511, FD1225512, FD1225513, FD1225514, FD1225515, FD1225516, FD1225517 }, "");
        }

        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }
}
