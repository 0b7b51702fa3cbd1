using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategoryAttribute("HK")]

    /// <summary>
    /// HK_Close_vs_50_SMA
    /// Input:        
    /// Symbol:    
    /// Version:   1.0.0.0
    /// Mode:      Observation 
    /// Chart:     Price   
    /// Panes:     Lower 
    /// Format:    Change these below to reflect your Formula  
    /// </summary>

    public class HK_Close_vs_50_SMA: FormulaBase
    {
        
        public HK_Close_vs_50_SMA()
        {            
            // INPUT USER FIELDS (fill in above too)
           // ------------------------------------ 
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A = SMA(CLOSE, 50);
            A.Name = "A";
            
            // Percent distance of the close from its 50-bar SMA; close 95 against SMA 100 gives
            // -5.
            FormulaData B = (CLOSE-A)/A*100;
            B.Name = "B";
            B.SetAttrs("Width2,ColorGreen");
            
            // Its 10-bar SMA serves as the signal line for the crossing fills.
            FormulaData BA = SMA(B,10); 
            BA.Name = "BA";
            BA.SetAttrs("Width2,ColorRed");
            
            // Light fills against zero mark which side of the average the close is on; a zero
            // value gets no fill.
            FormulaData bgrn = FILLRGN(0<B, 0, B);
            bgrn.SetAttrs("Brush#33008000");

            FormulaData brd = FILLRGN(0>B, 0, B);
            brd.SetAttrs("Brush#33800000");

            // Darker fills show whether B is above or below its own average; equal values leave
            // the gap unshaded.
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
