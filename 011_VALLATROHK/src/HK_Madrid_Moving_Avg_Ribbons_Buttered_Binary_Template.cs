/*
 * Turns each bar's open/close midpoint into twenty Butterworth-filtered ribbons and reduces them
 * to state series coded with small whole numbers. The ribbon periods start at BL and grow by INC,
 * and every ribbon is shifted back LB bars. For each ribbon it derives a rising flag, that flag's
 * turn signal, a four-state code, four lagged copies of that code and a change signal for it. The
 * four-state code combines the ribbon's slope with whether the fastest ribbon is at or above the
 * slowest. The rising flags are summed into a breadth count from 0 to 20, which is smoothed and
 * given its own direction and direction-change signals. Run does all of this in one pass and
 * returns 164 series, leaving out the twenty ribbons themselves.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Runtime.CompilerServices;

namespace VALLATRO.HK;

/// <summary>
/// The class keeps its three inputs in public fields and does all its work in Run. Run reads BL,
/// INC and LB on every call, so they must hold their values before Run is called; the constructor
/// only declares them as parameters.
/// </summary>
[UserCategory("HK")]
public class HK_Madrid_Moving_Avg_Ribbons_Buttered_Binary_Template : FormulaBase
{
	/// <summary>
	/// Period of the first and fastest ribbon. Ribbon k, counting from 1, is filtered with period
	/// BL + (k - 1) * INC, so BL is also where the whole ladder of periods starts.
	/// </summary>
	public double BL;

	/// <summary>
	/// Step between neighbouring ribbon periods. For example, with BL = 3 and INC = 3 the periods
	/// run 3, 6, 9 and so on up to 3 + 19 * 3 = 60 for the twentieth ribbon. With a positive step
	/// the last ribbon always has the longest period, which is what makes the B1-versus-B20 test in
	/// every C series a fast-against-slow comparison.
	/// </summary>
	public double INC;

	/// <summary>
	/// Offset passed to REF around every filtered ribbon, so all twenty ribbons and everything
	/// derived from them are read LB bars back. The same shift applies to each ribbon, so
	/// comparisons between ribbons stay aligned on the same bar.
	/// </summary>
	public double LB;

	/// <summary>
	/// Display name reported to the host; it does not depend on the parameter values.
	/// </summary>
	public override string LongName => "Template";

	public override string Description => "";

	/// <summary>
	/// Builds every output as a whole FormulaData series rather than looping over bars: arithmetic,
	/// comparisons, &amp; and IF combine series, and REF(x, n) reads x as it was n bars earlier.
	/// The order of steps matters only because later series are built from earlier ones. The
	/// ribbons come first, then the per-ribbon blocks, and last the breadth count, which needs all
	/// twenty A flags.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP)
	{
		// Stored before anything reads base.OPEN or base.CLOSE, so the midpoint below is taken
		// from the bars of the provider passed in on this call.
		DataProvider = DP;
		// First ribbon: the midpoint (OPEN + CLOSE) / 2 goes through the two-pole Butterworth
		// filter with period BL and is then shifted LB bars back. For example, a bar with open 10
		// and close 12 feeds 11 into the filter. This series also serves as the fast reference
		// that every C series below compares with B20.
		FormulaData formulaData = REF(BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, BL), LB);
		// Each Name labels the series; B1 to B20 are named even though the returned package does
		// not include them.
		formulaData.Name = "B1";
		// Second ribbon with period BL + INC, 6 in the BL = 3, INC = 3 example. The eighteen lines
		// that follow repeat this with multipliers 2 to 19 on INC and differ only in that step.
		FormulaData formulaData2 = REF(BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, BL + 1.0 * INC), LB);
		formulaData2.Name = "B2";
		FormulaData formulaData3 = REF(BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, BL + 2.0 * INC), LB);
		formulaData3.Name = "B3";
		FormulaData formulaData4 = REF(BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, BL + 3.0 * INC), LB);
		formulaData4.Name = "B4";
		FormulaData formulaData5 = REF(BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, BL + 4.0 * INC), LB);
		formulaData5.Name = "B5";
		FormulaData formulaData6 = REF(BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, BL + 5.0 * INC), LB);
		formulaData6.Name = "B6";
		FormulaData formulaData7 = REF(BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, BL + 6.0 * INC), LB);
		formulaData7.Name = "B7";
		FormulaData formulaData8 = REF(BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, BL + 7.0 * INC), LB);
		formulaData8.Name = "B8";
		FormulaData formulaData9 = REF(BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, BL + 8.0 * INC), LB);
		formulaData9.Name = "B9";
		// Tenth ribbon, period BL + 9 * INC, which is 30 with BL = 3 and INC = 3.
		FormulaData formulaData10 = REF(BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, BL + 9.0 * INC), LB);
		formulaData10.Name = "B10";
		FormulaData formulaData11 = REF(BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, BL + 10.0 * INC), LB);
		formulaData11.Name = "B11";
		FormulaData formulaData12 = REF(BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, BL + 11.0 * INC), LB);
		formulaData12.Name = "B12";
		FormulaData formulaData13 = REF(BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, BL + 12.0 * INC), LB);
		formulaData13.Name = "B13";
		FormulaData formulaData14 = REF(BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, BL + 13.0 * INC), LB);
		formulaData14.Name = "B14";
		FormulaData formulaData15 = REF(BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, BL + 14.0 * INC), LB);
		formulaData15.Name = "B15";
		FormulaData formulaData16 = REF(BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, BL + 15.0 * INC), LB);
		formulaData16.Name = "B16";
		FormulaData formulaData17 = REF(BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, BL + 16.0 * INC), LB);
		formulaData17.Name = "B17";
		FormulaData formulaData18 = REF(BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, BL + 17.0 * INC), LB);
		formulaData18.Name = "B18";
		FormulaData formulaData19 = REF(BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, BL + 18.0 * INC), LB);
		formulaData19.Name = "B19";
		// Twentieth and slowest ribbon, period BL + 19 * INC. Besides getting its own block, it is
		// the slow reference in every C series, so changing its period shifts the second half of
		// all twenty four-state codes at once.
		FormulaData formulaData20 = REF(BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, BL + 19.0 * INC), LB);
		formulaData20.Name = "B20";
		// Rising flag for ribbon 1: 1 when the ribbon is at or above its value one bar earlier,
		// otherwise 0. Because the test uses >=, a flat ribbon counts as rising. This flag feeds
		// the breadth total.
		FormulaData formulaData21 = IF(formulaData >= REF(formulaData, 1.0), 1.0, 0.0);
		formulaData21.Name = "A1";
		// Turn signal of the rising flag. It is 1 only on the bar where A1 goes from 0 to 1, -1
		// only where it goes from 1 to 0, and 0 while it holds. For example, A1 running 0, 0, 1,
		// 1, 0 gives A1Sig ?, 0, 1, 0, -1 from the second bar on.
		FormulaData formulaData22 = IF(formulaData21 == 1.0 & REF(formulaData21, 1.0) == 0.0, 1.0, IF(formulaData21 == 0.0 & REF(formulaData21, 1.0) == 1.0, -1.0, 0.0));
		formulaData22.Name = "A1Sig";
		// Four-state code for ribbon 1. The code is 2 when the ribbon is rising and B1 >= B20, 1
		// when rising and B1 < B20, -1 when falling and B1 >= B20, and -2 when falling and B1 <
		// B20. It falls through to 0 only when none of the four comparisons holds. For example, if
		// B1 rose from 100 to 101 while B20 is 99, C1 is 2.
		FormulaData formulaData23 = IF(formulaData >= REF(formulaData, 1.0) & formulaData >= formulaData20, 2.0, IF(formulaData >= REF(formulaData, 1.0) & formulaData < formulaData20, 1.0, IF(formulaData < REF(formulaData, 1.0) & formulaData >= formulaData20, -1.0, IF(formulaData < REF(formulaData, 1.0) & formulaData < formulaData20, -2.0, 0.0))));
		formulaData23.Name = "C1";
		// Lagged copies of C1, one to four bars back (R1C1 to R4C1). They expose the recent
		// history of the code as separate output series, so it can be read without applying REF
		// again.
		FormulaData formulaData24 = REF(formulaData23, 1.0);
		formulaData24.Name = "R1C1";
		FormulaData formulaData25 = REF(formulaData23, 2.0);
		formulaData25.Name = "R2C1";
		FormulaData formulaData26 = REF(formulaData23, 3.0);
		formulaData26.Name = "R3C1";
		FormulaData formulaData27 = REF(formulaData23, 4.0);
		formulaData27.Name = "R4C1";
		// Change signal for C1. It carries the new code on the bar where C1 switches to it and 0
		// while the code repeats. For example, C1 running 1, 1, 2, 2, -1 gives C1Sig ?, 0, 2, 0,
		// -1. A switch into code 0 also reads 0, because code 0 has no branch of its own.
		FormulaData formulaData28 = IF(formulaData23 == 2.0 & REF(formulaData23, 1.0) != 2.0, 2.0, IF(formulaData23 == 1.0 & REF(formulaData23, 1.0) != 1.0, 1.0, IF(formulaData23 == -1.0 & REF(formulaData23, 1.0) != -1.0, -1.0, IF(formulaData23 == -2.0 & REF(formulaData23, 1.0) != -2.0, -2.0, 0.0))));
		formulaData28.Name = "C1Sig";
		// Ribbon 2 block, built the same way as ribbon 1's: rising flag, turn signal, four-state
		// code, four lags and change signal. The same eight-series pattern repeats for every
		// ribbon through B20.
		FormulaData formulaData29 = IF(formulaData2 >= REF(formulaData2, 1.0), 1.0, 0.0);
		formulaData29.Name = "A2";
		FormulaData formulaData30 = IF(formulaData29 == 1.0 & REF(formulaData29, 1.0) == 0.0, 1.0, IF(formulaData29 == 0.0 & REF(formulaData29, 1.0) == 1.0, -1.0, 0.0));
		formulaData30.Name = "A2Sig";
		// Only the slope test uses this block's ribbon (B2). The second half of each branch still
		// compares B1 with B20, and it does so in every C series. So C2 to C20 share that
		// fast-against-slow relation and differ only in whose slope they report.
		FormulaData formulaData31 = IF(formulaData2 >= REF(formulaData2, 1.0) & formulaData >= formulaData20, 2.0, IF(formulaData2 >= REF(formulaData2, 1.0) & formulaData < formulaData20, 1.0, IF(formulaData2 < REF(formulaData2, 1.0) & formulaData >= formulaData20, -1.0, IF(formulaData2 < REF(formulaData2, 1.0) & formulaData < formulaData20, -2.0, 0.0))));
		formulaData31.Name = "C2";
		FormulaData formulaData32 = REF(formulaData31, 1.0);
		formulaData32.Name = "R1C2";
		FormulaData formulaData33 = REF(formulaData31, 2.0);
		formulaData33.Name = "R2C2";
		FormulaData formulaData34 = REF(formulaData31, 3.0);
		formulaData34.Name = "R3C2";
		FormulaData formulaData35 = REF(formulaData31, 4.0);
		formulaData35.Name = "R4C2";
		FormulaData formulaData36 = IF(formulaData31 == 2.0 & REF(formulaData31, 1.0) != 2.0, 2.0, IF(formulaData31 == 1.0 & REF(formulaData31, 1.0) != 1.0, 1.0, IF(formulaData31 == -1.0 & REF(formulaData31, 1.0) != -1.0, -1.0, IF(formulaData31 == -2.0 & REF(formulaData31, 1.0) != -2.0, -2.0, 0.0))));
		formulaData36.Name = "C2Sig";
		// Ribbon 3 block; the slope test now uses B3, while the B1-versus-B20 relation is
		// unchanged.
		FormulaData formulaData37 = IF(formulaData3 >= REF(formulaData3, 1.0), 1.0, 0.0);
		formulaData37.Name = "A3";
		FormulaData formulaData38 = IF(formulaData37 == 1.0 & REF(formulaData37, 1.0) == 0.0, 1.0, IF(formulaData37 == 0.0 & REF(formulaData37, 1.0) == 1.0, -1.0, 0.0));
		formulaData38.Name = "A3Sig";
		FormulaData formulaData39 = IF(formulaData3 >= REF(formulaData3, 1.0) & formulaData >= formulaData20, 2.0, IF(formulaData3 >= REF(formulaData3, 1.0) & formulaData < formulaData20, 1.0, IF(formulaData3 < REF(formulaData3, 1.0) & formulaData >= formulaData20, -1.0, IF(formulaData3 < REF(formulaData3, 1.0) & formulaData < formulaData20, -2.0, 0.0))));
		formulaData39.Name = "C3";
		FormulaData formulaData40 = REF(formulaData39, 1.0);
		formulaData40.Name = "R1C3";
		FormulaData formulaData41 = REF(formulaData39, 2.0);
		formulaData41.Name = "R2C3";
		FormulaData formulaData42 = REF(formulaData39, 3.0);
		formulaData42.Name = "R3C3";
		FormulaData formulaData43 = REF(formulaData39, 4.0);
		formulaData43.Name = "R4C3";
		FormulaData formulaData44 = IF(formulaData39 == 2.0 & REF(formulaData39, 1.0) != 2.0, 2.0, IF(formulaData39 == 1.0 & REF(formulaData39, 1.0) != 1.0, 1.0, IF(formulaData39 == -1.0 & REF(formulaData39, 1.0) != -1.0, -1.0, IF(formulaData39 == -2.0 & REF(formulaData39, 1.0) != -2.0, -2.0, 0.0))));
		formulaData44.Name = "C3Sig";
		FormulaData formulaData45 = IF(formulaData4 >= REF(formulaData4, 1.0), 1.0, 0.0);
		formulaData45.Name = "A4";
		FormulaData formulaData46 = IF(formulaData45 == 1.0 & REF(formulaData45, 1.0) == 0.0, 1.0, IF(formulaData45 == 0.0 & REF(formulaData45, 1.0) == 1.0, -1.0, 0.0));
		formulaData46.Name = "A4Sig";
		FormulaData formulaData47 = IF(formulaData4 >= REF(formulaData4, 1.0) & formulaData >= formulaData20, 2.0, IF(formulaData4 >= REF(formulaData4, 1.0) & formulaData < formulaData20, 1.0, IF(formulaData4 < REF(formulaData4, 1.0) & formulaData >= formulaData20, -1.0, IF(formulaData4 < REF(formulaData4, 1.0) & formulaData < formulaData20, -2.0, 0.0))));
		formulaData47.Name = "C4";
		FormulaData formulaData48 = REF(formulaData47, 1.0);
		formulaData48.Name = "R1C4";
		FormulaData formulaData49 = REF(formulaData47, 2.0);
		formulaData49.Name = "R2C4";
		FormulaData formulaData50 = REF(formulaData47, 3.0);
		formulaData50.Name = "R3C4";
		FormulaData formulaData51 = REF(formulaData47, 4.0);
		formulaData51.Name = "R4C4";
		FormulaData formulaData52 = IF(formulaData47 == 2.0 & REF(formulaData47, 1.0) != 2.0, 2.0, IF(formulaData47 == 1.0 & REF(formulaData47, 1.0) != 1.0, 1.0, IF(formulaData47 == -1.0 & REF(formulaData47, 1.0) != -1.0, -1.0, IF(formulaData47 == -2.0 & REF(formulaData47, 1.0) != -2.0, -2.0, 0.0))));
		formulaData52.Name = "C4Sig";
		FormulaData formulaData53 = IF(formulaData5 >= REF(formulaData5, 1.0), 1.0, 0.0);
		formulaData53.Name = "A5";
		FormulaData formulaData54 = IF(formulaData53 == 1.0 & REF(formulaData53, 1.0) == 0.0, 1.0, IF(formulaData53 == 0.0 & REF(formulaData53, 1.0) == 1.0, -1.0, 0.0));
		formulaData54.Name = "A5Sig";
		FormulaData formulaData55 = IF(formulaData5 >= REF(formulaData5, 1.0) & formulaData >= formulaData20, 2.0, IF(formulaData5 >= REF(formulaData5, 1.0) & formulaData < formulaData20, 1.0, IF(formulaData5 < REF(formulaData5, 1.0) & formulaData >= formulaData20, -1.0, IF(formulaData5 < REF(formulaData5, 1.0) & formulaData < formulaData20, -2.0, 0.0))));
		formulaData55.Name = "C5";
		FormulaData formulaData56 = REF(formulaData55, 1.0);
		formulaData56.Name = "R1C5";
		FormulaData formulaData57 = REF(formulaData55, 2.0);
		formulaData57.Name = "R2C5";
		FormulaData formulaData58 = REF(formulaData55, 3.0);
		formulaData58.Name = "R3C5";
		FormulaData formulaData59 = REF(formulaData55, 4.0);
		formulaData59.Name = "R4C5";
		FormulaData formulaData60 = IF(formulaData55 == 2.0 & REF(formulaData55, 1.0) != 2.0, 2.0, IF(formulaData55 == 1.0 & REF(formulaData55, 1.0) != 1.0, 1.0, IF(formulaData55 == -1.0 & REF(formulaData55, 1.0) != -1.0, -1.0, IF(formulaData55 == -2.0 & REF(formulaData55, 1.0) != -2.0, -2.0, 0.0))));
		formulaData60.Name = "C5Sig";
		// Ribbon 6 block, same eight-series pattern; its rising flag A6 is one of the twenty terms
		// summed into Total.
		FormulaData formulaData61 = IF(formulaData6 >= REF(formulaData6, 1.0), 1.0, 0.0);
		formulaData61.Name = "A6";
		FormulaData formulaData62 = IF(formulaData61 == 1.0 & REF(formulaData61, 1.0) == 0.0, 1.0, IF(formulaData61 == 0.0 & REF(formulaData61, 1.0) == 1.0, -1.0, 0.0));
		formulaData62.Name = "A6Sig";
		FormulaData formulaData63 = IF(formulaData6 >= REF(formulaData6, 1.0) & formulaData >= formulaData20, 2.0, IF(formulaData6 >= REF(formulaData6, 1.0) & formulaData < formulaData20, 1.0, IF(formulaData6 < REF(formulaData6, 1.0) & formulaData >= formulaData20, -1.0, IF(formulaData6 < REF(formulaData6, 1.0) & formulaData < formulaData20, -2.0, 0.0))));
		formulaData63.Name = "C6";
		FormulaData formulaData64 = REF(formulaData63, 1.0);
		formulaData64.Name = "R1C6";
		FormulaData formulaData65 = REF(formulaData63, 2.0);
		formulaData65.Name = "R2C6";
		FormulaData formulaData66 = REF(formulaData63, 3.0);
		formulaData66.Name = "R3C6";
		FormulaData formulaData67 = REF(formulaData63, 4.0);
		formulaData67.Name = "R4C6";
		FormulaData formulaData68 = IF(formulaData63 == 2.0 & REF(formulaData63, 1.0) != 2.0, 2.0, IF(formulaData63 == 1.0 & REF(formulaData63, 1.0) != 1.0, 1.0, IF(formulaData63 == -1.0 & REF(formulaData63, 1.0) != -1.0, -1.0, IF(formulaData63 == -2.0 & REF(formulaData63, 1.0) != -2.0, -2.0, 0.0))));
		formulaData68.Name = "C6Sig";
		FormulaData formulaData69 = IF(formulaData7 >= REF(formulaData7, 1.0), 1.0, 0.0);
		formulaData69.Name = "A7";
		FormulaData formulaData70 = IF(formulaData69 == 1.0 & REF(formulaData69, 1.0) == 0.0, 1.0, IF(formulaData69 == 0.0 & REF(formulaData69, 1.0) == 1.0, -1.0, 0.0));
		formulaData70.Name = "A7Sig";
		FormulaData formulaData71 = IF(formulaData7 >= REF(formulaData7, 1.0) & formulaData >= formulaData20, 2.0, IF(formulaData7 >= REF(formulaData7, 1.0) & formulaData < formulaData20, 1.0, IF(formulaData7 < REF(formulaData7, 1.0) & formulaData >= formulaData20, -1.0, IF(formulaData7 < REF(formulaData7, 1.0) & formulaData < formulaData20, -2.0, 0.0))));
		formulaData71.Name = "C7";
		FormulaData formulaData72 = REF(formulaData71, 1.0);
		formulaData72.Name = "R1C7";
		FormulaData formulaData73 = REF(formulaData71, 2.0);
		formulaData73.Name = "R2C7";
		FormulaData formulaData74 = REF(formulaData71, 3.0);
		formulaData74.Name = "R3C7";
		FormulaData formulaData75 = REF(formulaData71, 4.0);
		formulaData75.Name = "R4C7";
		FormulaData formulaData76 = IF(formulaData71 == 2.0 & REF(formulaData71, 1.0) != 2.0, 2.0, IF(formulaData71 == 1.0 & REF(formulaData71, 1.0) != 1.0, 1.0, IF(formulaData71 == -1.0 & REF(formulaData71, 1.0) != -1.0, -1.0, IF(formulaData71 == -2.0 & REF(formulaData71, 1.0) != -2.0, -2.0, 0.0))));
		formulaData76.Name = "C7Sig";
		FormulaData formulaData77 = IF(formulaData8 >= REF(formulaData8, 1.0), 1.0, 0.0);
		formulaData77.Name = "A8";
		FormulaData formulaData78 = IF(formulaData77 == 1.0 & REF(formulaData77, 1.0) == 0.0, 1.0, IF(formulaData77 == 0.0 & REF(formulaData77, 1.0) == 1.0, -1.0, 0.0));
		formulaData78.Name = "A8Sig";
		FormulaData formulaData79 = IF(formulaData8 >= REF(formulaData8, 1.0) & formulaData >= formulaData20, 2.0, IF(formulaData8 >= REF(formulaData8, 1.0) & formulaData < formulaData20, 1.0, IF(formulaData8 < REF(formulaData8, 1.0) & formulaData >= formulaData20, -1.0, IF(formulaData8 < REF(formulaData8, 1.0) & formulaData < formulaData20, -2.0, 0.0))));
		formulaData79.Name = "C8";
		FormulaData formulaData80 = REF(formulaData79, 1.0);
		formulaData80.Name = "R1C8";
		FormulaData formulaData81 = REF(formulaData79, 2.0);
		formulaData81.Name = "R2C8";
		FormulaData formulaData82 = REF(formulaData79, 3.0);
		formulaData82.Name = "R3C8";
		FormulaData formulaData83 = REF(formulaData79, 4.0);
		formulaData83.Name = "R4C8";
		FormulaData formulaData84 = IF(formulaData79 == 2.0 & REF(formulaData79, 1.0) != 2.0, 2.0, IF(formulaData79 == 1.0 & REF(formulaData79, 1.0) != 1.0, 1.0, IF(formulaData79 == -1.0 & REF(formulaData79, 1.0) != -1.0, -1.0, IF(formulaData79 == -2.0 & REF(formulaData79, 1.0) != -2.0, -2.0, 0.0))));
		formulaData84.Name = "C8Sig";
		FormulaData formulaData85 = IF(formulaData9 >= REF(formulaData9, 1.0), 1.0, 0.0);
		formulaData85.Name = "A9";
		FormulaData formulaData86 = IF(formulaData85 == 1.0 & REF(formulaData85, 1.0) == 0.0, 1.0, IF(formulaData85 == 0.0 & REF(formulaData85, 1.0) == 1.0, -1.0, 0.0));
		formulaData86.Name = "A9Sig";
		FormulaData formulaData87 = IF(formulaData9 >= REF(formulaData9, 1.0) & formulaData >= formulaData20, 2.0, IF(formulaData9 >= REF(formulaData9, 1.0) & formulaData < formulaData20, 1.0, IF(formulaData9 < REF(formulaData9, 1.0) & formulaData >= formulaData20, -1.0, IF(formulaData9 < REF(formulaData9, 1.0) & formulaData < formulaData20, -2.0, 0.0))));
		formulaData87.Name = "C9";
		FormulaData formulaData88 = REF(formulaData87, 1.0);
		formulaData88.Name = "R1C9";
		FormulaData formulaData89 = REF(formulaData87, 2.0);
		formulaData89.Name = "R2C9";
		FormulaData formulaData90 = REF(formulaData87, 3.0);
		formulaData90.Name = "R3C9";
		FormulaData formulaData91 = REF(formulaData87, 4.0);
		formulaData91.Name = "R4C9";
		FormulaData formulaData92 = IF(formulaData87 == 2.0 & REF(formulaData87, 1.0) != 2.0, 2.0, IF(formulaData87 == 1.0 & REF(formulaData87, 1.0) != 1.0, 1.0, IF(formulaData87 == -1.0 & REF(formulaData87, 1.0) != -1.0, -1.0, IF(formulaData87 == -2.0 & REF(formulaData87, 1.0) != -2.0, -2.0, 0.0))));
		formulaData92.Name = "C9Sig";
		// Ribbon 10 block, the midpoint of the ladder, with period BL + 9 * INC.
		FormulaData formulaData93 = IF(formulaData10 >= REF(formulaData10, 1.0), 1.0, 0.0);
		formulaData93.Name = "A10";
		FormulaData formulaData94 = IF(formulaData93 == 1.0 & REF(formulaData93, 1.0) == 0.0, 1.0, IF(formulaData93 == 0.0 & REF(formulaData93, 1.0) == 1.0, -1.0, 0.0));
		formulaData94.Name = "A10Sig";
		FormulaData formulaData95 = IF(formulaData10 >= REF(formulaData10, 1.0) & formulaData >= formulaData20, 2.0, IF(formulaData10 >= REF(formulaData10, 1.0) & formulaData < formulaData20, 1.0, IF(formulaData10 < REF(formulaData10, 1.0) & formulaData >= formulaData20, -1.0, IF(formulaData10 < REF(formulaData10, 1.0) & formulaData < formulaData20, -2.0, 0.0))));
		formulaData95.Name = "C10";
		FormulaData formulaData96 = REF(formulaData95, 1.0);
		formulaData96.Name = "R1C10";
		FormulaData formulaData97 = REF(formulaData95, 2.0);
		formulaData97.Name = "R2C10";
		FormulaData formulaData98 = REF(formulaData95, 3.0);
		formulaData98.Name = "R3C10";
		FormulaData formulaData99 = REF(formulaData95, 4.0);
		formulaData99.Name = "R4C10";
		FormulaData formulaData100 = IF(formulaData95 == 2.0 & REF(formulaData95, 1.0) != 2.0, 2.0, IF(formulaData95 == 1.0 & REF(formulaData95, 1.0) != 1.0, 1.0, IF(formulaData95 == -1.0 & REF(formulaData95, 1.0) != -1.0, -1.0, IF(formulaData95 == -2.0 & REF(formulaData95, 1.0) != -2.0, -2.0, 0.0))));
		formulaData100.Name = "C10Sig";
		FormulaData formulaData101 = IF(formulaData11 >= REF(formulaData11, 1.0), 1.0, 0.0);
		formulaData101.Name = "A11";
		FormulaData formulaData102 = IF(formulaData101 == 1.0 & REF(formulaData101, 1.0) == 0.0, 1.0, IF(formulaData101 == 0.0 & REF(formulaData101, 1.0) == 1.0, -1.0, 0.0));
		formulaData102.Name = "A11Sig";
		FormulaData formulaData103 = IF(formulaData11 >= REF(formulaData11, 1.0) & formulaData >= formulaData20, 2.0, IF(formulaData11 >= REF(formulaData11, 1.0) & formulaData < formulaData20, 1.0, IF(formulaData11 < REF(formulaData11, 1.0) & formulaData >= formulaData20, -1.0, IF(formulaData11 < REF(formulaData11, 1.0) & formulaData < formulaData20, -2.0, 0.0))));
		formulaData103.Name = "C11";
		FormulaData formulaData104 = REF(formulaData103, 1.0);
		formulaData104.Name = "R1C11";
		FormulaData formulaData105 = REF(formulaData103, 2.0);
		formulaData105.Name = "R2C11";
		FormulaData formulaData106 = REF(formulaData103, 3.0);
		formulaData106.Name = "R3C11";
		FormulaData formulaData107 = REF(formulaData103, 4.0);
		formulaData107.Name = "R4C11";
		FormulaData formulaData108 = IF(formulaData103 == 2.0 & REF(formulaData103, 1.0) != 2.0, 2.0, IF(formulaData103 == 1.0 & REF(formulaData103, 1.0) != 1.0, 1.0, IF(formulaData103 == -1.0 & REF(formulaData103, 1.0) != -1.0, -1.0, IF(formulaData103 == -2.0 & REF(formulaData103, 1.0) != -2.0, -2.0, 0.0))));
		formulaData108.Name = "C11Sig";
		FormulaData formulaData109 = IF(formulaData12 >= REF(formulaData12, 1.0), 1.0, 0.0);
		formulaData109.Name = "A12";
		FormulaData formulaData110 = IF(formulaData109 == 1.0 & REF(formulaData109, 1.0) == 0.0, 1.0, IF(formulaData109 == 0.0 & REF(formulaData109, 1.0) == 1.0, -1.0, 0.0));
		formulaData110.Name = "A12Sig";
		FormulaData formulaData111 = IF(formulaData12 >= REF(formulaData12, 1.0) & formulaData >= formulaData20, 2.0, IF(formulaData12 >= REF(formulaData12, 1.0) & formulaData < formulaData20, 1.0, IF(formulaData12 < REF(formulaData12, 1.0) & formulaData >= formulaData20, -1.0, IF(formulaData12 < REF(formulaData12, 1.0) & formulaData < formulaData20, -2.0, 0.0))));
		formulaData111.Name = "C12";
		FormulaData formulaData112 = REF(formulaData111, 1.0);
		formulaData112.Name = "R1C12";
		FormulaData formulaData113 = REF(formulaData111, 2.0);
		formulaData113.Name = "R2C12";
		FormulaData formulaData114 = REF(formulaData111, 3.0);
		formulaData114.Name = "R3C12";
		FormulaData formulaData115 = REF(formulaData111, 4.0);
		formulaData115.Name = "R4C12";
		FormulaData formulaData116 = IF(formulaData111 == 2.0 & REF(formulaData111, 1.0) != 2.0, 2.0, IF(formulaData111 == 1.0 & REF(formulaData111, 1.0) != 1.0, 1.0, IF(formulaData111 == -1.0 & REF(formulaData111, 1.0) != -1.0, -1.0, IF(formulaData111 == -2.0 & REF(formulaData111, 1.0) != -2.0, -2.0, 0.0))));
		formulaData116.Name = "C12Sig";
		FormulaData formulaData117 = IF(formulaData13 >= REF(formulaData13, 1.0), 1.0, 0.0);
		formulaData117.Name = "A13";
		FormulaData formulaData118 = IF(formulaData117 == 1.0 & REF(formulaData117, 1.0) == 0.0, 1.0, IF(formulaData117 == 0.0 & REF(formulaData117, 1.0) == 1.0, -1.0, 0.0));
		formulaData118.Name = "A13Sig";
		FormulaData formulaData119 = IF(formulaData13 >= REF(formulaData13, 1.0) & formulaData >= formulaData20, 2.0, IF(formulaData13 >= REF(formulaData13, 1.0) & formulaData < formulaData20, 1.0, IF(formulaData13 < REF(formulaData13, 1.0) & formulaData >= formulaData20, -1.0, IF(formulaData13 < REF(formulaData13, 1.0) & formulaData < formulaData20, -2.0, 0.0))));
		formulaData119.Name = "C13";
		FormulaData formulaData120 = REF(formulaData119, 1.0);
		formulaData120.Name = "R1C13";
		FormulaData formulaData121 = REF(formulaData119, 2.0);
		formulaData121.Name = "R2C13";
		FormulaData formulaData122 = REF(formulaData119, 3.0);
		formulaData122.Name = "R3C13";
		FormulaData formulaData123 = REF(formulaData119, 4.0);
		formulaData123.Name = "R4C13";
		FormulaData formulaData124 = IF(formulaData119 == 2.0 & REF(formulaData119, 1.0) != 2.0, 2.0, IF(formulaData119 == 1.0 & REF(formulaData119, 1.0) != 1.0, 1.0, IF(formulaData119 == -1.0 & REF(formulaData119, 1.0) != -1.0, -1.0, IF(formulaData119 == -2.0 & REF(formulaData119, 1.0) != -2.0, -2.0, 0.0))));
		formulaData124.Name = "C13Sig";
		FormulaData formulaData125 = IF(formulaData14 >= REF(formulaData14, 1.0), 1.0, 0.0);
		formulaData125.Name = "A14";
		FormulaData formulaData126 = IF(formulaData125 == 1.0 & REF(formulaData125, 1.0) == 0.0, 1.0, IF(formulaData125 == 0.0 & REF(formulaData125, 1.0) == 1.0, -1.0, 0.0));
		formulaData126.Name = "A14Sig";
		FormulaData formulaData127 = IF(formulaData14 >= REF(formulaData14, 1.0) & formulaData >= formulaData20, 2.0, IF(formulaData14 >= REF(formulaData14, 1.0) & formulaData < formulaData20, 1.0, IF(formulaData14 < REF(formulaData14, 1.0) & formulaData >= formulaData20, -1.0, IF(formulaData14 < REF(formulaData14, 1.0) & formulaData < formulaData20, -2.0, 0.0))));
		formulaData127.Name = "C14";
		FormulaData formulaData128 = REF(formulaData127, 1.0);
		formulaData128.Name = "R1C14";
		FormulaData formulaData129 = REF(formulaData127, 2.0);
		formulaData129.Name = "R2C14";
		FormulaData formulaData130 = REF(formulaData127, 3.0);
		formulaData130.Name = "R3C14";
		FormulaData formulaData131 = REF(formulaData127, 4.0);
		formulaData131.Name = "R4C14";
		FormulaData formulaData132 = IF(formulaData127 == 2.0 & REF(formulaData127, 1.0) != 2.0, 2.0, IF(formulaData127 == 1.0 & REF(formulaData127, 1.0) != 1.0, 1.0, IF(formulaData127 == -1.0 & REF(formulaData127, 1.0) != -1.0, -1.0, IF(formulaData127 == -2.0 & REF(formulaData127, 1.0) != -2.0, -2.0, 0.0))));
		formulaData132.Name = "C14Sig";
		// Ribbon 15 block; like every block it only reads its own ribbon plus B1 and B20.
		FormulaData formulaData133 = IF(formulaData15 >= REF(formulaData15, 1.0), 1.0, 0.0);
		formulaData133.Name = "A15";
		FormulaData formulaData134 = IF(formulaData133 == 1.0 & REF(formulaData133, 1.0) == 0.0, 1.0, IF(formulaData133 == 0.0 & REF(formulaData133, 1.0) == 1.0, -1.0, 0.0));
		formulaData134.Name = "A15Sig";
		FormulaData formulaData135 = IF(formulaData15 >= REF(formulaData15, 1.0) & formulaData >= formulaData20, 2.0, IF(formulaData15 >= REF(formulaData15, 1.0) & formulaData < formulaData20, 1.0, IF(formulaData15 < REF(formulaData15, 1.0) & formulaData >= formulaData20, -1.0, IF(formulaData15 < REF(formulaData15, 1.0) & formulaData < formulaData20, -2.0, 0.0))));
		formulaData135.Name = "C15";
		FormulaData formulaData136 = REF(formulaData135, 1.0);
		formulaData136.Name = "R1C15";
		FormulaData formulaData137 = REF(formulaData135, 2.0);
		formulaData137.Name = "R2C15";
		FormulaData formulaData138 = REF(formulaData135, 3.0);
		formulaData138.Name = "R3C15";
		FormulaData formulaData139 = REF(formulaData135, 4.0);
		formulaData139.Name = "R4C15";
		FormulaData formulaData140 = IF(formulaData135 == 2.0 & REF(formulaData135, 1.0) != 2.0, 2.0, IF(formulaData135 == 1.0 & REF(formulaData135, 1.0) != 1.0, 1.0, IF(formulaData135 == -1.0 & REF(formulaData135, 1.0) != -1.0, -1.0, IF(formulaData135 == -2.0 & REF(formulaData135, 1.0) != -2.0, -2.0, 0.0))));
		formulaData140.Name = "C15Sig";
		FormulaData formulaData141 = IF(formulaData16 >= REF(formulaData16, 1.0), 1.0, 0.0);
		formulaData141.Name = "A16";
		FormulaData formulaData142 = IF(formulaData141 == 1.0 & REF(formulaData141, 1.0) == 0.0, 1.0, IF(formulaData141 == 0.0 & REF(formulaData141, 1.0) == 1.0, -1.0, 0.0));
		formulaData142.Name = "A16Sig";
		FormulaData formulaData143 = IF(formulaData16 >= REF(formulaData16, 1.0) & formulaData >= formulaData20, 2.0, IF(formulaData16 >= REF(formulaData16, 1.0) & formulaData < formulaData20, 1.0, IF(formulaData16 < REF(formulaData16, 1.0) & formulaData >= formulaData20, -1.0, IF(formulaData16 < REF(formulaData16, 1.0) & formulaData < formulaData20, -2.0, 0.0))));
		formulaData143.Name = "C16";
		FormulaData formulaData144 = REF(formulaData143, 1.0);
		formulaData144.Name = "R1C16";
		FormulaData formulaData145 = REF(formulaData143, 2.0);
		formulaData145.Name = "R2C16";
		FormulaData formulaData146 = REF(formulaData143, 3.0);
		formulaData146.Name = "R3C16";
		FormulaData formulaData147 = REF(formulaData143, 4.0);
		formulaData147.Name = "R4C16";
		FormulaData formulaData148 = IF(formulaData143 == 2.0 & REF(formulaData143, 1.0) != 2.0, 2.0, IF(formulaData143 == 1.0 & REF(formulaData143, 1.0) != 1.0, 1.0, IF(formulaData143 == -1.0 & REF(formulaData143, 1.0) != -1.0, -1.0, IF(formulaData143 == -2.0 & REF(formulaData143, 1.0) != -2.0, -2.0, 0.0))));
		formulaData148.Name = "C16Sig";
		FormulaData formulaData149 = IF(formulaData17 >= REF(formulaData17, 1.0), 1.0, 0.0);
		formulaData149.Name = "A17";
		FormulaData formulaData150 = IF(formulaData149 == 1.0 & REF(formulaData149, 1.0) == 0.0, 1.0, IF(formulaData149 == 0.0 & REF(formulaData149, 1.0) == 1.0, -1.0, 0.0));
		formulaData150.Name = "A17Sig";
		FormulaData formulaData151 = IF(formulaData17 >= REF(formulaData17, 1.0) & formulaData >= formulaData20, 2.0, IF(formulaData17 >= REF(formulaData17, 1.0) & formulaData < formulaData20, 1.0, IF(formulaData17 < REF(formulaData17, 1.0) & formulaData >= formulaData20, -1.0, IF(formulaData17 < REF(formulaData17, 1.0) & formulaData < formulaData20, -2.0, 0.0))));
		formulaData151.Name = "C17";
		FormulaData formulaData152 = REF(formulaData151, 1.0);
		formulaData152.Name = "R1C17";
		FormulaData formulaData153 = REF(formulaData151, 2.0);
		formulaData153.Name = "R2C17";
		FormulaData formulaData154 = REF(formulaData151, 3.0);
		formulaData154.Name = "R3C17";
		FormulaData formulaData155 = REF(formulaData151, 4.0);
		formulaData155.Name = "R4C17";
		FormulaData formulaData156 = IF(formulaData151 == 2.0 & REF(formulaData151, 1.0) != 2.0, 2.0, IF(formulaData151 == 1.0 & REF(formulaData151, 1.0) != 1.0, 1.0, IF(formulaData151 == -1.0 & REF(formulaData151, 1.0) != -1.0, -1.0, IF(formulaData151 == -2.0 & REF(formulaData151, 1.0) != -2.0, -2.0, 0.0))));
		formulaData156.Name = "C17Sig";
		FormulaData formulaData157 = IF(formulaData18 >= REF(formulaData18, 1.0), 1.0, 0.0);
		formulaData157.Name = "A18";
		FormulaData formulaData158 = IF(formulaData157 == 1.0 & REF(formulaData157, 1.0) == 0.0, 1.0, IF(formulaData157 == 0.0 & REF(formulaData157, 1.0) == 1.0, -1.0, 0.0));
		formulaData158.Name = "A18Sig";
		FormulaData formulaData159 = IF(formulaData18 >= REF(formulaData18, 1.0) & formulaData >= formulaData20, 2.0, IF(formulaData18 >= REF(formulaData18, 1.0) & formulaData < formulaData20, 1.0, IF(formulaData18 < REF(formulaData18, 1.0) & formulaData >= formulaData20, -1.0, IF(formulaData18 < REF(formulaData18, 1.0) & formulaData < formulaData20, -2.0, 0.0))));
		formulaData159.Name = "C18";
		FormulaData formulaData160 = REF(formulaData159, 1.0);
		formulaData160.Name = "R1C18";
		FormulaData formulaData161 = REF(formulaData159, 2.0);
		formulaData161.Name = "R2C18";
		FormulaData formulaData162 = REF(formulaData159, 3.0);
		formulaData162.Name = "R3C18";
		FormulaData formulaData163 = REF(formulaData159, 4.0);
		formulaData163.Name = "R4C18";
		FormulaData formulaData164 = IF(formulaData159 == 2.0 & REF(formulaData159, 1.0) != 2.0, 2.0, IF(formulaData159 == 1.0 & REF(formulaData159, 1.0) != 1.0, 1.0, IF(formulaData159 == -1.0 & REF(formulaData159, 1.0) != -1.0, -1.0, IF(formulaData159 == -2.0 & REF(formulaData159, 1.0) != -2.0, -2.0, 0.0))));
		formulaData164.Name = "C18Sig";
		FormulaData formulaData165 = IF(formulaData19 >= REF(formulaData19, 1.0), 1.0, 0.0);
		formulaData165.Name = "A19";
		FormulaData formulaData166 = IF(formulaData165 == 1.0 & REF(formulaData165, 1.0) == 0.0, 1.0, IF(formulaData165 == 0.0 & REF(formulaData165, 1.0) == 1.0, -1.0, 0.0));
		formulaData166.Name = "A19Sig";
		FormulaData formulaData167 = IF(formulaData19 >= REF(formulaData19, 1.0) & formulaData >= formulaData20, 2.0, IF(formulaData19 >= REF(formulaData19, 1.0) & formulaData < formulaData20, 1.0, IF(formulaData19 < REF(formulaData19, 1.0) & formulaData >= formulaData20, -1.0, IF(formulaData19 < REF(formulaData19, 1.0) & formulaData < formulaData20, -2.0, 0.0))));
		formulaData167.Name = "C19";
		FormulaData formulaData168 = REF(formulaData167, 1.0);
		formulaData168.Name = "R1C19";
		FormulaData formulaData169 = REF(formulaData167, 2.0);
		formulaData169.Name = "R2C19";
		FormulaData formulaData170 = REF(formulaData167, 3.0);
		formulaData170.Name = "R3C19";
		FormulaData formulaData171 = REF(formulaData167, 4.0);
		formulaData171.Name = "R4C19";
		FormulaData formulaData172 = IF(formulaData167 == 2.0 & REF(formulaData167, 1.0) != 2.0, 2.0, IF(formulaData167 == 1.0 & REF(formulaData167, 1.0) != 1.0, 1.0, IF(formulaData167 == -1.0 & REF(formulaData167, 1.0) != -1.0, -1.0, IF(formulaData167 == -2.0 & REF(formulaData167, 1.0) != -2.0, -2.0, 0.0))));
		formulaData172.Name = "C19Sig";
		// Rising flag for the slowest ribbon, with the same >= rule, so a flat B20 counts as
		// rising.
		FormulaData formulaData173 = IF(formulaData20 >= REF(formulaData20, 1.0), 1.0, 0.0);
		formulaData173.Name = "A20";
		FormulaData formulaData174 = IF(formulaData173 == 1.0 & REF(formulaData173, 1.0) == 0.0, 1.0, IF(formulaData173 == 0.0 & REF(formulaData173, 1.0) == 1.0, -1.0, 0.0));
		formulaData174.Name = "A20Sig";
		// In C20 the slope ribbon and the slow reference are the same series, B20. The code
		// therefore pairs B20's own direction with whether B1 is at or above B20. For example, if
		// B20 is falling while B1 is below it, C20 is -2.
		FormulaData formulaData175 = IF(formulaData20 >= REF(formulaData20, 1.0) & formulaData >= formulaData20, 2.0, IF(formulaData20 >= REF(formulaData20, 1.0) & formulaData < formulaData20, 1.0, IF(formulaData20 < REF(formulaData20, 1.0) & formulaData >= formulaData20, -1.0, IF(formulaData20 < REF(formulaData20, 1.0) & formulaData < formulaData20, -2.0, 0.0))));
		formulaData175.Name = "C20";
		FormulaData formulaData176 = REF(formulaData175, 1.0);
		formulaData176.Name = "R1C20";
		FormulaData formulaData177 = REF(formulaData175, 2.0);
		formulaData177.Name = "R2C20";
		FormulaData formulaData178 = REF(formulaData175, 3.0);
		formulaData178.Name = "R3C20";
		FormulaData formulaData179 = REF(formulaData175, 4.0);
		formulaData179.Name = "R4C20";
		FormulaData formulaData180 = IF(formulaData175 == 2.0 & REF(formulaData175, 1.0) != 2.0, 2.0, IF(formulaData175 == 1.0 & REF(formulaData175, 1.0) != 1.0, 1.0, IF(formulaData175 == -1.0 & REF(formulaData175, 1.0) != -1.0, -1.0, IF(formulaData175 == -2.0 & REF(formulaData175, 1.0) != -2.0, -2.0, 0.0))));
		formulaData180.Name = "C20Sig";
		// Breadth count: the sum of the twenty rising flags, so it ranges from 0, all ribbons
		// falling, to 20, all rising or flat. For example, if fourteen ribbons are at or above
		// their previous value, Total is 14. Adding or removing a ribbon block without updating
		// this sum would change its range.
		FormulaData formulaData181 = formulaData21 + formulaData29 + formulaData37 + formulaData45 + formulaData53 + formulaData61 + formulaData69 + formulaData77 + formulaData85 + formulaData93 + formulaData101 + formulaData109 + formulaData117 + formulaData125 + formulaData133 + formulaData141 + formulaData149 + formulaData157 + formulaData165 + formulaData173;
		formulaData181.Name = "Total";
		// Total and TotalA are the only series given width and colour attributes; every other
		// returned series keeps the host's default look.
		formulaData181.SetAttrs("Width3,ColorBlack");
		// Five-bar moving average of the breadth count; it stays within 0 to 20 because it
		// averages values in that range. For example, counts 10, 12, 14, 16, 18 average to 14.
		FormulaData formulaData182 = MA(formulaData181, 5.0);
		formulaData182.Name = "TotalA";
		formulaData182.SetAttrs("Width3,ColorRed");
		// Direction of the breadth count: 1 when Total is above its previous bar, -1 when below, 0
		// when equal. For example, a move from 12 to 14 gives 1, and staying at 14 gives 0.
		FormulaData formulaData183 = IF(formulaData181 > REF(formulaData181, 1.0), 1.0, IF(formulaData181 < REF(formulaData181, 1.0), -1.0, 0.0));
		formulaData183.Name = "BSL";
		// Direction-change signal. It is 1 on the bar where BSL becomes 1 from 0 or -1, -1 where
		// it becomes -1 from 0 or 1, and 0 otherwise, including when BSL drops to 0. For example,
		// BSL running 0, 1, 1, -1, -1, 0, 1 gives BSLSig ?, 1, 0, -1, 0, 0, 1.
		FormulaData formulaData184 = IF(formulaData183 == 1.0 & REF(formulaData183, 1.0) != 1.0, 1.0, IF(formulaData183 == -1.0 & REF(formulaData183, 1.0) != -1.0, -1.0, 0.0));
		formulaData184.Name = "BSLSig";
		// Returns 164 series in a fixed order and leaves out the ribbons B1 to B20. Ribbon k
		// occupies positions 8(k - 1) to 8(k - 1) + 7, in the order A, ASig, C, R1C, R2C, R3C,
		// R4C, CSig. Positions 160 to 163 hold Total, TotalA, BSL and BSLSig. Inserting or
		// removing an entry shifts every later position, and the declared size of 164 must match
		// the number of listed items.
		return new FormulaPackage(new FormulaData[164]
		{
			formulaData21, formulaData22, formulaData23, formulaData24, formulaData25, formulaData26, formulaData27, formulaData28, formulaData29, formulaData30,
			formulaData31, formulaData32, formulaData33, formulaData34, formulaData35, formulaData36, formulaData37, formulaData38, formulaData39, formulaData40,
			formulaData41, formulaData42, formulaData43, formulaData44, formulaData45, formulaData46, formulaData47, formulaData48, formulaData49, formulaData50,
			formulaData51, formulaData52, formulaData53, formulaData54, formulaData55, formulaData56, formulaData57, formulaData58, formulaData59, formulaData60,
			formulaData61, formulaData62, formulaData63, formulaData64, formulaData65, formulaData66, formulaData67, formulaData68, formulaData69, formulaData70,
			formulaData71, formulaData72, formulaData73, formulaData74, formulaData75, formulaData76, formulaData77, formulaData78, formulaData79, formulaData80,
			formulaData81, formulaData82, formulaData83, formulaData84, formulaData85, formulaData86, formulaData87, formulaData88, formulaData89, formulaData90,
			formulaData91, formulaData92, formulaData93, formulaData94, formulaData95, formulaData96, formulaData97, formulaData98, formulaData99, formulaData100,
			formulaData101, formulaData102, formulaData103, formulaData104, formulaData105, formulaData106, formulaData107, formulaData108, formulaData109, formulaData110,
			formulaData111, formulaData112, formulaData113, formulaData114, formulaData115, formulaData116, formulaData117, formulaData118, formulaData119, formulaData120,
			formulaData121, formulaData122, formulaData123, formulaData124, formulaData125, formulaData126, formulaData127, formulaData128, formulaData129, formulaData130,
			formulaData131, formulaData132, formulaData133, formulaData134, formulaData135, formulaData136, formulaData137, formulaData138, formulaData139, formulaData140,
			formulaData141, formulaData142, formulaData143, formulaData144, formulaData145, formulaData146, formulaData147, formulaData148, formulaData149, formulaData150,
			formulaData151, formulaData152, formulaData153, formulaData154, formulaData155, formulaData156, formulaData157, formulaData158, formulaData159, formulaData160,
			formulaData161, formulaData162, formulaData163, formulaData164, formulaData165, formulaData166, formulaData167, formulaData168, formulaData169, formulaData170,
			formulaData171, formulaData172, formulaData173, formulaData174, formulaData175, formulaData176, formulaData177, formulaData178, formulaData179, formulaData180,
			formulaData181, formulaData182, formulaData183, formulaData184
		}, "");
	}

	/// <summary>
	/// Declares the three inputs by name and passes four strings for each. No work is done here
	/// beyond registering them; all computation waits for Run.
	/// </summary>
	public HK_Madrid_Moving_Avg_Ribbons_Buttered_Binary_Template()
	{
		// Input for the first ribbon's period; its strings are 3, 2 and 100.
		AddParam("BL", "3", "2", "100", "", FormulaParamType.Normal);
		// Input for the step between ribbon periods, registered under the name "Inc" with the
		// strings 3, 2 and 100; the field it relates to is spelled INC.
		AddParam("Inc", "3", "2", "100", "", FormulaParamType.Normal);
		// Input for the shift applied to every ribbon; its strings are 0, 0 and 100.
		AddParam("LB", "0", "0", "100", "", FormulaParamType.Normal);
	}
}
