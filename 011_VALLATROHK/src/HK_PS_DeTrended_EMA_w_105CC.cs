/*
 * Builds a per-bar long/short regime from closing prices. A trend filter checks whether the close
 * has stayed on one side of its 105-bar average for five bars. A doubly smoothed EMA line, Var3,
 * is compared with a second pass of the same smoothing, Var4, to find the latest upward or
 * downward break. Long holds where the latest break was upward and the filter is positive, and
 * Short holds in the mirror case; both are returned with shaded bands under them.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge;
	[UserCategory("HK")]
	public class HK_PS_DeTrended_EMA_w_105CC : FormulaBase
    {
		public double N;
		 /// <summary>
		 /// The constructor registers N with the strings 55, 2 and 100; Run uses N as the length of
		 /// every EMA.
		 /// </summary>
		 public HK_PS_DeTrended_EMA_w_105CC()
        {
           			AddParam("N", "55", "2", "100", "", FormulaParamType.General);
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any series expression below is evaluated.
            DataProvider = DP;
            {
                // Each comparison gives 1 or 0 per bar, so a 5-bar sum above 4 needs all five
                // closes below the 105-bar average (giving -1) or all five above it (giving 1).
                // Any mix, or a close equal to the average, gives 0.
                FormulaData _tmp_TD;
                _tmp_TD = (
                IF((SUM((C < MA(C, 105.0)), 5.0) > 4.0), -1.0, IF((SUM((C > MA(C, 105.0)), 5.0) > 4.0), 1.0, 0.0))
                );
                _tmp_TD.Name="TD";
                _tmp_TD.SetAttrs("colorstick");
                FormulaData Var1;
                Var1 = (
                EMA(CLOSE, N)
                );
                Var1.Name="Var1";
                FormulaData Var2;
                Var2 = (
                EMA(Var1, N)
                );
                Var2.Name="Var2";
                FormulaData Var3;
                // Var3 is twice the EMA minus the EMA of that EMA: Var1 100 and Var2 98 give 100 -
                // 98 + 100 = 102. It has to be computed before Var1 and Var2 are reassigned below.
                Var3 = (
                Var1 - Var2 + Var1
                );
                Var3.Name="Var3";
                Var1 = (
                EMA(Var3, N)
                );
                Var1.Name="Var1";
                Var2 = (
                EMA(Var1, N)
                );
                Var2.Name="Var2";
                FormulaData Var4;
                // Applies the same double-EMA construction to Var3 to get Var4.
                Var4 = (
                Var1 - Var2 + Var1
                );
                Var4.Name="Var4";
                FormulaData Var5;
                Var5 = (
                Var3 / Var4
                );
                Var5.Name="Var5";
                // a fires when Var3 exceeds Var4 by more than 5% in ratio: 106 over 100 gives
                // 1.06. b is the mirror case below 0.95, and a ratio between the two thresholds
                // fires neither.
                FormulaData a;
                a = (
                (Var3 > Var4) & (Var5 > 1.05)
                );
                a.Name="a";
                FormulaData b;
                b = (
                (Var3 < Var4) & (Var5 < 0.95)
                );
                b.Name="b";
                FormulaData Long;
                // Long needs the last a to be more recent than the last b (for example 3 bars
                // against 10) and a positive filter. Short needs the reverse and a negative
                // filter, so the two are never both true on one bar.
                Long = (
                (BARSSINCE(a) < BARSSINCE(b)) & (_tmp_TD > 0.0)
                );
                Long.Name="Long";
                Long.SetAttrs("ColorGreen");
                FormulaData Short;
                Short = (
                (BARSSINCE(a) > BARSSINCE(b)) & (_tmp_TD < 0.0)
                );
                Short.Name="Short";
                Short.SetAttrs("ColorRed");
                FormulaData __FILLRGN_0;
                // Each fill shades from 0 up to the flag on the bars where that flag is set.
                __FILLRGN_0 = (
                FILLRGN((Long > 0.0), 0.0, Long)
                );
                __FILLRGN_0.SetAttrs("Brush#50008000");
                FormulaData __FILLRGN_1;
                __FILLRGN_1 = (
                FILLRGN((Short > 0.0), 0.0, Short)
                );
                __FILLRGN_1.SetAttrs("Brush#50800000");
                return new  FormulaPackage(new FormulaData[] {Long, 
Short, 
__FILLRGN_0, 
__FILLRGN_1}, "");
            }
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

    }

}
