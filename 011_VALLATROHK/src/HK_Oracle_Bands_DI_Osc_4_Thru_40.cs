/*
 * Builds a chart study from ten directional-movement oscillators, each being PDI minus MDI over
 * periods 4, 8, and so on up to 40, and turns each one into a 0/1 flag by its sign. The flags are
 * summed and scaled into Total, on a 0 to 100 scale, and smoothed into TotalA. Each flag also
 * drives one horizontal strip in a ladder of levels spaced 10 apart, and the strip is filled with
 * one of two brushes depending on whether the flag is 1 or 0. Run does all of this in one pass. It
 * returns the two totals plus four series per period, longest period first.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_Oracle_Bands_DI_Osc_4_Thru_40 : FormulaBase
	{
		public HK_Oracle_Bands_DI_Osc_4_Thru_40()
		{
		}
		/// <summary>
		/// Every value built here is a series, so comparisons such as DIOsc5&gt;=0, the IF choices
		/// and the fill conditions are evaluated per bar, with no explicit loop.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first so the provider is in place before HIGH, LOW, CLOSE and the indicator
			// calls below are evaluated.
			DataProvider = DP;
			// The periods step by 4 from 4 to 40, but the variable names step by 5 from 5 to 50.
			// The names carry through to the flags and strips, so A5 belongs to period 4 and A50
			// to period 40.
			var DIOsc5 = PDI(HIGH, LOW, CLOSE, 4) - MDI(HIGH, LOW, CLOSE, 4) ;
			DIOsc5.Name = "DIOsc5";
			var DIOsc10 = PDI(HIGH, LOW, CLOSE, 8) - MDI(HIGH, LOW, CLOSE, 8) ;
			DIOsc10.Name = "DIOsc10";
			var DIOsc15 = PDI(HIGH, LOW, CLOSE, 12) - MDI(HIGH, LOW, CLOSE, 12) ;
			DIOsc15.Name = "DIOsc15";
			var DIOsc20 = PDI(HIGH, LOW, CLOSE, 16) - MDI(HIGH, LOW, CLOSE, 16) ;
			DIOsc20.Name = "DIOsc20";
			var DIOsc25 = PDI(HIGH, LOW, CLOSE, 20) - MDI(HIGH, LOW, CLOSE, 20) ;
			DIOsc25.Name = "DIOsc25";
			var DIOsc30 = PDI(HIGH, LOW, CLOSE, 24) - MDI(HIGH, LOW, CLOSE, 24) ;
			DIOsc30.Name = "DIOsc30";
			var DIOsc35 = PDI(HIGH, LOW, CLOSE, 28) - MDI(HIGH, LOW, CLOSE, 28) ;
			DIOsc35.Name = "DIOsc35";
			var DIOsc40 = PDI(HIGH, LOW, CLOSE, 32) - MDI(HIGH, LOW, CLOSE, 32) ;
			DIOsc40.Name = "DIOsc40";
			var DIOsc45 = PDI(HIGH, LOW, CLOSE, 36) - MDI(HIGH, LOW, CLOSE, 36) ;
			DIOsc45.Name = "DIOsc45";
			var DIOsc50 = PDI(HIGH, LOW, CLOSE, 40) - MDI(HIGH, LOW, CLOSE, 40) ;
			DIOsc50.Name = "DIOsc50";
	
			// Each flag is 1 where its oscillator is zero or above and 0 where it is negative, so
			// a bar where PDI equals MDI counts as 1.
			var A5 = IF(DIOsc5>=0,1,0) ;
			A5.Name = "A5";
			var A10 = IF(DIOsc10>=0,1,0) ;
			A10.Name = "A10";
			var A15 = IF(DIOsc15>=0,1,0) ;
			A15.Name = "A15";
			var A20 = IF(DIOsc20>=0,1,0) ;
			A20.Name = "A20";
			var A25 = IF(DIOsc25>=0,1,0) ;
			A25.Name = "A25";
			var A30 = IF(DIOsc30>=0,1,0) ;
			A30.Name = "A30";
			var A35 = IF(DIOsc35>=0,1,0) ;
			A35.Name = "A35";
			var A40 = IF(DIOsc40>=0,1,0) ;
			A40.Name = "A40";
			var A45 = IF(DIOsc45>=0,1,0) ;
			A45.Name = "A45";
			var A50 = IF(DIOsc50>=0,1,0) ;
			A50.Name = "A50";
			// Ten flags of 0 or 1, times 10, keep Total between 0 and 100 in steps of 10; for
			// example, seven flags at 1 give 70.
			var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name = "Total";
			// Three-bar moving average of Total; with Total at 60, 70 and 80 on the last three
			// bars, TotalA is 70, so it can take values between the steps of 10.
			var TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			FormulaData width = 11 ;
			width.Name = "width";
			FormulaData lowest = 0 ;
			lowest.Name = "lowest";
			FormulaData highest = 110 ;
			highest.Name = "highest";
			// With highest 110, lowest 0 and width 11, BandWidth is 10, so band1 through band11
			// fall at 100, 90 and so on down to 0, the same scale as Total.
			var BandWidth =  (highest-lowest)/width ;
			BandWidth.Name = "BandWidth";
			// Each band is the one above it minus BandWidth, so changing width, lowest or highest
			// moves all eleven levels together; the ten strips between adjacent bands then span
			// band11 to band1.
			var band1 = (highest - BandWidth) ;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			var band2 = (band1 - BandWidth) ;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			var band3 = (band2 - BandWidth) ;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			var band4 = (band3 - BandWidth) ;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			var band5 = (band4 - BandWidth) ;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			var band6 = (band5 - BandWidth) ;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			var band7 = (band6 - BandWidth) ;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
            var band8 = (band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            var band9 = (band8 - BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            var band10 = (band9 - BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            var band11 = (band10 - BandWidth) ;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
			// The strip for A50 (period 40) spans band1 to band2, that is 100 down to 90. When the
			// flag is 1, track1 is the upper band and track2 the lower, and when it is 0 they
			// swap. The two tracks therefore always bound the same strip, and only their order
			// flips.
			var track1AR50 = IF(A50 == 1, band1, band2) ;
			track1AR50.Name = "track1_AR50";
            var track2AR50 = IF(A50 == 1, band2, band1) ;
            track2AR50.Name = "track2_AR50";
            // The two fills use opposite conditions on the same pair of tracks, so at every bar
            // exactly one of them has its condition true. The brushes set further down tell the
            // two states apart.
            var Fill_AR50 = FILLRGN(A50 == 1, track1AR50, track2AR50) ;
            var Fill_AR50_Color = FILLRGN(A50 == 0, track1AR50, track2AR50) ;
			// Each following strip repeats the same pattern one band lower, ending with A5 (period
			// 4) between band10 and band11, that is 10 down to 0, so longer periods sit higher on
			// the chart.
			var track1AR45 = IF(A45 == 1, band2, band3) ;
			track1AR45.Name = "track1_AR45";
            var track2AR45 = IF(A45 == 1, band3, band2) ;
            track2AR45.Name = "track2_AR45";
            var Fill_AR45 = FILLRGN(A45 == 1, track1AR45, track2AR45) ;
            var Fill_AR45_Color = FILLRGN(A45 == 0, track1AR45, track2AR45) ;
			var track1AR40 = IF(A40 == 1, band3, band4) ;
			track1AR40.Name = "track1_AR40";
            var track2AR40 = IF(A40 == 1, band4, band3) ;
            track2AR40.Name = "track2_AR40";
            var Fill_AR40 = FILLRGN(A40 == 1, track1AR40, track2AR40) ;
            var Fill_AR40_Color = FILLRGN(A40 == 0, track1AR40, track2AR40) ;
			var track1AR35 = IF(A35 == 1, band4, band5) ;
			track1AR35.Name = "track1_AR35";
            var track2AR35 = IF(A35 == 1, band5, band4) ;
            track2AR35.Name = "track2_AR35";
            var Fill_AR35 = FILLRGN(A35 == 1, track1AR35, track2AR35) ;
            var Fill_AR35_Color = FILLRGN(A35 == 0, track1AR35, track2AR35) ;
			var track1AR30 = IF(A30 == 1, band5, band6) ;
			track1AR30.Name = "track1_AR30";
            var track2AR30 = IF(A30 == 1, band6, band5) ;
            track2AR30.Name = "track2_AR30";
            var Fill_AR30 = FILLRGN(A30 == 1, track1AR30, track2AR30) ;
            var Fill_AR30_Color = FILLRGN(A30 == 0, track1AR30, track2AR30) ;
			var track1AR25 = IF(A25 == 1, band6, band7) ;
			track1AR25.Name = "track1_AR25";
            var track2AR25 = IF(A25 == 1, band7, band6) ;
            track2AR25.Name = "track2_AR25";
            var Fill_AR25 = FILLRGN(A25 == 1, track1AR25, track2AR25) ;
            var Fill_AR25_Color = FILLRGN(A25 == 0, track1AR25, track2AR25) ;
			var track1AR20 = IF(A20 == 1, band7, band8) ;
			track1AR20.Name = "track1_AR20";
            var track2AR20 = IF(A20 == 1, band8, band7) ;
            track2AR20.Name = "track2_AR20";
            var Fill_AR20 = FILLRGN(A20 == 1, track1AR20, track2AR20) ;
            var Fill_AR20_Color = FILLRGN(A20 == 0, track1AR20, track2AR20) ;
			var track1AR15 = IF(A15 == 1, band8, band9) ;
			track1AR15.Name = "track1_AR15";
            var track2AR15 = IF(A15 == 1, band9, band8) ;
            track2AR15.Name = "track2_AR15";
            var Fill_AR15 = FILLRGN(A15 == 1, track1AR15, track2AR15) ;
            var Fill_AR15_Color = FILLRGN(A15 == 0, track1AR15, track2AR15) ;
			var track1AR10 = IF(A10 == 1, band9, band10) ;
			track1AR10.Name = "track1_AR10";
            var track2AR10 = IF(A10 == 1, band10, band9) ;
            track2AR10.Name = "track2_AR10";
            var Fill_AR10 = FILLRGN(A10 == 1, track1AR10, track2AR10) ;
            var Fill_AR10_Color = FILLRGN(A10 == 0, track1AR10, track2AR10) ;
			var track1AR5 = IF(A5 == 1, band10, band11) ;
			track1AR5.Name = "track1_AR5";
            var track2AR5 = IF(A5 == 1, band11, band10) ;
            track2AR5.Name = "track2_AR5";
            var Fill_AR5 = FILLRGN(A5 == 1, track1AR5, track2AR5) ;
            var Fill_AR5_Color = FILLRGN(A5 == 0, track1AR5, track2AR5) ;
			// Text is switched off for all twenty track series, one pair per strip; Total, TotalA
			// and the fills get no such call.
			SETTEXTVISIBLE(track1AR5, false);
			SETTEXTVISIBLE(track2AR5, false);
			
			SETTEXTVISIBLE(track1AR10, false);
			SETTEXTVISIBLE(track2AR10, false);
			
			SETTEXTVISIBLE(track1AR15, false);
			SETTEXTVISIBLE(track2AR15, false);
			
			SETTEXTVISIBLE(track1AR20, false);
			SETTEXTVISIBLE(track2AR20, false);
			
			SETTEXTVISIBLE(track1AR25, false);
			SETTEXTVISIBLE(track2AR25, false);
			
			SETTEXTVISIBLE(track1AR30, false);
			SETTEXTVISIBLE(track2AR30, false);
			
			SETTEXTVISIBLE(track1AR35, false);
			SETTEXTVISIBLE(track2AR35, false);
			
			SETTEXTVISIBLE(track1AR40, false);
			SETTEXTVISIBLE(track2AR40, false);
			
			SETTEXTVISIBLE(track1AR45, false);
			SETTEXTVISIBLE(track2AR45, false);
            
			SETTEXTVISIBLE(track1AR50, false);
			SETTEXTVISIBLE(track2AR50, false);
			
			// Total and TotalA share the 0 to 100 scale of the strips, so they are drawn over the
			// same ladder, black and red at width 2.
			Total.SetAttrs("Width2,ColorBlack") ;
			
			TotalA.SetAttrs("Width2,ColorRed") ;
                        track1AR50.SetAttrs("width2,ColorBlack") ;
            track2AR50.SetAttrs("width2,ColorBlack") ;
            // Every strip uses the same pair of brushes: the fill whose condition is flag equal to
            // 1 gets one, and the fill whose condition is flag equal to 0 gets the other. The
            // colour of a strip at a bar therefore shows that period's flag.
            Fill_AR50.SetAttrs("Brush#70008000") ;
            Fill_AR50_Color.SetAttrs("Brush#70800000") ;
            track1AR45.SetAttrs("width2,ColorBlack") ;
            track2AR45.SetAttrs("width2,ColorBlack") ;
            Fill_AR45.SetAttrs("Brush#70008000") ;
            Fill_AR45_Color.SetAttrs("Brush#70800000") ;
            track1AR40.SetAttrs("width2,ColorBlack") ;
            track2AR40.SetAttrs("width2,ColorBlack") ;
            Fill_AR40.SetAttrs("Brush#70008000") ;
            Fill_AR40_Color.SetAttrs("Brush#70800000") ;
            track1AR35.SetAttrs("width2,ColorBlack") ;
            track2AR35.SetAttrs("width2,ColorBlack") ;
            Fill_AR35.SetAttrs("Brush#70008000") ;
            Fill_AR35_Color.SetAttrs("Brush#70800000") ;
            track1AR30.SetAttrs("width2,ColorBlack") ;
            track2AR30.SetAttrs("width2,ColorBlack") ;
            Fill_AR30.SetAttrs("Brush#70008000") ;
            Fill_AR30_Color.SetAttrs("Brush#70800000") ;
            track1AR25.SetAttrs("width2,ColorBlack") ;
            track2AR25.SetAttrs("width2,ColorBlack") ;
            Fill_AR25.SetAttrs("Brush#70008000") ;
            Fill_AR25_Color.SetAttrs("Brush#70800000") ;
            track1AR20.SetAttrs("width2,ColorBlack") ;
            track2AR20.SetAttrs("width2,ColorBlack") ;
            Fill_AR20.SetAttrs("Brush#70008000") ;
            Fill_AR20_Color.SetAttrs("Brush#70800000") ;
            track1AR15.SetAttrs("width2,ColorBlack") ;
            track2AR15.SetAttrs("width2,ColorBlack") ;
            Fill_AR15.SetAttrs("Brush#70008000") ;
            Fill_AR15_Color.SetAttrs("Brush#70800000") ;
            track1AR10.SetAttrs("width2,ColorBlack") ;
            track2AR10.SetAttrs("width2,ColorBlack") ;
            Fill_AR10.SetAttrs("Brush#70008000") ;
            Fill_AR10_Color.SetAttrs("Brush#70800000") ;
            track1AR5.SetAttrs("width2,ColorBlack") ;
            track2AR5.SetAttrs("width2,ColorBlack") ;
            Fill_AR5.SetAttrs("Brush#70008000") ;
            Fill_AR5_Color.SetAttrs("Brush#70800000") ;
            
			// The output order is Total, TotalA, then for periods 40 down to 4 the two tracks and
			// the two fills. The band series are not in the package, so they reach the chart only
			// through the tracks that copy their values.
			return new FormulaPackage(new FormulaData[]{ 
				Total, TotalA, track1AR50,  track2AR50,  Fill_AR50,  Fill_AR50_Color,  track1AR45,  track2AR45,  Fill_AR45,  Fill_AR45_Color,  track1AR40,  track2AR40,  Fill_AR40,  Fill_AR40_Color,  track1AR35,  track2AR35,  Fill_AR35,  Fill_AR35_Color,  track1AR30,  track2AR30,  Fill_AR30,  Fill_AR30_Color,  track1AR25,  track2AR25,  Fill_AR25,  Fill_AR25_Color,  track1AR20,  track2AR20,  Fill_AR20,  Fill_AR20_Color,  track1AR15,  track2AR15,  Fill_AR15,  Fill_AR15_Color,  track1AR10,  track2AR10,  Fill_AR10,  Fill_AR10_Color,  track1AR5,  track2AR5,  Fill_AR5,  Fill_AR5_Color,  }, "" );
		}
		/// <summary>
		/// Display name of the study.
		/// </summary>
		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }
	} 
}
