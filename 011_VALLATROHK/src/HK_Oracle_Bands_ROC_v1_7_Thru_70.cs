/*
 * Builds a chart indicator that checks ten closing-price rates of change, with look-backs of 7 to
 * 70 bars in steps of 7, and turns each one into a 0 or 1 flag for whether it is non-negative. The
 * flags are summed into a 0 to 100 score, which is also averaged over three bars. Each flag also
 * picks which of two fills shades its own horizontal strip on a fixed 0 to 110 scale. Run must get
 * the data provider before any series is built, and the order of the returned series sets what is
 * plotted.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System.Collections.Concurrent;

namespace VALLATRO.HK {
/// <summary>
/// Formula class listed under the HK category; all of its work happens in Run, which builds every
/// series again as new locals on each call.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_ROC_v1_7_Thru_70:JalveVel.Edge.Scripting.FormulaBase {

public HK_Oracle_Bands_ROC_v1_7_Thru_70() : base() { }

 /// <summary>
 /// Returns the score, its average and, for each flag, two boundary tracks and two conditional
 /// fills, all built as whole-series expressions rather than bar-by-bar loops.
 /// </summary>
 public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {

// Set before any expression uses CLOSE, so that the series below are computed over the data DP
// supplies.
base.DataProvider = DP;
// Percent change of the close against the close 7 bars back, e.g. 105 now against 100 then gives
// 5; the next nine series repeat this with look-backs of 14, 21 and so on up to 70, so the number
// in each name is not its look-back.
var _ROC5 = ((((CLOSE - REF(CLOSE , 7))/REF(CLOSE , 7))*100));
_ROC5.Name = "ROC5";
var _ROC10 = ((((CLOSE - REF(CLOSE , 14))/REF(CLOSE , 14))*100));
_ROC10.Name = "ROC10";
var _ROC15 = ((((CLOSE - REF(CLOSE , 21))/REF(CLOSE , 21))*100));
_ROC15.Name = "ROC15";
var _ROC20 = ((((CLOSE - REF(CLOSE , 28))/REF(CLOSE , 28))*100));
_ROC20.Name = "ROC20";
var _ROC25 = ((((CLOSE - REF(CLOSE , 35))/REF(CLOSE , 35))*100));
_ROC25.Name = "ROC25";
var _ROC30 = ((((CLOSE - REF(CLOSE , 42))/REF(CLOSE , 42))*100));
_ROC30.Name = "ROC30";
var _ROC35 = ((((CLOSE - REF(CLOSE , 49))/REF(CLOSE , 49))*100));
_ROC35.Name = "ROC35";
var _ROC40 = ((((CLOSE - REF(CLOSE , 56))/REF(CLOSE , 56))*100));
_ROC40.Name = "ROC40";
var _ROC45 = ((((CLOSE - REF(CLOSE , 63))/REF(CLOSE , 63))*100));
_ROC45.Name = "ROC45";
var _ROC50 = ((((CLOSE - REF(CLOSE , 70))/REF(CLOSE , 70))*100));
_ROC50.Name = "ROC50";
// Width, lowest and highest are constant series that fix the scale shared by all strips: (110 - 0)
// / 11 gives a BandWidth of 10.
var _width = ((FormulaData)(11));
_width.Name = "width";
var _lowest = ((FormulaData)(0));
_lowest.Name = "lowest";
var _highest = ((FormulaData)(110));
_highest.Name = "highest";
var _BandWidth = (( _highest - _lowest )/ _width);
_BandWidth.Name = "BandWidth";
// Each band sits one BandWidth below the one above it, so band1 is 100, band2 is 90 and so on down
// to band11 at 0; each pair of adjacent bands bounds one of ten strips of height 10.
var _band1 = ((( _highest - _BandWidth )));
_band1.Name = "band1";
_band1.SetAttrs("Width2,ColorBlack");
var _band2 = ((( _band1 - _BandWidth )));
_band2.Name = "band2";
_band2.SetAttrs("Width2,ColorBlack");
var _band3 = ((( _band2 - _BandWidth )));
_band3.Name = "band3";
_band3.SetAttrs("Width2,ColorBlack");
var _band4 = ((( _band3 - _BandWidth )));
_band4.Name = "band4";
_band4.SetAttrs("Width2,ColorBlack");
var _band5 = ((( _band4 - _BandWidth )));
_band5.Name = "band5";
_band5.SetAttrs("Width2,ColorBlack");
var _band6 = ((( _band5 - _BandWidth )));
_band6.Name = "band6";
_band6.SetAttrs("Width2,ColorBlack");
var _band7 = ((( _band6 - _BandWidth )));
_band7.Name = "band7";
_band7.SetAttrs("Width2,ColorBlack");
var _band8 = ((( _band7 - _BandWidth )));
_band8.Name = "band8";
_band8.SetAttrs("Width2,ColorBlack");
var _band9 = ((( _band8 - _BandWidth )));
_band9.Name = "band9";
_band9.SetAttrs("Width2,ColorBlack");
var _band10 = ((( _band9 - _BandWidth )));
_band10.Name = "band10";
_band10.SetAttrs("Width2,ColorBlack");
var _band11 = ((( _band10 - _BandWidth )));
_band11.Name = "band11";
_band11.SetAttrs("Width2,ColorBlack");
// A change of exactly zero counts as non-negative because the test is >= 0; each flag is built as
// 1 or 0.
var _A5 = IF( _ROC5 >= 0 , 1 , 0 );
_A5.Name = "A5";
var _A10 = IF( _ROC10 >= 0 , 1 , 0 );
_A10.Name = "A10";
var _A15 = IF( _ROC15 >= 0 , 1 , 0 );
_A15.Name = "A15";
var _A20 = IF( _ROC20 >= 0 , 1 , 0 );
_A20.Name = "A20";
var _A25 = IF( _ROC25 >= 0 , 1 , 0 );
_A25.Name = "A25";
var _A30 = IF( _ROC30 >= 0 , 1 , 0 );
_A30.Name = "A30";
var _A35 = IF( _ROC35 >= 0 , 1 , 0 );
_A35.Name = "A35";
var _A40 = IF( _ROC40 >= 0 , 1 , 0 );
_A40.Name = "A40";
var _A45 = IF( _ROC45 >= 0 , 1 , 0 );
_A45.Name = "A45";
var _A50 = IF( _ROC50 >= 0 , 1 , 0 );
_A50.Name = "A50";
// Summing ten 0/1 flags and scaling by 10 keeps the score between 0 and 100 in steps of 10, e.g.
// seven non-negative rates give 70.
var _Total = (( _A5 + _A10 + _A15 + _A20 + _A25 + _A30 + _A35 + _A40 + _A45 + _A50 ) * 10);
_Total.Name = "Total";
_Total.SetAttrs("Width2,ColorBlack");
// Averages the score over three bars; Totals of 70, 80 and 90 average to 80.
var _TotalA = MA( _Total , 3);
_TotalA.Name = "TotalA";
_TotalA.SetAttrs("Width2,ColorRed");
// The flag with the 70-bar look-back owns the top strip, between band1 (100) and band2 (90);
// swapping the two bands on the flag does not move the strip, it only changes which track is the
// upper one.
var _track1_AR50 = IF( _A50 == 1 , _band1 , _band2 );
_track1_AR50.Name = "track1_AR50";
_track1_AR50.SetAttrs("width2,ColorBlack");
var _track2_AR50 = IF( _A50 == 1 , _band2 , _band1 );
_track2_AR50.Name = "track2_AR50";
_track2_AR50.SetAttrs("width2,ColorBlack");
// The two fills use opposite conditions on the same track pair, so a bar where A50 is 1 gets one
// brush and a bar where it is 0 gets the other.
var _BandRed = FILLRGN( _A50 == 1 , _track1_AR50 , _track2_AR50 );
_BandRed.SetAttrs("Brush#70008000");var _BandGreen = FILLRGN( _A50 == 0 , _track1_AR50 , _track2_AR50 );
// Same pattern for the 63-bar flag, one strip lower between band2 and band3; each later group
// moves down by one band.
_BandGreen.SetAttrs("Brush#70800000");var _track1_AR45 = IF( _A45 == 1 , _band2 , _band3 );
_track1_AR45.Name = "track1_AR45";
_track1_AR45.SetAttrs("width2,ColorBlack");
var _track2_AR45 = IF( _A45 == 1 , _band3 , _band2 );
_track2_AR45.Name = "track2_AR45";
_track2_AR45.SetAttrs("width2,ColorBlack");
var _BandRed_1 = FILLRGN( _A45 == 1 , _track1_AR45 , _track2_AR45 );
_BandRed_1.SetAttrs("Brush#70008000");var _BandGreen_1 = FILLRGN( _A45 == 0 , _track1_AR45 , _track2_AR45 );
_BandGreen_1.SetAttrs("Brush#70800000");var _track1_AR40 = IF( _A40 == 1 , _band3 , _band4 );
_track1_AR40.Name = "track1_AR40";
_track1_AR40.SetAttrs("width2,ColorBlack");
var _track2_AR40 = IF( _A40 == 1 , _band4 , _band3 );
_track2_AR40.Name = "track2_AR40";
_track2_AR40.SetAttrs("width2,ColorBlack");
var _BandRed_2 = FILLRGN( _A40 == 1 , _track1_AR40 , _track2_AR40 );
_BandRed_2.SetAttrs("Brush#70008000");var _BandGreen_2 = FILLRGN( _A40 == 0 , _track1_AR40 , _track2_AR40 );
_BandGreen_2.SetAttrs("Brush#70800000");var _track1_AR35 = IF( _A35 == 1 , _band4 , _band5 );
_track1_AR35.Name = "track1_AR35";
_track1_AR35.SetAttrs("width2,ColorBlack");
var _track2_AR35 = IF( _A35 == 1 , _band5 , _band4 );
_track2_AR35.Name = "track2_AR35";
_track2_AR35.SetAttrs("width2,ColorBlack");
var _BandRed_3 = FILLRGN( _A35 == 1 , _track1_AR35 , _track2_AR35 );
_BandRed_3.SetAttrs("Brush#70008000");var _BandGreen_3 = FILLRGN( _A35 == 0 , _track1_AR35 , _track2_AR35 );
_BandGreen_3.SetAttrs("Brush#70800000");var _track1_AR30 = IF( _A30 == 1 , _band5 , _band6 );
_track1_AR30.Name = "track1_AR30";
_track1_AR30.SetAttrs("width2,ColorBlack");
var _track2_AR30 = IF( _A30 == 1 , _band6 , _band5 );
_track2_AR30.Name = "track2_AR30";
_track2_AR30.SetAttrs("width2,ColorBlack");
var _BandRed_4 = FILLRGN( _A30 == 1 , _track1_AR30 , _track2_AR30 );
_BandRed_4.SetAttrs("Brush#70008000");var _BandGreen_4 = FILLRGN( _A30 == 0 , _track1_AR30 , _track2_AR30 );
_BandGreen_4.SetAttrs("Brush#70800000");var _track1_AR25 = IF( _A25 == 1 , _band6 , _band7 );
_track1_AR25.Name = "track1_AR25";
_track1_AR25.SetAttrs("width2,ColorBlack");
var _track2_AR25 = IF( _A25 == 1 , _band7 , _band6 );
_track2_AR25.Name = "track2_AR25";
_track2_AR25.SetAttrs("width2,ColorBlack");
var _BandRed_5 = FILLRGN( _A25 == 1 , _track1_AR25 , _track2_AR25 );
_BandRed_5.SetAttrs("Brush#70008000");var _BandGreen_5 = FILLRGN( _A25 == 0 , _track1_AR25 , _track2_AR25 );
_BandGreen_5.SetAttrs("Brush#70800000");var _track1_AR20 = IF( _A20 == 1 , _band7 , _band8 );
_track1_AR20.Name = "track1_AR20";
_track1_AR20.SetAttrs("width2,ColorBlack");
var _track2_AR20 = IF( _A20 == 1 , _band8 , _band7 );
_track2_AR20.Name = "track2_AR20";
_track2_AR20.SetAttrs("width2,ColorBlack");
var _BandRed_6 = FILLRGN( _A20 == 1 , _track1_AR20 , _track2_AR20 );
_BandRed_6.SetAttrs("Brush#70008000");var _BandGreen_6 = FILLRGN( _A20 == 0 , _track1_AR20 , _track2_AR20 );
_BandGreen_6.SetAttrs("Brush#70800000");var _track1_AR15 = IF( _A15 == 1 , _band8 , _band9 );
_track1_AR15.Name = "track1_AR15";
_track1_AR15.SetAttrs("width2,ColorBlack");
var _track2_AR15 = IF( _A15 == 1 , _band9 , _band8 );
_track2_AR15.Name = "track2_AR15";
_track2_AR15.SetAttrs("width2,ColorBlack");
var _BandRed_7 = FILLRGN( _A15 == 1 , _track1_AR15 , _track2_AR15 );
_BandRed_7.SetAttrs("Brush#70008000");var _BandGreen_7 = FILLRGN( _A15 == 0 , _track1_AR15 , _track2_AR15 );
_BandGreen_7.SetAttrs("Brush#70800000");var _track1_AR10 = IF( _A10 == 1 , _band9 , _band10 );
_track1_AR10.Name = "track1_AR10";
_track1_AR10.SetAttrs("width2,ColorBlack");
var _track2_AR10 = IF( _A10 == 1 , _band10 , _band9 );
_track2_AR10.Name = "track2_AR10";
_track2_AR10.SetAttrs("width2,ColorBlack");
var _BandRed_8 = FILLRGN( _A10 == 1 , _track1_AR10 , _track2_AR10 );
_BandRed_8.SetAttrs("Brush#70008000");var _BandGreen_8 = FILLRGN( _A10 == 0 , _track1_AR10 , _track2_AR10 );
// The 7-bar flag gets the bottom strip, from band10 (10) down to band11 (0).
_BandGreen_8.SetAttrs("Brush#70800000");var _track1_AR5 = IF( _A5 == 1 , _band10 , _band11 );
_track1_AR5.Name = "track1_AR5";
_track1_AR5.SetAttrs("width2,ColorBlack");
var _track2_AR5 = IF( _A5 == 1 , _band11 , _band10 );
_track2_AR5.Name = "track2_AR5";
_track2_AR5.SetAttrs("width2,ColorBlack");
var _BandRed_9 = FILLRGN( _A5 == 1 , _track1_AR5 , _track2_AR5 );
_BandRed_9.SetAttrs("Brush#70008000");var _BandGreen_9 = FILLRGN( _A5 == 0 , _track1_AR5 , _track2_AR5 );
_BandGreen_9.SetAttrs("Brush#70800000");
// Turns off text display for all twenty track series; the score and its average are left
// unchanged.
SETTEXTVISIBLE(_track1_AR5,false);
SETTEXTVISIBLE(_track2_AR5,false);
SETTEXTVISIBLE(_track1_AR10,false);
SETTEXTVISIBLE(_track2_AR10,false);
SETTEXTVISIBLE(_track1_AR15,false);
SETTEXTVISIBLE(_track2_AR15,false);
SETTEXTVISIBLE(_track1_AR20,false);
SETTEXTVISIBLE(_track2_AR20,false);
SETTEXTVISIBLE(_track1_AR25,false);
SETTEXTVISIBLE(_track2_AR25,false);
SETTEXTVISIBLE(_track1_AR30,false);
SETTEXTVISIBLE(_track2_AR30,false);
SETTEXTVISIBLE(_track1_AR35,false);
SETTEXTVISIBLE(_track2_AR35,false);
SETTEXTVISIBLE(_track1_AR40,false);
SETTEXTVISIBLE(_track2_AR40,false);
SETTEXTVISIBLE(_track1_AR45,false);
SETTEXTVISIBLE(_track2_AR45,false);
SETTEXTVISIBLE(_track1_AR50,false);
SETTEXTVISIBLE(_track2_AR50,false);
  // Order of output: Total, TotalA, then for each flag its two tracks and two fills, from the
  // 70-bar look-back down to the 7-bar one, 42 series in all; the rate, flag and band series are
  // used only to build these and are not returned.
  return new FormulaPackage(new FormulaData [] {
                                 _Total
                     , _TotalA
                     , _track1_AR50
                     , _track2_AR50
                     , _BandRed
                     , _BandGreen
                     , _track1_AR45
                     , _track2_AR45
                     , _BandRed_1
                     , _BandGreen_1
                     , _track1_AR40
                     , _track2_AR40
                     , _BandRed_2
                     , _BandGreen_2
                     , _track1_AR35
                     , _track2_AR35
                     , _BandRed_3
                     , _BandGreen_3
                     , _track1_AR30
                     , _track2_AR30
                     , _BandRed_4
                     , _BandGreen_4
                     , _track1_AR25
                     , _track2_AR25
                     , _BandRed_5
                     , _BandGreen_5
                     , _track1_AR20
                     , _track2_AR20
                     , _BandRed_6
                     , _BandGreen_6
                     , _track1_AR15
                     , _track2_AR15
                     , _BandRed_7
                     , _BandGreen_7
                     , _track1_AR10
                     , _track2_AR10
                     , _BandRed_8
                     , _BandGreen_8
                     , _track1_AR5
                     , _track2_AR5
                     , _BandRed_9
                     , _BandGreen_9
              } , "");
 }

 /// <summary>
 /// Display name of the indicator.
 /// </summary>
 public override string LongName {
   get {
     return "Bands";
   }
 }

 /// <summary>
 /// The description is left empty.
 /// </summary>
 public override string Description {
   get {
     return "";
   }
 }

 }
}
