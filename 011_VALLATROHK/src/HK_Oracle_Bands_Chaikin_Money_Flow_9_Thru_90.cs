/*
 * Builds a chart indicator that tests ten Chaikin-style money flow ratios, over 9 to 90 bars in
 * steps of 9, and shows whether each one is non-negative. Run first turns each bar into money flow
 * volume. For every period it then divides the moving average of that flow by the moving average
 * of volume and reduces the result to a 0/1 flag. The flags are summed into a 0–100 score with a
 * 3-bar average, and each flag also picks the fill of its own 10-unit strip on the same 0–100
 * scale. Every series is built from the ones above it, so the order of the declarations matters.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// All logic sits in Run; the class declares no fields of its own.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Money_Flow_9_Thru_90: FormulaBase {
		public HK_Oracle_Bands_Chaikin_Money_Flow_9_Thru_90()
		{
		}

		/// <summary>
		/// Returns 42 series: Total and TotalA, then for each period from 90 bars down to 9 its two
		/// boundary lines and its two fills.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored before any price or volume series is used below.
			DataProvider = DP;

			FormulaData D = HIGH - LOW; /* Daily range */ D.Name = "D";
			// Worked example: high 12, low 10 and close 11.5 give (1.5-0.5)/2 = 0.5 of the bar's
			// volume. A close at the high gives +VOL and a close at the low gives -VOL. A zero
			// range yields 0, so no division by zero reaches the series.
			FormulaData AD = IF(D==0,0,((CLOSE-LOW)-(HIGH-CLOSE))/D*VOL); /* Money flow volume */ AD.Name = "AD";
			// Each period is a multiple of 9, and the same period is reused for MA(AD,...) in the
			// matching A line below. The pairs must stay matched or the ratio mixes two windows.
			FormulaData MV5 = MA(VOL,9); MV5.Name = "MV5"; /* Volume Moving Averages */
			FormulaData MV10 = MA(VOL,18);  MV10.Name = "MV10";
			FormulaData MV15 = MA(VOL,27);  MV15.Name = "MV15";
			FormulaData MV20 = MA(VOL,36);  MV20.Name = "MV20";
			FormulaData MV25 = MA(VOL,45);  MV25.Name = "MV25";
			FormulaData MV30 = MA(VOL,54);  MV30.Name = "MV30";
			FormulaData MV35 = MA(VOL,63);  MV35.Name = "MV35";
			FormulaData MV40 = MA(VOL,72);  MV40.Name = "MV40";
			FormulaData MV45 = MA(VOL,81);  MV45.Name = "MV45";
			FormulaData MV50 = MA(VOL,90);  MV50.Name = "MV50";
			// When average volume is zero, the inner IF gives 0, which passes the >= 0 test, so
			// such bars count as 1, not 0. A ratio of exactly zero also counts as 1.
			FormulaData A5 = IF(IF(MV5==0, 0, MA(AD,9)/MV5)>=0, 1, 0); A5.Name  = "A5"; /* True if AD line (9-day Moving Average/Volume(9-day Moving Average) is non-negative */
			FormulaData A10 = IF(IF(MV10==0, 0, MA(AD,18)/MV10)>=0, 1, 0); A10.Name = "A10";
			FormulaData A15 = IF(IF(MV15==0, 0, MA(AD,27)/MV15)>=0, 1, 0); A15.Name = "A15";
			FormulaData A20 = IF(IF(MV20==0, 0, MA(AD,36)/MV20)>=0, 1, 0); A20.Name = "A20";
			FormulaData A25 = IF(IF(MV25==0, 0, MA(AD,45)/MV25)>=0, 1, 0); A25.Name = "A25";
			FormulaData A30 = IF(IF(MV30==0, 0, MA(AD,54)/MV30)>=0, 1, 0); A30.Name = "A30";
			FormulaData A35 = IF(IF(MV35==0, 0, MA(AD,63)/MV35)>=0, 1, 0); A35.Name = "A35";
			FormulaData A40 = IF(IF(MV40==0, 0, MA(AD,72)/MV40)>=0, 1, 0); A40.Name = "A40";
			FormulaData A45 = IF(IF(MV45==0, 0, MA(AD,81)/MV45)>=0, 1, 0); A45.Name = "A45";
			FormulaData A50 = IF(IF(MV50==0, 0, MA(AD,90)/MV50)>=0, 1, 0); A50.Name = "A50";

			// Changing any of these three constants moves all eleven band levels together.
			FormulaData width = (FormulaData)11.0; width.Name = "width";
			FormulaData lowest = (FormulaData)0.0; lowest.Name = "lowest";
			FormulaData highest = (FormulaData)110.0; highest.Name = "highest";

			// With highest 110, lowest 0 and width 11, BandWidth is 10. band1 is therefore 100,
			// each later band is 10 lower, and band11 ends at 0.
			FormulaData BandWidth = (highest-lowest)/width; BandWidth.Name = "BandWidth";
			FormulaData band1 = highest-BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1-BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2-BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3-BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4-BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5-BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6-BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7-BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8-BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9-BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10-BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
			
			// Each flag is 0 or 1, so Total is ten times the count of non-negative periods and
			// spans 0 to 100, the range of band11 to band1. Seven flags at 1 give 70.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name = "Total";Total.SetAttrs("width3,ColorBlack");
			// Three-bar mean of Total; for example 60, 70 and 80 give 70.
			FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

			// The 90-bar flag owns the top strip, between band1 (100) and band2 (90), and each
			// later block moves one strip down. When the flag is 1, track1 is the upper edge; when
			// it is 0, track1 is the lower edge, and track2 takes the other one.
			FormulaData track1_AR50 = IF(A50==1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50==1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// The two fills test opposite values of the same flag, so on each bar exactly one of
			// the two brushes paints the strip. Swapping the tracks does not change the region, so
			// both fills cover the same area.
			FormulaData track1_AR50_a = FILLRGN(A50==1, track1_AR50, track2_AR50); track1_AR50_a.SetAttrs("extendLR,Brush#70008000");
			FormulaData track1_AR50_b = FILLRGN(A50==0, track1_AR50, track2_AR50); track1_AR50_b.SetAttrs("extendLR,Brush#70800000");

			// Repeats the 90-bar block for the 81-bar flag, one strip lower, between 90 and 80.
			FormulaData track1_AR45 = IF(A45==1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45==1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR45_a = FILLRGN(A45==1, track1_AR45, track2_AR45); track1_AR45_a.SetAttrs("extendLR,Brush#70008000");
			FormulaData track1_AR45_b = FILLRGN(A45==0, track1_AR45, track2_AR45); track1_AR45_b.SetAttrs("extendLR,Brush#70800000");

			FormulaData track1_AR40 = IF(A40==1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40==1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR40_a = FILLRGN(A40==1, track1_AR40, track2_AR40); track1_AR40_a.SetAttrs("extendLR,Brush#70008000");
			FormulaData track1_AR40_b = FILLRGN(A40==0, track1_AR40, track2_AR40); track1_AR40_b.SetAttrs("extendLR,Brush#70800000");

			FormulaData track1_AR35 = IF(A35==1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35==1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR35_a = FILLRGN(A35==1, track1_AR35, track2_AR35); track1_AR35_a.SetAttrs("extendLR,Brush#70008000");
			FormulaData track1_AR35_b = FILLRGN(A35==0, track1_AR35, track2_AR35); track1_AR35_b.SetAttrs("extendLR,Brush#70800000");

			FormulaData track1_AR30 = IF(A30==1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30==1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR30_a = FILLRGN(A30==1, track1_AR30, track2_AR30); track1_AR30_a.SetAttrs("extendLR,Brush#70008000");
			FormulaData track1_AR30_b = FILLRGN(A30==0, track1_AR30, track2_AR30); track1_AR30_b.SetAttrs("extendLR,Brush#70800000");

			FormulaData track1_AR25 = IF(A25==1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25==1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR25_a = FILLRGN(A25==1, track1_AR25, track2_AR25); track1_AR25_a.SetAttrs("extendLR,Brush#70008000");
			FormulaData track1_AR25_b = FILLRGN(A25==0, track1_AR25, track2_AR25); track1_AR25_b.SetAttrs("extendLR,Brush#70800000");

			// The 36-bar flag fills the strip from 30 to 20.
			FormulaData track1_AR20 = IF(A20==1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20==1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR20_a = FILLRGN(A20==1, track1_AR20, track2_AR20); track1_AR20_a.SetAttrs("extendLR,Brush#70008000");
			FormulaData track1_AR20_b = FILLRGN(A20==0, track1_AR20, track2_AR20); track1_AR20_b.SetAttrs("extendLR,Brush#70800000");

			FormulaData track1_AR15 = IF(A15==1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15==1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR15_a = FILLRGN(A15==1, track1_AR15, track2_AR15); track1_AR15_a.SetAttrs("extendLR,Brush#70008000");
			FormulaData track1_AR15_b = FILLRGN(A15==0, track1_AR15, track2_AR15); track1_AR15_b.SetAttrs("extendLR,Brush#70800000");

			FormulaData track1_AR10 = IF(A10==1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10==1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR10_a = FILLRGN(A10==1, track1_AR10, track2_AR10); track1_AR10_a.SetAttrs("extendLR,Brush#70008000");
			FormulaData track1_AR10_b = FILLRGN(A10==0, track1_AR10, track2_AR10); track1_AR10_b.SetAttrs("extendLR,Brush#70800000");

			// Bottom strip, from 10 to 0, for the 9-bar flag. It uses band11, the last band
			// defined, so adding a period here would need a new band and a wider range.
			FormulaData track1_AR5 = IF(A5==1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5==1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track1_AR5_a = FILLRGN(A5==1, track1_AR5, track2_AR5); track1_AR5_a.SetAttrs("extendLR,Brush#70008000");
			FormulaData track1_AR5_b = FILLRGN(A5==0, track1_AR5, track2_AR5); track1_AR5_b.SetAttrs("extendLR,Brush#70800000");


			// Text is turned off only for the twenty boundary lines; Total, TotalA and the fill
			// series keep the attributes set above.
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

			// This order fixes the output list: the score lines come first, then groups of four
			// from the 90-bar strip down to the 9-bar strip. Intermediate series such as D, AD,
			// the MV averages and the A flags are computed but not returned.
			return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, track1_AR50_a, track1_AR50_b, track1_AR45, track2_AR45, track1_AR45_a, track1_AR45_b, track1_AR40, track2_AR40, track1_AR40_a, track1_AR40_b, track1_AR35, track2_AR35, track1_AR35_a, track1_AR35_b, track1_AR30, track2_AR30, track1_AR30_a, track1_AR30_b, track1_AR25, track2_AR25, track1_AR25_a, track1_AR25_b, track1_AR20, track2_AR20, track1_AR20_a, track1_AR20_b, track1_AR15, track2_AR15, track1_AR15_a, track1_AR15_b, track1_AR10, track2_AR10, track1_AR10_a, track1_AR10_b, track1_AR5, track2_AR5, track1_AR5_a, track1_AR5_b }, "");
		}
		/// <summary>
		/// Name the host shows for this formula, shorter than the class name; the description below
		/// is empty.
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
