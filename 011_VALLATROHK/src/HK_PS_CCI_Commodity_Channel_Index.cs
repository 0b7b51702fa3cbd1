/*
 * Computes CCI over N bars through the formula engine and turns it into a two-state system. Long
 * follows the most recent CCI reading below -200, and Short follows the most recent reading above
 * 200. Run returns both 0/1 lines and their shaded regions.
 */
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_CCI_Commodity_Channel_Index : FormulaBase
    {
        public double N;

        public HK_PS_CCI_Commodity_Channel_Index()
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

            // The extreme hit more recently wins. For example, CCI under -200 three bars ago and
            // over 200 ten bars ago gives Long = 1 and Short = 0. Equal counts make both 0.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b); Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b); Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            FormulaData FG = FILLRGN(Long > 0, 0, Long); FG.SetAttrs("Brush#50008000");
            FormulaData FR = FILLRGN(Short > 0, 0, Short); FR.SetAttrs("Brush#50800000");

            return new FormulaPackage(new FormulaData[] { Long, Short, FG, FR},
                "");
        }

        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }
    }
}
