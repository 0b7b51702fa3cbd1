/*
 * Turns volume and price direction into one signal per bar. It is +1 when volume is at or above
 * its N-bar average and the close did not fall from the previous bar. It is -1 when volume is that
 * high and the close did not rise, and 0 otherwise. Only this combined signal is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Vol_VolMa_System : JalveVel.Edge.Scripting.FormulaBase
	{
		public double N;

		public HK_Vol_VolMa_System()
		{
			base.AddParam("N", "200", "0", "1000", "", (FormulaParamType)0);
		}

		public override FormulaPackage Run(IDataProvider dp)
		{
			base.DataProvider = dp;
			FormulaData vol = base.VOLUME;
			vol.Name = "Vol";
			FormulaData volMa = FormulaBase.MA(vol, N);
			volMa.Name = "VolMa";
			volMa.SetAttrs("width2 ,colorBlue");
			FormulaData con1 = FormulaBase.IF(vol >= volMa, (FormulaData)1.0, (FormulaData)0.0);
			con1.Name = "Con1";
			FormulaData con2 = FormulaBase.IF(base.CLOSE >= FormulaBase.REF(base.CLOSE, 1.0), (FormulaData)1.0, (FormulaData)0.0);
			con2.Name = "Con2";
			FormulaData con3 = FormulaBase.IF(base.CLOSE <= FormulaBase.REF(base.CLOSE, 1.0), (FormulaData)1.0, (FormulaData)0.0);
			con3.Name = "Con3";
			// Con2 is tested first, so an unchanged close on high volume, where Con2 and Con3 both
			// equal 1, gives +1 rather than -1.
			FormulaData system = FormulaBase.IF(con1 + con2 == (FormulaData)2.0, (FormulaData)1.0, FormulaBase.IF(con1 + con3 == (FormulaData)2.0, (FormulaData)( - 1.0), (FormulaData)0.0));
			system.Name = "System";
			return new FormulaPackage(new FormulaData[1] { system }, "");
		}

		public override string LongName => "";

		public override string Description => "";
	}
}
