/*
 * Counts, for ten lookbacks of 3 to 30 bars in steps of 3, how many windows have the close above
 * the midpoint between their highest high and lowest low, and scales that count to a 0 to 100
 * score. It then flags bars where the score crosses above its own 3-bar moving average. Only that
 * crossing series is returned for display.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_M_Midpoint_3_Thru_30_LANDANIX : FormulaBase
	{
		/// <summary> Constructor. Change the file name in the object list!</summary>
		public HK_Oracle_Bands_Pct_M_Midpoint_3_Thru_30_LANDANIX() : base() {}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// Each B series places the close within its window's high-low range on a -100 to +100
			// scale, with 0 at the midpoint. For example, over 3 bars with highest high 12, lowest
			// low 8 and close 11, the result is 100*(22-12-8)/4 = 50. The number in a name is not
			// its lookback: B5 uses 3 bars and B50 uses 30.
			FormulaData B5 = 100 *(2 *C - HHV(H, 3) - LLV(L, 3)) / (HHV(H, 3) - LLV(L, 3));
			B5.Name = "B5";
			B5.SetAttrs("ColorGreen");
			FormulaData B10 = 100 *(2 *C - HHV(H, 6) - LLV(L, 6)) / (HHV(H, 6) - LLV(L, 6));
			B10.Name = "B10";
			B10.SetAttrs("ColorGreen");
			FormulaData B15 = 100 *(2 *C - HHV(H, 9) - LLV(L, 9)) / (HHV(H, 9) - LLV(L, 9));
			B15.Name = "B15";
			B15.SetAttrs("ColorGreen");
			FormulaData B20 = 100 *(2 *C - HHV(H, 12) - LLV(L, 12)) / (HHV(H, 12) - LLV(L, 12));
			B20.Name = "B20";
			B20.SetAttrs("ColorGreen");
			FormulaData B25 = 100 *(2 *C - HHV(H, 15) - LLV(L, 15)) / (HHV(H, 15) - LLV(L, 15));
			B25.Name = "B25";
			B25.SetAttrs("ColorGreen");
			FormulaData B30 = 100 *(2 *C - HHV(H, 18) - LLV(L, 18)) / (HHV(H, 18) - LLV(L, 18));
			B30.Name = "B30";
			B30.SetAttrs("ColorGreen");
			FormulaData B35 = 100 *(2 *C - HHV(H, 21) - LLV(L, 21)) / (HHV(H, 21) - LLV(L, 21));
			B35.Name = "B35";
			B35.SetAttrs("ColorGreen");
			FormulaData B40 = 100 *(2 *C - HHV(H, 24) - LLV(L, 24)) / (HHV(H, 24) - LLV(L, 24));
			B40.Name = "B40";
			B40.SetAttrs("ColorGreen");
			FormulaData B45 = 100 *(2 *C - HHV(H, 27) - LLV(L, 27)) / (HHV(H, 27) - LLV(L, 27));
			B45.Name = "B45";
			B45.SetAttrs("ColorGreen");
			FormulaData B50 = 100 *(2 *C - HHV(H, 30) - LLV(L, 30)) / (HHV(H, 30) - LLV(L, 30));
			B50.Name = "B50";
			B50.SetAttrs("ColorGreen");
			// A flag is 1 only when the close is strictly above the midpoint, so a close exactly
			// on it (B = 0) counts as 0.
			FormulaData A5 = IF(B5 > 0, 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(B10 > 0, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(B15 > 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(B20 > 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(B25 > 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(B30 > 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(B35 > 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(B40 > 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(B45 > 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(B50 > 0, 1, 0);
			A50.Name = "A50";
			// Ten 0/1 flags times 10 give 0 to 100 in steps of 10; for example, seven windows
			// above their midpoint give 70.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Event marks bars where the score moves above its 3-bar average, so Total and TotalA
			// reach the output only through it.
			FormulaData Event = CROSSABOVE(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");

			return new FormulaPackage(new FormulaData[]{Event}, "");
		}

		/// <summary> Description of this script </summary>
		/// <remarks> This value will be used to create the Description of the Output box </remarks>
		public override string Description { get { return ""; } }

		/// <summary> The official name of this system </summary>
		/// <remarks> With SPACES! This value will be used to create the Description of the Output box </remarks>
		public override string LongName { get { return "Event"; } }
	}
}
