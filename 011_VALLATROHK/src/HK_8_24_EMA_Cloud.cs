/*
 * Builds the same kind of cloud, but from the 8- and 24-bar exponential moving averages of the
 * close, with green and red segments and fills. It computes both averages, splits each into
 * NaN-gapped segments by which one is higher, and fills the band with one brush for each ordering.
 * The eight resulting series are returned in a single package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_8_24_EMA_Cloud : FormulaBase
	{
		/// <summary>
		/// constructor
		/// </summary>
		public HK_8_24_EMA_Cloud()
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

			FormulaData M1 = EMA(CLOSE, 8);
			M1.Name = "M1";
			M1.SetAttrs("width2,ColorGray");

			FormulaData M2 = EMA(CLOSE, 24);
			M2.Name = "M2";
			M2.SetAttrs("width2,ColorGray");

			FormulaData M1up = IF(M1 > M2, M1, double.NaN);
			M1up.Name = "M1up";
			M1up.SetAttrs("width2,ColorGreen,Partline");

			// The strict < here and the > above both leave out a bar where M1 equals M2, so that
			// bar appears in neither segment.
			FormulaData M1dn = IF(M1 < M2, M1, double.NaN);
			M1dn.Name = "M1dn";
			M1dn.SetAttrs("width2,ColorRed,Partline");

			FormulaData M2up = IF(M2 > M1, M2, double.NaN);
			M2up.Name = "M2up";
			M2up.SetAttrs("width2,ColorRed,Partline");

			FormulaData M2dn = IF(M2 < M1, M2, double.NaN);
			M2dn.Name = "M2dn";
			M2dn.SetAttrs("width2,ColorGreen,Partline");

			FormulaData WHEN1A = FILLRGN(M1 >= M2, M1, M2);
			WHEN1A.SetAttrs(" Brush#60008000");

			// This < test and the >= test above do not overlap, so a bar is filled by at most one
			// of the two brushes.
			FormulaData WHEN1B = FILLRGN(M1 < M2, M1, M2);
			WHEN1B.SetAttrs(" Brush#60FF0000");


			// Only the six line series have their text display turned off; the two fill series are
			// not passed here.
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
