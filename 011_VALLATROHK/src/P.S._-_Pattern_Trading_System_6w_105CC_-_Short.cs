/*
 * Mirrors the long-side formula but takes its event from the short condition. The same trend
 * filter and swing test build both shaded regions. Only the line feeding Event differs, so a
 * change to the shared steps must be made in both formulas to keep them in step.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using JalveVel.Edge;
    
    #line 1 "P.S. - Pattern Trading System 6w 105CC - Short.efs"
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_6_w_105CC_Short : FormulaBase
    {
        
        #region IFormula Members
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // With a 5-bar count, "> 4" means every one of the last five closes. A single close on
            // the other side of the 105-bar average leaves TD at 0, which blocks both Long and
            // Short.
            FormulaData TD = IF((SUM((C < MA(C, 105)), 5) > 4), -1, IF((SUM((C > MA(C, 105)), 5) > 4), 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");
            FormulaData a = H > REF(H, 1) & L > REF(L, 1);
            a.Name = "a";
            FormulaData b = H < REF(H, 1) & L < REF(L, 1);
            b.Name = "b";
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            // Short needs the latest lower-high/lower-low bar to be more recent than the latest
            // higher-high/higher-low bar, with TD at -1.
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            FormulaData L1 = FILLRGN((Long > 0), 0, Long);
            L1.SetAttrs("Brush#50008000");
            FormulaData S1 = FILLRGN((Short > 0), 0, Short);
            S1.SetAttrs("Brush#50800000");
            // Event fires on the bar where Short rises through 0.5, which is its first bar after
            // being off.
            FormulaData Event = CROSS(Short, 0.5);
            Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] {
                    L1,
                    S1,
                    Event}, "");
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
        #endregion
    }
}
