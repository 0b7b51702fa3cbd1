/*
 * Builds a chart indicator from closing prices. Ten oscillators each give the percent gap between
 * two exponential averages of the close, with periods 2/3, 3/6, 6/9 and so on up to 27/30, and
 * each is reduced to a 0/1 flag for whether the gap is at or above zero. The flags are summed into
 * a 0–100 score with a 3-bar average. Each flag also drives one horizontal strip, 10 units tall,
 * in a stack between 0 and 100, filled with one brush when the flag is 1 and another when it is 0.
 * Everything is computed inside Run and returned as one package of series.
 */
using System.Collections.Concurrent;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v1_3_Thru_30 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v1_3_Thru_30() 
        {}

        /// <summary>
        /// Builds every series in dependency order, because each statement uses series made above
        /// it: oscillators, fixed band levels, flags, score, then strip tracks and fills. The
        /// package returns only the score, its average, the tracks and the fills; oscillators,
        /// flags and band levels are intermediate.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

// Each line is (EMA fast − EMA slow) / EMA slow × 100, the gap as a percent of the slow average.
// The slow period of one line is the fast period of the next, so the ten pairs chain from 2 up to
// 30. Example: EMA3 = 101 and EMA6 = 100 give PPO10 = 1.
FormulaData PPO5 = (EMA(CLOSE,2) - EMA(CLOSE,3))/ EMA(CLOSE,3) * (FormulaData)100d;PPO5.Name = "PPO5";
FormulaData PPO10 = (EMA(CLOSE,3) - EMA(CLOSE,6))/ EMA(CLOSE,6) * (FormulaData)100d;PPO10.Name = "PPO10";
FormulaData PPO15 = (EMA(CLOSE,6) - EMA(CLOSE,9))/ EMA(CLOSE,9) * (FormulaData)100d;PPO15.Name = "PPO15";
FormulaData PPO20 = (EMA(CLOSE,9) - EMA(CLOSE,12))/ EMA(CLOSE,12) * (FormulaData)100d;PPO20.Name = "PPO20";
FormulaData PPO25 = (EMA(CLOSE,12) - EMA(CLOSE,15))/ EMA(CLOSE,15) * (FormulaData)100d;PPO25.Name = "PPO25";
FormulaData PPO30 = (EMA(CLOSE,15) - EMA(CLOSE,18))/ EMA(CLOSE,18) * (FormulaData)100d;PPO30.Name = "PPO30";
FormulaData PPO35 = (EMA(CLOSE,18) - EMA(CLOSE,21))/ EMA(CLOSE,21) * (FormulaData)100d;PPO35.Name = "PPO35";
FormulaData PPO40 = (EMA(CLOSE,21) - EMA(CLOSE,24))/ EMA(CLOSE,24) * (FormulaData)100d;PPO40.Name = "PPO40";
FormulaData PPO45 = (EMA(CLOSE,24) - EMA(CLOSE,27))/ EMA(CLOSE,27) * (FormulaData)100d;PPO45.Name = "PPO45";
FormulaData PPO50 = (EMA(CLOSE,27) - EMA(CLOSE,30))/ EMA(CLOSE,30) * (FormulaData)100d;PPO50.Name = "PPO50";

// Fixed layout constants: the 0–110 span split into 11 steps gives BandWidth = 10.
FormulaData width = (FormulaData)11d;width.Name = "width";
FormulaData lowest = (FormulaData)0d;lowest.Name = "lowest";
FormulaData highest = (FormulaData)110d;highest.Name = "highest";
FormulaData BandWidth = (highest - lowest) / width;BandWidth.Name = "BandWidth";

// Band levels step down by BandWidth from highest: band1 = 100, band2 = 90, … band10 = 10, band11
// = 0. Changing width, lowest or highest rescales every strip.
FormulaData band1 = highest - BandWidth;band1.Name = "band1";band1.SetAttrs("Width2,ColorBlack");
FormulaData band2 = band1 - BandWidth;band2.Name = "band2";band2.SetAttrs("Width2,ColorBlack");
FormulaData band3 = band2 - BandWidth;band3.Name = "band3";band3.SetAttrs("Width2,ColorBlack");
FormulaData band4 = band3 - BandWidth;band4.Name = "band4";band4.SetAttrs("Width2,ColorBlack");
FormulaData band5 = band4 - BandWidth;band5.Name = "band5";band5.SetAttrs("Width2,ColorBlack");
FormulaData band6 = band5 - BandWidth;band6.Name = "band6";band6.SetAttrs("Width2,ColorBlack");
FormulaData band7 = band6 - BandWidth;band7.Name = "band7";band7.SetAttrs("Width2,ColorBlack");
FormulaData band8 = band7 - BandWidth;band8.Name = "band8";band8.SetAttrs("Width2,ColorBlack");
FormulaData band9 = band8 - BandWidth;band9.Name = "band9";band9.SetAttrs("Width2,ColorBlack");
FormulaData band10 = band9 - BandWidth;band10.Name = "band10";band10.SetAttrs("Width2,ColorBlack");
FormulaData band11 = band10 - BandWidth;band11.Name = "band11";band11.SetAttrs("Width2,ColorBlack");

// The flag is 1 when the oscillator is zero or positive, else 0, so a zero gap counts as up.
FormulaData A5 = IF(PPO5>=(FormulaData)0d,(FormulaData)1d,(FormulaData)0d);A5.Name = "A5";
FormulaData A10 = IF(PPO10>=(FormulaData)0d,(FormulaData)1d,(FormulaData)0d);A10.Name = "A10";
FormulaData A15 = IF(PPO15>=(FormulaData)0d,(FormulaData)1d,(FormulaData)0d);A15.Name = "A15";
FormulaData A20 = IF(PPO20>=(FormulaData)0d,(FormulaData)1d,(FormulaData)0d);A20.Name = "A20";
FormulaData A25 = IF(PPO25>=(FormulaData)0d,(FormulaData)1d,(FormulaData)0d);A25.Name = "A25";
FormulaData A30 = IF(PPO30>=(FormulaData)0d,(FormulaData)1d,(FormulaData)0d);A30.Name = "A30";
FormulaData A35 = IF(PPO35>=(FormulaData)0d,(FormulaData)1d,(FormulaData)0d);A35.Name = "A35";
FormulaData A40 = IF(PPO40>=(FormulaData)0d,(FormulaData)1d,(FormulaData)0d);A40.Name = "A40";
FormulaData A45 = IF(PPO45>=(FormulaData)0d,(FormulaData)1d,(FormulaData)0d);A45.Name = "A45";
FormulaData A50 = IF(PPO50>=(FormulaData)0d,(FormulaData)1d,(FormulaData)0d);A50.Name = "A50";

// Each flag adds 10, so Total runs from 0 to 100 in steps of 10; seven oscillators at or above
// zero give 70.
FormulaData total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10d;
total.Name = "Total";total.SetAttrs("Width2,ColorBlack");
// Three-bar simple moving average of Total, which smooths the score; 60, 70 and 80 give 70.
FormulaData totalA = MA(total,3);totalA.Name = "TotalA";totalA.SetAttrs("Width2,ColorRed");
// Each oscillator owns the strip between two adjacent bands, and the 27/30 pair takes the top
// strip, band2 to band1 (90–100). When the flag is 1, track1 sits on the upper band and track2 on
// the lower; when it is 0 they swap, so the strip's edges stay put while the order of the pair
// flips.
FormulaData track1_AR50 = IF(A50==(FormulaData)1d,band1,band2);track1_AR50.Name = "track1_AR50";track1_AR50.SetAttrs("width2,ColorBlack");
FormulaData track2_AR50 = IF(A50==(FormulaData)1d,band2,band1);track2_AR50.Name = "track2_AR50";track2_AR50.SetAttrs("width2,ColorBlack");
// Two fills per strip use opposite conditions on the 0/1 flag, so on a given bar one brush
// applies: the first when the flag is 1, the second when it is 0. Both fill between the same two
// tracks.
FormulaData _Up_deepskyblue_ = FILLRGN(A50==(FormulaData)1d,track1_AR50,track2_AR50);_Up_deepskyblue_.SetAttrs("Brush#70008000");
FormulaData _down_red_ = FILLRGN(A50 == (FormulaData)0d,track1_AR50,track2_AR50);_down_red_.SetAttrs("Brush#70800000");

// Same pattern one strip lower for each shorter oscillator: 24/27 uses 80–90, 21/24 uses 70–80,
// and so on down the stack.
FormulaData track1_AR45 = IF(A45==(FormulaData)1d,band2,band3);track1_AR45.Name = "track1_AR45";track1_AR45.SetAttrs("width2,ColorBlack");
FormulaData track2_AR45 = IF(A45==(FormulaData)1d,band3,band2);track2_AR45.Name = "track2_AR45";track2_AR45.SetAttrs("width2,ColorBlack");
FormulaData _Up_deepskyblue_1 = FILLRGN(A45==(FormulaData)1d,track1_AR45,track2_AR45);_Up_deepskyblue_1.SetAttrs("Brush#70008000");
FormulaData _down_red_1 = FILLRGN(A45 == (FormulaData)0d,track1_AR45,track2_AR45);_down_red_1.SetAttrs("Brush#70800000");

FormulaData track1_AR40 = IF(A40==(FormulaData)1d,band3,band4);track1_AR40.Name = "track1_AR40";track1_AR40.SetAttrs("width2,ColorBlack");
FormulaData track2_AR40 = IF(A40==(FormulaData)1d,band4,band3);track2_AR40.Name = "track2_AR40";track2_AR40.SetAttrs("width2,ColorBlack");
FormulaData _Up_deepskyblue2 = FILLRGN(A40==(FormulaData)1d,track1_AR40,track2_AR40);_Up_deepskyblue2.SetAttrs("Brush#70008000");
FormulaData _down_red_2 = FILLRGN(A40 == (FormulaData)0d,track1_AR40,track2_AR40);_down_red_2.SetAttrs("Brush#70800000");

FormulaData track1_AR35 = IF(A35==(FormulaData)1d,band4,band5);track1_AR35.Name = "track1_AR35";track1_AR35.SetAttrs("width2,ColorBlack");
FormulaData track2_AR35 = IF(A35==(FormulaData)1d,band5,band4);track2_AR35.Name = "track2_AR35";track2_AR35.SetAttrs("width2,ColorBlack");
FormulaData _Up_deepskyblue3 = FILLRGN(A35==(FormulaData)1d,track1_AR35,track2_AR35);_Up_deepskyblue3.SetAttrs("Brush#70008000");
FormulaData _down_red_3 = FILLRGN(A35 == (FormulaData)0d,track1_AR35,track2_AR35);_down_red_3.SetAttrs("Brush#70800000");

FormulaData track1_AR30 = IF(A30==(FormulaData)1d,band5,band6);track1_AR30.Name = "track1_AR30";track1_AR30.SetAttrs("width2,ColorBlack");
FormulaData track2_AR30 = IF(A30==(FormulaData)1d,band6,band5);track2_AR30.Name = "track2_AR30";track2_AR30.SetAttrs("width2,ColorBlack");
FormulaData _Up_deepskyblue4 = FILLRGN(A30==(FormulaData)1d,track1_AR30,track2_AR30);_Up_deepskyblue4.SetAttrs("Brush#70008000");
FormulaData _down_red_4 = FILLRGN(A30 == (FormulaData)0d,track1_AR30,track2_AR30);_down_red_4.SetAttrs("Brush#70800000");

FormulaData track1_AR25 = IF(A25==(FormulaData)1d,band6,band7);track1_AR25.Name = "track1_AR25";track1_AR25.SetAttrs("width2,ColorBlack");
FormulaData track2_AR25 = IF(A25==(FormulaData)1d,band7,band6);track2_AR25.Name = "track2_AR25";track2_AR25.SetAttrs("width2,ColorBlack");
FormulaData _Up_deepskyblue5 = FILLRGN(A25==(FormulaData)1d,track1_AR25,track2_AR25);_Up_deepskyblue5.SetAttrs("Brush#70008000");
FormulaData _down_red_5 = FILLRGN(A25 == (FormulaData)0d,track1_AR25,track2_AR25);_down_red_5.SetAttrs("Brush#70800000");

FormulaData track1_AR20 = IF(A20==(FormulaData)1d,band7,band8);track1_AR20.Name = "track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
FormulaData track2_AR20 = IF(A20==(FormulaData)1d,band8,band7);track2_AR20.Name = "track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
FormulaData _Up_deepskyblue6 = FILLRGN(A20==(FormulaData)1d,track1_AR20,track2_AR20);_Up_deepskyblue6.SetAttrs("Brush#70008000");
FormulaData _down_red_6 = FILLRGN(A20 == (FormulaData)0d,track1_AR20,track2_AR20);_down_red_6.SetAttrs("Brush#70800000");

FormulaData track1_AR15 = IF(A15==(FormulaData)1d,band8,band9);track1_AR15.Name = "track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
FormulaData track2_AR15 = IF(A15==(FormulaData)1d,band9,band8);track2_AR15.Name = "track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
FormulaData _Up_deepskyblue7 = FILLRGN(A15==(FormulaData)1d,track1_AR15,track2_AR15);_Up_deepskyblue7.SetAttrs("Brush#70008000");
FormulaData _down_red_7 = FILLRGN(A15 == (FormulaData)0d,track1_AR15,track2_AR15);_down_red_7.SetAttrs("Brush#70800000");

FormulaData track1_AR10 = IF(A10==(FormulaData)1d,band9,band10);track1_AR10.Name = "track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
FormulaData track2_AR10 = IF(A10==(FormulaData)1d,band10,band9);track2_AR10.Name = "track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
FormulaData _Up_deepskyblue8 = FILLRGN(A10==(FormulaData)1d,track1_AR10,track2_AR10);_Up_deepskyblue8.SetAttrs("Brush#70008000");
FormulaData _down_red_8 = FILLRGN(A10 == (FormulaData)0d,track1_AR10,track2_AR10);_down_red_8.SetAttrs("Brush#70800000");

// The 2/3 oscillator takes the bottom strip, band11 to band10 (0–10), which ends the stack at
// lowest.
FormulaData track1_AR5 = IF(A5==(FormulaData)1d,band10,band11);track1_AR5.Name = "track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
FormulaData track2_AR5 = IF(A5==(FormulaData)1d,band11,band10);track2_AR5.Name = "track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
FormulaData _Up_deepskyblue9 = FILLRGN(A5==(FormulaData)1d,track1_AR5,track2_AR5);_Up_deepskyblue9.SetAttrs("Brush#70008000");
FormulaData _down_red_9 = FILLRGN(A5 == (FormulaData)0d,track1_AR5,track2_AR5);_down_red_9.SetAttrs("Brush#70800000");

// Turns off text display for all twenty track series; they are still passed to the fills and
// returned in the package.
SETTEXTVISIBLE(track1_AR5,false);
SETTEXTVISIBLE(track2_AR5,false);
SETTEXTVISIBLE(track1_AR10,false);
SETTEXTVISIBLE(track2_AR10,false);
SETTEXTVISIBLE(track1_AR15,false);
SETTEXTVISIBLE(track2_AR15,false);
SETTEXTVISIBLE(track1_AR20,false);
SETTEXTVISIBLE(track2_AR20,false);
SETTEXTVISIBLE(track1_AR25,false);
SETTEXTVISIBLE(track2_AR25,false);
SETTEXTVISIBLE(track1_AR30,false);
SETTEXTVISIBLE(track2_AR30,false);
SETTEXTVISIBLE(track1_AR35,false);
SETTEXTVISIBLE(track2_AR35,false);
SETTEXTVISIBLE(track1_AR40,false);
SETTEXTVISIBLE(track2_AR40,false);
SETTEXTVISIBLE(track1_AR45,false);
SETTEXTVISIBLE(track2_AR45,false);
SETTEXTVISIBLE(track1_AR50,false);
SETTEXTVISIBLE(track2_AR50,false);

// The output order decides what the package carries and in what sequence: the score and its
// average first, then the track pair and two fills for each strip, from the top strip (27/30) down
// to the bottom (2/3). The oscillators, flags and band levels are not included.
return new FormulaPackage(new FormulaData[] { total,totalA,track1_AR50,track2_AR50,_Up_deepskyblue_,_down_red_,track1_AR45,track2_AR45,_Up_deepskyblue_1,_down_red_1,track1_AR40,track2_AR40,_Up_deepskyblue2,_down_red_2,track1_AR35,track2_AR35,_Up_deepskyblue3,_down_red_3,track1_AR30,track2_AR30,_Up_deepskyblue4,_down_red_4,track1_AR25,track2_AR25,_Up_deepskyblue5,_down_red_5,track1_AR20,track2_AR20,_Up_deepskyblue6,_down_red_6,track1_AR15,track2_AR15,_Up_deepskyblue7,_down_red_7,track1_AR10,track2_AR10,_Up_deepskyblue8,_down_red_8,track1_AR5,track2_AR5,_Up_deepskyblue9,_down_red_9 }, "");
        }

        /// <summary>
        /// Display name is "Bands", and the description is empty.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
