/*
 * Draws a chart overlay of seven trailing lines from two-pole Butterworth filters of HIGH and LOW
 * at lengths 3, 5, 8, 13, 21, 34 and 55, with shaded regions between them. For each length, a pair
 * of flags marks bars where C is above the previous bar's filtered high or below the previous
 * bar's filtered low. A comparison of which flag fired more recently then picks whether that
 * length's line follows the filtered low or the filtered high. The fastest line is filled against
 * each slower one, with one brush when it is above and another when it is below. Run sets
 * DataProvider before building any series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Gann_HiLo_Activator_Fib_Fan_Buttered : FormulaBase
	{
		public HK_Gann_HiLo_Activator_Fib_Fan_Buttered() : base()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first, before any series below is built from HIGH, LOW or C.
			DataProvider = DP;

			// Odd-numbered flags test an upward break and even-numbered flags a downward break for
			// the same length. The threshold is the filter's value one bar back, via REF(..., 1),
			// so the current bar's own HIGH or LOW does not feed into it. For example, if the
			// filtered high was 100 on the prior bar and C is 101 now, Con1 is 1.
			var Con1 = IF(C > REF(BUTTERWORTHFILTER_2POLE(HIGH, 3), 1), 1, 0); Con1.Name = "Con1";
			var Con2 = IF(C < REF(BUTTERWORTHFILTER_2POLE(LOW, 3), 1), 1, 0); Con2.Name = "Con2";
			var Con3 = IF(C > REF(BUTTERWORTHFILTER_2POLE(HIGH, 5), 1), 1, 0); Con3.Name = "Con3";
			var Con4 = IF(C < REF(BUTTERWORTHFILTER_2POLE(LOW, 5), 1), 1, 0); Con4.Name = "Con4";
			var Con5 = IF(C > REF(BUTTERWORTHFILTER_2POLE(HIGH, 8), 1), 1, 0); Con5.Name = "Con5";
			var Con6 = IF(C < REF(BUTTERWORTHFILTER_2POLE(LOW, 8), 1), 1, 0); Con6.Name = "Con6";
			var Con7 = IF(C > REF(BUTTERWORTHFILTER_2POLE(HIGH, 13), 1), 1, 0); Con7.Name = "Con7";
			var Con8 = IF(C < REF(BUTTERWORTHFILTER_2POLE(LOW, 13), 1), 1, 0); Con8.Name = "Con8";
			var Con9 = IF(C > REF(BUTTERWORTHFILTER_2POLE(HIGH, 21), 1), 1, 0); Con9.Name = "Con9";
			var Con10 = IF(C < REF(BUTTERWORTHFILTER_2POLE(LOW, 21), 1), 1, 0); Con10.Name = "Con10";
			var Con11 = IF(C > REF(BUTTERWORTHFILTER_2POLE(HIGH, 34), 1), 1, 0); Con11.Name = "Con11";
			var Con12 = IF(C < REF(BUTTERWORTHFILTER_2POLE(LOW, 34), 1), 1, 0); Con12.Name = "Con12";
			var Con13 = IF(C > REF(BUTTERWORTHFILTER_2POLE(HIGH, 55), 1), 1, 0); Con13.Name = "Con13";
			var Con14 = IF(C < REF(BUTTERWORTHFILTER_2POLE(LOW, 55), 1), 1, 0); Con14.Name = "Con14";

			// True when the upward flag fired more recently than the downward one. For example,
			// Con1 last 1 two bars ago and Con2 last 1 five bars ago gives 2 < 5, so Result1 is
			// true. Equal counts give false.
			var Result1 = BARSSINCE(Con1 == 1) < BARSSINCE(Con2 == 1); Result1.Name = "Result1";
			var Result2 = BARSSINCE(Con3 == 1) < BARSSINCE(Con4 == 1); Result2.Name = "Result2";
			var Result3 = BARSSINCE(Con5 == 1) < BARSSINCE(Con6 == 1); Result3.Name = "Result3";
			var Result4 = BARSSINCE(Con7 == 1) < BARSSINCE(Con8 == 1); Result4.Name = "Result4";
			var Result5 = BARSSINCE(Con9 == 1) < BARSSINCE(Con10 == 1); Result5.Name = "Result5";
			var Result6 = BARSSINCE(Con11 == 1) < BARSSINCE(Con12 == 1); Result6.Name = "Result6";
			var Result7 = BARSSINCE(Con13 == 1) < BARSSINCE(Con14 == 1); Result7.Name = "Result7";

			// While the upward break is the more recent, the line sits on the prior bar's filtered
			// low. Otherwise it sits on the prior bar's filtered high, so it flips sides when the
			// other flag fires.
			var HiLoAct1 = IF(Result1 == 1, REF(BUTTERWORTHFILTER_2POLE(LOW, 3), 1), REF(BUTTERWORTHFILTER_2POLE(HIGH, 3), 1));
			HiLoAct1.Name = "HiLoAct1"; HiLoAct1.SetAttrs("Width2,ColorBlack");
			var HiLoAct2 = IF(Result2 == 1, REF(BUTTERWORTHFILTER_2POLE(LOW, 5), 1), REF(BUTTERWORTHFILTER_2POLE(HIGH, 5), 1));
			HiLoAct2.Name = "HiLoAct2"; HiLoAct2.SetAttrs("Width2,ColorBlack");
			var HiLoAct3 = IF(Result3 == 1, REF(BUTTERWORTHFILTER_2POLE(LOW, 8), 1), REF(BUTTERWORTHFILTER_2POLE(HIGH, 8), 1));
			HiLoAct3.Name = "HiLoAct3"; HiLoAct3.SetAttrs("Width2,ColorBlack");
			var HiLoAct4 = IF(Result4 == 1, REF(BUTTERWORTHFILTER_2POLE(LOW, 13), 1), REF(BUTTERWORTHFILTER_2POLE(HIGH, 13), 1));
			HiLoAct4.Name = "HiLoAct4"; HiLoAct4.SetAttrs("Width2,ColorBlack");
			var HiLoAct5 = IF(Result5 == 1, REF(BUTTERWORTHFILTER_2POLE(LOW, 21), 1), REF(BUTTERWORTHFILTER_2POLE(HIGH, 21), 1));
			HiLoAct5.Name = "HiLoAct5"; HiLoAct5.SetAttrs("Width2,ColorBlack");
			var HiLoAct6 = IF(Result6 == 1, REF(BUTTERWORTHFILTER_2POLE(LOW, 34), 1), REF(BUTTERWORTHFILTER_2POLE(HIGH, 34), 1));
			HiLoAct6.Name = "HiLoAct6"; HiLoAct6.SetAttrs("Width2,ColorBlack");
			var HiLoAct7 = IF(Result7 == 1, REF(BUTTERWORTHFILTER_2POLE(LOW, 55), 1), REF(BUTTERWORTHFILTER_2POLE(HIGH, 55), 1));
			HiLoAct7.Name = "HiLoAct7"; HiLoAct7.SetAttrs("Width2,ColorBlack");

			// Every region pairs HiLoAct1 with one slower line, and no two slower lines are paired
			// with each other. On bars where the two lines are equal, both the Buy and the Sell
			// condition are false.
			var Buy1 = FILLRGN(HiLoAct1 > HiLoAct2, HiLoAct1, HiLoAct2); Buy1.SetAttrs("Brush#15008000");
			var Sell1 = FILLRGN(HiLoAct1 < HiLoAct2, HiLoAct1, HiLoAct2); Sell1.SetAttrs("Brush#15800000");
			var Buy2 = FILLRGN(HiLoAct1 > HiLoAct3, HiLoAct1, HiLoAct3); Buy2.SetAttrs("Brush#15008000");
			var Sell2 = FILLRGN(HiLoAct1 < HiLoAct3, HiLoAct1, HiLoAct3); Sell2.SetAttrs("Brush#15800000");
			var Buy3 = FILLRGN(HiLoAct1 > HiLoAct4, HiLoAct1, HiLoAct4); Buy3.SetAttrs("Brush#15008000");
			var Sell3 = FILLRGN(HiLoAct1 < HiLoAct4, HiLoAct1, HiLoAct4); Sell3.SetAttrs("Brush#15800000");
			var Buy4 = FILLRGN(HiLoAct1 > HiLoAct5, HiLoAct1, HiLoAct5); Buy4.SetAttrs("Brush#15008000");
			var Sell4 = FILLRGN(HiLoAct1 < HiLoAct5, HiLoAct1, HiLoAct5); Sell4.SetAttrs("Brush#15800000");
			var Buy5 = FILLRGN(HiLoAct1 > HiLoAct6, HiLoAct1, HiLoAct6); Buy5.SetAttrs("Brush#15008000");
			var Sell5 = FILLRGN(HiLoAct1 < HiLoAct6, HiLoAct1, HiLoAct6); Sell5.SetAttrs("Brush#15800000");
			var Buy6 = FILLRGN(HiLoAct1 > HiLoAct7, HiLoAct1, HiLoAct7); Buy6.SetAttrs("Brush#15008000");
			var Sell6 = FILLRGN(HiLoAct1 < HiLoAct7, HiLoAct1, HiLoAct7); Sell6.SetAttrs("Brush#15800000");

			// Labels are switched off for the seven lines only, not for the fill regions.
			SETTEXTVISIBLE(HiLoAct1, false);
			SETTEXTVISIBLE(HiLoAct2, false);
			SETTEXTVISIBLE(HiLoAct3, false);
			SETTEXTVISIBLE(HiLoAct4, false);
			SETTEXTVISIBLE(HiLoAct5, false);
			SETTEXTVISIBLE(HiLoAct6, false);
			SETTEXTVISIBLE(HiLoAct7, false);

			// Output order is the seven lines first, then Buy and Sell alternating for each slower
			// line.
			return new FormulaPackage(new FormulaData[] {
				HiLoAct1,
				HiLoAct2,
				HiLoAct3,
				HiLoAct4,
				HiLoAct5,
				HiLoAct6,
				HiLoAct7,
				Buy1,
				Sell1,
				Buy2,
				Sell2,
				Buy3,
				Sell3,
				Buy4,
				Sell4,
				Buy5,
				Sell5,
				Buy6,
				Sell6}, "");
		}

		#region Properties

		/// <summary>
		/// Returns the fixed string "Price" as this formula's long name.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Price";
			}
		}

		/// <summary>
		/// Returns an empty description.
		/// </summary>
		public override string Description
		{
			get
			{
				return
				"";
			}
		}

		#endregion
	}
}
