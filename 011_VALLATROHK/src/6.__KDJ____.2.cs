/*
 * Computes a smoothed oscillator (OST) of where each bar's high-low midpoint sits within the
 * high-low range of the last STL bars. Each bar is then sorted by sign and direction into four 0/1
 * flags. Run returns only the Event series, which marks a bar entering the negative-and-falling
 * state right after a bar that was non-negative and moving. The four public fields are the period
 * lengths read in Run and match the names given to AddParam.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Stoch_Mo_BearFall_XB0 : FormulaBase
	{
		public double ML;
		public double N;
		public double SL;
		public double STL;
		public HK_Stoch_Mo_BearFall_XB0()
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

			// Both smoothings use the same EMA lengths, and the bar midpoint lies inside the
			// range, so a midpoint at the range top gives 100 and one at the bottom gives -100.
			FormulaData OST = 100 * (EMA(EMA((H + L) / 2 - .5 * (HHV(H, STL) + LLV(L, STL)), ML), SL) / (.5 * EMA(EMA(HHV(H, STL) - LLV(L, STL), ML), SL)));
			OST.Name = "OST";
			FormulaData Con1 = OST >= 0;
			Con1.Name = "Con1";
			FormulaData Con2 = OST < 0;
			Con2.Name = "Con2";
			// When OST equals the previous value, neither Con3 nor Con4 holds, so all four flags
			// on that bar are 0.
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
			// For example, OST -20 after -15 satisfies Con2 and Con4, so BearFall is 1.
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
			// CROSS of a 0/1 flag over 0.5 fires on the bar where it turns from 0 to 1. The added
			// test needs the previous bar to be BullFall or BullRise, meaning OST was at or above
			// zero and not flat.
			FormulaData Event = CROSS(BearFall, .5) & (REF(BullFall, 1) > 0 | REF(BullRise, 1) > 0);
			Event.Name = "Event";

			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
}
