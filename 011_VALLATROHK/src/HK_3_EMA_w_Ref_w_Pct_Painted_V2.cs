//FML HK 3 EMA w Ref w Pct Painted V2 V1.0.2
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
  /// <summary>
  /// MA's
  /// </summary>
  [JalveVel.Edge.UserCategoryAttribute("HK")]
  public class HK_3_EMA_w_Ref_w_Pct_Painted_V2 : FormulaBase
  {
    /// <summary>
    /// For each of the three lines, N is the EMA length (4, 17 and 34 by default), PCT is a
    /// multiplier limited to 0.8 to 1.2, and RB is a bar shift passed to REF, ranging from -10 to
    /// 10 with a default of 0. TYPE picks the price source, from 1 to 8.
    /// </summary>
    public double N1;
    public double N2;
    public double N3;
    public double PCT1;
    public double PCT2;
    public double PCT3;
    public double RB1;
    public double RB2;
    public double RB3;
    public double TYPE1;
    public double TYPE2;
    public double TYPE3;
    public HK_3_EMA_w_Ref_w_Pct_Painted_V2()
    {
      base.AddParam("N1","4","2","500","",FormulaParamType.Normal);
      base.AddParam("N2","17","4","600","",FormulaParamType.Normal);
      base.AddParam("N3","34","6","700","",FormulaParamType.Normal);
      base.AddParam("Pct1","1",".8","1.2","",FormulaParamType.Normal);
      base.AddParam("Pct2","1",".8","1.2","",FormulaParamType.Normal);
      base.AddParam("Pct3","1",".8","1.2","",FormulaParamType.Normal);
      base.AddParam("RB1","0","-10","10","",FormulaParamType.Normal);
      base.AddParam("RB2","0","-10","10","",FormulaParamType.Normal);
      base.AddParam("RB3","0","-10","10","",FormulaParamType.Normal);
      base.AddParam("Type1","5","1","8","",FormulaParamType.Normal);
      base.AddParam("Type2","5","1","8","",FormulaParamType.Normal);
      base.AddParam("Type3","5","1","8","",FormulaParamType.Normal);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      FormulaData Data1;
      FormulaData Data2;
      FormulaData Data3;
      FormulaData MA1;
      FormulaData MA1R;
      FormulaData MA2;
      FormulaData MA2R;
      FormulaData MA3;
      FormulaData MA3R;
      FormulaData PlotFill_1;
      FormulaData PlotFill2;
      FormulaData PlotFill3;
      FormulaData PlotFill4;
      FormulaData PlotFill5;
      FormulaData PlotFill6;
      FormulaData MX1;
      FormulaData MN1;
      FormulaData MX2;
      FormulaData MN2;
      FormulaData MX3;
      FormulaData MN3;
      FormulaData PlotFill7;
      FormulaData PlotFill8;
      FormulaData PlotFill9;
      FormulaData PlotFill10;

      // TYPE values 1 to 7 select open, high, low, close, (O+C)/2, (H+L)/2 and (H+L+C)/3 in turn.
      // Any other value, including 8, 0 or a fraction such as 5.5, falls through to (O+H+L+C)/4,
      // since each test is exact equality.
      Data1 = IF((TYPE1 == 1), OPEN, IF((TYPE1 == 2), HIGH, IF((TYPE1 == 3), LOW, IF((TYPE1 == 4), CLOSE, IF((TYPE1 == 5), (OPEN + CLOSE) / 2, IF((TYPE1 == 6), (HIGH + LOW) / 2, IF((TYPE1 == 7), (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4))))))); Data1.Name = "Data1";
      Data2 = IF((TYPE2 == 1), OPEN, IF((TYPE2 == 2), HIGH, IF((TYPE2 == 3), LOW, IF((TYPE2 == 4), CLOSE, IF((TYPE2 == 5), (OPEN + CLOSE) / 2, IF((TYPE2 == 6), (HIGH + LOW) / 2, IF((TYPE2 == 7), (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4))))))); Data2.Name = "Data2";
      Data3 = IF((TYPE3 == 1), OPEN, IF((TYPE3 == 2), HIGH, IF((TYPE3 == 3), LOW, IF((TYPE3 == 4), CLOSE, IF((TYPE3 == 5), (OPEN + CLOSE) / 2, IF((TYPE3 == 6), (HIGH + LOW) / 2, IF((TYPE3 == 7), (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4))))))); Data3.Name = "Data3";
      // PCT scales the whole line. An EMA of 100 with PCT1 of 1.05 plots at 105, and the reference
      // line below is scaled the same way.
      MA1 = (EMA(Data1, N1) * PCT1) ; MA1.Name = "MA1";
      MA1.SetAttrs("Width2,ColorBlue");
      // The reference line is the same EMA taken on Data1 passed through REF with RB1. With the
      // default RB1 of 0, it coincides with MA1, so neither fill between them shows.
      MA1R = (EMA(REF(Data1, RB1), N1) * PCT1) ; MA1R.Name = "MA1R";
      MA1R.SetAttrs("Width2,ColorOrange");
      MA2 = (EMA(Data2, N2) * PCT2) ; MA2.Name = "MA2";
      MA2.SetAttrs("Width2,ColorBlue");
      MA2R = (EMA(REF(Data2, RB2), N2) * PCT2) ; MA2R.Name = "MA2R";
      MA2R.SetAttrs("Width2,ColorOrange");
      MA3 = (EMA(Data3, N3) * PCT3) ; MA3.Name = "MA3";
      MA3.SetAttrs("Width2,ColorBlue");
      MA3R = (EMA(REF(Data3, RB3), N3) * PCT3) ; MA3R.Name = "MA3R";
      MA3R.SetAttrs("Width2,ColorOrange");
      // Each pair is shaded in one of two colours, depending on which of the line or its reference
      // is on top. The two fills in a pair are mutually exclusive on any bar, and both are empty
      // where the lines are equal.
      PlotFill_1 = FILLRGN((MA1 >MA1R ),MA1, MA1R); PlotFill_1.SetAttrs("Brush#650000FF");
      PlotFill2 = FILLRGN((MA1R >MA1 ),MA1R, MA1); PlotFill2.SetAttrs("Brush#FFFF8C00");
      PlotFill3 = FILLRGN((MA2 >MA2R ),MA2, MA2R); PlotFill3.SetAttrs("Brush#650000FF");
      PlotFill4 = FILLRGN((MA2R >MA2 ),MA2R, MA2); PlotFill4.SetAttrs("Brush#FFFF8C00");
      PlotFill5 = FILLRGN((MA3 >MA3R ),MA3, MA3R); PlotFill5.SetAttrs("Brush#650000FF");
      PlotFill6 = FILLRGN((MA3R >MA3 ),MA3R, MA3); PlotFill6.SetAttrs("Brush#FFFF8C00");
      // MX and MN are the upper and lower edges of the band formed by each line and its reference
      // line.
      MX1 = MAX(MA1, MA1R); MX1.Name = "MX1";
      MN1 = MIN(MA1, MA1R); MN1.Name = "MN1";
      MX2 = MAX(MA2, MA2R); MX2.Name = "MX2";
      MN2 = MIN(MA2, MA2R); MN2.Name = "MN2";
      MX3 = MAX(MA3, MA3R); MX3.Name = "MX3";
      MN3 = MIN(MA3, MA3R); MN3.Name = "MN3";
      // The gap between two bands is shaded only when one band lies wholly above the other. For
      // example MA1=105, MA1R=104, MA2=100 and MA2R=101 give MN1=104 > MX2=101, so the fill spans
      // 104 to 101. Overlapping bands give no fill.
      PlotFill7 = FILLRGN((MN1 >MX2 ),MN1, MX2); PlotFill7.SetAttrs("Brush#3000FFFF");
      PlotFill8 = FILLRGN((MN2 >MX3 ),MN2, MX3); PlotFill8.SetAttrs("Brush#5000FFFF");
      // These two fills mirror the ones above for the case where the faster band lies wholly below
      // the slower one, using a red brush instead of cyan.
      PlotFill9 = FILLRGN((MX1 < MN2),MX1, MN2); PlotFill9.SetAttrs("Brush#30FF0000");
      PlotFill10 = FILLRGN((MX2 < MN3),MX2, MN3); PlotFill10.SetAttrs("Brush#50FF0000");
      // The package returns all six lines first, then the ten fills in the order they were built.
      return new FormulaPackage(new FormulaData[] { MA1, MA1R, MA2, MA2R, MA3, MA3R, PlotFill_1, PlotFill2, PlotFill3, PlotFill4, PlotFill5, PlotFill6, PlotFill7, PlotFill8, PlotFill9, PlotFill10 },"");
    }
    public override string LongName
    {
      get { return "MA's V2"; }
    }
    public override string Description
    {
      // The description text gives the same three price-selection rules that Run computes, one per
      // line in formula syntax.
      get { return "Data1:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));" + "\n" + "Data2:=If(Type2==1,Open,If(Type2==2,High,If(Type2==3,Low,If(Type2==4,Close,If(Type2==5,(Open+Close)/2,If(Type2==6,(High+Low)/2,If(Type2==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));" + "\n" + "Data3:=If(Type3==1,Open,If(Type3==2,High,If(Type3==3,Low,If(Type3==4,Close,If(Type3==5,(Open+Close)/2,If(Type3==6,(High+Low)/2,If(Type3==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));" + "\n"; }
    }
  }
}
