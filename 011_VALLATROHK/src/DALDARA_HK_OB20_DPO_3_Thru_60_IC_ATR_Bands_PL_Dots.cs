/*
 * Builds a price-chart overlay from the data provider: ATR bands around a double-smoothed typical
 * price, an Ichimoku-style cloud with tinted fills, a short pivot ribbon, and bar painting whose
 * rule is picked by the DALDARA parameter. The constructor registers the tunable parameters, and
 * Run assigns DataProvider before it builds any series. Run then derives every series in one pass
 * from high, low and close and hands them back together in a FormulaPackage. Modes 1 to 21 paint
 * bars from twenty detrended-price oscillators, mode 22 from the pivot ribbon and mode 23 from the
 * Tenkan/Kijun range. Each mode splits bars further by whether the close rose or fell.
 */
#nullable disable

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

    /// <summary>
    /// Fields hold only the parameter values Run reads; every series is rebuilt as a local on each
    /// Run call, so no chart state is kept between calls.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_DPO_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Averaging period for the typical price (H+L+C)/3 behind the band centre.
        /// </summary>
        public double BBN;

        public double P1;

        public double P2;

        /// <summary>
        /// Window for the Tenkan high/low midpoint.
        /// </summary>
        public double TENKANPERIOD;

        /// <summary>
        /// Window for Kijun. It also sets how far SenkouA and SenkouB are shifted and how far ahead
        /// Chikou reads, and doubled it is SenkouB's own window.
        /// </summary>
        public double KIJUNPERIOD;

        /// <summary>
        /// Zero makes every Chikou value NaN, so the line is hidden; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;

        /// <summary>
        /// Selects the bar-painting mode. Modes 1 to 21 go to AA1-AA4, 22 to AA5-AA10 and 23 to
        /// AA11-AA16. Any other value, including 0 or a fraction such as 2.5, matches no branch and
        /// leaves all bars unpainted.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven parameters. The three numeric strings read as default, lower bound
        /// and upper bound; DALDARA, for example, defaults to 2 within 0 to 23, which spans every
        /// mode Run tests.
        /// </summary>
        public DALDARA_HK_OB20_DPO_3_Thru_60_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Standard);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Standard);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Standard);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Standard);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Standard);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Standard);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Standard);

        }

        /// <summary>
        /// Builds every plotted series from the provider's price data in dependency order: bands,
        /// cloud, pivot ribbon, oscillator votes, then bar paints. Later series reuse earlier ones,
        /// so the order of blocks matters.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Set before the first series expression, because H, L, C and the series functions
            // below all read prices from this provider.
            DataProvider = DP;
            // REF(...,1) shifts the average back one bar, so bar t shows the BBN-bar typical-price
            // average as it stood at bar t-1.
            var MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // A further 60-bar average of MID, so the band centre is smoothed twice and lags well
            // behind price.
            var Base = MA(MID, 60); Base.Name = "Base";
            // 10-bar average true range; the factor 1 leaves it unchanged.
            var A = 1 * ATR(10); A.Name = "A";
            // Smoothing ATR over 60 bars keeps the band width from jumping with single volatile
            // bars.
            var TR = MA(A, 60); TR.Name = "TR";
            // Bands sit at fixed multiples of TR around Base. With Base 100 and TR 2, UB1 is
            // 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4 mirror these below at
            // 96.764, 94.764, 91.5 and 86.3.
            var UB4 = Base + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
            var UB3 = Base + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
            var UB2 = Base + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
            var UB1 = Base + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
            // CEN holds the same values as Base and is the series drawn as the wide blue centre
            // line.
            var CEN = (Base).Clone(); CEN.Name = "Cen"; CEN.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(CEN, false);
            var LB1 = Base - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
            var LB2 = Base - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
            var LB3 = Base - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
            var LB4 = Base - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);

  //ICloud
  var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            // Kijun, like Tenkan above, is the midpoint of the highest high and lowest low over
            // its window. A 26-bar high of 120 and low of 100 give 110.
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // A negative REF reads forward, so with KIJUNPERIOD 26 bar t carries the close of bar
            // t+26. For the last 26 bars that future close does not yet exist.
            var Chikou = IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK bound the Tenkan/Kijun pair. The DALDARA 23 bar colouring reuses them.
            var MnTK = MIN(new[] { Tenkan, Kijun }); MnTK.Name = "MnTK";
            var MxTK = MAX(new[] { Tenkan, Kijun }); MxTK.Name = "MxTK";
            // Ties count toward BLTK, so on every bar exactly one of BLTK and BRTK is true when
            // both inputs are numbers; BLSAB and BRSAB split SenkouA against SenkouB the same way.
            var BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";

            // The midpoint of Tenkan and Kijun is shifted KIJUNPERIOD bars, so the cloud at bar t
            // shows what was computed at bar t-26.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // The slow cloud edge uses a 2*KIJUNPERIOD window, 52 bars by default, and gets the
            // same 26-bar shift as SenkouA.
            var SenkouB = REF((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");

            // MnSAB and MxSAB are the bottom and top of the cloud on each bar, whichever Senkou
            // line is lower or higher.
            var MnSAB = MIN(new[] { SenkouA, SenkouB }); MnSAB.Name = "MnSAB";
            var MxSAB = MAX(new[] { SenkouA, SenkouB }); MxSAB.Name = "MxSAB";
            var BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
            var BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";

            // Filled only where the whole Tenkan/Kijun pair clears the cloud: the lower of the two
            // must exceed the cloud top. With Tenkan 112, Kijun 110 and a cloud of 100 to 105, the
            // band from 110 down to 105 is filled.
            var DRWBNK = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); DRWBNK.SetAttrs("Brush#307FFF00");//ChartGreen
            // Mirror of DRWBNK: filled from the higher of Tenkan/Kijun up to the cloud bottom,
            // only where the pair lies wholly below the cloud.
            var DRWRNK = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); DRWRNK.SetAttrs("Brush#30F4A460");
            // The strict comparisons here and in DRWLNC leave bars where SenkouA equals SenkouB
            // unfilled, and the same holds for Tenkan equal to Kijun in the two fills after these.
            var DRWUNC = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); DRWUNC.SetAttrs("Brush#300000FF");// upper cloudBlue
            var DRWLNC = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); DRWLNC.SetAttrs("Brush#30FF0000");// lower cloud
            // A second, narrower cloud between Tenkan and Kijun, tinted by which line is on top.
            var DRWBALTUNC = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); DRWBALTUNC.SetAttrs("Brush#3500FFFF");// upper alt cloud
            var DRWBALTLNC = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); DRWBALTLNC.SetAttrs("Brush#30FF00FF");
            // Hides the value labels of the cloud lines; the lines themselves are still returned
            // and drawn.
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
  
  //OBP Dots          
          
            var DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD1 is DD one bar earlier, so DD and DD1 together span two consecutive 3-bar
            // averages, both already lagged one bar.
            var DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // Slower 15-bar typical-price average, also lagged one bar; it is drawn but feeds no
            // other series.
            var WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // With DD 101 and DD1 99, PLmx is 101 and PLmn is 99, and the DALDARA 22 modes compare
            // the close against this pair.
            var PLmx = MAX(new[] { DD, DD1 }); PLmx.Name = "PLmx";
            var PLmn = MIN(new[] { DD, DD1 }); PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Green where DD is rising and darker green where it is falling; when DD equals DD1
            // neither fill draws.
            var DRWBKGR1 = FILLRGN(DD > DD1, DD, DD1); DRWBKGR1.SetAttrs("Brush#5000FF00");//ChartGreen
            var DRWBKGR2 = FILLRGN(DD < DD1, DD, DD1); DRWBKGR2.SetAttrs("Brush#80008000");
  
  //DALDARA~~~~~~~~~~~~
            //DALDARA 20bars
            var DPO1 = C - REF(MA(CLOSE, 3), 2); DPO1.Name = "DPO1";
            // Each shift equals half the average's period, rounded down, plus one: period 6 shifts
            // 4 and period 60 shifts 31. So DPO20 compares the close with the 60-bar average as it
            // stood 31 bars earlier.
            var DPO2 = C - REF(MA(CLOSE, (2 * 3)), (2 * 2)); DPO2.Name = "DPO2";
            var DPO3 = C - REF(MA(CLOSE, (3 * 3)), 5); DPO3.Name = "DPO3";
            var DPO4 = C - REF(MA(CLOSE, (4 * 3)), 7); DPO4.Name = "DPO4";
            var DPO5 = C - REF(MA(CLOSE, (5 * 3)), 8); DPO5.Name = "DPO5";
            var DPO6 = C - REF(MA(CLOSE, (6 * 3)), 10); DPO6.Name = "DPO6";
            var DPO7 = C - REF(MA(CLOSE, (7 * 3)), 11); DPO7.Name = "DPO7";
            var DPO8 = C - REF(MA(CLOSE, (8 * 3)), 13); DPO8.Name = "DPO8";
            var DPO9 = C - REF(MA(CLOSE, (9 * 3)), 14); DPO9.Name = "DPO9";
            var DPO10 = C - REF(MA(CLOSE, (10 * 3)), 16); DPO10.Name = "DPO10";
            var DPO11 = C - REF(MA(CLOSE, (11 * 3)), 17); DPO11.Name = "DPO11";
            var DPO12 = C - REF(MA(CLOSE, (12 * 3)), 19); DPO12.Name = "DPO12";
            var DPO13 = C - REF(MA(CLOSE, (13 * 3)), 20); DPO13.Name = "DPO13";
            var DPO14 = C - REF(MA(CLOSE, (14 * 3)), 22); DPO14.Name = "DPO14";
            var DPO15 = C - REF(MA(CLOSE, (15 * 3)), 23); DPO15.Name = "DPO15";
            var DPO16 = C - REF(MA(CLOSE, (16 * 3)), 25); DPO16.Name = "DPO16";
            var DPO17 = C - REF(MA(CLOSE, (17 * 3)), 26); DPO17.Name = "DPO17";
            var DPO18 = C - REF(MA(CLOSE, (18 * 3)), 28); DPO18.Name = "DPO18";
            var DPO19 = C - REF(MA(CLOSE, (19 * 3)), 29); DPO19.Name = "DPO19";
            var DPO20 = C - REF(MA(CLOSE, (20 * 3)), 31); DPO20.Name = "DPO20";
 
            // Each oscillator casts one vote, 1 when the close is at or above its lagged average
            // and 0 otherwise, so a DPO of exactly zero counts as up. Total then runs from 0 to
            // 20; for example, 14 non-negative oscillators give 14.
            var A1 = IF((DPO1 >= 0), 1, 0); A1.Name = "A1";
            var A2 = IF((DPO2 >= 0), 1, 0); A2.Name = "A2";
            var A3 = IF((DPO3 >= 0), 1, 0); A3.Name = "A3";
            var A4 = IF((DPO4 >= 0), 1, 0); A4.Name = "A4";
            var A5 = IF((DPO5 >= 0), 1, 0); A5.Name = "A5";
            var A6 = IF((DPO6 >= 0), 1, 0); A6.Name = "A6";
            var A7 = IF((DPO7 >= 0), 1, 0); A7.Name = "A7";
            var A8 = IF((DPO8 >= 0), 1, 0); A8.Name = "A8";
            var A9 = IF((DPO9 >= 0), 1, 0); A9.Name = "A9";
            var A10 = IF((DPO10 >= 0), 1, 0); A10.Name = "A10";
            var A11 = IF((DPO11 >= 0), 1, 0); A11.Name = "A11";
            var A12 = IF((DPO12 >= 0), 1, 0); A12.Name = "A12";
            var A13 = IF((DPO13 >= 0), 1, 0); A13.Name = "A13";
            var A14 = IF((DPO14 >= 0), 1, 0); A14.Name = "A14";
            var A15 = IF((DPO15 >= 0), 1, 0); A15.Name = "A15";
            var A16 = IF((DPO16 >= 0), 1, 0); A16.Name = "A16";
            var A17 = IF((DPO17 >= 0), 1, 0); A17.Name = "A17";
            var A18 = IF((DPO18 >= 0), 1, 0); A18.Name = "A18";
            var A19 = IF((DPO19 >= 0), 1, 0); A19.Name = "A19";
            var A20 = IF((DPO20 >= 0), 1, 0); A20.Name = "A20";

            // Total is compared with its own previous bar by the DALDARA 1 rule below.
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            // Five-bar average of the vote count; it is computed here but not placed in the
            // returned package.
            var TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // Closeup includes an unchanged close and Closedn is strictly lower, so every bar
            // whose close and prior close are both numbers falls in exactly one.
            var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            var Closedn = CLOSE < REF(CLOSE, 1); Closedn.Name = "CloseDn";

            // Rule for DALDARA 1 to 21 on a bar that closed at or above the prior close. DALDARA 1 uses a
            // falling vote count, Total below the previous bar's Total. DALDARA 2 to 21 use a single
            // oscillator, A(DALDARA-1), reading zero. The offset is one, so DALDARA 2 checks A1 and DALDARA 21
            // checks A20. Where no branch matches, the bar is NaN and this series draws nothing.
            var AA1 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & Closeup, STOCK,
                       IF((DALDARA == 2) & (A1 == 0) & Closeup, STOCK,
                       IF((DALDARA == 3) & (A2 == 0) & Closeup, STOCK,
                       IF((DALDARA == 4) & (A3 == 0) & Closeup, STOCK,
                       IF((DALDARA == 5) & (A4 == 0) & Closeup, STOCK,
                       IF((DALDARA == 6) & (A5 == 0) & Closeup, STOCK,
                       IF((DALDARA == 7) & (A6 == 0) & Closeup, STOCK,
                       IF((DALDARA == 8) & (A7 == 0) & Closeup, STOCK,
                       IF((DALDARA == 9) & (A8 == 0) & Closeup, STOCK,
                       IF((DALDARA == 10) & (A9 == 0) & Closeup, STOCK,
                       IF((DALDARA == 11) & (A10 == 0) & Closeup, STOCK,
                       IF((DALDARA == 12) & (A11 == 0) & Closeup, STOCK,
                       IF((DALDARA == 13) & (A12 == 0) & Closeup, STOCK,
                       IF((DALDARA == 14) & (A13 == 0) & Closeup, STOCK,
                       IF((DALDARA == 15) & (A14 == 0) & Closeup, STOCK,
                       IF((DALDARA == 16) & (A15 == 0) & Closeup, STOCK,
                       IF((DALDARA == 17) & (A16 == 0) & Closeup, STOCK,
                       IF((DALDARA == 18) & (A17 == 0) & Closeup, STOCK,
                       IF((DALDARA == 19) & (A18 == 0) & Closeup, STOCK,
                       IF((DALDARA == 20) & (A19 == 0) & Closeup, STOCK,
                       IF((DALDARA == 21) & (A20 == 0) & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            // Up-close bars chosen by the AA1 rule are drawn with a white brush and dark red
            // colour. For example, with DALDARA 5 a bar paints this way when DPO4, the close minus
            // the 12-bar average from 7 bars back, is negative and the close did not fall.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Same rule as AA1 restricted to lower closes, drawn solid dark red; AA1 and AA2 never
            // paint the same bar.
            var AA2 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & Closedn, STOCK,
                       IF((DALDARA == 2) & (A1 == 0) & Closedn, STOCK,
                       IF((DALDARA == 3) & (A2 == 0) & Closedn, STOCK,
                       IF((DALDARA == 4) & (A3 == 0) & Closedn, STOCK,
                       IF((DALDARA == 5) & (A4 == 0) & Closedn, STOCK,
                       IF((DALDARA == 6) & (A5 == 0) & Closedn, STOCK,
                       IF((DALDARA == 7) & (A6 == 0) & Closedn, STOCK,
                       IF((DALDARA == 8) & (A7 == 0) & Closedn, STOCK,
                       IF((DALDARA == 9) & (A8 == 0) & Closedn, STOCK,
                       IF((DALDARA == 10) & (A9 == 0) & Closedn, STOCK,
                       IF((DALDARA == 11) & (A10 == 0) & Closedn, STOCK,
                       IF((DALDARA == 12) & (A11 == 0) & Closedn, STOCK,
                       IF((DALDARA == 13) & (A12 == 0) & Closedn, STOCK,
                       IF((DALDARA == 14) & (A13 == 0) & Closedn, STOCK,
                       IF((DALDARA == 15) & (A14 == 0) & Closedn, STOCK,
                       IF((DALDARA == 16) & (A15 == 0) & Closedn, STOCK,
                       IF((DALDARA == 17) & (A16 == 0) & Closedn, STOCK,
                       IF((DALDARA == 18) & (A17 == 0) & Closedn, STOCK,
                       IF((DALDARA == 19) & (A18 == 0) & Closedn, STOCK,
                       IF((DALDARA == 20) & (A19 == 0) & Closedn, STOCK,
                       IF((DALDARA == 21) & (A20 == 0) & Closedn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Complement of AA1 and AA2 by vote. DALDARA 1 uses Total at or above its previous value,
            // and DALDARA 2 to 21 use A(DALDARA-1) equal to one. For any DALDARA from 1 to 21, exactly one of
            // AA1 to AA4 draws each bar, unless an input is NaN.
            var AA3 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & Closeup, STOCK,
                       IF((DALDARA == 2) & (A1 == 1) & Closeup, STOCK,
                       IF((DALDARA == 3) & (A2 == 1) & Closeup, STOCK,
                       IF((DALDARA == 4) & (A3 == 1) & Closeup, STOCK,
                       IF((DALDARA == 5) & (A4 == 1) & Closeup, STOCK,
                       IF((DALDARA == 6) & (A5 == 1) & Closeup, STOCK,
                       IF((DALDARA == 7) & (A6 == 1) & Closeup, STOCK,
                       IF((DALDARA == 8) & (A7 == 1) & Closeup, STOCK,
                       IF((DALDARA == 9) & (A8 == 1) & Closeup, STOCK,
                       IF((DALDARA == 10) & (A9 == 1) & Closeup, STOCK,
                       IF((DALDARA == 11) & (A10 == 1) & Closeup, STOCK,
                       IF((DALDARA == 12) & (A11 == 1) & Closeup, STOCK,
                       IF((DALDARA == 13) & (A12 == 1) & Closeup, STOCK,
                       IF((DALDARA == 14) & (A13 == 1) & Closeup, STOCK,
                       IF((DALDARA == 15) & (A14 == 1) & Closeup, STOCK,
                       IF((DALDARA == 16) & (A15 == 1) & Closeup, STOCK,
                       IF((DALDARA == 17) & (A16 == 1) & Closeup, STOCK,
                       IF((DALDARA == 18) & (A17 == 1) & Closeup, STOCK,
                       IF((DALDARA == 19) & (A18 == 1) & Closeup, STOCK,
                       IF((DALDARA == 20) & (A19 == 1) & Closeup, STOCK,
                       IF((DALDARA == 21) & (A20 == 1) & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Falling-close half of AA3; blue-brushed bars show a positive vote even though the
            // close dropped.
            var AA4 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & Closedn, STOCK,
                       IF((DALDARA == 2) & (A1 == 1) & Closedn, STOCK,
                       IF((DALDARA == 3) & (A2 == 1) & Closedn, STOCK,
                       IF((DALDARA == 4) & (A3 == 1) & Closedn, STOCK,
                       IF((DALDARA == 5) & (A4 == 1) & Closedn, STOCK,
                       IF((DALDARA == 6) & (A5 == 1) & Closedn, STOCK,
                       IF((DALDARA == 7) & (A6 == 1) & Closedn, STOCK,
                       IF((DALDARA == 8) & (A7 == 1) & Closedn, STOCK,
                       IF((DALDARA == 9) & (A8 == 1) & Closedn, STOCK,
                       IF((DALDARA == 10) & (A9 == 1) & Closedn, STOCK,
                       IF((DALDARA == 11) & (A10 == 1) & Closedn, STOCK,
                       IF((DALDARA == 12) & (A11 == 1) & Closedn, STOCK,
                       IF((DALDARA == 13) & (A12 == 1) & Closedn, STOCK,
                       IF((DALDARA == 14) & (A13 == 1) & Closedn, STOCK,
                       IF((DALDARA == 15) & (A14 == 1) & Closedn, STOCK,
                       IF((DALDARA == 16) & (A15 == 1) & Closedn, STOCK,
                       IF((DALDARA == 17) & (A16 == 1) & Closedn, STOCK,
                       IF((DALDARA == 18) & (A17 == 1) & Closedn, STOCK,
                       IF((DALDARA == 19) & (A18 == 1) & Closedn, STOCK,
                       IF((DALDARA == 20) & (A19 == 1) & Closedn, STOCK,
                       IF((DALDARA == 21) & (A20 == 1) & Closedn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 colours bars by where the close sits against the two-bar pivot range, PLmn
            // and PLmx. A close exactly on PLmn, below PLmx, is gold.
            var AA5 = IF((DALDARA == 22) & ((CLOSE < PLmn) & Closeup), STOCK, double.NaN); AA5.Name = "AA5";
            // Close below the pivot range on an up or unchanged close gives a white bar outlined
            // red; AA6 covers the falling-close case in solid red.
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            var AA6 = IF((DALDARA == 22) & ((CLOSE < PLmn) & Closedn), STOCK, double.NaN); AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // When DD equals DD1, PLmn equals PLmx and the gold range is empty. With both at 100,
            // a close of 99.5 paints red and a close of 100 paints blue.
            var AA7 = IF((DALDARA == 22) & ((CLOSE >= PLmx) & Closeup), STOCK, double.NaN); AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA8 = IF((DALDARA == 22) & ((CLOSE >= PLmx) & Closedn), STOCK, double.NaN); AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // A close at PLmx falls to AA7 or AA8 instead.
            var AA9 = IF((DALDARA == 22) & ((CLOSE >= PLmn) & (CLOSE < PLmx)) & Closeup, STOCK, double.NaN); AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            var AA10 = IF((DALDARA == 22) & ((CLOSE >= PLmn) & (CLOSE < PLmx)) & Closedn, STOCK, double.NaN); AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 applies the same three-way split against the Tenkan/Kijun range, MnTK and
            // MxTK. A close exactly on MnTK, below MxTK, is gold.
            var AA11 = IF((DALDARA == 23) & (CLOSE < MnTK) & Closeup, STOCK, double.NaN); AA11.Name = "AA11";
            // Same colour scheme as mode 22: red below the range, blue at or above its top, gold
            // inside.
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            var AA12 = IF((DALDARA == 23) & (CLOSE < MnTK) & Closedn, STOCK, double.NaN); AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // When Tenkan equals Kijun, MnTK equals MxTK and no gold bar is possible; every bar in
            // mode 23 is then red or blue.
            var AA13 = IF((DALDARA == 23) & (CLOSE >= MxTK) & Closeup, STOCK, double.NaN); AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA14 = IF((DALDARA == 23) & (CLOSE >= MxTK) & Closedn, STOCK, double.NaN); AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            var AA15 = IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup, STOCK, double.NaN); AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            var AA16 = IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closedn, STOCK, double.NaN); AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the value labels of all sixteen paint series, whose values are the price bars
            // themselves.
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
            // The package carries 41 series: the nine band lines, five cloud lines, six cloud
            // fills, three ribbon lines, two ribbon fills and sixteen bar paints. Intermediate
            // series such as Base, Total and PLmn feed these but are not themselves in the
            // package.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, CEN, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, DRWBNK, DRWRNK, DRWUNC, DRWLNC, DRWBALTUNC, DRWBALTLNC, DD, DD1, WD, DRWBKGR1, DRWBKGR2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// Reports "Clouds" as the long name, which differs from the class name.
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
