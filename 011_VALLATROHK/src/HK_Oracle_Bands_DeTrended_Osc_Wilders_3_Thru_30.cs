/*
 * Builds a chart indicator out of ten on/off trend flags, each taken from closing prices against
 * weighted moving averages of lengthening periods. Run is the only working method: it lays out
 * eleven fixed horizontal levels from 100 down to 0 and derives the ten flags. It sums the flags
 * into a 0 to 100 score with a 3-bar average, and draws one 10-unit strip per flag, filled with
 * one brush when the flag is 1 and another when it is 0. The strips and the score share the same 0
 * to 100 scale.
 */
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK

{
/// <summary>
/// Indicator listed under the HK category; all output comes from Run, and LongName and Description
/// give fixed text.
/// </summary>
[JalveVel.Edge.UserCategory("HK")]	
public class HK_Oracle_Bands_DeTrended_Osc_Wilders_3_Thru_30 : FormulaBase
{

#region IFormula Members

/// <summary>
/// Holds no state; every series is rebuilt inside Run on each call.
/// </summary>
public HK_Oracle_Bands_DeTrended_Osc_Wilders_3_Thru_30()
{}



/// <summary>
/// Builds every series from the provider's prices and returns them as one package of 42 series:
/// Total, TotalA, then four per strip from the top strip to the bottom.
/// </summary>
public override FormulaPackage Run(IDataProvider DP)
{
	// Stored on the base class before any series expression is built, so every computation below
	// runs after the provider is in place.
	this.DataProvider = DP;
	FormulaData width = 11;width.Name="width";
	FormulaData lowest = 0;lowest.Name="lowest";
	FormulaData highest = 110;highest.Name="highest";
	// With highest 110, lowest 0 and width 11, each band step is 110 / 11 = 10.
	FormulaData BandWidth=( highest - lowest) / width;BandWidth.Name="BandWidth";
	// band1 is 110 - 10 = 100, and each following band steps down by 10, so band10 is 10 and
	// band11 is 0; adjacent bands bound one strip.
	FormulaData band1 = highest - BandWidth;band1.Name="band1";band1.SetAttrs("Width2,ColorBlack");
	FormulaData band2 = band1 - BandWidth;band2.Name="band2";band2.SetAttrs("Width2,ColorBlack");
	FormulaData band3 = band2 - BandWidth;band3.Name="band3";band3.SetAttrs("Width2,ColorBlack");
	FormulaData band4 = band3 - BandWidth;band4.Name="band4";band4.SetAttrs("Width2,ColorBlack");
	FormulaData band5 = band4 - BandWidth;band5.Name="band5";band5.SetAttrs("Width2,ColorBlack");
	FormulaData band6 = band5 - BandWidth;band6.Name="band6";band6.SetAttrs("Width2,ColorBlack");
	FormulaData band7 = band6 - BandWidth;band7.Name="band7";band7.SetAttrs("Width2,ColorBlack");
	FormulaData band8 = band7 - BandWidth;band8.Name="band8";band8.SetAttrs("Width2,ColorBlack");
	FormulaData band9 = band8 - BandWidth;band9.Name="band9";band9.SetAttrs("Width2,ColorBlack");
	FormulaData band10 = band9 - BandWidth;band10.Name="band10";band10.SetAttrs("Width2,ColorBlack");
	FormulaData band11 = band10 - BandWidth;band11.Name="band11";band11.SetAttrs("Width2,ColorBlack");
	// A5 is 1 when the weighted sum of C minus its 3-, 6- and 9-bar WMAs (weights 1, 2, 3) is zero
	// or above, otherwise 0. Dividing by 6 cannot change the sign, so only the sum's sign matters;
	// C exactly equal to all three averages gives 1.
	FormulaData A5 = IF(( (C - WMA(C,3) + 2 * (C - WMA(C,6)) + 3 * (C - WMA(C,9)) ) / 6 >= 0),1,0);A5.Name="A5";
	// Each later flag shifts all three WMA lengths up by 3, so A10 uses 6, 9, 12 and A50 ends at
	// 30, 33, 36.
	FormulaData A10 = IF(( (C - WMA(C,6) + 2 * (C - WMA(C,9)) + 3 * (C - WMA(C,12)) ) / 6 >= 0),1,0);A10.Name="A10";
	FormulaData A15 = IF(( (C - WMA(C,9) + 2 * (C - WMA(C,12)) + 3 * (C - WMA(C,15)) ) / 6 >= 0),1,0);A15.Name="A15";
	FormulaData A20 = IF(( (C - WMA(C,12) + 2 * (C - WMA(C,15)) + 3 * (C - WMA(C,18)) ) / 6 >= 0),1,0);A20.Name="A20";
	FormulaData A25 = IF(( (C - WMA(C,15) + 2 * (C - WMA(C,18)) + 3 * (C - WMA(C,21)) ) / 6 >= 0),1,0);A25.Name="A25";
	FormulaData A30 = IF(( (C - WMA(C,18) + 2 * (C - WMA(C,21)) + 3 * (C - WMA(C,24)) ) / 6 >= 0),1,0);A30.Name="A30";
	FormulaData A35 = IF(( (C - WMA(C,21) + 2 * (C - WMA(C,24)) + 3 * (C - WMA(C,27)) ) / 6 >= 0),1,0);A35.Name="A35";
	FormulaData A40 = IF(( (C - WMA(C,24) + 2 * (C - WMA(C,27)) + 3 * (C - WMA(C,30)) ) / 6 >= 0),1,0);A40.Name="A40";
	FormulaData A45 = IF(( (C - WMA(C,27) + 2 * (C - WMA(C,30)) + 3 * (C - WMA(C,33)) ) / 6 >= 0),1,0);A45.Name="A45";
	FormulaData A50 = IF(( (C - WMA(C,30) + 2 * (C - WMA(C,33)) + 3 * (C - WMA(C,36)) ) / 6 >= 0),1,0);A50.Name="A50";
	// Each flag counts 10, so Total runs from 0 to 100 in steps of 10; for example, seven flags at
	// 1 give 70, which lines up with the band levels.
	FormulaData Total =(A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;Total.Name="Total";Total.SetAttrs("Width3,ColorBlack");
	// Smooths Total over the last 3 bars, e.g. 60, 70, 80 give 70.
	FormulaData TotalA= MA(Total,3);TotalA.Name="TotalA";TotalA.SetAttrs("Width3,ColorRed");
	// The two tracks always span the same strip between band1 and band2 (100 and 90), only
	// swapping which one is upper, so the strip's position stays fixed whatever A50 is.
	FormulaData track1_AR50 = IF(A50 == 1,band1, band2);track1_AR50.Name="track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR50 = IF(A50 == 1,band2, band1);track2_AR50.Name="track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
	// The pair of fills covers the A50 strip on every bar: the first brush where A50 is 1, the
	// second where it is 0, so its colour shows the flag's state.
	FormulaData Fillrange_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);Fillrange_AR50.SetAttrs("Brush#70008000");
	FormulaData Fillrange_AR50n = FILLRGN(A50 == 0, track1_AR50, track2_AR50);Fillrange_AR50n.SetAttrs("Brush#70800000");
	// Same pattern one strip lower; longer-period flags sit higher, so A45 fills 80 to 90.
	FormulaData track1_AR45 = IF(A45 == 1,band2, band3);track1_AR45.Name="track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR45 = IF(A45 == 1,band3, band2);track2_AR45.Name="track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
	FormulaData Fillrange_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);Fillrange_AR45.SetAttrs("Brush#70008000");
	FormulaData Fillrange_AR45n = FILLRGN(A45 == 0, track1_AR45, track2_AR45);Fillrange_AR45n.SetAttrs("Brush#70800000");
	// A40 fills 70 to 80.
	FormulaData track1_AR40 = IF(A40 == 1,band3, band4);track1_AR40.Name="track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR40 = IF(A40 == 1,band4, band3);track2_AR40.Name="track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
	FormulaData Fillrange_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);Fillrange_AR40.SetAttrs("Brush#70008000");
	FormulaData Fillrange_AR40n = FILLRGN(A40 == 0, track1_AR40, track2_AR40);Fillrange_AR40n.SetAttrs("Brush#70800000");
	// A35 fills 60 to 70.
	FormulaData track1_AR35 = IF(A35 == 1,band4, band5);track1_AR35.Name="track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR35 = IF(A35 == 1,band5, band4);track2_AR35.Name="track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
	FormulaData Fillrange_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);Fillrange_AR35.SetAttrs("Brush#70008000");
	FormulaData Fillrange_AR35n = FILLRGN(A35 == 0, track1_AR35, track2_AR35);Fillrange_AR35n.SetAttrs("Brush#70800000");
	// A30 fills 50 to 60.
	FormulaData track1_AR30 = IF(A30 == 1,band5, band6);track1_AR30.Name="track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR30 = IF(A30 == 1,band6, band5);track2_AR30.Name="track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
	FormulaData Fillrange_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);Fillrange_AR30.SetAttrs("Brush#70008000");
	FormulaData Fillrange_AR30n = FILLRGN(A30 == 0, track1_AR30, track2_AR30);Fillrange_AR30n.SetAttrs("Brush#70800000");
	// A25 fills 40 to 50.
	FormulaData track1_AR25 = IF(A25 == 1,band6, band7);track1_AR25.Name="track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR25 = IF(A25 == 1,band7, band6);track2_AR25.Name="track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
	FormulaData Fillrange_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);Fillrange_AR25.SetAttrs("Brush#70008000");
	FormulaData Fillrange_AR25n = FILLRGN(A25 == 0, track1_AR25, track2_AR25);Fillrange_AR25n.SetAttrs("Brush#70800000");
	// A20 fills 30 to 40.
	FormulaData track1_AR20 = IF(A20 == 1,band7, band8);track1_AR20.Name="track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR20 = IF(A20 == 1,band8, band7);track2_AR20.Name="track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
	FormulaData Fillrange_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);Fillrange_AR20.SetAttrs("Brush#70008000");
	FormulaData Fillrange_AR20n = FILLRGN(A20 == 0, track1_AR20, track2_AR20);Fillrange_AR20n.SetAttrs("Brush#70800000");
	// A15 fills 20 to 30.
	FormulaData track1_AR15 = IF(A15 == 1,band8, band9);track1_AR15.Name="track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR15 = IF(A15 == 1,band9, band8);track2_AR15.Name="track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
	FormulaData Fillrange_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);Fillrange_AR15.SetAttrs("Brush#70008000");
	FormulaData Fillrange_AR15n = FILLRGN(A15 == 0, track1_AR15, track2_AR15);Fillrange_AR15n.SetAttrs("Brush#70800000");
	// A10 fills 10 to 20.
	FormulaData track1_AR10 = IF(A10 == 1,band9, band10);track1_AR10.Name="track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR10 = IF(A10 == 1,band10, band9);track2_AR10.Name="track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
	FormulaData Fillrange_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);Fillrange_AR10.SetAttrs("Brush#70008000");
	FormulaData Fillrange_AR10n = FILLRGN(A10 == 0, track1_AR10, track2_AR10);Fillrange_AR10n.SetAttrs("Brush#70800000");
	// A5, the shortest-period flag, takes the bottom strip between band10 and band11, 10 down to
	// 0.
	FormulaData track1_AR5 = IF(A5 == 1,band10, band11);track1_AR5.Name="track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR5 = IF(A5 == 1,band11, band10);track2_AR5.Name="track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
	FormulaData Fillrange_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);Fillrange_AR5.SetAttrs("Brush#70008000");
	FormulaData Fillrange_AR5n = FILLRGN(A5 == 0, track1_AR5, track2_AR5);Fillrange_AR5n.SetAttrs("Brush#70800000");
	
	// Turns text off for all twenty track series; Total, TotalA and the fills are not passed here.
	SETTEXTVISIBLE(track1_AR5,false);
	SETTEXTVISIBLE(track2_AR5,false);
	SETTEXTVISIBLE(track1_AR10,false);
	SETTEXTVISIBLE(track2_AR10,false);
	SETTEXTVISIBLE(track1_AR15,false);
	SETTEXTVISIBLE(track2_AR15,false);
	SETTEXTVISIBLE(track1_AR20,false);
	SETTEXTVISIBLE(track2_AR20,false);
	SETTEXTVISIBLE(track1_AR25,false);
	SETTEXTVISIBLE(track2_AR25,false);
	SETTEXTVISIBLE(track1_AR30,false);
	SETTEXTVISIBLE(track2_AR30,false);
	SETTEXTVISIBLE(track1_AR35,false);
	SETTEXTVISIBLE(track2_AR35,false);
	SETTEXTVISIBLE(track1_AR40,false);
	SETTEXTVISIBLE(track2_AR40,false);
	SETTEXTVISIBLE(track1_AR45,false);
	SETTEXTVISIBLE(track2_AR45,false);
	SETTEXTVISIBLE(track1_AR50,false);
	SETTEXTVISIBLE(track2_AR50,false);
	
	
	// The array order is the output order; band1 to band11 and the A flags are not included.
	return new FormulaPackage(new FormulaData[] { Total,TotalA,track1_AR50,track2_AR50,Fillrange_AR50,Fillrange_AR50n,track1_AR45,track2_AR45,Fillrange_AR45,Fillrange_AR45n,track1_AR40,track2_AR40,Fillrange_AR40,Fillrange_AR40n,track1_AR35,track2_AR35,Fillrange_AR35,Fillrange_AR35n,track1_AR30,track2_AR30,Fillrange_AR30,Fillrange_AR30n,track1_AR25,track2_AR25,Fillrange_AR25,Fillrange_AR25n,track1_AR20,track2_AR20,Fillrange_AR20,Fillrange_AR20n,track1_AR15,track2_AR15,Fillrange_AR15,Fillrange_AR15n,track1_AR10,track2_AR10,Fillrange_AR10,Fillrange_AR10n,track1_AR5,track2_AR5,Fillrange_AR5,Fillrange_AR5n } , "");
}



/// <summary>
/// Fixed display name.
/// </summary>
public override string LongName
{
get{ return "Bands"; }
}

/// <summary>
/// Returns an empty description.
/// </summary>
public override string Description
{
get{ return ""; }
}

#endregion
}
}
