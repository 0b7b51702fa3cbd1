/*
 * Turns ten Hull moving averages of C, with periods 3 to 30 in steps of 3, into one signal series.
 * For each period it sets a flag on bars where the average's last rise is more recent than its
 * last fall. It adds the ten flags, multiplies the sum by 10, and returns only the bars where that
 * score crosses below the fixed level 50. Run must assign the data provider before it builds any
 * series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using System.Runtime.CompilerServices;
namespace VALLATRO.HK
{
[UserCategoryAttribute("HK")]public class HK_Oracle_Bands_PS_Hull_MA_3_Thru_30_XB50 : FormulaBase
{
public HK_Oracle_Bands_PS_Hull_MA_3_Thru_30_XB50()
{
}
public override FormulaPackage Run(IDataProvider DP)
{
// This must stay first, because HULLMA, REF and BARSSINCE all take their bar data from this
// provider.
base.DataProvider = DP;
// A5 is true where the period-3 Hull average is above its value one bar earlier, and B5 is true
// where it is below. A bar where the average is unchanged sets neither flag.
FormulaData A5 = HULLMA(C, 3) > REF(HULLMA(C, 3), 1); A5.Name = "A5";
FormulaData B5 = HULLMA(C, 3) < REF(HULLMA(C, 3), 1); B5.Name = "B5";
// Long5 holds while the last rise is nearer than the last fall. Short5 is the reverse, and neither
// holds when the two bar counts are equal.
FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);Long5.Name = "Long5";
Long5.SetAttrs("ColorGreen");
FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);Short5.Name = "Short5";
Short5.SetAttrs("ColorRed");
// The same pattern repeats for each period. The number in the names runs 5 to 50 while the period
// passed runs 3 to 30, so A10 uses period 6 and A50 uses period 30.
FormulaData A10 = HULLMA(C, 6) > REF(HULLMA(C, 6), 1); A10.Name = "A10";
FormulaData B10 = HULLMA(C, 6) < REF(HULLMA(C, 6), 1); B10.Name = "B10";
FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);Long10.Name = "Long10";
Long10.SetAttrs("ColorGreen");
FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);Short10.Name = "Short10";
Short10.SetAttrs("ColorRed");
FormulaData A15 = HULLMA(C, 9) > REF(HULLMA(C, 9), 1); A15.Name = "A15";
FormulaData B15 = HULLMA(C, 9) < REF(HULLMA(C, 9), 1); B15.Name = "B15";
FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);Long15.Name = "Long15";
Long15.SetAttrs("ColorGreen");
FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);Short15.Name = "Short15";
Short15.SetAttrs("ColorRed");
FormulaData A20 = HULLMA(C, 12) > REF(HULLMA(C, 12), 1); A20.Name = "A20";
FormulaData B20 = HULLMA(C, 12) < REF(HULLMA(C, 12), 1); B20.Name = "B20";
FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);Long20.Name = "Long20";
Long20.SetAttrs("ColorGreen");
FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);Short20.Name = "Short20";
Short20.SetAttrs("ColorRed");
FormulaData A25 = HULLMA(C, 15) > REF(HULLMA(C, 15), 1); A25.Name = "A25";
FormulaData B25 = HULLMA(C, 15) < REF(HULLMA(C, 15), 1); B25.Name = "B25";
FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);Long25.Name = "Long25";
Long25.SetAttrs("ColorGreen");
FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);Short25.Name = "Short25";
Short25.SetAttrs("ColorRed");
FormulaData A30 = HULLMA(C, 18) > REF(HULLMA(C, 18), 1); A30.Name = "A30";
FormulaData B30 = HULLMA(C, 18) < REF(HULLMA(C, 18), 1); B30.Name = "B30";
FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);Long30.Name = "Long30";
Long30.SetAttrs("ColorGreen");
FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);Short30.Name = "Short30";
Short30.SetAttrs("ColorRed");
FormulaData A35 = HULLMA(C, 21) > REF(HULLMA(C, 21), 1); A35.Name = "A35";
FormulaData B35 = HULLMA(C, 21) < REF(HULLMA(C, 21), 1); B35.Name = "B35";
FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);Long35.Name = "Long35";
Long35.SetAttrs("ColorGreen");
FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);Short35.Name = "Short35";
Short35.SetAttrs("ColorRed");
FormulaData A40 = HULLMA(C, 24) > REF(HULLMA(C, 24), 1); A40.Name = "A40";
FormulaData B40 = HULLMA(C, 24) < REF(HULLMA(C, 24), 1); B40.Name = "B40";
FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);Long40.Name = "Long40";
Long40.SetAttrs("ColorGreen");
FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);Short40.Name = "Short40";
Short40.SetAttrs("ColorRed");
FormulaData A45 = HULLMA(C, 27) > REF(HULLMA(C, 27), 1); A45.Name = "A45";
FormulaData B45 = HULLMA(C, 27) < REF(HULLMA(C, 27), 1); B45.Name = "B45";
FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);Long45.Name = "Long45";
Long45.SetAttrs("ColorGreen");
FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);Short45.Name = "Short45";
Short45.SetAttrs("ColorRed");
FormulaData A50 = HULLMA(C, 30) > REF(HULLMA(C, 30), 1); A50.Name = "A50";
FormulaData B50 = HULLMA(C, 30) < REF(HULLMA(C, 30), 1); B50.Name = "B50";
FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);Long50.Name = "Long50";
Long50.SetAttrs("ColorGreen");
FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);Short50.Name = "Short50";
Short50.SetAttrs("ColorRed");
// Each true Long flag adds one, so TOTAL runs from 0 to 100 in steps of 10. For example, seven
// periods long and three not gives 7 × 10 = 70.
FormulaData TOTAL = (((((((((Long5 + Long10) + Long15) + Long20) + Long25) + Long30) + Long35) + Long40) + Long45) + Long50) * 10;TOTAL.Name = "Total";
TOTAL.SetAttrs("Width2,ColorBlack");
// TOTALA is a three-bar average of TOTAL: values of 70, 60 and 50 give 60.
FormulaData TOTALA = MA(TOTAL, 3);TOTALA.Name = "TotalA";
TOTALA.SetAttrs("Width2,ColorRed");
// EVENT marks the bar where TOTAL passes from above 50 to below it, for example from 60 on one bar
// to 40 on the next.
FormulaData EVENT = CROSSBELOW(TOTAL, 50);EVENT.Name = "Event";
EVENT.SetAttrs("ColorRed");
// EVENT is the only series placed in the returned package.
return new FormulaPackage(new FormulaData[] { EVENT }, "");
}
public override string LongName
{
get
{
// The display name matches the name given to the returned series.
return "Event";
}
}
public override string Description
{
get
{
return "";
}
}
}
}
