/*
 * Scores the closing-price trend over ten lookback windows of 8, 16, 24 and so on up to 80 bars.
 * It draws that score both as a line and as a stack of coloured strips. For each window it
 * compares up-closes with down-closes and turns the side that won most recently into a 0/1 long
 * state. The ten states, each times ten, make a 0-100 total with a three-bar average. Fixed levels
 * 100, 90 … 0 split the panel into ten strips, one per window, and each strip is filled with one
 * brush while its window is long and with the other while it is not. All series are built inside
 * Run, and only the total, its average, the strip edges and the fills are returned.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    /// <summary>
    /// Listed under the LANDERA category. The class computes a 0-100 score from ten
    /// close-direction windows and draws one coloured strip per window.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_8_Thru_80 : FormulaBase
    {
        /// <summary>
        /// The constructor does no set-up; every series is built fresh on each call to Run.
        /// </summary>
        public HK_Oracle_Bands_PS_Cycle_Progression_8_Thru_80()
            : base()
        {
        
        }

        /// <summary>
        /// Builds every series in a fixed order: the per-window states, then the total, the band
        /// levels, the per-window strips and their fills, and finally the package. Each later stage
        /// reads only series made earlier in the method.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The data provider is stored before any series expression runs, because C and the
            // helper calls below work on the bars of the data set here.
            this.DataProvider = DP;

            // IF(C > REF(C,1),1,0) is 1 on each bar whose close is above the previous close, so
            // the 8-bar SUM counts up-closes. The right side counts down-closes the same way, and
            // unchanged closes count on neither side. B5 is 1 when down-closes outnumber
            // up-closes; for example 3 up, 4 down and 1 flat gives B5 = 1.
            FormulaData B5 =  (SUM(IF(C > REF(C,1),1,0),8) < SUM(IF(C < REF(C,1),1,0),8));
            B5.Name = "B5";
            // A5 is the mirror test. A5 and B5 can never both be 1 on the same bar, and both are 0
            // when the counts tie, as with 4 up and 4 down.
            FormulaData A5 =  (SUM(IF(C > REF(C,1),1,0),8) > SUM(IF(C < REF(C,1),1,0),8));
            A5.Name = "A5";
            // Long5 is 1 when the last bar with A5 true is more recent than the last bar with B5
            // true. Tie bars set neither flag, so they keep the state: if A5 fires and three tied
            // bars follow, BARSSINCE(A5) = 3 is still below BARSSINCE(B5), and Long5 stays 1.
            FormulaData Long5 =  (BARSSINCE(A5) < BARSSINCE(B5));
            Long5.Name="Long5";
            Long5.SetAttrs("ColorGreen");
            // Short5 uses the strict opposite comparison, so on a bar where the two distances are
            // equal neither Long5 nor Short5 is 1.
            FormulaData Short5 =  (BARSSINCE(A5) > BARSSINCE(B5));
            Short5.Name="Short5";
            Short5.SetAttrs("ColorRed");
            // This block repeats the 8-bar construction over 16 bars. Each following block adds 8
            // more bars, ending at 80 for the series with the 50 suffix, and every window feeds
            // Total and its own strip in the same way.
            FormulaData B10 =  (SUM(IF(C > REF(C,1),1,0),16) < SUM(IF(C < REF(C,1),1,0),16));
            B10.Name = "B10";
            FormulaData A10 =  (SUM(IF(C > REF(C,1),1,0),16) > SUM(IF(C < REF(C,1),1,0),16));
            A10.Name = "A10";
            FormulaData Long10 =  (BARSSINCE(A10) < BARSSINCE(B10));
            Long10.Name="Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 =  (BARSSINCE(A10) > BARSSINCE(B10));
            Short10.Name="Short10";
            Short10.SetAttrs("ColorRed");
            FormulaData B15 =  (SUM(IF(C > REF(C,1),1,0),24) < SUM(IF(C < REF(C,1),1,0),24));
            B15.Name = "B15";
            FormulaData A15 =  (SUM(IF(C > REF(C,1),1,0),24) > SUM(IF(C < REF(C,1),1,0),24));
            A15.Name = "A15";
            FormulaData Long15 =  (BARSSINCE(A15) < BARSSINCE(B15));
            Long15.Name="Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 =  (BARSSINCE(A15) > BARSSINCE(B15));
            Short15.Name="Short15";
            Short15.SetAttrs("ColorRed");
            FormulaData B20 =  (SUM(IF(C > REF(C,1),1,0),32) < SUM(IF(C < REF(C,1),1,0),32));
            B20.Name = "B20";
            FormulaData A20 =  (SUM(IF(C > REF(C,1),1,0),32) > SUM(IF(C < REF(C,1),1,0),32));
            A20.Name = "A20";
            FormulaData Long20 =  (BARSSINCE(A20) < BARSSINCE(B20));
            Long20.Name="Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 =  (BARSSINCE(A20) > BARSSINCE(B20));
            Short20.Name="Short20";
            Short20.SetAttrs("ColorRed");
            FormulaData B25 =  (SUM(IF(C > REF(C,1),1,0),40) < SUM(IF(C < REF(C,1),1,0),40));
            B25.Name = "B25";
            FormulaData A25 =  (SUM(IF(C > REF(C,1),1,0),40) > SUM(IF(C < REF(C,1),1,0),40));
            A25.Name = "A25";
            FormulaData Long25 =  (BARSSINCE(A25) < BARSSINCE(B25));
            Long25.Name="Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 =  (BARSSINCE(A25) > BARSSINCE(B25));
            Short25.Name="Short25";
            Short25.SetAttrs("ColorRed");
            FormulaData B30 =  (SUM(IF(C > REF(C,1),1,0),48) < SUM(IF(C < REF(C,1),1,0),48));
            B30.Name = "B30";
            FormulaData A30 =  (SUM(IF(C > REF(C,1),1,0),48) > SUM(IF(C < REF(C,1),1,0),48));
            A30.Name = "A30";
            FormulaData Long30 =  (BARSSINCE(A30) < BARSSINCE(B30));
            Long30.Name="Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 =  (BARSSINCE(A30) > BARSSINCE(B30));
            Short30.Name="Short30";
            Short30.SetAttrs("ColorRed");
            FormulaData B35 =  (SUM(IF(C > REF(C,1),1,0),56) < SUM(IF(C < REF(C,1),1,0),56));
            B35.Name = "B35";
            FormulaData A35 =  (SUM(IF(C > REF(C,1),1,0),56) > SUM(IF(C < REF(C,1),1,0),56));
            A35.Name = "A35";
            FormulaData Long35 =  (BARSSINCE(A35) < BARSSINCE(B35));
            Long35.Name="Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 =  (BARSSINCE(A35) > BARSSINCE(B35));
            Short35.Name="Short35";
            Short35.SetAttrs("ColorRed");
            FormulaData B40 =  (SUM(IF(C > REF(C,1),1,0),64) < SUM(IF(C < REF(C,1),1,0),64));
            B40.Name = "B40";
            FormulaData A40 =  (SUM(IF(C > REF(C,1),1,0),64) > SUM(IF(C < REF(C,1),1,0),64));
            A40.Name = "A40";
            FormulaData Long40 =  (BARSSINCE(A40) < BARSSINCE(B40));
            Long40.Name="Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 =  (BARSSINCE(A40) > BARSSINCE(B40));
            Short40.Name="Short40";
            Short40.SetAttrs("ColorRed");
            FormulaData B45 =  (SUM(IF(C > REF(C,1),1,0),72) < SUM(IF(C < REF(C,1),1,0),72));
            B45.Name = "B45";
            FormulaData A45 =  (SUM(IF(C > REF(C,1),1,0),72) > SUM(IF(C < REF(C,1),1,0),72));
            A45.Name = "A45";
            FormulaData Long45 =  (BARSSINCE(A45) < BARSSINCE(B45));
            Long45.Name="Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 =  (BARSSINCE(A45) > BARSSINCE(B45));
            Short45.Name="Short45";
            Short45.SetAttrs("ColorRed");
            // This is the longest window, 80 bars. Its Long50 state drives the bottom strip and
            // the last tenth of Total.
            FormulaData B50 =  (SUM(IF(C > REF(C,1),1,0),80) < SUM(IF(C < REF(C,1),1,0),80));
            B50.Name = "B50";
            FormulaData A50 =  (SUM(IF(C > REF(C,1),1,0),80) > SUM(IF(C < REF(C,1),1,0),80));
            A50.Name = "A50";
            FormulaData Long50 =  (BARSSINCE(A50) < BARSSINCE(B50));
            Long50.Name="Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 =  (BARSSINCE(A50) > BARSSINCE(B50));
            Short50.Name="Short50";
            Short50.SetAttrs("ColorRed");
            // Each Long series is 0 or 1, so the sum times 10 runs from 0 to 100 in steps of 10.
            // For example, seven long windows give (7) * 10 = 70.
            FormulaData Total =  (((((((((((Long5+Long10)+Long15)+Long20)+Long25)+Long30)+Long35)+Long40)+Long45)+Long50)*10));
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // This is a simple three-bar average of Total, so it can fall between the steps. For
            // example, totals of 70, 80 and 90 average to 80, and 70, 70 and 80 average to 76.67.
            FormulaData TotalA =  MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The layout constants describe eleven equal bands across 0..110. Changing any one of
            // the three moves every strip edge below.
            FormulaData width =  11;
            width.Name = "width";
            FormulaData lowest =  0;
            lowest.Name = "lowest";
            FormulaData highest =  110;
            highest.Name = "highest";
            // (110 - 0) / 11 = 10, which is the height of each strip and matches the 10 points
            // each window adds to Total.
            FormulaData BandWidth =  ((highest-lowest)/width);
            BandWidth.Name = "BandWidth";
            // Each band is one BandWidth below the previous one: band1 = 100, band2 = 90, and so
            // on down to band11 = 0. The chain has to be computed in this order because each level
            // is derived from the one above it.
            FormulaData band1 =  (highest-BandWidth);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 =  (band1-BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 =  (band2-BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 =  (band3-BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 =  (band4-BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 =  (band5-BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 =  (band6-BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 =  (band7-BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 =  (band8-BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 =  (band9-BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 =  (band10-BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // While Long5 is 1, track1 lies on band1 (100) and track2 on band2 (90). While Long5
            // is 0 the two swap. Either way the pair bounds the 90-100 strip, and only which line
            // is upper changes with the state.
            FormulaData track1_Long5 =  IF((Long5 == 1),band1,band2);
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long5 =  IF((Long5 == 1),band2,band1);
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");
            // FILLRGN fills between the two tracks only on bars where its condition holds. The Z
            // fill uses the first brush while Long5 is 1, and the Y fill uses the second brush
            // while Long5 is 0, so on any bar where Long5 is 0 or 1 exactly one colour shows in
            // the strip.
            FormulaData Long5_Z_Line =  FILLRGN((Long5 == 1),track1_Long5,track2_Long5);
            Long5_Z_Line.SetAttrs("Brush#70008000");
            FormulaData Long5_Y_Line =  FILLRGN((Long5 == 0),track1_Long5,track2_Long5);
            Long5_Y_Line.SetAttrs("Brush#70800000");
            // The 16-bar window takes the next strip down, 80-90, between band2 and band3. Each
            // later block steps one band lower with the same swap-and-fill pattern.
            FormulaData track1_Long10 =  IF((Long10 == 1),band2,band3);
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 =  IF((Long10 == 1),band3,band2);
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData Long10_Z_Line =  FILLRGN((Long10 == 1),track1_Long10,track2_Long10);
            Long10_Z_Line.SetAttrs("Brush#70008000");
            FormulaData Long10_Y_Line =  FILLRGN((Long10 == 0),track1_Long10,track2_Long10);
            Long10_Y_Line.SetAttrs("Brush#70800000");
            FormulaData track1_Long15 =  IF((Long15 == 1),band3,band4);
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 =  IF((Long15 == 1),band4,band3);
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData Long15_Z_Line =  FILLRGN((Long15 == 1),track1_Long15,track2_Long15);
            Long15_Z_Line.SetAttrs("Brush#70008000");
            FormulaData Long15_Y_Line =  FILLRGN((Long15 == 0),track1_Long15,track2_Long15);
            Long15_Y_Line.SetAttrs("Brush#70800000");
            FormulaData track1_Long20 =  IF((Long20 == 1),band4,band5);
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 =  IF((Long20 == 1),band5,band4);
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData Long20_Z_Line =  FILLRGN((Long20 == 1),track1_Long20,track2_Long20);
            Long20_Z_Line.SetAttrs("Brush#70008000");
            FormulaData Long20_Y_Line =  FILLRGN((Long20 == 0),track1_Long20,track2_Long20);
            Long20_Y_Line.SetAttrs("Brush#70800000");
            FormulaData track1_Long25 =  IF((Long25 == 1),band5,band6);
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 =  IF((Long25 == 1),band6,band5);
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData Long25_Z_Line =  FILLRGN((Long25 == 1),track1_Long25,track2_Long25);
            Long25_Z_Line.SetAttrs("Brush#70008000");
            FormulaData Long25_Y_Line =  FILLRGN((Long25 == 0),track1_Long25,track2_Long25);
            Long25_Y_Line.SetAttrs("Brush#70800000");
            FormulaData track1_Long30 =  IF((Long30 == 1),band6,band7);
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 =  IF((Long30 == 1),band7,band6);
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData Long30_Z_Line =  FILLRGN((Long30 == 1),track1_Long30,track2_Long30);
            Long30_Z_Line.SetAttrs("Brush#70008000");
            FormulaData Long30_Y_Line =  FILLRGN((Long30 == 0),track1_Long30,track2_Long30);
            Long30_Y_Line.SetAttrs("Brush#70800000");
            FormulaData track1_Long35 =  IF((Long35 == 1),band7,band8);
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 =  IF((Long35 == 1),band8,band7);
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData Long35_Z_Line =  FILLRGN((Long35 == 1),track1_Long35,track2_Long35);
            Long35_Z_Line.SetAttrs("Brush#70008000");
            FormulaData Long35_Y_Line =  FILLRGN((Long35 == 0),track1_Long35,track2_Long35);
            Long35_Y_Line.SetAttrs("Brush#70800000");
            FormulaData track1_Long40 =  IF((Long40 == 1),band8,band9);
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 =  IF((Long40 == 1),band9,band8);
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData Long40_Z_Line =  FILLRGN((Long40 == 1),track1_Long40,track2_Long40);
            Long40_Z_Line.SetAttrs("Brush#70008000");
            FormulaData Long40_Y_Line =  FILLRGN((Long40 == 0),track1_Long40,track2_Long40);
            Long40_Y_Line.SetAttrs("Brush#70800000");
            FormulaData track1_Long45 =  IF((Long45 == 1),band9,band10);
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 =  IF((Long45 == 1),band10,band9);
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData Long45_Z_Line =  FILLRGN((Long45 == 1),track1_Long45,track2_Long45);
            Long45_Z_Line.SetAttrs("Brush#70008000");
            FormulaData Long45_Y_Line =  FILLRGN((Long45 == 0),track1_Long45,track2_Long45);
            Long45_Y_Line.SetAttrs("Brush#70800000");
            // The 80-bar window takes the bottom strip, 0-10, between band10 and band11.
            FormulaData track1_Long50 =  IF((Long50 == 1),band10,band11);
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 =  IF((Long50 == 1),band11,band10);
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData Long50_Z_Line =  FILLRGN((Long50 == 1),track1_Long50,track2_Long50);
            Long50_Z_Line.SetAttrs("Brush#70008000");
            FormulaData Long50_Y_Line =  FILLRGN((Long50 == 0),track1_Long50,track2_Long50);
            Long50_Y_Line.SetAttrs("Brush#70800000");
            // Text display is switched off for every track series. The tracks are only the top and
            // bottom edges of the fills, and each pair holds two values per bar that change places
            // with the state.
            this.SETTEXTVISIBLE(track1_Long5,false);
            this.SETTEXTVISIBLE(track2_Long5,false);
            this.SETTEXTVISIBLE(track1_Long10,false);
            this.SETTEXTVISIBLE(track2_Long10,false);
            this.SETTEXTVISIBLE(track1_Long15,false);
            this.SETTEXTVISIBLE(track2_Long15,false);
            this.SETTEXTVISIBLE(track1_Long20,false);
            this.SETTEXTVISIBLE(track2_Long20,false);
            this.SETTEXTVISIBLE(track1_Long25,false);
            this.SETTEXTVISIBLE(track2_Long25,false);
            this.SETTEXTVISIBLE(track1_Long30,false);
            this.SETTEXTVISIBLE(track2_Long30,false);
            this.SETTEXTVISIBLE(track1_Long35,false);
            this.SETTEXTVISIBLE(track2_Long35,false);
            this.SETTEXTVISIBLE(track1_Long40,false);
            this.SETTEXTVISIBLE(track2_Long40,false);
            this.SETTEXTVISIBLE(track1_Long45,false);
            this.SETTEXTVISIBLE(track2_Long45,false);
            this.SETTEXTVISIBLE(track1_Long50,false);
            this.SETTEXTVISIBLE(track2_Long50,false);
            // The package returns Total and TotalA first, then, for each window from 8 to 80 bars,
            // its two tracks followed by its two fills. A fill is listed after the tracks that
            // bound it, and the band and A/B series are used only to build these.
            return new FormulaPackage(new FormulaData[] {    
                Total,
TotalA,
track1_Long5,
track2_Long5,
Long5_Z_Line,
Long5_Y_Line,
track1_Long10,
track2_Long10,
Long10_Z_Line,
Long10_Y_Line,
track1_Long15,
track2_Long15,
Long15_Z_Line,
Long15_Y_Line,
track1_Long20,
track2_Long20,
Long20_Z_Line,
Long20_Y_Line,
track1_Long25,
track2_Long25,
Long25_Z_Line,
Long25_Y_Line,
track1_Long30,
track2_Long30,
Long30_Z_Line,
Long30_Y_Line,
track1_Long35,
track2_Long35,
Long35_Z_Line,
Long35_Y_Line,
track1_Long40,
track2_Long40,
Long40_Z_Line,
Long40_Y_Line,
track1_Long45,
track2_Long45,
Long45_Z_Line,
Long45_Y_Line,
track1_Long50,
track2_Long50,
Long50_Z_Line,
Long50_Y_Line}, "");
        }
        /// <summary>
        /// This is the name reported for the formula.
        /// </summary>
        public override string LongName { get { return "Bands";} }
        public override string Description { get { return "";} }
    }
}
