/*
 * Draws every bar in black, then overlays a lime copy of only those bars whose close is at or
 * above the previous close, so rising and unchanged bars stand out.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Color_Bars_Close_vs_Close:FormulaBase
    {
        public override string LongName { get { return "Plot"; } }
        public override string Description { get { return ""; } }
        
        public HK_Color_Bars_Close_vs_Close()
        {}
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider=DP;
            FormulaData A1 = STOCK; A1.Name = "A1"; A1.SetAttrs("MONOSTOCK,BRUSHBlack,COLORblack");
            // IF yields STOCK on bars where CLOSE is at least the prior bar's close and NaN
            // elsewhere, so this series only has values on those bars and otherwise leaves the
            // black A1 bar showing.
            FormulaData A2 = IF(CLOSE >= REF(CLOSE, 1), STOCK, Double.NaN); A2.Name = "A2"; A2.SetAttrs("MONOSTOCK,BRUSHLime,COLORGreen");
            return new FormulaPackage(new FormulaData[] { A1, A2 }, "");
        }
    }
    
}
