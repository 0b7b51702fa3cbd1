/*
 * Computes a momentum-breadth score from closing prices and draws it over a stacked band chart.
 * Ten lookbacks, from 6 to 60 bars in steps of 6, each give a 0/1 flag that says whether the close
 * is at or above the close that many bars back. The flags are summed and scaled to a 0–100 score,
 * which is plotted with a 3-bar average. Each flag also paints its own horizontal strip in a stack
 * of eleven evenly spaced levels, with one brush when the flag is 1 and another when it is 0. Run
 * assigns DataProvider first, and every series after that is derived from CLOSE.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Momentum_6_Thru_60 : FormulaBase
	{
		public HK_Oracle_Bands_Momentum_6_Thru_60()
		{
		}

		/// <summary>
		/// All series are rebuilt on each call from the provider passed in; the method keeps no
		/// state between calls apart from the DataProvider assignment.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			this.DataProvider = DP;
			// The number in each momentum name is not its lookback: MTM5 compares against the
			// close 6 bars back, and MTM50 compares against the close 60 bars back, with every
			// step 6 bars longer than the last.
			FormulaData MTM5 = base.CLOSE - REF(base.CLOSE, 6);
			MTM5.Name = "MTM5";
			FormulaData MTM10 = base.CLOSE - REF(base.CLOSE, 12);
			MTM10.Name = "MTM10";
			FormulaData MTM15 = base.CLOSE - REF(base.CLOSE, 18);
			MTM15.Name = "MTM15";
			FormulaData MTM20 = base.CLOSE - REF(base.CLOSE, 24);
			MTM20.Name = "MTM20";
			FormulaData MTM25 = base.CLOSE - REF(base.CLOSE, 30);
			MTM25.Name = "MTM25";
			FormulaData MTM30 = base.CLOSE - REF(base.CLOSE, 36);
			MTM30.Name = "MTM30";
			FormulaData MTM35 = base.CLOSE - REF(base.CLOSE, 42);
			MTM35.Name = "MTM35";
			FormulaData MTM40 = base.CLOSE - REF(base.CLOSE, 48);
			MTM40.Name = "MTM40";
			FormulaData MTM45 = base.CLOSE - REF(base.CLOSE, 54);
			MTM45.Name = "MTM45";
			FormulaData MTM50 = base.CLOSE - REF(base.CLOSE, 60);
			MTM50.Name = "MTM50";
			// The test uses >= 0, so a close equal to the earlier close counts as up and sets the
			// flag to 1.
			FormulaData A5 = IF(MTM5 >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(MTM10 >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(MTM15 >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(MTM20 >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(MTM25 >= 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(MTM30 >= 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(MTM35 >= 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(MTM40 >= 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(MTM45 >= 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(MTM50 >= 0, 1, 0);
			A50.Name = "A50";
			// With ten flags times 10, Total runs from 0 to 100 in steps of 10; for example, 7
			// flags at 1 gives 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// TotalA is a 3-bar moving average of Total; Total values of 70, 80 and 90 give 80.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Eleven divisions of the 0–110 range give BandWidth = 110 / 11 = 10, so the levels
			// line up with Total's multiples of 10.
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			// Each level is 10 below the one before it: band1 = 100, band2 = 90, and so on down to
			// band11 = 0.
			FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
			// Each flag owns the strip between two adjacent levels, and its two tracks swap ends
			// with the flag. When A50 is 1, track1 is band1 (100) and track2 is band2 (90); when
			// A50 is 0 they are reversed. The longest lookback takes the top strip, 90–100.
			FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// The fill pair splits each bar by the flag: the first FILLRGN draws between the
			// tracks only where A50 is 1, and the second draws only where A50 is 0 with a
			// different brush. Each bar's strip therefore shows one of the two brushes.
			FormulaData FILLRGN100 = base.FILLRGN(A50 == 1, track1_AR50, track2_AR50); FILLRGN100.SetAttrs("Brush#70008000");
			FormulaData FILLRGN10100 = base.FILLRGN(A50 == 0, track1_AR50, track2_AR50); FILLRGN10100.SetAttrs("Brush#70800000");
			// Same pattern one strip lower: A45 (54-bar lookback) owns 80–90.
			FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN95 = base.FILLRGN(A45 == 1, track1_AR45, track2_AR45); FILLRGN95.SetAttrs("Brush#70008000");
			FormulaData FILLRGN954 = base.FILLRGN(A45 == 0, track1_AR45, track2_AR45); FILLRGN954.SetAttrs("Brush#70800000");
			// A40 (48-bar lookback) owns the strip 70–80.
			FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN90 = base.FILLRGN(A40 == 1, track1_AR40, track2_AR40); FILLRGN90.SetAttrs("Brush#70008000");
			FormulaData FILLRGN9090 = base.FILLRGN(A40 == 0, track1_AR40, track2_AR40); FILLRGN9090.SetAttrs("Brush#70800000");
			// A35 (42-bar lookback) owns the strip 60–70.
			FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN85 = base.FILLRGN(A35 == 1, track1_AR35, track2_AR35); FILLRGN85.SetAttrs("Brush#70008000");
			FormulaData FILLRGN859 = base.FILLRGN(A35 == 0, track1_AR35, track2_AR35); FILLRGN859.SetAttrs("Brush#70800000");
			// A30 (36-bar lookback) owns the strip 50–60.
			FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN80 = base.FILLRGN(A30 == 1, track1_AR30, track2_AR30); FILLRGN80.SetAttrs("Brush#70008000");
			FormulaData FILLRGN809 = base.FILLRGN(A30 == 0, track1_AR30, track2_AR30); FILLRGN809.SetAttrs("Brush#70800000");
			// A25 (30-bar lookback) owns the strip 40–50.
			FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN75 = base.FILLRGN(A25 == 1, track1_AR25, track2_AR25); FILLRGN75.SetAttrs("Brush#70008000");
			FormulaData FILLRGN759 = base.FILLRGN(A25 == 0, track1_AR25, track2_AR25); FILLRGN759.SetAttrs("Brush#70800000");
			// A20 (24-bar lookback) owns the strip 30–40.
			FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN70 = base.FILLRGN(A20 == 1, track1_AR20, track2_AR20); FILLRGN70.SetAttrs("Brush#70008000");
			FormulaData FILLRGN709 = base.FILLRGN(A20 == 0, track1_AR20, track2_AR20); FILLRGN709.SetAttrs("Brush#70800000");
			// A15 (18-bar lookback) owns the strip 20–30.
			FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN65 = base.FILLRGN(A15 == 1, track1_AR15, track2_AR15); FILLRGN65.SetAttrs("Brush#70008000");
			FormulaData FILLRGN659 = base.FILLRGN(A15 == 0, track1_AR15, track2_AR15); FILLRGN659.SetAttrs("Brush#70800000");
			// A10 (12-bar lookback) owns the strip 10–20.
			FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN60 = base.FILLRGN(A10 == 1, track1_AR10, track2_AR10); FILLRGN60.SetAttrs("Brush#70008000");
			FormulaData FILLRGN6090 = base.FILLRGN(A10 == 0, track1_AR10, track2_AR10); FILLRGN6090.SetAttrs("Brush#70800000");
			// A5, the shortest lookback of 6 bars, owns the bottom strip, 0–10.
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN55 = base.FILLRGN(A5 == 1, track1_AR5, track2_AR5); FILLRGN55.SetAttrs("Brush#70008000");
			FormulaData FILLRGN5050 = base.FILLRGN(A5 == 0, track1_AR5, track2_AR5); FILLRGN5050.SetAttrs("Brush#70800000");
			// Text display is turned off for all twenty track series; Total, TotalA and the fill
			// series are not passed to SETTEXTVISIBLE here.
			base.SETTEXTVISIBLE(track1_AR5, false);
			base.SETTEXTVISIBLE(track2_AR5, false);
			base.SETTEXTVISIBLE(track1_AR10, false);
			base.SETTEXTVISIBLE(track2_AR10, false);
			base.SETTEXTVISIBLE(track1_AR15, false);
			base.SETTEXTVISIBLE(track2_AR15, false);
			base.SETTEXTVISIBLE(track1_AR20, false);
			base.SETTEXTVISIBLE(track2_AR20, false);
			base.SETTEXTVISIBLE(track1_AR25, false);
			base.SETTEXTVISIBLE(track2_AR25, false);
			base.SETTEXTVISIBLE(track1_AR30, false);
			base.SETTEXTVISIBLE(track2_AR30, false);
			base.SETTEXTVISIBLE(track1_AR35, false);
			base.SETTEXTVISIBLE(track2_AR35, false);
			base.SETTEXTVISIBLE(track1_AR40, false);
			base.SETTEXTVISIBLE(track2_AR40, false);
			base.SETTEXTVISIBLE(track1_AR45, false);
			base.SETTEXTVISIBLE(track2_AR45, false);
			base.SETTEXTVISIBLE(track1_AR50, false);
			base.SETTEXTVISIBLE(track2_AR50, false);

			// The package holds 42 series: Total and TotalA first, then four per lookback, from
			// the 60-bar strip down to the 6-bar strip, each as track1, track2, the flag-is-1 fill
			// and the flag-is-0 fill. The momentum series, flags and band levels are used only as
			// inputs and are not returned.
			return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, FILLRGN100, FILLRGN10100, track1_AR45, track2_AR45, FILLRGN95, FILLRGN954
				                                            , track1_AR40, track2_AR40, FILLRGN90, FILLRGN9090, track1_AR35, track2_AR35, FILLRGN85, FILLRGN859, track1_AR30, track2_AR30
				                                            , FILLRGN80, FILLRGN809, track1_AR25, track2_AR25, FILLRGN75, FILLRGN759, track1_AR20, track2_AR20, FILLRGN70, FILLRGN709
				                                            , track1_AR15, track2_AR15, FILLRGN65, FILLRGN659, track1_AR10, track2_AR10, FILLRGN60, FILLRGN6090, track1_AR5, track2_AR5
				                                            , FILLRGN55, FILLRGN5050 }, "");
		}

		/// <summary>
		/// Display name reported for this formula.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}

		/// <summary>
		/// The description is an empty string.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
