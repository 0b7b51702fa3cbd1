/*
 * Derives an oscillator (OST) by double-smoothing the distance of each bar's midpoint from the
 * midpoint of the STL-bar high/low range. It divides that by the equally smoothed half-range and
 * multiplies by 100. From OST's sign and one-bar change it sets four 0/1 state flags. Run returns
 * a single Event series marking the first bar of each stretch where OST is negative but rising
 * (BearRise). The fields are the period lengths registered through AddParam.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Stoch_Mo_BearRise : FormulaBase
	{
		public double ML;
		public double N;
		public double SL;
		public double STL;
		public HK_Stoch_Mo_BearRise()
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

			// The same ML and SL smoothing on top and bottom keeps a midpoint at the range top at
			// 100 and at the bottom at -100.
			FormulaData OST = 100 * (EMA(EMA((H + L) / 2 - .5 * (HHV(H, STL) + LLV(L, STL)), ML), SL) / (.5 * EMA(EMA(HHV(H, STL) - LLV(L, STL), ML), SL)));
			OST.Name = "OST";
			FormulaData Con1 = OST >= 0;
			Con1.Name = "Con1";
			FormulaData Con2 = OST < 0;
			Con2.Name = "Con2";
			// Strictly greater and strictly less, so a flat bar falls in neither direction and all
			// flags read 0.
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
			FormulaData BearFall = IF(Con2 & Con4, 1, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("ColorRed");
			// For example, OST -20 after -25 gives Con2 and Con3, so BearRise is 1.
			FormulaData BearRise = IF(Con2 & Con3, 1, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("ColorDarkRed");
			FormulaData OSTAvg = MA(OST, N); OSTAvg.Name = "OSTAvg"; OSTAvg.SetAttrs("width2,ColorBlue");
			FormulaData ZeroLine = 0; ZeroLine.Name = "ZeroLine"; ZeroLine.SetAttrs("ColorBlack");
			FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,colorViolet");
			FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,colorViolet");
			// A 0/1 flag crosses 0.5 only on the bar where it goes from 0 to 1, so consecutive
			// BearRise bars give one Event.
			FormulaData Event = CROSS(BearRise, .5);
			Event.Name = "Event";

			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
}
