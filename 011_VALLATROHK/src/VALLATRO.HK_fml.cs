/*
 * Builds a chart study that scores how well ten exponential moving averages of the close agree on
 * trend; the periods run from 5 to 50 in steps of 5. Run turns each average into a long or short
 * state by asking whether it last rose more recently than it last fell. It sums the long states
 * into a 0 to 100 score with a 3-bar average, and paints one horizontal strip per period whose
 * fill switches between two brushes with that state. Everything is computed inside Run as whole
 * series, after the data provider has been set on the base.
 */
namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class grouped under the "HK" user category; all of its output comes from the Run
    /// override below.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_EMA
        : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Takes no inputs, so the ten periods and the band grid are fixed inside Run and can only
        /// be changed there.
        /// </summary>
        public HK_Oracle_Bands_PS_EMA()
            : base()
        { }

        /// <summary>
        /// Builds every series from the close series C and returns 42 of them in one package: the
        /// score, its average, and four items per period (two track lines and two fills). The
        /// per-period A, B, Long and Short series and the eleven band levels are intermediates and
        /// are not in the package.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned first, ahead of every expression below that reads C or calls EMA, REF,
            // BARSSINCE or MA.
            DataProvider = DP;

		
// A5 is true on bars where the 5-period EMA of the close is above its own value one bar earlier,
// and B5 is true where it is below. A bar where the EMA is unchanged sets neither, and no bar can
// set both.
JalveVel.Edge.Scripting.FormulaData A5 = (EMA(C,5) > REF(EMA(C, 5), 1));A5.Name = "A5";
JalveVel.Edge.Scripting.FormulaData B5 = (EMA(C,5) < REF(EMA(C, 5), 1));B5.Name = "B5";
// Long5 compares how many bars ago A5 and B5 were last true, and is 1 when the EMA last rose more
// recently than it last fell. Example: a last rise 2 bars ago and a last fall 6 bars ago give 2 <
// 6, so Long5 = 1 and Short5 = 0. Flat bars add one to both counts, so the state holds until the
// EMA moves the other way. If the two counts tie, both Long5 and Short5 are 0.
JalveVel.Edge.Scripting.FormulaData Long5 = (BARSSINCE(A5) < BARSSINCE(B5));Long5.Name = "Long5";Long5.SetAttrs("ColorGreen");
JalveVel.Edge.Scripting.FormulaData Short5 = (BARSSINCE(A5) > BARSSINCE(B5));Short5.Name = "Short5";Short5.SetAttrs("ColorRed");

// The same rising/falling test and Long/Short state repeat for periods 10 through 50. Each block
// reads only its own EMA, so the blocks are independent of one another and their order does not
// matter.
JalveVel.Edge.Scripting.FormulaData A10 = (EMA(C,10) > REF(EMA(C, 10), 1));A10.Name = "A10";
JalveVel.Edge.Scripting.FormulaData B10 = (EMA(C,10) < REF(EMA(C, 10), 1));B10.Name = "B10";
JalveVel.Edge.Scripting.FormulaData Long10 = (BARSSINCE(A10) < BARSSINCE(B10));Long10.Name = "Long10";Long10.SetAttrs("ColorGreen");
JalveVel.Edge.Scripting.FormulaData Short10 = (BARSSINCE(A10) > BARSSINCE(B10));Short10.Name = "Short10";Short10.SetAttrs("ColorRed");

JalveVel.Edge.Scripting.FormulaData A15 = (EMA(C,15) > REF(EMA(C, 15), 1));A15.Name = "A15";
JalveVel.Edge.Scripting.FormulaData B15 = (EMA(C,15) < REF(EMA(C, 15), 1));B15.Name = "B15";
JalveVel.Edge.Scripting.FormulaData Long15 = (BARSSINCE(A15) < BARSSINCE(B15));Long15.Name = "Long15";Long15.SetAttrs("ColorGreen");
JalveVel.Edge.Scripting.FormulaData Short15 = (BARSSINCE(A15) > BARSSINCE(B15));Short15.Name = "Short15";Short15.SetAttrs("ColorRed");

JalveVel.Edge.Scripting.FormulaData A20 = (EMA(C,20) > REF(EMA(C, 20), 1));A20.Name = "A20";
JalveVel.Edge.Scripting.FormulaData B20 = (EMA(C,20) < REF(EMA(C, 20), 1));B20.Name = "B20";
JalveVel.Edge.Scripting.FormulaData Long20 = (BARSSINCE(A20) < BARSSINCE(B20));Long20.Name = "Long20";Long20.SetAttrs("ColorGreen");
JalveVel.Edge.Scripting.FormulaData Short20 = (BARSSINCE(A20) > BARSSINCE(B20));Short20.Name = "Short20";Short20.SetAttrs("ColorRed");

JalveVel.Edge.Scripting.FormulaData A25 = (EMA(C,25) > REF(EMA(C, 25), 1));A25.Name = "A25";
JalveVel.Edge.Scripting.FormulaData B25 = (EMA(C,25) < REF(EMA(C, 25), 1));B25.Name = "B25";
JalveVel.Edge.Scripting.FormulaData Long25 = (BARSSINCE(A25) < BARSSINCE(B25));Long25.Name = "Long25";Long25.SetAttrs("ColorGreen");
JalveVel.Edge.Scripting.FormulaData Short25 = (BARSSINCE(A25) > BARSSINCE(B25));Short25.Name = "Short25";Short25.SetAttrs("ColorRed");

JalveVel.Edge.Scripting.FormulaData A30 = (EMA(C,30) > REF(EMA(C, 30), 1));A30.Name = "A30";
JalveVel.Edge.Scripting.FormulaData B30 = (EMA(C,30) < REF(EMA(C, 30), 1));B30.Name = "B30";
JalveVel.Edge.Scripting.FormulaData Long30 = (BARSSINCE(A30) < BARSSINCE(B30));Long30.Name = "Long30";Long30.SetAttrs("ColorGreen");
JalveVel.Edge.Scripting.FormulaData Short30 = (BARSSINCE(A30) > BARSSINCE(B30));Short30.Name = "Short30";Short30.SetAttrs("ColorRed");

JalveVel.Edge.Scripting.FormulaData A35 = (EMA(C,35) > REF(EMA(C, 35), 1));A35.Name = "A35";
JalveVel.Edge.Scripting.FormulaData B35 = (EMA(C,35) < REF(EMA(C, 35), 1));B35.Name = "B35";
JalveVel.Edge.Scripting.FormulaData Long35 = (BARSSINCE(A35) < BARSSINCE(B35));Long35.Name = "Long35";Long35.SetAttrs("ColorGreen");
JalveVel.Edge.Scripting.FormulaData Short35 = (BARSSINCE(A35) > BARSSINCE(B35));Short35.Name = "Short35";Short35.SetAttrs("ColorRed");

JalveVel.Edge.Scripting.FormulaData A40 = (EMA(C,40) > REF(EMA(C, 40), 1));A40.Name = "A40";
JalveVel.Edge.Scripting.FormulaData B40 = (EMA(C,40) < REF(EMA(C, 40), 1));B40.Name = "B40";
JalveVel.Edge.Scripting.FormulaData Long40 = (BARSSINCE(A40) < BARSSINCE(B40));Long40.Name = "Long40";Long40.SetAttrs("ColorGreen");
JalveVel.Edge.Scripting.FormulaData Short40 = (BARSSINCE(A40) > BARSSINCE(B40));Short40.Name = "Short40";Short40.SetAttrs("ColorRed");

JalveVel.Edge.Scripting.FormulaData A45 = (EMA(C,45) > REF(EMA(C, 45), 1));A45.Name = "A45";
JalveVel.Edge.Scripting.FormulaData B45 = (EMA(C,45) < REF(EMA(C, 45), 1));B45.Name = "B45";
JalveVel.Edge.Scripting.FormulaData Long45 = (BARSSINCE(A45) < BARSSINCE(B45));Long45.Name = "Long45";Long45.SetAttrs("ColorGreen");
JalveVel.Edge.Scripting.FormulaData Short45 = (BARSSINCE(A45) > BARSSINCE(B45));Short45.Name = "Short45";Short45.SetAttrs("ColorRed");

// Period 50 is the slowest of the ten averages and the last state that is summed into Total.
JalveVel.Edge.Scripting.FormulaData A50 = (EMA(C,50) > REF(EMA(C, 50), 1));A50.Name = "A50";
JalveVel.Edge.Scripting.FormulaData B50 = (EMA(C,50) < REF(EMA(C, 50), 1));B50.Name = "B50";
JalveVel.Edge.Scripting.FormulaData Long50 = (BARSSINCE(A50) < BARSSINCE(B50));Long50.Name = "Long50";Long50.SetAttrs("ColorGreen");
JalveVel.Edge.Scripting.FormulaData Short50 = (BARSSINCE(A50) > BARSSINCE(B50));Short50.Name = "Short50";Short50.SetAttrs("ColorRed");

// Counts how many of the ten Long flags are 1 and scales the count by 10, giving 0 to 100 in steps
// of 10. Example: periods 5 to 35 long and 40 to 50 not gives 7 * 10 = 70. Short flags are not
// subtracted, so a short state and a tie both add 0.
JalveVel.Edge.Scripting.FormulaData Total = ((Long5 +Long10 +Long15 +Long20 +Long25 +Long30 +Long35 +Long40 +Long45 +Long50) *10);Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
// A 3-bar moving average of Total, so it can fall between the steps of 10. Example: Totals of 70,
// 80 and 100 average to about 83.3.
JalveVel.Edge.Scripting.FormulaData TotalA = MA(Total,3);TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");


// width, lowest and highest fix the strip grid. (110 - 0) / 11 gives BandWidth = 10, so band1 to
// band11 run 100, 90, ..., 10, 0 and sit on the same scale as Total.
JalveVel.Edge.Scripting.FormulaData width = 11;width.Name = "width";
JalveVel.Edge.Scripting.FormulaData lowest = 0;lowest.Name = "lowest";
JalveVel.Edge.Scripting.FormulaData highest = 110;highest.Name = "highest";
JalveVel.Edge.Scripting.FormulaData BandWidth = (highest - lowest) / width;BandWidth.Name = "BandWidth";
// Each band steps one BandWidth below the band before it, so changing width or highest moves every
// level. Eleven levels bound ten strips, one for each EMA period.
JalveVel.Edge.Scripting.FormulaData band1 = (highest - BandWidth);band1.Name = "band1";band1.SetAttrs("Width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData band2 = (band1 - BandWidth);band2.Name = "band2";band2.SetAttrs("Width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData band3 = (band2 - BandWidth);band3.Name = "band3";band3.SetAttrs("Width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData band4 = (band3 - BandWidth);band4.Name = "band4";band4.SetAttrs("Width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData band5 = (band4 - BandWidth);band5.Name = "band5";band5.SetAttrs("Width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData band6 = (band5 - BandWidth);band6.Name = "band6";band6.SetAttrs("Width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData band7 = (band6 - BandWidth);band7.Name = "band7";band7.SetAttrs("Width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData band8 = (band7 - BandWidth);band8.Name = "band8";band8.SetAttrs("Width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData band9 = (band8 - BandWidth);band9.Name = "band9";band9.SetAttrs("Width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData band10 = (band9 - BandWidth);band10.Name = "band10";band10.SetAttrs("Width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData band11 = (band10 - BandWidth);band11.Name = "band11";band11.SetAttrs("Width2,ColorBlack");

///// PlotRegions
//long5
JalveVel.Edge.Scripting.FormulaData track1_Long5 = IF(Long5 == 1,band1,band2); track1_Long5.Name = "track1_Long5";track1_Long5.SetAttrs(" width2,ColorBlack");
// The two period-5 tracks always hold band1 (100) and band2 (90) and trade places with the state.
// track1 sits on the upper level when Long5 is 1 and on the lower one otherwise, and track2 takes
// the other level. The strip between them is the same on every bar; only the order of the pair
// changes.
JalveVel.Edge.Scripting.FormulaData track2_Long5 = IF(Long5 == 1,band2,band1); track2_Long5.Name = "track2_Long5";track2_Long5.SetAttrs(" width2,ColorBlack");
// Fills the 100 to 90 strip with the first brush on bars where Long5 is 1.
JalveVel.Edge.Scripting.FormulaData YELLOW_Long5 = FILLRGN(Long5 == 1,track1_Long5,track2_Long5);YELLOW_Long5.SetAttrs("Brush#70008000");
// The second brush covers Long5 == 0, which takes in both the short state and a tie, so every bar
// of the strip gets exactly one of the two fills.
JalveVel.Edge.Scripting.FormulaData YELLOW_Short5 = FILLRGN( Long5 == 0,track1_Long5,track2_Long5);YELLOW_Short5.SetAttrs("Brush#70800000");


//Long10
JalveVel.Edge.Scripting.FormulaData track1_Long10 = IF(Long10 == 1,band2,band3); track1_Long10.Name = "track1_Long10";track1_Long10.SetAttrs(" width2,ColorBlack");
// Period 10 uses the next strip down, band2 to band3 (90 to 80). Each later period moves one band
// lower in the same pattern.
JalveVel.Edge.Scripting.FormulaData track2_Long10 = IF(Long10 == 1,band3,band2); track2_Long10.Name = "track2_Long10";track2_Long10.SetAttrs(" width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData YELLOW_Long10 = FILLRGN(Long10 == 1,track1_Long10,track2_Long10);YELLOW_Long10.SetAttrs("Brush#70008000");
JalveVel.Edge.Scripting.FormulaData YELLOW_Short10 = FILLRGN( Long10 == 0,track1_Long10,track2_Long10);YELLOW_Short10.SetAttrs("Brush#70800000");


//Long15
JalveVel.Edge.Scripting.FormulaData track1_Long15 = IF(Long15 == 1,band3,band4); track1_Long15.Name = "track1_Long15";track1_Long15.SetAttrs(" width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_Long15 = IF(Long15 == 1,band4,band3); track2_Long15.Name = "track2_Long15";track2_Long15.SetAttrs(" width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData YELLOW_Long15 = FILLRGN(Long15 == 1,track1_Long15,track2_Long15);YELLOW_Long15.SetAttrs("Brush#70008000");
JalveVel.Edge.Scripting.FormulaData YELLOW_Short15 = FILLRGN( Long15 == 0,track1_Long15,track2_Long15);YELLOW_Short15.SetAttrs("Brush#70800000");


//Long20
JalveVel.Edge.Scripting.FormulaData track1_Long20 = IF(Long20 == 1,band4,band5); track1_Long20.Name = "track1_Long20";track1_Long20.SetAttrs(" width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_Long20 = IF(Long20 == 1,band5,band4); track2_Long20.Name = "track2_Long20";track2_Long20.SetAttrs(" width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData YELLOW_Long20 = FILLRGN(Long20 == 1,track1_Long20,track2_Long20);YELLOW_Long20.SetAttrs("Brush#70008000");
JalveVel.Edge.Scripting.FormulaData YELLOW_Short20 = FILLRGN( Long20 == 0,track1_Long20,track2_Long20);YELLOW_Short20.SetAttrs("Brush#70800000");


//Long25
JalveVel.Edge.Scripting.FormulaData track1_Long25 = IF(Long25 == 1,band5,band6); track1_Long25.Name = "track1_Long25";track1_Long25.SetAttrs(" width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_Long25 = IF(Long25 == 1,band6,band5); track2_Long25.Name = "track2_Long25";track2_Long25.SetAttrs(" width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData YELLOW_Long25 = FILLRGN(Long25 == 1,track1_Long25,track2_Long25);YELLOW_Long25.SetAttrs("Brush#70008000");
JalveVel.Edge.Scripting.FormulaData YELLOW_Short25 = FILLRGN( Long25 == 0,track1_Long25,track2_Long25);YELLOW_Short25.SetAttrs("Brush#70800000");


//Long30
JalveVel.Edge.Scripting.FormulaData track1_Long30 = IF(Long30 == 1,band6,band7); track1_Long30.Name = "track1_Long30";track1_Long30.SetAttrs(" width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_Long30 = IF(Long30 == 1,band7,band6); track2_Long30.Name = "track2_Long30";track2_Long30.SetAttrs(" width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData YELLOW_Long30 = FILLRGN(Long30 == 1,track1_Long30,track2_Long30);YELLOW_Long30.SetAttrs("Brush#70008000");
JalveVel.Edge.Scripting.FormulaData YELLOW_Short30 = FILLRGN( Long30 == 0,track1_Long30,track2_Long30);YELLOW_Short30.SetAttrs("Brush#70800000");


//Long35
JalveVel.Edge.Scripting.FormulaData track1_Long35 = IF(Long35 == 1,band7,band8); track1_Long35.Name = "track1_Long35";track1_Long35.SetAttrs(" width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_Long35 = IF(Long35 == 1,band8,band7); track2_Long35.Name = "track2_Long35";track2_Long35.SetAttrs(" width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData YELLOW_Long35 = FILLRGN(Long35 == 1,track1_Long35,track2_Long35);YELLOW_Long35.SetAttrs("Brush#70008000");
JalveVel.Edge.Scripting.FormulaData YELLOW_Short35 = FILLRGN( Long35 == 0,track1_Long35,track2_Long35);YELLOW_Short35.SetAttrs("Brush#70800000");


//Long40
JalveVel.Edge.Scripting.FormulaData track1_Long40 = IF(Long40 == 1,band8,band9); track1_Long40.Name = "track1_Long40";track1_Long40.SetAttrs(" width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_Long40 = IF(Long40 == 1,band9,band8); track2_Long40.Name = "track2_Long40";track2_Long40.SetAttrs(" width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData YELLOW_Long40 = FILLRGN(Long40 == 1,track1_Long40,track2_Long40);YELLOW_Long40.SetAttrs("Brush#70008000");
JalveVel.Edge.Scripting.FormulaData YELLOW_Short40 = FILLRGN( Long40 == 0,track1_Long40,track2_Long40);YELLOW_Short40.SetAttrs("Brush#70800000");


//Long45
JalveVel.Edge.Scripting.FormulaData track1_Long45 = IF(Long45 == 1,band9,band10); track1_Long45.Name = "track1_Long45";track1_Long45.SetAttrs(" width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData track2_Long45 = IF(Long45 == 1,band10,band9); track2_Long45.Name = "track2_Long45";track2_Long45.SetAttrs(" width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData YELLOW_Long45 = FILLRGN(Long45 == 1,track1_Long45,track2_Long45);YELLOW_Long45.SetAttrs("Brush#70008000");
JalveVel.Edge.Scripting.FormulaData YELLOW_Short45 = FILLRGN( Long45 == 0,track1_Long45,track2_Long45);YELLOW_Short45.SetAttrs("Brush#70800000");


//Long50
JalveVel.Edge.Scripting.FormulaData track1_Long50 = IF(Long50 == 1,band10,band11); track1_Long50.Name = "track1_Long50";track1_Long50.SetAttrs(" width2,ColorBlack");
// The bottom strip, 10 to 0, belongs to the 50-period average, so the strips read from the fastest
// EMA at the top to the slowest at the bottom.
JalveVel.Edge.Scripting.FormulaData track2_Long50 = IF(Long50 == 1,band11,band10); track2_Long50.Name = "track2_Long50";track2_Long50.SetAttrs(" width2,ColorBlack");
JalveVel.Edge.Scripting.FormulaData YELLOW_Long50 = FILLRGN(Long50 == 1,track1_Long50,track2_Long50);YELLOW_Long50.SetAttrs("Brush#70008000");
JalveVel.Edge.Scripting.FormulaData YELLOW_Short50 = FILLRGN( Long50 == 0,track1_Long50,track2_Long50);YELLOW_Short50.SetAttrs("Brush#70800000");


// Switches off text display for each of the twenty track lines; the fills, Total and TotalA are
// not changed here.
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




            // The array order sets the output order: Total and TotalA first, then for each period
            // from 5 to 50 its two tracks, its long fill and its short fill. A new period needs
            // its four items added here as well as its series above. The second argument is an
            // empty string.
            return new JalveVel.Edge.Scripting.FormulaPackage(
                 new JalveVel.Edge.Scripting.FormulaData[]
            { Total,TotalA,track1_Long5,track2_Long5, YELLOW_Long5, YELLOW_Short5,track1_Long10,track2_Long10, YELLOW_Long10, YELLOW_Short10,track1_Long15,track2_Long15, YELLOW_Long15, YELLOW_Short15,track1_Long20,track2_Long20, YELLOW_Long20, YELLOW_Short20,track1_Long25,track2_Long25, YELLOW_Long25, YELLOW_Short25,track1_Long30,track2_Long30, YELLOW_Long30, YELLOW_Short30,track1_Long35,track2_Long35, YELLOW_Long35, YELLOW_Short35,track1_Long40,track2_Long40, YELLOW_Long40, YELLOW_Short40,track1_Long45,track2_Long45, YELLOW_Long45, YELLOW_Short45,track1_Long50,track2_Long50, YELLOW_Long50, YELLOW_Short50
            }

            , "");

        }




        /// <summary>
        /// The formula's display name is "Bands", and Description returns an empty string.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }


    }



}
