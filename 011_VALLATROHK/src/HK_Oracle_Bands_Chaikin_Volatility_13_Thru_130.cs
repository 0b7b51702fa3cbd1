/*
 * Builds a chart indicator that scores ten volatility readings and shows them as stacked coloured
 * strips. For each period from 13 to 130 in steps of 13, an EMA of the bar range HIGH-LOW is
 * compared with its own value that many bars earlier as a percent change. A 0/1 flag then records
 * whether that change is non-negative. The flags are summed into a 0 to 100 score with a 3-bar
 * average, and each flag also fills one ten-unit strip on a fixed 0 to 110 grid, with the longest
 * period at the top. All series are built in a single Run call and returned together in one
 * package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
   /// <summary>
   /// Indicator listed under the HK category; all of its work happens in Run, and the only instance
   /// state it sets is the stored data provider.
   /// </summary>
   [UserCategory("HK")]
   public class HK_Oracle_Bands_Chaikin_Volatility_13_Thru_130 : FormulaBase 
	{
		public HK_Oracle_Bands_Chaikin_Volatility_13_Thru_130(): base()
		{
		}

		/// <summary>
		/// Builds every output series in one pass. Each block uses only series made above it, so
		/// blocks can be reordered only where that dependency is kept.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stores the provider on the instance before any series below is built from the price
			// data.
			this.DataProvider = DP;
			
			// Period-13 pair: EC5 smooths the high-low range, and CV5 is its percent change
			// against 13 bars earlier. For example, EC5 of 2.0 now and 1.6 thirteen bars ago gives
			// (2.0-1.6)/1.6*100 = 25.
			var EC5 = EMA(HIGH-LOW,13); EC5.Name="EC5";
			var CV5 = (EC5-REF(EC5,13))/REF(EC5,13)*100; CV5.Name="CV5";

			// The other nine pairs repeat this pattern with the EMA length and the look-back
			// always equal, rising by 13 up to 130 for EC50.
			var EC10 = EMA(HIGH-LOW,26); EC10.Name="EC10";
			var CV10 = (EC10-REF(EC10,26))/REF(EC10,26)*100; CV10.Name="CV10";

			var EC15 = EMA(HIGH-LOW,39); EC15.Name="EC15";
			var CV15 = (EC15-REF(EC15,39))/REF(EC15,39)*100; CV15.Name="CV15";

			var EC20 = EMA(HIGH-LOW,52); EC20.Name="EC20";
			var CV20 = (EC20-REF(EC20,52))/REF(EC20,52)*100; CV20.Name="CV20";

			var EC25 = EMA(HIGH-LOW,65); EC25.Name="EC25";
			var CV25 = (EC25-REF(EC25,65))/REF(EC25,65)*100; CV25.Name="CV25";

			var EC30 = EMA(HIGH-LOW,78); EC30.Name="EC30";
			var CV30 = (EC30-REF(EC30,78))/REF(EC30,78)*100; CV30.Name="CV30";

			var EC35 = EMA(HIGH-LOW,91); EC35.Name="EC35";
			var CV35 = (EC35-REF(EC35,91))/REF(EC35,91)*100; CV35.Name="CV35";

			var EC40 = EMA(HIGH-LOW,104); EC40.Name="EC40";
			var CV40 = (EC40-REF(EC40,104))/REF(EC40,104)*100; CV40.Name="CV40";

			var EC45 = EMA(HIGH-LOW,117); EC45.Name="EC45";
			var CV45 = (EC45-REF(EC45,117))/REF(EC45,117)*100; CV45.Name="CV45";

			var EC50 = EMA(HIGH-LOW,130); EC50.Name="EC50";
			var CV50 = (EC50-REF(EC50,130))/REF(EC50,130)*100; CV50.Name="CV50";
			
			// Each flag is 1 when its percent change is zero or positive and 0 otherwise, so an
			// unchanged smoothed range still counts as 1.
			var A5 = IF(CV5>=0,1,0); A5.Name="A5";
			var A10 = IF(CV10>=0,1,0); A10.Name="A10";
			var A15 = IF(CV15>=0,1,0); A15.Name="A15";
			var A20 = IF(CV20>=0,1,0); A20.Name="A20";
			var A25 = IF(CV25>=0,1,0); A25.Name="A25";
			var A30 = IF(CV30>=0,1,0); A30.Name="A30";
			var A35 = IF(CV35>=0,1,0); A35.Name="A35";
			var A40 = IF(CV40>=0,1,0); A40.Name="A40";
			var A45 = IF(CV45>=0,1,0); A45.Name="A45";
			var A50 = IF(CV50>=0,1,0); A50.Name="A50";

			// Fixed grid: (110-0)/11 gives a BandWidth of 10, so band1 through band11 step down
			// from 100 to 0 in tens, leaving ten strips between adjacent bands.
			FormulaData width = 11; width.Name="width";
			FormulaData lowest = 0; lowest.Name="lowest";
			FormulaData highest = 110; highest.Name="highest";
			var BandWidth = (highest-lowest)/width; BandWidth.Name="BandWidth";
			var band1 = highest - BandWidth; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
			var band2 = band1 - BandWidth; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
			var band3 = band2 - BandWidth; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
			var band4 = band3 - BandWidth; band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
			var band5 = band4 - BandWidth; band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
			var band6 = band5 - BandWidth; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
			var band7 = band6 - BandWidth; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
			var band8 = band7 - BandWidth; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
			var band9 = band8 - BandWidth; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
			var band10 = band9 - BandWidth; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
			var band11 = band10 - BandWidth; band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");

			// Score is ten times the number of set flags, so it runs from 0 to 100 on the same
			// scale as the bands; seven flags set gives 70, level with band4. TotalA smooths the
			// score with a 3-bar moving average.
			var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name="Total"; Total.SetAttrs("width3,ColorBlack");
			var TotalA = MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width3,ColorRed");

			// Strip for period 130, between band1 (100) and band2 (90). The two track lines swap
			// which band they follow when the flag changes. Two fills cover the same strip with
			// different brushes: one applies when A50 is 1 and the other when it is 0.
			var track1_AR50 = IF(A50==1,band1,band2); track1_AR50.Name="track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			var track2_AR50 = IF(A50==1,band2,band1); track2_AR50.Name="track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			var regionAR50 = FILLRGN((A50==1),track1_AR50,track2_AR50); regionAR50.SetAttrs("extendLR,Brush#70008000");
			var regionAR50a = FILLRGN((A50==0),track1_AR50,track2_AR50); regionAR50a.SetAttrs("extendLR,Brush#70800000");

			// Period 117 uses the strip just below, between band2 and band3.
			var track1_AR45 = IF(A45==1,band2,band3); track1_AR45.Name="track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			var track2_AR45 = IF(A45==1,band3,band2); track2_AR45.Name="track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			var regionAR45 = FILLRGN((A45==1),track1_AR45,track2_AR45); regionAR45.SetAttrs("extendLR,Brush#70008000");
			var regionAR45a = FILLRGN((A45==0),track1_AR45,track2_AR45); regionAR45a.SetAttrs("extendLR,Brush#70800000");

			// Each shorter period takes the next strip down in the same way, so the strip order
			// matches the period order.
			var track1_AR40 = IF(A40==1,band3,band4); track1_AR40.Name="track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			var track2_AR40 = IF(A40==1,band4,band3); track2_AR40.Name="track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			var regionAR40 = FILLRGN((A40==1),track1_AR40,track2_AR40); regionAR40.SetAttrs("extendLR,Brush#70008000");
			var regionAR40a = FILLRGN((A40==0),track1_AR40,track2_AR40); regionAR40a.SetAttrs("extendLR,Brush#70800000");

			var track1_AR35 = IF(A35==1,band4,band5); track1_AR35.Name="track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			var track2_AR35 = IF(A35==1,band5,band4); track2_AR35.Name="track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			var regionAR35 = FILLRGN((A35==1),track1_AR35,track2_AR35); regionAR35.SetAttrs("extendLR,Brush#70008000");
			var regionAR35a = FILLRGN((A35==0),track1_AR35,track2_AR35); regionAR35a.SetAttrs("extendLR,Brush#70800000");

			var track1_AR30 = IF(A30==1,band5,band6); track1_AR30.Name="track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			var track2_AR30 = IF(A30==1,band6,band5); track2_AR30.Name="track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			var regionAR30 = FILLRGN((A30==1),track1_AR30,track2_AR30); regionAR30.SetAttrs("extendLR,Brush#70008000");
			var regionAR30a = FILLRGN((A30==0),track1_AR30,track2_AR30); regionAR30a.SetAttrs("extendLR,Brush#70800000");

			var track1_AR25 = IF(A25==1,band6,band7); track1_AR25.Name="track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			var track2_AR25 = IF(A25==1,band7,band6); track2_AR25.Name="track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			var regionAR25 = FILLRGN((A25==1),track1_AR25,track2_AR25); regionAR25.SetAttrs("extendLR,Brush#70008000");
			var regionAR25a = FILLRGN((A25==0),track1_AR25,track2_AR25); regionAR25a.SetAttrs("extendLR,Brush#70800000");

			var track1_AR20 = IF(A20==1,band7,band8); track1_AR20.Name="track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20 = IF(A20==1,band8,band7); track2_AR20.Name="track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			var regionAR20 = FILLRGN((A20==1),track1_AR20,track2_AR20); regionAR20.SetAttrs("extendLR,Brush#70008000");
			var regionAR20a = FILLRGN((A20==0),track1_AR20,track2_AR20); regionAR20a.SetAttrs("extendLR,Brush#70800000");

			var track1_AR15 = IF(A15==1,band8,band9); track1_AR15.Name="track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15 = IF(A15==1,band9,band8); track2_AR15.Name="track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			var regionAR15 = FILLRGN((A15==1),track1_AR15,track2_AR15); regionAR15.SetAttrs("extendLR,Brush#70008000");
			var regionAR15a = FILLRGN((A15==0),track1_AR15,track2_AR15); regionAR15a.SetAttrs("extendLR,Brush#70800000");

			var track1_AR10 = IF(A10==1,band9,band10); track1_AR10.Name="track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10 = IF(A10==1,band10,band9); track2_AR10.Name="track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			var regionAR10 = FILLRGN((A10==1),track1_AR10,track2_AR10); regionAR10.SetAttrs("extendLR,Brush#70008000");
			var regionAR10a = FILLRGN((A10==0),track1_AR10,track2_AR10); regionAR10a.SetAttrs("extendLR,Brush#70800000");

			// Period 13 takes the bottom strip, between band10 (10) and band11 (0).
			var track1_AR5 = IF(A5==1,band10,band11); track1_AR5.Name="track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5 = IF(A5==1,band11,band10); track2_AR5.Name="track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			var regionAR5 = FILLRGN((A5==1),track1_AR5,track2_AR5); regionAR5.SetAttrs("extendLR,Brush#70008000");
			var regionAR5a = FILLRGN((A5==0),track1_AR5,track2_AR5); regionAR5a.SetAttrs("extendLR,Brush#70800000");

			// Turns off text display for all twenty track lines; Total and TotalA are not included
			// here.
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


			// Output order is the score and its average first, then for each period from 130 down
			// to 13 its two tracks followed by its two fills.
			return new FormulaPackage(new FormulaData[]{Total,TotalA,track1_AR50,track2_AR50,regionAR50,regionAR50a,
			track1_AR45,track2_AR45,regionAR45,regionAR45a,track1_AR40,track2_AR40,
			regionAR40,regionAR40a,track1_AR35,track2_AR35,regionAR35,regionAR35a,
			track1_AR30,track2_AR30,regionAR30,regionAR30a,track1_AR25,track2_AR25,
			regionAR25,regionAR25a,track1_AR20,track2_AR20,regionAR20,regionAR20a,
			track1_AR15,track2_AR15,regionAR15,regionAR15a,track1_AR10,track2_AR10,
			regionAR10,regionAR10a,track1_AR5,track2_AR5,regionAR5,regionAR5a},"");
		}
		
		/// <summary>
		/// Display name of the indicator; Description below is left empty.
		/// </summary>
		public override string LongName => "Bands";
		
		public override string Description => "";
	}
}
