/*
 * Produces a short-entry event series using the same 65-bar trend filter and breakout flags as the
 * long variant. TD gates the downside breakout flag b against the upside flag a to form Short, and
 * Long is built as its mirror. Run returns both shaded regions and an Event series that fires when
 * Short begins.
 */
using System.ComponentModel;
using System.Drawing.Design;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_4_w_65CC_Short : FormulaBase
    {

        public HK_PS_Pattern_Trading_System_4_w_65CC_Short()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            
            // All five of the last closes must sit on one side of the 65-bar average, since a
            // count above 4 means 5 of 5. Any mix, such as 4 below and 1 above, leaves TD at 0 and
            // blocks both Long and Short.
            FormulaData TD = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0));
            TD.Name = "TD"; TD.SetAttrs("colorstick"); 
            
            FormulaData FM_This_Bar_CandleX_BaseRule1_CurrRUp_CRB2 = (C > REF(H, 2) & V > 1.75 * MA(V, 20));
            FM_This_Bar_CandleX_BaseRule1_CurrRUp_CRB2.Name = "a";

            // A close under the low from 2 bars back counts only when volume is more than 1.75
            // times its 20-bar average. For example, with an average of 1000, volume must exceed
            // 1750.
            FormulaData FM_This_Bar_CandleX_BaseRule1_CurrRDn_CRB2 = (C < REF(L, 2) & V > 1.75 * MA(V, 20));
            FM_This_Bar_CandleX_BaseRule1_CurrRDn_CRB2.Name = "b";
            
            FormulaData FM_BarsLast_CRB2_CurrRUp_ExpInf = BARSSINCE(FM_This_Bar_CandleX_BaseRule1_CurrRUp_CRB2) < BARSSINCE(FM_This_Bar_CandleX_BaseRule1_CurrRDn_CRB2) & TD > 0;
            FM_BarsLast_CRB2_CurrRUp_ExpInf.Name = "Long";
            FM_BarsLast_CRB2_CurrRUp_ExpInf.SetAttrs("ColorGreen");
            // Short needs b to be more recent than a and TD to be -1; for example, b 2 bars ago, a
            // 7 bars ago and TD -1 make Short true.
            FormulaData FM_BarsLast_CRB2_CurrRDn_ExpInf = BARSSINCE(FM_This_Bar_CandleX_BaseRule1_CurrRUp_CRB2) > BARSSINCE(FM_This_Bar_CandleX_BaseRule1_CurrRDn_CRB2) & TD < 0;
            FM_BarsLast_CRB2_CurrRDn_ExpInf.Name = "Short";
            FM_BarsLast_CRB2_CurrRDn_ExpInf.SetAttrs("ColorRed");

            FormulaData Bullish = FILLRGN((FM_BarsLast_CRB2_CurrRUp_ExpInf > 0), 0, FM_BarsLast_CRB2_CurrRUp_ExpInf);
            Bullish.SetAttrs("Brush#50008000");
            FormulaData Bearish = FILLRGN((FM_BarsLast_CRB2_CurrRDn_ExpInf > 0), 0, FM_BarsLast_CRB2_CurrRDn_ExpInf);
            Bearish.SetAttrs("Brush#50800000");
            // Short takes only the values 0 and 1, so crossing 0.5 marks the single bar where
            // Short turns from 0 to 1.
            FormulaData EventShort = CROSS(FM_BarsLast_CRB2_CurrRDn_ExpInf, 0.5);
            EventShort.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Bullish, Bearish, EventShort }, ""); 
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
