/*
 * Computes ten exponential averages with periods 10 through 100 in steps of 10 and applies ROR
 * with 2 to each one. Each result becomes a flag that is 1 when the value is at least 0. The ten
 * flags, summed and scaled by 10, give the Total score and its three-bar average. The same flags
 * choose the shading of ten stacked 10-unit strips between 0 and 100, with the longest period in
 * the top strip. All series are built inside a single Run call, so nothing carries between calls
 * except the assigned DataProvider.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System.ComponentModel;
using JalveVel.Edge.Scripting.DataProvider;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart formula for the LANDERA category. It scores how many of ten EMAs of the close are
    /// rising and shades one horizontal strip per EMA.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_MINOZO_Slope_10_Thru_100:FormulaBase
    {
        public HK_Oracle_Bands_MINOZO_Slope_10_Thru_100()
        {
        }
        /// <summary>
        /// Builds the series in dependency order: averages, slopes, band levels, flags, score, then
        /// the strip tracks and fills. Only the score, the tracks and the fills are packaged.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP) 
        {
            // Assigned before any series call below, so every EMA and ROR in this run uses the
            // provider passed in.
            DataProvider = DP;
// Scaled SLOPES
FormulaData EMA5 = EMA(C, 10); EMA5.Name = "EMA5";
// The suffix on each name is half the period, so EMA5 uses period 10 and EMA50 uses period 100.
// Each SLOPE is ROR of its average with 2, and only its sign is read later, in the A flags.
FormulaData SLOPE5 = ROR(EMA5, 2); SLOPE5.Name = "SLOPE5";

FormulaData EMA10 = EMA(C, 20);  EMA10.Name = "EMA10";
FormulaData SLOPE10 = ROR(EMA10, 2); SLOPE10.Name = "SLOPE10"; 

FormulaData EMA15 = EMA(C, 30);  EMA15.Name = "EMA15";
FormulaData SLOPE15 = ROR(EMA15, 2); SLOPE15.Name = "SLOPE15"; 

FormulaData EMA20 = EMA(C, 40);  EMA20.Name = "EMA20";
FormulaData SLOPE20 = ROR(EMA20, 2); SLOPE20.Name = "SLOPE20"; 

FormulaData  EMA25 = EMA(C, 50);  EMA25.Name = "EMA25";
FormulaData SLOPE25 = ROR(EMA25, 2); SLOPE25.Name = "SLOPE25"; 

FormulaData  EMA30 = EMA(C, 60);  EMA30.Name = "EMA30";
FormulaData SLOPE30 = ROR(EMA30, 2); SLOPE30.Name = "SLOPE30"; 

FormulaData  EMA35 = EMA(C, 70);  EMA35.Name = "EMA35";
FormulaData SLOPE35 = ROR(EMA35, 2); SLOPE35.Name = "SLOPE35"; 

FormulaData  EMA40 = EMA(C, 80);  EMA40.Name = "EMA40";
FormulaData SLOPE40 = ROR(EMA40, 2); SLOPE40.Name = "SLOPE40"; 

FormulaData  EMA45 = EMA(C, 90);  EMA45.Name = "EMA45";
FormulaData SLOPE45 = ROR(EMA45, 2); SLOPE45.Name = "SLOPE45"; 

FormulaData  EMA50 = EMA(C, 100);  EMA50.Name = "EMA50";
FormulaData SLOPE50 = ROR(EMA50,2); SLOPE50.Name = "SLOPE50"; 

// These three values give BandWidth = (110 - 0) / 11 = 10. Changing any one of them shifts every
// band level below.
FormulaData width = 11; width.Name = "width";
FormulaData lowest = 0; lowest.Name = "lowest";
FormulaData	 highest = 110; highest.Name = "highest";

FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

// Each band sits one BandWidth below the one above it, so band1 = 100, band2 = 90, and so on down
// to band11 = 0. Ten strips lie between neighbouring bands and cover 0 to 100. The space from 100
// to highest (110) is never filled.
FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
FormulaData	band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
FormulaData	band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
FormulaData	band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
FormulaData	band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
FormulaData	band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
FormulaData	band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
FormulaData	band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
FormulaData	band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

// Each flag is 1 when its slope is zero or positive and 0 otherwise, so a flat value of exactly 0
// counts toward the score.
FormulaData	A5 = IF(SLOPE5 >= 0, 1, 0); A5.Name = "A5";
FormulaData	A10 = IF(SLOPE10 >= 0, 1, 0); A10.Name = "A10";
FormulaData A15 = IF(SLOPE15 >= 0, 1, 0); A15.Name = "A15";
FormulaData	A20 = IF(SLOPE20 >= 0, 1, 0); A20.Name = "A20";
FormulaData	A25 = IF(SLOPE25 >= 0, 1, 0); A25.Name = "A25";
FormulaData A30 = IF(SLOPE30 >= 0, 1, 0); A30.Name = "A30";
FormulaData	A35 = IF(SLOPE35 >= 0, 1, 0); A35.Name = "A35";
FormulaData	A40 = IF(SLOPE40 >= 0, 1, 0); A40.Name = "A40";
FormulaData	A45 = IF(SLOPE45 >= 0, 1, 0); A45.Name = "A45";
FormulaData	A50 = IF(SLOPE50 >= 0, 1, 0); A50.Name = "A50";

// The flag sum times 10 gives a score from 0 to 100 in steps of 10, which lines up with the band
// levels. For example, seven flags at 1 give (7) * 10 = 70.
FormulaData	Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
// Averages the last three Totals with MA. For example, Totals of 70, 80 and 90 give 80.
FormulaData	TotalA = MA(Total, 3); TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");

// The A50 strip lies between band1 (100) and band2 (90). When A50 is 1, track1 holds the upper
// edge. When A50 is 0, the two tracks swap edges, so the strip stays between 90 and 100.
FormulaData	track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
FormulaData	track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
// The two fills share the same pair of tracks. Their conditions A50 == 1 and A50 == 0 are
// complementary, because IF yields only 1 or 0, so on each bar only one of the two brushes has its
// condition met.
FormulaData	AR50up = FILLRGN(A50 == 1, track1_AR50, track2_AR50); AR50up.SetAttrs("Brush#70008000");
FormulaData AR50dn = FILLRGN(A50 == 0, track1_AR50, track2_AR50); AR50dn.SetAttrs("Brush#70800000");

// Repeats the A50 pattern one strip lower, between band2 (90) and band3 (80). Each later block
// steps down one band.
FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
FormulaData AR45up = FILLRGN(A45 == 1, track1_AR45, track2_AR45); AR45up.SetAttrs("Brush#70008000");
FormulaData AR45dn = FILLRGN(A45 == 0, track1_AR45, track2_AR45); AR45dn.SetAttrs("Brush#70800000");

FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
FormulaData AR40up = FILLRGN(A40 == 1, track1_AR40, track2_AR40); AR40up.SetAttrs("Brush#70008000");
FormulaData AR40dn = FILLRGN(A40 == 0, track1_AR40, track2_AR40); AR40dn.SetAttrs("Brush#70800000");

FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
FormulaData AR35up = FILLRGN(A35 == 1, track1_AR35, track2_AR35); AR35up.SetAttrs("Brush#70008000");
FormulaData AR35dn = FILLRGN(A35 == 0, track1_AR35, track2_AR35); AR35dn.SetAttrs("Brush#70800000");

FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
FormulaData AR30up = FILLRGN(A30 == 1, track1_AR30, track2_AR30); AR30up.SetAttrs("Brush#70008000");
FormulaData AR30dn = FILLRGN(A30 == 0, track1_AR30, track2_AR30); AR30dn.SetAttrs("Brush#70800000");

FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
FormulaData AR25up = FILLRGN(A25 == 1, track1_AR25, track2_AR25); AR25up.SetAttrs("Brush#70008000");
FormulaData AR25dn = FILLRGN(A25 == 0, track1_AR25, track2_AR25); AR25dn.SetAttrs("Brush#70800000");

FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
FormulaData AR20up = FILLRGN(A20 == 1, track1_AR20, track2_AR20); AR20up.SetAttrs("Brush#70008000");
FormulaData AR20dn = FILLRGN(A20 == 0, track1_AR20, track2_AR20); AR20dn.SetAttrs("Brush#70800000");

// The A15 strip spans band8 (30) to band9 (20), with the same edge swap and complementary fills as
// the blocks above.
FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
FormulaData AR15up = FILLRGN(A15 == 1, track1_AR15, track2_AR15); AR15up.SetAttrs("Brush#70008000");
FormulaData AR15dn = FILLRGN(A15 == 0, track1_AR15, track2_AR15); AR15dn.SetAttrs("Brush#70800000");

FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
FormulaData AR10up = FILLRGN(A10 == 1, track1_AR10, track2_AR10); AR10up.SetAttrs("Brush#70008000");
FormulaData AR10dn = FILLRGN(A10 == 0, track1_AR10, track2_AR10); AR10dn.SetAttrs("Brush#70800000");

// The shortest period, 10, takes the bottom strip, between band10 (10) and band11 (0).
FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
FormulaData AR5up = FILLRGN(A5 == 1, track1_AR5, track2_AR5); AR5up.SetAttrs("Brush#70008000");
FormulaData AR5dn = FILLRGN(A5 == 0, track1_AR5, track2_AR5); AR5dn.SetAttrs("Brush#70800000");

// Passes false for each of the twenty track series. Total, TotalA and the fills are not given to
// SETTEXTVISIBLE.
SETTEXTVISIBLE(track1_AR5, false);
SETTEXTVISIBLE(track2_AR5, false);
SETTEXTVISIBLE(track1_AR10, false);
SETTEXTVISIBLE(track2_AR10, false);
SETTEXTVISIBLE(track1_AR15, false);
SETTEXTVISIBLE(track2_AR15, false);
SETTEXTVISIBLE(track1_AR20, false);
SETTEXTVISIBLE(track2_AR20, false);
SETTEXTVISIBLE(track1_AR25, false);
SETTEXTVISIBLE(track2_AR25, false);
SETTEXTVISIBLE(track1_AR30, false);
SETTEXTVISIBLE(track2_AR30, false);
SETTEXTVISIBLE(track1_AR35, false);
SETTEXTVISIBLE(track2_AR35, false);
SETTEXTVISIBLE(track1_AR40, false);
SETTEXTVISIBLE(track2_AR40, false);
SETTEXTVISIBLE(track1_AR45, false);
SETTEXTVISIBLE(track2_AR45, false);
SETTEXTVISIBLE(track1_AR50, false);
SETTEXTVISIBLE(track2_AR50, false);

// The package holds Total and TotalA, followed by four series per strip (two tracks, then the up
// and down fills), top strip first. The EMAs, slopes, bands and flags are not returned themselves;
// they reach the output only through these series.
return new FormulaPackage(new FormulaData[] {
	Total,
	TotalA,
	track1_AR50, 
	track2_AR50, 
	AR50up, 
	AR50dn,
	track1_AR45, 
	track2_AR45, 
	AR45up, 
	AR45dn,
	track1_AR40, 
	track2_AR40, 
	AR40up, 
	AR40dn,
	track1_AR35, 
	track2_AR35, 
	AR35up, 
	AR35dn,
	track1_AR30, 
	track2_AR30, 
	AR30up, 
	AR30dn,
	track1_AR25, 
	track2_AR25, 
	AR25up, 
	AR25dn,
	track1_AR20, 
	track2_AR20, 
	AR20up, 
	AR20dn,
	track1_AR15, 
	track2_AR15, 
	AR15up, 
	AR15dn,
	track1_AR10, 
	track2_AR10, 
	AR10up, 
	AR10dn,
	track1_AR5, 
	track2_AR5,
	AR5up,
	AR5dn
}, "");

        }
        /// <summary>
        /// Returns the fixed name "Bands", which differs from the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
