/*
 * Flags bars where Chaikin Volatility crosses zero, with N set by an integer parameter. Chaikin
 * Volatility here is the percent change of an N-bar EMA of HIGH - LOW against its own value N bars
 * earlier.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Chaikin_Volatility_XA0 : FormulaBase
	{
		public double N;

		public HK_Oracle_Bands_Chaikin_Volatility_XA0()
		{
			// Registers N as an integer parameter; Run reads the field N as both the EMA length
			// and the look-back.
			AddParam("N", "3", "3", "100", "", FormulaParamType.ParamInteger);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;

			// Volatility Constant
			FormulaData EC = EMA((HIGH - LOW), N);
			EC.Name = "EC";

			// Chaikin Volatility
			FormulaData CV = (((EC -REF(EC, N)) / REF(EC,N)) *100);
			CV.Name = "CV";

			// Event
			FormulaData Event = CROSS(CV,0);
			Event.Name="Event";
			return new FormulaPackage((new FormulaData[] { Event }), "");
		}

		public override string LongName
		{
			get { return ("Event"); }
		}

		public override string Description
		{
			get { return (""); }
		}
	}
}
