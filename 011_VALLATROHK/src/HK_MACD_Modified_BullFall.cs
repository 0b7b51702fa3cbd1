/*
 * Flags the first bar of each run where the MACD histogram is at or above zero but lower than on
 * the bar before. Run derives the MACD line, its signal and the histogram from closes, classifies
 * every bar into four 0/1 states, and returns only the crossing event for the bull-fall state.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_MACD_Modified_BullFall : FormulaBase
	{
	
		public double FASTPERIOD;
		public double M;
		public double SLOWPERIOD;

		public HK_MACD_Modified_BullFall() {
			this.AddParam("FASTPERIOD", "12", "0", "100", "", FormulaParamType.Normal);
			this.AddParam("M", "9", "0", "100", "", FormulaParamType.Normal);
			this.AddParam("SLOWPERIOD", "26", "0", "200", "", FormulaParamType.Normal);
		}


		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			FormulaData DIFF = EMA(CLOSE, FASTPERIOD) - EMA(CLOSE, SLOWPERIOD);
			DIFF.Name = "MACD";
			DIFF.SetAttrs("Width2,ColorBlack");

			FormulaData DEA = EMA(DIFF, M);
			DEA.Name = "SIG";
			DEA.SetAttrs("Width2,ColorRed");

			FormulaData MACD = DIFF - DEA;
			MACD.Name = "HIST";
			MACD.SetAttrs(" COLORSTICK");

			// Con1 includes a histogram of exactly zero, so a drop onto zero still counts as a
			// bull-side fall. Con3 and Con4 both test against REF(MACD,1), the prior bar.
			FormulaData Con1 = MACD>= 0;Con1.Name = "Con1";
			FormulaData Con2 = MACD< 0;Con2.Name = "Con2";
			FormulaData Con3 = MACD> REF(MACD,1);Con3.Name = "Con3";
			FormulaData Con4 = MACD< REF(MACD,1);Con4.Name = "Con4";
			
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

			
			// BullFall is 0 or 1, so this cross finds its 0-to-1 step. Histogram values 2, 3, 1, 0
			// give flags 0, 1, 1 on the last three bars, so the event fires only on the bar at 1.
			FormulaData Event = CROSSABOVE(BullFall,0.5);
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorDarkGreen");

			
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
