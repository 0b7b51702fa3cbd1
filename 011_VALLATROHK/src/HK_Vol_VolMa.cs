/*
 * Plots bar volume alongside its N-bar moving average, returning both series so that the wider
 * blue average line can be compared against raw volume.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Vol_VolMa : JalveVel.Edge.Scripting.FormulaBase
	{
		public double N;

		public HK_Vol_VolMa()
		{
			base.AddParam("N", "200", "0", "1000", "", (FormulaParamType)0);
		}

		public override FormulaPackage Run(IDataProvider dp)
		{
			// Assigned first so that VOLUME and the later series are read from this provider.
			base.DataProvider = dp;
			FormulaData vol = base.VOLUME;
			vol.Name = "Vol";
			FormulaData volMa = FormulaBase.MA(vol, N);
			volMa.Name = "VolMa";
			volMa.SetAttrs("width2 ,colorBlue");
			return new FormulaPackage(new FormulaData[2] { vol, volMa }, "");
		}

		public override string LongName => "";

		public override string Description => "";
	}
}
