/*
 * Plots an oscillator built from volume times the change in close, together with its smoothed
 * average, a 34-bar band around it and a zero line. Translucent fills shade the area between each
 * line and zero, and the gap between the two lines, green or maroon by sign or by which line is
 * higher.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
[UserCategoryAttribute("HK")]
public class HK_Force_Index : FormulaBase {
public HK_Force_Index() : base() {
// N defaults to 1 (limits 1 to 100), which makes FI equal the raw force; N1 defaults to 3 (limits
// 2 to 100).
AddParam("N", "1", "1", "100");
AddParam("N1", "3", "2", "100");
}

public double N;
public double N1;

public override FormulaPackage Run(IDataProvider DP) {
DataProvider = DP;
var Force = V * (C - REF(C, 1));
Force.Name = "RAW";
FormulaData ZeroLine = 0;
ZeroLine.SetAttrs("ColorBlack,NoValueLabel" );
var FI = EMA(Force, N);
FI.Name = "FI";
FI.SetAttrs("Width2,ColorBlack" );
var FIA = EMA(FI, N1);
FIA.Name = "FIA";
FIA.SetAttrs("Width2,ColorBlue" );
// Band at the 34-bar mean of FI plus or minus 1.3185 standard deviations.
var UpperZone = MA(FI, 34) + 1.3185 * STD(FI, 34);
UpperZone.Name = "UpperZone";
UpperZone.SetAttrs("Width2,ColorViolet" );
var LowerZone = MA(FI, 34) - 1.3185 * STD(FI, 34);
LowerZone.Name = "LowerZone";
LowerZone.SetAttrs("Width2,ColorViolet" );
// Where FI is at least 0, shades from 0 up to the lower of the two lines; FI 5 and FIA 3 shades 0
// to 3.
var PlotGreen1 = FILLRGN(FI >= 0, MIN(new [] { FI, FIA }), 0);
PlotGreen1.SetAttrs("ExtendLR,Brush#33008000" );
var PlotRED1 = FILLRGN(FI < 0, MAX(new [] { FI, FIA }), 0);
PlotRED1.SetAttrs("ExtendLR,Brush#33800000" );
// Shades the gap between the lines, green where FI is above FIA and maroon where below.
var PlotGreen = FILLRGN((FI > FIA), FI, FIA);
PlotGreen.SetAttrs("Brush#66008000" );
var PlotRED = FILLRGN((FI < FIA), FI, FIA);
PlotRED.SetAttrs("Brush#66800000" );
return new FormulaPackage(new FormulaData[] { ZeroLine, FI, FIA, UpperZone, LowerZone, PlotGreen1, PlotRED1, PlotGreen, PlotRED }, "");
}
public override string LongName => "Osc";
public override string Description => "";
}
}
