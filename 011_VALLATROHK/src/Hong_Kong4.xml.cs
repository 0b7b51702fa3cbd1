/*
 * Computes the same 0-to-5 trend score as HK_TTM_Trend_5_Day and returns only an event series
 * marking where the score crosses below 2.5.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_TTM_Trend_5_Day_Short : FormulaBase
	{
		public HK_TTM_Trend_5_Day_Short()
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
FormulaData half=2.5;
half.Name="half";
var TotalT=TRend1+TRend2+TRend3+TRend4+TRend5;
TotalT.Name="TotalT";
TotalT.SetAttrs("Width2,ColorBlue");
// Crossing below 2.5 means falling from 3 or more to 2 or less, such as 3 then 1; TotalT is styled
// but not returned, so only the event is shown.
var Event=CROSSBELOW(TotalT,half);
Event.Name="Event";
Event.SetAttrs("width2,colorRed");
			return new FormulaPackage(new FormulaData[]{Event},"");
		}

		public override string LongName => "Event";
		public override string Description => "";
	}
}
