/*
 * Builds a stacked strip display from twenty EMA(C, n) chains, with n stepping by 3 from 3 to 60.
 * Each chain goes through ROR(2) and becomes a flag: 1 when the result is at or above zero, 0
 * otherwise. The twenty flags are summed into Total, a count from 0 to 20. A fixed ladder of 22
 * levels, 2 units apart from 40 down to -2, gives each flag its own strip, from the period-60 flag
 * at the top to the period-3 flag at the bottom. A 21st strip below them is keyed on Total against
 * REF(Total,1). Each strip is two track lines plus two conditional fills, and Run returns all 84
 * of these series in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    /// <summary>
    /// Places the study under the "HK" user category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_MINOZO_Slope_3_Thru_60_Bands : FormulaBase {
        public override string LongName => "Bands";
        public override string Description => "";

        public HK_Oracle_Bands_20_MINOZO_Slope_3_Thru_60_Bands() : base() { }

        /// <summary>
        /// Rebuilds everything on each call from local variables only, with nothing kept between
        /// calls: the 20 EMA chains, the band ladder and the 84 output series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Assigned before any series is built, so C and every helper call below run with this
            // provider already in place.
            DataProvider = DP;

            // Every chain is EMA(C, n) followed by ROR(2), and SetName labels both steps, here
            // EMA1 and SLOPE1. Flag, strip and fill number k all derive from slopeK alone, so
            // changing one period moves the data of exactly one strip.
            FormulaData slope1 = EMA(C,3).SetName("EMA1").ROR(2).SetName("SLOPE1");
            FormulaData slope2 = EMA(C,6).SetName("EMA2").ROR(2).SetName("SLOPE2");
            FormulaData slope3 = EMA(C,9).SetName("EMA3").ROR(2).SetName("SLOPE3");
            FormulaData slope4 = EMA(C,12).SetName("EMA4").ROR(2).SetName("SLOPE4");
            FormulaData slope5 = EMA(C,15).SetName("EMA5").ROR(2).SetName("SLOPE5");
            FormulaData slope6 = EMA(C,18).SetName("EMA6").ROR(2).SetName("SLOPE6");
            FormulaData slope7 = EMA(C,21).SetName("EMA7").ROR(2).SetName("SLOPE7");
            FormulaData slope8 = EMA(C,24).SetName("EMA8").ROR(2).SetName("SLOPE8");
            FormulaData slope9 = EMA(C,27).SetName("EMA9").ROR(2).SetName("SLOPE9");
            FormulaData slope10 = EMA(C,30).SetName("EMA10").ROR(2).SetName("SLOPE10");
            FormulaData slope11 = EMA(C,33).SetName("EMA11").ROR(2).SetName("SLOPE11");
            FormulaData slope12 = EMA(C,36).SetName("EMA12").ROR(2).SetName("SLOPE12");
            FormulaData slope13 = EMA(C,39).SetName("EMA13").ROR(2).SetName("SLOPE13");
            FormulaData slope14 = EMA(C,42).SetName("EMA14").ROR(2).SetName("SLOPE14");
            FormulaData slope15 = EMA(C,45).SetName("EMA15").ROR(2).SetName("SLOPE15");
            FormulaData slope16 = EMA(C,48).SetName("EMA16").ROR(2).SetName("SLOPE16");
            FormulaData slope17 = EMA(C,51).SetName("EMA17").ROR(2).SetName("SLOPE17");
            FormulaData slope18 = EMA(C,54).SetName("EMA18").ROR(2).SetName("SLOPE18");
            FormulaData slope19 = EMA(C,57).SetName("EMA19").ROR(2).SetName("SLOPE19");
            // The last chain uses period 60, which is 3 × 20, matching the twentieth flag.
            FormulaData slope20 = EMA(C,60).SetName("EMA20").ROR(2).SetName("SLOPE20");

            // A flag is 1 where its slope series is zero or positive and 0 where it is negative,
            // so a value of exactly 0 gives flag 1. The strips below test flag==1 and flag==0, and
            // these are the only two values a flag can take.
            FormulaData track_AR1 = IF((slope1>=0),1,0).SetName("A1");
            FormulaData track_AR2 = IF((slope2>=0),1,0).SetName("A2");
            FormulaData track_AR3 = IF((slope3>=0),1,0).SetName("A3");
            FormulaData track_AR4 = IF((slope4>=0),1,0).SetName("A4");
            FormulaData track_AR5 = IF((slope5>=0),1,0).SetName("A5");
            FormulaData track_AR6 = IF((slope6>=0),1,0).SetName("A6");
            FormulaData track_AR7 = IF((slope7>=0),1,0).SetName("A7");
            FormulaData track_AR8 = IF((slope8>=0),1,0).SetName("A8");
            FormulaData track_AR9 = IF((slope9>=0),1,0).SetName("A9");
            FormulaData track_AR10 = IF((slope10>=0),1,0).SetName("A10");
            FormulaData track_AR11 = IF((slope11>=0),1,0).SetName("A11");
            FormulaData track_AR12 = IF((slope12>=0),1,0).SetName("A12");
            FormulaData track_AR13 = IF((slope13>=0),1,0).SetName("A13");
            FormulaData track_AR14 = IF((slope14>=0),1,0).SetName("A14");
            FormulaData track_AR15 = IF((slope15>=0),1,0).SetName("A15");
            FormulaData track_AR16 = IF((slope16>=0),1,0).SetName("A16");
            FormulaData track_AR17 = IF((slope17>=0),1,0).SetName("A17");
            FormulaData track_AR18 = IF((slope18>=0),1,0).SetName("A18");
            FormulaData track_AR19 = IF((slope19>=0),1,0).SetName("A19");
            // Flag 20 comes from the period-60 chain and gets the top strip. Flag numbers run
            // upward while band numbers are counted from the top down.
            FormulaData track_AR20 = IF((slope20>=0),1,0).SetName("A20");

            // Total counts how many of the twenty flags are 1, so it ranges from 0 to 20. For
            // example, if only the period 3, 6 and 9 chains are negative, Total is 17. Among the
            // returned series, Total shapes only the bottom strip.
            FormulaData Total = (track_AR1+track_AR2+track_AR3+track_AR4+track_AR5+
                                 track_AR6+track_AR7+track_AR8+track_AR9+track_AR10+
                                 track_AR11+track_AR12+track_AR13+track_AR14+track_AR15+
                                 track_AR16+track_AR17+track_AR18+track_AR19+track_AR20
                                ).SetName("Total").SetAttrs("Width3,ColorBlack");

            FormulaData TotalA = MA(Total,5).SetName("TotalA").SetAttrs("Width3,ColorRed");

            // These three constants fix the ladder geometry. Built from plain numbers, they carry
            // the same value on every bar, so the band levels derived from them are flat lines.
            FormulaData width = ((FormulaData)21).SetName("width");
            FormulaData lowest = ((FormulaData)0).SetName("lowest");
            FormulaData highest = ((FormulaData)42).SetName("highest");
            // BandWidth = (42 - 0) / 21 = 2. The ladder starts one step below highest (band1 = 40)
            // and ends one step below lowest (band22 = -2), giving 22 levels and 21 strips of
            // equal height.
            FormulaData BandWidth = ((highest - lowest)/width).SetName("BandWidth");
            // Each band is the one above it minus the shared step, so bandK = 42 - 2K: band1 = 40,
            // band10 = 22, band21 = 0. Changing highest, lowest or width shifts every level at
            // once.
            FormulaData band1 = (highest-BandWidth).SetName("band1");
            FormulaData band2 = (band1-BandWidth).SetName("band2");
            FormulaData band3 = (band2-BandWidth).SetName("band3");
            FormulaData band4 = (band3-BandWidth).SetName("band4");
            FormulaData band5 = (band4-BandWidth).SetName("band5");
            FormulaData band6 = (band5-BandWidth).SetName("band6");
            FormulaData band7 = (band6-BandWidth).SetName("band7");
            FormulaData band8 = (band7-BandWidth).SetName("band8");
            FormulaData band9 = (band8-BandWidth).SetName("band9");
            FormulaData band10 = (band9-BandWidth).SetName("band10");
            FormulaData band11 = (band10-BandWidth).SetName("band11");
            FormulaData band12 = (band11-BandWidth).SetName("band12");
            FormulaData band13 = (band12-BandWidth).SetName("band13");
            FormulaData band14 = (band13-BandWidth).SetName("band14");
            FormulaData band15 = (band14-BandWidth).SetName("band15");
            FormulaData band16 = (band15-BandWidth).SetName("band16");
            FormulaData band17 = (band16-BandWidth).SetName("band17");
            FormulaData band18 = (band17-BandWidth).SetName("band18");
            FormulaData band19 = (band18-BandWidth).SetName("band19");
            FormulaData band20 = (band19-BandWidth).SetName("band20");
            FormulaData band21 = (band20-BandWidth).SetName("band21");
            // band22 sits one step below lowest, at -2, and only the bottom strip uses it.
            FormulaData band22 = (band21-BandWidth).SetName("band22");

            // track1_AR20 & track2_AR20
            FormulaData track1_AR20 = IF(track_AR20==1, band1, band2).SetName("track1_AR20").SetAttrs("width2,ColorBlack");
            // The strip for flag 20 lies between band1 and band2, at 40 to 38. When the flag is 1,
            // track1 takes the upper level and track2 the lower; when it is 0 they swap. Either
            // way the two lines bound the same strip, so the swap changes only which line holds
            // which edge.
            FormulaData track2_AR20 = IF(track_AR20==1, band2, band1).SetName("track2_AR20").SetAttrs("width2,ColorBlack");
            // Both fills span the same pair of track lines but use opposite conditions, flag==1
            // and flag==0. Exactly one condition holds on each bar, so the strip always takes one
            // of the two Brush attributes.
            FormulaData fill_AR20_1 = FILLRGN((track_AR20==1), track1_AR20, track2_AR20).SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fill_AR20_2 = FILLRGN((track_AR20==0), track1_AR20, track2_AR20).SetAttrs("ExtendLR,Brush#FFFF0000");

            // track1_AR19 & track2_AR19
            FormulaData track1_AR19 = IF(track_AR19==1, band2, band3).SetName("track1_AR19").SetAttrs("width2,ColorBlack");
            // Each following strip repeats the pattern one level lower: flag k uses band(21-k) and
            // band(22-k). For example, flag 19 uses band2 and band3 (38 to 36), and flag 1 uses
            // band20 and band21 (2 to 0).
            FormulaData track2_AR19 = IF(track_AR19==1, band3, band2).SetName("track2_AR19").SetAttrs("width2,ColorBlack");
            FormulaData fill_AR19_1 = FILLRGN((track_AR19==1), track1_AR19, track2_AR19).SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fill_AR19_2 = FILLRGN((track_AR19==0), track1_AR19, track2_AR19).SetAttrs("ExtendLR,Brush#FFFF0000");

            // track1_AR18 & track2_AR18
            FormulaData track1_AR18 = IF(track_AR18==1, band3, band4).SetName("track1_AR18").SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(track_AR18==1, band4, band3).SetName("track2_AR18").SetAttrs("width2,ColorBlack");
            FormulaData fill_AR18_1 = FILLRGN((track_AR18==1), track1_AR18, track2_AR18).SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fill_AR18_2 = FILLRGN((track_AR18==0), track1_AR18, track2_AR18).SetAttrs("ExtendLR,Brush#FFFF0000");

            // track1_AR17 & track2_AR17
            FormulaData track1_AR17 = IF(track_AR17==1, band4, band5).SetName("track1_AR17").SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(track_AR17==1, band5, band4).SetName("track2_AR17").SetAttrs("width2,ColorBlack");
            FormulaData fill_AR17_1 = FILLRGN((track_AR17==1), track1_AR17, track2_AR17).SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fill_AR17_2 = FILLRGN((track_AR17==0), track1_AR17, track2_AR17).SetAttrs("ExtendLR,Brush#FFFF0000");

            // track1_AR16 & track2_AR16
            FormulaData track1_AR16 = IF(track_AR16==1, band5, band6).SetName("track1_AR16").SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(track_AR16==1, band6, band5).SetName("track2_AR16").SetAttrs("width2,ColorBlack");
            FormulaData fill_AR16_1 = FILLRGN((track_AR16==1), track1_AR16, track2_AR16).SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fill_AR16_2 = FILLRGN((track_AR16==0), track1_AR16, track2_AR16).SetAttrs("ExtendLR,Brush#FFFF0000");

            // track1_AR15 & track2_AR15
            FormulaData track1_AR15 = IF(track_AR15==1, band6, band7).SetName("track1_AR15").SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(track_AR15==1, band7, band6).SetName("track2_AR15").SetAttrs("width2,ColorBlack");
            FormulaData fill_AR15_1 = FILLRGN((track_AR15==1), track1_AR15, track2_AR15).SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fill_AR15_2 = FILLRGN((track_AR15==0), track1_AR15, track2_AR15).SetAttrs("ExtendLR,Brush#FFFF0000");

            // track1_AR14 & track2_AR14
            FormulaData track1_AR14 = IF(track_AR14==1, band7, band8).SetName("track1_AR14").SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(track_AR14==1, band8, band7).SetName("track2_AR14").SetAttrs("width2,ColorBlack");
            FormulaData fill_AR14_1 = FILLRGN((track_AR14==1), track1_AR14, track2_AR14).SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fill_AR14_2 = FILLRGN((track_AR14==0), track1_AR14, track2_AR14).SetAttrs("ExtendLR,Brush#FFFF0000");

            // track1_AR13 & track2_AR13
            FormulaData track1_AR13 = IF(track_AR13==1, band8, band9).SetName("track1_AR13").SetAttrs("width2,ColorBlack");
            // Flag 13, from the period-39 chain, sits between band8 = 26 and band9 = 24.
            FormulaData track2_AR13 = IF(track_AR13==1, band9, band8).SetName("track2_AR13").SetAttrs("width2,ColorBlack");
            FormulaData fill_AR13_1 = FILLRGN((track_AR13==1), track1_AR13, track2_AR13).SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fill_AR13_2 = FILLRGN((track_AR13==0), track1_AR13, track2_AR13).SetAttrs("ExtendLR,Brush#FFFF0000");

            // track1_AR12 & track2_AR12
            FormulaData track1_AR12 = IF(track_AR12==1, band9, band10).SetName("track1_AR12").SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(track_AR12==1, band10, band9).SetName("track2_AR12").SetAttrs("width2,ColorBlack");
            FormulaData fill_AR12_1 = FILLRGN((track_AR12==1), track1_AR12, track2_AR12).SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fill_AR12_2 = FILLRGN((track_AR12==0), track1_AR12, track2_AR12).SetAttrs("ExtendLR,Brush#FFFF0000");

            // track1_AR11 & track2_AR11
            FormulaData track1_AR11 = IF(track_AR11==1, band10, band11).SetName("track1_AR11").SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(track_AR11==1, band11, band10).SetName("track2_AR11").SetAttrs("width2,ColorBlack");
            FormulaData fill_AR11_1 = FILLRGN((track_AR11==1), track1_AR11, track2_AR11).SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fill_AR11_2 = FILLRGN((track_AR11==0), track1_AR11, track2_AR11).SetAttrs("ExtendLR,Brush#FFFF0000");

            // track1_AR10 & track2_AR10
            FormulaData track1_AR10 = IF(track_AR10==1, band11, band12).SetName("track1_AR10").SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(track_AR10==1, band12, band11).SetName("track2_AR10").SetAttrs("width2,ColorBlack");
            // From flag 10 (period 30) down to flag 1, the fills switch to a second pair of Brush
            // attributes. The ten longer-period strips and the ten shorter-period strips therefore
            // differ in brush as well as in position.
            FormulaData fill_AR10_1 = FILLRGN((track_AR10==1), track1_AR10, track2_AR10).SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fill_AR10_2 = FILLRGN((track_AR10==0), track1_AR10, track2_AR10).SetAttrs("ExtendLR,Brush#FFFF00FF");

            // track1_AR9 & track2_AR9
            FormulaData track1_AR9 = IF(track_AR9==1, band12, band13).SetName("track1_AR9").SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(track_AR9==1, band13, band12).SetName("track2_AR9").SetAttrs("width2,ColorBlack");
            FormulaData fill_AR9_1 = FILLRGN((track_AR9==1), track1_AR9, track2_AR9).SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fill_AR9_2 = FILLRGN((track_AR9==0), track1_AR9, track2_AR9).SetAttrs("ExtendLR,Brush#FFFF00FF");

            // track1_AR8 & track2_AR8
            FormulaData track1_AR8 = IF(track_AR8==1, band13, band14).SetName("track1_AR8").SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(track_AR8==1, band14, band13).SetName("track2_AR8").SetAttrs("width2,ColorBlack");
            FormulaData fill_AR8_1 = FILLRGN((track_AR8==1), track1_AR8, track2_AR8).SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fill_AR8_2 = FILLRGN((track_AR8==0), track1_AR8, track2_AR8).SetAttrs("ExtendLR,Brush#FFFF00FF");

            // track1_AR7 & track2_AR7
            FormulaData track1_AR7 = IF(track_AR7==1, band14, band15).SetName("track1_AR7").SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(track_AR7==1, band15, band14).SetName("track2_AR7").SetAttrs("width2,ColorBlack");
            FormulaData fill_AR7_1 = FILLRGN((track_AR7==1), track1_AR7, track2_AR7).SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fill_AR7_2 = FILLRGN((track_AR7==0), track1_AR7, track2_AR7).SetAttrs("ExtendLR,Brush#FFFF00FF");

            // track1_AR6 & track2_AR6
            FormulaData track1_AR6 = IF(track_AR6==1, band15, band16).SetName("track1_AR6").SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(track_AR6==1, band16, band15).SetName("track2_AR6").SetAttrs("width2,ColorBlack");
            FormulaData fill_AR6_1 = FILLRGN((track_AR6==1), track1_AR6, track2_AR6).SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fill_AR6_2 = FILLRGN((track_AR6==0), track1_AR6, track2_AR6).SetAttrs("ExtendLR,Brush#FFFF00FF");

            // track1_AR5 & track2_AR5
            FormulaData track1_AR5 = IF(track_AR5==1, band16, band17).SetName("track1_AR5").SetAttrs("width2,ColorBlack");
            // Flag 5, from the period-15 chain, uses band16 = 10 and band17 = 8.
            FormulaData track2_AR5 = IF(track_AR5==1, band17, band16).SetName("track2_AR5").SetAttrs("width2,ColorBlack");
            FormulaData fill_AR5_1 = FILLRGN((track_AR5==1), track1_AR5, track2_AR5).SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fill_AR5_2 = FILLRGN((track_AR5==0), track1_AR5, track2_AR5).SetAttrs("ExtendLR,Brush#FFFF00FF");

            // track1_AR4 & track2_AR4
            FormulaData track1_AR4 = IF(track_AR4==1, band17, band18).SetName("track1_AR4").SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(track_AR4==1, band18, band17).SetName("track2_AR4").SetAttrs("width2,ColorBlack");
            FormulaData fill_AR4_1 = FILLRGN((track_AR4==1), track1_AR4, track2_AR4).SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fill_AR4_2 = FILLRGN((track_AR4==0), track1_AR4, track2_AR4).SetAttrs("ExtendLR,Brush#FFFF00FF");

            // track1_AR3 & track2_AR3
            FormulaData track1_AR3 = IF(track_AR3==1, band18, band19).SetName("track1_AR3").SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(track_AR3==1, band19, band18).SetName("track2_AR3").SetAttrs("width2,ColorBlack");
            FormulaData fill_AR3_1 = FILLRGN((track_AR3==1), track1_AR3, track2_AR3).SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fill_AR3_2 = FILLRGN((track_AR3==0), track1_AR3, track2_AR3).SetAttrs("ExtendLR,Brush#FFFF00FF");

            // track1_AR2 & track2_AR2
            FormulaData track1_AR2 = IF(track_AR2==1, band19, band20).SetName("track1_AR2").SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(track_AR2==1, band20, band19).SetName("track2_AR2").SetAttrs("width2,ColorBlack");
            FormulaData fill_AR2_1 = FILLRGN((track_AR2==1), track1_AR2, track2_AR2).SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fill_AR2_2 = FILLRGN((track_AR2==0), track1_AR2, track2_AR2).SetAttrs("ExtendLR,Brush#FFFF00FF");

            // track1_AR1 & track2_AR1
            FormulaData track1_AR1 = IF(track_AR1==1, band20, band21).SetName("track1_AR1").SetAttrs("width2,ColorBlack");
            // Flag 1, from the period-3 chain, fills the lowest flag strip, from 2 down to 0,
            // directly above the Total strip.
            FormulaData track2_AR1 = IF(track_AR1==1, band21, band20).SetName("track2_AR1").SetAttrs("width2,ColorBlack");
            FormulaData fill_AR1_1 = FILLRGN((track_AR1==1), track1_AR1, track2_AR1).SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fill_AR1_2 = FILLRGN((track_AR1==0), track1_AR1, track2_AR1).SetAttrs("ExtendLR,Brush#FFFF00FF");

            // track1_AR0 & track2_AR0
            FormulaData track1_AR0 = IF(Total>=REF(Total,1), band21, band22).SetName("track1_AR0").SetAttrs("width2,ColorBlack");
            // The bottom strip, between band21 (0) and band22 (-2), is keyed on Total >=
            // REF(Total,1) instead of a single flag. When that holds, band21 goes on track1;
            // otherwise the two levels swap.
            FormulaData track2_AR0 = IF(Total>=REF(Total,1), band22, band21).SetName("track2_AR0").SetAttrs("width2,ColorBlack");
            // The conditions >= and < are complements for any two numbers, so each bar takes
            // exactly one of this strip's two brushes. For example, Total staying at 12 from 12
            // falls on the >= side, the same as a rise.
            FormulaData fill_AR0_1 = FILLRGN((Total>=REF(Total,1)), track1_AR0, track2_AR0).SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData fill_AR0_2 = FILLRGN((Total<REF(Total,1)), track1_AR0, track2_AR0).SetAttrs("ExtendLR,Brush#FF800000");

            // Text is turned off for all 42 track lines, two per strip. The fills are not passed
            // to SETTEXTVISIBLE.
            SETTEXTVISIBLE(track1_AR1,false); SETTEXTVISIBLE(track2_AR1,false);
            SETTEXTVISIBLE(track1_AR2,false); SETTEXTVISIBLE(track2_AR2,false);
            SETTEXTVISIBLE(track1_AR3,false); SETTEXTVISIBLE(track2_AR3,false);
            SETTEXTVISIBLE(track1_AR4,false); SETTEXTVISIBLE(track2_AR4,false);
            SETTEXTVISIBLE(track1_AR5,false); SETTEXTVISIBLE(track2_AR5,false);
            SETTEXTVISIBLE(track1_AR6,false); SETTEXTVISIBLE(track2_AR6,false);
            SETTEXTVISIBLE(track1_AR7,false); SETTEXTVISIBLE(track2_AR7,false);
            SETTEXTVISIBLE(track1_AR8,false); SETTEXTVISIBLE(track2_AR8,false);
            SETTEXTVISIBLE(track1_AR9,false); SETTEXTVISIBLE(track2_AR9,false);
            SETTEXTVISIBLE(track1_AR10,false); SETTEXTVISIBLE(track2_AR10,false);
            SETTEXTVISIBLE(track1_AR11,false); SETTEXTVISIBLE(track2_AR11,false);
            SETTEXTVISIBLE(track1_AR12,false); SETTEXTVISIBLE(track2_AR12,false);
            SETTEXTVISIBLE(track1_AR13,false); SETTEXTVISIBLE(track2_AR13,false);
            SETTEXTVISIBLE(track1_AR14,false); SETTEXTVISIBLE(track2_AR14,false);
            SETTEXTVISIBLE(track1_AR15,false); SETTEXTVISIBLE(track2_AR15,false);
            SETTEXTVISIBLE(track1_AR16,false); SETTEXTVISIBLE(track2_AR16,false);
            SETTEXTVISIBLE(track1_AR17,false); SETTEXTVISIBLE(track2_AR17,false);
            SETTEXTVISIBLE(track1_AR18,false); SETTEXTVISIBLE(track2_AR18,false);
            SETTEXTVISIBLE(track1_AR19,false); SETTEXTVISIBLE(track2_AR19,false);
            SETTEXTVISIBLE(track1_AR20,false); SETTEXTVISIBLE(track2_AR20,false);
            // The bottom strip's track lines get the same treatment as the flag strips.
            SETTEXTVISIBLE(track1_AR0,false); SETTEXTVISIBLE(track2_AR0,false);

            // The package lists the 21 strips from top (AR20) to bottom (AR0), four series each:
            // track1, track2 and the two fills. The EMA, slope, flag, Total and band series are
            // not listed, so only these 84 series are returned.
            return new FormulaPackage(new FormulaData[] {
                track1_AR20, track2_AR20, fill_AR20_1, fill_AR20_2,
                track1_AR19, track2_AR19, fill_AR19_1, fill_AR19_2,
                track1_AR18, track2_AR18, fill_AR18_1, fill_AR18_2,
                track1_AR17, track2_AR17, fill_AR17_1, fill_AR17_2,
                track1_AR16, track2_AR16, fill_AR16_1, fill_AR16_2,
                track1_AR15, track2_AR15, fill_AR15_1, fill_AR15_2,
                track1_AR14, track2_AR14, fill_AR14_1, fill_AR14_2,
                track1_AR13, track2_AR13, fill_AR13_1, fill_AR13_2,
                track1_AR12, track2_AR12, fill_AR12_1, fill_AR12_2,
                track1_AR11, track2_AR11, fill_AR11_1, fill_AR11_2,
                track1_AR10, track2_AR10, fill_AR10_1, fill_AR10_2,
                track1_AR9, track2_AR9, fill_AR9_1, fill_AR9_2,
                track1_AR8, track2_AR8, fill_AR8_1, fill_AR8_2,
                track1_AR7, track2_AR7, fill_AR7_1, fill_AR7_2,
                track1_AR6, track2_AR6, fill_AR6_1, fill_AR6_2,
                track1_AR5, track2_AR5, fill_AR5_1, fill_AR5_2,
                track1_AR4, track2_AR4, fill_AR4_1, fill_AR4_2,
                track1_AR3, track2_AR3, fill_AR3_1, fill_AR3_2,
                track1_AR2, track2_AR2, fill_AR2_1, fill_AR2_2,
                track1_AR1, track2_AR1, fill_AR1_1, fill_AR1_2,
                track1_AR0, track2_AR0, fill_AR0_1, fill_AR0_2
            }, "");
        }
    }
}
