/*
 * Marks bars as long, short or neither by pairing a trend filter on the 65-bar close average with
 * a five-bar high/low breakout switch; the class takes no parameters.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{	
	[UserCategory("HK")]
    public class HK_PS_5_Day_Range_Switch_w_65CC : FormulaBase
    {
		public HK_PS_5_Day_Range_Switch_w_65CC()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {

            DataProvider =  DP;

            // TD is -1 only when all five latest closes are below their 65-bar average, since a
            // count above 4 needs 5 of 5. It is 1 when all five are above, and 0 otherwise; four
            // closes above and one equal give 0.
            FormulaData TD = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0));
			TD.Name = "TD";
			TD.SetAttrs("colorstick");

            FormulaData D1 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), REF(H, 4))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), REF(L, 4))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), REF(H, 4))))));
			D1.Name = "D1";

            FormulaData D2 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), REF(L, 4))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), REF(H, 4))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), REF(L, 4))))));
			D2.Name = "D2";

            FormulaData CrossUp = CROSS(C, D1);
			CrossUp.Name = "a";

            FormulaData CrossDown = CROSS(D2, C);
			CrossDown.Name = "b";

            // Long needs the last switch cross to be upward and TD to be 1. Short needs the
            // opposite on both counts, so the two never coincide.
            FormulaData Long = BARSSINCE(CrossUp) < BARSSINCE(CrossDown) & TD > 0;
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");

            FormulaData Short = BARSSINCE(CrossUp) > BARSSINCE(CrossDown) & TD < 0;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");

            FormulaData LongFill = FILLRGN(Long > 0, 0, Long);
			LongFill.SetAttrs("Brush#50008000");

            FormulaData ShortFill = FILLRGN(Short > 0, 0, Short);
			ShortFill.SetAttrs("Brush#50800000");

            FormulaData NeutralFill = FILLRGN(Long == 0 & Short == 0, 0, 1);
			NeutralFill.SetAttrs("Brush#501E90FF");

            return new FormulaPackage(new FormulaData[]{Long, Short, LongFill, ShortFill, NeutralFill}, "");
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
