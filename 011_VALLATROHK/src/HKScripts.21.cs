/*
 * Three chart formulas, each counting how many of ten up-move ratios, taken over windows of 6 to
 * 60 bars in steps of 6, are at or above 50, and scaling that count to a 0 to 100 Total. Each Run
 * builds the same chain from the provider's highs and lows: per-bar up and down moves, their
 * window averages, one ratio per window, a 0/1 flag per ratio, then the scaled sum. The three
 * classes differ only in the Event they return: Total crossing above 50, crossing above its own
 * three-bar average, or crossing below 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

using FormulaData = JalveVel.Edge.Scripting.FormulaData;
using FormulaBase = JalveVel.Edge.Scripting.FormulaBase;
using FormulaPackage = JalveVel.Edge.Scripting.FormulaPackage;

namespace VALLATRO.HK {


/// <summary>
/// Returns a single Event series that fires when the ten-window Total crosses above 50.
/// </summary>
[UserCategory("HK")]

public class HK_Oracle_Bands_DeMarker_1_6_Thru_60_XA50 : FormulaBase 
{

public HK_Oracle_Bands_DeMarker_1_6_Thru_60_XA50() 
{
}

public override FormulaPackage Run(IDataProvider DP) {

// Stored on the base class before H, L, REF and MA are used below, so every series in this Run is
// built from this provider's bars.
DataProvider = DP;
// Up move per bar: the rise of the high over the previous high, otherwise zero, so A is never
// negative. For example, highs of 10 then 12 give A = 2 on the second bar.
var A=IF((H>REF(H,1)),(H-REF(H,1)),((FormulaData)0)); A.Name = "A";
// Down move per bar: how far the low fell below the previous low. A higher low gives 0. An equal
// low also gives 0, because REF(L,1) - L is then zero. For example, lows of 9 then 8 give B = 1.
var B=IF((L>REF(L,1)),((FormulaData)0),(REF(L,1)-L)); B.Name = "B";
// Share of average up move in average total move over a window, scaled to 0 to 100. For example,
// MA(A,6) = 1.5 and MA(B,6) = 0.5 give 100 * 1.5 / 2 = 75. The number in each name differs from
// its window: D5 averages 6 bars and D50 averages 60, each step adding 6.
var D5=((FormulaData)100)*(MA(A,6)/(MA(A,6)+MA(B,6))); D5.Name = "D5";D5.SetAttrs("ColorGreen");
var D10=((FormulaData)100)*(MA(A,12)/(MA(A,12)+MA(B,12))); D10.Name = "D10";D10.SetAttrs("ColorGreen");
var D15=((FormulaData)100)*(MA(A,18)/(MA(A,18)+MA(B,18))); D15.Name = "D15";D15.SetAttrs("ColorGreen");
var D20=((FormulaData)100)*(MA(A,24)/(MA(A,24)+MA(B,24))); D20.Name = "D20";D20.SetAttrs("ColorGreen");
var D25=((FormulaData)100)*(MA(A,30)/(MA(A,30)+MA(B,30))); D25.Name = "D25";D25.SetAttrs("ColorGreen");
var D30=((FormulaData)100)*(MA(A,36)/(MA(A,36)+MA(B,36))); D30.Name = "D30";D30.SetAttrs("ColorGreen");
var D35=((FormulaData)100)*(MA(A,42)/(MA(A,42)+MA(B,42))); D35.Name = "D35";D35.SetAttrs("ColorGreen");
var D40=((FormulaData)100)*(MA(A,48)/(MA(A,48)+MA(B,48))); D40.Name = "D40";D40.SetAttrs("ColorGreen");
var D45=((FormulaData)100)*(MA(A,54)/(MA(A,54)+MA(B,54))); D45.Name = "D45";D45.SetAttrs("ColorGreen");
// Longest window. It needs 60 bars of A and B before its average covers a full window.
var D50=((FormulaData)100)*(MA(A,60)/(MA(A,60)+MA(B,60))); D50.Name = "D50";D50.SetAttrs("ColorGreen");
// Turns each ratio into a vote: 1 when the ratio is at or above 50, else 0. A ratio of exactly 50
// counts as 1, so D5 = 75 gives A5 = 1.
var A5=IF((D5 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A5.Name = "A5";
var A10=IF((D10 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A10.Name = "A10";
var A15=IF((D15 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A15.Name = "A15";
var A20=IF((D20 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A20.Name = "A20";
var A25=IF((D25 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A25.Name = "A25";
var A30=IF((D30 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A30.Name = "A30";
var A35=IF((D35 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A35.Name = "A35";
var A40=IF((D40 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A40.Name = "A40";
var A45=IF((D45 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A45.Name = "A45";
var A50=IF((D50 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A50.Name = "A50";
// Adds up the ten votes and multiplies by 10, so Total moves in steps of 10 from 0 to 100. For
// example, seven windows at or above 50 give Total = 70, and five give exactly 50.
var Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*((FormulaData)10); Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
// Three-bar average of Total; only the LANDANIX formula below reads it for its signal, the others
// compute it without using it.
var TotalA=MA(Total,3); TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");
// Compares Total with the fixed level 50. Because Total jumps in steps of 10, a cross can go
// straight from 40 to 60.
var Event=CROSSABOVE(Total,((FormulaData)50)); Event.Name = "Event";Event.SetAttrs("ColorGreen");

// Only Event goes into the returned package. The D, A, Total and TotalA series above are named and
// styled but are not part of the result.
return new FormulaPackage(new FormulaData[] {Event}, ""); 
}

/// <summary>
/// Every class in this document reports the same LongName and an empty Description. The class name
/// is the only thing that tells them apart.
/// </summary>
public override string LongName { get { return "Event"; } }
public override string Description { get { return ""; } }
} // Class


/// <summary>
/// Same chain as the class above. Its Event compares Total with its own three-bar average instead
/// of a fixed level.
/// </summary>
[UserCategory("HK")]

public class HK_Oracle_Bands_DeMarker_1_6_Thru_60_LANDANIX : FormulaBase 
{

public HK_Oracle_Bands_DeMarker_1_6_Thru_60_LANDANIX() 
{
}

public override FormulaPackage Run(IDataProvider DP) {

DataProvider = DP;
var A=IF((H>REF(H,1)),(H-REF(H,1)),((FormulaData)0)); A.Name = "A";
var B=IF((L>REF(L,1)),((FormulaData)0),(REF(L,1)-L)); B.Name = "B";
var D5=((FormulaData)100)*(MA(A,6)/(MA(A,6)+MA(B,6))); D5.Name = "D5";D5.SetAttrs("ColorGreen");
var D10=((FormulaData)100)*(MA(A,12)/(MA(A,12)+MA(B,12))); D10.Name = "D10";D10.SetAttrs("ColorGreen");
var D15=((FormulaData)100)*(MA(A,18)/(MA(A,18)+MA(B,18))); D15.Name = "D15";D15.SetAttrs("ColorGreen");
var D20=((FormulaData)100)*(MA(A,24)/(MA(A,24)+MA(B,24))); D20.Name = "D20";D20.SetAttrs("ColorGreen");
var D25=((FormulaData)100)*(MA(A,30)/(MA(A,30)+MA(B,30))); D25.Name = "D25";D25.SetAttrs("ColorGreen");
var D30=((FormulaData)100)*(MA(A,36)/(MA(A,36)+MA(B,36))); D30.Name = "D30";D30.SetAttrs("ColorGreen");
var D35=((FormulaData)100)*(MA(A,42)/(MA(A,42)+MA(B,42))); D35.Name = "D35";D35.SetAttrs("ColorGreen");
var D40=((FormulaData)100)*(MA(A,48)/(MA(A,48)+MA(B,48))); D40.Name = "D40";D40.SetAttrs("ColorGreen");
var D45=((FormulaData)100)*(MA(A,54)/(MA(A,54)+MA(B,54))); D45.Name = "D45";D45.SetAttrs("ColorGreen");
var D50=((FormulaData)100)*(MA(A,60)/(MA(A,60)+MA(B,60))); D50.Name = "D50";D50.SetAttrs("ColorGreen");
var A5=IF((D5 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A5.Name = "A5";
var A10=IF((D10 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A10.Name = "A10";
var A15=IF((D15 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A15.Name = "A15";
var A20=IF((D20 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A20.Name = "A20";
var A25=IF((D25 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A25.Name = "A25";
var A30=IF((D30 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A30.Name = "A30";
var A35=IF((D35 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A35.Name = "A35";
var A40=IF((D40 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A40.Name = "A40";
var A45=IF((D45 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A45.Name = "A45";
var A50=IF((D50 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A50.Name = "A50";
var Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*((FormulaData)10); Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
var TotalA=MA(Total,3); TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");
// Fires when Total crosses above its recent average. For example, Totals of 40, 40, 40 then 60 put
// TotalA at 46.67 on the last bar, below Total. This can happen at any level, not only around 50.
var Event=CROSSABOVE(Total,TotalA); Event.Name = "Event";Event.SetAttrs("ColorGreen");

return new FormulaPackage(new FormulaData[] {Event}, ""); 
}

public override string LongName { get { return "Event"; } }
public override string Description { get { return ""; } }
} // Class


/// <summary>
/// Mirror of the first class: it returns an Event that fires when Total crosses below 50.
/// </summary>
[UserCategory("HK")]

public class HK_Oracle_Bands_DeMarker_1_6_Thru_60_XB50 : FormulaBase 
{

public HK_Oracle_Bands_DeMarker_1_6_Thru_60_XB50() 
{
}

public override FormulaPackage Run(IDataProvider DP) {

DataProvider = DP;
var A=IF((H>REF(H,1)),(H-REF(H,1)),((FormulaData)0)); A.Name = "A";
var B=IF((L>REF(L,1)),((FormulaData)0),(REF(L,1)-L)); B.Name = "B";
var D5=((FormulaData)100)*(MA(A,6)/(MA(A,6)+MA(B,6))); D5.Name = "D5";D5.SetAttrs("ColorGreen");
var D10=((FormulaData)100)*(MA(A,12)/(MA(A,12)+MA(B,12))); D10.Name = "D10";D10.SetAttrs("ColorGreen");
var D15=((FormulaData)100)*(MA(A,18)/(MA(A,18)+MA(B,18))); D15.Name = "D15";D15.SetAttrs("ColorGreen");
var D20=((FormulaData)100)*(MA(A,24)/(MA(A,24)+MA(B,24))); D20.Name = "D20";D20.SetAttrs("ColorGreen");
var D25=((FormulaData)100)*(MA(A,30)/(MA(A,30)+MA(B,30))); D25.Name = "D25";D25.SetAttrs("ColorGreen");
var D30=((FormulaData)100)*(MA(A,36)/(MA(A,36)+MA(B,36))); D30.Name = "D30";D30.SetAttrs("ColorGreen");
var D35=((FormulaData)100)*(MA(A,42)/(MA(A,42)+MA(B,42))); D35.Name = "D35";D35.SetAttrs("ColorGreen");
var D40=((FormulaData)100)*(MA(A,48)/(MA(A,48)+MA(B,48))); D40.Name = "D40";D40.SetAttrs("ColorGreen");
var D45=((FormulaData)100)*(MA(A,54)/(MA(A,54)+MA(B,54))); D45.Name = "D45";D45.SetAttrs("ColorGreen");
var D50=((FormulaData)100)*(MA(A,60)/(MA(A,60)+MA(B,60))); D50.Name = "D50";D50.SetAttrs("ColorGreen");
var A5=IF((D5 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A5.Name = "A5";
var A10=IF((D10 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A10.Name = "A10";
var A15=IF((D15 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A15.Name = "A15";
var A20=IF((D20 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A20.Name = "A20";
var A25=IF((D25 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A25.Name = "A25";
var A30=IF((D30 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A30.Name = "A30";
var A35=IF((D35 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A35.Name = "A35";
var A40=IF((D40 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A40.Name = "A40";
var A45=IF((D45 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A45.Name = "A45";
var A50=IF((D50 >= ((FormulaData)50)),((FormulaData)1),((FormulaData)0)); A50.Name = "A50";
var Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*((FormulaData)10); Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
var TotalA=MA(Total,3); TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");
// Falling counterpart of the first class's signal. It is coloured red where the rising signals use
// green. TotalA is computed above but this comparison does not use it.
var Event=CROSSBELOW(Total,((FormulaData)50)); Event.Name = "Event";Event.SetAttrs("ColorRed");

return new FormulaPackage(new FormulaData[] {Event}, ""); 
}

/// <summary>
/// As in the other two classes, the result is labelled "Event" and has no description.
/// </summary>
public override string LongName { get { return "Event"; } }
public override string Description { get { return ""; } }
} // Class
}
