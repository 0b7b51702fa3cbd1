/*
 * Builds a chart overlay from price bars. It draws ATR-scaled bands around a smoothed typical
 * price, lines and shaded fills made from the midpoints of high–low ranges, and a short pivot
 * band. It then colours each bar by one of 23 rules picked with DALDARA. Run stores the data
 * provider, builds every series in a fixed order in which later ones read earlier ones, and
 * returns the drawable ones in a single FormulaPackage. The registered parameters and their public
 * fields are the only inputs besides the price data.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Run keeps every series in locals, so each call builds them again from DP and the parameter
    /// fields. The only member it writes is DataProvider.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_ROC_V1_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        public DALDARA_HK_OB20_ROC_V1_5_Thru_100_IC_ATR_Bands_PL_Dots()
        {
            // BBN sets the length applied to typical price for MID, which feeds Base. Changing it
            // therefore moves the centre line and all eight bands together.
            AddParam("BBN", "60", "10", "100", "");
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");
            // TenkanPeriod is the window for the Tenkan high–low midpoint only.
            AddParam("TenkanPeriod", "9", "0", "100", "");
            // KijunPeriod does three jobs: it is the Kijun window, it is the shift applied to both
            // Senkou lines, and doubled it is the SenkouB window. At 26, SenkouB spans 52 bars and
            // both Senkou lines are moved 26 bars.
            AddParam("KijunPeriod", "26", "0", "100", "");
            // With Chikou_Plt at 0, Chikou is NaN on every bar. Any other value makes it REF(C,
            // -KIJUNPERIOD).
            AddParam("Chikou_Plt", "0", "0", "1", "");
            // DALDARA selects the bar-colouring rule: 1 to 21 use the momentum readings, 22 the pivot
            // band, 23 the Tenkan/Kijun band.
            AddParam("DALDARA", "2", "0", "23", "");
        }

        public double BBN;
        public double P1;
        public double P2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        /// <summary>
        /// The rules test DALDARA with == against whole numbers. A fractional value such as 2.5, or
        /// 0, matches no rule, and all sixteen AA series stay NaN.
        /// </summary>
        public double DALDARA;


        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so the H, L, C and CLOSE expressions below are
            // formed over the provider passed to this call.
            DataProvider = DP;


            // MID is the typical price (H + L + C) / 3 passed through MA over BBN and then taken
            // one bar back. The current bar therefore never shifts the band centre.
            var MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // Base applies a fixed length of 60 to MID and is not tied to any parameter. It is the
            // centre for every band and for Cen.
            var Base = MA(MID, 60); Base.Name = "Base";
            // The ATR window is fixed at 10. TR then applies the same fixed 60 to it, so band
            // width follows a slow volatility figure.
            var A = 1 * ATR(10); A.Name = "A";
            var TR = MA(A, 60); TR.Name = "TR";

            // Each band sits Base plus or minus a fixed multiple of TR: 1.618, 2.618, 4.25 and
            // 6.85. With Base 100 and TR 2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7, and
            // LB1 to LB4 are 96.764, 94.764, 91.5 and 86.3.
            var UB4 = Base + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
            var UB3 = Base + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
            var UB2 = Base + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
            var UB1 = Base + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
            var Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
            var LB1 = Base - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
            var LB2 = Base - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
            var LB3 = Base - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
            var LB4 = Base - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);

            // Tenkan and Kijun are the midpoint of the highest high and lowest low over their
            // window. A highest high of 110 and a lowest low of 100 give 105.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // The offset is negative, unlike every other REF in Run, which all read bars back.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK bound the Tenkan/Kijun pair whichever of the two is higher. FKun,
            // FKun1 and the DALDARA 23 rules read these bounds, not the lines themselves.
            var MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK"; var MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            var BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK"; var BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";
            // SenkouA on a bar is the Tenkan/Kijun mean from KIJUNPERIOD bars earlier.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // SenkouB uses a window twice as long as Kijun and is shifted by KIJUNPERIOD, the same
            // shift as SenkouA.
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            var MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB"; var MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            var BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB"; var BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";
            // FKun covers only bars where even the lower of Tenkan and Kijun is above the higher
            // Senkou line. FKun1 covers the mirror case. Bars where the pair overlaps the Senkou
            // range get neither fill.
            var FKun = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); FKun.SetAttrs("Brush#307FFF00");
            var FKun1 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); FKun1.SetAttrs("Brush#30F4A460");
            // The two Senkou fills use strict comparisons, so a bar where SenkouA equals SenkouB
            // is in neither. FTen and FTen1 below split the same way on Tenkan against Kijun.
            var FSen = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); FSen.SetAttrs("Brush#300000FF");
            var FSen1 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); FSen1.SetAttrs("Brush#30FF0000");
            var FTen = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); FTen.SetAttrs("Brush#3500FFFF");
            var FTen1 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); FTen1.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false); SETTEXTVISIBLE(Kijun, false); SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false); SETTEXTVISIBLE(SenkouB, false);

            // DD is a 3-bar typical price average shifted one bar, and DD1 is DD one bar further
            // back; their crossing sets the pivot band used by DALDARA 22.
            var DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the typical price with a fixed 15 and a one-bar shift. It is drawn and
            // returned, but no colouring rule reads it.
            var WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn order DD and DD1 so the band has the same shape whichever is higher.
            // With DD 101 and DD1 99, PLmx is 101 and PLmn is 99.
            var PLmx = MAX(DD, DD1); PLmx.Name = "PLmx"; var PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);

            // PLUp covers bars where DD rose from the bar before, and PLBot bars where it fell. A
            // bar with DD equal to DD1 gets neither fill.
            var PLUp = FILLRGN(DD > DD1, DD, DD1); PLUp.SetAttrs("Brush#5000FF00");
            var PLBot = FILLRGN(DD < DD1, DD, DD1); PLBot.SetAttrs("Brush#80008000");

            // Each ROC is the percent change of the close against the close n bars back, with n
            // going up by 5 from 5 to 100. A close of 105 against 100 five bars earlier gives ROC1
            // = (105 − 100) / 100 × 100 = 5.
            var ROC1 = (CLOSE - REF(CLOSE, 5)) / REF(CLOSE, 5) * 100; ROC1.Name = "ROC1";
            var ROC2 = (CLOSE - REF(CLOSE, 10)) / REF(CLOSE, 10) * 100; ROC2.Name = "ROC2";
            var ROC3 = (CLOSE - REF(CLOSE, 15)) / REF(CLOSE, 15) * 100; ROC3.Name = "ROC3";
            var ROC4 = (CLOSE - REF(CLOSE, 20)) / REF(CLOSE, 20) * 100; ROC4.Name = "ROC4";
            var ROC5 = (CLOSE - REF(CLOSE, 25)) / REF(CLOSE, 25) * 100; ROC5.Name = "ROC5";
            var ROC6 = (CLOSE - REF(CLOSE, 30)) / REF(CLOSE, 30) * 100; ROC6.Name = "ROC6";
            var ROC7 = (CLOSE - REF(CLOSE, 35)) / REF(CLOSE, 35) * 100; ROC7.Name = "ROC7";
            var ROC8 = (CLOSE - REF(CLOSE, 40)) / REF(CLOSE, 40) * 100; ROC8.Name = "ROC8";
            var ROC9 = (CLOSE - REF(CLOSE, 45)) / REF(CLOSE, 45) * 100; ROC9.Name = "ROC9";
            var ROC10 = (CLOSE - REF(CLOSE, 50)) / REF(CLOSE, 50) * 100; ROC10.Name = "ROC10";
            var ROC11 = (CLOSE - REF(CLOSE, 55)) / REF(CLOSE, 55) * 100; ROC11.Name = "ROC11";
            var ROC12 = (CLOSE - REF(CLOSE, 60)) / REF(CLOSE, 60) * 100; ROC12.Name = "ROC12";
            var ROC13 = (CLOSE - REF(CLOSE, 65)) / REF(CLOSE, 65) * 100; ROC13.Name = "ROC13";
            var ROC14 = (CLOSE - REF(CLOSE, 70)) / REF(CLOSE, 70) * 100; ROC14.Name = "ROC14";
            var ROC15 = (CLOSE - REF(CLOSE, 75)) / REF(CLOSE, 75) * 100; ROC15.Name = "ROC15";
            var ROC16 = (CLOSE - REF(CLOSE, 80)) / REF(CLOSE, 80) * 100; ROC16.Name = "ROC16";
            var ROC17 = (CLOSE - REF(CLOSE, 85)) / REF(CLOSE, 85) * 100; ROC17.Name = "ROC17";
            var ROC18 = (CLOSE - REF(CLOSE, 90)) / REF(CLOSE, 90) * 100; ROC18.Name = "ROC18";
            var ROC19 = (CLOSE - REF(CLOSE, 95)) / REF(CLOSE, 95) * 100; ROC19.Name = "ROC19";
            var ROC20 = (CLOSE - REF(CLOSE, 100)) / REF(CLOSE, 100) * 100; ROC20.Name = "ROC20";

            // Each flag is 1 when its ROC is zero or more, so an unchanged close counts as up.
            // ROC1 of 5 gives A1 = 1, and ROC1 of −5 gives A1 = 0.
            var A1 = IF(ROC1 >= 0, 1, 0); A1.Name = "A1"; var A2 = IF(ROC2 >= 0, 1, 0); A2.Name = "A2";
            var A3 = IF(ROC3 >= 0, 1, 0); A3.Name = "A3"; var A4 = IF(ROC4 >= 0, 1, 0); A4.Name = "A4";
            var A5 = IF(ROC5 >= 0, 1, 0); A5.Name = "A5"; var A6 = IF(ROC6 >= 0, 1, 0); A6.Name = "A6";
            var A7 = IF(ROC7 >= 0, 1, 0); A7.Name = "A7"; var A8 = IF(ROC8 >= 0, 1, 0); A8.Name = "A8";
            var A9 = IF(ROC9 >= 0, 1, 0); A9.Name = "A9"; var A10 = IF(ROC10 >= 0, 1, 0); A10.Name = "A10";
            var A11 = IF(ROC11 >= 0, 1, 0); A11.Name = "A11"; var A12 = IF(ROC12 >= 0, 1, 0); A12.Name = "A12";
            var A13 = IF(ROC13 >= 0, 1, 0); A13.Name = "A13"; var A14 = IF(ROC14 >= 0, 1, 0); A14.Name = "A14";
            var A15 = IF(ROC15 >= 0, 1, 0); A15.Name = "A15"; var A16 = IF(ROC16 >= 0, 1, 0); A16.Name = "A16";
            var A17 = IF(ROC17 >= 0, 1, 0); A17.Name = "A17"; var A18 = IF(ROC18 >= 0, 1, 0); A18.Name = "A18";
            var A19 = IF(ROC19 >= 0, 1, 0); A19.Name = "A19"; var A20 = IF(ROC20 >= 0, 1, 0); A20.Name = "A20";
            // Total counts how many of the twenty lookbacks are not negative, from 0 to 20. Only
            // the DALDARA 1 rules read it. TotalA is built from Total but nothing reads it and it
            // is not returned.
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            var TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

            // A close equal to the previous close counts as up, so Closeup and CloseDn never both
            // hold on one bar.
            var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // Only DALDARA 1 to 21 can yield bars here; 0, 22 and 23 leave AA1 to AA4 all NaN. DALDARA 1
            // compares Total with the previous bar, DALDARA n for n from 2 to 21 reads A(n-1), so DALDARA
            // 2 uses the 5-bar reading and DALDARA 21 the 100-bar one.
            var AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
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
                      IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // AA1 and AA2 share COLORDarkRed and differ only in brush, white for AA1 and dark red
            // for AA2. Up and down closes under the same bearish reading are thus told apart by
            // the brush alone.
            AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Same DALDARA mapping as AA1, but for bars that closed below the previous close; AA1 and
            // AA2 together cover every bar where the chosen reading is bearish.
            var AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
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
                      IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // AA3 and AA4 are the bullish counterparts. They use the opposite test to AA1 and AA2
            // for each DALDARA, so Total equal to the previous Total, or a flag of 1, lands here.
            // For DALDARA 1, a Total of 14 after 15 goes to AA1 or AA2, while 15 after 15 goes to
            // AA3 or AA4.
            var AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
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
                      IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Same reading as AA3, restricted to CloseDn bars, with a blue brush in place of
            // white.
            var AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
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
                      IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            // Under a given DALDARA from 1 to 21, a bar that has both a reading and a previous
            // close falls into exactly one of AA1 to AA4.
            AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 colours by position against the pivot band PLmn..PLmx. A close exactly on
            // PLmn, below PLmx, is gold; when DD equals DD1 the band has no inside, so only above or
            // below apply.
            var AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // With PLmn 99 and PLmx 101, a close of 98 goes to AA5 or AA6, a close of 100 to AA9
            // or AA10, and a close of 101 to AA7 or AA8. The choice within each pair is made by
            // Closeup or CloseDn.
            var AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 uses the same three-way split against the Tenkan/Kijun band, with the same
            // rule at a close equal to MnTK.
            var AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // With Tenkan 105 and Kijun 103, MnTK is 103 and MxTK is 105. A close of 104 is gold,
            // 105 is blue and 102 is red.
            var AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false); SETTEXTVISIBLE(AA16, false);

            // Only the series in this array are returned. MID, Base, TR, the ROC and flag series,
            // Total and TotalA are intermediates and are not listed, so any new drawable series
            // must be added here. The sixteen AA series come last, after the bands, lines, fills
            // and pivot series.
            return new FormulaPackage(new[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FKun, FKun1, FSen, FSen1, FTen, FTen1, DD, DD1, WD, PLUp, PLBot, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        public override string LongName => "Clouds";
        public override string Description => "";
    }
}
