/*
 * Labels each bar bullish or bearish by comparing a selectable price with a line made of the
 * N1-bar average low plus half the N1-bar ATR, and shades the chart for each state.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_TTM_Trend : FormulaBase
	{
		public double N1;
		public double TYPE1;

		public HK_TTM_Trend()
		{
			AddParam("N1","6","2","100","", FormulaParamType.NUMBER);
			AddParam("Type1","5","1","8","", FormulaParamType.NUMBER);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider=DP;
// Type1 values 1 to 7 pick open, high, low, close, (O+C)/2, (H+L)/2 or (H+L+C)/3, and any other
// value, such as 8, falls through to the four-price average.
var PRICE=IF(TYPE1==1, OPEN,IF(TYPE1==2,HIGH, IF(TYPE1==3 , LOW, IF(TYPE1==4, CLOSE, IF(TYPE1==5, (OPEN+CLOSE)/2,IF(TYPE1==6,(HIGH+LOW)/2, IF(TYPE1==7 ,(HIGH+LOW+CLOSE)/3 , (OPEN + HIGH + LOW + CLOSE)/4 )))))));
PRICE.Name="Price";
var A=ATR(N1)*0.5;
A.Name="A";
var AL=MA(L,N1)+ A;
AL.Name="AL";
var Bull=IF((PRICE>AL),1,0);
Bull.Name="Bull";
Bull.SetAttrs("Width2,ColorBlue");
// When Price equals AL exactly, both Bull and Bear are 0 and neither region is filled.
var Bear=IF((PRICE<AL),1,0);
Bear.Name="Bear";
Bear.SetAttrs("Width2,ColorRed");
var ArBull=FILLRGN(Bull==1,1,0);
ArBull.SetAttrs("ExtendLR,Brush#550000FF");
var ArBear=FILLRGN((Bear==1),1,0);
ArBear.SetAttrs("ExtendLR,Brush#55FF0000");
			return new FormulaPackage(new FormulaData[]{Bull,Bear,ArBull,ArBear},"");
		}

		public override string LongName => "Binary";
		public override string Description => "";
	}
}
