/*
 * Draws two stop lines, each the average low plus half the ATR over its own period (N1 and N2).
 * Each line is shown with its value one bar earlier. The gap between them is shaded blue while the
 * line is above its prior value and red while below. The N2 pair repeats the N1 steps with denser
 * brushes.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_TTM_Trend_2_StopLine_V2 : FormulaBase
	{
		public double N1;
		public double N2;
		public double TYPE1;

		public HK_TTM_Trend_2_StopLine_V2()
		{
			AddParam("N1","6","2","100","", FormulaParamType.NUMBER);
			AddParam("N2","18","3","100","", FormulaParamType.NUMBER);
			AddParam("Type1","5","5","8","", FormulaParamType.NUMBER);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider=DP;
var PRICE=IF(TYPE1==1, OPEN,IF(TYPE1==2,HIGH, IF(TYPE1==3 , LOW, IF(TYPE1==4, CLOSE, IF(TYPE1==5, (OPEN+CLOSE)/2,IF(TYPE1==6,(HIGH+LOW)/2, IF(TYPE1==7 ,(HIGH+LOW+CLOSE)/3 , (OPEN + HIGH + LOW + CLOSE)/4 )))))));
PRICE.Name="Price";
var A1=ATR(N1)*0.5;
A1.Name="A1";
var AL1=MA(L,N1)+ A1;
AL1.Name="AL1";
AL1.SetAttrs("Width2,ColorBlue");
var RAL1=REF(AL1,1);
RAL1.Name="RAL1";
RAL1.SetAttrs("Width2,ColorRed");
// Rising and falling fills use strict comparisons, so a bar where AL1 equals RAL1 gets neither
// fill; the same holds for the AL2 pair.
var ArBull1=FILLRGN((AL1>RAL1),AL1,RAL1);
ArBull1.SetAttrs("Brush#300000FF");
var ArBear1=FILLRGN((AL1<RAL1),AL1,RAL1);
ArBear1.SetAttrs("Brush#30FF0000");
var A2=ATR(N2)*0.5;
A2.Name="A2";
var AL2=MA(L,N2)+ A2;
AL2.Name="AL2";
AL2.SetAttrs("Width2,ColorBlue");
var RAL2=REF(AL2,1);
RAL2.Name="RAL2";
RAL2.SetAttrs("Width2,ColorRed");
var ArBull2=FILLRGN((AL2>RAL2),AL2,RAL2);
ArBull2.SetAttrs("Brush#900000FF");
var ArBear2=FILLRGN((AL2<RAL2),AL2,RAL2);
ArBear2.SetAttrs("Brush#90FF0000");
			return new FormulaPackage(new FormulaData[]{AL1,RAL1,ArBull1,ArBear1,AL2,RAL2,ArBull2,ArBear2},"");
		}

		public override string LongName => "Plot on Price";
		public override string Description => "";
	}
}
