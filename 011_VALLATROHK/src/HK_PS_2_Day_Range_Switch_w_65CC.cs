/*
 * Plots a breakout switch on two-bar high/low levels, gated by a 65-bar trend filter on the close.
 * Long and Short follow the more recent range cross only when the filter agrees. Three shaded
 * regions show long, short and neither.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_2_Day_Range_Switch_w_65CC : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_PS_2_Day_Range_Switch_w_65CC()
        {
 
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // TD counts how many of the last five closes are below, then above, their 65-bar
            // average. All five below gives -1 and all five above gives 1. Any mix, e.g. 4 above
            // and 1 below, gives 0, which blocks both Long and Short.
            FormulaData TD = IF(SUM ( C < MA(C,65), 5 ) > 4, -1, IF (SUM(C > MA(C,65), 5 ) > 4, 1, 0)); TD.Name="TD"; TD.SetAttrs("colorstick");
            
            FormulaData D1 = IF(C > REF(MAX(H, REF(H, 1)), 1), MIN(L, REF(L, 1)), MAX(H, REF(H, 1)));D1.Name = "D1";
            FormulaData D2 = IF(C < REF(MIN(L, REF(L, 1)), 1), MAX(H, REF(H, 1)), MIN(L, REF(L, 1))); D2.Name = "D2";
            FormulaData UpCross = CROSS (C,D1); UpCross.Name = "a"; 
            FormulaData DownCross = CROSS (D2,C); DownCross.Name = "b";
            // The cross rule matches the ranked variant, with the sign of TD in place of the rank
            // score; a tie in bars since each cross sets neither state.
            FormulaData Long = BARSSINCE(UpCross) < BARSSINCE(DownCross) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(UpCross) > BARSSINCE(DownCross) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            
            FormulaData RG_Long = FILLRGN (  Long > 0, 0, Long); RG_Long.SetAttrs("Brush#50008000");
            FormulaData RG_Short = FILLRGN (  Short > 0, 0, Short); RG_Short.SetAttrs("Brush#50800000");
            // Long and Short never hold together, so each bar meets exactly one of the three fill
            // conditions; this one spans 0 to 1.
            FormulaData RG_None = FILLRGN (  Long == 0 & Short == 0, 0, 1); RG_None.SetAttrs("Brush#501E90FF");
            

            // Long and Short are returned here along with the three regions.
            return new FormulaPackage(new FormulaData[] { Long, Short, RG_Long, RG_Short, RG_None }, "");
        }

        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }
    }
}
