/*
 * Computes ten momentum oscillators from the close series C and draws their signs as a stack of
 * filled horizontal bands. Run derives series in dependency order: per-bar up and down moves, then
 * rolling sums of those moves over windows of 4 to 40 bars, then a signed ratio and a 0/1 flag per
 * window. It then builds eleven fixed levels from 100 down to 0, a Total that scores how many
 * flags are set, and, for each window, two track lines and two complementary fill regions. Every
 * one of these is a series expression built once per call, so nothing carries over between calls
 * to Run.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chande_Momentum_Osc_4_Thru_40 : FormulaBase
	{

		/// <summary>
		/// Holds no state of its own; all series are built inside Run.
		/// </summary>
		public HK_Oracle_Bands_Chande_Momentum_Osc_4_Thru_40() : base()
		{
		}


		/// <summary>
		/// Builds every series from DP and returns the ones to draw; the order of statements
		/// matters only because each series is defined from earlier ones.
		/// </summary>
		public  override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Must come before the first use of C, since every series below is derived from the
			// close series this provider supplies.
			DataProvider = DP;
			// Splits the bar-to-bar change into two non-negative parts: closes 10 then 12 give inc
			// 2 and dec 0, while 12 then 11 give inc 0 and dec 1, and an unchanged close gives 0
			// for both.
			var inc = IF(C > REF(C, 1), C - REF(C, 1), 0);
			inc.Name = "inc";
			var dec = IF(REF(C, 1) > C, REF(C, 1) - C, 0);
			dec.Name = "dec";
			// The number in each sum's name is not its window: the windows run 4, 8, 12 and so on
			// up to 40, so each is four fifths of the number in the name.
			var sumInc5 = SUM(inc, 4);
			sumInc5.Name = "sumInc5";
			var sumDec5 = SUM(dec, 4);
			sumDec5.Name = "sumDec5";
			// Net move as a percentage of total movement, bounded to the range -100 to 100; for
			// example, up sum 6 and down sum 2 give (6-2)/(6+2)*100 = 50. When the window has no
			// movement at all, the guard yields 0 instead of dividing by zero.
			var b5 = IF(sumInc5 + sumDec5 == 0, 0, (sumInc5 - sumDec5) / (sumInc5 + sumDec5) * 100);
			b5.Name = "B5";
			// Same construction as the 4-bar case; each following block only widens the window by
			// another 4 bars, up to 40 for the B50 series.
			var sumInc10 = SUM(inc, 8);
			sumInc10.Name = "sumInc10";
			var sumDec10 = SUM(dec, 8);
			sumDec10.Name = "sumDec10";
			var b10 = IF(sumInc10 + sumDec10 == 0, 0, (sumInc10 - sumDec10) / (sumInc10 + sumDec10) * 100);
			b10.Name = "B10";
			var sumInc15 = SUM(inc, 12);
			sumInc15.Name = "sumInc15";
			var sumDec15 = SUM(dec, 12);
			sumDec15.Name = "sumDec15";
			var b15 = IF(sumInc15 + sumDec15 == 0, 0, (sumInc15 - sumDec15) / (sumInc15 + sumDec15) * 100);
			b15.Name = "B15";
			var sumInc20 = SUM(inc, 16);
			sumInc20.Name = "sumInc20";
			var sumDec20 = SUM(dec, 16);
			sumDec20.Name = "sumDec20";
			var b20 = IF(sumInc20 + sumDec20 == 0, 0, (sumInc20 - sumDec20) / (sumInc20 + sumDec20) * 100);
			b20.Name = "B20";
			var sumInc25 = SUM(inc, 20);
			sumInc25.Name = "sumInc25";
			var sumDec25 = SUM(dec, 20);
			sumDec25.Name = "sumDec25";
			var b25 = IF(sumInc25 + sumDec25 == 0, 0, (sumInc25 - sumDec25) / (sumInc25 + sumDec25) * 100);
			b25.Name = "B25";
			var sumInc30 = SUM(inc, 24);
			sumInc30.Name = "sumInc30";
			var sumDec30 = SUM(dec, 24);
			sumDec30.Name = "sumDec30";
			var b30 = IF(sumInc30 + sumDec30 == 0, 0, (sumInc30 - sumDec30) / (sumInc30 + sumDec30) * 100);
			b30.Name = "B30";
			var sumInc35 = SUM(inc, 28);
			sumInc35.Name = "sumInc35";
			var sumDec35 = SUM(dec, 28);
			sumDec35.Name = "sumDec35";
			var b35 = IF(sumInc35 + sumDec35 == 0, 0, (sumInc35 - sumDec35) / (sumInc35 + sumDec35) * 100);
			b35.Name = "B35";
			var sumInc40 = SUM(inc, 32);
			sumInc40.Name = "sumInc40";
			var sumDec40 = SUM(dec, 32);
			sumDec40.Name = "sumDec40";
			var b40 = IF(sumInc40 + sumDec40 == 0, 0, (sumInc40 - sumDec40) / (sumInc40 + sumDec40) * 100);
			b40.Name = "B40";
			var sumInc45 = SUM(inc, 36);
			sumInc45.Name = "sumInc45";
			var sumDec45 = SUM(dec, 36);
			sumDec45.Name = "sumDec45";
			var b45 = IF(sumInc45 + sumDec45 == 0, 0, (sumInc45 - sumDec45) / (sumInc45 + sumDec45) * 100);
			b45.Name = "B45";
			// Widest window, 40 bars; its flag controls the top slot of the chart.
			var sumInc50 = SUM(inc, 40);
			sumInc50.Name = "sumInc50";
			var sumDec50 = SUM(dec, 40);
			sumDec50.Name = "sumDec50";
			var b50 = IF(sumInc50 + sumDec50 == 0, 0, (sumInc50 - sumDec50) / (sumInc50 + sumDec50) * 100);
			b50.Name = "B50";
			// Each flag is 1 when its ratio is zero or positive, so a window with no movement,
			// which the guard above set to 0, counts as 1.
			var A5 = IF((b5 >= 0), 1, 0);
			A5.Name = "A5";
			var A10 = IF((b10 >= 0), 1, 0);
			A10.Name = "A10";
			var A15 = IF((b15 >= 0), 1, 0);
			A15.Name = "A15";
			var A20 = IF((b20 >= 0), 1, 0);
			A20.Name = "A20";
			var A25 = IF((b25 >= 0), 1, 0);
			A25.Name = "A25";
			var A30 = IF((b30 >= 0), 1, 0);
			A30.Name = "A30";
			var A35 = IF((b35 >= 0), 1, 0);
			A35.Name = "A35";
			var A40 = IF((b40 >= 0), 1, 0);
			A40.Name = "A40";
			var A45 = IF((b45 >= 0), 1, 0);
			A45.Name = "A45";
			var A50 = IF((b50 >= 0), 1, 0);
			A50.Name = "A50";
			// Highest = 110;
			FormulaData Highest = (FormulaData)110;
			// The levels below are constants turned into series, so each band is a flat line with
			// the same value on every bar.
			Highest.Name = "Highest";
			// Lowest = 0;
			FormulaData Lowest = (FormulaData)0;
			Lowest.Name = "Lowest";
			// Width = 11;
			FormulaData Width = (FormulaData)11;
			Width.Name = "Width";
			// BandWidth = (Highest - Lowest) / Width;
			var BandWidth = (Highest - Lowest) / Width;
			// (110 - 0) / 11 = 10, so band1 through band11 sit at 100, 90, and so on down to 0,
			// leaving eleven levels that bound ten slots, one per flag.
			BandWidth.Name = "BandWidth";
			// band1 = Highest - BandWidth;
			var band1 = Highest - BandWidth;
			band1.Name = "band1";
			// Display attributes are passed as one comma-separated string of tokens.
			band1.SetAttrs("Width2,ColorBlack");
			// band2 = band1 - BandWidth;
			var band2 = band1 - BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			// band3 = band2 - BandWidth;
			var band3 = band2 - BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			// band4 = band3 - BandWidth;
			var band4 = band3 - BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			// band5 = band4 - BandWidth;
			var band5 = band4 - BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			// band6 = band5 - BandWidth;
			var band6 = band5 - BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			// band7 = band6 - BandWidth;
			var band7 = band6 - BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			// band8 = band7 - BandWidth;
			var band8 = band7 - BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			// band9 = band8 - BandWidth;
			var band9 = band8 - BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			// band10 = band9 - BandWidth;
			var band10 = band9 - BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			// band11 = band10 - BandWidth;
			var band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			// Each set flag adds 10, so Total ranges from 0 to 100; seven non-negative windows out
			// of ten give 70, which lines up with the band levels.
			Total.Name = "Total";
			Total.SetAttrs("width3,ColorBlack");
			// TotalA = MA(Total, 3);
			var TotalA = MA(Total, 3);
			// Smooths Total with a 3-bar moving average and draws it in a different style from
			// Total.
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// track1_AR50 = IF(A50 == 1, band1, band2);
			var track1_AR50 = IF(A50 == 1, band1, band2);
			// The 40-bar window's slot lies between band1 and band2 (100 and 90). The two tracks
			// always cover the same pair of levels. A flag of 1 puts track1 on the upper level and
			// a flag of 0 swaps them, so the visible lines stay put while their roles flip.
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			// track2_AR50 = IF(A50 == 1, band2, band1);
			var track2_AR50 = IF(A50 == 1, band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			// FILLRGN(A50 == 1, track1_AR50, track2_AR50), extendLR, Brush("#70008000");
			var fillUp_AR50 = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
			// Paints the slot with the first brush on bars where the flag is 1.
			fillUp_AR50.SetAttrs("extendLR,Brush#70008000");
			// FILLRGN(A50 == 0, track1_AR50, track2_AR50), extendLR, Brush("#70800000");
			var fillDown_AR50 = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
			// The condition is the complement of the one above, and since A50 is only ever 0 or 1,
			// each bar of the slot gets exactly one of the two brushes.
			fillDown_AR50.SetAttrs("extendLR,Brush#70800000");
			// track1_AR45 = IF(A45 == 1, band2, band3);
			var track1_AR45 = IF(A45 == 1, band2, band3);
			// One slot lower, band2 to band3, for the 36-bar window; the same track and fill
			// pattern repeats for each shorter window.
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			// track2_AR45 = IF(A45 == 1, band3, band2);
			var track2_AR45 = IF(A45 == 1, band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			// FILLRGN(A45 == 1, track1_AR45, track2_AR45), extendLR, Brush("#70008000");
			var fillUp_AR45 = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
			fillUp_AR45.SetAttrs("extendLR,Brush#70008000");
			// FILLRGN(A45 == 0, track1_AR45, track2_AR45), extendLR, Brush("#70800000");
			var fillDown_AR45 = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
			fillDown_AR45.SetAttrs("extendLR,Brush#70800000");
			// track1_AR40 = IF(A40 == 1, band3, band4);
			var track1_AR40 = IF(A40 == 1, band3, band4);
			// Slot band3 to band4 belongs to the 32-bar window.
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			// track2_AR40 = IF(A40 == 1, band4, band3);
			var track2_AR40 = IF(A40 == 1, band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			// FILLRGN(A40 == 1, track1_AR40, track2_AR40), extendLR, Brush("#70008000");
			var fillUp_AR40 = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
			fillUp_AR40.SetAttrs("extendLR,Brush#70008000");
			// FILLRGN(A40 == 0, track1_AR40, track2_AR40), extendLR, Brush("#70800000");
			var fillDown_AR40 = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
			fillDown_AR40.SetAttrs("extendLR,Brush#70800000");
			// track1_AR35 = IF(A35 == 1, band4, band5);
			var track1_AR35 = IF(A35 == 1, band4, band5);
			// Slot band4 to band5 belongs to the 28-bar window.
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			// track2_AR35 = IF(A35 == 1, band5, band4);
			var track2_AR35 = IF(A35 == 1, band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			// FILLRGN(A35 == 1, track1_AR35, track2_AR35), extendLR, Brush("#70008000");
			var fillUp_AR35 = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
			fillUp_AR35.SetAttrs("extendLR,Brush#70008000");
			// FILLRGN(A35 == 0, track1_AR35, track2_AR35), extendLR, Brush("#70800000");
			var fillDown_AR35 = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
			fillDown_AR35.SetAttrs("extendLR,Brush#70800000");
			// track1_AR30 = IF(A30 == 1, band5, band6);
			var track1_AR30 = IF(A30 == 1, band5, band6);
			// Slot band5 to band6 belongs to the 24-bar window.
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			// track2_AR30 = IF(A30 == 1, band6, band5);
			var track2_AR30 = IF(A30 == 1, band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			// FILLRGN(A30 == 1, track1_AR30, track2_AR30), extendLR, Brush("#70008000");
			var fillUp_AR30 = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
			fillUp_AR30.SetAttrs("extendLR,Brush#70008000");
			// FILLRGN(A30 == 0, track1_AR30, track2_AR30), extendLR, Brush("#70800000");
			var fillDown_AR30 = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
			fillDown_AR30.SetAttrs("extendLR,Brush#70800000");
			// track1_AR25 = IF(A25 == 1, band6, band7);
			var track1_AR25 = IF(A25 == 1, band6, band7);
			// Slot band6 to band7 belongs to the 20-bar window.
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			// track2_AR25 = IF(A25 == 1, band7, band6);
			var track2_AR25 = IF(A25 == 1, band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			// FILLRGN(A25 == 1, track1_AR25, track2_AR25), extendLR, Brush("#70008000");
			var fillUp_AR25 = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
			fillUp_AR25.SetAttrs("extendLR,Brush#70008000");
			// FILLRGN(A25 == 0, track1_AR25, track2_AR25), extendLR, Brush("#70800000");
			var fillDown_AR25 = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
			fillDown_AR25.SetAttrs("extendLR,Brush#70800000");
			// track1_AR20 = IF(A20 == 1, band7, band8);
			var track1_AR20 = IF(A20 == 1, band7, band8);
			// Slot band7 to band8 belongs to the 16-bar window.
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			// track2_AR20 = IF(A20 == 1, band8, band7);
			var track2_AR20 = IF(A20 == 1, band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			// FILLRGN(A20 == 1, track1_AR20, track2_AR20), extendLR, Brush("#70008000");
			var fillUp_AR20 = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
			fillUp_AR20.SetAttrs("extendLR,Brush#70008000");
			// FILLRGN(A20 == 0, track1_AR20, track2_AR20), extendLR, Brush("#70800000");
			var fillDown_AR20 = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
			fillDown_AR20.SetAttrs("extendLR,Brush#70800000");
			// track1_AR15 = IF(A15 == 1, band8, band9);
			var track1_AR15 = IF(A15 == 1, band8, band9);
			// Slot band8 to band9 belongs to the 12-bar window.
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			// track2_AR15 = IF(A15 == 1, band9, band8);
			var track2_AR15 = IF(A15 == 1, band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			// FILLRGN(A15 == 1, track1_AR15, track2_AR15), extendLR, Brush("#70008000");
			var fillUp_AR15 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
			fillUp_AR15.SetAttrs("extendLR,Brush#70008000");
			// FILLRGN(A15 == 0, track1_AR15, track2_AR15), extendLR, Brush("#70800000");
			var fillDown_AR15 = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
			fillDown_AR15.SetAttrs("extendLR,Brush#70800000");
			// track1_AR10 = IF(A10 == 1, band9, band10);
			var track1_AR10 = IF(A10 == 1, band9, band10);
			// Slot band9 to band10 belongs to the 8-bar window.
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			// track2_AR10 = IF(A10 == 1, band10, band9);
			var track2_AR10 = IF(A10 == 1, band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			// FILLRGN(A10 == 1, track1_AR10, track2_AR10), extendLR, Brush("#70008000");
			var fillUp_AR10 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
			fillUp_AR10.SetAttrs("extendLR,Brush#70008000");
			// FILLRGN(A10 == 0, track1_AR10, track2_AR10), extendLR, Brush("#70800000");
			var fillDown_AR10 = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
			fillDown_AR10.SetAttrs("extendLR,Brush#70800000");
			// track1_AR5 = IF(A5 == 1, band10, band11);
			var track1_AR5 = IF(A5 == 1, band10, band11);
			// The shortest, 4-bar window takes the bottom slot, band10 to band11, so slots run
			// from the longest window at the top to the shortest at the bottom.
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			// track2_AR5 = IF(A5 == 1, band11, band10);
			var track2_AR5 = IF(A5 == 1, band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			// FILLRGN(A5 == 1, track1_AR5, track2_AR5), extendLR, Brush("#70008000");
			var fillUp_AR5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
			fillUp_AR5.SetAttrs("extendLR,Brush#70008000");
			// FILLRGN(A5 == 0, track1_AR5, track2_AR5), extendLR, Brush("#70800000");
			var fillDown_AR5 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
			// Below this, text display is switched off for every track series; the fill regions
			// get no such call.
			fillDown_AR5.SetAttrs("extendLR,Brush#70800000");
			// SETTEXTVISIBLE(track1_AR5, False);
			SETTEXTVISIBLE(track1_AR5, false);
			// SETTEXTVISIBLE(track2_AR5, False);
			SETTEXTVISIBLE(track2_AR5, false);
			// SETTEXTVISIBLE(track1_AR10, False);
			SETTEXTVISIBLE(track1_AR10, false);
			// SETTEXTVISIBLE(track2_AR10, False);
			SETTEXTVISIBLE(track2_AR10, false);
			// SETTEXTVISIBLE(track1_AR15, False);
			SETTEXTVISIBLE(track1_AR15, false);
			// SETTEXTVISIBLE(track2_AR15, False);
			SETTEXTVISIBLE(track2_AR15, false);
			// SETTEXTVISIBLE(track1_AR20, False);
			SETTEXTVISIBLE(track1_AR20, false);
			// SETTEXTVISIBLE(track2_AR20, False);
			SETTEXTVISIBLE(track2_AR20, false);
			// SETTEXTVISIBLE(track1_AR25, False);
			SETTEXTVISIBLE(track1_AR25, false);
			// SETTEXTVISIBLE(track2_AR25, False);
			SETTEXTVISIBLE(track2_AR25, false);
			// SETTEXTVISIBLE(track1_AR30, False);
			SETTEXTVISIBLE(track1_AR30, false);
			// SETTEXTVISIBLE(track2_AR30, False);
			SETTEXTVISIBLE(track2_AR30, false);
			// SETTEXTVISIBLE(track1_AR35, False);
			SETTEXTVISIBLE(track1_AR35, false);
			// SETTEXTVISIBLE(track2_AR35, False);
			SETTEXTVISIBLE(track2_AR35, false);
			// SETTEXTVISIBLE(track1_AR40, False);
			SETTEXTVISIBLE(track1_AR40, false);
			// SETTEXTVISIBLE(track2_AR40, False);
			SETTEXTVISIBLE(track2_AR40, false);
			// SETTEXTVISIBLE(track1_AR45, False);
			SETTEXTVISIBLE(track1_AR45, false);
			// SETTEXTVISIBLE(track2_AR45, False);
			SETTEXTVISIBLE(track2_AR45, false);
			// SETTEXTVISIBLE(track1_AR50, False);
			SETTEXTVISIBLE(track1_AR50, false);
			// SETTEXTVISIBLE(track2_AR50, False);
			SETTEXTVISIBLE(track2_AR50, false);

			// The array order is the output order: Total and TotalA first, then for each slot from
			// the 40-bar window down to the 4-bar window its two tracks followed by its up and
			// down fills. The inc and dec series, the sums, the ratios, the flags and the bands
			// are used only to build these and are not in the array.
			return new FormulaPackage(
				new FormulaData[] {
							Total, TotalA, track1_AR50, track2_AR50, fillUp_AR50, fillDown_AR50, track1_AR45, track2_AR45, fillUp_AR45, fillDown_AR45, track1_AR40, track2_AR40, fillUp_AR40, fillDown_AR40, track1_AR35, track2_AR35, fillUp_AR35, fillDown_AR35, track1_AR30, track2_AR30, fillUp_AR30, fillDown_AR30, track1_AR25, track2_AR25, fillUp_AR25, fillDown_AR25, track1_AR20, track2_AR20, fillUp_AR20, fillDown_AR20, track1_AR15, track2_AR15, fillUp_AR15, fillDown_AR15, track1_AR10, track2_AR10, fillUp_AR10, fillDown_AR10, track1_AR5, track2_AR5, fillUp_AR5, fillDown_AR5
						   }, ""

				);
		}

		#region ReadablePropertyMembers
		/// <summary>
		/// Fixed display name, unrelated to the class name.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}

		/// <summary>
		/// Returns a constant; no description text is built.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
		#endregion ReadablePropertyMembers
	}
}
