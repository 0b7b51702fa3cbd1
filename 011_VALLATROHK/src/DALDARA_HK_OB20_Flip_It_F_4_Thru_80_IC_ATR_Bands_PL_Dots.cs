/*
 * Builds a price-chart overlay from one data provider. It draws volatility bands around a
 * twice-smoothed typical price, Tenkan, Kijun, Chikou and Senkou lines with shaded regions, and a
 * short typical-price pair with its own shading. It also draws sixteen bar-colouring series. The
 * constructor registers the inputs, and Run derives every series in a fixed order, each built from
 * earlier ones, then returns the plotted set in one package. Twenty averages of highs and lows
 * over 4 to 80 bars are compared with the close, and their count or a single one of them, picked
 * by the DALDARA mode, decides which coloured bar series is drawn on each bar.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class keeps its inputs in public fields and produces all output in Run; LongName
    /// supplies the display title.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Flip_It_F_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Averaging length for MID, the previous bar's mean of typical price (H+L+C)/3; with the
        /// default 60, the band centre is a 60-bar average of a 60-bar average.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Window for Tenkan's midpoint of the highest high and lowest low.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Besides the Kijun window, this sets the SenkouA and SenkouB shift, half of SenkouB's
        /// window and the Chikou offset, so changing it moves four lines at once.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Only the value 0 is tested in Run: 0 blanks Chikou, and any other value draws it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Compared by exact equality in Run, so a fractional value such as 2.5 matches no mode and
        /// leaves every colouring series empty.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven inputs with their defaults and limits.
        /// </summary>
        public DALDARA_HK_OB20_Flip_It_F_4_Thru_80_IC_ATR_Bands_PL_Dots()
            : base()
        {
            // The arguments are name, default, minimum and maximum. DALDARA runs from 0 to 23 to cover
            // every colouring mode in Run.
            AddParam("BBN", "60", "10", "100", "");
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            // The 0 to 1 range makes this an on/off switch for Chikou.
            AddParam("Chikou_Plt", "0", "0", "1", "");
            // The default 2 starts the chart in the 4-bar mode, colouring by the close against F1.
            AddParam("DALDARA", "2", "0", "23", "");
        }

        /// <summary>
        /// Computes each series from the bars in DP and sets its name and drawing attributes as it
        /// goes, then returns 41 series. The D, E, F and A families, Total, MID and the min/max
        /// helpers feed later steps without being returned.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first, ahead of every price series and function call below.
            DataProvider = DP;

            // Every series is declared here and assigned exactly once below, in dependency order.
            FormulaData MID;
            FormulaData Base;
            FormulaData A;
            FormulaData TR;
            FormulaData UB4;
            FormulaData UB3;
            FormulaData UB2;
            FormulaData UB1;
            FormulaData Cen;
            FormulaData LB1;
            FormulaData LB2;
            FormulaData LB3;
            FormulaData LB4;
            FormulaData Tenkan;
            FormulaData Kijun;
            FormulaData Chikou;
            FormulaData MnTK;
            FormulaData MxTK;
            FormulaData BLTK;
            FormulaData BRTK;
            FormulaData SenkouA;
            FormulaData SenkouB;
            FormulaData MnSAB;
            FormulaData MxSAB;
            FormulaData BLSAB;
            FormulaData BRSAB;
            FormulaData TKB;
            FormulaData TKR;
            FormulaData SAB;
            FormulaData SAR;
            FormulaData TBRK;
            FormulaData TRRK;
            FormulaData DD;
            FormulaData DD1;
            FormulaData WD;
            FormulaData PLmx;
            FormulaData PLmn;
            FormulaData BD;
            FormulaData BR;
            FormulaData AA1;
            FormulaData AA2;
            FormulaData AA3;
            FormulaData AA4;
            FormulaData AA5;
            FormulaData AA6;
            FormulaData AA7;
            FormulaData AA8;
            FormulaData AA9;
            FormulaData AA10;
            FormulaData AA11;
            FormulaData AA12;
            FormulaData AA13;
            FormulaData AA14;
            FormulaData AA15;
            FormulaData AA16;
            FormulaData D1;
            FormulaData E1;
            FormulaData F1;
            FormulaData D2;
            FormulaData E2;
            FormulaData F2;
            FormulaData D3;
            FormulaData E3;
            FormulaData F3;
            FormulaData D4;
            FormulaData E4;
            FormulaData F4;
            FormulaData D5;
            FormulaData E5;
            FormulaData F5;
            FormulaData D6;
            FormulaData E6;
            FormulaData F6;
            FormulaData D7;
            FormulaData E7;
            FormulaData F7;
            FormulaData D8;
            FormulaData E8;
            FormulaData F8;
            FormulaData D9;
            FormulaData E9;
            FormulaData F9;
            FormulaData D10;
            FormulaData E10;
            FormulaData F10;
            FormulaData D11;
            FormulaData E11;
            FormulaData F11;
            FormulaData D12;
            FormulaData E12;
            FormulaData F12;
            FormulaData D13;
            FormulaData E13;
            FormulaData F13;
            FormulaData D14;
            FormulaData E14;
            FormulaData F14;
            FormulaData D15;
            FormulaData E15;
            FormulaData F15;
            FormulaData D16;
            FormulaData E16;
            FormulaData F16;
            FormulaData D17;
            FormulaData E17;
            FormulaData F17;
            FormulaData D18;
            FormulaData E18;
            FormulaData F18;
            FormulaData D19;
            FormulaData E19;
            FormulaData F19;
            FormulaData D20;
            FormulaData E20;
            FormulaData F20;
            FormulaData A1;
            FormulaData A2;
            FormulaData A3;
            FormulaData A4;
            FormulaData A5;
            FormulaData A6;
            FormulaData A7;
            FormulaData A8;
            FormulaData A9;
            FormulaData A10;
            FormulaData A11;
            FormulaData A12;
            FormulaData A13;
            FormulaData A14;
            FormulaData A15;
            FormulaData A16;
            FormulaData A17;
            FormulaData A18;
            FormulaData A19;
            FormulaData A20;
            FormulaData Total;
            FormulaData TotalA;
            FormulaData Closeup;
            FormulaData CloseDn;
            // REF(...,1) lags the average one bar, so the value on bar t uses typical prices up to
            // bar t-1 only; with BBN 60 that is bars t-60 to t-1.
            MID = (REF(MA((H + L + C) / 3, BBN), 1));
            MID.Name = "MID";
            MID.SetAttrs(@"Width3,ColorBlue");
            // Base smooths MID again over a fixed 60 bars whatever BBN is, and it is the centre of
            // every band.
            Base = (MA(MID, 60));
            Base.Name = "Base";
            // The factor 1 leaves ATR(10) unchanged; TR then averages it over 60 bars, so the band
            // width changes slowly.
            A = (1 * ATR(10));
            A.Name = "A";
            TR = (MA(A, 60));
            TR.Name = "TR";
            // Bands sit at fixed multiples of TR around Base. For Base 100 and TR 2, UB1 to UB4
            // are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4 mirror them at 96.764, 94.764,
            // 91.5 and 86.3.
            UB4 = (Base + 6.85 * TR);
            UB4.Name = "UB4";
            UB4.SetAttrs(@"width2,colorGray");
            // Text is switched off for every plotted line and colouring series; the six FILLRGN
            // fills are the only returned series left as they are.
            SETTEXTVISIBLE(UB4, false);
            UB3 = (Base + 4.25 * TR);
            UB3.Name = "UB3";
            UB3.SetAttrs(@"width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            UB2 = (Base + 2.618 * TR);
            UB2.Name = "UB2";
            UB2.SetAttrs(@"width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            UB1 = (Base + 1.618 * TR);
            UB1.Name = "UB1";
            UB1.SetAttrs(@"width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            // Cen is the returned centre line, taken from Base; Base itself is not in the returned
            // package.
            Cen = (Base.Clone());
            Cen.Name = "Cen";
            Cen.SetAttrs(@"Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            LB1 = (Base - 1.618 * TR);
            LB1.Name = "LB1";
            LB1.SetAttrs(@"width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            LB2 = (Base - 2.618 * TR);
            LB2.Name = "LB2";
            LB2.SetAttrs(@"width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            LB3 = (Base - 4.25 * TR);
            LB3.Name = "LB3";
            LB3.SetAttrs(@"width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            LB4 = (Base - 6.85 * TR);
            LB4.Name = "LB4";
            LB4.SetAttrs(@"width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars: with highs
            // peaking at 110 and lows bottoming at 100, Tenkan is 105.
            Tenkan = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2);
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs(@"ColorCyan");
            Kijun = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2);
            Kijun.Name = "Kijun";
            Kijun.SetAttrs(@"ColorMagenta");
            // When CHIKOU_PLT is 0, IF yields NaN on every bar and the line draws nothing.
            // Otherwise the line is the close passed through REF with the negated Kijun period,
            // the opposite sign to the SenkouA and SenkouB shifts.
            Chikou = (IF(CHIKOU_PLT == 0, double.NaN, REF(C, -(KIJUNPERIOD))));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs(@"ColorBlack");
            // MnTK and MxTK give the lower and upper of Tenkan and Kijun; they bound the TKB and
            // TKR fills and the mode 23 colour bands.
            MnTK = (MIN(Tenkan, Kijun));
            MnTK.Name = "MnTK";
            MxTK = (MAX(Tenkan, Kijun));
            MxTK.Name = "MxTK";
            BLTK = ((Tenkan >= Kijun));
            BLTK.Name = "BLTK";
            BRTK = ((Tenkan < Kijun));
            BRTK.Name = "BRTK";
            // The Tenkan/Kijun midpoint is taken from KIJUNPERIOD bars back, so with the default
            // 26 the value on bar t is the one computed on bar t-26.
            SenkouA = ((REF((((Tenkan + Kijun) / 2)), KIJUNPERIOD)));
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs(@"colorBlue");
            // Same shift, but the high/low window is twice the Kijun period, 52 bars by default.
            SenkouB = ((REF((((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2)), KIJUNPERIOD)));
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs(@"Colorred");
            // Cloud bottom and top, used by TKB and TKR to test whether both Tenkan and Kijun
            // clear the cloud.
            MnSAB = (MIN(SenkouA, SenkouB));
            MnSAB.Name = "MnSAB";
            MxSAB = (MAX(SenkouA, SenkouB));
            MxSAB.Name = "MxSAB";
            BLSAB = ((SenkouA >= SenkouB));
            BLSAB.Name = "BLSAB";
            BRSAB = ((SenkouA < SenkouB));
            BRSAB.Name = "BRSAB";
            // Shades only when the lower of Tenkan and Kijun is above the cloud top, filling the
            // gap between them. TKR is the mirror case, with both lines under the cloud bottom.
            TKB = (FILLRGN((MnTK > MxSAB), MnTK, MxSAB));
            TKB.SetAttrs(@"Brush#307FFF00");
            TKR = (FILLRGN((MxTK < MnSAB), MxTK, MnSAB));
            TKR.SetAttrs(@"Brush#30F4A460");
            // SAB and SAR shade the cloud by which Senkou line is on top. The conditions are
            // strict, so bars where the two are equal get neither fill; TBRK and TRRK follow the
            // same rule for Tenkan against Kijun.
            SAB = (FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB));
            SAB.SetAttrs(@"Brush#300000FF");
            SAR = (FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB));
            SAR.SetAttrs(@"Brush#30FF0000");
            TBRK = (FILLRGN((Tenkan > Kijun), Tenkan, Kijun));
            TBRK.SetAttrs(@"Brush#3500FFFF");
            TRRK = (FILLRGN((Kijun > Tenkan), Tenkan, Kijun));
            TRRK.SetAttrs(@"Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // Previous bar's 3-bar typical-price average; DD1 lags it one more bar, so DD and DD1
            // are consecutive values of the same line.
            DD = (REF(MA((H + L + C) / 3, 3), 1));
            DD.Name = "DD";
            DD.SetAttrs(@"Width2,ColorDarkGreen");
            DD1 = (REF(DD, 1));
            DD1.Name = "DD1";
            DD1.SetAttrs(@"Width2,ColorDarkGreen");
            // WD uses the same lagged form over 15 bars; it is returned for plotting, and no later
            // step reads it.
            WD = (REF(MA((H + L + C) / 3, 15), 1));
            WD.Name = "WD";
            WD.SetAttrs(@"Width3,ColorRed");
            // PLmx and PLmn order DD and DD1 into a band. When DD is 101 and DD1 is 99, PLmn is 99
            // and PLmx is 101, the range that mode 22 tests.
            PLmx = (MAX(DD, DD1));
            PLmx.Name = "PLmx";
            PLmn = (MIN(DD, DD1));
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // BD shades a rising DD and BR a falling one; when DD equals DD1, neither fills.
            BD = (FILLRGN((DD > DD1), DD, DD1));
            BD.SetAttrs(@"Brush#5000FF00");
            BR = (FILLRGN((DD < DD1), DD, DD1));
            BR.SetAttrs(@"Brush#80008000");
            // Window k spans 4k bars, from 4 for F1 to 80 for F20. Each Fk, the mean of the
            // average high and average low, equals the window's average of (H+L)/2: for highs 12,
            // 14, 13, 15 and lows 10, 11, 10, 12, D1 is 13.5, E1 is 10.75 and F1 is 12.125.
            D1 = ((SUM(HIGH, 4) / 4));
            D1.Name = "D1";
            E1 = ((SUM(LOW, 4) / 4));
            E1.Name = "E1";
            F1 = (((D1 + E1) / 2));
            F1.Name = "F1";
            D2 = ((SUM(HIGH, 8) / 8));
            D2.Name = "D2";
            E2 = ((SUM(LOW, 8) / 8));
            E2.Name = "E2";
            F2 = (((D2 + E2) / 2));
            F2.Name = "F2";
            D3 = ((SUM(HIGH, 12) / 12));
            D3.Name = "D3";
            E3 = ((SUM(LOW, 12) / 12));
            E3.Name = "E3";
            F3 = (((D3 + E3) / 2));
            F3.Name = "F3";
            D4 = ((SUM(HIGH, 16) / 16));
            D4.Name = "D4";
            E4 = ((SUM(LOW, 16) / 16));
            E4.Name = "E4";
            F4 = (((D4 + E4) / 2));
            F4.Name = "F4";
            D5 = ((SUM(HIGH, 20) / 20));
            D5.Name = "D5";
            E5 = ((SUM(LOW, 20) / 20));
            E5.Name = "E5";
            F5 = (((D5 + E5) / 2));
            F5.Name = "F5";
            D6 = ((SUM(HIGH, 24) / 24));
            D6.Name = "D6";
            E6 = ((SUM(LOW, 24) / 24));
            E6.Name = "E6";
            F6 = (((D6 + E6) / 2));
            F6.Name = "F6";
            D7 = ((SUM(HIGH, 28) / 28));
            D7.Name = "D7";
            E7 = ((SUM(LOW, 28) / 28));
            E7.Name = "E7";
            F7 = (((D7 + E7) / 2));
            F7.Name = "F7";
            D8 = ((SUM(HIGH, 32) / 32));
            D8.Name = "D8";
            E8 = ((SUM(LOW, 32) / 32));
            E8.Name = "E8";
            F8 = (((D8 + E8) / 2));
            F8.Name = "F8";
            D9 = ((SUM(HIGH, 36) / 36));
            D9.Name = "D9";
            E9 = ((SUM(LOW, 36) / 36));
            E9.Name = "E9";
            F9 = (((D9 + E9) / 2));
            F9.Name = "F9";
            D10 = ((SUM(HIGH, 40) / 40));
            D10.Name = "D10";
            E10 = ((SUM(LOW, 40) / 40));
            E10.Name = "E10";
            F10 = (((D10 + E10) / 2));
            F10.Name = "F10";
            D11 = ((SUM(HIGH, 44) / 44));
            D11.Name = "D11";
            E11 = ((SUM(LOW, 44) / 44));
            E11.Name = "E11";
            F11 = (((D11 + E11) / 2));
            F11.Name = "F11";
            D12 = ((SUM(HIGH, 48) / 48));
            D12.Name = "D12";
            E12 = ((SUM(LOW, 48) / 48));
            E12.Name = "E12";
            F12 = (((D12 + E12) / 2));
            F12.Name = "F12";
            D13 = ((SUM(HIGH, 52) / 52));
            D13.Name = "D13";
            E13 = ((SUM(LOW, 52) / 52));
            E13.Name = "E13";
            F13 = (((D13 + E13) / 2));
            F13.Name = "F13";
            D14 = ((SUM(HIGH, 56) / 56));
            D14.Name = "D14";
            E14 = ((SUM(LOW, 56) / 56));
            E14.Name = "E14";
            F14 = (((D14 + E14) / 2));
            F14.Name = "F14";
            D15 = ((SUM(HIGH, 60) / 60));
            D15.Name = "D15";
            E15 = ((SUM(LOW, 60) / 60));
            E15.Name = "E15";
            F15 = (((D15 + E15) / 2));
            F15.Name = "F15";
            D16 = ((SUM(HIGH, 64) / 64));
            D16.Name = "D16";
            E16 = ((SUM(LOW, 64) / 64));
            E16.Name = "E16";
            F16 = (((D16 + E16) / 2));
            F16.Name = "F16";
            D17 = ((SUM(HIGH, 68) / 68));
            D17.Name = "D17";
            E17 = ((SUM(LOW, 68) / 68));
            E17.Name = "E17";
            F17 = (((D17 + E17) / 2));
            F17.Name = "F17";
            D18 = ((SUM(HIGH, 72) / 72));
            D18.Name = "D18";
            E18 = ((SUM(LOW, 72) / 72));
            E18.Name = "E18";
            F18 = (((D18 + E18) / 2));
            F18.Name = "F18";
            D19 = ((SUM(HIGH, 76) / 76));
            D19.Name = "D19";
            E19 = ((SUM(LOW, 76) / 76));
            E19.Name = "E19";
            F19 = (((D19 + E19) / 2));
            F19.Name = "F19";
            D20 = ((SUM(HIGH, 80) / 80));
            D20.Name = "D20";
            E20 = ((SUM(LOW, 80) / 80));
            E20.Name = "E20";
            F20 = (((D20 + E20) / 2));
            F20.Name = "F20";
            // Ak is 1 only when the close is strictly above Fk; a close equal to Fk counts as 0.
            A1 = ((IF((F1 < C), 1, 0)));
            A1.Name = "A1";
            A2 = ((IF((F2 < C), 1, 0)));
            A2.Name = "A2";
            A3 = ((IF((F3 < C), 1, 0)));
            A3.Name = "A3";
            A4 = ((IF((F4 < C), 1, 0)));
            A4.Name = "A4";
            A5 = ((IF((F5 < C), 1, 0)));
            A5.Name = "A5";
            A6 = ((IF((F6 < C), 1, 0)));
            A6.Name = "A6";
            A7 = ((IF((F7 < C), 1, 0)));
            A7.Name = "A7";
            A8 = ((IF((F8 < C), 1, 0)));
            A8.Name = "A8";
            A9 = ((IF((F9 < C), 1, 0)));
            A9.Name = "A9";
            A10 = ((IF((F10 < C), 1, 0)));
            A10.Name = "A10";
            A11 = ((IF((F11 < C), 1, 0)));
            A11.Name = "A11";
            A12 = ((IF((F12 < C), 1, 0)));
            A12.Name = "A12";
            A13 = ((IF((F13 < C), 1, 0)));
            A13.Name = "A13";
            A14 = ((IF((F14 < C), 1, 0)));
            A14.Name = "A14";
            A15 = ((IF((F15 < C), 1, 0)));
            A15.Name = "A15";
            A16 = ((IF((F16 < C), 1, 0)));
            A16.Name = "A16";
            A17 = ((IF((F17 < C), 1, 0)));
            A17.Name = "A17";
            A18 = ((IF((F18 < C), 1, 0)));
            A18.Name = "A18";
            A19 = ((IF((F19 < C), 1, 0)));
            A19.Name = "A19";
            A20 = ((IF((F20 < C), 1, 0)));
            A20.Name = "A20";
            // Total counts the windows whose midpoint lies below the close, from 0 to 20. If the
            // close clears F1 through F5 but no longer window, Total is 5.
            Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20);
            Total.Name = "Total";
            Total.SetAttrs(@"Width3,ColorBlack");
            TotalA = (MA(Total, 5));
            TotalA.Name = "TotalA";
            TotalA.SetAttrs(@"Width3,ColorRed");
            // Closeup uses >= and CloseDn uses <, so an unchanged close counts as up; wherever the
            // previous close exists, each bar falls in exactly one of the two.
            Closeup = (C >= REF(C, 1));
            Closeup.Name = "Closeup";
            CloseDn = (C < REF(C, 1));
            CloseDn.Name = "CloseDn";
            // The DALDARA value picks the colouring mode, and only one branch of this chain can match.
            // Mode 1 compares Total with the previous bar's Total. Modes 2 to 21 test A(DALDARA-1),
            // whose average spans 4*(DALDARA-1) bars: DALDARA 2 uses A1 (4 bars) and DALDARA 21 uses A20 (80
            // bars). Any other DALDARA value, including 0, 22 and 23, yields NaN and leaves the bar
            // unpainted. The branch order does not matter, but the DALDARA-to-A mapping must stay in
            // step across AA1 through AA4.
            AA1 = ((IF((DALDARA == 1) & (Total < REF(Total, 1)) & (Closeup), STOCK, IF((DALDARA == 2) & (A1 == 0) & (Closeup), STOCK, IF((DALDARA == 3) & (A2 == 0) & (Closeup), STOCK, IF((DALDARA == 4) & (A3 == 0) & (Closeup), STOCK, IF((DALDARA == 5) & (A4 == 0) & (Closeup), STOCK, IF((DALDARA == 6) & (A5 == 0) & (Closeup), STOCK, IF((DALDARA == 7) & (A6 == 0) & (Closeup), STOCK, IF((DALDARA == 8) & (A7 == 0) & (Closeup), STOCK, IF((DALDARA == 9) & (A8 == 0) & (Closeup), STOCK, IF((DALDARA == 10) & (A9 == 0) & (Closeup), STOCK, IF((DALDARA == 11) & (A10 == 0) & (Closeup), STOCK, IF((DALDARA == 12) & (A11 == 0) & (Closeup), STOCK, IF((DALDARA == 13) & (A12 == 0) & (Closeup), STOCK, IF((DALDARA == 14) & (A13 == 0) & (Closeup), STOCK, IF((DALDARA == 15) & (A14 == 0) & (Closeup), STOCK, IF((DALDARA == 16) & (A15 == 0) & (Closeup), STOCK, IF((DALDARA == 17) & (A16 == 0) & (Closeup), STOCK, IF((DALDARA == 18) & (A17 == 0) & (Closeup), STOCK, IF((DALDARA == 19) & (A18 == 0) & (Closeup), STOCK, IF((DALDARA == 20) & (A19 == 0) & (Closeup), STOCK, IF((DALDARA == 21) & (A20 == 0) & (Closeup), STOCK, double.NaN)))))))))))))))))))))));
            AA1.Name = "AA1";
            // In every colouring pair the up-close branch uses a white brush and the down-close
            // branch a brush of its own colour, so a white body marks a close at or above the
            // previous one.
            AA1.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Identical to AA1 except for CloseDn, so within one mode this pair splits the same
            // bars by the direction of the close.
            AA2 = ((IF((DALDARA == 1) & (Total < REF(Total, 1)) & (CloseDn), STOCK, IF((DALDARA == 2) & (A1 == 0) & (CloseDn), STOCK, IF((DALDARA == 3) & (A2 == 0) & (CloseDn), STOCK, IF((DALDARA == 4) & (A3 == 0) & (CloseDn), STOCK, IF((DALDARA == 5) & (A4 == 0) & (CloseDn), STOCK, IF((DALDARA == 6) & (A5 == 0) & (CloseDn), STOCK, IF((DALDARA == 7) & (A6 == 0) & (CloseDn), STOCK, IF((DALDARA == 8) & (A7 == 0) & (CloseDn), STOCK, IF((DALDARA == 9) & (A8 == 0) & (CloseDn), STOCK, IF((DALDARA == 10) & (A9 == 0) & (CloseDn), STOCK, IF((DALDARA == 11) & (A10 == 0) & (CloseDn), STOCK, IF((DALDARA == 12) & (A11 == 0) & (CloseDn), STOCK, IF((DALDARA == 13) & (A12 == 0) & (CloseDn), STOCK, IF((DALDARA == 14) & (A13 == 0) & (CloseDn), STOCK, IF((DALDARA == 15) & (A14 == 0) & (CloseDn), STOCK, IF((DALDARA == 16) & (A15 == 0) & (CloseDn), STOCK, IF((DALDARA == 17) & (A16 == 0) & (CloseDn), STOCK, IF((DALDARA == 18) & (A17 == 0) & (CloseDn), STOCK, IF((DALDARA == 19) & (A18 == 0) & (CloseDn), STOCK, IF((DALDARA == 20) & (A19 == 0) & (CloseDn), STOCK, IF((DALDARA == 21) & (A20 == 0) & (CloseDn), STOCK, double.NaN)))))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs(@"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 take the complementary test, Total not falling or the chosen A at 1. So
            // in modes 1 to 21, once the previous bar's values exist, each bar lands in exactly
            // one of AA1 to AA4. Example: DALDARA 3, with the close above F2 and above the
            // previous close, lands in AA3.
            AA3 = ((IF((DALDARA == 1) & (Total >= REF(Total, 1)) & (Closeup), STOCK, IF((DALDARA == 2) & (A1 == 1) & (Closeup), STOCK, IF((DALDARA == 3) & (A2 == 1) & (Closeup), STOCK, IF((DALDARA == 4) & (A3 == 1) & (Closeup), STOCK, IF((DALDARA == 5) & (A4 == 1) & (Closeup), STOCK, IF((DALDARA == 6) & (A5 == 1) & (Closeup), STOCK, IF((DALDARA == 7) & (A6 == 1) & (Closeup), STOCK, IF((DALDARA == 8) & (A7 == 1) & (Closeup), STOCK, IF((DALDARA == 9) & (A8 == 1) & (Closeup), STOCK, IF((DALDARA == 10) & (A9 == 1) & (Closeup), STOCK, IF((DALDARA == 11) & (A10 == 1) & (Closeup), STOCK, IF((DALDARA == 12) & (A11 == 1) & (Closeup), STOCK, IF((DALDARA == 13) & (A12 == 1) & (Closeup), STOCK, IF((DALDARA == 14) & (A13 == 1) & (Closeup), STOCK, IF((DALDARA == 15) & (A14 == 1) & (Closeup), STOCK, IF((DALDARA == 16) & (A15 == 1) & (Closeup), STOCK, IF((DALDARA == 17) & (A16 == 1) & (Closeup), STOCK, IF((DALDARA == 18) & (A17 == 1) & (Closeup), STOCK, IF((DALDARA == 19) & (A18 == 1) & (Closeup), STOCK, IF((DALDARA == 20) & (A19 == 1) & (Closeup), STOCK, IF((DALDARA == 21) & (A20 == 1) & (Closeup), STOCK, double.NaN)))))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA4 = ((IF((DALDARA == 1) & (Total >= REF(Total, 1)) & (CloseDn), STOCK, IF((DALDARA == 2) & (A1 == 1) & (CloseDn), STOCK, IF((DALDARA == 3) & (A2 == 1) & (CloseDn), STOCK, IF((DALDARA == 4) & (A3 == 1) & (CloseDn), STOCK, IF((DALDARA == 5) & (A4 == 1) & (CloseDn), STOCK, IF((DALDARA == 6) & (A5 == 1) & (CloseDn), STOCK, IF((DALDARA == 7) & (A6 == 1) & (CloseDn), STOCK, IF((DALDARA == 8) & (A7 == 1) & (CloseDn), STOCK, IF((DALDARA == 9) & (A8 == 1) & (CloseDn), STOCK, IF((DALDARA == 10) & (A9 == 1) & (CloseDn), STOCK, IF((DALDARA == 11) & (A10 == 1) & (CloseDn), STOCK, IF((DALDARA == 12) & (A11 == 1) & (CloseDn), STOCK, IF((DALDARA == 13) & (A12 == 1) & (CloseDn), STOCK, IF((DALDARA == 14) & (A13 == 1) & (CloseDn), STOCK, IF((DALDARA == 15) & (A14 == 1) & (CloseDn), STOCK, IF((DALDARA == 16) & (A15 == 1) & (CloseDn), STOCK, IF((DALDARA == 17) & (A16 == 1) & (CloseDn), STOCK, IF((DALDARA == 18) & (A17 == 1) & (CloseDn), STOCK, IF((DALDARA == 19) & (A18 == 1) & (CloseDn), STOCK, IF((DALDARA == 20) & (A19 == 1) & (CloseDn), STOCK, IF((DALDARA == 21) & (A20 == 1) & (CloseDn), STOCK, double.NaN)))))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs(@"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 places the close against the band between today's and yesterday's short
            // average (PLmn..PLmx). Below the band is red, at or above PLmx is blue, and inside
            // (or on PLmn) is gold.
            AA5 = ((IF((DALDARA == 22) & (C < PLmn) & (Closeup), STOCK, double.NaN)));
            AA5.Name = "AA5";
            AA5.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA6 = ((IF((DALDARA == 22) & (C < PLmn) & (CloseDn), STOCK, double.NaN)));
            AA6.Name = "AA6";
            AA6.SetAttrs(@"width2,MONOSTOCK,BRUSHRed,COLORRed");
            AA7 = ((IF((DALDARA == 22) & (C >= PLmx) & (Closeup), STOCK, double.NaN)));
            AA7.Name = "AA7";
            AA7.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA8 = ((IF((DALDARA == 22) & (C >= PLmx) & (CloseDn), STOCK, double.NaN)));
            AA8.Name = "AA8";
            AA8.SetAttrs(@"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The upper bound is strict here, unlike the >= used in AA7 and
            // AA8.
            AA9 = ((IF((DALDARA == 22) & (C >= PLmn) & (C < PLmx) & (Closeup), STOCK, double.NaN)));
            AA9.Name = "AA9";
            AA9.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA10 = ((IF((DALDARA == 22) & (C >= PLmn) & (C < PLmx) & (CloseDn), STOCK, double.NaN)));
            AA10.Name = "AA10";
            AA10.SetAttrs(@"width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 repeats the mode 22 layout with MnTK and MxTK: a close below both Tenkan and
            // Kijun is red, at or above both is blue, and in between is gold.
            AA11 = ((IF((DALDARA == 23) & (C < MnTK) & (Closeup), STOCK, double.NaN)));
            AA11.Name = "AA11";
            AA11.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA12 = ((IF((DALDARA == 23) & (C < MnTK) & (CloseDn), STOCK, double.NaN)));
            AA12.Name = "AA12";
            AA12.SetAttrs(@"width2,MONOSTOCK,BRUSHRed,COLORRed");
            AA13 = ((IF((DALDARA == 23) & (C >= MxTK) & (Closeup), STOCK, double.NaN)));
            AA13.Name = "AA13";
            AA13.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA14 = ((IF((DALDARA == 23) & (C >= MxTK) & (CloseDn), STOCK, double.NaN)));
            AA14.Name = "AA14";
            AA14.SetAttrs(@"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Same strict upper bound as AA9: if Tenkan equals Kijun, the gold range is empty.
            AA15 = ((IF((DALDARA == 23) & (C >= MnTK) & (C < MxTK) & (Closeup), STOCK, double.NaN)));
            AA15.Name = "AA15";
            AA15.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA16 = ((IF((DALDARA == 23) & (C >= MnTK) & (C < MxTK) & (CloseDn), STOCK, double.NaN)));
            AA16.Name = "AA16";
            AA16.SetAttrs(@"width2,MONOSTOCK,BRUSHGold,COLORGold");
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
            // The list runs as the nine band lines, then the Tenkan, Kijun, Chikou and two Senkou
            // lines, the six fills, DD, DD1 and WD with their two fills, and finally AA1 to AA16.
            return new FormulaPackage(new[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, TKB, TKR, SAB, SAR, TBRK, TRRK, DD, DD1, WD, BD, BR, 
        				 AA1, AA2, AA3, AA4, 
        				 AA5, AA6, AA7, AA8, 
        				 AA9, AA10, AA11, AA12, 
        				 AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// Fixed display title for the formula.
        /// </summary>
        public override string LongName
        {
            get { return @"Clouds"; }
        }

        public override string Description
        {
            get { return @""; }
        }
    }
}
