/*
 * Scores price momentum on a 0–100 scale and draws it as a stacked heat strip. Ten percent
 * rate-of-change series compare the close with the close 6, 12, … 60 bars back. Each becomes a 0/1
 * flag, which feeds two outputs. Total is ten times the count of set flags, plotted with a
 * three-bar average. Each flag also picks the fill under one horizontal strip between fixed band
 * levels, so the chart shows eleven levels from 100 down to 0 with one strip per lookback.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_ROC_v1_6_Thru_60 : FormulaBase
	{
		public HK_Oracle_Bands_ROC_v1_6_Thru_60()
		{
		}

		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }
		/// <summary>
		/// Builds every series in one pass and returns only the totals, the track lines and the
		/// fills; the ROC series, flags and band levels are inputs to those and are not plotted
		/// themselves.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored on the base before any price series below is built.
			DataProvider = DP;
			
			// Percent change of the close against the close 6 bars earlier. For example, a close
			// of 105 against 100 six bars back gives (105 − 100) / 100 × 100 = 5. The suffix in
			// each series name does not match its lookback: ROC5 looks back 6 bars, and ROC50
			// looks back 60.
			FormulaData roc5 = (CLOSE - REF(CLOSE, 6)) / REF(CLOSE, 6) * 100; roc5.Name = "ROC5";
			FormulaData roc10 = (CLOSE - REF(CLOSE, 12)) / REF(CLOSE, 12) * 100; roc10.Name = "ROC10";
			FormulaData roc15 = (CLOSE - REF(CLOSE, 18)) / REF(CLOSE, 18) * 100; roc15.Name = "ROC15";
			FormulaData roc20 = (CLOSE - REF(CLOSE, 24)) / REF(CLOSE, 24) * 100; roc20.Name = "ROC20";
			FormulaData roc25 = (CLOSE - REF(CLOSE, 30)) / REF(CLOSE, 30) * 100; roc25.Name = "ROC25";
			FormulaData roc30 = (CLOSE - REF(CLOSE, 36)) / REF(CLOSE, 36) * 100; roc30.Name = "ROC30";
			FormulaData roc35 = (CLOSE - REF(CLOSE, 42)) / REF(CLOSE, 42) * 100; roc35.Name = "ROC35";
			FormulaData roc40 = (CLOSE - REF(CLOSE, 48)) / REF(CLOSE, 48) * 100; roc40.Name = "ROC40";
			FormulaData roc45 = (CLOSE - REF(CLOSE, 54)) / REF(CLOSE, 54) * 100; roc45.Name = "ROC45";
			FormulaData roc50 = (CLOSE - REF(CLOSE, 60)) / REF(CLOSE, 60) * 100; roc50.Name = "ROC50";
			
			
			
			// The range 0..110 cut into 11 equal steps sets the spacing of the band levels.
			FormulaData width = (FormulaData)11; width.Name = "width";
			FormulaData lowest = (FormulaData)0; lowest.Name = "lowest";
			FormulaData highest = (FormulaData)110; highest.Name = "highest";
			// (110 − 0) / 11 = 10, so consecutive band levels are 10 apart.
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			
			// The bands step down from highest by one BandWidth each: band1 = 100, band2 = 90, and
			// so on.
			FormulaData band1 = (highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = (band1 - BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = (band2 - BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = (band3 - BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = (band4 - BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = (band8 - BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = (band9 - BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			// After eleven steps down from 110 this is 0, which equals lowest. The strips
			// therefore cover 100 down to 0 with no gap.
			FormulaData band11 = (band10 - BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
			
			// The flag is 1 when the change is zero or positive and 0 when it is negative, so an
			// unchanged close counts as a rise.
			FormulaData A5 = IF(roc5 >= 0, 1, 0); A5.Name = "A5";
			FormulaData A10 = IF(roc10 >= 0, 1, 0); A10.Name = "A10";
			FormulaData A15 = IF(roc15 >= 0, 1, 0); A15.Name = "A15";
			FormulaData A20 = IF(roc20 >= 0, 1, 0); A20.Name = "A20";
			FormulaData A25 = IF(roc25 >= 0, 1, 0); A25.Name = "A25";
			FormulaData A30 = IF(roc30 >= 0, 1, 0); A30.Name = "A30";
			FormulaData A35 = IF(roc35 >= 0, 1, 0); A35.Name = "A35";
			FormulaData A40 = IF(roc40 >= 0, 1, 0); A40.Name = "A40";
			FormulaData A45 = IF(roc45 >= 0, 1, 0); A45.Name = "A45";
			FormulaData A50 = IF(roc50 >= 0, 1, 0); A50.Name = "A50";
			// The sum of flags times 10 always lands on a multiple of 10 between 0 and 100. For
			// example, seven rising lookbacks give 70.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// A three-bar simple average of Total. For example, totals of 60, 70 and 80 average to
			// 70.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			
			// The 60-bar flag owns the top strip between band1 (100) and band2 (90). When the flag
			// is 1, track1 is the upper edge and track2 the lower; when it is 0, the two are
			// swapped. Either way, the pair spans the same 90–100 strip.
			FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// The two FILLRGN calls use opposite conditions on the same flag with the same edges.
			// So on any bar exactly one brush fills the strip, the Green_ one when the flag is 1
			// and the Red_ one when it is 0.
			FormulaData Green_R50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);  Green_R50.SetAttrs("Brush#70008000");
			FormulaData Red_R50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);  Red_R50.SetAttrs("Brush#70800000");
			
			// Each shorter lookback takes the next strip down, one BandWidth lower. Here the
			// 54-bar flag fills 90–80.
			FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData Green_R45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);  Green_R45.SetAttrs("Brush#70008000");
			FormulaData Red_R45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);  Red_R45.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData Green_R40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);  Green_R40.SetAttrs("Brush#70008000");
			FormulaData Red_R40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);  Red_R40.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData Green_R35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);  Green_R35.SetAttrs("Brush#70008000");
			FormulaData Red_R35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);  Red_R35.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData Green_R30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);  Green_R30.SetAttrs("Brush#70008000");
			FormulaData Red_R30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);  Red_R30.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData Green_R25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);  Green_R25.SetAttrs("Brush#70008000");
			FormulaData Red_R25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);  Red_R25.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData Green_R20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);  Green_R20.SetAttrs("Brush#70008000");
			FormulaData Red_R20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);  Red_R20.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData Green_R15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);  Green_R15.SetAttrs("Brush#70008000");
			FormulaData Red_R15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);  Red_R15.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData Green_R10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);  Green_R10.SetAttrs("Brush#70008000");
			FormulaData Red_R10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);  Red_R10.SetAttrs("Brush#70800000");
			
			// The 6-bar flag fills the bottom strip, from band10 (10) to band11 (0). Strip order
			// runs from longest lookback at the top to shortest at the bottom, so the height of a
			// strip on the chart identifies its lookback.
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData Green_R5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);  Green_R5.SetAttrs("Brush#70008000");
			FormulaData Red_R5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);  Red_R5.SetAttrs("Brush#70800000");
			
			// Text display is switched off for all twenty track lines, while their fills stay
			// drawn.
			SETTEXTVISIBLE(track1_AR5, false);
			SETTEXTVISIBLE(track2_AR5, false);
			SETTEXTVISIBLE(track1_AR10, false);
			SETTEXTVISIBLE(track2_AR10, false);
			SETTEXTVISIBLE(track1_AR15, false);
			SETTEXTVISIBLE(track2_AR15, false);
			SETTEXTVISIBLE(track1_AR20, false);
			SETTEXTVISIBLE(track2_AR20, false);
			SETTEXTVISIBLE(track1_AR25, false);
			SETTEXTVISIBLE(track2_AR25, false);
			SETTEXTVISIBLE(track1_AR30, false);
			SETTEXTVISIBLE(track2_AR30, false);
			SETTEXTVISIBLE(track1_AR35, false);
			SETTEXTVISIBLE(track2_AR35, false);
			SETTEXTVISIBLE(track1_AR40, false);
			SETTEXTVISIBLE(track2_AR40, false);
			SETTEXTVISIBLE(track1_AR45, false);
			SETTEXTVISIBLE(track2_AR45, false);
			SETTEXTVISIBLE(track1_AR50, false);
			SETTEXTVISIBLE(track2_AR50, false);
			
			// The package holds 42 series in draw order. Total and TotalA come first, then four
			// series per lookback (two tracks and two fills), running from the 60-bar strip down
			// to the 6-bar strip.
			return new FormulaPackage(
				new FormulaData[] { 
					Total, TotalA, track1_AR50, track2_AR50, Green_R50, Red_R50, 
					track1_AR45, track2_AR45, Green_R45, Red_R45, 
					track1_AR40, track2_AR40, Green_R40, Red_R40, 
					track1_AR35, track2_AR35, Green_R35, Red_R35, 
					track1_AR30, track2_AR30, Green_R30, Red_R30, 
					track1_AR25, track2_AR25, Green_R25, Red_R25, 
					track1_AR20, track2_AR20, Green_R20, Red_R20, 
					track1_AR15, track2_AR15, Green_R15, Red_R15, 
					track1_AR10, track2_AR10, Green_R10, Red_R10, 
					track1_AR5, track2_AR5, Green_R5, Red_R5 
				}, ""
			);
		}
	}
}
