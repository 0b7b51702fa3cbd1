

/*
 * Builds a set of price-chart series from bar data and returns them for drawing. The first group
 * is a band: a lagged typical-price average with offsets of two standard deviations. The second is
 * a set of Tenkan, Kijun, Chikou and Senkou lines with shaded regions between them. The third is a
 * pair of short lagged averages with their own fill. A vote across twenty DeMarker-style windows,
 * together with the pivot and Tenkan/Kijun lines, then drives sixteen bar-colouring series, and
 * DALDARA decides which of them may hold values. The constructor registers seven parameters named
 * like the public fields, and Run assigns DataProvider before it builds any series from H, L and
 * C.
 */
using Microsoft.VisualBasic;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class DALDARA_HK_OB20_DeMarker_1_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
  {
    /// <summary>
    /// DALDARA is only compared with whole numbers from 1 to 23, so 0 (its lower bound) or a
    /// fractional value matches no mode and leaves every AA series NaN.
    /// </summary>
    public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

    public DALDARA_HK_OB20_DeMarker_1_5_Thru_100_IC_BB60_PL_Dots()
    {
      // Each parameter has a name, default, lower and upper bound. BBN defaults to 60 within 10 to
      // 100, and DALDARA defaults to 2 within 0 to 23.
      AddParam("BBN", "60", "10", "100", "");
      // P1 and P2 are the inner and outer multipliers of the band's standard deviation.
      AddParam("P1", "1", ".8", "3", "");
      AddParam("P2", "2", "1.8", "4", "");
      AddParam("TenkanPeriod", "9", "0", "100", "");
      AddParam("KijunPeriod", "26", "0", "100", "");
      // Chikou_Plt acts as a switch: 0 blanks the Chikou series, and any other value draws it.
      AddParam("Chikou_Plt", "0", "0", "1", "");
      AddParam("DALDARA", "2", "0", "23", "");
    } //ini

    /// <summary>
    /// Each series below is built from earlier ones, so a series must be defined before any later
    /// line that references it.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;

      // REF(..., 1) shifts the average back one bar, so the current bar's typical price is left
      // out. With BBN at 60, each value averages the sixty bars ending one bar earlier.
      FormulaData MID1 = REF(MA((H + L + C) / 3, BBN), 1);
      MID1.Name = "MID";
      MID1.SetAttrs("Width3,ColorBlue");

      // The offset uses the population standard deviation of closes over BBN bars, and unlike the
      // midline it is not lagged. For example, MID 100 with STDP 2 gives HL 102 and LL 98 at P1 =
      // 1, and HL2 104 and LL2 96 at P2 = 2.
      FormulaData HL = MID1 + P1 * STDP(CLOSE, BBN);
      HL.Name = "HL";
      HL.SetAttrs("Width2,ColorBlack");

      FormulaData LL = MID1 - P1 * STDP(CLOSE, BBN);
      LL.Name = "LL";
      LL.SetAttrs("Width2,ColorBlack");

      FormulaData HL2 = MID1 + P2 * STDP(CLOSE, BBN);
      HL2.Name = "HL2";
      HL2.SetAttrs("Width2,ColorBlack");

      FormulaData LL2 = MID1 - P2 * STDP(CLOSE, BBN);
      LL2.Name = "LL2";
      LL2.SetAttrs("Width2,ColorBlack");

      // Hides the value labels of the band lines, but the lines themselves are still returned and
      // drawn.
      SETTEXTVISIBLE(MID1, false);
      SETTEXTVISIBLE(HL, false); SETTEXTVISIBLE(LL, false); SETTEXTVISIBLE(HL2, false); SETTEXTVISIBLE(LL2, false);

      // Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
      // period. A 9-bar range from 90 to 110 gives a Tenkan of 100.
      FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
      Tenkan.Name = "Tenkan";
      Tenkan.SetAttrs("ColorCyan");

      FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
      Kijun.Name = "Kijun";
      Kijun.SetAttrs("ColorMagenta");

      // A negative REF offset reads the close KIJUNPERIOD bars ahead. When the switch is 0, every
      // bar is NaN.
      FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
      Chikou.Name = "Chikou";
      Chikou.SetAttrs("ColorBlack");

      // MnTK and MxTK give the lower and upper of the two lines. They feed the clo1 and clo2 fills
      // and the mode 23 colouring.
      FormulaData MnTK = MIN(Tenkan, Kijun);
      MnTK.Name = "MnTK";
      FormulaData MxTK = MAX(Tenkan, Kijun);
      MxTK.Name = "MxTK";
      FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
      FormulaData BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";

      // Both spans are lagged by KIJUNPERIOD. With the defaults, SenkouB is the midpoint of a
      // 52-bar range taken 26 bars back.
      FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
      SenkouA.Name = "SenkouA";
      SenkouA.SetAttrs("colorBlue");
      FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
      SenkouB.Name = "SenkouB";
      SenkouB.SetAttrs("Colorred");

      FormulaData MnSAB = MIN(SenkouA, SenkouB);
      MnSAB.Name = "MnSAB";
      FormulaData MxSAB = MAX(SenkouA, SenkouB);
      MxSAB.Name = "MxSAB";

      FormulaData BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
      FormulaData BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";

      // clo1 shades from the lower of Tenkan/Kijun down to the top of the cloud when both lines
      // sit above it, and clo2 shades when both sit below it. clo3 and clo4 fill the cloud
      // according to which span is higher, and clo5 and clo6 fill between Tenkan and Kijun. Equal
      // values match neither fill of a pair.
      FormulaData clo1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
      clo1.SetAttrs("Brush#307FFF00");
      FormulaData clo2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
      clo2.SetAttrs("Brush#30F4A460");
      FormulaData clo3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
      clo3.SetAttrs("Brush#300000FF");
      FormulaData clo4 = FILLRGN(SenkouA < SenkouB, SenkouA, SenkouB);
      clo4.SetAttrs("Brush#30FF0000");
      FormulaData clo5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
      clo5.SetAttrs("Brush#3500FFFF");
      FormulaData clo6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
      clo6.SetAttrs("Brush#30FF00FF");

      SETTEXTVISIBLE(Tenkan, false); SETTEXTVISIBLE(Kijun, false); SETTEXTVISIBLE(Chikou, false);
      SETTEXTVISIBLE(SenkouA, false); SETTEXTVISIBLE(SenkouB, false);

      // DD1 is a 3-bar typical-price average lagged one bar, and DD2 is DD1 one bar further back.
      // Their max and min (PLmx, PLmn) bound the middle zone used by mode 22.
      FormulaData DD1 = REF(MA((H + L + C) / 3, 3), 1);
      DD1.Name = "DD";
      DD1.SetAttrs("Width2,ColorDarkGreen");

      FormulaData DD2 = REF(DD1, 1);
      DD2.Name = "DD1";
      DD2.SetAttrs("Width2,ColorDarkGreen");

      // WD1 uses the same lag with a 15-bar window.
      FormulaData WD1 = REF(MA((H + L + C) / 3, 15), 1);
      WD1.Name = "WD";
      WD1.SetAttrs("Width3,ColorRed");

      FormulaData PLmx = MAX(DD1, DD2);
      PLmx.Name = "PLmx";
      FormulaData PLmn = MIN(DD1, DD2);
      PLmn.Name = "PLmn";

      SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(DD2, false); SETTEXTVISIBLE(WD1, false);

      // fr1 fills when the newer average is higher and fr2 when it is lower, so a bar where DD1
      // equals DD2 gets no fill.
      FormulaData fr1 = FILLRGN(DD1 > DD2, DD1, DD2);
      fr1.SetAttrs("Brush#5000FF00");
      FormulaData fr2 = FILLRGN(DD1 < DD2, DD1, DD2);
      fr2.SetAttrs("Brush#80008000");

      // A is how far the high rose over the previous bar, else 0. B is how far the low fell, else
      // 0. A high of 105 after 102 gives A = 3, and a low of 98 after 100 gives B = 2. An
      // unchanged low gives B = 0 through the else branch.
      FormulaData A = IF(H > REF(H, 1), H - REF(H, 1), 0);
      A.Name = "A";
      FormulaData B = IF(L > REF(L, 1), 0, REF(L, 1) - L);
      B.Name = "B";
      // Each D value is 100 × avg(A) / (avg(A) + avg(B)) over its window, so it lies between 0 and
      // 100. Averages of 3 and 1 give 75. The windows grow in steps of 5, from 5 bars for D1 to
      // 100 bars for D20.
      FormulaData D1 = 100 * (MA(A, 5) / (MA(A, 5) + MA(B, 5)));
      D1.Name = "D1";
      D1.SetAttrs("ColorGreen");
      FormulaData D2 = 100 * (MA(A, 10) / (MA(A, 10) + MA(B, 10)));
      D2.Name = "D2";
      D2.SetAttrs("ColorGreen");
      FormulaData D3 = 100 * (MA(A, 15) / (MA(A, 15) + MA(B, 15)));
      D3.Name = "D3";
      D3.SetAttrs("ColorGreen");
      FormulaData D4 = 100 * (MA(A, 20) / (MA(A, 20) + MA(B, 20)));
      D4.Name = "D4";
      D4.SetAttrs("ColorGreen");
      FormulaData D5 = 100 * (MA(A, 25) / (MA(A, 25) + MA(B, 25)));
      D5.Name = "D5";
      D5.SetAttrs("ColorGreen");
      FormulaData D6 = 100 * (MA(A, 30) / (MA(A, 30) + MA(B, 30)));
      D6.Name = "D6";
      D6.SetAttrs("ColorGreen");
      FormulaData D7 = 100 * (MA(A, 35) / (MA(A, 35) + MA(B, 35)));
      D7.Name = "D7";
      D7.SetAttrs("ColorGreen");
      FormulaData D8 = 100 * (MA(A, 40) / (MA(A, 40) + MA(B, 40)));
      D8.Name = "D8";
      D8.SetAttrs("ColorGreen");
      FormulaData D9 = 100 * (MA(A, 45) / (MA(A, 45) + MA(B, 45)));
      D9.Name = "D9";
      D9.SetAttrs("ColorGreen");
      FormulaData D10 = 100 * (MA(A, 50) / (MA(A, 50) + MA(B, 50)));
      D10.Name = "D10";
      D10.SetAttrs("ColorGreen");
      FormulaData D11 = 100 * (MA(A, 55) / (MA(A, 55) + MA(B, 55)));
      D11.Name = "D11";
      D11.SetAttrs("ColorGreen");
      FormulaData D12 = 100 * (MA(A, 60) / (MA(A, 60) + MA(B, 60)));
      D12.Name = "D12";
      D12.SetAttrs("ColorGreen");
      FormulaData D13 = 100 * (MA(A, 65) / (MA(A, 65) + MA(B, 65)));
      D13.Name = "D13";
      D13.SetAttrs("ColorGreen");
      FormulaData D14 = 100 * (MA(A, 70) / (MA(A, 70) + MA(B, 70)));
      D14.Name = "D14";
      D14.SetAttrs("ColorGreen");
      FormulaData D15 = 100 * (MA(A, 75) / (MA(A, 75) + MA(B, 75)));
      D15.Name = "D15";
      D15.SetAttrs("ColorGreen");
      FormulaData D16 = 100 * (MA(A, 80) / (MA(A, 80) + MA(B, 80)));
      D16.Name = "D16";
      D16.SetAttrs("ColorGreen");
      FormulaData D17 = 100 * (MA(A, 85) / (MA(A, 85) + MA(B, 85)));
      D17.Name = "D17";
      D17.SetAttrs("ColorGreen");
      FormulaData D18 = 100 * (MA(A, 90) / (MA(A, 90) + MA(B, 90)));
      D18.Name = "D18";
      D18.SetAttrs("ColorGreen");
      FormulaData D19 = 100 * (MA(A, 95) / (MA(A, 95) + MA(B, 95)));
      D19.Name = "D19";
      D19.SetAttrs("ColorGreen");
      FormulaData D20 = 100 * (MA(A, 100) / (MA(A, 100) + MA(B, 100)));
      D20.Name = "D20";
      D20.SetAttrs("ColorGreen");

      // Each flag is 1 when its window's value is at or above 50, so a value of exactly 50 counts
      // as strong.
      FormulaData A1 = IF(D1 >= 50, 1, 0);
      A1.Name = "A1";
      FormulaData A2 = IF(D2 >= 50, 1, 0);
      A2.Name = "A2";
      FormulaData A3 = IF(D3 >= 50, 1, 0);
      A3.Name = "A3";
      FormulaData A4 = IF(D4 >= 50, 1, 0);
      A4.Name = "A4";
      FormulaData A5 = IF(D5 >= 50, 1, 0);
      A5.Name = "A5";
      FormulaData A6 = IF(D6 >= 50, 1, 0);
      A6.Name = "A6";
      FormulaData A7 = IF(D7 >= 50, 1, 0);
      A7.Name = "A7";
      FormulaData A8 = IF(D8 >= 50, 1, 0);
      A8.Name = "A8";
      FormulaData A9 = IF(D9 >= 50, 1, 0);
      A9.Name = "A9";
      FormulaData A10 = IF(D10 >= 50, 1, 0);
      A10.Name = "A10";
      FormulaData A11 = IF(D11 >= 50, 1, 0);
      A11.Name = "A11";
      FormulaData A12 = IF(D12 >= 50, 1, 0);
      A12.Name = "A12";
      FormulaData A13 = IF(D13 >= 50, 1, 0);
      A13.Name = "A13";
      FormulaData A14 = IF(D14 >= 50, 1, 0);
      A14.Name = "A14";
      FormulaData A15 = IF(D15 >= 50, 1, 0);
      A15.Name = "A15";
      FormulaData A16 = IF(D16 >= 50, 1, 0);
      A16.Name = "A16";
      FormulaData A17 = IF(D17 >= 50, 1, 0);
      A17.Name = "A17";
      FormulaData A18 = IF(D18 >= 50, 1, 0);
      A18.Name = "A18";
      FormulaData A19 = IF(D19 >= 50, 1, 0);
      A19.Name = "A19";
      FormulaData A20 = IF(D20 >= 50, 1, 0);
      A20.Name = "A20";

      // Total counts the strong windows and ranges from 0 to 20. If twelve of the twenty D values
      // are at or above 50, Total is 12.
      FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
      Total.Name = "Total";
      Total.SetAttrs("Width3,ColorBlack");

      // TotalA is a 5-bar average of Total.
      FormulaData TotalA = MA(Total, 5);
      TotalA.Name = "TotalA";
      TotalA.SetAttrs("Width3,ColorRed");



      // Closeup uses >=, so an unchanged close counts as up and is never coloured as a down bar.
      FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
      Closeup.Name = "Closeup";


      FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
      CloseDn.Name = "CloseDn";

      // DALDARA picks the bar colouring rule. 1 compares Total with the previous bar's Total, 2 to 21
      // test A1 to A20 (DALDARA minus one), 22 uses the pivot lines and 23 uses Tenkan/Kijun. AA1 to
      // AA4 split each rule by close direction. AA1 and AA2 cover the weak case (falling Total or
      // a flag of 0), and AA3 and AA4 cover the strong case. Closeup and CloseDn are
      // complementary, so in modes 1 to 21 only one of the four series holds a value on a bar. The
      // other three stay NaN and do not draw.
      FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
      // For example, in mode 1 a Total of 12 after 14 on an up close gives AA1. In mode 5 the same
      // bar is tested against A4 instead.
      AA1.Name = "AA1";
      AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

      // AA2 uses the same tests as AA1 but requires a down close, so on any bar only one of the
      // two can hold the value.
      FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
      AA2.Name = "AA2";
      AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

      // AA3 is the opposite of AA1. It needs a Total not below the previous bar's (ties included)
      // or a flag equal to 1, on an up close.
      FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
      AA3.Name = "AA3";
      AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

      // AA4 is the down-close counterpart of AA3.
      FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
      AA4.Name = "AA4";
      AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

      // Mode 22 splits the close into three zones around the two short averages. Below PLmn goes
      // to AA5 or AA6, at or above PLmx goes to AA7 or AA8, and between them goes to AA9 or AA10.
      // With DD1 at 101 and DD2 at 99, a close of 100 falls in the middle zone.
      FormulaData AA5 = IF((DALDARA == 22 & CLOSE < PLmn & Closeup), STOCK, double.NaN);
      AA5.Name = "AA5";
      AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

      FormulaData AA6 = IF((DALDARA == 22 & CLOSE < PLmn & CloseDn), STOCK, double.NaN);
      AA6.Name = "AA6";
      AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

      // When DD1 equals DD2, PLmn equals PLmx and the middle zone is empty, so every bar is either
      // below PLmn or at or above PLmx.
      FormulaData AA7 = IF((DALDARA == 22 & CLOSE >= PLmx & Closeup), STOCK, double.NaN);
      AA7.Name = "AA7";
      AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

      FormulaData AA8 = IF((DALDARA == 22 & CLOSE >= PLmx & CloseDn), STOCK, double.NaN);
      AA8.Name = "AA8";
      AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

      // A close exactly on PLmn, below PLmx, is gold.
      FormulaData AA9 = IF((DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup), STOCK, double.NaN);
      AA9.Name = "AA9";
      AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

      FormulaData AA10 = IF((DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn), STOCK, double.NaN);
      AA10.Name = "AA10";
      AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

      // Mode 23 repeats the three-zone split using MnTK and MxTK. A close of exactly MxTK counts
      // as above the lines.
      FormulaData AA11 = IF((DALDARA == 23 & CLOSE < MnTK & Closeup), STOCK, double.NaN);
      AA11.Name = "AA11";
      AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

      FormulaData AA12 = IF((DALDARA == 23 & CLOSE < MnTK & CloseDn), STOCK, double.NaN);
      AA12.Name = "AA12";
      AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

      FormulaData AA13 = IF((DALDARA == 23 & CLOSE >= MxTK & Closeup), STOCK, double.NaN);
      AA13.Name = "AA13";
      AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

      FormulaData AA14 = IF((DALDARA == 23 & CLOSE >= MxTK & CloseDn), STOCK, double.NaN);
      AA14.Name = "AA14";
      AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

      // The middle zone needs MnTK <= close < MxTK, so it is empty on bars where Tenkan equals
      // Kijun.
      FormulaData AA15 = IF((DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup), STOCK, double.NaN);
      AA15.Name = "AA15";
      AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      FormulaData AA16 = IF((DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn), STOCK, double.NaN);
      AA16.Name = "AA16";
      AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

      // Hides the value labels of all sixteen colouring series. Only their bar drawing stays
      // visible.
      SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false);
      SETTEXTVISIBLE(AA4, false); SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false);
      SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false);
      SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false);
      SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false);
      SETTEXTVISIBLE(AA16, false);

      // Only these series are returned and drawn. Chikou is included even when the switch makes it
      // all NaN, and intermediate series such as A, B, the D values, the flags and Total are left
      // out.
      return new FormulaPackage(new FormulaData[] { MID1, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, clo1, clo2, clo3, clo4, clo5, clo6, DD1, DD2, WD1, fr1, fr2
                                          , AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
    }

    /// <summary>
    /// LongName is the display name reported for this formula.
    /// </summary>
    public override string LongName
    {
      get
      {
        return "Clouds";
      }
    }

    /// <summary>
    /// The Description is always empty.
    /// </summary>
    public override string Description
    {
      get
      {
        return "";
      }
    }
  }
}
