/*
 * Marks long and short regimes from a four-bar range breakout, filtered by whether the last five
 * closes all sit on one side of their 65-bar moving average. It also shades bars that are in
 * neither regime. Run computes the filter TD first, then the breakout levels, the crosses and the
 * regimes, and returns the regime series, their fills and the neutral band.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_4_Day_Range_Switch_w_65CC : FormulaBase
    {


        public HK_PS_4_Day_Range_Switch_w_65CC()
            : base()
        {
            
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

			// TD is -1 only when all five latest closes are below the 65-bar average, since 5 is
			// the only count above 4. It is +1 when all five are above, and 0 otherwise; for
			// example, four closes above and one below gives 0.
			FormulaData TD = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, +1, 0));
            TD.Name = "TD";
			TD.SetAttrs("colorstick");
			
			
            FormulaData D1 = IF(C > REF(MAX(MAX(H, REF(H, 3)), MAX(REF(H, 1), REF(H, 2))), 1), MIN(MIN(L, REF(L, 3)), MIN(REF(L, 1), REF(L, 2))), REF(H, 2));
            D1.Name = "D1";

            FormulaData D2 = IF(C < REF(MIN(MIN(L, REF(L, 3)), MIN(REF(L, 1), REF(L, 2))), 1), MAX(MAX(H, REF(H, 3)), MAX(REF(H, 1), REF(H, 2))), REF(L, 2));
            D2.Name = "D2";


            FormulaData a = CROSS(C, D1);
            a.Name = "a";

            FormulaData b = CROSS(D2, C);
            b.Name = "b";

            // The breakout direction only counts when TD agrees, so TD = 0 blocks both regimes.
            FormulaData Long = (BARSSINCE(a) < BARSSINCE(b)) & (TD > 0);
            Long.Name = "Long";
			Long.SetAttrs("ColorGreen");

            FormulaData Short = (BARSSINCE(a) > BARSSINCE(b)) & (TD < 0);
            Short.Name = "Short";
			Short.SetAttrs("ColorRed");

            FormulaData FillGreen = FILLRGN((Long > 0), 0, Long);
			FillGreen.SetAttrs("Brush#50008000");
			

            FormulaData Fillred = FILLRGN((Short > 0), 0, Short);
			Fillred.SetAttrs("Brush#50800000");
            
			
            // Bars in neither regime, including those blocked by TD, get a band from 0 to 1.
            FormulaData Oscillation = FILLRGN(Long == 0 & Short == 0, 0, 1);
			Oscillation.SetAttrs("Brush#501E90FF");
			
			
            return new FormulaPackage(new[] { Long, Short, FillGreen, Fillred, Oscillation }, "");

        }

        #region Properties

        public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    

        #endregion
    }
}
