/*
 * Builds an oscillator, OST, from five look-back windows of 5, 8, 13, 21 and 34 bars, and marks
 * the bars where it crosses Signal, its two-bar average. For each window, the close's place in the
 * high-low range is smoothed, rescaled within its own range, and then blended with the others,
 * giving heavier weight to longer windows. Run builds every series in sequence from the data
 * provider and returns only Event.
 */
namespace VALLATRO.HK 
{
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	[UserCategory("HK")]
	public class HK_Cycles_5_8_13_21_34_LANDANIX:FormulaBase
	{
		public override string LongName
		{
			get
			{
				return "Event";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}



		public HK_Cycles_5_8_13_21_34_LANDANIX()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// The data provider is set on the base before any series is built from C, H and L.
			base.DataProvider = DP;
			// P0 is the close's place in the 5-bar low-high range, smoothed by EMA 3; when that
			// range is flat the divisor becomes 1, so the value is the close less the low.
			FormulaData P0 = EMA((C-LLV(L,5))/IF(HHV(H,5)>LLV(L,5),HHV(H,5)-LLV(L,5),(FormulaData)1),3);
			P0.Name = "P0";
			FormulaData P1 = EMA((C-LLV(L,8))/IF(HHV(H,8)>LLV(L,8),HHV(H,8)-LLV(L,8),(FormulaData)1),3);
			P1.Name = "P1";
			FormulaData P2 = EMA((C-LLV(L,13))/IF(HHV(H,13)>LLV(L,13),HHV(H,13)-LLV(L,13),(FormulaData)1),3);
			P2.Name = "P2";
			FormulaData P3 = EMA((C-LLV(L,21))/IF(HHV(H,21)>LLV(L,21),HHV(H,21)-LLV(L,21),(FormulaData)1),3);
			P3.Name = "P3";
			FormulaData P4 = EMA((C-LLV(L,34))/IF(HHV(H,34)>LLV(L,34),HHV(H,34)-LLV(L,34),(FormulaData)1),3);
			P4.Name = "P4";
			// A0 rescales P0 to its position between P0's own 5-bar low and high, then smooths it
			// by EMA 3.
			FormulaData A0 = EMA((P0-LLV(P0,5))/(HHV(P0,5)-LLV(P0,5)),3); 
			A0.Name = "A0";
			FormulaData A1 = EMA((P1-LLV(P1,8))/(HHV(P1,8)-LLV(P1,8)),3);
			A1.Name = "A1";
			FormulaData A2 = EMA((P2-LLV(P2,13))/(HHV(P2,13)-LLV(P2,13)),3); 
			A2.Name = "A2";
			FormulaData A3 = EMA((P3-LLV(P3,21))/(HHV(P3,21)-LLV(P3,21)),3); 
			A3.Name = "A3";
			FormulaData A4 = EMA((P4-LLV(P4,34))/(HHV(P4,34)-LLV(P4,34)),3); 
			A4.Name = "A4";
			// Weights 1 to 5 sum to 15, so equal inputs pass through unchanged: all A at 0.5 give
			// 7.5/15 = 0.5, which becomes 50 after two MA 2 passes and the scaling by 100.
			FormulaData OST = MA(MA((A0+A1*2+A2*3+A3*4+A4*5)/15,2),2)*100;
			OST.Name = "OST";
			FormulaData Con1 = OST>=50;
			Con1.Name = "Con1";
			FormulaData Con2 = OST<50;
			Con2.Name = "Con2";
			FormulaData Con3 = OST>REF(OST,1);
			Con3.Name = "Con3";
			FormulaData Con4 = OST<REF(OST,1);
			Con4.Name = "Con4";
			FormulaData BullRise = IF(Con1&Con3,OST,50);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("ColorLime");
			FormulaData BullFall = IF(Con1&Con4,OST,50);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("ColorGreen");
			FormulaData BearFall = IF(Con2&Con4,OST,50);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("ColorRed");
			FormulaData BearRise = IF(Con2&Con3,OST,50);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("ColorDarkRed");
			FormulaData Signal = MA(OST,2); 
			Signal.Name = "Signal";
			Signal.SetAttrs("width2,ColorBlue");
			FormulaData UZ = MA(OST,34)+1.3185*STD(OST,34); 
			UZ.Name = "UZ";
			UZ.SetAttrs("width2,ColorViolet");
			FormulaData LZ = MA(OST,34)-1.3185*STD(OST,34); 
			LZ.Name = "LZ";
			LZ.SetAttrs("width2,ColorViolet");
			
			// Event flags the bars where OST crosses Signal.
			FormulaData Event = CROSS(OST,Signal);
			Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event},"");
		}
	}
}
