/*
 * Builds a chart indicator from bar-to-bar moves of the price series C, measured over ten
 * look-back windows of 7, 14, 21 and so on up to 70 bars. For each window, up bars and down bars
 * are counted, and whichever side led most recently sets a 0/1 Long flag. The ten flags are summed
 * and scaled into Total, from 0 to 100, and TotalA is a 3-bar average of Total. The same flags
 * drive ten horizontal strips, each lying between two neighbouring fixed band levels and filled
 * with one brush where its flag is 1 and another where it is 0. Run builds every series in one
 * straight pass and returns the plotted series in a FormulaPackage.
 */
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
   [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_7_Thru_70 : FormulaBase
    {
        /// <summary>
        /// Does nothing beyond base construction; all of the indicator's work happens in Run.
        /// </summary>
        public HK_Oracle_Bands_PS_Cycle_Progression_7_Thru_70()
        {
        }

        /// <summary>
        /// Builds every series from the provider's data on each call and returns only the ones
        /// meant for the chart.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
           // Stores the provider in the inherited DataProvider before any series expression below
           // is built.
           DataProvider = DP;


           // IF(C > REF(C,1),1,0) marks each bar that closed above the bar before it, and
           // SUM(...,7) counts those marks over the last 7 bars; the right side counts down bars
           // the same way. B5 is true when down bars outnumber up bars, and unchanged bars count
           // on neither side. Example: 2 up, 4 down and 1 flat over 7 bars gives 2 < 4, so B5 is
           // true.
           FormulaData B5 = SUM(IF(C > REF(C,1),1,0),7) < SUM(IF(C < REF(C,1),1,0),7);
           B5.Name = "B5";
           // A5 is the mirror test. When the counts tie, for example 3 up, 3 down and 1 flat, both
           // A5 and B5 are false, so neither of them resets its BARSSINCE count below.
           FormulaData A5 = (SUM(IF(C > REF(C,1),1,0),7) > SUM(IF(C < REF(C,1),1,0),7));
           A5.Name = "A5";
           // Long5 is true when A5 was true more recently than B5. Example: A5 last true 2 bars
           // ago and B5 last true 5 bars ago gives 2 < 5, so Long5 is 1. Because tie bars reset
           // neither count, the flag keeps its state through ties until the opposite condition
           // appears.
           FormulaData Long5 = (BARSSINCE(A5) < BARSSINCE(B5));
           Long5.Name = "Long5";
           Long5.SetAttrs("ColorGreen");
           // Short5 is the strict opposite test. On a bar where the two BARSSINCE values are
           // equal, Long5 and Short5 are both false, and Long5 then reads as 0 in Total and in the
           // fill tests below.
           FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
           Short5.Name = "Short5";
           Short5.SetAttrs("ColorRed");
           // Each following block repeats the 7-bar logic with a longer window, 7 times the
           // block's position: 14, 21, 28, 35, 42, 49, 56, 63 and 70 bars. The window length is
           // written four times per block, in both SUM calls of both the A and the B line, so
           // changing one window means editing all four numbers.
           FormulaData B10 = SUM(IF(C > REF(C,1),1,0),14) < SUM(IF(C < REF(C,1),1,0),14);
           B10.Name = "B10";
           FormulaData A10 = (SUM(IF(C > REF(C,1),1,0),14) > SUM(IF(C < REF(C,1),1,0),14));
           A10.Name = "A10";
           FormulaData Long10 = (BARSSINCE(A10) < BARSSINCE(B10));
           Long10.Name = "Long10";
           Long10.SetAttrs("ColorGreen");
           FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
           Short10.Name = "Short10";
           Short10.SetAttrs("ColorRed");
           FormulaData B15 = SUM(IF(C > REF(C,1),1,0),21) < SUM(IF(C < REF(C,1),1,0),21);
           B15.Name = "B15";
           FormulaData A15 = (SUM(IF(C > REF(C,1),1,0),21) > SUM(IF(C < REF(C,1),1,0),21));
           A15.Name = "A15";
           FormulaData Long15 = (BARSSINCE(A15) < BARSSINCE(B15));
           Long15.Name = "Long15";
           Long15.SetAttrs("ColorGreen");
           FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
           Short15.Name = "Short15";
           Short15.SetAttrs("ColorRed");
           FormulaData B20 = SUM(IF(C > REF(C,1),1,0),28) < SUM(IF(C < REF(C,1),1,0),28);
           B20.Name = "B20";
           FormulaData A20 = (SUM(IF(C > REF(C,1),1,0),28) > SUM(IF(C < REF(C,1),1,0),28));
           A20.Name = "A20";
           FormulaData Long20 = (BARSSINCE(A20) < BARSSINCE(B20));
           Long20.Name = "Long20";
           Long20.SetAttrs("ColorGreen");
           FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
           Short20.Name = "Short20";
           Short20.SetAttrs("ColorRed");
           FormulaData B25 = SUM(IF(C > REF(C,1),1,0),35) < SUM(IF(C < REF(C,1),1,0),35);
           B25.Name = "B25";
           FormulaData A25 = (SUM(IF(C > REF(C,1),1,0),35) > SUM(IF(C < REF(C,1),1,0),35));
           A25.Name = "A25";
           FormulaData Long25 = (BARSSINCE(A25) < BARSSINCE(B25));
           Long25.Name = "Long25";
           Long25.SetAttrs("ColorGreen");
           FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
           Short25.Name = "Short25";
           Short25.SetAttrs("ColorRed");
           FormulaData B30 = SUM(IF(C > REF(C,1),1,0),42) < SUM(IF(C < REF(C,1),1,0),42);
           B30.Name = "B30";
           FormulaData A30 = (SUM(IF(C > REF(C,1),1,0),42) > SUM(IF(C < REF(C,1),1,0),42));
           A30.Name = "A30";
           FormulaData Long30 = (BARSSINCE(A30) < BARSSINCE(B30));
           Long30.Name = "Long30";
           Long30.SetAttrs("ColorGreen");
           FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
           Short30.Name = "Short30";
           Short30.SetAttrs("ColorRed");
           FormulaData B35 = SUM(IF(C > REF(C,1),1,0),49) < SUM(IF(C < REF(C,1),1,0),49);
           B35.Name = "B35";
           FormulaData A35 = (SUM(IF(C > REF(C,1),1,0),49) > SUM(IF(C < REF(C,1),1,0),49));
           A35.Name = "A35";
           FormulaData Long35 = (BARSSINCE(A35) < BARSSINCE(B35));
           Long35.Name = "Long35";
           Long35.SetAttrs("ColorGreen");
           FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
           Short35.Name = "Short35";
           Short35.SetAttrs("ColorRed");
           FormulaData B40 = SUM(IF(C > REF(C,1),1,0),56) < SUM(IF(C < REF(C,1),1,0),56);
           B40.Name = "B40";
           FormulaData A40 = (SUM(IF(C > REF(C,1),1,0),56) > SUM(IF(C < REF(C,1),1,0),56));
           A40.Name = "A40";
           FormulaData Long40 = (BARSSINCE(A40) < BARSSINCE(B40));
           Long40.Name = "Long40";
           Long40.SetAttrs("ColorGreen");
           FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
           Short40.Name = "Short40";
           Short40.SetAttrs("ColorRed");
           FormulaData B45 = SUM(IF(C > REF(C,1),1,0),63) < SUM(IF(C < REF(C,1),1,0),63);
           B45.Name = "B45";
           FormulaData A45 = (SUM(IF(C > REF(C,1),1,0),63) > SUM(IF(C < REF(C,1),1,0),63));
           A45.Name = "A45";
           FormulaData Long45 = (BARSSINCE(A45) < BARSSINCE(B45));
           Long45.Name = "Long45";
           Long45.SetAttrs("ColorGreen");
           FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
           Short45.Name = "Short45";
           Short45.SetAttrs("ColorRed");
           FormulaData B50 = SUM(IF(C > REF(C,1),1,0),70) < SUM(IF(C < REF(C,1),1,0),70);
           B50.Name = "B50";
           FormulaData A50 = (SUM(IF(C > REF(C,1),1,0),70) > SUM(IF(C < REF(C,1),1,0),70));
           A50.Name = "A50";
           FormulaData Long50 = (BARSSINCE(A50) < BARSSINCE(B50));
           Long50.Name = "Long50";
           Long50.SetAttrs("ColorGreen");
           FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
           Short50.Name = "Short50";
           Short50.SetAttrs("ColorRed");
           // Each Long flag is 1 or 0, so the sum counts how many of the ten windows are currently
           // long, and the factor 10 maps that count onto 0 to 100. Example: the 7 through 42 bar
           // windows long and the other four not gives 6 * 10 = 60.
           FormulaData Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10;
           Total.Name = "Total";
           Total.SetAttrs("Width2,ColorBlack");
           // Smooths Total with a 3-bar moving average; Total values of 60, 70 and 80 give 70.
           FormulaData TotalA = MA(Total,3);
           TotalA.Name = "TotalA";
           TotalA.SetAttrs("Width2,ColorRed");
           // width, lowest and highest are constant series that fix the band grid. width is the
           // number of equal steps between highest and lowest.
           FormulaData width = 11;
           width.Name = "width";
           FormulaData lowest = 0;
           lowest.Name = "lowest";
           FormulaData highest = 110;
           highest.Name = "highest";
           // With these constants, BandWidth = (110 - 0) / 11 = 10, the height of each strip.
           FormulaData BandWidth = (highest-lowest)/width; BandWidth.Name = "BandWidth";
           // Each band steps down one BandWidth from the one above it: band1 = 100, band2 = 90 and
           // so on to band11 = 0, so band k = highest - k * BandWidth. These are the same levels
           // Total can take, so every strip edge sits on one of Total's 10-point steps, and
           // nothing is drawn between 110 and 100.
           FormulaData band1 = highest-BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
           FormulaData band2 = band1-BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
           FormulaData band3 = band2-BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
           FormulaData band4 = band3-BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
           FormulaData band5 = band4-BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
           FormulaData band6 = band5-BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
           FormulaData band7 = band6-BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
           FormulaData band8 = band7-BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
           FormulaData band9 = band8-BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
           FormulaData band10 = band9-BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
           FormulaData band11 = band10-BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
           // The 7-bar window's strip lies between band1 and band2, from 100 down to 90. The IF
           // only swaps which track is the upper edge: when Long5 is 1, track1 is band1 and track2
           // is band2, otherwise the reverse. Either way the two tracks bound the same strip.
           FormulaData track1_Long5 = IF(Long5 == 1, band1, band2); track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
           FormulaData track2_Long5 = IF(Long5 == 1, band2, band1); track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
           // FILLRGN fills between the two tracks on bars where its condition holds. For a 0/1
           // flag, exactly one of UPFILL (Long5 == 1) and DWFILL (Long5 == 0) applies on each bar,
           // and a tie bar, where Long5 is 0, gets the DW brush.
           FormulaData Long5UPFILL = FILLRGN(Long5 == 1, track1_Long5, track2_Long5); Long5UPFILL.SetAttrs("Brush#70008000");
           FormulaData Long5DWFILL = FILLRGN(Long5 == 0, track1_Long5, track2_Long5); Long5DWFILL.SetAttrs("Brush#70800000");
           // Each later window takes the next strip down. The 14-bar window uses band2 and band3,
           // and so on until the 70-bar window uses band10 and band11, which spans 10 down to 0.
           // The pair must move down by exactly one band per window, or strips will overlap or
           // leave gaps.
           FormulaData track1_Long10 = IF(Long10 == 1, band2, band3); track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
           FormulaData track2_Long10 = IF(Long10 == 1, band3, band2); track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
           FormulaData Long10UPFILL = FILLRGN(Long10 == 1, track1_Long10, track2_Long10); Long10UPFILL.SetAttrs("Brush#70008000");
           FormulaData Long10DWFILL = FILLRGN(Long10 == 0, track1_Long10, track2_Long10); Long10DWFILL.SetAttrs("Brush#70800000");
           FormulaData track1_Long15 = IF(Long15 == 1, band3, band4); track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
           FormulaData track2_Long15 = IF(Long15 == 1, band4, band3); track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
           FormulaData Long15UPFILL = FILLRGN(Long15 == 1, track1_Long15, track2_Long15); Long15UPFILL.SetAttrs("Brush#70008000");
           FormulaData Long15DWFILL = FILLRGN(Long15 == 0, track1_Long15, track2_Long15); Long15DWFILL.SetAttrs("Brush#70800000");
           FormulaData track1_Long20 = IF(Long20 == 1, band4, band5); track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
           FormulaData track2_Long20 = IF(Long20 == 1, band5, band4); track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
           FormulaData Long20UPFILL = FILLRGN(Long20 == 1, track1_Long20, track2_Long20); Long20UPFILL.SetAttrs("Brush#70008000");
           FormulaData Long20DWFILL = FILLRGN(Long20 == 0, track1_Long20, track2_Long20); Long20DWFILL.SetAttrs("Brush#70800000");
           FormulaData track1_Long25 = IF(Long25 == 1, band5, band6); track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
           FormulaData track2_Long25 = IF(Long25 == 1, band6, band5); track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
           FormulaData Long25UPFILL = FILLRGN(Long25 == 1, track1_Long25, track2_Long25); Long25UPFILL.SetAttrs("Brush#70008000");
           FormulaData Long25DWFILL = FILLRGN(Long25 == 0, track1_Long25, track2_Long25); Long25DWFILL.SetAttrs("Brush#70800000");
           FormulaData track1_Long30 = IF(Long30 == 1, band6, band7); track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
           FormulaData track2_Long30 = IF(Long30 == 1, band7, band6); track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
           FormulaData Long30UPFILL = FILLRGN(Long30 == 1, track1_Long30, track2_Long30); Long30UPFILL.SetAttrs("Brush#70008000");
           FormulaData Long30DWFILL = FILLRGN(Long30 == 0, track1_Long30, track2_Long30); Long30DWFILL.SetAttrs("Brush#70800000");
           FormulaData track1_Long35 = IF(Long35 == 1, band7, band8); track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
           FormulaData track2_Long35 = IF(Long35 == 1, band8, band7); track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
           FormulaData Long35UPFILL = FILLRGN(Long35 == 1, track1_Long35, track2_Long35); Long35UPFILL.SetAttrs("Brush#70008000");
           FormulaData Long35DWFILL = FILLRGN(Long35 == 0, track1_Long35, track2_Long35); Long35DWFILL.SetAttrs("Brush#70800000");
           FormulaData track1_Long40 = IF(Long40 == 1, band8, band9); track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
           FormulaData track2_Long40 = IF(Long40 == 1, band9, band8); track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
           FormulaData Long40UPFILL = FILLRGN(Long40 == 1, track1_Long40, track2_Long40); Long40UPFILL.SetAttrs("Brush#70008000");
           FormulaData Long40DWFILL = FILLRGN(Long40 == 0, track1_Long40, track2_Long40); Long40DWFILL.SetAttrs("Brush#70800000");
           FormulaData track1_Long45 = IF(Long45 == 1, band9, band10); track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
           FormulaData track2_Long45 = IF(Long45 == 1, band10, band9); track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
           FormulaData Long45UPFILL = FILLRGN(Long45 == 1, track1_Long45, track2_Long45); Long45UPFILL.SetAttrs("Brush#70008000");
           FormulaData Long45DWFILL = FILLRGN(Long45 == 0, track1_Long45, track2_Long45); Long45DWFILL.SetAttrs("Brush#70800000");
           FormulaData track1_Long50 = IF(Long50 == 1, band10, band11); track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
           FormulaData track2_Long50 = IF(Long50 == 1, band11, band10); track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
           FormulaData Long50UPFILL = FILLRGN(Long50 == 1, track1_Long50, track2_Long50); Long50UPFILL.SetAttrs("Brush#70008000");
           FormulaData Long50DWFILL = FILLRGN(Long50 == 0, track1_Long50, track2_Long50); Long50DWFILL.SetAttrs("Brush#70800000");
           // SETTEXTVISIBLE(..., false) is applied to all twenty track series and to nothing else,
           // so Total, TotalA and the fills keep their default text behaviour.
           SETTEXTVISIBLE(track1_Long5,false);
           SETTEXTVISIBLE(track2_Long5,false);
           SETTEXTVISIBLE(track1_Long10,false);
           SETTEXTVISIBLE(track2_Long10,false);
           SETTEXTVISIBLE(track1_Long15,false);
           SETTEXTVISIBLE(track2_Long15,false);
           SETTEXTVISIBLE(track1_Long20,false);
           SETTEXTVISIBLE(track2_Long20,false);
           SETTEXTVISIBLE(track1_Long25,false);
           SETTEXTVISIBLE(track2_Long25,false);
           SETTEXTVISIBLE(track1_Long30,false);
           SETTEXTVISIBLE(track2_Long30,false);
           SETTEXTVISIBLE(track1_Long35,false);
           SETTEXTVISIBLE(track2_Long35,false);
           SETTEXTVISIBLE(track1_Long40,false);
           SETTEXTVISIBLE(track2_Long40,false);
           SETTEXTVISIBLE(track1_Long45,false);
           SETTEXTVISIBLE(track2_Long45,false);
           SETTEXTVISIBLE(track1_Long50,false);
           SETTEXTVISIBLE(track2_Long50,false);
           // The list order is Total, then TotalA, then for each window from 7 to 70 bars its two
           // tracks followed by its UP and DW fills, 42 series in all. The bands, the A and B
           // tests and the Short flags feed these series but are not themselves in the list.
           return new FormulaPackage(new FormulaData[] { Total,TotalA,track1_Long5,track2_Long5,Long5UPFILL,Long5DWFILL,track1_Long10,track2_Long10,Long10UPFILL,Long10DWFILL,track1_Long15,track2_Long15,Long15UPFILL,Long15DWFILL,track1_Long20,track2_Long20,Long20UPFILL,Long20DWFILL,track1_Long25,track2_Long25,Long25UPFILL,Long25DWFILL,track1_Long30,track2_Long30,Long30UPFILL,Long30DWFILL,track1_Long35,track2_Long35,Long35UPFILL,Long35DWFILL,track1_Long40,track2_Long40,Long40UPFILL,Long40DWFILL,track1_Long45,track2_Long45,Long45UPFILL,Long45DWFILL,track1_Long50,track2_Long50,Long50UPFILL,Long50DWFILL,}, "");
         }
    
        /// <summary>
        /// Name under which the host shows this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }
    
        /// <summary>
        /// Returns an empty description, so the host gets no descriptive text for this formula.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
