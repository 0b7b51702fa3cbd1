/*
 * Flags the bars where a MACD line built from range-normalised EMAs of the close crosses below its
 * own 9-bar EMA signal. Run must assign DP to DataProvider before any price series is read; STMACD
 * and Signal get styles, but only Event is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_ST_MACD_XBS_Short : FormulaBase
	{
		/// <summary>
		/// Window length for HP and LP in Run.
		/// </summary>
		public double	PERIODS;

		public HK_ST_MACD_XBS_Short() : base()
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
			FormulaData MA12 = EMA(C, 12);
			MA12.Name = "MA12";
			FormulaData MA26 = EMA(C, 26);
			MA26.Name = "MA26";
			// Places each EMA inside the PERIODS-bar high/low range: HP 110, LP 90, MA12 105 and
			// MA26 100 give ST12 0.75, ST26 0.5 and STMACD 25.
			FormulaData ST12 = (MA12 - LP) / (HP - LP);
			ST12.Name = "ST12";
			FormulaData ST26 = (MA26 - LP) / (HP - LP);
			ST26.Name = "ST26";
			FormulaData STMACD = ((ST12 - ST26) * 100);
			STMACD.Name = "STMACD";
			STMACD.SetAttrs("width2,ColorBlue");
			FormulaData Signal = EMA(STMACD, 9);
			Signal.Name = "Signal";
			Signal.SetAttrs("Width2,ColorRed");
			FormulaData Event = CROSSBELOW(STMACD, Signal);
			Event.Name = "Event";
			Event.SetAttrs("width2,ColorRed");
			return new FormulaPackage(new[] { Event },"");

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
