/*
 * Computes the same 0 to 100 agreement score from ten EMA-spread-versus-signal tests on closing
 * prices. It returns only the bars where the score crosses above the fixed level 50. Each call to
 * Run rebuilds every series from the provider it is given, and nothing is kept between calls.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
// ReSharper disable UnusedMember.Global
// ReSharper disable ExpressionIsAlwaysNull
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PPO_v2_3_Thru_30_XA50 : FormulaBase
	{
		public HK_Oracle_Bands_PPO_v2_3_Thru_30_XA50() { }

		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider must be set before CLOSE is read, because all later series derive from
			// it.
			DataProvider = DP;
			// Each spread divides the fast-minus-slow EMA gap by the slow EMA and expresses it as
			// a percent.
			var PPO5 = (EMA(CLOSE, 2) - EMA(CLOSE, 3)) / EMA(CLOSE, 3) * 100;
			PPO5.Name = "PPO5";
			var M5 = EMA(PPO5, 3);
			M5.Name = "M5";
			var PPO10 = (EMA(CLOSE, 3) - EMA(CLOSE, 6)) / EMA(CLOSE, 6) * 100;
			PPO10.Name = "PPO10";
			var M10 = EMA(PPO10, 6);
			M10.Name = "M10";
			var PPO15 = (EMA(CLOSE, 6) - EMA(CLOSE, 9)) / EMA(CLOSE, 9) * 100;
			PPO15.Name = "PPO15";
			var M15 = EMA(PPO15, 9);
			M15.Name = "M15";
			var PPO20 = (EMA(CLOSE, 9) - EMA(CLOSE, 12)) / EMA(CLOSE, 12) * 100;
			PPO20.Name = "PPO20";
			var M20 = EMA(PPO20, 12);
			M20.Name = "M20";
			var PPO25 = (EMA(CLOSE, 12) - EMA(CLOSE, 15)) / EMA(CLOSE, 15) * 100;
			PPO25.Name = "PPO25";
			var M25 = EMA(PPO25, 15);
			M25.Name = "M25";
			var PPO30 = (EMA(CLOSE, 15) - EMA(CLOSE, 18)) / EMA(CLOSE, 18) * 100;
			PPO30.Name = "PPO30";
			var M30 = EMA(PPO30, 18);
			M30.Name = "M30";
			var PPO35 = (EMA(CLOSE, 18) - EMA(CLOSE, 21)) / EMA(CLOSE, 21) * 100;
			PPO35.Name = "PPO35";
			var M35 = EMA(PPO35, 21);
			M35.Name = "M35";
			var PPO40 = (EMA(CLOSE, 21) - EMA(CLOSE, 24)) / EMA(CLOSE, 24) * 100;
			PPO40.Name = "PPO40";
			var M40 = EMA(PPO40, 24);
			M40.Name = "M40";
			var PPO45 = (EMA(CLOSE, 24) - EMA(CLOSE, 27)) / EMA(CLOSE, 27) * 100;
			PPO45.Name = "PPO45";
			var M45 = EMA(PPO45, 27);
			M45.Name = "M45";
			var PPO50 = (EMA(CLOSE, 27) - EMA(CLOSE, 30)) / EMA(CLOSE, 30) * 100;
			PPO50.Name = "PPO50";
			var M50 = EMA(PPO50, 30);
			M50.Name = "M50";
			// A flag is 1 when a spread is at or above its EMA signal and 0 otherwise, so ties
			// count as agreement.
			var X = IF(PPO5 >= M5, 1, 0);
			X.Name = "A5";
			var Y = IF(PPO10 >= M10, 1, 0);
			Y.Name = "A10";
			var Z = IF(PPO15 >= M15, 1, 0);
			Z.Name = "A15";
			var AA = IF(PPO20 >= M20, 1, 0);
			AA.Name = "A20";
			var AB = IF(PPO25 >= M25, 1, 0);
			AB.Name = "A25";
			var AC = IF(PPO30 >= M30, 1, 0);
			AC.Name = "A30";
			var AD = IF(PPO35 >= M35, 1, 0);
			AD.Name = "A35";
			var AE = IF(PPO40 >= M40, 1, 0);
			AE.Name = "A40";
			var AF = IF(PPO45 >= M45, 1, 0);
			AF.Name = "A45";
			var AG = IF(PPO50 >= M50, 1, 0);
			AG.Name = "A50";
			// The score moves in steps of 10. Six flags set give 60.
			var Total = (X + Y + Z + AA + AB + AC + AD + AE + AF + AG) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			var TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// The threshold is the constant 50, so the event depends only on the flag count. For
			// example, a move from 40 (four flags) to 60 (six flags) crosses it, and a score of
			// exactly 50 needs exactly five flags.
			var AH = CROSSABOVE(Total, 50);
			AH.Name = "Event";
			AH.SetAttrs("ColorGreen");
			// Only the event series is packaged. The other series are named and styled but never
			// leave Run.
			return new FormulaPackage(new FormulaData[] { AH }, "");
		}
		/// <summary>
		/// Returns the same fixed name as the other variants in this category.
		/// </summary>
		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
