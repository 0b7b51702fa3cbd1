/*
 * Scores each bar from 0 to 5 by counting how many of the last five values of a six-bar average of
 * (O+H+L+C)/4 the close is at or above, then shades the score above or below 2.5.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_TTM_Trend_5_Day : FormulaBase
	{
		public HK_TTM_Trend_5_Day()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider=DP;
var data=SUM((O+H+L+C)/4,6)/6;
data.Name="data";
var TRend1=IF(C>=data,1,0);
TRend1.Name="TRend1";
var TRend2=IF(C>=REF(data,1),1,0);
TRend2.Name="TRend2";
var TRend3=IF(C>=REF(data,2),1,0);
TRend3.Name="TRend3";
var TRend4=IF(C>=REF(data,3),1,0);
TRend4.Name="TRend4";
var TRend5=IF(C>=REF(data,4),1,0);
TRend5.Name="TRend5";
// A whole-number score from 0 to 5 never equals 2.5, so the two fills never overlap; 3 or more
// hits count as bullish.
FormulaData half=2.5;
half.Name="half";
var TotalT=TRend1+TRend2+TRend3+TRend4+TRend5;
TotalT.Name="TotalT";
TotalT.SetAttrs("Width2,ColorBlue");
var ArBull1=FILLRGN((TotalT>half),TotalT,half);
ArBull1.SetAttrs("Brush#850000FF");
var ArBear1=FILLRGN((TotalT<half),TotalT,half);
ArBear1.SetAttrs("Brush#90FF0000");
			return new FormulaPackage(new FormulaData[]{TotalT,ArBull1,ArBear1},"");
		}

		public override string LongName => "Binary";
		public override string Description => "";
	}
}
