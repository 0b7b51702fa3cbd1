/*
 * Builds one chart study from the bar data. It draws a midline with two pairs of bands,
 * Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded regions between them, short
 * lagged typical-price averages, and sixteen bar-colouring series. Run stores the data provider
 * first, and each later series is built from price series or from series made earlier in the same
 * method. Twenty RWI_H/RWI_L pairs are reduced to 0/1 flags and a count. These flags, the count,
 * the short averages and the Tenkan/Kijun pair drive the colouring rule chosen by the DALDARA
 * parameter. The returned package lists what the chart draws.
 */
#pragma warning disable CS0108
using System;
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using DataPackage = System.Object;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the study in the HK category; nothing in this class reads the attribute itself.
    /// </summary>
    [UserCategory("HK")]   
    public class DALDARA_HK_OB20_RWI_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {
        #region  Public Variables and Constants
            
        /// <summary>
        /// Period of the typical-price average behind MID, and of the STDP spread of the close used
        /// for all four bands.
        /// </summary>
        public Double BBN;
        /// <summary>
        /// Multiplier for the inner bands HL and LL; with the default of 1 they sit one STDP(CLOSE,
        /// BBN) away from MID.
        /// </summary>
        public Double P1;
        /// <summary>
        /// Multiplier for the outer bands HL2 and LL2, default 2. Its allowed range (1.8 to 4)
        /// overlaps P1's (0.8 to 3), so the outer pair is not guaranteed to lie outside the inner
        /// pair.
        /// </summary>
        public Double P2;
        /// <summary>
        /// Lookback for the highest high and lowest low that make up Tenkan.
        /// </summary>
        public Double TENKANPERIOD;
        /// <summary>
        /// Lookback for Kijun, and the shift applied to both Senkou lines and to Chikou; SenkouB's
        /// window is twice this value.
        /// </summary>
        public Double KIJUNPERIOD;
        /// <summary>
        /// Chikou switch: 0 makes Chikou all NaN so nothing is drawn, and any other value plots the
        /// shifted close.
        /// </summary>
        public Double CHIKOU_PLT;
        /// <summary>
        /// Selects the colouring rule. 1 compares Total with its previous bar and 2 to 21 test A1
        /// to A20 (flag number is DALDARA minus 1). 22 places the close against the DD lines, and
        /// 23 places it against the Tenkan/Kijun pair.
        /// </summary>
        public Double DALDARA;
        
        #endregion
        
        /// <summary>
        /// Registers the seven user inputs with their defaults and limits.
        /// </summary>
        public DALDARA_HK_OB20_RWI_4_Thru_80_IC_BB60_PL_Dots()
        {
            
            // Each parameter is given as name, default, minimum and maximum. DALDARA ranges from 0 to
            // 23. A value of 0 matches no branch, so no bars are coloured.
            AddParam("BBN","60","10","100","",0);
            AddParam("P1","1",".8","3","",0);
            AddParam("P2","2","1.8","4","",0);
            AddParam("TenkanPeriod","9","0","100","",0);
            AddParam("KijunPeriod","26","0","100","",0);
            AddParam("Chikou_Plt","0","0","1","",0);
            AddParam("DALDARA","2","0","23","",0);
        }
        
        /// <summary>
        /// Computes the series bottom-up, each step reading only series built before it. Order:
        /// bands, Ichimoku lines and regions, DD/WD averages, RWI flags and count, then the
        /// colouring series. The drawable ones are returned in one package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so the provider is in place before any series below is built.
            DataProvider = DP;
            // Typical price (H+L+C)/3 averaged over BBN bars and shifted back one bar, so each
            // bar's midline uses only earlier bars. Example: if the previous 60 typical prices
            // average 100, MID is 100 on the current bar whatever that bar does.
            var MID = REF(MA((H + L + C) / 3, BBN), 1);
            {
                MID.Name = "MID";
                MID.SetAttrs("Width3,ColorBlue");
            }
            // The bands sit symmetrically about MID at P1 and P2 times the same STDP(CLOSE, BBN).
            // With the defaults, MID 100 and STDP 2 give HL 102, LL 98, HL2 104 and LL2 96. The
            // STDP term is not shifted, so unlike MID it includes the current close.
            var HL = MID + P1 * STDP(CLOSE, BBN);
            {
                HL.Name = "HL";
                HL.SetAttrs("Width2,ColorBlack");
            }
            var LL = MID - P1 * STDP(CLOSE, BBN);
            {
                LL.Name = "LL";
                LL.SetAttrs("Width2,ColorBlack");
            }
            var HL2 = MID + P2 * STDP(CLOSE, BBN);
            {
                HL2.Name = "HL2";
                HL2.SetAttrs("Width2,ColorBlack");
            }
            var LL2 = MID - P2 * STDP(CLOSE, BBN);
            {
                LL2.Name = "LL2";
                LL2.SetAttrs("Width2,ColorBlack");
            }
            // Only the value text is turned off; the five band lines stay in the returned package.
            SETTEXTVISIBLE(MID, (false));
            SETTEXTVISIBLE(HL, (false));
            SETTEXTVISIBLE(LL, (false));
            SETTEXTVISIBLE(HL2, (false));
            SETTEXTVISIBLE(LL2, (false));
            
            //Suggesting additional items to use in the section(s) below. 
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            {
                // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD
                // bars: highs up to 110 and lows down to 100 over 9 bars give 105. Kijun below is
                // the same over KIJUNPERIOD bars.
                Tenkan.Name = "Tenkan";
                Tenkan.SetAttrs("ColorCyan");
            }
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            {
                Kijun.Name = "Kijun";
                Kijun.SetAttrs("ColorMagenta");
            }
            // With CHIKOU_PLT at 0 the whole series is NaN. Otherwise REF is given the negated
            // KIJUNPERIOD, the opposite direction to every other shift in Run.
            var Chikou = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD));
            {
                Chikou.Name = "Chikou";
                Chikou.SetAttrs("ColorBlack");
            }
            
            // MnTK and MxTK bound the band between Tenkan and Kijun. RGN1, RGN2 and the DALDARA 23
            // rule compare against these bounds rather than against the raw lines.
            var MnTK = MIN(Tenkan, Kijun);
            {
                MnTK.Name = "MnTK";
            }
            var MxTK = MAX(Tenkan, Kijun);
            {
                MxTK.Name = "MxTK";
            }
            // BLTK and BRTK are exact complements on any bar where both lines are numbers.
            var BLTK = (Tenkan >= Kijun);
            {
                BLTK.Name = "BLTK";
            }
            var BRTK = (Tenkan < Kijun);
            {
                BRTK.Name = "BRTK";
            }
            //Cloud
            var SenkouA = REF(((Tenkan + Kijun) / 2), KIJUNPERIOD);
            {
                // SenkouA is the Tenkan/Kijun average shifted by KIJUNPERIOD bars; with defaults,
                // each bar shows the average from 26 bars earlier.
                SenkouA.Name = "SenkouA";
                SenkouA.SetAttrs("colorBlue");
            }
            // SenkouB uses a window twice KIJUNPERIOD long (52 bars by default). It then takes the
            // same KIJUNPERIOD shift as SenkouA, so both cloud edges line up in time.
            var SenkouB = REF(((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2), KIJUNPERIOD);
            {
                SenkouB.Name = "SenkouB";
                SenkouB.SetAttrs("Colorred");
            }
            // MnSAB and MxSAB are the cloud's lower and upper edges, whichever Senkou line is on
            // top.
            var MnSAB = MIN(SenkouA, SenkouB);
            {
                MnSAB.Name = "MnSAB";
            }
            var MxSAB = MAX(SenkouA, SenkouB);
            {
                MxSAB.Name = "MxSAB";
            }
            var BLSAB = (SenkouA >= SenkouB);
            {
                BLSAB.Name = "BLSAB";
            }
            var BRSAB = (SenkouA < SenkouB);
            {
                BRSAB.Name = "BRSAB";
            }
            // Shades between the Tenkan/Kijun band and the cloud only where the whole band is
            // above the cloud, that is, where its lower bound MnTK exceeds the cloud top MxSAB.
            var RGN1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            {
                RGN1.SetAttrs("Brush#307FFF00");
            }
            // Mirror of RGN1 for a band wholly below the cloud; when the band overlaps the cloud,
            // neither region is filled.
            var RGN2 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            {
                RGN2.SetAttrs("Brush#30F4A460");
            }
            // RGN3 and RGN4 shade the same two lines under opposite strict conditions. The cloud
            // gets one brush or the other, and none where SenkouA equals SenkouB.
            var RGN3 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            {
                RGN3.SetAttrs("Brush#300000FF");
            }
            var RGN4 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            {
                RGN4.SetAttrs("Brush#30FF0000");
            }
            // Same pairing for Tenkan and Kijun: RGN5 where Tenkan is above, RGN6 where Kijun is
            // above, nothing where they are equal.
            var RGN5 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            {
                RGN5.SetAttrs("Brush#3500FFFF");
            }
            var RGN6 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            {
                RGN6.SetAttrs("Brush#30FF00FF");
            }
            SETTEXTVISIBLE(Tenkan, (false));
            SETTEXTVISIBLE(Kijun, (false));
            SETTEXTVISIBLE(Chikou, (false));
            SETTEXTVISIBLE(SenkouA, (false));
            SETTEXTVISIBLE(SenkouB, (false));
            
            // Three-bar typical-price average ending on the previous bar. DD1 is DD one more bar
            // back, so DD above DD1 means this short average rose on its latest step.
            var DD = REF(MA((H + L + C) / 3, 3), 1);
            {
                DD.Name = "DD";
                DD.SetAttrs("Width2,ColorDarkGreen");
            }
            var DD1 = REF(DD, 1);
            {
                DD1.Name = "DD1";
                DD1.SetAttrs("Width2,ColorDarkGreen");
            }
            // WD is the 15-bar typical-price average, also lagged one bar so the current bar is
            // excluded.
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            {
                WD.Name = "WD";
                WD.SetAttrs("Width3,ColorRed");
            }
            // PLmx and PLmn are the upper and lower of DD and DD1. The DALDARA 22 rule splits
            // closes into below, between and at-or-above this pair.
            var PLmx = MAX(DD, DD1);
            {
                PLmx.Name = "PLmx";
            }
            var PLmn = MIN(DD, DD1);
            {
                PLmn.Name = "PLmn";
            }
            SETTEXTVISIBLE(DD, (false));
            SETTEXTVISIBLE(DD1, (false));
            SETTEXTVISIBLE(WD, (false));
            
            // RB and RR shade DD against DD1 under opposite strict tests, so equal values leave
            // the gap unshaded.
            var RB = FILLRGN((DD > DD1), DD, DD1);
            {
                RB.SetAttrs("Brush#5000FF00");
            }
            var RR = FILLRGN((DD < DD1), DD, DD1);
            {
                RR.SetAttrs("Brush#80008000");
            }
            //RWI 4 Thru 80 with Confirm
            var RWIH1 = RWI_H(2, 4);
            {
                // Each pair calls RWI_H and RWI_L with the same two arguments. The pairs run
                // (2,4), then (4,8) and on in steps of 4 up to (76,80), twenty in all, and pair n
                // feeds flag An.
                RWIH1.Name = "RWIH1";
                RWIH1.SetAttrs("colorblue");
            }
            var RWIL1 = RWI_L(2, 4);
            {
                RWIL1.Name = "RWIL1";
                RWIL1.SetAttrs("colorred");
            }
            
            var RWIH2 = RWI_H(4, 8);
            {
                RWIH2.Name = "RWIH2";
                RWIH2.SetAttrs("colorblue");
            }
            var RWIL2 = RWI_L(4, 8);
            {
                RWIL2.Name = "RWIL2";
                RWIL2.SetAttrs("colorred");
            }
            
            var RWIH3 = RWI_H(8, 12);
            {
                RWIH3.Name = "RWIH3";
                RWIH3.SetAttrs("colorblue");
            }
            var RWIL3 = RWI_L(8, 12);
            {
                RWIL3.Name = "RWIL3";
                RWIL3.SetAttrs("colorred");
            }
            
            var RWIH4 = RWI_H(12, 16);
            {
                RWIH4.Name = "RWIH4";
                RWIH4.SetAttrs("colorblue");
            }
            var RWIL4 = RWI_L(12, 16);
            {
                RWIL4.Name = "RWIL4";
                RWIL4.SetAttrs("colorred");
            }
            
            var RWIH5 = RWI_H(16, 20);
            {
                RWIH5.Name = "RWIH5";
                RWIH5.SetAttrs("colorblue");
            }
            var RWIL5 = RWI_L(16, 20);
            {
                RWIL5.Name = "RWIL5";
                RWIL5.SetAttrs("colorred");
            }
            
            var RWIH6 = RWI_H(20, 24);
            {
                RWIH6.Name = "RWIH6";
                RWIH6.SetAttrs("colorblue");
            }
            var RWIL6 = RWI_L(20, 24);
            {
                RWIL6.Name = "RWIL6";
                RWIL6.SetAttrs("colorred");
            }
            
            var RWIH7 = RWI_H(24, 28);
            {
                RWIH7.Name = "RWIH7";
                RWIH7.SetAttrs("colorblue");
            }
            var RWIL7 = RWI_L(24, 28);
            {
                RWIL7.Name = "RWIL7";
                RWIL7.SetAttrs("colorred");
            }
            
            var RWIH8 = RWI_H(28, 32);
            {
                RWIH8.Name = "RWIH8";
                RWIH8.SetAttrs("colorblue");
            }
            var RWIL8 = RWI_L(28, 32);
            {
                RWIL8.Name = "RWIL8";
                RWIL8.SetAttrs("colorred");
            }
            
            var RWIH9 = RWI_H(32, 36);
            {
                RWIH9.Name = "RWIH9";
                RWIH9.SetAttrs("colorblue");
            }
            var RWIL9 = RWI_L(32, 36);
            {
                RWIL9.Name = "RWIL9";
                RWIL9.SetAttrs("colorred");
            }
            
            var RWIH10 = RWI_H(36, 40);
            {
                RWIH10.Name = "RWIH10";
                RWIH10.SetAttrs("colorblue");
            }
            var RWIL10 = RWI_L(36, 40);
            {
                RWIL10.Name = "RWIL10";
                RWIL10.SetAttrs("colorred");
            }
            
            var RWIH11 = RWI_H(40, 44);
            {
                RWIH11.Name = "RWIH11";
                RWIH11.SetAttrs("colorblue");
            }
            var RWIL11 = RWI_L(40, 44);
            {
                RWIL11.Name = "RWIL11";
                RWIL11.SetAttrs("colorred");
            }
            
            var RWIH12 = RWI_H(44, 48);
            {
                RWIH12.Name = "RWIH12";
                RWIH12.SetAttrs("colorblue");
            }
            var RWIL12 = RWI_L(44, 48);
            {
                RWIL12.Name = "RWIL12";
                RWIL12.SetAttrs("colorred");
            }
            
            var RWIH13 = RWI_H(48, 52);
            {
                RWIH13.Name = "RWIH13";
                RWIH13.SetAttrs("colorblue");
            }
            var RWIL13 = RWI_L(48, 52);
            {
                RWIL13.Name = "RWIL13";
                RWIL13.SetAttrs("colorred");
            }
            
            var RWIH14 = RWI_H(52, 56);
            {
                RWIH14.Name = "RWIH14";
                RWIH14.SetAttrs("colorblue");
            }
            var RWIL14 = RWI_L(52, 56);
            {
                RWIL14.Name = "RWIL14";
                RWIL14.SetAttrs("colorred");
            }
            
            var RWIH15 = RWI_H(56, 60);
            {
                RWIH15.Name = "RWIH15";
                RWIH15.SetAttrs("colorblue");
            }
            var RWIL15 = RWI_L(56, 60);
            {
                RWIL15.Name = "RWIL15";
                RWIL15.SetAttrs("colorred");
            }
            
            var RWIH16 = RWI_H(60, 64);
            {
                RWIH16.Name = "RWIH16";
                RWIH16.SetAttrs("colorblue");
            }
            var RWIL16 = RWI_L(60, 64);
            {
                RWIL16.Name = "RWIL16";
                RWIL16.SetAttrs("colorred");
            }
            
            var RWIH17 = RWI_H(64, 68);
            {
                RWIH17.Name = "RWIH17";
                RWIH17.SetAttrs("colorblue");
            }
            var RWIL17 = RWI_L(64, 68);
            {
                RWIL17.Name = "RWIL17";
                RWIL17.SetAttrs("colorred");
            }
            
            var RWIH18 = RWI_H(68, 72);
            {
                RWIH18.Name = "RWIH18";
                RWIH18.SetAttrs("colorblue");
            }
            var RWIL18 = RWI_L(68, 72);
            {
                RWIL18.Name = "RWIL18";
                RWIL18.SetAttrs("colorred");
            }
            
            var RWIH19 = RWI_H(72, 76);
            {
                RWIH19.Name = "RWIH19";
                RWIH19.SetAttrs("colorblue");
            }
            var RWIL19 = RWI_L(72, 76);
            {
                RWIL19.Name = "RWIL19";
                RWIL19.SetAttrs("colorred");
            }
            
            var RWIH20 = RWI_H(76, 80);
            {
                RWIH20.Name = "RWIH20";
                RWIH20.SetAttrs("colorblue");
            }
            var RWIL20 = RWI_L(76, 80);
            {
                RWIL20.Name = "RWIL20";
                RWIL20.SetAttrs("colorred");
            }
            
            
            //RWI A1 thru A20
            var A1 = IF((RWIH1 >= RWIL1), 1, 0);
            {
                // Each An is 1 when RWIHn is at least RWILn and 0 otherwise, so a tie counts as 1.
                A1.Name = "A1";
            }
            var A2 = IF((RWIH2 >= RWIL2), 1, 0);
            {
                A2.Name = "A2";
            }
            var A3 = IF((RWIH3 >= RWIL3), 1, 0);
            {
                A3.Name = "A3";
            }
            var A4 = IF((RWIH4 >= RWIL4), 1, 0);
            {
                A4.Name = "A4";
            }
            var A5 = IF((RWIH5 >= RWIL5), 1, 0);
            {
                A5.Name = "A5";
            }
            var A6 = IF((RWIH6 >= RWIL6), 1, 0);
            {
                A6.Name = "A6";
            }
            var A7 = IF((RWIH7 >= RWIL7), 1, 0);
            {
                A7.Name = "A7";
            }
            var A8 = IF((RWIH8 >= RWIL8), 1, 0);
            {
                A8.Name = "A8";
            }
            var A9 = IF((RWIH9 >= RWIL9), 1, 0);
            {
                A9.Name = "A9";
            }
            var A10 = IF((RWIH10 >= RWIL10), 1, 0);
            {
                A10.Name = "A10";
            }
            var A11 = IF((RWIH11 >= RWIL11), 1, 0);
            {
                A11.Name = "A11";
            }
            var A12 = IF((RWIH12 >= RWIL12), 1, 0);
            {
                A12.Name = "A12";
            }
            var A13 = IF((RWIH13 >= RWIL13), 1, 0);
            {
                A13.Name = "A13";
            }
            var A14 = IF((RWIH14 >= RWIL14), 1, 0);
            {
                A14.Name = "A14";
            }
            var A15 = IF((RWIH15 >= RWIL15), 1, 0);
            {
                A15.Name = "A15";
            }
            var A16 = IF((RWIH16 >= RWIL16), 1, 0);
            {
                A16.Name = "A16";
            }
            var A17 = IF((RWIH17 >= RWIL17), 1, 0);
            {
                A17.Name = "A17";
            }
            var A18 = IF((RWIH18 >= RWIL18), 1, 0);
            {
                A18.Name = "A18";
            }
            var A19 = IF((RWIH19 >= RWIL19), 1, 0);
            {
                A19.Name = "A19";
            }
            var A20 = IF((RWIH20 >= RWIL20), 1, 0);
            {
                A20.Name = "A20";
            }
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            {
                // Total counts the set flags, from 0 to 20: if 13 of the 20 pairs have the high
                // value at least the low value, Total is 13. DALDARA 1 compares it with its
                // previous bar.
                Total.Name = "Total";
                Total.SetAttrs("Width3,ColorBlack");
            }
            var TotalA = MA(Total, 5);
            {
                // Five-bar simple average of the flag count.
                TotalA.Name = "TotalA";
                TotalA.SetAttrs("Width3,ColorRed");
            }
            // * Alert Notifications
            var Closeup = (CLOSE >= REF(CLOSE, 1));
            {
                // Closeup and CloseDn split on the same comparison with the previous close, with
                // an unchanged close counting as up. An up series and its matching down series
                // therefore never colour the same bar.
                Closeup.Name = "Closeup";
            }
            var CloseDn = (CLOSE < REF(CLOSE, 1));
            {
                CloseDn.Name = "CloseDn";
            }
            //up
            var AA1 = IF((DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 0 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 0 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 0 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 0 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 0 & Closeup, STOCK, NaN)))))))))))))))))))));
            {
                // The nested IFs yield STOCK only in the branch whose number equals DALDARA, and
                // otherwise NaN. AA1 takes up-close bars where Total fell or the chosen flag is 0;
                // AA2 takes the down-close ones. Example: DALDARA 5 tests A4, pair (12,16), so an
                // up-close bar with A4 at 0 lands in AA1.
                AA1.Name = "AA1";
                AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            }
            //down
            var AA2 = IF((DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 0 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 0 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 0 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 0 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 0 & CloseDn, STOCK, NaN)))))))))))))))))))));
            {
                AA2.Name = "AA2";
                AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            }
            //up
            var AA3 = IF((DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 1 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 1 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK, NaN)))))))))))))))))))));
            {
                // AA3 and AA4 take the complementary case: Total not below its previous value, or
                // the chosen flag at 1. For DALDARA 1 to 21, a bar lands in at most one of AA1 to
                // AA4.
                AA3.Name = "AA3";
                AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            }
            //down
            var AA4 = IF((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 1 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 1 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK, NaN)))))))))))))))))))));
            {
                AA4.Name = "AA4";
                AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            }
            //up
            var AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, NaN);
            {
                // DALDARA 22 sorts each close into three zones: below PLmn (AA5, AA6), at or above
                // PLmx (AA7, AA8), and between (AA9, AA10). Example: DD 101 and DD1 99 give PLmn
                // 99 and PLmx 101, so a close of 98.5 is below, 100 is between and 101 is at the
                // top.
                AA5.Name = "AA5";
                AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            }
            //down
            var AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, NaN);
            {
                AA6.Name = "AA6";
                AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            }
            //up
            var AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, NaN);
            {
                AA7.Name = "AA7";
                AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            }
            //down
            var AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, NaN);
            {
                AA8.Name = "AA8";
                AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            }
            //up
            var AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN);
            {
                // The between zone is half-open. When DD equals DD1 it is empty, and a close at
                // that level counts as at or above PLmx.
                AA9.Name = "AA9";
                AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            }
            //down
            var AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN);
            {
                AA10.Name = "AA10";
                AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            }
            
            //up
            var AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, NaN);
            {
                // DALDARA 23 applies the same three zones and the same edge rule to MnTK and MxTK,
                // the lower and upper of Tenkan and Kijun.
                AA11.Name = "AA11";
                AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            }
            //down
            var AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, NaN);
            {
                AA12.Name = "AA12";
                AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            }
            //up
            var AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, NaN);
            {
                AA13.Name = "AA13";
                AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            }
            //down
            var AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, NaN);
            {
                AA14.Name = "AA14";
                AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            }
            //up
            var AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN);
            {
                AA15.Name = "AA15";
                AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            }
            //down
            var AA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN);
            {
                AA16.Name = "AA16";
                AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            }
            // Hides the value text for all sixteen colouring series.
            SETTEXTVISIBLE(AA1,(false));
            SETTEXTVISIBLE(AA2,(false));
            SETTEXTVISIBLE(AA3,(false));
            SETTEXTVISIBLE(AA4,(false));
            SETTEXTVISIBLE(AA5,(false));
            SETTEXTVISIBLE(AA6,(false));
            SETTEXTVISIBLE(AA7,(false));
            SETTEXTVISIBLE(AA8,(false));
            SETTEXTVISIBLE(AA9,(false));
            SETTEXTVISIBLE(AA10,(false));
            SETTEXTVISIBLE(AA11,(false));
            SETTEXTVISIBLE(AA12,(false));
            SETTEXTVISIBLE(AA13,(false));
            SETTEXTVISIBLE(AA14,(false));
            SETTEXTVISIBLE(AA15,(false));
            SETTEXTVISIBLE(AA16,(false));
            
            
            // The package holds the bands, Ichimoku lines, regions, DD/WD lines and colouring
            // series. The RWI pairs, the A flags, Total and TotalA are not in it.
            return new FormulaPackage
            (
                new []
                {
                    MID,
                    HL,
                    LL,
                    HL2,
                    LL2,
                    Tenkan,
                    Kijun,
                    Chikou,
                    SenkouA,
                    SenkouB,
                    RGN1,
                    RGN2,
                    RGN3,
                    RGN4,
                    RGN5,
                    RGN6,
                    DD,
                    DD1,
                    WD,
                    RB,
                    RR,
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
                    AA16
                },""
            );
        }
        
        /// <summary>
        /// Name returned for the study; it differs from the class name.
        /// </summary>
        public override string LongName
        {
            get
            {
                return  "Clouds";
            }
        }
        
        public override string Description
        {
            get
            {
                return  "";
            }
        }
    }
}
