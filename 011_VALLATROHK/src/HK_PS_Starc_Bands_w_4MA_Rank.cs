/*
 * Ranks the ordering of four moving averages of each bar's mean price on a scale from +5 to -5.
 * The sign of that rank then filters long and short conditions built from crossings of a 20-bar
 * EMA with ATR bands around a 6-bar average. Run returns the Long and Short 0/1 series together
 * with their shaded regions. The four periods come from N1 to N4, which the constructor registers
 * as inputs under the same names.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategoryAttribute("HK")]
  public class HK_PS_Starc_Bands_w_4MA_Rank : FormulaBase
    {
    /// <summary>
    /// Run uses these four periods as the lengths of SMA1 to SMA4, in that order.
    /// </summary>
    public double N1;
    public double N2;
    public double N3;
    public double N4;

    public HK_PS_Starc_Bands_w_4MA_Rank()
    {
      this.AddParam("N1", "5", "2", "200", "", FormulaParamType.Input);
      this.AddParam("N2", "20", "4", "250", "", FormulaParamType.Input);
      this.AddParam("N3", "60", "8", "300", "", FormulaParamType.Input);
      this.AddParam("N4", "120", "16", "350", "", FormulaParamType.Input);
    }
    public override FormulaPackage Run(IDataProvider DP)
    {
      this.DataProvider = DP;

      // Price is the mean of open, high, low and close, so every average below is taken of this
      // value rather than of the close alone.
      FormulaData output11 = (((O + H) + L) + C) / 4;
      output11.Name = "Price";
      FormulaData output12 = MA(output11, N1);
      output12.Name = "SMA1";
      FormulaData output13 = MA(output11, N2);
      output13.Name = "SMA2";
      FormulaData output2 = MA(output11, N3);
      output2.Name = "SMA3";
      FormulaData output3 = MA(output11, N4);
      output3.Name = "SMA4";
      // Each IF below tests one strict descending order of the four averages, so at most one can
      // be true on a given bar and every other score series is 0. For example, SMA1=10, SMA2=9,
      // SMA3=8 and SMA4=7 match only P5 and give 5.
      FormulaData output4 = IF(output12 > output13 & output13 > output2 & output2 > output3, 5, 0);
      output4.Name = "P5";
      output4.SetAttrs("Width2,PointDot,ColorGreen");
      FormulaData output5 = IF(output12 > output13 & output13 > output3 & output3 > output2, 4, 0);
      output5.Name = "Con4A";
      FormulaData output6 = IF(output12 > output2 & output2 > output13 & output13 > output3, 4, 0);
      output6.Name = "Con4B";
      FormulaData output7 = IF(output13 > output12 & output12 > output2 & output2 > output3, 4, 0);
      output7.Name = "Con4C";
      // Sub-scores of the same level are added here, and since at most one of them is non-zero, P4
      // is either 4 or 0.
      FormulaData output8 = (output5 + output6 + output7);
      output8.Name = "P4";
      output8.SetAttrs("Width2,PointDot,ColorGreen");
      FormulaData output9 = IF(output13 > output12 & output12 > output3 & output3 > output2, 3, 0);
      output9.Name = "P3";
      output9.SetAttrs("Width2,PointDot,ColorGreen");
      FormulaData output10 = IF(output12 > output2 & output2 > output3 & output3 > output13, 2, 0);
      output10.Name = "Con2A";
      FormulaData output14 = IF(output12 > output3 & output3 > output13 & output13 > output2, 2, 0);
      output14.Name = "Con2B";
      FormulaData output15 = IF(output13 > output2 & output2 > output12 & output12 > output3, 2, 0);
      output15.Name = "Con2C";
      FormulaData output16 = IF(output2 > output12 & output12 > output13 & output13 > output3, 2, 0);
      output16.Name = "Con2D";
      FormulaData output17 = (output10 + output14 + output15 + output16);
      output17.Name = "P2";
      output17.SetAttrs("Width2,PointDot,ColorGreen");
      FormulaData output18 = IF(output12 > output3 & output3 > output2 & output2 > output13, 1, 0);
      output18.Name = "Con1A";
      FormulaData output19 = IF(output2 > output13 & output13 > output12 & output12 > output3, 1, 0);
      output19.Name = "Con1B";
      FormulaData output20 = (output18 + output19);
      output20.Name = "P1";
      output20.SetAttrs("Width2,PointDot,ColorGreen");
      // The negative levels mirror the positive ones, with M5 being the full reverse order SMA4 >
      // SMA3 > SMA2 > SMA1.
      FormulaData output21 = IF(output3 > output2 & output2 > output13 & output13 > output12, -5, 0);
      output21.Name = "M5";
      output21.SetAttrs("Width2,PointDot,ColorRed");
      FormulaData output22 = IF(output2 > output3 & output3 > output13 & output13 > output12, -4, 0);
      output22.Name = "ConM4A";
      FormulaData output23 = IF(output3 > output13 & output13 > output2 & output2 > output12, -4, 0);
      output23.Name = "ConM4B";
      FormulaData output24 = IF(output3 > output2 & output2 > output12 & output12 > output13, -4, 0);
      output24.Name = "ConM4C";
      FormulaData output25 = (output22 + output23 + output24);
      output25.Name = "M4";
      output25.SetAttrs("Width2,PointDot,ColorRed");
      FormulaData output26 = IF(output2 > output3 & output3 > output12 & output12 > output13, -3, 0);
      output26.Name = "M3";
      output26.SetAttrs("Width2,PointDot,ColorRed");
      FormulaData output27 = IF(output13 > output3 & output3 > output2 & output2 > output12, -2, 0);
      output27.Name = "ConM2A";
      FormulaData output28 = IF(output2 > output13 & output13 > output3 & output3 > output12, -2, 0);
      output28.Name = "ConM2B";
      FormulaData output29 = IF(output3 > output12 & output12 > output2 & output2 > output13, -2, 0);
      output29.Name = "ConM2C";
      FormulaData output30 = IF(output3 > output13 & output13 > output12 & output12 > output2, -2, 0);
      output30.Name = "ConM2D";
      FormulaData output31 = (output27 + output28 + output29 + output30);
      output31.Name = "M2";
      output31.SetAttrs("Width2,PointDot,ColorRed");
      FormulaData output32 = IF(output13 > output2 & output2 > output3 & output3 > output12, -1, 0);
      output32.Name = "ConM1A";
      FormulaData output33 = IF(output3 > output12 & output12 > output13 & output13 > output2, -1, 0);
      output33.Name = "ConM1B";
      FormulaData output34 = (output32 + output33);
      output34.Name = "M1";
      output34.SetAttrs("Width2,PointDot,ColorRed");
      // Total is the one matched score, so it lies between -5 and 5. Because every test is strict,
      // it is 0 whenever any two averages are equal. It is also 0 for the orders SMA2 > SMA4 >
      // SMA1 > SMA3 and SMA3 > SMA1 > SMA4 > SMA2, which no test covers.
      FormulaData output35 = (output4 + output8 + output9 + output17 + output20 + output21 + output25 + output26 + output31 + output34);
      output35.Name = "Total";
      output35.SetAttrs("ColorBlack");
      // a and b are the crossings of the 20-bar EMA with bands set at the 6-bar close average
      // minus and plus twice the 15-bar ATR.
      FormulaData output36 = CROSS(MA(C, 6) - ATR(15) * 2, EMA(C, 20));
      output36.Name = "a";
      FormulaData output37 = CROSS(EMA(C, 20), MA(C, 6) + ATR(15) * 2);
      output37.Name = "b";
      // Long needs the lower-band crossing to be the more recent of the two and Total to be
      // positive. Short is the mirror case, needing the upper-band crossing to be more recent and
      // Total to be negative.
      FormulaData output38 = BARSSINCE(output36) < BARSSINCE(output37) & output35 > 0;
      output38.Name = "Long";
      output38.SetAttrs("ColorGreen");
      FormulaData output39 = BARSSINCE(output36) > BARSSINCE(output37) & output35 < 0;
      output39.Name = "Short";
      output39.SetAttrs("ColorRed");
      // FILLRGN shades the area between 0 and the 0/1 signal on the bars where that signal is
      // positive.
      FormulaData output40 = FILLRGN(output38 > 0, 0, output38);
      output40.SetAttrs("Brush#50008000");
      FormulaData output41 = FILLRGN(output39 > 0, 0, output39);
      output41.SetAttrs("Brush#50800000");

      return new FormulaPackage(new FormulaData[]{
          output38, output39, output40, output41
      }, "");
    }

    public override string LongName
    {
      get
      {
        return "System";
      }
    }

    public override string Description
    {
      get
      {
        return "";
      }
    }
  }
}
