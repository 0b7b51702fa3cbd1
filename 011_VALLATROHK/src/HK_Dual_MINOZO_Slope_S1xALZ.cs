/*
 * Repeats the slope chain of HK_Dual_MINOZO_Slope and returns one green event series. It marks
 * bars where SLOPE1 crosses above LZ, the lower edge of its own 30-bar band at the mean minus
 * 1.3185 standard deviations. Only the event goes into the package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Dual_MINOZO_Slope_S1XALZ : FormulaBase
	{
		public double N1;
		public double N2;
		public HK_Dual_MINOZO_Slope_S1XALZ()
		{
			AddParam("N1", "10", "0", "100", "", FormulaParamType.Default);
			AddParam("N2", "50", "2", "200", "", FormulaParamType.Default);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;///Required
			
			FormulaData _A = EMA(C,N1);
			_A.Name = "EMA1";
			FormulaData _B = (ROR(_A,2));
			_B.Name = "SLOPE1";
			_B.SetAttrs("Width2,ColorBlack");
			FormulaData _E = EMA(C,N2);
			_E.Name = "EMA2";
			FormulaData _F = (ROR(_E,2));
			_F.Name = "SLOPE2";
			_F.SetAttrs("Width2,ColorRED");
			FormulaData _I = (MA(_B,30)+1.3185*STD(_B,30));
			_I.Name = "UZ";
			_I.SetAttrs("Width2,ColorViolet");
			FormulaData _M = (MA(_B,30)-1.3185*STD(_B,30));
			_M.Name = "LZ";
			_M.SetAttrs("Width2,ColorViolet");
			// LZ moves with SLOPE1's recent values: with a mean of 0.5 and a deviation of 0.2, the
			// line to cross is 0.2363, not a fixed level.
			FormulaData _Q = (CROSSABOVE(_B,_M));
			_Q.Name = "Event";
			_Q.SetAttrs("ColorGreen");
			
			return new FormulaPackage(new FormulaData[]{_Q}, "");
		}

		public override string LongName
		{
			get
			{
				return "Event";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
