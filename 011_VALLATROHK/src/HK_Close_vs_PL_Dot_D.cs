using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]

/// <summary>
/// HK_Close_vs_PL_Dot_D
/// Input:        
/// Symbol:    
/// Version:   1.0.0.0
/// Mode:      Observation 
/// Chart:     Price   
/// Panes:     Lower 
/// Format:    Change these below to reflect your Formula  
/// </summary>

public class HK_Close_vs_PL_Dot_D : FormulaBase
{
public HK_Close_vs_PL_Dot_D()
{
// INPUT USER FIELDS (fill in above too)
// ------------------------------------
}

public override FormulaPackage Run(IDataProvider DP)
{
DataProvider = DP;

// A 3-bar MA of typical price lagged one bar; e.g. prior typical prices 9, 10, 11 give 10.
FormulaData A = REF(MA((H + L + C) / 3, 3),1);
A.Name = "A";

// With that reference of 10, a close of 10.5 gives B = 5.
FormulaData B = (CLOSE - A) / A * 100;
B.Name = "B";
B.SetAttrs("Width2,ColorGreen");

// A 2-bar MA of B, the shortest signal line among these studies.
FormulaData BA = MA(B, 2);
BA.Name = "BA";
BA.SetAttrs("Width2,ColorRed");

// Light fills against zero and darker fills against BA; equal values draw neither.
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
