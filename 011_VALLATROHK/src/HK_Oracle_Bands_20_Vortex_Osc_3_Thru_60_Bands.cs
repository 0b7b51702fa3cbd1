/*
 * Builds a chart of twenty on/off rows, each showing whether a two-line oscillator over one
 * lookback (3, 6, 9 and so on up to 60 bars) is at or above zero, plus a bottom row showing
 * whether the count of such rows rose or fell. Run first stores the data provider. Then, for each
 * period, it sums ATR(1) and the two absolute cross-bar ranges (high against the prior low, low
 * against the prior high), divides each range sum by the ATR sum and subtracts the results. Each
 * difference becomes a 0/1 flag, the flags are summed into Total, and fixed levels from 40 down to
 * -2 in steps of 2 give each row a two-unit strip. Two tracks and two region fills per strip paint
 * it with one brush or the other depending on the flag, and only those tracks and fills are
 * returned; every step reads local series built earlier in Run, so declarations must stay ahead of
 * their uses.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator class listed under the HK user category; it declares no fields, keeps all its
    /// logic in Run, and exposes a display name and an empty description through the overridden
    /// properties at the end.
    /// </summary>
    [UserCategory("HK")]
	public class HK_Oracle_Bands_20_Vortex_Osc_3_Thru_60_Bands : FormulaBase
	{
		/// <summary>
		/// Empty constructor; nothing is prepared ahead of Run, so each call to Run rebuilds every
		/// series from the provider it is given.
		/// </summary>
		public HK_Oracle_Bands_20_Vortex_Osc_3_Thru_60_Bands()
		{
		}

		/// <summary>
		/// Computes all series from the given provider and returns 84 plot items, which are 21 rows
		/// of two tracks and two fills each; the oscillator lines, the flags and Total are locals
		/// and are not listed in the returned package.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
// Stores the incoming provider on the inherited property before any series is built; every HIGH,
// LOW, ATR and REF call below comes after this line, and DP is not used anywhere else.
this.DataProvider = DP;
// trSum1

FormulaData trSum1 =  SUM(ATR(1), 3);
// trSum1 is ATR(1) added up over the last 3 bars and is the shared denominator for VtxP1 and
// VtxM1; each later block repeats the same recipe with the period grown by 3, so block k uses 3k
// bars and block 20 uses 60.
trSum1.Name = "trSum1";

// VtxP1

FormulaData VtxP1 = IF(trSum1 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 3) / trSum1);
// VtxP1 divides the 3-bar sum of |HIGH minus the previous bar's LOW| by trSum1. The quotient is
// still computed on every bar, since C# evaluates both arguments before IF is called; IF only
// picks 0 for the bars where trSum1 is zero. Example: absolute distances 2, 1 and 3 sum to 6, and
// with trSum1 = 8 VtxP1 is 0.75.
VtxP1.Name = "VtxP1";
VtxP1.SetAttrs("ColorGreen");

// VtxM1

FormulaData VtxM1 = IF(trSum1 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 3) / trSum1);
// VtxM1 mirrors VtxP1 with |LOW minus the previous bar's HIGH| over the same 3 bars; range sums of
// 4 against the same trSum1 of 8 give 0.5. Because both lines share one denominator, their
// difference equals (sumP - sumM) / trSum1.
VtxM1.Name = "VtxM1";
VtxM1.SetAttrs("ColorRed");

// OST1
// OST 1
FormulaData OST1 = VtxP1 - VtxM1;
// OST1 is the difference of the two lines; with the figures above it is 0.75 - 0.5 = 0.25. Only
// its sign is used downstream, where A1 tests OST1 >= 0. When trSum1 is zero both lines are 0, so
// OST1 is 0 and still counts as non-negative.
OST1.Name = "OST1";
OST1.SetAttrs("Colorstick");

// trSum2

FormulaData trSum2 =  SUM(ATR(1), 6);
// Second period, 6 bars; blocks 2 through 20 differ from block 1 only in this number, and it must
// be changed in all three SUM calls of a block together, or a range sum over one window would be
// divided by an ATR sum over another.
trSum2.Name = "trSum2";

// VtxP2

FormulaData VtxP2 = IF(trSum2 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 6) / trSum2);
// Same ratio as VtxP1 over 6 bars; each block recomputes its own ATR sum and range sums from HIGH
// and LOW, so no block reads another block's results.
VtxP2.Name = "VtxP2";
VtxP2.SetAttrs("ColorGreen");

// VtxM2

FormulaData VtxM2 = IF(trSum2 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 6) / trSum2);
VtxM2.Name = "VtxM2";
VtxM2.SetAttrs("ColorRed");

// OST2
// OST 2
FormulaData OST2 = VtxP2 - VtxM2;
OST2.Name = "OST2";
OST2.SetAttrs("Colorstick");

// trSum3

FormulaData trSum3 =  SUM(ATR(1), 9);
trSum3.Name = "trSum3";

// VtxP3

FormulaData VtxP3 = IF(trSum3 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 9) / trSum3);
VtxP3.Name = "VtxP3";
VtxP3.SetAttrs("ColorGreen");

// VtxM3

FormulaData VtxM3 = IF(trSum3 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 9) / trSum3);
VtxM3.Name = "VtxM3";
VtxM3.SetAttrs("ColorRed");

// OST3
// OST 3
FormulaData OST3 = VtxP3 - VtxM3;
OST3.Name = "OST3";
OST3.SetAttrs("Colorstick");

// trSum4

FormulaData trSum4 =  SUM(ATR(1), 12);
trSum4.Name = "trSum4";

// VtxP4

FormulaData VtxP4 = IF(trSum4 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 12) / trSum4);
VtxP4.Name = "VtxP4";
VtxP4.SetAttrs("ColorGreen");

// VtxM4

FormulaData VtxM4 = IF(trSum4 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 12) / trSum4);
VtxM4.Name = "VtxM4";
VtxM4.SetAttrs("ColorRed");

// OST4
// OST 4
FormulaData OST4 = VtxP4 - VtxM4;
OST4.Name = "OST4";
OST4.SetAttrs("Colorstick");

// trSum5

FormulaData trSum5 =  SUM(ATR(1), 15);
trSum5.Name = "trSum5";

// VtxP5

FormulaData VtxP5 = IF(trSum5 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 15) / trSum5);
VtxP5.Name = "VtxP5";
VtxP5.SetAttrs("ColorGreen");

// VtxM5

FormulaData VtxM5 = IF(trSum5 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 15) / trSum5);
VtxM5.Name = "VtxM5";
VtxM5.SetAttrs("ColorRed");

// OST5
// OST 5
FormulaData OST5 = VtxP5 - VtxM5;
OST5.Name = "OST5";
OST5.SetAttrs("Colorstick");

// trSum6

FormulaData trSum6 =  SUM(ATR(1), 18);
trSum6.Name = "trSum6";

// VtxP6

FormulaData VtxP6 = IF(trSum6 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 18) / trSum6);
VtxP6.Name = "VtxP6";
VtxP6.SetAttrs("ColorGreen");

// VtxM6

FormulaData VtxM6 = IF(trSum6 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 18) / trSum6);
VtxM6.Name = "VtxM6";
VtxM6.SetAttrs("ColorRed");

// OST6
// OST 6
FormulaData OST6 = VtxP6 - VtxM6;
OST6.Name = "OST6";
OST6.SetAttrs("Colorstick");

// trSum7

FormulaData trSum7 =  SUM(ATR(1), 21);
trSum7.Name = "trSum7";

// VtxP7

FormulaData VtxP7 = IF(trSum7 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 21) / trSum7);
VtxP7.Name = "VtxP7";
VtxP7.SetAttrs("ColorGreen");

// VtxM7

FormulaData VtxM7 = IF(trSum7 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 21) / trSum7);
VtxM7.Name = "VtxM7";
VtxM7.SetAttrs("ColorRed");

// OST7
// OST 7
FormulaData OST7 = VtxP7 - VtxM7;
OST7.Name = "OST7";
OST7.SetAttrs("Colorstick");

// trSum8

FormulaData trSum8 =  SUM(ATR(1), 24);
trSum8.Name = "trSum8";

// VtxP8

FormulaData VtxP8 = IF(trSum8 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 24) / trSum8);
VtxP8.Name = "VtxP8";
VtxP8.SetAttrs("ColorGreen");

// VtxM8

FormulaData VtxM8 = IF(trSum8 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 24) / trSum8);
VtxM8.Name = "VtxM8";
VtxM8.SetAttrs("ColorRed");

// OST8
// OST 8
FormulaData OST8 = VtxP8 - VtxM8;
OST8.Name = "OST8";
OST8.SetAttrs("Colorstick");

// trSum9

FormulaData trSum9 =  SUM(ATR(1), 27);
trSum9.Name = "trSum9";

// VtxP9

FormulaData VtxP9 = IF(trSum9 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 27) / trSum9);
VtxP9.Name = "VtxP9";
VtxP9.SetAttrs("ColorGreen");

// VtxM9

FormulaData VtxM9 = IF(trSum9 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 27) / trSum9);
VtxM9.Name = "VtxM9";
VtxM9.SetAttrs("ColorRed");

// OST9
// OST 9
FormulaData OST9 = VtxP9 - VtxM9;
OST9.Name = "OST9";
OST9.SetAttrs("Colorstick");

// trSum10

FormulaData trSum10 =  SUM(ATR(1), 30);
// Block 10 uses 30 bars, the longest of the ten short periods whose rows are painted with the
// second brush pair further down.
trSum10.Name = "trSum10";

// VtxP10

FormulaData VtxP10 = IF(trSum10 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 30) / trSum10);
VtxP10.Name = "VtxP10";
VtxP10.SetAttrs("ColorGreen");

// VtxM10

FormulaData VtxM10 = IF(trSum10 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 30) / trSum10);
VtxM10.Name = "VtxM10";
VtxM10.SetAttrs("ColorRed");

// OST10
// OST 10
FormulaData OST10 = VtxP10 - VtxM10;
OST10.Name = "OST10";
OST10.SetAttrs("Colorstick");

// trSum11

FormulaData trSum11 =  SUM(ATR(1), 33);
// Block 11 (33 bars) starts the ten longer periods, whose rows 11 to 20 share the first brush pair
// further down.
trSum11.Name = "trSum11";

// VtxP11

FormulaData VtxP11 = IF(trSum11 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 33) / trSum11);
VtxP11.Name = "VtxP11";
VtxP11.SetAttrs("ColorGreen");

// VtxM11

FormulaData VtxM11 = IF(trSum11 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 33) / trSum11);
VtxM11.Name = "VtxM11";
VtxM11.SetAttrs("ColorRed");

// OST11
// OST 11
FormulaData OST11 = VtxP11 - VtxM11;
OST11.Name = "OST11";
OST11.SetAttrs("Colorstick");

// trSum12

FormulaData trSum12 =  SUM(ATR(1), 36);
trSum12.Name = "trSum12";

// VtxP12

FormulaData VtxP12 = IF(trSum12 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 36) / trSum12);
VtxP12.Name = "VtxP12";
VtxP12.SetAttrs("ColorGreen");

// VtxM12

FormulaData VtxM12 = IF(trSum12 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 36) / trSum12);
VtxM12.Name = "VtxM12";
VtxM12.SetAttrs("ColorRed");

// OST12
// OST 12
FormulaData OST12 = VtxP12 - VtxM12;
OST12.Name = "OST12";
OST12.SetAttrs("Colorstick");

// trSum13

FormulaData trSum13 =  SUM(ATR(1), 39);
trSum13.Name = "trSum13";

// VtxP13

FormulaData VtxP13 = IF(trSum13 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 39) / trSum13);
VtxP13.Name = "VtxP13";
VtxP13.SetAttrs("ColorGreen");

// VtxM13

FormulaData VtxM13 = IF(trSum13 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 39) / trSum13);
VtxM13.Name = "VtxM13";
VtxM13.SetAttrs("ColorRed");

// OST13
// OST 13
FormulaData OST13 = VtxP13 - VtxM13;
OST13.Name = "OST13";
OST13.SetAttrs("Colorstick");

// trSum14

FormulaData trSum14 =  SUM(ATR(1), 42);
trSum14.Name = "trSum14";

// VtxP14

FormulaData VtxP14 = IF(trSum14 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 42) / trSum14);
VtxP14.Name = "VtxP14";
VtxP14.SetAttrs("ColorGreen");

// VtxM14

FormulaData VtxM14 = IF(trSum14 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 42) / trSum14);
VtxM14.Name = "VtxM14";
VtxM14.SetAttrs("ColorRed");

// OST14
// OST 14
FormulaData OST14 = VtxP14 - VtxM14;
OST14.Name = "OST14";
OST14.SetAttrs("Colorstick");

// trSum15

FormulaData trSum15 =  SUM(ATR(1), 45);
trSum15.Name = "trSum15";

// VtxP15

FormulaData VtxP15 = IF(trSum15 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 45) / trSum15);
VtxP15.Name = "VtxP15";
VtxP15.SetAttrs("ColorGreen");

// VtxM15

FormulaData VtxM15 = IF(trSum15 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 45) / trSum15);
VtxM15.Name = "VtxM15";
VtxM15.SetAttrs("ColorRed");

// OST15
// OST 15
FormulaData OST15 = VtxP15 - VtxM15;
OST15.Name = "OST15";
OST15.SetAttrs("Colorstick");

// trSum16

FormulaData trSum16 =  SUM(ATR(1), 48);
trSum16.Name = "trSum16";

// VtxP16

FormulaData VtxP16 = IF(trSum16 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 48) / trSum16);
VtxP16.Name = "VtxP16";
VtxP16.SetAttrs("ColorGreen");

// VtxM16

FormulaData VtxM16 = IF(trSum16 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 48) / trSum16);
VtxM16.Name = "VtxM16";
VtxM16.SetAttrs("ColorRed");

// OST16
// OST 16
FormulaData OST16 = VtxP16 - VtxM16;
OST16.Name = "OST16";
OST16.SetAttrs("Colorstick");

// trSum17

FormulaData trSum17 =  SUM(ATR(1), 51);
trSum17.Name = "trSum17";

// VtxP17

FormulaData VtxP17 = IF(trSum17 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 51) / trSum17);
VtxP17.Name = "VtxP17";
VtxP17.SetAttrs("ColorGreen");

// VtxM17

FormulaData VtxM17 = IF(trSum17 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 51) / trSum17);
VtxM17.Name = "VtxM17";
VtxM17.SetAttrs("ColorRed");

// OST17
// OST 17
FormulaData OST17 = VtxP17 - VtxM17;
OST17.Name = "OST17";
OST17.SetAttrs("Colorstick");

// trSum18

FormulaData trSum18 =  SUM(ATR(1), 54);
trSum18.Name = "trSum18";

// VtxP18

FormulaData VtxP18 = IF(trSum18 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 54) / trSum18);
VtxP18.Name = "VtxP18";
VtxP18.SetAttrs("ColorGreen");

// VtxM18

FormulaData VtxM18 = IF(trSum18 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 54) / trSum18);
VtxM18.Name = "VtxM18";
VtxM18.SetAttrs("ColorRed");

// OST18
// OST 18
FormulaData OST18 = VtxP18 - VtxM18;
OST18.Name = "OST18";
OST18.SetAttrs("Colorstick");

// trSum19

FormulaData trSum19 =  SUM(ATR(1), 57);
trSum19.Name = "trSum19";

// VtxP19

FormulaData VtxP19 = IF(trSum19 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 57) / trSum19);
VtxP19.Name = "VtxP19";
VtxP19.SetAttrs("ColorGreen");

// VtxM19

FormulaData VtxM19 = IF(trSum19 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 57) / trSum19);
VtxM19.Name = "VtxM19";
VtxM19.SetAttrs("ColorRed");

// OST19
// OST 19
FormulaData OST19 = VtxP19 - VtxM19;
OST19.Name = "OST19";
OST19.SetAttrs("Colorstick");

// trSum20

FormulaData trSum20 =  SUM(ATR(1), 60);
// Longest window, 60 bars; its flag A20 is drawn in the top strip of the chart.
trSum20.Name = "trSum20";

// VtxP20

FormulaData VtxP20 = IF(trSum20 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 60) / trSum20);
VtxP20.Name = "VtxP20";
VtxP20.SetAttrs("ColorGreen");

// VtxM20

FormulaData VtxM20 = IF(trSum20 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 60) / trSum20);
VtxM20.Name = "VtxM20";
VtxM20.SetAttrs("ColorRed");

// OST20
// OST 20
FormulaData OST20 = VtxP20 - VtxM20;
OST20.Name = "OST20";
OST20.SetAttrs("Colorstick");

// A1

FormulaData A1 = IF((OST1 >= 0), 1, 0);
// A1 turns OST1 into 1 when it is zero or above and 0 otherwise; the same test is applied to every
// OSTk, so A1 through A20 are each 0 or 1 on every bar. Ties count as 1, so an oscillator sitting
// exactly at zero reads as positive.
A1.Name = "A1";

// A2

FormulaData A2 = IF((OST2 >= 0), 1, 0);
A2.Name = "A2";

// A3

FormulaData A3 = IF((OST3 >= 0), 1, 0);
A3.Name = "A3";

// A4

FormulaData A4 = IF((OST4 >= 0), 1, 0);
A4.Name = "A4";

// A5

FormulaData A5 = IF((OST5 >= 0), 1, 0);
A5.Name = "A5";

// A6

FormulaData A6 = IF((OST6 >= 0), 1, 0);
A6.Name = "A6";

// A7

FormulaData A7 = IF((OST7 >= 0), 1, 0);
A7.Name = "A7";

// A8

FormulaData A8 = IF((OST8 >= 0), 1, 0);
A8.Name = "A8";

// A9

FormulaData A9 = IF((OST9 >= 0), 1, 0);
A9.Name = "A9";

// A10

FormulaData A10 = IF((OST10 >= 0), 1, 0);
A10.Name = "A10";

// A11

FormulaData A11 = IF((OST11 >= 0), 1, 0);
A11.Name = "A11";

// A12

FormulaData A12 = IF((OST12 >= 0), 1, 0);
A12.Name = "A12";

// A13

FormulaData A13 = IF((OST13 >= 0), 1, 0);
A13.Name = "A13";

// A14

FormulaData A14 = IF((OST14 >= 0), 1, 0);
A14.Name = "A14";

// A15

FormulaData A15 = IF((OST15 >= 0), 1, 0);
A15.Name = "A15";

// A16

FormulaData A16 = IF((OST16 >= 0), 1, 0);
A16.Name = "A16";

// A17

FormulaData A17 = IF((OST17 >= 0), 1, 0);
A17.Name = "A17";

// A18

FormulaData A18 = IF((OST18 >= 0), 1, 0);
A18.Name = "A18";

// A19

FormulaData A19 = IF((OST19 >= 0), 1, 0);
A19.Name = "A19";

// A20

FormulaData A20 = IF((OST20 >= 0), 1, 0);
// A20 is the 60-bar flag; it selects the track order and the fill for the top strip built from
// band1 and band2.
A20.Name = "A20";

// Total

FormulaData Total = ((((((((((((((((((A1 + A2) + A3) + A4) + A5) + A6) + A7) + A8) + A9) + A10) + A11) + A12) + A13) + A14) + A15) + A16) + A17) + A18) + A19) + A20;
// Total counts how many of the twenty flags are 1, so it ranges from 0 to 20; for example, 13
// non-negative oscillators give 13. Among the returned rows only AR0 reads it, comparing each bar
// with the previous one.
Total.Name = "Total";
Total.SetAttrs("Width3,ColorBlack");

// TotalA

FormulaData TotalA =  MA(Total, 5);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width3,ColorRed");

// width

FormulaData width =  21;
// width, lowest and highest fix the vertical layout: (42 - 0) / 21 gives BandWidth = 2. Changing
// highest or width moves every strip, because all 22 band levels below are stepped down from
// highest by BandWidth.
width.Name = "width";

// lowest

FormulaData lowest =  0;
lowest.Name = "lowest";

// highest

FormulaData highest =  42;
highest.Name = "highest";

// BandWidth

FormulaData BandWidth = (highest - lowest) / width;
BandWidth.Name = "BandWidth";

// band1

FormulaData band1 = highest - BandWidth;
// band1 = 42 - 2 = 40, and each following band drops by another BandWidth, so bandk = 42 - 2k:
// band20 = 2, band21 = 0 and band22 = -2. Which row a band borders is set only by the indices used
// in the track code.
band1.Name = "band1";

// band2

FormulaData band2 = band1 - BandWidth;
band2.Name = "band2";

// band3

FormulaData band3 = band2 - BandWidth;
band3.Name = "band3";

// band4

FormulaData band4 = band3 - BandWidth;
band4.Name = "band4";

// band5

FormulaData band5 = band4 - BandWidth;
band5.Name = "band5";

// band6

FormulaData band6 = band5 - BandWidth;
band6.Name = "band6";

// band7

FormulaData band7 = band6 - BandWidth;
band7.Name = "band7";

// band8

FormulaData band8 = band7 - BandWidth;
band8.Name = "band8";

// band9

FormulaData band9 = band8 - BandWidth;
band9.Name = "band9";

// band10

FormulaData band10 = band9 - BandWidth;
band10.Name = "band10";

// band11

FormulaData band11 = band10 - BandWidth;
band11.Name = "band11";

// band12

FormulaData band12 = band11 - BandWidth;
band12.Name = "band12";

// band13

FormulaData band13 = band12 - BandWidth;
band13.Name = "band13";

// band14

FormulaData band14 = band13 - BandWidth;
band14.Name = "band14";

// band15

FormulaData band15 = band14 - BandWidth;
band15.Name = "band15";

// band16

FormulaData band16 = band15 - BandWidth;
band16.Name = "band16";

// band17

FormulaData band17 = band16 - BandWidth;
band17.Name = "band17";

// band18

FormulaData band18 = band17 - BandWidth;
band18.Name = "band18";

// band19

FormulaData band19 = band18 - BandWidth;
band19.Name = "band19";

// band20

FormulaData band20 = band19 - BandWidth;
band20.Name = "band20";

// band21

FormulaData band21 = band20 - BandWidth;
band21.Name = "band21";

// band22

FormulaData band22 = band21 - BandWidth;
// band22 sits one step below lowest and is used only as the lower edge of the AR0 row.
band22.Name = "band22";

// track1_AR20

FormulaData track1_AR20 =  IF(A20 == 1, band1, band2);
// The row for A20 spans band1 to band2 (40 to 38). track1 takes the upper level when the flag is 1
// and the lower one when it is 0, and track2 takes the other, so the pair always bounds the same
// two-unit strip and only their order flips with the flag. Row k is built the same way between
// band(21 - k) and band(22 - k).
track1_AR20.Name = "track1_AR20";
track1_AR20.SetAttrs("width2,ColorBlack");

// track2_AR20

FormulaData track2_AR20 =  IF(A20 == 1, band2, band1);
track2_AR20.Name = "track2_AR20";
track2_AR20.SetAttrs("width2,ColorBlack");

// Backgroud1_AR20

FormulaData Backgroud1_AR20 =  FILLRGN(A20 == 1, track1_AR20, track2_AR20);
// Fills between the two tracks on bars where A20 is 1, using the first brush string;
// Backgroud2_AR20 fills the same strip where A20 is 0 with the second. Since A20 is always 0 or 1,
// the two conditions are exact complements and every bar of the strip gets exactly one of the two
// fills.
Backgroud1_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");

// Backgroud2_AR20

FormulaData Backgroud2_AR20 =  FILLRGN(A20 == 0, track1_AR20, track2_AR20);
// Brush for the 0 case; rows 11 to 20 all use this same pair of brush strings.
Backgroud2_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");

// track1_AR19

FormulaData track1_AR19 =  IF(A19 == 1, band2, band3);
// A19 (57 bars) takes the next strip down, band2 to band3 (38 to 36); each step down in row number
// moves the strip one band lower.
track1_AR19.Name = "track1_AR19";
track1_AR19.SetAttrs("width2,ColorBlack");

// track2_AR19

FormulaData track2_AR19 =  IF(A19 == 1, band3, band2);
track2_AR19.Name = "track2_AR19";
track2_AR19.SetAttrs("width2,ColorBlack");

// Backgroud1_AR19

FormulaData Backgroud1_AR19 =  FILLRGN(A19 == 1, track1_AR19, track2_AR19);
Backgroud1_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");

// Backgroud2_AR19

FormulaData Backgroud2_AR19 =  FILLRGN(A19 == 0, track1_AR19, track2_AR19);
Backgroud2_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");

// track1_AR18

FormulaData track1_AR18 =  IF(A18 == 1, band3, band4);
track1_AR18.Name = "track1_AR18";
track1_AR18.SetAttrs("width2,ColorBlack");

// track2_AR18

FormulaData track2_AR18 =  IF(A18 == 1, band4, band3);
track2_AR18.Name = "track2_AR18";
track2_AR18.SetAttrs("width2,ColorBlack");

// Backgroud1_AR18

FormulaData Backgroud1_AR18 =  FILLRGN(A18 == 1, track1_AR18, track2_AR18);
Backgroud1_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");

// Backgroud2_AR18

FormulaData Backgroud2_AR18 =  FILLRGN(A18 == 0, track1_AR18, track2_AR18);
Backgroud2_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");

// track1_AR17

FormulaData track1_AR17 =  IF(A17 == 1, band4, band5);
track1_AR17.Name = "track1_AR17";
track1_AR17.SetAttrs("width2,ColorBlack");

// track2_AR17

FormulaData track2_AR17 =  IF(A17 == 1, band5, band4);
track2_AR17.Name = "track2_AR17";
track2_AR17.SetAttrs("width2,ColorBlack");

// Backgroud1_AR17

FormulaData Backgroud1_AR17 =  FILLRGN(A17 == 1, track1_AR17, track2_AR17);
Backgroud1_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");

// Backgroud2_AR17

FormulaData Backgroud2_AR17 =  FILLRGN(A17 == 0, track1_AR17, track2_AR17);
Backgroud2_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");

// track1_AR16

FormulaData track1_AR16 =  IF(A16 == 1, band5, band6);
track1_AR16.Name = "track1_AR16";
track1_AR16.SetAttrs("width2,ColorBlack");

// track2_AR16

FormulaData track2_AR16 =  IF(A16 == 1, band6, band5);
track2_AR16.Name = "track2_AR16";
track2_AR16.SetAttrs("width2,ColorBlack");

// Backgroud1_AR16

FormulaData Backgroud1_AR16 =  FILLRGN(A16 == 1, track1_AR16, track2_AR16);
Backgroud1_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");

// Backgroud2_AR16

FormulaData Backgroud2_AR16 =  FILLRGN(A16 == 0, track1_AR16, track2_AR16);
Backgroud2_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");

// track1_AR15

FormulaData track1_AR15 =  IF(A15 == 1, band6, band7);
track1_AR15.Name = "track1_AR15";
track1_AR15.SetAttrs("width2,ColorBlack");

// track2_AR15

FormulaData track2_AR15 =  IF(A15 == 1, band7, band6);
track2_AR15.Name = "track2_AR15";
track2_AR15.SetAttrs("width2,ColorBlack");

// Backgroud1_AR15

FormulaData Backgroud1_AR15 =  FILLRGN(A15 == 1, track1_AR15, track2_AR15);
Backgroud1_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");

// Backgroud2_AR15

FormulaData Backgroud2_AR15 =  FILLRGN(A15 == 0, track1_AR15, track2_AR15);
Backgroud2_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");

// track1_AR14

FormulaData track1_AR14 =  IF(A14 == 1, band7, band8);
track1_AR14.Name = "track1_AR14";
track1_AR14.SetAttrs("width2,ColorBlack");

// track2_AR14

FormulaData track2_AR14 =  IF(A14 == 1, band8, band7);
track2_AR14.Name = "track2_AR14";
track2_AR14.SetAttrs("width2,ColorBlack");

// Backgroud1_AR14

FormulaData Backgroud1_AR14 =  FILLRGN(A14 == 1, track1_AR14, track2_AR14);
Backgroud1_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");

// Backgroud2_AR14

FormulaData Backgroud2_AR14 =  FILLRGN(A14 == 0, track1_AR14, track2_AR14);
Backgroud2_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");

// track1_AR13

FormulaData track1_AR13 =  IF(A13 == 1, band8, band9);
track1_AR13.Name = "track1_AR13";
track1_AR13.SetAttrs("width2,ColorBlack");

// track2_AR13

FormulaData track2_AR13 =  IF(A13 == 1, band9, band8);
track2_AR13.Name = "track2_AR13";
track2_AR13.SetAttrs("width2,ColorBlack");

// Backgroud1_AR13

FormulaData Backgroud1_AR13 =  FILLRGN(A13 == 1, track1_AR13, track2_AR13);
Backgroud1_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");

// Backgroud2_AR13

FormulaData Backgroud2_AR13 =  FILLRGN(A13 == 0, track1_AR13, track2_AR13);
Backgroud2_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");

// track1_AR12

FormulaData track1_AR12 =  IF(A12 == 1, band9, band10);
track1_AR12.Name = "track1_AR12";
track1_AR12.SetAttrs("width2,ColorBlack");

// track2_AR12

FormulaData track2_AR12 =  IF(A12 == 1, band10, band9);
track2_AR12.Name = "track2_AR12";
track2_AR12.SetAttrs("width2,ColorBlack");

// Backgroud1_AR12

FormulaData Backgroud1_AR12 =  FILLRGN(A12 == 1, track1_AR12, track2_AR12);
Backgroud1_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");

// Backgroud2_AR12

FormulaData Backgroud2_AR12 =  FILLRGN(A12 == 0, track1_AR12, track2_AR12);
Backgroud2_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");

// track1_AR11

FormulaData track1_AR11 =  IF(A11 == 1, band10, band11);
track1_AR11.Name = "track1_AR11";
track1_AR11.SetAttrs("width2,ColorBlack");

// track2_AR11

FormulaData track2_AR11 =  IF(A11 == 1, band11, band10);
track2_AR11.Name = "track2_AR11";
track2_AR11.SetAttrs("width2,ColorBlack");

// Backgroud1_AR11

FormulaData Backgroud1_AR11 =  FILLRGN(A11 == 1, track1_AR11, track2_AR11);
Backgroud1_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");

// Backgroud2_AR11

FormulaData Backgroud2_AR11 =  FILLRGN(A11 == 0, track1_AR11, track2_AR11);
Backgroud2_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");

// track1_AR10

FormulaData track1_AR10 =  IF(A10 == 1, band11, band12);
track1_AR10.Name = "track1_AR10";
track1_AR10.SetAttrs("width2,ColorBlack");

// track2_AR10

FormulaData track2_AR10 =  IF(A10 == 1, band12, band11);
track2_AR10.Name = "track2_AR10";
track2_AR10.SetAttrs("width2,ColorBlack");

// Backgroud1_AR10

FormulaData Backgroud1_AR10 =  FILLRGN(A10 == 1, track1_AR10, track2_AR10);
// From row 10 down to row 1 (periods 30 to 3) a different pair of brush strings is used, so the
// short-period half of the chart is painted differently from the long-period half.
Backgroud1_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");

// Backgroud2_AR10

FormulaData Backgroud2_AR10 =  FILLRGN(A10 == 0, track1_AR10, track2_AR10);
Backgroud2_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");

// track1_AR9

FormulaData track1_AR9 =  IF(A9 == 1, band12, band13);
track1_AR9.Name = "track1_AR9";
track1_AR9.SetAttrs("width2,ColorBlack");

// track2_AR9

FormulaData track2_AR9 =  IF(A9 == 1, band13, band12);
track2_AR9.Name = "track2_AR9";
track2_AR9.SetAttrs("width2,ColorBlack");

// Backgroud1_AR9

FormulaData Backgroud1_AR9 =  FILLRGN(A9 == 1, track1_AR9, track2_AR9);
Backgroud1_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");

// Backgroud2_AR9

FormulaData Backgroud2_AR9 =  FILLRGN(A9 == 0, track1_AR9, track2_AR9);
Backgroud2_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");

// track1_AR8

FormulaData track1_AR8 =  IF(A8 == 1, band13, band14);
track1_AR8.Name = "track1_AR8";
track1_AR8.SetAttrs("width2,ColorBlack");

// track2_AR8

FormulaData track2_AR8 =  IF(A8 == 1, band14, band13);
track2_AR8.Name = "track2_AR8";
track2_AR8.SetAttrs("width2,ColorBlack");

// Backgroud1_AR8

FormulaData Backgroud1_AR8 =  FILLRGN(A8 == 1, track1_AR8, track2_AR8);
Backgroud1_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");

// Backgroud2_AR8

FormulaData Backgroud2_AR8 =  FILLRGN(A8 == 0, track1_AR8, track2_AR8);
Backgroud2_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");

// track1_AR7

FormulaData track1_AR7 =  IF(A7 == 1, band14, band15);
track1_AR7.Name = "track1_AR7";
track1_AR7.SetAttrs("width2,ColorBlack");

// track2_AR7

FormulaData track2_AR7 =  IF(A7 == 1, band15, band14);
track2_AR7.Name = "track2_AR7";
track2_AR7.SetAttrs("width2,ColorBlack");

// Backgroud1_AR7

FormulaData Backgroud1_AR7 =  FILLRGN(A7 == 1, track1_AR7, track2_AR7);
Backgroud1_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");

// Backgroud2_AR7

FormulaData Backgroud2_AR7 =  FILLRGN(A7 == 0, track1_AR7, track2_AR7);
Backgroud2_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");

// track1_AR6

FormulaData track1_AR6 =  IF(A6 == 1, band15, band16);
track1_AR6.Name = "track1_AR6";
track1_AR6.SetAttrs("width2,ColorBlack");

// track2_AR6

FormulaData track2_AR6 =  IF(A6 == 1, band16, band15);
track2_AR6.Name = "track2_AR6";
track2_AR6.SetAttrs("width2,ColorBlack");

// Backgroud1_AR6

FormulaData Backgroud1_AR6 =  FILLRGN(A6 == 1, track1_AR6, track2_AR6);
Backgroud1_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");

// Backgroud2_AR6

FormulaData Backgroud2_AR6 =  FILLRGN(A6 == 0, track1_AR6, track2_AR6);
Backgroud2_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");

// track1_AR5

FormulaData track1_AR5 =  IF(A5 == 1, band16, band17);
track1_AR5.Name = "track1_AR5";
track1_AR5.SetAttrs("width2,ColorBlack");

// track2_AR5

FormulaData track2_AR5 =  IF(A5 == 1, band17, band16);
track2_AR5.Name = "track2_AR5";
track2_AR5.SetAttrs("width2,ColorBlack");

// Backgroud1_AR5

FormulaData Backgroud1_AR5 =  FILLRGN(A5 == 1, track1_AR5, track2_AR5);
Backgroud1_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");

// Backgroud2_AR5

FormulaData Backgroud2_AR5 =  FILLRGN(A5 == 0, track1_AR5, track2_AR5);
Backgroud2_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");

// track1_AR4

FormulaData track1_AR4 =  IF(A4 == 1, band17, band18);
track1_AR4.Name = "track1_AR4";
track1_AR4.SetAttrs("width2,ColorBlack");

// track2_AR4

FormulaData track2_AR4 =  IF(A4 == 1, band18, band17);
track2_AR4.Name = "track2_AR4";
track2_AR4.SetAttrs("width2,ColorBlack");

// Backgroud1_AR4

FormulaData Backgroud1_AR4 =  FILLRGN(A4 == 1, track1_AR4, track2_AR4);
Backgroud1_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");

// Backgroud2_AR4

FormulaData Backgroud2_AR4 =  FILLRGN(A4 == 0, track1_AR4, track2_AR4);
Backgroud2_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");

// track1_AR3

FormulaData track1_AR3 =  IF(A3 == 1, band18, band19);
track1_AR3.Name = "track1_AR3";
track1_AR3.SetAttrs("width2,ColorBlack");

// track2_AR3

FormulaData track2_AR3 =  IF(A3 == 1, band19, band18);
track2_AR3.Name = "track2_AR3";
track2_AR3.SetAttrs("width2,ColorBlack");

// Backgroud1_AR3

FormulaData Backgroud1_AR3 =  FILLRGN(A3 == 1, track1_AR3, track2_AR3);
Backgroud1_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");

// Backgroud2_AR3

FormulaData Backgroud2_AR3 =  FILLRGN(A3 == 0, track1_AR3, track2_AR3);
Backgroud2_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");

// track1_AR2

FormulaData track1_AR2 =  IF(A2 == 1, band19, band20);
track1_AR2.Name = "track1_AR2";
track1_AR2.SetAttrs("width2,ColorBlack");

// track2_AR2

FormulaData track2_AR2 =  IF(A2 == 1, band20, band19);
track2_AR2.Name = "track2_AR2";
track2_AR2.SetAttrs("width2,ColorBlack");

// Backgroud1_AR2

FormulaData Backgroud1_AR2 =  FILLRGN(A2 == 1, track1_AR2, track2_AR2);
Backgroud1_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");

// Backgroud2_AR2

FormulaData Backgroud2_AR2 =  FILLRGN(A2 == 0, track1_AR2, track2_AR2);
Backgroud2_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");

// track1_AR1

FormulaData track1_AR1 =  IF(A1 == 1, band20, band21);
// A1, the 3-bar flag, sits in the lowest flag strip, band20 to band21 (2 to 0).
track1_AR1.Name = "track1_AR1";
track1_AR1.SetAttrs("width2,ColorBlack");

// track2_AR1

FormulaData track2_AR1 =  IF(A1 == 1, band21, band20);
track2_AR1.Name = "track2_AR1";
track2_AR1.SetAttrs("width2,ColorBlack");

// Backgroud1_AR1

FormulaData Backgroud1_AR1 =  FILLRGN(A1 == 1, track1_AR1, track2_AR1);
Backgroud1_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");

// Backgroud2_AR1

FormulaData Backgroud2_AR1 =  FILLRGN(A1 == 0, track1_AR1, track2_AR1);
Backgroud2_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");

// track1_AR0

FormulaData track1_AR0 =  IF(Total >= REF(Total, 1), band21, band22);
// Bottom row, band21 to band22 (0 to -2), keyed on Total rather than a single flag: the upper
// level goes to track1 when Total is at or above its value on the previous bar. Example: Total
// going from 12 to 12 counts as up, while 12 to 11 counts as down.
track1_AR0.Name = "track1_AR0";
track1_AR0.SetAttrs("width2,ColorBlack");

// track2_AR0

FormulaData track2_AR0 =  IF(Total >= REF(Total, 1), band22, band21);
track2_AR0.Name = "track2_AR0";
track2_AR0.SetAttrs("width2,ColorBlack");

// Backgroud1_AR0

FormulaData Backgroud1_AR0 =  FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
// Fill for a steady or rising Total, with its own brush string; the next fill uses the strict
// opposite, Total < REF(Total, 1), so a tie always falls on this side.
Backgroud1_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");

// Backgroud2_AR0

FormulaData Backgroud2_AR0 =  FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
// Fill for a falling Total, covering the same strip with the other brush string.
Backgroud2_AR0.SetAttrs("ExtendLR,Brush#FF800000");

// hidetrack1_AR1
SETTEXTVISIBLE(track1_AR1, false);
// hidetrack2_AR1
SETTEXTVISIBLE(track2_AR1, false);

// hidetrack1_AR2
SETTEXTVISIBLE(track1_AR2, false);
// hidetrack2_AR2
SETTEXTVISIBLE(track2_AR2, false);

// hidetrack1_AR3
SETTEXTVISIBLE(track1_AR3, false);
// hidetrack2_AR3
SETTEXTVISIBLE(track2_AR3, false);

// hidetrack1_AR4
SETTEXTVISIBLE(track1_AR4, false);
// hidetrack2_AR4
SETTEXTVISIBLE(track2_AR4, false);

// hidetrack1_AR5
SETTEXTVISIBLE(track1_AR5, false);
// hidetrack2_AR5
SETTEXTVISIBLE(track2_AR5, false);

// hidetrack1_AR6
SETTEXTVISIBLE(track1_AR6, false);
// hidetrack2_AR6
SETTEXTVISIBLE(track2_AR6, false);

// hidetrack1_AR7
SETTEXTVISIBLE(track1_AR7, false);
// hidetrack2_AR7
SETTEXTVISIBLE(track2_AR7, false);

// hidetrack1_AR8
SETTEXTVISIBLE(track1_AR8, false);
// hidetrack2_AR8
SETTEXTVISIBLE(track2_AR8, false);

// hidetrack1_AR9
SETTEXTVISIBLE(track1_AR9, false);
// hidetrack2_AR9
SETTEXTVISIBLE(track2_AR9, false);

// hidetrack1_AR10
SETTEXTVISIBLE(track1_AR10, false);
// hidetrack2_AR10
SETTEXTVISIBLE(track2_AR10, false);

// hidetrack1_AR11
SETTEXTVISIBLE(track1_AR11, false);
// hidetrack2_AR11
SETTEXTVISIBLE(track2_AR11, false);

// hidetrack1_AR12
SETTEXTVISIBLE(track1_AR12, false);
// hidetrack2_AR12
SETTEXTVISIBLE(track2_AR12, false);

// hidetrack1_AR13
SETTEXTVISIBLE(track1_AR13, false);
// hidetrack2_AR13
SETTEXTVISIBLE(track2_AR13, false);

// hidetrack1_AR14
SETTEXTVISIBLE(track1_AR14, false);
// hidetrack2_AR14
SETTEXTVISIBLE(track2_AR14, false);

// hidetrack1_AR15
SETTEXTVISIBLE(track1_AR15, false);
// hidetrack2_AR15
SETTEXTVISIBLE(track2_AR15, false);

// hidetrack1_AR16
SETTEXTVISIBLE(track1_AR16, false);
// hidetrack2_AR16
SETTEXTVISIBLE(track2_AR16, false);

// hidetrack1_AR17
SETTEXTVISIBLE(track1_AR17, false);
// hidetrack2_AR17
SETTEXTVISIBLE(track2_AR17, false);

// hidetrack1_AR18
SETTEXTVISIBLE(track1_AR18, false);
// hidetrack2_AR18
SETTEXTVISIBLE(track2_AR18, false);

// hidetrack1_AR19
SETTEXTVISIBLE(track1_AR19, false);
// hidetrack2_AR19
SETTEXTVISIBLE(track2_AR19, false);

// hidetrack1_AR20
SETTEXTVISIBLE(track1_AR20, false);
// hidetrack2_AR20
SETTEXTVISIBLE(track2_AR20, false);

// hidetrack1_AR0
SETTEXTVISIBLE(track1_AR0, false);
// hidetrack2_AR0
SETTEXTVISIBLE(track2_AR0, false);
// Returns the tracks and fills row by row, from AR20 at the top to AR0 at the bottom, four items
// per row; the SETTEXTVISIBLE calls just above switch off the text of every track before the
// package is built. A new row has to be added to this list as well, or it will not be part of the
// package.
return new FormulaPackage(new FormulaData[]{track1_AR20,
track2_AR20,
Backgroud1_AR20,
Backgroud2_AR20,
track1_AR19,
track2_AR19,
Backgroud1_AR19,
Backgroud2_AR19,
track1_AR18,
track2_AR18,
Backgroud1_AR18,
Backgroud2_AR18,
track1_AR17,
track2_AR17,
Backgroud1_AR17,
Backgroud2_AR17,
track1_AR16,
track2_AR16,
Backgroud1_AR16,
Backgroud2_AR16,
track1_AR15,
track2_AR15,
Backgroud1_AR15,
Backgroud2_AR15,
track1_AR14,
track2_AR14,
Backgroud1_AR14,
Backgroud2_AR14,
track1_AR13,
track2_AR13,
Backgroud1_AR13,
Backgroud2_AR13,
track1_AR12,
track2_AR12,
Backgroud1_AR12,
Backgroud2_AR12,
track1_AR11,
track2_AR11,
Backgroud1_AR11,
Backgroud2_AR11,
track1_AR10,
track2_AR10,
Backgroud1_AR10,
Backgroud2_AR10,
track1_AR9,
track2_AR9,
Backgroud1_AR9,
Backgroud2_AR9,
track1_AR8,
track2_AR8,
Backgroud1_AR8,
Backgroud2_AR8,
track1_AR7,
track2_AR7,
Backgroud1_AR7,
Backgroud2_AR7,
track1_AR6,
track2_AR6,
Backgroud1_AR6,
Backgroud2_AR6,
track1_AR5,
track2_AR5,
Backgroud1_AR5,
Backgroud2_AR5,
track1_AR4,
track2_AR4,
Backgroud1_AR4,
Backgroud2_AR4,
track1_AR3,
track2_AR3,
Backgroud1_AR3,
Backgroud2_AR3,
track1_AR2,
track2_AR2,
Backgroud1_AR2,
Backgroud2_AR2,
track1_AR1,
track2_AR1,
Backgroud1_AR1,
Backgroud2_AR1,
track1_AR0,
track2_AR0,
Backgroud1_AR0,
Backgroud2_AR0
}, "");		}

		/// <summary>
		/// Display name reported for this indicator.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}

		/// <summary>
		/// Description is an empty string, so no descriptive text is supplied.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}


	}
}
