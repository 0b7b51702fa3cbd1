/*
 * Builds a stacked strip chart of twenty vortex-style oscillators, one per lookback of 4, 8, … 80
 * bars, plus one extra row showing whether their combined vote rose or fell. For each lookback,
 * Run sums two kinds of movement: each high against the previous low, and each low against the
 * previous high. It divides both sums by the summed ATR(1) values, subtracts them, and turns the
 * sign of the result into a 1/0 flag. Total counts those flags from 0 to 20. Twenty-two evenly
 * spaced levels from 40 down to -2 give every flag a fixed horizontal row. Run returns, row by
 * row, two boundary lines and two fills whose conditions are complements of each other.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Registers the indicator under the "HK" user category. All of its work happens in Run, and
	/// the class holds no fields of its own.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_20_Vortex_Osc_4_Thru_80_Bands : FormulaBase
	{
		/// <summary>
		/// Parameterless constructor that only chains to FormulaBase. The indicator exposes no
		/// inputs, so every window length and band level is fixed inside Run.
		/// </summary>
		public HK_Oracle_Bands_20_Vortex_Osc_4_Thru_80_Bands():base() { }

		/// <summary>
		/// Builds every series from DP in one pass and returns them as a single package. Nothing is
		/// kept between calls, so each call recomputes all twenty oscillators from the current
		/// data.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored on the base before any series function is called, because
			// HIGH, LOW, ATR, SUM and the rest used below are inherited from the base class rather
			// than read from DP directly.
			base.DataProvider = DP;

			// Denominator for the 4-bar oscillator: the sum of the last four ATR(1) values. Each
			// later block uses the same formula with a window 4 bars longer.
			var trSum1 = SUM(ATR(1), 4);
			trSum1.Name = "trSum1";
			// The IF gives 0 when the true-range sum is 0. The plus line sums
			// the distance from each high to the previous low over the window.
			var VtxP1 = IF(trSum1 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 4) / trSum1);
			VtxP1.Name = "VtxP1";
			VtxP1.SetAttrs("ColorGreen");
			// Minus line: the window sum of the distance from each low to the previous high, over
			// the same denominator, so both lines share one scale. Example: a plus-move sum of 6,
			// a minus-move sum of 4 and a trSum1 of 8 give VtxP1 = 0.75 and VtxM1 = 0.5.
			var VtxM1 = IF(trSum1 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 4) / trSum1);
			VtxM1.Name = "VtxM1";
			VtxM1.SetAttrs("ColorRed");
			// Net oscillator; with the numbers above, OST1 is 0.25. When trSum1 is 0, both lines
			// are 0, so OST1 is 0 and later counts as a non-negative reading.
			var OST1 = VtxP1 - VtxM1;
			OST1.Name = "OST1";
			OST1.SetAttrs("Colorstick");
			// Second block, with a window of 8. Blocks 1 to 20 differ only in their window, which
			// is 4 times the block number, so any change to the formula has to be made in all
			// twenty blocks.
			var trSum2 = SUM(ATR(1), 8);
			trSum2.Name = "trSum2";
			// The same zero guard is repeated in every block, so a window whose ATR sum is 0
			// yields 0 on both lines instead of dividing by zero.
			var VtxP2 = IF(trSum2 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 8) / trSum2);
			VtxP2.Name = "VtxP2";
			VtxP2.SetAttrs("ColorGreen");
			var VtxM2 = IF(trSum2 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 8) / trSum2);
			VtxM2.Name = "VtxM2";
			VtxM2.SetAttrs("ColorRed");
			var OST2 = VtxP2 - VtxM2;
			OST2.Name = "OST2";
			OST2.SetAttrs("Colorstick");
			var trSum3 = SUM(ATR(1), 12);
			trSum3.Name = "trSum3";
			var VtxP3 = IF(trSum3 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 12) / trSum3);
			VtxP3.Name = "VtxP3";
			VtxP3.SetAttrs("ColorGreen");
			var VtxM3 = IF(trSum3 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 12) / trSum3);
			VtxM3.Name = "VtxM3";
			VtxM3.SetAttrs("ColorRed");
			var OST3 = VtxP3 - VtxM3;
			OST3.Name = "OST3";
			OST3.SetAttrs("Colorstick");
			var trSum4 = SUM(ATR(1), 16);
			trSum4.Name = "trSum4";
			var VtxP4 = IF(trSum4 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 16) / trSum4);
			VtxP4.Name = "VtxP4";
			VtxP4.SetAttrs("ColorGreen");
			var VtxM4 = IF(trSum4 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 16) / trSum4);
			VtxM4.Name = "VtxM4";
			VtxM4.SetAttrs("ColorRed");
			var OST4 = VtxP4 - VtxM4;
			OST4.Name = "OST4";
			OST4.SetAttrs("Colorstick");
			var trSum5 = SUM(ATR(1), 20);
			trSum5.Name = "trSum5";
			var VtxP5 = IF(trSum5 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 20) / trSum5);
			VtxP5.Name = "VtxP5";
			VtxP5.SetAttrs("ColorGreen");
			var VtxM5 = IF(trSum5 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 20) / trSum5);
			VtxM5.Name = "VtxM5";
			VtxM5.SetAttrs("ColorRed");
			var OST5 = VtxP5 - VtxM5;
			OST5.Name = "OST5";
			OST5.SetAttrs("Colorstick");
			var trSum6 = SUM(ATR(1), 24);
			trSum6.Name = "trSum6";
			var VtxP6 = IF(trSum6 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 24) / trSum6);
			VtxP6.Name = "VtxP6";
			VtxP6.SetAttrs("ColorGreen");
			var VtxM6 = IF(trSum6 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 24) / trSum6);
			VtxM6.Name = "VtxM6";
			VtxM6.SetAttrs("ColorRed");
			var OST6 = VtxP6 - VtxM6;
			OST6.Name = "OST6";
			OST6.SetAttrs("Colorstick");
			var trSum7 = SUM(ATR(1), 28);
			trSum7.Name = "trSum7";
			var VtxP7 = IF(trSum7 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 28) / trSum7);
			VtxP7.Name = "VtxP7";
			VtxP7.SetAttrs("ColorGreen");
			var VtxM7 = IF(trSum7 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 28) / trSum7);
			VtxM7.Name = "VtxM7";
			VtxM7.SetAttrs("ColorRed");
			var OST7 = VtxP7 - VtxM7;
			OST7.Name = "OST7";
			OST7.SetAttrs("Colorstick");
			var trSum8 = SUM(ATR(1), 32);
			trSum8.Name = "trSum8";
			var VtxP8 = IF(trSum8 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 32) / trSum8);
			VtxP8.Name = "VtxP8";
			VtxP8.SetAttrs("ColorGreen");
			var VtxM8 = IF(trSum8 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 32) / trSum8);
			VtxM8.Name = "VtxM8";
			VtxM8.SetAttrs("ColorRed");
			var OST8 = VtxP8 - VtxM8;
			OST8.Name = "OST8";
			OST8.SetAttrs("Colorstick");
			var trSum9 = SUM(ATR(1), 36);
			trSum9.Name = "trSum9";
			var VtxP9 = IF(trSum9 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 36) / trSum9);
			VtxP9.Name = "VtxP9";
			VtxP9.SetAttrs("ColorGreen");
			var VtxM9 = IF(trSum9 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 36) / trSum9);
			VtxM9.Name = "VtxM9";
			VtxM9.SetAttrs("ColorRed");
			var OST9 = VtxP9 - VtxM9;
			OST9.Name = "OST9";
			OST9.SetAttrs("Colorstick");
			var trSum10 = SUM(ATR(1), 40);
			trSum10.Name = "trSum10";
			var VtxP10 = IF(trSum10 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 40) / trSum10);
			VtxP10.Name = "VtxP10";
			VtxP10.SetAttrs("ColorGreen");
			var VtxM10 = IF(trSum10 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 40) / trSum10);
			VtxM10.Name = "VtxM10";
			VtxM10.SetAttrs("ColorRed");
			var OST10 = VtxP10 - VtxM10;
			OST10.Name = "OST10";
			OST10.SetAttrs("Colorstick");
			var trSum11 = SUM(ATR(1), 44);
			trSum11.Name = "trSum11";
			var VtxP11 = IF(trSum11 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 44) / trSum11);
			VtxP11.Name = "VtxP11";
			VtxP11.SetAttrs("ColorGreen");
			var VtxM11 = IF(trSum11 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 44) / trSum11);
			VtxM11.Name = "VtxM11";
			VtxM11.SetAttrs("ColorRed");
			var OST11 = VtxP11 - VtxM11;
			OST11.Name = "OST11";
			OST11.SetAttrs("Colorstick");
			var trSum12 = SUM(ATR(1), 48);
			trSum12.Name = "trSum12";
			var VtxP12 = IF(trSum12 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 48) / trSum12);
			VtxP12.Name = "VtxP12";
			VtxP12.SetAttrs("ColorGreen");
			var VtxM12 = IF(trSum12 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 48) / trSum12);
			VtxM12.Name = "VtxM12";
			VtxM12.SetAttrs("ColorRed");
			var OST12 = VtxP12 - VtxM12;
			OST12.Name = "OST12";
			OST12.SetAttrs("Colorstick");
			var trSum13 = SUM(ATR(1), 52);
			trSum13.Name = "trSum13";
			var VtxP13 = IF(trSum13 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 52) / trSum13);
			VtxP13.Name = "VtxP13";
			VtxP13.SetAttrs("ColorGreen");
			var VtxM13 = IF(trSum13 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 52) / trSum13);
			VtxM13.Name = "VtxM13";
			VtxM13.SetAttrs("ColorRed");
			var OST13 = VtxP13 - VtxM13;
			OST13.Name = "OST13";
			OST13.SetAttrs("Colorstick");
			var trSum14 = SUM(ATR(1), 56);
			trSum14.Name = "trSum14";
			var VtxP14 = IF(trSum14 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 56) / trSum14);
			VtxP14.Name = "VtxP14";
			VtxP14.SetAttrs("ColorGreen");
			var VtxM14 = IF(trSum14 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 56) / trSum14);
			VtxM14.Name = "VtxM14";
			VtxM14.SetAttrs("ColorRed");
			var OST14 = VtxP14 - VtxM14;
			OST14.Name = "OST14";
			OST14.SetAttrs("Colorstick");
			var trSum15 = SUM(ATR(1), 60);
			trSum15.Name = "trSum15";
			var VtxP15 = IF(trSum15 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 60) / trSum15);
			VtxP15.Name = "VtxP15";
			VtxP15.SetAttrs("ColorGreen");
			var VtxM15 = IF(trSum15 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 60) / trSum15);
			VtxM15.Name = "VtxM15";
			VtxM15.SetAttrs("ColorRed");
			var OST15 = VtxP15 - VtxM15;
			OST15.Name = "OST15";
			OST15.SetAttrs("Colorstick");
			var trSum16 = SUM(ATR(1), 64);
			trSum16.Name = "trSum16";
			var VtxP16 = IF(trSum16 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 64) / trSum16);
			VtxP16.Name = "VtxP16";
			VtxP16.SetAttrs("ColorGreen");
			var VtxM16 = IF(trSum16 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 64) / trSum16);
			VtxM16.Name = "VtxM16";
			VtxM16.SetAttrs("ColorRed");
			var OST16 = VtxP16 - VtxM16;
			OST16.Name = "OST16";
			OST16.SetAttrs("Colorstick");
			var trSum17 = SUM(ATR(1), 68);
			trSum17.Name = "trSum17";
			var VtxP17 = IF(trSum17 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 68) / trSum17);
			VtxP17.Name = "VtxP17";
			VtxP17.SetAttrs("ColorGreen");
			var VtxM17 = IF(trSum17 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 68) / trSum17);
			VtxM17.Name = "VtxM17";
			VtxM17.SetAttrs("ColorRed");
			var OST17 = VtxP17 - VtxM17;
			OST17.Name = "OST17";
			OST17.SetAttrs("Colorstick");
			var trSum18 = SUM(ATR(1), 72);
			trSum18.Name = "trSum18";
			var VtxP18 = IF(trSum18 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 72) / trSum18);
			VtxP18.Name = "VtxP18";
			VtxP18.SetAttrs("ColorGreen");
			var VtxM18 = IF(trSum18 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 72) / trSum18);
			VtxM18.Name = "VtxM18";
			VtxM18.SetAttrs("ColorRed");
			var OST18 = VtxP18 - VtxM18;
			OST18.Name = "OST18";
			OST18.SetAttrs("Colorstick");
			var trSum19 = SUM(ATR(1), 76);
			trSum19.Name = "trSum19";
			var VtxP19 = IF(trSum19 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 76) / trSum19);
			VtxP19.Name = "VtxP19";
			VtxP19.SetAttrs("ColorGreen");
			var VtxM19 = IF(trSum19 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 76) / trSum19);
			VtxM19.Name = "VtxM19";
			VtxM19.SetAttrs("ColorRed");
			var OST19 = VtxP19 - VtxM19;
			OST19.Name = "OST19";
			OST19.SetAttrs("Colorstick");
			// Longest window, 80 bars. Its flag A20 is drawn in the top row of the strip.
			var trSum20 = SUM(ATR(1), 80);
			trSum20.Name = "trSum20";
			var VtxP20 = IF(trSum20 == 0.0, 0.0, SUM(ABS(HIGH - REF(LOW, 1)), 80) / trSum20);
			VtxP20.Name = "VtxP20";
			VtxP20.SetAttrs("ColorGreen");
			var VtxM20 = IF(trSum20 == 0.0, 0.0, SUM(ABS(LOW - REF(HIGH, 1)), 80) / trSum20);
			VtxM20.Name = "VtxM20";
			VtxM20.SetAttrs("ColorRed");
			var OST20 = VtxP20 - VtxM20;
			OST20.Name = "OST20";
			OST20.SetAttrs("Colorstick");
			// Each oscillator collapses to a flag: 1.0 when OST is zero or above, 0.0 when it is
			// negative. The later IF and FILLRGN tests compare against exactly 1.0 and 0.0, which
			// are the only two values these flags can take.
			var A1 = IF((OST1 >= 0.0), 1.0, 0.0);
			A1.Name = "A1";
			var A2 = IF((OST2 >= 0.0), 1.0, 0.0);
			A2.Name = "A2";
			var A3 = IF((OST3 >= 0.0), 1.0, 0.0);
			A3.Name = "A3";
			var A4 = IF((OST4 >= 0.0), 1.0, 0.0);
			A4.Name = "A4";
			var A5 = IF((OST5 >= 0.0), 1.0, 0.0);
			A5.Name = "A5";
			var A6 = IF((OST6 >= 0.0), 1.0, 0.0);
			A6.Name = "A6";
			var A7 = IF((OST7 >= 0.0), 1.0, 0.0);
			A7.Name = "A7";
			var A8 = IF((OST8 >= 0.0), 1.0, 0.0);
			A8.Name = "A8";
			var A9 = IF((OST9 >= 0.0), 1.0, 0.0);
			A9.Name = "A9";
			var A10 = IF((OST10 >= 0.0), 1.0, 0.0);
			A10.Name = "A10";
			var A11 = IF((OST11 >= 0.0), 1.0, 0.0);
			A11.Name = "A11";
			var A12 = IF((OST12 >= 0.0), 1.0, 0.0);
			A12.Name = "A12";
			var A13 = IF((OST13 >= 0.0), 1.0, 0.0);
			A13.Name = "A13";
			var A14 = IF((OST14 >= 0.0), 1.0, 0.0);
			A14.Name = "A14";
			var A15 = IF((OST15 >= 0.0), 1.0, 0.0);
			A15.Name = "A15";
			var A16 = IF((OST16 >= 0.0), 1.0, 0.0);
			A16.Name = "A16";
			var A17 = IF((OST17 >= 0.0), 1.0, 0.0);
			A17.Name = "A17";
			var A18 = IF((OST18 >= 0.0), 1.0, 0.0);
			A18.Name = "A18";
			var A19 = IF((OST19 >= 0.0), 1.0, 0.0);
			A19.Name = "A19";
			var A20 = IF((OST20 >= 0.0), 1.0, 0.0);
			A20.Name = "A20";
			// Number of non-negative oscillators on each bar, from 0 to 20. Example: if the 13
			// longest windows read at or above zero and the 7 shortest are negative, Total is 13.
			var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// Moving average of Total over 5 bars. The row layout below reads Total itself, not
			// this average.
			var TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Layout constants for the strip: the span from lowest to highest is cut into width
			// equal steps. Changing width alone changes the step size but not the number of band
			// lines, which stays fixed at 22 by the chain below.
			FormulaData width = 21.0;
			width.Name = "width";
			FormulaData lowest = 0.0;
			lowest.Name = "lowest";
			FormulaData highest = 42.0;
			highest.Name = "highest";
			// Step between adjacent levels: (42 - 0) / 21 = 2.
			var BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			// Levels count down from highest by one step each. band1 is 40, band2 is 38, and in
			// general bandK is 42 - 2K, so band21 is 0 and band22 is -2, one step below lowest.
			var band1 = highest - BandWidth;
			band1.Name = "band1";
			var band2 = band1 - BandWidth;
			band2.Name = "band2";
			var band3 = band2 - BandWidth;
			band3.Name = "band3";
			var band4 = band3 - BandWidth;
			band4.Name = "band4";
			var band5 = band4 - BandWidth;
			band5.Name = "band5";
			var band6 = band5 - BandWidth;
			band6.Name = "band6";
			var band7 = band6 - BandWidth;
			band7.Name = "band7";
			var band8 = band7 - BandWidth;
			band8.Name = "band8";
			var band9 = band8 - BandWidth;
			band9.Name = "band9";
			var band10 = band9 - BandWidth;
			band10.Name = "band10";
			var band11 = band10 - BandWidth;
			band11.Name = "band11";
			var band12 = band11 - BandWidth;
			band12.Name = "band12";
			var band13 = band12 - BandWidth;
			band13.Name = "band13";
			var band14 = band13 - BandWidth;
			band14.Name = "band14";
			var band15 = band14 - BandWidth;
			band15.Name = "band15";
			var band16 = band15 - BandWidth;
			band16.Name = "band16";
			var band17 = band16 - BandWidth;
			band17.Name = "band17";
			var band18 = band17 - BandWidth;
			band18.Name = "band18";
			var band19 = band18 - BandWidth;
			band19.Name = "band19";
			var band20 = band19 - BandWidth;
			band20.Name = "band20";
			var band21 = band20 - BandWidth;
			band21.Name = "band21";
			var band22 = band21 - BandWidth;
			band22.Name = "band22";
			// The row for A20, the 80-bar flag, sits at the top between band1 and band2. The two
			// lines always take those two levels; the flag only decides which level track1
			// carries: 40 when A20 is 1 and 38 when it is 0.
			var track1_AR20 = IF((A20 == 1.0), band1, band2);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20 = IF((A20 == 1.0), band2, band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			// Fills between the row's two lines only on bars where A20 is 1. The next fill uses
			// the opposite test with a different brush, so each bar of the row is matched by
			// exactly one fill of the pair.
			var P20Tramp1 = FILLRGN((A20 == 1.0), track1_AR20, track2_AR20);
			P20Tramp1.SetAttrs("ExtendLR,Brush#FF0000FF");
			var P20TrampB1 = FILLRGN((A20 == 0.0), track1_AR20, track2_AR20);
			P20TrampB1.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Each next-shorter window moves one step down. A19 uses band2 and band3, A18 uses
			// band3 and band4, and so on, so flag Ak always sits between band(21-k) and
			// band(22-k).
			var track1_AR19 = IF((A19 == 1.0), band2, band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			var track2_AR19 = IF((A19 == 1.0), band3, band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			var P19Tramp1 = FILLRGN((A19 == 1.0), track1_AR19, track2_AR19);
			P19Tramp1.SetAttrs("ExtendLR,Brush#FF0000FF");
			var P19TrampB1 = FILLRGN((A19 == 0.0), track1_AR19, track2_AR19);
			P19TrampB1.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR18 = IF((A18 == 1.0), band3, band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			var track2_AR18 = IF((A18 == 1.0), band4, band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			var P18Tramp1 = FILLRGN((A18 == 1.0), track1_AR18, track2_AR18);
			P18Tramp1.SetAttrs("ExtendLR,Brush#FF0000FF");
			var P18TrampB1 = FILLRGN((A18 == 0.0), track1_AR18, track2_AR18);
			P18TrampB1.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR17 = IF((A17 == 1.0), band4, band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			var track2_AR17 = IF((A17 == 1.0), band5, band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			var P17Tramp1 = FILLRGN((A17 == 1.0), track1_AR17, track2_AR17);
			P17Tramp1.SetAttrs("ExtendLR,Brush#FF0000FF");
			var P17TrampB1 = FILLRGN((A17 == 0.0), track1_AR17, track2_AR17);
			P17TrampB1.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR16 = IF((A16 == 1.0), band5, band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			var track2_AR16 = IF((A16 == 1.0), band6, band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			var P16Tramp1 = FILLRGN((A16 == 1.0), track1_AR16, track2_AR16);
			P16Tramp1.SetAttrs("ExtendLR,Brush#FF0000FF");
			var P16TrampB1 = FILLRGN((A16 == 0.0), track1_AR16, track2_AR16);
			P16TrampB1.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR15 = IF((A15 == 1.0), band6, band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15 = IF((A15 == 1.0), band7, band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			var P15Tramp1 = FILLRGN((A15 == 1.0), track1_AR15, track2_AR15);
			P15Tramp1.SetAttrs("ExtendLR,Brush#FF0000FF");
			var P15TrampB1 = FILLRGN((A15 == 0.0), track1_AR15, track2_AR15);
			P15TrampB1.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR14 = IF((A14 == 1.0), band7, band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			var track2_AR14 = IF((A14 == 1.0), band8, band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			var P14Tramp1 = FILLRGN((A14 == 1.0), track1_AR14, track2_AR14);
			P14Tramp1.SetAttrs("ExtendLR,Brush#FF0000FF");
			var P14TrampB1 = FILLRGN((A14 == 0.0), track1_AR14, track2_AR14);
			P14TrampB1.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR13 = IF((A13 == 1.0), band8, band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			var track2_AR13 = IF((A13 == 1.0), band9, band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			var P13Tramp1 = FILLRGN((A13 == 1.0), track1_AR13, track2_AR13);
			P13Tramp1.SetAttrs("ExtendLR,Brush#FF0000FF");
			var P13TrampB1 = FILLRGN((A13 == 0.0), track1_AR13, track2_AR13);
			P13TrampB1.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR12 = IF((A12 == 1.0), band9, band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			var track2_AR12 = IF((A12 == 1.0), band10, band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			// Row 12 follows the same pattern as its neighbours; only the variable names differ,
			// while its tests and brush strings match those of rows 11 to 20.
			var trampL1_Red = FILLRGN((A12 == 1.0), track1_AR12, track2_AR12);
			trampL1_Red.SetAttrs("ExtendLR,Brush#FF0000FF");
			var trampL1_Blue = FILLRGN((A12 == 0.0), track1_AR12, track2_AR12);
			trampL1_Blue.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR11 = IF((A11 == 1.0), band10, band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			var track2_AR11 = IF((A11 == 1.0), band11, band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			var P11Tramp1 = FILLRGN((A11 == 1.0), track1_AR11, track2_AR11);
			P11Tramp1.SetAttrs("ExtendLR,Brush#FF0000FF");
			var P11TrampB1 = FILLRGN((A11 == 0.0), track1_AR11, track2_AR11);
			P11TrampB1.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR10 = IF((A10 == 1.0), band11, band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10 = IF((A10 == 1.0), band12, band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			// From row 10 downward, the two fills use a different pair of brush strings from rows
			// 11 to 20. This separates the ten longest windows from the ten shortest on the chart.
			var P10TrampT1 = FILLRGN((A10 == 1.0), track1_AR10, track2_AR10);
			P10TrampT1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var P10TrampO1 = FILLRGN((A10 == 0.0), track1_AR10, track2_AR10);
			P10TrampO1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR9 = IF((A9 == 1.0), band12, band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			var track2_AR9 = IF((A9 == 1.0), band13, band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			var P9TrampT1 = FILLRGN((A9 == 1.0), track1_AR9, track2_AR9);
			P9TrampT1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var P9TrampO1 = FILLRGN((A9 == 0.0), track1_AR9, track2_AR9);
			P9TrampO1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR8 = IF((A8 == 1.0), band13, band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			var track2_AR8 = IF((A8 == 1.0), band14, band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			var P8TrampT1 = FILLRGN((A8 == 1.0), track1_AR8, track2_AR8);
			P8TrampT1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var P8TrampO1 = FILLRGN((A8 == 0.0), track1_AR8, track2_AR8);
			P8TrampO1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR7 = IF((A7 == 1.0), band14, band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			var track2_AR7 = IF((A7 == 1.0), band15, band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			var P7TrampT1 = FILLRGN((A7 == 1.0), track1_AR7, track2_AR7);
			P7TrampT1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var P7TrampO1 = FILLRGN((A7 == 0.0), track1_AR7, track2_AR7);
			P7TrampO1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR6 = IF((A6 == 1.0), band15, band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			var track2_AR6 = IF((A6 == 1.0), band16, band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			var P6TrampT1 = FILLRGN((A6 == 1.0), track1_AR6, track2_AR6);
			P6TrampT1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var P6TrampO1 = FILLRGN((A6 == 0.0), track1_AR6, track2_AR6);
			P6TrampO1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR5 = IF((A5 == 1.0), band16, band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5 = IF((A5 == 1.0), band17, band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			var P5TrampT1 = FILLRGN((A5 == 1.0), track1_AR5, track2_AR5);
			P5TrampT1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var P5TrampO1 = FILLRGN((A5 == 0.0), track1_AR5, track2_AR5);
			P5TrampO1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR4 = IF((A4 == 1.0), band17, band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			var track2_AR4 = IF((A4 == 1.0), band18, band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			var P4TrampT1 = FILLRGN((A4 == 1.0), track1_AR4, track2_AR4);
			P4TrampT1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var P4TrampO1 = FILLRGN((A4 == 0.0), track1_AR4, track2_AR4);
			P4TrampO1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR3 = IF((A3 == 1.0), band18, band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			var track2_AR3 = IF((A3 == 1.0), band19, band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			var P3TrampT1 = FILLRGN((A3 == 1.0), track1_AR3, track2_AR3);
			P3TrampT1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var P3TrampO1 = FILLRGN((A3 == 0.0), track1_AR3, track2_AR3);
			P3TrampO1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			var track1_AR2 = IF((A2 == 1.0), band19, band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			var track2_AR2 = IF((A2 == 1.0), band20, band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			var P2TrampT1 = FILLRGN((A2 == 1.0), track1_AR2, track2_AR2);
			P2TrampT1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var P2TrampO1 = FILLRGN((A2 == 0.0), track1_AR2, track2_AR2);
			P2TrampO1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The row for A1, the 4-bar flag, is the lowest oscillator row, lying between band20
			// (level 2) and band21 (level 0).
			var track1_AR1 = IF((A1 == 1.0), band20, band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			var track2_AR1 = IF((A1 == 1.0), band21, band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			var P1TrampT1 = FILLRGN((A1 == 1.0), track1_AR1, track2_AR1);
			P1TrampT1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var P1TrampO1 = FILLRGN((A1 == 0.0), track1_AR1, track2_AR1);
			P1TrampO1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The bottom row, between band21 (0) and band22 (-2), shows the direction of Total
			// rather than a single flag. The first state applies when Total is equal to or above
			// its previous bar's value. Example: 13 after 12, or 12 after 12, selects it; 11 after
			// 12 selects the other state.
			var track1_AR0 = IF((Total >= REF(Total, 1)), band21, band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			var track2_AR0 = IF((Total >= REF(Total, 1)), band22, band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			var trampG0 = FILLRGN((Total >= REF(Total, 1)), track1_AR0, track2_AR0);
			trampG0.SetAttrs("ExtendLR,Brush#FF00FF00");
			// Strict less-than is the complement of the >= test above, so an unchanged Total
			// always goes to the first fill of this row, never to this one.
			var trampR0 = FILLRGN((Total < REF(Total, 1)), track1_AR0, track2_AR0);
			trampR0.SetAttrs("ExtendLR,Brush#FF800000");
			// Hides the text for every boundary line, covering all 21 rows from AR1 to AR20 plus
			// AR0. The lines and fills themselves are still placed in the returned package.
			SETTEXTVISIBLE((track1_AR1), false);
			SETTEXTVISIBLE((track2_AR1), false);
			SETTEXTVISIBLE((track1_AR2), false);
			SETTEXTVISIBLE((track2_AR2), false);
			SETTEXTVISIBLE((track1_AR3), false);
			SETTEXTVISIBLE((track2_AR3), false);
			SETTEXTVISIBLE((track1_AR4), false);
			SETTEXTVISIBLE((track2_AR4), false);
			SETTEXTVISIBLE((track1_AR5), false);
			SETTEXTVISIBLE((track2_AR5), false);
			SETTEXTVISIBLE((track1_AR6), false);
			SETTEXTVISIBLE((track2_AR6), false);
			SETTEXTVISIBLE((track1_AR7), false);
			SETTEXTVISIBLE((track2_AR7), false);
			SETTEXTVISIBLE((track1_AR8), false);
			SETTEXTVISIBLE((track2_AR8), false);
			SETTEXTVISIBLE((track1_AR9), false);
			SETTEXTVISIBLE((track2_AR9), false);
			SETTEXTVISIBLE((track1_AR10), false);
			SETTEXTVISIBLE((track2_AR10), false);
			SETTEXTVISIBLE((track1_AR11), false);
			SETTEXTVISIBLE((track2_AR11), false);
			SETTEXTVISIBLE((track1_AR12), false);
			SETTEXTVISIBLE((track2_AR12), false);
			SETTEXTVISIBLE((track1_AR13), false);
			SETTEXTVISIBLE((track2_AR13), false);
			SETTEXTVISIBLE((track1_AR14), false);
			SETTEXTVISIBLE((track2_AR14), false);
			SETTEXTVISIBLE((track1_AR15), false);
			SETTEXTVISIBLE((track2_AR15), false);
			SETTEXTVISIBLE((track1_AR16), false);
			SETTEXTVISIBLE((track2_AR16), false);
			SETTEXTVISIBLE((track1_AR17), false);
			SETTEXTVISIBLE((track2_AR17), false);
			SETTEXTVISIBLE((track1_AR18), false);
			SETTEXTVISIBLE((track2_AR18), false);
			SETTEXTVISIBLE((track1_AR19), false);
			SETTEXTVISIBLE((track2_AR19), false);
			SETTEXTVISIBLE((track1_AR20), false);
			SETTEXTVISIBLE((track2_AR20), false);
			SETTEXTVISIBLE((track1_AR0), false);
			SETTEXTVISIBLE((track2_AR0), false);

			// Output order runs from the top row (A20) down to the Total row. Each row gives
			// track1, track2, then the fill for the 1 or rising state, then the fill for the 0 or
			// falling state, making 84 series in all.
			return new FormulaPackage(
				new FormulaData[] {
					track1_AR20,
					track2_AR20,
					P20Tramp1,
					P20TrampB1,
					track1_AR19,
					track2_AR19,
					P19Tramp1,
					P19TrampB1,
					track1_AR18,
					track2_AR18,
					P18Tramp1,
					P18TrampB1,
					track1_AR17,
					track2_AR17,
					P17Tramp1,
					P17TrampB1,
					track1_AR16,
					track2_AR16,
					P16Tramp1,
					P16TrampB1,
					track1_AR15,
					track2_AR15,
					P15Tramp1,
					P15TrampB1,
					track1_AR14,
					track2_AR14,
					P14Tramp1,
					P14TrampB1,
					track1_AR13,
					track2_AR13,
					P13Tramp1,
					P13TrampB1,
					track1_AR12,
					track2_AR12,
					trampL1_Red,
					trampL1_Blue,
					track1_AR11,
					track2_AR11,
					P11Tramp1,
					P11TrampB1,
					track1_AR10,
					track2_AR10,
					P10TrampT1,
					P10TrampO1,
					track1_AR9,
					track2_AR9,
					P9TrampT1,
					P9TrampO1,
					track1_AR8,
					track2_AR8,
					P8TrampT1,
					P8TrampO1,
					track1_AR7,
					track2_AR7,
					P7TrampT1,
					P7TrampO1,
					track1_AR6,
					track2_AR6,
					P6TrampT1,
					P6TrampO1,
					track1_AR5,
					track2_AR5,
					P5TrampT1,
					P5TrampO1,
					track1_AR4,
					track2_AR4,
					P4TrampT1,
					P4TrampO1,
					track1_AR3,
					track2_AR3,
					P3TrampT1,
					P3TrampO1,
					track1_AR2,
					track2_AR2,
					P2TrampT1,
					P2TrampO1,
					track1_AR1,
					track2_AR1,
					P1TrampT1,
					P1TrampO1,
					track1_AR0,
					track2_AR0,
					trampG0,
					trampR0,

				   }, "");
		}

		/// <summary>
		/// Display name of the indicator, returned as a constant that does not depend on the data.
		/// </summary>
		public override string LongName

		{
			get
			{
				return "Bands";
			}
		}
		/// <summary>
		/// Returns an empty description; the indicator carries no text beyond its name.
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
