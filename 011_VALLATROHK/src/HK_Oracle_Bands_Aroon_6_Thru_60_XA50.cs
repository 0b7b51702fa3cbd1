/*
 * Scores each bar by how many of ten Aroon periods (6 to 60 in steps of 6) have UP at or above
 * DOWN, scales the count to 0–100, and flags bars where that score crosses above the fixed level
 * 50. Only the crossing series, Event, is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Aroon_6_Thru_60_XA50 : FormulaBase
	{
	
		public HK_Oracle_Bands_Aroon_6_Thru_60_XA50()
			: base()
		{
		}
	
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first so that the FML, IF, MA and cross calls below compute over this provider's
			// bars.
			base.DataProvider = DP;
			// The variables _A5 through _A50 hold periods 6, 12, …, 60; their names follow steps
			// of 5, not the periods used.
			FormulaData _A5 = IF(FML("Aroon(6)[UP]") - FML("Aroon(6)[DOWN]") >= 0, 1, 0); _A5.Name = "A5";
			FormulaData _A10 = IF(FML("Aroon(12)[UP]") - FML("Aroon(12)[DOWN]") >= 0, 1, 0); _A10.Name = "A10";
			FormulaData _A15 = IF(FML("Aroon(18)[UP]") - FML("Aroon(18)[DOWN]") >= 0, 1, 0); _A15.Name = "A15";
			FormulaData _A20 = IF(FML("Aroon(24)[UP]") - FML("Aroon(24)[DOWN]") >= 0, 1, 0); _A20.Name = "A20";
			FormulaData _A25 = IF(FML("Aroon(30)[UP]") - FML("Aroon(30)[DOWN]") >= 0, 1, 0); _A25.Name = "A25";
			FormulaData _A30 = IF(FML("Aroon(36)[UP]") - FML("Aroon(36)[DOWN]") >= 0, 1, 0); _A30.Name = "A30";
			FormulaData _A35 = IF(FML("Aroon(42)[UP]") - FML("Aroon(42)[DOWN]") >= 0, 1, 0); _A35.Name = "A35";
			FormulaData _A40 = IF(FML("Aroon(48)[UP]") - FML("Aroon(48)[DOWN]") >= 0, 1, 0); _A40.Name = "A40";
			FormulaData _A45 = IF(FML("Aroon(54)[UP]") - FML("Aroon(54)[DOWN]") >= 0, 1, 0); _A45.Name = "A45";
			FormulaData _A50 = IF(FML("Aroon(60)[UP]") - FML("Aroon(60)[DOWN]") >= 0, 1, 0); _A50.Name = "A50";
			// Total runs from 0 to 100 in steps of 10; a tie (UP equal to DOWN) still scores 1.
			FormulaData _Total = ((_A5 + _A10 + _A15 + _A20 + _A25 + _A30 + _A35 + _A40 + _A45 + _A50) * 10); _Total.Name = "Total"; _Total.SetAttrs("Width2,ColorBlack");
			FormulaData _TotalA = MA(_Total, 3); _TotalA.Name = "TotalA"; _TotalA.SetAttrs("Width2,ColorRed");
			// Compared with the constant 50 rather than TotalA; for example, Total rising from 40
			// to 60 crosses it.
			FormulaData _Event = CROSSABOVE(_Total, 50); _Event.Name = "Event"; _Event.SetAttrs("ColorGreen");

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
