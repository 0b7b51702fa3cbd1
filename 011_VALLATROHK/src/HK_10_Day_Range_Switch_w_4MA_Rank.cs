/*
 * Scores trend from the ranking of four moving averages of each bar's average price, then gates
 * that score with a 10-bar range breakout switch. Run averages O, H, L and C and takes simple MAs
 * with periods N1 to N4. It maps each listed strict ordering of the four averages to a score from
 * -5 to 5. It then builds trailing lines from 10-bar highs and lows, whose crosses with the close
 * mark up and down breaks. Long and Short hold where the latest break agrees with the sign of the
 * score, and only those two series and three fill regions are returned.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

  [UserCategory("HK")]
  public class 
    HK_PS_10_Day_Range_Switch_w_4MA_Rank
  : FormulaBase
    {
    
    /// <summary>
    /// Default Constructor
    /// </summary>
    public
      HK_PS_10_Day_Range_Switch_w_4MA_Rank
    ()
      : base()
    {
      // The four periods are registered in order N1 to N4, from the shortest given value to the
      // longest (5, 20, 60, 120).
      base.AddParam("N1", "5", "2", "100");
      base.AddParam("N2", "20", "3", "100");
      base.AddParam("N3", "60", "4", "100");
      base.AddParam("N4", "120", "5", "200");
    }

    /// <summary>
    /// Read in Run as the MA periods; the scoring only compares the resulting averages, so it works
    /// whatever values these hold.
    /// </summary>
    public double N1;
    public double N2;
    public double N3;
    public double N4;
    
    
    /// <summary>
    /// Run the script and returns with all data in FormulaPackage format
    /// </summary>
    public override
    FormulaPackage Run(IDataProvider DP)
    {
      #region Formula

      DataProvider = DP;
      FormulaData Price = (O + H + L + C) / 4;
      Price.Name = "Price";
      FormulaData SMA1 = MA(Price, this.N1);
      SMA1.Name = "SMA1";
      FormulaData SMA2 = MA(Price, this.N2);
      SMA2.Name = "SMA2";
      FormulaData SMA3 = MA(Price, this.N3);
      SMA3.Name = "SMA3";
      FormulaData SMA4 = MA(Price, this.N4);
      SMA4.Name = "SMA4";
      // Each condition is one strict ordering of the four averages, so at most one holds on a bar
      // and Total equals its score. For example SMA1=10, SMA2=9, SMA3=8, SMA4=7 gives P5=5 and
      // Total=5, and the reverse order gives M5=-5. A tie fails every strict comparison and leaves
      // Total at 0, as do SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2, which have no condition
      // here.
      FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
      P5.Name = "P5";
      P5.SetAttrs("Width2,PointDot,ColorGreen");
      FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
      Con4A.Name = "Con4A";
      FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
      Con4B.Name = "Con4B";
      FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
      Con4C.Name = "Con4C";
      // The sub-conditions of one level are added rather than combined, and since only one can
      // hold, the sum is 4 or 0.
      FormulaData P4 = Con4A + Con4B + Con4C;
      P4.Name = "P4";
      P4.SetAttrs("Width2,PointDot,ColorGreen");
      FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
      P3.Name = "P3";
      P3.SetAttrs("Width2,PointDot,ColorGreen");
      FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
      Con2A.Name = "Con2A";
      FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
      Con2B.Name = "Con2B";
      FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
      Con2C.Name = "Con2C";
      FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
      Con2D.Name = "Con2D";
      FormulaData P2 = Con2A + Con2B  + Con2C + Con2D;
      P2.Name = "P2";
      P2.SetAttrs("Width2,PointDot,ColorGreen");
      FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
      Con1A.Name = "Con1A";
      FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
      Con1B.Name = "Con1B";
      FormulaData P1 = Con1A + Con1B;
      P1.Name = "P1";
      P1.SetAttrs("Width2,PointDot,ColorGreen");
      FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
      M5.Name = "M5";
      M5.SetAttrs("Width2,PointDot,ColorRed");
      FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
      ConM4A.Name = "ConM4A";
      FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
      ConM4B.Name = "ConM4B";
      FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);      
      ConM4C.Name = "ConM4C";
      FormulaData M4 = ConM4A + ConM4B + ConM4C;
      M4.Name = "M4";
      M4.SetAttrs("Width2,PointDot,ColorRed");
      FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
      M3.Name = "M3";
      M3.SetAttrs("Width2,PointDot,ColorRed");
      FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
      ConM2A.Name = "ConM2A";
      FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
      ConM2B.Name = "ConM2B";
      FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
      ConM2C.Name = "ConM2C";
      FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
      ConM2D.Name = "ConM2D";
      FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
      M2.Name = "M2";
      M2.SetAttrs("Width2,PointDot,ColorRed");
      FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
      ConM1A.Name = "ConM1A";
      FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
      ConM1B.Name = "ConM1B";
      FormulaData M1 = ConM1A + ConM1B;
      M1.Name = "M1";
      M1.SetAttrs("Width2,PointDot,ColorRed");
      // Ranges from -5 to 5, and its sign alone is used by Long and Short below.
      FormulaData Total = P5 + P4 + P3 + P2  + P1 + M5 + M4 + M3 + M2 + M1;
      Total.Name = "Total";
      Total.SetAttrs("ColorBlack");
      // The nested MAX and MIN span the current bar and the 9 before it, and REF(...,1) shifts
      // that high back one bar. Example: a previous 10-bar high of 50 and a close of 51 make D17
      // the current 10-bar low (say 45). Otherwise D17 is the current 10-bar high.
      FormulaData D17 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))),1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))));
      D17.Name = "D17";
      // Mirrors D17. A close below the previous 10-bar low makes D18 the current 10-bar high, and
      // otherwise D18 is the current 10-bar low.
      FormulaData D18 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))),1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))));
      D18.Name = "D18";
      // A10 marks the close crossing above D17, and B10 marks D18 crossing above the close, which
      // is a downward break.
      FormulaData A10 = CROSS(C, D17);
      A10.Name = "A10";
      FormulaData B10 = CROSS(D18, C);
      B10.Name = "B10";
      // Long needs the upward break to be more recent than the downward one. With an up-cross 3
      // bars ago, a down-cross 12 bars ago and Total 4, Long holds.
      FormulaData Long = BARSSINCE(A10) < BARSSINCE(B10) & Total > 0;
      Long.Name = "Long";
      Long.SetAttrs("ColorGreen");
      FormulaData Short = BARSSINCE(A10) > BARSSINCE(B10) & Total < 0;
      Short.Name = "Short";
      Short.SetAttrs("ColorRed");
      // Each fill spans 0 to its series where the condition holds. White fills 0 to 1 on bars
      // where neither state holds.
      FormulaData Blue = FILLRGN(Long > 0, 0, Long);
      Blue.SetAttrs("Brush#50008000");
      FormulaData Magenta = FILLRGN(Short > 0, 0, Short);
      Magenta.SetAttrs("Brush#50800000");
      FormulaData White = FILLRGN(Long == 0 & Short == 0, 0, 1);
      White.SetAttrs("Brush#501E90FF");
      // The intermediate series are only used to compute these five and are not returned.
      return new FormulaPackage(new FormulaData[] { Long, Short, Blue, Magenta, White });
      #endregion
    }
    #region Info
    /// <summary>
    /// Script Name.
    /// </summary>
    public
      override
      string
      LongName
    {
      // Fixed name, which does not change with the parameters.
      get { return "System"; }
    }

    /// <summary>
    /// Script description.
    /// </summary>
    public
      override
      string
      Description
    {
      get
      {
        string Desp = "";
        return Desp;
      }
    }
    #endregion //Info
  }
}
