/*
 * Builds a chart study that scores how many of ten lookbacks have their HK_PctB "B" output at or
 * above 0.5. The lookbacks run from 5 to 50 bars, and the second argument is 2 each time. The
 * score is plotted as a 0–100 line with a 3-bar moving average. Over a fixed grid of eleven lines
 * from 100 down to 0, each lookback gets its own 10-unit strip, filled green while its flag is 1
 * and red while it is 0, with the 50-bar strip on top. Run computes every series in one pass and
 * returns all plotted items in a single FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// LongName names this study "Bands" and Description is empty.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_B_5_Thru_50 : FormulaBase
	{
		public HK_Oracle_Bands_Pct_B_5_Thru_50()
		{
			
		}

		/// <summary>
		/// Run stores the provider in DataProvider before any FML call. It then builds the series
		/// in dependency order: raw B values, then 0/1 flags, then the score and its average, then
		/// the grid, then the strips.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			// Each FML call evaluates the HK_PctB formula string for one lookback (5, 10, …, 50)
			// and takes its [B] output. B1 through B10 therefore map to lookbacks of 5 × index
			// bars.
			var B1    = FML(DP,"HK.HK_PctB(5,2)[B]");     B1.Name   = "B1";
			var B2    = FML(DP,"HK.HK_PctB(10,2)[B]");     B2.Name   = "B2";
			var B3    = FML(DP,"HK.HK_PctB(15,2)[B]");     B3.Name   = "B3";
			var B4    = FML(DP,"HK.HK_PctB(20,2)[B]");     B4.Name   = "B4";
			var B5    = FML(DP,"HK.HK_PctB(25,2)[B]");     B5.Name   = "B5";
			var B6    = FML(DP,"HK.HK_PctB(30,2)[B]");     B6.Name   = "B6";
			var B7    = FML(DP,"HK.HK_PctB(35,2)[B]");     B7.Name   = "B7";
			var B8    = FML(DP,"HK.HK_PctB(40,2)[B]");     B8.Name   = "B8";
			var B9    = FML(DP,"HK.HK_PctB(45,2)[B]");     B9.Name   = "B9";
			var B10    = FML(DP,"HK.HK_PctB(50,2)[B]");     B10.Name   = "B10";
			
			// Each A series is 1 on bars where its B value is at least 0.5 and 0 otherwise, so a
			// value of exactly 0.5 counts as 1. The A suffix is the lookback, so A5 comes from B1
			// and A50 from B10.
			var A5=IF(B1>=.5, 1, 0);
			A5.Name="A5";
			var A10=IF(B2>=.5, 1, 0);	
			A10.Name="A10";
			var A15=IF(B3>=.5, 1, 0);	
			A15.Name="A15";
			var A20=IF(B4>=.5, 1, 0);	
			A20.Name="A20";
			var A25=IF(B5>=.5, 1, 0);	
			A25.Name="A25";
			var A30=IF(B6>=.5, 1, 0);	
			A30.Name="A30";
			var A35=IF(B7>=.5, 1, 0);	
			A35.Name="A35";
			var A40=IF(B8>=.5, 1, 0);	
			A40.Name="A40";
			var A45=IF(B9>=.5, 1, 0);	
			A45.Name="A45";
			var A50=IF(B10>=.5, 1, 0);	
			A50.Name="A50";
			
			// Ten flags times 10 keeps the score between 0 and 100 in steps of 10. For example, 7
			// lookbacks at or above 0.5 give 70.
			var total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; total.Name="Total";
			total.SetAttrs("Width2,ColorBlack");
			
			// A 3-bar simple moving average of the score, drawn in red over the black score line.
			var ma = MA(total,3); ma.Name="TotalA";
			ma.SetAttrs("Width2,ColorRed");
			

			// The code below creates a "channel"     ---------------------

				var width = (FormulaData)11; width.Name = "width"; 
				// The grid spans 0 to 110 in width = 11 equal steps.
				var lowest = (FormulaData)0; lowest.Name = "lowest";
				var highest = (FormulaData)110; highest.Name = "highest";
				// The bandwidth is (110 − 0) / 11 = 10, so every strip is 10 units tall.
				var bandwidth = (highest - lowest)/width; bandwidth.Name = "BandWidth";
				// Each band is one bandwidth below the one before it, so band1 through band11 sit
				// at 100, 90, 80 and so on down to 10 and 0. Changing highest, lowest or width
				// moves every line and every strip.
				var band1 = highest - bandwidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
				var band2 = band1 - bandwidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
				var band3 = band2 - bandwidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
				var band4 = band3 - bandwidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
				var band5 = band4 - bandwidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
				var band6 = band5 - bandwidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
				var band7 = band6 - bandwidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
				var band8 = band7 - bandwidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
				var band9 = band8 - bandwidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
				var band10 = band9 - bandwidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
				var band11 = band10 - bandwidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
				
				
			// Below are definitions for latest value in each band (newest band first):
				
				var track1_AR50 = IF(A50==1,band1,band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
				// The two tracks always hold band1 and band2. The flag only swaps which of the
				// pair is track1, so the fill always covers the 90–100 strip.
				var track2_AR50 = IF(A50==1,band2,band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
				// The green fill is drawn only while A50 is 1 and the red fill only while it is 0,
				// so on each bar exactly one of them covers the strip.
				var fill50=FILLRGN(A50==1,track1_AR50,track2_AR50); fill50.SetAttrs("Brush#70008000");
				var fill50a=FILLRGN(A50==0,track1_AR50,track2_AR50); fill50a.SetAttrs("Brush#70800000");
				
				// The 45-bar flag uses the strip one step lower, between band2 (90) and band3
				// (80). Each later block shifts down one band in the same way.
				var track1_AR45 = IF(A45==1,band2,band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
				var track2_AR45 = IF(A45==1,band3,band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
				var fill45=FILLRGN(A45==1,track1_AR45,track2_AR45); fill45.SetAttrs("Brush#70008000");
				var fill45a=FILLRGN(A45==0,track1_AR45,track2_AR45); fill45a.SetAttrs("Brush#70800000");
				
				var track1_AR40 = IF(A40==1,band3,band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
				var track2_AR40 = IF(A40==1,band4,band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
				var fill40=FILLRGN(A40==1,track1_AR40,track2_AR40); fill40.SetAttrs("Brush#70008000");
				var fill40a=FILLRGN(A40==0,track1_AR40,track2_AR40); fill40a.SetAttrs("Brush#70800000");
				
				
				var track1_AR35 = IF(A35==1,band4,band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
				var track2_AR35 = IF(A35==1,band5,band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
				var fill35=FILLRGN(A35==1,track1_AR35,track2_AR35); fill35.SetAttrs("Brush#70008000");
				var fill35a=FILLRGN(A35==0,track1_AR35,track2_AR35); fill35a.SetAttrs("Brush#70800000");
				
				var track1_AR30 = IF(A30==1,band5,band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
				var track2_AR30 = IF(A30==1,band6,band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
				var fill30=FILLRGN(A30==1,track1_AR30,track2_AR30); fill30.SetAttrs("Brush#70008000");
				var fill30a=FILLRGN(A30==0,track1_AR30,track2_AR30); fill30a.SetAttrs("Brush#70800000");
				
				
				var track1_AR25 = IF(A25==1,band6,band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
				var track2_AR25 = IF(A25==1,band7,band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
				var fill25=FILLRGN(A25==1,track1_AR25,track2_AR25); fill25.SetAttrs("Brush#70008000");
				var fill25a=FILLRGN(A25==0,track1_AR25,track2_AR25); fill25a.SetAttrs("Brush#70800000");
				
				
				var track1_AR20 = IF(A20==1,band7,band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
				var track2_AR20 = IF(A20==1,band8,band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
				var fill20=FILLRGN(A20==1,track1_AR20,track2_AR20); fill20.SetAttrs("Brush#70008000");
				var fill20a=FILLRGN(A20==0,track1_AR20,track2_AR20); fill20a.SetAttrs("Brush#70800000");
				
				
				
				var track1_AR15 = IF(A15==1,band8,band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
				var track2_AR15 = IF(A15==1,band9,band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
				var fill15=FILLRGN(A15==1,track1_AR15,track2_AR15); fill15.SetAttrs("Brush#70008000");
				var fill15a=FILLRGN(A15==0,track1_AR15,track2_AR15); fill15a.SetAttrs("Brush#70800000");
				
				
				var track1_AR10 = IF(A10==1,band9,band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
				var track2_AR10 = IF(A10==1,band10,band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
				var fill10=FILLRGN(A10==1,track1_AR10,track2_AR10); fill10.SetAttrs("Brush#70008000");
				var fill10a=FILLRGN(A10==0,track1_AR10,track2_AR10); fill10a.SetAttrs("Brush#70800000");
				
				// The 5-bar flag uses the bottom strip, band10 (10) to band11 (0), so the strips
				// run from the longest lookback at the top to the shortest at the bottom.
				var track1_AR5 = IF(A5==1,band10,band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
				var track2_AR5 = IF(A5==1,band11,band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
				var fill5=FILLRGN(A5==1,track1_AR5,track2_AR5); fill5.SetAttrs("Brush#70008000");
				var fill5a=FILLRGN(A5==0,track1_AR5,track2_AR5); fill5a.SetAttrs("Brush#70800000");				
			
			// Hides the text values of all twenty track lines so the grid lines draw without value
			// labels. Only the track lines are hidden here; the score, its average and the fills
			// are not.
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
			
			// Below needed to convert return varable bits into types usable by [return] section below
			var allfills = new FormulaData[]{
				total,ma,
				track1_AR50,track2_AR50,fill50,fill50a,
				track1_AR45,track2_AR45,fill45,fill45a,
				track1_AR40,track2_AR40,fill40,fill40a,
				track1_AR35,track2_AR35,fill35,fill35a,
				track1_AR30,track2_AR30,fill30,fill30a,
				track1_AR25,track2_AR25,fill25,fill25a,
				track1_AR20,track2_AR20,fill20,fill20a,
				track1_AR15,track2_AR15,fill15,fill15a,
				track1_AR10,track2_AR10,fill10,fill10a,
				track1_AR5,track2_AR5,fill5,fill5a
			};
			// The array order sets the order of the returned outputs: the score and its average
			// first, then the track and fill items for each strip from 50 down to 5. The second
			// argument is an empty string.
			return new FormulaPackage(allfills, "");
				
		}
		
		public override string LongName
		{
			// This is the display name; the class name carries the lookback range instead.
			get { return "Bands"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
