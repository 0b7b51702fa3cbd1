/*
 * Builds one chart overlay from bar data in a single Run call. It draws nine ATR bands around a
 * twice-smoothed typical price, the Ichimoku lines with shaded regions between them, and short
 * typical-price averages with their own fill. It also builds sixteen bar-colouring series. Twenty
 * flags count where closes sit within their bars, and together with the DALDARA setting they
 * decide, bar by bar, which colouring series holds STOCK and which stays NaN. Run reads the public
 * fields, whose names match the parameters the constructor registers, and writes no field except
 * DataProvider.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Collections.Concurrent;
namespace VALLATRO.HK
{
    /// <summary>
    /// Run rebuilds every series from the given provider on each call, so no computed series
    /// survives between calls.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Morris_Daily_Pressure_4_Thru_80_IC_ATR_Bands_PL_Dots
        : FormulaBase
    {
        /// <summary>
        /// Averaging length for MID. With 60, MID is the mean typical price of 60 bars, read one
        /// bar back.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Window for the Tenkan high/low midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used in four places: the Kijun window, the Chikou shift, the shift of both Senkou lines,
        /// and, doubled, the SenkouB window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// At 0, Chikou is NaN on every bar. Any other value plots the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Compared only with exact whole numbers from 1 to 23. A fractional value or 0 matches no
        /// branch, so every colouring series stays NaN.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_Morris_Daily_Pressure_4_Thru_80_IC_ATR_Bands_PL_Dots()
        {
            // PARAMETERS:
            AddParam("BBN", "60", "10", "100");
            AddParam("P1", "1", ".8", "3");
            AddParam("P2", "2", "1.8", "4");
            // Parameter names differ in case from the fields they match, for example TenkanPeriod
            // and TENKANPERIOD.
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            AddParam("Chikou_Plt", "0", "0", "1");
            AddParam("DALDARA", "2", "0", "23");

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Typical price (H+L+C)/3 is averaged over BBN bars, and REF(..., 1) takes the value
            // from one bar back. Example: H=12, L=8, C=10 gives a typical price of 10.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // The centre of all eight bands uses a fixed 60-bar average of MID, independent of
            // BBN.
            FormulaData Base = MA(MID, 60);
            Base.Name = "Base";

            // A is the 10-bar ATR. TR smooths it again over 60 bars, so band width changes slowly.
            FormulaData A = 1 * ATR(10);
            A.Name = "A";
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";


            // Bands sit at ±1.618, ±2.618, ±4.25 and ±6.85 TR around Base. Example: Base=100 and
            // TR=2 give UB1 103.236, UB2 105.236, UB3 108.5, UB4 113.7, and mirrored LB1 96.764
            // down to LB4 86.3. The order holds whenever TR is not negative.
            FormulaData UB4 = Base + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);

            FormulaData UB3 = Base + 4.25 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);

            FormulaData UB2 = Base + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);

            FormulaData UB1 = Base + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);

            // Cen is the plotted centre line. Base itself is not among the returned series.
            FormulaData Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);

            FormulaData LB1 = Base - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);

            FormulaData LB2 = Base - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);

            FormulaData LB3 = Base - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);

            FormulaData LB4 = Base - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);

            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. Example: a 9-bar
            // high of 110 and low of 100 give 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Same midpoint over KIJUNPERIOD bars, so with 26 it reacts more slowly than Tenkan.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // The negated offset shifts close in the opposite direction from the REF(..., 1) reads
            // used elsewhere. CHIKOU_PLT is a single setting, so the whole series is either NaN or
            // the shifted close.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // Kumo
            FormulaData MnTK = MIN(new FormulaData[] { Tenkan, Kijun });
            MnTK.Name = "MnTK";
            // MnTK and MxTK put Tenkan and Kijun in order on each bar. The cloud regions and
            // mode-23 colouring test against them.
            FormulaData MxTK = MAX(new FormulaData[] { Tenkan, Kijun });
            MxTK.Name = "MxTK";
            FormulaData BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";

            // The Tenkan/Kijun average is shifted by KIJUNPERIOD bars, in the same direction as
            // the one-bar REF reads.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // The window is twice KIJUNPERIOD, so 26 gives a 52-bar high/low midpoint, which then
            // takes the same shift as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB put the two Senkou lines in order for the region tests below.
            FormulaData MnSAB = MIN(new FormulaData[] { SenkouA, SenkouB });
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(new FormulaData[] { SenkouA, SenkouB });
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";

            // Cloud
            FormulaData RGNmaxInTKminInSAB = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            RGNmaxInTKminInSAB.SetAttrs("Brush#307FFF00");
            // Mirror of the region above: both Tenkan and Kijun sit below both Senkou lines.
            FormulaData RGNminInTKMaxInSAB = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            RGNminInTKMaxInSAB.SetAttrs("Brush#30F4A460");
            // The tests are strict, so a bar where SenkouA equals SenkouB matches neither of these
            // two fills.
            FormulaData RGNLineSenKouA = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            RGNLineSenKouA.SetAttrs("Brush#300000FF");
            FormulaData RGNLineSenKouB = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            RGNLineSenKouB.SetAttrs("Brush#30FF0000");
            // Likewise, a bar where Tenkan equals Kijun matches neither of these two fills.
            FormulaData RGNLineTenkan = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            RGNLineTenkan.SetAttrs("Brush#3500FFFF");
            FormulaData RGNLineKijun = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            RGNLineKijun.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);


            // DD is the 3-bar typical-price average from one bar back, and DD1 is DD one bar
            // further back. WD uses 15 bars.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn are the upper and lower of DD and DD1. Mode 22 tests close against
            // them.
            FormulaData PLmx = MAX(new FormulaData[] { DD, DD1 });
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new FormulaData[] { DD, DD1 });
            PLmn.Name = "PLmn";
            // DD+DD1 fillRgn 
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Fills when DD rises above DD1 and, below, when it falls under. Equal values fill
            // neither.
            FormulaData DDgreen = FILLRGN(DD > DD1, DD, DD1);
            DDgreen.SetAttrs("Brush#5000FF00");
            FormulaData DDgreenDark = FILLRGN(DD < DD1, DD, DD1);
            DDgreenDark.SetAttrs("Brush#80008000");

            // Each A-series reads where the bar closes within its range, averaged over N bars.
            // Example: H=10, L=8, O=8.5, C=9.5 gives (1.5 + 1.5) / 4 = 0.75, so 75 >= 50 and the
            // flag is 1. The ratio runs from 0 to 1, and 50 is the midpoint. A bar with no range
            // reads as the midpoint.
            FormulaData CR = IF((H - L) == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L));
            CR.Name = "CR";
            // The test is the same as EMA >= 0.5, so an EMA of exactly 0.5, as a run of zero-range
            // bars gives, sets the flag to 1.
            FormulaData A1 = IF(EMA(CR, 4) * 100 >= 50, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(EMA(CR, 8) * 100 >= 50, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(EMA(CR, 12) * 100 >= 50, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(EMA(CR, 16) * 100 >= 50, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(EMA(CR, 20) * 100 >= 50, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(EMA(CR, 24) * 100 >= 50, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(EMA(CR, 28) * 100 >= 50, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(EMA(CR, 32) * 100 >= 50, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(EMA(CR, 36) * 100 >= 50, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(EMA(CR, 40) * 100 >= 50, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(EMA(CR, 44) * 100 >= 50, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(EMA(CR, 48) * 100 >= 50, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(EMA(CR, 52) * 100 >= 50, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(EMA(CR, 56) * 100 >= 50, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(EMA(CR, 60) * 100 >= 50, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(EMA(CR, 64) * 100 >= 50, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(EMA(CR, 68) * 100 >= 50, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(EMA(CR, 72) * 100 >= 50, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(EMA(CR, 76) * 100 >= 50, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(EMA(CR, 80) * 100 >= 50, 1, 0);
            A20.Name = "A20";


            // Each flag is 1 or 0, so Total runs from 0 to 20. At 20, every length from 4 to 80
            // has its close-position average at or above the midpoint.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");


            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");


            // Closeup includes equal closes. Example: close 10 after a prior close of 10 is
            // Closeup. Each bar with two defined closes falls in exactly one of the pair.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";


            // DALDARA selects the bar-colouring mode. Mode 1 compares Total with the previous bar.
            // Modes 2 to 21 read A1 to A20 in turn, so mode N uses the EMA of length 4*(N-1).
            // Modes 22 and 23 are handled by AA5 to AA16. Mode 0 falls through every branch here,
            // so this set of bars stays NaN.
            FormulaData AA1 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & Closeup, STOCK,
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
IF((DALDARA == 21) & (A20 == 0) & Closeup, STOCK,
double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            // AA1 and AA2 take bars where the selected measure reads weak. In mode 1, Total fell
            // from the previous bar. In modes 2 to 21, the selected flag is 0. Example: mode 5
            // with A4=0 and an up-close puts STOCK in AA1. AA1 takes up-closes and AA2
            // down-closes.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA2 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & CloseDn, STOCK,
IF((DALDARA == 2) & (A1 == 0) & CloseDn, STOCK,
IF((DALDARA == 3) & (A2 == 0) & CloseDn, STOCK,
IF((DALDARA == 4) & (A3 == 0) & CloseDn, STOCK,
IF((DALDARA == 5) & (A4 == 0) & CloseDn, STOCK,
IF((DALDARA == 6) & (A5 == 0) & CloseDn, STOCK,
IF((DALDARA == 7) & (A6 == 0) & CloseDn, STOCK,
IF((DALDARA == 8) & (A7 == 0) & CloseDn, STOCK,
IF((DALDARA == 9) & (A8 == 0) & CloseDn, STOCK,
IF((DALDARA == 10) & (A9 == 0) & CloseDn, STOCK,
IF((DALDARA == 11) & (A10 == 0) & CloseDn, STOCK,
IF((DALDARA == 12) & (A11 == 0) & CloseDn, STOCK,
IF((DALDARA == 13) & (A12 == 0) & CloseDn, STOCK,
IF((DALDARA == 14) & (A13 == 0) & CloseDn, STOCK,
IF((DALDARA == 15) & (A14 == 0) & CloseDn, STOCK,
IF((DALDARA == 16) & (A15 == 0) & CloseDn, STOCK,
IF((DALDARA == 17) & (A16 == 0) & CloseDn, STOCK,
IF((DALDARA == 18) & (A17 == 0) & CloseDn, STOCK,
IF((DALDARA == 19) & (A18 == 0) & CloseDn, STOCK,
IF((DALDARA == 20) & (A19 == 0) & CloseDn, STOCK,
IF((DALDARA == 21) & (A20 == 0) & CloseDn, STOCK,
double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


            FormulaData AA3 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & Closeup, STOCK,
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
IF((DALDARA == 21) & (A20 == 1) & Closeup, STOCK,
double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            // AA3 and AA4 are the complement: Total held or rose in mode 1, or the flag is 1 in
            // modes 2 to 21. With defined inputs, each bar in these modes lands in exactly one of
            // AA1 to AA4.
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & CloseDn, STOCK,
IF((DALDARA == 2) & (A1 == 1) & CloseDn, STOCK,
IF((DALDARA == 3) & (A2 == 1) & CloseDn, STOCK,
IF((DALDARA == 4) & (A3 == 1) & CloseDn, STOCK,
IF((DALDARA == 5) & (A4 == 1) & CloseDn, STOCK,
IF((DALDARA == 6) & (A5 == 1) & CloseDn, STOCK,
IF((DALDARA == 7) & (A6 == 1) & CloseDn, STOCK,
IF((DALDARA == 8) & (A7 == 1) & CloseDn, STOCK,
IF((DALDARA == 9) & (A8 == 1) & CloseDn, STOCK,
IF((DALDARA == 10) & (A9 == 1) & CloseDn, STOCK,
IF((DALDARA == 11) & (A10 == 1) & CloseDn, STOCK,
IF((DALDARA == 12) & (A11 == 1) & CloseDn, STOCK,
IF((DALDARA == 13) & (A12 == 1) & CloseDn, STOCK,
IF((DALDARA == 14) & (A13 == 1) & CloseDn, STOCK,
IF((DALDARA == 15) & (A14 == 1) & CloseDn, STOCK,
IF((DALDARA == 16) & (A15 == 1) & CloseDn, STOCK,
IF((DALDARA == 17) & (A16 == 1) & CloseDn, STOCK,
IF((DALDARA == 18) & (A17 == 1) & CloseDn, STOCK,
IF((DALDARA == 19) & (A18 == 1) & CloseDn, STOCK,
IF((DALDARA == 20) & (A19 == 1) & CloseDn, STOCK,
IF((DALDARA == 21) & (A20 == 1) & CloseDn, STOCK,
double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Mode 22 colours by close against the two DD lines: red below PLmn, blue at or above
            // PLmx, gold strictly between. Each colour is split into up-close and down-close
            // series. A close exactly equal to PLmn while PLmn < PLmx matches none of the six.
            FormulaData AA5 = IF((DALDARA == 22) & (CLOSE < PLmn) & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA6 = IF((DALDARA == 22) & (CLOSE < PLmn) & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA7 = IF((DALDARA == 22) & (CLOSE >= PLmx) & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF((DALDARA == 22) & (CLOSE >= PLmx) & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA9 = IF((DALDARA == 22) & (CLOSE > PLmn) & (CLOSE < PLmx) & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = IF((DALDARA == 22) & (CLOSE > PLmn) & (CLOSE < PLmx) & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 23 uses the same six-way split with MnTK and MxTK, so a close exactly on MnTK
            // below MxTK also matches none.
            FormulaData AA11 = IF((DALDARA == 23) & (CLOSE < MnTK) & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF((DALDARA == 23) & (CLOSE < MnTK) & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF((DALDARA == 23) & (CLOSE >= MxTK) & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF((DALDARA == 23) & (CLOSE >= MxTK) & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA15 = IF((DALDARA == 23) & (CLOSE > MnTK) & (CLOSE < MxTK) & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF((DALDARA == 23) & (CLOSE > MnTK) & (CLOSE < MxTK) & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");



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

            // The trailing numbers give each series' index in this 41-item array. Anything that
            // reads the package by position depends on this order.
            return new FormulaPackage(new FormulaData[] {
UB4, //0
UB3, //1
UB2, //2
UB1, //3
Cen, //4
LB1, //5
LB2, //6
LB3, //7
LB4, //8
Tenkan, //9
Kijun, //10
Chikou, //11
SenkouA, //12
SenkouB, //13
RGNmaxInTKminInSAB, //14
RGNminInTKMaxInSAB, //15
RGNLineSenKouA, //16
RGNLineSenKouB, //17
RGNLineTenkan, //18
RGNLineKijun, //19
DD, //20
DD1, //21
WD, //22
DDgreen, //23
DDgreenDark, //24
AA1, //25
AA2, //26
AA3, //27
AA4, //28
AA5, //29
AA6, //30
AA7, //31
AA8, //32
AA9, //33
AA10, //34
AA11, //35
AA12, //36
AA13, //37
AA14, //38
AA15, //39
AA16 }, "");//40
        }

        /// <summary>
        /// Returns a fixed name, independent of the parameters.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        /// <summary>
        /// Returns no description text.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }

    } //Class
}//Namespace
