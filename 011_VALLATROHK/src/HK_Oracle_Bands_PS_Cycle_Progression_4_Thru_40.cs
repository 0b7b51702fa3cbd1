/*
 * Builds a chart study that measures, over ten look-back windows of 4 to 40 bars in steps of 4,
 * whether up-closes or down-closes last outnumbered each other. Each window yields a 1/0 Long
 * flag. Run sums these flags into a 0–100 Total score and its 3-bar average. It also draws one
 * horizontal strip per window, stacked from top to bottom, filled with one brush while the flag is
 * 1 and another while it is 0. All series are built in one pass inside Run and handed back
 * together in a FormulaPackage.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK 
{
    /// <summary>
    /// The attribute places the study under the "HK" category; Run is its only logic, and the empty
    /// constructor sets up nothing.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_4_Thru_40 : FormulaBase
    {        
        public HK_Oracle_Bands_PS_Cycle_Progression_4_Thru_40()
        {
                   
        }

        /// <summary>
        /// Builds every series as a whole-history expression rather than looping over bars, so the
        /// order of statements only has to follow the dependencies: the flags, then Total, then the
        /// bands, then the tracks and fills.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
           // Stored before any series is built, since every expression below starts from the close
           // series C.
           DataProvider = DP;

           // IF(C > REF(C,1),1,0) marks each up-close and the SUM adds them over the last 4 bars;
           // down-closes are counted the same way, and unchanged closes count for neither. For
           // example, changes of up, up, down, flat give 2 ups against 1 down, so A5 is true and
           // B5 is false; with 2 against 2 both are false.
           FormulaData B5 = SUM(IF(C > REF(C, 1), 1, 0), 4) < SUM(IF(C < REF(C, 1), 1, 0), 4); B5.Name = "B5";
           FormulaData A5 = SUM(IF(C > REF(C, 1), 1, 0), 4) > SUM(IF(C < REF(C, 1), 1, 0), 4); A5.Name = "A5";
           // A5 and B5 can never both hold on one bar. On a bar where A5 holds, BARSSINCE(A5) is 0
           // and BARSSINCE(B5) is at least 1, so Long5 is 1. On a tie bar neither resets, so Long5
           // keeps whichever side was true most recently.
           FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
           // Short5 is the opposite comparison. It is not summed, drawn or returned below.
           FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
           
           // Same construction as the 4-bar set, over an 8-bar window; each later group widens the
           // window by 4 more bars, up to 40.
           FormulaData B10 = SUM(IF(C > REF(C, 1), 1, 0), 8) < SUM(IF(C < REF(C, 1), 1, 0), 8); B10.Name = "B10";
           FormulaData A10 = SUM(IF(C > REF(C, 1), 1, 0), 8) > SUM(IF(C < REF(C, 1), 1, 0), 8); A10.Name = "A10";
           FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
           FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
           
           FormulaData B15 = SUM(IF(C > REF(C, 1), 1, 0), 12) < SUM(IF(C < REF(C, 1), 1, 0), 12); B15.Name = "B15";
           FormulaData A15 = SUM(IF(C > REF(C, 1), 1, 0), 12) > SUM(IF(C < REF(C, 1), 1, 0), 12); A15.Name = "A15";
           FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
           FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
           
           FormulaData B20 = SUM(IF(C > REF(C, 1), 1, 0), 16) < SUM(IF(C < REF(C, 1), 1, 0), 16); B20.Name = "B20";
           FormulaData A20 = SUM(IF(C > REF(C, 1), 1, 0), 16) > SUM(IF(C < REF(C, 1), 1, 0), 16); A20.Name = "A20";
           FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
           FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
           
           FormulaData B25 = SUM(IF(C > REF(C, 1), 1, 0), 20) < SUM(IF(C < REF(C, 1), 1, 0), 20); B25.Name = "B25";
           FormulaData A25 = SUM(IF(C > REF(C, 1), 1, 0), 20) > SUM(IF(C < REF(C, 1), 1, 0), 20); A25.Name = "A25";
           FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
           FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
           
           // 24-bar window; as the windows grow, a single close moves the counts less, so these
           // flags switch less often than the short ones.
           FormulaData B30 = SUM(IF(C > REF(C, 1), 1, 0), 24) < SUM(IF(C < REF(C, 1), 1, 0), 24); B30.Name = "B30";
           FormulaData A30 = SUM(IF(C > REF(C, 1), 1, 0), 24) > SUM(IF(C < REF(C, 1), 1, 0), 24); A30.Name = "A30";
           FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
           FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
           
           FormulaData B35 = SUM(IF(C > REF(C, 1), 1, 0), 28) < SUM(IF(C < REF(C, 1), 1, 0), 28); B35.Name = "B35";
           FormulaData A35 = SUM(IF(C > REF(C, 1), 1, 0), 28) > SUM(IF(C < REF(C, 1), 1, 0), 28); A35.Name = "A35";
           FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
           FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
           
           FormulaData B40 = SUM(IF(C > REF(C, 1), 1, 0), 32) < SUM(IF(C < REF(C, 1), 1, 0), 32); B40.Name = "B40";
           FormulaData A40 = SUM(IF(C > REF(C, 1), 1, 0), 32) > SUM(IF(C < REF(C, 1), 1, 0), 32); A40.Name = "A40";
           FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
           FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
           
           FormulaData B45 = SUM(IF(C > REF(C, 1), 1, 0), 36) < SUM(IF(C < REF(C, 1), 1, 0), 36); B45.Name = "B45";
           FormulaData A45 = SUM(IF(C > REF(C, 1), 1, 0), 36) > SUM(IF(C < REF(C, 1), 1, 0), 36); A45.Name = "A45";
           FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
           FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
           
           // The widest window, 40 bars; it feeds the bottom strip below.
           FormulaData B50 = SUM(IF(C > REF(C, 1), 1, 0), 40) < SUM(IF(C < REF(C, 1), 1, 0), 40); B50.Name = "B50";
           FormulaData A50 = SUM(IF(C > REF(C, 1), 1, 0), 40) > SUM(IF(C < REF(C, 1), 1, 0), 40); A50.Name = "A50";
           FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
           FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");

            // Each Long flag is 1 or 0, so the sum runs from 0 to 10 and the scale by 10 gives 0
            // to 100. With 7 of the 10 windows long, Total is 70.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack"); 
            // A 3-bar simple average of Total; for instance, Totals of 60, 70 and 80 average to
            // 70.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // These three constants fix the band grid. The 0–110 range split into 11 parts gives
            // strips 10 apart, so the grid shares Total's 0–100 scale.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // (110 - 0) / 11 = 10.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band is 10 below the previous one: band1 is 100, band2 is 90, and so on down to
            // band11 at 0, giving ten strips between consecutive bands.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1";band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2";band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3";band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4";band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5";band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6";band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7";band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8";band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9";band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10";band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11";band11.SetAttrs("Width2,ColorBlack");


            // The 4-bar flag owns the top strip, between band1 (100) and band2 (90). When Long5 is
            // 1, track1 sits at 100 and track2 at 90; otherwise the two levels swap.
            FormulaData track1_Long5 = IF(Long5 == 1, band1, band2); track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
            // Because both tracks always hold the same two levels in some order, the strip between
            // them always has full height. Only the fill chosen below changes with the flag.
            FormulaData track2_Long5 = IF(Long5 == 1, band2, band1); track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
            // FILLRGN fills between the two tracks only where its condition holds. This fill
            // covers bars with Long5 equal to 1.
            FormulaData dark_green_Long5 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5); dark_green_Long5.SetAttrs("Brush#70008000");
            // Covers every bar where Long5 is 0, whether Short5 holds or not, so each bar of the
            // strip gets exactly one of the two brushes.
            FormulaData Brown_Long5 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5); Brown_Long5.SetAttrs("Brush#70800000");
            
            // Each next window moves down one strip: the 8-bar flag uses band2/band3 (90–80), and
            // so on.
            FormulaData track1_Long10 = IF(Long10 == 1, band2, band3); track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 = IF(Long10 == 1, band3, band2); track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData dark_green_Long10 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10); dark_green_Long10.SetAttrs("Brush#70008000");
            FormulaData Brown_Long10 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10); Brown_Long10.SetAttrs("Brush#70800000");           
            
            FormulaData track1_Long15 = IF(Long15 == 1, band3, band4); track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = IF(Long15 == 1, band4, band3); track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData dark_green_Long15 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15); dark_green_Long15.SetAttrs("Brush#70008000");
            FormulaData Brown_Long15 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15); Brown_Long15.SetAttrs("Brush#70800000");
            
            FormulaData track1_Long20 = IF(Long20 == 1, band4, band5); track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = IF(Long20 == 1, band5, band4); track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData dark_green_Long20 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20); dark_green_Long20.SetAttrs("Brush#70008000");
           FormulaData Brown_Long20 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20); Brown_Long20.SetAttrs("Brush#70800000");
            
            FormulaData track1_Long25 = IF(Long25 == 1, band5, band6); track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 = IF(Long25 == 1, band6, band5); track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData dark_green_Long25 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25); dark_green_Long25.SetAttrs("Brush#70008000");
            FormulaData Brown_Long25 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25); Brown_Long25.SetAttrs("Brush#70800000");
            
            FormulaData track1_Long30 = IF(Long30 == 1, band6, band7); track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = IF(Long30 == 1, band7, band6); track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData dark_green_Long30 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30); dark_green_Long30.SetAttrs("Brush#70008000");
            FormulaData Brown_Long30 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30); Brown_Long30.SetAttrs("Brush#70800000");
            
            FormulaData track1_Long35 = IF(Long35 == 1, band7, band8); track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = IF(Long35 == 1, band8, band7); track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData dark_green_Long35 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35); dark_green_Long35.SetAttrs("Brush#70008000");
            FormulaData Brown_Long35 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35); Brown_Long35.SetAttrs("Brush#70800000");
            
            FormulaData track1_Long40 = IF(Long40 == 1, band8, band9); track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = IF(Long40 == 1, band9, band8); track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData dark_green_Long40 = FILLRGN( Long40 == 1, track1_Long40, track2_Long40); dark_green_Long40.SetAttrs("Brush#70008000");
            FormulaData Brown_Long40 = FILLRGN( Long40 == 0, track1_Long40, track2_Long40); Brown_Long40.SetAttrs("Brush#70800000");
            
            FormulaData track1_Long45 = IF(Long45 == 1, band9, band10); track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = IF(Long45 == 1, band10, band9); track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData dark_green_Long45 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45); dark_green_Long45.SetAttrs("Brush#70008000");
            FormulaData Brown_Long45 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45); Brown_Long45.SetAttrs("Brush#70800000");
            
            // The 40-bar flag takes the bottom strip, between band10 (10) and band11 (0), so the
            // ten strips run 4-bar at the top down to 40-bar at the bottom.
            FormulaData track1_Long50 = IF(Long50 == 1, band10, band11); track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 = IF(Long50 == 1, band11, band10); track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData dark_green_Long50 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50); dark_green_Long50.SetAttrs("Brush#70008000");
            FormulaData Brown_Long50 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50); Brown_Long50.SetAttrs("Brush#70800000");
           
            // Turns text visibility off for each of the 20 track lines; Total, TotalA and the
            // fills are not passed to this call.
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

           // Only Total, TotalA and each window's two tracks and two fills are returned, 42 series
           // in all. The A, B, Long and band series reach the output only through these.
           return new FormulaPackage(new FormulaData[] {
               Total, TotalA,
               track1_Long5, track2_Long5, dark_green_Long5, Brown_Long5,
               track1_Long10, track2_Long10, dark_green_Long10, Brown_Long10,
               track1_Long15, track2_Long15, dark_green_Long15, Brown_Long15,
               track1_Long20, track2_Long20, dark_green_Long20, Brown_Long20,
               track1_Long25, track2_Long25, dark_green_Long25, Brown_Long25,
               track1_Long30, track2_Long30, dark_green_Long30, Brown_Long30,
               track1_Long35, track2_Long35, dark_green_Long35, Brown_Long35,
               track1_Long40, track2_Long40, dark_green_Long40, Brown_Long40,
               track1_Long45, track2_Long45, dark_green_Long45, Brown_Long45,
               track1_Long50, track2_Long50, dark_green_Long50, Brown_Long50 }, "");
        }

        /// <summary>
        /// LongName gives the study the display name "Bands", while Description stays an empty
        /// string.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";
    }
}
