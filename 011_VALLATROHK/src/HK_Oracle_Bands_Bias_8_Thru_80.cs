/*
 * Builds a chart indicator from ten percentage gaps between the close and simple moving averages
 * of 8, 16, 24 … 80 bars. Each gap becomes a 1/0 flag for "close at or above its average". The
 * flags feed two outputs: a 0–100 score with a 3-bar smoothed copy, and ten stacked strips 10
 * units high between 0 and 100, each filled with one of two brushes depending on its flag.
 * Everything is computed in a single Run pass, and only the score series and the strip series are
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class holds no fields of its own, so repeated Run calls share no state apart from the
    /// provider stored on the base class.
    /// </summary>
    [UserCategory( "HK" )]
    public class HK_Oracle_Bands_Bias_8_Thru_80 : FormulaBase
    {
    public HK_Oracle_Bands_Bias_8_Thru_80() {}

	/// <summary>
	/// Builds every series in dependency order: gaps, then band levels, then flags, then score and
	/// strips. A series must be declared before any later expression that uses it.
	/// </summary>
	public override FormulaPackage Run( IDataProvider DP )
	{
        // Assigned first so that every expression below that reads CLOSE works on the provider
        // passed to this call.
        this.DataProvider = DP;

   // Gap as a percent of the 8-bar average; for example, a close of 105 against an average of 100
   // gives (105−100)/100·100 = 5.
   FormulaData BIAS5 = (CLOSE-MA(CLOSE,8))/MA(CLOSE,8)*100;
   BIAS5.Name = "BIAS5";
   FormulaData BIAS10 = (CLOSE-MA(CLOSE,16))/MA(CLOSE,16)*100;
   BIAS10.Name = "BIAS10";
   FormulaData BIAS15 = (CLOSE-MA(CLOSE,24))/MA(CLOSE,24)*100;
   BIAS15.Name = "BIAS15";
   FormulaData BIAS20 = (CLOSE-MA(CLOSE,32))/MA(CLOSE,32)*100;
   BIAS20.Name = "BIAS20";
   FormulaData BIAS25 = (CLOSE-MA(CLOSE,40))/MA(CLOSE,40)*100;
   BIAS25.Name = "BIAS25";
   FormulaData BIAS30 = (CLOSE-MA(CLOSE,48))/MA(CLOSE,48)*100;
   BIAS30.Name = "BIAS30";
   FormulaData BIAS35 = (CLOSE-MA(CLOSE,56))/MA(CLOSE,56)*100;
   BIAS35.Name = "BIAS35";
   FormulaData BIAS40 = (CLOSE-MA(CLOSE,64))/MA(CLOSE,64)*100;
   BIAS40.Name = "BIAS40";
   FormulaData BIAS45 = (CLOSE-MA(CLOSE,72))/MA(CLOSE,72)*100;
   BIAS45.Name = "BIAS45";
   // The widest window is 80 bars, so this gap and the top strip depend on the longest history of
   // all ten.
   FormulaData BIAS50 = (CLOSE-MA(CLOSE,80))/MA(CLOSE,80)*100;
   BIAS50.Name = "BIAS50";

   // Constant series that divide the range 0–110 into 11 equal steps; together they fix the height
   // of every strip below.
   FormulaData width = 11;
   width.Name = "width";
   FormulaData lowest = 0;
   lowest.Name = "lowest";
   FormulaData highest = 110;
   highest.Name = "highest";
   // (110 − 0) / 11 = 10 on every bar.
   FormulaData BandWidth = (highest-lowest)/width;
   BandWidth.Name = "BandWidth";
   // Each band sits one BandWidth below the previous one: band1 = 100, band2 = 90, and so on down
   // to band11 = 0. The ten strips use the adjacent pairs band1/band2 through band10/band11.
   FormulaData band1 = highest-BandWidth;
   band1.Name = "band1";
   band1.SetAttrs("Width2,ColorBlack");
   FormulaData band2 = band1-BandWidth;
   band2.Name = "band2";
   band2.SetAttrs("Width2,ColorBlack");
   FormulaData band3 = band2-BandWidth;
   band3.Name = "band3";
   band3.SetAttrs("Width2,ColorBlack");
   FormulaData band4 = band3-BandWidth;
   band4.Name = "band4";
   band4.SetAttrs("Width2,ColorBlack");
   FormulaData band5 = band4-BandWidth;
   band5.Name = "band5";
   band5.SetAttrs("Width2,ColorBlack");
   FormulaData band6 = band5-BandWidth;
   band6.Name = "band6";
   band6.SetAttrs("Width2,ColorBlack");
   FormulaData band7 = band6-BandWidth;
   band7.Name = "band7";
   band7.SetAttrs("Width2,ColorBlack");
   FormulaData band8 = band7-BandWidth;
   band8.Name = "band8";
   band8.SetAttrs("Width2,ColorBlack");
   FormulaData band9 = band8-BandWidth;
   band9.Name = "band9";
   band9.SetAttrs("Width2,ColorBlack");
   FormulaData band10 = band9-BandWidth;
   band10.Name = "band10";
   band10.SetAttrs("Width2,ColorBlack");
   FormulaData band11 = band10-BandWidth;
   band11.Name = "band11";
   band11.SetAttrs("Width2,ColorBlack");

   // Uses >= so a close exactly on its average counts as 1; only a strictly negative gap gives 0.
   FormulaData A5 = IF(BIAS5>=0,1,0);
   A5.Name = "A5";
   FormulaData A10 = IF(BIAS10>=0,1,0);
   A10.Name = "A10";
   FormulaData A15 = IF(BIAS15>=0,1,0);
   A15.Name = "A15";
   FormulaData A20 = IF(BIAS20>=0,1,0);
   A20.Name = "A20";
   FormulaData A25 = IF(BIAS25>=0,1,0);
   A25.Name = "A25";
   FormulaData A30 = IF(BIAS30>=0,1,0);
   A30.Name = "A30";
   FormulaData A35 = IF(BIAS35>=0,1,0);
   A35.Name = "A35";
   FormulaData A40 = IF(BIAS40>=0,1,0);
   A40.Name = "A40";
   FormulaData A45 = IF(BIAS45>=0,1,0);
   A45.Name = "A45";
   FormulaData A50 = IF(BIAS50>=0,1,0);
   A50.Name = "A50";

   // Counts the flags that are 1 and scales by 10, so the score moves in steps of 10 from 0 to
   // 100. Seven closes at or above their averages give 70.
   FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
   Total.Name = "Total";
   Total.SetAttrs("width3,ColorBlack");
   // Three-bar simple average of the score; scores of 60, 70 and 80 average to 70.
   FormulaData TotalA = MA(Total,3);
   TotalA.Name = "TotalA";
   TotalA.SetAttrs("Width3,ColorRed");

   // The two tracks swap roles with the flag. With A50 = 1, track1 is 100 and track2 is 90; with
   // A50 = 0, track1 is 90 and track2 is 100. The strip keeps the same edges, but which line is on
   // top flips.
   FormulaData track1_AR50 = IF(A50==1,band1,band2);
   track1_AR50.Name = "track1_AR50";
   track1_AR50.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR50 = IF(A50==1,band2,band1);
   track2_AR50.Name = "track2_AR50";
   track2_AR50.SetAttrs("width2,ColorBlack");
   // A50 is only ever 0 or 1, so on any bar exactly one of the two fills is active between the
   // same pair of tracks. The bar's flag therefore decides which brush shades this top strip.
   FormulaData fillUp_AR50 = FILLRGN(A50==1,track1_AR50,track2_AR50);
   fillUp_AR50.SetAttrs("extendLR,Brush#70008000");
   FormulaData fillDown_AR50 = FILLRGN(A50==0,track1_AR50,track2_AR50);
   fillDown_AR50.SetAttrs("extendLR,Brush#70800000");

   // The same pattern one band lower: the 72-bar flag controls the strip between 90 and 80.
   FormulaData track1_AR45 = IF(A45==1,band2,band3);
   track1_AR45.Name = "track1_AR45";
   track1_AR45.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR45 = IF(A45==1,band3,band2);
   track2_AR45.Name = "track2_AR45";
   track2_AR45.SetAttrs("width2,ColorBlack");
   FormulaData fillUp_AR45 = FILLRGN(A45==1,track1_AR45,track2_AR45);
   fillUp_AR45.SetAttrs("extendLR,Brush#70008000");
   FormulaData fillDown_AR45 = FILLRGN(A45==0,track1_AR45,track2_AR45);
   fillDown_AR45.SetAttrs("extendLR,Brush#70800000");

   FormulaData track1_AR40 = IF(A40==1,band3,band4);
   track1_AR40.Name = "track1_AR40";
   track1_AR40.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR40 = IF(A40==1,band4,band3);
   track2_AR40.Name = "track2_AR40";
   track2_AR40.SetAttrs("width2,ColorBlack");
   FormulaData fillUp_AR40 = FILLRGN(A40==1,track1_AR40,track2_AR40);
   fillUp_AR40.SetAttrs("extendLR,Brush#70008000");
   FormulaData fillDown_AR40 = FILLRGN(A40==0,track1_AR40,track2_AR40);
   fillDown_AR40.SetAttrs("extendLR,Brush#70800000");

   FormulaData track1_AR35 = IF(A35==1,band4,band5);
   track1_AR35.Name = "track1_AR35";
   track1_AR35.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR35 = IF(A35==1,band5,band4);
   track2_AR35.Name = "track2_AR35";
   track2_AR35.SetAttrs("width2,ColorBlack");
   FormulaData fillUp_AR35 = FILLRGN(A35==1,track1_AR35,track2_AR35);
   fillUp_AR35.SetAttrs("extendLR,Brush#70008000");
   FormulaData fillDown_AR35 = FILLRGN(A35==0,track1_AR35,track2_AR35);
   fillDown_AR35.SetAttrs("extendLR,Brush#70800000");

   FormulaData track1_AR30 = IF(A30==1,band5,band6);
   track1_AR30.Name = "track1_AR30";
   track1_AR30.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR30 = IF(A30==1,band6,band5);
   track2_AR30.Name = "track2_AR30";
   track2_AR30.SetAttrs("width2,ColorBlack");
   FormulaData fillUp_AR30 = FILLRGN(A30==1,track1_AR30,track2_AR30);
   fillUp_AR30.SetAttrs("extendLR,Brush#70008000");
   FormulaData fillDown_AR30 = FILLRGN(A30==0,track1_AR30,track2_AR30);
   fillDown_AR30.SetAttrs("extendLR,Brush#70800000");

   FormulaData track1_AR25 = IF(A25==1,band6,band7);
   track1_AR25.Name = "track1_AR25";
   track1_AR25.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR25 = IF(A25==1,band7,band6);
   track2_AR25.Name = "track2_AR25";
   track2_AR25.SetAttrs("width2,ColorBlack");
   FormulaData fillUp_AR25 = FILLRGN(A25==1,track1_AR25,track2_AR25);
   fillUp_AR25.SetAttrs("extendLR,Brush#70008000");
   FormulaData fillDown_AR25 = FILLRGN(A25==0,track1_AR25,track2_AR25);
   fillDown_AR25.SetAttrs("extendLR,Brush#70800000");

   FormulaData track1_AR20 = IF(A20==1,band7,band8);
   track1_AR20.Name = "track1_AR20";
   track1_AR20.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR20 = IF(A20==1,band8,band7);
   track2_AR20.Name = "track2_AR20";
   track2_AR20.SetAttrs("width2,ColorBlack");
   FormulaData fillUp_AR20 = FILLRGN(A20==1,track1_AR20,track2_AR20);
   fillUp_AR20.SetAttrs("extendLR,Brush#70008000");
   FormulaData fillDown_AR20 = FILLRGN(A20==0,track1_AR20,track2_AR20);
   fillDown_AR20.SetAttrs("extendLR,Brush#70800000");

   FormulaData track1_AR15 = IF(A15==1,band8,band9);
   track1_AR15.Name = "track1_AR15";
   track1_AR15.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR15 = IF(A15==1,band9,band8);
   track2_AR15.Name = "track2_AR15";
   track2_AR15.SetAttrs("width2,ColorBlack");
   FormulaData fillUp_AR15 = FILLRGN(A15==1,track1_AR15,track2_AR15);
   fillUp_AR15.SetAttrs("extendLR,Brush#70008000");
   FormulaData fillDown_AR15 = FILLRGN(A15==0,track1_AR15,track2_AR15);
   fillDown_AR15.SetAttrs("extendLR,Brush#70800000");

   // The 16-bar flag controls the strip between 20 and 10.
   FormulaData track1_AR10 = IF(A10==1,band9,band10);
   track1_AR10.Name = "track1_AR10";
   track1_AR10.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR10 = IF(A10==1,band10,band9);
   track2_AR10.Name = "track2_AR10";
   track2_AR10.SetAttrs("width2,ColorBlack");
   FormulaData fillUp_AR10 = FILLRGN(A10==1,track1_AR10,track2_AR10);
   fillUp_AR10.SetAttrs("extendLR,Brush#70008000");
   FormulaData fillDown_AR10 = FILLRGN(A10==0,track1_AR10,track2_AR10);
   fillDown_AR10.SetAttrs("extendLR,Brush#70800000");

   // The 8-bar flag controls the bottom strip between 10 and 0, so shorter windows sit lower on
   // the chart.
   FormulaData track1_AR5 = IF(A5==1,band10,band11);
   track1_AR5.Name = "track1_AR5";
   track1_AR5.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR5 = IF(A5==1,band11,band10);
   track2_AR5.Name = "track2_AR5";
   track2_AR5.SetAttrs("width2,ColorBlack");
   FormulaData fillUp_AR5 = FILLRGN(A5==1,track1_AR5,track2_AR5);
   fillUp_AR5.SetAttrs("extendLR,Brush#70008000");
   FormulaData fillDown_AR5 = FILLRGN(A5==0,track1_AR5,track2_AR5);
   fillDown_AR5.SetAttrs("extendLR,Brush#70800000");

   // Text display is turned off for all twenty track series. The fills and the two score lines are
   // left as they are.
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

		// The package holds the score, its average, and the two tracks and two fills for each of
		// the ten strips, ordered from the 80-bar strip down to the 8-bar one. The gap, flag and
		// band series are used only as inputs and are not part of the result.
		return new FormulaPackage( new FormulaData[] { Total,TotalA,track1_AR50,track2_AR50,
fillUp_AR50,fillDown_AR50,track1_AR45,track2_AR45,
fillUp_AR45,fillDown_AR45,track1_AR40,track2_AR40,
fillUp_AR40,fillDown_AR40,track1_AR35,track2_AR35,
fillUp_AR35,fillDown_AR35,track1_AR30,track2_AR30,
fillUp_AR30,fillDown_AR30,track1_AR25,track2_AR25,
fillUp_AR25,fillDown_AR25,track1_AR20,track2_AR20,
fillUp_AR20,fillDown_AR20,track1_AR15,track2_AR15,
fillUp_AR15,fillDown_AR15,track1_AR10,track2_AR10,
fillUp_AR10,fillDown_AR10,track1_AR5,track2_AR5,
fillUp_AR5,fillDown_AR5
		}, "" );
    }

    /// <summary>
    /// Name of the formula shown by the host application.
    /// </summary>
    public override string  LongName      { get { return ( "Bands" ); } }
    public override string  Description   { get { return ( "" ); } }
    }
}
