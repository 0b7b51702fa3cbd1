/*
 * Builds a chart overlay from one bar series: bands scaled by an average range around a
 * twice-smoothed typical-price average, Ichimoku-style midpoint lines with cloud fills, short
 * typical-price averages, and sixteen bar-colouring series. Run does all the work in one pass over
 * whole series, each series built from ones made before it, and hands the drawable ones back in a
 * FormulaPackage. A score counts how many of twenty lookback windows, from 5 to 100 bars, have the
 * close above their high-low midpoint. The DALDARA field chooses whether bars are coloured by that
 * score, by one window, by the DD/DD1 band or by the Tenkan/Kijun band.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK{
/// <summary>
/// Indicator class for the platform: the constructor registers the seven parameters with AddParam
/// and Run turns the price bars into the plotted series.
/// </summary>
[UserCategory("HK")]
/// <summary>
/// DALDARA_HK_OB20_Pct__M_Midpoint_5_Thru_100_IC_ATR_Bands_PL_Dots    
/// </summary>
    public class DALDARA_HK_OB20_Pct_M_Midpoint_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        #region Params
        /// <summary>
        /// Bar count of the typical-price average behind Mid, and through it Base and every band.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Lookback of the Tenkan midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Lookback of the Kijun midpoint, the REF shift of both Senkou lines and of Chikou, and
        /// half of SenkouB's lookback.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// When 0, Chikou is NaN on every bar; any other value plots the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Colouring mode. Only the values 1 to 23 match a branch of the AA series, so any other
        /// value, fractions included, colours no bar.
        /// </summary>
        public double DALDARA;
        #endregion
        #region Constructor
        /// <summary>
        /// Each AddParam call names one parameter and gives its numbers as strings; the parameter
        /// type is Standard for all seven.
        /// </summary>
        public DALDARA_HK_OB20_Pct_M_Midpoint_5_Thru_100_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Standard);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Standard);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Standard);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Standard);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Standard);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Standard);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Standard);
        }
        #endregion

		/// <summary>
		/// Series arithmetic here works on whole columns of bars, so each line below defines one
		/// value per bar rather than running a loop.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
		{
			// Set before any series is built, because H, L, C and the functions below operate on
			// the bars that DP supplies.
			DataProvider = DP;

            // Typical price (H+L+C)/3, averaged over BBN bars and then shifted by REF one bar, so
            // a bar's Mid uses only completed bars before it.
            FormulaData Mid = REF(MA((H + L + C) / 3, BBN), 1); Mid.Name = "MID"; Mid.SetAttrs("Width3,ColorBlue");
            // Base smooths Mid again over a fixed 60 bars. It is the centre line that all eight
            // bands are measured from.
            FormulaData Base = MA(Mid, 60); Base.Name = "Base";;
            FormulaData A = 1 * ATR(10); A.Name = "A";
            // TR is a 60-bar average of a 10-bar ATR. It is the unit width of the bands.
            FormulaData TR = MA(A, 60); TR.Name = "TR";
            // Bands sit at fixed multiples of TR around Base. For example, with Base 100 and TR 2,
            // UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7.
            FormulaData UB4 = Base + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
            // Cen stands for Base on the chart with its own name and attributes.
            FormulaData Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue");SETTEXTVISIBLE(Cen, false);
            // Lower bands mirror the upper ones. With Base 100 and TR 2, LB1 is 96.764 and LB4 is
            // 86.3.
            FormulaData LB1 = Base - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);

            // Midpoint of the highest high and lowest low over the period. For example, a high of
            // 120 and a low of 100 give 110.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // The REF offset is negative here, the opposite direction from the positive shifts
            // used everywhere else in this method.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper edges of the Tenkan/Kijun band. Mode 23
            // colouring and fills 19 and 20 use them.
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            FormulaData BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";
            // SenkouA averages Tenkan and Kijun and is shifted by KIJUNPERIOD bars with REF.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // SenkouB is the midpoint over twice KIJUNPERIOD (52 bars at the default of 26),
            // shifted by the same KIJUNPERIOD.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");

            FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            FormulaData BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";
            // Filled only when both Tenkan and Kijun are strictly above the higher Senkou line. A
            // line touching the cloud's top gives no fill.
            FormulaData fill19 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); fill19.SetAttrs("Brush#307FFF00");
            // The mirror case: both lines are strictly below the cloud's lower edge.
            FormulaData fill20 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); fill20.SetAttrs("Brush#30F4A460");
            // Fills 21 and 22 colour the cloud by which Senkou line is higher. On bars where they
            // are equal, neither fill applies.
            FormulaData fill21 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); fill21.SetAttrs("Brush#300000FF");
            FormulaData fill22 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); fill22.SetAttrs("Brush#30FF0000");
            // Fills 23 and 24 shade between Tenkan and Kijun by which is higher. When they are
            // equal, neither draws.
            FormulaData fill23 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); fill23.SetAttrs("Brush#3500FFFF");
            FormulaData fill24 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); fill24.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is a 3-bar typical-price average shifted one bar, and DD1 is DD one more bar
            // back. Their band drives mode 22.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is a 15-bar version of the same shifted typical-price average.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn are the upper and lower edges of the DD/DD1 band, whichever of the two
            // is higher on that bar.
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Fill 25 shows when DD rose from the previous bar and fill 26 when it fell. An
            // unchanged DD draws neither.
            FormulaData fill25 = FILLRGN(DD > DD1, DD, DD1); fill25.SetAttrs("Brush#5000FF00");
            FormulaData fill26 = FILLRGN(DD < DD1, DD, DD1); fill26.SetAttrs("Brush#80008000");

            // B places the close within the window's high-low range, from -100 at the low to +100
            // at the high, with 0 at the midpoint. For example, with high 110 and low 100 over 5
            // bars, a close of 110 gives 100, 105 gives 0 and 100 gives -100.
            FormulaData B1 = 100 * ((2 * C - HHV(H, 5) - LLV(L, 5)) / (HHV(H, 5) - LLV(L, 5))); B1.Name = "B1"; B1.SetAttrs("ColorGreen");
            // B2 to B20 repeat the formula with windows growing by 5 bars each, up to 100 bars for
            // B20.
            FormulaData B2 = 100 * ((2 * C - HHV(H, 10) - LLV(L, 10)) / (HHV(H, 10) - LLV(L, 10))); B2.Name = "B2"; B2.SetAttrs("ColorGreen");
            FormulaData B3 = 100 * ((2 * C - HHV(H, 15) - LLV(L, 15)) / (HHV(H, 15) - LLV(L, 15))); B3.Name = "B3"; B3.SetAttrs("ColorGreen");
            FormulaData B4 = 100 * ((2 * C - HHV(H, 20) - LLV(L, 20)) / (HHV(H, 20) - LLV(L, 20))); B4.Name = "B4"; B4.SetAttrs("ColorGreen");
            FormulaData B5 = 100 * ((2 * C - HHV(H, 25) - LLV(L, 25)) / (HHV(H, 25) - LLV(L, 25))); B5.Name = "B5"; B5.SetAttrs("ColorGreen");
            FormulaData B6 = 100 * ((2 * C - HHV(H, 30) - LLV(L, 30)) / (HHV(H, 30) - LLV(L, 30))); B6.Name = "B6"; B6.SetAttrs("ColorGreen");
            FormulaData B7 = 100 * ((2 * C - HHV(H, 35) - LLV(L, 35)) / (HHV(H, 35) - LLV(L, 35)));; B7.Name = "B7"; B7.SetAttrs("ColorGreen");
            FormulaData B8 = 100 * ((2 * C - HHV(H, 40) - LLV(L, 40)) / (HHV(H, 40) - LLV(L, 40))); B8.Name = "B8"; B8.SetAttrs("ColorGreen");
            FormulaData B9 = 100 * ((2 * C - HHV(H, 45) - LLV(L, 45)) / (HHV(H, 45) - LLV(L, 45))); B9.Name = "B9"; B9.SetAttrs("ColorGreen");
            FormulaData B10 = 100 * ((2 * C - HHV(H, 50) - LLV(L, 50)) / (HHV(H, 50) - LLV(L, 50))); B10.Name = "B10"; B10.SetAttrs("ColorGreen");
            FormulaData B11 = 100 * ((2 * C - HHV(H, 55) - LLV(L, 55)) / (HHV(H, 55) - LLV(L, 55))); B11.Name = "B11"; B11.SetAttrs("ColorGreen");
            FormulaData B12 = 100 * ((2 * C - HHV(H, 60) - LLV(L, 60)) / (HHV(H, 60) - LLV(L, 60))); B12.Name = "B12"; B12.SetAttrs("ColorGreen");
            FormulaData B13 = 100 * ((2 * C - HHV(H, 65) - LLV(L, 65)) / (HHV(H, 65) - LLV(L, 65))); B13.Name = "B13"; B13.SetAttrs("ColorGreen");
            FormulaData B14 = 100 * ((2 * C - HHV(H, 70) - LLV(L, 70)) / (HHV(H, 70) - LLV(L, 70))); B14.Name = "B14"; B14.SetAttrs("ColorGreen");
            FormulaData B15 = 100 * ((2 * C - HHV(H, 75) - LLV(L, 75)) / (HHV(H, 75) - LLV(L, 75))); B15.Name = "B15"; B15.SetAttrs("ColorGreen");
            FormulaData B16 = 100 * ((2 * C - HHV(H, 80) - LLV(L, 80)) / (HHV(H, 80) - LLV(L, 80))); B16.Name = "B16"; B16.SetAttrs("ColorGreen");
            FormulaData B17 = 100 * ((2 * C - HHV(H, 85) - LLV(L, 85)) / (HHV(H, 85) - LLV(L, 85))); B17.Name = "B17"; B17.SetAttrs("ColorGreen");
            FormulaData B18 = 100 * ((2 * C - HHV(H, 90) - LLV(L, 90)) / (HHV(H, 90) - LLV(L, 90))); B18.Name = "B18"; B18.SetAttrs("ColorGreen");
            FormulaData B19 = 100 * ((2 * C - HHV(H, 95) - LLV(L, 95)) / (HHV(H, 95) - LLV(L, 95))); B19.Name = "B19"; B19.SetAttrs("ColorGreen");
            FormulaData B20 = 100 * ((2 * C - HHV(H, 100) - LLV(L, 100)) / (HHV(H, 100) - LLV(L, 100))); B20.Name = "B20"; B20.SetAttrs("ColorGreen");

            // A flags as 1 a close strictly above the window's midpoint. A close exactly on it
            // gives B = 0 and counts as 0.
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

            // Total counts how many of the twenty windows have the close above their midpoint,
            // from 0 to 20. For example, a close above the midpoint only in the 5- and 10-bar
            // windows gives 2.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            // TotalA is a 5-bar average of the count.
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

            // Closeup and CloseDn are exact complements. Within each DALDARA mode this picks exactly
            // one of the hollow or filled bar styles.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            // The comparison needs the previous close, which REF supplies with a shift of one bar.
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // DALDARA picks the colouring rule. 1 compares Total with the previous bar. Values 2
            // through 21 use A1 through A20, so DALDARA n reads the window of 5*(n-1) bars. 22 and 23
            // are handled by AA5 onward, and 0 colours no bar. This series is dark red, hollow on
            // up closes.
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
                  IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // Each nested IF tests a different DALDARA value, so at most one branch can match and
            // their order does not change the result. A bar with no matching branch stays NaN and
            // is not drawn. In mode 1, a Total that falls from 12 to 11 lands here or in AA2.
            AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // This is the same chain as AA1 but on down closes. Those bars get the filled dark-red
            // style.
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
                  IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // In mode 1 this takes bars where Total rose or stayed level, so a repeated count
            // colours blue. In modes 2 to 21, A equal to 1 is the complement of the A equal to 0
            // test in AA1 and AA2.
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
                  IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // This is the blue counterpart of AA3 on down closes, drawn filled. Across AA1 to AA4
            // the tests split each mode's bars into four cases that do not overlap.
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
                  IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Mode 22 compares the close with the band between DD and DD1: red below its lower
            // edge, blue at or above its upper edge, gold inside (or on PLmn). A close exactly
            // on PLmn, below PLmx, is gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN ); AA5.Name = "AA5";  AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN ); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN ); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN ); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The gold test is the exact gap left between the red and blue tests, so the three
            // ranges do not overlap.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN ); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN ); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 23 applies the same red, blue and gold split against the band between Tenkan
            // and Kijun. A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN ); AA11.Name = "AA11";  AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN ); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN ); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN ); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN ); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN ); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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

            // The package holds the bands, the five Ichimoku lines with their six fills, the DD,
            // DD1 and WD lines with their two fills, and the sixteen colouring series.
            // Intermediate series such as Mid, Base, TR, B, A and Total feed these but are not
            // passed back themselves.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4,
                Tenkan, Kijun, Chikou, SenkouA, SenkouB, fill19, fill20, fill21, fill22, fill23, fill24,
                 DD, DD1, WD, fill25, fill26, AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
        }
 
        /// <summary>
        /// Display name returned to the platform.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        /// <summary>
        /// The description is returned as an empty string.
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
