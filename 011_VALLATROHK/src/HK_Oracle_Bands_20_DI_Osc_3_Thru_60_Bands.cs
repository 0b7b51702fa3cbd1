/*
 * Builds a chart study of 21 stacked horizontal stripes that show, bar by bar, which of twenty
 * directional oscillators are at or above zero. Each oscillator is the PDI series minus the MDI
 * series, both taken over high, low and close, with periods from 3 to 60 in steps of 3. Each
 * oscillator is reduced to a 0/1 flag, and the flags are summed into a count from 0 to 20. Fixed
 * levels from 40 down to -2, two units apart, give every flag its own two-unit stripe, with the
 * longest period at the top and the shortest just above zero. A twenty-first stripe below zero
 * shows whether the count rose or held against the previous bar.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
/// <summary>
/// Formula listed under the HK category. All of its work is done in Run; the two properties only
/// supply a display name and an empty description.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_20_DI_Osc_3_Thru_60_Bands : FormulaBase
{
public HK_Oracle_Bands_20_DI_Osc_3_Thru_60_Bands()
{

}

/// <summary>
/// Builds every series in one pass, in dependency order: oscillators, then flags, then the count,
/// then band levels, then for each stripe two track lines and two fills. Only the tracks and fills
/// are returned. The oscillators, flags and count are intermediate series and are not in the
/// package.
/// </summary>
public override FormulaPackage Run(IDataProvider DP)
{
// Set before any series is built, so the HIGH, LOW and CLOSE read in the following statements come
// from the provider handed to this call.
DataProvider = DP;
        // Shortest period. Each oscillator is the PDI series minus the MDI series for the same
        // period, so it is positive on bars where PDI is the larger of the two and negative where
        // MDI is.
        FormulaData DIOsc1 = PDI(HIGH,LOW,CLOSE,3) - MDI(HIGH,LOW,CLOSE,3);
DIOsc1.Name = "DIOsc1";

FormulaData DIOsc2 = PDI(HIGH,LOW,CLOSE,6) - MDI(HIGH,LOW,CLOSE,6);
DIOsc2.Name = "DIOsc2";

FormulaData DIOsc3 = PDI(HIGH,LOW,CLOSE,9) - MDI(HIGH,LOW,CLOSE,9);
DIOsc3.Name = "DIOsc3";

FormulaData DIOsc4 = PDI(HIGH,LOW,CLOSE,12) - MDI(HIGH,LOW,CLOSE,12);
DIOsc4.Name = "DIOsc4";

FormulaData DIOsc5 = PDI(HIGH,LOW,CLOSE,15) - MDI(HIGH,LOW,CLOSE,15);
DIOsc5.Name = "DIOsc5";

FormulaData DIOsc6 = PDI(HIGH,LOW,CLOSE,18) - MDI(HIGH,LOW,CLOSE,18);
DIOsc6.Name = "DIOsc6";

FormulaData DIOsc7 = PDI(HIGH,LOW,CLOSE,21) - MDI(HIGH,LOW,CLOSE,21);
DIOsc7.Name = "DIOsc7";

FormulaData DIOsc8 = PDI(HIGH,LOW,CLOSE,24) - MDI(HIGH,LOW,CLOSE,24);
DIOsc8.Name = "DIOsc8";

FormulaData DIOsc9 = PDI(HIGH,LOW,CLOSE,27) - MDI(HIGH,LOW,CLOSE,27);
DIOsc9.Name = "DIOsc9";

FormulaData DIOsc10 = PDI(HIGH,LOW,CLOSE,30) - MDI(HIGH,LOW,CLOSE,30);
DIOsc10.Name = "DIOsc10";

FormulaData DIOsc11 = PDI(HIGH,LOW,CLOSE,33) - MDI(HIGH,LOW,CLOSE,33);
DIOsc11.Name = "DIOsc11";

FormulaData DIOsc12 = PDI(HIGH,LOW,CLOSE,36) - MDI(HIGH,LOW,CLOSE,36);
DIOsc12.Name = "DIOsc12";

FormulaData DIOsc13 = PDI(HIGH,LOW,CLOSE,39) - MDI(HIGH,LOW,CLOSE,39);
DIOsc13.Name = "DIOsc13";

FormulaData DIOsc14 = PDI(HIGH,LOW,CLOSE,42) - MDI(HIGH,LOW,CLOSE,42);
DIOsc14.Name = "DIOsc14";

FormulaData DIOsc15 = PDI(HIGH,LOW,CLOSE,45) - MDI(HIGH,LOW,CLOSE,45);
DIOsc15.Name = "DIOsc15";

FormulaData DIOsc16 = PDI(HIGH,LOW,CLOSE,48) - MDI(HIGH,LOW,CLOSE,48);
DIOsc16.Name = "DIOsc16";

FormulaData DIOsc17 = PDI(HIGH,LOW,CLOSE,51) - MDI(HIGH,LOW,CLOSE,51);
DIOsc17.Name = "DIOsc17";

FormulaData DIOsc18 = PDI(HIGH,LOW,CLOSE,54) - MDI(HIGH,LOW,CLOSE,54);
DIOsc18.Name = "DIOsc18";

FormulaData DIOsc19 = PDI(HIGH,LOW,CLOSE,57) - MDI(HIGH,LOW,CLOSE,57);
DIOsc19.Name = "DIOsc19";

// Longest period, 60, which is twenty steps of 3 counting from the start at 3. DIOsc n always uses
// period 3n, and that index is what ties it to flag An and stripe ARn below.
FormulaData DIOsc20 = PDI(HIGH,LOW,CLOSE,60) - MDI(HIGH,LOW,CLOSE,60);
DIOsc20.Name = "DIOsc20";

// Flag per oscillator: 1 when the oscillator is zero or above, else 0, so a bar where PDI equals
// MDI counts as up. Example: a DIOsc1 of -0.4 gives A1 = 0, while values of 0 or 2.1 give 1.
FormulaData A1 = IF( DIOsc1>=0, 1,0 );
A1.Name = "A1";

FormulaData A2 = IF( DIOsc2>=0, 1,0 );
A2.Name = "A2";

FormulaData A3 = IF( DIOsc3>=0, 1,0 );
A3.Name = "A3";

FormulaData A4 = IF( DIOsc4>=0, 1,0 );
A4.Name = "A4";

FormulaData A5 = IF( DIOsc5>=0, 1,0 );
A5.Name = "A5";

FormulaData A6 = IF( DIOsc6>=0, 1,0 );
A6.Name = "A6";

FormulaData A7 = IF( DIOsc7>=0, 1,0 );
A7.Name = "A7";

FormulaData A8 = IF( DIOsc8>=0, 1,0 );
A8.Name = "A8";

FormulaData A9 = IF( DIOsc9>=0, 1,0 );
A9.Name = "A9";

FormulaData A10 = IF( DIOsc10>=0, 1,0 );
A10.Name = "A10";

FormulaData A11 = IF( DIOsc11>=0, 1,0 );
A11.Name = "A11";

FormulaData A12 = IF( DIOsc12>=0, 1,0 );
A12.Name = "A12";

FormulaData A13 = IF( DIOsc13>=0, 1,0 );
A13.Name = "A13";

FormulaData A14 = IF( DIOsc14>=0, 1,0 );
A14.Name = "A14";

FormulaData A15 = IF( DIOsc15>=0, 1,0 );
A15.Name = "A15";

FormulaData A16 = IF( DIOsc16>=0, 1,0 );
A16.Name = "A16";

FormulaData A17 = IF( DIOsc17>=0, 1,0 );
A17.Name = "A17";

FormulaData A18 = IF( DIOsc18>=0, 1,0 );
A18.Name = "A18";

FormulaData A19 = IF( DIOsc19>=0, 1,0 );
A19.Name = "A19";

FormulaData A20 = IF( DIOsc20>=0, 1,0 );
A20.Name = "A20";

// Count of oscillators at or above zero on each bar, always between 0 and 20. Example: if only the
// 3, 6 and 9 period oscillators are negative, A1 to A3 are 0 and Total is 17. The bottom stripe
// compares this value with the one from the bar before.
FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
Total.Name = "Total";
Total.SetAttrs("Width3,ColorBlack");

FormulaData TotalA = MA( Total,5 );
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width3,ColorRed");

// Layout constants: the span from lowest to highest is split into width equal steps. With 21 steps
// over 0 to 42, each step is 2; changing any of the three rescales every band below.
FormulaData width = 21;
width.Name = "width";

FormulaData lowest = 0;
lowest.Name = "lowest";

FormulaData highest = 42;
highest.Name = "highest";

// (42 - 0) / 21 = 2, the height of one stripe.
FormulaData BandWidth = ( highest - lowest )/ width;
BandWidth.Name = "BandWidth";

// Band levels step down from highest by BandWidth, so bandN = 42 - 2N. That gives band1 = 40,
// band2 = 38, band20 = 2, band21 = 0 and band22 = -2. Each stripe lies between two neighbouring
// levels.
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

// Lowest level, one step below zero; only the bottom count stripe uses it.
FormulaData band22 = band21 - BandWidth;
band22.Name = "band22";

// Top stripe, between band1 (40) and band2 (38), for the 60-period flag A20. The two tracks swap
// levels with the flag: when A20 is 1, track1 is the upper level 40 and track2 the lower 38, and
// when it is 0 they trade places. The area between them is the same two-unit strip either way.
FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
track1_AR20.Name = "track1_AR20";
track1_AR20.SetAttrs("width2,ColorBlack");

FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
track2_AR20.Name = "track2_AR20";
track2_AR20.SetAttrs("width2,ColorBlack");

// Fills the strip on bars where A20 is 1. The matching fill below covers bars where it is 0, so on
// each bar exactly one of the two fill conditions holds.
FormulaData colorUp_AR20 = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
colorUp_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");

// Complement of the fill above: A20 is only ever 0 or 1, so these two conditions never overlap and
// never both fail.
FormulaData colorDown_AR20 = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
colorDown_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");

// Each stripe after this repeats the same four series one step lower: flag An uses band(21 - n)
// and band(22 - n). Example: A19 sits between band2 (38) and band3 (36).
FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
track1_AR19.Name = "track1_AR19";
track1_AR19.SetAttrs("width2,ColorBlack");

FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
track2_AR19.Name = "track2_AR19";
track2_AR19.SetAttrs("width2,ColorBlack");

FormulaData colorUp_AR19 = FILLRGN((A19 == 1), track1_AR19, track2_AR19);
colorUp_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");

FormulaData colorDown_AR19 = FILLRGN((A19 == 0), track1_AR19, track2_AR19);
colorDown_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");

FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
track1_AR18.Name = "track1_AR18";
track1_AR18.SetAttrs("width2,ColorBlack");

FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
track2_AR18.Name = "track2_AR18";
track2_AR18.SetAttrs("width2,ColorBlack");

FormulaData colorUp_AR18 = FILLRGN((A18 == 1), track1_AR18, track2_AR18);
colorUp_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");

FormulaData colorDown_AR18 = FILLRGN((A18 == 0), track1_AR18, track2_AR18);
colorDown_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");

FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
track1_AR17.Name = "track1_AR17";
track1_AR17.SetAttrs("width2,ColorBlack");

FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
track2_AR17.Name = "track2_AR17";
track2_AR17.SetAttrs("width2,ColorBlack");

FormulaData colorUp_AR17 = FILLRGN((A17 == 1), track1_AR17, track2_AR17);
colorUp_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");

FormulaData colorDown_AR17 = FILLRGN((A17 == 0), track1_AR17, track2_AR17);
colorDown_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");

FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
track1_AR16.Name = "track1_AR16";
track1_AR16.SetAttrs("width2,ColorBlack");

FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
track2_AR16.Name = "track2_AR16";
track2_AR16.SetAttrs("width2,ColorBlack");

FormulaData colorUp_AR16 = FILLRGN((A16 == 1), track1_AR16, track2_AR16);
colorUp_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");

FormulaData colorDown_AR16 = FILLRGN((A16 == 0), track1_AR16, track2_AR16);
colorDown_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");

FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
track1_AR15.Name = "track1_AR15";
track1_AR15.SetAttrs("width2,ColorBlack");

FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
track2_AR15.Name = "track2_AR15";
track2_AR15.SetAttrs("width2,ColorBlack");

FormulaData colorUp_AR15 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
colorUp_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");

FormulaData colorDown_AR15 = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
colorDown_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");

FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
track1_AR14.Name = "track1_AR14";
track1_AR14.SetAttrs("width2,ColorBlack");

FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
track2_AR14.Name = "track2_AR14";
track2_AR14.SetAttrs("width2,ColorBlack");

FormulaData colorUp_AR14 = FILLRGN((A14 == 1), track1_AR14, track2_AR14);
colorUp_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");

FormulaData colorDown_AR14 = FILLRGN((A14 == 0), track1_AR14, track2_AR14);
colorDown_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");

FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
track1_AR13.Name = "track1_AR13";
track1_AR13.SetAttrs("width2,ColorBlack");

FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
track2_AR13.Name = "track2_AR13";
track2_AR13.SetAttrs("width2,ColorBlack");

FormulaData colorUp_AR13 = FILLRGN((A13 == 1), track1_AR13, track2_AR13);
colorUp_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");

FormulaData colorDown_AR13 = FILLRGN((A13 == 0), track1_AR13, track2_AR13);
colorDown_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");

FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
track1_AR12.Name = "track1_AR12";
track1_AR12.SetAttrs("width2,ColorBlack");

FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
track2_AR12.Name = "track2_AR12";
track2_AR12.SetAttrs("width2,ColorBlack");

FormulaData colorUp_AR12 = FILLRGN((A12 == 1), track1_AR12, track2_AR12);
colorUp_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");

FormulaData colorDown_AR12 = FILLRGN((A12 == 0), track1_AR12, track2_AR12);
colorDown_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");

FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
track1_AR11.Name = "track1_AR11";
track1_AR11.SetAttrs("width2,ColorBlack");

FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
track2_AR11.Name = "track2_AR11";
track2_AR11.SetAttrs("width2,ColorBlack");

FormulaData colorUp_AR11 = FILLRGN((A11 == 1), track1_AR11, track2_AR11);
colorUp_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");

FormulaData colorDown_AR11 = FILLRGN((A11 == 0), track1_AR11, track2_AR11);
colorDown_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");

FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
track1_AR10.Name = "track1_AR10";
track1_AR10.SetAttrs("width2,ColorBlack");

FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
track2_AR10.Name = "track2_AR10";
track2_AR10.SetAttrs("width2,ColorBlack");

// From this stripe down to A1, the up and down fills use a second pair of brushes. This shades the
// ten shorter-period stripes apart from the ten longer-period stripes above them.
FormulaData colorUp_AR10 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
colorUp_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");

FormulaData colorDown_AR10 = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
colorDown_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
track1_AR9.Name = "track1_AR9";
track1_AR9.SetAttrs("width2,ColorBlack");

FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
track2_AR9.Name = "track2_AR9";
track2_AR9.SetAttrs("width2,ColorBlack");

FormulaData colorUp_AR9 = FILLRGN((A9 == 1), track1_AR9, track2_AR9);
colorUp_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");

FormulaData colorDown_AR9 = FILLRGN((A9 == 0), track1_AR9, track2_AR9);
colorDown_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
track1_AR8.Name = "track1_AR8";
track1_AR8.SetAttrs("width2,ColorBlack");

FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
track2_AR8.Name = "track2_AR8";
track2_AR8.SetAttrs("width2,ColorBlack");

FormulaData colorUp_AR8 = FILLRGN((A8 == 1), track1_AR8, track2_AR8);
colorUp_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");

FormulaData colorDown_AR8 = FILLRGN((A8 == 0), track1_AR8, track2_AR8);
colorDown_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
track1_AR7.Name = "track1_AR7";
track1_AR7.SetAttrs("width2,ColorBlack");

FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
track2_AR7.Name = "track2_AR7";
track2_AR7.SetAttrs("width2,ColorBlack");

FormulaData colorUp_AR7 = FILLRGN((A7 == 1), track1_AR7, track2_AR7);
colorUp_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");

FormulaData colorDown_AR7 = FILLRGN((A7 == 0), track1_AR7, track2_AR7);
colorDown_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
track1_AR6.Name = "track1_AR6";
track1_AR6.SetAttrs("width2,ColorBlack");

FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
track2_AR6.Name = "track2_AR6";
track2_AR6.SetAttrs("width2,ColorBlack");

FormulaData colorUp_AR6 = FILLRGN((A6 == 1), track1_AR6, track2_AR6);
colorUp_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");

FormulaData colorDown_AR6 = FILLRGN((A6 == 0), track1_AR6, track2_AR6);
colorDown_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
track1_AR5.Name = "track1_AR5";
track1_AR5.SetAttrs("width2,ColorBlack");

FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
track2_AR5.Name = "track2_AR5";
track2_AR5.SetAttrs("width2,ColorBlack");

FormulaData colorUp_AR5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
colorUp_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");

FormulaData colorDown_AR5 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
colorDown_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
track1_AR4.Name = "track1_AR4";
track1_AR4.SetAttrs("width2,ColorBlack");

FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
track2_AR4.Name = "track2_AR4";
track2_AR4.SetAttrs("width2,ColorBlack");

FormulaData colorUp_AR4 = FILLRGN((A4 == 1), track1_AR4, track2_AR4);
colorUp_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");

FormulaData colorDown_AR4 = FILLRGN((A4 == 0), track1_AR4, track2_AR4);
colorDown_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
track1_AR3.Name = "track1_AR3";
track1_AR3.SetAttrs("width2,ColorBlack");

FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
track2_AR3.Name = "track2_AR3";
track2_AR3.SetAttrs("width2,ColorBlack");

FormulaData colorUp_AR3 = FILLRGN((A3 == 1), track1_AR3, track2_AR3);
colorUp_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");

FormulaData colorDown_AR3 = FILLRGN((A3 == 0), track1_AR3, track2_AR3);
colorDown_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
track1_AR2.Name = "track1_AR2";
track1_AR2.SetAttrs("width2,ColorBlack");

FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
track2_AR2.Name = "track2_AR2";
track2_AR2.SetAttrs("width2,ColorBlack");

FormulaData colorUp_AR2 = FILLRGN((A2 == 1), track1_AR2, track2_AR2);
colorUp_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");

FormulaData colorDown_AR2 = FILLRGN((A2 == 0), track1_AR2, track2_AR2);
colorDown_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");

// Lowest flag stripe, period 3, between band20 (2) and band21 (0).
FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
track1_AR1.Name = "track1_AR1";
track1_AR1.SetAttrs("width2,ColorBlack");

FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
track2_AR1.Name = "track2_AR1";
track2_AR1.SetAttrs("width2,ColorBlack");

FormulaData colorUp_AR1 = FILLRGN((A1 == 1), track1_AR1, track2_AR1);
colorUp_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");

FormulaData colorDown_AR1 = FILLRGN((A1 == 0), track1_AR1, track2_AR1);
colorDown_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");

// Bottom stripe, between band21 (0) and band22 (-2), driven by the count rather than by a flag.
// The condition holds when Total is at least its value one bar back. Example: a count of 12 after
// 12 or 11 gives the up side, while 12 after 14 gives the down side.
FormulaData track1_AR0 = IF((Total >= REF(Total,1)), band21, band22);
track1_AR0.Name = "track1_AR0";
track1_AR0.SetAttrs("width2,ColorBlack");

FormulaData track2_AR0 = IF((Total >= REF(Total,1)), band22, band21);
track2_AR0.Name = "track2_AR0";
track2_AR0.SetAttrs("width2,ColorBlack");

// Uses the same condition as the tracks above, so the up fill covers the same bars that put track1
// on the upper level.
FormulaData colorUp_AR0 = FILLRGN((Total >= REF(Total,1)), track1_AR0, track2_AR0);
colorUp_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");

// Strict less-than is the exact negation of the >= test above, so a flat count falls under the up
// fill only.
FormulaData colorDown_AR0 = FILLRGN((Total < REF(Total,1)), track1_AR0, track2_AR0);
colorDown_AR0.SetAttrs("ExtendLR,Brush#FF800000");

// Hides the text display for all 42 track series, both tracks of stripes 0 to 20. No such call is
// made for the fills.
SETTEXTVISIBLE( track1_AR1, false );
SETTEXTVISIBLE( track2_AR1, false );
SETTEXTVISIBLE( track1_AR2, false );
SETTEXTVISIBLE( track2_AR2, false );
SETTEXTVISIBLE( track1_AR3, false );
SETTEXTVISIBLE( track2_AR3, false );
SETTEXTVISIBLE( track1_AR4, false );
SETTEXTVISIBLE( track2_AR4, false );
SETTEXTVISIBLE( track1_AR5, false );
SETTEXTVISIBLE( track2_AR5, false );
SETTEXTVISIBLE( track1_AR6, false );
SETTEXTVISIBLE( track2_AR6, false );
SETTEXTVISIBLE( track1_AR7, false );
SETTEXTVISIBLE( track2_AR7, false );
SETTEXTVISIBLE( track1_AR8, false );
SETTEXTVISIBLE( track2_AR8, false );
SETTEXTVISIBLE( track1_AR9, false );
SETTEXTVISIBLE( track2_AR9, false );
SETTEXTVISIBLE( track1_AR10, false );
SETTEXTVISIBLE( track2_AR10, false );
SETTEXTVISIBLE( track1_AR11, false );
SETTEXTVISIBLE( track2_AR11, false );
SETTEXTVISIBLE( track1_AR12, false );
SETTEXTVISIBLE( track2_AR12, false );
SETTEXTVISIBLE( track1_AR13, false );
SETTEXTVISIBLE( track2_AR13, false );
SETTEXTVISIBLE( track1_AR14, false );
SETTEXTVISIBLE( track2_AR14, false );
SETTEXTVISIBLE( track1_AR15, false );
SETTEXTVISIBLE( track2_AR15, false );
SETTEXTVISIBLE( track1_AR16, false );
SETTEXTVISIBLE( track2_AR16, false );
SETTEXTVISIBLE( track1_AR17, false );
SETTEXTVISIBLE( track2_AR17, false );
SETTEXTVISIBLE( track1_AR18, false );
SETTEXTVISIBLE( track2_AR18, false );
SETTEXTVISIBLE( track1_AR19, false );
SETTEXTVISIBLE( track2_AR19, false );
SETTEXTVISIBLE( track1_AR20, false );
SETTEXTVISIBLE( track2_AR20, false );
SETTEXTVISIBLE( track1_AR0, false );
SETTEXTVISIBLE( track2_AR0, false );
// The package holds 84 series, four per stripe (track1, track2, up fill, down fill), listed from
// the top stripe A20 down to the count stripe. The oscillators and flags are not listed; they
// serve only to derive these.
return new FormulaPackage( new FormulaData[] {
track1_AR20, track2_AR20, colorUp_AR20, colorDown_AR20,
track1_AR19, track2_AR19, colorUp_AR19, colorDown_AR19,
track1_AR18, track2_AR18, colorUp_AR18, colorDown_AR18,
track1_AR17, track2_AR17, colorUp_AR17, colorDown_AR17,
track1_AR16, track2_AR16, colorUp_AR16, colorDown_AR16,
track1_AR15, track2_AR15, colorUp_AR15, colorDown_AR15,
track1_AR14, track2_AR14, colorUp_AR14, colorDown_AR14,
track1_AR13, track2_AR13, colorUp_AR13, colorDown_AR13,
track1_AR12, track2_AR12, colorUp_AR12, colorDown_AR12,
track1_AR11, track2_AR11, colorUp_AR11, colorDown_AR11,
track1_AR10, track2_AR10, colorUp_AR10, colorDown_AR10,
track1_AR9, track2_AR9, colorUp_AR9, colorDown_AR9,
track1_AR8, track2_AR8, colorUp_AR8, colorDown_AR8,
track1_AR7, track2_AR7, colorUp_AR7, colorDown_AR7,
track1_AR6, track2_AR6, colorUp_AR6, colorDown_AR6,
track1_AR5, track2_AR5, colorUp_AR5, colorDown_AR5,
track1_AR4, track2_AR4, colorUp_AR4, colorDown_AR4,
track1_AR3, track2_AR3, colorUp_AR3, colorDown_AR3,
track1_AR2, track2_AR2, colorUp_AR2, colorDown_AR2,
track1_AR1, track2_AR1, colorUp_AR1, colorDown_AR1,
track1_AR0, track2_AR0, colorUp_AR0, colorDown_AR0}, "" );
}
/// <summary>
/// Display name reported for this formula.
/// </summary>
public override string LongName
{
    get
    {
        return "Bands";
    }

}

/// <summary>
/// Always returns an empty description.
/// </summary>
public override string Description
{
    get
    {
        return "";
    }
}
}
}
