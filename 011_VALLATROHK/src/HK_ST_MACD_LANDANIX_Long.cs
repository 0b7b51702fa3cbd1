/*
 * Reports only the bars where a range-normalised MACD crosses above its 9-bar EMA signal. The 12-
 * and 26-bar EMAs of the close are each placed within the PERIODS-bar high-low range, and their
 * difference is scaled by 100. The cross test is the only series returned.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_ST_MACD_LANDANIX_Long : FormulaBase
	{
		public double PERIODS;

		public HK_ST_MACD_LANDANIX_Long()
		{
			AddParam("Periods", "50", "2", "1000", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData HP = HHV(H, PERIODS);
			HP.Name = "HP";
			FormulaData LP = LLV(L, PERIODS);
			LP.Name = "LP";

			FormulaData MA12 = EMA(C, 12.0);
			MA12.Name = "MA12";
			FormulaData MA26 = EMA(C, 26.0);
			MA26.Name = "MA26";

			// HP 110, LP 90, MA12 99 and MA26 100 give ST12 0.45, ST26 0.5 and STMACD -5.
			FormulaData ST12 = (MA12 - LP) / (HP - LP);
			ST12.Name = "ST12";
			FormulaData ST26 = (MA26 - LP) / (HP - LP);
			ST26.Name = "ST26";
			FormulaData STMACD = (ST12 - ST26) * 100.0;
			STMACD.Name = "STMACD";
			STMACD.SetAttrs("width2,ColorBlue");
			FormulaData Signal2 = EMA(STMACD, 9.0);
			Signal2.Name = "Signal";
			Signal2.SetAttrs("Width2,ColorRed");

			// Only the cross above is tested, so STMACD falling through the signal produces no
			// event.
			FormulaData CrossX = CROSSABOVE(STMACD, Signal2);
			CrossX.Name = "Event";
			CrossX.SetAttrs("width2,ColorGreen");

			return new FormulaPackage(new FormulaData[] { CrossX }, "");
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
