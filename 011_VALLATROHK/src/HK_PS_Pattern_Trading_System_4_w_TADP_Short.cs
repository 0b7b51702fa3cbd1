/*
 * Produces a short-entry event series using the same regime score and breakout flags as the long
 * variant. The 50-bar and 200-bar close averages feed six regime flags, and their sum TD ranges
 * from -3 to 3. TD gates the downside breakout flag b against the upside flag a to form Short,
 * with Long built as its mirror. Run returns both shaded regions and an Event series that fires
 * when Short switches on.
 */
using System.ComponentModel;
using System.Drawing.Design;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_4_w_TADP_Short : FormulaBase
    {

        public HK_PS_Pattern_Trading_System_4_w_TADP_Short()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            
            FormulaData ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";
            // Each flag requires three strict comparisons, and the six orderings they cover
            // exclude one another, so no bar gets two nonzero flags. An equality anywhere leaves
            // all flags at 0 and TD at 0.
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
            // TD equals the one flag that is set. For example, with ML1 90, ML2 100 and a close of
            // 85, only BearP is set, so TD is -3 and Short is possible.
            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            TD.Name = "TD";
            FormulaData FM_This_Bar_CandleX_BaseRule1_CurrRUp_CRB2 = (C > REF(H, 2) & V > 1.75 * MA(V, 20));
            FM_This_Bar_CandleX_BaseRule1_CurrRUp_CRB2.Name = "a";

            // A close under the low from 2 bars back counts only when volume exceeds 1.75 times
            // its 20-bar average. A close below that low on ordinary volume is ignored.
            FormulaData FM_This_Bar_CandleX_BaseRule1_CurrRDn_CRB2 = (C < REF(L, 2) & V > 1.75 * MA(V, 20));
            FM_This_Bar_CandleX_BaseRule1_CurrRDn_CRB2.Name = "b";
            
            FormulaData FM_BarsLast_CRB2_CurrRUp_ExpInf = BARSSINCE(FM_This_Bar_CandleX_BaseRule1_CurrRUp_CRB2) < BARSSINCE(FM_This_Bar_CandleX_BaseRule1_CurrRDn_CRB2) & TD > 0;
            FM_BarsLast_CRB2_CurrRUp_ExpInf.Name = "Long";
            FM_BarsLast_CRB2_CurrRUp_ExpInf.SetAttrs("ColorGreen");
            // Short requires the latest b to be more recent than the latest a and TD to be below
            // 0. For example, b 4 bars ago, a 9 bars ago and TD -2 make Short true.
            FormulaData FM_BarsLast_CRB2_CurrRDn_ExpInf = BARSSINCE(FM_This_Bar_CandleX_BaseRule1_CurrRUp_CRB2) > BARSSINCE(FM_This_Bar_CandleX_BaseRule1_CurrRDn_CRB2) & TD < 0;
            FM_BarsLast_CRB2_CurrRDn_ExpInf.Name = "Short";
            FM_BarsLast_CRB2_CurrRDn_ExpInf.SetAttrs("ColorRed");

            FormulaData Bullish = FILLRGN((FM_BarsLast_CRB2_CurrRUp_ExpInf > 0), 0, FM_BarsLast_CRB2_CurrRUp_ExpInf);
            Bullish.SetAttrs("Brush#50008000");
            FormulaData Bearish = FILLRGN((FM_BarsLast_CRB2_CurrRDn_ExpInf > 0), 0, FM_BarsLast_CRB2_CurrRDn_ExpInf);
            Bearish.SetAttrs("Brush#50800000");
            // Short takes only the values 0 and 1, so the cross above 0.5 fires only on the bar
            // where Short turns from 0 to 1.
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
