/*
 * Builds two channels around price, one from an average plus or minus a multiple of the average
 * true range and one from an average plus or minus P standard deviations, and flags a squeeze on
 * bars where the first channel encloses the second. Breakout signals are raised only on squeeze
 * bars. Run builds every series from the provider assigned on entry and returns just the up and
 * down breakout series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_TTM_Squeeze : FormulaBase
	{
		public double FACTOR;
		public double LENGTH;
		public double P;

		public HK_TTM_Squeeze()
		{
			AddParam("Factor","1.5","01","5","", FormulaParamType.NUMBER);
			AddParam("Length","20","3","200","", FormulaParamType.NUMBER);
			AddParam("P","2",".1","10","", FormulaParamType.NUMBER);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider=DP;
var Shift=FACTOR*ATR(LENGTH);
Shift.Name="Shift";
var Avg=EMA(C,LENGTH);
Avg.Name="Avg";
var KCUpper=Avg+Shift;
KCUpper.Name="KCUpper";
var KCLower=Avg-Shift;
KCLower.Name="KCLower";
var MID=MA(CLOSE,LENGTH);
MID.Name="MID";
var BBHL=MID+P*STDP(CLOSE,LENGTH);
BBHL.Name="BBHL";
BBHL.SetAttrs("Color#8080c0");
var BBLL=MID-P*STDP(CLOSE,LENGTH);
BBLL.Name="BBLL";
BBLL.SetAttrs("Color#8080c0");
var Con1=KCUpper>=BBHL;
Con1.Name="Con1";
var Con2=KCLower<=BBLL;
Con2.Name="Con2";
// Con1 and Con2 are each 0 or 1, so their sum equals 2 only when KCUpper is at or above BBHL and
// KCLower at or below BBLL.
var TTMSqueeze=IF(((Con1)+(Con2))==2,1,0);
TTMSqueeze.Name="TTMSqueeze";
TTMSqueeze.SetAttrs("width2,ColorBlue");
var TTMBO=IF((TTMSqueeze==1)&(CROSSABOVE(CLOSE,KCUpper)),1,0);
TTMBO.Name="TTMSqueezeBO";
TTMBO.SetAttrs("width2,ColorGreen");
// Downside breakouts are marked -1 rather than 1, so the two returned series have opposite signs.
var TTMBDn=IF((TTMSqueeze==1)&(CROSSBELOW(CLOSE,KCLower)),-1,0);
TTMBDn.Name="TTMSqueezeBDn";
TTMBDn.SetAttrs("Width2,ColorRed");
			return new FormulaPackage(new FormulaData[]{TTMBO,TTMBDn},"");
		}

		public override string LongName => "Binary";
		public override string Description => "";
	}
}
