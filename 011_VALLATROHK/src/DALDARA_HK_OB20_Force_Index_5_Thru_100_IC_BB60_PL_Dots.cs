/*
 * Builds a chart overlay from price bars: a band around a lagged typical-price average,
 * Ichimoku-style Tenkan, Kijun, Senkou and Chikou lines with shaded regions between them, and
 * short lagged averages with their own shading. It also turns twenty exponential averages of
 * volume times close change into 0/1 flags and their sum, Total. The DALDARA input then picks one
 * rule for colouring the price bars. The rule can use the count or a single flag, the close
 * against the last two short averages, or the close against Tenkan and Kijun. Everything is
 * computed in one call to Run from the parameter fields. Each colouring series is NaN except on
 * bars where its rule holds.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  /// <summary>
  /// Run reads the parameter fields below and stores the provider it receives before it builds any
  /// series.
  /// </summary>
  [UserCategory("HK")]
  public class DALDARA_HK_OB20_Force_Index_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
  {
    /// <summary>
    /// Bar count for the band's typical-price average and for the standard deviation of the close.
    /// </summary>
    public double BBN;
    /// <summary>
    /// P1 and P2 set how many standard deviations the inner and outer bands sit from MID.
    /// </summary>
    public double P1;
    public double P2;
    /// <summary>
    /// TENKANPERIOD and KIJUNPERIOD are the high/low windows for Tenkan and Kijun. KIJUNPERIOD also
    /// sets the Senkou shift, the SenkouB window and the Chikou offset.
    /// </summary>
    public double TENKANPERIOD;
    public double KIJUNPERIOD;
    /// <summary>
    /// Zero blanks the Chikou line. Any other value draws it.
    /// </summary>
    public double CHIKOU_PLT;
    public double DALDARA;

    public DALDARA_HK_OB20_Force_Index_5_Thru_100_IC_BB60_PL_Dots()
    {
      // Each call passes a name, a default value, then the lowest and highest allowed value, as
      // the DALDARA range comment reads.
      AddParam("BBN", "60", "10", "100", "", FormulaParamType.INPUT);
      AddParam("P1", "1", ".8", "3", "", FormulaParamType.INPUT);
      AddParam("P2", "2", "1.8", "4", "", FormulaParamType.INPUT);
      AddParam ("TenkanPeriod", "9", "0", "100", "", FormulaParamType.INPUT);
      AddParam ("KijunPeriod", "26", "0", "100", "", FormulaParamType.INPUT);
      AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.INPUT);
      // DALDARA runs from 0 to 23. Values 1 to 21 use the force-index count, 22 uses the short
      // averages and 23 uses Tenkan and Kijun.
      AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.INPUT);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      // The price series H, L, C, V and CLOSE used below are read only after this assignment.
      DataProvider = DP;
      // Typical price (H + L + C) / 3 is averaged over BBN bars and taken from the previous bar,
      // so the current bar never feeds its own midline.
      var MID = REF(MA((H + L + C) / 3, BBN), 1);
      MID.Name = "MID";
      MID.SetAttrs ("Width3,ColorBlue");
      // With MID 100, a deviation of 2 and P1 1, HL is 102 and LL is 98. With P2 2, HL2 and LL2
      // land at 104 and 96.
      var HL = MID + P1 * STDP (CLOSE, BBN);
      HL.Name = "HL";
      HL.SetAttrs ("Width2,ColorBlack");
      var LL = MID - P1 * STDP (CLOSE, BBN);
      LL.Name = "LL";
      LL.SetAttrs ("Width2,ColorBlack");
      var HL2 = MID + P2 * STDP (CLOSE, BBN);
      HL2.Name = "HL2";
      HL2.SetAttrs ("Width2,ColorBlack");
      var LL2 = MID - P2 * STDP (CLOSE, BBN);
      LL2.Name = "LL2";
      LL2.SetAttrs ("Width2,ColorBlack");

      // Turns off the text for the five band lines. The same is done below for each group of
      // plotted lines.
      SETTEXTVISIBLE (MID, false);
      SETTEXTVISIBLE (HL, false);
      SETTEXTVISIBLE (LL, false);
      SETTEXTVISIBLE (HL2, false);
      SETTEXTVISIBLE (LL2, false);

      // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars, so a
      // 9-bar high of 110 and low of 100 give 105. Kijun does the same over KIJUNPERIOD.
      var Tenkan = (HHV (H, TENKANPERIOD) + LLV (L, TENKANPERIOD)) / 2;
      Tenkan.Name = "Tenkan";
      Tenkan.SetAttrs ("ColorCyan");
      var Kijun = (HHV (H, KIJUNPERIOD) + LLV (L, KIJUNPERIOD)) / 2;
      Kijun.Name = "Kijun";
      Kijun.SetAttrs ("ColorMagenta");
      // With CHIKOU_PLT 0 every value is NaN, so no line has values. Otherwise the line takes the
      // close at an offset of minus KIJUNPERIOD, the opposite direction from REF(x, 1).
      var Chikou = IF (CHIKOU_PLT == 0, double.NaN, REF (C, -KIJUNPERIOD));
      Chikou.Name = "Chikou";
      Chikou.SetAttrs ("ColorBlack");
      // MnTK and MxTK hold the lower and higher of Tenkan and Kijun on each bar. The first two
      // shades and the DALDARA 23 rule compare against them.
      var MnTK = MIN (Tenkan, Kijun);
      MnTK.Name = "MnTK";
      var MxTK = MAX (Tenkan, Kijun);
      MxTK.Name = "MxTK";
      var BLTK = Tenkan >= Kijun;
      BLTK.Name = "BLTK";
      var BRTK = Tenkan < Kijun;
      BRTK.Name = "BRTK";

      // Both Senkou lines take their values from KIJUNPERIOD bars back. SenkouB's midpoint spans
      // twice KIJUNPERIOD, 52 bars with the default 26.
      var SenkouA = REF ((Tenkan + Kijun) / 2, KIJUNPERIOD);
      SenkouA.Name = "SenkouA";
      SenkouA.SetAttrs ("colorBlue");
      var SenkouB = REF ((HHV (H, 2 * KIJUNPERIOD) + LLV (L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
      SenkouB.Name = "SenkouB";
      SenkouB.SetAttrs ("Colorred");
      // MnSAB and MxSAB give the lower and higher Senkou line for the two shades that compare
      // Tenkan and Kijun against the Senkou pair.
      var MnSAB = MIN (SenkouA, SenkouB);
      MnSAB.Name = "MnSAB";
      var MxSAB = MAX (SenkouA, SenkouB);
      MxSAB.Name = "MxSAB";
      var BLSAB = SenkouA >= SenkouB;
      BLSAB.Name = "BLSAB";
      var BRSAB = SenkouA < SenkouB;
      BRSAB.Name = "BRSAB";

      // Each FILLRGN takes a condition and the two series bounding the shade. This one fills only
      // where even the lower of Tenkan and Kijun is above the higher Senkou line. The next fills
      // only where the higher is below the lower Senkou line, so the two never shade the same bar.
      var TENKANKUMOCLOUD = FILLRGN ((MnTK > MxSAB), MnTK, MxSAB);
      TENKANKUMOCLOUD.SetAttrs ("Brush#307FFF00");
      var KIJUNKUMOCLOUD = FILLRGN ((MxTK < MnSAB), MxTK, MnSAB);
      KIJUNKUMOCLOUD.SetAttrs ("Brush#30F4A460");
      // The Senkou pair and the Tenkan/Kijun pair each get one shade per strict ordering. On a bar
      // where the two lines are equal, neither shade applies.
      var KUMOBLDNCLOUD = FILLRGN ((SenkouA > SenkouB), SenkouA, SenkouB);
      KUMOBLDNCLOUD.SetAttrs ("Brush#300000FF");
      var KUMORDDNCLOUD = FILLRGN ((SenkouB > SenkouA), SenkouA, SenkouB);
      KUMORDDNCLOUD.SetAttrs ("Brush#30FF0000");
      var TENKANSENCLOUD = FILLRGN ((Tenkan > Kijun), Tenkan, Kijun);
      TENKANSENCLOUD.SetAttrs ("Brush#3500FFFF");
      var KIJUNSENCLOUD = FILLRGN ((Kijun > Tenkan), Tenkan, Kijun);
      KIJUNSENCLOUD.SetAttrs ("Brush#30FF00FF");

      SETTEXTVISIBLE (Tenkan, false);
      SETTEXTVISIBLE (Kijun, false);
      SETTEXTVISIBLE (Chikou, false);
      SETTEXTVISIBLE (SenkouA, false);
      SETTEXTVISIBLE (SenkouB, false);

      // DD is the 3-bar typical-price average from the previous bar, and DD1 is that value one bar
      // further back. PLmx and PLmn therefore bracket the last two readings. WD is the 15-bar
      // counterpart.
      var DD = REF (MA ((H + L + C) / 3, 3), 1);
      DD.Name = "DD";
      DD.SetAttrs ("Width2,ColorDarkGreen");
      var DD1 = REF (DD, 1);
      DD1.Name = "DD1";
      DD1.SetAttrs ("Width2,ColorDarkGreen");
      var WD = REF (MA ((H + L + C) / 3, 15), 1);
      WD.Name = "WD";
      WD.SetAttrs ("Width3,ColorRed");
      var PLmx = MAX (DD, DD1);
      PLmx.Name = "PLmx";
      var PLmn = MIN (DD, DD1);
      PLmn.Name = "PLmn";

      SETTEXTVISIBLE (DD, false);
      SETTEXTVISIBLE (DD1, false);
      SETTEXTVISIBLE (WD, false);

      // The two conditions shade bars where DD rose from DD1 and bars where it fell. Equal values
      // get no shade.
      var DDCLD = FILLRGN ((DD > DD1), DD, DD1);
      DDCLD.SetAttrs("Brush#5000FF00");
      var DDRDD = FILLRGN ((DD < DD1), DD, DD1);
      DDRDD.SetAttrs ("Brush#80008000");

      // Volume times the change in close from the previous bar: a rise of 0.5 on volume 1000 gives
      // 500.
      var RAW = V * (C - REF(C, 1));
      RAW.Name = "RAW";
      // Each flag is 1 where the EMA of RAW is at or above zero and 0 below. Periods step by 5
      // from A1 to A20, so flag An uses period 5n: A3 uses 15 and A20 uses 100.
      var A1 = IF (EMA (RAW, 5) >= 0, 1, 0);
      A1.Name = "A1";
      var A2 = IF (EMA (RAW, 10) >= 0, 1, 0);
      A2.Name = "A2";
      var A3 = IF (EMA (RAW, 15) >= 0, 1, 0);
      A3.Name = "A3";
      var A4 = IF (EMA (RAW, 20) >= 0, 1, 0);
      A4.Name = "A4";
      var A5 = IF (EMA (RAW, 25) >= 0, 1, 0);
      A5.Name = "A5";
      var A6 = IF (EMA (RAW, 30) >= 0, 1, 0);
      A6.Name = "A6";
      var A7 = IF (EMA (RAW, 35) >= 0, 1, 0);
      A7.Name = "A7";
      var A8 = IF(EMA (RAW, 40) >= 0, 1, 0);
      A8.Name = "A8";
      var A9 = IF (EMA (RAW, 45) >= 0, 1, 0);
      A9.Name = "A9";
      var A10 = IF (EMA (RAW, 50) >= 0, 1, 0);
      A10.Name = "A10";
      var A11 = IF (EMA (RAW, 55) >= 0, 1, 0);
      A11.Name = "A11";
      var A12 = IF (EMA (RAW, 60) >= 0, 1, 0);
      A12.Name = "A12";
      var A13 = IF (EMA (RAW, 65) >= 0, 1, 0);
      A13.Name = "A13";
      var A14 = IF (EMA (RAW, 70) >= 0, 1, 0);
      A14.Name = "A14";
      var A15 = IF (EMA (RAW, 75) >= 0, 1, 0);
      A15.Name = "A15";
      var A16 = IF (EMA (RAW, 80) >= 0, 1, 0);
      A16.Name = "A16";
      var A17 = IF (EMA (RAW, 85) >= 0, 1, 0);
      A17.Name = "A17";
      var A18 = IF (EMA (RAW, 90) >= 0, 1, 0);
      A18.Name = "A18";
      var A19 = IF (EMA (RAW, 95) >= 0, 1, 0);
      A19.Name = "A19";
      var A20 = IF (EMA (RAW, 100) >= 0, 1, 0);
      A20.Name = "A20";

      // Total counts the non-negative EMAs and runs from 0 to 20. If 14 of the 20 averages are at
      // or above zero, Total is 14.
      var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 +
                  A14 + A15 + A16 + A17 + A18 + A19 + A20;
      Total.Name = "Total";
      Total.SetAttrs ("Width3,ColorBlack");
      // Five-bar simple average of the count, so counts of 10, 12, 14, 14 and 15 give 13.
      var TotalA = MA (Total, 5);
      TotalA.Name = "TotalA";
      TotalA.SetAttrs ("Width3,ColorRed");

      // Closeup uses >= and CloseDn uses <, so an unchanged close counts as up and the two never
      // hold together.
      var Closeup = CLOSE >= REF (CLOSE, 1);
      Closeup.Name = "Closeup";
      var CloseDn = CLOSE < REF (CLOSE, 1);
      CloseDn.Name = "CloseDn";

      // DALDARA chooses the bar-colouring rule. A value of 1 compares Total with its previous value,
      // and values 2 to 21 use the flag A(DALDARA-1). AA1 to AA4 cover the four combinations of flag
      // and close direction, so at most one of them paints a given bar. DALDARA 0 matches no branch in
      // any series, so no bars are coloured.
      var AA1 = IF (DALDARA == 1 & Total < REF (Total, 1) & Closeup, STOCK, 
                  IF (DALDARA == 2 & A1 == 0 & Closeup, STOCK, 
                  IF (DALDARA == 3 & A2 == 0 & Closeup, STOCK, 
                  IF (DALDARA == 4 & A3 == 0 & Closeup, STOCK, 
                  IF (DALDARA == 5 & A4 == 0 & Closeup, STOCK, 
                  IF (DALDARA == 6 & A5 == 0 & Closeup, STOCK, 
                  IF (DALDARA == 7 & A6 == 0 & Closeup, STOCK, 
                  IF (DALDARA == 8 & A7 == 0 & Closeup, STOCK, 
                  IF (DALDARA == 9 & A8 == 0 & Closeup, STOCK, 
                  IF (DALDARA == 10 & A9 == 0 & Closeup, STOCK,
                  IF (DALDARA == 11 & A10 == 0 & Closeup, STOCK,
                  IF (DALDARA == 12 & A11 == 0 & Closeup, STOCK, 
                  IF (DALDARA == 13 & A12 == 0 & Closeup, STOCK, 
                  IF (DALDARA == 14 & A13 == 0 & Closeup, STOCK, 
                  IF (DALDARA == 15 & A14 == 0 & Closeup, STOCK, 
                  IF (DALDARA == 16 & A15 == 0 & Closeup, STOCK, 
                  IF (DALDARA == 17 & A16 == 0 & Closeup, STOCK, 
                  IF (DALDARA == 18 & A17 == 0 & Closeup, STOCK, 
                  IF (DALDARA == 19 & A18 == 0 & Closeup, STOCK, 
                  IF (DALDARA == 20 & A19 == 0 & Closeup, STOCK, 
                  IF (DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
      // Trace: DALDARA 2 reads A1, the 5-period flag, and DALDARA 21 reads A20, the 100-period
      // flag. With DALDARA 1, a Total of 12 after 14 is a fall, so the bar goes to AA1 on an up
      // close and AA2 on a down close. A non-whole DALDARA such as 2.5 equals no branch value.
      AA1.Name = "AA1";
      // Up-close series use a white brush and down-close series a brush of the outline colour. AA1
      // and AA2 are dark red, and AA3 and AA4 are blue.
      AA1.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
      // Same chain as AA1 with CloseDn in place of Closeup, so a bar with a falling count or a 0
      // flag lands here when the close dropped.
      var AA2 = IF (DALDARA == 1 & Total < REF (Total, 1) & CloseDn, STOCK, 
                  IF (DALDARA == 2 & A1 == 0 & CloseDn , STOCK, 
                  IF (DALDARA == 3 & A2 == 0 & CloseDn , STOCK, 
                  IF (DALDARA == 4 & A3 == 0 & CloseDn , STOCK, 
                  IF (DALDARA == 5 & A4 == 0 & CloseDn , STOCK, 
                  IF (DALDARA == 6 & A5 == 0 & CloseDn , STOCK, 
                  IF (DALDARA == 7 & A6 == 0 & CloseDn , STOCK, 
                  IF (DALDARA == 8 & A7 == 0 & CloseDn , STOCK, 
                  IF (DALDARA == 9 & A8 == 0 & CloseDn , STOCK, 
                  IF (DALDARA == 10 & A9 == 0 & CloseDn , STOCK,
                  IF (DALDARA == 11 & A10 == 0 & CloseDn , STOCK,
                  IF (DALDARA == 12 & A11 == 0 & CloseDn , STOCK, 
                  IF (DALDARA == 13 & A12 == 0 & CloseDn , STOCK, 
                  IF (DALDARA == 14 & A13 == 0 & CloseDn , STOCK, 
                  IF (DALDARA == 15 & A14 == 0 & CloseDn , STOCK, 
                  IF (DALDARA == 16 & A15 == 0 & CloseDn , STOCK, 
                  IF (DALDARA == 17 & A16 == 0 & CloseDn , STOCK, 
                  IF (DALDARA == 18 & A17 == 0 & CloseDn , STOCK, 
                  IF (DALDARA == 19 & A18 == 0 & CloseDn , STOCK, 
                  IF (DALDARA == 20 & A19 == 0 & CloseDn , STOCK, 
                  IF (DALDARA == 21 & A20 == 0 & CloseDn , STOCK, double.NaN)))))))))))))))))))));
      AA2.Name = "AA2";
      AA2.SetAttrs ("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
      // AA3 and AA4 mirror AA1 and AA2 with the opposite test: Total at or above its previous
      // value, or the selected flag equal to 1.
      var AA3 = IF (DALDARA == 1 & Total >= REF (Total, 1) & Closeup, STOCK, 
                  IF (DALDARA == 2 & A1 == 1 & Closeup , STOCK, 
                  IF (DALDARA == 3 & A2 == 1 & Closeup , STOCK, 
                  IF (DALDARA == 4 & A3 == 1 & Closeup , STOCK, 
                  IF (DALDARA == 5 & A4 == 1 & Closeup , STOCK, 
                  IF (DALDARA == 6 & A5 == 1 & Closeup , STOCK, 
                  IF (DALDARA == 7 & A6 == 1 & Closeup , STOCK, 
                  IF (DALDARA == 8 & A7 == 1 & Closeup , STOCK, 
                  IF (DALDARA == 9 & A8 == 1 & Closeup , STOCK, 
                  IF (DALDARA == 10 & A9 == 1 & Closeup , STOCK,
                  IF (DALDARA == 11 & A10 == 1 & Closeup , STOCK,
                  IF (DALDARA == 12 & A11 == 1 & Closeup , STOCK, 
                  IF (DALDARA == 13 & A12 == 1 & Closeup , STOCK, 
                  IF (DALDARA == 14 & A13 == 1 & Closeup , STOCK, 
                  IF (DALDARA == 15 & A14 == 1 & Closeup , STOCK, 
                  IF (DALDARA == 16 & A15 == 1 & Closeup , STOCK, 
                  IF (DALDARA == 17 & A16 == 1 & Closeup , STOCK, 
                  IF (DALDARA == 18 & A17 == 1 & Closeup , STOCK, 
                  IF (DALDARA == 19 & A18 == 1 & Closeup , STOCK, 
                  IF (DALDARA == 20 & A19 == 1 & Closeup , STOCK, 
                  IF (DALDARA == 21 & A20 == 1 & Closeup , STOCK, double.NaN)))))))))))))))))))));
      AA3.Name = "AA3";
      AA3.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      // Catches a steady or rising count, or a 1 flag, on a bar whose close fell.
      var AA4 = IF (DALDARA == 1 & Total >= REF (Total, 1) & CloseDn, STOCK, 
                  IF (DALDARA == 2 & A1 == 1 & CloseDn , STOCK, 
                  IF (DALDARA == 3 & A2 == 1 & CloseDn , STOCK, 
                  IF (DALDARA == 4 & A3 == 1 & CloseDn , STOCK, 
                  IF (DALDARA == 5 & A4 == 1 & CloseDn , STOCK, 
                  IF (DALDARA == 6 & A5 == 1 & CloseDn , STOCK, 
                  IF (DALDARA == 7 & A6 == 1 & CloseDn , STOCK, 
                  IF (DALDARA == 8 & A7 == 1 & CloseDn , STOCK, 
                  IF (DALDARA == 9 & A8 == 1 & CloseDn , STOCK, 
                  IF (DALDARA == 10 & A9 == 1 & CloseDn , STOCK,
                  IF (DALDARA == 11 & A10 == 1 & CloseDn , STOCK,
                  IF (DALDARA == 12 & A11 == 1 & CloseDn , STOCK, 
                  IF (DALDARA == 13 & A12 == 1 & CloseDn , STOCK, 
                  IF (DALDARA == 14 & A13 == 1 & CloseDn , STOCK, 
                  IF (DALDARA == 15 & A14 == 1 & CloseDn , STOCK, 
                  IF (DALDARA == 16 & A15 == 1 & CloseDn , STOCK, 
                  IF (DALDARA == 17 & A16 == 1 & CloseDn , STOCK, 
                  IF (DALDARA == 18 & A17 == 1 & CloseDn , STOCK, 
                  IF (DALDARA == 19 & A18 == 1 & CloseDn , STOCK, 
                  IF (DALDARA == 20 & A19 == 1 & CloseDn , STOCK, 
                  IF (DALDARA == 21 & A20 == 1 & CloseDn , STOCK, double.NaN)))))))))))))))))))));
      AA4.Name = "AA4";
      AA4.SetAttrs ("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
      // DALDARA 22 colours bars by where the close sits against the last two 3-bar averages. Below
      // both is red, at or above both is blue, and between them (or on PLmn) is gold.
      var AA5 = IF (DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
      // Example: DD 101 and DD1 99 give PLmx 101 and PLmn 99. A close of 98 is red, 100 is gold
      // and 101 is blue.
      AA5.Name = "AA5";
      AA5.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORRed");
      var AA6 = IF (DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
      AA6.Name = "AA6";
      AA6.SetAttrs ("width2,MONOSTOCK,BRUSHRed,COLORRed");
      var AA7 = IF (DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
      AA7.Name = "AA7";
      AA7.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      var AA8 = IF (DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
      AA8.Name = "AA8";
      AA8.SetAttrs ("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
      // Gold runs from PLmn up to but not including PLmx, so the three ranges cover every close
      // without overlap. When DD equals DD1 the gold range is empty.
      var AA9 = IF (DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
      AA9.Name = "AA9";
      AA9.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      var AA10 = IF (DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
      AA10.Name = "AA10";
      AA10.SetAttrs ("width2,MONOSTOCK,BRUSHGold,COLORGold");
      // DALDARA 23 applies the same red, blue and gold scheme against the lower and higher of Tenkan
      // and Kijun.
      var AA11 = IF (DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
      // With Tenkan 105 and Kijun 108, MnTK is 105 and MxTK is 108. A close of 104 is red, 106 is
      // gold and 108 is blue.
      AA11.Name = "AA11";
      AA11.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORRed");
      var AA12 = IF (DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
      AA12.Name = "AA12";
      AA12.SetAttrs ("width2,MONOSTOCK,BRUSHRed,COLORRed");
      var AA13 = IF (DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
      AA13.Name = "AA13";
      AA13.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      var AA14 = IF (DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
      AA14.Name = "AA14";
      AA14.SetAttrs ("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
      // As with DALDARA 22, gold is empty on bars where Tenkan equals Kijun.
      var AA15 = IF (DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
      AA15.Name = "AA15";
      AA15.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      var AA16 = IF (DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
      AA16.Name = "AA16";
      AA16.SetAttrs ("width2,MONOSTOCK,BRUSHGold,COLORGold");

      // Turns off the text for all sixteen colouring series.
      SETTEXTVISIBLE (AA1, false);
      SETTEXTVISIBLE (AA2, false);
      SETTEXTVISIBLE (AA3, false);
      SETTEXTVISIBLE (AA4, false);
      SETTEXTVISIBLE (AA5, false);
      SETTEXTVISIBLE (AA6, false);
      SETTEXTVISIBLE (AA7, false);
      SETTEXTVISIBLE (AA8, false);
      SETTEXTVISIBLE (AA9, false);
      SETTEXTVISIBLE (AA10, false);
      SETTEXTVISIBLE (AA11, false);
      SETTEXTVISIBLE (AA12, false);
      SETTEXTVISIBLE (AA13, false);
      SETTEXTVISIBLE (AA14, false);
      SETTEXTVISIBLE (AA15, false);
      SETTEXTVISIBLE (AA16, false);

      // Hands back the bands, Ichimoku lines, shades, short averages, the twenty flags and all
      // sixteen colouring series as one package.
      return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB,
                                                    TENKANKUMOCLOUD, KIJUNKUMOCLOUD, KUMOBLDNCLOUD, KUMORDDNCLOUD,
                                                    TENKANSENCLOUD, KIJUNSENCLOUD, DD, DD1, WD, DDCLD, DDRDD, A1, 
                                                    A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, 
                                                    A16, A17, A18, A19, A20, AA1, AA2, AA3, AA4, AA5, AA6, AA7, 
                                                    AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
    }
    /// <summary>
    /// LongName gives the formula's display text, and Description is left empty.
    /// </summary>
    public override string LongName => "Clouds";
    public override string Description => "";
  }
}
