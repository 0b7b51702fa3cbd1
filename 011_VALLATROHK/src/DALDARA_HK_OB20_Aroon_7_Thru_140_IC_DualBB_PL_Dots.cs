/*
 * Builds a chart overlay and bar colouring from the price series: two typical-price bands with
 * their shaded overlaps, Tenkan/Kijun/Senkou lines with cloud fills, and short typical-price
 * averages with slope fills. Run reads everything through the data provider it is handed, derives
 * every series from H, L, C and twenty Aroon lookups, and returns one package. The DALDARA
 * parameter then picks which rule decides the colour of each bar: the Aroon votes, the pair of
 * short averages, or the Tenkan/Kijun pair. Each colour is a separate series that carries the bar
 * only where its rule holds and NaN elsewhere.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{    
    /// <summary>
    /// The category string groups this formula with the other HK formulas in the host's list.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Aroon_7_Thru_140_IC_DualBB_PL_Dots: FormulaBase 
    {
    
         /// <summary>
         /// Period for the slower band pair: MID2, HL2/LL2 and HL22/LL22 all average and measure
         /// spread over this many bars.
         /// </summary>
         public  double  BBN2;
         /// <summary>
         /// Width multiplier for the inner slow band HL2/LL2, applied to the STDP of the close over
         /// BBN2.
         /// </summary>
         public  double  PZ1;
         /// <summary>
         /// Width multiplier shared by the fast band HL1/LL1 and the outer slow band HL22/LL22.
         /// Because both use it, the BZA/BZB fills compare bands of equal multiplier and differ
         /// only in period.
         /// </summary>
         public  double  PZ2;
         /// <summary>
         /// Lookback for the Tenkan midpoint of HHV and LLV, and so for mode 23 through MnTK/MxTK.
         /// </summary>
         public  double  TENKANPERIOD;
         /// <summary>
         /// Lookback for Kijun. It is also the REF shift of SenkouA, SenkouB and CHIKOU, and half
         /// the lookback of SenkouB.
         /// </summary>
         public  double  KIJUNPERIOD;
         /// <summary>
         /// Gate for CHIKOU: 0 makes that series all NaN, and any other value plots the shifted
         /// close.
         /// </summary>
         public  double  CHIKOU_PLT;
         /// <summary>
         /// Selected colouring mode, read in every AA series. Only the equality tests there give it
         /// meaning, so a value outside 0 to 23 or a non-integer colours nothing.
         /// </summary>
         public  double  DALDARA;
         /// <summary>
         /// Period for the faster band pair MID1/HL1/LL1.
         /// </summary>
         public  double  BBN1;
         
         /// <summary>
         /// Registers the eight user parameters. Each call gives three numeric strings after the
         /// name, and in every call the first value lies between the other two.
         /// </summary>
         public DALDARA_HK_OB20_Aroon_7_Thru_140_IC_DualBB_PL_Dots()
    {
        this.AddParam("BBN2", "60", "10", "100", "", FormulaParamType.FPT_NONE);
        this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.FPT_NONE);
        this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.FPT_NONE);
        this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.FPT_NONE);
        this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.FPT_NONE);
        this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.FPT_NONE);
        // DALDARA picks the colouring mode. 1 to 21 use the Aroon votes, 22 uses the pivot averages
        // and 23 uses Tenkan/Kijun. A value of 0 paints no bars.
        this.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.FPT_NONE);
        this.AddParam("BBN1", "20", "10", "100", "", FormulaParamType.FPT_NONE);
    
    }
    
    
    
    
    
    /// <summary>
    /// Computes every series on each call from the provider passed in, with no state carried
    /// between calls except the provider reference. Each intermediate series feeds later
    /// conditions, so the statements depend on their order.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
        // The provider is stored before any H, L, C or FML read below, since those price series
        // come through this object.
        this.DataProvider = DP;
        // Typical price (H+L+C)/3 averaged over BBN1 bars and shifted back one bar, so bar t uses
        // data up to t-1. Example: H=12, L=8, C=10 gives a typical price of 10.
        FormulaData MID1 = FormulaBase.REF(FormulaBase.MA(((this.H + this.L) + this.C) / 3d, BBN1), 1d); MID1.Name = "MID1"; MID1.SetAttrs("Width3,ColorBrown");
        // Upper fast band: MID1 plus PZ2 times STDP of the close over BBN1. Example: MID1=100,
        // STDP=3, PZ2=2 gives HL1=106, and the next line gives LL1=94. The STDP term is not
        // shifted, unlike MID1.
        FormulaData HL1 = MID1 + PZ2 * FormulaBase.STDP(this.CLOSE, BBN1); HL1.Name = "HL1"; HL1.SetAttrs("Width2,ColorDarkOrange");
        FormulaData LL1 = MID1 - PZ2 * FormulaBase.STDP(this.CLOSE, BBN1); LL1.Name = "LL1"; LL1.SetAttrs("Width2,ColorDarkOrange");
        FormulaData MID2 = FormulaBase.REF(FormulaBase.MA(((this.H + this.L) + this.C) / 3d, BBN2), 1d); MID2.Name = "MID2"; MID2.SetAttrs("Width3,ColorBlue");
        // The slow mid line carries two envelopes: PZ1 here, with a default of 1, and PZ2 in
        // HL22/LL22 below, with a default of 2.
        FormulaData HL2 = MID2 + PZ1 * FormulaBase.STDP(this.CLOSE, BBN2); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
        FormulaData LL2 = MID2 - PZ1 * FormulaBase.STDP(this.CLOSE, BBN2); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
        FormulaData HL22 = MID2 + PZ2 * FormulaBase.STDP(this.CLOSE, BBN2); HL22.Name = "HL22"; HL22.SetAttrs("Width2,ColorBlack");
        FormulaData LL22 = MID2 - PZ2 * FormulaBase.STDP(this.CLOSE, BBN2); LL22.Name = "LL22"; LL22.SetAttrs("Width2,ColorBlack");
        // Text is hidden for each plotted line; only the drawn values are shown.
        this.SETTEXTVISIBLE(MID1, false);
        this.SETTEXTVISIBLE(HL1, false);
        this.SETTEXTVISIBLE(LL1, false);
        this.SETTEXTVISIBLE(MID2, false);
        this.SETTEXTVISIBLE(HL2, false);
        this.SETTEXTVISIBLE(LL2, false);
        this.SETTEXTVISIBLE(HL22, false);
        this.SETTEXTVISIBLE(LL22, false);
        // Shades only where the fast outer band rises above the slow outer band, and the next line
        // does the same below. Both use the same multiplier, so the shading appears only when the
        // spread over BBN1 bars, seen through each band's own mid line, pushes past the BBN2
        // envelope.
        FormulaData BZA = this.FILLRGN(((HL1 > HL22)), HL1, HL22); BZA.SetAttrs("Brush#45A9A9A9");
        FormulaData BZB = this.FILLRGN(((LL1 < LL22)), LL1, LL22); BZB.SetAttrs("Brush#45A9A9A9");
        // Midpoint of the highest high and lowest low over TENKANPERIOD bars. Example: a high of
        // 110 and a low of 90 give 100.
        FormulaData TENKAN = (FormulaBase.HHV(this.H, TENKANPERIOD) + FormulaBase.LLV(this.L, TENKANPERIOD)) / 2d; TENKAN.Name = "Tenkan"; TENKAN.SetAttrs("ColorCyan");
        FormulaData KIJUN = (FormulaBase.HHV(this.H, KIJUNPERIOD) + FormulaBase.LLV(this.L, KIJUNPERIOD)) / 2d; KIJUN.Name = "Kijun"; KIJUN.SetAttrs("ColorMagenta");
        // With the default Chikou_Plt of 0 the whole series is NaN. Otherwise it plots the close
        // through REF with a negative KIJUNPERIOD shift, the opposite sign to the Senkou shifts
        // below.
        FormulaData CHIKOU = FormulaBase.IF(CHIKOU_PLT == 0d, double.NaN, FormulaBase.REF(this.C, -KIJUNPERIOD)); CHIKOU.Name = "Chikou"; CHIKOU.SetAttrs("ColorBlack");
        // MnTK and MxTK are the lower and upper of the two lines on each bar. Mode 23 and the
        // ICRGN fills measure against them, so the order of TENKAN and KIJUN does not matter
        // there.
        FormulaData MnTK = FormulaBase.MIN(TENKAN, KIJUN); MnTK.Name = "MnTK";
        FormulaData MxTK = FormulaBase.MAX(TENKAN, KIJUN); MxTK.Name = "MxTK";
        FormulaData BLTK = TENKAN >= KIJUN; BLTK.Name = "BLTK";
        FormulaData BRTK = TENKAN < KIJUN; BRTK.Name = "BRTK";
        // Mean of Tenkan and Kijun, moved by REF over KIJUNPERIOD bars.
        FormulaData SenkouA = FormulaBase.REF((TENKAN + KIJUN) / 2d, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
        // Midpoint over twice the Kijun lookback (52 bars with the default 26), moved by the same
        // shift as SenkouA.
        FormulaData SenkouB = FormulaBase.REF((FormulaBase.HHV(this.H, 2d * KIJUNPERIOD) + FormulaBase.LLV(this.L, 2d * KIJUNPERIOD)) / 2d, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
        FormulaData MnSAB = FormulaBase.MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
        FormulaData MxSAB = FormulaBase.MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
        FormulaData BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
        FormulaData BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";
        // Fills when the whole Tenkan/Kijun pair sits above the cloud top (MnTK > MxSAB). The next
        // line fills when the pair sits wholly below the cloud bottom. When the pair overlaps the
        // cloud, neither fills.
        FormulaData ICRGN1 = this.FILLRGN((MnTK > MxSAB), MnTK, MxSAB); ICRGN1.SetAttrs("Brush#307FFF00");
        FormulaData ICRGN2 = this.FILLRGN((MxTK < MnSAB), MxTK, MnSAB); ICRGN2.SetAttrs("Brush#30F4A460");
        // Both cloud fills pass the same bound pair. The condition alone picks the brush, so equal
        // Senkou values fill neither.
        FormulaData CloudRGN1 = this.FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); CloudRGN1.SetAttrs("Brush#300000FF");
        FormulaData CloudRGN2 = this.FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); CloudRGN2.SetAttrs("Brush#30FF0000");
        // Colours the gap between Tenkan and Kijun by which one is higher. As with the cloud,
        // equal values fill neither.
        FormulaData Tlnah = this.FILLRGN((TENKAN > KIJUN), TENKAN, KIJUN); Tlnah.SetAttrs("Brush#3500FFFF");
        FormulaData Tlnbb = this.FILLRGN((KIJUN > TENKAN), TENKAN, KIJUN); Tlnbb.SetAttrs("Brush#30FF00FF");
        this.SETTEXTVISIBLE(TENKAN, false);
        this.SETTEXTVISIBLE(KIJUN, false);
        this.SETTEXTVISIBLE(CHIKOU, false);
        this.SETTEXTVISIBLE(SenkouA, false);
        this.SETTEXTVISIBLE(SenkouB, false);
        // Three-bar typical-price average shifted one bar. DD1 is that same value one bar earlier,
        // so the pair shows its slope.
        FormulaData DD = FormulaBase.REF(FormulaBase.MA(((this.H + this.L) + this.C) / 3d, 3d), 1d); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
        FormulaData DD1 = FormulaBase.REF(DD, 1d); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
        // Fifteen-bar typical-price average, shifted one bar. It is only plotted and is not used
        // in any colouring rule.
        FormulaData WD = FormulaBase.REF(FormulaBase.MA(((this.H + this.L) + this.C) / 3d, 15d), 1d); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
        // PLmx and PLmn bound the zone between DD and DD1 that mode 22 tests the close against.
        FormulaData PLmx = FormulaBase.MAX(DD, DD1); PLmx.Name = "PLmx";
        FormulaData PLmn = FormulaBase.MIN(DD, DD1); PLmn.Name = "PLmn";
        this.SETTEXTVISIBLE(DD, false);
        this.SETTEXTVISIBLE(DD1, false);
        this.SETTEXTVISIBLE(WD, false);
        // Fills by the slope of DD: one brush where DD rose from the previous bar and another
        // where it fell. A flat DD fills neither.
        FormulaData Bfrgn1 = this.FILLRGN(((DD > DD1)), DD, DD1); Bfrgn1.SetAttrs("Brush#5000FF00");
        FormulaData Brfrg3 = this.FILLRGN(((DD < DD1)), DD, DD1); Brfrg3.SetAttrs("Brush#80008000");
        // Each Ai is a 0/1 vote: 1 when the UP output of the Aroon formula at that period is at
        // least its DOWN output, so a tie counts as up. The periods step by 7 from 7 to 140, so Ai
        // uses period 7*i.
        FormulaData A1 = FormulaBase.IF(this.FML("Aroon(7)[UP]") - this.FML("Aroon(7)[DOWN]") >= 0d, 1d, 0d); A1.Name = "A1";
        FormulaData A2 = FormulaBase.IF(this.FML("Aroon(14)[UP]") - this.FML("Aroon(14)[DOWN]") >= 0d, 1d, 0d); A2.Name = "A2";
        FormulaData A3 = FormulaBase.IF(this.FML("Aroon(21)[UP]") - this.FML("Aroon(21)[DOWN]") >= 0d, 1d, 0d); A3.Name = "A3";
        FormulaData A4 = FormulaBase.IF(this.FML("Aroon(28)[UP]") - this.FML("Aroon(28)[DOWN]") >= 0d, 1d, 0d); A4.Name = "A4";
        FormulaData A5 = FormulaBase.IF(this.FML("Aroon(35)[UP]") - this.FML("Aroon(35)[DOWN]") >= 0d, 1d, 0d); A5.Name = "A5";
        FormulaData A6 = FormulaBase.IF(this.FML("Aroon(42)[UP]") - this.FML("Aroon(42)[DOWN]") >= 0d, 1d, 0d); A6.Name = "A6";
        FormulaData A7 = FormulaBase.IF(this.FML("Aroon(49)[UP]") - this.FML("Aroon(49)[DOWN]") >= 0d, 1d, 0d); A7.Name = "A7";
        FormulaData A8 = FormulaBase.IF(this.FML("Aroon(56)[UP]") - this.FML("Aroon(56)[DOWN]") >= 0d, 1d, 0d); A8.Name = "A8";
        FormulaData A9 = FormulaBase.IF(this.FML("Aroon(63)[UP]") - this.FML("Aroon(63)[DOWN]") >= 0d, 1d, 0d); A9.Name = "A9";
        FormulaData A10 = FormulaBase.IF(this.FML("Aroon(70)[UP]") - this.FML("Aroon(70)[DOWN]") >= 0d, 1d, 0d); A10.Name = "A10";
        FormulaData A11 = FormulaBase.IF(this.FML("Aroon(77)[UP]") - this.FML("Aroon(77)[DOWN]") >= 0d, 1d, 0d); A11.Name = "A11";
        FormulaData A12 = FormulaBase.IF(this.FML("Aroon(84)[UP]") - this.FML("Aroon(84)[DOWN]") >= 0d, 1d, 0d); A12.Name = "A12";
        FormulaData A13 = FormulaBase.IF(this.FML("Aroon(91)[UP]") - this.FML("Aroon(91)[DOWN]") >= 0d, 1d, 0d); A13.Name = "A13";
        FormulaData A14 = FormulaBase.IF(this.FML("Aroon(98)[UP]") - this.FML("Aroon(98)[DOWN]") >= 0d, 1d, 0d); A14.Name = "A14";
        FormulaData A15 = FormulaBase.IF(this.FML("Aroon(105)[UP]") - this.FML("Aroon(105)[DOWN]") >= 0d, 1d, 0d); A15.Name = "A15";
        FormulaData A16 = FormulaBase.IF(this.FML("Aroon(112)[UP]") - this.FML("Aroon(112)[DOWN]") >= 0d, 1d, 0d); A16.Name = "A16";
        FormulaData A17 = FormulaBase.IF(this.FML("Aroon(119)[UP]") - this.FML("Aroon(119)[DOWN]") >= 0d, 1d, 0d); A17.Name = "A17";
        FormulaData A18 = FormulaBase.IF(this.FML("Aroon(126)[UP]") - this.FML("Aroon(126)[DOWN]") >= 0d, 1d, 0d); A18.Name = "A18";
        FormulaData A19 = FormulaBase.IF(this.FML("Aroon(133)[UP]") - this.FML("Aroon(133)[DOWN]") >= 0d, 1d, 0d); A19.Name = "A19";
        FormulaData A20 = FormulaBase.IF(this.FML("Aroon(140)[UP]") - this.FML("Aroon(140)[DOWN]") >= 0d, 1d, 0d); A20.Name = "A20";
        // Sum of the twenty votes scaled by 5, giving 0 to 100 in steps of 5. Example: 13 up votes
        // give 65.
        FormulaData Total = ((((((((((((((((((((A1 + A2) + A3) + A4) + A5) + A6) + A7) + A8) + A9) + A10) + A11) + A12) + A13) + A14) + A15) + A16) + A17) + A18) + A19) + A20)) * 5d; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
        FormulaData TotalA = FormulaBase.MA(Total, 5d); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
        FormulaData BSL = FormulaBase.IF((Total > FormulaBase.REF(Total, 1d)), 1d, FormulaBase.IF((Total < FormulaBase.REF(Total, 1d)), -1d, 0d)); BSL.Name = "BSL";
        // The two flags split each colour into a hollow body (white brush) and a filled body. A
        // close equal to the previous close counts as up, because only CloseDn is strict.
        FormulaData Closeup = this.CLOSE >= FormulaBase.REF(this.CLOSE, 1d); Closeup.Name = "Closeup";
        FormulaData CloseDn = this.CLOSE < FormulaBase.REF(this.CLOSE, 1d); CloseDn.Name = "CloseDn";
        // Red, hollow variant. Mode 1 fires when Total fell from the previous bar. Modes 2 to 21
        // fire when vote A(mode-1) is 0. Example: DALDARA=4 tests A3, the Aroon at period 21. With
        // no match the value is NaN, so nothing is painted. Since each vote is 0 or 1 and the
        // close flags are exclusive, at most one of AA1 to AA4 carries a bar in modes 1 to 21.
        FormulaData AA1 = FormulaBase.IF((DALDARA == 1d) & Total < FormulaBase.REF(Total, 1d) & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 2d) & A1 == 0d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 3d) & A2 == 0d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 4d) & A3 == 0d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 5d) & A4 == 0d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 6d) & A5 == 0d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 7d) & A6 == 0d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 8d) & A7 == 0d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 9d) & A8 == 0d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 10d) & A9 == 0d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 11d) & A10 == 0d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 12d) & A11 == 0d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 13d) & A12 == 0d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 14d) & A13 == 0d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 15d) & A14 == 0d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 16d) & A15 == 0d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 17d) & A16 == 0d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 18d) & A17 == 0d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 19d) & A18 == 0d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 20d) & A19 == 0d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 21d) & A20 == 0d & Closeup, this.STOCK, double.NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        // Same test as AA1 but for bars that closed lower, drawn with a filled dark red body.
        FormulaData AA2 = FormulaBase.IF((DALDARA == 1d) & Total < FormulaBase.REF(Total, 1d) & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 2d) & A1 == 0d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 3d) & A2 == 0d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 4d) & A3 == 0d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 5d) & A4 == 0d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 6d) & A5 == 0d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 7d) & A6 == 0d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 8d) & A7 == 0d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 9d) & A8 == 0d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 10d) & A9 == 0d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 11d) & A10 == 0d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 12d) & A11 == 0d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 13d) & A12 == 0d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 14d) & A13 == 0d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 15d) & A14 == 0d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 16d) & A15 == 0d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 17d) & A16 == 0d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 18d) & A17 == 0d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 19d) & A18 == 0d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 20d) & A19 == 0d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 21d) & A20 == 0d & CloseDn, this.STOCK, double.NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        // Blue counterpart of AA1: Total did not fall (>=, so a flat Total counts as blue), or the
        // chosen vote is 1.
        FormulaData AA3 = FormulaBase.IF((DALDARA == 1d) & Total >= FormulaBase.REF(Total, 1d) & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 2d) & A1 == 1d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 3d) & A2 == 1d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 4d) & A3 == 1d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 5d) & A4 == 1d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 6d) & A5 == 1d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 7d) & A6 == 1d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 8d) & A7 == 1d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 9d) & A8 == 1d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 10d) & A9 == 1d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 11d) & A10 == 1d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 12d) & A11 == 1d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 13d) & A12 == 1d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 14d) & A13 == 1d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 15d) & A14 == 1d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 16d) & A15 == 1d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 17d) & A16 == 1d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 18d) & A17 == 1d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 19d) & A18 == 1d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 20d) & A19 == 1d & Closeup, this.STOCK, FormulaBase.IF((DALDARA == 21d) & A20 == 1d & Closeup, this.STOCK, double.NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        // Blue filled variant for a lower close. Any change to the mode list must be made in all
        // four AA1 to AA4 chains in step.
        FormulaData AA4 = FormulaBase.IF((DALDARA == 1d) & Total >= FormulaBase.REF(Total, 1d) & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 2d) & A1 == 1d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 3d) & A2 == 1d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 4d) & A3 == 1d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 5d) & A4 == 1d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 6d) & A5 == 1d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 7d) & A6 == 1d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 8d) & A7 == 1d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 9d) & A8 == 1d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 10d) & A9 == 1d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 11d) & A10 == 1d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 12d) & A11 == 1d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 13d) & A12 == 1d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 14d) & A13 == 1d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 15d) & A14 == 1d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 16d) & A15 == 1d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 17d) & A16 == 1d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 18d) & A17 == 1d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 19d) & A18 == 1d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 20d) & A19 == 1d & CloseDn, this.STOCK, FormulaBase.IF((DALDARA == 21d) & A20 == 1d & CloseDn, this.STOCK, double.NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // Mode 22 paints red when the close is below both DD and DD1. AA7 and AA8 paint blue when
        // the close is at or above both. Example: DD=101, DD1=99 gives PLmn=99 and PLmx=101, so a
        // close of 98 is red, 100 is gold and 101 is blue.
        FormulaData AA5 = FormulaBase.IF((DALDARA == 22d) & this.CLOSE < PLmn & Closeup, this.STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        FormulaData AA6 = FormulaBase.IF((DALDARA == 22d) & this.CLOSE < PLmn & CloseDn, this.STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        FormulaData AA7 = FormulaBase.IF((DALDARA == 22d) & this.CLOSE >= PLmx & Closeup, this.STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        // When DD equals DD1, PLmn equals PLmx. The gold range below is then empty, and every
        // close is either red or blue.
        FormulaData AA8 = FormulaBase.IF((DALDARA == 22d) & this.CLOSE >= PLmx & CloseDn, this.STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // A close exactly on PLmn, below PLmx, is gold in mode 22. A close equal to PLmx falls
        // to AA7 or AA8 through their >= test.
        FormulaData AA9 = FormulaBase.IF((DALDARA == 22d) & this.CLOSE >= PLmn & this.CLOSE < PLmx & Closeup, this.STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        FormulaData AA10 = FormulaBase.IF((DALDARA == 22d) & this.CLOSE >= PLmn & this.CLOSE < PLmx & CloseDn, this.STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        // Mode 23 tests the close against the lower of Tenkan and Kijun, in the same way mode 22
        // uses PLmn.
        FormulaData AA11 = FormulaBase.IF((DALDARA == 23d) & this.CLOSE < MnTK & Closeup, this.STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        FormulaData AA12 = FormulaBase.IF((DALDARA == 23d) & this.CLOSE < MnTK & CloseDn, this.STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        // At or above the higher of Tenkan and Kijun paints blue. If the two lines are equal, gold
        // cannot occur.
        FormulaData AA13 = FormulaBase.IF((DALDARA == 23d) & this.CLOSE >= MxTK & Closeup, this.STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        FormulaData AA14 = FormulaBase.IF((DALDARA == 23d) & this.CLOSE >= MxTK & CloseDn, this.STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // Mode 23 uses the same banding against the Tenkan/Kijun bounds. A close exactly on
        // MnTK, below MxTK, is gold.
        FormulaData AA15 = FormulaBase.IF((DALDARA == 23d) & this.CLOSE >= MnTK & this.CLOSE < MxTK & Closeup, this.STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        FormulaData AA16 = FormulaBase.IF((DALDARA == 23d) & this.CLOSE >= MnTK & this.CLOSE < MxTK & CloseDn, this.STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        // The paint series draw bars only, so their text is hidden like that of the lines.
        this.SETTEXTVISIBLE(AA1, false);
        this.SETTEXTVISIBLE(AA2, false);
        this.SETTEXTVISIBLE(AA3, false);
        this.SETTEXTVISIBLE(AA4, false);
        this.SETTEXTVISIBLE(AA5, false);
        this.SETTEXTVISIBLE(AA6, false);
        this.SETTEXTVISIBLE(AA7, false);
        this.SETTEXTVISIBLE(AA8, false);
        this.SETTEXTVISIBLE(AA9, false);
        this.SETTEXTVISIBLE(AA10, false);
        this.SETTEXTVISIBLE(AA11, false);
        this.SETTEXTVISIBLE(AA12, false);
        this.SETTEXTVISIBLE(AA13, false);
        this.SETTEXTVISIBLE(AA14, false);
        this.SETTEXTVISIBLE(AA15, false);
        this.SETTEXTVISIBLE(AA16, false);
        // Only series listed here reach the chart. The votes, Total and the min/max helper series
        // stay out and act only through the AA conditions. The AA series come last, after the
        // lines and fills.
        return new FormulaPackage(new FormulaData[] { MID1, HL1, LL1, MID2, HL2, LL2, HL22, LL22, BZA, BZB, TENKAN, KIJUN, CHIKOU, SenkouA, SenkouB, ICRGN1, ICRGN2, CloudRGN1, CloudRGN2, Tlnah, Tlnbb, DD, DD1, WD, Bfrgn1, Brfrg3, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
    }
    
    
    /// <summary>
    /// Display name shown for the formula.
    /// </summary>
    public override string LongName
    {
        get { return "Clouds"; }
    }
    
    /// <summary>
    /// The description is left empty.
    /// </summary>
    public override string Description
    {
        get { return ""; }
    }
    }

}
