/*
 * Builds a smoothed oscillator from the gaps between four exponential averages of one selected
 * price, then flags bars where it crosses below the lower edge of a band built from its own 34-bar
 * mean and spread. Run selects the price, takes three gaps between neighbouring averages, blends
 * them with weights 1, 2 and 3, and smooths the blend twice. Only the crossing series, Event, is
 * packaged and returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_4_EMA_Osc_XBLZ : FormulaBase
  {
    public double N1;
    public double N2;
    public double N3;
    public double N4;
    public double ON;
    public double TYPE1;

    public HK_4_EMA_Osc_XBLZ()
    {
      AddParam("N1", "18", "2", "250", "", FormulaParamType.CONST);
      AddParam("N2", "50", "4", "300", "", FormulaParamType.CONST);
      AddParam("N3", "100", "6", "400", "", FormulaParamType.CONST);
      AddParam("N4", "200", "8", "600", "", FormulaParamType.CONST);
      AddParam("ON", "5", "2", "100", "", FormulaParamType.CONST);
      AddParam("Type1", "5", "1", "8", "", FormulaParamType.CONST);
    }
    
    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;
      // TYPE1 selects the input price through nested tests, and any value outside 1 to 7 falls
      // through to the four-price average. For example, with TYPE1 = 5, an open of 10 and a close
      // of 12 give 11.
      FormulaData P = IF((TYPE1==1),OPEN,IF((TYPE1==2),HIGH,IF((TYPE1==3),LOW, IF((TYPE1==4),CLOSE,IF((TYPE1==5),(OPEN+CLOSE)/2,IF((TYPE1==6),(HIGH+LOW)/2,IF((TYPE1==7),(HIGH+LOW+CLOSE)/3,(OPEN+HIGH+LOW+CLOSE)/4)))))));
      P.Name = "Price";
      FormulaData OST1 = EMA(P, N1) - EMA(P, N2);
      OST1.Name = "OS1";
      FormulaData OST2 = EMA(P, N2) - EMA(P, N3);
      OST2.Name = "OS2";
      FormulaData OST3 = EMA(P, N3) - EMA(P, N4);
      OST3.Name = "OS3";
      // The weights 1, 2 and 3 sum to 6, so dividing by 6 keeps the blend on the scale of the
      // gaps. Gaps of 0.6, 0.3 and 0.1 give (0.6 + 0.6 + 0.3) / 6 = 0.25, which two 2-bar EMAs
      // then smooth.
      FormulaData OST = EMA(EMA( (OST1+OST2*2+OST3*3) / 6, 2), 2);
      OST.Name = "OST";
      FormulaData Con1 = OST >= 0;
      Con1.Name = "Con1";
      FormulaData Con2 = OST < 0;
      Con2.Name = "Con2";
      FormulaData Con3 = OST > REF(OST, 1);
      Con3.Name = "Con3";
      FormulaData Con4 = OST < REF(OST, 1);
      Con4.Name = "Con4";
      FormulaData BullRise = IF(Con1 & Con3,1,0);
      BullRise.Name = "BullRise";
      BullRise.SetAttrs("Width2,ColorLime");
      FormulaData BullFall = IF(Con1 & Con4,1,0);
      BullFall.Name = "BullFall";
      BullFall.SetAttrs("Width2,ColorGreen");
      FormulaData BearFall = IF(Con2 & Con4,1,0);
      BearFall.Name = "BearFall";
      BearFall.SetAttrs("Width2,ColorRed");
      FormulaData BearRise = IF(Con2 & Con3,1,0);
      BearRise.Name = "BearRise";
      BearRise.SetAttrs("Width2,ColorDarkRed");
      FormulaData OSTAvg = EMA(OST,ON);
      OSTAvg.Name = "OSTAvg";
      OSTAvg.SetAttrs("width2,ColorBlue");
      FormulaData UpperZone = MA(OST,34) + 1.3185 * STD(OST,34);
      UpperZone.Name = "UpperZone";
      UpperZone.SetAttrs("width2,colorViolet");
      // A 34-bar mean of 0.5 and a spread of 0.2 put this edge at 0.5 - 1.3185 * 0.2 = 0.2363.
      FormulaData LowerZone = MA(OST,34) - 1.3185 * STD(OST,34);
      LowerZone.Name = "LowerZone";
      LowerZone.SetAttrs("width2,colorViolet");
      FormulaData Event = CROSSBELOW(OST, LowerZone);
      Event.Name = "Event";
      return new FormulaPackage(new[] { Event }, "");
    }
    
    public override string LongName
    {
      get
      {
        return "Event";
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
