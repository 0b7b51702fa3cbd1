/*
 * Builds a trend-strength oscillator from 22 two-pole Butterworth filters of each bar's open/close
 * midpoint, with periods 5 to 110 in steps of 5. Each filter is tested against every filter on one
 * side of it in period order, and the true results are summed into an up count and a down count.
 * Half their difference is the strength line Str, bounded to ±10.5. Run then derives its one-bar
 * lag, rising and falling segments, fills, a clipped 34-bar band and fixed ±10.5 guide lines, and
 * returns only those plotted series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator formula; all of its work happens in Run, which builds the series from the provider
	/// passed in and returns them.
	/// </summary>
	[UserCategory("HK")]
	public class HK_22MA_Buttered_Strength_5X : FormulaBase
	{
		/// <summary>
		/// Returns an empty string, as Description does too.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, so the OPEN and CLOSE read below belong to this
			// call's provider.
			DataProvider = DP;

			// X1 through X22 all filter the same midpoint; only the period changes, 5 for X1 up to
			// 110 for X22, so X(n) has period 5n.
			FormulaData X1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 5);
			X1.Name = "X1";
			FormulaData X2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 10);
			X2.Name = "X2";
			FormulaData X3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 15);
			X3.Name = "X3";
			FormulaData X4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 20);
			X4.Name = "X4";
			FormulaData X5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 25);
			X5.Name = "X5";
			FormulaData X6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 30);
			X6.Name = "X6";
			FormulaData X7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 35);
			X7.Name = "X7";
			FormulaData X8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 40);
			X8.Name = "X8";
			FormulaData X9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 45);
			X9.Name = "X9";
			FormulaData X10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 50);
			X10.Name = "X10";
			FormulaData X11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 55);
			X11.Name = "X11";
			FormulaData X12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 60);
			X12.Name = "X12";
			FormulaData X13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 65);
			X13.Name = "X13";
			FormulaData X14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 70);
			X14.Name = "X14";
			FormulaData X15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 75);
			X15.Name = "X15";
			FormulaData X16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 80);
			X16.Name = "X16";
			FormulaData X17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 85);
			X17.Name = "X17";
			FormulaData X18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 90);
			X18.Name = "X18";
			FormulaData X19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 95);
			X19.Name = "X19";
			FormulaData X20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 100);
			X20.Name = "X20";
			FormulaData X21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 105);
			X21.Name = "X21";
			FormulaData X22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 110);
			X22.Name = "X22";
			// Cu(k) is true where X(k) is at or above every longer-period filter from X(k+1) to
			// X22. Cu1 therefore spans 21 filters and Cu21 spans one, and X22 gets no Cu term.
			FormulaData Cu1 = X1 >= MAX(X2, MAX(X3, MAX(X4, MAX(
				X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(
				X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))))))));
			Cu1.Name = "Cu1";
			FormulaData Cu2 = X2 >= MAX(X3, MAX(X4, MAX(X5, MAX(
				X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(
				X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))))))));
			Cu2.Name = "Cu2";
			FormulaData Cu3 = X3 >= MAX(X4, MAX(X5, MAX(X6, MAX(
				X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(
				X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))))));
			Cu3.Name = "Cu3";
			FormulaData Cu4 = X4 >= MAX(X5, MAX(X6, MAX(X7, MAX(
				X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(
				X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))))));
			Cu4.Name = "Cu4";
			FormulaData Cu5 = X5 >= MAX(X6, MAX(X7, MAX(X8, MAX(
				X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(
				X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))));
			Cu5.Name = "Cu5";
			FormulaData Cu6 = X6 >= MAX(X7, MAX(X8, MAX(X9, MAX(
				X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(
				X19, MAX(X20, MAX(X21, X22)))))))))))))));
			Cu6.Name = "Cu6";
			FormulaData Cu7 = X7 >= MAX(X8, MAX(X9, MAX(X10, MAX(
				X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(
				X20, MAX(X21, X22))))))))))))));
			Cu7.Name = "Cu7";
			FormulaData Cu8 = X8 >= MAX(X9, MAX(X10, MAX(X11, MAX(
				X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(
				X21, X22)))))))))))));
			Cu8.Name = "Cu8";
			FormulaData Cu9 = X9 >= MAX(X10, MAX(X11, MAX(X12, MAX(
				X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))));
			Cu9.Name = "Cu9";
			FormulaData Cu10 = X10 >= MAX(X11, MAX(X12, MAX(X13, MAX(
				X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))));
			Cu10.Name = "Cu10";
			FormulaData Cu11 = X11 >= MAX(X12, MAX(X13, MAX(X14, MAX(
				X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))));
			Cu11.Name = "Cu11";
			FormulaData Cu12 = X12 >= MAX(X13, MAX(X14, MAX(X15, MAX(
				X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))));
			Cu12.Name = "Cu12";
			FormulaData Cu13 = X13 >= MAX(X14, MAX(X15, MAX(X16, MAX(
				X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))));
			Cu13.Name = "Cu13";
			FormulaData Cu14 = X14 >= MAX(X15, MAX(X16, MAX(X17, MAX(
				X18, MAX(X19, MAX(X20, MAX(X21, X22)))))));
			Cu14.Name = "Cu14";
			FormulaData Cu15 = X15 >= MAX(X16, MAX(X17, MAX(X18, MAX(
				X19, MAX(X20, MAX(X21, X22))))));
			Cu15.Name = "Cu15";
			FormulaData Cu16 = X16 >= MAX(X17, MAX(X18, MAX(X19, MAX(
				X20, MAX(X21, X22)))));
			Cu16.Name = "Cu16";
			FormulaData Cu17 = X17 >= MAX(X18, MAX(X19, MAX(X20, MAX(
				X21, X22))));
			Cu17.Name = "Cu17";
			FormulaData Cu18 = X18 >= MAX(X19, MAX(X20, MAX(X21, X22)));
			Cu18.Name = "Cu18";
			FormulaData Cu19 = X19 >= MAX(X20, MAX(X21, X22));
			Cu19.Name = "Cu19";
			FormulaData Cu20 = X20 >= MAX(X21, X22);
			Cu20.Name = "Cu20";
			FormulaData Cu21 = X21 >= X22;
			Cu21.Name = "Cu21";
			// Cd(k) mirrors Cu. It is true where X(23−k) is at or above every shorter-period
			// filter, so Cd1 tests X22 against X1..X21 and Cd21 tests X2 against X1. X1 gets no Cd
			// term.
			FormulaData Cd1 = X22 >= MAX(X21, MAX(X20, MAX(X19, MAX(X18, MAX(X17, MAX(X16, 
				MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(
				X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))))))));
			Cd1.Name = "Cd1";
			FormulaData Cd2 = X21 >= MAX(X20, MAX(X19, MAX(X18, MAX(X17, 
				MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(
				X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))))))));
			Cd2.Name = "Cd2";
			FormulaData Cd3 = X20 >= MAX(X19, MAX(X18, MAX(X17, MAX(
				X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(
				X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))))));
			Cd3.Name = "Cd3";
			FormulaData Cd4 = X19 >= MAX(X18, MAX(X17, MAX(X16, MAX(
				X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(
				X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))))));
			Cd4.Name = "Cd4";
			FormulaData Cd5 = X18 >= MAX(X17, MAX(X16, MAX(X15, MAX(
				X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(
				X4, MAX(X3, MAX(X2, X1))))))))))))))));
			Cd5.Name = "Cd5";
			FormulaData Cd6 = X17 >= MAX(X16, MAX(X15, MAX(X14, MAX(
				X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(
				X3, MAX(X2, X1)))))))))))))));
			Cd6.Name = "Cd6";
			FormulaData Cd7 = X16 >= MAX(X15, MAX(X14, MAX(X13, MAX(
				X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(
				X2, X1))))))))))))));
			Cd7.Name = "Cd7";
			FormulaData Cd8 = X15 >= MAX(X14, MAX(X13, MAX(X12, MAX(
				X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))));
			Cd8.Name = "Cd8";
			FormulaData Cd9 = X14 >= MAX(X13, MAX(X12, MAX(X11, MAX(
				X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))));
			Cd9.Name = "Cd9";
			FormulaData Cd10 = X13 >= MAX(X12, MAX(X11, MAX(X10, MAX(
				X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))));
			Cd10.Name = "Cd10";
			FormulaData Cd11 = X12 >= MAX(X11, MAX(X10, MAX(X9, MAX(
				X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))));
			Cd11.Name = "Cd11";
			FormulaData Cd12 = X11 >= MAX(X10, MAX(X9, MAX(X8, MAX(
				X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))));
			Cd12.Name = "Cd12";
			FormulaData Cd13 = X10 >= MAX(X9, MAX(X8, MAX(X7, MAX(
				X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))));
			Cd13.Name = "Cd13";
			FormulaData Cd14 = X9 >= MAX(X8, MAX(X7, MAX(X6, MAX(
				X5, MAX(X4, MAX(X3, MAX(X2, X1)))))));
			Cd14.Name = "Cd14";
			FormulaData Cd15 = X8 >= MAX(X7, MAX(X6, MAX(
				X5, MAX(X4, MAX(X3, MAX(X2, X1))))));
			Cd15.Name = "Cd15";
			FormulaData Cd16 = X7 >= MAX(X6, MAX(
				X5, MAX(X4, MAX(X3, MAX(X2, X1)))));
			Cd16.Name = "Cd16";
			FormulaData Cd17 = X6 >= MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))));
			Cd17.Name = "Cd17";
			FormulaData Cd18 = X5 >= MAX(X4, MAX(X3, MAX(X2, X1)));
			Cd18.Name = "Cd18";
			FormulaData Cd19 = X4 >= MAX(X3, MAX(X2, X1));
			Cd19.Name = "Cd19";
			FormulaData Cd20 = X3 >= MAX(X2, X1);
			Cd20.Name = "Cd20";
			FormulaData Cd21 = X2 >= X1;
			Cd21.Name = "Cd21";
			// Summing the 21 comparisons counts how many filters lead all their longer-period
			// peers, giving 0 to 21.
			FormulaData Tup = Cu1 + Cu2 + Cu3 + Cu4 + Cu5 + Cu6 + Cu7 + Cu8 + Cu9
				 + Cu10 + Cu11 + Cu12 + Cu13 + Cu14 + Cu15 + Cu16 + Cu17 + Cu18 + Cu19 + Cu20 + Cu21;
			Tup.Name = "Tup";
			// Counts, on the same 0 to 21 scale, how many filters lead all their shorter-period
			// peers.
			FormulaData Tdn = Cd1 + Cd2 + Cd3 + Cd4 + Cd5 + Cd6 + Cd7 + Cd8 + Cd9 + Cd10 
				+ Cd11 + Cd12 + Cd13 + Cd14 + Cd15 + Cd16 + Cd17 + Cd18 + Cd19 + Cd20 + Cd21;
			Tdn.Name = "Tdn";
			// Str ranges from −10.5 to +10.5. If X1 > X2 > … > X22, every Cu holds and no Cd does,
			// so Str = 0.5 × (21 − 0) = 10.5. If all 22 filters are equal, every ≥ test holds on
			// both sides, so Tup = Tdn = 21 and Str = 0.
			FormulaData Str = 0.5 * (Tup - Tdn);
			Str.Name = "Str";
			// StrR is Str shifted back one bar; it is the second line of the pair used by the
			// fills below.
			FormulaData StrR = REF(Str, 1);
			StrR.Name = "StrR";
			// Keeps Str only on bars where it did not fall, and NaN elsewhere. StrBear below keeps
			// the bars where it did not rise, so flat bars appear in both and the two segment sets
			// meet there.
			FormulaData StrBull = IF((Str >= REF(Str, 1)), Str, double.NaN);
			StrBull.Name = "StrBull";
			StrBull.SetAttrs("ColorBlue,Partline,Width2");
			FormulaData StrBear = IF((Str <= REF(Str, 1)), Str, double.NaN);
			StrBear.Name = "StrBear";
			StrBear.SetAttrs("ColorRed,Partline,Width2");
			// Applies the same rising/falling split to the lagged line StrR.
			FormulaData StrRBull = IF((StrR >= REF(StrR, 1)), StrR, double.NaN);
			StrRBull.Name = "StrRBull";
			StrRBull.SetAttrs("ColorBlue,Partline,Width2");
			FormulaData StrRBear = IF((StrR <= REF(StrR, 1)), StrR, double.NaN);
			StrRBear.Name = "StrRBear";
			StrRBear.SetAttrs("ColorRed,Partline,Width2");
			// Fills between Str and StrR where Str is above. STG2 below fills the opposite case
			// with a different brush, and neither fills bars where the two are equal.
			FormulaData STG1 = FILLRGN((Str > StrR), Str, StrR);
			STG1.SetAttrs("Brush#FF0000FF");
			FormulaData STG2 = FILLRGN((StrR > Str), Str, StrR);
			STG2.SetAttrs("Brush#FFFF0000");
			// Upper band is the 34-bar mean of Str plus 1.618 standard deviations. It is capped at
			// 10.5, the largest value Str can take. For example, mean 8 and deviation 2 give
			// 11.236, which is plotted as 10.5.
			FormulaData UZA = IF((MA(Str, 34) + 1.618 * STD(Str, 34) >= 10.5), 10.5, MA(Str, 34) + 1.618 * STD(Str, 34));
			UZA.Name = "UZA";
			UZA.SetAttrs("width2,ColorBlack");
			// Lower band mirrors UZA, using the mean minus 1.618 deviations, floored at −10.5.
			FormulaData LZA = IF((MA(Str, 34) - 1.618 * STD(Str, 34) <= -10.5), -10.5, MA(Str, 34) -
				 1.618 * STD(Str, 34));
			LZA.Name = "LZA";
			LZA.SetAttrs("Width2,ColorBlack");
			// Constant guide lines at the ±10.5 limits of Str.
			FormulaData UL = 10.5;
			UL.Name = "UL";
			UL.SetAttrs("Width1,ColorGray");
			FormulaData LL = -10.5;
			LL.Name = "LL";
			LL.SetAttrs("Width1,ColorGray");
			// mx and mn are the larger and smaller of Str and StrR on each bar. They exist only to
			// feed the zero-line fills below and are not returned.
			FormulaData mx = MAX(Str, StrR);
			mx.Name = "mx";
			FormulaData mn = MIN(Str, StrR);
			mn.Name = "mn";
			// Shades from zero up to mn only when both lines are above zero. STGnBear shades from
			// zero down to mx only when both are below zero, so neither fills a bar where the
			// lines straddle zero.
			FormulaData STGnBull = FILLRGN((mn > 0), mn, 0);
			STGnBull.SetAttrs("Brush#200000FF");
			FormulaData STGnBear = FILLRGN((mx < 0), mx, 0);
			STGnBear.SetAttrs("Brush#20FF0000");
			// Hides the value labels of the line series. The fill series are left as they are.
			SETTEXTVISIBLE(StrBull, false);
			SETTEXTVISIBLE(StrBear, false);
			SETTEXTVISIBLE(StrRBull, false);
			SETTEXTVISIBLE(StrRBear, false);
			SETTEXTVISIBLE(UZA, false);
			SETTEXTVISIBLE(LZA, false);
			SETTEXTVISIBLE(UL, false);
			SETTEXTVISIBLE(LL, false);
			// Only these twelve series are returned. The filters, the Cu/Cd flags, Tup, Tdn, Str,
			// StrR, mx and mn are intermediate values that are not part of the package. The array
			// order, line segments first and then fills, bands and guides, is the order the
			// package receives them.
			return new FormulaPackage(new FormulaData[]
			{
				StrBull,
				StrBear,
				StrRBull,
				StrRBear,
				STG1,
				STG2,
				UZA,
				LZA,
				UL,
				LL,
				STGnBull,
				STGnBear
			}, "");
		}
	}
}
