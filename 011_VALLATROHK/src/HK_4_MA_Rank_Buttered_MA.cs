/*
 * Draws two ribbons of smoothed price lines with shaded bands between them. Run smooths the
 * midpoint of open and close with twenty-two two-pole Butterworth filters, with periods from 3 to
 * 250 bars. It then uses AMA to pick eight of them: four consecutive short periods for a blue
 * ribbon and four from a sparser, longer list for a red one. In each ribbon, the first three lines
 * are shaded against the fourth, with one brush where the line is above it and another where it is
 * below.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_4_MA_Rank_Buttered_MA : FormulaBase
	{
		/// <summary>
		/// Run compares AMA only with the whole numbers 1 to 9. Any other value, including 10 or a
		/// fraction, takes the final fallback in every selection.
		/// </summary>
		public double AMA;

		public HK_4_MA_Rank_Buttered_MA()
		{
			// Registers AMA with the strings 1, 1 and 10. These match the nine explicit cases plus
			// the fallback that Run chooses from.
			this.AddParam("AMA", "1", "1", "10", "", FormulaParamType.NormalParam);
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Assigned before any series is built, so that every price read below comes from this
			// provider.
			DataProvider = (DP);

			// Every filter smooths the bar midpoint (OPEN + CLOSE) / 2. All twenty-two are built
			// on each run, whatever AMA selects.
			FormulaData Butt1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3);
			Butt1.Name = ("Butt1");

			FormulaData Butt2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5);
			Butt2.Name = ("Butt2");

			FormulaData Butt3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
			Butt3.Name = ("Butt3");

			FormulaData Butt4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10);
			Butt4.Name = ("Butt4");

			FormulaData Butt5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
			Butt5.Name = ("Butt5");

			FormulaData Butt6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
			Butt6.Name = ("Butt6");

			FormulaData Butt7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
			Butt7.Name = ("Butt7");

			FormulaData Butt8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25);
			Butt8.Name = ("Butt8");

			FormulaData Butt9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
			Butt9.Name = ("Butt9");

			FormulaData Butt10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35);
			Butt10.Name = ("Butt10");

			FormulaData Butt11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
			Butt11.Name = ("Butt11");

			FormulaData Butt12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
			Butt12.Name = ("Butt12");

			FormulaData Butt13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50);
			Butt13.Name = ("Butt13");

			FormulaData Butt14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
			Butt14.Name = ("Butt14");

			FormulaData Butt15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75);
			Butt15.Name = ("Butt15");

			FormulaData Butt16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100);
			Butt16.Name = ("Butt16");

			FormulaData Butt17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 125);
			Butt17.Name = ("Butt17");

			FormulaData Butt18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 150);
			Butt18.Name = ("Butt18");

			FormulaData Butt19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 175);
			Butt19.Name = ("Butt19");

			FormulaData Butt20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200);
			Butt20.Name = ("Butt20");

			FormulaData Butt21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 225);
			Butt21.Name = ("Butt21");

			FormulaData Butt22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 250);
			Butt22.Name = ("Butt22");

			// Ma1 to Ma4 step through consecutive filters. For AMA 1 to 9, Ma1 is Butt(AMA) and
			// Ma2 to Ma4 are the next three. For AMA = 3 that gives periods 8, 10, 12 and 15. Any
			// value outside 1 to 9 gives Butt10 to Butt13, with periods 35, 40, 45 and 50.
			FormulaData Ma1 = IF(AMA == 1, Butt1, IF(AMA == 2, Butt2, IF(AMA == 3, Butt3, IF(AMA == 4, Butt4, IF(AMA == 5, Butt5, IF(AMA == 6, Butt6, IF(AMA == 7, Butt7, IF(AMA == 8, Butt8, IF(AMA == 9, Butt9, Butt10)))))))));
			Ma1.Name = ("Ma1");
			Ma1.SetAttrs("Width2,ColorBlue");

			FormulaData Ma2 = IF(AMA == 1, Butt2, IF(AMA == 2, Butt3, IF(AMA == 3, Butt4, IF(AMA == 4, Butt5, IF(AMA == 5, Butt6, IF(AMA == 6, Butt7, IF(AMA == 7, Butt8, IF(AMA == 8, Butt9, IF(AMA == 9, Butt10, Butt11)))))))));
			Ma2.Name = ("Ma2");
			Ma2.SetAttrs("Width2,ColorBlue");

			FormulaData Ma3 = IF(AMA == 1, Butt3, IF(AMA == 2, Butt4, IF(AMA == 3, Butt5, IF(AMA == 4, Butt6, IF(AMA == 5, Butt7, IF(AMA == 6, Butt8, IF(AMA == 7, Butt9, IF(AMA == 8, Butt10, IF(AMA == 9, Butt11, Butt12)))))))));
			Ma3.Name = ("Ma3");
			Ma3.SetAttrs("Width2,ColorBlue");

			FormulaData Ma4 = IF(AMA == 1, Butt4, IF(AMA == 2, Butt5, IF(AMA == 3, Butt6, IF(AMA == 4, Butt7, IF(AMA == 5, Butt8, IF(AMA == 6, Butt9, IF(AMA == 7, Butt10, IF(AMA == 8, Butt11, IF(AMA == 9, Butt12, Butt13)))))))));
			Ma4.Name = ("Ma4");
			Ma4.SetAttrs("Width2,ColorBlue");

			// Ma5 to Ma8 index the sparser list Butt6, Butt8, Butt11, then Butt13 through Butt22,
			// each line one place further along than the line before. For AMA = 3 they are Butt11,
			// Butt13, Butt14 and Butt15, with periods 40, 50, 60 and 75. The fallback gives Butt19
			// to Butt22, with periods 175 to 250.
			FormulaData Ma5 = IF(AMA == 1, Butt6, IF(AMA == 2, Butt8, IF(AMA == 3, Butt11, IF(AMA == 4, Butt13, IF(AMA == 5, Butt14, IF(AMA == 6, Butt15, IF(AMA == 7, Butt16, IF(AMA == 8, Butt17, IF(AMA == 9, Butt18, Butt19)))))))));
			Ma5.Name = ("Ma5");
			Ma5.SetAttrs("Width2,ColorRed");

			FormulaData Ma6 = IF(AMA == 1, Butt8, IF(AMA == 2, Butt11, IF(AMA == 3, Butt13, IF(AMA == 4, Butt14, IF(AMA == 5, Butt15, IF(AMA == 6, Butt16, IF(AMA == 7, Butt17, IF(AMA == 8, Butt18, IF(AMA == 9, Butt19, Butt20)))))))));
			Ma6.Name = ("Ma6");
			Ma6.SetAttrs("Width2,ColorRed");

			FormulaData Ma7 = IF(AMA == 1, Butt11, IF(AMA == 2, Butt13, IF(AMA == 3, Butt14, IF(AMA == 4, Butt15, IF(AMA == 5, Butt16, IF(AMA == 6, Butt17, IF(AMA == 7, Butt18, IF(AMA == 8, Butt19, IF(AMA == 9, Butt20, Butt21)))))))));
			Ma7.Name = ("Ma7");
			Ma7.SetAttrs("Width2,ColorRed");

			FormulaData Ma8 = IF(AMA == 1, Butt13, IF(AMA == 2, Butt14, IF(AMA == 3, Butt15, IF(AMA == 4, Butt16, IF(AMA == 5, Butt17, IF(AMA == 6, Butt18, IF(AMA == 7, Butt19, IF(AMA == 8, Butt20, IF(AMA == 9, Butt21, Butt22)))))))));
			Ma8.Name = ("Ma8");
			Ma8.SetAttrs("Width2,ColorRed");

			// Text is switched off for all eight lines, so only the drawn lines and fills are
			// shown.
			SETTEXTVISIBLE(Ma1, false);
			SETTEXTVISIBLE(Ma2, false);
			SETTEXTVISIBLE(Ma3, false);
			SETTEXTVISIBLE(Ma4, false);
			SETTEXTVISIBLE(Ma5, false);
			SETTEXTVISIBLE(Ma6, false);
			SETTEXTVISIBLE(Ma7, false);
			SETTEXTVISIBLE(Ma8, false);

			// Each fill shades between a short line and Ma4 only on bars where its condition
			// holds. The above and below pairs therefore never paint the same bar, and a bar where
			// the two lines are equal gets neither.
			FormulaData Rgn1 = FILLRGN(Ma1 > Ma4, Ma1, Ma4);
			Rgn1.SetAttrs("Brush#100000FF");

			FormulaData Rgn2 = FILLRGN(Ma2 > Ma4, Ma2, Ma4);
			Rgn2.SetAttrs("Brush#100000FF");

			FormulaData Rgn3 = FILLRGN(Ma3 > Ma4, Ma3, Ma4);
			Rgn3.SetAttrs("Brush#100000FF");

			FormulaData Rgn5 = FILLRGN(Ma1 < Ma4, Ma1, Ma4);
			Rgn5.SetAttrs("Brush#300000FF");

			FormulaData Rgn6 = FILLRGN(Ma2 < Ma4, Ma2, Ma4);
			Rgn6.SetAttrs("Brush#300000FF");

			FormulaData Rgn7 = FILLRGN(Ma3 < Ma4, Ma3, Ma4);
			Rgn7.SetAttrs("Brush#300000FF");

			// The red ribbon repeats the blue scheme, with Ma8 as the reference line for Ma5 to
			// Ma7.
			FormulaData Rgn9 = FILLRGN(Ma5 > Ma8, Ma5, Ma8);
			Rgn9.SetAttrs("Brush#10FF0000");

			FormulaData Rgn10 = FILLRGN(Ma6 > Ma8, Ma6, Ma8);
			Rgn10.SetAttrs("Brush#10FF0000");

			FormulaData Rgn11 = FILLRGN(Ma7 > Ma8, Ma7, Ma8);
			Rgn11.SetAttrs("Brush#10FF0000");

			FormulaData Rgn13 = FILLRGN(Ma5 < Ma8, Ma5, Ma8);
			Rgn13.SetAttrs("Brush#30FF0000");

			FormulaData Rgn14 = FILLRGN(Ma6 < Ma8, Ma6, Ma8);
			Rgn14.SetAttrs("Brush#30FF0000");

			FormulaData Rgn15 = FILLRGN(Ma7 < Ma8, Ma7, Ma8);
			Rgn15.SetAttrs("Brush#30FF0000");

			// The package holds the eight lines first and then the twelve fills, in the order they
			// were built.
			return new FormulaPackage(new FormulaData[] { Ma1, Ma2, Ma3, Ma4, Ma5, Ma6, Ma7, Ma8, Rgn1, Rgn2, Rgn3, Rgn5, Rgn6, Rgn7, Rgn9, Rgn10, Rgn11, Rgn13, Rgn14, Rgn15 }, "");
		}
		public override string LongName
		{
			get { return "Plot on Price"; }
		}
		public override string Description
		{
			get { return ""; }
		}
	}
}
