/*
 * Builds a chart indicator that checks price trend over ten lookback lengths and draws the result
 * as a stack of two-coloured strips plus a score line. For each window of 10, 20, … 100 bars it
 * computes a trend trigger factor by comparing the latest window with the same-length window just
 * before it. It then reduces that factor to a 1/0 flag and sums the flags into a 0–100 score with
 * a 3-bar average. Each flag also drives a pair of track lines around one 10-unit strip, and two
 * complementary fills colour that strip. Everything is built in one pass of Run and handed back as
 * a single package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_10_thru_100 : FormulaBase
    {
        public HK_Oracle_Bands_Trend_Trigger_Factor_10_thru_100()
            : base()
        { }

        /// <summary>
        /// Builds every series from the given provider in one straight pass and returns them. Apart
        /// from the provider assignment, nothing is kept between calls.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Set before any of the H and L series below are read.
            DataProvider = DP;

         // Highest high of the last 10 bars minus the lowest low of the 10 bars ending 10 bars
         // earlier. The two windows sit back to back without overlap, so this block spans 20 bars.
         FormulaData bp5 = HHV(H, 10) - REF(LLV(L, 10), 10); bp5.Name = "bp5";              // Buy Power 5
         // Mirror of the buy side: the older window's highest high minus the recent window's
         // lowest low.
         FormulaData sp5 = REF(HHV(H, 10), 10) - LLV(L, 10); sp5.Name = "sp5";              // Sell Power 5
         // Here bp + sp equals the recent window's range plus the older window's range, so the
         // divisor is never negative. Whenever it is positive, the sign of ttf is the sign of bp -
         // sp, which reduces to (recent high + recent low) - (older high + older low). Example:
         // recent high 12 and low 8, older high 10 and low 6, give bp = 6 and sp = 2, so ttf = (6
         // - 2) / (0.5 * 8) * 100 = 100.
         FormulaData ttf5 = ((bp5 - sp5) / (0.5 * (bp5 + sp5))) * 100; ttf5.Name = "ttf5";  // Trend Trigger Factor 5   
                                                                                           
         // Each block's suffix is half its bar count. This one uses 20-bar windows and needs 40
         // bars of history, and the pattern repeats up to the 100-bar block.
         FormulaData bp10 = HHV(H, 20) - REF(LLV(L, 20), 20); bp10.Name = "bp10";            // Buy Power 10
         FormulaData sp10 = REF(HHV(H, 20), 20) - LLV(L, 20); sp10.Name = "sp10";            // Sell Power 10
         FormulaData ttf10 = ((bp10 - sp10) / (0.5 * (bp10 + sp10))) * 100; ttf10.Name = "ttf10"; // Trend Trigger Factor 10  
 
         FormulaData bp15 = HHV(H, 30) - REF(LLV(L, 30), 30); bp15.Name = "bp15";            // Buy Power 15
         FormulaData sp15 = REF(HHV(H, 30), 30) - LLV(L, 30); sp15.Name = "sp15";            // Sell Power 15
         FormulaData ttf15 = ((bp15 - sp15) / (0.5 * (bp15 + sp15))) * 100;                  // Trend Trigger Factor 15
         ttf15.Name = "ttf15";

         FormulaData bp20 = HHV(H, 40) - REF(LLV(L, 40), 40); bp20.Name = "bp20";            // Buy Power 20
         FormulaData sp20 = REF(HHV(H, 40), 40) - LLV(L, 40); sp20.Name = "sp20";            // Sell Power 20
         FormulaData ttf20 = ((bp20 - sp20) / (0.5 * (bp20 + sp20))) * 100; ttf20.Name = "ttf20"; // Trend Trigger Factor 20  

         FormulaData bp25 = HHV(H, 50) - REF(LLV(L, 50), 50); bp25.Name = "bp25";              // Buy Power 25
         FormulaData sp25 = REF(HHV(H, 50), 50) - LLV(L, 50); sp25.Name = "sp25";              // Sell Power 25
         FormulaData ttf25 = ((bp25 - sp25) / (0.5 * (bp25 + sp25))) * 100; ttf25.Name = "ttf25"; // Trend Trigger Factor 25  

         FormulaData bp30 = HHV(H, 60) - REF(LLV(L, 60), 60); bp30.Name = "bp30";              // Buy Power 30
         FormulaData sp30 = REF(HHV(H, 60), 60) - LLV(L, 60); sp30.Name = "sp30";              // Sell Power 30
         FormulaData ttf30 = ((bp30 - sp30) / (0.5 * (bp30 + sp30))) * 100; ttf30.Name = "ttf30"; // Trend Trigger Factor 30  

         FormulaData bp35 = HHV(H, 70) - REF(LLV(L, 70), 70); bp35.Name = "bp35";              // Buy Power 35
         FormulaData sp35 = REF(HHV(H, 70), 70) - LLV(L, 70); sp35.Name = "sp35";              // Sell Power 35
         FormulaData ttf35 = ((bp35 - sp35) / (0.5 * (bp35 + sp35))) * 100; ttf35.Name = "ttf35"; // Trend Trigger Factor 35  

         FormulaData bp40 = HHV(H, 80) - REF(LLV(L, 80), 80); bp40.Name = "bp40";              // Buy Power 40
         FormulaData sp40 = REF(HHV(H, 80), 80) - LLV(L, 80); sp40.Name = "sp40";              // Sell Power 40
         FormulaData ttf40 = ((bp40 - sp40) / (0.5 * (bp40 + sp40))) * 100; ttf40.Name = "ttf40"; // Trend Trigger Factor 40                                                                             

         FormulaData bp45 = HHV(H, 90) - REF(LLV(L, 90), 90); bp45.Name = "bp45";              // Buy Power 45                                                                                          
         FormulaData sp45 = REF(HHV(H, 90), 90) - LLV(L, 90); sp45.Name = "sp45";              // Sell Power 45                                                                                          
         FormulaData ttf45 = ((bp45 - sp45) / (0.5 * (bp45 + sp45))) * 100; ttf45.Name = "ttf45"; // Trend Trigger Factor 45                                                                                          

         // Longest lookback: the older 100-bar window only holds full data once 200 bars exist.
         FormulaData bp50 = HHV(H, 100) - REF(LLV(L, 100), 100); bp50.Name = "bp50";           // Buy Power 50                                                                                          
         FormulaData sp50 = REF(HHV(H, 100), 100) - LLV(L, 100); sp50.Name = "sp50";           // Sell Power 50                                                                                          
         FormulaData ttf50 = ((bp50 - sp50) / (0.5 * (bp50 + sp50))) * 100; ttf50.Name = "ttf50"; // Trend Trigger Factor 50                                                                                                

         // The band layout is fixed: BandWidth = (110 - 0) / 11 = 10 units.
         FormulaData width = 11; width.Name = "width";          // number of bands                                                                                                         

         FormulaData lowest = 0; lowest.Name = "lowest";        // bottom of band5                                                                                                       

         FormulaData highest = 110; highest.Name = "highest";   // top of all bands                                                                                                       

         FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth"; // total width of all bands divided into equal widths determined above

         // band1 sits at 110 - 10 = 100, and each following band is 10 lower: band2 = 90 and so on
         // down to band11 = 0. The eleven levels bound ten strips, one for each flag below.
         FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack"); // New Band

         FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack"); // New Band

         FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack"); // New Band

         FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack"); // New Band

         FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack"); // New Band

         FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack"); // New Band

         FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack"); // New Band

         FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack"); // New Band

         FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack"); // New Band

         FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack"); // New Band

         FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack"); // New Band


          // Each flag is 1 when its factor is zero or positive, so a tie between the two window
          // midpoints counts as up. Otherwise it is 0.
          FormulaData A5 = IF(ttf5 >= 0, 1, 0); A5.Name = "A5";

          FormulaData A10 = IF(ttf10 >= 0, 1, 0); A10.Name = "A10";

          FormulaData A15 = IF(ttf15 >= 0, 1, 0); A15.Name = "A15";

          FormulaData A20 = IF(ttf20 >= 0, 1, 0); A20.Name = "A20";

          FormulaData A25 = IF(ttf25 >= 0, 1, 0); A25.Name = "A25";

          FormulaData A30 = IF(ttf30 >= 0, 1, 0); A30.Name = "A30";

          FormulaData A35 = IF(ttf35 >= 0, 1, 0); A35.Name = "A35";

          FormulaData A40 = IF(ttf40 >= 0, 1, 0); A40.Name = "A40";

          FormulaData A45 = IF(ttf45 >= 0, 1, 0); A45.Name = "A45";

          FormulaData A50 = IF(ttf50 >= 0, 1, 0); A50.Name = "A50";

          // Counts the set flags and scales the count to the band grid. For example, seven
          // nonnegative factors give 70, so Total always lands on a multiple of 10 between 0 and
          // 100.
          FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
          Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

          // Three-bar simple average of Total; Totals of 70, 80 and 90 give 80. A single flag
          // flipping for one bar therefore moves this line by about 3.3 instead of 10.
          FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
          TotalA.SetAttrs("Width2,ColorRed");

          // The 100-bar flag owns the top strip between band1 (100) and band2 (90). Each later
          // block takes the next strip down, ending with the 10-bar flag between band10 and
          // band11. Both tracks hold the same two levels in swapped order: flag 1 puts track1 on
          // the upper band, and flag 0 puts it on the lower one.
          FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
          track1_AR50.Name = "track1_AR50";
          track1_AR50.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
          track2_AR50.Name = "track2_AR50";
          track2_AR50.SetAttrs("width2,ColorBlack");

          // Both fills span the same two tracks with opposite conditions. Because A50 is only ever
          // 1 or 0, one of them is active at each bar: AR uses the first brush when the flag is
          // set and BA the second when it is clear. Recolouring means editing both brush strings
          // in all ten blocks.
          FormulaData AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
          AR50.SetAttrs("Brush#70008000");
          FormulaData BA50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
          BA50.SetAttrs("Brush#70800000");

          FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
          track1_AR45.Name = "track1_AR45";
          track1_AR45.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
          track2_AR45.Name = "track2_AR45";
          track2_AR45.SetAttrs("width2,ColorBlack");

          FormulaData AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
          AR45.SetAttrs("Brush#70008000");
          FormulaData BA45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
          BA45.SetAttrs("Brush#70800000");

          FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
          track1_AR40.Name = "track1_AR40";
          track1_AR40.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
          track2_AR40.Name = "track2_AR40";
          track2_AR40.SetAttrs("width2,ColorBlack");

          FormulaData AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
          AR40.SetAttrs("Brush#70008000");
          FormulaData BA40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
          BA40.SetAttrs("Brush#70800000");

          FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
          track1_AR35.Name = "track1_AR35";
          track1_AR35.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
          track2_AR35.Name = "track2_AR35";
          track2_AR35.SetAttrs("width2,ColorBlack");

          FormulaData AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
          AR35.SetAttrs("Brush#70008000");
          FormulaData BA35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
          BA35.SetAttrs("Brush#70800000");

          FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
          track1_AR30.Name = "track1_AR30";
          track1_AR30.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
          track2_AR30.Name = "track2_AR30";
          track2_AR30.SetAttrs("width2,ColorBlack");

          FormulaData AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
          AR30.SetAttrs("Brush#70008000");
          FormulaData BA30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
          BA30.SetAttrs("Brush#70800000");

          FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
          track1_AR25.Name = "track1_AR25";
          track1_AR25.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
          track2_AR25.Name = "track2_AR25";
          track2_AR25.SetAttrs("width2,ColorBlack");

          FormulaData AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
          AR25.SetAttrs("Brush#70008000");
          FormulaData BA25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
          BA25.SetAttrs("Brush#70800000");

          FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
          track1_AR20.Name = "track1_AR20";
          track1_AR20.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
          track2_AR20.Name = "track2_AR20";
          track2_AR20.SetAttrs("width2,ColorBlack");

          FormulaData AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
          AR20.SetAttrs("Brush#70008000");
          FormulaData BA20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
          BA20.SetAttrs("Brush#70800000");

          FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
          track1_AR15.Name = "track1_AR15";
          track1_AR15.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
          track2_AR15.Name = "track2_AR15";
          track2_AR15.SetAttrs("width2,ColorBlack");

          FormulaData AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
          AR15.SetAttrs("Brush#70008000");
          FormulaData BA15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
          BA15.SetAttrs("Brush#70800000");


          FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
          track1_AR10.Name = "track1_AR10";
          track1_AR10.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
          track2_AR10.Name = "track2_AR10";
          track2_AR10.SetAttrs("width2,ColorBlack");

          FormulaData AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
          AR10.SetAttrs("Brush#70008000");
          FormulaData BA10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
          BA10.SetAttrs("Brush#70800000");

          // Bottom strip, driven by the shortest pair of 10-bar windows.
          FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
          track1_AR5.Name = "track1_AR5";
          track1_AR5.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
          track2_AR5.Name = "track2_AR5";
          track2_AR5.SetAttrs("width2,ColorBlack");

          FormulaData AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
          AR5.SetAttrs("Brush#70008000");
          FormulaData BA5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
          BA5.SetAttrs("Brush#70800000");

          // Hides the text of all twenty track lines; Total, TotalA and the fills are left as they
          // are.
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

          // Series order is Total, then TotalA, then the strips from top (100-bar windows) to
          // bottom (10-bar windows). Each strip adds its two tracks followed by its two fills, so
          // a new strip needs its own block above and its four series added here.
          return new FormulaPackage(new[] { Total,
    TotalA,
    track1_AR50, track2_AR50, AR50, BA50,
    track1_AR45, track2_AR45, AR45, BA45,
    track1_AR40, track2_AR40, AR40, BA40,
    track1_AR35, track2_AR35, AR35, BA35,
    track1_AR30, track2_AR30, AR30, BA30,
    track1_AR25, track2_AR25, AR25, BA25,
    track1_AR20, track2_AR20, AR20, BA20,
    track1_AR15, track2_AR15, AR15, BA15,
    track1_AR10, track2_AR10, AR10, BA10,
    track1_AR5, track2_AR5, AR5, BA5
}
, "");
        }

        /// <summary>
        /// Name reported for the indicator; it differs from the class name.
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
