using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategoryAttribute("HK")]

    /// <summary>
    /// HK_Close_vs_200_SMA
    /// Input:        
    /// Symbol:    
    /// Version:   1.0.0.0
    /// Mode:      Observation 
    /// Chart:     Price   
    /// Panes:     Lower 
    /// Format:    Change these below to reflect your Formula  
    /// </summary>

    public class HK_Close_vs_200_SMA: FormulaBase
    {
        
        public HK_Close_vs_200_SMA()
        {            
            // INPUT USER FIELDS (fill in above too)
           // ------------------------------------ 
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A = SMA(CLOSE, 200); //default sma 200
            A.Name = "A";
            
            // Percent distance of the close from its 200-bar SMA; close 110 against SMA 100 gives
            // 10.
            FormulaData B = (CLOSE-A)/A*100;
            B.Name = "B";
            B.SetAttrs("Width2,ColorGreen");
            
            // A 10-bar SMA of that percentage acts as its signal line.
            FormulaData BA = SMA(B,10); 
            BA.Name = "BA";
            BA.SetAttrs("Width2,ColorRed");
            
            // Light fills shade B against zero, green above and red below; at exactly 0 neither is
            // drawn.
            FormulaData bgrn = FILLRGN(0<B, 0, B);
            bgrn.SetAttrs("Brush#33008000");

            FormulaData brd = FILLRGN(0>B, 0, B);
            brd.SetAttrs("Brush#33800000");

            // Darker fills shade the gap between B and its average, green while B leads, red while
            // it lags.
            FormulaData bgrn2 = FILLRGN(B > BA, B, BA);
            bgrn2.SetAttrs("Brush#66008000");
    
            FormulaData brd2 = FILLRGN(B < BA, B, BA);
            brd2.SetAttrs("Brush#66800000");
            
            // Set formula package - the return value of Run()
             return new FormulaPackage(new[] {
B,BA,bgrn,brd,bgrn2,brd2}, "");
        }

        public override String LongName { get { return ""; } }
        public override String Description { get { return ""; } }
    }
}
