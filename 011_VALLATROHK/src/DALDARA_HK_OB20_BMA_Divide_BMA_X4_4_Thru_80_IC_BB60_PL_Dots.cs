/*
 * Draws a chart overlay from bar prices in several layers. These are typical-price bands at two
 * standard-deviation multiples, Ichimoku-style Tenkan, Kijun, Senkou and optional Chikou lines
 * with shaded fills, short typical-price averages with fills, and price bars colored by a rule
 * picked with DALDARA. Run builds each layer as a FormulaData series from earlier series and
 * returns the plotted ones in one FormulaPackage. Thirty-five Butterworth filters of the
 * open-close midpoint feed twenty 0/1 flags, each comparing a filter with one of four times its
 * period. DALDARA 1 to 21 color bars by those flags or their total, 22 by the close against the
 * short averages, and 23 by the close against Tenkan and Kijun.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using System.ComponentModel;
using System.Drawing;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the HK category. Its own fields are the seven parameters below, which Run reads
    /// but never writes.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BMA_Divide_BMA_X4_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Look-back length shared by the band midline average and the standard deviation of close.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Standard-deviation multiplier for the inner pair of bands, HL and LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier for the outer pair, HL2 and LL2. The allowed ranges of P1 and P2 overlap
        /// between 1.8 and 3, so P1 can exceed P2, and the two pairs then swap places.
        /// </summary>
        public double P2;
        /// <summary>
        /// Window for Tenkan, the midpoint of the highest high and lowest low over this many bars.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun. It also sets the Senkou and Chikou shifts and, doubled, the Senkou B
        /// window, which is 52 at the default of 26.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero leaves the Chikou series all NaN; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar-coloring rule: 1 to 21 use the filter flags, 22 the short averages, 23
        /// Tenkan and Kijun. A value of 0 matches none of the tested values, so every colored-bar
        /// series stays NaN.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Registers the seven user parameters with their defaults and ranges; nothing is computed
        /// here.
        /// </summary>
        public DALDARA_HK_OB20_BMA_Divide_BMA_X4_4_Thru_80_IC_BB60_PL_Dots()
        {
            // Each parameter gives a default, a minimum and a maximum. DALDARA is limited to 0 to 23,
            // which covers every rule tested below.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.NORMAL);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.NORMAL);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.NORMAL);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.NORMAL);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.NORMAL);
            // Only 0 and 1 are allowed, matching the zero test that switches Chikou on or off in
            // Run.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.NORMAL);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.NORMAL);
        }
        /// <summary>
        /// Builds every series in order, since each later one combines earlier ones, then returns
        /// the plotted subset. MnTK, MxTK, PLmx, PLmn, the filters, the flags and their total only
        /// feed conditions and fills; they are not in the returned array.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored before any series below is built.
            DataProvider = DP;
            //For Upper_Dot
            FormulaData UP1 = REF(MA((H + L + C) / 3, BBN),1);
            UP1.Name = "MID";UP1.SetAttrs("Width3,ColorBlue");

            // STDP gives the population standard deviation of close over BBN bars, here scaled by
            // P1 and added to the midline.
            FormulaData UP2 = UP1 + P1 * STDP(CLOSE,BBN);
            UP2.Name = "HL";UP2.SetAttrs("Width2,ColorBlack");

            FormulaData UP3 = UP1 - P1 * STDP(CLOSE,BBN);
            UP3.Name = "LL";UP3.SetAttrs("Width2,ColorBlack");

            FormulaData UP4 = UP1 + P2 * STDP(CLOSE,BBN);
            UP4.Name = "HL2";UP4.SetAttrs("Width2,ColorBlack");

            FormulaData UP5 = UP1 - P2 * STDP(CLOSE,BBN);
            UP5.Name = "LL2";UP5.SetAttrs("Width2,ColorBlack");

            // Turns off the text display of the five band series.
            SETTEXTVISIBLE(UP1,false);
            SETTEXTVISIBLE(UP2,false);
            SETTEXTVISIBLE(UP3,false);
            SETTEXTVISIBLE(UP4,false);
            SETTEXTVISIBLE(UP5,false);

            //For Cloud
            FormulaData UC1 =  (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2;
            UC1.Name = "Tenkan";UC1.SetAttrs("ColorCyan");

            FormulaData UC2 =  (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2;
            UC2.Name = "Kijun";UC2.SetAttrs("ColorMagenta");

            // The negative offset makes REF read KIJUNPERIOD bars ahead, so each close shows
            // KIJUNPERIOD bars earlier on the chart.
            FormulaData UC3 =  IF(CHIKOU_PLT == 0,double.NaN,REF(C,-KIJUNPERIOD));
            UC3.Name ="Chikou";UC3.SetAttrs("ColorBlack");

            // Lower and upper of Tenkan and Kijun on each bar, used by the above/below-cloud fills
            // and by rule 23.
            FormulaData UC4 =  MIN(UC1,UC2);
            UC4.Name ="MnTK";

            FormulaData UC5 =  MAX(UC1,UC2);
            UC5.Name = "MxTK";

            (UC1 >= UC2).Name = "BLTK";

            (UC1 < UC2).Name ="BRTK";

            // Senkou A averages Tenkan and Kijun and takes the value from KIJUNPERIOD bars back,
            // so with 26 each bar shows the midpoint computed 26 bars earlier.
            FormulaData UC6 =  REF((UC1+UC2)/2,KIJUNPERIOD);
            UC6.Name = "SenkouA";UC6.SetAttrs("colorBlue");

            // Senkou B uses a high/low window twice KIJUNPERIOD long, then the same KIJUNPERIOD
            // shift as Senkou A.
            FormulaData UC7 =  REF((HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
            UC7.Name ="SenkouB";UC7.SetAttrs("Colorred");

            // Bottom and top of the Senkou cloud, whichever of the two lines is lower or higher on
            // each bar.
            FormulaData UC8 =  MIN(UC6,UC7);
            UC8.Name = "MnSAB";

            FormulaData UC9 =  MAX(UC6,UC7);
            UC9.Name ="MxSAB";

            (UC6 >= UC7).Name = "BLSAB";

            (UC6 < UC7).Name ="BRSAB";

            // Shades from MnTK to MxSAB only where both Tenkan and Kijun clear the whole cloud.
            // With Tenkan 105, Kijun 103, Senkou A 100 and Senkou B 98, the fill runs from 103
            // down to 100.
            FormulaData UC10 =  FILLRGN(UC4 > UC9, UC4, UC9);
            UC10.SetAttrs("Brush#307FFF00");

            // Mirror case: both lines below the whole cloud fill between MxTK and MnSAB.
            FormulaData UC14 =  FILLRGN(UC5 < UC8, UC5, UC8);
            UC14.SetAttrs("Brush#30F4A460");

            // This fill and the next split the cloud by which Senkou line is higher; on bars where
            // they are equal, neither applies.
            FormulaData UC16 = FILLRGN(UC6 > UC7, UC6, UC7);
            UC16.SetAttrs("Brush#300000FF");

            FormulaData UC18 = FILLRGN(UC7 > UC6, UC6, UC7);
            UC18.SetAttrs("Brush#30FF0000");

            // Same split for the band between Tenkan and Kijun, by which line is higher.
            FormulaData UC20 = FILLRGN(UC1 > UC2, UC1, UC2);
            UC20.SetAttrs("Brush#3500FFFF");

            FormulaData UC22 = FILLRGN(UC2 > UC1, UC1, UC2);
            UC22.SetAttrs("Brush#30FF00FF");

            // Text display is turned off for the five cloud lines.
            SETTEXTVISIBLE(UC1,false);
            SETTEXTVISIBLE(UC2,false);
            SETTEXTVISIBLE(UC3,false);
            SETTEXTVISIBLE(UC6,false);
            SETTEXTVISIBLE(UC7,false);

            //For C-Diff

            FormulaData UD1 = REF(MA((H+L+C)/3,3),1);
            UD1.Name = "DD";UD1.SetAttrs("Width2,ColorDarkGreen");

            // DD1 is DD one more bar back, so DD above DD1 means the 3-bar average of typical
            // price rose on its latest step.
            FormulaData UD2 = REF(UD1,1);
            UD2.Name ="DD1";UD2.SetAttrs("Width2,ColorDarkGreen");

            // WD is the same one-bar-shifted typical-price average over 15 bars.
            FormulaData UD3 = REF(MA((H+L+C)/3,15),1);
            UD3.Name ="WD";UD3.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower of DD and DD1 and set the band edges for DALDARA
            // 22.
            FormulaData UD22 = MAX(UD1,UD2);UD22.Name = "PLmx";
            FormulaData UD23 = MIN(UD1,UD2);UD23.Name = "PLmn";
            SETTEXTVISIBLE(UD1,false);
            SETTEXTVISIBLE(UD2,false);
            SETTEXTVISIBLE(UD3,false);

            // Fills between DD and DD1 when the short average rose; the next fill covers falls,
            // and bars with no change get neither.
            FormulaData UD21 = FILLRGN((UD1 > UD2), UD1, UD2);
            UD21.SetAttrs("Brush#5000FF00");

            FormulaData UD24 = FILLRGN((UD1< UD2), UD1, UD2);
            UD24.SetAttrs("Brush#80008000");

            //MaEq
            FormulaData U210 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,4);U210.Name = "B1";
            FormulaData U211 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,8);U211.Name = "B2";
            FormulaData U212 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12);U212.Name = "B3";
            FormulaData U213 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,16);U213.Name = "B4";
            FormulaData U214 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20);U214.Name = "B5";
            FormulaData U215 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24);U215.Name = "B6";
            FormulaData U216 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,28);U216.Name = "B7";
            FormulaData U217 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,32);U217.Name = "B8";
            FormulaData U218 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36);U218.Name = "B9";
            FormulaData U219 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40);U219.Name = "B10";
            FormulaData U221 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,44);U221.Name = "B11";
            FormulaData U222 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48);U222.Name = "B12";
            FormulaData U223 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,52);U223.Name = "B13";
            FormulaData U224 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,56);U224.Name = "B14";
            FormulaData U225 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);U225.Name = "B15";
            FormulaData U226 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,64);U226.Name = "B16";
            FormulaData U227 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,68);U227.Name = "B17";
            FormulaData U228 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,72);U228.Name = "B18";
            FormulaData U229 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,76);U229.Name = "B19";
            FormulaData U230 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,80);U230.Name = "B20";
            // From here the step is 16, so each period is four times one of B6 to B20: 96 is 4 ×
            // 24, and so on up to 320, which is 4 × 80.
            FormulaData U2302 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,96);U2302.Name = "B21";
            FormulaData U2305 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,112);U2305.Name = "B22";
            FormulaData U2306 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,128);U2306.Name = "B23";
            FormulaData U23062 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,144);U23062.Name = "B24";
            FormulaData U2307 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,160);U2307.Name = "B25";
            FormulaData U2308 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,176);U2308.Name = "B26";
            FormulaData U2309 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,192);U2309.Name = "B27";
            FormulaData U2310 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,208);U2310.Name = "B28";
            FormulaData U2311 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,224);U2311.Name = "B29";
            FormulaData U2312 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,240);U2312.Name = "B30";
            FormulaData U2313 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,256);U2313.Name = "B31";
            FormulaData U2314 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,272);U2314.Name = "B32";
            FormulaData U2316 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,288);U2316.Name = "B33";
            FormulaData U2317 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,304);U2317.Name = "B34";
            FormulaData U2318 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,320);U2318.Name = "B35";

            //GenTenn
            FormulaData U31 = IF(U210 - U213 > 0, 1, 0);U31.Name = "A1";
            // Each flag Ak is 1 when filter Bk is strictly above the filter of four times its
            // period, and 0 otherwise. A1 pairs B1 (4) with B4 (16), and A20 pairs B20 (80) with
            // B35 (320). Equal values give 0.
            FormulaData U312 = IF(U211 - U217 > 0, 1, 0);U312.Name = "A2";
            FormulaData U313 = IF(U212 - U222 > 0, 1, 0);U313.Name = "A3";
            FormulaData U314 = IF(U213 - U226 > 0, 1, 0);U314.Name = "A4";
            FormulaData U315 = IF(U214 - U230 > 0, 1, 0);U315.Name = "A5";
            FormulaData U316 = IF(U215 - U2302 > 0, 1, 0);U316.Name = "A6";
            FormulaData U317 = IF(U216 - U2305 > 0, 1, 0);U317.Name = "A7";
            FormulaData U318 = IF(U217 - U2306 > 0, 1, 0);U318.Name = "A8";
            FormulaData U319 = IF(U218 - U23062 > 0, 1, 0);U319.Name = "A9";
            FormulaData U320 = IF(U219 - U2307 > 0, 1, 0);U320.Name = "A10";
            FormulaData U321 = IF(U221 - U2308 > 0, 1, 0);U321.Name = "A11";
            FormulaData U322 = IF(U222 - U2309 > 0, 1, 0);U322.Name = "A12";
            FormulaData U323 = IF(U223 - U2310 > 0, 1, 0);U323.Name = "A13";
            FormulaData U324 = IF(U224 - U2311 > 0, 1, 0);U324.Name = "A14";
            FormulaData U325 = IF(U225 - U2312 > 0, 1, 0);U325.Name = "A15";
            FormulaData U326 = IF(U226 - U2313 > 0, 1, 0);U326.Name = "A16";
            FormulaData U327 = IF(U227 - U2314 > 0, 1, 0);U327.Name = "A17";
            FormulaData U328 = IF(U228 - U2316 > 0, 1, 0);U328.Name = "A18";
            FormulaData U329 = IF(U229 - U2317 > 0, 1, 0);U329.Name = "A19";
            FormulaData U330 = IF(U230 - U2318 > 0, 1, 0);U330.Name = "A20";
            // Total counts the flags that are 1 and ranges from 0 to 20; only rule 1 reads it.
            FormulaData UA0 = U31+U312+U313+U314+U315+U316+U317+U318+U319+U320+U321+U322+U323+U324+U325+U326+U327+U328+U329+U330;
            UA0.Name = "Total";UA0.SetAttrs("Width3,ColorBlack");

            //Price Bar Arrows

            FormulaData UAD1 = CLOSE >= REF(CLOSE,1);UAD1.Name = "Closeup";

            // Closeup and CloseDn put each bar that has a previous close into exactly one case; a
            // close equal to the previous one counts as up.
            FormulaData UAD2 = CLOSE < REF(CLOSE,1);UAD2.Name = "CloseDn";

            //Positive Trands
            FormulaData UA1 = IF(DALDARA == 1 & UA0 < REF(UA0,1) & UAD1, STOCK, IF(DALDARA == 2 & U31== 0 & UAD1, STOCK, IF(DALDARA == 3 & U312 == 0 & UAD1, STOCK,IF(DALDARA == 4 & U313 == 0 & UAD1, STOCK,
                    IF(DALDARA == 5 & U314 == 0 & UAD1, STOCK, IF(DALDARA == 6 & U315 == 0 & UAD1, STOCK,IF(DALDARA == 7 & U316 == 0 & UAD1, STOCK, IF(DALDARA == 8 & U317 == 0 & UAD1, STOCK, IF(DALDARA == 9 & U318 == 0 & UAD1, STOCK,IF(DALDARA == 10 & U319 == 0 & UAD1, STOCK,
                    IF(DALDARA == 11 & U320 == 0 & UAD1, STOCK, IF(DALDARA == 12 & U321 == 0 & UAD1, STOCK,IF(DALDARA == 13 & U322 == 0 & UAD1, STOCK, IF(DALDARA == 14 & U323 == 0 & UAD1, STOCK, IF(DALDARA == 15 & U324 == 0 & UAD1, STOCK,IF(DALDARA == 16 & U325 == 0 & UAD1, STOCK,
                    IF(DALDARA == 17 & U326 == 0 & UAD1, STOCK,IF(DALDARA == 18 & U327 == 0 & UAD1, STOCK,IF(DALDARA == 19 & U328 == 0 & UAD1, STOCK,IF(DALDARA == 20 & U329 == 0 & UAD1, STOCK,IF(DALDARA == 21 & U330 == 0 & UAD1, STOCK, double.NaN)))))))))))))))))))));
            // AA1 returns STOCK, the bar itself, where the selected rule reads as falling and the
            // close rose, and NaN otherwise. Rule 1 needs Total below its previous value. Rule n
            // from 2 to 21 needs flag A(n-1) at 0, so DALDARA 5 tests A4, the 16-against-64 pair.
            UA1.Name = "AA1";UA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // AA2 runs the same test on down closes. It shares AA1's outline color but uses a
            // filled brush, so up and down closes stay apart.
            FormulaData UA2 = IF(DALDARA == 1 & UA0 < REF(UA0,1) & UAD2, STOCK, IF(DALDARA == 2 & U31== 0 & UAD2, STOCK, IF(DALDARA == 3 & U312 == 0 & UAD2, STOCK,IF(DALDARA == 4 & U313 == 0 & UAD2, STOCK,
                    IF(DALDARA == 5 & U314 == 0 & UAD2, STOCK, IF(DALDARA == 6 & U315 == 0 & UAD2, STOCK,IF(DALDARA == 7 & U316 == 0 & UAD2, STOCK, IF(DALDARA == 8 & U317 == 0 & UAD2, STOCK,IF(DALDARA == 9 & U318 == 0 & UAD2, STOCK,IF(DALDARA == 10 & U319 == 0 & UAD2, STOCK,
                    IF(DALDARA == 11 & U320 == 0 & UAD2, STOCK, IF(DALDARA == 12 & U321 == 0 & UAD2, STOCK,IF(DALDARA == 13 & U322 == 0 & UAD2, STOCK, IF(DALDARA == 14 & U323 == 0 & UAD2, STOCK, IF(DALDARA == 15 & U324 == 0 & UAD2, STOCK,IF(DALDARA == 16 & U325 == 0 & UAD2, STOCK,
                    IF(DALDARA == 17 & U326 == 0 & UAD2, STOCK,IF(DALDARA == 18 & U327 == 0 & UAD2, STOCK,IF(DALDARA == 19 & U328 == 0 & UAD2, STOCK,IF(DALDARA == 20 & U329 == 0 & UAD2, STOCK,IF(DALDARA == 21 & U330 == 0 & UAD2, STOCK, double.NaN)))))))))))))))))))));UA2.Name = "AA2";UA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            //Negative Trands
            FormulaData UA3 = IF(DALDARA == 1 & UA0 >= REF(UA0,1) & UAD1, STOCK, IF(DALDARA == 2 & U31== 1 & UAD1, STOCK, IF(DALDARA == 3 & U312 == 1 & UAD1, STOCK,IF(DALDARA == 4 & U313 == 1 & UAD1, STOCK,
                    IF(DALDARA == 5 & U314 == 1 & UAD1, STOCK, IF(DALDARA == 6 & U315 == 1 & UAD1, STOCK,IF(DALDARA == 7 & U316 == 1 & UAD1, STOCK, IF(DALDARA == 8 & U317 == 1 & UAD1, STOCK,IF(DALDARA == 9 & U318 == 1 & UAD1, STOCK,IF(DALDARA == 10 & U319 == 1 & UAD1, STOCK,
                    IF(DALDARA == 11 & U320 == 1 & UAD1, STOCK, IF(DALDARA == 12 & U321 == 1 & UAD1, STOCK,IF(DALDARA == 13 & U322 == 1 & UAD1, STOCK, IF(DALDARA == 14 & U323 == 1 & UAD1, STOCK, IF(DALDARA == 15 & U324 == 1 & UAD1, STOCK,IF(DALDARA == 16 & U325 == 1 & UAD1, STOCK,
                    IF(DALDARA == 17 & U326 == 1 & UAD1, STOCK,IF(DALDARA == 18 & U327 == 1 & UAD1, STOCK,IF(DALDARA == 19 & U328 == 1 & UAD1, STOCK,IF(DALDARA == 20 & U329 == 1 & UAD1, STOCK,IF(DALDARA == 21 & U330 == 1 & UAD1, STOCK, double.NaN)))))))))))))))))))));UA3.Name = "AA3";UA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // AA3 and AA4 are the rising side: Total at or above its previous value, or the flag
            // at 1. For one DALDARA from 1 to 21, both tests are exclusive, so each bar with
            // defined inputs is shown by exactly one of AA1 to AA4.
            FormulaData UA4 = IF(DALDARA == 1 & UA0 >= REF(UA0,1) & UAD2, STOCK, IF(DALDARA == 2 & U31== 1 & UAD2, STOCK, IF(DALDARA == 3 & U312 == 1 & UAD2, STOCK,IF(DALDARA == 4 & U313 == 1 & UAD2, STOCK,
                    IF(DALDARA == 5 & U314 == 1 & UAD2, STOCK, IF(DALDARA == 6 & U315 == 1 & UAD2, STOCK,IF(DALDARA == 7 & U316 == 1 & UAD2, STOCK, IF(DALDARA == 8 & U317 == 1 & UAD2, STOCK,IF(DALDARA == 9 & U318 == 1 & UAD2, STOCK,IF(DALDARA == 10 & U319 == 1 & UAD2, STOCK,
                    IF(DALDARA == 11 & U320 == 1 & UAD2, STOCK, IF(DALDARA == 12 & U321 == 1 & UAD2, STOCK,IF(DALDARA == 13 & U322 == 1 & UAD2, STOCK, IF(DALDARA == 14 & U323 == 1 & UAD2, STOCK, IF(DALDARA == 15 & U324 == 1 & UAD2, STOCK,IF(DALDARA == 16 & U325 == 1 & UAD2, STOCK,
                    IF(DALDARA == 17 & U326 == 1 & UAD2, STOCK,IF(DALDARA == 18 & U327 == 1 & UAD2, STOCK,IF(DALDARA == 19 & U328 == 1 & UAD2, STOCK,IF(DALDARA == 20 & U329 == 1 & UAD2, STOCK,IF(DALDARA == 21 & U330 == 1 & UAD2, STOCK, double.NaN)))))))))))))))))))));UA4.Name = "AA4";UA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            //Other Conditions

            FormulaData UA5 = IF( DALDARA == 22 & CLOSE < UD23 & UAD1, STOCK,double.NaN);
            // Rule 22 puts the close into three bands: below PLmn red, at or above PLmx blue,
            // between them gold. With DD 10.2 and DD1 10.0, closes of 9.9, 10.1 and 10.2 give red,
            // gold and blue.
            UA5.Name = "AA5";UA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData UA6 = IF( DALDARA == 22 & CLOSE < UD23 & UAD2, STOCK,double.NaN);
            UA6.Name = "AA6";UA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData UA7 = IF( DALDARA == 22 & CLOSE >= UD22 & UAD1, STOCK,double.NaN);
            UA7.Name = "AA7";UA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData UA8 = IF( DALDARA == 22 & CLOSE >= UD22 & UAD2, STOCK,double.NaN);
            UA8.Name = "AA8";UA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // When DD equals DD1 the gold band is empty, since no close can be at least PLmn and
            // below that same value; every bar is then red or blue.
            FormulaData UA9 = IF( DALDARA == 22 & CLOSE >= UD23 & CLOSE < UD22 & UAD1, STOCK,double.NaN);
            UA9.Name = "AA9";UA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData U10 = IF( DALDARA == 22 & CLOSE >= UD23 & CLOSE < UD22 & UAD2, STOCK,double.NaN);
            U10.Name = "AA10";U10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 uses the same three bands as DALDARA 22, but against the lower and upper of
            // Tenkan and Kijun. A close exactly on MnTK, below MxTK, is gold.
            FormulaData U11 = IF( DALDARA == 23 & CLOSE < UC4 & UAD1, STOCK,double.NaN);
            U11.Name = "AA11";U11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData U12 = IF( DALDARA == 23 & CLOSE < UC4 & UAD2, STOCK,double.NaN);
            U12.Name = "AA12";U12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // Likewise, when Tenkan equals Kijun, MnTK equals MxTK, and only red and blue bars
            // remain under rule 23.
            FormulaData U13 = IF( DALDARA == 23 & CLOSE >= UC5 & UAD1, STOCK,double.NaN);
            U13.Name = "AA13";U13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData U14 = IF( DALDARA == 23 & CLOSE >= UC5 & UAD2, STOCK,double.NaN);
            U14.Name = "AA14";U14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData U15 = IF( DALDARA == 23 & CLOSE >= UC4 & CLOSE < UC5 & UAD1, STOCK,double.NaN);
            U15.Name = "AA15";U15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData U16 = IF( DALDARA == 23 & CLOSE >= UC4 & CLOSE < UC5 & UAD2, STOCK,double.NaN);
            U16.Name = "AA16";U16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Text display is turned off for all sixteen colored-bar series.
            SETTEXTVISIBLE(UA1,false);
            SETTEXTVISIBLE(UA2,false);
            SETTEXTVISIBLE(UA3,false);
            SETTEXTVISIBLE(UA4,false);
            SETTEXTVISIBLE(UA5,false);
            SETTEXTVISIBLE(UA6,false);
            SETTEXTVISIBLE(UA7,false);
            SETTEXTVISIBLE(UA8,false);
            SETTEXTVISIBLE(UA9,false);
            SETTEXTVISIBLE(U10,false);
            SETTEXTVISIBLE(U11,false);
            SETTEXTVISIBLE(U12,false);
            SETTEXTVISIBLE(U13,false);
            SETTEXTVISIBLE(U14,false);
            SETTEXTVISIBLE(U15,false);
            SETTEXTVISIBLE(U16,false);

            // The comparison series named BLTK, BRTK, BLSAB and BRSAB are not in this array, nor
            // are the helper series. The second argument is an empty string.
            return new FormulaPackage(new FormulaData[] { UP1,UP2, UP3,UP4,UP5,UC1,UC2,UC3,UC6,UC7,UC10,UC14,UC16,UC18,UC20,UC22,
                                                            UD1,UD2,UD3,UD21,UD24,UA1,UA2,UA3,UA4,UA5,UA6,UA7,UA8,UA9,U10,U11,U12,U13,U14,U15,U16 },"");
        }
        /// <summary>
        /// Display name returned for the formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        /// <summary>
        /// The description is an empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
