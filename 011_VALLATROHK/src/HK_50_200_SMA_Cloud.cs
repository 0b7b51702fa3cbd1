/*
 * Plots the 50- and 200-bar moving averages of the close as a cloud. Both averages are computed
 * once, and each is then split into colour-coded segments according to which line is on top. The
 * band between the two lines is filled with one of two brushes, and all the series are returned
 * together in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_50_200_SMA_Cloud : FormulaBase
	{
		/// <summary>
		/// constructor
		/// </summary>
		public HK_50_200_SMA_Cloud()
		{
		}

		/// <summary>
		/// run
		/// </summary>
		/// <param name="DP"></param>
		/// <returns></returns>
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData M1 = MA(CLOSE, 50);
			M1.Name = "M1";
			M1.SetAttrs("width2,ColorGray");

			FormulaData M2 = MA(CLOSE, 200);
			M2.Name = "M2";
			M2.SetAttrs("width2,ColorGray");

			// NaN hides the bars where the test fails. With M1=105 and M2=100, this bar keeps 105
			// here and 100 in M2dn, while M1dn and M2up are NaN. When the two averages are equal,
			// all four split series are NaN.
			FormulaData M1up = IF(M1 > M2, M1, double.NaN);
			M1up.Name = "M1up";
			M1up.SetAttrs("width2,ColorBlue,Partline");

			FormulaData M1dn = IF(M1 < M2, M1, double.NaN);
			M1dn.Name = "M1dn";
			M1dn.SetAttrs("width2,ColorOrange,Partline");

			FormulaData M2up = IF(M2 > M1, M2, double.NaN);
			M2up.Name = "M2up";
			M2up.SetAttrs("width2,ColorOrange,Partline");

			FormulaData M2dn = IF(M2 < M1, M2, double.NaN);
			M2dn.Name = "M2dn";
			M2dn.SetAttrs("width2,ColorBlue,Partline");

			// Uses >= so that a bar where M1 equals M2 still falls in this fill, unlike the strict
			// tests used for the line segments.
			FormulaData WHEN1A = FILLRGN(M1 >= M2, M1, M2);
			WHEN1A.SetAttrs(" Brush#400000FF");

			FormulaData WHEN1B = FILLRGN(M1 < M2, M1, M2);
			WHEN1B.SetAttrs(" Brush#40FF8C00");



			SETTEXTVISIBLE(M1, false);
			SETTEXTVISIBLE(M1up, false);
			SETTEXTVISIBLE(M1dn, false);
			SETTEXTVISIBLE(M2, false);
			SETTEXTVISIBLE(M2up, false);
			SETTEXTVISIBLE(M2dn, false);

			return new FormulaPackage(new FormulaData[] {
				M1, M2, M1up, M1dn, M2up, M2dn, WHEN1A, WHEN1B },
				"");
		}
		
		/// <summary>
		/// description
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Price";
			}
		}

		/// <summary>
		/// description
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
