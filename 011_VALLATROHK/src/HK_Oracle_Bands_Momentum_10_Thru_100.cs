/*
 * Builds a momentum breadth score from closing prices and draws it over a stack of ten coloured
 * stripes. Ten momentum series each compare the close with the close 10, 20, … 100 bars back, and
 * each is reduced to a 0/1 flag by its sign. The sum of the flags times 10 gives Total, and a
 * 3-bar average of Total gives TotalA. Each flag also picks the brush for one stripe between two
 * adjacent band levels, with the 100-bar flag at the top and the 10-bar flag at the bottom. Every
 * series is derived inside Run after DataProvider is assigned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Momentum_10_Thru_100 : FormulaBase
	{
		public HK_Oracle_Bands_Momentum_10_Thru_100()
		{
			
		}
		
		/// <summary>
		/// Builds every output series in one pass and returns them as a single package. The band
		/// levels are used only to place the stripe edges and are not returned themselves.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first because every expression below starts from CLOSE.
			DataProvider = DP;
			// The number in each MTM name is half its bar offset. For example, MTM5 looks 10 bars
			// back and MTM50 looks 100 bars back, so keep the pairs in step when changing offsets.
			var MTM5 = CLOSE - REF(CLOSE, 10); MTM5.Name = "MTM5";
			var MTM10 = CLOSE - REF(CLOSE, 20); MTM10.Name = "MTM10";
			var MTM15 = CLOSE - REF(CLOSE, 30); MTM15.Name = "MTM15";
			var MTM20 = CLOSE - REF(CLOSE, 40); MTM20.Name = "MTM20";
			var MTM25 = CLOSE - REF(CLOSE, 50); MTM25.Name = "MTM25";
			var MTM30 = CLOSE - REF(CLOSE, 60); MTM30.Name = "MTM30";
			var MTM35 = CLOSE - REF(CLOSE, 70); MTM35.Name = "MTM35";
			var MTM40 = CLOSE - REF(CLOSE, 80); MTM40.Name = "MTM40";
			var MTM45 = CLOSE - REF(CLOSE, 90); MTM45.Name = "MTM45";
			var MTM50 = CLOSE - REF(CLOSE, 100); MTM50.Name = "MTM50";
			// The test is >= 0, so a close equal to the earlier close counts as 1. The A flags
			// feed both Total and the stripe colours.
			var A5 = IF(MTM5 >= 0, 1, 0); A5.Name = "A5";
			var A10 = IF(MTM10 >= 0, 1, 0); A10.Name = "A10";
			var A15 = IF(MTM15 >= 0, 1, 0); A15.Name = "A15";
			var A20 = IF(MTM20 >= 0, 1, 0); A20.Name = "A20";
			var A25 = IF(MTM25 >= 0, 1, 0); A25.Name = "A25";
			var A30 = IF(MTM30 >= 0, 1, 0); A30.Name = "A30";
			var A35 = IF(MTM35 >= 0, 1, 0); A35.Name = "A35";
			var A40 = IF(MTM40 >= 0, 1, 0); A40.Name = "A40";
			var A45 = IF(MTM45 >= 0, 1, 0); A45.Name = "A45";
			var A50 = IF(MTM50 >= 0, 1, 0); A50.Name = "A50";
			// Total takes only the values 0, 10, … 100. For example, 7 of the 10 flags set gives
			// (7) * 10 = 70.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// 3-bar average of Total. For example, Total values of 60, 70 and 80 give 70.
			var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";
			// With the values above, (110 - 0) / 11 = 10. Changing width, lowest or highest moves
			// all eleven bands together.
			var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			// Each band sits one BandWidth below the previous one, so band1 = 100, band2 = 90, …
			// band11 = 0. The bands cover the same 0–100 range as Total.
			var band1 = (highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			var band2 = (band1 - BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			var band3 = (band2 - BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			var band4 = (band3 - BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			var band5 = (band4 - BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			var band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			var band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			var band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			var band9 = (band8 - BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			var band10 = (band9 - BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			var band11 = (band10 - BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
			// Each stripe is a pair of tracks on two adjacent bands whose order swaps with the
			// flag. When A50 is 1, track1 is the upper band (100) and track2 the lower (90); when
			// A50 is 0 they trade places. The stripe between band1 and band2 belongs to A50, the
			// longest lookback.
			var track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			var track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// The two fills use complementary conditions on a flag that is always 0 or 1. On every
			// bar exactly one of the two brushes paints the region between the tracks.
			var FillAAR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); FillAAR50.SetAttrs("Brush#70008000");
			var FillBAR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); FillBAR50.SetAttrs("Brush#70800000");
			var track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			var track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			var FillAAR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); FillAAR45.SetAttrs("Brush#70008000");
			var FillBAR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); FillBAR45.SetAttrs("Brush#70800000");
			var track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			var track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			var FillAAR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); FillAAR40.SetAttrs("Brush#70008000");
			var FillBAR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); FillBAR40.SetAttrs("Brush#70800000");
			var track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			var track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			var FillAAR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); FillAAR35.SetAttrs("Brush#70008000");
			var FillBAR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); FillBAR35.SetAttrs("Brush#70800000");
			var track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			var track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			var FillAAR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); FillAAR30.SetAttrs("Brush#70008000");
			var FillBAR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); FillBAR30.SetAttrs("Brush#70800000");
			var track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			var track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			var FillAAR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); FillAAR25.SetAttrs("Brush#70008000");
			var FillBAR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); FillBAR25.SetAttrs("Brush#70800000");
			var track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			var FillAAR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); FillAAR20.SetAttrs("Brush#70008000");
			var FillBAR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); FillBAR20.SetAttrs("Brush#70800000");
			var track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			var FillAAR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); FillAAR15.SetAttrs("Brush#70008000");
			var FillBAR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); FillBAR15.SetAttrs("Brush#70800000");
			var track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			var FillAAR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); FillAAR10.SetAttrs("Brush#70008000");
			var FillBAR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); FillBAR10.SetAttrs("Brush#70800000");
			// The bottom stripe, band10 to band11 (10 to 0), belongs to A5, the 10-bar flag.
			var track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			var FillAAR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); FillAAR5.SetAttrs("Brush#70008000");
			var FillBAR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); FillBAR5.SetAttrs("Brush#70800000");
			// Text display is switched off for all twenty track series, while Total and TotalA
			// keep their default setting.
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
			
			// Output order is Total and TotalA, then each stripe from top (A50) to bottom (A5) as
			// track1, track2, the fill for flag 1 and the fill for flag 0. The band and MTM series
			// are intermediate and not included.
			return new FormulaPackage(new FormulaData[]{Total,TotalA,track1_AR50,track2_AR50,FillAAR50,FillBAR50,track1_AR45,track2_AR45,FillAAR45,FillBAR45,track1_AR40,track2_AR40,FillAAR40,FillBAR40,track1_AR35,track2_AR35,FillAAR35,FillBAR35,track1_AR30,track2_AR30,FillAAR30,FillBAR30,track1_AR25,track2_AR25,FillAAR25,FillBAR25,track1_AR20,track2_AR20,FillAAR20,FillBAR20,track1_AR15,track2_AR15,FillAAR15,FillBAR15,track1_AR10,track2_AR10,FillAAR10,FillBAR10,track1_AR5,track2_AR5,FillAAR5,FillBAR5}, "");
		}
		
		public override string LongName
		{
			// Short name reported for this formula.
			get { return "Bands"; }
		}
		
		public override string Description
		{
			// No description text is supplied.
			get { return "";}
		}
	}
}
