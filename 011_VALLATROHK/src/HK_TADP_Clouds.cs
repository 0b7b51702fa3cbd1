/*
 * Overlays two clouds on one chart: an 8/24-bar exponential-average pair and a 50/200-bar
 * moving-average pair. Each pair goes through the same steps on its own. It computes two averages
 * and splits each into segments that are NaN wherever it is not the upper or lower line. It then
 * fills the band with one brush for each ordering and turns off the text of its line series. The
 * two pairs share no series and meet only in the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_TADP_Clouds : FormulaBase
	{
		/// <summary>
		/// constructor
		/// </summary>
		public HK_TADP_Clouds()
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

			//cloud 1 
			FormulaData M1 = EMA(CLOSE, 8);
			M1.Name = "M1";
			M1.SetAttrs("width2,ColorGray");

			FormulaData M2 = EMA(CLOSE, 24);
			M2.Name = "M2";
			M2.SetAttrs("width2,ColorGray");

			// Example: with EMA8=21 and EMA24=20, this bar keeps 21 here and 20 in M2dn, leaving
			// M1dn and M2up as NaN.
			FormulaData M1up = IF(M1 > M2, M1, double.NaN);
			M1up.Name = "M1up";
			M1up.SetAttrs("width2,ColorGreen,Partline");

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

			FormulaData WHEN1B = FILLRGN(M1 < M2, M1, M2);
			WHEN1B.SetAttrs(" Brush#60FF0000");

			SETTEXTVISIBLE(M1, false);
			SETTEXTVISIBLE(M1up, false);
			SETTEXTVISIBLE(M1dn, false);
			SETTEXTVISIBLE(M2, false);
			SETTEXTVISIBLE(M2up, false);
			SETTEXTVISIBLE(M2dn, false);

			//cloud2
			FormulaData M3 = MA(CLOSE, 50);
			M3.Name = "M3";
			M3.SetAttrs("width2,ColorGray");

			FormulaData M4 = MA(CLOSE, 200);
			M4.Name = "M4";
			M4.SetAttrs("width2,ColorGray");

			FormulaData M3up = IF(M3 > M4, M3, double.NaN);
			M3up.Name = "M3up";
			M3up.SetAttrs("width2,ColorBlue,Partline");

			FormulaData M3dn = IF(M3 < M4, M3, double.NaN);
			M3dn.Name = "M3dn";
			M3dn.SetAttrs("width2,ColorOrange,Partline");

			FormulaData M4up = IF(M4 > M3, M4, double.NaN);
			M4up.Name = "M4up";
			M4up.SetAttrs("width2,ColorOrange,Partline");

			FormulaData M4dn = IF(M4 < M3, M4, double.NaN);
			M4dn.Name = "M4dn";
			M4dn.SetAttrs("width2,ColorBlue,Partline");

			// Uses the same >= and < split as cloud 1, so a bar where M3 equals M4 still gets this
			// fill.
			FormulaData WHEN1C = FILLRGN(M3 >= M4, M3, M4);
			WHEN1C.SetAttrs(" Brush#400000FF");

			FormulaData WHEN1D = FILLRGN(M3 < M4, M3, M4);
			WHEN1D.SetAttrs(" Brush#40FF8C00");


			SETTEXTVISIBLE(M3, false);
			SETTEXTVISIBLE(M3up, false);
			SETTEXTVISIBLE(M3dn, false);
			SETTEXTVISIBLE(M4, false);
			SETTEXTVISIBLE(M4up, false);
			SETTEXTVISIBLE(M4dn, false);

			// Cloud 1's eight series come first, followed by cloud 2's eight in the same order.
			return new FormulaPackage(new FormulaData[] {
				M1, M2, M1up, M1dn, M2up, M2dn, WHEN1A, WHEN1B,
				M3, M4, M3up, M3dn, M4up, M4dn, WHEN1C, WHEN1D },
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
