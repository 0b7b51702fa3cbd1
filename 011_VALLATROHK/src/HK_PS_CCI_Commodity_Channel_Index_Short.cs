/*
 * Runs the same CCI extremes system as the plain variant: Long after the latest CCI below -200,
 * Short after the latest above 200. It returns only the shaded regions and an Event series for
 * Short starting.
 */
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_CCI_Commodity_Channel_Index_Short : FormulaBase
    {
        public double N;

        public HK_PS_CCI_Commodity_Channel_Index_Short()
            :base()
        {
            AddParam("N", "14", "3", "100", "");
        }
      
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // CCI
            FormulaData A1 = FML(DP, "CCI(N)[CCI]");
            A1.Name = "A1";

            // Long, Short
            FormulaData a = A1 < -200; a.Name = "a"; 
            FormulaData b = A1 > 200; b.Name = "b";

            // Both BARSSINCE values count back to the latest bar where each extreme held, so equal
            // counts leave Long and Short both 0.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b); Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b); Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            FormulaData FG = FILLRGN(Long > 0, 0, Long); FG.SetAttrs("Brush#50008000");
            FormulaData FR = FILLRGN(Short > 0, 0, Short); FR.SetAttrs("Brush#50800000");

            // Short is 0 or 1, so the cross of 0.5 is true only on the bar where CCI rises above
            // 200 and an older reading below -200 had Short off.
            FormulaData Event = CROSS(Short, 0.5); Event.Name = "Event"; 

            return new FormulaPackage(new FormulaData[] { FG, FR, Event },
                "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
