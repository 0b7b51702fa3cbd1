/*
 * Builds a chart overlay from one bar series: a Bollinger-style band around a lagged typical-price
 * average, Ichimoku lines with shaded clouds, a short DD/DD1 band, and bar colouring driven by
 * comparisons between Butterworth filters. Run reads the parameter fields and derives every series
 * from the provider's open, high, low and close. It returns the finished series together in one
 * FormulaPackage. The twenty 0/1 flags and their sum Total only serve to choose which AA series
 * draws each bar. DALDARA picks the colouring mode, so for any one value only the AA series
 * belonging to that mode can be non-NaN.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK;

/// <summary>
/// Indicator class. The constructor registers its parameters, and Run builds every series from
/// scratch on each call, using the parameter fields and the provider it is given.
/// </summary>
[JalveVel.Edge.UserCategory("HK")]
public class DALDARA_HK_OB20_BMA_Divide_BMA_X4_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
{
    /// <summary>
    /// Window length in bars for the MID average and for the standard deviation that sets both band
    /// widths.
    /// </summary>
    public double BBN;
    /// <summary>
    /// Standard-deviation multiplier for the inner band HL/LL.
    /// </summary>
    public double P1;
    /// <summary>
    /// Multiplier for the outer band HL2/LL2. With the defaults 1 and 2, the outer band sits twice
    /// as far from MID as the inner one.
    /// </summary>
    public double P2;
    /// <summary>
    /// Lookback for Tenkan's highest-high/lowest-low midpoint.
    /// </summary>
    public double TENKANPERIOD;
    /// <summary>
    /// Lookback for Kijun. The same value sets the shift of SenkouA, SenkouB and Chikou, and it is
    /// half of SenkouB's window.
    /// </summary>
    public double KIJUNPERIOD;
    /// <summary>
    /// Zero makes Chikou NaN so it is not plotted; any other value plots it.
    /// </summary>
    public double CHIKOU_PLT;
    /// <summary>
    /// Colouring mode read by every AA series.
    /// </summary>
    public double DALDARA;

    public DALDARA_HK_OB20_BMA_Divide_BMA_X4_5_Thru_100_IC_BB60_PL_Dots()
    {
        // Each parameter gives a default, a minimum and a maximum. DALDARA allows 0 to 23; only 1 to
        // 23 select a colouring mode.
        AddParam("BBN", "60", "10", "100", "");
        AddParam("P1", "1", ".8", "3", "");
        AddParam("P2", "2", "1.8", "4", "");
        AddParam("TenkanPeriod", "9", "0", "100", "");
        AddParam("KijunPeriod", "26", "0", "100", "");
        AddParam("Chikou_Plt", "0", "0", "1", "");
        AddParam("DALDARA", "2", "0", "23", "");
    }
    /// <summary>
    /// Builds the series in dependency order: bands, Ichimoku lines, DD band, filters and flags,
    /// then the AA series that consume them. Each FormulaData is a whole series, so the IF, MIN,
    /// MAX and comparisons below combine values bar by bar.
    /// </summary>
    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        // Assigned first so that H, L, C, OPEN and CLOSE used below come from the provider passed
        // to this call.
        DataProvider = DP;
        // Average of typical price (H+L+C)/3 over BBN bars, lagged one bar. Only this centre is
        // lagged; the STDP terms added next use the current window of closes.
        FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
        MID.Name = "MID";
        MID.SetAttrs("Width3,ColorBlue");
        // Example: MID 100, STDP 2 and P1 1 give HL 102 and LL 98.
        FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
        HL.Name = "HL";
        HL.SetAttrs("Width2,ColorBlack");
        FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
        LL.Name = "LL";
        LL.SetAttrs("Width2,ColorBlack");
        // With P2 2 the same bar gives HL2 104 and LL2 96.
        FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
        HL2.Name = "HL2";
        HL2.SetAttrs("Width2,ColorBlack");
        FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
        LL2.Name = "LL2";
        LL2.SetAttrs("Width2,ColorBlack");

        // Turns off the value text for the five band series.
        SETTEXTVISIBLE(MID, false); SETTEXTVISIBLE(HL, false); SETTEXTVISIBLE(LL, false); SETTEXTVISIBLE(HL2, false); SETTEXTVISIBLE(LL2, false);
        // Midpoint of the highest high and lowest low over TENKANPERIOD; a high of 110 and a low
        // of 90 give 100.
        FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
        Tenkan.Name = "Tenkan";
        Tenkan.SetAttrs("ColorCyan");

        FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
        Kijun.Name = "Kijun";
        Kijun.SetAttrs("ColorMagenta");

        // The negative REF offset reads KIJUNPERIOD bars the other way from REF(x, 1), so each bar
        // shows the close from that many bars later.
        FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
        Chikou.Name = "Chikou";
        Chikou.SetAttrs("ColorBlack");

        // MnTK and MxTK are the lower and upper of Tenkan and Kijun. They bound the first two
        // cloud fills and the gold zone of mode 23.
        FormulaData MnTK = MIN(Tenkan, Kijun);
        MnTK.Name = "MnTK";
        FormulaData MxTK = MAX(Tenkan, Kijun);
        MxTK.Name = "MxTK";
        FormulaData BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
        FormulaData BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";

        // Average of Tenkan and Kijun, moved KIJUNPERIOD bars by REF.
        FormulaData SenkouA = (REF((Tenkan + Kijun) / 2, KIJUNPERIOD));
        SenkouA.Name = "SenkouA";
        SenkouA.SetAttrs("colorBlue");

        // Midpoint of the high/low range over twice KIJUNPERIOD (52 bars at the default 26), then
        // moved by the same shift as SenkouA.
        FormulaData SenkouB = (REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD));
        SenkouB.Name = "SenkouB";
        SenkouB.SetAttrs("Colorred");

        // Lower and upper of the two Senkou lines, used only by the first two fills.
        FormulaData MnSAB = MIN(SenkouA, SenkouB);
        MnSAB.Name = "MnSAB";
        FormulaData MxSAB = MAX(SenkouA, SenkouB);
        MxSAB.Name = "MxSAB";
        FormulaData BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
        FormulaData BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";

        // Fills the gap between the lower Tenkan/Kijun line and the upper Senkou line when both
        // Tenkan and Kijun sit above the whole Senkou cloud. A2 is the mirror case, with both
        // lines below the cloud.
        FormulaData CloudColorA1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
        CloudColorA1.SetAttrs("Brush#307FFF00");
        FormulaData CloudColorA2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
        CloudColorA2.SetAttrs("Brush#30F4A460");
        // A3 and A4 shade the Senkou cloud according to which line is higher. On bars where
        // SenkouA equals SenkouB neither condition holds, so nothing is filled.
        FormulaData CloudColorA3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
        CloudColorA3.SetAttrs("Brush#300000FF");
        FormulaData CloudColorA4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
        CloudColorA4.SetAttrs("Brush#30FF0000");
        // A5 and A6 shade between Tenkan and Kijun in the same way, and equal values again leave
        // that bar unfilled.
        FormulaData CloudColorA5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
        CloudColorA5.SetAttrs("Brush#3500FFFF");
        FormulaData CloudColorA6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
        CloudColorA6.SetAttrs("Brush#30FF00FF");

        SETTEXTVISIBLE(Tenkan, false); SETTEXTVISIBLE(Kijun, false); SETTEXTVISIBLE(Chikou, false);
        SETTEXTVISIBLE(SenkouA, false); SETTEXTVISIBLE(SenkouB, false);

        // Three-bar average of typical price, lagged one bar. DD1 lags it one bar more, so DD and
        // DD1 are consecutive values of the same average.
        FormulaData DD = REF(MA((H + L + C) / 3, (3)), 1);
        DD.Name = "DD";
        DD.SetAttrs("Width2,ColorDarkGreen");
        FormulaData DD1 = REF(DD, 1);
        DD1.Name = "DD1";
        DD1.SetAttrs("Width2,ColorDarkGreen");
        // Same construction over 15 bars. WD is plotted, but no condition below reads it.
        FormulaData WD = REF(MA((H + L + C) / 3, (15)), 1);
        WD.Name = "WD";
        WD.SetAttrs("Width3,ColorRed");
        // Upper and lower of DD and DD1; this band is what mode 22 tests the close against.
        FormulaData PLmx = MAX(DD, DD1);
        PLmx.Name = "PLmx";
        FormulaData PLmn = MIN(DD, DD1);
        PLmn.Name = "PLmn";

        SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);

        // Shades between DD and DD1 according to whether the short average rose or fell from one
        // bar to the next.
        FormulaData DDColor1 = FILLRGN(DD > DD1, DD, DD1);
        DDColor1.SetAttrs("Brush#5000FF00");
        FormulaData DDColor2 = FILLRGN(DD < DD1, DD, DD1);
        DDColor2.SetAttrs("Brush#80008000");

        // Thirty-five 2-pole Butterworth filters of the open/close midpoint. Periods run from 5 to
        // 100 in steps of 5 (B1-B20), then from 120 to 400 in steps of 20 (B21-B35).
        FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (5));
        B1.Name = "B1";
        FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (10));
        B2.Name = "B2";
        FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (15));
        B3.Name = "B3";
        FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (20));
        B4.Name = "B4";
        FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (25));
        B5.Name = "B5";
        FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (30));
        B6.Name = "B6";
        FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (35));
        B7.Name = "B7";
        FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (40));
        B8.Name = "B8";
        FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (45));
        B9.Name = "B9";
        FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (50));
        B10.Name = "B10";
        FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (55));
        B11.Name = "B11";
        FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (60));
        B12.Name = "B12";
        FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (65));
        B13.Name = "B13";
        FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (70));
        B14.Name = "B14";
        FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (75));
        B15.Name = "B15";
        FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (80));
        B16.Name = "B16";
        FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (85));
        B17.Name = "B17";
        FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (90));
        B18.Name = "B18";
        FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (95));
        B19.Name = "B19";
        FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (100));
        B20.Name = "B20";
        FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (120));
        B21.Name = "B21";
        FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (140));
        B22.Name = "B22";
        FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (160));
        B23.Name = "B23";
        FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (180));
        B24.Name = "B24";
        FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (200));
        B25.Name = "B25";
        FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (220));
        B26.Name = "B26";
        FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (240));
        B27.Name = "B27";
        FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (260));
        B28.Name = "B28";
        FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (280));
        B29.Name = "B29";
        FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (300));
        B30.Name = "B30";
        FormulaData B31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (320));
        B31.Name = "B31";
        FormulaData B32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (340));
        B32.Name = "B32";
        FormulaData B33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (360));
        B33.Name = "B33";
        FormulaData B34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (380));
        B34.Name = "B34";
        FormulaData B35 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, (400));
        B35.Name = "B35";
        // Each flag is 1 when a filter lies strictly above the filter with four times its period,
        // and 0 otherwise. A1 compares periods 5 and 20, A5 compares 25 and 100, A6 compares 30
        // and 120, and A20 compares 100 and 400. Equal values give 0.
        FormulaData A1 = IF((B1 - B4 > 0), 1.0, 0);
        A1.Name = "A1";
        FormulaData A2 = IF((B2 - B8 > 0), 1.0, 0);
        A2.Name = "A2";
        FormulaData A3 = IF((B3 - B12 > 0), 1.0, 0);
        A3.Name = "A3";
        FormulaData A4 = IF((B4 - B16 > 0), 1.0, 0);
        A4.Name = "A4";
        FormulaData A5 = IF((B5 - B20 > 0), 1.0, 0);
        A5.Name = "A5";
        FormulaData A6 = IF((B6 - B21 > 0), 1.0, 0);
        A6.Name = "A6";
        FormulaData A7 = IF((B7 - B22 > 0), 1.0, 0);
        A7.Name = "A7";
        FormulaData A8 = IF((B8 - B23 > 0), 1.0, 0);
        A8.Name = "A8";
        FormulaData A9 = IF((B9 - B24 > 0), 1.0, 0);
        A9.Name = "A9";
        FormulaData A10 = IF((B10 - B25 > 0), 1.0, 0);
        A10.Name = "A10";
        FormulaData A11 = IF((B11 - B26 > 0), 1.0, 0);
        A11.Name = "A11";
        FormulaData A12 = IF((B12 - B27 > 0), 1.0, 0);
        A12.Name = "A12";
        FormulaData A13 = IF((B13 - B28 > 0), 1.0, 0);
        A13.Name = "A13";
        FormulaData A14 = IF((B14 - B29 > 0), 1.0, 0);
        A14.Name = "A14";
        FormulaData A15 = IF((B15 - B30 > 0), 1.0, 0);
        A15.Name = "A15";
        FormulaData A16 = IF((B16 - B31 > 0), 1.0, 0);
        A16.Name = "A16";
        FormulaData A17 = IF((B17 - B32 > 0), 1.0, 0);
        A17.Name = "A17";
        FormulaData A18 = IF((B18 - B33 > 0), 1.0, 0);
        A18.Name = "A18";
        FormulaData A19 = IF((B19 - B34 > 0), 1.0, 0);
        A19.Name = "A19";
        FormulaData A20 = IF((B20 - B35 > 0), 1.0, 0);
        A20.Name = "A20";
        // Number of set flags, from 0 to 20. For example, 12 means twelve of the shorter filters
        // lie above their longer partners.
        FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
        Total.Name = "Total";
        Total.SetAttrs("Width3,ColorBlack");
        // An unchanged close counts as up, so a bar whose close equals the previous close falls
        // under Closeup.
        FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
        Closeup.Name = "Closeup";
        FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
        CloseDn.Name = "CloseDn";
        // Bar-colour modes 1-21 share four nested IF chains keyed on DALDARA; a bar gets drawn by at
        // most one of AA1-AA4 because each pair splits on Closeup versus CloseDn and on the
        // falling versus rising test. Mode 1 compares Total with its previous bar, while mode N
        // from 2 to 21 reads the flag A(N-1), so DALDARA 2 uses A1 and DALDARA 21 uses A20. Any DALDARA value
        // with no branch, including 0, yields NaN and leaves the bar uncoloured here.
        FormulaData AA1 = IF((DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 0 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 0 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 0 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 0 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
        AA1.Name = "AA1";
        // Up-close bars in the falling state are drawn with a white brush and dark red colour; AA2
        // uses a dark red brush for the down-close case.
        AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        // Mode 1 example: Total falls from 14 to 12. A lower close places the bar here, while the
        // same drop with a higher close places it in AA1.
        FormulaData AA2 = IF((DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 0 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 0 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 0 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 0 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
        AA2.Name = "AA2";
        AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        // Example for DALDARA 5: A4 is 1 when the 20-period filter is above the 80-period one. An
        // up close then draws in AA3 and a down close in AA4.
        FormulaData AA3 = IF((DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 1 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 1 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
        AA3.Name = "AA3";
        AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        FormulaData AA4 = IF((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 1 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 1 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
        AA4.Name = "AA4";
        // Rising-state bars use blue, with a white brush for up closes and a blue brush for down
        // closes.
        AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // Mode 22 colours bars against the band between DD and DD1. A close exactly on PLmn, below
        // PLmx, is gold.
        FormulaData AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, double.NaN);
        AA5.Name = "AA5";
        AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        FormulaData AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
        AA6.Name = "AA6";
        AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        // Closes at or above PLmx are blue. When DD equals DD1, PLmn equals PLmx, the gold test
        // cannot hold, and a close on that value is blue.
        FormulaData AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
        AA7.Name = "AA7";
        AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        FormulaData AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
        AA8.Name = "AA8";
        AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // Example: with DD 101 and DD1 99, a close of 100 is gold, 98.5 is red and 101 is blue.
        FormulaData AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
        AA9.Name = "AA9";
        AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        FormulaData AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
        AA10.Name = "AA10";
        AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        // Mode 23 uses the same three-zone scheme against the Tenkan/Kijun band, and a close
        // exactly on MnTK, below MxTK, is gold.
        FormulaData AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, double.NaN);
        AA11.Name = "AA11";
        AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        FormulaData AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
        AA12.Name = "AA12";
        AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        // Example: with Tenkan 105 and Kijun 100, a close of 100 is gold, 99 is red and 105 is
        // blue.
        FormulaData AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
        AA13.Name = "AA13";
        AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        FormulaData AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
        AA14.Name = "AA14";
        AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        FormulaData AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
        AA15.Name = "AA15";
        AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        FormulaData AA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
        AA16.Name = "AA16";
        AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

        // Turns off value text for all sixteen colouring series.
        SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false); SETTEXTVISIBLE(AA5, false);
        SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false);
        SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false); SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false);
        SETTEXTVISIBLE(AA16, false);

        // The package holds 37 series in this order: bands, Ichimoku lines and fills, DD lines and
        // fills, then AA1-AA16. The B filters, the A flags and Total are intermediates and are not
        // in the list.
        return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB,
          CloudColorA1, CloudColorA2, CloudColorA3, CloudColorA4, CloudColorA5, CloudColorA6, DD, DD1, WD, DDColor1, DDColor2,
          AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
    }
    /// <summary>
    /// Fixed display name of the indicator.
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
            // Description is empty.
            return "";
        }
    }
}
