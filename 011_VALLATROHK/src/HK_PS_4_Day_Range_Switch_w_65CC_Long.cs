/*
 * Uses the same 65-bar five-close filter and four-bar breakout regimes as the system formula
 * above. Instead of the regime series, it outputs the two shaded bands and a signal on the first
 * bar of each long regime.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_4_Day_Range_Switch_w_65CC_Long : FormulaBase
    {


        public HK_PS_4_Day_Range_Switch_w_65CC_Long()
            : base()
        {
            
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

			// All five closes must sit on one side of the 65-bar average; a mixed window gives 0,
			// which rules out both regimes.
			FormulaData TD = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, +1, 0));
            TD.Name = "TD";
			TD.SetAttrs("colorstick");
			
			
            // D1 switches to the four-bar low after a close above the prior four-bar high, and D2
            // switches to the four-bar high after a close below the prior four-bar low.
            FormulaData D1 = IF(C > REF(MAX(MAX(H, REF(H, 3)), MAX(REF(H, 1), REF(H, 2))), 1), MIN(MIN(L, REF(L, 3)), MIN(REF(L, 1), REF(L, 2))), REF(H, 2));
            D1.Name = "D1";

            FormulaData D2 = IF(C < REF(MIN(MIN(L, REF(L, 3)), MIN(REF(L, 1), REF(L, 2))), 1), MAX(MAX(H, REF(H, 3)), MAX(REF(H, 1), REF(H, 2))), REF(L, 2));
            D2.Name = "D2";


            FormulaData a = CROSS(C, D1);
            a.Name = "a";

            FormulaData b = CROSS(D2, C);
            b.Name = "b";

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
            
			
            // Long is 0 or 1, so crossing 0.5 picks the bar where it turns on, and the event does
            // not repeat while the regime lasts.
            FormulaData Event = CROSS(Long, 0.5);
            Event.Name = "Event";
			
			
            return new FormulaPackage(new[] {FillGreen, Fillred, Event }, "");

        }

        #region Properties

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    

        #endregion
    }
}
