/*
 * Builds a chart indicator that tests, on each bar, whether the close is more than two 10-bar ATRs
 * above the lowest low of the last N bars, for ten lookbacks N from 10 to 100 in steps of 10. Each
 * test is drawn as a horizontal strip 10 units tall on a fixed scale, with the 100-bar test at the
 * top and the 10-bar test at the bottom. Each strip is filled with one of two brushes depending on
 * whether its test holds on that bar. A Total line plots ten times the number of passing tests on
 * the same 0–100 scale, next to its 3-bar average. All series are built inside Run from the
 * provider passed in and returned together in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Close_Breakout_10 : FormulaBase
	{
		/// <summary>
		/// Builds the whole indicator from DP on each call and keeps no state in fields between
		/// calls.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is set before any price series is read, so C, L, H and ATR below take
			// their bars from this call's provider.
			base.DataProvider = DP;
			// Yields 1 on bars that pass and 0 otherwise; the code later compares it with 1.0 and
			// 0.0 and sums it. Example: a 10-bar lowest low of 50 and an ATR of 1.5 give a
			// threshold of 53, so a close of 54 gives 1 and a close of 53 gives 0.
			FormulaData A5 = (C > LLV(L, 10.0) + 2.0 * ATR(10.0));
			A5.Name = "A5";
			FormulaData B5 = (C < HHV(H, 10.0) - 2.0 * ATR(10.0));
			B5.Name = "B5";
			FormulaData AB5 = IF((BARSSINCE(A5) < BARSSINCE(B5)), 1.0, 0.0);
			AB5.Name = "AB5";
			AB5.SetAttrs("Colorstick");
			// From here each block repeats the test with the LLV lookback growing by 10 bars (20,
			// 30 … 100) while the ATR stays at 10 bars. The Name strings count by fives (A10 for
			// the 20-bar test), so go by the variable and its LLV length, not the label.
			FormulaData A6 = (C > LLV(L, 20.0) + 2.0 * ATR(10.0));
			A6.Name = "A10";
			FormulaData B6 = (C < HHV(H, 20.0) - 2.0 * ATR(10.0));
			B6.Name = "B10";
			FormulaData AB6 = IF((BARSSINCE(A6) < BARSSINCE(B6)), 1.0, 0.0);
			AB6.Name = "AB10";
			AB6.SetAttrs("Colorstick");
			FormulaData A7 = (C > LLV(L, 30.0) + 2.0 * ATR(10.0));
			A7.Name = "A15";
			FormulaData B7 = (C < HHV(H, 30.0) - 2.0 * ATR(10.0));
			B7.Name = "B15";
			FormulaData AB7 = IF((BARSSINCE(A7) < BARSSINCE(B7)), 1.0, 0.0);
			AB7.Name = "AB15";
			AB7.SetAttrs("Colorstick");
			FormulaData A8 = (C > LLV(L, 40.0) + 2.0 * ATR(10.0));
			A8.Name = "A20";
			FormulaData B8 = (C < HHV(H, 40.0) - 2.0 * ATR(10.0));
			B8.Name = "B20";
			FormulaData AB8 = IF((BARSSINCE(A8) < BARSSINCE(B8)), 1.0, 0.0);
			AB8.Name = "AB20";
			AB8.SetAttrs("Colorstick");
			FormulaData A9 = (C > LLV(L, 50.0) + 2.0 * ATR(10.0));
			A9.Name = "A25";
			FormulaData B9 = (C < HHV(H, 50.0) - 2.0 * ATR(10.0));
			B9.Name = "B25";
			FormulaData AB9 = IF((BARSSINCE(A9) < BARSSINCE(B9)), 1.0, 0.0);
			AB9.Name = "AB25";
			AB9.SetAttrs("Colorstick");
			FormulaData A10 = (C > LLV(L, 60.0) + 2.0 * ATR(10.0));
			A10.Name = "A30";
			FormulaData B10 = (C < HHV(H, 60.0) - 2.0 * ATR(10.0));
			B10.Name = "B30";
			FormulaData AB10 = IF((BARSSINCE(A10) < BARSSINCE(B10)), 1.0, 0.0);
			AB10.Name = "AB30";
			AB10.SetAttrs("Colorstick");
			FormulaData A11 = (C > LLV(L, 70.0) + 2.0 * ATR(10.0));
			A11.Name = "A35";
			FormulaData B11 = (C < HHV(H, 70.0) - 2.0 * ATR(10.0));
			B11.Name = "B35";
			FormulaData AB11 = IF((BARSSINCE(A11) < BARSSINCE(B11)), 1.0, 0.0);
			AB11.Name = "AB35";
			AB11.SetAttrs("Colorstick");
			FormulaData A12 = (C > LLV(L, 80.0) + 2.0 * ATR(10.0));
			A12.Name = "A40";
			FormulaData B12 = (C < HHV(H, 80.0) - 2.0 * ATR(10.0));
			B12.Name = "B40";
			FormulaData AB12 = IF((BARSSINCE(A12) < BARSSINCE(B12)), 1.0, 0.0);
			AB12.Name = "AB40";
			AB12.SetAttrs("Colorstick");
			FormulaData A13 = (C > LLV(L, 90.0) + 2.0 * ATR(10.0));
			A13.Name = "A45";
			FormulaData B13 = (C < HHV(H, 90.0) - 2.0 * ATR(10.0));
			B13.Name = "B45";
			FormulaData AB13 = IF((BARSSINCE(A13) < BARSSINCE(B13)), 1.0, 0.0);
			AB13.Name = "AB45";
			AB13.SetAttrs("Colorstick");
			FormulaData A14 = (C > LLV(L, 100.0) + 2.0 * ATR(10.0));
			A14.Name = "A50";
			FormulaData B14 = (C < HHV(H, 100.0) - 2.0 * ATR(10.0));
			B14.Name = "B50";
			FormulaData AB14 = IF((BARSSINCE(A14) < BARSSINCE(B14)), 1.0, 0.0);
			AB14.Name = "AB50";
			AB14.SetAttrs("Colorstick");
			// Width, lowest and highest are constants on every bar, and they fix the strip
			// geometry used below.
			FormulaData width = 11.0;
			width.Name = "width";
			FormulaData lowest = 0.0;
			lowest.Name = "lowest";
			FormulaData highest = 110.0;
			highest.Name = "highest";
			// (110 - 0) / 11 gives a strip height of 10.
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			// band1 is 100, and each later band subtracts another 10, so band11 ends at 0. These
			// eleven levels bound the ten strips used by the track pairs.
			FormulaData band1 = (highest - BandWidth);
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = (band1 - BandWidth);
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = (band2 - BandWidth);
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = (band3 - BandWidth);
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = (band4 - BandWidth);
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = (band5 - BandWidth);
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = (band6 - BandWidth);
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = (band7 - BandWidth);
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = (band8 - BandWidth);
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = (band9 - BandWidth);
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = (band10 - BandWidth);
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// Sums the ten 0/1 tests and scales by ten, so Total runs from 0 to 100 and uses the
			// same axis as the strips. For example, seven passing lookbacks plot at 70.
			FormulaData Total = (A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14) * 10.0;
			Total.Name = "Total";
			Total.SetAttrs("width3,ColorBlack");
			// A simple 3-bar moving average of Total, which smooths single-bar jumps of 10 points.
			FormulaData TotalA = MA(Total, 3.0);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// The 100-bar test owns the top strip between band1 (100) and band2 (90). When the
			// test holds, track1 is the upper edge and track2 the lower; otherwise they swap.
			// Either way the pair spans the same two levels, so the filled area stays in place.
			FormulaData track1_AR50 = IF((A14 == 1.0), band1, band2);
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF((A14 == 1.0), band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			// The two FILLRGN calls use complementary conditions on the same track pair. On any
			// bar where A14 is 0 or 1, exactly one of them fills the strip, each with its own
			// brush.
			FormulaData FILLRGN01 = FILLRGN((A14 == 1.0), track1_AR50, track2_AR50);
			FILLRGN01.SetAttrs("extendLR,Brush#70008000");
			FormulaData FILLRGN02 = FILLRGN((A14 == 0.0), track1_AR50, track2_AR50);
			FILLRGN02.SetAttrs("extendLR,Brush#70800000");
			// Each following block shifts down one strip and one lookback. Here the 90-bar test
			// sits between band2 and band3, and the 80-bar test sits one strip lower.
			FormulaData track1_AR45 = IF((A13 == 1.0), band2, band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF((A13 == 1.0), band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN03 = FILLRGN((A13 == 1.0), track1_AR45, track2_AR45);
			FILLRGN03.SetAttrs("extendLR,Brush#70008000");
			FormulaData FILLRGN04 = FILLRGN((A13 == 0.0), track1_AR45, track2_AR45);
			FILLRGN04.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1_AR40 = IF((A12 == 1.0), band3, band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF((A12 == 1.0), band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN05 = FILLRGN((A12 == 1.0), track1_AR40, track2_AR40);
			FILLRGN05.SetAttrs("extendLR,Brush#70008000");
			FormulaData FILLRGN06 = FILLRGN((A12 == 0.0), track1_AR40, track2_AR40);
			FILLRGN06.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1_AR35 = IF((A11 == 1.0), band4, band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF((A11 == 1.0), band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN07 = FILLRGN((A11 == 1.0), track1_AR35, track2_AR35);
			FILLRGN07.SetAttrs("extendLR,Brush#70008000");
			FormulaData FILLRGN08 = FILLRGN((A11 == 0.0), track1_AR35, track2_AR35);
			FILLRGN08.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1_AR30 = IF((A10 == 1.0), band5, band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF((A10 == 1.0), band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN09 = FILLRGN((A10 == 1.0), track1_AR30, track2_AR30);
			FILLRGN09.SetAttrs("extendLR,Brush#70008000");
			FormulaData FILLRGN010 = FILLRGN((A10 == 0.0), track1_AR30, track2_AR30);
			FILLRGN010.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1_AR25 = IF((A9 == 1.0), band6, band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF((A9 == 1.0), band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN011 = FILLRGN((A9 == 1.0), track1_AR25, track2_AR25);
			FILLRGN011.SetAttrs("extendLR,Brush#70008000");
			FormulaData FILLRGN012 = FILLRGN((A9 == 0.0), track1_AR25, track2_AR25);
			FILLRGN012.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1_AR20 = IF((A8 == 1.0), band7, band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF((A8 == 1.0), band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN013 = FILLRGN((A8 == 1.0), track1_AR20, track2_AR20);
			FILLRGN013.SetAttrs("extendLR,Brush#70008000");
			FormulaData FILLRGN014 = FILLRGN((A8 == 0.0), track1_AR20, track2_AR20);
			FILLRGN014.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1_AR15 = IF((A7 == 1.0), band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF((A7 == 1.0), band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN015 = FILLRGN((A7 == 1.0), track1_AR15, track2_AR15);
			FILLRGN015.SetAttrs("extendLR,Brush#70008000");
			FormulaData FILLRGN016 = FILLRGN((A7 == 0.0), track1_AR15, track2_AR15);
			FILLRGN016.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1_AR10 = IF((A6 == 1.0), band9, band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF((A6 == 1.0), band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN017 = FILLRGN((A6 == 1.0), track1_AR10, track2_AR10);
			FILLRGN017.SetAttrs("extendLR,Brush#70008000");
			FormulaData FILLRGN018 = FILLRGN((A6 == 0.0), track1_AR10, track2_AR10);
			FILLRGN018.SetAttrs("extendLR,Brush#70800000");
			// The 10-bar test takes the bottom strip, between band10 (10) and band11 (0), which
			// ends the ladder at the axis floor.
			FormulaData track1_AR5 = IF((A5 == 1.0), band10, band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF((A5 == 1.0), band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData FILLRGN019 = FILLRGN((A5 == 1.0), track1_AR5, track2_AR5);
			FILLRGN019.SetAttrs("extendLR,Brush#70008000");
			FormulaData FILLRGN020 = FILLRGN((A5 == 0.0), track1_AR5, track2_AR5);
			FILLRGN020.SetAttrs("extendLR,Brush#70800000");
			// SETTEXTVISIBLE is called with false for all twenty track series; Total and TotalA
			// are not passed to it.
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
			// Total and TotalA come first, followed by four entries per lookback from 100 bars
			// down to 10: track1, track2, the fill for a passing test and the fill for a failing
			// test. The series not listed here, including the B and AB series, are not returned.
			return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, FILLRGN01, FILLRGN02, track1_AR45, track2_AR45, FILLRGN03, FILLRGN04, track1_AR40, track2_AR40, FILLRGN05, FILLRGN06, track1_AR35, track2_AR35, FILLRGN07, FILLRGN08, track1_AR30, track2_AR30, FILLRGN09, FILLRGN010, track1_AR25, track2_AR25, FILLRGN011, FILLRGN012, track1_AR20, track2_AR20, FILLRGN013, FILLRGN014, track1_AR15, track2_AR15, FILLRGN015, FILLRGN016, track1_AR10, track2_AR10, FILLRGN017, FILLRGN018, track1_AR5, track2_AR5, FILLRGN019, FILLRGN020 }, "");
		}
		/// <summary>
		/// The display name returned to the host is the fixed string "Bands".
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
