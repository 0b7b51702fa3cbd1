/*
 * Computes the same 65-bar-filtered breakout switch as HK_PS_2_Day_Range_Switch_w_65CC. It returns
 * only the long and short shading plus an Event flag on the first bar of each long run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_2_Day_Range_Switch_w_65CC_Long : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_PS_2_Day_Range_Switch_w_65CC_Long()
        {
 
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // TD is 1 or -1 only when all five latest closes sit on the same side of the 65-bar
            // average of closes, otherwise 0.
            FormulaData TD = IF(SUM ( C < MA(C,65), 5 ) > 4, -1, IF (SUM(C > MA(C,65), 5 ) > 4, 1, 0)); TD.Name="TD"; TD.SetAttrs("colorstick");
            
            // D1 and D2 switch between the current two-bar low and high when the close breaks the
            // prior two-bar high or low.
            FormulaData D1 = IF(C > REF(MAX(H, REF(H, 1)), 1), MIN(L, REF(L, 1)), MAX(H, REF(H, 1)));D1.Name = "D1";
            FormulaData D2 = IF(C < REF(MIN(L, REF(L, 1)), 1), MAX(H, REF(H, 1)), MIN(L, REF(L, 1))); D2.Name = "D2";
            FormulaData UpCross = CROSS (C,D1); UpCross.Name = "a"; 
            FormulaData DownCross = CROSS (D2,C); DownCross.Name = "b";
            // Long needs the up-cross to be the more recent cross and TD at 1.
            FormulaData Long = BARSSINCE(UpCross) < BARSSINCE(DownCross) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(UpCross) > BARSSINCE(DownCross) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            
            FormulaData RG_Long = FILLRGN (  Long > 0, 0, Long); RG_Long.SetAttrs("Brush#50008000");
            FormulaData RG_Short = FILLRGN (  Short > 0, 0, Short); RG_Short.SetAttrs("Brush#50800000");
            // Crossing 0.5 picks out the bar where the 0/1 Long condition turns on, so a run of
            // five long bars yields one Event.
            FormulaData Event = CROSS (Long, 0.5); Event.Name = "Event";
            

            return new FormulaPackage(new FormulaData[] { RG_Long, RG_Short, Event }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
