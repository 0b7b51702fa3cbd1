/*
 * Builds a long/short switch from the C, H and L series. Two eleven-bar breakout levels are
 * derived, and crossings of the close through them are detected. The bar counts since the latest
 * crossing of each kind decide whether Long11 or Short11 is on, and both lines are returned with
 * their filled regions.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_PS_11_Day_Range_Switch : FormulaBase
	{
		public HK_PS_11_Day_Range_Switch()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			#region Init Calc

			DataProvider = DP;
			
			#endregion Init Calc
			
			#region Formula Calc
			
			// H plus REF(H, 1) to REF(H, 10) spans eleven bars. If the close beats the previous
			// bar's eleven-bar high, the level becomes the eleven-bar low; otherwise it stays at
			// that high.
			FormulaData D19 = IF(C>REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10))))))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10))))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10))))))))))));
			D19.Name = "D19";
			// Mirror of D19: the eleven-bar high once the close falls under the previous bar's
			// eleven-bar low, otherwise that low.
			FormulaData D20 = IF(C<REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10))))))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10))))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10))))))))))));
			D20.Name = "D20";
			FormulaData A11 = CROSS(C, D19);
			A11.Name = "A11";
			FormulaData B11 = CROSS(D20, C);
			B11.Name = "B11";
			// The more recent crossing wins: if A11 fired 2 bars ago and B11 fired 5 bars ago,
			// Long11 is true. Equal counts leave both Long11 and Short11 false.
			FormulaData Long11 = BARSSINCE(A11) < BARSSINCE(B11);
			Long11.Name = "Long11";
			Long11.SetAttrs("ColorGreen");
			FormulaData Short11 = BARSSINCE(A11) > BARSSINCE(B11);
			Short11.Name = "Short11";
			Short11.SetAttrs("ColorRed");
			// Shades the area between Long11 and zero only on bars where Long11 is above zero;
			// FillRegion14 does the same for Short11.
			FormulaData FillRegion13 = FILLRGN(Long11 > 0, 0, Long11);
			FillRegion13.SetAttrs("Brush#50008000");
			FormulaData FillRegion14 = FILLRGN(Short11 > 0, 0, Short11);
			FillRegion14.SetAttrs("Brush#50800000");
			
			#endregion Formula Calc
			
			return new FormulaPackage(new FormulaData[] {
            	Long11,
            	Short11,
            	FillRegion13,
            	FillRegion14},
            	"");
		}

        public override string LongName
        {
            get 
            {
                return "System";
            }
        }

        public override string Description
        {
            get 
            {
                return "";
            }
        }
	}
}
