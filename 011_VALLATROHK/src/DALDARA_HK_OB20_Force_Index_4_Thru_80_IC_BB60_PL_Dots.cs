/*
 * Builds a chart overlay from price bars in one Run pass: bands around a lagged typical-price
 * average, Ichimoku lines and clouds, a short typical-price pair, and bar recolouring driven by a
 * force index. Run points the formula at the data provider, then builds each series from earlier
 * ones and returns them together in one package. The constructor registers seven parameters, and
 * DALDARA picks which rule family colours the bars. Each AA series holds the bar where its rule
 * holds and NaN elsewhere, so only the family that DALDARA names can show.
 */
using System;
using JalveVel.Edge;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK {
    /// <summary>
    /// Each public field has the same name, ignoring case, as a parameter registered in the
    /// constructor, and Run reads them as plain numbers.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Force_Index_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Bar count for both the typical-price average behind MID and the STDP that sets the band
        /// widths.
        /// </summary>
        public double  BBN;
        /// <summary>
        /// Multiplier for the inner bands. Its range of 0.8 to 3 overlaps the range of P2, so the
        /// inner pair can be set wider than the outer pair.
        /// </summary>
        public double  P1;
        public double  P2;
        /// <summary>
        /// Bar count for the Tenkan high-low midpoint. The minimum of 0 is accepted as it stands.
        /// </summary>
        public double  TENKANPERIOD;
        /// <summary>
        /// Bar count for Kijun. It also sets how far SenkouA, SenkouB and Chikou are shifted, and
        /// twice its value is the SenkouB window.
        /// </summary>
        public double  KIJUNPERIOD;
        /// <summary>
        /// 0 turns Chikou into NaN everywhere. Any other value plots it.
        /// </summary>
        public double  CHIKOU_PLT;
        /// <summary>
        /// Compared with ==, so only whole values 1 to 23 select a colouring rule. 0 or a fraction
        /// such as 2.5 leaves every AA series NaN.
        /// </summary>
        public double  DALDARA;

        public DALDARA_HK_OB20_Force_Index_4_Thru_80_IC_BB60_PL_Dots()
        {
            // The three string arguments read as default, minimum and maximum. For example, BBN
            // defaults to 60 within 10 to 100.
            AddParam("BBN","60","10","100","",FormulaParamType.DOUBLE);
            AddParam("P1","1",".8","3","",FormulaParamType.DOUBLE);
            AddParam("P2","2","1.8","4","",FormulaParamType.DOUBLE);
            AddParam("TenkanPeriod","9","0","100","",FormulaParamType.DOUBLE);
            AddParam("KijunPeriod","26","0","100","",FormulaParamType.DOUBLE);
            AddParam("Chikou_Plt","0","0","1","",FormulaParamType.DOUBLE);
            AddParam("DALDARA","2","0","23","",FormulaParamType.DOUBLE);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first because H, L, C, V, CLOSE and STOCK below are read through this provider.
            DataProvider = DP;

            //Clouds Script 
            var MID = REF(MA(((H+L+C)/3), BBN), 1);
            // MID is the BBN-bar average of the typical price (H+L+C)/3, taken from the previous
            // bar by REF(...,1). The current bar's own price therefore never moves its band
            // centre.
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // The band width uses STDP(CLOSE, BBN) on the current bar, not lagged like MID. With
            // MID 100, STDP 2, P1 1 and P2 2, HL is 102, LL is 98, HL2 is 104 and LL2 is 96.
            var HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            var LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            var HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // All five band lines are drawn with their text turned off.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
            // bars. Over 9 bars with a high of 110 and a low of 100, Tenkan is 105. Kijun is built
            // the same way over KIJUNPERIOD.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // REF with -KIJUNPERIOD shifts the opposite way to REF(C,1), so each bar carries the
            // close from KIJUNPERIOD bars later. With the default CHIKOU_PLT of 0 the whole line
            // is NaN.
            var Chikou = IF(CHIKOU_PLT == 0, Double.NaN,REF(C,-KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK give the lower and upper of Tenkan and Kijun, whichever is on top.
            // CL1, CL2 and the DALDARA 23 rules read them.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            var BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            
            // REF shifts the Tenkan-Kijun midpoint by KIJUNPERIOD bars, so each bar shows the
            // value from 26 bars earlier at the default.
            var SenkouA = REF((Tenkan + Kijun)/2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB uses a window of 2 × KIJUNPERIOD (52 bars at the default) and the same
            // KIJUNPERIOD shift as SenkouA.
            var SenkouB =  REF(((HHV(H, 2 * KIJUNPERIOD) + (LLV(L, 2 * KIJUNPERIOD))) / 2) , KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB is the cloud bottom and MxSAB the cloud top, whichever Senkou line is higher.
            var MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            var BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            var BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";

            // CL1 fills only while both Tenkan and Kijun sit above the cloud top, and CL2 only
            // while both sit below its bottom. If either line is inside the cloud, neither region
            // fills.
            var CL1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB) ;
            CL1.SetAttrs("Brush#307FFF00"); //Green
            var CL2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB) ;
            CL2.SetAttrs("Brush#30F4A460");
            // Both comparisons are strict, so CL3 and CL4 never fill the same bar, and a bar where
            // SenkouA equals SenkouB gets no cloud fill.
            var CL3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB) ;
            CL3.SetAttrs("Brush#300000FF"); //BLue
            var CL4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB) ;
            CL4.SetAttrs("Brush#30FF0000"); //Red
            // As with the cloud, a bar where Tenkan equals Kijun falls in neither CL5 nor CL6.
            var CL5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            CL5.SetAttrs("Brush#3500FFFF");
            var CL6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            CL6.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is a 3-bar typical-price average taken from the previous bar. DD1 lags it one
            // more bar, so it reflects the average two bars back.
            var DD = REF(MA(((H + L + C) / 3), 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            // WD is a 15-bar typical-price average with the same one-bar lag. It is drawn but
            // feeds no rule.
            var WD = REF(MA(((H + L + C) / 3), 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn bound the band between DD and DD1 for the DALDARA 22 rules.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Green fills while DD is above DD1 and the other brush while it is below. When they
            // are equal there is no fill.
            var DadColorG = FILLRGN(DD > DD1, DD, DD1);
            DadColorG.SetAttrs("Brush#5000FF00");
            var DadColorR = FILLRGN(DD < DD1, DD, DD1);
            DadColorR.SetAttrs("Brush#80008000");

            //AAA 20 Bars
            var RAW = V * (C - REF(C, 1));
            // RAW is volume times the change in close from the previous bar, a force index. The
            // first bar has no prior close to subtract.
            RAW.Name = "RAW";
            // Ak is 1 when the EMA of RAW over 4k bars is at or above zero, so A1 covers 4 bars
            // and A20 covers 80. A zero EMA counts as 1.
            var A1 = IF(EMA(RAW, 4) >= 0, 1, 0);
            A1.Name = "A1";
            var A2 = IF(EMA(RAW, 8) >= 0, 1, 0);
            A2.Name = "A2";
            var A3 = IF(EMA(RAW, 12) >= 0, 1, 0);
            A3.Name = "A3";
            var A4 = IF(EMA(RAW, 16) >= 0, 1, 0);
            A4.Name = "A4";
            var A5 = IF(EMA(RAW, 20) >= 0, 1, 0);
            A5.Name = "A5";
            var A6 = IF(EMA(RAW, 24) >= 0, 1, 0);
            A6.Name = "A6";
            var A7 = IF(EMA(RAW, 28) >= 0, 1, 0);
            A7.Name = "A7";
            var A8 = IF(EMA(RAW, 32) >= 0, 1, 0);
            A8.Name = "A8";
            var A9 = IF(EMA(RAW, 36) >= 0, 1, 0);
            A9.Name = "A9";
            var A10 = IF(EMA(RAW, 40) >= 0, 1, 0);
            A10.Name = "A10";
            var A11 = IF(EMA(RAW, 44) >= 0, 1, 0);
            A11.Name = "A11";
            var A12 = IF(EMA(RAW, 48) >= 0, 1, 0);
            A12.Name = "A12";
            var A13 = IF(EMA(RAW, 52) >= 0, 1, 0);
            A13.Name = "A13";
            var A14 = IF(EMA(RAW, 56) >= 0, 1, 0);
            A14.Name = "A14";
            var A15 = IF(EMA(RAW, 60) >= 0, 1, 0);
            A15.Name = "A15";
            var A16 = IF(EMA(RAW, 64) >= 0, 1, 0);
            A16.Name = "A16";
            var A17 = IF(EMA(RAW, 68) >= 0, 1, 0);
            A17.Name = "A17";
            var A18 = IF(EMA(RAW, 72) >= 0, 1, 0);
            A18.Name = "A18";
            var A19 = IF(EMA(RAW, 76) >= 0, 1, 0);
            A19.Name = "A19";
            var A20 = IF(EMA(RAW, 80) >= 0, 1, 0);
            A20.Name = "A20";

            // Total counts how many of the twenty EMAs are non-negative, from 0 to 20. If only the
            // 4- to 40-bar EMAs are at or above zero, Total is 10. DALDARA 1 compares Total with
            // its value one bar earlier.
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            var TotalA  = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // Closeup and CloseDn are exact complements wherever a prior close exists. An
            // unchanged close counts as up.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";      

            // DALDARA selects one filter for colouring bars. 1 compares Total with its previous bar, 2
            // to 21 read A1 to A20, 22 reads the PL pair and 23 reads Tenkan and Kijun. For DALDARA 0
            // every AA series is NaN and no bar is recoloured.
            var AA1_L = IF(DALDARA == 1 & Total < REF(Total,1) & Closeup, STOCK,
                IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
                IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK,
                IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK,
                IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK,
                IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK,
                IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK,
                IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK,
                IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK,
                IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK,
                IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK,
                IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK,
                IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK,
                IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK,
                IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK,
                IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK,
                IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK,
                IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK,
                IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK,
                IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK,
                IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK,
                Double.NaN
                )))))))))))))))))))));
            // Worked case with the default DALDARA of 2: a bar where the 4-bar EMA of RAW is
            // negative (A1 is 0) and the close is at or above the prior close falls in AA1.
            AA1_L.Name = "AA1";
            AA1_L.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // This chain keeps the same DALDARA mapping as AA1_L with CloseDn in place of Closeup. AA1
            // and AA2 together colour the bars where the chosen trend reads negative.
            var AA2_L = IF(DALDARA == 1 & Total < REF(Total,1) & CloseDn, STOCK,
                IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
                IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK,
                IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK,
                IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK,
                IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK,
                IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK,
                IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK,
                IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK,
                IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK,
                IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK,
                IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK,
                IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK,
                IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK,
                IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK,
                IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK,
                IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK,
                IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK,
                IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK,
                IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK,
                IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK,
                Double.NaN
                )))))))))))))))))))));
            // Same DALDARA 2 case as AA1, but with a close below the prior close. It is drawn with
            // a dark red brush instead of white.
            AA2_L.Name = "AA2";
            AA2_L.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // These conditions are the complements of AA1_L. Total >= REF(Total,1) and A == 1
            // mirror Total < REF(Total,1) and A == 0, so for DALDARA 1 to 21 every bar with a prior
            // close falls in exactly one of AA1 to AA4.
            var AA3_L = IF(DALDARA == 1 & Total >= REF(Total,1) & Closeup, STOCK,
                IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
                IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK,
                IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK,
                IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK,
                IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK,
                IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK,
                IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK,
                IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK,
                IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK,
                IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK,
                IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK,
                IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK,
                IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK,
                IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK,
                IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK,
                IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK,
                IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK,
                IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK,
                IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK,
                IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK,
                Double.NaN
                )))))))))))))))))))));
            // With DALDARA 1, a bar where Total held or rose from the previous bar and the close
            // did not fall lands here.
            AA3_L.Name = "AA3";
            AA3_L.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // With DALDARA 21, a bar where the 80-bar EMA of RAW is non-negative and the close
            // fell lands here.
            var AA4_L = IF(DALDARA == 1 & Total >= REF(Total,1) & CloseDn, STOCK,
                IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
                IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK,
                IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK,
                IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK,
                IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK,
                IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK,
                IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK,
                IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK,
                IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK,
                IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK,
                IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK,
                IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK,
                IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK,
                IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK,
                IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK,
                IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK,
                IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK,
                IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK,
                IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK,
                IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK,
                Double.NaN
                )))))))))))))))))))));
            AA4_L.Name = "AA4";
            AA4_L.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 splits close against the band between DD and its one-bar lag. A close exactly
            // on PLmn, below PLmx, is gold.
            var AA5_L = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, 
                Double.NaN);
            // Worked case: with DD 100 and DD1 102, PLmn is 100 and PLmx is 102. A close of 99 is
            // red (AA5 or AA6), 101 is gold (AA9 or AA10) and 102 is blue (AA7 or AA8).
            AA5_L.Name = "AA5";
            AA5_L.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA6_L = IF(DALDARA == 22 & CLOSE < PLmn & (CloseDn), STOCK,
                Double.NaN);
            AA6_L.Name = "AA6";
            AA6_L.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // The >= makes a close equal to PLmx blue, so the red, gold and blue tests split every
            // close with no overlap.
            var AA7_L = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK,
                Double.NaN);
            AA7_L.Name = "AA7";
            AA7_L.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8_L = IF(DALDARA == 22 & CLOSE >= PLmx & (CloseDn), STOCK,
                Double.NaN);
            AA8_L.Name = "AA8";
            AA8_L.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The lower bound is inclusive, so a close equal to PLmn counts as inside, but one
            // equal to PLmx does not. A close equal to PLmx is caught by AA7 and AA8 instead.
            var AA9_L = IF(DALDARA == 22 & (CLOSE >= PLmn & CLOSE < PLmx) &Closeup, STOCK,
                Double.NaN);
            // When DD equals DD1, PLmn equals PLmx and the gold range is empty. Every close is
            // then red or blue.
            AA9_L.Name = "AA9";
            AA9_L.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10_L = IF(DALDARA == 22 & (CLOSE >= PLmn & CLOSE < PLmx) & CloseDn, STOCK,
                Double.NaN);
            AA10_L.Name = "AA10";
            AA10_L.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
           
            // DALDARA 23 runs the same three-way split as DALDARA 22 against MnTK and MxTK. A close
            // exactly on MnTK, below MxTK, is gold.
            var AA11_L = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK,
                Double.NaN);
            // Worked case: with Tenkan 105 and Kijun 103, MnTK is 103 and MxTK is 105. A close of
            // 102 is red, 104 is gold and 105 is blue.
            AA11_L.Name = "AA11";
            AA11_L.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12_L = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK,
                Double.NaN);
            AA12_L.Name = "AA12";
            AA12_L.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13_L = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK,
                Double.NaN);
            AA13_L.Name = "AA13";
            AA13_L.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14_L = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK,
                Double.NaN);
            AA14_L.Name = "AA14";
            AA14_L.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When Tenkan equals Kijun the gold range is empty, just as with DD and DD1 for
            // DALDARA 22.
            var AA15_L = IF(DALDARA == 23 & (CLOSE >= MnTK & CLOSE < MxTK) &Closeup, STOCK,
                Double.NaN);
            AA15_L.Name = "AA15";
            AA15_L.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16_L = IF(DALDARA == 23 & (CLOSE >= MnTK & CLOSE < MxTK) & CloseDn, STOCK,
                Double.NaN);
            AA16_L.Name = "AA16";          
            AA16_L.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
           
            // Every AA series is drawn with its text turned off.
            SETTEXTVISIBLE(AA1_L, false);
            SETTEXTVISIBLE(AA2_L, false);
            SETTEXTVISIBLE(AA3_L, false);
            SETTEXTVISIBLE(AA4_L, false);
            SETTEXTVISIBLE(AA5_L, false);
            SETTEXTVISIBLE(AA6_L, false);
            SETTEXTVISIBLE(AA7_L, false);
            SETTEXTVISIBLE(AA8_L, false);
            SETTEXTVISIBLE(AA9_L, false);
            SETTEXTVISIBLE(AA10_L, false);
            SETTEXTVISIBLE(AA11_L, false);
            SETTEXTVISIBLE(AA12_L, false);
            SETTEXTVISIBLE(AA13_L, false);
            SETTEXTVISIBLE(AA14_L, false);
            SETTEXTVISIBLE(AA15_L, false);
            SETTEXTVISIBLE(AA16_L, false);

            // Only the series listed here reach the chart. The intermediate series such as A1 to
            // A20, Total, PLmx and MnTK feed the AA conditions but are not in the package.
            return new FormulaPackage(new FormulaData[]  { 
                MID
                ,
                HL
                ,
                LL
                ,
                HL2
                ,
                LL2
                ,
                Tenkan
                ,
                Kijun
                ,
                Chikou
                ,
                SenkouA
                ,
                SenkouB
                ,
                CL1
                ,
                CL2
                ,
                CL3
                ,
                CL4
                ,
                CL5
                ,
                CL6
                ,
                DD
                ,
                DD1
                ,
                WD
                ,
                DadColorG
                ,
                DadColorR
                ,
                AA1_L
                ,
                AA2_L
                ,
                AA3_L
                ,
                AA4_L
                ,
                AA5_L
                ,
                AA6_L
                ,
                AA7_L
                ,
                AA8_L
                ,
                AA9_L
                ,
                AA10_L
                ,
                AA11_L
                ,
                AA12_L
                ,
                AA13_L
                ,
                AA14_L
                ,
                AA15_L
                ,
                AA16_L
            
}, "");
        }
        
        /// <summary>
        /// Display name returned for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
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
