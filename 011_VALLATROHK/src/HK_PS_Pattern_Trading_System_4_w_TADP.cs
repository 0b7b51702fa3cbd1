/*
 * Shows long and short state series that combine a moving-average regime score with a
 * volume-confirmed breakout rule. The 50-bar and 200-bar close averages, together with the close,
 * give six regime flags, and their sum TD ranges from -3 to 3. Flags a and b mark closes that
 * break beyond the high or low of 2 bars earlier on high volume. Long holds while the latest
 * breakout is upward and TD is positive, and Short holds while the latest breakout is downward and
 * TD is negative. Run returns both state series and their shaded regions, but no event series.
 */
using System.ComponentModel;
using System.Drawing.Design;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_4_w_TADP : FormulaBase
    {

        public HK_PS_Pattern_Trading_System_4_w_TADP()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            
            // ML1 and ML2 are the 50-bar and 200-bar averages of the close; every regime flag
            // below compares the close against these two.
            FormulaData ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";
            // Each flag needs three strict inequalities, and no two flags can hold together, so at
            // most one is nonzero on a bar. When the close equals either average, or the two
            // averages are equal, all six flags are 0.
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
            // Because at most one flag is nonzero, TD equals that flag's value. For example, with
            // ML1 100, ML2 110 and a close of 105, only RecP is set, so TD is 1 and Long is
            // possible.
            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            TD.Name = "TD";
            FormulaData FM_This_Bar_CandleX_BaseRule1_CurrRUp_CRB2 = (C > REF(H, 2) & V > 1.75 * MA(V, 20));
            FM_This_Bar_CandleX_BaseRule1_CurrRUp_CRB2.Name = "a";

            FormulaData FM_This_Bar_CandleX_BaseRule1_CurrRDn_CRB2 = (C < REF(L, 2) & V > 1.75 * MA(V, 20));
            FM_This_Bar_CandleX_BaseRule1_CurrRDn_CRB2.Name = "b";
            
            // Long holds when the latest a is more recent than the latest b and TD is 1, 2 or 3. A
            // strict comparison means equal bar counts yield neither Long nor Short.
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

            // Unlike the Long and Short variants, this returns the raw Long and Short series
            // alongside the two fills.
            return new FormulaPackage(new FormulaData[] { FM_BarsLast_CRB2_CurrRUp_ExpInf, FM_BarsLast_CRB2_CurrRDn_ExpInf, Bullish, Bearish }, ""); 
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
