/*
 * Builds a chart overlay from price data: a channel of prior-bar extremes, Ichimoku-style Tenkan,
 * Kijun and cloud lines, short and longer typical-price averages, and candles recoloured by one of
 * twelve rules. Run reads the parameter fields and derives every series from HIGH, LOW and CLOSE
 * through HHV, LLV, REF, MA and SMA. It returns only the plotted series in a FormulaPackage;
 * intermediate values such as the pressure ratios are computed but never returned. DALDARA picks
 * the colouring rule: 1 to 10 compare buy and sell pressure over windows of 5 to 50 bars, 11
 * compares the close with the pivot averages, and 12 compares it with Tenkan and Kijun. Each
 * colouring series is NoneValue except where its own condition holds, so any bar is drawn by at
 * most one of them.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// Filed under the "HK" category. All the work happens in Run, which turns the public parameter
    /// fields into a fixed list of plotted series.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Donchain_Channel_IC_PL_Dots_Market_Energy : FormulaBase
    {
        /// <summary>
        /// Look-back for the four channel lines, counted over the bars before the current one (10
        /// to 100, default 60).
        /// </summary>
        public  double PER; 

        public  double N1;

        public  double N2;

        public  double DISPLACE;

        /// <summary>
        /// Only the exact value 1 selects the close-based pressure formulas; any other value, 0
        /// included, selects the extreme-based ones.
        /// </summary>
        public  double TYPE;
        /// <summary>
        /// Smoothing length passed to SMA for all twenty pressure averages, declared 100 to 200.
        /// </summary>
        public  double LENGTH;
        /// <summary>
        /// Window for Tenkan's high/low midpoint, default 9.
        /// </summary>
        public  double TENKANPERIOD;

        /// <summary>
        /// Used three ways in Run: as the Kijun window, as twice that for SenkouB's range, and as
        /// the backward shift of both Senkou lines and the forward shift of Chikou.
        /// </summary>
        public  double KIJUNPERIOD;

        /// <summary>
        /// Chikou is drawn only when this is non-zero; at 0 the series is NoneValue on every bar.
        /// </summary>
        public  double CHIKOU_PLT;

        /// <summary>
        /// Values 1 to 10 choose the pressure window as 5 times the value, for example 3 gives 15
        /// bars. Values 11 and 12 switch to the level-based colourings.
        /// </summary>
        public  double DALDARA;

        public override string LongName => "Bands";

        public override string Description => "";

        /// <summary>
        /// AddParam takes a name, a default, a minimum and a maximum. DALDARA runs 0 to 12, and 0 turns
        /// bar colouring off, since no AA series matches it. TYPE, declared 0 to 1, switches the
        /// pressure formulas between close-based and extreme-based. A TENKANPERIOD or KIJUNPERIOD
        /// of 0 is allowed by the declared range.
        /// </summary>
        public DALDARA_HK_Donchain_Channel_IC_PL_Dots_Market_Energy()
		{
            base.AddParam("Per", "60", "10", "100");
            base.AddParam("N1", "3", "1", "10");
            base.AddParam("N2", "5", "2", "20");
            base.AddParam("Displace", "2", "0", "10");
            base.AddParam("Type", "1", "0", "1");
            base.AddParam("Length", "150", "100", "200");
            base.AddParam("TenkanPeriod", "9", "0", "12");
            // The upper bound of 100 lets SenkouB's range span up to 200 bars, shifted back
            // another 100.
            base.AddParam("KijunPeriod", "26", "0", "100");
            base.AddParam("Chikou_Plt", "0", "0", "1");
            base.AddParam("DALDARA", "1", "0", "12");

        }

        #region Formula Content
        /// <summary>
        /// Builds every series in one pass and returns them together. The FormulaPackage array
        /// order is the only list of what gets plotted; a series left out of it is never drawn,
        /// even if it has a name and attributes.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before the first series call, since every line after it reads price data.
            DataProvider = DP;
            // REF(...,1) leaves the current bar out. With PER 60, hh is the highest high of the 60
            // bars ending one bar back. The other three lines pair highest or lowest with the
            // prior highs or lows in the same way.
            var varhh = HHV(REF(HIGH, 1), PER); 
    varhh.Name = "hh";
    varhh.SetAttrs("Width2,ColorBlack");
    var varhl = HHV(REF(LOW, 1), PER); 
    varhl.Name = "hl";
    varhl.SetAttrs("Width2,ColorBlack");
    var varlh = LLV(REF(HIGH, 1), PER); 
    varlh.Name = "lh";
    varlh.SetAttrs("Width2,ColorBlack");
    var varll = LLV(REF(LOW, 1), PER); 
    varll.Name = "ll";
    varll.SetAttrs("Width2,ColorBlack");
    // Height is the highest prior low minus the lowest prior high and may be negative. DCA2
    // therefore always works out to (lh + hl) / 2, whatever the sign: with lh 100 and hl 110,
    // Height is 10 and DCA2 is 105.
    var varHeight = varhl - varlh; 
    varHeight.Name = "Height";
    var varDCA2 = varlh + 0.5 * varHeight; 
    varDCA2.Name = "DCA2";
    varDCA2.SetAttrs("Width2,ColorBlue");
    // The condition 1 shades on every bar. FILL1 covers the band from hh down to hl and FILL2 the
    // band from lh down to ll, and both carry ExtendLR.
    var varFILL1 = FILLRGN(1, varhh, varhl); 
    varFILL1.SetAttrs("ExtendLR,Brush#40FF0000");
    var varFILL2 = FILLRGN(1, varlh, varll); 
    varFILL2.SetAttrs("ExtendLR,Brush#4098FB98");
    // Hides the text labels of the channel lines; the lines themselves still plot.
    SETTEXTVISIBLE(varhh, false);
    SETTEXTVISIBLE(varll, false);
    SETTEXTVISIBLE(varhl, false);
    SETTEXTVISIBLE(varlh, false);
    SETTEXTVISIBLE(varDCA2, false);
    // Unlike the channel, these windows include the current bar. With TENKANPERIOD 9, a 9-bar high
    // of 120 and low of 100 give a Tenkan of 110.
    var varTenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; 
    varTenkan.Name = "Tenkan";
    varTenkan.SetAttrs("ColorCyan");
    var varKijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; 
    varKijun.Name = "Kijun";
    varKijun.SetAttrs("ColorMagenta");
    // The offset is the negated KIJUNPERIOD, the opposite direction to every other REF here, so
    // the series reads closes on the other side of the current bar.
    var varChikou = IF(CHIKOU_PLT == 0, NoneValue, REF(C, -KIJUNPERIOD)); 
    varChikou.Name = "Chikou";
    varChikou.SetAttrs("ColorBlack");
    // The lower and higher of Tenkan and Kijun feed the FILL3 and FILL4 tests and the mode 12
    // colouring.
    var varMnTK = MIN(varTenkan, varKijun); 
    varMnTK.Name = "MnTK";
    var varMxTK = MAX(varTenkan, varKijun); 
    varMxTK.Name = "MxTK";
    var varBLTK = (varTenkan >= varKijun); 
    varBLTK.Name = "BLTK";
    var varBRTK = (varTenkan < varKijun); 
    varBRTK.Name = "BRTK";
    // Defaults trace as: the Tenkan/Kijun average from 26 bars back is what SenkouA shows on the
    // current bar.
    var varSenkouA = REF((varTenkan + varKijun) / 2, KIJUNPERIOD); 
    varSenkouA.Name = "SenkouA";
    varSenkouA.SetAttrs("colorBlue");
    // With KIJUNPERIOD 26, this takes the midpoint of the 52-bar high/low range as it stood 26
    // bars back.
    var varSenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); 
    varSenkouB.Name = "SenkouB";
    varSenkouB.SetAttrs("Colorred");
    // The cloud's lower and upper edges, used only by FILL3 and FILL4.
    var varMnSAB = MIN(varSenkouA, varSenkouB); 
    varMnSAB.Name = "MnSAB";
    var varMxSAB = MAX(varSenkouA, varSenkouB); 
    varMxSAB.Name = "MxSAB";
    var varBLSAB = (varSenkouA >= varSenkouB); 
    varBLSAB.Name = "BLSAB";
    var varBRSAB = (varSenkouA < varSenkouB); 
    varBRSAB.Name = "BRSAB";
    // Shades only where both Tenkan and Kijun lie strictly above the whole cloud; FILL4 below
    // handles both lying strictly below it. Where either line touches or enters the cloud, neither
    // fill applies.
    var varFILL3 = FILLRGN(varMnTK > varMxSAB, varMnTK, varMxSAB); 
    varFILL3.SetAttrs("Brush#307FFF00");
    var varFILL4 = FILLRGN(varMxTK < varMnSAB, varMxTK, varMnSAB); 
    varFILL4.SetAttrs("Brush#30F4A460");
    // FILL5 and FILL6 colour the cloud by whichever Senkou line is higher. Both tests are strict,
    // so where the lines are equal the cloud is unshaded.
    var varFILL5 = FILLRGN(varSenkouA > varSenkouB, varSenkouA, varSenkouB); 
    varFILL5.SetAttrs("Brush#300000FF");
    var varFILL6 = FILLRGN(varSenkouB > varSenkouA, varSenkouA, varSenkouB); 
    varFILL6.SetAttrs("Brush#30FF0000");
    // Colours the gap between Tenkan and Kijun by which one is on top, with equal values left
    // unshaded in the same way.
    var varFILL7 = FILLRGN(varTenkan > varKijun, varTenkan, varKijun); 
    varFILL7.SetAttrs("Brush#3500FFFF");
    var varFILL8 = FILLRGN(varKijun > varTenkan, varTenkan, varKijun); 
    varFILL8.SetAttrs("Brush#30FF00FF");
    SETTEXTVISIBLE(varTenkan, false);
    SETTEXTVISIBLE(varKijun, false);
    SETTEXTVISIBLE(varChikou, false);
    SETTEXTVISIBLE(varSenkouA, false);
    SETTEXTVISIBLE(varSenkouB, false);
    // DD is the 3-bar average of the typical price (H+L+C)/3 as of the previous bar. For typical
    // prices of 10, 11 and 12 on the three bars before the current one, DD is 11.
    var varDD = REF(MA((H + L + C) / 3, 3), 1); 
    varDD.Name = "DD";
    varDD.SetAttrs("Width2,ColorDarkGreen");
    // DD1 is DD shifted one more bar back, so the pair shows whether the short average rose or
    // fell.
    var varDD1 = REF(varDD, 1); 
    varDD1.Name = "DD1";
    varDD1.SetAttrs("Width2,ColorDarkGreen");
    // WD is the 15-bar version of the same average, taken one bar back. It is plotted only and
    // enters no condition.
    var varWD = REF(MA((H + L + C) / 3, 15), 1); 
    varWD.Name = "WD";
    varWD.SetAttrs("Width3,ColorRed");
    // The higher and lower of DD and DD1 are the mode 11 levels.
    var varPLmx = MAX(varDD, varDD1); 
    varPLmx.Name = "PLmx";
    var varPLmn = MIN(varDD, varDD1); 
    varPLmn.Name = "PLmn";
    SETTEXTVISIBLE(varDD, false);
    SETTEXTVISIBLE(varDD1, false);
    SETTEXTVISIBLE(varWD, false);
    // FILL9 shades the gap between DD and DD1 where DD is above DD1, FILL10 where it is below, and
    // neither where they are equal.
    var varFILL9 = FILLRGN(varDD > varDD1, varDD, varDD1); 
    varFILL9.SetAttrs("Brush#5000FF00");
    var varFILL10 = FILLRGN(varDD < varDD1, varDD, varDD1); 
    varFILL10.SetAttrs("Brush#80008000");
    // With TYPE 1, VBuy is the distance of the close above the lowest low of the window, which
    // includes the current bar, so it is never negative. Otherwise it is the current low minus the
    // lowest low of the window ending one bar back, and it turns negative on a bar that makes a
    // new low. The ten series differ only in window length, 5 to 50 in steps of 5.
    var varVBuy1 = IF(TYPE == 1, CLOSE - LLV(LOW, 5), LOW - REF(LLV(LOW, 5), 1)); 
    varVBuy1.Name = "VBuy1";
    var varVBuy2 = IF(TYPE == 1, CLOSE - LLV(LOW, 10), LOW - REF(LLV(LOW, 10), 1)); 
    varVBuy2.Name = "VBuy2";
    var varVBuy3 = IF(TYPE == 1, CLOSE - LLV(LOW, 15), LOW - REF(LLV(LOW, 15), 1)); 
    varVBuy3.Name = "VBuy3";
    var varVBuy4 = IF(TYPE == 1, CLOSE - LLV(LOW, 20), LOW - REF(LLV(LOW, 20), 1)); 
    varVBuy4.Name = "VBuy4";
    var varVBuy5 = IF(TYPE == 1, CLOSE - LLV(LOW, 25), LOW - REF(LLV(LOW, 25), 1)); 
    varVBuy5.Name = "VBuy5";
    var varVBuy6 = IF(TYPE == 1, CLOSE - LLV(LOW, 30), LOW - REF(LLV(LOW, 30), 1)); 
    varVBuy6.Name = "VBuy6";
    var varVBuy7 = IF(TYPE == 1, CLOSE - LLV(LOW, 35), LOW - REF(LLV(LOW, 35), 1)); 
    varVBuy7.Name = "VBuy7";
    var varVBuy8 = IF(TYPE == 1, CLOSE - LLV(LOW, 40), LOW - REF(LLV(LOW, 40), 1)); 
    varVBuy8.Name = "VBuy8";
    var varVBuy9 = IF(TYPE == 1, CLOSE - LLV(LOW, 45), LOW - REF(LLV(LOW, 45), 1)); 
    varVBuy9.Name = "VBuy9";
    var varVBuy10 = IF(TYPE == 1, CLOSE - LLV(LOW, 50), LOW - REF(LLV(LOW, 50), 1)); 
    varVBuy10.Name = "VBuy10";
    // Each raw buy-pressure series is smoothed with SMA over LENGTH bars to form the baseline that
    // the ratio below divides by.
    var varAvgBP1 = SMA(varVBuy1, LENGTH); 
    varAvgBP1.Name = "AvgBP1";
    var varAvgBP2 = SMA(varVBuy2, LENGTH); 
    varAvgBP2.Name = "AvgBP2";
    var varAvgBP3 = SMA(varVBuy3, LENGTH); 
    varAvgBP3.Name = "AvgBP3";
    var varAvgBP4 = SMA(varVBuy4, LENGTH); 
    varAvgBP4.Name = "AvgBP4";
    var varAvgBP5 = SMA(varVBuy5, LENGTH); 
    varAvgBP5.Name = "AvgBP5";
    var varAvgBP6 = SMA(varVBuy6, LENGTH); 
    varAvgBP6.Name = "AvgBP6";
    var varAvgBP7 = SMA(varVBuy7, LENGTH); 
    varAvgBP7.Name = "AvgBP7";
    var varAvgBP8 = SMA(varVBuy8, LENGTH); 
    varAvgBP8.Name = "AvgBP8";
    var varAvgBP9 = SMA(varVBuy9, LENGTH); 
    varAvgBP9.Name = "AvgBP9";
    var varAvgBP10 = SMA(varVBuy10, LENGTH); 
    varAvgBP10.Name = "AvgBP10";
    // The divisor is twice the average. An average of exactly zero is replaced by 1 to avoid
    // dividing by zero; in that case the ratio becomes VBuy times 100. Averages that are near zero
    // but not zero are not replaced.
    var varVarZB1 = IF(2 * varAvgBP1 == 0, 1, 2 * varAvgBP1); 
    varVarZB1.Name = "VarZB1";
    var varVarZB2 = IF(2 * varAvgBP2 == 0, 1, 2 * varAvgBP2); 
    varVarZB2.Name = "VarZB2";
    var varVarZB3 = IF(2 * varAvgBP3 == 0, 1, 2 * varAvgBP3); 
    varVarZB3.Name = "VarZB3";
    var varVarZB4 = IF(2 * varAvgBP4 == 0, 1, 2 * varAvgBP4); 
    varVarZB4.Name = "VarZB4";
    var varVarZB5 = IF(2 * varAvgBP5 == 0, 1, 2 * varAvgBP5); 
    varVarZB5.Name = "VarZB5";
    var varVarZB6 = IF(2 * varAvgBP6 == 0, 1, 2 * varAvgBP6); 
    varVarZB6.Name = "VarZB6";
    var varVarZB7 = IF(2 * varAvgBP7 == 0, 1, 2 * varAvgBP7); 
    varVarZB7.Name = "VarZB7";
    var varVarZB8 = IF(2 * varAvgBP8 == 0, 1, 2 * varAvgBP8); 
    varVarZB8.Name = "VarZB8";
    var varVarZB9 = IF(2 * varAvgBP9 == 0, 1, 2 * varAvgBP9); 
    varVarZB9.Name = "VarZB9";
    var varVarZB10 = IF(2 * varAvgBP10 == 0, 1, 2 * varAvgBP10); 
    varVarZB10.Name = "VarZB10";
    // The ratio is 50 when VBuy equals its average and 100 at twice the average. For example, VBuy
    // 3 against an average of 1.5 gives 3 / 3 * 100 = 100.
    var varBuyPCT1 = varVBuy1 / varVarZB1 * 100; 
    varBuyPCT1.Name = "BuyPCT1";
    var varBuyPCT2 = varVBuy2 / varVarZB2 * 100; 
    varBuyPCT2.Name = "BuyPCT2";
    var varBuyPCT3 = varVBuy3 / varVarZB3 * 100; 
    varBuyPCT3.Name = "BuyPCT3";
    var varBuyPCT4 = varVBuy4 / varVarZB4 * 100; 
    varBuyPCT4.Name = "BuyPCT4";
    var varBuyPCT5 = varVBuy5 / varVarZB5 * 100; 
    varBuyPCT5.Name = "BuyPCT5";
    var varBuyPCT6 = varVBuy6 / varVarZB6 * 100; 
    varBuyPCT6.Name = "BuyPCT6";
    var varBuyPCT7 = varVBuy7 / varVarZB7 * 100; 
    varBuyPCT7.Name = "BuyPCT7";
    var varBuyPCT8 = varVBuy8 / varVarZB8 * 100; 
    varBuyPCT8.Name = "BuyPCT8";
    var varBuyPCT9 = varVBuy9 / varVarZB9 * 100; 
    varBuyPCT9.Name = "BuyPCT9";
    var varBuyPCT10 = varVBuy10 / varVarZB10 * 100; 
    varBuyPCT10.Name = "BuyPCT10";
    // Mirrors VBuy. With TYPE 1 it is the window's highest high minus the close, never negative.
    // Otherwise it is the highest high ending one bar back minus the current high, which is
    // negative on a new high.
    var varVSell1 = IF(TYPE == 1, HHV(HIGH, 5) - CLOSE, REF(HHV(HIGH, 5), 1) - HIGH); 
    varVSell1.Name = "VSell1";
    var varVSell2 = IF(TYPE == 1, HHV(HIGH, 10) - CLOSE, REF(HHV(HIGH, 10), 1) - HIGH); 
    varVSell2.Name = "VSell2";
    var varVSell3 = IF(TYPE == 1, HHV(HIGH, 15) - CLOSE, REF(HHV(HIGH, 15), 1) - HIGH); 
    varVSell3.Name = "VSell3";
    var varVSell4 = IF(TYPE == 1, HHV(HIGH, 20) - CLOSE, REF(HHV(HIGH, 20), 1) - HIGH); 
    varVSell4.Name = "VSell4";
    var varVSell5 = IF(TYPE == 1, HHV(HIGH, 25) - CLOSE, REF(HHV(HIGH, 25), 1) - HIGH); 
    varVSell5.Name = "VSell5";
    var varVSell6 = IF(TYPE == 1, HHV(HIGH, 30) - CLOSE, REF(HHV(HIGH, 30), 1) - HIGH); 
    varVSell6.Name = "VSell6";
    var varVSell7 = IF(TYPE == 1, HHV(HIGH, 35) - CLOSE, REF(HHV(HIGH, 35), 1) - HIGH); 
    varVSell7.Name = "VSell7";
    var varVSell8 = IF(TYPE == 1, HHV(HIGH, 40) - CLOSE, REF(HHV(HIGH, 40), 1) - HIGH); 
    varVSell8.Name = "VSell8";
    var varVSell9 = IF(TYPE == 1, HHV(HIGH, 45) - CLOSE, REF(HHV(HIGH, 45), 1) - HIGH); 
    varVSell9.Name = "VSell9";
    var varVSell10 = IF(TYPE == 1, HHV(HIGH, 50) - CLOSE, REF(HHV(HIGH, 50), 1) - HIGH); 
    varVSell10.Name = "VSell10";
    // Sell-side averages use the same SMA and LENGTH as the buy side, so matching indices stay
    // comparable.
    var varAvgSP1 = SMA(varVSell1, LENGTH); 
    varAvgSP1.Name = "AvgSP1";
    var varAvgSP2 = SMA(varVSell2, LENGTH); 
    varAvgSP2.Name = "AvgSP2";
    var varAvgSP3 = SMA(varVSell3, LENGTH); 
    varAvgSP3.Name = "AvgSP3";
    var varAvgSP4 = SMA(varVSell4, LENGTH); 
    varAvgSP4.Name = "AvgSP4";
    var varAvgSP5 = SMA(varVSell5, LENGTH); 
    varAvgSP5.Name = "AvgSP5";
    var varAvgSP6 = SMA(varVSell6, LENGTH); 
    varAvgSP6.Name = "AvgSP6";
    var varAvgSP7 = SMA(varVSell7, LENGTH); 
    varAvgSP7.Name = "AvgSP7";
    var varAvgSP8 = SMA(varVSell8, LENGTH); 
    varAvgSP8.Name = "AvgSP8";
    var varAvgSP9 = SMA(varVSell9, LENGTH); 
    varAvgSP9.Name = "AvgSP9";
    var varAvgSP10 = SMA(varVSell10, LENGTH); 
    varAvgSP10.Name = "AvgSP10";
    // Same zero guard as the buy divisors.
    var varVarZS1 = IF(2 * varAvgSP1 == 0, 1, 2 * varAvgSP1); 
    varVarZS1.Name = "VarZS1";
    var varVarZS2 = IF(2 * varAvgSP2 == 0, 1, 2 * varAvgSP2); 
    varVarZS2.Name = "VarZS2";
    var varVarZS3 = IF(2 * varAvgSP3 == 0, 1, 2 * varAvgSP3); 
    varVarZS3.Name = "VarZS3";
    var varVarZS4 = IF(2 * varAvgSP4 == 0, 1, 2 * varAvgSP4); 
    varVarZS4.Name = "VarZS4";
    var varVarZS5 = IF(2 * varAvgSP5 == 0, 1, 2 * varAvgSP5); 
    varVarZS5.Name = "VarZS5";
    var varVarZS6 = IF(2 * varAvgSP6 == 0, 1, 2 * varAvgSP6); 
    varVarZS6.Name = "VarZS6";
    var varVarZS7 = IF(2 * varAvgSP7 == 0, 1, 2 * varAvgSP7); 
    varVarZS7.Name = "VarZS7";
    var varVarZS8 = IF(2 * varAvgSP8 == 0, 1, 2 * varAvgSP8); 
    varVarZS8.Name = "VarZS8";
    var varVarZS9 = IF(2 * varAvgSP9 == 0, 1, 2 * varAvgSP9); 
    varVarZS9.Name = "VarZS9";
    var varVarZS10 = IF(2 * varAvgSP10 == 0, 1, 2 * varAvgSP10); 
    varVarZS10.Name = "VarZS10";
    // Scaled exactly like the buy ratios, so comparing BuyPCTk with SellPCTk compares each side
    // relative to its own average.
    var varSellPCT1 = varVSell1 / varVarZS1 * 100; 
    varSellPCT1.Name = "SellPCT1";
    var varSellPCT2 = varVSell2 / varVarZS2 * 100; 
    varSellPCT2.Name = "SellPCT2";
    var varSellPCT3 = varVSell3 / varVarZS3 * 100; 
    varSellPCT3.Name = "SellPCT3";
    var varSellPCT4 = varVSell4 / varVarZS4 * 100; 
    varSellPCT4.Name = "SellPCT4";
    var varSellPCT5 = varVSell5 / varVarZS5 * 100; 
    varSellPCT5.Name = "SellPCT5";
    var varSellPCT6 = varVSell6 / varVarZS6 * 100; 
    varSellPCT6.Name = "SellPCT6";
    var varSellPCT7 = varVSell7 / varVarZS7 * 100; 
    varSellPCT7.Name = "SellPCT7";
    var varSellPCT8 = varVSell8 / varVarZS8 * 100; 
    varSellPCT8.Name = "SellPCT8";
    var varSellPCT9 = varVSell9 / varVarZS9 * 100; 
    varSellPCT9.Name = "SellPCT9";
    var varSellPCT10 = varVSell10 / varVarZS10 * 100; 
    varSellPCT10.Name = "SellPCT10";
    // Closeup uses >= and CloseDn uses <, so an unchanged close counts as up. Where the previous
    // close exists, every bar falls into exactly one of the two.
    var varCloseup = (CLOSE >= REF(CLOSE, 1)); 
    varCloseup.Name = "Closeup";
    var varCloseDn = (CLOSE < REF(CLOSE, 1)); 
    varCloseDn.Name = "CloseDn";
    // Modes 1 to 10 each produce four series. Red is drawn where sell pressure is higher and blue
    // where buy pressure is higher, with a white body on up closes and a filled body on down
    // closes. Both comparisons are strict, so a bar where the two ratios are equal gets none of
    // the four.
    var varAA1 = IF((DALDARA == 1) & (varBuyPCT1 < varSellPCT1) & varCloseup, STOCK, NoneValue); 
    varAA1.Name = "AA1";
    varAA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
    var varAA2 = IF((DALDARA == 1) & (varBuyPCT1 < varSellPCT1) & varCloseDn, STOCK, NoneValue); 
    varAA2.Name = "AA2";
    varAA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
    var varAA3 = IF((DALDARA == 1) & (varBuyPCT1 > varSellPCT1) & varCloseup, STOCK, NoneValue); 
    varAA3.Name = "AA3";
    varAA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
    var varAA4 = IF((DALDARA == 1) & (varBuyPCT1 > varSellPCT1) & varCloseDn, STOCK, NoneValue); 
    varAA4.Name = "AA4";
    varAA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
    // Mode 2 repeats the pattern with the 10-bar ratios; each later mode moves up by 5 bars,
    // ending at 50 bars for mode 10.
    var varAA5 = IF((DALDARA == 2) & (varBuyPCT2 < varSellPCT2) & varCloseup, STOCK, NoneValue); 
    varAA5.Name = "AA5";
    varAA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
    var varAA6 = IF((DALDARA == 2) & (varBuyPCT2 < varSellPCT2) & varCloseDn, STOCK, NoneValue); 
    varAA6.Name = "AA6";
    varAA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
    var varAA7 = IF((DALDARA == 2) & (varBuyPCT2 > varSellPCT2) & varCloseup, STOCK, NoneValue); 
    varAA7.Name = "AA7";
    varAA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
    var varAA8 = IF((DALDARA == 2) & (varBuyPCT2 > varSellPCT2) & varCloseDn, STOCK, NoneValue); 
    varAA8.Name = "AA8";
    varAA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
    var varAA9 = IF((DALDARA == 3) & (varBuyPCT3 < varSellPCT3) & varCloseup, STOCK, NoneValue); 
    varAA9.Name = "AA9";
    varAA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
    var varAA10 = IF((DALDARA == 3) & (varBuyPCT3 < varSellPCT3) & varCloseDn, STOCK, NoneValue); 
    varAA10.Name = "AA10";
    varAA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
    var varAA11 = IF((DALDARA == 3) & (varBuyPCT3 > varSellPCT3) & varCloseup, STOCK, NoneValue); 
    varAA11.Name = "AA11";
    varAA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
    var varAA12 = IF((DALDARA == 3) & (varBuyPCT3 > varSellPCT3) & varCloseDn, STOCK, NoneValue); 
    varAA12.Name = "AA12";
    varAA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
    var varAA13 = IF((DALDARA == 4) & (varBuyPCT4 < varSellPCT4) & varCloseup, STOCK, NoneValue); 
    varAA13.Name = "AA13";
    varAA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
    var varAA14 = IF((DALDARA == 4) & (varBuyPCT4 < varSellPCT4) & varCloseDn, STOCK, NoneValue); 
    varAA14.Name = "AA14";
    varAA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
    var varAA15 = IF((DALDARA == 4) & (varBuyPCT4 > varSellPCT4) & varCloseup, STOCK, NoneValue); 
    varAA15.Name = "AA15";
    varAA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
    var varAA16 = IF((DALDARA == 4) & (varBuyPCT4 > varSellPCT4) & varCloseDn, STOCK, NoneValue); 
    varAA16.Name = "AA16";
    varAA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
    var varAA17 = IF((DALDARA == 5) & (varBuyPCT5 < varSellPCT5) & varCloseup, STOCK, NoneValue); 
    varAA17.Name = "AA17";
    varAA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
    var varAA18 = IF((DALDARA == 5) & (varBuyPCT5 < varSellPCT5) & varCloseDn, STOCK, NoneValue); 
    varAA18.Name = "AA18";
    varAA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
    var varAA19 = IF((DALDARA == 5) & (varBuyPCT5 > varSellPCT5) & varCloseup, STOCK, NoneValue); 
    varAA19.Name = "AA19";
    varAA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
    var varAA20 = IF((DALDARA == 5) & (varBuyPCT5 > varSellPCT5) & varCloseDn, STOCK, NoneValue); 
    varAA20.Name = "AA20";
    varAA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
    var varAA21 = IF((DALDARA == 6) & (varBuyPCT6 < varSellPCT6) & varCloseup, STOCK, NoneValue); 
    varAA21.Name = "AA21";
    varAA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
    var varAA22 = IF((DALDARA == 6) & (varBuyPCT6 < varSellPCT6) & varCloseDn, STOCK, NoneValue); 
    varAA22.Name = "AA22";
    varAA22.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
    var varAA23 = IF((DALDARA == 6) & (varBuyPCT6 > varSellPCT6) & varCloseup, STOCK, NoneValue); 
    varAA23.Name = "AA23";
    varAA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
    var varAA24 = IF((DALDARA == 6) & (varBuyPCT6 > varSellPCT6) & varCloseDn, STOCK, NoneValue); 
    varAA24.Name = "AA24";
    varAA24.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
    var varAA25 = IF((DALDARA == 7) & (varBuyPCT7 < varSellPCT7) & varCloseup, STOCK, NoneValue); 
    varAA25.Name = "AA25";
    varAA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
    var varAA26 = IF((DALDARA == 7) & (varBuyPCT7 < varSellPCT7) & varCloseDn, STOCK, NoneValue); 
    varAA26.Name = "AA26";
    varAA26.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
    var varAA27 = IF((DALDARA == 7) & (varBuyPCT7 > varSellPCT7) & varCloseup, STOCK, NoneValue); 
    varAA27.Name = "AA27";
    varAA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
    var varAA28 = IF((DALDARA == 7) & (varBuyPCT7 > varSellPCT7) & varCloseDn, STOCK, NoneValue); 
    varAA28.Name = "AA28";
    varAA28.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
    var varAA29 = IF((DALDARA == 8) & (varBuyPCT8 < varSellPCT8) & varCloseup, STOCK, NoneValue); 
    varAA29.Name = "AA29";
    varAA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
    var varAA30 = IF((DALDARA == 8) & (varBuyPCT8 < varSellPCT8) & varCloseDn, STOCK, NoneValue); 
    varAA30.Name = "AA30";
    varAA30.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
    var varAA31 = IF((DALDARA == 8) & (varBuyPCT8 > varSellPCT8) & varCloseup, STOCK, NoneValue); 
    varAA31.Name = "AA31";
    varAA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
    var varAA32 = IF((DALDARA == 8) & (varBuyPCT8 > varSellPCT8) & varCloseDn, STOCK, NoneValue); 
    varAA32.Name = "AA32";
    varAA32.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
    var varAA33 = IF((DALDARA == 9) & (varBuyPCT9 < varSellPCT9) & varCloseup, STOCK, NoneValue); 
    varAA33.Name = "AA33";
    varAA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
    var varAA34 = IF((DALDARA == 9) & (varBuyPCT9 < varSellPCT9) & varCloseDn, STOCK, NoneValue); 
    varAA34.Name = "AA34";
    varAA34.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
    var varAA35 = IF((DALDARA == 9) & (varBuyPCT9 > varSellPCT9) & varCloseup, STOCK, NoneValue); 
    varAA35.Name = "AA35";
    varAA35.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
    var varAA36 = IF((DALDARA == 9) & (varBuyPCT9 > varSellPCT9) & varCloseDn, STOCK, NoneValue); 
    varAA36.Name = "AA36";
    varAA36.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
    // Mode 10 compares the 50-bar ratios.
    var varAA37 = IF((DALDARA == 10) & (varBuyPCT10 < varSellPCT10) & varCloseup, STOCK, NoneValue); 
    varAA37.Name = "AA37";
    varAA37.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
    var varAA38 = IF((DALDARA == 10) & (varBuyPCT10 < varSellPCT10) & varCloseDn, STOCK, NoneValue); 
    varAA38.Name = "AA38";
    varAA38.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
    var varAA39 = IF((DALDARA == 10) & (varBuyPCT10 > varSellPCT10) & varCloseup, STOCK, NoneValue); 
    varAA39.Name = "AA39";
    varAA39.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
    var varAA40 = IF((DALDARA == 10) & (varBuyPCT10 > varSellPCT10) & varCloseDn, STOCK, NoneValue); 
    varAA40.Name = "AA40";
    varAA40.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
    // Mode 11 colours by the short pivot average. It is red below the lower of DD and DD1, blue at
    // or above the higher, and gold between (or on the lower line). A close exactly on PLmn, below
    // PLmx, is gold.
    var varAA41 = IF((DALDARA == 11) & (CLOSE < varPLmn) & varCloseup, STOCK, NoneValue); 
    varAA41.Name = "AA41";
    varAA41.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
    var varAA42 = IF((DALDARA == 11) & (CLOSE < varPLmn) & varCloseDn, STOCK, NoneValue); 
    varAA42.Name = "AA42";
    varAA42.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
    var varAA43 = IF((DALDARA == 11) & (CLOSE >= varPLmx) & varCloseup, STOCK, NoneValue); 
    varAA43.Name = "AA43";
    varAA43.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
    var varAA44 = IF((DALDARA == 11) & (CLOSE >= varPLmx) & varCloseDn, STOCK, NoneValue); 
    varAA44.Name = "AA44";
    varAA44.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
    var varAA45 = IF((DALDARA == 11) & (CLOSE < varPLmx) & (CLOSE >= varPLmn) & varCloseup, STOCK, NoneValue); 
    varAA45.Name = "AA45";
    varAA45.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
    var varAA46 = IF((DALDARA == 11) & (CLOSE < varPLmx) & (CLOSE >= varPLmn) & varCloseDn, STOCK, NoneValue); 
    varAA46.Name = "AA46";
    varAA46.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
    // Mode 12 uses the same three-way split against the lower and higher of Tenkan and Kijun. A
    // close exactly on MnTK, below MxTK, is gold.
    var varAA47 = IF((DALDARA == 12) & (CLOSE < varMnTK) & varCloseup, STOCK, NoneValue); 
    varAA47.Name = "AA47";
    varAA47.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
    var varAA48 = IF((DALDARA == 12) & (CLOSE < varMnTK) & varCloseDn, STOCK, NoneValue); 
    varAA48.Name = "AA48";
    varAA48.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
    var varAA49 = IF((DALDARA == 12) & (CLOSE >= varMxTK) & varCloseup, STOCK, NoneValue); 
    varAA49.Name = "AA49";
    varAA49.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
    var varAA50 = IF((DALDARA == 12) & (CLOSE >= varMxTK) & varCloseDn, STOCK, NoneValue); 
    varAA50.Name = "AA50";
    varAA50.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
    var varAA51 = IF((DALDARA == 12) & (CLOSE >= varMnTK) & (CLOSE < varMxTK) & varCloseup, STOCK, NoneValue); 
    varAA51.Name = "AA51";
    varAA51.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
    var varAA52 = IF((DALDARA == 12) & (CLOSE >= varMnTK) & (CLOSE < varMxTK) & varCloseDn, STOCK, NoneValue); 
    varAA52.Name = "AA52";
    varAA52.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
    // Hides the text labels of every colouring series, including those the chosen mode leaves at
    // NoneValue.
    SETTEXTVISIBLE(varAA1, false);
    SETTEXTVISIBLE(varAA2, false);
    SETTEXTVISIBLE(varAA3, false);
    SETTEXTVISIBLE(varAA4, false);
    SETTEXTVISIBLE(varAA5, false);
    SETTEXTVISIBLE(varAA6, false);
    SETTEXTVISIBLE(varAA7, false);
    SETTEXTVISIBLE(varAA8, false);
    SETTEXTVISIBLE(varAA9, false);
    SETTEXTVISIBLE(varAA10, false);
    SETTEXTVISIBLE(varAA11, false);
    SETTEXTVISIBLE(varAA12, false);
    SETTEXTVISIBLE(varAA13, false);
    SETTEXTVISIBLE(varAA14, false);
    SETTEXTVISIBLE(varAA15, false);
    SETTEXTVISIBLE(varAA16, false);
    SETTEXTVISIBLE(varAA17, false);
    SETTEXTVISIBLE(varAA18, false);
    SETTEXTVISIBLE(varAA19, false);
    SETTEXTVISIBLE(varAA20, false);
    SETTEXTVISIBLE(varAA21, false);
    SETTEXTVISIBLE(varAA22, false);
    SETTEXTVISIBLE(varAA23, false);
    SETTEXTVISIBLE(varAA24, false);
    SETTEXTVISIBLE(varAA25, false);
    SETTEXTVISIBLE(varAA26, false);
    SETTEXTVISIBLE(varAA27, false);
    SETTEXTVISIBLE(varAA28, false);
    SETTEXTVISIBLE(varAA29, false);
    SETTEXTVISIBLE(varAA30, false);
    SETTEXTVISIBLE(varAA31, false);
    SETTEXTVISIBLE(varAA32, false);
    SETTEXTVISIBLE(varAA33, false);
    SETTEXTVISIBLE(varAA34, false);
    SETTEXTVISIBLE(varAA35, false);
    SETTEXTVISIBLE(varAA36, false);
    SETTEXTVISIBLE(varAA37, false);
    SETTEXTVISIBLE(varAA38, false);
    SETTEXTVISIBLE(varAA39, false);
    SETTEXTVISIBLE(varAA40, false);
    SETTEXTVISIBLE(varAA41, false);
    SETTEXTVISIBLE(varAA42, false);
    SETTEXTVISIBLE(varAA43, false);
    SETTEXTVISIBLE(varAA44, false);
    SETTEXTVISIBLE(varAA45, false);
    SETTEXTVISIBLE(varAA46, false);
    SETTEXTVISIBLE(varAA47, false);
    SETTEXTVISIBLE(varAA48, false);
    SETTEXTVISIBLE(varAA49, false);
    SETTEXTVISIBLE(varAA50, false);
    SETTEXTVISIBLE(varAA51, false);
    SETTEXTVISIBLE(varAA52, false);
    // Lists what is plotted: the channel and its fills, Tenkan, Kijun, Chikou and the Senkou lines
    // with their fills, DD, DD1 and WD with their fills, and all 52 colouring series.
    return new FormulaPackage(new[] 
			{ varhh, varhl, varlh, varll, varDCA2, varFILL1, varFILL2, varTenkan, varKijun, varChikou, varSenkouA, varSenkouB, varFILL3, varFILL4, varFILL5, varFILL6, varFILL7, varFILL8, varDD, varDD1, varWD, varFILL9, varFILL10, varAA1, varAA2, varAA3, varAA4, varAA5, varAA6, varAA7, varAA8, varAA9, varAA10, varAA11, varAA12, varAA13, varAA14, varAA15, varAA16, varAA17, varAA18, varAA19, varAA20, varAA21, varAA22, varAA23, varAA24, varAA25, varAA26, varAA27, varAA28, varAA29, varAA30, varAA31, varAA32, varAA33, varAA34, varAA35, varAA36, varAA37, varAA38, varAA39, varAA40, varAA41, varAA42, varAA43, varAA44, varAA45, varAA46, varAA47, varAA48, varAA49, varAA50, varAA51, varAA52 }, "");
        }
        #endregion
    }


}
