using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategoryAttribute("HK")]

    /// <summary>
    /// HK_Close_vs_PL_Dot_M
    /// Input:        
    /// Symbol:    
    /// Version:   1.0.0.0
    /// Mode:      Observation 
    /// Chart:     Price   
    /// Panes:     Lower 
    /// Format:    Change these below to reflect your Formula  
    /// </summary>

    public class HK_Close_vs_PL_Dot_M: FormulaBase
    {
        
        public HK_Close_vs_PL_Dot_M()
        {            
            // INPUT USER FIELDS (fill in above too)
           // ------------------------------------ 
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

	// The 60-bar MA of typical price is taken from the previous bar, so today's close is compared
	// with a level that excludes today.
	FormulaData A = REF(MA((H + L + C) / 3, 60), 1);
	A.Name = "A";

	// Percent of close over that level; close 102 against 100 gives 2.
	FormulaData B = (CLOSE-A)/A*100;
	B.Name = "B";
	B.SetAttrs("Width2,ColorGreen");
	
	// A 10-bar SMA of B gives the signal line used in the darker fills.
	FormulaData BA = SMA(B,10);
	BA.Name = "BA";
	BA.SetAttrs("Width2,ColorRed");

	// Light fills show sign against zero; darker fills below show B versus its average.
	FormulaData bgrn = FILLRGN(0<B, 0, B);
	bgrn.SetAttrs("Brush#33008000");

	FormulaData brd = FILLRGN(0>B, 0, B);
	brd.SetAttrs("Brush#33800000");

	FormulaData bgrn2 = FILLRGN(B > BA, B, BA);
	bgrn2.SetAttrs("Brush#66008000");
    
	FormulaData brd2 = FILLRGN(B < BA, B, BA);
	brd2.SetAttrs("Brush#66800000");
            

            
            // Set formula package - the return value of Run()
             return new FormulaPackage(new[] {
B,BA,bgrn,brd,bgrn2,brd2}, "");}

        public override String LongName { get { return ""; } }
        public override String Description { get { return ""; } }
}
}
