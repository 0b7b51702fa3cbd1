/*
 * Turns a series of price bars into a chart overlay with five parts: a band pair around a lagged
 * typical-price average, Ichimoku-style Tenkan, Kijun and Senkou lines with shaded regions between
 * them, a shaded ribbon from a short lagged average, and up to sixteen bar-colouring series. Run
 * is the only computing member. It reads the public double fields as its settings, builds every
 * series from high, low and close in one pass, and returns 37 of them in one package. Twenty
 * range-position oscillators are reduced to 0/1 flags and a count, Total. Together with the ribbon
 * bounds and the Tenkan/Kijun bounds, these feed the colouring. The DALDARA setting picks one
 * test, and each colouring series holds the bar where its test and the close's direction agree,
 * and NaN elsewhere.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_Pct_M_Midpoint_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Lookback for two things: the typical-price average behind MID, and the population
        /// standard deviation of the close (STDP) that sets the band width.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier of that deviation for the inner pair HL/LL; P2 does the same for the outer
        /// pair HL2/LL2.
        /// </summary>
        public double P1;
        public double P2;
        /// <summary>
        /// Lookback for Tenkan's high-low midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used three ways: as Kijun's lookback, as half of SenkouB's lookback (2 × 26 = 52 by
        /// default), and as the bar shift applied to SenkouA, SenkouB and Chikou.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Only ever compared with 0: a value of 0 makes Chikou NaN on every bar, and any other
        /// value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Chooses the colouring test. Only the whole numbers 1 to 23 match a branch in Run, so 0
        /// or a fraction such as 2.5 colours nothing.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_Pct_M_Midpoint_4_Thru_80_IC_BB60_PL_Dots()
        {
            // Each call gives a name and three numeric strings, and the first string always lies
            // between the other two, e.g. BBN 60 between 10 and 100.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            // The default 2 selects the A1 test, which uses the 4-bar lookback; the upper figure
            // 23 matches the highest test handled in Run.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, since every later expression reads H, L, C, CLOSE or
            // STOCK.
            DataProvider = DP;

            // MID is the BBN-bar average of (H+L+C)/3 as it stood one bar earlier, so the current
            // bar's own prices don't move it; with the default 60 it covers the 60 bars ending at
            // the previous bar.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
                MID.Name= "MID"; MID.SetAttrs("Width3,ColorBlue");
            // The bands add and subtract multiples of STDP(CLOSE, BBN), which is not shifted, so
            // the width reacts to the current close while the centre does not. Example: MID 100,
            // deviation 2, P1 1 and P2 2 give HL 102, LL 98, HL2 104 and LL2 96.
            FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
                HL.Name= "HL"; HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
                LL.Name= "LL"; LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
                HL2.Name= "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
                LL2.Name= "LL2"; LL2.SetAttrs("Width2,ColorBlack");

                // Each plotted line gets this call with false. The helper series built later
                // (min/max bounds, flags, counts) never do.
                SETTEXTVISIBLE(MID, false);
                SETTEXTVISIBLE(HL, false);
                SETTEXTVISIBLE(LL, false);
                SETTEXTVISIBLE(HL2, false);
                SETTEXTVISIBLE(LL2, false);


            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars: a
            // 9-bar high of 110 and low of 90 give 100. Kijun does the same over KIJUNPERIOD.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
                Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
                 Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // With CHIKOU_PLT at 0 the IF yields NaN on every bar, hiding the line. Otherwise it
            // is the close under a shift of -KIJUNPERIOD, the opposite direction to the positive
            // shift used for SenkouA and SenkouB.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
                    Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");

          // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar; they drive the
          // TGA1/TRA2 fills and the DALDARA 23 colouring.
          FormulaData MnTK = MIN(Tenkan, Kijun);
             MnTK.Name = "MnTK";
          FormulaData MxTK = MAX(Tenkan, Kijun);
             MxTK.Name = "MxTK";
             
             FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
             FormulaData BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";

            // SenkouA is the mean of Tenkan and Kijun taken KIJUNPERIOD bars back. SenkouB is the
            // midpoint of the 2 × KIJUNPERIOD high-low range, shifted the same way, so by default
            // it is a 52-bar midpoint as of 26 bars earlier.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
                 SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
                 SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");

            // MnSAB and MxSAB bound the area between the two Senkou lines on each bar, whichever
            // of the two is higher.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
                 MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
                 MxSAB.Name = "MxSAB";

             FormulaData BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
             FormulaData BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";

            // TGA1 shades only where both Tenkan and Kijun sit above the whole Senkou band (the
            // lower of the pair beats the higher Senkou); TRA2 shades only where both sit below. A
            // bar where the pair overlaps the band gets neither. Example: Tenkan 105, Kijun 103,
            // SenkouA 101 and SenkouB 99 give 103 > 101, so TGA1 shades between 103 and 101.
            FormulaData TGA1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB); TGA1.SetAttrs("Brush#307FFF00");
            FormulaData TRA2 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB); TRA2.SetAttrs("Brush#30F4A460");
            // SBA3/SRA4 and GA5/RA6 are pairs with opposite strict tests, so on a bar where the
            // two lines are equal neither fill of the pair applies.
            FormulaData SBA3 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); SBA3.SetAttrs("Brush#300000FF");
            FormulaData SRA4 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); SRA4.SetAttrs("Brush#30FF0000");
            FormulaData GA5 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun); GA5.SetAttrs("Brush#3500FFFF");
            FormulaData RA6 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun); RA6.SetAttrs("Brush#30FF00FF");

                SETTEXTVISIBLE(Tenkan, false);
                SETTEXTVISIBLE(Kijun, false);
                SETTEXTVISIBLE(Chikou, false);
                SETTEXTVISIBLE(SenkouA, false);
                SETTEXTVISIBLE(SenkouB, false);

 
            // DIFFUSION CLOUD
            FormulaData DD = REF(MA((H+L+C)/3,3),1);
                DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD at a bar averages the three bars before it, and DD1 is DD one bar further back,
            // so DD1 averages bars two to four back.
            FormulaData DD1 = REF(DD, 1);
                DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");

            // WD uses the same one-bar lag with a 15-bar average; it is plotted but takes part in
            // no test.
            FormulaData WD = REF(MA((H+L+C)/3,15),1);
                WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn bound the ribbon between DD and DD1. DALDARA 22 tests the close against
            // this ribbon.
            FormulaData PLmx = MAX(DD, DD1);
                PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
                PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // PGRN shades while DD is above DD1, that is while the lagged average is rising, and
            // DPPL shades while it is falling; an unchanged average gets neither fill.
            FormulaData PGRN = FILLRGN((DD > DD1),DD,DD1);
            PGRN.SetAttrs("Brush#5000FF00");
            FormulaData DPPL = FILLRGN((DD<DD1),DD,DD1);
            DPPL.SetAttrs("Brush#80008000");

            //  FOUR SCREEN STOCHASTICS
            FormulaData B1 = 100 * ((2 * C - HHV(H, 4) - LLV(L, 4)) / (HHV(H, 4) - LLV(L, 4)));
                // Each B series places the close within the range of its lookback, scaled to -100
                // at the lowest low, 0 at the midpoint and +100 at the highest high. Example for
                // B1: a 4-bar high of 110, low of 90 and close of 105 give 100 × (210 - 200) / 20
                // = 50. The lookbacks run from 4 to 80 in steps of 4, twenty in all.
                B1.Name = "B1";B1.SetAttrs("ColorGreen");
            FormulaData B2 = 100 * ((2 * C - HHV(H, 8) - LLV(L, 8)) / (HHV(H, 8) - LLV(L, 8)));
                B2.Name = "B2";B2.SetAttrs("ColorGreen");
            FormulaData B3 = 100 * ((2 * C - HHV(H, 12) - LLV(L, 12)) / (HHV(H, 12) - LLV(L, 12)));
                B3.Name = "B3";B3.SetAttrs("ColorGreen");
            FormulaData B4 = 100 * ((2 * C - HHV(H, 16) - LLV(L, 16)) / (HHV(H, 16) - LLV(L, 16)));
                B4.Name = "B4";B4.SetAttrs("ColorGreen");
            FormulaData B5 = 100 * ((2 * C - HHV(H, 20) - LLV(L, 20)) / (HHV(H, 20) - LLV(L, 20)));
                B5.Name = "B5";B5.SetAttrs("ColorGreen");
            FormulaData B6 = 100 * ((2 * C - HHV(H, 24) - LLV(L, 24)) / (HHV(H, 24) - LLV(L, 24)));
                B6.Name = "B6";B6.SetAttrs("ColorGreen");
            FormulaData B7 = 100 * ((2 * C - HHV(H, 28) - LLV(L, 28)) / (HHV(H, 28) - LLV(L, 28)));
                B7.Name = "B7";B7.SetAttrs("ColorGreen");
            FormulaData B8 = 100 * ((2 * C - HHV(H, 32) - LLV(L, 32)) / (HHV(H, 32) - LLV(L, 32)));
                B8.Name = "B8";B8.SetAttrs("ColorGreen");
            FormulaData B9 = 100 * ((2 * C - HHV(H, 36) - LLV(L, 36)) / (HHV(H, 36) - LLV(L, 36)));
                B9.Name = "B9";B9.SetAttrs("ColorGreen");
            FormulaData B10 = 100 * ((2 * C - HHV(H, 40) - LLV(L, 40)) / (HHV(H, 40) - LLV(L, 40)));
                B10.Name = "B10";B10.SetAttrs("ColorGreen");
            FormulaData B11 = 100 * ((2 * C - HHV(H, 44) - LLV(L, 44)) / (HHV(H, 44) - LLV(L, 44)));
                B11.Name = "B11";B11.SetAttrs("ColorGreen");
            FormulaData B12 = 100 * ((2 * C - HHV(H, 48) - LLV(L, 48)) / (HHV(H, 48) - LLV(L, 48)));
                B12.Name = "B12";B12.SetAttrs("ColorGreen");
            FormulaData B13 = 100 * ((2 * C - HHV(H, 52) - LLV(L, 52)) / (HHV(H, 52) - LLV(L, 52)));
                B13.Name = "B13";B13.SetAttrs("ColorGreen");
            FormulaData B14 = 100 * ((2 * C - HHV(H, 56) - LLV(L, 56)) / (HHV(H, 56) - LLV(L, 56)));
                B14.Name = "B14";B14.SetAttrs("ColorGreen");
            FormulaData B15 = 100 * ((2 * C - HHV(H, 60) - LLV(L, 60)) / (HHV(H, 60) - LLV(L, 60)));
                B15.Name = "B15";B15.SetAttrs("ColorGreen");
            FormulaData B16 = 100 * ((2 * C - HHV(H, 64) - LLV(L, 64)) / (HHV(H, 64) - LLV(L, 64)));
                B16.Name = "B16";B16.SetAttrs("ColorGreen");
            FormulaData B17 = 100 * ((2 * C - HHV(H, 68) - LLV(L, 68)) / (HHV(H, 68) - LLV(L, 68)));
                B17.Name = "B17";B17.SetAttrs("ColorGreen");
            FormulaData B18 = 100 * ((2 * C - HHV(H, 72) - LLV(L, 72)) / (HHV(H, 72) - LLV(L, 72)));
                B18.Name = "B18";B18.SetAttrs("ColorGreen");
            FormulaData B19 = 100 * ((2 * C - HHV(H, 76) - LLV(L, 76)) / (HHV(H, 76) - LLV(L, 76)));
                B19.Name = "B19";B19.SetAttrs("ColorGreen");
            FormulaData B20 = 100 * ((2 * C - HHV(H, 80) - LLV(L, 80)) / (HHV(H, 80) - LLV(L, 80)));
                B20.Name = "B20";B20.SetAttrs("ColorGreen");

            // A flag is 1 only when its B is strictly above 0, so a close exactly on the range
            // midpoint counts as 0 and takes the AA1/AA2 side of its test.
            FormulaData A1 = IF(B1 > 0, 1, 0); A1.Name = "A1";
            FormulaData A2 = IF(B2 > 0, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(B3 > 0, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(B4 > 0, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(B5 > 0, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(B6 > 0, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(B7 > 0, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(B8 > 0, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(B9 > 0, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(B10 > 0, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(B11 > 0, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(B12 > 0, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(B13 > 0, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(B14 > 0, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(B15 > 0, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(B16 > 0, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(B17 > 0, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(B18 > 0, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(B19 > 0, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(B20 > 0, 1, 0); A20.Name = "A20";

            // Total counts how many of the twenty lookbacks have the close above their midpoint,
            // from 0 to 20; a close above the midpoint for the 4- to 40-bar ranges only gives 10.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
                 Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");

            FormulaData TotalA = MA(Total, 5);
                 TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

            // Closeup uses >=, so an unchanged close counts as up. CloseDn uses a strict <, so the
            // two split every bar between them, which keeps the up and down member of each AA pair
            // from both holding the same bar.
            FormulaData Closeup = CLOSE >= REF(CLOSE,1);Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE,1);CloseDn.Name = "CloseDn";

            // Bar colouring by DALDARA: 1 compares Total with the prior bar, 2 to 21 test A1 to A20 in
            // turn (DALDARA 2 tests A1, DALDARA 21 tests A20), 22 tests close against PLmn/PLmx and 23
            // against MnTK/MxTK. AA1 to AA4 split the chosen test's up and down result by whether
            // the close rose or fell, so each bar lands in at most one of them. DALDARA 0 or any value
            // outside 1 to 23 leaves every AA series NaN and no bar is coloured.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup , STOCK,
                              IF(DALDARA == 2 & A1 == 0 & Closeup , STOCK,
                               IF(DALDARA == 3 & A2 == 0 & Closeup , STOCK,
                                IF(DALDARA == 4 & A3 == 0 & Closeup , STOCK,
                                 IF(DALDARA == 5 & A4 == 0 & Closeup , STOCK,
                                  IF(DALDARA == 6 & A5 == 0 & Closeup , STOCK,
                                   IF(DALDARA == 7 & A6 == 0 & Closeup , STOCK,
                                    IF(DALDARA == 8 & A7 == 0 & Closeup , STOCK,
                                     IF(DALDARA == 9 & A8 == 0 & Closeup , STOCK,
                                      IF(DALDARA == 10 & A9 == 0 & Closeup , STOCK,
                                       IF(DALDARA == 11 & A10 == 0 & Closeup , STOCK,
                                        IF(DALDARA == 12 & A11 == 0 & Closeup , STOCK,
                                         IF(DALDARA == 13 & A12 == 0 & Closeup , STOCK,
                                          IF(DALDARA == 14 & A13 == 0 & Closeup , STOCK,
                                           IF(DALDARA == 15 & A14 == 0 & Closeup , STOCK,
                                            IF(DALDARA == 16 & A15 == 0 & Closeup , STOCK,
                                             IF(DALDARA == 17 & A16 == 0 & Closeup , STOCK,
                                              IF(DALDARA == 18 & A17 == 0 & Closeup , STOCK,
                                               IF(DALDARA == 19 & A18 == 0 & Closeup , STOCK,
                                                IF(DALDARA == 20 & A19 == 0 & Closeup , STOCK,
                                                 IF(DALDARA == 21 & A20 == 0 & Closeup , STOCK,double.NaN)))))))))))))))))))));
                // AA1 and AA2 share the DarkRed outline and differ in brush: White for a rising
                // close and DarkRed for a falling one. AA3/AA4 repeat the pattern in Blue, and the
                // later pairs do the same in Red, Blue and Gold.
                AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // AA2 mirrors AA1 with CloseDn under the same DALDARA tests, so AA1 and AA2 never both
            // hold a value on one bar. Example: DALDARA 5 tests A4, the 16-bar range; a close
            // below that range's midpoint and below the previous close lands in AA2.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn , STOCK,
                              IF(DALDARA == 2 & A1 == 0 & CloseDn , STOCK,
                               IF(DALDARA == 3 & A2 == 0 & CloseDn , STOCK,
                                IF(DALDARA == 4 & A3 == 0 & CloseDn , STOCK,
                                 IF(DALDARA == 5 & A4 == 0 & CloseDn , STOCK,
                                  IF(DALDARA == 6 & A5 == 0 & CloseDn , STOCK,
                                   IF(DALDARA == 7 & A6 == 0 & CloseDn , STOCK,
                                    IF(DALDARA == 8 & A7 == 0 & CloseDn , STOCK,
                                     IF(DALDARA == 9 & A8 == 0 & CloseDn , STOCK,
                                      IF(DALDARA == 10 & A9 == 0 & CloseDn , STOCK,
                                       IF(DALDARA == 11 & A10 == 0 & CloseDn , STOCK,
                                        IF(DALDARA == 12 & A11 == 0 & CloseDn , STOCK,
                                         IF(DALDARA == 13 & A12 == 0 & CloseDn , STOCK,
                                          IF(DALDARA == 14 & A13 == 0 &CloseDn , STOCK,
                                           IF(DALDARA == 15 & A14 == 0 & CloseDn , STOCK,
                                            IF(DALDARA == 16 & A15 == 0 & CloseDn , STOCK,
                                             IF(DALDARA == 17 & A16 == 0 & CloseDn , STOCK,
                                              IF(DALDARA == 18 & A17 == 0 & CloseDn , STOCK,
                                               IF(DALDARA == 19 & A18 == 0 & CloseDn , STOCK,
                                                IF(DALDARA == 20 & A19 == 0 & CloseDn , STOCK,
                                                 IF(DALDARA == 21 & A20 == 0 & CloseDn , STOCK,double.NaN)))))))))))))))))))));
                AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // AA3 takes the opposite outcome of each test. For DALDARA 1, a Total equal to the
            // previous bar's counts here, since the test is >=; for 2 to 21, the flag must be 1.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup , STOCK,
                              IF(DALDARA == 2 & A1 == 1 & Closeup , STOCK,
                               IF(DALDARA == 3 & A2 == 1 & Closeup , STOCK,
                                IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK,
                                 IF(DALDARA == 5 & A4 == 1 &Closeup , STOCK,
                                  IF(DALDARA == 6 & A5 == 1 & Closeup , STOCK,
                                   IF(DALDARA == 7 & A6 == 1 & Closeup , STOCK,
                                    IF(DALDARA == 8 & A7 == 1 & Closeup , STOCK,
                                     IF(DALDARA == 9 & A8 == 1 & Closeup , STOCK,
                                      IF(DALDARA == 10 & A9 == 1 & Closeup , STOCK,
                                       IF(DALDARA == 11 & A10 == 1 & Closeup , STOCK,
                                        IF(DALDARA == 12 & A11 == 1 & Closeup , STOCK,
                                         IF(DALDARA == 13 & A12 == 1 & Closeup , STOCK,
                                          IF(DALDARA == 14 & A13 == 1 &Closeup , STOCK,
                                           IF(DALDARA == 15 & A14 == 1 & Closeup , STOCK,
                                            IF(DALDARA == 16 & A15 == 1 & Closeup , STOCK,
                                             IF(DALDARA == 17 & A16 == 1 & Closeup , STOCK,
                                              IF(DALDARA == 18 & A17 == 1 & Closeup , STOCK,
                                               IF(DALDARA == 19 & A18 == 1 & Closeup , STOCK,
                                                IF(DALDARA == 20 & A19 == 1 & Closeup , STOCK,
                                                 IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK,double.NaN)))))))))))))))))))));
                AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // For DALDARA 1 to 21, the four AA series divide the bars by test outcome and by
            // rising or falling close, so a bar whose compared values are all defined lands in
            // exactly one of them.
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn , STOCK,
                              IF(DALDARA == 2 & A1 == 1 & CloseDn , STOCK,
                               IF(DALDARA == 3 & A2 == 1 & CloseDn , STOCK,
                                IF(DALDARA == 4 & A3 == 1 & CloseDn , STOCK,
                                 IF(DALDARA == 5 & A4 == 1 &CloseDn , STOCK,
                                  IF(DALDARA == 6 & A5 == 1 & CloseDn , STOCK,
                                   IF(DALDARA == 7 & A6 == 1 & CloseDn , STOCK,
                                    IF(DALDARA == 8 & A7 == 1 & CloseDn , STOCK,
                                     IF(DALDARA == 9 & A8 == 1 & CloseDn , STOCK,
                                      IF(DALDARA == 10 & A9 == 1 & CloseDn , STOCK,
                                       IF(DALDARA == 11 & A10 == 1 & CloseDn , STOCK,
                                        IF(DALDARA == 12 & A11 == 1 & CloseDn , STOCK,
                                         IF(DALDARA == 13 & A12 == 1 & CloseDn , STOCK,
                                          IF(DALDARA == 14 & A13 == 1 &CloseDn , STOCK,
                                           IF(DALDARA == 15 & A14 == 1 & CloseDn , STOCK,
                                            IF(DALDARA == 16 & A15 == 1 & CloseDn , STOCK,
                                             IF(DALDARA == 17 & A16 == 1 & CloseDn , STOCK,
                                              IF(DALDARA == 18 & A17 == 1 & CloseDn , STOCK,
                                               IF(DALDARA == 19 & A18 == 1 & CloseDn , STOCK,
                                                IF(DALDARA == 20 & A19 == 1 & CloseDn , STOCK,
                                                 IF(DALDARA == 21 & A20 == 1 & CloseDn , STOCK,double.NaN)))))))))))))))))))));
                AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // With DALDARA 22 a close exactly on PLmn, below PLmx, is gold. A close equal to PLmx
            // goes to AA7/AA8. DALDARA 23 handles the bounds the same way with MnTK and MxTK.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup , STOCK, double.NaN);
                AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn , STOCK, double.NaN);
                AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // When DD equals DD1, PLmn equals PLmx and the gold range from PLmn up to just below
            // PLmx is empty, so every close is either red (below) or blue (at or above). Example:
            // DD 101 and DD1 99 make the ribbon 99 to 101; a close of 100 is gold, 98.5 is red and
            // 101 is blue.
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup , STOCK, double.NaN);
                AA7.Name = "AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn , STOCK, double.NaN);
                AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup , STOCK, double.NaN);
                AA9.Name="AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn , STOCK, double.NaN);
                AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Example for DALDARA 23: Tenkan 100 and Kijun 104 give MnTK 100 and MxTK 104. A close
            // of 103 after a lower close lands in AA15, and a close of 99 after a higher close
            // lands in AA12. With Tenkan equal to Kijun, no bar can be gold.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup , STOCK, double.NaN);
                AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF (DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
                AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
                AA13.Name ="AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
                AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
                AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
                AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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

            // The package lists 37 series in the order given by the trailing index comments, so
            // inserting or removing one shifts every later index. The min/max bounds, flags, B and
            // A series and Total feed other series but are not in the list themselves.
            return new FormulaPackage(new FormulaData[]
                {
                    MID, //0
                    HL, //1
                    LL, //2
                    HL2, //3
                    LL2, //4
                    Tenkan, //5
                    Kijun, //6
                    Chikou, //7
                    SenkouA, //8
                    SenkouB, //9

                    TGA1, //10
                    TRA2, //11
                    SBA3, //12
                    SRA4, //13
                    GA5, //14
                    RA6, //15
                    DD, //16
                    DD1, //17
                    WD, //18
                    PGRN, //19
                    DPPL, //20

                    AA1, //21
                    AA2, //22
                    AA3, //23
                    AA4, //24
                    AA5, //25
                    AA6, //26
                    AA7, //27
                    AA8, //28
                    AA9, //29
                    AA10, //30
                    AA11, //31
                    AA12, //32
                    AA13, //33
                    AA14, //34
                    AA15, //35
                    AA16, //36
                }, ""
            );
        }
        
        /// <summary>
        /// Fixed display text, independent of the class name and of every setting.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }
        
        public override string Description
        {
            get { return ""; }
        }
    }
}
