/*
 * Returns one event series marking the bars where the MACD line crosses above its signal line.
 * Both lines come from closing prices using the fast, slow and signal periods set as parameters.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_MACD_Modified_LANDANIX : FormulaBase
	{
	
		public double FASTPERIOD;
		public double M;
		public double SLOWPERIOD;

		public HK_MACD_Modified_LANDANIX() {
			this.AddParam("FASTPERIOD", "12", "0", "100", "", FormulaParamType.Normal);
			this.AddParam("M", "9", "0", "100", "", FormulaParamType.Normal);
			this.AddParam("SLOWPERIOD", "26", "0", "200", "", FormulaParamType.Normal);
		}


		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			// DIFF is the fast EMA of close minus the slow EMA, with defaults of 12 and 26. DEA
			// below is the M-period EMA of DIFF, with a default of 9.
			FormulaData DIFF = EMA(CLOSE, FASTPERIOD) - EMA(CLOSE, SLOWPERIOD);
			DIFF.Name = "MACD";
			DIFF.SetAttrs("Width2,ColorBlack");

			FormulaData DEA = EMA(DIFF, M);
			DEA.Name = "SIG";
			DEA.SetAttrs("Width2,ColorRed");

			FormulaData MACD = DIFF - DEA;
			MACD.Name = "HIST";
			MACD.SetAttrs(" COLORSTICK");
			

			
			// Only DIFF and DEA decide this event. It marks the bar where DIFF passes from below
			// DEA to above it.
			FormulaData Event = CROSSABOVE(DIFF,DEA);
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorGreen");

			
			return new FormulaPackage(new FormulaData[] { Event },"");

		}

		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
