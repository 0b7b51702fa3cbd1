/*
 * Builds a trend-strength oscillator from 22 two-pole Butterworth filters of the bar midpoint,
 * with periods from 3 to 66. Run first flags each faster filter that stands at or above every
 * slower one. It then flags, mirrored, each slower filter that stands at or above every faster
 * one. Half the difference of the two flag counts gives Str, which is compared with its previous
 * bar to split it into coloured partial lines and fills. Bands at the 34-bar mean plus or minus
 * 1.618 deviations, clipped to ±10.5, complete the display series returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// The class has no fields of its own, and all of its work happens in Run.
	/// </summary>
	[UserCategory("HK")]
	public class HK_22MA_Buttered_Strength_3X : FormulaBase
	{
		public HK_22MA_Buttered_Strength_3X()
		{
		}

		/// <summary>
		/// A method invoked to calculate formula result
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// This is assigned first so that OPEN, CLOSE and the helpers below all work on the
			// provider passed to this call.
			base.DataProvider = DP;

			// Each filter smooths the bar midpoint, so open 10 and close 12 give an input of 11.
			// Periods rise by 3, which makes X1 the fastest and X22 the slowest.
			FormulaData X1 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 3);	//频域截断填充
			X1.Name = "X1";
			FormulaData X2 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 6);	//频域截断填充
			X2.Name = "X2";
			FormulaData X3 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 9);	//频域截断填充
			X3.Name = "X3";
			FormulaData X4 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 12);	//频域截断填充
			X4.Name = "X4";
			FormulaData X5 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 15);	//频域截断填充
			X5.Name = "X5";
			FormulaData X6 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 18);	//频域截断填充
			X6.Name = "X6";
			FormulaData X7 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 21);	//频域截断填充
			X7.Name = "X7";
			FormulaData X8 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 24);	//频域截断填充
			X8.Name = "X8";
			FormulaData X9 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 27);	//频域截断填充
			X9.Name = "X9";
			FormulaData X10 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 30);	//频域截断填充
			X10.Name = "X10";
			FormulaData X11 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 33);	//频域截断填充
			X11.Name = "X11";
			FormulaData X12 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 36);	//频域截断填充
			X12.Name = "X12";
			FormulaData X13 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 39);	//频域截断填充
			X13.Name = "X13";
			FormulaData X14 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 42);	//频域截断填充
			X14.Name = "X14";
			FormulaData X15 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 45);	//频域截断填充
			X15.Name = "X15";
			FormulaData X16 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 48);	//频域截断填充
			X16.Name = "X16";
			FormulaData X17 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 51);	//频域截断填充
			X17.Name = "X17";
			FormulaData X18 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 54);	//频域截断填充
			X18.Name = "X18";
			FormulaData X19 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 57);	//频域截断填充
			X19.Name = "X19";
			FormulaData X20 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 60);	//频域截断填充
			X20.Name = "X20";
			FormulaData X21 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 63);	//频域截断填充
			X21.Name = "X21";
			FormulaData X22 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 66);	//频域截断填充
			X22.Name = "X22";

			// CuN is true when XN is at or above every slower filter, from X(N+1) through X22. Cu1
			// therefore means the fastest filter leads the whole ribbon upward.
			FormulaData Cu1 = (X1 >= MAX(X2, MAX(X3, MAX(X4, MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))))))))));
			Cu1.Name = "Cu1";
			FormulaData Cu2 = (X2 >= MAX(X3, MAX(X4, MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))))))));
			Cu2.Name = "Cu2";
			FormulaData Cu3 = (X3 >= MAX(X4, MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))))))));
			Cu3.Name = "Cu3";
			FormulaData Cu4 = (X4 >= MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))))));
			Cu4.Name = "Cu4";
			FormulaData Cu5 = (X5 >= MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))))));
			Cu5.Name = "Cu5";
			FormulaData Cu6 = (X6 >= MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))));
			Cu6.Name = "Cu6";
			FormulaData Cu7 = (X7 >= MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))));
			Cu7.Name = "Cu7";
			FormulaData Cu8 = (X8 >= MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))));
			Cu8.Name = "Cu8";
			FormulaData Cu9 = (X9 >= MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))));
			Cu9.Name = "Cu9";
			FormulaData Cu10 = (X10 >= MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))));
			Cu10.Name = "Cu10";
			FormulaData Cu11 = (X11 >= MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))));
			Cu11.Name = "Cu11";
			FormulaData Cu12 = (X12 >= MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))));
			Cu12.Name = "Cu12";
			FormulaData Cu13 = (X13 >= MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))));
			Cu13.Name = "Cu13";
			FormulaData Cu14 = (X14 >= MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))));
			Cu14.Name = "Cu14";
			FormulaData Cu15 = (X15 >= MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))));
			Cu15.Name = "Cu15";
			FormulaData Cu16 = (X16 >= MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))));
			Cu16.Name = "Cu16";
			FormulaData Cu17 = (X17 >= MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))));
			Cu17.Name = "Cu17";
			FormulaData Cu18 = (X18 >= MAX(X19, MAX(X20, MAX(X21, X22))));
			Cu18.Name = "Cu18";
			FormulaData Cu19 = (X19 >= MAX(X20, MAX(X21, X22)));
			Cu19.Name = "Cu19";
			FormulaData Cu20 = (X20 >= MAX(X21, X22));
			Cu20.Name = "Cu20";
			// X22 gets no up flag because nothing is slower than it, which keeps the up side at 21
			// flags.
			FormulaData Cu21 = (X21 >= X22);
			Cu21.Name = "Cu21";
			// The down flags mirror the up flags from the slow end: CdN tests X(23−N) against
			// every faster filter. Because both sides use >=, equal filters raise flags on both
			// sides. If all 22 are equal, every flag is true and Str is 0.
			FormulaData Cd1 = (X22 >= MAX(X21, MAX(X20, MAX(X19, MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))))))))));
			Cd1.Name = "Cd1";
			FormulaData Cd2 = (X21 >= MAX(X20, MAX(X19, MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))))))));
			Cd2.Name = "Cd2";
			FormulaData Cd3 = (X20 >= MAX(X19, MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))))))));
			Cd3.Name = "Cd3";
			FormulaData Cd4 = (X19 >= MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))))));
			Cd4.Name = "Cd4";
			FormulaData Cd5 = (X18 >= MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))))));
			Cd5.Name = "Cd5";
			FormulaData Cd6 = (X17 >= MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))));
			Cd6.Name = "Cd6";
			FormulaData Cd7 = (X16 >= MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))));
			Cd7.Name = "Cd7";
			FormulaData Cd8 = (X15 >= MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))));
			Cd8.Name = "Cd8";
			FormulaData Cd9 = (X14 >= MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))));
			Cd9.Name = "Cd9";
			FormulaData Cd10 = (X13 >= MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))));
			Cd10.Name = "Cd10";
			FormulaData Cd11 = (X12 >= MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))));
			Cd11.Name = "Cd11";
			FormulaData Cd12 = (X11 >= MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))));
			Cd12.Name = "Cd12";
			FormulaData Cd13 = (X10 >= MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))));
			Cd13.Name = "Cd13";
			FormulaData Cd14 = (X9 >= MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))));
			Cd14.Name = "Cd14";
			FormulaData Cd15 = (X8 >= MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))));
			Cd15.Name = "Cd15";
			FormulaData Cd16 = (X7 >= MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))));
			Cd16.Name = "Cd16";
			FormulaData Cd17 = (X6 >= MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))));
			Cd17.Name = "Cd17";
			FormulaData Cd18 = (X5 >= MAX(X4, MAX(X3, MAX(X2, X1))));
			Cd18.Name = "Cd18";
			FormulaData Cd19 = (X4 >= MAX(X3, MAX(X2, X1)));
			Cd19.Name = "Cd19";
			FormulaData Cd20 = (X3 >= MAX(X2, X1));
			Cd20.Name = "Cd20";
			FormulaData Cd21 = (X2 >= X1);
			Cd21.Name = "Cd21";
			// Each true flag adds 1, so Tup runs from 0 to 21, and Tdn does the same for the down
			// side.
			FormulaData Tup = (Cu1 + Cu2 + Cu3 + Cu4 + Cu5 + Cu6 + Cu7 + Cu8 + Cu9 + Cu10 + Cu11 + Cu12 + Cu13 + Cu14 + Cu15 + Cu16 + Cu17 + Cu18 + Cu19 + Cu20 + Cu21);	//强势值
			Tup.Name = "Tup";
			FormulaData Tdn = (Cd1 + Cd2 + Cd3 + Cd4 + Cd5 + Cd6 + Cd7 + Cd8 + Cd9 + Cd10 + Cd11 + Cd12 + Cd13 + Cd14 + Cd15 + Cd16 + Cd17 + Cd18 + Cd19 + Cd20 + Cd21);	//弱势值
			Tdn.Name = "Tdn";
			// Halving bounds Str to ±10.5, the values used for UL, LL and the band clips. A
			// strictly rising ribbon gives Tup 21, Tdn 0 and Str 10.5, while Tup 15 and Tdn 4 give
			// 5.5.
			FormulaData Str = 0.5 * (Tup - Tdn);	//强弱
			Str.Name = "Str";
			// This is Str one bar back, so REF(StrR, 1) below reaches two bars back.
			FormulaData StrR = REF(Str, 1);	//强弱REF
			StrR.Name = "StrR";
			// Bars where Str did not rise become NaN, so the Partline shows only the rising
			// stretches. StrBear shows the falling ones. An unchanged bar passes both tests and
			// appears in both series.
			FormulaData StrBull = IF((Str >= REF(Str, 1)), Str, double.NaN);	//强势变强部分
			StrBull.Name = "StrBull";
			StrBull.SetAttrs("ColorBlue,Partline,Width2");
			FormulaData StrBear = IF((Str <= REF(Str, 1)), Str, double.NaN);	//强势变弱部分
			StrBear.Name = "StrBear";
			StrBear.SetAttrs("ColorRed,Partline,Width2");
			// The same rising/falling split is applied to the lagged series, comparing StrR with
			// Str from two bars back.
			FormulaData StrRBull = IF((StrR >= REF(StrR, 1)), StrR, double.NaN);	//弱势变弱部分
			StrRBull.Name = "StrRBull";
			StrRBull.SetAttrs("ColorBlue,Partline,Width2");
			FormulaData StrRBear = IF((StrR <= REF(StrR, 1)), StrR, double.NaN);	//弱势变强部分
			StrRBear.Name = "StrRBear";
			StrRBear.SetAttrs("ColorRed,Partline,Width2");
			// This fills between Str and StrR on bars where Str rose, and VillageBear fills where
			// it fell. Neither fills when the two are equal.
			FormulaData VillageBull = FILLRGN((Str > StrR), Str, StrR);	//强>弱REF
			VillageBull.SetAttrs("Brush#FF0000FF");
			FormulaData VillageBear = FILLRGN((StrR > Str), Str, StrR);	//弱>强REF
			VillageBear.SetAttrs("Brush#FFFF0000");
			// The upper band is the 34-bar mean of Str plus 1.618 deviations, clipped to 10.5.
			// Mean 6 with deviation 3 gives 10.854, which is drawn as 10.5. Mean 2 with deviation
			// 2 gives 5.236.
			FormulaData UZA = IF((MA(Str, 34) + (FormulaData)1.618 * STD(Str, 34) >= 10.5), 10.5, (MA(Str, 34) + (FormulaData)1.618 * STD(Str, 34)));	//强势超买线
			UZA.Name = "UZA";
			UZA.SetAttrs("width2,ColorBlack");
			// This mirrors UZA, floored at −10.5, and recomputes MA and STD rather than sharing
			// them.
			FormulaData LZA = IF((MA(Str, 34) - (FormulaData)1.618 * STD(Str, 34) <= -10.5), -10.5, (MA(Str, 34) - (FormulaData)1.618 * STD(Str, 34)));	//强势超卖线
			LZA.Name = "LZA";
			LZA.SetAttrs("Width2,ColorBlack");
			// This is a constant series at the top of Str's range, and LL mirrors it at the
			// bottom.
			FormulaData UL = (FormulaData)10.5;	//强势上限
			UL.Name = "UL";
			UL.SetAttrs("Width1,ColorGray");
			FormulaData LL = -10.5;	//强势下限
			LL.Name = "LL";
			LL.SetAttrs("Width1,ColorGray");
			// These hold the larger and smaller of Str and StrR on each bar. The fills below shade
			// only bars where both are above zero or both are below zero. Bars that straddle zero
			// stay unshaded.
			FormulaData mx = MAX(Str, StrR);	//最大强势
			mx.Name = "mx";
			FormulaData mn = MIN(Str, StrR);	//最小强势限
			mn.Name = "mn";
			FormulaData UPColor = FILLRGN((mn > 0), mn, 0);	//强势区红色
			UPColor.SetAttrs("Brush#200000FF");
			FormulaData DNColor = FILLRGN((mx < 0), mx, 0);	//弱势区蓝色
			DNColor.SetAttrs("Brush#20FF0000");
			// Only the eight line series are passed here, and the four fill series are not.
			SETTEXTVISIBLE(StrBull, false);
			SETTEXTVISIBLE(StrBear, false);
			SETTEXTVISIBLE(StrRBull, false);
			SETTEXTVISIBLE(StrRBear, false);
			SETTEXTVISIBLE(UZA, false);
			SETTEXTVISIBLE(LZA, false);
			SETTEXTVISIBLE(UL, false);
			SETTEXTVISIBLE(LL, false);
			// Only these twelve display series are returned. The filters, flags, Tup, Tdn, Str,
			// StrR, mx and mn stay out of the package.
			return new FormulaPackage(new FormulaData[] {
				StrBull,
				StrBear,
				StrRBull,
				StrRBear,
				VillageBull,
				VillageBear,
				UZA,
				LZA,
				UL,
				LL,
				UPColor,
				DNColor
			}, "");
		}

		/// <summary>
		/// Gets the name of the formula
		/// </summary>
		public override string LongName
		{
			get { return ""; }
		}

		/// <summary>
		/// Gets the explanation of the formula
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}
	}
}
