/*
 * Builds a chart indicator from closing prices. It computes ten rate-of-change series with
 * lookbacks from 8 to 80 bars and compares each with its own moving average. Each comparison gives
 * a 0/1 flag, and the flags are summed into a score from 0 to 100 that is also smoothed. Each flag
 * is also drawn as a filled horizontal strip on one of ten fixed levels between 100 and 0.
 * Everything happens inside Run, and every series must be declared after the series it reads,
 * because each is built from earlier ones.
 */
using System.Collections.Generic;
using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v2_8_Thru_80 : FormulaBase
    {
        public HK_Oracle_Bands_ROC_v2_8_Thru_80() : base() { }

        /// <summary>
        /// Builds all series in one pass and returns only the score lines, the track lines and the
        /// fills; the raw ROC, MA, flag and band series stay internal.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {

// Set first, before any series is built from CLOSE.
DataProvider = DP;


//ROC Basic Rate of Change formula
FormulaData ROC5 =( CLOSE - REF(CLOSE, 8)) / REF(CLOSE , 8) * 100; ROC5.Name = "ROC5";
    // ROCMA MA(ROC , n) moving average of ROC
FormulaData ROCMA5 = MA(ROC5, 4); ROCMA5.Name = "ROCMA5";



// The number in each name is not the bar count: the lookback is 1.6 times it and the average
// length is half the lookback. Here ROC10 compares the close with the close 16 bars back, so a
// close of 110 against 100 gives (110-100)/100*100 = 10, and ROCMA10 averages that over 8 bars.
FormulaData ROC10 =(CLOSE - REF(CLOSE, 16)) / REF(CLOSE , 16) * 100; ROC10.Name = "ROC10";
FormulaData ROCMA10 = MA(ROC10, 8); ROCMA10.Name = "ROCMA10";


FormulaData ROC15 =(CLOSE - REF(CLOSE, 24)) / REF(CLOSE , 24) * 100; ROC15.Name = "ROC15";
FormulaData ROCMA15 = MA(ROC15, 12); ROCMA15.Name = "ROCMA15";


// Same pattern: 32 bars back, averaged over 16.
FormulaData ROC20 =(CLOSE - REF(CLOSE, 32)) / REF(CLOSE , 32) * 100; ROC20.Name = "ROC20";
FormulaData ROCMA20 = MA(ROC20, 16); ROCMA20.Name = "ROCMA20";


FormulaData ROC25 =(CLOSE - REF(CLOSE, 40)) / REF(CLOSE , 40) * 100; ROC25.Name = "ROC25";
FormulaData ROCMA25 = MA(ROC25, 20); ROCMA25.Name = "ROCMA25";


// 48 bars back, averaged over 24.
FormulaData ROC30 =(CLOSE - REF(CLOSE, 48)) / REF(CLOSE , 48) * 100; ROC30.Name = "ROC30";
FormulaData ROCMA30 = MA(ROC30, 24); ROCMA30.Name = "ROCMA30";


FormulaData ROC35 =(CLOSE - REF(CLOSE, 56)) / REF(CLOSE , 56) * 100; ROC35.Name = "ROC35";
FormulaData ROCMA35 = MA(ROC35, 28); ROCMA35.Name = "ROCMA35";


// 64 bars back, averaged over 32.
FormulaData ROC40 =(CLOSE - REF(CLOSE, 64)) / REF(CLOSE , 64) * 100; ROC40.Name = "ROC40";
FormulaData ROCMA40 = MA(ROC40, 32); ROCMA40.Name = "ROCMA40";


FormulaData ROC45 =(CLOSE - REF(CLOSE, 72)) / REF(CLOSE , 72) * 100; ROC45.Name = "ROC45";
FormulaData ROCMA45 = MA(ROC45, 36); ROCMA45.Name = "ROCMA45";


// The longest lookback, 80 bars, averaged over 40.
FormulaData ROC50 =(CLOSE - REF(CLOSE, 80)) / REF(CLOSE , 80) * 100; ROC50.Name = "ROC50";
FormulaData ROCMA50 = MA(ROC50, 40); ROCMA50.Name = "ROCMA50";

// These three constants fix the band grid: (110 - 0) / 11 gives a BandWidth of 10.
FormulaData width   = 11; width.Name = "width";
FormulaData lowest  = 0; lowest.Name = "lowest";
FormulaData highest = 110; highest.Name = "highest";


// Calculate Width of each band
FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";


// Each band steps 10 below the one before, so band1 is 100, band2 is 90 and so on down to band11
// at 0. Changing highest, lowest or width moves every band and every strip drawn on them.
FormulaData band1   =    highest  - BandWidth; band1.Name = "band1";			band1.SetAttrs("Width2,ColorBlack");
FormulaData band2  =     band1    - BandWidth; band2.Name = "band2";			band2.SetAttrs("Width2,ColorBlack");
FormulaData band3  =     band2    - BandWidth; band3.Name = "band3";			band3.SetAttrs("Width2,ColorBlack");
FormulaData band4  =     band3    - BandWidth; band4.Name = "band4";			band4.SetAttrs("Width2,ColorBlack");
FormulaData band5  =     band4     - BandWidth; band5.Name = "band5";			band5.SetAttrs("Width2,ColorBlack");
FormulaData band6  =     band5     - BandWidth; band6.Name = "band6";			band6.SetAttrs("Width2,ColorBlack");
FormulaData band7  =     band6     - BandWidth; band7.Name = "band7";			band7.SetAttrs("Width2,ColorBlack");
FormulaData band8  =     band7     - BandWidth; band8.Name = "band8";			band8.SetAttrs("Width2,ColorBlack");
FormulaData band9  =     band8     - BandWidth; band9.Name = "band9";			band9.SetAttrs("Width2,ColorBlack");
FormulaData band10  =     band9     - BandWidth; band10.Name = "band10";			band10.SetAttrs("Width2,ColorBlack");
FormulaData band11  =    band10   - BandWidth; band11.Name = "band11";			band11.SetAttrs("Width2,ColorBlack");





// Formulas for AR numbers return 0 or 1 ~~ Evaluates Yes or No values ? = 1 : 0;  1 == yes  0 == no  

FormulaData A5  =                    IF (ROC5 >= ROCMA5, 1, 0); A5.Name = "A5";
// A tie counts as 1, so the flag is 0 only when ROC is strictly below its own average.
FormulaData A10 =                    IF (ROC10 >= ROCMA10, 1, 0); A10.Name = "A10";
FormulaData A15 =                    IF (ROC15 >= ROCMA15, 1, 0); A15.Name = "A15";
FormulaData A20 =                    IF (ROC20 >= ROCMA20, 1, 0); A20.Name = "A20";
FormulaData A25 =                    IF (ROC25 >= ROCMA25, 1, 0); A25.Name = "A25";
FormulaData A30 =                    IF (ROC30 >= ROCMA30, 1, 0); A30.Name = "A30";
FormulaData A35 =                    IF (ROC35 >= ROCMA35, 1, 0); A35.Name = "A35";
FormulaData A40 =                    IF (ROC40 >= ROCMA40, 1, 0); A40.Name = "A40";
FormulaData A45 =                    IF (ROC45 >= ROCMA45, 1, 0); A45.Name = "A45";
FormulaData A50 =                    IF (ROC50 >= ROCMA50, 1, 0); A50.Name = "A50";

//  Total AR Number 
FormulaData Total =                 ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
// Total is the count of raised flags times 10, so it moves in steps of 10 from 0 to 100; seven
// raised flags give 70. TotalA is its 3-bar moving average, drawn with a different color
// attribute.
FormulaData TotalA =                MA(Total , 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");



// The strips run from the longest lookback at the top to the shortest at the bottom: A50 uses
// band1 and band2 (100 to 90). The IF only swaps which of the two lines is track1; the pair always
// spans the same strip.
FormulaData track1_AR50 =        IF (A50 == 1, band1 , band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
FormulaData track2_AR50 =        IF (A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
// Since A50 is only ever 0 or 1, on each bar exactly one of fill50 and fill50n has a true
// condition. The strip is painted with one of two brush attributes depending on the flag.
FormulaData fill50 =             FILLRGN(A50 == 1, track1_AR50, track2_AR50); fill50.SetAttrs("Brush#70008000");
FormulaData fill50n =            FILLRGN(A50 == 0,  track1_AR50, track2_AR50); fill50n.SetAttrs("Brush#70800000");

// A45 sits on the strip from 90 down to 80.
FormulaData track1_AR45 =        IF (A45 == 1, band2 , band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
FormulaData track2_AR45 =        IF (A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
FormulaData fill45 =             FILLRGN(A45 == 1, track1_AR45, track2_AR45); fill45.SetAttrs("Brush#70008000");
FormulaData fill45n =            FILLRGN(A45 == 0,  track1_AR45, track2_AR45); fill45n.SetAttrs("Brush#70800000");

// A40 covers 80 to 70.
FormulaData track1_AR40 =        IF (A40 == 1, band3 , band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
FormulaData track2_AR40 =        IF (A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
FormulaData fill40 =             FILLRGN(A40 == 1, track1_AR40, track2_AR40); fill40.SetAttrs("Brush#70008000");
FormulaData fill40n =            FILLRGN(A40 == 0,  track1_AR40, track2_AR40); fill40n.SetAttrs("Brush#70800000");

// A35 covers 70 to 60.
FormulaData track1_AR35 =        IF (A35 == 1, band4 , band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
FormulaData track2_AR35 =        IF (A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
FormulaData fill35 =             FILLRGN(A35 == 1, track1_AR35, track2_AR35); fill35.SetAttrs("Brush#70008000");
FormulaData fill35n =            FILLRGN(A35 == 0,  track1_AR35, track2_AR35); fill35n.SetAttrs("Brush#70800000");

// A30 covers 60 to 50.
FormulaData track1_AR30 =        IF (A30 == 1, band5 , band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
FormulaData track2_AR30 =        IF (A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
FormulaData fill30 =             FILLRGN(A30 == 1, track1_AR30, track2_AR30); fill30.SetAttrs("Brush#70008000");
FormulaData fill30n =            FILLRGN(A30 == 0,  track1_AR30, track2_AR30); fill30n.SetAttrs("Brush#70800000");

// A25 covers 50 to 40.
FormulaData track1_AR25 =        IF (A25 == 1, band6 , band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
FormulaData track2_AR25 =        IF (A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
FormulaData fill25 =             FILLRGN(A25 == 1, track1_AR25, track2_AR25); fill25.SetAttrs("Brush#70008000");
FormulaData fill25n =            FILLRGN(A25 == 0,  track1_AR25, track2_AR25); fill25n.SetAttrs("Brush#70800000");

// A20 covers 40 to 30.
FormulaData track1_AR20 =        IF (A20 == 1, band7 , band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
FormulaData track2_AR20 =        IF (A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
FormulaData fill20 =             FILLRGN(A20 == 1, track1_AR20, track2_AR20); fill20.SetAttrs("Brush#70008000");
FormulaData fill20n =            FILLRGN(A20 == 0,  track1_AR20, track2_AR20); fill20n.SetAttrs("Brush#70800000");

// A15 covers 30 to 20.
FormulaData track1_AR15 =        IF (A15 == 1, band8 , band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
FormulaData track2_AR15 =        IF (A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
FormulaData fill15 =             FILLRGN(A15 == 1, track1_AR15, track2_AR15); fill15.SetAttrs("Brush#70008000");
FormulaData fill15n =            FILLRGN(A15 == 0,  track1_AR15, track2_AR15); fill15n.SetAttrs("Brush#70800000");

// A10 covers 20 to 10.
FormulaData track1_AR10 =        IF (A10 == 1, band9 , band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
FormulaData track2_AR10 =        IF (A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
FormulaData fill10 =             FILLRGN(A10 == 1, track1_AR10, track2_AR10); fill10.SetAttrs("Brush#70008000");
FormulaData fill10n =            FILLRGN(A10 == 0,  track1_AR10, track2_AR10); fill10n.SetAttrs("Brush#70800000");
 
// The bottom strip, band10 to band11 (10 to 0), belongs to A5, the shortest lookback.
FormulaData track1_AR5 =        IF (A5 == 1, band10 , band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
FormulaData track2_AR5 =        IF (A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
FormulaData fill5 =             FILLRGN(A5 == 1, track1_AR5, track2_AR5); fill5.SetAttrs("Brush#70008000");
FormulaData fill5n =            FILLRGN(A5 == 0,  track1_AR5, track2_AR5); fill5n.SetAttrs("Brush#70800000");

//mute or activate based on needs
    SETTEXTVISIBLE(track1_AR5, false);
    // Every track series gets the same false setting. Total, TotalA and the fills are not passed
    // here.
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





// The order of the list is the order of the outputs in the returned package: the two score lines
// first, then the strips from A50 down to A5, each given as two tracks followed by two fills. The
// fill series are never given a Name.
var vals = new List<FormulaData>();

vals.Add(Total);
vals.Add(TotalA);

// To drop a strip from the output, remove all four of its entries together, so that no fill is
// left whose track lines are missing.
vals.Add(track1_AR50);
vals.Add(track2_AR50);
vals.Add(fill50);
vals.Add(fill50n);

vals.Add(track1_AR45);
vals.Add(track2_AR45);
vals.Add(fill45);
vals.Add(fill45n);


vals.Add(track1_AR40);
vals.Add(track2_AR40);
vals.Add(fill40);
vals.Add(fill40n);

vals.Add(track1_AR35);
vals.Add(track2_AR35);
vals.Add(fill35);
vals.Add(fill35n);


vals.Add(track1_AR30);
vals.Add(track2_AR30);
vals.Add(fill30);
vals.Add(fill30n);

vals.Add(track1_AR25);
vals.Add(track2_AR25);
vals.Add(fill25);
vals.Add(fill25n);


vals.Add(track1_AR20);
vals.Add(track2_AR20);
vals.Add(fill20);
vals.Add(fill20n);


vals.Add(track1_AR15);
vals.Add(track2_AR15);
vals.Add(fill15);
vals.Add(fill15n);


vals.Add(track1_AR10);
vals.Add(track2_AR10);
vals.Add(fill10);
vals.Add(fill10n);


vals.Add(track1_AR5);
vals.Add(track2_AR5);
vals.Add(fill5);
vals.Add(fill5n);


// The array is copied out of the list, so nothing added to vals after this line would reach the
// package.
return new FormulaPackage(vals.ToArray(), "");

        }


        /// <summary>
        /// The display name returned for this formula.
        /// </summary>
        public override string LongName
        {
            get {
return "Bands";	
}
        }
        public override string Description
        {
            get {
	return "";
}
        }
    }
}
