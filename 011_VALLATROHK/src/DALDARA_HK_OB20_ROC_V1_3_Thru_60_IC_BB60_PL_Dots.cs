/*
 * Builds a chart overlay from one price series: lagged typical-price averages with
 * standard-deviation bands, Ichimoku-style Tenkan, Kijun, Senkou and optional Chikou lines with
 * filled clouds between them, a short DD/DD1 band, and sixteen bar-colouring series. Run reads the
 * parameter fields, derives every series from the high, low and close of the data provider it is
 * given, and returns 37 of them in one package. Twenty rate-of-change flags over 3 to 60 bars, and
 * their count Total, drive colouring modes 1 to 21, while modes 22 and 23 colour bars against the
 * DD/DD1 and Tenkan/Kijun bands. On any bar, the DALDARA field and whether the close rose or fell
 * from the prior bar decide which coloured series is non-NaN.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_ROC_V1_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window length for the averaged MID line and for the standard deviation of CLOSE that
        /// sets the band widths.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier of the standard deviation for the inner bands HL and LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier of the standard deviation for the outer bands HL2 and LL2; its default of 2
        /// puts these bands twice as far from MID as the inner pair at P1's default of 1.
        /// </summary>
        public double P2;
        /// <summary>
        /// Lookback for the Tenkan midpoint and so for the Tenkan edges of MnTK and MxTK.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used four ways in Run: the Kijun lookback, the backward shift of both Senkou lines, half
        /// of the SenkouB window, and the offset of the Chikou line.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Exactly 0 makes Chikou NaN on every bar; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects which of the bar-colouring series can be non-NaN; Run compares it by exact
        /// equality with whole numbers.
        /// </summary>
        public double DALDARA;
        public DALDARA_HK_OB20_ROC_V1_3_Thru_60_IC_BB60_PL_Dots()
        {
            // Parameter entries are name, default, minimum, maximum. DALDARA values above 23 and 0
            // colour no bars.
            AddParam("BBN", "60", "10", "100");
            AddParam("P1", "1", ".8", "3");
            AddParam("P2", "2", "1.8", "4");
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            AddParam("Chikou_Plt", "0", "0", "1");
            // DALDARA chooses the bar colouring mode: 1 is the Total trend, 2..21 are the single ROC
            // flags, 22 is the DD band and 23 is the Tenkan/Kijun band.
            AddParam("DALDARA", "2", "0", "23");
        }
        /// <summary>
        /// Builds every series in one pass over the provider's data; the data provider has to be
        /// set first, because all the price series below are read from it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Typical price (H+L+C)/3 averaged over BBN bars and shifted one bar, so MID at a bar
            // uses only earlier bars; for example typical prices 9, 10 and 11 with BBN 3 give a
            // MID of 10 on the next bar.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The deviation term is taken at the current bar and is not shifted like MID; with MID
            // 100, a deviation of 2 and P1 of 1, HL is 102 and LL is 98.
            FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            // With the same MID 100, deviation 2 and P2 of 2, HL2 is 104 and LL2 is 96.
            FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // Hides the text of each band series so the chart shows only the lines.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Midpoint of the highest high and lowest low over the window; a high of 110 and a low
            // of 90 give 100.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // REF takes a negative offset here, so Chikou reads in the opposite direction from the
            // positive shifts used for MID and the Senkou lines.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar; they decide
            // Cloud1, Cloud2 and the edges of DALDARA mode 23.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            var BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            var BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // Mean of Tenkan and Kijun taken KIJUNPERIOD bars back; with Tenkan 102 and Kijun 98
            // on that earlier bar, SenkouA is 100.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Same midpoint rule as Kijun, but over twice the window, so the default 26 gives a
            // 52-bar high/low range, also shifted KIJUNPERIOD bars back.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            var BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            var BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // Filled only when the whole Tenkan/Kijun pair lies above both Senkou lines; the fill
            // spans the gap from the lower of the pair to the higher Senkou.
            FormulaData Cloud1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            Cloud1.SetAttrs("Brush#307FFF00");
            // The mirror of Cloud1: filled only when the pair lies entirely below both Senkou
            // lines, from the higher of the pair down to the lower Senkou.
            FormulaData Cloud2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            Cloud2.SetAttrs("Brush#30F4A460");
            // Cloud3 and Cloud4 share the same edges and use strict opposite tests, so on a bar
            // where SenkouA equals SenkouB neither is filled.
            FormulaData Cloud3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            Cloud3.SetAttrs("Brush#300000FF");
            FormulaData Cloud4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            Cloud4.SetAttrs("Brush#30FF0000");
            // Cloud5 and Cloud6 work the same way for Tenkan against Kijun; equal values fill
            // neither.
            FormulaData Cloud5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            Cloud5.SetAttrs("Brush#3500FFFF");
            FormulaData Cloud6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            Cloud6.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // Three-bar typical-price average shifted one bar; DD1 below shifts it one more bar,
            // so the DD/DD1 gap shows the direction of this short average.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar typical-price average, shifted one bar like DD.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower edges of the DD/DD1 gap, which DALDARA mode 22
            // uses.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // PL fills where DD is above DD1 and PL2 where it is below; a flat bar with DD equal
            // to DD1 fills neither.
            FormulaData PL = FILLRGN(DD > DD1, DD, DD1);
            PL.SetAttrs("Brush#5000FF00");
            FormulaData PL2 = FILLRGN(DD < DD1, DD, DD1);
            PL2.SetAttrs("Brush#80008000");
            // Percent change of the close over 3 bars; a close of 110 against 100 three bars
            // earlier gives 10. ROC2 to ROC20 repeat this at steps of 3 bars up to 60.
            FormulaData ROC1 = (CLOSE - REF(CLOSE, 3)) / REF(CLOSE, 3) * 100;
            ROC1.Name = "ROC1";
            FormulaData ROC2 = (CLOSE - REF(CLOSE, 6)) / REF(CLOSE, 6) * 100;
            ROC2.Name = "ROC2";
            FormulaData ROC3 = (CLOSE - REF(CLOSE, 9)) / REF(CLOSE, 9) * 100;
            ROC3.Name = "ROC3";
            FormulaData ROC4 = (CLOSE - REF(CLOSE, 12)) / REF(CLOSE, 12) * 100;
            ROC4.Name = "ROC4";
            FormulaData ROC5 = (CLOSE - REF(CLOSE, 15)) / REF(CLOSE, 15) * 100;
            ROC5.Name = "ROC5";
            FormulaData ROC6 = (CLOSE - REF(CLOSE, 18)) / REF(CLOSE, 18) * 100;
            ROC6.Name = "ROC6";
            FormulaData ROC7 = (CLOSE - REF(CLOSE, 21)) / REF(CLOSE, 21) * 100;
            ROC7.Name = "ROC7";
            FormulaData ROC8 = (CLOSE - REF(CLOSE, 24)) / REF(CLOSE, 24) * 100;
            ROC8.Name = "ROC8";
            FormulaData ROC9 = (CLOSE - REF(CLOSE, 27)) / REF(CLOSE, 27) * 100;
            ROC9.Name = "ROC9";
            FormulaData ROC10 = (CLOSE - REF(CLOSE, 30)) / REF(CLOSE, 30) * 100;
            ROC10.Name = "ROC10";
            FormulaData ROC11 = (CLOSE - REF(CLOSE, 33)) / REF(CLOSE, 33) * 100;
            ROC11.Name = "ROC11";
            FormulaData ROC12 = (CLOSE - REF(CLOSE, 36)) / REF(CLOSE, 36) * 100;
            ROC12.Name = "ROC12";
            FormulaData ROC13 = (CLOSE - REF(CLOSE, 39)) / REF(CLOSE, 39) * 100;
            ROC13.Name = "ROC13";
            FormulaData ROC14 = (CLOSE - REF(CLOSE, 42)) / REF(CLOSE, 42) * 100;
            ROC14.Name = "ROC14";
            FormulaData ROC15 = (CLOSE - REF(CLOSE, 45)) / REF(CLOSE, 45) * 100;
            ROC15.Name = "ROC15";
            FormulaData ROC16 = (CLOSE - REF(CLOSE, 48)) / REF(CLOSE, 48) * 100;
            ROC16.Name = "ROC16";
            FormulaData ROC17 = (CLOSE - REF(CLOSE, 51)) / REF(CLOSE, 51) * 100;
            ROC17.Name = "ROC17";
            FormulaData ROC18 = (CLOSE - REF(CLOSE, 54)) / REF(CLOSE, 54) * 100;
            ROC18.Name = "ROC18";
            FormulaData ROC19 = (CLOSE - REF(CLOSE, 57)) / REF(CLOSE, 57) * 100;
            ROC19.Name = "ROC19";
            FormulaData ROC20 = (CLOSE - REF(CLOSE, 60)) / REF(CLOSE, 60) * 100;
            ROC20.Name = "ROC20";
            // Each A flag is 1 when its ROC is zero or positive and 0 when negative, so an
            // unchanged close counts as up.
            FormulaData A1 = IF(ROC1 >= 0, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(ROC2 >= 0, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(ROC3 >= 0, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(ROC4 >= 0, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(ROC5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(ROC6 >= 0, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(ROC7 >= 0, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(ROC8 >= 0, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(ROC9 >= 0, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(ROC10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(ROC11 >= 0, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(ROC12 >= 0, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(ROC13 >= 0, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(ROC14 >= 0, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(ROC15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(ROC16 >= 0, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(ROC17 >= 0, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(ROC18 >= 0, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(ROC19 >= 0, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(ROC20 >= 0, 1, 0);
            A20.Name = "A20";
            // Number of the twenty lookbacks with a non-negative change, from 0 to 20; for example
            // 13 rising and 7 falling windows give 13.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // Five-bar simple average of Total; with Totals 10, 12, 14, 16 and 18, TotalA is 14.
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn are exact complements, so on any bar where both closes are
            // numbers, exactly one of them holds.
            var Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            var CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";
            // Bar colouring for DALDARA modes 1 to 21: AA1..AA4 split the bars four ways by a signal
            // and by Closeup or CloseDn, and only one of the four can hold on a bar. Mode 1 uses
            // the signal "Total fell against the prior bar", and mode n from 2 to 21 uses A(n-1),
            // so DALDARA 2 reads A1 (3-bar ROC) and DALDARA 21 reads A20 (60-bar ROC). A bar outside the
            // chosen mode gets NaN, so it is not drawn in that series. Any new mode has to be
            // added at the same depth in all four chains.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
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
                     double.NaN)))))))))))))))))))));
            // Series for a weak signal on an up bar, as when DALDARA is 5, the 12-bar change is
            // negative and the close rose, drawn as STOCK with a white body and dark red outline.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Weak signal on a down bar; in mode 1 this means Total fell and the close fell, as
            // when Total goes from 14 to 12.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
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
                     double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            // The filled dark red body separates this down-bar case from AA1's white body, while
            // both share the dark red outline.
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Strong signal on an up bar; in mode 1 an unchanged Total counts as strong, so Total
            // going from 12 to 12 on a rising close lands here.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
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
                     double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Strong signal on a down bar, the blue counterpart of AA2; for DALDARA 2 this is a
            // non-negative 3-bar change with a falling close.
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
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
                     double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours bars against the band between DD and DD1. A close exactly on PLmn,
            // below PLmx, is gold. When DD equals DD1, CLOSE >= PLmx wins, and the gold pair never
            // fires.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Same position below the band as AA5, but on a falling close, drawn with a filled red
            // body.
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Close at or above the upper edge; with the same edges 101 and 99, a close of exactly
            // 101 lands here or in AA8.
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Close inside the band from the lower edge up to, but not including, the upper edge;
            // a close of 100 with edges 99 and 101 lands here or in AA10.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 does the same as mode 22, but the band is the Tenkan/Kijun pair, with the
            // same rule at CLOSE == MnTK.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides the text of all sixteen colouring series, as was done for the lines and bands.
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
            // The package holds 37 series: the bands, the cloud lines and fills, the DD group, and
            // the sixteen colouring series. ROC, A, Total and the edge series reach the output
            // only through the series built from them.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, Cloud1, Cloud2, Cloud3, Cloud4, Cloud5, Cloud6, DD, DD1, WD, PL, PL2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }
        /// <summary>
        /// Display name the chart shows for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
