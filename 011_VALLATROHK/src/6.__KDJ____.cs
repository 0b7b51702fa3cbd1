/*
 * Builds a double-smoothed oscillator (OST) from each bar's midpoint relative to the midpoint of
 * the high and low over the last STL bars. OST is scaled by half that range and multiplied by 100.
 * Bars are split into four 0/1 states by OST's sign and its change from the previous bar. The
 * returned Event series fires on the first bar of each negative-and-falling (BearFall) run. The
 * public fields hold the periods named in the AddParam calls.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Stoch_Mo_BearFall : FormulaBase
	{
		public double ML;
		public double N;
		public double SL;
		public double STL;
		public HK_Stoch_Mo_BearFall()
			: base()
		{
			AddParam("ML", "6", "3", "100", "");
			AddParam("N", "5", "2", "100", "");
			AddParam("SL", "2", "2", "100", "");
			AddParam("STL", "12", "3", "100", "");
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// Numerator and denominator share EMA lengths ML then SL. A midpoint at the range top
			// gives 100, and one at the range middle gives 0.
			FormulaData OST = 100 * (EMA(EMA((H + L) / 2 - .5 * (HHV(H, STL) + LLV(L, STL)), ML), SL) / (.5 * EMA(EMA(HHV(H, STL) - LLV(L, STL), ML), SL)));
			OST.Name = "OST";
			FormulaData Con1 = OST >= 0;
			Con1.Name = "Con1";
			FormulaData Con2 = OST < 0;
			Con2.Name = "Con2";
			// Con3 and Con4 compare against one bar back, so a repeated OST value sets neither.
			FormulaData Con3 = OST > REF(OST, 1);
			Con3.Name = "Con3";
			FormulaData Con4 = OST < REF(OST, 1);
			Con4.Name = "Con4";

			FormulaData BullRise = IF(Con1 & Con3, 1, 0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("ColorLime");
			FormulaData BullFall = IF(Con1 & Con4, 1, 0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("ColorGreen");
			// For example, OST -8 after -3 gives Con2 and Con4, so BearFall is 1.
			FormulaData BearFall = IF(Con2 & Con4, 1, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("ColorRed");
			FormulaData BearRise = IF(Con2 & Con3, 1, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("ColorDarkRed");
			FormulaData OSTAvg = MA(OST, N); OSTAvg.Name = "OSTAvg"; OSTAvg.SetAttrs("width2,ColorBlue");
			FormulaData ZeroLine = 0; ZeroLine.Name = "ZeroLine"; ZeroLine.SetAttrs("ColorBlack");
			FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,colorViolet");
			FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,colorViolet");
			// The flag is 0 or 1, so crossing 0.5 means a 0-to-1 step. A run of BearFall bars
			// yields one Event, on its first bar.
			FormulaData Event = CROSS(BearFall, .5);
			Event.Name = "Event";

			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
}
