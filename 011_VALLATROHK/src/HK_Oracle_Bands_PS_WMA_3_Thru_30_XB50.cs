/*
 * Builds a single-output chart formula that measures how much ten WMA(C, n) series agree, with n =
 * 3, 6, ..., 30. For each n, Run sets two flags: one where the series is above REF of itself by 1,
 * one where it is below. It then compares BARSSINCE of the two flags to get a Long and a Short
 * series. The ten Long series are summed and scaled into Total. Event compares Total with the
 * level 50 and is the only series placed in the returned FormulaPackage.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_PS_WMA_3_Thru_30_XB50: FormulaBase
	{
		
		
		
/// <summary>
/// Builds ten blocks that are the same except for the period. The block suffix (5 to 50) and the
/// WMA period (3 to 30) rise together, so suffix k pairs with period 3k/5, for example A20 with 12.
/// </summary>
public override FormulaPackage Run(IDataProvider DP)
{
// A5 and B5 use strict comparisons against REF(WMA(C, 3), 1), so on a bar where the two values are
// equal neither flag is set.
DataProvider = DP;FormulaData A5 = 
WMA(C, 3) > REF(WMA(C, 3), 1);
A5.Name = "A5";

FormulaData B5 = 
WMA(C, 3) < REF(WMA(C, 3), 1);
B5.Name = "B5";

// True where BARSSINCE(A5) is below BARSSINCE(B5). Where the two counts are equal, neither Long5
// nor Short5 holds, so the pair are not exact complements.
FormulaData Long5 = 
BARSSINCE(A5) < BARSSINCE(B5);
Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");

FormulaData Short5 = 
BARSSINCE(A5) > BARSSINCE(B5);
Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");

FormulaData A10 = 
WMA(C, 6) > REF(WMA(C, 6), 1);
A10.Name = "A10";

FormulaData B10 = 
WMA(C, 6) < REF(WMA(C, 6), 1);
B10.Name = "B10";

FormulaData Long10 = 
BARSSINCE(A10) < BARSSINCE(B10);
Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");

FormulaData Short10 = 
BARSSINCE(A10) > BARSSINCE(B10);
Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");

FormulaData A15 = 
WMA(C, 9) > REF(WMA(C, 9), 1);
A15.Name = "A15";

FormulaData B15 = 
WMA(C, 9) < REF(WMA(C, 9), 1);
B15.Name = "B15";

FormulaData Long15 = 
BARSSINCE(A15) < BARSSINCE(B15);
Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");

FormulaData Short15 = 
BARSSINCE(A15) > BARSSINCE(B15);
Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");

FormulaData A20 = 
WMA(C, 12) > REF(WMA(C, 12), 1);
A20.Name = "A20";

FormulaData B20 = 
WMA(C, 12) < REF(WMA(C, 12), 1);
B20.Name = "B20";

FormulaData Long20 = 
BARSSINCE(A20) < BARSSINCE(B20);
Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");

FormulaData Short20 = 
BARSSINCE(A20) > BARSSINCE(B20);
Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");

FormulaData A25 = 
WMA(C, 15) > REF(WMA(C, 15), 1);
A25.Name = "A25";

FormulaData B25 = 
WMA(C, 15) < REF(WMA(C, 15), 1);
B25.Name = "B25";

FormulaData Long25 = 
BARSSINCE(A25) < BARSSINCE(B25);
Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");

FormulaData Short25 = 
BARSSINCE(A25) > BARSSINCE(B25);
Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");

FormulaData A30 = 
WMA(C, 18) > REF(WMA(C, 18), 1);
A30.Name = "A30";

FormulaData B30 = 
WMA(C, 18) < REF(WMA(C, 18), 1);
B30.Name = "B30";

FormulaData Long30 = 
BARSSINCE(A30) < BARSSINCE(B30);
Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");

FormulaData Short30 = 
BARSSINCE(A30) > BARSSINCE(B30);
Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");

FormulaData A35 = 
WMA(C, 21) > REF(WMA(C, 21), 1);
A35.Name = "A35";

FormulaData B35 = 
WMA(C, 21) < REF(WMA(C, 21), 1);
B35.Name = "B35";

FormulaData Long35 = 
BARSSINCE(A35) < BARSSINCE(B35);
Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");

FormulaData Short35 = 
BARSSINCE(A35) > BARSSINCE(B35);
Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");

FormulaData A40 = 
WMA(C, 24) > REF(WMA(C, 24), 1);
A40.Name = "A40";

FormulaData B40 = 
WMA(C, 24) < REF(WMA(C, 24), 1);
B40.Name = "B40";

FormulaData Long40 = 
BARSSINCE(A40) < BARSSINCE(B40);
Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");

FormulaData Short40 = 
BARSSINCE(A40) > BARSSINCE(B40);
Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");

FormulaData A45 = 
WMA(C, 27) > REF(WMA(C, 27), 1);
A45.Name = "A45";

FormulaData B45 = 
WMA(C, 27) < REF(WMA(C, 27), 1);
B45.Name = "B45";

FormulaData Long45 = 
BARSSINCE(A45) < BARSSINCE(B45);
Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");

FormulaData Short45 = 
BARSSINCE(A45) > BARSSINCE(B45);
Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");

FormulaData A50 = 
WMA(C, 30) > REF(WMA(C, 30), 1);
A50.Name = "A50";

FormulaData B50 = 
WMA(C, 30) < REF(WMA(C, 30), 1);
B50.Name = "B50";

FormulaData Long50 = 
BARSSINCE(A50) < BARSSINCE(B50);
Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");

FormulaData Short50 = 
BARSSINCE(A50) > BARSSINCE(B50);
Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");

// If each Long flag counts as 1 or 0, Total runs from 0 to 100 in steps of 10; for example, seven
// true flags give 70.
FormulaData Total = 
(Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

FormulaData TotalA = 
MA(Total, 3);
TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

// On that 0-to-100 scale the fixed level 50 sits exactly at five Long flags out of ten.
FormulaData Event = 
CROSSBELOW(Total, 50);
Event.Name = "Event"; Event.SetAttrs("ColorRed");

 // The array holds Event alone, so it is the only series this package carries.
 return new FormulaPackage(new[] {Event}, "");
}

/// <summary>
/// Returns the same text as Event's series name.
/// </summary>
public override string LongName
{
  get
  {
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
