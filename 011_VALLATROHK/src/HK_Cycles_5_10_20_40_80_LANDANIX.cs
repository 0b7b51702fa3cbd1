/*
 * Builds a weighted oscillator, OST, from five windows of 5, 10, 20, 40 and 80 bars, and returns
 * one Event series taken from CROSS of OST and Signal. Each window gives a P value, which is
 * re-ranged over a window of the same length to give an A value. Band, Signal and UZ/LZ lines are
 * also named and coloured along the way.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Cycles_5_10_20_40_80_LANDANIX:FormulaBase
{
	public override FormulaPackage Run(IDataProvider DP)
{
	// The IF puts 1 in place of a zero-width window so the division stays defined; with LLV(L,5)
	// at 10, HHV(H,5) at 14 and C at 13, the ratio is 3/4 = 0.75 before EMA.
	DataProvider = DP;var P0 = EMA(( C-LLV(L,5) )/IF(HHV(H,5)>LLV(L,5),HHV(H,5)-LLV(L,5),(FormulaData)1),3);
P0.Name="P0";
var P1 = EMA(( C-LLV(L,10) )/IF(HHV(H,10)>LLV(L,10),HHV(H,10)-LLV(L,10),(FormulaData)1),3);
P1.Name="P1";
var P2 = EMA(( C-LLV(L,20) )/IF(HHV(H,20)>LLV(L,20),HHV(H,20)-LLV(L,20),(FormulaData)1),3);
P2.Name="P2";
var P3 = EMA(( C-LLV(L,40) )/IF(HHV(H,40)>LLV(L,40),HHV(H,40)-LLV(L,40),(FormulaData)1),3);
P3.Name="P3";
var P4 = EMA(( C-LLV(L,80) )/IF(HHV(H,80)>LLV(L,80),HHV(H,80)-LLV(L,80),(FormulaData)1),3);
P4.Name="P4";
var A0 = EMA(( P0-LLV(P0,5) )/( HHV(P0,5)-LLV(P0,5) ),3);
A0.Name="A0";
var A1 = EMA(( P1-LLV(P1,10) )/( HHV(P1,10)-LLV(P1,10) ),3);
A1.Name="A1";
var A2 = EMA(( P2-LLV(P2,20) )/( HHV(P2,20)-LLV(P2,20) ),3);
A2.Name="A2";
var A3 = EMA(( P3-LLV(P3,40) )/( HHV(P3,40)-LLV(P3,40) ),3);
A3.Name="A3";
var A4 = EMA(( P4-LLV(P4,80) )/( HHV(P4,80)-LLV(P4,80) ),3);
A4.Name="A4";
var OST = MA(MA(( A0+A1*2+A2*3+A3*4+A4*5 )/15,2),2)*100;
OST.Name="OST";		
var Con1 = OST>=50;
Con1.Name="Con1";
var Con2 = OST<50;
Con2.Name="Con2";
var Con3 = OST>REF( OST,1 );
Con3.Name="Con3";
var Con4 = OST<REF( OST,1 );
Con4.Name="Con4";
// Con1 and Con2 split at 50, and Con3 and Con4 compare with the previous bar, so on any bar at
// most one of the four band series shows OST and the rest hold 50.
var BullRise = IF(Con1 & Con3,OST,50);
BullRise.Name="BullRise";		
BullRise.SetAttrs("ColorLime");
var BullFall = IF(Con1 & Con4,OST,50);
BullFall.Name="BullFall";		
BullFall.SetAttrs("ColorGreen");
var BearFall = IF(Con2 & Con4,OST,50);
BearFall.Name="BearFall";		
BearFall.SetAttrs("ColorRed");
var BearRise = IF(Con2 & Con3,OST,50);
BearRise.Name="BearRise";		
BearRise.SetAttrs("ColorDarkRed");
var Signal = MA(OST,2);
Signal.Name="Signal";		
Signal.SetAttrs("width2,ColorBlue");
var UZ = MA(OST,34)+1.3185*STD(OST,34);
UZ.Name="UZ";		
UZ.SetAttrs("width2,ColorViolet");
var LZ = MA(OST,34)-1.3185*STD(OST,34);
LZ.Name="LZ";		
LZ.SetAttrs("width2,ColorViolet");
var Event = CROSS(OST,Signal);
Event.Name="Event";		
return new FormulaPackage(new FormulaData[]{Event},"");
}
public override string LongName { get { return "Event";} }
public override string Description { get { return "";} }
}
}
