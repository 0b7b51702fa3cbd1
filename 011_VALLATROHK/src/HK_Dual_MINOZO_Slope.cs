/*
 * Builds a slope oscillator from two EMAs of C, over N1 and N2 bars. Each EMA passes through ROR
 * with 2 to give SLOPE1 and SLOPE2. SLOPE1 also gets a 30-bar band at its mean plus or minus
 * 1.3185 standard deviations. Run returns these lines, a zero line and four fills split by sign.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Listed under the "LANDERA" user category.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Dual_MINOZO_Slope : FormulaBase
	{
		public double N1;
		public double N2;
		public HK_Dual_MINOZO_Slope()
		{
			AddParam("N1", "10", "0", "100", "", FormulaParamType.Default);
			AddParam("N2", "50", "2", "200", "", FormulaParamType.Default);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, so keep it ahead of the expressions below.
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
			// Example: a 30-bar mean of 0.5 and a deviation of 0.2 give UZ 0.7637 and LZ 0.2363.
			FormulaData _I = (MA(_B,30)+1.3185*STD(_B,30));
			_I.Name = "UZ";
			_I.SetAttrs("Width2,ColorViolet");
			FormulaData _M = (MA(_B,30)-1.3185*STD(_B,30));
			_M.Name = "LZ";
			_M.SetAttrs("Width2,ColorViolet");
			FormulaData _Q = (0);
			_Q.SetAttrs("ColorBlack");
			// Each fill shades between 0 and a slope on one side of zero; the slow slope's pair
			// differs only in the brush's leading byte.
			FormulaData _T = FILLRGN(0 < _B,0,_B);
			_T.SetAttrs("Brush#66008000");
			FormulaData _V = FILLRGN(0 > _B,0,_B);
			_V.SetAttrs("Brush#66800000");
			FormulaData _X = FILLRGN(0 < _F,0,_F);
			_X.SetAttrs("Brush#33008000");
			FormulaData _Z = FILLRGN(0 > _F,0,_F);
			_Z.SetAttrs("Brush#33800000");
			
			return new FormulaPackage(new FormulaData[]{_B, _F, _I, _M, _Q, _T, _V, _X, _Z}, "");
		}

		public override string LongName
		{
			get
			{
				return "Osc";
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
