/*
 * Draws a price-chart overlay from one data provider. The layers are four pairs of bands either
 * side of a 60-bar average, an Ichimoku-style Tenkan/Kijun/Senkou cloud with shaded regions, and a
 * short typical-price pair with its own fills. Twenty StochRSI readings, over RSI periods from 5
 * to 100 in steps of 5, are each reduced to a 0/1 vote. The DALDARA parameter then picks one rule,
 * which sorts every bar into a colour series drawn with MONOSTOCK. Run builds every series from
 * the fields set by the parameters registered in the constructor, in dependency order, and returns
 * only the drawable ones.
 */
using System;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK {
  /// <summary>
  /// Parameter fields are read inside Run, so Run depends on them already holding the registered
  /// values when it is called.
  /// </summary>
  [UserCategory("HK")]
  public class DALDARA_HK_OB20_StochRSI_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase{

    /// <summary>
    /// Length of the typical-price average behind MID, and through it the band centre.
    /// </summary>
    public double BBN;
    /// <summary>
    /// Registered with a range of 0.8 to 3, but no line in Run reads it.
    /// </summary>
    public double P1;
    public double P2;
    /// <summary>
    /// Window for the Tenkan midpoint, and the window for Kijun below.
    /// </summary>
    public double TENKANPERIOD;
    public double KIJUNPERIOD;
    /// <summary>
    /// Zero hides the Chikou line. Any other value draws it.
    /// </summary>
    public double CHIKOU_PLT;
    /// <summary>
    /// Rule selector. Its values are listed in the constructor comment.
    /// </summary>
    public double DALDARA;

    /// <summary>
    /// Each AddParam call takes a name, default, minimum, maximum, an empty text and a type. For
    /// example, BBN defaults to 60 within 10 to 100.
    /// </summary>
    public DALDARA_HK_OB20_StochRSI_5_Thru_100_IC_ATR_Bands_PL_Dots() {
      AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
      AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
      AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
      AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
      AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
      AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
      // DALDARA picks the bar-colouring rule. 1 means Total is falling. 2 to 21 select A1 to A20,
      // where DALDARA n reads A(n-1). 22 compares the close with the DD/DD1 pair. 23 compares the
      // close with Tenkan/Kijun. Any other value, including the default minimum of 0, leaves every
      // AA series NaN, so no bars are coloured.
      AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
    }

    /// <summary>
    /// Builds every series at once over the whole provider history. Later series reuse earlier
    /// ones, so moving a definition below its first use will not compile.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP) {
      DataProvider = DP;

      // The typical price (H+L+C)/3 is averaged over BBN bars and then shifted back one bar with
      // REF, so the bar being drawn does not feed its own centre.
      FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
      MID.Name = "MID";
      MID.SetAttrs("Width3,ColorBlue");
      // The band centre is a fixed 60-bar average of MID, so it does not follow BBN directly.
      FormulaData Base = MA(MID, 60);
      Base.Name = "Base";
      // A is the 10-bar ATR, and TR smooths it over 60 bars. Every band offset is a multiple of
      // TR.
      FormulaData A = 1 * ATR(10);
      A.Name = "A";
      FormulaData TR = MA(A, 60);
      TR.Name = "TR";
      // The outer bands sit at 6.85 TR and 4.25 TR. For example, Base 100 and TR 2 give UB4 =
      // 113.7, UB3 = 108.5 and LB4 = 86.3.
      FormulaData UB4 = Base + 6.85 * TR;
      UB4.Name = "UB4";
      UB4.SetAttrs("width2,colorGray");
      SETTEXTVISIBLE(UB4, false);
      FormulaData UB3 = Base + 4.25 * TR;
      UB3.Name = "UB3";
      UB3.SetAttrs("width2,ColorOrange");
      SETTEXTVISIBLE(UB3, false);
      // The inner bands sit at 2.618 TR and 1.618 TR. With Base 100 and TR 2, UB2 = 105.236 and
      // UB1 = 103.236.
      FormulaData UB2 = Base + 2.618 * TR;
      UB2.Name = "UB2";
      UB2.SetAttrs("width2,ColorGray");
      SETTEXTVISIBLE(UB2, false);
      FormulaData UB1 = Base + 1.618 * TR;
      UB1.Name = "UB1";
      UB1.SetAttrs("width2,ColorOrange");
      SETTEXTVISIBLE(UB1, false);
      // Base is cloned so the centre line gets its own name and attributes without changing Base.
      FormulaData Cen = Base.Clone();
      Cen.Name = "Cen";
      Cen.SetAttrs("Width3,ColorBlue");
      SETTEXTVISIBLE(Cen, false);
      // Lower bands mirror the upper multipliers. With Base 100 and TR 2, LB1 = 96.764 and LB2 =
      // 94.764.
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
      // Midpoint of the highest high and lowest low over the window. For example, a high of 110
      // and a low of 100 over 9 bars give 105.
      FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
      Tenkan.Name = "Tenkan";
      Tenkan.SetAttrs("ColorCyan");
      FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
      Kijun.Name = "Kijun";
      Kijun.SetAttrs("ColorMagenta");
      // The condition compares a plain field, so it is one value for every bar and the line is
      // either all NaN or all shown. The negative offset shifts the close the opposite way to the
      // positive REF offsets used elsewhere.
      FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
      Chikou.Name = "Chikou";
      Chikou.SetAttrs("ColorBlack");
      // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar, which the pair
      // tests use. Rule 23 also reads them.
      FormulaData MnTK = MIN(Tenkan, Kijun);
      MnTK.Name = "MnTK";
      FormulaData MxTK = MAX(Tenkan, Kijun);
      MxTK.Name = "MxTK";
      (Tenkan >= Kijun).Name = "BLTK";
      (Tenkan < Kijun).Name = "BRTK";
      // The Tenkan/Kijun average is shifted by KIJUNPERIOD bars, so the cloud edge lags the lines
      // that make it.
      FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
      SenkouA.Name = "SenkouA";
      SenkouA.SetAttrs("colorBlue");
      // The midpoint window is twice KIJUNPERIOD, so the default 26 gives 52 bars, and the result
      // is shifted by KIJUNPERIOD like SenkouA.
      FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
      SenkouB.Name = "SenkouB";
      SenkouB.SetAttrs("Colorred");
      // MnSAB and MxSAB are the lower and upper cloud edges, used by the two fills that follow.
      FormulaData MnSAB = MIN(SenkouA, SenkouB);
      MnSAB.Name = "MnSAB";
      FormulaData MxSAB = MAX(SenkouA, SenkouB);
      MxSAB.Name = "MxSAB";
      (SenkouA >= SenkouB).Name = "BLSAB";
      (SenkouA < SenkouB).Name = "BRSAB";
      // Shades between the pair and the cloud only when the lower of Tenkan/Kijun is above the
      // cloud's upper edge. The next fill covers the mirror case, with the pair wholly below. When
      // they overlap, neither is drawn.
      FormulaData FILLRGN5 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
      FILLRGN5.SetAttrs("Brush#307FFF00");
      FormulaData FILLRGN6 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
      FILLRGN6.SetAttrs("Brush#30F4A460");
      // The cloud is filled in one of two colours by which Senkou line is higher. On bars where
      // the two are equal, neither fill applies.
      FormulaData FILLRGN7 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
      FILLRGN7.SetAttrs("Brush#300000FF");
      FormulaData FILLRGN8 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
      FILLRGN8.SetAttrs("Brush#30FF0000");
      // The same two-colour fill between Tenkan and Kijun. Equal values leave the gap unfilled.
      FormulaData FILLRGN9 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
      FILLRGN9.SetAttrs("Brush#3500FFFF");
      FormulaData FILLRGN10 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
      FILLRGN10.SetAttrs("Brush#30FF00FF");
      SETTEXTVISIBLE(Tenkan, false);
      SETTEXTVISIBLE(Kijun, false);
      SETTEXTVISIBLE(Chikou, false);
      SETTEXTVISIBLE(SenkouA, false);
      SETTEXTVISIBLE(SenkouB, false);
      // A 3-bar typical-price average, shifted one bar back like MID.
      FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
      DD.Name = "DD";
      DD.SetAttrs("Width2,ColorDarkGreen");
      // DD shifted one more bar back, so each bar compares the short average with its own previous
      // value.
      FormulaData DD1 = REF(DD, 1);
      DD1.Name = "DD1";
      DD1.SetAttrs("Width2,ColorDarkGreen");
      // A 15-bar typical-price average, shifted one bar. It is only drawn, and no rule reads it.
      FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
      WD.Name = "WD";
      WD.SetAttrs("Width3,ColorRed");
      // PLmx and PLmn bound the DD/DD1 band that rule 22 tests. For example, DD 101 and DD1 99
      // give PLmx 101 and PLmn 99.
      FormulaData PLmx = MAX(DD, DD1);
      PLmx.Name = "PLmx";
      FormulaData PLmn = MIN(DD, DD1);
      PLmn.Name = "PLmn";
      SETTEXTVISIBLE(DD, false);
      SETTEXTVISIBLE(DD1, false);
      SETTEXTVISIBLE(WD, false);
      // Two fills between DD and DD1, one when DD is rising and one when it is falling. Equal
      // values get no fill.
      FormulaData FILLRGN43 = FILLRGN(DD > DD1, DD, DD1);
      FILLRGN43.SetAttrs("Brush#5000FF00");
      FormulaData FILLRGN44 = FILLRGN(DD < DD1, DD, DD1);
      FILLRGN44.SetAttrs("Brush#80008000");
      // Each block takes an RSI of the close and finds where it sits between its lowest and
      // highest value over the same length. Lengths run 5, 10 and so on up to 100.
      FormulaData WRSI1 = RSI(CLOSE, 5);
      WRSI1.Name = "WRSI1";
      // For example, RSI 60 in a window whose low is 40 and high is 80 gives (60-40)/(80-40) =
      // 0.5. When the window has any range, the result lies from 0 to 1.
      FormulaData STOCHRSI1 = (WRSI1 - LLV(WRSI1, 5)) / (HHV(WRSI1, 5) - LLV(WRSI1, 5));
      STOCHRSI1.Name = "STOCHRSI1";
      FormulaData WRSI2 = RSI(CLOSE, 10);
      WRSI2.Name = "WRSI2";
      FormulaData STOCHRSI2 = (WRSI2 - LLV(WRSI2, 10)) / (HHV(WRSI2, 10) - LLV(WRSI2, 10));
      STOCHRSI2.Name = "STOCHRSI2";
      FormulaData WRSI3 = RSI(CLOSE, 15);
      WRSI3.Name = "WRSI3";
      FormulaData STOCHRSI3 = (WRSI3 - LLV(WRSI3, 15)) / (HHV(WRSI3, 15) - LLV(WRSI3, 15));
      STOCHRSI3.Name = "STOCHRSI3";
      FormulaData WRSI4 = RSI(CLOSE, 20);
      WRSI4.Name = "WRSI4";
      FormulaData STOCHRSI4 = (WRSI4 - LLV(WRSI4, 20)) / (HHV(WRSI4, 20) - LLV(WRSI4, 20));
      STOCHRSI4.Name = "STOCHRSI4";
      FormulaData WRSI5 = RSI(CLOSE, 25);
      WRSI5.Name = "WRSI5";
      FormulaData STOCHRSI5 = (WRSI5 - LLV(WRSI5, 25)) / (HHV(WRSI5, 25) - LLV(WRSI5, 25));
      STOCHRSI5.Name = "STOCHRSI5";
      FormulaData WRSI6 = RSI(CLOSE, 30);
      WRSI6.Name = "WRSI6";
      FormulaData STOCHRSI6 = (WRSI6 - LLV(WRSI6, 30)) / (HHV(WRSI6, 30) - LLV(WRSI6, 30));
      STOCHRSI6.Name = "STOCHRSI6";
      FormulaData WRSI7 = RSI(CLOSE, 35);
      WRSI7.Name = "WRSI7";
      FormulaData STOCHRSI7 = (WRSI7 - LLV(WRSI7, 35)) / (HHV(WRSI7, 35) - LLV(WRSI7, 35));
      STOCHRSI7.Name = "STOCHRSI7";
      FormulaData WRSI8 = RSI(CLOSE, 40);
      WRSI8.Name = "WRSI8";
      FormulaData STOCHRSI8 = (WRSI8 - LLV(WRSI8, 40)) / (HHV(WRSI8, 40) - LLV(WRSI8, 40));
      STOCHRSI8.Name = "STOCHRSI8";
      FormulaData WRSI9 = RSI(CLOSE, 45);
      WRSI9.Name = "WRSI9";
      FormulaData STOCHRSI9 = (WRSI9 - LLV(WRSI9, 45)) / (HHV(WRSI9, 45) - LLV(WRSI9, 45));
      STOCHRSI9.Name = "STOCHRSI9";
      FormulaData WRSI10 = RSI(CLOSE, 50);
      WRSI10.Name = "WRSI10";
      FormulaData STOCHRSI10 = (WRSI10 - LLV(WRSI10, 50)) / (HHV(WRSI10, 50) - LLV(WRSI10, 50));
      STOCHRSI10.Name = "STOCHRSI10";
      FormulaData WRSI11 = RSI(CLOSE, 55);
      WRSI11.Name = "WRSI11";
      FormulaData STOCHRSI11 = (WRSI11 - LLV(WRSI11, 55)) / (HHV(WRSI11, 55) - LLV(WRSI11, 55));
      STOCHRSI11.Name = "STOCHRSI11";
      FormulaData WRSI12 = RSI(CLOSE, 60);
      WRSI12.Name = "WRSI12";
      FormulaData STOCHRSI12 = (WRSI12 - LLV(WRSI12, 60)) / (HHV(WRSI12, 60) - LLV(WRSI12, 60));
      STOCHRSI12.Name = "STOCHRSI12";
      FormulaData WRSI13 = RSI(CLOSE, 65);
      WRSI13.Name = "WRSI13";
      FormulaData STOCHRSI13 = (WRSI13 - LLV(WRSI13, 65)) / (HHV(WRSI13, 65) - LLV(WRSI13, 65));
      STOCHRSI13.Name = "STOCHRSI13";
      FormulaData WRSI14 = RSI(CLOSE, 70);
      WRSI14.Name = "WRSI14";
      FormulaData STOCHRSI14 = (WRSI14 - LLV(WRSI14, 70)) / (HHV(WRSI14, 70) - LLV(WRSI14, 70));
      STOCHRSI14.Name = "STOCHRSI14";
      FormulaData WRSI15 = RSI(CLOSE, 75);
      WRSI15.Name = "WRSI15";
      FormulaData STOCHRSI15 = (WRSI15 - LLV(WRSI15, 75)) / (HHV(WRSI15, 75) - LLV(WRSI15, 75));
      STOCHRSI15.Name = "STOCHRSI15";
      FormulaData WRSI16 = RSI(CLOSE, 80);
      WRSI16.Name = "WRSI16";
      FormulaData STOCHRSI16 = (WRSI16 - LLV(WRSI16, 80)) / (HHV(WRSI16, 80) - LLV(WRSI16, 80));
      STOCHRSI16.Name = "STOCHRSI16";
      FormulaData WRSI17 = RSI(CLOSE, 85);
      WRSI17.Name = "WRSI17";
      FormulaData STOCHRSI17 = (WRSI17 - LLV(WRSI17, 85)) / (HHV(WRSI17, 85) - LLV(WRSI17, 85));
      STOCHRSI17.Name = "STOCHRSI17";
      FormulaData WRSI18 = RSI(CLOSE, 90);
      WRSI18.Name = "WRSI18";
      FormulaData STOCHRSI18 = (WRSI18 - LLV(WRSI18, 90)) / (HHV(WRSI18, 90) - LLV(WRSI18, 90));
      STOCHRSI18.Name = "STOCHRSI18";
      FormulaData WRSI19 = RSI(CLOSE, 95);
      WRSI19.Name = "WRSI19";
      FormulaData STOCHRSI19 = (WRSI19 - LLV(WRSI19, 95)) / (HHV(WRSI19, 95) - LLV(WRSI19, 95));
      STOCHRSI19.Name = "STOCHRSI19";
      // The longest reading uses 100 bars for both RSI and its window, so it needs the most
      // history before it has values.
      FormulaData WRSI20 = RSI(CLOSE, 100);
      WRSI20.Name = "WRSI20";
      FormulaData STOCHRSI20 = (WRSI20 - LLV(WRSI20, 100)) / (HHV(WRSI20, 100) - LLV(WRSI20, 100));
      STOCHRSI20.Name = "STOCHRSI20";
      // Each vote is 1 when its StochRSI is at or above the midpoint 0.5, and 0 otherwise. A
      // reading of exactly 0.5 counts as 1.
      FormulaData A1 = IF(STOCHRSI1 >= 0.5, 1, 0);
      A1.Name = "A1";
      FormulaData A2 = IF(STOCHRSI2 >= 0.5, 1, 0);
      A2.Name = "A2";
      FormulaData A3 = IF(STOCHRSI3 >= 0.5, 1, 0);
      A3.Name = "A3";
      FormulaData A4 = IF(STOCHRSI4 >= 0.5, 1, 0);
      A4.Name = "A4";
      FormulaData A5 = IF(STOCHRSI5 >= 0.5, 1, 0);
      A5.Name = "A5";
      FormulaData A6 = IF(STOCHRSI6 >= 0.5, 1, 0);
      A6.Name = "A6";
      FormulaData A7 = IF(STOCHRSI7 >= 0.5, 1, 0);
      A7.Name = "A7";
      FormulaData A8 = IF(STOCHRSI8 >= 0.5, 1, 0);
      A8.Name = "A8";
      FormulaData A9 = IF(STOCHRSI9 >= 0.5, 1, 0);
      A9.Name = "A9";
      FormulaData A10 = IF(STOCHRSI10 >= 0.5, 1, 0);
      A10.Name = "A10";
      FormulaData A11 = IF(STOCHRSI11 >= 0.5, 1, 0);
      A11.Name = "A11";
      FormulaData A12 = IF(STOCHRSI12 >= 0.5, 1, 0);
      A12.Name = "A12";
      FormulaData A13 = IF(STOCHRSI13 >= 0.5, 1, 0);
      A13.Name = "A13";
      FormulaData A14 = IF(STOCHRSI14 >= 0.5, 1, 0);
      A14.Name = "A14";
      FormulaData A15 = IF(STOCHRSI15 >= 0.5, 1, 0);
      A15.Name = "A15";
      FormulaData A16 = IF(STOCHRSI16 >= 0.5, 1, 0);
      A16.Name = "A16";
      FormulaData A17 = IF(STOCHRSI17 >= 0.5, 1, 0);
      A17.Name = "A17";
      FormulaData A18 = IF(STOCHRSI18 >= 0.5, 1, 0);
      A18.Name = "A18";
      FormulaData A19 = IF(STOCHRSI19 >= 0.5, 1, 0);
      A19.Name = "A19";
      FormulaData A20 = IF(STOCHRSI20 >= 0.5, 1, 0);
      A20.Name = "A20";
      // Counts the votes, so Total runs from 0 to 20. For example, 13 readings at or above 0.5
      // give 13.
      FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
      Total.Name = "Total";
      Total.SetAttrs("Width3,ColorBlack");
      // A 5-bar average of Total. It is not in the returned package.
      FormulaData TotalA = MA(Total, 5);
      TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width3,ColorRed");
      // Closeup includes unchanged closes, so Closeup and CloseDn split every bar with a prior
      // close. A bar is never in both.
      FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
      Closeup.Name = "Closeup";
      FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
      CloseDn.Name = "CloseDn";
      // The nested IFs test DALDARA in turn, and only the branch whose number matches can return
      // STOCK. AA1 marks up-closes where the chosen reading is weak. For DALDARA 1, weak means Total
      // below the previous bar. For DALDARA 2 to 21, weak means the selected A is 0.
      FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
      // AA1 keeps a hollow white body with a dark-red outline, which marks an up close on a weak
      // reading. AA2 below fills the body for down closes.
      AA1.Name = "AA1";
      AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
      // The same weak test as AA1, restricted to down closes. For example, with DALDARA 1, Total
      // 12 after 13 is falling, and a lower close lands the bar here.
      FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
      AA2.Name = "AA2";
      AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
      // This is the complement of AA1. The chosen reading is strong, which means Total is not
      // falling or the selected A is 1, and the close is up. For a given DALDARA from 1 to 21, each
      // bar falls into exactly one of AA1 to AA4.
      FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
      AA3.Name = "AA3";
      AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      // The strong test on down closes. For example, with DALDARA 5, A4 (the 20-period reading)
      // equal to 1 and a lower close select AA4.
      FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
      AA4.Name = "AA4";
      AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
      // Rule 22 splits bars by the close against the DD/DD1 band: below PLmn is red, at or above
      // PLmx is blue, and inside (or on PLmn) is gold. A close exactly on PLmn, below PLmx, is
      // gold.
      FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
      // The close is below the band's lower edge on an up close. With PLmn 99, PLmx 101 and a
      // close of 98, the bar is red.
      AA5.Name = "AA5";
      AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
      FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
      AA6.Name = "AA6";
      AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
      // At or above the upper edge is blue. With PLmx 101, a close of 101 or higher qualifies.
      FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
      AA7.Name = "AA7";
      AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
      AA8.Name = "AA8";
      AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
      // Gold covers the middle band from PLmn up to just below PLmx. With PLmn 99 and PLmx 101, a
      // close of 100 is gold. When DD equals DD1 this range is empty, and every bar is red or
      // blue.
      FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
      AA9.Name = "AA9";
      AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
      AA10.Name = "AA10";
      AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
      // Rule 23 applies the same three-way split using MnTK and MxTK. A close exactly on MnTK,
      // below MxTK, is gold.
      FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
      // Same split as rule 22 with MnTK and MxTK. For example, Tenkan 105 and Kijun 103 give MnTK
      // 103 and MxTK 105, so a close of 102 is red, 104 is gold and 106 is blue.
      AA11.Name = "AA11";
      AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
      FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
      AA12.Name = "AA12";
      AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
      FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
      AA13.Name = "AA13";
      AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
      AA14.Name = "AA14";
      AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
      // When Tenkan equals Kijun, MnTK equals MxTK, so the gold range is empty.
      FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
      AA15.Name = "AA15";
      AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
      AA16.Name = "AA16";
      AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
      // Text display is switched off with SETTEXTVISIBLE for all 16 colour series, as for the
      // bands and Ichimoku lines above.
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
      // The package holds 41 series: 9 bands, 5 Ichimoku lines, 6 cloud fills, 3 typical-price
      // lines, 2 of their fills and the 16 colour series. Intermediate series such as MID, Base,
      // Total and the StochRSI readings are built but not returned.
      return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FILLRGN5, FILLRGN6, FILLRGN7, FILLRGN8, FILLRGN9, FILLRGN10, DD, DD1, WD, FILLRGN43, FILLRGN44, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
    }

    /// <summary>
    /// The display name is "Clouds" rather than the class name.
    /// </summary>
    public override string LongName => "Clouds";

    /// <summary>
    /// The description is left empty.
    /// </summary>
    public override string Description => "";
  }
}
