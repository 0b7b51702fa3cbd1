/*
 * Produces a long-entry event series from a 65-bar close trend filter and a volume-confirmed
 * breakout rule. TD gives the trend state, and the two breakout flags a and b record the latest
 * upside or downside breakout. Long holds while the latest breakout is a and TD is positive, and
 * Short is the mirror case. Run returns the shaded Long and Short regions plus Event, which marks
 * the bars where Long switches on.
 */
using System.ComponentModel;
using System.Drawing.Design;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_4_w_65CC_Long : FormulaBase
    {

        public HK_PS_Pattern_Trading_System_4_w_65CC_Long()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            
            // TD is -1 only when every one of the last 5 closes is below its 65-bar average,
            // because a count above 4 means all 5 bars. It is 1 when all 5 closes are above the
            // average, and 0 otherwise; for example, 3 closes above and 2 below gives 0.
            FormulaData TD = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0));
            TD.Name = "TD"; TD.SetAttrs("colorstick"); 
            
            FormulaData FM_This_Bar_CandleX_BaseRule1_CurrRUp_CRB2 = (C > REF(H, 2) & V > 1.75 * MA(V, 20));
            FM_This_Bar_CandleX_BaseRule1_CurrRUp_CRB2.Name = "a";

            FormulaData FM_This_Bar_CandleX_BaseRule1_CurrRDn_CRB2 = (C < REF(L, 2) & V > 1.75 * MA(V, 20));
            FM_This_Bar_CandleX_BaseRule1_CurrRDn_CRB2.Name = "b";
            
            // BARSSINCE values are compared, so the more recent flag wins: a 3 bars ago, b 10 bars
            // ago and TD 1 give Long. The comparison is strict, so equal counts give neither Long
            // nor Short.
            FormulaData FM_BarsLast_CRB2_CurrRUp_ExpInf = BARSSINCE(FM_This_Bar_CandleX_BaseRule1_CurrRUp_CRB2) < BARSSINCE(FM_This_Bar_CandleX_BaseRule1_CurrRDn_CRB2) & TD > 0;
            FM_BarsLast_CRB2_CurrRUp_ExpInf.Name = "Long";
            FM_BarsLast_CRB2_CurrRUp_ExpInf.SetAttrs("ColorGreen");
            FormulaData FM_BarsLast_CRB2_CurrRDn_ExpInf = BARSSINCE(FM_This_Bar_CandleX_BaseRule1_CurrRUp_CRB2) > BARSSINCE(FM_This_Bar_CandleX_BaseRule1_CurrRDn_CRB2) & TD < 0;
            FM_BarsLast_CRB2_CurrRDn_ExpInf.Name = "Short";
            FM_BarsLast_CRB2_CurrRDn_ExpInf.SetAttrs("ColorRed");

            FormulaData Bullish = FILLRGN((FM_BarsLast_CRB2_CurrRUp_ExpInf > 0), 0, FM_BarsLast_CRB2_CurrRUp_ExpInf);
            Bullish.SetAttrs("Brush#50008000");
            FormulaData Bearish = FILLRGN((FM_BarsLast_CRB2_CurrRDn_ExpInf > 0), 0, FM_BarsLast_CRB2_CurrRDn_ExpInf);
            Bearish.SetAttrs("Brush#50800000");
            // Long is a 0/1 series, so crossing 0.5 can only mean a step from 0 to 1. Event
            // therefore fires on the first bar of each Long run and not on the bars after it.
            FormulaData EventLong = CROSS(FM_BarsLast_CRB2_CurrRUp_ExpInf, 0.5);
            EventLong.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Bullish, Bearish, EventLong }, ""); 
        }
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
    }
}
