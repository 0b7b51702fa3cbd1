/*
 * Draws a price overlay with four pairs of ATR bands around a doubly smoothed typical price, an
 * Ichimoku set with shaded regions, a two-line short-average zone, and colored dots. Run reads the
 * parameter fields, builds every series from the provider's high, low and close, and returns them
 * in one package. The dots depend on earlier results: the twenty EMA slope flags and their count,
 * the bounds of the short-average zone, and the lower and upper of Tenkan and Kijun. Each dot
 * series holds STOCK on bars that pass its test and NaN elsewhere, so the DALDARA parameter
 * switches between dot groups while the same series are always returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_MINOZO_Slope_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run uses BBN as the period of the typical-price average the bands are built on; the
        /// constructor gives it a default of 60 and a range of 10 to 100.
        /// </summary>
        public double BBN;  
        public double P1; 
        public double P2; 
        /// <summary>
        /// Lookback for Tenkan's highest-high and lowest-low midpoint, 9 by default.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Kijun's lookback, which is also the forward shift of both Senkou spans, the look-ahead
        /// of Chikou and half the Senkou B window, so the default 26 gives a 52-bar window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Chikou is drawn only when this is nonzero; at the default 0 every Chikou value is NaN.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the dot group Run fills in; the mode table sits above the AA1 expression.
        /// </summary>
        public double DALDARA;
         
        public DALDARA_HK_OB20_MINOZO_Slope_3_Thru_60_IC_ATR_Bands_PL_Dots()
        {
            // Each call passes the name, default, minimum, maximum and an empty trailing string,
            // and each name matches a field that Run reads.
            AddParam("BBN", "60", "10", "100", "" );
            AddParam("P1", "1", ".8", "3", ""  );
            AddParam("P2", "2", "1.8", "4", ""  );
            AddParam("TenkanPeriod","9","0","100",""  );
            AddParam("KijunPeriod","26","0","100","");
            AddParam("Chikou_Plt","0","0","1","" );
            // The allowed range of 0 to 23 covers every DALDARA mode, with 0 drawing no markers.
            AddParam("DALDARA","2","0","23","");
        }
    
        /// <summary>
        /// Builds the bands, then Ichimoku, then the short-average zone and the slope count, and
        /// last the dot series that test those results. The order matters, because each dot
        /// expression reads series built earlier in the method.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the incoming provider before any price series is read.
            DataProvider = DP;
            // MID is the BBN-bar average of the typical price (H+L+C)/3, read one bar back so the
            // current bar's own prices do not move it. With a high of 11, a low of 9 and a close
            // of 10, the typical price is 10.
            FormulaData F1 = REF(MA((H+L+C)/3,BBN),1); F1.Name = "MID"; F1.SetAttrs("Width3,ColorBlue");
            // Base smooths MID again over 60 bars and is the center that all eight bands are
            // offset from.
            FormulaData F2 = MA(F1,60); F2.Name = "Base";
            FormulaData F3a = 1 * ATR(10); F3a.Name = "A";
            // The band width unit is the 10-bar ATR averaged over 60 bars, so widths change slowly
            // from bar to bar.
            FormulaData F3 = MA(F3a,60); F3.Name = "TR";
            // Each band is Base plus or minus TR times 1.618, 2.618, 4.25 or 6.85. With Base at
            // 100 and TR at 2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4
            // mirror them at 96.764, 94.764, 91.5 and 86.3.
            FormulaData UBand4 = F2 + 6.85*F3; UBand4.Name = "UB4"; UBand4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UBand4, false);
            FormulaData UBand3 = F2 + 4.25*F3; UBand3.Name = "UB3"; UBand3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UBand3, false);
            FormulaData UBand2 = F2 + 2.618*F3; UBand2.Name = "UB2"; UBand2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UBand2, false);
            FormulaData UBand1 = F2 + 1.618*F3; UBand1.Name = "UB1"; UBand1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UBand1, false);
            // Cen carries Base's values as the drawn center line; Base itself is not in the
            // returned package.
            FormulaData CBand = F2.Clone(); CBand.Name = "Cen"; CBand.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(CBand, false);
            FormulaData LBand1 = F2 - 1.618*F3; LBand1.Name = "LB1"; LBand1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LBand1, false);
            FormulaData LBand2 = F2 - 2.618*F3; LBand2.Name = "LB2"; LBand2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LBand2, false);
            FormulaData LBand3 = F2 - 4.25*F3; LBand3.Name = "LB3"; LBand3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LBand3, false);
            FormulaData LBand4 = F2 - 6.85*F3; LBand4.Name = "LB4"; LBand4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LBand4, false);

            //Ichimoku
            FormulaData TENKAN = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2; TENKAN.Name = "Tenkan"; TENKAN.SetAttrs("ColorCyan");
            // Tenkan above and Kijun here are midpoints of the highest high and lowest low over
            // their windows. With a 26-bar high of 120 and low of 100, Kijun is 110.
            FormulaData KIJUN = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2; KIJUN.Name = "Kijun"; KIJUN.SetAttrs("ColorMagenta");
            // The negative offset reads the close KIJUNPERIOD bars ahead of each bar. The whole
            // series becomes NaN when CHIKOU_PLT is 0, because the test is on the parameter and
            // not on the bar.
            FormulaData CHIKOU = IF(CHIKOU_PLT==0,Double.NaN,REF(C,-KIJUNPERIOD)); CHIKOU.Name = "Chikou"; CHIKOU.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar; fill 1 and
            // fill 2 and the mode 23 dots compare against them.
            FormulaData MnTK = MIN(TENKAN,KIJUN); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(TENKAN,KIJUN); MxTK.Name = "MxTK";
            FormulaData BLTK = TENKAN>=KIJUN; BLTK.Name = "BLTK";
            FormulaData BRTK = TENKAN<KIJUN; BRTK.Name = "BRTK";
            // Senkou A averages Tenkan and Kijun, then shifts by KIJUNPERIOD, so each bar shows
            // the value computed KIJUNPERIOD bars earlier.
            FormulaData SenkouA = REF((TENKAN + KIJUN)/2,KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // Senkou B is the high-low midpoint over twice the Kijun window, with the same shift
            // as Senkou A.
            FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred"); 
            // MnSAB and MxSAB are the cloud's bottom and top on each bar and bound fill 1 and fill
            // 2.
            FormulaData MnSAB = MIN(SenkouA,SenkouB); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA,SenkouB); MxSAB.Name = "MxSAB";
            FormulaData BLSAB = SenkouA>=SenkouB; BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SenkouA<SenkouB; BRSAB.Name = "BRSAB";

            // FILLRGN shades between its last two series wherever its condition holds. This fill
            // applies only when even the lower of Tenkan and Kijun is above the cloud top, and it
            // shades the gap from the pair down to the cloud.
            FormulaData FILLRGN1 = FILLRGN(MnTK>MxSAB,MnTK,MxSAB); FILLRGN1.SetAttrs("Brush#307FFF00");
            // Mirror of the fill above: the upper of Tenkan and Kijun is below the cloud bottom,
            // and the gap from the pair up to the cloud is shaded.
            FormulaData FILLRGN2 = FILLRGN(MxTK<MnSAB,MxTK,MnSAB); FILLRGN2.SetAttrs("Brush#30F4A460");
            // Fills 3 and 4 shade the cloud in one of two brushes, picked by which span is on top;
            // where the spans are equal neither condition holds and nothing is shaded.
            FormulaData FILLRGN3 = FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB); FILLRGN3.SetAttrs("Brush#300000FF");
            FormulaData FILLRGN4 = FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB); FILLRGN4.SetAttrs("Brush#30FF0000");
            // Fills 5 and 6 shade between Tenkan and Kijun in the same way, with no shading on
            // bars where the two lines are equal.
            FormulaData FILLRGN5 = FILLRGN(TENKAN>KIJUN,TENKAN,KIJUN); FILLRGN5.SetAttrs("Brush#3500FFFF");
            FormulaData FILLRGN6 = FILLRGN(KIJUN>TENKAN,TENKAN,KIJUN); FILLRGN6.SetAttrs("Brush#30FF00FF");

            // Hides the value text of the Ichimoku lines while the lines themselves stay in the
            // package.
            SETTEXTVISIBLE(TENKAN, false);
            SETTEXTVISIBLE(KIJUN, false);
            SETTEXTVISIBLE(CHIKOU, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            //Dual Line PL Zone
            FormulaData DD = REF(MA((H+L+C)/3,3),1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD is the 3-bar typical-price average from the previous bar, and DD1 is DD one more
            // bar back, so the pair shows the short average's latest step.
            FormulaData DD1 = REF(DD,1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD, a 15-bar average also read one bar back, is only drawn; no later expression
            // reads it.
            FormulaData WD = REF(MA((H+L+C)/3,15),1); WD.Name = "WD";  WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound that step, and the mode 22 dots compare the close with them. If
            // DD is 101 and DD1 is 99, PLmx is 101 and PLmn is 99.
            FormulaData PLmx = MAX(DD,DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD,DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // GreenHist shades from DD to DD1 when DD has risen, and GreenHist1 shades when it has
            // fallen; an unchanged DD shades neither.
            FormulaData GreenHist = FILLRGN(DD>DD1,DD,DD1); GreenHist.SetAttrs("Brush#5000FF00");
            FormulaData GreenHist1 = FILLRGN(DD<DD1,DD,DD1); GreenHist1.SetAttrs("Brush#80008000");

            //3-Thru-60 Slope Table
            FormulaData MA1 = EMA(C,3); MA1.Name = "EMA1";
            FormulaData SLOPE1 = ROR(MA1,2); SLOPE1.Name = "SLOPE1";
            FormulaData MA2 = EMA(C,6); MA2.Name = "EMA2";
            FormulaData SLOPE2 = ROR(MA2,2); SLOPE2.Name = "SLOPE2";
            FormulaData MA3 = EMA(C,9); MA3.Name = "EMA3";
            FormulaData SLOPE3 = ROR(MA3,2); SLOPE3.Name = "SLOPE3";
            FormulaData MA4 = EMA(C,12); MA4.Name = "EMA4";
            FormulaData SLOPE4 = ROR(MA4,2); SLOPE4.Name = "SLOPE4";
            FormulaData MA5 = EMA(C,15); MA5.Name = "EMA5";
            FormulaData SLOPE5 = ROR(MA5,2); SLOPE5.Name = "SLOPE5";
            FormulaData MA6 = EMA(C,18); MA6.Name = "EMA6";
            FormulaData SLOPE6 = ROR(MA6,2); SLOPE6.Name = "SLOPE6";
            FormulaData MA7 = EMA(C,21); MA7.Name = "EMA7";
            FormulaData SLOPE7 = ROR(MA7,2); SLOPE7.Name = "SLOPE7";
            FormulaData MA8 = EMA(C,24); MA8.Name = "EMA8";
            FormulaData SLOPE8 = ROR(MA8,2); SLOPE8.Name = "SLOPE8";
            FormulaData MA9 = EMA(C,27); MA9.Name = "EMA9";
            FormulaData SLOPE9 = ROR(MA9,2); SLOPE9.Name = "SLOPE9";
            FormulaData MA10 = EMA(C,30); MA10.Name = "EMA10";
            FormulaData SLOPE10 = ROR(MA10,2); SLOPE10.Name = "SLOPE10";
            FormulaData MA11 = EMA(C,33); MA11.Name = "EMA11";
            FormulaData SLOPE11 = ROR(MA11,2); SLOPE11.Name = "SLOPE11";
            FormulaData MA12 = EMA(C,36); MA12.Name = "EMA12";
            FormulaData SLOPE12 = ROR(MA12,2); SLOPE12.Name = "SLOPE12";
            FormulaData MA13 = EMA(C,39); MA13.Name = "EMA13";
            FormulaData SLOPE13 = ROR(MA13,2); SLOPE13.Name = "SLOPE13";
            FormulaData MA14 = EMA(C,42); MA14.Name = "EMA14";
            FormulaData SLOPE14 = ROR(MA14,2); SLOPE14.Name = "SLOPE14";
            FormulaData MA15 = EMA(C,45); MA15.Name = "EMA15";
            FormulaData SLOPE15 = ROR(MA15,2); SLOPE15.Name = "SLOPE15";
            FormulaData MA16 = EMA(C,48); MA16.Name = "EMA16";
            FormulaData SLOPE16 = ROR(MA16,2); SLOPE16.Name = "SLOPE16";
            FormulaData MA17 = EMA(C,51); MA17.Name = "EMA17";
            FormulaData SLOPE17 = ROR(MA17,2); SLOPE17.Name = "SLOPE17";
            FormulaData MA18 = EMA(C,54); MA18.Name = "EMA18";
            FormulaData SLOPE18 = ROR(MA18,2); SLOPE18.Name = "SLOPE18";
            FormulaData MA19 = EMA(C,57); MA19.Name = "EMA19";
            FormulaData SLOPE19 = ROR(MA19,2); SLOPE19.Name = "SLOPE19";
            FormulaData MA20 = EMA(C,60); MA20.Name = "EMA20";
            FormulaData SLOPE20 = ROR(MA20,2); SLOPE20.Name = "SLOPE20";

            // Each A flag is 1 when its slope is zero or above and 0 otherwise, so A1 follows the
            // 3-bar EMA and A20 the 60-bar EMA.
            FormulaData A1 = IF(SLOPE1 >= 0, 1, 0); A1.Name = "A1";
            FormulaData A2 = IF(SLOPE2 >= 0, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(SLOPE3 >= 0, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(SLOPE4 >= 0, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(SLOPE5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(SLOPE6 >= 0, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(SLOPE7 >= 0, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(SLOPE8 >= 0, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(SLOPE9 >= 0, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(SLOPE10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(SLOPE11 >= 0, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(SLOPE12 >= 0, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(SLOPE13 >= 0, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(SLOPE14 >= 0, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(SLOPE15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(SLOPE16 >= 0, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(SLOPE17 >= 0, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(SLOPE18 >= 0, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(SLOPE19 >= 0, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(SLOPE20 >= 0, 1, 0); A20.Name = "A20";

            // Total counts the nonnegative slopes and ranges from 0 to 20; if the twelve shortest
            // EMAs rise and the rest fall, Total is 12. Mode 1 compares it with the previous bar's
            // Total.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total,5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

            // Closeup and CloseDn split bars by the prior close, and an unchanged close counts as
            // up. Every mode draws a white-brushed dot on up closes and a solidly filled dot on
            // down closes.
            FormulaData Closeup = CLOSE >= REF(CLOSE,1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE,1); CloseDn.Name = "CloseDn";
            // DALDARA picks the marker mode. 1 compares Total with the previous bar, 2 to 21 test the
            // single flag A(DALDARA-1), 22 uses the PL zone and 23 uses Tenkan and Kijun. Any other
            // value, such as the allowed 0, makes every marker NaN, so no dots are drawn.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total,1) & Closeup,STOCK,
                                 IF(DALDARA == 2 & A1 == 0 & Closeup,STOCK,
                                    IF(DALDARA == 3 & A2 == 0 & Closeup,STOCK,
                                       IF(DALDARA == 4 & A3 == 0 & Closeup,STOCK,
                                          IF(DALDARA == 5 & A4 == 0 & Closeup,STOCK,
                                             IF(DALDARA == 6 & A5 == 0 & Closeup,STOCK,
                                                IF(DALDARA == 7 & A6 == 0 & Closeup,STOCK,
                                                   IF(DALDARA == 8 & A7 == 0 & Closeup,STOCK,
                                                      IF(DALDARA == 9 & A8 == 0 & Closeup,STOCK,
                                                         IF(DALDARA == 10 & A9 == 0 & Closeup,STOCK,
                                                            IF(DALDARA == 11 & A10 == 0 & Closeup,STOCK,
                                                               IF(DALDARA == 12 & A11 == 0 & Closeup,STOCK,
                                                                  IF(DALDARA == 13 & A12 == 0 & Closeup,STOCK,//13
                                                                     IF(DALDARA == 14 & A13 == 0 & Closeup,STOCK,
                                                                         IF(DALDARA == 15 & A14 == 0 & Closeup,STOCK,
                                                                            IF(DALDARA == 16 & A15 == 0 & Closeup,STOCK,
                                                                               IF(DALDARA == 17 & A16 == 0 & Closeup,STOCK,
                                                                                  IF(DALDARA == 18 & A17 == 0 & Closeup,STOCK,
                                                                                     IF(DALDARA == 19 & A18 == 0 & Closeup,STOCK,
                                                                                        IF(DALDARA == 20 & A19 == 0 & Closeup,STOCK,
                                                                                           IF(DALDARA == 21 & A20 == 0 & Closeup,STOCK,Double.NaN)))))))))))))))))))));
            // AA1 marks bearish readings on up closes: in mode 1 a Total below the prior bar's, in
            // modes 2 to 21 a zero flag. DALDARA holds one value, so at most one branch of the
            // chain can match, and reordering the branches would not change the result. For
            // example, with DALDARA at 5, A4 at 0 and a close of 50 after 49, AA1 plots.
            AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total,1) & CloseDn,STOCK,
            IF(DALDARA == 2 & A1 == 0 & CloseDn,STOCK,
                IF(DALDARA == 3 & A2 == 0 & CloseDn,STOCK,
                    IF(DALDARA == 4 & A3 == 0 & CloseDn,STOCK,
                    IF(DALDARA == 5 & A4 == 0 & CloseDn,STOCK,
                        IF(DALDARA == 6 & A5 == 0 & CloseDn,STOCK,
                        IF(DALDARA == 7 & A6 == 0 & CloseDn,STOCK,
                            IF(DALDARA == 8 & A7 == 0 & CloseDn,STOCK,
                            IF(DALDARA == 9 & A8 == 0 & CloseDn,STOCK,
                                IF(DALDARA == 10 & A9 == 0 & CloseDn,STOCK,
                                IF(DALDARA == 11 & A10 == 0 & CloseDn,STOCK,
                                    IF(DALDARA == 12 & A11 == 0 & CloseDn,STOCK,
                                    IF(DALDARA == 13 & A12 == 0 & CloseDn,STOCK,//13
                                        IF(DALDARA == 14 & A13 == 0 & CloseDn,STOCK,
                                        IF(DALDARA == 15 & A14 == 0 & CloseDn,STOCK,
                                            IF(DALDARA == 16 & A15 == 0 & CloseDn,STOCK,
                                            IF(DALDARA == 17 & A16 == 0 & CloseDn,STOCK,
                                                IF(DALDARA == 18 & A17 == 0 & CloseDn,STOCK,
                                                    IF(DALDARA == 19 & A18 == 0 & CloseDn,STOCK,
                                                    IF(DALDARA == 20 & A19 == 0 & CloseDn,STOCK,
                                                        IF(DALDARA == 21 & A20 == 0 & CloseDn,STOCK, Double.NaN)))))))))))))))))))));
            // AA2 applies the same bearish tests as AA1 but on down closes, so on any bar at most
            // one of AA1 and AA2 plots.
            AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total,1) & Closeup,STOCK,
            IF(DALDARA == 2 & A1 == 1 & Closeup,STOCK,
                IF(DALDARA == 3 & A2 == 1 & Closeup,STOCK,
                    IF(DALDARA == 4 & A3 == 1 & Closeup,STOCK,
                    IF(DALDARA == 5 & A4 == 1 & Closeup,STOCK,
                        IF(DALDARA == 6 & A5 == 1 & Closeup,STOCK,
                        IF(DALDARA == 7 & A6 == 1 & Closeup,STOCK,
                            IF(DALDARA == 8 & A7 == 1 & Closeup,STOCK,
                            IF(DALDARA == 9 & A8 == 1 & Closeup,STOCK,
                                IF(DALDARA == 10 & A9 == 1 & Closeup,STOCK,
                                IF(DALDARA == 11 & A10 == 1 & Closeup,STOCK,
                                    IF(DALDARA == 12 & A11 == 1 & Closeup,STOCK,
                                    IF(DALDARA == 13 & A12 == 1 & Closeup,STOCK,//13
                                        IF(DALDARA == 14 & A13 == 1 & Closeup,STOCK,
                                        IF(DALDARA == 15 & A14 == 1 & Closeup,STOCK,
                                            IF(DALDARA == 16 & A15 == 1 & Closeup,STOCK,
                                            IF(DALDARA == 17 & A16 == 1 & Closeup,STOCK,
                                                IF(DALDARA == 18 & A17 == 1 & Closeup,STOCK,
                                                    IF(DALDARA == 19 & A18 == 1 & Closeup,STOCK,
                                                    IF(DALDARA == 20 & A19 == 1 & Closeup,STOCK,
                                                        IF(DALDARA == 21 & A20 == 1 & Closeup,STOCK, Double.NaN)))))))))))))))))))));
            // AA3 marks bullish readings on up closes: in mode 1 a Total at or above the prior
            // bar's, so an unchanged Total counts as bullish, and in modes 2 to 21 a flag of 1.
            AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total,1) & CloseDn,STOCK,
            IF(DALDARA == 2 & A1 == 1 & CloseDn,STOCK,
                IF(DALDARA == 3 & A2 == 1 & CloseDn,STOCK,
                    IF(DALDARA == 4 & A3 == 1 & CloseDn,STOCK,
                    IF(DALDARA == 5 & A4 == 1 & CloseDn,STOCK,
                        IF(DALDARA == 6 & A5 == 1 & CloseDn,STOCK,
                        IF(DALDARA == 7 & A6 == 1 & CloseDn,STOCK,
                            IF(DALDARA == 8 & A7 == 1 & CloseDn,STOCK,
                            IF(DALDARA == 9 & A8 == 1 & CloseDn,STOCK,
                                IF(DALDARA == 10 & A9 == 1 & CloseDn,STOCK,
                                IF(DALDARA == 11 & A10 == 1 & CloseDn,STOCK,
                                    IF(DALDARA == 12 & A11 == 1 & CloseDn,STOCK,
                                    IF(DALDARA == 13 & A12 == 1 & CloseDn,STOCK,//13
                                        IF(DALDARA == 14 & A13 == 1 & CloseDn,STOCK,
                                        IF(DALDARA == 15 & A14 == 1 & CloseDn,STOCK,
                                            IF(DALDARA == 16 & A15 == 1 & CloseDn,STOCK,
                                            IF(DALDARA == 17 & A16 == 1 & CloseDn,STOCK,
                                                IF(DALDARA == 18 & A17 == 1 & CloseDn,STOCK,
                                                    IF(DALDARA == 19 & A18 == 1 & CloseDn,STOCK,
                                                    IF(DALDARA == 20 & A19 == 1 & CloseDn,STOCK,
                                                        IF(DALDARA == 21 & A20 == 1 & CloseDn,STOCK, Double.NaN)))))))))))))))))))));
            // AA4 applies AA3's bullish tests on down closes, which completes the four-way split
            // of red or blue by up or down close.
            AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 plots red below PLmn and blue at or above PLmx. With PLmn at 99 and PLmx at
            // 101, a close of 98.5 is red, 101 is blue, and 100 falls to the gold dots.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, Double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, Double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, Double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on PLmn, below PLmx, is gold in mode 22. When PLmn equals PLmx, a
            // close at that level falls under AA7 or AA8.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 uses the same red, blue and gold split as mode 22, but measured against MnTK
            // and MxTK instead of the short-average zone.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, Double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, Double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, Double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // These tests follow the same bounds as the PL zone. Below MnTK is red, at or above
            // MxTK is blue, and between the two (or on MnTK) is gold.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, Double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, Double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the value text of all sixteen dot series so that only the dots show.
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
            // Only the series listed here are output. Helpers such as Base, MnTK, the slope flags
            // and Total serve only as inputs. The bands, Ichimoku lines, fills, short-average
            // lines and all sixteen dot series are listed whatever DALDARA is.
            return new FormulaPackage(new FormulaData[] { UBand4, UBand3, UBand2, UBand1, CBand, LBand1, LBand2, LBand3, LBand4,
            TENKAN, KIJUN, CHIKOU, SenkouA,SenkouB, 
            FILLRGN1,FILLRGN2,FILLRGN3,FILLRGN4,FILLRGN5,FILLRGN6,
            DD, DD1, WD, GreenHist, GreenHist1, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, ""); 
        } 

        /// <summary>
        /// Both properties return constants, so the name and description stay the same for any
        /// parameter values.
        /// </summary>
        public override String LongName
        {
            get
            {
                return "Clouds";
            }
        }
        public override String Description
        {
            get
            {
                return "";
            }
        }
    } 
}
