/*
 * Builds a chart indicator that counts, on each bar, how many of ten volume-weighted oscillators
 * with periods 5 through 50 are at or above zero. Each oscillator divides an EMA of signed volume
 * by an EMA of raw volume. The sign of each one is drawn as a colored strip in one of ten stacked
 * rows, each 10 units tall, on a 0 to 100 scale, with the longest period at the top. The count
 * times ten, and its 3-bar average, are plotted on the same scale so they can be read against the
 * rows. All work happens in one Run call, which stores the provider before any series is built.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK {
	/// <summary>
	/// Tags the formula with the "HK" category.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_bands_VZO_5_Thru_50 : FormulaBase {
		
		#region constructor
		public HK_Oracle_bands_VZO_5_Thru_50() {
			
		}
		#endregion
	
		public override FormulaPackage Run(IDataProvider DP){
			// Assigned first so that the series and functions below work on this provider's data.
			this.DataProvider = DP;
			// Signed volume counts a bar's volume as positive only when its close is strictly
			// above the previous close. An unchanged close counts as negative.
			FormulaData R = IF(C>REF(C,1) , V , -V); R.Name="R";
			// Smoothed signed volume over smoothed volume, times 100, lies between -100 and 100. A
			// value of +100 means every bar in the smoothing was an up bar. The nine lines below
			// repeat this with periods stepping by 5.
			FormulaData VZO5 = 100 * EMA(R,5) / EMA(V,5); VZO5.Name="VZO5";
			FormulaData VZO10 = 100 * EMA(R,10) / EMA(V,10); VZO10.Name="VZO10";
			FormulaData VZO15 = 100 * EMA(R,15) / EMA(V,15); VZO15.Name="VZO15";
			FormulaData VZO20 = 100 * EMA(R,20) / EMA(V,20); VZO20.Name="VZO20";
			FormulaData VZO25 = 100 * EMA(R,25) / EMA(V,25); VZO25.Name="VZO25";
			FormulaData VZO30 = 100 * EMA(R,30) / EMA(V,30); VZO30.Name="VZO30";
			FormulaData VZO35 = 100 * EMA(R,35) / EMA(V,35); VZO35.Name="VZO35";
			FormulaData VZO40 = 100 * EMA(R,40) / EMA(V,40); VZO40.Name="VZO40";
			FormulaData VZO45 = 100 * EMA(R,45) / EMA(V,45); VZO45.Name="VZO45";
			FormulaData VZO50 = 100 * EMA(R,50) / EMA(V,50); VZO50.Name="VZO50";
			
			// Eleven steps over 0..110 give a BandWidth of 10, so band1 through band11 fall at
			// 100, 90, ..., 0. Changing width, lowest or highest moves every band and every row
			// built on them.
			FormulaData width = 11; width.Name="width";
			FormulaData lowest = 0; lowest.Name="lowest";
			FormulaData highest = 110; highest.Name="highest";
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name="BandWidth";
			// Each band sits one BandWidth below the one before. band11 lands exactly on lowest
			// only because width equals the number of bands.
			FormulaData band1 = highest - BandWidth; band1.Name="band1";band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth; band2.Name="band2";band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth; band3.Name="band3";band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth; band4.Name="band4";band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth; band5.Name="band5";band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth; band6.Name="band6";band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth; band7.Name="band7";band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth; band8.Name="band8";band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth; band9.Name="band9";band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth; band10.Name="band10";band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth; band11.Name="band11";band11.SetAttrs("Width2,ColorBlack");
			
			FormulaData TYP = (HIGH + LOW + CLOSE) / 3; TYP.Name="TYP";
			
			// The flag is 1 when the oscillator is zero or above and 0 otherwise. It chooses each
			// row's fill and feeds the count in Total.
			FormulaData A5 = IF(VZO5>=0 , 1 , 0); A5.Name="A5";
			FormulaData A10 = IF(VZO10>=0 , 1 , 0); A10.Name="A10";
			FormulaData A15 = IF(VZO15>=0 , 1 , 0); A15.Name="A15";
			FormulaData A20 = IF(VZO20>=0 , 1 , 0); A20.Name="A20";
			FormulaData A25 =IF(VZO25>=0 , 1 , 0); A25.Name="A25";
			FormulaData A30 = IF(VZO30>=0 , 1 , 0); A30.Name="A30";
			FormulaData A35 = IF(VZO35>=0 , 1 , 0); A35.Name="A35";
			FormulaData A40 = IF(VZO40>=0 , 1 , 0); A40.Name="A40";
			FormulaData A45 = IF(VZO45>=0 , 1 , 0); A45.Name="A45";
			FormulaData A50 = IF(VZO50>=0 , 1 , 0); A50.Name="A50";
			
			// Adds up the set flags and scales the sum by 10 so it lands on the band grid. For
			// example, with seven of ten oscillators nonnegative, Total is 70, which is the level
			// of band4.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
			// A three-bar simple average of Total, drawn in red so it stands apart from the black
			// Total line.
			FormulaData TotalA = MA(Total,3); TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");
			
			// The row for the 50 period lies between band1 (100) and band2 (90). When A50 is 1,
			// track1 is the upper edge and track2 the lower edge; when it is 0 they swap. Either
			// way the same two lines bound the row.
			FormulaData track1_AR50 = IF(A50==1 , band1, band2); track1_AR50.Name="track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50==1 , band2, band1); track2_AR50.Name="track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// On any bar, exactly one of these two fills has a true condition. The row takes the
			// first brush when the oscillator is nonnegative and the second brush otherwise.
			FormulaData AR50_bu = FILLRGN(A50==1, track1_AR50, track2_AR50); AR50_bu.SetAttrs("Brush#70008000");
			FormulaData AR50_be = FILLRGN(A50==0, track1_AR50 , track2_AR50); AR50_be.SetAttrs("Brush#70800000");
			
			// This row is built the same way one band lower. Each shorter period steps down one
			// row, ending with A5 between band10 (10) and band11 (0).
			FormulaData track1_AR45 = IF(A45==1 , band2, band3); track1_AR45.Name="track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45==1 , band3, band2); track2_AR45.Name="track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData AR45_bu = FILLRGN(A45==1, track1_AR45, track2_AR45); AR45_bu.SetAttrs("Brush#70008000");
			FormulaData AR45_be = FILLRGN(A45==0, track1_AR45 , track2_AR45); AR45_be.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR40 = IF(A40==1 , band3, band4); track1_AR40.Name="track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40==1 , band4, band3); track2_AR40.Name="track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData AR40_bu = FILLRGN(A40==1, track1_AR40, track2_AR40); AR40_bu.SetAttrs("Brush#70008000");
			FormulaData AR40_be = FILLRGN(A40==0, track1_AR40 , track2_AR40); AR40_be.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR35 = IF(A35==1 , band4, band5); track1_AR35.Name="track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35==1 , band5, band4); track2_AR35.Name="track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData AR35_bu = FILLRGN(A35==1, track1_AR35, track2_AR35); AR35_bu.SetAttrs("Brush#70008000");
			FormulaData AR35_be = FILLRGN(A35==0, track1_AR35 , track2_AR35); AR35_be.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR30 = IF(A30==1 , band5, band6); track1_AR30.Name="track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30==1 , band6, band5); track2_AR30.Name="track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData AR30_bu = FILLRGN(A30==1, track1_AR30, track2_AR30); AR30_bu.SetAttrs("Brush#70008000");
			FormulaData AR30_be = FILLRGN(A30==0, track1_AR30 , track2_AR30); AR30_be.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR25 = IF(A25==1 , band6, band7); track1_AR25.Name="track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25==1 , band7, band6); track2_AR25.Name="track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData AR25_bu = FILLRGN(A25==1, track1_AR25, track2_AR25); AR25_bu.SetAttrs("Brush#70008000");
			FormulaData AR25_be = FILLRGN(A25==0, track1_AR25 , track2_AR25); AR25_be.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR20 = IF(A20==1 , band7, band8); track1_AR20.Name="track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20==1 , band8, band7); track2_AR20.Name="track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData AR20_bu = FILLRGN(A20==1, track1_AR20, track2_AR20); AR20_bu.SetAttrs("Brush#70008000");
			FormulaData AR20_be = FILLRGN(A20==0, track1_AR20 , track2_AR20); AR20_be.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR15 = IF(A15==1 , band8, band9); track1_AR15.Name="track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15==1 , band9, band8); track2_AR15.Name="track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData AR15_bu = FILLRGN(A15==1, track1_AR15, track2_AR15); AR15_bu.SetAttrs("Brush#70008000");
			FormulaData AR15_be = FILLRGN(A15==0, track1_AR15 , track2_AR15); AR15_be.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR10 = IF(A10==1 , band9, band10); track1_AR10.Name="track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10==1 , band10, band9); track2_AR10.Name="track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData AR10_bu = FILLRGN(A10==1, track1_AR10, track2_AR10); AR10_bu.SetAttrs("Brush#70008000");
			FormulaData AR10_be = FILLRGN(A10==0, track1_AR10 , track2_AR10); AR10_be.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR5 = IF(A5==1 , band10, band11); track1_AR5.Name="track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5==1 , band11, band10); track2_AR5.Name="track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData AR5_bu = FILLRGN(A5==1, track1_AR5, track2_AR5); AR5_bu.SetAttrs("Brush#70008000");
			FormulaData AR5_be = FILLRGN(A5==0, track1_AR5 , track2_AR5); AR5_be.SetAttrs("Brush#70800000");
			
			// Turns off the text display for all twenty track series. The track lines and fills
			// are still returned and drawn.
			SETTEXTVISIBLE(track1_AR5, false); SETTEXTVISIBLE(track2_AR5, false);
			SETTEXTVISIBLE(track1_AR10, false); SETTEXTVISIBLE(track2_AR10, false);
			SETTEXTVISIBLE(track1_AR15, false); SETTEXTVISIBLE(track2_AR15, false);
			SETTEXTVISIBLE(track1_AR20, false); SETTEXTVISIBLE(track2_AR20, false);
			SETTEXTVISIBLE(track1_AR25, false); SETTEXTVISIBLE(track2_AR25, false);
			SETTEXTVISIBLE(track1_AR30, false); SETTEXTVISIBLE(track2_AR30, false);
			SETTEXTVISIBLE(track1_AR35, false); SETTEXTVISIBLE(track2_AR35, false);
			SETTEXTVISIBLE(track1_AR40, false); SETTEXTVISIBLE(track2_AR40, false);
			SETTEXTVISIBLE(track1_AR45, false); SETTEXTVISIBLE(track2_AR45, false);
			SETTEXTVISIBLE(track1_AR50, false); SETTEXTVISIBLE(track2_AR50, false);
			// Output order is Total and TotalA first. Then, for each period from 50 down to 5,
			// come its two tracks followed by its nonnegative fill and its negative fill.
			return new FormulaPackage(new FormulaData[]{
				Total,
				TotalA,
				track1_AR50,
				track2_AR50,
				AR50_bu,AR50_be,
				track1_AR45,
				track2_AR45,
				AR45_bu,AR45_be,
				track1_AR40,
				track2_AR40,
				AR40_bu,AR40_be,
				track1_AR35,track2_AR35,AR35_bu,AR35_be,track1_AR30,track2_AR30,AR30_bu,AR30_be,
				track1_AR25,track2_AR25,AR25_bu,AR25_be,track1_AR20,track2_AR20,AR20_bu,AR20_be,track1_AR15,track2_AR15,AR15_bu,AR15_be,track1_AR10,track2_AR10,AR10_bu,AR10_be,track1_AR5,track2_AR5,AR5_bu,AR5_be
			}  , "");
		}
		
		#region basic information
		/// <summary>
		/// The name shown for this formula. The description below is empty.
		/// </summary>
		public override string LongName {
			get {return "Bands";}
		}
		public override string Description {
			get {return "";}
		}
		
		#endregion
	}
}
