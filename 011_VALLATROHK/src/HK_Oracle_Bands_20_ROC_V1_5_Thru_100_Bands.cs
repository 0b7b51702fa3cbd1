/*
 * Builds a chart indicator that turns twenty rate-of-change readings of the close into a stack of
 * colored horizontal strips. For each lookback from 5 to 100 bars, in steps of 5, it computes the
 * percent change of the close and reduces it to a 1 or 0 flag for rising-or-flat versus falling.
 * The flags are summed into a count from 0 to 20. Fixed levels 2 units apart give each lookback
 * its own strip, with the longest lookback at the top, and a bottom strip shows whether the count
 * rose or fell from the previous bar. Each strip is drawn as two swapping boundary lines plus two
 * opposite fills, and Run returns all of them together.
 */
namespace VALLATRO.HK;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

/// <summary>
/// Formula class listed under the HK category. It has no inputs or fields, so all of its state
/// lives in the locals of Run and is rebuilt on every call.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_20_ROC_V1_5_Thru_100_Bands : FormulaBase
{
  /// <summary>
  /// Nothing to set up here; Run does all of the work.
  /// </summary>
  public HK_Oracle_Bands_20_ROC_V1_5_Thru_100_Bands() {}
  
  /// <summary>
  /// Computes every series from the provider's bars and returns only the strip boundaries and
  /// fills. These are ordered from the 100-bar row down to the direction row, four series per row.
  /// </summary>
  public override FormulaPackage Run(IDataProvider DP)
  {
    // Stored before any formula is evaluated, because the inherited series such as CLOSE are only
    // read after this point.
    DataProvider = DP;
    #region Formulas
    
	// Percent rate of change over 5 bars: the close minus the close 5 bars back, divided by that
	// older close, times 100. With a close of 105 and 100 five bars earlier, ROC1 is 5. The
	// nineteen lines that follow repeat this with lookbacks of 10, 15 and so on up to 100, so ROCn
	// always uses 5n bars.
	FormulaData ROC1 = ((CLOSE - REF(CLOSE, 5)) / REF(CLOSE, 5)) * 100;
	ROC1.Name = "ROC1";
	FormulaData ROC2 = ((CLOSE - REF(CLOSE, 10)) / REF(CLOSE, 10)) * 100;
	ROC2.Name = "ROC2";
	FormulaData ROC3 = ((CLOSE - REF(CLOSE, 15)) / REF(CLOSE, 15)) * 100;
	ROC3.Name = "ROC3";
	FormulaData ROC4 = ((CLOSE - REF(CLOSE, 20)) / REF(CLOSE, 20)) * 100;
	ROC4.Name = "ROC4";
	FormulaData ROC5 = ((CLOSE - REF(CLOSE, 25)) / REF(CLOSE, 25)) * 100;
	ROC5.Name = "ROC5";
	FormulaData ROC6 = ((CLOSE - REF(CLOSE, 30)) / REF(CLOSE, 30)) * 100;
	ROC6.Name = "ROC6";
	FormulaData ROC7 = ((CLOSE - REF(CLOSE, 35)) / REF(CLOSE, 35)) * 100;
	ROC7.Name = "ROC7";
	FormulaData ROC8 = ((CLOSE - REF(CLOSE, 40)) / REF(CLOSE, 40)) * 100;
	ROC8.Name = "ROC8";
	FormulaData ROC9 = ((CLOSE - REF(CLOSE, 45)) / REF(CLOSE, 45)) * 100;
	ROC9.Name = "ROC9";
	FormulaData ROC10 = ((CLOSE - REF(CLOSE, 50)) / REF(CLOSE, 50)) * 100;
	ROC10.Name = "ROC10";
	FormulaData ROC11 = ((CLOSE - REF(CLOSE, 55)) / REF(CLOSE, 55)) * 100;
	ROC11.Name = "ROC11";
	FormulaData ROC12 = ((CLOSE - REF(CLOSE, 60)) / REF(CLOSE, 60)) * 100;
	ROC12.Name = "ROC12";
	FormulaData ROC13 = ((CLOSE - REF(CLOSE, 65)) / REF(CLOSE, 65)) * 100;
	ROC13.Name = "ROC13";
	FormulaData ROC14 = ((CLOSE - REF(CLOSE, 70)) / REF(CLOSE, 70)) * 100;
	ROC14.Name = "ROC14";
	FormulaData ROC15 = ((CLOSE - REF(CLOSE, 75)) / REF(CLOSE, 75)) * 100;
	ROC15.Name = "ROC15";
	FormulaData ROC16 = ((CLOSE - REF(CLOSE, 80)) / REF(CLOSE, 80)) * 100;
	ROC16.Name = "ROC16";
	FormulaData ROC17 = ((CLOSE - REF(CLOSE, 85)) / REF(CLOSE, 85)) * 100;
	ROC17.Name = "ROC17";
	FormulaData ROC18 = ((CLOSE - REF(CLOSE, 90)) / REF(CLOSE, 90)) * 100;
	ROC18.Name = "ROC18";
	FormulaData ROC19 = ((CLOSE - REF(CLOSE, 95)) / REF(CLOSE, 95)) * 100;
	ROC19.Name = "ROC19";
	FormulaData ROC20 = ((CLOSE - REF(CLOSE, 100)) / REF(CLOSE, 100)) * 100;
	ROC20.Name = "ROC20";
	// Each flag is 1 when its rate of change is zero or positive and 0 when it is negative, so an
	// unchanged close counts as rising. A1 goes with the 5-bar change and A20 with the 100-bar
	// change. The flags only ever hold 0 or 1, and the paired fill conditions further down rely on
	// that.
	FormulaData A1 = IF((ROC1 >= 0), 1, 0);
	A1.Name = "A1";
	FormulaData A2 = IF((ROC2 >= 0), 1, 0);
	A2.Name = "A2";
	FormulaData A3 = IF((ROC3 >= 0), 1, 0);
	A3.Name = "A3";
	FormulaData A4 = IF((ROC4 >= 0), 1, 0);
	A4.Name = "A4";
	FormulaData A5 = IF((ROC5 >= 0), 1, 0);
	A5.Name = "A5";
	FormulaData A6 = IF((ROC6 >= 0), 1, 0);
	A6.Name = "A6";
	FormulaData A7 = IF((ROC7 >= 0), 1, 0);
	A7.Name = "A7";
	FormulaData A8 = IF((ROC8 >= 0), 1, 0);
	A8.Name = "A8";
	FormulaData A9 = IF((ROC9 >= 0), 1, 0);
	A9.Name = "A9";
	FormulaData A10 = IF((ROC10 >= 0), 1, 0);
	A10.Name = "A10";
	FormulaData A11 = IF((ROC11 >= 0), 1, 0);
	A11.Name = "A11";
	FormulaData A12 = IF((ROC12 >= 0), 1, 0);
	A12.Name = "A12";
	FormulaData A13 = IF((ROC13 >= 0), 1, 0);
	A13.Name = "A13";
	FormulaData A14 = IF((ROC14 >= 0), 1, 0);
	A14.Name = "A14";
	FormulaData A15 = IF((ROC15 >= 0), 1, 0);
	A15.Name = "A15";
	FormulaData A16 = IF((ROC16 >= 0), 1, 0);
	A16.Name = "A16";
	FormulaData A17 = IF((ROC17 >= 0), 1, 0);
	A17.Name = "A17";
	FormulaData A18 = IF((ROC18 >= 0), 1, 0);
	A18.Name = "A18";
	FormulaData A19 = IF((ROC19 >= 0), 1, 0);
	A19.Name = "A19";
	FormulaData A20 = IF((ROC20 >= 0), 1, 0);
	A20.Name = "A20";
	// Number of lookbacks whose close is at or above its past close, ranging from 0 to 20; if 13
	// of the 20 flags are 1, Total is 13. It drives the direction row by comparing each bar with
	// the bar before it.
	FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
	Total.Name = "Total";
	Total.SetAttrs("Width3,ColorBlack");
	// Moving average of the count over 5 bars, given its own width and color attributes.
	FormulaData TotalA = MA(Total, 5);
	TotalA.Name = "TotalA";
	TotalA.SetAttrs("Width3,ColorRed");
	// width, lowest and highest fix the vertical layout: a span of 42 units split into 21 steps.
	FormulaData width = 21;
	width.Name = "width";
	FormulaData lowest = 0;
	lowest.Name = "lowest";
	FormulaData highest = 42;
	highest.Name = "highest";
	// Step between levels: (42 - 0) / 21 = 2. Every band level derives from this value, so
	// changing highest, lowest or width rescales all strips at once.
	FormulaData BandWidth = (highest - lowest) / width;
	BandWidth.Name = "BandWidth";
	// Levels step down from highest by BandWidth, so bandN equals 42 - 2N: band1 is 40, band10 is
	// 22, band21 is 0 and band22 is -2. Each pair of adjacent levels bounds one strip, giving 21
	// strips from 40 down to -2. The value 42 itself is never used as a boundary.
	FormulaData band1 = highest - BandWidth;
	band1.Name = "band1";
	FormulaData band2 = band1 - BandWidth;
	band2.Name = "band2";
	FormulaData band3 = band2 - BandWidth;
	band3.Name = "band3";
	FormulaData band4 = band3 - BandWidth;
	band4.Name = "band4";
	FormulaData band5 = band4 - BandWidth;
	band5.Name = "band5";
	FormulaData band6 = band5 - BandWidth;
	band6.Name = "band6";
	FormulaData band7 = band6 - BandWidth;
	band7.Name = "band7";
	FormulaData band8 = band7 - BandWidth;
	band8.Name = "band8";
	FormulaData band9 = band8 - BandWidth;
	band9.Name = "band9";
	FormulaData band10 = band9 - BandWidth;
	band10.Name = "band10";
	FormulaData band11 = band10 - BandWidth;
	band11.Name = "band11";
	FormulaData band12 = band11 - BandWidth;
	band12.Name = "band12";
	FormulaData band13 = band12 - BandWidth;
	band13.Name = "band13";
	FormulaData band14 = band13 - BandWidth;
	band14.Name = "band14";
	FormulaData band15 = band14 - BandWidth;
	band15.Name = "band15";
	FormulaData band16 = band15 - BandWidth;
	band16.Name = "band16";
	FormulaData band17 = band16 - BandWidth;
	band17.Name = "band17";
	FormulaData band18 = band17 - BandWidth;
	band18.Name = "band18";
	FormulaData band19 = band18 - BandWidth;
	band19.Name = "band19";
	FormulaData band20 = band19 - BandWidth;
	band20.Name = "band20";
	FormulaData band21 = band20 - BandWidth;
	band21.Name = "band21";
	FormulaData band22 = band21 - BandWidth;
	band22.Name = "band22";
	// Row for the 100-bar flag, between band1 (40) and band2 (38). When A20 is 1, track1 takes the
	// upper level and track2 the lower; when it is 0 they trade places. Either way the two lines
	// cover the same 2-unit strip, and only their order changes with the flag.
	FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
	track1_AR20.Name = "track1_AR20";
	track1_AR20.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
	track2_AR20.Name = "track2_AR20";
	track2_AR20.SetAttrs("width2,ColorBlack");
	// Two fills share the same boundary pair under opposite conditions. Because A20 is only ever 0
	// or 1, exactly one of them paints the strip on each bar, and the brush shows which way the
	// 100-bar change points.
	FormulaData solid_track_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
	solid_track_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
	// Painted on bars where the 100-bar change is negative, with a brush different from the one
	// used for the rising case.
	FormulaData solid_track_BR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
	solid_track_BR20.SetAttrs("ExtendLR,Brush#FFFF0000");
	// Each following row moves one level down and one lookback shorter: A19 sits between band2 and
	// band3 (38 to 36), A18 between band3 and band4, and so on. In general, Ak always sits between
	// band(21-k) and band(22-k).
	FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
	track1_AR19.Name = "track1_AR19";
	track1_AR19.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
	track2_AR19.Name = "track2_AR19";
	track2_AR19.SetAttrs("width2,ColorBlack");
	FormulaData solid_track_AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
	solid_track_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
	FormulaData solid_track_BR19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
	solid_track_BR19.SetAttrs("ExtendLR,Brush#FFFF0000");
	FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
	track1_AR18.Name = "track1_AR18";
	track1_AR18.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
	track2_AR18.Name = "track2_AR18";
	track2_AR18.SetAttrs("width2,ColorBlack");
	FormulaData solid_track_AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
	solid_track_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
	FormulaData solid_track_BR18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
	solid_track_BR18.SetAttrs("ExtendLR,Brush#FFFF0000");
	FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
	track1_AR17.Name = "track1_AR17";
	track1_AR17.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
	track2_AR17.Name = "track2_AR17";
	track2_AR17.SetAttrs("width2,ColorBlack");
	FormulaData solid_track_AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
	solid_track_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
	FormulaData solid_track_BR17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
	solid_track_BR17.SetAttrs("ExtendLR,Brush#FFFF0000");
	FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
	track1_AR16.Name = "track1_AR16";
	track1_AR16.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
	track2_AR16.Name = "track2_AR16";
	track2_AR16.SetAttrs("width2,ColorBlack");
	FormulaData solid_track_AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
	solid_track_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
	FormulaData solid_track_BR16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
	solid_track_BR16.SetAttrs("ExtendLR,Brush#FFFF0000");
	FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
	track1_AR15.Name = "track1_AR15";
	track1_AR15.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
	track2_AR15.Name = "track2_AR15";
	track2_AR15.SetAttrs("width2,ColorBlack");
	FormulaData solid_track_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
	solid_track_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
	FormulaData solid_track_BR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
	solid_track_BR15.SetAttrs("ExtendLR,Brush#FFFF0000");
	FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
	track1_AR14.Name = "track1_AR14";
	track1_AR14.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
	track2_AR14.Name = "track2_AR14";
	track2_AR14.SetAttrs("width2,ColorBlack");
	FormulaData solid_track_AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
	solid_track_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
	FormulaData solid_track_BR14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
	solid_track_BR14.SetAttrs("ExtendLR,Brush#FFFF0000");
	FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
	track1_AR13.Name = "track1_AR13";
	track1_AR13.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
	track2_AR13.Name = "track2_AR13";
	track2_AR13.SetAttrs("width2,ColorBlack");
	FormulaData solid_track_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
	solid_track_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
	FormulaData solid_track_BR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
	solid_track_BR13.SetAttrs("ExtendLR,Brush#FFFF0000");
	FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
	track1_AR12.Name = "track1_AR12";
	track1_AR12.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
	track2_AR12.Name = "track2_AR12";
	track2_AR12.SetAttrs("width2,ColorBlack");
	FormulaData solid_track_AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
	solid_track_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
	FormulaData solid_track_BR12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
	solid_track_BR12.SetAttrs("ExtendLR,Brush#FFFF0000");
	FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
	track1_AR11.Name = "track1_AR11";
	track1_AR11.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
	track2_AR11.Name = "track2_AR11";
	track2_AR11.SetAttrs("width2,ColorBlack");
	FormulaData solid_track_AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
	solid_track_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
	FormulaData solid_track_BR11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
	solid_track_BR11.SetAttrs("ExtendLR,Brush#FFFF0000");
	FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
	track1_AR10.Name = "track1_AR10";
	track1_AR10.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
	track2_AR10.Name = "track2_AR10";
	track2_AR10.SetAttrs("width2,ColorBlack");
	FormulaData solid_track_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
	// From the 50-bar row down, the rising and falling fills switch to a second pair of brushes.
	// This sets lookbacks of 5 to 50 bars visually apart from lookbacks of 55 to 100 bars.
	solid_track_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
	FormulaData solid_track_BR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
	solid_track_BR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
	FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
	track1_AR9.Name = "track1_AR9";
	track1_AR9.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
	track2_AR9.Name = "track2_AR9";
	track2_AR9.SetAttrs("width2,ColorBlack");
	FormulaData solid_track_AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
	solid_track_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
	FormulaData solid_track_BR9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
	solid_track_BR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
	FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
	track1_AR8.Name = "track1_AR8";
	track1_AR8.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
	track2_AR8.Name = "track2_AR8";
	track2_AR8.SetAttrs("width2,ColorBlack");
	FormulaData solid_track_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
	solid_track_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
	FormulaData solid_track_BR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
	solid_track_BR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
	FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
	track1_AR7.Name = "track1_AR7";
	track1_AR7.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
	track2_AR7.Name = "track2_AR7";
	track2_AR7.SetAttrs("width2,ColorBlack");
	FormulaData solid_track_AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
	solid_track_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
	FormulaData solid_track_BR7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
	solid_track_BR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
	FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
	track1_AR6.Name = "track1_AR6";
	track1_AR6.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
	track2_AR6.Name = "track2_AR6";
	track2_AR6.SetAttrs("width2,ColorBlack");
	FormulaData solid_track_AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
	solid_track_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
	FormulaData solid_track_BR6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
	solid_track_BR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
	FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
	track1_AR5.Name = "track1_AR5";
	track1_AR5.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
	track2_AR5.Name = "track2_AR5";
	track2_AR5.SetAttrs("width2,ColorBlack");
	FormulaData solid_track_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
	solid_track_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
	FormulaData solid_track_BR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
	solid_track_BR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
	FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
	track1_AR4.Name = "track1_AR4";
	track1_AR4.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
	track2_AR4.Name = "track2_AR4";
	track2_AR4.SetAttrs("width2,ColorBlack");
	FormulaData solid_track_AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
	solid_track_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
	FormulaData solid_track_BR4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
	solid_track_BR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
	FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
	track1_AR3.Name = "track1_AR3";
	track1_AR3.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
	track2_AR3.Name = "track2_AR3";
	track2_AR3.SetAttrs("width2,ColorBlack");
	FormulaData solid_track_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
	solid_track_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
	FormulaData solid_track_BR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
	solid_track_BR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
	FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
	track1_AR2.Name = "track1_AR2";
	track1_AR2.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
	track2_AR2.Name = "track2_AR2";
	track2_AR2.SetAttrs("width2,ColorBlack");
	FormulaData solid_track_AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
	solid_track_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
	FormulaData solid_track_BR2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
	solid_track_BR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
	// Lowest lookback row, for the 5-bar flag, between band20 (2) and band21 (0).
	FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
	track1_AR1.Name = "track1_AR1";
	track1_AR1.SetAttrs("width2,ColorBlack");
	FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
	track2_AR1.Name = "track2_AR1";
	track2_AR1.SetAttrs("width2,ColorBlack");
	FormulaData solid_track_AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
	solid_track_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
	FormulaData solid_track_BR1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
	solid_track_BR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
	// Direction row between band21 (0) and band22 (-2), driven by the count rather than by a
	// single flag. The first branch applies when Total is at or above its value one bar earlier: a
	// count going from 12 to 12, or from 12 to 14, selects it, while 12 to 11 selects the other.
	FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
	track1_AR0.Name = "track1_AR0";
	track1_AR0.SetAttrs("width2,ColorBlack");
	// Mirror of track1_AR0, so the pair again spans 0 to -2 in either order.
	FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
	track2_AR0.Name = "track2_AR0";
	track2_AR0.SetAttrs("width2,ColorBlack");
	// The fills use Total >= previous and Total < previous, which are opposite whenever both
	// values exist. They use a third pair of brushes so this row reads apart from the lookback
	// rows above it.
	FormulaData solid_track_AR0 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
	solid_track_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
	FormulaData solid_track_BR0 = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
	solid_track_BR0.SetAttrs("ExtendLR,Brush#FF800000");
	// Turns off text display for every boundary line: 42 calls, covering the two lines in each of
	// the 21 rows. The fills are left untouched.
	SETTEXTVISIBLE(track1_AR1, false);
	SETTEXTVISIBLE(track2_AR1, false);
	SETTEXTVISIBLE(track1_AR2, false);
	SETTEXTVISIBLE(track2_AR2, false);
	SETTEXTVISIBLE(track1_AR3, false);
	SETTEXTVISIBLE(track2_AR3, false);
	SETTEXTVISIBLE(track1_AR4, false);
	SETTEXTVISIBLE(track2_AR4, false);
	SETTEXTVISIBLE(track1_AR5, false);
	SETTEXTVISIBLE(track2_AR5, false);
	SETTEXTVISIBLE(track1_AR6, false);
	SETTEXTVISIBLE(track2_AR6, false);
	SETTEXTVISIBLE(track1_AR7, false);
	SETTEXTVISIBLE(track2_AR7, false);
	SETTEXTVISIBLE(track1_AR8, false);
	SETTEXTVISIBLE(track2_AR8, false);
	SETTEXTVISIBLE(track1_AR9, false);
	SETTEXTVISIBLE(track2_AR9, false);
	SETTEXTVISIBLE(track1_AR10, false);
	SETTEXTVISIBLE(track2_AR10, false);
	SETTEXTVISIBLE(track1_AR11, false);
	SETTEXTVISIBLE(track2_AR11, false);
	SETTEXTVISIBLE(track1_AR12, false);
	SETTEXTVISIBLE(track2_AR12, false);
	SETTEXTVISIBLE(track1_AR13, false);
	SETTEXTVISIBLE(track2_AR13, false);
	SETTEXTVISIBLE(track1_AR14, false);
	SETTEXTVISIBLE(track2_AR14, false);
	SETTEXTVISIBLE(track1_AR15, false);
	SETTEXTVISIBLE(track2_AR15, false);
	SETTEXTVISIBLE(track1_AR16, false);
	SETTEXTVISIBLE(track2_AR16, false);
	SETTEXTVISIBLE(track1_AR17, false);
	SETTEXTVISIBLE(track2_AR17, false);
	SETTEXTVISIBLE(track1_AR18, false);
	SETTEXTVISIBLE(track2_AR18, false);
	SETTEXTVISIBLE(track1_AR19, false);
	SETTEXTVISIBLE(track2_AR19, false);
	SETTEXTVISIBLE(track1_AR20, false);
	SETTEXTVISIBLE(track2_AR20, false);
	SETTEXTVISIBLE(track1_AR0, false);
	SETTEXTVISIBLE(track2_AR0, false);
    #endregion Formulas
    // Returns 84 series, four per row, from the 100-bar row down to the direction row; each row
    // lists track1, track2, then the rising fill and the falling fill. The rate-of-change values,
    // flags, Total, its average and the band levels are computed along the way but are not part of
    // this list.
    return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, solid_track_AR20, solid_track_BR20, track1_AR19, track2_AR19, solid_track_AR19, solid_track_BR19, track1_AR18, track2_AR18, solid_track_AR18, solid_track_BR18, track1_AR17, track2_AR17, solid_track_AR17, solid_track_BR17, track1_AR16, track2_AR16, solid_track_AR16, solid_track_BR16, track1_AR15, track2_AR15, solid_track_AR15, solid_track_BR15, track1_AR14, track2_AR14, solid_track_AR14, solid_track_BR14, track1_AR13, track2_AR13, solid_track_AR13, solid_track_BR13, track1_AR12, track2_AR12, solid_track_AR12, solid_track_BR12, track1_AR11, track2_AR11, solid_track_AR11, solid_track_BR11, track1_AR10, track2_AR10, solid_track_AR10, solid_track_BR10, track1_AR9, track2_AR9, solid_track_AR9, solid_track_BR9, track1_AR8, track2_AR8, solid_track_AR8, solid_track_BR8, track1_AR7, track2_AR7, solid_track_AR7, solid_track_BR7, track1_AR6, track2_AR6, solid_track_AR6, solid_track_BR6, track1_AR5, track2_AR5, solid_track_AR5, solid_track_BR5, track1_AR4, track2_AR4, solid_track_AR4, solid_track_BR4, track1_AR3, track2_AR3, solid_track_AR3, solid_track_BR3, track1_AR2, track2_AR2, solid_track_AR2, solid_track_BR2, track1_AR1, track2_AR1, solid_track_AR1, solid_track_BR1, track1_AR0, track2_AR0, solid_track_AR0, solid_track_BR0 }, "");
  } // of Run

  /// <summary>
  /// Display name for this formula.
  /// </summary>
  public override string LongName => "Bands";

  /// <summary>
  /// Left empty, so no description text is supplied.
  /// </summary>
  public override string Description => "";

}
