/*
 * Builds an oscillator from 22 two-pole Butterworth-filtered copies of the bar midpoint, (OPEN +
 * CLOSE) / 2. The filter periods run from 6 to 132 in steps of 6. Each filtered line is tested
 * against the highest of the slower lines to make 21 up flags, and against the highest of the
 * faster lines to make 21 down flags. Half the difference of the two counts gives the strength
 * value. Run then lags that value by one bar, splits both into rising and falling segments, shades
 * between and around them, and adds clipped deviation bands; only the twelve packaged series are
 * returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK {
[JalveVel.Edge.UserCategory("HK")]
public class HK_22MA_Buttered_Strength_6X : FormulaBase
{
	public HK_22MA_Buttered_Strength_6X() : base()
	{
	}
	/// <summary>
	/// All work happens in this single pass: filters, then flags, then counts, then plot series, so
	/// each step depends only on series built above it.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP)
	{
		// Stores the provider on the base before OPEN and CLOSE are read in the filter calls
		// below.
		this.DataProvider = DP;
		// Period 6 is the fastest filter; each following line adds 6, so X22 uses 22 × 6 = 132.
		// The same midpoint series feeds every filter, so the lines differ only in smoothing.
		FormulaData X1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 6.0f);
		X1.Name = "X1";
		FormulaData X2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 12.0f);
		X2.Name = "X2";
		FormulaData X3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 18.0f);
		X3.Name = "X3";
		FormulaData X4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 24.0f);
		X4.Name = "X4";
		FormulaData X5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 30.0f);
		X5.Name = "X5";
		FormulaData X6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 36.0f);
		X6.Name = "X6";
		FormulaData X7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 42.0f);
		X7.Name = "X7";
		FormulaData X8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 48.0f);
		X8.Name = "X8";
		FormulaData X9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 54.0f);
		X9.Name = "X9";
		FormulaData X10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 60.0f);
		X10.Name = "X10";
		FormulaData X11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 66.0f);
		X11.Name = "X11";
		FormulaData X12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 72.0f);
		X12.Name = "X12";
		FormulaData X13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 78.0f);
		X13.Name = "X13";
		FormulaData X14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 84.0f);
		X14.Name = "X14";
		FormulaData X15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 90.0f);
		X15.Name = "X15";
		FormulaData X16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 96.0f);
		X16.Name = "X16";
		FormulaData X17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 102.0f);
		X17.Name = "X17";
		FormulaData X18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 108.0f);
		X18.Name = "X18";
		FormulaData X19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 114.0f);
		X19.Name = "X19";
		FormulaData X20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 120.0f);
		X20.Name = "X20";
		FormulaData X21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 126.0f);
		X21.Name = "X21";
		FormulaData X22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0f, 132.0f);
		X22.Name = "X22";
		// Cu1 holds where the fastest line is at or above the highest of all 21 slower lines. The
		// MAX calls are nested pairwise because MAX takes two series at a time. These comparisons
		// are summed into Tup below, so each flag acts as a 0-or-1 count.
		FormulaData CU1 = X1 >= MAX(X2, MAX(X3, MAX(X4, MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))))))));
		CU1.Name = "Cu1";
		FormulaData CU2 = X2 >= MAX(X3, MAX(X4, MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))))))));
		CU2.Name = "Cu2";
		FormulaData CU3 = X3 >= MAX(X4, MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))))));
		CU3.Name = "Cu3";
		FormulaData CU4 = X4 >= MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))))));
		CU4.Name = "Cu4";
		FormulaData CU5 = X5 >= MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))));
		CU5.Name = "Cu5";
		FormulaData CU6 = X6 >= MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))));
		CU6.Name = "Cu6";
		FormulaData CU7 = X7 >= MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))));
		CU7.Name = "Cu7";
		FormulaData CU8 = X8 >= MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))));
		CU8.Name = "Cu8";
		FormulaData CU9 = X9 >= MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))));
		CU9.Name = "Cu9";
		FormulaData CU10 = X10 >= MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))));
		CU10.Name = "Cu10";
		FormulaData CU11 = X11 >= MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))));
		CU11.Name = "Cu11";
		FormulaData CU12 = X12 >= MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))));
		CU12.Name = "Cu12";
		FormulaData CU13 = X13 >= MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))));
		CU13.Name = "Cu13";
		FormulaData CU14 = X14 >= MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))));
		CU14.Name = "Cu14";
		FormulaData CU15 = X15 >= MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))));
		CU15.Name = "Cu15";
		FormulaData CU16 = X16 >= MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))));
		CU16.Name = "Cu16";
		FormulaData CU17 = X17 >= MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))));
		CU17.Name = "Cu17";
		FormulaData CU18 = X18 >= MAX(X19, MAX(X20, MAX(X21, X22)));
		CU18.Name = "Cu18";
		FormulaData CU19 = X19 >= MAX(X20, MAX(X21, X22));
		CU19.Name = "Cu19";
		FormulaData CU20 = X20 >= MAX(X21, X22);
		CU20.Name = "Cu20";
		// The last up flag needs no MAX because only X22 is slower than X21.
		FormulaData CU21 = X21 >= X22;
		CU21.Name = "Cu21";
		// The down flags reverse the direction: each line is tested against the highest of the
		// faster lines. The variables continue as CU22 to CU42, but their names run Cd1 to Cd21.
		// Because both sides use >=, equal lines can set an up flag and a down flag on the same
		// bar.
		FormulaData CU22 = X22 >= MAX(X21, MAX(X20, MAX(X19, MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))))))));
		CU22.Name = "Cd1";
		FormulaData CU23 = X21 >= MAX(X20, MAX(X19, MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))))))));
		CU23.Name = "Cd2";
		FormulaData CU24 = X20 >= MAX(X19, MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))))));
		CU24.Name = "Cd3";
		FormulaData CU25 = X19 >= MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))))));
		CU25.Name = "Cd4";
		FormulaData CU26 = X18 >= MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))));
		CU26.Name = "Cd5";
		FormulaData CU27 = X17 >= MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))));
		CU27.Name = "Cd6";
		FormulaData CU28 = X16 >= MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))));
		CU28.Name = "Cd7";
		FormulaData CU29 = X15 >= MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))));
		CU29.Name = "Cd8";
		FormulaData CU30 = X14 >= MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))));
		CU30.Name = "Cd9";
		FormulaData CU31 = X13 >= MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))));
		CU31.Name = "Cd10";
		FormulaData CU32 = X12 >= MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))));
		CU32.Name = "Cd11";
		FormulaData CU33 = X11 >= MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))));
		CU33.Name = "Cd12";
		FormulaData CU34 = X10 >= MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))));
		CU34.Name = "Cd13";
		FormulaData CU35 = X9 >= MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))));
		CU35.Name = "Cd14";
		FormulaData CU36 = X8 >= MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))));
		CU36.Name = "Cd15";
		FormulaData CU37 = X7 >= MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))));
		CU37.Name = "Cd16";
		FormulaData CU38 = X6 >= MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))));
		CU38.Name = "Cd17";
		FormulaData CU39 = X5 >= MAX(X4, MAX(X3, MAX(X2, X1)));
		CU39.Name = "Cd18";
		FormulaData CU40 = X4 >= MAX(X3, MAX(X2, X1));
		CU40.Name = "Cd19";
		FormulaData CU41 = X3 >= MAX(X2, X1);
		CU41.Name = "Cd20";
		// The last down flag compares only X2 with X1, since X1 is the only faster line.
		FormulaData CU42 = X2 >= X1;
		CU42.Name = "Cd21";
		// Tup counts the satisfied up flags, from 0 to 21.
		FormulaData TUP = CU1 + CU2 + CU3 + CU4 + CU5 + CU6 + CU7 + CU8 + CU9 + CU10 + CU11 + CU12 + CU13 + CU14 + CU15 + CU16 + CU17 + CU18 + CU19 + CU20 + CU21;
		TUP.Name = "Tup";
		// Tdn counts the satisfied down flags, also from 0 to 21.
		FormulaData TDN = CU22 + CU23 + CU24 + CU25 + CU26 + CU27 + CU28 + CU29 + CU30 + CU31 + CU32 + CU33 + CU34 + CU35 + CU36 + CU37 + CU38 + CU39 + CU40 + CU41 + CU42;
		TDN.Name = "Tdn";
		// Halving maps the count difference into the range -10.5 to 10.5. Example: if X1 > X2 > …
		// > X22, all 21 up flags hold and no down flag does, so Str = 0.5 × (21 − 0) = 10.5.
		FormulaData STR = 0.5f * (TUP - TDN);
		STR.Name = "Str";
		// StrR is Str shifted back one bar and serves as the signal line for the crossing fills.
		FormulaData STRR = REF(STR, 1.0f);
		STRR.Name = "StrR";
		// NaN breaks the plotted line, so StrBull draws only on bars where Str did not fall. On
		// bars where Str is unchanged, both StrBull and StrBear carry the value.
		FormulaData PTB = IF((STR >= REF(STR, 1.0f)), STR, double.NaN);
		PTB.Name = "StrBull";
		PTB.SetAttrs("ColorBlue,Partline,Width2");
		FormulaData PTS = IF((STR <= REF(STR, 1.0f)), STR, double.NaN);
		PTS.Name = "StrBear";
		PTS.SetAttrs("ColorRed,Partline,Width2");
		// Applies the same rising/falling split to the lagged series.
		FormulaData PTBR = IF((STRR >= REF(STRR, 1.0f)), STRR, double.NaN);
		PTBR.Name = "StrRBull";
		PTBR.SetAttrs("ColorBlue,Partline,Width2");
		FormulaData PTSR = IF((STRR <= REF(STRR, 1.0f)), STRR, double.NaN);
		PTSR.Name = "StrRBear";
		PTSR.SetAttrs("ColorRed,Partline,Width2");
		// Shades between Str and StrR on bars where Str is above its previous value; the next fill
		// covers the opposite case.
		FormulaData CROSSUP = FILLRGN((STR > STRR), STR, STRR);
		CROSSUP.SetAttrs("Brush#FF0000FF");
		FormulaData CROSSDN = FILLRGN((STRR > STR), STR, STRR);
		CROSSDN.SetAttrs("Brush#FFFF0000");
		// The upper band is the 34-bar mean of Str plus 1.618 standard deviations, capped at 10.5,
		// the highest value Str can reach. Example: a mean of 8 and a deviation of 2 give 11.236,
		// which is shown as 10.5.
		FormulaData UZA = IF((MA(STR, 34.0f) + 1.618 * STD(STR, 34.0f) >= 10.5f), 10.5f, MA(STR, 34.0f) + 1.618 * STD(STR, 34.0f));
		UZA.Name = "UZA";
		UZA.SetAttrs("width2,ColorBlack");
		// The lower band mirrors the upper one: mean minus 1.618 deviations, floored at -10.5.
		FormulaData LZA = IF((MA(STR, 34.0f) - 1.618 * STD(STR, 34.0f) <= -10.5f), -10.5f, MA(STR, 34.0f) - 1.618 * STD(STR, 34.0f));
		LZA.Name = "LZA";
		LZA.SetAttrs("Width2,ColorBlack");
		// Constant guide lines mark the two ends of the Str range.
		FormulaData UL = 10.5f;
		UL.Name = "UL";
		UL.SetAttrs("Width1,ColorGray");
		FormulaData LL = -10.5f;
		LL.Name = "LL";
		LL.SetAttrs("Width1,ColorGray");
		// The larger and smaller of Str and StrR on each bar feed the zero-side shading below.
		FormulaData MXN = MAX(STR, STRR);
		MXN.Name = "mx";
		FormulaData MNN = MIN(STR, STRR);
		MNN.Name = "mn";
		// Shades from the lower of the two lines down to zero only when both lines are above zero.
		// MNC does the same below zero, using the higher line.
		FormulaData MXC = FILLRGN((MNN > 0.0f), MNN, 0.0f);
		MXC.SetAttrs("Brush#200000FF");
		FormulaData MNC = FILLRGN((MXN < 0.0f), MXN, 0.0f);
		MNC.SetAttrs("Brush#20FF0000");
		// Hides the text display for the line and band series. The four fill series are not passed
		// here and keep their default.
		SETTEXTVISIBLE(PTB, false);
		SETTEXTVISIBLE(PTS, false);
		SETTEXTVISIBLE(PTBR, false);
		SETTEXTVISIBLE(PTSR, false);
		SETTEXTVISIBLE(UZA, false);
		SETTEXTVISIBLE(LZA, false);
		SETTEXTVISIBLE(UL, false);
		SETTEXTVISIBLE(LL, false);
		// The array order is the order the series are handed to the platform. The filtered lines,
		// flags, counts, Str, StrR, mx and mn are not returned.
		return new FormulaPackage(new FormulaData[] { PTB, PTS, PTBR, PTSR, CROSSUP, CROSSDN, UZA, LZA, UL, LL, MXC, MNC }, "");
	}
	 /// <summary>
	 /// Both the long name and the description are left empty.
	 /// </summary>
	 public override string LongName { get{ return ""; }  }
	 public override string Description { get{ return ""; }  }
}
}
