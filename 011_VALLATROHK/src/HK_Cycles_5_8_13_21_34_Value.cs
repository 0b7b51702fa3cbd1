/*
 * Computes the same weighted five-window oscillator, OST, as the formulas beside it. It returns
 * OST together with Signal, its two-bar moving average, as two plotted lines, and builds no event
 * or band series.
 */
namespace VALLATRO.HK 
{
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	[UserCategory("HK")]
	public class HK_Cycles_5_8_13_21_34_Value:FormulaBase
	{
		public override string LongName
		{
			get
			{
				return "Cycles";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}



		public HK_Cycles_5_8_13_21_34_Value()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			// Each P is a %K in 0..1 over a 5, 8, 13, 21 or 34 bar window, smoothed by EMA 3; a
			// flat window with equal high and low divides by zero, so 1 is used instead.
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
			// Each A rescales its P to a position within P's own low-high range over the same
			// window length, then smooths it by EMA 3.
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
			// The 1..5 weights favour longer windows, and dividing by their sum of 15 keeps the
			// blend inside the range of the A values before two MA 2 passes and scaling to 0..100.
			FormulaData OST = MA(MA((A0+A1*2+A2*3+A3*4+A4*5)/15,2),2)*100;
			OST.Name = "OST";
			OST.SetAttrs("Width2,ColorGreen");
			// Signal is the mean of OST on this bar and the prior one.
			FormulaData Signal = MA(OST,2); 
			Signal.Name = "Signal";
			Signal.SetAttrs("width2,ColorBlue");

			// OST is listed first, then Signal, and both are handed back in the package.
			return new FormulaPackage(new FormulaData[]{OST,Signal},"");
		}
	}
}
