/*
 * Builds a chart overlay from bar prices. It draws nine ATR-scaled bands around a long average of
 * typical price, an Ichimoku set with shaded regions, and a short-average ribbon, and it colours
 * bars according to the DALDARA parameter. The constructor registers the tunable parameters. Run
 * reads bars from the supplied provider, derives every series from high, low, open and close, and
 * returns the drawable ones in one package. For any one DALDARA value, at most one colouring
 * series holds the bar on a given bar and the others are NaN.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_Qstick_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window for the typical-price average behind MID and so behind every band.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Window of the highest-high and lowest-low midpoint that forms Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used four ways: as the Kijun window, as the Chikou shift, as the Senkou shift, and
        /// doubled as the SenkouB window (52 with the default 26).
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// 0 makes Chikou NaN on every bar; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        public double DALDARA;
        public DALDARA_HK_OB20_Qstick_5_Thru_100_IC_ATR_Bands_PL_Dots()
            : base()
        {
            // Each call passes a name and three numeric strings, and in every call the first lies
            // between the other two, for example BBN 60 within 10 to 100.
            AddParam("BBN", "60", "10", "100");
            AddParam("P1", "1", ".8", "3");
            AddParam("P2", "2", "1.8", "4");
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            AddParam("Chikou_Plt", "0", "0", "1");
            // DALDARA chooses the colouring mode: 1 to 21 use the trend flags, 22 uses the DD lines,
            // 23 uses Tenkan/Kijun, and 0 leaves bars uncoloured.
            AddParam("DALDARA", "2", "0", "23");
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any series is built, since H, L, C, O, CLOSE and STOCK below are all
            // read after this point.
            DataProvider = DP;
            // create variables for Clouds
            // Clouds
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // Base smooths MID again over 60 bars, and TR is a 60-bar average of the 10-bar ATR,
            // so the band width moves slowly.
            FormulaData Base = MA(MID, 60); Base.Name = "Base";
            FormulaData A = (1 * ATR(10)); A.Name = "A";
            FormulaData TR = MA(A, 60); TR.Name = "TR";
            // Each band is Base plus or minus a multiple of TR. With Base 100 and TR 2, UB1 is
            // 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and the lower bands mirror these
            // below 100.
            FormulaData UB4 = Base + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
            // Cen is a clone of Base so it can carry its own name and style as a separate plotted
            // line.
            FormulaData Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = Base - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);
            // Ichimoku Cloud (Hosada)
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // A negative REF offset reads a later bar, so with KIJUNPERIOD 26 each bar shows the
            // close from 26 bars ahead.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, (-1) * KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK give the lower and upper of Tenkan and Kijun on each bar; the fills
            // and mode 23 test against this pair rather than against either line alone.
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK"; (Tenkan < Kijun).Name = "BRTK";
            // Shifting by KIJUNPERIOD makes each bar show the Tenkan/Kijun average from
            // KIJUNPERIOD bars earlier.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB"; (SenkouA < SenkouB).Name = "BRSAB";
            // AF_LB shades only while the whole Tenkan/Kijun pair sits above the top of the Senkou
            // cloud, and BF_LB only while it sits below the bottom. When the pair overlaps the
            // cloud, neither region fills.
            FormulaData AF_LB = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); AF_LB.SetAttrs("Brush#307FFF00");
            FormulaData BF_LB = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); BF_LB.SetAttrs("Brush#30F4A460");
            // AF_SA and BF_SA share bounds and differ only in condition and brush. On bars where
            // SenkouA equals SenkouB, neither fills.
            FormulaData AF_SA = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); AF_SA.SetAttrs("Brush#300000FF");
            FormulaData BF_SA = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); BF_SA.SetAttrs("Brush#30FF0000");
            // Same pattern for Tenkan and Kijun; ties leave both fills empty.
            FormulaData AF_T = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); AF_T.SetAttrs("Brush#3500FFFF");
            FormulaData BF_T = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); BF_T.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false); SETTEXTVISIBLE(Kijun, false); SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false); SETTEXTVISIBLE(SenkouB, false);

            // PFILTER_DoubleDash
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD uses the same construction over 15 bars as a slower companion line.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);
            // Green shading where DD rose against DD1 and darker green where it fell; equal values
            // fill neither.
            FormulaData PLD_To = FILLRGN(DD > DD1, DD, DD1); PLD_To.SetAttrs("Brush#5000FF00");
            FormulaData PLD_Tu = FILLRGN(DD < DD1, DD, DD1); PLD_Tu.SetAttrs("Brush#80008000");
            // /////////////////Qstick//////////////////////
            FormulaData A1 = IF(MA(C - O, 5) >= 0, 1, 0); A1.Name = "A1";
            FormulaData A2 = IF(MA(C - O, 10) >= 0, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(MA(C - O, 15) >= 0, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(MA(C - O, 20) >= 0, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(MA(C - O, 25) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(MA(C - O, 30) >= 0, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(MA(C - O, 35) >= 0, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(MA(C - O, 40) >= 0, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(MA(C - O, 45) >= 0, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(MA(C - O, 50) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(MA(C - O, 55) >= 0, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(MA(C - O, 60) >= 0, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(MA(C - O, 65) >= 0, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(MA(C - O, 70) >= 0, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(MA(C - O, 75) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(MA(C - O, 80) >= 0, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(MA(C - O, 85) >= 0, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(MA(C - O, 90) >= 0, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(MA(C - O, 95) >= 0, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(MA(C - O, 100) >= 0, 1, 0); A20.Name = "A20";
            
            // Counts the non-negative flags, so Total ranges from 0 to 20; if 13 of the 20
            // averages are zero or above, Total is 13.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // Price bar coloring begins here
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
            
            // Only one chain of these IF calls can match a bar, because DALDARA is tested for equality
            // first. DALDARA 1 compares Total with the previous bar, and DALDARA 2 through 21 test the
            // single flag A(DALDARA-1), so DALDARA 2 reads the 5-bar flag and DALDARA 21 reads the 100-bar
            // flag. For DALDARA 0, 22 or 23 every branch falls through to NaN.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same flag tests as AA1, but for down closes; the brush matches the outline, so these
            // bars draw filled in dark red.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // The flag equals 1 here, or in mode 1 Total held or rose, so these up-close bars get
            // a blue outline.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Filled blue bars: flag 1 or Total not falling, with a down close.
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 colours bars by where the close sits against the DD/DD1 pair. A close
            // exactly on PLmn, below PLmx, is gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on PLmn, below PLmx, is gold. A close touching PLmx is not lost,
            // because it belongs to the ">= PLmx" series.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 repeats the mode 22 split against MnTK and MxTK. When Tenkan equals Kijun,
            // the gold series AA15 and AA16 stay empty.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides the value text for every colouring series, so only the bars show.
            SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false);

            SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false); SETTEXTVISIBLE(AA16, false);

            // Only these series are returned. Base, TR, the A flags, Total, PLmx, PLmn, MnTK and
            // MxTK serve only to compute them.
            return new FormulaPackage(new FormulaData[] {
                UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,
                Tenkan,Kijun,Chikou,SenkouA,SenkouB,AF_LB,BF_LB,AF_SA,BF_SA,AF_T,BF_T,
                DD,DD1,WD,PLD_To,PLD_Tu,
                AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,
               });
        }
        /// <summary>
        /// Fixed display title returned for this formula.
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
