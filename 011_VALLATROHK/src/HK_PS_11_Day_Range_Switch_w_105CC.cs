/*
 * Combines the 11-bar channel breakout switch with a 105-bar moving-average trend filter and
 * shades each bar as long, short or neither. TD gates the breakout state. Long needs the latest
 * cross to be upward and TD positive. Short needs the latest cross to be downward and TD negative.
 * Bars meeting neither condition get the third fill.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK { 
[UserCategory("HK")]
public class HK_PS_11_Day_Range_Switch_w_105CC : FormulaBase
{
public HK_PS_11_Day_Range_Switch_w_105CC()
{
}
public override FormulaPackage Run(IDataProvider DP)
{
DataProvider = DP;
// Each SUM counts how many of the last five closes sit below, or above, the 105-bar average. Only
// a count of all five exceeds 4, so 4 of 5 closes below gives 0, not -1.
FormulaData TD = IF(SUM((C<MA(C,105)),5)>4,-1,IF(SUM((C>MA(C,105)),5)>4,1,0)); 
TD.Name = "TD";TD.SetAttrs("colorstick");
FormulaData D19 = IF(C>REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),MAX(REF(H,8),MAX(REF(H,9),REF(H,10))))))))))),1),MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),MIN(REF(L,8),MIN(REF(L,9),REF(L,10))))))))))),MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),MAX(REF(H,8),MAX(REF(H,9),REF(H,10)))))))))))); D19.Name = "D19";
FormulaData D20 = IF(C<REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),MIN(REF(L,8),MIN(REF(L,9),REF(L,10))))))))))),1),MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),MAX(REF(H,8),MAX(REF(H,9),REF(H,10))))))))))),MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),MIN(REF(L,8),MIN(REF(L,9),REF(L,10)))))))))))); D20.Name = "D20";
FormulaData A11 = CROSS(C,D19); 
A11.Name = "A11";
FormulaData B11 = CROSS(D20,C); 
B11.Name = "B11";
FormulaData Long = BARSSINCE(A11) < BARSSINCE(B11)&TD>0;Long.Name = "Long";Long.SetAttrs("ColorGreen");
FormulaData Short = BARSSINCE(A11) > BARSSINCE(B11)&TD<0;Short.Name = "Short";Short.SetAttrs("ColorRed");
FormulaData FILL = FILLRGN((Long>0),0,Long);FILL.SetAttrs("Brush#50008000");
FormulaData FILL0 = FILLRGN((Short>0),0,Short);FILL0.SetAttrs("Brush#50800000");
// Shades bars where neither Long nor Short holds, including bars where TD is 0 or points against
// the latest cross.
FormulaData FILL1 = FILLRGN(((Long==0)&(Short==0)),0,1);FILL1.SetAttrs("Brush#501E90FF");
return new FormulaPackage(
new [] {Long,Short,FILL,FILL0,FILL1 },
"");
}
public override string LongName
{
get { return "System"; }
}
public override string Description
{
get { return ""; }
}
}}
