/*
 * Produces a long-entry event series from a 50/200-bar moving-average regime score and a
 * volume-confirmed breakout rule. Six flags comparing the close with both averages sum to TD. TD
 * then gates the upside breakout flag a against the downside flag b to form Long, and Short is
 * built as its mirror. Run returns the two shaded regions and an Event series that fires on the
 * first bar of each Long run.
 */
using System.ComponentModel;
using System.Drawing.Design;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_4_w_TADP_Long : FormulaBase
    {

        public HK_PS_Pattern_Trading_System_4_w_TADP_Long()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            
            FormulaData ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";
            // These six flags cover the six strict orderings of the close and the two averages, so
            // at most one flag is nonzero on a bar. Any tie between the close and an average, or
            // between the two averages, leaves every flag at 0.
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
            RecP.Name = "RecP"; RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WarnP.Name = "WarnP"; WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
            AcumP.Name = "AcumP"; AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP"; DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
            BullP.Name = "BullP"; BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
            BearP.Name = "BearP"; BearP.SetAttrs("ColorDarkRed");
            // TD is therefore whichever single flag is set, or 0 when none is. For example, ML1
            // 120, ML2 110 and a close of 115 set only WarnP, so TD is -1 and Long is blocked.
            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            TD.Name = "TD";
            // A close above the high from 2 bars back counts only when volume exceeds 1.75 times
            // its 20-bar average. For example, an average of 2000 requires volume above 3500.
            FormulaData FM_This_Bar_CandleX_BaseRule1_CurrRUp_CRB2 = (C > REF(H, 2) & V > 1.75 * MA(V, 20));
            FM_This_Bar_CandleX_BaseRule1_CurrRUp_CRB2.Name = "a";

            FormulaData FM_This_Bar_CandleX_BaseRule1_CurrRDn_CRB2 = (C < REF(L, 2) & V > 1.75 * MA(V, 20));
            FM_This_Bar_CandleX_BaseRule1_CurrRDn_CRB2.Name = "b";
            
            // Long requires the latest a to be more recent than the latest b and TD to be above 0.
            // For example, a 1 bar ago, b 5 bars ago and TD 3 make Long true.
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
            // Since Long is 0 or 1, crossing 0.5 happens only on a bar where Long rises from 0 to
            // 1, so Event marks the start of each Long run.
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
