/*
 * Builds one chart study from a bar data provider: nine bands around a long average of typical
 * price, an Ichimoku set with shaded clouds, two short typical-price averages with shading between
 * them, and recoloured price bars. Run stores the provider first and then derives every series
 * from high, low and close in one top-down pass. Each later block reads results from the blocks
 * before it. The bar colouring draws on twenty StochRSI flags, on the DD/DD1 pair or on Tenkan and
 * Kijun, chosen by the DALDARA field. Only the series listed in the returned package are drawn;
 * the rest are intermediates.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  /// <summary>
  /// Chart formula that draws ATR-style bands around a smoothed typical price, an Ichimoku cloud,
  /// and short and long average-price lines. It then recolours price bars by the rule chosen in
  /// DALDARA.
  /// </summary>
  [UserCategory("HK")]
  public class DALDARA_HK_OB20_StochRSI_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
  {
    /// <summary>
    /// Averaging length for MID, the typical-price line that Base and every band rest on.
    /// </summary>
    public double BBN;
    public double P1;
    public double P2;
    /// <summary>
    /// Bar window for the Tenkan midpoint. KIJUNPERIOD below also sets the Senkou shift, the
    /// SenkouB window (twice its value) and the Chikou offset.
    /// </summary>
    public double TENKANPERIOD;
    public double KIJUNPERIOD;
    /// <summary>
    /// Zero blanks the Chikou series on every bar; any other value lets it plot.
    /// </summary>
    public double CHIKOU_PLT;
    /// <summary>
    /// Rule selector read by every bar-colour series from AA11 to AA26. It is compared with whole
    /// numbers, so a fractional value matches no rule and no bar is recoloured.
    /// </summary>
    public double DALDARA;

    /// <summary>
    /// Declares one parameter per public field above, with names matching those fields apart from
    /// case.
    /// </summary>
    public DALDARA_HK_OB20_StochRSI_4_Thru_80_IC_ATR_Bands_PL_Dots()
    {
      AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
      AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
      AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
      AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
      AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
      AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
      // DALDARA is the colouring rule selector, ranging over 0 to 23; see AA11 for the mapping.
      AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
    }

    ///<summary>
    ///Calculates formula based on given data and parameters, returns resulting array
    ///
    ///<para>Formula: ATR Bands, Ichimoku Clouds and StochRSI Price Bars</para>
    ///</summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Set before any price series is read, since H, L, C, CLOSE and STOCK below all come through
      // the provider.
      this.DataProvider = DP;

      //ATR_Bands
      FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
      // Base smooths MID again over 60 bars, so the bands move slowly even when BBN is short.
      FormulaData Base = MA(MID, 60); Base.Name = "Base";
      FormulaData A = 1 * ATR(10); A.Name = "A";
      // TR is the 60-bar average of the 10-bar ATR, and each band sits a fixed multiple of it from
      // Base. With Base 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7. LB1 to
      // LB4 mirror these below Base.
      FormulaData TR = MA(A, 60); TR.Name = "TR";
      FormulaData UB4 = Base + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
      FormulaData UB3 = Base + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
      FormulaData UB2 = Base + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
      FormulaData UB1 = Base + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
      // Cen carries Base's values as the drawn centre line, under its own name and style.
      FormulaData Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
      FormulaData LB1 = Base - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
      FormulaData LB2 = Base - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
      FormulaData LB3 = Base - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
      FormulaData LB4 = Base - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);

      //Ichimoku_Clouds
      FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
      // Each line is the midpoint of the highest high and the lowest low over its window. A 26-bar
      // high of 120 and low of 100 gives a Kijun of 110.
      FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
      // When CHIKOU_PLT is 0, every bar is NaN and nothing plots. Otherwise the series is the
      // close referenced at an offset of minus KIJUNPERIOD bars.
      FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
      // MnTK and MxTK are the lower and upper of Tenkan and Kijun. They bound the AA5 and AA6
      // fills and give the three-way split used by DALDARA 23.
      FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
      FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
      // BLTK and BRTK are complementary flags. On a bar where both lines exist, exactly one of
      // them is set, and a tie counts as BLTK.
      FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
      FormulaData BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";
      // SenkouA is the Tenkan–Kijun midpoint taken KIJUNPERIOD bars back. SenkouB does the same
      // for the high/low midpoint of a window twice as long, which is 52 bars at the default 26.
      FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
      FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
      // MnSAB and MxSAB are the cloud's lower and upper edges, whichever span is on top.
      FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
      FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
      FormulaData BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
      FormulaData BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";
      // Fills between the lower of Tenkan and Kijun and the cloud top, but only while both lines
      // sit above the whole cloud. AA6 is the mirror case, filling while both lines sit below the
      // cloud.
      FormulaData AA5 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); AA5.SetAttrs("Brush#307FFF00");
      FormulaData AA6 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); AA6.SetAttrs("Brush#30F4A460");
      // AA7 and AA8 shade the cloud by which span is higher, and on a bar where the spans are
      // equal neither fills. AA9 and AA10 apply the same rule to Tenkan against Kijun.
      FormulaData AA7 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); AA7.SetAttrs("Brush#300000FF");
      FormulaData AA8 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); AA8.SetAttrs("Brush#30FF0000");
      FormulaData AA9 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); AA9.SetAttrs("Brush#3500FFFF");
      FormulaData AA10 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); AA10.SetAttrs("Brush#30FF00FF");
      SETTEXTVISIBLE(Tenkan, false);   SETTEXTVISIBLE(Kijun, false); SETTEXTVISIBLE(Chikou, false); SETTEXTVISIBLE(SenkouA, false); SETTEXTVISIBLE(SenkouB, false);

      //P&LDots
      double P1D = 3;
      // P1D, P2D and P3D are fixed lengths rather than parameters: 3 bars for DD, 15 for WD and 5
      // for TotalA.
      double P2D = 15;
      double P3D = 5;

      // DD and WD average typical price over 3 and 15 bars. Like MID, they are taken one bar back,
      // so the current bar never enters them.
      FormulaData DD = REF(MA((H + L + C) / 3, P1D), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
      // DD one bar earlier. PLmx and PLmn span the two, and that span drives DALDARA rule 22.
      FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
      // WD uses the same one-bar-back typical-price average as DD over a longer window, and it is
      // drawn only, not tested by any colour rule.
      FormulaData WD = REF(MA((H + L + C) / 3, P2D), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
      FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
      FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
      SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);
      // Shades between DD and DD1 in one brush while DD rises and in another while it falls. Where
      // the two are equal, there is no fill.
      FormulaData AA10a = FILLRGN(DD > DD1, DD, DD1); AA10a.SetAttrs("Brush#5000FF00");
      FormulaData AA10b = FILLRGN(DD < DD1, DD, DD1); AA10b.SetAttrs("Brush#80008000");
      // RSI of the close over 4 bars, the shortest of the twenty lengths.
      FormulaData WRSI1 = RSI(CLOSE, 4); WRSI1.Name = "WRSI1";
      // Places the RSI within its own range over the same bar count, giving 0 at the window low
      // and 1 at the window high. With an RSI of 60, a low of 40 and a high of 80, the value is
      // (60-40)/(80-40) = 0.5.
      FormulaData STOCHRSI1 = (WRSI1 - LLV(WRSI1, 4)) / (HHV(WRSI1, 4) - LLV(WRSI1, 4)); STOCHRSI1.Name = "STOCHRSI1";
      // The pairs repeat with the RSI period and the range window both growing by 4 each step.
      // STOCHRSIk therefore uses 4k bars, from 4 up to 80 at k = 20.
      FormulaData WRSI2 = RSI(CLOSE, 8); WRSI2.Name = "WRSI2";
      FormulaData STOCHRSI2 = (WRSI2 - LLV(WRSI2, 8)) / (HHV(WRSI2, 8) - LLV(WRSI2, 8)); STOCHRSI2.Name = "STOCHRSI2";
      FormulaData WRSI3 = RSI(CLOSE, 12); WRSI3.Name = "WRSI3";
      FormulaData STOCHRSI3 = (WRSI3 - LLV(WRSI3, 12)) / (HHV(WRSI3, 12) - LLV(WRSI3, 12)); STOCHRSI3.Name = "STOCHRSI3";
      FormulaData WRSI4 = RSI(CLOSE, 16); WRSI4.Name = "WRSI4";
      FormulaData STOCHRSI4 = (WRSI4 - LLV(WRSI4, 16)) / (HHV(WRSI4, 16) - LLV(WRSI4, 16)); STOCHRSI4.Name = "STOCHRSI4";
      FormulaData WRSI5 = RSI(CLOSE, 20); WRSI5.Name = "WRSI5";
      FormulaData STOCHRSI5 = (WRSI5 - LLV(WRSI5, 20)) / (HHV(WRSI5, 20) - LLV(WRSI5, 20)); STOCHRSI5.Name = "STOCHRSI5";
      FormulaData WRSI6 = RSI(CLOSE, 24); WRSI6.Name = "WRSI6";
      FormulaData STOCHRSI6 = (WRSI6 - LLV(WRSI6, 24)) / (HHV(WRSI6, 24) - LLV(WRSI6, 24)); STOCHRSI6.Name = "STOCHRSI6";
      FormulaData WRSI7 = RSI(CLOSE, 28); WRSI7.Name = "WRSI7";
      FormulaData STOCHRSI7 = (WRSI7 - LLV(WRSI7, 28)) / (HHV(WRSI7, 28) - LLV(WRSI7, 28)); STOCHRSI7.Name = "STOCHRSI7";
      FormulaData WRSI8 = RSI(CLOSE, 32); WRSI8.Name = "WRSI8";
      FormulaData STOCHRSI8 = (WRSI8 - LLV(WRSI8, 32)) / (HHV(WRSI8, 32) - LLV(WRSI8, 32)); STOCHRSI8.Name = "STOCHRSI8";
      FormulaData WRSI9 = RSI(CLOSE, 36); WRSI9.Name = "WRSI9";
      FormulaData STOCHRSI9 = (WRSI9 - LLV(WRSI9, 36)) / (HHV(WRSI9, 36) - LLV(WRSI9, 36)); STOCHRSI9.Name = "STOCHRSI9";
      FormulaData WRSI10 = RSI(CLOSE, 40); WRSI10.Name = "WRSI10";
      FormulaData STOCHRSI10 = (WRSI10 - LLV(WRSI10, 40)) / (HHV(WRSI10, 40) - LLV(WRSI10, 40)); STOCHRSI10.Name = "STOCHRSI10";
      FormulaData WRSI11 = RSI(CLOSE, 44); WRSI11.Name = "WRSI11";
      FormulaData STOCHRSI11 = (WRSI11 - LLV(WRSI11, 44)) / (HHV(WRSI11, 44) - LLV(WRSI11, 44)); STOCHRSI11.Name = "STOCHRSI11";
      FormulaData WRSI12 = RSI(CLOSE, 48); WRSI12.Name = "WRSI12";
      FormulaData STOCHRSI12 = (WRSI12 - LLV(WRSI12, 48)) / (HHV(WRSI12, 48) - LLV(WRSI12, 48)); STOCHRSI12.Name = "STOCHRSI12";
      FormulaData WRSI13 = RSI(CLOSE, 52); WRSI13.Name = "WRSI13";
      FormulaData STOCHRSI13 = (WRSI13 - LLV(WRSI13, 52)) / (HHV(WRSI13, 52) - LLV(WRSI13, 52)); STOCHRSI13.Name = "STOCHRSI13";
      FormulaData WRSI14 = RSI(CLOSE, 56); WRSI14.Name = "WRSI14";
      FormulaData STOCHRSI14 = (WRSI14 - LLV(WRSI14, 56)) / (HHV(WRSI14, 56) - LLV(WRSI14, 56)); STOCHRSI14.Name = "STOCHRSI14";
      FormulaData WRSI15 = RSI(CLOSE, 60); WRSI15.Name = "WRSI15";
      FormulaData STOCHRSI15 = (WRSI15 - LLV(WRSI15, 60)) / (HHV(WRSI15, 60) - LLV(WRSI15, 60)); STOCHRSI15.Name = "STOCHRSI15";
      FormulaData WRSI16 = RSI(CLOSE, 64); WRSI16.Name = "WRSI16";
      FormulaData STOCHRSI16 = (WRSI16 - LLV(WRSI16, 64)) / (HHV(WRSI16, 64) - LLV(WRSI16, 64)); STOCHRSI16.Name = "STOCHRSI16";
      FormulaData WRSI17 = RSI(CLOSE, 68); WRSI17.Name = "WRSI17";
      FormulaData STOCHRSI17 = (WRSI17 - LLV(WRSI17, 68)) / (HHV(WRSI17, 68) - LLV(WRSI17, 68)); STOCHRSI17.Name = "STOCHRSI17";
      FormulaData WRSI18 = RSI(CLOSE, 72); WRSI18.Name = "WRSI18";
      FormulaData STOCHRSI18 = (WRSI18 - LLV(WRSI18, 72)) / (HHV(WRSI18, 72) - LLV(WRSI18, 72)); STOCHRSI18.Name = "STOCHRSI18";
      FormulaData WRSI19 = RSI(CLOSE, 76); WRSI19.Name = "WRSI19";
      FormulaData STOCHRSI19 = (WRSI19 - LLV(WRSI19, 76)) / (HHV(WRSI19, 76) - LLV(WRSI19, 76)); STOCHRSI19.Name = "STOCHRSI19";
      FormulaData WRSI20 = RSI(CLOSE, 80); WRSI20.Name = "WRSI20";
      FormulaData STOCHRSI20 = (WRSI20 - LLV(WRSI20, 80)) / (HHV(WRSI20, 80) - LLV(WRSI20, 80)); STOCHRSI20.Name = "STOCHRSI20";
      // Each flag is 1 when its StochRSI is at or above 0.5, so the 0.5 case above gives A1 = 1.
      // Any value below 0.5 gives 0.
      FormulaData A1 = IF(STOCHRSI1 >= .5, 1, 0); A1.Name = "A1";
      FormulaData A2 = IF(STOCHRSI2 >= .5, 1, 0); A2.Name = "A2";
      FormulaData A3 = IF(STOCHRSI3 >= .5, 1, 0); A3.Name = "A3";
      FormulaData A4 = IF(STOCHRSI4 >= .5, 1, 0); A4.Name = "A4";
      FormulaData A5 = IF(STOCHRSI5 >= .5, 1, 0); A5.Name = "A5";
      FormulaData A6 = IF(STOCHRSI6 >= .5, 1, 0); A6.Name = "A6";
      FormulaData A7 = IF(STOCHRSI7 >= .5, 1, 0); A7.Name = "A7";
      FormulaData A8 = IF(STOCHRSI8 >= .5, 1, 0); A8.Name = "A8";
      FormulaData A9 = IF(STOCHRSI9 >= .5, 1, 0); A9.Name = "A9";
      FormulaData A10 = IF(STOCHRSI10 >= .5, 1, 0); A10.Name = "A10";
      FormulaData A11 = IF(STOCHRSI11 >= .5, 1, 0); A11.Name = "A11";
      FormulaData A12 = IF(STOCHRSI12 >= .5, 1, 0); A12.Name = "A12";
      FormulaData A13 = IF(STOCHRSI13 >= .5, 1, 0); A13.Name = "A13";
      FormulaData A14 = IF(STOCHRSI14 >= .5, 1, 0); A14.Name = "A14";
      FormulaData A15 = IF(STOCHRSI15 >= .5, 1, 0); A15.Name = "A15";
      FormulaData A16 = IF(STOCHRSI16 >= .5, 1, 0); A16.Name = "A16";
      FormulaData A17 = IF(STOCHRSI17 >= .5, 1, 0); A17.Name = "A17";
      FormulaData A18 = IF(STOCHRSI18 >= .5, 1, 0); A18.Name = "A18";
      FormulaData A19 = IF(STOCHRSI19 >= .5, 1, 0); A19.Name = "A19";
      FormulaData A20 = IF(STOCHRSI20 >= .5, 1, 0); A20.Name = "A20";
      // Total counts the raised flags. It runs from 0, when every StochRSI sits in the lower half
      // of its range, to 20, when all sit in the upper half. DALDARA 1 compares it with the
      // previous bar.
      FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
      FormulaData TotalA = MA(Total, P3D); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
      // Closeup and CloseDn are exact complements on any bar with a prior close, so in each
      // up/down pair of colour series below at most one plots on a bar. A close equal to the
      // previous one counts as up.
      FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
      FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
      // DALDARA picks the bar-colouring rule. 1 compares Total with the previous bar. Values 2 to 21
      // test A(DALDARA-1), so DALDARA 6 tests A5, the 20-bar StochRSI. Values 22 and 23 are handled by
      // AA15 to AA26. Any other value, such as 0, leaves AA11 to AA14 NaN on every bar. DALDARA holds
      // one value per run, so at most one branch of the nested IF can match. This series takes
      // weak momentum on an up or flat close.
      FormulaData AA11 = IF((DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 0 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 0 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 0 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 0 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 0 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA11.Name = "AA1"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
      // This is AA11's rule table with CloseDn, covering weak momentum on a down close. With AA13
      // and AA14, the four series cover both momentum states and both close directions. For
      // DALDARA 3, a bar with A2 = 0 and a lower close plots here, while the same bar with A2 = 1
      // plots through AA14.
      FormulaData AA12 = IF((DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 0 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 0 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 0 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 0 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 0 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA12.Name = "AA2"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
      // Same rule table, for strong momentum on an up or flat close. For DALDARA 1, a flat Total
      // (Total equal to the previous bar) counts as strong here, because the test is >=.
      FormulaData AA13 = IF((DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 1 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 1 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA13.Name = "AA3"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      // Strong momentum on a down close. A flat Total gets the same >= treatment for DALDARA 1 as
      // in AA13.
      FormulaData AA14 = IF((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 1 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 1 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA14.Name = "AA4"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
      // DALDARA 22 sorts the close against the DD/DD1 span: below PLmn, at or above PLmx, or strictly
      // between. A close exactly equal to PLmn while PLmn < PLmx matches none of the three groups.
      // When DD equals DD1, a close at that value goes to the >= PLmx group.
      FormulaData AA15 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA15.Name = "AA5"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
      // AA15 and AA16 take closes below PLmn. Whether the close rose or fell decides which of the
      // two draws.
      FormulaData AA16 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA16.Name = "AA6"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
      // AA17 and AA18 take closes at or above PLmx, again split by close direction.
      FormulaData AA17 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA17.Name = "AA7"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      FormulaData AA18 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA18.Name = "AA8"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
      // With DD at 101 and DD1 at 99, PLmn is 99 and PLmx is 101. A close of 100 that rose from 98
      // falls strictly between them and plots here. A close of 102 below the previous close plots
      // through AA18 instead.
      FormulaData AA19 = IF((DALDARA == 22) & CLOSE > PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA19.Name = "AA9"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      FormulaData AA20 = IF((DALDARA == 22) & CLOSE > PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA20.Name = "AA10"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
      // DALDARA 23 uses the same three-way split against the lower and higher of Tenkan and Kijun,
      // with the same boundary behaviour at MnTK.
      FormulaData AA21 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA21.Name = "AA11"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
      // AA21 and AA22 take closes below the lower of Tenkan and Kijun, split by close direction.
      FormulaData AA22 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA22.Name = "AA12"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
      FormulaData AA23 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA23.Name = "AA13"; AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      FormulaData AA24 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA24.Name = "AA14"; AA24.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
      // With Tenkan at 105 and Kijun at 110, a close of 108 lies strictly between MnTK and MxTK
      // and plots here or through AA26, depending on the close direction. A close of 110 or more
      // goes to AA23 or AA24.
      FormulaData AA25 = IF((DALDARA == 23) & CLOSE > MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA25.Name = "AA15"; AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      FormulaData AA26 = IF((DALDARA == 23) & CLOSE > MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA26.Name = "AA16"; AA26.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
      SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false); SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false);
      SETTEXTVISIBLE(AA15, false); SETTEXTVISIBLE(AA16, false); SETTEXTVISIBLE(AA17, false); SETTEXTVISIBLE(AA18, false);
      SETTEXTVISIBLE(AA19, false); SETTEXTVISIBLE(AA20, false); SETTEXTVISIBLE(AA21, false); SETTEXTVISIBLE(AA22, false);
      SETTEXTVISIBLE(AA23, false); SETTEXTVISIBLE(AA24, false); SETTEXTVISIBLE(AA25, false); SETTEXTVISIBLE(AA26, false);

    // Lists the 41 series handed to the chart. Intermediates such as Base, TR, the StochRSI lines,
    // the flags, Total and the span bounds are computed but not listed, so drawing one of them
    // means adding it to this array.
    return new FormulaPackage(new FormulaData[]{ UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, AA5, AA6, AA7, AA8, AA9, AA10, DD, DD1, WD, AA10a, AA10b, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26 }, "");
    }

    public override string LongName { get { return "Clouds"; } }
    public override string Description { get { return ""; } }
  }
}
