/*
 * Marks long and short states where a double-smoothed EMA regime agrees with a 65-bar trend filter
 * on the close. Long and Short are returned with their filled regions.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_DeTrended_EMA_w_65CC : FormulaBase
    {
		public double N;

		public HK_PS_DeTrended_EMA_w_65CC()
		{
			this.AddParam("N", "55", "2", "100", "", FormulaParamType.Integer);
		}

		public override string LongName
		{
			get
			{
				return "System";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// Each SUM counts the last five closes on one side of the 65-bar average, and > 4
			// needs all five. Five below gives -1, five above gives 1, and a mixed run gives 0.
			FormulaData TD = FormulaBase.IF(FormulaBase.SUM(this.C < FormulaBase.MA(this.C, 65), 5) > 4, -1, FormulaBase.IF(FormulaBase.SUM(this.C > FormulaBase.MA(this.C, 65), 5) > 4, 1, 0));
			TD.Name = "TD";
			TD.SetAttrs("colorstick");
			FormulaData Var1 = FormulaBase.EMA(this.CLOSE, this.N);
			Var1.Name = "Var1";
			FormulaData Var2 = FormulaBase.EMA(Var1, this.N);
			Var2.Name = "Var2";
			FormulaData Var3 = Var1 - Var2 + Var1;
			Var3.Name = "Var3";
			Var1 = FormulaBase.EMA(Var3, this.N);
			Var1.Name = "Var1";
			Var2 = FormulaBase.EMA(Var1, this.N);
			Var2.Name = "Var2";
			FormulaData Var4 = Var1 - Var2 + Var1;
			Var4.Name = "Var4";
			FormulaData Var5 = Var3 / Var4;
			Var5.Name = "Var5";
			// The same ratio thresholds as the rank variants: a at above 1.05, b at below 0.95.
			FormulaData a = Var3 > Var4 & Var5 > 1.05;
			a.Name = "a";
			FormulaData b = Var3 < Var4 & Var5 < 0.95;
			b.Name = "b";
			FormulaData Long;
			FormulaData Short;
			// The direction of the regime must match the sign of TD, so a TD of 0 blocks both
			// sides.
			Long = (FormulaBase.BARSSINCE(a) < FormulaBase.BARSSINCE(b)) & TD > 0;
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			Short = (FormulaBase.BARSSINCE(a) > FormulaBase.BARSSINCE(b)) & TD < 0;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			FormulaData _RGN1 = this.FILLRGN(Long > 0, 0, Long);
			_RGN1.SetAttrs("Brush#50008000");
			FormulaData _RGN2 = this.FILLRGN(Short > 0, 0, Short);
			_RGN2.SetAttrs("Brush#50800000");
			return new FormulaPackage(new FormulaData[]
			{
				Long,
				Short,
				_RGN1,
				_RGN2
			}, "");
		}
	}
}
