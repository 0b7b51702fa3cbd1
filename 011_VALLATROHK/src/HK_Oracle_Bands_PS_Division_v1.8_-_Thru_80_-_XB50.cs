/*
 * Builds ten trend flags from SLOPELR(C,p)/C for p = 8, 16, … 80, counts how many are set, and
 * returns one series, Event, built from that count. Each group of five lines follows the same
 * chain: X is the ratio, A and B compare X with MA(X,5), and Long holds where A was met more
 * recently than B. Total scales the count by 10, and Event is CROSSBELOW(Total,50).
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XB50: FormulaBase
	{
		
		public HK_Oracle_Bands_PS_Division_v1_8_Thru_80_XB50(): base()
		{
		}




public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
{
	// The provider is assigned before any series is built, so every call below works on the data
	// passed to this Run.
	base.DataProvider=DP;
  // For the k-th group the period is 8·k while the name suffix is 5·k, so "Var10" uses 16 bars and
  // "Var50" uses 80.
  FormulaData X=SLOPELR(C,8)/C; X.Name="Var5";
  // A and B use strict comparisons, so a bar where X equals MA(X,5) sets neither of them.
  FormulaData A= X>MA(X,5); A.Name="A5";
  FormulaData B= X<MA(X,5); B.Name="B5";
  // Long and Short are both false where the two BARSSINCE counts are equal, so one is not simply
  // the negation of the other.
  FormulaData Long= BARSSINCE(A)<BARSSINCE(B); Long.Name="Long5"; Long.SetAttrs("ColorGreen");
  FormulaData Short= BARSSINCE(A)>BARSSINCE(B); Short.Name="Short5"; Short.SetAttrs("ColorRed");
  FormulaData X10=SLOPELR(C,16)/C; X10.Name="Var10";
  FormulaData A10= X10>MA(X10,5); A10.Name="A10";
  FormulaData B10= X10<MA(X10,5); B10.Name="B10";
  FormulaData Long10= BARSSINCE(A10)<BARSSINCE(B10); Long10.Name="Long10"; Long10.SetAttrs("ColorGreen");
  FormulaData Short10= BARSSINCE(A10)>BARSSINCE(B10); Short10.Name="Short10"; Short10.SetAttrs("ColorRed");
  FormulaData X15=SLOPELR(C,24)/C; X15.Name="Var15";
  FormulaData A15= X15>MA(X15,5); A15.Name="A15";
  FormulaData B15= X15<MA(X15,5); B15.Name="B15";
  FormulaData Long15= BARSSINCE(A15)<BARSSINCE(B15); Long15.Name="Long15"; Long15.SetAttrs("ColorGreen");
  FormulaData Short15= BARSSINCE(A15)>BARSSINCE(B15); Short15.Name="Short15"; Short15.SetAttrs("ColorRed");
  FormulaData X20=SLOPELR(C,32)/C; X20.Name="Var20";
  FormulaData A20= X20>MA(X20,5); A20.Name="A20";
  FormulaData B20= X20<MA(X20,5); B20.Name="B20";
  FormulaData Long20= BARSSINCE(A20)<BARSSINCE(B20); Long20.Name="Long20"; Long20.SetAttrs("ColorGreen");
  FormulaData Short20= BARSSINCE(A20)>BARSSINCE(B20); Short20.Name="Short20"; Short20.SetAttrs("ColorRed");
  FormulaData X25=SLOPELR(C,40)/C; X25.Name="Var25";
  FormulaData A25= X25>MA(X25,5); A25.Name="A25";
  FormulaData B25= X25<MA(X25,5); B25.Name="B25";
  FormulaData Long25= BARSSINCE(A25)<BARSSINCE(B25); Long25.Name="Long25"; Long25.SetAttrs("ColorGreen");
  FormulaData Short25= BARSSINCE(A25)>BARSSINCE(B25); Short25.Name="Short25"; Short25.SetAttrs("ColorRed");
  FormulaData X30=SLOPELR(C,48)/C; X30.Name="Var30";
  FormulaData A30= X30>MA(X30,5); A30.Name="A30";
  FormulaData B30= X30<MA(X30,5); B30.Name="B30";
  FormulaData Long30= BARSSINCE(A30)<BARSSINCE(B30); Long30.Name="Long30"; Long30.SetAttrs("ColorGreen");
  FormulaData Short30= BARSSINCE(A30)>BARSSINCE(B30); Short30.Name="Short30"; Short30.SetAttrs("ColorRed");
  FormulaData X35=SLOPELR(C,56)/C; X35.Name="Var35";
  FormulaData A35= X35>MA(X35,5); A35.Name="A35";
  FormulaData B35= X35<MA(X35,5); B35.Name="B35";
  FormulaData Long35= BARSSINCE(A35)<BARSSINCE(B35); Long35.Name="Long35"; Long35.SetAttrs("ColorGreen");
  FormulaData Short35= BARSSINCE(A35)>BARSSINCE(B35); Short35.Name="Short35"; Short35.SetAttrs("ColorRed");
  FormulaData X40=SLOPELR(C,64)/C; X40.Name="Var40";
  FormulaData A40= X40>MA(X40,5); A40.Name="A40";
  FormulaData B40= X40<MA(X40,5); B40.Name="B40";
  FormulaData Long40= BARSSINCE(A40)<BARSSINCE(B40); Long40.Name="Long40"; Long40.SetAttrs("ColorGreen");
  FormulaData Short40= BARSSINCE(A40)>BARSSINCE(B40); Short40.Name="Short40"; Short40.SetAttrs("ColorRed");
  FormulaData X45=SLOPELR(C,72)/C; X45.Name="Var45";
  FormulaData A45= X45>MA(X45,5); A45.Name="A45";
  FormulaData B45= X45<MA(X45,5); B45.Name="B45";
  FormulaData Long45= BARSSINCE(A45)<BARSSINCE(B45); Long45.Name="Long45"; Long45.SetAttrs("ColorGreen");
  FormulaData Short45= BARSSINCE(A45)>BARSSINCE(B45); Short45.Name="Short45"; Short45.SetAttrs("ColorRed");
  FormulaData X50=SLOPELR(C,80)/C; X50.Name="Var50";
  FormulaData A50= X50>MA(X50,5); A50.Name="A50";
  FormulaData B50= X50<MA(X50,5); B50.Name="B50";
  FormulaData Long50= BARSSINCE(A50)<BARSSINCE(B50); Long50.Name="Long50"; Long50.SetAttrs("ColorGreen");
  FormulaData Short50= BARSSINCE(A50)>BARSSINCE(B50); Short50.Name="Short50"; Short50.SetAttrs("ColorRed");
  // If each Long flag is 0 or 1, Total runs from 0 to 100 in steps of 10; for example, seven
  // groups set gives 70.
  FormulaData Total=(Long+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
  FormulaData TotalA=MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
  // The fixed level 50 corresponds to exactly five of the ten groups being set on the 0–100 scale.
  FormulaData Event= CROSSBELOW(Total,50); Event.Name="Event"; Event.SetAttrs("ColorRed");
// The package holds only Event, together with an empty string.
return new FormulaPackage(
new FormulaData[]{Event},
 "");
}


/// <summary>
/// LongName and Description are constant strings: the formula is labelled "Event" and its
/// description is empty.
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
