/*
 * Builds one chart overlay from price data: volatility bands around a shifted typical-price
 * average, Ichimoku-style Tenkan, Kijun, Senkou and Chikou lines with shaded clouds, a short pivot
 * ribbon, and candle recolouring. The constructor registers the parameters the fields hold, and
 * Run builds every series in a single pass in which later blocks read earlier ones. Twenty
 * Butterworth-filtered high/low channels give twenty 0-or-1 flags and their sum, Total. The
 * DALDARA parameter picks which flag, sum, ribbon or range drives the bar colours. Run ends by
 * packaging a fixed list of plotted series, and any helper series left out of that list is never
 * drawn.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// The parameter fields are set up in the constructor, Run does all of the computing, and
    /// LongName supplies the display name "Clouds".
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Blue_Magic_SSL_Buttered_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window length shared by the typical-price average behind MID and by the STDP(CLOSE, BBN)
        /// term that sets how wide both band pairs are.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier for the inner bands HL and LL: with MID 100, an STDP term of 2 and P1 1, they
        /// sit at 102 and 98.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier for the outer bands HL2 and LL2: with the same MID 100, STDP term 2 and P2 2,
        /// they sit at 104 and 96.
        /// </summary>
        public double P2;
        /// <summary>
        /// Window for the Tenkan midpoint, which feeds SenkouA, MnTK, MxTK and the Tenkan/Kijun
        /// fills.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun, and also the shift applied to SenkouA, SenkouB and Chikou and half the
        /// window of SenkouB, so 26 gives SenkouB a 52-bar range.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Compared only with zero: 0 makes every Chikou value NaN, and any other value plots the
        /// shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Matched with == against the whole numbers 1 to 23 in the AA formulas, so a value with a
        /// fraction matches no mode and every colouring series stays NaN.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Registers the seven parameters, each as a name followed by three numbers written as
        /// strings, plus an empty string and the LIVEONLY type.
        /// </summary>
        public DALDARA_HK_OB20_Blue_Magic_SSL_Buttered_5_Thru_100_IC_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.LIVEONLY);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.LIVEONLY);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.LIVEONLY);

            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.LIVEONLY);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.LIVEONLY);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.LIVEONLY);
            // DALDARA selects the bar colouring. 1 is the Total trend, 2 to 21 are the single channels
            // from 5 to 100, 22 is the pivot ribbon and 23 is the Tenkan/Kijun range. 0 turns
            // colouring off.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.LIVEONLY);
        }
        /// <summary>
        /// Builds every series in order and returns them in one package. Each block reads only what
        /// is built above it: DD feeds PLmn and PLmx for mode 22, MnTK and MxTK feed mode 23, and
        /// A1 to A20 with Total feed modes 1 to 21. Moving a block above a series it reads would
        /// break the build.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored first, before any series below is built from H, L, C, HIGH, LOW or CLOSE.
            DataProvider = DP;

            ///////////Baseline  
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            // MID is the BBN-bar average of the typical price (H + L + C) / 3, read one bar back
            // through REF(..., 1). A bar with H 12, L 8 and C 10 contributes 10 to that average.
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // The same STDP(CLOSE, BBN) term scaled by P1 is added here and subtracted for LL, so
            // the inner pair is symmetric about MID.
            FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            // The outer pair uses the same term scaled by P2, so with the defaults P1 1 and P2 2
            // it sits twice as far from MID as the inner pair.
            FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            ///////////Tenken-Kijun_Kumo 

            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
            // bars, so a highest high of 110 and a lowest low of 90 give 100.
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            // Kijun uses the same midpoint rule over KIJUNPERIOD bars.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // When CHIKOU_PLT is 0, the IF returns NaN for the whole series. Otherwise it reads
            // the close with the offset negated, the opposite direction to REF(..., 1), so each
            // point takes the close KIJUNPERIOD bars later.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They bound
            // the green and sand fills against the Senkou span, and they set the three zones of
            // mode 23.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";

            // SenkouA is the Tenkan/Kijun average shifted by KIJUNPERIOD bars, so Tenkan 100 and
            // Kijun 96 give 98 at the shifted bar.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // SenkouB is the high/low midpoint over twice KIJUNPERIOD, shifted by KIJUNPERIOD like
            // SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnSAB and MxSAB bound the span between the two Senkou lines, so the fills below can
            // compare the whole Tenkan/Kijun pair with the whole span.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";

            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";

            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";

            // TKCloudG fills only where even the lower of Tenkan and Kijun is above the upper
            // Senkou line. With Tenkan 105, Kijun 103, SenkouA 100 and SenkouB 98, MnTK 103 is
            // above MxSAB 100, so the fill is drawn. TKCloudR mirrors this below the span, and
            // when the pair overlaps the span neither fill is drawn.
            FormulaData TKCloudG = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            TKCloudG.SetAttrs("Brush#307FFF00");

            FormulaData TKCloudR = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            TKCloudR.SetAttrs("Brush#30F4A460");

            // SCloudB and SCloudR split the Senkou span by which line is higher. Both use strict
            // comparisons, so a bar where SenkouA equals SenkouB gets neither fill.
            FormulaData SCloudB = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            SCloudB.SetAttrs("Brush#300000FF");

            FormulaData SCloudR = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            SCloudR.SetAttrs("Brush#30FF0000");

            // TKCloudB and TKCloudP split the space between Tenkan and Kijun the same way, also
            // strictly, so a bar where the two are equal is left unshaded.
            FormulaData TKCloudB = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            TKCloudB.SetAttrs("Brush#3500FFFF");

            FormulaData TKCloudP = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            TKCloudP.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            ////////////Ichi Pump

            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            // DD is the 3-bar typical-price average read one bar back. DD1 below is DD one more
            // bar back, so the pair compares two consecutive values of the same average.
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            // WD is the 15-bar version of the same average. It is only plotted; no other series
            // reads it.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn are the upper and lower of DD and DD1, so DD 11 with DD1 10 gives PLmx
            // 11 and PLmn 10. They are the bounds of mode 22.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // PrimG shades where DD rose from DD1 and PrimR where it fell. When the two are equal,
            // neither shades.
            FormulaData PrimG = FILLRGN(DD > DD1, DD, DD1);
            PrimG.SetAttrs("Brush#5000FF00");

            FormulaData PrimR = FILLRGN(DD < DD1, DD, DD1);
            PrimR.SetAttrs("Brush#80008000");

            ////////////////////SSL

            FormulaData H1 = BUTTERWORTHFILTER_2POLE(HIGH, 5);
            // Twenty filtered high/low pairs follow, with periods stepping by 5 from 5 to 100, so
            // pair n uses period 5n and H12/L12 use 60. Pair n feeds flag A(n), which DALDARA mode
            // n+1 reads.
            H1.Name = "H1";
            FormulaData L1 = BUTTERWORTHFILTER_2POLE(LOW, 5);
            L1.Name = "L1";

            FormulaData H2 = BUTTERWORTHFILTER_2POLE(HIGH, 10);
            H2.Name = "H2";
            FormulaData L2 = BUTTERWORTHFILTER_2POLE(LOW, 10);
            L2.Name = "L2";

            FormulaData H3 = BUTTERWORTHFILTER_2POLE(HIGH, 15);
            H3.Name = "H3";
            FormulaData L3 = BUTTERWORTHFILTER_2POLE(LOW, 15);
            L3.Name = "L3";

            FormulaData H4 = BUTTERWORTHFILTER_2POLE(HIGH, 20);
            H4.Name = "H4";
            FormulaData L4 = BUTTERWORTHFILTER_2POLE(LOW, 20);
            L4.Name = "L4";

            FormulaData H5 = BUTTERWORTHFILTER_2POLE(HIGH, 25);
            H5.Name = "H5";
            FormulaData L5 = BUTTERWORTHFILTER_2POLE(LOW, 25);
            L5.Name = "L5";

            FormulaData H6 = BUTTERWORTHFILTER_2POLE(HIGH, 30);
            H6.Name = "H6";
            FormulaData L6 = BUTTERWORTHFILTER_2POLE(LOW, 30);
            L6.Name = "L6";

            FormulaData H7 = BUTTERWORTHFILTER_2POLE(HIGH, 35);
            H7.Name = "H7";
            FormulaData L7 = BUTTERWORTHFILTER_2POLE(LOW, 35);
            L7.Name = "L7";

            FormulaData H8 = BUTTERWORTHFILTER_2POLE(HIGH, 40);
            H8.Name = "H8";
            FormulaData L8 = BUTTERWORTHFILTER_2POLE(LOW, 40);
            L8.Name = "L8";

            FormulaData H9 = BUTTERWORTHFILTER_2POLE(HIGH, 45);
            H9.Name = "H9";
            FormulaData L9 = BUTTERWORTHFILTER_2POLE(LOW, 45);
            L9.Name = "L9";

            FormulaData H10 = BUTTERWORTHFILTER_2POLE(HIGH, 50);
            H10.Name = "H10";
            FormulaData L10 = BUTTERWORTHFILTER_2POLE(LOW, 50);
            L10.Name = "L10";

            FormulaData H11 = BUTTERWORTHFILTER_2POLE(HIGH, 55);
            H11.Name = "H11";
            FormulaData L11 = BUTTERWORTHFILTER_2POLE(LOW, 55);
            L11.Name = "L11";

            FormulaData H12 = BUTTERWORTHFILTER_2POLE(HIGH, 60);
            H12.Name = "H12";
            FormulaData L12 = BUTTERWORTHFILTER_2POLE(LOW, 60);
            L12.Name = "L12";

            FormulaData H13 = BUTTERWORTHFILTER_2POLE(HIGH, 65);
            H13.Name = "H13";
            FormulaData L13 = BUTTERWORTHFILTER_2POLE(LOW, 65);
            L13.Name = "L13";

            FormulaData H14 = BUTTERWORTHFILTER_2POLE(HIGH, 70);
            H14.Name = "H14";
            FormulaData L14 = BUTTERWORTHFILTER_2POLE(LOW, 70);
            L14.Name = "L14";

            FormulaData H15 = BUTTERWORTHFILTER_2POLE(HIGH, 75);
            H15.Name = "H15";
            FormulaData L15 = BUTTERWORTHFILTER_2POLE(LOW, 75);
            L15.Name = "L15";

            FormulaData H16 = BUTTERWORTHFILTER_2POLE(HIGH, 80);
            H16.Name = "H16";
            FormulaData L16 = BUTTERWORTHFILTER_2POLE(LOW, 80);
            L16.Name = "L16";

            FormulaData H17 = BUTTERWORTHFILTER_2POLE(HIGH, 85);
            H17.Name = "H17";
            FormulaData L17 = BUTTERWORTHFILTER_2POLE(LOW, 85);
            L17.Name = "L17";

            FormulaData H18 = BUTTERWORTHFILTER_2POLE(HIGH, 90);
            H18.Name = "H18";
            FormulaData L18 = BUTTERWORTHFILTER_2POLE(LOW, 90);
            L18.Name = "L18";

            FormulaData H19 = BUTTERWORTHFILTER_2POLE(HIGH, 95);
            H19.Name = "H19";
            FormulaData L19 = BUTTERWORTHFILTER_2POLE(LOW, 95);
            L19.Name = "L19";

            FormulaData H20 = BUTTERWORTHFILTER_2POLE(HIGH, 100);
            H20.Name = "H20";
            FormulaData L20 = BUTTERWORTHFILTER_2POLE(LOW, 100);
            L20.Name = "L20";

            // Each Hlv series is +1 when the close is above the filtered high, -1 when it is below
            // the filtered low, and 0 otherwise. The letters map to the pairs in order, from HlvA
            // on pair 1 to HlvT on pair 20.
            FormulaData HlvA = IF(CLOSE > H1, 1, IF(CLOSE < L1, -1, 0));
            HlvA.Name = "HlvA";

            FormulaData HlvB = IF(CLOSE > H2, 1, IF(CLOSE < L2, -1, 0));
            HlvB.Name = "HlvB";

            FormulaData HlvC = IF(CLOSE > H3, 1, IF(CLOSE < L3, -1, 0));
            HlvC.Name = "HlvC";

            FormulaData HlvD = IF(CLOSE > H4, 1, IF(CLOSE < L4, -1, 0));
            HlvD.Name = "HlvD";

            FormulaData HlvE = IF(CLOSE > H5, 1, IF(CLOSE < L5, -1, 0));
            HlvE.Name = "HlvE";

            FormulaData HlvF = IF(CLOSE > H6, 1, IF(CLOSE < L6, -1, 0));
            HlvF.Name = "HlvF";

            FormulaData HlvG = IF(CLOSE > H7, 1, IF(CLOSE < L7, -1, 0));
            HlvG.Name = "HlvG";

            FormulaData HlvH = IF(CLOSE > H8, 1, IF(CLOSE < L8, -1, 0));
            HlvH.Name = "HlvH";

            FormulaData HlvI = IF(CLOSE > H9, 1, IF(CLOSE < L9, -1, 0));
            HlvI.Name = "HlvI";

            FormulaData HlvJ = IF(CLOSE > H10, 1, IF(CLOSE < L10, -1, 0));
            HlvJ.Name = "HlvJ";

            FormulaData HlvK = IF(CLOSE > H11, 1, IF(CLOSE < L11, -1, 0));
            HlvK.Name = "HlvK";

            FormulaData HlvL = IF(CLOSE > H12, 1, IF(CLOSE < L12, -1, 0));
            HlvL.Name = "HlvL";

            FormulaData HlvM = IF(CLOSE > H13, 1, IF(CLOSE < L13, -1, 0));
            HlvM.Name = "HlvM";

            FormulaData HlvN = IF(CLOSE > H14, 1, IF(CLOSE < L14, -1, 0));
            HlvN.Name = "HlvN";

            FormulaData HlvO = IF(CLOSE > H15, 1, IF(CLOSE < L15, -1, 0));
            HlvO.Name = "HlvO";

            FormulaData HlvP = IF(CLOSE > H16, 1, IF(CLOSE < L16, -1, 0));
            HlvP.Name = "HlvP";

            FormulaData HlvQ = IF(CLOSE > H17, 1, IF(CLOSE < L17, -1, 0));
            HlvQ.Name = "HlvQ";

            FormulaData HlvR = IF(CLOSE > H18, 1, IF(CLOSE < L18, -1, 0));
            HlvR.Name = "HlvR";

            FormulaData HlvS = IF(CLOSE > H19, 1, IF(CLOSE < L19, -1, 0));
            HlvS.Name = "HlvS";

            FormulaData HlvT = IF(CLOSE > H20, 1, IF(CLOSE < L20, -1, 0));
            HlvT.Name = "HlvT";

            // Only Hlv -1 swaps the lines, putting the filtered high into sslDown and the filtered
            // low into sslUp. For Hlv 0 and +1, sslUp holds the filtered high, so a close between
            // the two lines is treated like a close above them.
            FormulaData sslDownA = IF(HlvA < 0, H1, L1);
            sslDownA.Name = "sslDownA";
            FormulaData sslUpA = IF(HlvA < 0, L1, H1);
            sslUpA.Name = "sslUpA";

            FormulaData sslDownB = IF(HlvB < 0, H2, L2);
            sslDownB.Name = "sslDownB";
            FormulaData sslUpB = IF(HlvB < 0, L2, H2);
            sslUpB.Name = "sslUpB";

            FormulaData sslDownC = IF(HlvC < 0, H3, L3);
            sslDownC.Name = "sslDownC";
            FormulaData sslUpC = IF(HlvC < 0, L3, H3);
            sslUpC.Name = "sslUpC";

            FormulaData sslDownD = IF(HlvD < 0, H4, L4);
            sslDownD.Name = "sslDownD";
            FormulaData sslUpD = IF(HlvD < 0, L4, H4);
            sslUpD.Name = "sslUpD";

            FormulaData sslDownE = IF(HlvE < 0, H5, L5);
            sslDownE.Name = "sslDownE";
            FormulaData sslUpE = IF(HlvE < 0, L5, H5);
            sslUpE.Name = "sslUpE";

            FormulaData sslDownF = IF(HlvF < 0, H6, L6);
            sslDownF.Name = "sslDownF";
            FormulaData sslUpF = IF(HlvF < 0, L6, H6);
            sslUpF.Name = "sslUpF";

            FormulaData sslDownG = IF(HlvG < 0, H7, L7);
            sslDownG.Name = "sslDownG";
            FormulaData sslUpG = IF(HlvG < 0, L7, H7);
            sslUpG.Name = "sslUpG";

            FormulaData sslDownH = IF(HlvH < 0, H8, L8);
            sslDownH.Name = "sslDownH";
            FormulaData sslUpH = IF(HlvH < 0, L8, H8);
            sslUpH.Name = "sslUpH";

            FormulaData sslDownI = IF(HlvI < 0, H9, L9);
            sslDownI.Name = "sslDownI";
            FormulaData sslUpI = IF(HlvI < 0, L9, H9);
            sslUpI.Name = "sslUpI";

            FormulaData sslDownJ = IF(HlvJ < 0, H10, L10);
            sslDownJ.Name = "sslDownJ";
            FormulaData sslUpJ = IF(HlvJ < 0, L10, H10);
            sslUpJ.Name = "sslUpJ";

            FormulaData sslDownK = IF(HlvK < 0, H11, L11);
            sslDownK.Name = "sslDownK";
            FormulaData sslUpK = IF(HlvK < 0, L11, H11);
            sslUpK.Name = "sslUpK";

            FormulaData sslDownL = IF(HlvL < 0, H12, L12);
            sslDownL.Name = "sslDownL";
            FormulaData sslUpL = IF(HlvL < 0, L12, H12);
            sslUpL.Name = "sslUpL";

            FormulaData sslDownM = IF(HlvM < 0, H13, L13);
            sslDownM.Name = "sslDownM";
            FormulaData sslUpM = IF(HlvM < 0, L13, H13);
            sslUpM.Name = "sslUpM";

            FormulaData sslDownN = IF(HlvN < 0, H14, L14);
            sslDownN.Name = "sslDownN";
            FormulaData sslUpN = IF(HlvN < 0, L14, H14);
            sslUpN.Name = "sslUpN";

            FormulaData sslDownO = IF(HlvO < 0, H15, L15);
            sslDownO.Name = "sslDownO";
            FormulaData sslUpO = IF(HlvO < 0, L15, H15);
            sslUpO.Name = "sslUpO";

            FormulaData sslDownP = IF(HlvP < 0, H16, L16);
            sslDownP.Name = "sslDownP";
            FormulaData sslUpP = IF(HlvP < 0, L16, H16);
            sslUpP.Name = "sslUpP";

            FormulaData sslDownQ = IF(HlvQ < 0, H17, L17);
            sslDownQ.Name = "sslDownQ";
            FormulaData sslUpQ = IF(HlvQ < 0, L17, H17);
            sslUpQ.Name = "sslUpQ";

            FormulaData sslDownR = IF(HlvR < 0, H18, L18);
            sslDownR.Name = "sslDownR";
            FormulaData sslUpR = IF(HlvR < 0, L18, H18);
            sslUpR.Name = "sslUpR";

            FormulaData sslDownS = IF(HlvS < 0, H19, L19);
            sslDownS.Name = "sslDownS";
            FormulaData sslUpS = IF(HlvS < 0, L19, H19);
            sslUpS.Name = "sslUpS";

            FormulaData sslDownT = IF(HlvT < 0, H20, L20);
            sslDownT.Name = "sslDownT";
            FormulaData sslUpT = IF(HlvT < 0, L20, H20);
            sslUpT.Name = "sslUpT";

            // Each A flag is 1 or 0. With H1 105 and L1 95, a close of 100 gives HlvA 0, sslUpA
            // 105 and sslDownA 95, so A1 is 1. A close of 90 gives HlvA -1, sslUpA 95 and sslDownA
            // 105, so A1 is 0.
            FormulaData A1 = IF(sslUpA > sslDownA, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(sslUpB > sslDownB, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(sslUpC > sslDownC, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(sslUpD > sslDownD, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(sslUpE > sslDownE, 1, 0);
            A5.Name = "A5";

            FormulaData A6 = IF(sslUpF > sslDownF, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(sslUpG > sslDownG, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(sslUpH > sslDownH, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(sslUpI > sslDownI, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(sslUpJ > sslDownJ, 1, 0);
            A10.Name = "A10";

            FormulaData A11 = IF(sslUpK > sslDownK, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(sslUpL > sslDownL, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(sslUpM > sslDownM, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(sslUpN > sslDownN, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(sslUpO > sslDownO, 1, 0);
            A15.Name = "A15";

            FormulaData A16 = IF(sslUpP > sslDownP, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(sslUpQ > sslDownQ, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(sslUpR > sslDownR, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(sslUpS > sslDownS, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(sslUpT > sslDownT, 1, 0);
            A20.Name = "A20";

            // Total counts the channels whose flag is 1, from 0 to 20. Mode 1 reads only its
            // change from the previous bar: a drop from 14 to 13 is bearish, and any rise or
            // repeat is bullish.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            ////////////////////Macro_Trend_Colors

            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            CloseDn.Name = "CloseDn";

            // AA1 to AA4 recolour bars for modes 1 to 21 and return NaN for every other DALDARA, so
            // modes 0, 22 and 23 leave them empty. Mode 1 compares Total with the previous bar;
            // mode n from 2 to 21 reads A(n-1), so mode 2 uses the 5-bar channel and mode 21 the
            // 100-bar one. AA1 covers the bearish state on an up bar: a hollow white body with a
            // dark red outline.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // AA2 is the filled dark-red counterpart of AA1 for down bars. DALDARA equals at most
            // one mode number, so at most one branch of each nested IF can hold and the branch
            // order does not change the result. Because A is only 0 or 1 and Total either drops or
            // not, AA1 to AA4 do not overlap in any mode.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // AA3 marks the bullish state on up bars, with a hollow white body and blue outline.
            // The bullish state is Total holding or rising in mode 1, or the selected flag being 1
            // in modes 2 to 21. AA4 below fills the same state in blue on down bars.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Mode 22 colours bars against the pivot ribbon. Below PLmn gives red, at or above
            // PLmx gives blue, and between the two (or on PLmn) gives gold. A close exactly on
            // PLmn, below PLmx, is gold. For example, with PLmn 10 and PLmx 11, a close of 10 is
            // gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            // AA6 fills below-PLmn down bars in red, while AA5 leaves up bars in that zone hollow
            // with a red outline.
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // AA7 and AA8 colour closes at or above PLmx in blue. When DD equals DD1, PLmn equals
            // PLmx and the gold zone is empty: with both at 10, a close of 10 is blue and a close
            // of 9.9 is red.
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // AA9 and AA10 take the gold zone from PLmn up to, but not including, PLmx. Together
            // with the red zone below PLmn and the blue zone from PLmx up, the three zones leave
            // no gap.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 23 applies the same three zones to the Tenkan/Kijun range, MnTK to MxTK. A
            // close exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            // AA12 fills down bars below MnTK in red, while AA11 keeps up bars there hollow.
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // AA13 and AA14 colour closes at or above MxTK in blue. When Tenkan equals Kijun, the
            // gold zone collapses and a close at that level is blue.
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // AA15 and AA16 take the gold zone from MnTK up to, but not including, MxTK, so
            // together with the red and blue zones they leave no gap.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // All sixteen colouring series get the same SETTEXTVISIBLE(..., false) call as the
            // lines above.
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

            // Only these 37 series are returned, in this order. Total, the A, Hlv and ssl series,
            // the filtered channels, MnTK, MxTK, PLmx and PLmn are left out and serve only as
            // inputs, so a new series shows only if it is added to this array.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, TKCloudG, TKCloudR, SCloudB, SCloudR, TKCloudB, TKCloudP, DD, DD1, WD, PrimG, PrimR, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }
        /// <summary>
        /// Returns "Clouds" as the formula's long name.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }
        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
