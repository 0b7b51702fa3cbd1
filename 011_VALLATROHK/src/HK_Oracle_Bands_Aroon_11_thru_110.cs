/*
 * Builds a chart study that scores trend direction over ten Aroon periods, 11 through 110 in steps
 * of 11, and draws one horizontal strip per period. Run first lays out eleven evenly spaced levels
 * from 100 down to 0, then turns each period's Aroon up-minus-down into a 0 or 1 flag. The flags
 * feed two things: a 0 to 100 score with its 3-bar average, and pairs of track lines whose region
 * fills show each flag bar by bar. All series are locals of Run, and only the score, its average,
 * the 50 line, the tracks and the fills are returned.
 */
using VALLATRO;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
/// <summary>
/// Registered under the HK category; all output comes from Run, and LongName gives the study its
/// display name.
/// </summary>
[UserCategory("HK")] 
    public class HK_Oracle_Bands_Aroon_11_thru_110: FormulaBase 
    {
        public HK_Oracle_Bands_Aroon_11_thru_110()
        {}
        /// <summary>
        /// Rebuilds every series on each call and packs 43 of them into the returned package: the
        /// score, its average, the midline, and four series for each of the ten periods.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the base class before any of the formula calls below are
            // made.
            DataProvider = DP;


FormulaData width = 11;width.Name = "width";
FormulaData lowest = 0;lowest.Name = "lowest";
FormulaData highest = 110;highest.Name = "highest";
// BandWidth is (110 - 0) / 11 = 10, so the chain below steps band1 = 100, band2 = 90, and so on
// down to band11 = 0. band11 lands on lowest only because exactly width band lines follow.
// Changing width or the limits without changing how many band lines there are moves the bottom
// band off lowest.
FormulaData BandWidth = (highest-lowest)/width ; BandWidth.Name = "BandWidth";
FormulaData band1 = highest -BandWidth;band1.Name = "band1" ;band1.SetAttrs("Width2,ColorBlack");
FormulaData band2 = band1 -BandWidth;band2.Name = "band2" ;band2.SetAttrs("Width2,ColorBlack");
FormulaData band3 = band2 -BandWidth;band3.Name = "band3" ;band3.SetAttrs("Width2,ColorBlack");
FormulaData band4 = band3 -BandWidth;band4.Name = "band4" ;band4.SetAttrs("Width2,ColorBlack");
FormulaData band5 = band4 -BandWidth;band5.Name = "band5" ;band5.SetAttrs("Width2,ColorBlack");
FormulaData band6 = band5 -BandWidth;band6.Name = "band6" ;band6.SetAttrs("Width2,ColorBlack");
FormulaData band7 = band6 -BandWidth;band7.Name = "band7" ;band7.SetAttrs("Width2,ColorBlack");
FormulaData band8 = band7 -BandWidth;band8.Name = "band8" ;band8.SetAttrs("Width2,ColorBlack");
FormulaData band9 = band8 -BandWidth;band9.Name = "band9" ;band9.SetAttrs("Width2,ColorBlack");
FormulaData band10 = band9 -BandWidth;band10.Name = "band10" ;band10.SetAttrs("Width2,ColorBlack");
FormulaData band11 = band10 -BandWidth;band11.Name = "band11" ;band11.SetAttrs("Width2,ColorBlack");
// Each flag is 1 when Aroon up is at or above Aroon down for its period, so a tie counts as 1. A5
// uses period 11 and each following flag adds 11, up to A50 at period 110.
FormulaData A5 = IF(FML("Aroon(11)[UP]")-FML("Aroon(11)[DOWN]")>=0,1,0);A5.Name = "A5";
FormulaData A10 = IF(FML("Aroon(22)[UP]")-FML("Aroon(22)[DOWN]")>=0,1,0);A10.Name = "A10";
FormulaData A15 = IF(FML("Aroon(33)[UP]")-FML("Aroon(33)[DOWN]")>=0,1,0);A15.Name = "A15";
FormulaData A20 = IF(FML("Aroon(44)[UP]")-FML("Aroon(44)[DOWN]")>=0,1,0);A20.Name = "A20";
FormulaData A25 = IF(FML("Aroon(55)[UP]")-FML("Aroon(55)[DOWN]")>=0,1,0);A25.Name = "A25";
FormulaData A30 = IF(FML("Aroon(66)[UP]")-FML("Aroon(66)[DOWN]")>=0,1,0);A30.Name = "A30";
FormulaData A35 = IF(FML("Aroon(77)[UP]")-FML("Aroon(77)[DOWN]")>=0,1,0);A35.Name = "A35";
FormulaData A40 = IF(FML("Aroon(88)[UP]")-FML("Aroon(88)[DOWN]")>=0,1,0);A40.Name = "A40";
FormulaData A45 = IF(FML("Aroon(99)[UP]")-FML("Aroon(99)[DOWN]")>=0,1,0);A45.Name = "A45";
FormulaData A50 = IF(FML("Aroon(110)[UP]")-FML("Aroon(110)[DOWN]")>=0,1,0);A50.Name = "A50";
// Summing ten 0/1 flags and multiplying by 10 puts Total on the same 0 to 100 scale as the bands.
// For example, six flags at 1 give 6 * 10 = 60.
FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name = "Total";Total.SetAttrs("Width3,ColorBlack");
// Smooths Total over the last 3 bars and is drawn in a separate color on the same scale.
FormulaData TotalA = MA(Total,3);TotalA.Name = "TotalA";TotalA.SetAttrs("Width3,ColorRed");
// Constant midline at 50, half of Total's range. Unlike the other outputs, it has no Name set.
FormulaData AR50 =50;AR50.SetAttrs(" Color#FF000000,Width2,Label50");
// Period 110 gets the top strip, between band1 (100) and band2 (90). The two tracks swap which
// band they follow depending on the flag, so together they always bound the same strip. The two
// fills below cover that strip, one on bars where the flag is 1 and the other where it is 0, each
// with its own brush.
FormulaData track1_AR50 =IF(A50==1,band1,band2);track1_AR50.Name = "track1_AR50";track1_AR50.SetAttrs("width2,ColorBlack");
FormulaData track2_AR50 =IF(A50==1,band2,band1);track2_AR50.Name = "track2_AR50";track2_AR50.SetAttrs("width2,ColorBlack");
FormulaData FillA50G=FILLRGN(A50==1,track1_AR50,track2_AR50);FillA50G.SetAttrs("Brush#70008000");
FormulaData FillA50R=FILLRGN(A50==0,track1_AR50,track2_AR50);FillA50R.SetAttrs("Brush#70800000");
// Same pattern one strip lower for each shorter period. Period 99 uses 90 to 80, period 88 uses 80
// to 70, and so on.
FormulaData track1_AR45 =IF(A45==1,band2,band3);track1_AR45.Name = "track1_AR45";track1_AR45.SetAttrs("width2,ColorBlack");
FormulaData track2_AR45 =IF(A45==1,band3,band2);track2_AR45.Name = "track2_AR45";track2_AR45.SetAttrs("width2,ColorBlack");
FormulaData FillA45G=FILLRGN(A45==1,track1_AR45,track2_AR45);FillA45G.SetAttrs("Brush#70008000");
FormulaData FillA45R=FILLRGN(A45==0,track1_AR45,track2_AR45);FillA45R.SetAttrs("Brush#70800000");
FormulaData track1_AR40 =IF(A40==1,band3,band4);track1_AR40.Name = "track1_AR40";track1_AR40.SetAttrs("width2,ColorBlack");
FormulaData track2_AR40 =IF(A40==1,band4,band3);track2_AR40.Name = "track2_AR40";track2_AR40.SetAttrs("width2,ColorBlack");
FormulaData FillA40G=FILLRGN(A40==1,track1_AR40,track2_AR40);FillA40G.SetAttrs("Brush#70008000");
FormulaData FillA40R=FILLRGN(A40==0,track1_AR40,track2_AR40);FillA40R.SetAttrs("Brush#70800000");
FormulaData track1_AR35 =IF(A35==1,band4,band5);track1_AR35.Name = "track1_AR35";track1_AR35.SetAttrs("width2,ColorBlack");
FormulaData track2_AR35 =IF(A35==1,band5,band4);track2_AR35.Name = "track2_AR35";track2_AR35.SetAttrs("width2,ColorBlack");
FormulaData FillA35G=FILLRGN(A35==1,track1_AR35,track2_AR35);FillA35G.SetAttrs("Brush#70008000");
FormulaData FillA35R=FILLRGN(A35==0,track1_AR35,track2_AR35);FillA35R.SetAttrs("Brush#70800000");
FormulaData track1_AR30 =IF(A30==1,band5,band6);track1_AR30.Name = "track1_AR30";track1_AR30.SetAttrs("width2,ColorBlack");
FormulaData track2_AR30 =IF(A30==1,band6,band5);track2_AR30.Name = "track2_AR30";track2_AR30.SetAttrs("width2,ColorBlack");
FormulaData FillA30G=FILLRGN(A30==1,track1_AR30,track2_AR30);FillA30G.SetAttrs("Brush#70008000");
FormulaData FillA30R=FILLRGN(A30==0,track1_AR30,track2_AR30);FillA30R.SetAttrs("Brush#70800000");
FormulaData track1_AR25 =IF(A25==1,band6,band7);track1_AR25.Name = "track1_AR25";track1_AR25.SetAttrs("width2,ColorBlack");
FormulaData track2_AR25 =IF(A25==1,band7,band6);track2_AR25.Name = "track2_AR25";track2_AR25.SetAttrs("width2,ColorBlack");
FormulaData FillA25G=FILLRGN(A25==1,track1_AR25,track2_AR25);FillA25G.SetAttrs("Brush#70008000");
FormulaData FillA25R=FILLRGN(A25==0,track1_AR25,track2_AR25);FillA25R.SetAttrs("Brush#70800000");
FormulaData track1_AR20 =IF(A20==1,band7,band8);track1_AR20.Name = "track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
FormulaData track2_AR20 =IF(A20==1,band8,band7);track2_AR20.Name = "track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
FormulaData FillA20G=FILLRGN(A20==1,track1_AR20,track2_AR20);FillA20G.SetAttrs("Brush#70008000");
FormulaData FillA20R=FILLRGN(A20==0,track1_AR20,track2_AR20);FillA20R.SetAttrs("Brush#70800000");
FormulaData track1_AR15 =IF(A15==1,band8,band9);track1_AR15.Name = "track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
FormulaData track2_AR15 =IF(A15==1,band9,band8);track2_AR15.Name = "track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
FormulaData FillA15G=FILLRGN(A15==1,track1_AR15,track2_AR15);FillA15G.SetAttrs("Brush#70008000");
FormulaData FillA15R=FILLRGN(A15==0,track1_AR15,track2_AR15);FillA15R.SetAttrs("Brush#70800000");
FormulaData track1_AR10 =IF(A10==1,band9,band10);track1_AR10.Name = "track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
FormulaData track2_AR10 =IF(A10==1,band10,band9);track2_AR10.Name = "track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
FormulaData FillA10G=FILLRGN(A10==1,track1_AR10,track2_AR10);FillA10G.SetAttrs("Brush#70008000");
FormulaData FillA10R=FILLRGN(A10==0,track1_AR10,track2_AR10);FillA10R.SetAttrs("Brush#70800000");
// Period 11 takes the bottom strip, from band10 (10) to band11 (0), so a strip sits higher the
// longer its Aroon period is.
FormulaData track1_AR5 =IF(A5==1,band10,band11);track1_AR5.Name = "track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
FormulaData track2_AR5 =IF(A5==1,band11,band10);track2_AR5.Name = "track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
FormulaData FillA5G=FILLRGN(A5==1,track1_AR5,track2_AR5);FillA5G.SetAttrs("Brush#70008000");
FormulaData FillA5R=FILLRGN(A5==0,track1_AR5,track2_AR5);FillA5R.SetAttrs("Brush#70800000");
// Text display is switched off for all twenty track series; the score, its average and the midline
// are not affected.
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
            // Outputs follow this order: score, average and midline first, then each strip's two
            // tracks and two fills, from period 110 down to 11. The band lines and flags are not
            // returned, so they serve only as inputs to these series.
            return new FormulaPackage(new FormulaData[]{Total,TotalA,AR50,track1_AR50,track2_AR50,FillA50G,FillA50R,track1_AR45,track2_AR45,FillA45G,FillA45R,track1_AR40,track2_AR40,FillA40G,FillA40R,track1_AR35,track2_AR35,FillA35G,FillA35R,track1_AR30,track2_AR30,FillA30G,FillA30R,track1_AR25,track2_AR25,FillA25G,FillA25R,track1_AR20,track2_AR20,FillA20G,FillA20R,track1_AR15,track2_AR15,FillA15G,FillA15R,track1_AR10,track2_AR10,FillA10G,FillA10R,track1_AR5,track2_AR5,FillA5G,FillA5R},"");
        }
      /// <summary>
      /// Display name of the study.
      /// </summary>
      public override string LongName
        {
          get { return "Bands"; }
        }
      public override string Description
        {
          get { return ""; }
        }
 }
}
