/*
 * Builds a chart overlay from bar prices: a shifted typical-price average with inner and outer
 * deviation bands, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded regions, a
 * short pivot band, and sixteen bar-colouring series. The constructor registers seven parameters,
 * and Run reads the seven public fields, so they must hold the wanted settings when it runs. Run
 * composes whole-series expressions and returns the drawn ones in a single package. Bar colour is
 * chosen by DALDARA: twenty PZO series of periods 4 to 80 each cast an up or down vote, and one
 * vote, their total, the pivot band or the Tenkan/Kijun range decides which colour series holds
 * each bar.
 */
namespace VALLATRO.HK;


[JalveVel.Edge.UserCategoryAttribute("HK")]
public class DALDARA_HK_OB20_PZO_4_Thru_80_IC_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
{
    /// <summary>
    /// Window length, default 60, used both for the MID average of typical price and for the close
    /// deviation that sets all four band widths.
    /// </summary>
    public double BBN;
    /// <summary>
    /// Multiplier of the close deviation for the inner HL/LL pair; with MID 100 and deviation 2,
    /// the default 1 puts HL at 102 and LL at 98.
    /// </summary>
    public double P1;
    /// <summary>
    /// Multiplier for the outer HL2/LL2 pair; with the same MID 100 and deviation 2, the default 2
    /// gives 104 and 96.
    /// </summary>
    public double P2;
    /// <summary>
    /// Bar count for the Tenkan midpoint of highest high and lowest low; default 9.
    /// </summary>
    public double TENKANPERIOD;
    /// <summary>
    /// Serves four roles in Run: the Kijun window, the number of bars both Senkou lines are shifted
    /// by, half the SenkouB window, and the offset of Chikou, so changing it moves all of them
    /// together.
    /// </summary>
    public double KIJUNPERIOD;
    /// <summary>
    /// Only zero is tested: 0 makes Chikou NaN on every bar, and any other value plots the shifted
    /// close.
    /// </summary>
    public double CHIKOU_PLT;
    /// <summary>
    /// Compared in Run by exact equality against the whole numbers 1 to 23, so any other value
    /// colours no bar.
    /// </summary>
    public double DALDARA;

    /// <summary>
    /// Registers the seven parameters in the same order as the fields; each call passes a name,
    /// three numeric strings, an empty text and the Price type.
    /// </summary>
    public DALDARA_HK_OB20_PZO_4_Thru_80_IC_BB60_PL_Dots()
    {
        AddParam("BBN", "60", "10", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Price);
        AddParam("P1", "1", ".8", "3", "", JalveVel.Edge.Scripting.FormulaParamType.Price);
        AddParam("P2", "2", "1.8", "4", "", JalveVel.Edge.Scripting.FormulaParamType.Price);
        AddParam("TenkanPeriod", "9", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Price);
        AddParam("KijunPeriod", "26", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Price);
        AddParam("Chikou_Plt", "0", "0", "1", "", JalveVel.Edge.Scripting.FormulaParamType.Price);
        // DALDARA picks the colour rule: 1 is the Total trend, 2 to 21 a single PZO vote, 22 the pivot
        // band and 23 the Tenkan/Kijun range. 0 colours no bars.
        AddParam("DALDARA", "2", "0", "23", "", JalveVel.Edge.Scripting.FormulaParamType.Price);
    }

    /// <summary>
    /// Nothing here loops over bars: each operator, comparison and IF below combines entire series,
    /// and the result is the package built at the end from the series meant to be drawn.
    /// </summary>
    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        // The provider is stored before any price series below is referenced.
        DataProvider = DP;
        // Typical price (H+L+C)/3 averaged over BBN bars and shifted back one bar, so MID on a bar
        // uses only earlier bars; with BBN 60 it averages the 60 bars before it.
        JalveVel.Edge.Scripting.FormulaData MED = REF(MA((H + L + C) / 3.0, BBN), 1);
        MED.Name = "MID";
        MED.SetAttrs("Width3,ColorBlue");
        // The deviation term is not shifted, so it includes the current close while MED does not;
        // the same STDP(CLOSE, BBN) is recomputed for each of the four bands.
        JalveVel.Edge.Scripting.FormulaData HL = MED + P1 * STDP(CLOSE, BBN);
        HL.Name = "HL";
        HL.SetAttrs("Width2,ColorBlack");
        JalveVel.Edge.Scripting.FormulaData LL = MED - P1 * STDP(CLOSE, BBN);
        LL.Name = "LL";
        LL.SetAttrs("Width2,ColorBlack");
        JalveVel.Edge.Scripting.FormulaData HL2 = MED + P2 * STDP(CLOSE, BBN);
        HL2.Name = "HL2";
        HL2.SetAttrs("Width2,ColorBlack");
        JalveVel.Edge.Scripting.FormulaData LL2 = MED - P2 * STDP(CLOSE, BBN);
        LL2.Name = "LL2";
        LL2.SetAttrs("Width2,ColorBlack");
        SETTEXTVISIBLE(MED, false);
        SETTEXTVISIBLE(HL, false);
        SETTEXTVISIBLE(LL, false);
        SETTEXTVISIBLE(HL2, false);
        SETTEXTVISIBLE(LL2, false);
        // Midpoint of the highest high and lowest low over TENKANPERIOD bars; a 9-bar high of 110
        // and low of 100 give 105.
        JalveVel.Edge.Scripting.FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
        Tenkan.Name = "Tenkan";
        Tenkan.SetAttrs("ColorCyan");
        JalveVel.Edge.Scripting.FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
        Kijun.Name = "Kijun";
        Kijun.SetAttrs("ColorMagenta");
        // The negative offset reads in the opposite direction to REF(C, 1), KIJUNPERIOD bars away;
        // with CHIKOU_PLT 0 the whole series is NaN.
        JalveVel.Edge.Scripting.FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
        Chikou.Name = "Chikou";
        Chikou.SetAttrs("ColorBlack");
        // MnTK and MxTK are the lower and upper of Tenkan and Kijun; they bound the CF1 and CF2
        // shading and the three DALDARA 23 zones.
        JalveVel.Edge.Scripting.FormulaData MnTK = MIN(Tenkan, Kijun);
        MnTK.Name = "MnTK";
        JalveVel.Edge.Scripting.FormulaData MxTK = MAX(Tenkan, Kijun);
        MxTK.Name = "MxTK";
        JalveVel.Edge.Scripting.FormulaData BLTK = (Tenkan >= Kijun);
        BLTK.Name = "BLTK";
        JalveVel.Edge.Scripting.FormulaData BRTK = (Tenkan < Kijun);
        BRTK.Name = "BRTK";
        // Both Senkou lines take the value computed KIJUNPERIOD bars earlier; with 26, the cloud
        // drawn at bar 100 comes from bar 74.
        JalveVel.Edge.Scripting.FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
        SenkouA.Name = "SenkouA";
        SenkouA.SetAttrs("colorBlue");
        // SenkouB uses a window twice KIJUNPERIOD, 52 bars at the default, before the same shift.
        JalveVel.Edge.Scripting.FormulaData SenkouB = REF((HHV(H, KIJUNPERIOD * 2) + LLV(L, KIJUNPERIOD * 2)) / 2, KIJUNPERIOD);
        SenkouB.Name = "SenkouB";
        SenkouB.SetAttrs("Colorred");
        JalveVel.Edge.Scripting.FormulaData MnSAB = MIN(SenkouA, SenkouB);
        MnSAB.Name = "MnSAB";
        JalveVel.Edge.Scripting.FormulaData MxSAB = MAX(SenkouA, SenkouB);
        MxSAB.Name = "MxSAB";
        JalveVel.Edge.Scripting.FormulaData BLSAB = (SenkouA >= SenkouB);
        BLSAB.Name = "BLSAB";
        JalveVel.Edge.Scripting.FormulaData BRSAB = (SenkouA < SenkouB);
        BRSAB.Name = "BRSAB";
        // CF1 shades between the lower of Tenkan/Kijun and the cloud top only where both lines sit
        // above the whole cloud; CF2 is its mirror for both lines below the cloud's bottom.
        JalveVel.Edge.Scripting.FormulaData CF1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
        CF1.SetAttrs("Brush#307FFF00");
        JalveVel.Edge.Scripting.FormulaData CF2 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
        CF2.SetAttrs("Brush#30F4A460");
        // CF3 and CF4 shade the cloud with one brush or the other by which Senkou line is higher;
        // where they are equal neither condition holds and nothing is shaded, and CF5 and CF6 do
        // the same for Tenkan and Kijun.
        JalveVel.Edge.Scripting.FormulaData CF3 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
        CF3.SetAttrs("Brush#300000FF");
        JalveVel.Edge.Scripting.FormulaData CF4 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
        CF4.SetAttrs("Brush#30FF0000");
        JalveVel.Edge.Scripting.FormulaData CF5 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
        CF5.SetAttrs("Brush#3500FFFF");
        JalveVel.Edge.Scripting.FormulaData CF6 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
        CF6.SetAttrs("Brush#30FF00FF");
        SETTEXTVISIBLE(Tenkan, false);
        SETTEXTVISIBLE(Kijun, false);
        SETTEXTVISIBLE(Chikou, false);
        SETTEXTVISIBLE(SenkouA, false);
        SETTEXTVISIBLE(SenkouB, false);
        // Three-bar typical price average shifted one bar; DD1 is that value one bar further back,
        // and PLmx and PLmn bound the band between them that DALDARA 22 tests the close against.
        JalveVel.Edge.Scripting.FormulaData DD = REF(MA((H + L + C) / 3.0, 3), 1);
        DD.Name = "DD";
        DD.SetAttrs("Width2,ColorDarkGreen");
        JalveVel.Edge.Scripting.FormulaData DD1 = REF(DD, 1);
        DD1.Name = "DD1";
        DD1.SetAttrs("Width2,ColorDarkGreen");
        // WD is a 15-bar typical price average shifted one bar; it is drawn but feeds no other
        // series.
        JalveVel.Edge.Scripting.FormulaData WD = REF(MA((H + L + C) / 3.0, 15), 1);
        WD.Name = "WD";
        WD.SetAttrs("Width3,ColorRed");
        JalveVel.Edge.Scripting.FormulaData PLmx = MAX(DD, DD1);
        PLmx.Name = "PLmx";
        JalveVel.Edge.Scripting.FormulaData PLmn = MIN(DD, DD1);
        PLmn.Name = "PLmn";
        SETTEXTVISIBLE(DD, false);
        SETTEXTVISIBLE(DD1, false);
        SETTEXTVISIBLE(WD, false);
        // PL1 shades the DD/DD1 band where DD rose from the previous bar and PL2 where it fell;
        // equal values shade nothing.
        JalveVel.Edge.Scripting.FormulaData PL1 = FILLRGN((DD > DD1), DD, DD1);
        PL1.SetAttrs("Brush#5000FF00");
        JalveVel.Edge.Scripting.FormulaData PL2 = FILLRGN((DD < DD1), DD, DD1);
        PL2.SetAttrs("Brush#80008000");
        // R carries the close with a sign: positive after a higher close, negative after an equal
        // or lower one; closes 50 then 51 give 51, and a repeated 51 gives -51.
        JalveVel.Edge.Scripting.FormulaData R = IF(C > REF(C, 1), C, -C);
        R.Name = "R";
        // Each PZO divides an EMA of R by an EMA of C over the same period; for positive prices R
        // has the size of C, so the value lies between -100 and 100. The twenty periods step by 4
        // from 4 to 80.
        JalveVel.Edge.Scripting.FormulaData PZO1 = 100 * (EMA(R, 4) / EMA(C, 4));
        PZO1.Name = "PZO1";
        JalveVel.Edge.Scripting.FormulaData PZO2 = 100 * (EMA(R, 8) / EMA(C, 8));
        PZO2.Name = "PZO2";
        JalveVel.Edge.Scripting.FormulaData PZO3 = 100 * (EMA(R, 12) / EMA(C, 12));
        PZO3.Name = "PZO3";
        JalveVel.Edge.Scripting.FormulaData PZO4 = 100 * (EMA(R, 16) / EMA(C, 16));
        PZO4.Name = "PZO4";
        JalveVel.Edge.Scripting.FormulaData PZO5 = 100 * (EMA(R, 20) / EMA(C, 20));
        PZO5.Name = "PZO5";
        JalveVel.Edge.Scripting.FormulaData PZO6 = 100 * (EMA(R, 24) / EMA(C, 24));
        PZO6.Name = "PZO6";
        JalveVel.Edge.Scripting.FormulaData PZO7 = 100 * (EMA(R, 28) / EMA(C, 28));
        PZO7.Name = "PZO7";
        JalveVel.Edge.Scripting.FormulaData PZO8 = 100 * (EMA(R, 32) / EMA(C, 32));
        PZO8.Name = "PZO8";
        JalveVel.Edge.Scripting.FormulaData PZO9 = 100 * (EMA(R, 36) / EMA(C, 36));
        PZO9.Name = "PZO9";
        JalveVel.Edge.Scripting.FormulaData PZO10 = 100 * (EMA(R, 40) / EMA(C, 40));
        PZO10.Name = "PZO10";
        JalveVel.Edge.Scripting.FormulaData PZO11 = 100 * (EMA(R, 44) / EMA(C, 44));
        PZO11.Name = "PZO11";
        JalveVel.Edge.Scripting.FormulaData PZO12 = 100 * (EMA(R, 48) / EMA(C, 48));
        PZO12.Name = "PZO12";
        JalveVel.Edge.Scripting.FormulaData PZO13 = 100 * (EMA(R, 52) / EMA(C, 52));
        PZO13.Name = "PZO13";
        JalveVel.Edge.Scripting.FormulaData PZO14 = 100 * (EMA(R, 56) / EMA(C, 56));
        PZO14.Name = "PZO14";
        JalveVel.Edge.Scripting.FormulaData PZO15 = 100 * (EMA(R, 60) / EMA(C, 60));
        PZO15.Name = "PZO15";
        JalveVel.Edge.Scripting.FormulaData PZO16 = 100 * (EMA(R, 64) / EMA(C, 64));
        PZO16.Name = "PZO16";
        JalveVel.Edge.Scripting.FormulaData PZO17 = 100 * (EMA(R, 68) / EMA(C, 68));
        PZO17.Name = "PZO17";
        JalveVel.Edge.Scripting.FormulaData PZO18 = 100 * (EMA(R, 72) / EMA(C, 72));
        PZO18.Name = "PZO18";
        JalveVel.Edge.Scripting.FormulaData PZO19 = 100 * (EMA(R, 76) / EMA(C, 76));
        PZO19.Name = "PZO19";
        JalveVel.Edge.Scripting.FormulaData PZO20 = 100 * (EMA(R, 80) / EMA(C, 80));
        PZO20.Name = "PZO20";
        // Each vote is 1 where its PZO is zero or above and 0 where negative, so Total counts the
        // non-negative PZOs from 0 to 20; 13 of 20 at or above zero gives 13.
        JalveVel.Edge.Scripting.FormulaData A1 = IF(PZO1 >= 0, 1, 0);
        A1.Name = "A1";
        JalveVel.Edge.Scripting.FormulaData A2 = IF(PZO2 >= 0, 1, 0);
        A2.Name = "A2";
        JalveVel.Edge.Scripting.FormulaData A3 = IF(PZO3 >= 0, 1, 0);
        A3.Name = "A3";
        JalveVel.Edge.Scripting.FormulaData A4 = IF(PZO4 >= 0, 1, 0);
        A4.Name = "A4";
        JalveVel.Edge.Scripting.FormulaData A5 = IF(PZO5 >= 0, 1, 0);
        A5.Name = "A5";
        JalveVel.Edge.Scripting.FormulaData A6 = IF(PZO6 >= 0, 1, 0);
        A6.Name = "A6";
        JalveVel.Edge.Scripting.FormulaData A7 = IF(PZO7 >= 0, 1, 0);
        A7.Name = "A7";
        JalveVel.Edge.Scripting.FormulaData A8 = IF(PZO8 >= 0, 1, 0);
        A8.Name = "A8";
        JalveVel.Edge.Scripting.FormulaData A9 = IF(PZO9 >= 0, 1, 0);
        A9.Name = "A9";
        JalveVel.Edge.Scripting.FormulaData A10 = IF(PZO10 >= 0, 1, 0);
        A10.Name = "A10";
        JalveVel.Edge.Scripting.FormulaData A11 = IF(PZO11 >= 0, 1, 0);
        A11.Name = "A11";
        JalveVel.Edge.Scripting.FormulaData A12 = IF(PZO12 >= 0, 1, 0);
        A12.Name = "A12";
        JalveVel.Edge.Scripting.FormulaData A13 = IF(PZO13 >= 0, 1, 0);
        A13.Name = "A13";
        JalveVel.Edge.Scripting.FormulaData A14 = IF(PZO14 >= 0, 1, 0);
        A14.Name = "A14";
        JalveVel.Edge.Scripting.FormulaData A15 = IF(PZO15 >= 0, 1, 0);
        A15.Name = "A15";
        JalveVel.Edge.Scripting.FormulaData A16 = IF(PZO16 >= 0, 1, 0);
        A16.Name = "A16";
        JalveVel.Edge.Scripting.FormulaData A17 = IF(PZO17 >= 0, 1, 0);
        A17.Name = "A17";
        JalveVel.Edge.Scripting.FormulaData A18 = IF(PZO18 >= 0, 1, 0);
        A18.Name = "A18";
        JalveVel.Edge.Scripting.FormulaData A19 = IF(PZO19 >= 0, 1, 0);
        A19.Name = "A19";
        JalveVel.Edge.Scripting.FormulaData A20 = IF(PZO20 >= 0, 1, 0);
        A20.Name = "A20";
        // Total feeds DALDARA 1, which compares it with one bar back. TotalA is drawn by nothing,
        // since it is left out of the returned package.
        JalveVel.Edge.Scripting.FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
        Total.Name = "Total";
        Total.SetAttrs("Width3,ColorBlack");
        JalveVel.Edge.Scripting.FormulaData TotalA = MA(Total, 5);
        TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width3,ColorRed");
        // A flat close counts as Closeup here, although R above treats it as a down close.
        JalveVel.Edge.Scripting.FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
        Closeup.Name = "Closeup";
        JalveVel.Edge.Scripting.FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
        CloseDn.Name = "CloseDn";
        // DALDARA 2 to 21 each read one vote A(DALDARA-1), so DALDARA 2 uses the 4-period PZO and DALDARA 21 the
        // 80-period one; DALDARA 1 instead compares Total with the previous bar. Any DALDARA outside 1 to
        // 21 leaves AA1 to AA4 NaN on every bar.
        JalveVel.Edge.Scripting.FormulaData AA1 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 0) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 0) & Closeup, STOCK, IF((DALDARA == 4) & (A3 == 0) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 0) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 0) & Closeup, STOCK, IF((DALDARA == 7) & (A6 == 0) & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 0) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 0) & Closeup, STOCK, IF((DALDARA == 10) & (A9 == 0) & Closeup, STOCK, IF((DALDARA == 11) & (A10 == 0) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 0) & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 0) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 0) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 0) & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 0) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 0) & Closeup, STOCK, IF((DALDARA == 18) & (A17 == 0) & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 0) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 0) & Closeup, STOCK, IF((DALDARA == 21) & (A20 == 0) & Closeup, STOCK, double.NaN)))))))))))))))))))));
        AA1.Name = "AA1";
        // AA1 and AA3 take a white brush for up closes while AA2 and AA4 are filled with their own
        // colour for down closes; dark red marks the down vote and blue the up vote.
        AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        // Same DALDARA ladder as AA1 with CloseDn in place of Closeup; the two series never both hold
        // a bar because Closeup and CloseDn are exact complements.
        JalveVel.Edge.Scripting.FormulaData AA2 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 0) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 0) & CloseDn, STOCK, IF((DALDARA == 4) & (A3 == 0) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 0) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 0) & CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 0) & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 0) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 0) & CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 0) & CloseDn, STOCK, IF((DALDARA == 11) & (A10 == 0) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 0) & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 0) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 0) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 0) & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 0) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 0) & CloseDn, STOCK, IF((DALDARA == 18) & (A17 == 0) & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 0) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 0) & CloseDn, STOCK, IF((DALDARA == 21) & (A20 == 0) & CloseDn, STOCK, double.NaN)))))))))))))))))))));
        AA2.Name = "AA2";
        AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

        // Mirror of AA1 with the vote flipped: A(n) == 1 or Total not falling. For any one DALDARA
        // value AA1 to AA4 together cover each bar at most once, so bars never get two colours.
        JalveVel.Edge.Scripting.FormulaData AA3 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 1) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 1) & Closeup, STOCK, IF((DALDARA == 4) & (A3 == 1) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 1) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 1) & Closeup, STOCK, IF((DALDARA == 7) & (A6 == 1) & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 1) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 1) & Closeup, STOCK, IF((DALDARA == 10) & (A9 == 1) & Closeup, STOCK, IF((DALDARA == 11) & (A10 == 1) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 1) & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 1) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 1) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 1) & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 1) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 1) & Closeup, STOCK, IF((DALDARA == 18) & (A17 == 1) & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 1) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 1) & Closeup, STOCK, IF((DALDARA == 21) & (A20 == 1) & Closeup, STOCK, double.NaN)))))))))))))))))))));
        AA3.Name = "AA3";
        AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        JalveVel.Edge.Scripting.FormulaData AA4 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 1) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 1) & CloseDn, STOCK, IF((DALDARA == 4) & (A3 == 1) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 1) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 1) & CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 1) & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 1) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 1) & CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 1) & CloseDn, STOCK, IF((DALDARA == 11) & (A10 == 1) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 1) & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 1) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 1) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 1) & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 1) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 1) & CloseDn, STOCK, IF((DALDARA == 18) & (A17 == 1) & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 1) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 1) & CloseDn, STOCK, IF((DALDARA == 21) & (A20 == 1) & CloseDn, STOCK, double.NaN)))))))))))))))))))));
        AA4.Name = "AA4";
        AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

        // DALDARA 22 colours by where the close sits against the pivot band. A close exactly on PLmn,
        // below PLmx, is gold.
        JalveVel.Edge.Scripting.FormulaData AA5 = IF((DALDARA == 22) & (CLOSE < PLmn) & Closeup, STOCK, double.NaN);
        AA5.Name = "AA5";
        AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        JalveVel.Edge.Scripting.FormulaData AA6 = IF((DALDARA == 22) & (CLOSE < PLmn) & CloseDn, STOCK, double.NaN);
        AA6.Name = "AA6";
        AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        JalveVel.Edge.Scripting.FormulaData AA7 = IF((DALDARA == 22) & (CLOSE >= PLmx) & Closeup, STOCK, double.NaN);
        AA7.Name = "AA7";
        AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        JalveVel.Edge.Scripting.FormulaData AA8 = IF((DALDARA == 22) & (CLOSE >= PLmx) & CloseDn, STOCK, double.NaN);
        AA8.Name = "AA8";
        AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        JalveVel.Edge.Scripting.FormulaData AA9 = IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup, STOCK, double.NaN);
        AA9.Name = "AA9";
        AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        JalveVel.Edge.Scripting.FormulaData AA10 = IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn, STOCK, double.NaN);
        AA10.Name = "AA10";
        AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        // DALDARA 23 uses the Tenkan/Kijun range the same way; a close exactly on MnTK, below MxTK, is
        // gold. When Tenkan equals Kijun, MnTK equals MxTK, so only the below and at-or-above cases
        // can fire.
        JalveVel.Edge.Scripting.FormulaData AA11 = IF((DALDARA == 23) & (CLOSE < MnTK) & Closeup, STOCK, double.NaN);
        AA11.Name = "AA11";
        AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        JalveVel.Edge.Scripting.FormulaData AA12 = IF((DALDARA == 23) & (CLOSE < MnTK) & CloseDn, STOCK, double.NaN);
        AA12.Name = "AA12";
        AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        JalveVel.Edge.Scripting.FormulaData AA13 = IF((DALDARA == 23) & (CLOSE >= MxTK) & Closeup, STOCK, double.NaN);
        AA13.Name = "AA13";
        AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        JalveVel.Edge.Scripting.FormulaData AA14 = IF((DALDARA == 23) & (CLOSE >= MxTK) & CloseDn, STOCK, double.NaN);
        AA14.Name = "AA14";
        AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        JalveVel.Edge.Scripting.FormulaData AA15 = IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup, STOCK, double.NaN);
        AA15.Name = "AA15";
        AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        JalveVel.Edge.Scripting.FormulaData AA16 = IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn, STOCK, double.NaN);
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

        // The PZO series, votes, Total, Closeup, CloseDn and the min/max helpers shape the colour
        // series but are not returned themselves.
        return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{MED, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, CF1, CF2, CF3, CF4, CF5, CF6, DD, DD1, WD, PL1, PL2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
    }

    /// <summary>
    /// Returns the fixed text Clouds whatever the parameters are.
    /// </summary>
    public override string LongName => "Clouds";

    public override string Description => "";
}
