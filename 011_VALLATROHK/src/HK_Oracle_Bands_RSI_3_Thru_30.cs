/*
 * Builds a chart study from ten RSI series of the close, with periods 3, 6 and so on up to 30.
 * Each series becomes a 0/1 flag that is set when its RSI is at or above 50. Ten flags times 10
 * give a 0–100 score, which is returned with its 3-bar moving average. Each flag also owns one
 * 10-unit horizontal strip between two adjacent bands. A pair of track lines and two conditional
 * fills colour that strip by the flag's state. All work happens inside one Run call, which returns
 * the score, its average and every track and fill series.
 */
using System.Collections.Generic;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
// Name Space MUST be : FML.*Name of Folder where location is*
namespace VALLATRO.HK
{
	/// <summary>
	/// The class has no fields of its own; everything it plots is rebuilt from the provider on each
	/// Run call.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_RSI_3_Thru_30 : FormulaBase
	{
		//constructor
		public HK_Oracle_Bands_RSI_3_Thru_30() : base()
		{
		}

		//Name for Technical Analysis list
		public override string LongName
		{
			get
			{
				// This is the name shown in the technical analysis list, whatever the class is
				// called.
				return "Bands";
			}
		}

		//Description for Chart List
		public override string Description
		{
			get
			{
				// The description stays empty, so the chart list shows no description text.
				return "";
			}
		}


		//Run Formula
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider passed to this call is stored on the instance first, before CLOSE or
			// any indicator series is built.
			this.DataProvider = DP;

// The band step is always (highest - lowest) / width = (width * 10 - 0) / width = 10, whatever
// width is. Width only decides where the ladder sits: band11 = highest - 11 * 10 = 10 * (width -
// 11). With 11 the ladder runs from 100 down to 0. With 21 it would run from 200 down to 100.
double width = 11;
double lowest = 0;
double highest = width * 10;

 // Each RSI series takes a period that is a multiple of 3, from 3 here to 30 on the last line. The
 // suffix in each variable name is not the period.
 FormulaData PlotRSI5 = RSI( CLOSE, 3 ); PlotRSI5.Name = "PlotRSI5";
 FormulaData PlotRSI10 = RSI( CLOSE, 6 ); PlotRSI10.Name = "PlotRSI10";
 FormulaData PlotRSI15 = RSI( CLOSE, 9 ); PlotRSI15.Name = "PlotRSI15";
 FormulaData PlotRSI20 = RSI( CLOSE, 12 ); PlotRSI20.Name = "PlotRSI20";
 FormulaData PlotRSI25 = RSI( CLOSE, 15 ); PlotRSI25.Name = "PlotRSI25";
 FormulaData PlotRSI30 = RSI( CLOSE, 18 ); PlotRSI30.Name = "PlotRSI30";
 FormulaData PlotRSI35 = RSI( CLOSE, 21 ); PlotRSI35.Name = "PlotRSI35";
 FormulaData PlotRSI40 = RSI( CLOSE, 24 ); PlotRSI40.Name = "PlotRSI40";
 FormulaData PlotRSI45 = RSI( CLOSE, 27 ); PlotRSI45.Name = "PlotRSI45";
 FormulaData PlotRSI50 = RSI( CLOSE, 30 ); PlotRSI50.Name = "PlotRSI50";

 ////Band
 FormulaData width1 = width; width1.Name = "width";
 FormulaData lowest1 = lowest; lowest1.Name = "lowest";
 FormulaData highest1 = highest; highest1.Name = "highest";
 // With the defaults this is (110 - 0) / 11 = 10, the height of each strip.
 FormulaData BandWidth1 = (highest1 - lowest1)/width1; BandWidth1.Name = "BandWidth";

 // Each band sits one step below the previous one: band1 = 110 - 10 = 100, band2 = 90, and so on
 // down to band11 = 0. These bands are only used to place the tracks and are not returned
 // themselves.
 FormulaData band1 = highest1 - BandWidth1; band1.Name = "band1"; band1.SetAttrs( "Width2,ColorBlack");
 FormulaData band2 = band1 - BandWidth1; band2.Name = "band2";  band2.SetAttrs( "Width2,ColorBlack");
 FormulaData band3 = band2 - BandWidth1; band3.Name = "band3";  band3.SetAttrs( "Width2,ColorBlack");
 FormulaData band4 = band3 - BandWidth1; band4.Name = "band4";  band4.SetAttrs( "Width2,ColorBlack");
 FormulaData band5 = band4 - BandWidth1; band5.Name = "band5";  band5.SetAttrs( "Width2,ColorBlack"); 
 FormulaData band6 = band5 - BandWidth1; band6.Name = "band6";  band6.SetAttrs( "Width2,ColorBlack"); 
 FormulaData band7 = band6 - BandWidth1; band7.Name = "band7";  band7.SetAttrs( "Width2,ColorBlack"); 
 FormulaData band8 = band7 - BandWidth1; band8.Name = "band8";  band8.SetAttrs( "Width2,ColorBlack"); 
 FormulaData band9 = band8 - BandWidth1; band9.Name = "band9";  band9.SetAttrs( "Width2,ColorBlack"); 
 FormulaData band10 = band9 - BandWidth1; band10.Name = "band10";  band10.SetAttrs( "Width2,ColorBlack"); 
 FormulaData band11 = band10 - BandWidth1; band11.Name = "band11";  band11.SetAttrs( "Width2,ColorBlack"); 
 
 ////Total3
 FormulaData A5 = IF( PlotRSI5 >= 50 , 1, 0); A5.Name = "A5";

 FormulaData A10 = IF( PlotRSI10 >= 50 , 1, 0); A10.Name = "A10";

 FormulaData A15 = IF( PlotRSI15 >= 50 , 1, 0); A15.Name = "A15";

 FormulaData A20 = IF( PlotRSI20 >= 50 , 1, 0); A20.Name = "A20";

 FormulaData A25 = IF( PlotRSI25 >= 50 , 1, 0); A25.Name = "A25";

 FormulaData A30 = IF( PlotRSI30 >= 50 , 1, 0);  A30.Name = "A30";

 FormulaData A35 = IF( PlotRSI35 >= 50 , 1, 0);  A35.Name = "A35";

 FormulaData A40 = IF( PlotRSI40 >= 50 , 1, 0); A40.Name = "A40";

 FormulaData A45 = IF( PlotRSI45 >= 50 , 1, 0); A45.Name = "A45";

 FormulaData A50 = IF( PlotRSI50 >= 50 , 1, 0); A50.Name = "A50";

 // The sum counts how many of the ten flags are set, and the factor 10 maps it onto the band
 // scale. For example, seven set flags give 70, and all ten give 100, the top of band1.
 FormulaData Total = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10 ; Total.Name = "Total"  ; Total.SetAttrs( "Width2,ColorBlack");
 // This is a 3-bar simple moving average of the score. For example, scores of 70, 80 and 90
 // average to 80.
 FormulaData TotalA = MA( Total, 3 ) ; TotalA.Name = "TotalA" ; TotalA.SetAttrs( "Width2,ColorRed");

 ////Inter1_Band50
 FormulaData track1_AR50 = IF ( A50 == 1, band1, band2 ) ; track1_AR50.Name = "track1_AR50" ;  track1_AR50.SetAttrs( "width2,ColorBlack");
 FormulaData track2_AR50 = IF ( A50 == 1, band2, band1 ) ; track2_AR50.Name = "track2_AR50" ;  track2_AR50.SetAttrs( "width2,ColorBlack"); 
 
 // The two fills share the same tracks but have opposite conditions, so on any bar only one of
 // them shades the strip. The brush attribute therefore shows the flag state.
 FormulaData fillgreen_AR50 = this.FILLRGN ( A50 == 1,  track1_AR50, track2_AR50  ) ;  fillgreen_AR50.SetAttrs( "Brush#70008000");
 FormulaData fillred_AR50 = this.FILLRGN ( A50 == 0,  track1_AR50, track2_AR50  ) ;  fillred_AR50.SetAttrs( "Brush#70800000");                       

 ////Inter2_Band45
 FormulaData track1_AR45 = IF ( A45 == 1, band2, band3 ) ; track1_AR45.Name = "track1_AR45" ;  track1_AR45.SetAttrs( "width2,ColorBlack");
 FormulaData track2_AR45 = IF ( A45 == 1, band3, band2 ) ; track2_AR45.Name = "track2_AR45" ;  track2_AR45.SetAttrs( "width2,ColorBlack"); 
 
 FormulaData fillgreen_AR45 = this.FILLRGN ( A45 == 1,  track1_AR45, track2_AR45  ) ;  fillgreen_AR45.SetAttrs( "Brush#70008000");
 FormulaData fillred_AR45 = this.FILLRGN ( A45 == 0,  track1_AR45, track2_AR45  ) ;  fillred_AR45.SetAttrs( "Brush#70800000");                  

 ////Inter3_Band40  
 FormulaData track1_AR40 = IF ( A40 == 1, band3, band4 ) ; track1_AR40.Name = "track1_AR40" ;  track1_AR40.SetAttrs( "width2,ColorBlack");
 FormulaData track2_AR40 = IF ( A40 == 1, band4, band3 ) ; track2_AR40.Name = "track2_AR40" ;  track2_AR40.SetAttrs( "width2,ColorBlack"); 
 
 FormulaData fillgreen_AR40 = this.FILLRGN ( A40 == 1,  track1_AR40, track2_AR40  ) ;  fillgreen_AR40.SetAttrs( "Brush#70008000");
 FormulaData fillred_AR40 = this.FILLRGN ( A40 == 0,  track1_AR40, track2_AR40  ) ;  fillred_AR40.SetAttrs( "Brush#70800000");   

 ////Inter4_Band35
 FormulaData track1_AR35 = IF ( A35 == 1, band4, band5 ) ; track1_AR35.Name = "track1_AR35" ;  track1_AR35.SetAttrs( "width2,ColorBlack");
 FormulaData track2_AR35 = IF ( A35 == 1, band5, band4 ) ; track2_AR35.Name = "track2_AR35" ;  track2_AR35.SetAttrs( "width2,ColorBlack"); 
 
 FormulaData fillgreen_AR35 = this.FILLRGN ( A35 == 1,  track1_AR35, track2_AR35  ) ;  fillgreen_AR35.SetAttrs( "Brush#70008000");
 FormulaData fillred_AR35 = this.FILLRGN ( A35 == 0,  track1_AR35, track2_AR35  ) ;  fillred_AR35.SetAttrs( "Brush#70800000");   

 ////Inter5_Band30 
 FormulaData track1_AR30 = IF ( A30 == 1, band5, band6 ) ; track1_AR30.Name = "track1_AR30" ;  track1_AR30.SetAttrs( "width2,ColorBlack");
 FormulaData track2_AR30 = IF ( A30 == 1, band6, band5 ) ; track2_AR30.Name = "track2_AR30" ;  track2_AR30.SetAttrs( "width2,ColorBlack"); 
 
 FormulaData fillgreen_AR30 = this.FILLRGN ( A30 == 1,  track1_AR30, track2_AR30  ) ;  fillgreen_AR30.SetAttrs( "Brush#70008000");
 FormulaData fillred_AR30 = this.FILLRGN ( A30 == 0,  track1_AR30, track2_AR30  ) ;  fillred_AR30.SetAttrs( "Brush#70800000");   
 
 ////Inter6_Band25 
 FormulaData track1_AR25 = IF ( A25 == 1, band6, band7 ) ; track1_AR25.Name = "track1_AR25" ;  track1_AR25.SetAttrs( "width2,ColorBlack");
 FormulaData track2_AR25 = IF ( A25 == 1, band7, band6 ) ; track2_AR25.Name = "track2_AR25" ;  track2_AR25.SetAttrs( "width2,ColorBlack"); 
 
 FormulaData fillgreen_AR25 = this.FILLRGN ( A25 == 1,  track1_AR25, track2_AR25  ) ;  fillgreen_AR25.SetAttrs( "Brush#70008000");
 FormulaData fillred_AR25 = this.FILLRGN ( A25 == 0,  track1_AR25, track2_AR25  ) ;  fillred_AR25.SetAttrs( "Brush#70800000");      

 ////Inter7_Band20  
 FormulaData track1_AR20 = IF ( A20 == 1, band7, band8 ) ; track1_AR20.Name = "track1_AR20" ;  track1_AR20.SetAttrs( "width2,ColorBlack");
 FormulaData track2_AR20 = IF ( A20 == 1, band8, band7 ) ; track2_AR20.Name = "track2_AR20" ;  track2_AR20.SetAttrs( "width2,ColorBlack"); 
 
 FormulaData fillgreen_AR20 = this.FILLRGN ( A20 == 1,  track1_AR20, track2_AR20  ) ;  fillgreen_AR20.SetAttrs( "Brush#70008000");
 FormulaData fillred_AR20 = this.FILLRGN ( A20 == 0,  track1_AR20, track2_AR20  ) ;  fillred_AR20.SetAttrs( "Brush#70800000");   

 ////Inter8_Band15
 FormulaData track1_AR15 = IF ( A15 == 1, band8, band9 ) ; track1_AR15.Name = "track1_AR15" ;  track1_AR15.SetAttrs( "width2,ColorBlack");
 FormulaData track2_AR15 = IF ( A15 == 1, band9, band8 ) ; track2_AR15.Name = "track2_AR15" ;  track2_AR15.SetAttrs( "width2,ColorBlack"); 
 
 FormulaData fillgreen_AR15 = this.FILLRGN ( A15 == 1,  track1_AR15, track2_AR15  ) ;  fillgreen_AR15.SetAttrs( "Brush#70008000");
 FormulaData fillred_AR15 = this.FILLRGN ( A15 == 0,  track1_AR15, track2_AR15  ) ;  fillred_AR15.SetAttrs( "Brush#70800000");   

 ////Inter9_Band10
 FormulaData track1_AR10 = IF ( A10 == 1, band9, band10 ) ; track1_AR10.Name = "track1_AR10" ;  track1_AR10.SetAttrs( "width2,ColorBlack");
 FormulaData track2_AR10 = IF ( A10 == 1, band10, band9 ) ; track2_AR10.Name = "track2_AR10" ;  track2_AR10.SetAttrs( "width2,ColorBlack"); 
 
 FormulaData fillgreen_AR10 = this.FILLRGN ( A10 == 1,  track1_AR10, track2_AR10  ) ;  fillgreen_AR10.SetAttrs( "Brush#70008000");
 FormulaData fillred_AR10 = this.FILLRGN ( A10 == 0,  track1_AR10, track2_AR10  ) ;  fillred_AR10.SetAttrs( "Brush#70800000");   
  ////Inter10_Band5
 FormulaData track1_AR5 = IF ( A5 == 1, band10, band11 ) ; track1_AR5.Name = "track1_AR5" ;  track1_AR5.SetAttrs( "width2,ColorBlack");
 FormulaData track2_AR5 = IF ( A5 == 1, band11, band10 ) ; track2_AR5.Name = "track2_AR5" ;  track2_AR5.SetAttrs( "width2,ColorBlack"); 
 
 FormulaData fillgreen_AR5 = this.FILLRGN ( A5 == 1,  track1_AR5, track2_AR5  ) ;  fillgreen_AR5.SetAttrs( "Brush#70008000");
 FormulaData fillred_AR5 = this.FILLRGN ( A5 == 0,  track1_AR5, track2_AR5  ) ;  fillred_AR5.SetAttrs( "Brush#70800000");
 
 ////DelText
  this.SETTEXTVISIBLE(track1_AR5, false);
  this.SETTEXTVISIBLE(track2_AR5, false);
 
  this.SETTEXTVISIBLE(track1_AR10, false);
  this.SETTEXTVISIBLE(track2_AR10, false);
 
  this.SETTEXTVISIBLE(track1_AR15, false);
  this.SETTEXTVISIBLE(track2_AR15, false);
 
  this.SETTEXTVISIBLE(track1_AR20, false);
  this.SETTEXTVISIBLE(track2_AR20, false);
 
  this.SETTEXTVISIBLE(track1_AR25, false);
  this.SETTEXTVISIBLE(track2_AR25, false);
 
  this.SETTEXTVISIBLE(track1_AR30, false);
  this.SETTEXTVISIBLE(track2_AR30, false);
 
  this.SETTEXTVISIBLE(track1_AR35, false);
  this.SETTEXTVISIBLE(track2_AR35, false);
 
  this.SETTEXTVISIBLE(track1_AR40, false);
  this.SETTEXTVISIBLE(track2_AR40, false);
 
  this.SETTEXTVISIBLE(track1_AR45, false);
  this.SETTEXTVISIBLE(track2_AR45, false);
 
  this.SETTEXTVISIBLE(track1_AR50, false);
  this.SETTEXTVISIBLE(track2_AR50, false);
 
 

// The package lists Total and TotalA first. After them come the track and fill series for each
// strip, from the top strip (period 30) to the bottom strip (period 3). The RSI series, flags and
// bands are only intermediate values and are not included.
return new FormulaPackage( new FormulaData[] { 
		Total,  
		TotalA, 
		track1_AR50,
		track2_AR50,
		fillgreen_AR50,
		fillred_AR50,
		track1_AR45,
		track2_AR45,
		fillgreen_AR45,
		fillred_AR45,
		track1_AR40,
		track2_AR40,
		fillgreen_AR40,
		fillred_AR40,
		track1_AR35,
		track2_AR35,
		fillgreen_AR35,
		fillred_AR35,
		track1_AR30,
		track2_AR30,
		fillgreen_AR30,  
		fillred_AR30,
		track1_AR25,
		track2_AR25,
		fillgreen_AR25,
		fillred_AR25,
		track1_AR20,
		track2_AR20,
		fillgreen_AR20,
		fillred_AR20,
		track1_AR15,
		track2_AR15,
		fillgreen_AR15,
		fillred_AR15,
		track1_AR10,
		track2_AR10,
		fillgreen_AR10, 
		fillred_AR10,		
		track1_AR5,
		track2_AR5,
		fillgreen_AR5,
		fillred_AR5
}   , "" );


		}
	}
}
