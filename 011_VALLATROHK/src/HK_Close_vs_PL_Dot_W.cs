using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategoryAttribute("HK")]

    /// <summary>
    /// HK_Close_vs_PL_Dot_W
    /// Input:        
    /// Symbol:    
    /// Version:   1.0.0.0
    /// Mode:      Observation 
    /// Chart:     Price   
    /// Panes:     Lower 
    /// Format:    Change these below to reflect your Formula  
    /// </summary>

    public class HK_Close_vs_PL_Dot_W: FormulaBase
    {

        public HK_Close_vs_PL_Dot_W()
        {
            // INPUT USER FIELDS (fill in above too)
            // ------------------------------------
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The 15-bar MA of typical price is lagged one bar, so the current bar does not feed
            // its own reference.
            FormulaData A = REF(MA((H + L + C) / 3, 15),1);
            A.Name = "A";

            // Percent distance; close 98 against a reference of 100 gives -2.
            FormulaData B = (CLOSE - A) / A * 100;
            B.Name = "B";
            B.SetAttrs("Width2,ColorGreen");

            // A short 3-bar SMA keeps the signal line close to B for this shorter reference
            // period.
            FormulaData BA = SMA(B, 3);
            BA.Name = "BA";
            BA.SetAttrs("Width2,ColorRed");

            // Zero-line fills are light; B-versus-signal fills are darker, so overlapping shading
            // stays readable.
            FormulaData bgrn = FILLRGN(0 < B, 0, B);
            bgrn.SetAttrs("Brush#33008000");

            FormulaData brd = FILLRGN(0 > B, 0, B);
            brd.SetAttrs("Brush#33800000");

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
