/*
 * Builds a signed running volume line from close and volume and compares it with ten moving
 * averages of itself, with lengths 4 to 40 in steps of 4. Each comparison gives a 0/1 flag, and
 * the flags are summed into a score from 0 to 100 that is returned with a 3-bar average of itself.
 * Each flag also drives one horizontal strip between two fixed levels from 0 to 110. The strip's
 * two track lines swap places, and one of two fills is painted, depending on that flag. Everything
 * is built in a single Run call, which sets the data provider on the base class before any series
 * is formed.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_OBV_4_Thru_40 : FormulaBase  {

        public HK_Oracle_Bands_OBV_4_Thru_40() {

        }

        public override FormulaPackage Run (IDataProvider DP) {
            // The provider is stored on the base class first because CLOSE and VOL on the next
            // line are read through the base class.
            base.DataProvider = DP;

var   OBV = FormulaBase.SUM((FormulaBase.IF(CLOSE  > FormulaBase.REF(CLOSE, 1),VOL,FormulaBase.IF(CLOSE  < FormulaBase.REF(CLOSE, 1),-VOL,(FormulaData)0.0))),0);
OBV.Name = "OBV";
OBV.SetAttrs("Width2");

// The suffix in each name is not the averaging length: M5 averages 4 bars, M10 averages 8, and so
// on up to M50, which averages 40. The suffix is always 1.25 times the period.
var   M5= FormulaBase.MA(OBV,4);
M5.Name = "M5";
var   M10= FormulaBase.MA(OBV,8);
M10.Name = "M10";
var   M15= FormulaBase.MA(OBV,12);
M15.Name = "M15";
var   M20= FormulaBase.MA(OBV,16);
M20.Name = "M20";
var   M25= FormulaBase.MA(OBV,20);
M25.Name = "M25";
var   M30= FormulaBase.MA(OBV,24);
M30.Name = "M30";
var   M35= FormulaBase.MA(OBV,28);
M35.Name = "M35";
var   M40= FormulaBase.MA(OBV,32);
M40.Name = "M40";
var   M45= FormulaBase.MA(OBV,36);
M45.Name = "M45";
var   M50= FormulaBase.MA(OBV,40);
M50.Name = "M50";

// Each flag is 1 when OBV is at or above its average and 0 otherwise, so a tie counts as above.
// Because the flags are only ever 0 or 1, the later equality tests against 1 and 0 cover every
// bar.
var   A5 = FormulaBase.IF((OBV >= M5),(FormulaData)1,(FormulaData)0);
A5.Name = "A5";
var   A10= FormulaBase.IF((OBV >= M10),(FormulaData)1,(FormulaData)0);
A10.Name = "A10";
var   A15= FormulaBase.IF((OBV >= M15),(FormulaData)1,(FormulaData)0);
A15.Name = "A15";
var   A20= FormulaBase.IF((OBV >= M20),(FormulaData)1,(FormulaData)0);
A20.Name = "A20";
var   A25= FormulaBase.IF((OBV >= M25),(FormulaData)1,(FormulaData)0);
A25.Name = "A25";
var   A30= FormulaBase.IF((OBV >= M30),(FormulaData)1,(FormulaData)0);
A30.Name = "A30";
var   A35= FormulaBase.IF((OBV >= M35),(FormulaData)1,(FormulaData)0);
A35.Name = "A35";
var   A40= FormulaBase.IF((OBV >= M40),(FormulaData)1,(FormulaData)0);
A40.Name = "A40";
var   A45= FormulaBase.IF((OBV >= M45),(FormulaData)1,(FormulaData)0);
A45.Name = "A45";
var   A50= FormulaBase.IF((OBV >= M50),(FormulaData)1,(FormulaData)0);
A50.Name = "A50";
// Ten flags times 10 keep Total in 0 to 100 in steps of 10. For example, seven averages at or
// below OBV give 70.
var  Total= (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*(FormulaData)10;
Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");
// Smooths the score over 3 bars. For example, Totals of 70, 80 and 90 give 80. Unlike Total, this
// value can fall between the steps of 10.
var TotalA= FormulaBase.MA(Total,3);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width2,ColorRed");

// With highest 110, lowest 0 and width 11, BandWidth is 10. The eleven bands then sit at 100, 90,
// ... down to 0, which leaves ten strips, one per flag. Changing any of these three values moves
// every band together.
var width= (FormulaData)11;
width.Name = "width";
var lowest = (FormulaData)0;
lowest.Name = "lowest";
var highest = (FormulaData)110;
highest.Name = "highest";
var BandWidth = (highest-lowest)/width;
BandWidth.Name = "BandWidth";

// Each band is one BandWidth below the previous one, so band1 is 100 and band11 is 0. The order
// matters because each line depends on the one before it.
var band1  =highest- BandWidth                             ; band1.Name  = "band1" ; band1.SetAttrs("Width2,ColorBlack");
var band2  =band1- BandWidth                               ; band2.Name  = "band2" ; band2.SetAttrs("Width2,ColorBlack");
var band3  =band2- BandWidth                               ; band3.Name  = "band3" ; band3.SetAttrs("Width2,ColorBlack");
var band4  =band3- BandWidth                               ; band4.Name  = "band4" ; band4.SetAttrs("Width2,ColorBlack");
var band5  =band4- BandWidth                               ; band5.Name  = "band5" ; band5.SetAttrs("Width2,ColorBlack");
var band6  =band5- BandWidth                               ; band6.Name  = "band6" ; band6.SetAttrs("Width2,ColorBlack");
var band7  =band6- BandWidth                               ; band7.Name  = "band7" ; band7.SetAttrs("Width2,ColorBlack");
var band8  =band7- BandWidth                               ; band8.Name  = "band8" ; band8.SetAttrs("Width2,ColorBlack");
var band9  =band8- BandWidth                               ; band9.Name  = "band9" ; band9.SetAttrs("Width2,ColorBlack");
var band10 =band9- BandWidth                               ; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
var band11 =band10- BandWidth                              ; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

// Each flag owns the strip between two adjacent bands: A50 uses band1 and band2 (100 to 90), and
// A5 uses band10 and band11 (10 to 0). When the flag is 1, track1 is the upper band and track2 the
// lower. When the flag is 0 they swap, so the strip's span never changes and only which track is
// on top shows the state.
var  track1_AR50 = FormulaBase.IF((A50==(FormulaData)1),band1 ,band2);  track1_AR50.Name = "track1_AR50";   track1_AR50.SetAttrs("width2,ColorBlack");
var  track2_AR50 = FormulaBase.IF((A50==(FormulaData)1),band2 ,band1);  track2_AR50.Name = "track2_AR50";   track2_AR50.SetAttrs("width2,ColorBlack");
var  track1_AR45 = FormulaBase.IF((A45==(FormulaData)1),band2 ,band3);  track1_AR45.Name = "track1_AR45";   track1_AR45.SetAttrs("width2,ColorBlack");
var  track2_AR45 = FormulaBase.IF((A45==(FormulaData)1),band3 ,band2);  track2_AR45.Name = "track2_AR45";   track2_AR45.SetAttrs("width2,ColorBlack");
var  track1_AR40 = FormulaBase.IF((A40==(FormulaData)1),band3 ,band4);  track1_AR40.Name = "track1_AR40";   track1_AR40.SetAttrs("width2,ColorBlack");
var  track2_AR40 = FormulaBase.IF((A40==(FormulaData)1),band4 ,band3);  track2_AR40.Name = "track2_AR40";   track2_AR40.SetAttrs("width2,ColorBlack");
var  track1_AR35 = FormulaBase.IF((A35==(FormulaData)1),band4 ,band5);  track1_AR35.Name = "track1_AR35";   track1_AR35.SetAttrs("width2,ColorBlack");
var  track2_AR35 = FormulaBase.IF((A35==(FormulaData)1),band5 ,band4);  track2_AR35.Name = "track2_AR35";   track2_AR35.SetAttrs("width2,ColorBlack");
var  track1_AR30 = FormulaBase.IF((A30==(FormulaData)1),band5 ,band6);  track1_AR30.Name = "track1_AR30";   track1_AR30.SetAttrs("width2,ColorBlack");
var  track2_AR30 = FormulaBase.IF((A30==(FormulaData)1),band6 ,band5);  track2_AR30.Name = "track2_AR30";   track2_AR30.SetAttrs("width2,ColorBlack");
var  track1_AR25 = FormulaBase.IF((A25==(FormulaData)1),band6 ,band7);  track1_AR25.Name = "track1_AR25";   track1_AR25.SetAttrs("width2,ColorBlack");
var  track2_AR25 = FormulaBase.IF((A25==(FormulaData)1),band7 ,band6);  track2_AR25.Name = "track2_AR25";   track2_AR25.SetAttrs("width2,ColorBlack");
var  track1_AR20 = FormulaBase.IF((A20==(FormulaData)1),band7 ,band8);  track1_AR20.Name = "track1_AR20";   track1_AR20.SetAttrs("width2,ColorBlack");
var  track2_AR20 = FormulaBase.IF((A20==(FormulaData)1),band8 ,band7);  track2_AR20.Name = "track2_AR20";   track2_AR20.SetAttrs("width2,ColorBlack");
var  track1_AR15 = FormulaBase.IF((A15==(FormulaData)1),band8 ,band9);  track1_AR15.Name = "track1_AR15";   track1_AR15.SetAttrs("width2,ColorBlack");
var  track2_AR15 = FormulaBase.IF((A15==(FormulaData)1),band9 ,band8);  track2_AR15.Name = "track2_AR15";   track2_AR15.SetAttrs("width2,ColorBlack");
var  track1_AR10 = FormulaBase.IF((A10==(FormulaData)1),band9 ,band10); track1_AR10.Name = "track1_AR10";   track1_AR10.SetAttrs("width2,ColorBlack");
var  track2_AR10 = FormulaBase.IF((A10==(FormulaData)1),band10,band9);  track2_AR10.Name = "track2_AR10";   track2_AR10.SetAttrs("width2,ColorBlack");
var  track1_AR5  = FormulaBase.IF((A5 ==(FormulaData)1),band10,band11); track1_AR5.Name  = "track1_AR5" ;    track1_AR5.SetAttrs("width2,ColorBlack");
var  track2_AR5  = FormulaBase.IF((A5 ==(FormulaData)1),band11,band10); track2_AR5.Name  = "track2_AR5" ;    track2_AR5.SetAttrs("width2,ColorBlack");

// For each strip, FILLTAR paints between its two tracks only on bars whose flag is 1, and RILLTAR
// only on bars whose flag is 0, each with its own brush. Since the flags are strictly 0 or 1,
// exactly one of the pair paints a given strip on any bar.
var FILLTAR50= FILLRGN((A50==(FormulaData)1),track1_AR50,track2_AR50); FILLTAR50.SetAttrs("Brush#70008000");
var RILLTAR50= FILLRGN((A50==(FormulaData)0),track1_AR50,track2_AR50); RILLTAR50.SetAttrs("Brush#70800000");
var FILLTAR45= FILLRGN((A45==(FormulaData)1),track1_AR45,track2_AR45); FILLTAR45.SetAttrs("Brush#70008000");
var RILLTAR45= FILLRGN((A45==(FormulaData)0),track1_AR45,track2_AR45); RILLTAR45.SetAttrs("Brush#70800000");
var FILLTAR40= FILLRGN((A40==(FormulaData)1),track1_AR40,track2_AR40); FILLTAR40.SetAttrs("Brush#70008000");
var RILLTAR40= FILLRGN((A40==(FormulaData)0),track1_AR40,track2_AR40); RILLTAR40.SetAttrs("Brush#70800000");
var FILLTAR35= FILLRGN((A35==(FormulaData)1),track1_AR35,track2_AR35); FILLTAR35.SetAttrs("Brush#70008000");
var RILLTAR35= FILLRGN((A35==(FormulaData)0),track1_AR35,track2_AR35); RILLTAR35.SetAttrs("Brush#70800000");
var FILLTAR30= FILLRGN((A30==(FormulaData)1),track1_AR30,track2_AR30); FILLTAR30.SetAttrs("Brush#70008000");
var RILLTAR30= FILLRGN((A30==(FormulaData)0),track1_AR30,track2_AR30); RILLTAR30.SetAttrs("Brush#70800000");
var FILLTAR25= FILLRGN((A25==(FormulaData)1),track1_AR25,track2_AR25); FILLTAR25.SetAttrs("Brush#70008000");
var RILLTAR25= FILLRGN((A25==(FormulaData)0),track1_AR25,track2_AR25); RILLTAR25.SetAttrs("Brush#70800000");
var FILLTAR20= FILLRGN((A20==(FormulaData)1),track1_AR20,track2_AR20); FILLTAR20.SetAttrs("Brush#70008000");
var RILLTAR20= FILLRGN((A20==(FormulaData)0),track1_AR20,track2_AR20); RILLTAR20.SetAttrs("Brush#70800000");
var FILLTAR15= FILLRGN((A15==(FormulaData)1),track1_AR15,track2_AR15); FILLTAR15.SetAttrs("Brush#70008000");
var RILLTAR15= FILLRGN((A15==(FormulaData)0),track1_AR15,track2_AR15); RILLTAR15.SetAttrs("Brush#70800000");
var FILLTAR10= FILLRGN((A10==(FormulaData)1),track1_AR10,track2_AR10); FILLTAR10.SetAttrs("Brush#70008000");
var RILLTAR10= FILLRGN((A10==(FormulaData)0),track1_AR10,track2_AR10); RILLTAR10.SetAttrs("Brush#70800000");
var FILLTAR5 = FILLRGN((A5 ==(FormulaData)1),track1_AR5 ,track2_AR5 ); FILLTAR5.SetAttrs ("Brush#70008000");
var RILLTAR5 = FILLRGN((A5 ==(FormulaData)0),track1_AR5 ,track2_AR5 ); RILLTAR5.SetAttrs ("Brush#70800000");


// Value labels are hidden for all twenty tracks, because they only mark fixed levels.
SETTEXTVISIBLE(track1_AR5   ,false); SETTEXTVISIBLE(track2_AR5    ,false);
SETTEXTVISIBLE(track1_AR10  ,false); SETTEXTVISIBLE(track2_AR10 ,false);
SETTEXTVISIBLE(track1_AR15  ,false); SETTEXTVISIBLE(track2_AR15 ,false);
SETTEXTVISIBLE(track1_AR20  ,false); SETTEXTVISIBLE(track2_AR20 ,false);
SETTEXTVISIBLE(track1_AR25  ,false); SETTEXTVISIBLE(track2_AR25 ,false);
SETTEXTVISIBLE(track1_AR30  ,false); SETTEXTVISIBLE(track2_AR30 ,false);
SETTEXTVISIBLE(track1_AR35  ,false); SETTEXTVISIBLE(track2_AR35 ,false);
SETTEXTVISIBLE(track1_AR40  ,false); SETTEXTVISIBLE(track2_AR40 ,false);
SETTEXTVISIBLE(track1_AR45  ,false); SETTEXTVISIBLE(track2_AR45 ,false);
SETTEXTVISIBLE(track1_AR50  ,false); SETTEXTVISIBLE(track2_AR50 ,false);


            // The output is Total and TotalA, followed by four series per strip from top (A50) to
            // bottom (A5): track1, track2, the flag-1 fill and the flag-0 fill. OBV, the averages,
            // the flags and the bands are intermediate and are not returned.
            return new FormulaPackage(new FormulaData[] {Total,TotalA,track1_AR50,track2_AR50,FILLTAR50,RILLTAR50,track1_AR45,track2_AR45,FILLTAR45,RILLTAR45,track1_AR40,track2_AR40,FILLTAR40,RILLTAR40,track1_AR35,track2_AR35,FILLTAR35,RILLTAR35,track1_AR30,track2_AR30,FILLTAR30,RILLTAR30,track1_AR25,track2_AR25,FILLTAR25,RILLTAR25,track1_AR20,track2_AR20,FILLTAR20,RILLTAR20,track1_AR15,track2_AR15,FILLTAR15,RILLTAR15,track1_AR10,track2_AR10,FILLTAR10,RILLTAR10,track1_AR5,track2_AR5,FILLTAR5,RILLTAR5}, "");
        }

        public override string LongName {
            get {
                return "Bands";
            }
        }

        public override string Description {
            get {
                return "";
            }
        }
    }
}
