/*
 * Computes a long/short switch for price bars by combining a six-state trend score from a 50-bar
 * and a 200-bar moving average with a four-bar range breakout. The breakout side and the sign of
 * the score must agree for either state to hold. Only the two shaded regions and a signal for the
 * bar where the short state begins are returned.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_4_Day_Range_Switch_w_TADP_Short : FormulaBase
    {
        public HK_PS_4_Day_Range_Switch_w_TADP_Short() { }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            var ML1 = MA(CLOSE, 50d); ML1.Name = "ML1";
            var ML2 = MA(CLOSE, 200d); ML2.Name = "ML2";
            var RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1d, 0d); RecP.Name = "RecP"; RecP.SetAttrs("ColorLightGreen");
            var WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1d, 0d); WarnP.Name = "WarnP"; WarnP.SetAttrs("ColorOrange");
            var AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2d, 0d); AcumP.Name = "AcumP"; AcumP.SetAttrs("ColorGreen");
            var DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2d, 0d); DispP.Name = "DispP"; DispP.SetAttrs("ColorRed");
            var BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3d, 0d); BullP.Name = "BullP"; BullP.SetAttrs("ColorDarkGreen");
            var BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3d, 0d); BearP.Name = "BearP"; BearP.SetAttrs("ColorDarkRed");
            // The six conditions cannot hold together, so TD is one of -3 to 3. For example, ML1 <
            // ML2 with ML1 < C < ML2 gives 1. Any tie leaves every term 0.
            var TD = RecP + WarnP + AcumP + DispP + BullP + BearP; TD.Name = "TD";

            // When the close beats the prior bar's four-bar highest high, the level becomes the
            // current four-bar lowest low. Otherwise it is the high from two bars back.
            var D1 = IF(C > REF(MAX(MAX(H, REF(H, 3d)), MAX(REF(H, 1d), REF(H, 2d))), 1d), MIN(MIN(L, REF(L, 3d)), MIN(REF(L, 1d), REF(L, 2d))), REF(H, 2d)); D1.Name = "D1";
            var D2 = IF(C < REF(MIN(MIN(L, REF(L, 3d)), MIN(REF(L, 1d), REF(L, 2d))), 1d), MAX(MAX(H, REF(H, 3d)), MAX(REF(H, 1d), REF(H, 2d))), REF(L, 2d)); D2.Name = "D2";

            var a = CROSS(C, D1); a.Name = "a";
            var b = CROSS(D2, C); b.Name = "b";


            // Long needs fewer bars since the upward cross of D1 than since D2 crossed above the
            // close, plus a positive score.
            var Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0d; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0d; Short.Name = "Short"; Short.SetAttrs("ColorRed");

            var Longrgn = FILLRGN(Long > 0d, 0d, Long); Longrgn.SetAttrs("Brush#50008000");;
            var Shortrgn = FILLRGN(Short > 0d, 0d, Short); Shortrgn.SetAttrs("Brush#50800000");
            // Event tests Short against 0.5, so it fires on the bar where Short switches on.
            var Event = CROSS(Short, 0.5d); Event.Name = "Event";




            return new FormulaPackage(new FormulaData[] { Longrgn, Shortrgn, Event }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }


}
