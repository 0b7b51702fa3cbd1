/*
 * Scores each bar by how many of ten Aroon periods (5 to 50 in steps of 5) have UP at or above
 * DOWN, smooths that score over three bars, and flags bars where the score drops below its
 * average. Only the crossing series, Event, is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Aroon_5_Thru_50_XBS : FormulaBase
	{
	
		public HK_Oracle_Bands_Aroon_5_Thru_50_XBS()
			: base()
		{
		}
	
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first so that the FML, IF, MA and cross calls below compute over this provider's
			// bars.
			base.DataProvider = DP;
			// A tie (UP equal to DOWN) gives a difference of 0, which passes >= 0 and still scores
			// 1.
			FormulaData _A5 = IF(FML("Aroon(5)[UP]") - FML("Aroon(5)[DOWN]") >= 0, 1, 0); _A5.Name = "A5";
			FormulaData _A10 = IF(FML("Aroon(10)[UP]") - FML("Aroon(10)[DOWN]") >= 0, 1, 0); _A10.Name = "A10";
			FormulaData _A15 = IF(FML("Aroon(15)[UP]") - FML("Aroon(15)[DOWN]") >= 0, 1, 0); _A15.Name = "A15";
			FormulaData _A20 = IF(FML("Aroon(20)[UP]") - FML("Aroon(20)[DOWN]") >= 0, 1, 0); _A20.Name = "A20";
			FormulaData _A25 = IF(FML("Aroon(25)[UP]") - FML("Aroon(25)[DOWN]") >= 0, 1, 0); _A25.Name = "A25";
			FormulaData _A30 = IF(FML("Aroon(30)[UP]") - FML("Aroon(30)[DOWN]") >= 0, 1, 0); _A30.Name = "A30";
			FormulaData _A35 = IF(FML("Aroon(35)[UP]") - FML("Aroon(35)[DOWN]") >= 0, 1, 0); _A35.Name = "A35";
			FormulaData _A40 = IF(FML("Aroon(40)[UP]") - FML("Aroon(40)[DOWN]") >= 0, 1, 0); _A40.Name = "A40";
			FormulaData _A45 = IF(FML("Aroon(45)[UP]") - FML("Aroon(45)[DOWN]") >= 0, 1, 0); _A45.Name = "A45";
			FormulaData _A50 = IF(FML("Aroon(50)[UP]") - FML("Aroon(50)[DOWN]") >= 0, 1, 0); _A50.Name = "A50";
			// Each flag is 0 or 1, so Total runs from 0 to 100 in steps of 10; three periods with
			// UP >= DOWN give 30.
			FormulaData _Total = ((_A5 + _A10 + _A15 + _A20 + _A25 + _A30 + _A35 + _A40 + _A45 + _A50) * 10); _Total.Name = "Total"; _Total.SetAttrs("Width2,ColorBlack");
			FormulaData _TotalA = MA(_Total, 3); _TotalA.Name = "TotalA"; _TotalA.SetAttrs("Width2,ColorRed");
			// Marks bars where Total moves under its 3-bar average, for example Total falling to
			// 50 while TotalA is 70.
			FormulaData _Event = CROSSBELOW(_Total, _TotalA); _Event.Name = "Event"; _Event.SetAttrs("ColorRed");

			return new FormulaPackage(
			new FormulaData[] { _Event },
			"");
		}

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
