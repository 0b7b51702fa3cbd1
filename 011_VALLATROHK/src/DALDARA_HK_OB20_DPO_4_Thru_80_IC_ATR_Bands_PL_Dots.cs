/*
 * Builds the chart output for one run from the provider's price series. It draws eight bands at
 * fixed multiples of a smoothed ATR around a doubly averaged typical price. It adds Tenkan, Kijun
 * and lagged Senkou lines with shaded regions between them, plus short typical-price averages with
 * their own shading. Sixteen candle series recolour the price bars. DataProvider is assigned
 * before any series is derived from H, L, C or CLOSE, and every later series is built from earlier
 * ones in order. DALDARA picks the colouring: twenty detrended closes, each turned into a 0/1 flag
 * and summed, drive modes 1 to 21, while modes 22 and 23 compare the close with the DD band or the
 * Tenkan/Kijun band.
 */
using System.Drawing;
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator that draws ATR bands around a lagged average of the typical price, an
	/// Ichimoku-style cloud with shaded regions, short-term price lines, and price bars coloured by
	/// the mode chosen in DALDARA.
	/// </summary>
	[UserCategory("HK")]

    public class DALDARA_HK_OB20_DPO_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        #region Input Parameters
        /// <summary>
        /// Averaging length for MID only; Base and TR use fixed 60-bar and 10-bar lengths that do
        /// not follow it.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Lookback for the Tenkan high/low midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Lookback for Kijun, also the lag applied to both Senkou lines and the shift applied to
        /// Chikou.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Run only tests this against 0, which hides Chikou; any other value draws it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar colouring mode in Run: 1 uses Total, 2 to 21 read one DPO flag each, 22
        /// uses the DD band and 23 the Tenkan/Kijun band.
        /// </summary>
        public double DALDARA;
        #endregion

        // Constructor
        public DALDARA_HK_OB20_DPO_4_Thru_80_IC_ATR_Bands_PL_Dots()
            : base()
        {
            // Each call registers a parameter by name with three numeric strings; the names match
            // the fields above apart from letter case, for example TenkanPeriod for TENKANPERIOD.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Int);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Int);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Int);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Int);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Int);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Int);
            // A DALDARA of 0 matches no mode test in Run, so every AA series is NaN and no bar is
            // recoloured; 1 to 23 each select exactly one mode.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Int);

        }

        // Run (Calculation Logic)
        public override FormulaPackage Run(IDataProvider DP)
        {
            // ************* Calculations **********************
            DataProvider = DP;
            // Averages the typical price (H+L+C)/3 over BBN bars and lags it one bar, so the
            // current bar's own price never enters MID; with BBN = 60, MID on bar t covers bars
            // t-60 to t-1.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");

            // Smooths MID again over a fixed 60 bars; Base is the centre of all eight bands.
            FormulaData Base = MA(MID, 60);
            Base.Name = "Base";

            // A takes a 10-bar ATR, and TR below averages it over 60 bars, so band widths change
            // slowly from bar to bar.
            FormulaData A = 1 * ATR(10);
            A.Name = "A";

            FormulaData TR = MA(A, 60);
            TR.Name = "TR";

            // Each band is Base plus or minus a fixed multiple of TR; with Base = 100 and TR = 2,
            // UB4 = 113.7, UB3 = 108.5, UB2 = 105.236 and UB1 = 103.236, and LB1 to LB4 mirror
            // these below 100.
            FormulaData UB4 = Base + 6.85 * TR;
            UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);


            FormulaData UB3 = Base + 4.25 * TR;
            UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);

            FormulaData UB2 = Base + 2.618 * TR;
            UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);

            // Upper Outside            
            FormulaData UB1 = Base + 1.618 * TR;
            UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);

            // Cen plots Base's values under its own name and style, since Base itself is not in
            // the returned package.
            FormulaData Cen = Base.Clone();
            Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);

            // Lower Outside
            FormulaData LB1 = Base - 1.618 * TR;
            LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);

            FormulaData LB2 = Base - 2.618 * TR;
            LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);

            FormulaData LB3 = Base - 4.25 * TR;
            LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);

            FormulaData LB4 = Base - 6.85 * TR;
            LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);

            // Midpoint of the highest high and lowest low over TENKANPERIOD bars; a 9-bar range
            // running from 90 to 110 gives 100.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");

            // Same midpoint as Tenkan, taken over KIJUNPERIOD bars.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");

            // When CHIKOU_PLT is 0 the series is NaN and draws nothing; otherwise it takes the
            // close shifted by KIJUNPERIOD bars, the negative count moving it in the opposite
            // direction to the lags used elsewhere in Run.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            
            // PL Shading
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar; they bound
            // the fills below and the mode 23 bar test.
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";

            // Averages Tenkan and Kijun and lags the result KIJUNPERIOD bars, so the current bar
            // shows the value from 26 bars back when KIJUNPERIOD is 26.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue"); 

            // Midpoint of the high/low range over twice KIJUNPERIOD bars (52 when KIJUNPERIOD is
            // 26), lagged by KIJUNPERIOD like SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");

            // PL Shading
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            // MnSAB and MxSAB are the cloud bottom and top used by the two fills that follow.
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";

            // Fills between the lower of Tenkan/Kijun and the cloud top only when both lines sit
            // above the cloud; with Tenkan 105, Kijun 103 and Senkou lines at 100 and 98, MnTK 103
            // exceeds MxSAB 100, so the gap from 100 to 103 is shaded.
            FormulaData FLMnOUT = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); FLMnOUT.SetAttrs("Brush#307FFF00");
            // Mirror case: both lines below the cloud bottom, shaded from the upper of the pair
            // down to MnSAB.
            FormulaData FLMxOUT = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); FLMxOUT.SetAttrs("Brush#30F4A460");

            // Both cloud fills use strict comparisons, so on bars where SenkouA equals SenkouB
            // neither colour is drawn.
            FormulaData FLSA1 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); FLSA1.SetAttrs("Brush#300000FF"); //Cloud blue
            FormulaData FLSA2 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); FLSA2.SetAttrs("Brush#30FF0000"); // Cloud red

            // Same rule for the Tenkan/Kijun fills: equal values on a bar leave that bar unshaded.
            FormulaData FLBlTK = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); FLBlTK.SetAttrs("Brush#3500FFFF"); // Cyan
            FormulaData FLBrTK = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); FLBrTK.SetAttrs("Brush#30FF00FF"); // Magenta

            SETTEXTVISIBLE(Tenkan, false); SETTEXTVISIBLE(Kijun, false); SETTEXTVISIBLE(Chikou, false); SETTEXTVISIBLE(SenkouA, false); SETTEXTVISIBLE(SenkouB, false);


            // Averages the typical price over 3 bars and lags it one bar; DD1 is the same line one
            // bar earlier, so the pair gives two consecutive points of one average.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // 15-bar counterpart of DD, also lagged one bar and drawn without a fill.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn are the upper and lower edge of the DD/DD1 pair, the band tested by
            // mode 22.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);
            
            // Light green when DD rose from the prior bar, darker green when it fell; a flat DD
            // gets neither fill.
            FormulaData FLDD1 = FILLRGN(DD > DD1, DD, DD1); FLDD1.SetAttrs("Brush#5000FF00");
            FormulaData FLDD2 = FILLRGN(DD < DD1, DD, DD1); FLDD2.SetAttrs("Brush#80008000"); 

            // Four to Eighty - 20 Period Trend Checker
            FormulaData DPO1 = C - REF(MA(CLOSE, 4), 3);
            // Each DPOn is the close minus a 4n-bar close average lagged 2n+1 bars, for n from 1
            // to 20; DPO1 uses a 4-bar average lagged 3, DPO5 a 20-bar average lagged 11, and
            // DPO20 an 80-bar average lagged 41.
            DPO1.Name = "DPO1";
            FormulaData DPO2 = C - REF(MA(CLOSE, 8), 5);
            DPO2.Name = "DPO2";
            FormulaData DPO3 = C - REF(MA(CLOSE, 12), 7);
            DPO3.Name = "DPO3";
            FormulaData DPO4 = C - REF(MA(CLOSE, 16), 9);
            DPO4.Name = "DPO4";
            FormulaData DPO5 = C - REF(MA(CLOSE, 20), 11);
            DPO5.Name = "DPO5";
            FormulaData DPO6 = C - REF(MA(CLOSE, 24), 13);
            DPO6.Name = "DPO6";
            FormulaData DPO7 = C - REF(MA(CLOSE, 28), 15);
            DPO7.Name = "DPO7";
            FormulaData DPO8 = C - REF(MA(CLOSE, 32), 17);
            DPO8.Name = "DPO8";
            FormulaData DPO9 = C - REF(MA(CLOSE, 36), 19);
            DPO9.Name = "DPO9";
            FormulaData DPO10 = C - REF(MA(CLOSE, 40), 21);
            DPO10.Name = "DPO10";
            FormulaData DPO11 = C - REF(MA(CLOSE, 44), 23);
            DPO11.Name = "DPO11";
            FormulaData DPO12 = C - REF(MA(CLOSE, 48), 25);
            DPO12.Name = "DPO12";
            FormulaData DPO13 = C - REF(MA(CLOSE, 52), 27);
            DPO13.Name = "DPO13";
            FormulaData DPO14 = C - REF(MA(CLOSE, 56), 29);
            DPO14.Name = "DPO14";
            FormulaData DPO15 = C - REF(MA(CLOSE, 60), 31);
            DPO15.Name = "DPO15";
            FormulaData DPO16 = C - REF(MA(CLOSE, 64), 33);
            DPO16.Name = "DPO16";
            FormulaData DPO17 = C - REF(MA(CLOSE, 68), 35);
            DPO17.Name = "DPO17";
            FormulaData DPO18 = C - REF(MA(CLOSE, 72), 37);
            DPO18.Name = "DPO18";
            FormulaData DPO19 = C - REF(MA(CLOSE, 76), 39);
            DPO19.Name = "DPO19";
            FormulaData DPO20 = C - REF(MA(CLOSE, 80), 41);
            DPO20.Name = "DPO20";

            // Each flag is 1 when its DPO is zero or positive and 0 otherwise, so a close exactly
            // on its lagged average counts as 1; A1 pairs with DPO1, through A20 with DPO20.
            FormulaData A1 = IF(DPO1 >= 0, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(DPO2 >= 0, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(DPO3 >= 0, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(DPO4 >= 0, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(DPO5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(DPO6 >= 0, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(DPO7 >= 0, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(DPO8 >= 0, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(DPO9 >= 0, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(DPO10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(DPO11 >= 0, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(DPO12 >= 0, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(DPO13 >= 0, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(DPO14 >= 0, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(DPO15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(DPO16 >= 0, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(DPO17 >= 0, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(DPO18 >= 0, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(DPO19 >= 0, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(DPO20 >= 0, 1, 0);
            A20.Name = "A20";

            // Total counts the flags that are 1, so it runs from 0 to 20; mode 1 compares it with
            // its value on the previous bar.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

           

            // An unchanged close counts as up, because Closeup uses >= and CloseDn uses a strict
            // <.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn =  CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";


            // Mode DALDARA 1 colours by whether the 20-oscillator Total fell versus the prior bar.
            // Modes 2 to 21 each test a single flag, with DALDARA = n reading A(n-1): DALDARA 2 reads A1
            // and DALDARA 21 reads A20. Any other DALDARA value falls through every nested IF to NaN, so
            // this series draws nothing. AA1 to AA4 share the same mode tests. Because Closeup and
            // CloseDn are complementary, at most one of the four series has a value on a given
            // bar. AA1 and AA2 take the falling or zero-flag branch; AA3 and AA4 take the rising
            // or one-flag branch.
            FormulaData AA1 = IF((DALDARA == 1) & (Total) < REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & (A1) == 0 & Closeup, STOCK, IF((DALDARA == 3) & (A2) == 0 & Closeup, STOCK, IF((DALDARA == 4) & (A3) == 0 & Closeup, STOCK, IF((DALDARA == 5) & (A4) == 0 & Closeup, STOCK, IF((DALDARA == 6) & (A5) == 0 & Closeup, STOCK, IF((DALDARA == 7) & (A6) == 0 & Closeup, STOCK, IF((DALDARA == 8) & (A7) == 0 & Closeup, STOCK, IF((DALDARA == 9) & (A8) == 0 & Closeup, STOCK, IF((DALDARA == 10) & (A9) == 0 & Closeup, STOCK, IF((DALDARA == 11) & (A10) == 0 & Closeup, STOCK, IF((DALDARA == 12) & (A11) == 0 & Closeup, STOCK, IF((DALDARA == 13) & (A12) == 0 & Closeup, STOCK, IF((DALDARA == 14) & (A13) == 0 & Closeup, STOCK, IF((DALDARA == 15) & (A14) == 0 & Closeup, STOCK, IF((DALDARA == 16) & (A15) == 0 & Closeup, STOCK, IF((DALDARA == 17) & (A16) == 0 & Closeup, STOCK, IF((DALDARA == 18) & (A17) == 0 & Closeup, STOCK, IF((DALDARA == 19) & (A18) == 0 & Closeup, STOCK, IF((DALDARA == 20) & (A19) == 0 & Closeup, STOCK,IF((DALDARA == 21) & (A20) == 0 & Closeup, STOCK, double.NaN )))))))))))))))))))));
            AA1.Name = "AA1";
            // Across all sixteen bar series, an up close gets a white fill and a down close a
            // solid fill in the outline colour; here dark red marks the falling or zero-flag
            // branch.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA2 = IF((DALDARA == 1) & (Total) < REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & (A1) == 0 & CloseDn, STOCK, IF((DALDARA == 3) & (A2) == 0 & CloseDn, STOCK, IF((DALDARA == 4) & (A3) == 0 & CloseDn, STOCK, IF((DALDARA == 5) & (A4) == 0 & CloseDn, STOCK, IF((DALDARA == 6) & (A5) == 0 & CloseDn, STOCK, IF((DALDARA == 7) & (A6) == 0 & CloseDn, STOCK, IF((DALDARA == 8) & (A7) == 0 & CloseDn, STOCK, IF((DALDARA == 9) & (A8) == 0 & CloseDn, STOCK, IF((DALDARA == 10) & (A9) == 0 & CloseDn, STOCK, IF((DALDARA == 11) & (A10) == 0 & CloseDn, STOCK, IF((DALDARA == 12) & (A11) == 0 & CloseDn, STOCK, IF((DALDARA == 13) & (A12) == 0 & CloseDn, STOCK, IF((DALDARA == 14) & (A13) == 0 & CloseDn, STOCK, IF((DALDARA == 15) & (A14) == 0 & CloseDn, STOCK, IF((DALDARA == 16) & (A15) == 0 & CloseDn, STOCK, IF((DALDARA == 17) & (A16) == 0 & CloseDn, STOCK, IF((DALDARA == 18) & (A17) == 0 & CloseDn, STOCK, IF((DALDARA == 19) & (A18) == 0 & CloseDn, STOCK, IF((DALDARA == 20) & (A19) == 0 & CloseDn, STOCK,IF((DALDARA == 21) & (A20) == 0 & CloseDn, STOCK, double.NaN )))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


            // In mode 1 a tie counts as rising: Total going from 12 to 12 passes the >= test, so
            // the bar goes to AA3 or AA4 and not to AA1 or AA2.
            FormulaData AA3 = IF((DALDARA == 1) & (Total) >= REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & (A1) == 1 & Closeup, STOCK, IF((DALDARA == 3) & (A2) == 1 & Closeup, STOCK, IF((DALDARA == 4) & (A3) == 1 & Closeup, STOCK, IF((DALDARA == 5) & (A4) == 1 & Closeup, STOCK, IF((DALDARA == 6) & (A5) == 1 & Closeup, STOCK, IF((DALDARA == 7) & (A6) == 1 & Closeup, STOCK, IF((DALDARA == 8) & (A7) == 1 & Closeup, STOCK, IF((DALDARA == 9) & (A8) == 1 & Closeup, STOCK, IF((DALDARA == 10) & (A9) == 1 & Closeup, STOCK, IF((DALDARA == 11) & (A10) == 1 & Closeup, STOCK, IF((DALDARA == 12) & (A11) == 1 & Closeup, STOCK, IF((DALDARA == 13) & (A12) == 1 & Closeup, STOCK, IF((DALDARA == 14) & (A13) == 1 & Closeup, STOCK, IF((DALDARA == 15) & (A14) == 1 & Closeup, STOCK, IF((DALDARA == 16) & (A15) == 1 & Closeup, STOCK, IF((DALDARA == 17) & (A16) == 1 & Closeup, STOCK, IF((DALDARA == 18) & (A17) == 1 & Closeup, STOCK, IF((DALDARA == 19) & (A18) == 1 & Closeup, STOCK, IF((DALDARA == 20) & (A19) == 1 & Closeup, STOCK,IF((DALDARA == 21) & (A20) == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF((DALDARA == 1) & (Total) >= REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & (A1) == 1 & CloseDn, STOCK, IF((DALDARA == 3) & (A2) == 1 & CloseDn, STOCK, IF((DALDARA == 4) & (A3) == 1 & CloseDn, STOCK, IF((DALDARA == 5) & (A4) == 1 & CloseDn, STOCK, IF((DALDARA == 6) & (A5) == 1 & CloseDn, STOCK, IF((DALDARA == 7) & (A6) == 1 & CloseDn, STOCK, IF((DALDARA == 8) & (A7) == 1 & CloseDn, STOCK, IF((DALDARA == 9) & (A8) == 1 & CloseDn, STOCK, IF((DALDARA == 10) & (A9) == 1 & CloseDn, STOCK, IF((DALDARA == 11) & (A10) == 1 & CloseDn, STOCK, IF((DALDARA == 12) & (A11) == 1 & CloseDn, STOCK, IF((DALDARA == 13) & (A12) == 1 & CloseDn, STOCK, IF((DALDARA == 14) & (A13) == 1 & CloseDn, STOCK, IF((DALDARA == 15) & (A14) == 1 & CloseDn, STOCK, IF((DALDARA == 16) & (A15) == 1 & CloseDn, STOCK, IF((DALDARA == 17) & (A16) == 1 & CloseDn, STOCK, IF((DALDARA == 18) & (A17) == 1 & CloseDn, STOCK, IF((DALDARA == 19) & (A18) == 1 & CloseDn, STOCK, IF((DALDARA == 20) & (A19) == 1 & CloseDn, STOCK,IF((DALDARA == 21) & (A20) == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            // Blue marks the rising or one-flag branch, matching the blue used for bars above the
            // band in modes 22 and 23.
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // Mode 22 colours bars against the band between DD and DD1. Below PLmn is red, at or
            // above PLmx is blue, and inside the band (or on PLmn) is gold.
            FormulaData AA5 = IF((DALDARA == 22) & CLOSE<PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF((DALDARA == 22) & CLOSE<PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF((DALDARA == 22) & CLOSE>=PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF((DALDARA == 22) & CLOSE>=PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When DD equals DD1, PLmn equals PLmx, so this gold range is empty and every bar in
            // mode 22 is red or blue.
            FormulaData AA9 = IF((DALDARA == 22) & CLOSE>=PLmn & CLOSE<PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF((DALDARA == 22) & CLOSE>=PLmn & CLOSE<PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 23 repeats the mode 22 layout against the Tenkan/Kijun pair: a close below MnTK
            // is red, at or above MxTK is blue, and from MnTK up to just under MxTK is gold; when
            // Tenkan equals Kijun there is no gold range.
            FormulaData AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF((DALDARA == 23) & CLOSE>=MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF((DALDARA == 23) & CLOSE>=MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF((DALDARA == 23) & CLOSE>=MnTK & CLOSE<MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF((DALDARA == 23) & CLOSE>=MnTK & CLOSE<MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");          
     

            // Value labels are turned off for all sixteen bar series, as for the bands and lines
            // above.
            SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false); SETTEXTVISIBLE(AA16, false);
                      

            //*************************************************

            return new FormulaPackage(new FormulaData[] { 
                UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, 
                Tenkan, Kijun, Chikou,
                SenkouA, SenkouB, FLMnOUT, FLMxOUT, FLSA1, FLSA2, FLBlTK, FLBrTK,
                DD, DD1, WD,
                FLDD1,FLDD2,
                AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16
                }, "");
        }

        // Long name
        public override string LongName
        {
            // Display name reported for the indicator; it does not follow the class name.
            get { return "Clouds"; }
        }

        // Description
        public override string Description
        {
            get { return ""; }
        }
    }
}
