/*
 * Builds a chart study of 21 stacked horizontal strips from the provider's H, L, V and C series.
 * Run first reduces twenty look-back periods (4, 8, … 80) to 0/1 flags A1–A20 and sums them into
 * Total. It then lays out evenly spaced band levels stepping down from 42 to -2. Each flag gets a
 * strip between two neighbouring bands, drawn as two tracks whose order swaps with the flag and
 * shaded by one of two FILLRGN series. A last strip follows whether Total is at or above
 * REF(Total, 1), and everything is handed back in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
/// <summary>
/// This attribute places the study under the "LANDERA" category.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_20_Prirenor_Reaction_Index_4_Thru_80_Bands : FormulaBase {
/// <summary>
/// Run builds the flags, Total, band levels, tracks and fills in dependency order, and returns only
/// the strip series.
/// </summary>
public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
// Assigned first so the provider is in place before any expression below is built from H, L, V and
// C.
DataProvider = DP;
// A1 is 1 when a product of three factors is at least zero, else 0. The factors are (H - L) /
// EMA(H - L, 4), divided by V / EMA(V, 4), times C - REF(C, 4). The two ratio factors only scale
// the product, so when both are positive its sign is that of the close difference. For example, C
// = 101 against REF(C, 4) = 100 gives a positive product and A1 = 1. An equal close gives exactly
// 0, which the >= test also maps to 1.
var A1 = IF(((H - L) / EMA((H - L), (4d)) / ((V) / EMA((V), (4d))) * ((C) - (REF((C), (4d)))) >= ((0d))), (1d), (0d));
A1.Name = "A1";
// A2 through A20 repeat the same test with the period raised by 4 each time, so An uses period 4n:
// A2 uses 8, A10 uses 40, A20 uses 80. Every flag holds only 0 or 1, and the later == 1 and == 0
// checks depend on that.
var A2 = IF(((H - L) / EMA((H - L), (8d)) / ((V) / EMA((V), (8d))) * ((C) - (REF((C), (8d)))) >= ((0d))), (1d), (0d));
A2.Name = "A2";
var A3 = IF(((H - L) / EMA((H - L), (12d)) / ((V) / EMA((V), (12d))) * ((C) - (REF((C), (12d)))) >= ((0d))), (1d), (0d));
A3.Name = "A3";
var A4 = IF(((H - L) / EMA((H - L), (16d)) / ((V) / EMA((V), (16d))) * ((C) - (REF((C), (16d)))) >= ((0d))), (1d), (0d));
A4.Name = "A4";
var A5 = IF(((H - L) / EMA((H - L), (20d)) / ((V) / EMA((V), (20d))) * ((C) - (REF((C), (20d)))) >= ((0d))), (1d), (0d));
A5.Name = "A5";
var A6 = IF(((H - L) / EMA((H - L), (24d)) / ((V) / EMA((V), (24d))) * ((C) - (REF((C), (24d)))) >= ((0d))), (1d), (0d));
A6.Name = "A6";
var A7 = IF(((H - L) / EMA((H - L), (28d)) / ((V) / EMA((V), (28d))) * ((C) - (REF((C), (28d)))) >= ((0d))), (1d), (0d));
A7.Name = "A7";
var A8 = IF(((H - L) / EMA((H - L), (32d)) / ((V) / EMA((V), (32d))) * ((C) - (REF((C), (32d)))) >= ((0d))), (1d), (0d));
A8.Name = "A8";
var A9 = IF(((H - L) / EMA((H - L), (36d)) / ((V) / EMA((V), (36d))) * ((C) - (REF((C), (36d)))) >= ((0d))), (1d), (0d));
A9.Name = "A9";
var A10 = IF(((H - L) / EMA((H - L), (40d)) / ((V) / EMA((V), (40d))) * ((C) - (REF((C), (40d)))) >= ((0d))), (1d), (0d));
A10.Name = "A10";
var A11 = IF(((H - L) / EMA((H - L), (44d)) / ((V) / EMA((V), (44d))) * ((C) - (REF((C), (44d)))) >= ((0d))), (1d), (0d));
A11.Name = "A11";
var A12 = IF(((H - L) / EMA((H - L), (48d)) / ((V) / EMA((V), (48d))) * ((C) - (REF((C), (48d)))) >= ((0d))), (1d), (0d));
A12.Name = "A12";
var A13 = IF(((H - L) / EMA((H - L), (52d)) / ((V) / EMA((V), (52d))) * ((C) - (REF((C), (52d)))) >= ((0d))), (1d), (0d));
A13.Name = "A13";
var A14 = IF(((H - L) / EMA((H - L), (56d)) / ((V) / EMA((V), (56d))) * ((C) - (REF((C), (56d)))) >= ((0d))), (1d), (0d));
A14.Name = "A14";
var A15 = IF(((H - L) / EMA((H - L), (60d)) / ((V) / EMA((V), (60d))) * ((C) - (REF((C), (60d)))) >= ((0d))), (1d), (0d));
A15.Name = "A15";
var A16 = IF(((H - L) / EMA((H - L), (64d)) / ((V) / EMA((V), (64d))) * ((C) - (REF((C), (64d)))) >= ((0d))), (1d), (0d));
A16.Name = "A16";
var A17 = IF(((H - L) / EMA((H - L), (68d)) / ((V) / EMA((V), (68d))) * ((C) - (REF((C), (68d)))) >= ((0d))), (1d), (0d));
A17.Name = "A17";
var A18 = IF(((H - L) / EMA((H - L), (72d)) / ((V) / EMA((V), (72d))) * ((C) - (REF((C), (72d)))) >= ((0d))), (1d), (0d));
A18.Name = "A18";
var A19 = IF(((H - L) / EMA((H - L), (76d)) / ((V) / EMA((V), (76d))) * ((C) - (REF((C), (76d)))) >= ((0d))), (1d), (0d));
A19.Name = "A19";
var A20 = IF(((H - L) / EMA((H - L), (80d)) / ((V) / EMA((V), (80d))) * ((C) - (REF((C), (80d)))) >= ((0d))), (1d), (0d));
A20.Name = "A20";
// Total counts how many of the twenty flags are 1 on each bar, so it ranges from 0 (every product
// below zero) to 20 (every product at or above zero).
var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
Total.Name = "Total";
Total.SetAttrs("Width3,ColorBlack");
var TotalA = MA(Total, (5d));
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width3,ColorRed");
// width, lowest and highest fix the band grid as constants. Changing any of them moves every
// strip, since all band levels derive from these three.
FormulaData width = (21d);
width.Name = "width";
FormulaData lowest = (0d);
lowest.Name = "lowest";
FormulaData highest = (42d);
highest.Name = "highest";
// BandWidth = (42 - 0) / 21 = 2, which is the height of each strip.
var BandWidth = ((highest - lowest) / (width));
BandWidth.Name = "BandWidth";
// Each band sits one BandWidth below the previous one, so bandk = 42 - 2k: band1 = 40, band2 = 38,
// band10 = 22, band20 = 2, band21 = 0. The chain has to be built in this order because each level
// is computed from the one before.
var band1 = ((highest) - ((BandWidth)));
band1.Name = "band1";
var band2 = ((band1) - ((BandWidth)));
band2.Name = "band2";
var band3 = ((band2) - ((BandWidth)));
band3.Name = "band3";
var band4 = ((band3) - ((BandWidth)));
band4.Name = "band4";
var band5 = ((band4) - ((BandWidth)));
band5.Name = "band5";
var band6 = ((band5) - ((BandWidth)));
band6.Name = "band6";
var band7 = ((band6) - ((BandWidth)));
band7.Name = "band7";
var band8 = ((band7) - ((BandWidth)));
band8.Name = "band8";
var band9 = ((band8) - ((BandWidth)));
band9.Name = "band9";
var band10 = ((band9) - ((BandWidth)));
band10.Name = "band10";
var band11 = ((band10) - ((BandWidth)));
band11.Name = "band11";
var band12 = ((band11) - ((BandWidth)));
band12.Name = "band12";
var band13 = ((band12) - ((BandWidth)));
band13.Name = "band13";
var band14 = ((band13) - ((BandWidth)));
band14.Name = "band14";
var band15 = ((band14) - ((BandWidth)));
band15.Name = "band15";
var band16 = ((band15) - ((BandWidth)));
band16.Name = "band16";
var band17 = ((band16) - ((BandWidth)));
band17.Name = "band17";
var band18 = ((band17) - ((BandWidth)));
band18.Name = "band18";
var band19 = ((band18) - ((BandWidth)));
band19.Name = "band19";
var band20 = ((band19) - ((BandWidth)));
band20.Name = "band20";
var band21 = ((band20) - ((BandWidth)));
band21.Name = "band21";
// band22 = -2 lies below lowest. It gives the bottom strip, used for Total, a lower edge without
// shifting the flag strips.
var band22 = ((band21) - ((BandWidth)));
band22.Name = "band22";
// The top strip, for A20, spans band1 = 40 to band2 = 38. When A20 is 1, track1 takes the upper
// level and track2 the lower; when it is 0 they swap. Either way the two tracks sit at the same
// two heights, so only which track is on top changes.
var track1_AR20 = IF((A20 == ((1d))), band1, band2);
track1_AR20.Name = "track1_AR20";
track1_AR20.SetAttrs("width2,ColorBlack");
var track2_AR20 = IF((A20 == ((1d))), band2, band1);
track2_AR20.Name = "track2_AR20";
track2_AR20.SetAttrs("width2,ColorBlack");
// fill1 shades between the tracks on bars where A20 is 1, and fill2 on bars where it is 0. Since
// A20 is only ever 0 or 1, exactly one of the two fills applies on any bar. Both fills need both
// tracks built first.
var fill1_AR20 = FILLRGN((A20 == ((1d))), track1_AR20, track2_AR20);
fill1_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
var fill2_AR20 = FILLRGN((A20 == ((0d))), track1_AR20, track2_AR20);
fill2_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");
// Each lower flag repeats the A20 pattern one band further down. A19 uses band2 and band3, A18
// band3 and band4, and so on, so An occupies the strip whose upper edge is band(21 - n).
var track1_AR19 = IF((A19 == ((1d))), band2, band3);
track1_AR19.Name = "track1_AR19";
track1_AR19.SetAttrs("width2,ColorBlack");
var track2_AR19 = IF((A19 == ((1d))), band3, band2);
track2_AR19.Name = "track2_AR19";
track2_AR19.SetAttrs("width2,ColorBlack");
var fill1_AR19 = FILLRGN((A19 == ((1d))), track1_AR19, track2_AR19);
fill1_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
var fill2_AR19 = FILLRGN((A19 == ((0d))), track1_AR19, track2_AR19);
fill2_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");
var track1_AR18 = IF((A18 == ((1d))), band3, band4);
track1_AR18.Name = "track1_AR18";
track1_AR18.SetAttrs("width2,ColorBlack");
var track2_AR18 = IF((A18 == ((1d))), band4, band3);
track2_AR18.Name = "track2_AR18";
track2_AR18.SetAttrs("width2,ColorBlack");
var fill1_AR18 = FILLRGN((A18 == ((1d))), track1_AR18, track2_AR18);
fill1_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
var fill2_AR18 = FILLRGN((A18 == ((0d))), track1_AR18, track2_AR18);
fill2_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");
var track1_AR17 = IF((A17 == ((1d))), band4, band5);
track1_AR17.Name = "track1_AR17";
track1_AR17.SetAttrs("width2,ColorBlack");
var track2_AR17 = IF((A17 == ((1d))), band5, band4);
track2_AR17.Name = "track2_AR17";
track2_AR17.SetAttrs("width2,ColorBlack");
var fill1_AR17 = FILLRGN((A17 == ((1d))), track1_AR17, track2_AR17);
fill1_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
var fill2_AR17 = FILLRGN((A17 == ((0d))), track1_AR17, track2_AR17);
fill2_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");
var track1_AR16 = IF((A16 == ((1d))), band5, band6);
track1_AR16.Name = "track1_AR16";
track1_AR16.SetAttrs("width2,ColorBlack");
var track2_AR16 = IF((A16 == ((1d))), band6, band5);
track2_AR16.Name = "track2_AR16";
track2_AR16.SetAttrs("width2,ColorBlack");
var fill1_AR16 = FILLRGN((A16 == ((1d))), track1_AR16, track2_AR16);
fill1_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
var fill2_AR16 = FILLRGN((A16 == ((0d))), track1_AR16, track2_AR16);
fill2_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");
var track1_AR15 = IF((A15 == ((1d))), band6, band7);
track1_AR15.Name = "track1_AR15";
track1_AR15.SetAttrs("width2,ColorBlack");
var track2_AR15 = IF((A15 == ((1d))), band7, band6);
track2_AR15.Name = "track2_AR15";
track2_AR15.SetAttrs("width2,ColorBlack");
var fill1_AR15 = FILLRGN((A15 == ((1d))), track1_AR15, track2_AR15);
fill1_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
var fill2_AR15 = FILLRGN((A15 == ((0d))), track1_AR15, track2_AR15);
fill2_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");
var track1_AR14 = IF((A14 == ((1d))), band7, band8);
track1_AR14.Name = "track1_AR14";
track1_AR14.SetAttrs("width2,ColorBlack");
var track2_AR14 = IF((A14 == ((1d))), band8, band7);
track2_AR14.Name = "track2_AR14";
track2_AR14.SetAttrs("width2,ColorBlack");
var fill1_AR14 = FILLRGN((A14 == ((1d))), track1_AR14, track2_AR14);
fill1_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
var fill2_AR14 = FILLRGN((A14 == ((0d))), track1_AR14, track2_AR14);
fill2_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");
var track1_AR13 = IF((A13 == ((1d))), band8, band9);
track1_AR13.Name = "track1_AR13";
track1_AR13.SetAttrs("width2,ColorBlack");
var track2_AR13 = IF((A13 == ((1d))), band9, band8);
track2_AR13.Name = "track2_AR13";
track2_AR13.SetAttrs("width2,ColorBlack");
var fill1_AR13 = FILLRGN((A13 == ((1d))), track1_AR13, track2_AR13);
fill1_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
var fill2_AR13 = FILLRGN((A13 == ((0d))), track1_AR13, track2_AR13);
fill2_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");
var track1_AR12 = IF((A12 == ((1d))), band9, band10);
track1_AR12.Name = "track1_AR12";
track1_AR12.SetAttrs("width2,ColorBlack");
var track2_AR12 = IF((A12 == ((1d))), band10, band9);
track2_AR12.Name = "track2_AR12";
track2_AR12.SetAttrs("width2,ColorBlack");
var fill1_AR12 = FILLRGN((A12 == ((1d))), track1_AR12, track2_AR12);
fill1_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
var fill2_AR12 = FILLRGN((A12 == ((0d))), track1_AR12, track2_AR12);
fill2_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");
var track1_AR11 = IF((A11 == ((1d))), band10, band11);
track1_AR11.Name = "track1_AR11";
track1_AR11.SetAttrs("width2,ColorBlack");
var track2_AR11 = IF((A11 == ((1d))), band11, band10);
track2_AR11.Name = "track2_AR11";
track2_AR11.SetAttrs("width2,ColorBlack");
var fill1_AR11 = FILLRGN((A11 == ((1d))), track1_AR11, track2_AR11);
fill1_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
var fill2_AR11 = FILLRGN((A11 == ((0d))), track1_AR11, track2_AR11);
fill2_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");
var track1_AR10 = IF((A10 == ((1d))), band11, band12);
track1_AR10.Name = "track1_AR10";
track1_AR10.SetAttrs("width2,ColorBlack");
var track2_AR10 = IF((A10 == ((1d))), band12, band11);
track2_AR10.Name = "track2_AR10";
track2_AR10.SetAttrs("width2,ColorBlack");
var fill1_AR10 = FILLRGN((A10 == ((1d))), track1_AR10, track2_AR10);
// From A10 down to A1 the fills use a different pair of brush strings than A11 to A20. This splits
// the flags visually into the longer-period half (44–80) and the shorter-period half (4–40).
fill1_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
var fill2_AR10 = FILLRGN((A10 == ((0d))), track1_AR10, track2_AR10);
fill2_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
var track1_AR9 = IF((A9 == ((1d))), band12, band13);
track1_AR9.Name = "track1_AR9";
track1_AR9.SetAttrs("width2,ColorBlack");
var track2_AR9 = IF((A9 == ((1d))), band13, band12);
track2_AR9.Name = "track2_AR9";
track2_AR9.SetAttrs("width2,ColorBlack");
var fill1_AR9 = FILLRGN((A9 == ((1d))), track1_AR9, track2_AR9);
fill1_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
var fill2_AR9 = FILLRGN((A9 == ((0d))), track1_AR9, track2_AR9);
fill2_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
var track1_AR8 = IF((A8 == ((1d))), band13, band14);
track1_AR8.Name = "track1_AR8";
track1_AR8.SetAttrs("width2,ColorBlack");
var track2_AR8 = IF((A8 == ((1d))), band14, band13);
track2_AR8.Name = "track2_AR8";
track2_AR8.SetAttrs("width2,ColorBlack");
var fill1_AR8 = FILLRGN((A8 == ((1d))), track1_AR8, track2_AR8);
fill1_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
var fill2_AR8 = FILLRGN((A8 == ((0d))), track1_AR8, track2_AR8);
fill2_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
var track1_AR7 = IF((A7 == ((1d))), band14, band15);
track1_AR7.Name = "track1_AR7";
track1_AR7.SetAttrs("width2,ColorBlack");
var track2_AR7 = IF((A7 == ((1d))), band15, band14);
track2_AR7.Name = "track2_AR7";
track2_AR7.SetAttrs("width2,ColorBlack");
var fill1_AR7 = FILLRGN((A7 == ((1d))), track1_AR7, track2_AR7);
fill1_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
var fill2_AR7 = FILLRGN((A7 == ((0d))), track1_AR7, track2_AR7);
fill2_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
var track1_AR6 = IF((A6 == ((1d))), band15, band16);
track1_AR6.Name = "track1_AR6";
track1_AR6.SetAttrs("width2,ColorBlack");
var track2_AR6 = IF((A6 == ((1d))), band16, band15);
track2_AR6.Name = "track2_AR6";
track2_AR6.SetAttrs("width2,ColorBlack");
var fill1_AR6 = FILLRGN((A6 == ((1d))), track1_AR6, track2_AR6);
fill1_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
var fill2_AR6 = FILLRGN((A6 == ((0d))), track1_AR6, track2_AR6);
fill2_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
var track1_AR5 = IF((A5 == ((1d))), band16, band17);
track1_AR5.Name = "track1_AR5";
track1_AR5.SetAttrs("width2,ColorBlack");
var track2_AR5 = IF((A5 == ((1d))), band17, band16);
track2_AR5.Name = "track2_AR5";
track2_AR5.SetAttrs("width2,ColorBlack");
var fill1_AR5 = FILLRGN((A5 == ((1d))), track1_AR5, track2_AR5);
fill1_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
var fill2_AR5 = FILLRGN((A5 == ((0d))), track1_AR5, track2_AR5);
fill2_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
var track1_AR4 = IF((A4 == ((1d))), band17, band18);
track1_AR4.Name = "track1_AR4";
track1_AR4.SetAttrs("width2,ColorBlack");
var track2_AR4 = IF((A4 == ((1d))), band18, band17);
track2_AR4.Name = "track2_AR4";
track2_AR4.SetAttrs("width2,ColorBlack");
var fill1_AR4 = FILLRGN((A4 == ((1d))), track1_AR4, track2_AR4);
fill1_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
var fill2_AR4 = FILLRGN((A4 == ((0d))), track1_AR4, track2_AR4);
fill2_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
var track1_AR3 = IF((A3 == ((1d))), band18, band19);
track1_AR3.Name = "track1_AR3";
track1_AR3.SetAttrs("width2,ColorBlack");
var track2_AR3 = IF((A3 == ((1d))), band19, band18);
track2_AR3.Name = "track2_AR3";
track2_AR3.SetAttrs("width2,ColorBlack");
var fill1_AR3 = FILLRGN((A3 == ((1d))), track1_AR3, track2_AR3);
fill1_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
var fill2_AR3 = FILLRGN((A3 == ((0d))), track1_AR3, track2_AR3);
fill2_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
var track1_AR2 = IF((A2 == ((1d))), band19, band20);
track1_AR2.Name = "track1_AR2";
track1_AR2.SetAttrs("width2,ColorBlack");
var track2_AR2 = IF((A2 == ((1d))), band20, band19);
track2_AR2.Name = "track2_AR2";
track2_AR2.SetAttrs("width2,ColorBlack");
var fill1_AR2 = FILLRGN((A2 == ((1d))), track1_AR2, track2_AR2);
fill1_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
var fill2_AR2 = FILLRGN((A2 == ((0d))), track1_AR2, track2_AR2);
fill2_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
// A1, the period-4 flag, ends the flag strips with its strip from band20 = 2 down to band21 = 0,
// exactly at lowest.
var track1_AR1 = IF((A1 == ((1d))), band20, band21);
track1_AR1.Name = "track1_AR1";
track1_AR1.SetAttrs("width2,ColorBlack");
var track2_AR1 = IF((A1 == ((1d))), band21, band20);
track2_AR1.Name = "track2_AR1";
track2_AR1.SetAttrs("width2,ColorBlack");
var fill1_AR1 = FILLRGN((A1 == ((1d))), track1_AR1, track2_AR1);
fill1_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
var fill2_AR1 = FILLRGN((A1 == ((0d))), track1_AR1, track2_AR1);
fill2_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
// The bottom strip, between band21 = 0 and band22 = -2, follows Total rather than a single flag.
// Its tracks take the upper/lower order when Total >= REF(Total, 1), for example 15 against 12 or
// 12 against 12. They swap when Total is smaller, for example 9 against 12.
var track1_AR0 = IF((Total >= REF(Total, (1d))), band21, band22);
track1_AR0.Name = "track1_AR0";
track1_AR0.SetAttrs("width2,ColorBlack");
var track2_AR0 = IF((Total >= REF(Total, (1d))), band22, band21);
track2_AR0.Name = "track2_AR0";
track2_AR0.SetAttrs("width2,ColorBlack");
var fill1_AR0 = FILLRGN((Total >= REF(Total, (1d))), track1_AR0, track2_AR0);
fill1_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
// fill2 uses the strict < test, the exact complement of the >= test above. Ties such as 12 against
// 12 therefore fall to fill1, and the two fills never both apply.
var fill2_AR0 = FILLRGN((Total < REF(Total, (1d))), track1_AR0, track2_AR0);
fill2_AR0.SetAttrs("ExtendLR,Brush#FF800000");
// Text display is switched off for all 42 track series, both tracks of each of the 21 strips. The
// fill series are not passed here.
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
// The package lists the strips from top to bottom, A20 first and the Total strip last, each as
// track1, track2, fill1, fill2, for 84 series in all. The flags and Total themselves are not in
// it; they reach the chart only through the strips.
return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, fill1_AR20, fill2_AR20, track1_AR19, track2_AR19, fill1_AR19, fill2_AR19, track1_AR18, track2_AR18, fill1_AR18, fill2_AR18, track1_AR17, track2_AR17, fill1_AR17, fill2_AR17, track1_AR16, track2_AR16, fill1_AR16, fill2_AR16, track1_AR15, track2_AR15, fill1_AR15, fill2_AR15, track1_AR14, track2_AR14, fill1_AR14, fill2_AR14, track1_AR13, track2_AR13, fill1_AR13, fill2_AR13, track1_AR12, track2_AR12, fill1_AR12, fill2_AR12, track1_AR11, track2_AR11, fill1_AR11, fill2_AR11, track1_AR10, track2_AR10, fill1_AR10, fill2_AR10, track1_AR9, track2_AR9, fill1_AR9, fill2_AR9, track1_AR8, track2_AR8, fill1_AR8, fill2_AR8, track1_AR7, track2_AR7, fill1_AR7, fill2_AR7, track1_AR6, track2_AR6, fill1_AR6, fill2_AR6, track1_AR5, track2_AR5, fill1_AR5, fill2_AR5, track1_AR4, track2_AR4, fill1_AR4, fill2_AR4, track1_AR3, track2_AR3, fill1_AR3, fill2_AR3, track1_AR2, track2_AR2, fill1_AR2, fill2_AR2, track1_AR1, track2_AR1, fill1_AR1, fill2_AR1, track1_AR0, track2_AR0, fill1_AR0, fill2_AR0 }, "");
}
/// <summary>
/// Supplies the display name "Bands" for the study.
/// </summary>
public override string LongName { get { return "Bands"; } }
public override string Description { get { return @""; } }
}}
