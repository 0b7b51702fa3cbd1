/*
 * Builds a price overlay in a single Run pass. It draws a box from the extremes of the previous
 * PER bars, split into Fibonacci-ratio levels with shaded bands, plus fast and slow EMA channels
 * over high, close and low. It also adds candle series coloured by where the close sits against
 * those channels. The constructor registers four parameters, and Run reads them through the public
 * fields of the same names, so the two must stay in step. Every series is built from HIGH, LOW,
 * CLOSE and STOCK, styled, has its text hidden and is returned in one FormulaPackage.
 */
namespace VALLATRO.HK;

[JalveVel.Edge.UserCategory("HK")]
public class DALDARA_HK_Raghee_Horner_GRaB_Candles_Dual_w_Donchain_Channels : JalveVel.Edge.Scripting.FormulaBase
{
     /// <summary>
     /// PER, L1, L2 and DALDARA are read in Run by their field names, and they correspond to the
     /// parameters "per", "L1", "L2" and "DALDARA" registered in the constructor.
     /// </summary>
     public double PER;
     public double L1;
     public double L2;
     public double DALDARA;

     /// <summary>
     /// Registers the parameters; each name must match a public field above, because that field is
     /// how Run sees the chosen value.
     /// </summary>
     public DALDARA_HK_Raghee_Horner_GRaB_Candles_Dual_w_Donchain_Channels()
     {
          AddParam("per", "64", "32", "200", "", JalveVel.Edge.Scripting.FormulaParamType.Int);

          // L1 sets the period of the fast EMA channel that Sys1 tests, and L2 sets the period of
          // the slow channel that Sys2 tests.
          AddParam("L1", "8", "5", "200", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
          AddParam("L2", "64", "32", "200", "", JalveVel.Edge.Scripting.FormulaParamType.Int);

          // DALDARA picks the candle colouring: 1 uses the fast channel, 2 the slow channel, 3 both
          // together. A value of 0 matches no case, so every AA series is NaN and no coloured
          // candles are drawn.
          AddParam("DALDARA", "1", "0", "3", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
     }

     public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
     {
          // Assigned before HIGH, LOW, CLOSE or STOCK are read, so every series below is built
          // against this call's provider.
          DataProvider = DP;

          // REF(..., 1) shifts each input back one bar, so the current bar never enters the box.
          // HH and LL are the outer extremes, while HL (highest prior low) and LH (lowest prior
          // high) form the inner edges.
          var HH = HHV(REF(HIGH, 1), PER);
          HH.Name = "hh";
          HH.SetAttrs("Width3,ColorBlack");

          var HL = HHV(REF(LOW, 1), PER);
          HL.Name = "hl";
          HL.SetAttrs("Width3,ColorBlack");

          var LH = LLV(REF(HIGH, 1), PER);
          LH.Name = "lh";
          LH.SetAttrs("Width3,ColorBlack");

          var LL = LLV(REF(LOW, 1), PER);
          LL.Name = "ll";
          LL.SetAttrs("Width3,ColorBlack");

          // Height can be negative when the window's bars overlap. For example, prior highs 10 and
          // 12 with lows 5 and 6 give HL 6, LH 10 and Height -4; the A levels then fall below LH
          // instead of rising toward HL.
          var Height = HL - LH;
          Height.Name = "Height";

          // Each level is LH plus a fraction of Height. With LH 100 and HL 120, Height is 20,
          // which gives A1 104.72, A2 107.64, A3 110, A4 112.36 and A5 115.72.
          var A1 = LH + (Height * 0.236);
          A1.Name = "A1";
          A1.SetAttrs("Width1,ColorBlack");

          var A2 = LH + (Height * 0.382);
          A2.Name = "A2";
          A2.SetAttrs("Width1,ColorBlack");

          var A3 = LH + (Height * 0.5);
          A3.Name = "A3";
          A3.SetAttrs("Width3,ColorBlue");

          var A4 = LH + (Height * 0.618);
          A4.Name = "A4";
          A4.SetAttrs("Width1,ColorBlack");

          var A5 = LH + (Height * 0.786);
          A5.Name = "A5";
          A5.SetAttrs("Width1,ColorBlack");

          // The eight fills stack edge to edge from HH down to LL, and neighbouring bands share a
          // boundary series, so moving one level resizes two bands.
          var UPFB2C1 = FILLRGN(1, HH, HL);
          UPFB2C1.SetAttrs("Brush#10FF0000"); // FireBrick-Red-Brush ARGB codes OK -

          var UPFB3C2 = FILLRGN(1, HL, A5);
          UPFB3C2.SetAttrs("Brush#20FFD700"); // orange-Fibo0.786-Brush ARGB codes OK -

          var UPFB4C3 = FILLRGN(1, A5, A4);
          UPFB4C3.SetAttrs("Brush#2098FB98"); // PaleGreen-Fibo0.618-Brush ARGB codes OK -

          var UPFB5C4 = FILLRGN(1, A4, A3);
          UPFB5C4.SetAttrs("Brush#2000FFFF"); // Aqua-Fibo0.5-Brush ARGB codes OK -

          var DNFB6C5 = FILLRGN(1, A3, A2);
          DNFB6C5.SetAttrs("Brush#2000FFFF"); // Aqua-Fibo0.382-Brush ARGB codes OK -

          var DNFB7C6 = FILLRGN(1, A2, A1);
          DNFB7C6.SetAttrs("Brush#2098FB98"); // PaleGreen-Fibo0.236-Brush ARGB codes OK -

          var DNFB8C7 = FILLRGN(1, A1, LH);
          DNFB8C7.SetAttrs("Brush#20FFD700"); // orange-below-Fibo0.236

          var DNFB9C8 = FILLRGN(1, LH, LL);
          DNFB9C8.SetAttrs("Brush#10FF0000"); // FireBrick-Red-Brush ARGB codes OK -

          // Text is switched off for all nine box lines, one call per series.
          SETTEXTVISIBLE(HH, false);
          SETTEXTVISIBLE(LL, false);
          SETTEXTVISIBLE(HL, false);

          SETTEXTVISIBLE(LH, false);
          SETTEXTVISIBLE(A1, false);
          SETTEXTVISIBLE(A2, false);

          SETTEXTVISIBLE(A3, false);
          SETTEXTVISIBLE(A4, false);
          SETTEXTVISIBLE(A5, false);

          //Channels /////////////////////////////////////////////////////////////////////////////
          // Channel colors: Hi = Green, Close = Blue, Low = Red

          var C1 = EMA(HIGH, L1);
          C1.Name = "HB";
          C1.SetAttrs("width2,ColorGreen");

          var C2 = EMA(CLOSE, L1);
          C2.Name = "CB";
          C2.SetAttrs("width2,ColorBlue");

          var C3 = EMA(LOW, L1);
          C3.Name = "LB";
          C3.SetAttrs("width2,ColorRed");

          // The L2 set repeats the L1 set over high, close and low with wider lines.
          var C4 = EMA(HIGH, L2);
          C4.Name = "HBb";
          C4.SetAttrs("width3,ColorGreen");

          var C5 = EMA(CLOSE, L2);
          C5.Name = "CBb";
          C5.SetAttrs("width3,ColorBlue");

          var C6 = EMA(LOW, L2);
          C6.Name = "LBb";
          C6.SetAttrs("width3,ColorRed");


          // FILLRD shades between the fast high and low EMAs, and FILLRD2 between the slow ones.
          // The close EMAs C2 and C5 are drawn but feed no fill and no Sys test.
          var FILLRD = FILLRGN(1, C1, C3);
          FILLRD.SetAttrs("Brush#20008000"); // Soft-Green-Brush ARGB codes OK -

          var FILLRD2 = FILLRGN(1, C4, C6);
          FILLRD2.SetAttrs("Brush#20800000"); // Soft-Maroon-Brush ARGB codes OK -

          // === Horner Channel Bands End Here ===

          var Closeup = CLOSE >= REF(CLOSE, 1);
          Closeup.Name = "Closeup";

          // Closeup uses >= and CloseDn uses <, so an unchanged close counts as up, and on a bar
          // where the comparison is defined exactly one of the two holds.
          var CloseDn = CLOSE < REF(CLOSE, 1);
          CloseDn.Name = "CloseDn";

          // Sys1 is 1 when the close is above the fast high EMA, -1 when it is below the fast low
          // EMA, and 0 between them. With C1 105 and C3 95, a close of 100 gives 0, 106 gives 1
          // and 94 gives -1.
          var Sys1 = IF(CLOSE > C1, 1, IF(CLOSE < C3, -1, 0));
          Sys1.Name = "Sys1";

          // Same three-way test as Sys1, against the slow channel edges C4 and C6.
          var Sys2 = IF(CLOSE > C4, 1, IF(CLOSE < C6, -1, 0));
          Sys2.Name = "Sys2";

          // Each AA series keeps the candle only on the bars that match its case and is NaN
          // elsewhere. Within one DALDARA mode the cases do not overlap, so at most one coloured
          // candle is drawn per bar.
          var AA1 = IF((DALDARA == 1) & (Sys1 == -1) & Closeup, STOCK, Double.NaN);
          AA1.Name = "AA1";
          // In every mode, each up-close series has a white brush with the state colour as
          // outline, and its down-close partner has a brush in that same colour, so a pair differs
          // only in fill.
          AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

          var AA2 = IF((DALDARA == 1) & (Sys1 == -1) & CloseDn, STOCK, Double.NaN);
          AA2.Name = "AA2";
          AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

          var AA3 = IF((DALDARA == 1) & (Sys1 == 1) & Closeup, STOCK, Double.NaN);
          AA3.Name = "AA3";
          AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

          var AA4 = IF((DALDARA == 1) & (Sys1 == 1) & CloseDn, STOCK, Double.NaN);
          AA4.Name = "AA4";
          AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

          // Sys1 0 means the close lies inside the fast channel; those bars are gold in both
          // single-channel modes.
          var AA5 = IF((DALDARA == 1) & (Sys1 == 0) & Closeup, STOCK, Double.NaN);
          AA5.Name = "AA5";
          AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

          var AA6 = IF((DALDARA == 1) & (Sys1 == 0) & CloseDn, STOCK, Double.NaN);
          AA6.Name = "AA6";
          AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

          // The DALDARA 2 series repeat the DALDARA 1 colours but read the slow channel state Sys2 in
          // place of Sys1.
          var AA7 = IF((DALDARA == 2) & (Sys2 == -1) & Closeup, STOCK, Double.NaN);
          AA7.Name = "AA7";
          AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

          var AA8 = IF((DALDARA == 2) & (Sys2 == -1) & CloseDn, STOCK, Double.NaN);
          AA8.Name = "AA8";
          AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

          var AA9 = IF((DALDARA == 2) & (Sys2 == 1) & Closeup, STOCK, Double.NaN);
          AA9.Name = "AA9";
          AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

          var AA10 = IF((DALDARA == 2) & (Sys2 == 1) & CloseDn, STOCK, Double.NaN);
          AA10.Name = "AA10";
          AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

          var AA11 = IF((DALDARA == 2) & (Sys2 == 0) & Closeup, STOCK, Double.NaN);
          AA11.Name = "AA11";
          AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

          var AA12 = IF((DALDARA == 2) & (Sys2 == 0) & CloseDn, STOCK, Double.NaN);
          AA12.Name = "AA12";
          AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

          // These conditions have no parentheses, but C# gives == higher precedence than &, so
          // each still reads as an AND of separate equality tests, the same as the grouped form
          // above.
          var AA13 = IF(DALDARA == 3 & Sys1 == 1 & Sys2 == 1 & Closeup, STOCK, Double.NaN);
          AA13.Name = "AA13";
          AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORNavy");

          var AA14 = IF(DALDARA == 3 & Sys1 == 1 & Sys2 == 1 & CloseDn, STOCK, Double.NaN);
          AA14.Name = "AA14";
          AA14.SetAttrs("width2,MONOSTOCK,BRUSHNavy,COLORNavy");

          // The eighteen DALDARA 3 series cover each of the nine Sys1/Sys2 pairs once, for both an
          // up and a down close.
          var AA15 = IF(DALDARA == 3 & Sys1 == 1 & Sys2 == 0 & Closeup, STOCK, Double.NaN);
          AA15.Name = "AA15";
          AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

          var AA16 = IF(DALDARA == 3 & Sys1 == 1 & Sys2 == 0 & CloseDn, STOCK, Double.NaN);
          AA16.Name = "AA16";
          AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

          var AA17 = IF(DALDARA == 3 & Sys1 == 1 & Sys2 == -1 & Closeup, STOCK, Double.NaN);
          AA17.Name = "AA17";
          AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORCyan");

          var AA18 = IF(DALDARA == 3 & Sys1 == 1 & Sys2 == -1 & CloseDn, STOCK, Double.NaN);
          AA18.Name = "AA18";
          AA18.SetAttrs("width2,MONOSTOCK,BRUSHCyan,COLORCyan");

          // Colours do not identify a pair uniquely: cyan marks both Sys1 1 with Sys2 -1 and Sys1
          // 0 with Sys2 1, and magenta marks both Sys1 0 with Sys2 -1 and Sys1 -1 with Sys2 1.
          var AA19 = IF(DALDARA == 3 & Sys1 == 0 & Sys2 == 1 & Closeup, STOCK, Double.NaN);
          AA19.Name = "AA19";
          AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORCyan");

          var AA20 = IF(DALDARA == 3 & Sys1 == 0 & Sys2 == 1 & CloseDn, STOCK, Double.NaN);
          AA20.Name = "AA20";
          AA20.SetAttrs("width2,MONOSTOCK,BRUSHCyan,COLORCyan");

          // Both channels neutral gives gold, matching the gold used for a neutral state in modes
          // 1 and 2.
          var AA21 = IF(DALDARA == 3 & Sys1 == 0 & Sys2 == 0 & Closeup, STOCK, Double.NaN);
          AA21.Name = "AA21";
          AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

          var AA22 = IF(DALDARA == 3 & Sys1 == 0 & Sys2 == 0 & CloseDn, STOCK, Double.NaN);
          AA22.Name = "AA22";
          AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

          var AA23 = IF(DALDARA == 3 & Sys1 == 0 & Sys2 == -1 & Closeup, STOCK, Double.NaN);
          AA23.Name = "AA23";
          AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORMagenta");

          var AA24 = IF(DALDARA == 3 & Sys1 == 0 & Sys2 == -1 & CloseDn, STOCK, Double.NaN);
          AA24.Name = "AA24";
          AA24.SetAttrs("width2,MONOSTOCK,BRUSHMagenta,COLORMagenta");

          // A fast state opposite the slow state is magenta only when the fast channel is bearish;
          // the reverse case, Sys1 1 with Sys2 -1, is cyan.
          var AA25 = IF(DALDARA == 3 & Sys1 == -1 & Sys2 == 1 & Closeup, STOCK, Double.NaN);
          AA25.Name = "AA25";
          AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORMagenta");

          var AA26 = IF(DALDARA == 3 & Sys1 == -1 & Sys2 == 1 & CloseDn, STOCK, Double.NaN);
          AA26.Name = "AA26";
          AA26.SetAttrs("width2,MONOSTOCK,BRUSHMagenta,COLORMagenta");

          var AA27 = IF(DALDARA == 3 & Sys1 == -1 & Sys2 == 0 & Closeup, STOCK, Double.NaN);
          AA27.Name = "AA27";
          AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

          var AA28 = IF(DALDARA == 3 & Sys1 == -1 & Sys2 == 0 & CloseDn, STOCK, Double.NaN);
          AA28.Name = "AA28";
          AA28.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

          var AA29 = IF(DALDARA == 3 & Sys1 == -1 & Sys2 == -1 & Closeup, STOCK, Double.NaN);
          AA29.Name = "AA29";
          AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

          var AA30 = IF(DALDARA == 3 & Sys1 == -1 & Sys2 == -1 & CloseDn, STOCK, Double.NaN);
          AA30.Name = "AA30";
          AA30.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

          //  === Dual Raghee Horner Candles End Here

          SETTEXTVISIBLE(AA1, false);
          // Text is hidden for all thirty candle series, and below for the six EMA lines.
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
          SETTEXTVISIBLE(AA17, false);
          SETTEXTVISIBLE(AA18, false);
          SETTEXTVISIBLE(AA19, false);
          SETTEXTVISIBLE(AA20, false);
          SETTEXTVISIBLE(AA21, false);
          SETTEXTVISIBLE(AA22, false);
          SETTEXTVISIBLE(AA23, false);
          SETTEXTVISIBLE(AA24, false);
          SETTEXTVISIBLE(AA25, false);
          SETTEXTVISIBLE(AA26, false);
          SETTEXTVISIBLE(AA27, false);
          SETTEXTVISIBLE(AA28, false);
          SETTEXTVISIBLE(AA29, false);
          SETTEXTVISIBLE(AA30, false);

          // Height, Closeup, CloseDn, Sys1 and Sys2 are only inputs to other series; they are
          // named but left out of the package below, which returns only the box lines, bands,
          // channels, fills and candles.
          SETTEXTVISIBLE(C1, false);
          SETTEXTVISIBLE(C4, false);
          SETTEXTVISIBLE(C2, false);
          SETTEXTVISIBLE(C5, false);
          SETTEXTVISIBLE(C3, false);
          SETTEXTVISIBLE(C6, false);

          return new JalveVel.Edge.Scripting.FormulaPackage(
               new[] {
                         HH, HL, LH, LL, A1, A2, A3, A4, A5, UPFB2C1, UPFB3C2, UPFB4C3, UPFB5C4, DNFB6C5, DNFB7C6, DNFB8C7, DNFB9C8,
                         C1, C2, C3, C4, C5, C6, FILLRD, FILLRD2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12,
                         AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28, AA29, AA30

               }, ""
               );
     }

     /// <summary>
     /// A fixed name that does not follow the class name.
     /// </summary>
     public override string LongName => "Plot Price";

     public override string Description => """
     
     """;

}
