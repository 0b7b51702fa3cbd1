/*
 * Builds a chart study from ten pairs of LRC and MA series on C, with periods 3 through 30 in
 * steps of 3. For each period, Run turns the BARSSINCE counts of two opposite comparisons into a
 * Long flag. It adds the ten flags into a score from 0 to 100 and draws one horizontal strip per
 * period, whose fill brush follows that period's flag. The strips lie between eleven fixed levels
 * spaced 10 apart, from 100 down to 0, so they stack from top to bottom in period order. Every
 * series is rebuilt inside Run from the provider passed in and returned as one FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
/// <summary>
/// Marks the class with the HK user category.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_3_Thru_30 : FormulaBase
{

/// <summary>
/// Takes no arguments and sets nothing; all the work happens in Run.
/// </summary>
public HK_Oracle_Bands_PS_Linear_Regression_Crossover_3_Thru_30() { }

/// <summary>
/// Builds every series in one pass from top to bottom, and each series uses only series declared
/// above it, so a line cannot move above the ones it reads. Only the series listed in the returned
/// package go back to the caller. Names and attributes set on the rest, such as the A, B, Short and
/// band series, are not in that package.
/// </summary>
public override FormulaPackage Run(IDataProvider DP)
{
// Stored on the base class before any of the formula calls below.
DataProvider = DP;
// A5 and B5 are the strict greater-than and less-than results of LRC against MA, both on C with
// period 3. On a bar where the two sides are equal, neither comparison holds.
FormulaData A5 = LRC(C, 3) > MA(C, 3); A5.Name = "A5";
FormulaData B5 = LRC(C, 3) < MA(C, 3); B5.Name = "B5";
// Long5 holds where the BARSSINCE count of A5 is below that of B5, and Short5 where it is above.
// Where the two counts are equal, both are false. Long5 feeds the score and the top strip.
FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
// The same four-line pattern repeats for ten periods: 3, 6, 9 and so on up to 30. The number in
// each name is not the period, so the row named 10 uses period 6 and the row named 50 uses period
// 30.
FormulaData A10 = LRC(C, 6) > MA(C, 6); A10.Name = "A10";
FormulaData b10 = LRC(C, 6) < MA(C, 6); b10.Name = "b10";
FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(b10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(b10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
FormulaData A15 = LRC(C, 9) > MA(C, 9); A15.Name = "A15";
FormulaData b15 = LRC(C, 9) < MA(C, 9); b15.Name = "b15";
FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(b15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(b15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
FormulaData A20 = LRC(C, 12) > MA(C, 12); A20.Name = "A20";
FormulaData b20 = LRC(C, 12) < MA(C, 12); b20.Name = "b20";
FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(b20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(b20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
FormulaData A25 = LRC(C, 15) > MA(C, 15); A25.Name = "A25";
FormulaData B25 = LRC(C, 15) < MA(C, 15); B25.Name = "B25";
FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
FormulaData A30 = LRC(C, 18) > MA(C, 18); A30.Name = "A30";
FormulaData b30 = LRC(C, 18) < MA(C, 18); b30.Name = "b30";
FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(b30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(b30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
FormulaData A35 = LRC(C, 21) > MA(C, 21); A35.Name = "A35";
FormulaData b35 = LRC(C, 21) < MA(C, 21); b35.Name = "b35";
FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(b35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(b35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
FormulaData A40 = LRC(C, 24) > MA(C, 24); A40.Name = "A40";
FormulaData b40 = LRC(C, 24) < MA(C, 24); b40.Name = "b40";
FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(b40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(b40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
FormulaData A45 = LRC(C, 27) > MA(C, 27); A45.Name = "A45";
FormulaData B45 = LRC(C, 27) < MA(C, 27); B45.Name = "B45";
FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
FormulaData A50 = LRC(C, 30) > MA(C, 30); A50.Name = "A50";
FormulaData B50 = LRC(C, 30) < MA(C, 30); B50.Name = "B50";
FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
// Adds the ten Long flags and multiplies by 10, so the score moves in steps of 10 from 0 to 100.
// For example, seven flags set on a bar give 7 × 10 = 70.
FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
// TotalA is MA of Total with period 3, drawn alongside Total in a different colour.
FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
// These three constants fix the band grid: BandWidth = (110 - 0) / 11 = 10.
FormulaData width = 11; width.Name = "width";
FormulaData lowest = 0; lowest.Name = "lowest";
FormulaData highest = 110; highest.Name = "highest";
FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
// Each band is one BandWidth below the one before, so band1 = 100 and band2 = 90, down to band11 =
// 110 - 11 × 10 = 0. Eleven levels bound the ten strips, and changing highest, lowest or width
// moves every strip at once.
FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
// track1 and track2 take the two edges of the top strip, band1 and band2 (100 and 90), and swap
// them when Long5 is not 1. With Long5 = 1, track1 is 100 and track2 is 90; otherwise track1 is 90
// and track2 is 100. Either way the strip between the two lines stays 90 to 100, and only the
// order of the lines changes.
FormulaData track1_Long5 = IF(Long5 == 1, band1, band2); track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
FormulaData track2_Long5 = IF(Long5 == 1, band2, band1); track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
// The two fills use the same pair of lines with opposite conditions, Long5 == 1 and Long5 == 0,
// and each has its own brush. On any bar where Long5 is 0 or 1, exactly one of the two conditions
// is true.
FormulaData filler_track1_Long5 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5); filler_track1_Long5.SetAttrs("Brush#70008000");
FormulaData filler_track2_Long5 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5); filler_track2_Long5.SetAttrs("Brush#70800000");
// Each later row repeats this pattern one level lower, on the next pair of bands. Long10 uses
// band2 and band3 (90 to 80), and the rows continue down to Long50 on band10 and band11 (10 to 0).
FormulaData track1_Long10 = IF(Long10 == 1, band2, band3); track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
FormulaData track2_Long10 = IF(Long10 == 1, band3, band2); track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
FormulaData filler_track1_Long10 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10); filler_track1_Long10.SetAttrs("Brush#70008000");
FormulaData filler_track2_Long10 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10); filler_track2_Long10.SetAttrs("Brush#70800000");
FormulaData track1_Long15 = IF(Long15 == 1, band3, band4); track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
FormulaData track2_Long15 = IF(Long15 == 1, band4, band3); track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
FormulaData filler_track1_Long15 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15); filler_track1_Long15.SetAttrs("Brush#70008000");
FormulaData filler_track2_Long15 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15); filler_track2_Long15.SetAttrs("Brush#70800000");
FormulaData track1_Long20 = IF(Long20 == 1, band4, band5); track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
FormulaData track2_Long20 = IF(Long20 == 1, band5, band4); track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
FormulaData filler_track1_Long20 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20); filler_track1_Long20.SetAttrs("Brush#70008000");
FormulaData filler_track2_Long20 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20); filler_track2_Long20.SetAttrs("Brush#70800000");
FormulaData track1_Long25 = IF(Long25 == 1, band5, band6); track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
FormulaData track2_Long25 = IF(Long25 == 1, band6, band5); track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
FormulaData filler_track1_Long25 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25); filler_track1_Long25.SetAttrs("Brush#70008000");
FormulaData filler_track2_Long25 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25); filler_track2_Long25.SetAttrs("Brush#70800000");
FormulaData track1_Long30 = IF(Long30 == 1, band6, band7); track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
FormulaData track2_Long30 = IF(Long30 == 1, band7, band6); track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
FormulaData filler_track1_Long30 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30); filler_track1_Long30.SetAttrs("Brush#70008000");
FormulaData filler_track2_Long30 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30); filler_track2_Long30.SetAttrs("Brush#70800000");
FormulaData track1_Long35 = IF(Long35 == 1, band7, band8); track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
FormulaData track2_Long35 = IF(Long35 == 1, band8, band7); track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
FormulaData filler_track1_Long35 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35); filler_track1_Long35.SetAttrs("Brush#70008000");
FormulaData filler_track2_Long35 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35); filler_track2_Long35.SetAttrs("Brush#70800000");
FormulaData track1_Long40 = IF(Long40 == 1, band8, band9); track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
FormulaData track2_Long40 = IF(Long40 == 1, band9, band8); track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
FormulaData filler_track1_Long40 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40); filler_track1_Long40.SetAttrs("Brush#70008000");
FormulaData filler_track2_Long40 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40); filler_track2_Long40.SetAttrs("Brush#70800000");
FormulaData track1_Long45 = IF(Long45 == 1, band9, band10); track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
FormulaData track2_Long45 = IF(Long45 == 1, band10, band9); track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
FormulaData filler_track1_Long45 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45); filler_track1_Long45.SetAttrs("Brush#70008000");
FormulaData filler_track2_Long45 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45); filler_track2_Long45.SetAttrs("Brush#70800000");
// Last row: the bottom strip, from 10 down to 0, and the only place band11 is used.
FormulaData track1_Long50 = IF(Long50 == 1, band10, band11); track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
FormulaData track2_Long50 = IF(Long50 == 1, band11, band10); track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
FormulaData filler_track1_Long50 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50); filler_track1_Long50.SetAttrs("Brush#70008000");
FormulaData filler_track2_Long50 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50); filler_track2_Long50.SetAttrs("Brush#70800000");
// All twenty track lines are passed to SETTEXTVISIBLE with false; Total and TotalA are not passed
// to it.
SETTEXTVISIBLE(track1_Long5, false);
SETTEXTVISIBLE(track2_Long5, false);
SETTEXTVISIBLE(track1_Long10, false);
SETTEXTVISIBLE(track2_Long10, false);
SETTEXTVISIBLE(track1_Long15, false);
SETTEXTVISIBLE(track2_Long15, false);
SETTEXTVISIBLE(track1_Long20, false);
SETTEXTVISIBLE(track2_Long20, false);
SETTEXTVISIBLE(track1_Long25, false);
SETTEXTVISIBLE(track2_Long25, false);
SETTEXTVISIBLE(track1_Long30, false);
SETTEXTVISIBLE(track2_Long30, false);
SETTEXTVISIBLE(track1_Long35, false);
SETTEXTVISIBLE(track2_Long35, false);
SETTEXTVISIBLE(track1_Long40, false);
SETTEXTVISIBLE(track2_Long40, false);
SETTEXTVISIBLE(track1_Long45, false);
SETTEXTVISIBLE(track2_Long45, false);
SETTEXTVISIBLE(track1_Long50, false);
SETTEXTVISIBLE(track2_Long50, false);
// The package holds 42 series: Total and TotalA first, then four per row in strip order from top
// to bottom, as track1, track2 and the two fills. A new row must be added here as well as above,
// or it is computed but not returned.
return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_Long5, track2_Long5, filler_track1_Long5, filler_track2_Long5, track1_Long10, track2_Long10, filler_track1_Long10, filler_track2_Long10, track1_Long15, track2_Long15, filler_track1_Long15, filler_track2_Long15, track1_Long20, track2_Long20, filler_track1_Long20, filler_track2_Long20, track1_Long25, track2_Long25, filler_track1_Long25, filler_track2_Long25, track1_Long30, track2_Long30, filler_track1_Long30, filler_track2_Long30, track1_Long35, track2_Long35, filler_track1_Long35, filler_track2_Long35, track1_Long40, track2_Long40, filler_track1_Long40, filler_track2_Long40, track1_Long45, track2_Long45, filler_track1_Long45, filler_track2_Long45, track1_Long50, track2_Long50, filler_track1_Long50, filler_track2_Long50 }, ""); 
}
/// <summary>
/// Fixed text returned as the study's LongName.
/// </summary>
public override string LongName
{
get
{ 
return "Bands";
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
