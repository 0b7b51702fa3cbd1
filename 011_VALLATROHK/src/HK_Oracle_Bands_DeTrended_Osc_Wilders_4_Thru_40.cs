/*
 * Builds a chart study from ten 0/1 trend flags. Each flag checks whether a 1:2:3 weighted mix of
 * C minus its WMA at three lengths is zero or above. The flags are summed into a 0 to 100 line,
 * Total, which is smoothed into TotalA. Each flag also fills one strip of a fixed grid of eleven
 * levels with one of two brushes. Everything is built once inside Run and returned together in a
 * single FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DeTrended_Osc_Wilders_4_Thru_40 : FormulaBase
    {
        public HK_Oracle_Bands_DeTrended_Osc_Wilders_4_Thru_40()
        {

        }

        public override string LongName { get { return "Bands"; } }
                public override string Description { get { return "";} }

        /// <summary>
        /// Run builds every series from top to bottom, so each name must be defined before the
        /// lines that use it. It returns 42 series: Total, TotalA, and two tracks plus two fills
        /// for each of the ten flags.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // With highest 110, lowest 0 and width 11, BandWidth is (110 - 0) / 11 = 10, so the
            // band levels step by 10. Changing any of these three values moves every strip.
            FormulaData width = 11d;
            width.Name = "width";
            FormulaData lowest = 0d;
            lowest.Name = "lowest";
FormulaData highest = 110d;
highest.Name = "highest";
var BandWidth = (highest - lowest) / width;
BandWidth.Name = "BandWidth";
// Each band is the previous one minus BandWidth, so they must be built in this order. The levels
// run band1 = 100, band2 = 90, down to band11 = 0, and nothing fills between 100 and 110.
var band1 = highest - BandWidth;
band1.Name = "band1";
band1.SetAttrs("Width2,ColorBlack");
var band2 = band1 - BandWidth;
band2.Name = "band2";
band2.SetAttrs("Width2,ColorBlack");
var band3 = band2 - BandWidth;
band3.Name = "band3";
band3.SetAttrs("Width2,ColorBlack");
var band4 = band3 - BandWidth;
band4.Name = "band4";
band4.SetAttrs("Width2,ColorBlack");
var band5 = band4 - BandWidth;
band5.Name = "band5";
band5.SetAttrs("Width2,ColorBlack");
var band6 = band5 - BandWidth;
band6.Name = "band6";
band6.SetAttrs("Width2,ColorBlack");
var band7 = band6 - BandWidth;
band7.Name = "band7";
band7.SetAttrs("Width2,ColorBlack");
var band8 = band7 - BandWidth;
band8.Name = "band8";
band8.SetAttrs("Width2,ColorBlack");
var band9 = band8 - BandWidth;
band9.Name = "band9";
band9.SetAttrs("Width2,ColorBlack");
var band10 = band9 - BandWidth;
band10.Name = "band10";
band10.SetAttrs("Width2,ColorBlack");
var band11 = band10 - BandWidth;
band11.Name = "band11";
band11.SetAttrs("Width2,ColorBlack");
// A5 is 1 when (C - WMA(C,4)) + 2*(C - WMA(C,8)) + 3*(C - WMA(C,12)) is zero or above, and 0
// otherwise. Dividing by the positive 6 never changes the sign, so the numerator alone decides the
// flag.
var A5 = IF((((C-WMA(C,4))+(2 * (C-WMA(C,8)))+(3*(C-WMA(C,12))))/6)>=0,1,0);
A5.Name = "A5";
// Each later flag shifts all three lengths up by 4: A10 uses 8, 12 and 16, and A50 uses 40, 44 and
// 48, the longest window here.
var A10 = IF((((C - WMA(C, 8)) + (2 * (C - WMA(C, 12))) + (3 * (C - WMA(C, 16)))) / 6) >= 0, 1, 0);
A10.Name = "A10";
var A15 = IF((((C - WMA(C, 12)) + (2 * (C - WMA(C, 16))) + (3 * (C - WMA(C, 20)))) / 6) >= 0, 1, 0);
A15.Name = "A15";
var A20 = IF((((C - WMA(C, 16)) + (2 * (C - WMA(C, 20))) + (3 * (C - WMA(C, 24)))) / 6) >= 0, 1, 0);
A20.Name = "A20";
var A25 = IF((((C - WMA(C, 20)) + (2 * (C - WMA(C, 24))) + (3 * (C - WMA(C, 28)))) / 6) >= 0, 1, 0);
A25.Name = "A25";
var A30 = IF((((C - WMA(C, 24)) + (2 * (C - WMA(C, 28))) + (3 * (C - WMA(C, 32)))) / 6) >= 0, 1, 0);
A30.Name = "A30";
var A35 = IF((((C - WMA(C, 28)) + (2 * (C - WMA(C, 32))) + (3 * (C - WMA(C, 36)))) / 6) >= 0, 1, 0);
A35.Name = "A35";
var A40 = IF((((C - WMA(C, 32)) + (2 * (C - WMA(C, 36))) + (3 * (C - WMA(C, 40)))) / 6) >= 0, 1, 0);
A40.Name = "A40";
var A45 = IF((((C - WMA(C, 36)) + (2 * (C - WMA(C, 40))) + (3 * (C - WMA(C, 44)))) / 6) >= 0, 1, 0);
A45.Name = "A45";
var A50 = IF((((C - WMA(C, 40)) + (2 * (C - WMA(C, 44))) + (3 * (C - WMA(C, 48)))) / 6) >= 0, 1, 0);
A50.Name = "A50";
// Total counts the flags that are 1 and multiplies by 10, so it runs from 0 to 100 in steps of 10.
// For example, with seven flags set it is 70, on the same scale as the band levels.
var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
Total.Name = "Total";
Total.SetAttrs("Width3,ColorBlack");
// TotalA applies MA over 3 bars to Total, giving a second line beside it on the same 0 to 100
// scale.
var TotalA = MA(Total, 3);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width3,ColorRed");


//set A50 bands
var track1_AR50 = IF(A50==1,band1,band2);
// A50 owns the top strip, band1 (100) to band2 (90). When A50 is 1, track1 is the upper edge and
// track2 the lower; when it is 0 they swap, so the pair always spans the same strip.
track1_AR50.Name = "track1_AR50";
track1_AR50.SetAttrs("width2,ColorBlack");
var track2_AR50 = IF(A50==1,band2,band1);
track2_AR50.Name = "track2_AR50";
track2_AR50.SetAttrs("width2,ColorBlack");
// The two FILLRGN calls cover the same strip under opposite conditions. Because A50 is always 0 or
// 1, exactly one of the two brushes applies on each bar, showing that flag's state.
var up_AR50 = FILLRGN(A50==1,track1_AR50,track2_AR50);
up_AR50.SetAttrs("Brush#70008000");
var dn_AR50 = FILLRGN(A50==0,track1_AR50,track2_AR50);
dn_AR50.SetAttrs("Brush#70800000");

//set A45 bands
var track1_AR45 = IF(A45==1,band2,band3);
// A45 takes the next strip down, band2 to band3. Each later group steps one band lower, ending
// with A5 on band10 to band11 (10 to 0), so flags with shorter lengths sit lower.
track1_AR45.Name = "track1_AR45";
track1_AR45.SetAttrs("width2,ColorBlack");
var track2_AR45 = IF(A45==1,band3,band2);
track2_AR45.Name = "track2_AR45";
track2_AR45.SetAttrs("width2,ColorBlack");
var up_AR45 = FILLRGN(A45==1,track1_AR45,track2_AR45);
up_AR45.SetAttrs("Brush#70008000");
var dn_AR45 = FILLRGN(A45==0,track1_AR45,track2_AR45);
dn_AR45.SetAttrs("Brush#70800000");

//set A40 bands
var track1_AR40 = IF(A40==1,band3,band4);
track1_AR40.Name = "track1_AR40";
track1_AR40.SetAttrs("width2,ColorBlack");
var track2_AR40 = IF(A40==1,band4,band3);
track2_AR40.Name = "track2_AR40";
track2_AR40.SetAttrs("width2,ColorBlack");
var up_AR40 = FILLRGN(A40==1,track1_AR40,track2_AR40);
up_AR40.SetAttrs("Brush#70008000");
var dn_AR40 = FILLRGN(A40==0,track1_AR40,track2_AR40);
dn_AR40.SetAttrs("Brush#70800000");

//set A35 bands
var track1_AR35 = IF(A35==1,band4,band5);
track1_AR35.Name = "track1_AR35";
track1_AR35.SetAttrs("width2,ColorBlack");
var track2_AR35 = IF(A35==1,band5,band4);
track2_AR35.Name = "track2_AR35";
track2_AR35.SetAttrs("width2,ColorBlack");
var up_AR35 = FILLRGN(A35==1,track1_AR35,track2_AR35);
up_AR35.SetAttrs("Brush#70008000");
var dn_AR35 = FILLRGN(A35==0,track1_AR35,track2_AR35);
dn_AR35.SetAttrs("Brush#70800000");

//set A30 bands
var track1_AR30 = IF(A30==1,band5,band6);
track1_AR30.Name = "track1_AR30";
track1_AR30.SetAttrs("width2,ColorBlack");
var track2_AR30 = IF(A30==1,band6,band5);
track2_AR30.Name = "track2_AR30";
track2_AR30.SetAttrs("width2,ColorBlack");
var up_AR30 = FILLRGN(A30==1,track1_AR30,track2_AR30);
up_AR30.SetAttrs("Brush#70008000");
var dn_AR30 = FILLRGN(A30==0,track1_AR30,track2_AR30);
dn_AR30.SetAttrs("Brush#70800000");

//set A25 bands
var track1_AR25 = IF(A25==1,band6,band7);
track1_AR25.Name = "track1_AR25";
track1_AR25.SetAttrs("width2,ColorBlack");
var track2_AR25 = IF(A25==1,band7,band6);
track2_AR25.Name = "track2_AR25";
track2_AR25.SetAttrs("width2,ColorBlack");
var up_AR25 = FILLRGN(A25==1,track1_AR25,track2_AR25);
up_AR25.SetAttrs("Brush#70008000");
var dn_AR25 = FILLRGN(A25==0,track1_AR25,track2_AR25);
dn_AR25.SetAttrs("Brush#70800000");

//set A20 bands
var track1_AR20 = IF(A20==1,band7,band8);
track1_AR20.Name = "track1_AR20";
track1_AR20.SetAttrs("width2,ColorBlack");
var track2_AR20 = IF(A20==1,band8,band7);
track2_AR20.Name = "track2_AR20";
track2_AR20.SetAttrs("width2,ColorBlack");
var up_AR20 = FILLRGN(A20==1,track1_AR20,track2_AR20);
up_AR20.SetAttrs("Brush#70008000");
var dn_AR20 = FILLRGN(A20==0,track1_AR20,track2_AR20);
dn_AR20.SetAttrs("Brush#70800000");

//set A15 bands
var track1_AR15 = IF(A15==1,band8,band9);
track1_AR15.Name = "track1_AR15";
track1_AR15.SetAttrs("width2,ColorBlack");
var track2_AR15 = IF(A15==1,band9,band8);
track2_AR15.Name = "track2_AR15";
track2_AR15.SetAttrs("width2,ColorBlack");
var up_AR15 = FILLRGN(A15==1,track1_AR15,track2_AR15);
up_AR15.SetAttrs("Brush#70008000");
var dn_AR15 = FILLRGN(A15==0,track1_AR15,track2_AR15);
dn_AR15.SetAttrs("Brush#70800000");

//set A10 bands
var track1_AR10 = IF(A10==1,band9,band10);
track1_AR10.Name = "track1_AR10";
track1_AR10.SetAttrs("width2,ColorBlack");
var track2_AR10 = IF(A10==1,band10,band9);
track2_AR10.Name = "track2_AR10";
track2_AR10.SetAttrs("width2,ColorBlack");
var up_AR10 = FILLRGN(A10==1,track1_AR10,track2_AR10);
up_AR10.SetAttrs("Brush#70008000");
var dn_AR10 = FILLRGN(A10==0,track1_AR10,track2_AR10);
dn_AR10.SetAttrs("Brush#70800000");

//set A5 bands
var track1_AR5 = IF(A5==1,band10,band11);
// The A5 group fills the bottom strip, from 10 down to 0, after which the tracks of all ten groups
// exist for the calls below.
track1_AR5.Name = "track1_AR5";
track1_AR5.SetAttrs("width2,ColorBlack");
var track2_AR5 = IF(A5==1,band11,band10);
track2_AR5.Name = "track2_AR5";
track2_AR5.SetAttrs("width2,ColorBlack");
var up_AR5 = FILLRGN(A5==1,track1_AR5,track2_AR5);
up_AR5.SetAttrs("Brush#70008000");
var dn_AR5 = FILLRGN(A5==0,track1_AR5,track2_AR5);
dn_AR5.SetAttrs("Brush#70800000");

// Text display is switched off for all twenty track lines; the fills, Total and TotalA are not
// passed here.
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


            // The array sets the package order: Total and TotalA first, then each flag's tracks
            // and fills from A50 down to A5. The bands and flags themselves are built above but
            // not placed in this array.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, up_AR50, dn_AR50,
            track1_AR45, track2_AR45, up_AR45, dn_AR45,
            track1_AR40, track2_AR40, up_AR40, dn_AR40,
            track1_AR35, track2_AR35, up_AR35, dn_AR35,
            track1_AR30, track2_AR30, up_AR30, dn_AR30,
            track1_AR25, track2_AR25, up_AR25, dn_AR25,
            track1_AR20, track2_AR20, up_AR20, dn_AR20,
            track1_AR15, track2_AR15, up_AR15, dn_AR15,
            track1_AR10, track2_AR10, up_AR10, dn_AR10,
            track1_AR5, track2_AR5, up_AR5, dn_AR5
            }, "");
        }
    }
}
