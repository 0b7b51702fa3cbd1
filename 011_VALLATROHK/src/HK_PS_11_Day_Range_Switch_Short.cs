/*
 * Builds an 11-bar channel breakout switch from highs, lows and closes, with each series in Run
 * feeding the next. From the highs and lows it derives a level for each side, then marks where the
 * close crosses each level. It returns only the state saying which cross came most recently and
 * the bar where that state leaves long.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK { 
[UserCategory("HK")]
public class HK_PS_11_Day_Range_Switch_Short : FormulaBase
{
public HK_PS_11_Day_Range_Switch_Short()
{
}
public override FormulaPackage Run(IDataProvider DP)
{
DataProvider = DP;
// The nested MAX covers the current bar and the ten before it, which gives the 11-bar high. A
// close above the previous bar's 11-bar high switches the level to the 11-bar low; otherwise the
// level stays at the 11-bar high.
FormulaData D19 = IF(C>REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),MAX(REF(H,8),MAX(REF(H,9),REF(H,10))))))))))),1),MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),MIN(REF(L,8),MIN(REF(L,9),REF(L,10))))))))))),MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),MAX(REF(H,8),MAX(REF(H,9),REF(H,10)))))))))))); D19.Name = "D19";
FormulaData D20 = IF(C<REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),MIN(REF(L,8),MIN(REF(L,9),REF(L,10))))))))))),1),MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),MAX(REF(H,8),MAX(REF(H,9),REF(H,10))))))))))),MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),MIN(REF(L,8),MIN(REF(L,9),REF(L,10)))))))))))); D20.Name = "D20";
FormulaData A11 = CROSS(C,D19); 
A11.Name = "A11";
FormulaData B11 = CROSS(D20,C); 
B11.Name = "B11";
// 1 while the latest close-over-D19 cross is more recent than the latest close-under-D20 cross,
// else 0.
FormulaData Long11 = BARSSINCE(A11) < BARSSINCE(B11);Long11.Name = "Long11";Long11.SetAttrs("ColorGreen");
// Long11 only takes the values 0 and 1, so 0.5 lies between them and this marks where Long11 falls
// from 1 to 0.
FormulaData Event = CROSS(0.5,Long11); 
Event.Name = "Event";
return new FormulaPackage(
new [] {Long11,Event },
"");
}
public override string LongName
{
get { return "Event"; }
}
public override string Description
{
get { return ""; }
}
}}
