/*
 * Builds two smoothed lines from the bar's mean of open, high, low and close and returns both for
 * plotting. One line comes from six chained HULLMA stages of period 5 and the other from six of
 * period 13. Each line is a fixed weighted sum of its chain's stages three to six.
 */
namespace VALLATRO.HK
{
	using System;
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	[UserCategory("HK")]
	public class HK_Tilson_Hull_T5_T13 : FormulaBase
	{
		public HK_Tilson_Hull_T5_T13() : base()
		{
			
		}

		/// <summary>
		/// Runs the specified data provider.
		/// </summary>
		/// <param name="DP">The data provider.</param>
		/// <returns>FormulaPackage.</returns>
		public override FormulaPackage Run(IDataProvider DP)
		{

			// DataProvider is set
			this.DataProvider = DP;

			var A1 = (O + H + L + C) / 4d; A1.Name = "A1";

			// Each stage smooths the stage before it, so e6 has been smoothed six times with
			// period 5.
			var e1a = HULLMA(A1, 5); e1a.Name = "e1";
			var e2a = HULLMA(e1a, 5); e2a.Name = "e2";
			var e3a = HULLMA(e2a, 5); e3a.Name = "e3";
			var e4a = HULLMA(e3a, 5); e4a.Name = "e4";
			var e5a = HULLMA(e4a, 5); e5a.Name = "e5";
			var e6a = HULLMA(e5a, 5); e6a.Name = "e6";

			var e1a1 = HULLMA(A1, 13); e1a1.Name = "e1a";
			var e2a1 = HULLMA(e1a1, 13); e2a1.Name = "e2a";
			var e3a1 = HULLMA(e2a1, 13); e3a1.Name = "e3a";
			var e4a1 = HULLMA(e3a1, 13); e4a1.Name = "e4a";
			var e5a1 = HULLMA(e4a1, 13); e5a1.Name = "e5a";
			var e6a1 = HULLMA(e5a1, 13); e6a1.Name = "e6a";

			// The four weights add up to 1 (-0.236029032 + 1.853859096 - 4.853631096 + 4.235801032
			// = 1.0).
			var c1 = (FormulaData)(-0.236029032); c1.Name = "c1"; var c2 = (FormulaData)1.8538590959999999; c2.Name = "c2"; var c3 = (FormulaData)(-4.853631096); c3.Name = "c3"; var c4 = (FormulaData)4.2358010319999995; c4.Name = "c4";
			// T8 holds the period-13 line, drawn in red. T3 holds the period-5 line, drawn in
			// green.
			var T8 = c1 * e6a1 + c2 * e5a1 + c3 * e4a1 + c4 * e3a1; T8.Name = "T8"; T8.SetAttrs("Width2,ColorRed");
			var T3 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a; T3.Name = "T3"; T3.SetAttrs("Width2,ColorGreen");					

			return new FormulaPackage(new[] {
				T8 , T3
				}, String.Empty);
    
		}

		/// <summary>
		/// Long name of the formula.
		/// </summary>
		/// <seealso cref="JalveVel.Edge.Scripting.IPerson.LongName" />
		public override string LongName => "T5_T13";

		/// <summary>
		/// Description. Defaults to empty string.
		/// </summary>
		/// <seealso cref="JalveVel.Edge.Scripting.IPerson.Description" />
		public override string Description => string.Empty;

	}
}
