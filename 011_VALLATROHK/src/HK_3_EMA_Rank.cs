//FML HK 3 EMA Rank V1.0.2
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
  /// <summary>
  /// EMA Rank排序
  /// </summary>
  [JalveVel.Edge.UserCategoryAttribute("HK")]
  public class HK_3_EMA_Rank : FormulaBase
  {
    /// <summary>
    /// N1, N2 and N3 are the three EMA lengths, 3, 5 and 8 by default, with a lower bound of 0.
    /// </summary>
    public double N1;
    public double N2;
    public double N3;
    public HK_3_EMA_Rank()
    {
      base.AddParam("N1","3","0","200","",FormulaParamType.Normal);
      base.AddParam("N2","5","0","400","",FormulaParamType.Normal);
      base.AddParam("N3","8","0","600","",FormulaParamType.Normal);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      FormulaData Price;
      FormulaData SMA1;
      FormulaData SMA2;
      FormulaData SMA3;
      FormulaData P2;
      FormulaData Con1A;
      FormulaData Con1B;
      FormulaData P1;
      FormulaData M2;
      FormulaData MCon1A;
      FormulaData MCon1B;
      FormulaData M1;
      FormulaData Total;
      FormulaData PlotUp1;
      FormulaData PlotUp2;
      FormulaData PlotDn1;
      FormulaData PlotDn2;

      // Price is the midpoint of the bar's open and close. All three EMAs are built from it,
      // although their names say SMA.
      Price = (O + C) / 2; Price.Name = "Price";
      SMA1 = EMA(Price, N1); SMA1.Name = "SMA1";
      SMA2 = EMA(Price, N2); SMA2.Name = "SMA2";
      SMA3 = EMA(Price, N3); SMA3.Name = "SMA3";
      // The six flags cover the six strict orderings of the three EMAs, and no two can hold
      // together. Fast over mid over slow scores 2, the full reverse scores -2, and the other four
      // orderings score ±1. For example SMA1=10, SMA2=9, SMA3=9.5 matches only Con1A, so Total is
      // 1.
      P2 = IF(((SMA1 > SMA2) & (SMA2 > SMA3)), 2, 0); P2.Name = "P2";
      Con1A = IF(((SMA1 > SMA3) & (SMA3 > SMA2)), 1, 0); Con1A.Name = "Con1A";
      Con1B = IF(((SMA2 > SMA1) & (SMA1 > SMA3)), 1, 0); Con1B.Name = "Con1B";
      P1 = Con1A + Con1B; P1.Name = "P1";
      M2 = IF(((SMA3 > SMA2) & (SMA2 > SMA1)), -2, 0); M2.Name = "M2";
      MCon1A = IF(((SMA3 > SMA1) & (SMA1 > SMA2)), -1, 0); MCon1A.Name = "MCon1A";
      MCon1B = IF(((SMA2 > SMA3) & (SMA3 > SMA1)), -1, 0); MCon1B.Name = "MCon1B";
      M1 = MCon1A + MCon1B; M1.Name = "M1";
      // When any two EMAs are equal, every strict comparison fails and Total is 0. Otherwise Total
      // is -2, -1, 1 or 2.
      Total = P2 + P1 + M2 + M1; Total.Name = "Total";
      Total.SetAttrs("ColorBlack");
      // Each fill spans from 0 to the score it marks, so the shaded height matches Total: 0 to 1
      // or 2 above the axis, and -1 or -2 to 0 below it.
      PlotUp1 = FILLRGN((P1 > 0), 0, 1); PlotUp1.Name = "PlotUp1";
      PlotUp1.SetAttrs("ExtendLR,Brush#803cb371");
      PlotUp2 = FILLRGN((P2 > 0), 0, 2); PlotUp2.Name = "PlotUp2";
      PlotUp2.SetAttrs("ExtendLR,Brush#80006400");
      PlotDn1 = FILLRGN((M1 < 0), -1, 0); PlotDn1.Name = "PlotDn1";
      PlotDn1.SetAttrs("ExtendLR,Brush#80FA8072");
      PlotDn2 = FILLRGN((M2 < 0), -2, 0); PlotDn2.Name = "PlotDn2";
      PlotDn2.SetAttrs("ExtendLR,Brush#908B008B");
      // Total is returned together with the four shaded bands. The intermediate flags are not
      // returned.
      return new FormulaPackage(new FormulaData[] { Total, PlotUp1, PlotUp2, PlotDn1, PlotDn2 },"");
    }
    public override string LongName
    {
      get { return "Rank"; }
    }
    public override string Description
    {
      get { return ""; }
    }
  }
}
