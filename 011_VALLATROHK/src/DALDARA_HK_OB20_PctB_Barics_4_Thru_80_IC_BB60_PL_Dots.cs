/*
 * Builds one chart overlay from the bars of the provider passed to Run. It draws four bands at P1
 * and P2 population standard deviations of the close around the previous bar's BBN-bar
 * typical-price mean, plus Tenkan, Kijun, Chikou and two Senkou lines with shaded regions, and two
 * short lagged typical-price averages with a fill between them. A PB score rates each bar's up
 * move against its down move and is averaged over twenty lengths from 4 to 80 bars, and each
 * average becomes a 0/1 flag. DALDARA picks the test that colours the bars: the flag count Total,
 * a single flag, the price lines, or Tenkan and Kijun, each split by whether the close rose. The
 * constructor registers the parameters, and Run reads their values from the public fields and
 * returns every series in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System.Windows;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator that draws volatility bands around a lagged typical-price mean, a cloud of trend
    /// lines, short price lines with fills, and bar marks chosen by DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_PctB_Barics_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {

        /// <summary>
        /// Window length for both the typical-price mean and the standard deviation of the close
        /// behind all four band lines.
        /// </summary>
        public double BBN;

        /// <summary>
        /// Multiplier of the close's population standard deviation for the inner bands HL and LL.
        /// With a deviation of 2 and P1 of 1, they sit 2 above and below MID.
        /// </summary>
        public double P1;

        /// <summary>
        /// Multiplier for the outer bands HL2 and LL2. P2 of 2 with a deviation of 2 puts them 4
        /// away from MID.
        /// </summary>
        public double P2;

        /// <summary>
        /// Bars in the high-low window whose midpoint is Tenkan.
        /// </summary>
        public double TENKANPERIOD;

        /// <summary>
        /// Sets the Kijun window, the forward read for Chikou, the lag of both Senkou lines, and
        /// half the Senkou B window.
        /// </summary>
        public double KIJUNPERIOD;

        /// <summary>
        /// Zero makes Chikou NaN on every bar, and any other value plots the forward close.
        /// </summary>
        public double CHIKOU_PLT;

        /// <summary>
        /// Selects the bar-marking test used in Run. The meaning of each value is listed at its
        /// AddParam call.
        /// </summary>
        public double DALDARA;



        /// <summary>
        /// Registers the seven user parameters, one for each public field.
        /// </summary>
        public DALDARA_HK_OB20_PctB_Barics_4_Thru_80_IC_BB60_PL_Dots()
        {

            AddParam("BBN", "60", "10", "100","", FormulaParamType.Integer);

            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Integer);

            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Integer);

            AddParam("TenkanPeriod", "9", "0", "100", "",FormulaParamType.Integer);

            AddParam("KijunPeriod", "26", "0", "100", "",FormulaParamType.Integer);

            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Integer);

            // DALDARA is 1 to 23: 1 selects Total, 2 to 21 select one average flag, 22 selects the
            // price lines and 23 selects Tenkan and Kijun.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Integer);



        }



        /// <summary>
        /// Each value below is a whole series over the bars, built from earlier ones, so a series
        /// must be defined before any line that uses it. Only the series listed in the returned
        /// package are returned.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {




            // Stored before any price series such as H, L or C is read below.
            DataProvider = DP;



            // Bollinger Band
            // with Kumo Cloud
            // and Closes Above/Below Various Lines
            // along with Conversion Line

            // The Band
            var MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // MID is the BBN-bar mean of the typical price (H + L + C) / 3 as of the previous bar.
            // The bands add or subtract a multiple of STDP(CLOSE, BBN), and that deviation is not
            // lagged, so the width includes the current close. Example: MID 100, deviation 2, P1 1
            // and P2 2 give HL 102, LL 98, HL2 104 and LL2 96.
            var HL = MID + P1 * STDP(CLOSE, BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            var LL = MID - P1 * STDP(CLOSE, BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            var HL2 = MID + P2 * STDP(CLOSE, BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = MID - P2 * STDP(CLOSE, BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
            // Hidden
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);


            // The Cloud
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            // Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
            // windows, so highs up to 12 and lows down to 8 give 10.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // REF with a negative offset reads forward, so each bar shows the close KIJUNPERIOD
            // bars later. With CHIKOU_PLT 0, the IF yields NaN everywhere instead.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");

            // The lower and upper of Tenkan and Kijun bound the zones tested by AA11 to AA16 and
            // by the KmGrn and KmRed fills.
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            var BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";

            // Mean of Tenkan and Kijun as it stood KIJUNPERIOD bars back.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // Midpoint of a 2 * KIJUNPERIOD high-low window, 52 bars at a KIJUNPERIOD of 26, also
            // taken KIJUNPERIOD bars back.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            // Cloud bottom and top, used by KmRed and KmGrn.
            FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";

            var BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
            var BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";

            // KmGrn fills between the pair and the cloud only where both Tenkan and Kijun are
            // above the cloud top. KmRed is the mirror case, where both are below the cloud
            // bottom. A pair that overlaps the cloud gets neither fill.
            var KmGrn = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); KmGrn.SetAttrs("Brush#307FFF00");
            var KmRed = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); KmRed.SetAttrs("Brush#30F4A460");
            // The cloud takes one of two brushes depending on which Senkou line is higher. On
            // equal values neither condition holds, so no fill is drawn.
            var RedLt = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); RedLt.SetAttrs("Brush#300000FF");
            var RedDk = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); RedDk.SetAttrs("Brush#30FF0000");
            // Same split for the gap between Tenkan and Kijun, which stays unfilled when they are
            // equal.
            var BluLt = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); BluLt.SetAttrs("Brush#3500FFFF");
            var BluDk = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); BluDk.SetAttrs("Brush#30FF00FF");
            // Hidden
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);


            // Price Lines
            var DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD is the three-bar typical-price mean as of the previous bar, and DD1 is that value
            // one bar further back, so the pair holds the last two readings of the short average.
            var DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar typical-price mean, lagged one bar like DD.
            var WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // Upper and lower of DD and DD1, the zone that the DALDARA 22 marks test.
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            // Hidden
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Band
            var DGR = FILLRGN(DD > DD1, DD, DD1); DGR.SetAttrs("Brush#5000FF00");
            // DGR fills the gap between DD and DD1 when DD rose, and DGrn fills it when DD fell.
            // An unchanged DD leaves the gap unfilled.
            var DGrn = FILLRGN(DD < DD1, DD, DD1); DGrn.SetAttrs("Brush#80008000");




            // Buy Scripts
            var PB = IF((IF(H > O, H - O + C - L, C - L) + IF(O > L, O - L + H - C, H - C)) == 0, 50, 100 * (IF(H > O, H - O + C - L, C - L) / (IF(H > O, H - O + C - L, C - L) + IF(O > L, O - L + H - C, H - C)))); PB.Name = "PB";
            // Twenty averages of PB whose lengths rise by four, from 4 bars in PB1 to 80 in PB20.
            var PB1 = MA(PB, 4); PB1.Name = "PB1";
            var PB2 = MA(PB, 8); PB2.Name = "PB2";
            var PB3 = MA(PB, 12); PB3.Name = "PB3";
            var PB4 = MA(PB, 16); PB4.Name = "PB4";
            var PB5 = MA(PB, 20); PB5.Name = "PB5";
            var PB6 = MA(PB, 24); PB6.Name = "PB6";
            var PB7 = MA(PB, 28); PB7.Name = "PB7";
            var PB8 = MA(PB, 32); PB8.Name = "PB8";
            var PB9 = MA(PB, 36); PB9.Name = "PB9";
            var PB10 = MA(PB, 40); PB10.Name = "PB10";
            var PB11 = MA(PB, 44); PB11.Name = "PB11";
            var PB12 = MA(PB, 48); PB12.Name = "PB12";
            var PB13 = MA(PB, 52); PB13.Name = "PB13";
            var PB14 = MA(PB, 56); PB14.Name = "PB14";
            var PB15 = MA(PB, 60); PB15.Name = "PB15";
            var PB16 = MA(PB, 64); PB16.Name = "PB16";
            var PB17 = MA(PB, 68); PB17.Name = "PB17";
            var PB18 = MA(PB, 72); PB18.Name = "PB18";
            var PB19 = MA(PB, 76); PB19.Name = "PB19";
            var PB20 = MA(PB, 80); PB20.Name = "PB20";


            // Each flag is 1 when its average is 50 or more, so a PB average of exactly 50 counts
            // as up.
            var A1 = IF(PB1 >= 50, 1, 0); A1.Name = "A1";
            var A2 = IF(PB2 >= 50, 1, 0); A2.Name = "A2";
            var A3 = IF(PB3 >= 50, 1, 0); A3.Name = "A3";
            var A4 = IF(PB4 >= 50, 1, 0); A4.Name = "A4";
            var A5 = IF(PB5 >= 50, 1, 0); A5.Name = "A5";
            var A6 = IF(PB6 >= 50, 1, 0); A6.Name = "A6";
            var A7 = IF(PB7 >= 50, 1, 0); A7.Name = "A7";
            var A8 = IF(PB8 >= 50, 1, 0); A8.Name = "A8";
            var A9 = IF(PB9 >= 50, 1, 0); A9.Name = "A9";
            var A10 = IF(PB10 >= 50, 1, 0); A10.Name = "A10";
            var A11 = IF(PB11 >= 50, 1, 0); A11.Name = "A11";
            var A12 = IF(PB12 >= 50, 1, 0); A12.Name = "A12";
            var A13 = IF(PB13 >= 50, 1, 0); A13.Name = "A13";
            var A14 = IF(PB14 >= 50, 1, 0); A14.Name = "A14";
            var A15 = IF(PB15 >= 50, 1, 0); A15.Name = "A15";
            var A16 = IF(PB16 >= 50, 1, 0); A16.Name = "A16";
            var A17 = IF(PB17 >= 50, 1, 0); A17.Name = "A17";
            var A18 = IF(PB18 >= 50, 1, 0); A18.Name = "A18";
            var A19 = IF(PB19 >= 50, 1, 0); A19.Name = "A19";
            var A20 = IF(PB20 >= 50, 1, 0); A20.Name = "A20";

            // Counts the flags that are set, from 0 to 20. A value of 15 means fifteen of the
            // twenty averages are at or above 50.
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            var TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

            // Signal Scripts
            var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            // Closeup includes an unchanged close while CloseDn is strictly lower, so each bar
            // with a prior close falls in exactly one of the two.
            var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // AA1 to AA4 colour each bar by the momentum state picked through DALDARA and by whether
            // the close rose. DALDARA 1 compares Total with the prior bar. DALDARA 2 to 21 each read one
            // flag, A(DALDARA-1), so DALDARA 5 reads A4, the 16-bar average of PB. Any other DALDARA value
            // gives NaN in all four, so no bar is marked.
            var AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA1 and AA2 take the weak case, where Total is below its prior value or the chosen
            // flag is 0, split by an up or down close. AA3 and AA4 take the strong case, and a
            // Total equal to its prior value counts as strong. For DALDARA 1, a Total of 12 after
            // 14 with a higher close returns STOCK in AA1 and NaN in the other three.
            var AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Each branch of the nested IFs tests DALDARA first, so only the branch matching the
            // parameter can return STOCK.
            var AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 compares the close with the two short price lines. A close exactly equal to
            // PLmn, or between the lines when they are equal, matches none of AA5 to AA10.
            var AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // With DD 101 and DD1 99, a close of 98 marks AA5 or AA6, a close of 101 or more marks
            // AA7 or AA8, and a close of 100 marks AA9 or AA10, each chosen by the close's
            // direction.
            var AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA9 = IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 applies the same three zones to Tenkan and Kijun. A close exactly on MnTK
            // leaves the bar unmarked.
            var AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // With Tenkan 105 and Kijun 100, a close of 106 that fell from the prior bar marks
            // AA14, and a close of 102 marks AA15 or AA16.
            var AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA15 = IF(DALDARA == 23 & CLOSE > MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF(DALDARA == 23 & CLOSE > MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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

            // The package holds the lines, fills and marks in this order, and Chikou is included
            // even when it is all NaN. PB, its averages, the flags and Total are not in the
            // package and serve only as inputs to the marks.
            return new FormulaPackage(
                new FormulaData[]
                    {
                        // The Band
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
                        // Clouds
                        KmGrn,
                        KmRed,
                        RedLt,
                        RedDk,
                        BluLt,
                        BluDk,
                        // Price Lines
                        DD,
                        DD1,
                        WD,
                        DGR,
                        DGrn,
                        // Buys/Sells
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

                    }

                ,

                "");
        }//run



        /// <summary>
        /// Name reported for the indicator.
        /// </summary>
        public override string LongName

        {

            get

            {

                return "Clouds";

            }

        }



        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description

        {

            get

            {

                return "";

            }

        }


    }


}
