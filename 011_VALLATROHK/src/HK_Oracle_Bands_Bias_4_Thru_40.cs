/*
 * Builds a chart indicator from ten percent-deviation series of the close against its simple
 * moving averages of 4, 8, and so on up to 40 bars. Each deviation becomes a 0/1 flag that is 1
 * when the close is at or above that average. The flags are summed into a 0–100 score and a 3-bar
 * smoothing of it. The same flags also drive a stack of ten horizontal strips, each 10 units tall,
 * between levels 100 and 0, with the 40-bar strip at the top and the 4-bar strip at the bottom.
 * Each strip is filled with one of two brushes depending on its flag. Only the score lines, the
 * strip edges and the fills are returned; the deviations, levels and flags are intermediate
 * values.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	/// <summary>
	/// Listed under the "HK" category. All work happens in Run, which rebuilds every series from
	/// the provider on each call; the class holds no fields of its own.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Bias_4_Thru_40 : FormulaBase
	{
        /// <summary>
        /// Nothing to set up here, because Run builds every series it needs.
        /// </summary>
        public HK_Oracle_Bands_Bias_4_Thru_40()
		{

		}

        /// <summary>
        /// Builds the series in a fixed order, each step using ones defined above it. The order of
        /// the returned array is the output order: Total, TotalA, then, for each period from 40
        /// bars down to 4, the two track lines followed by the two fills.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored on the base class before CLOSE or MA is first used below.
			DataProvider = DP;

			// Percent distance of the close from its 4-bar average. For example, a close of 102
			// over an average of 100 gives (102-100)/100*100 = 2; a positive value means the close
			// is above the average. The name suffixes differ from the periods, so BIAS5 uses 4
			// bars and BIAS50 uses 40.
			FormulaData BIAS5 = ((CLOSE-MA(CLOSE,4)) / MA(CLOSE,4) * 100);
			BIAS5.Name = "BIAS5";

			FormulaData BIAS10 = ((CLOSE-MA(CLOSE,8)) / MA(CLOSE,8) * 100);
			BIAS10.Name = "BIAS10";

			FormulaData BIAS15 = ((CLOSE-MA(CLOSE,12)) / MA(CLOSE,12) * 100);
			BIAS15.Name = "BIAS15";

			FormulaData BIAS20 = ((CLOSE-MA(CLOSE,16)) / MA(CLOSE,16) * 100);
			BIAS20.Name = "BIAS20";

			FormulaData BIAS25 = ((CLOSE - MA(CLOSE,20)) / MA(CLOSE,20) * 100);
			BIAS25.Name = "BIAS25";

			FormulaData BIAS30 = ((CLOSE-MA(CLOSE,24)) / MA(CLOSE,24) * 100);
			BIAS30.Name = "BIAS30";

			FormulaData BIAS35 = ((CLOSE-MA(CLOSE,28)) / MA(CLOSE,28) * 100);
			BIAS35.Name = "BIAS35";

			FormulaData BIAS40 = ((CLOSE-MA(CLOSE,32)) / MA(CLOSE,32) * 100);
			BIAS40.Name = "BIAS40";

			FormulaData BIAS45 = ((CLOSE-MA(CLOSE,36)) / MA(CLOSE,36) * 100);
			BIAS45.Name = "BIAS45";

			// Longest period, 40 bars; its flag drives the top strip.
			FormulaData BIAS50 = ((CLOSE - MA(CLOSE,40)) / MA(CLOSE,40) * 100);
			BIAS50.Name = "BIAS50";

			// width, lowest and highest are constant series that fix the ladder geometry, dividing
			// the 0–110 range into eleven steps.
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";

			// (110 - 0) / 11 = 10, so each band sits 10 units below the one above it.
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";

			// Each band is the previous one minus 10, so band1 = 100, band2 = 90, down to band11 =
			// 0. These eleven levels bound ten strips. Changing width, lowest or highest shifts
			// every level at once. The bands themselves are not returned; they only feed the
			// tracks.
			FormulaData band1 = highest - BandWidth; 
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			
			FormulaData band2 = band1 - BandWidth; 
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			
			FormulaData band3 = band2 - BandWidth; 
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			
			FormulaData band4 = band3 - BandWidth; 
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			
			FormulaData band5 = band4 - BandWidth; 
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			
			FormulaData band6 = band5 - BandWidth; 
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			
			FormulaData band7 = band6 - BandWidth; 
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			
			FormulaData band8 = band7 - BandWidth; 
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			
			FormulaData band9 = band8 - BandWidth; 
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			
			FormulaData band10 = band9 - BandWidth; 
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			
			FormulaData band11 = band10 - BandWidth; 
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			
			//Scan each BIAS array for BIAS >= 0 and set to 1
			FormulaData A5 = IF(BIAS5 >= 0, 1, 0);
			// Because the test is >= 0, a close exactly on its average counts as 1. Each flag is 0
			// or 1 on every bar.
			A5.Name = "A5";
			FormulaData A10 = IF(BIAS10 >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(BIAS15 >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(BIAS20 >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(BIAS25 >= 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(BIAS30 >= 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(BIAS35 >= 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(BIAS40 >= 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(BIAS45 >= 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(BIAS50 >= 0, 1, 0);
			A50.Name = "A50";

			// Each flag adds 10. For example, six periods at or above their averages give 60.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; // 0 to 100
			Total.Name = "Total";
			Total.SetAttrs("width3,ColorBlack");

			// Mean of Total over the current bar and the two before it; for example, 60, 70 and 80
			// give 70.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");


			//Start with the top band, between band1 and band2
			//Scan BIAS50 array for BIAS >= 0 and update the band for A50
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            // track1 sits on the strip's upper level (band1, 100) when the 40-bar flag is 1, and
            // on the lower level (band2, 90) when it is 0. track2 takes the other level. The pair
            // therefore always spans the 90–100 strip; only which track is on top flips with the
            // flag.
            track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");

			// Both fills use the same two edges with opposite conditions, so on any bar exactly
			// one condition holds. The first brush applies where the flag is 1 and the second
			// where it is 0.
			FormulaData A50AA1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
			A50AA1.SetAttrs("extendLR,Brush#70008000");
			FormulaData A50AA0 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
			A50AA0.SetAttrs("extendLR,Brush#70800000");



			//Next band fills the area between band2 and band3
			//Scan BIAS45 array for BIAS >= 0 and update the band for A45
			FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
			// Same pattern one strip lower, 80–90, driven by the 36-bar flag. Each following block
			// moves down 10 units and to the next shorter period.
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");

			FormulaData A45AA1 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
			A45AA1.SetAttrs("extendLR,Brush#70008000");
			FormulaData A45AA0 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
			A45AA0.SetAttrs("extendLR,Brush#70800000");



			// Strip 70–80, driven by the 32-bar flag.
			FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");

			FormulaData A40AA1 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
			A40AA1.SetAttrs("extendLR,Brush#70008000");
			FormulaData A40AA0 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
			A40AA0.SetAttrs("extendLR,Brush#70800000");



			FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");

			FormulaData A35AA1 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
			A35AA1.SetAttrs("extendLR,Brush#70008000");
			FormulaData A35AA0 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
			A35AA0.SetAttrs("extendLR,Brush#70800000");



			// Strip 50–60, driven by the 24-bar flag, which BIAS30 holds.
			FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");

			FormulaData A30AA1 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
			A30AA1.SetAttrs("extendLR,Brush#70008000");
			FormulaData A30AA0 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
			A30AA0.SetAttrs("extendLR,Brush#70800000");



			FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");

			FormulaData A25AA1 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
			A25AA1.SetAttrs("extendLR,Brush#70008000");
			FormulaData A25AA0 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
			A25AA0.SetAttrs("extendLR,Brush#70800000");

			// Strip 30–40, driven by the 16-bar flag.
			FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");

			FormulaData A20AA1 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			A20AA1.SetAttrs("extendLR,Brush#70008000");
			FormulaData A20AA0 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			A20AA0.SetAttrs("extendLR,Brush#70800000");



			FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");

			FormulaData A15AA1 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			A15AA1.SetAttrs("extendLR,Brush#70008000");
			FormulaData A15AA0 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			A15AA0.SetAttrs("extendLR,Brush#70800000");



			FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");

			FormulaData A10AA1 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			A10AA1.SetAttrs("extendLR,Brush#70008000");
			FormulaData A10AA0 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			A10AA0.SetAttrs("extendLR,Brush#70800000");



			// Bottom strip, 0–10, driven by the 4-bar flag; its lower edge is band11, which is 0.
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");

			FormulaData A5AA1 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			A5AA1.SetAttrs("extendLR,Brush#70008000");
			FormulaData A5AA0 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			A5AA0.SetAttrs("extendLR,Brush#70800000");


			//Clean up
			SETTEXTVISIBLE(track1_AR5,false);
			// Text display is switched off for all twenty track series. Total, TotalA and the
			// fills are not passed here.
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


			// Return the results...
			return new FormulaPackage(
				new FormulaData[] {Total,TotalA,track1_AR50,track2_AR50,A50AA1,A50AA0,track1_AR45,track2_AR45,A45AA1,A45AA0,
					track1_AR40,track2_AR40,A40AA1,A40AA0,track1_AR35,track2_AR35,A35AA1,A35AA0,track1_AR30,track2_AR30,A30AA1,A30AA0,
					track1_AR25,track2_AR25,A25AA1,A25AA0,track1_AR20,track2_AR20,A20AA1,A20AA0,track1_AR15,track2_AR15,A15AA1,
					A15AA0,track1_AR10,track2_AR10,A10AA1,A10AA0,track1_AR5,track2_AR5,A5AA1,A5AA0}
					,"");
		}

		public override string LongName
		{
			// Name under which the formula is shown.
			get { return "Bands"; }
		}

		public override string Description
		{
			// Returns an empty string, so no description text is supplied.
			get { return ""; }
		}
	}	
}
