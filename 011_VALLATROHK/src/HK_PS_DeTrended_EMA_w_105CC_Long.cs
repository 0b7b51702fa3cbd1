/*
 * Runs the same computation as the 105CC system formula but outputs a one-bar Event where the Long
 * regime switches on, together with the two shaded bands. The 105-bar trend filter and the
 * double-EMA break comparison produce the Long and Short flags. CROSS then reduces Long to the
 * bars where it rises through 0.5.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge;
	[UserCategory("HK")]
	public class HK_PS_DeTrended_EMA_w_105CC_Long : FormulaBase
    {
		public double N;
		 /// <summary>
		 /// Registers N with the strings 55, 2 and 100; N is the length of all four EMAs in Run.
		 /// </summary>
		 public HK_PS_DeTrended_EMA_w_105CC_Long()
        {
           			AddParam("N", "55", "2", "100", "", FormulaParamType.General);
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            {
                FormulaData _tmp_TD;
                // Gives -1 when all of the last five closes are below the 105-bar average and 1
                // when all are above it, because each comparison counts 1 and the sum must exceed
                // 4. Any other case gives 0.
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
                // Var3 = 2*Var1 - Var2, so Var1 100 and Var2 98 give 102. Var1 and Var2 are reused
                // for the second pass only after Var3 has been taken.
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
                Var4 = (
                Var1 - Var2 + Var1
                );
                Var4.Name="Var4";
                FormulaData Var5;
                // Ratio of the once-smoothed line to the twice-smoothed line; a needs it above
                // 1.05 and b needs it below 0.95.
                Var5 = (
                Var3 / Var4
                );
                Var5.Name="Var5";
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
                // The latest a being nearer than the latest b, for example 2 bars against 7,
                // together with a positive filter, makes Long 1. Short is built the same way but
                // is not part of the output here.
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
                __FILLRGN_0 = (
                FILLRGN((Long > 0.0), 0.0, Long)
                );
                __FILLRGN_0.SetAttrs("Brush#50008000");
                FormulaData __FILLRGN_1;
                __FILLRGN_1 = (
                FILLRGN((Short > 0.0), 0.0, Short)
                );
                __FILLRGN_1.SetAttrs("Brush#50800000");
                FormulaData Event;
                // Long only takes 0 or 1, so crossing 0.5 marks exactly the bar where Long goes
                // from 0 to 1.
                Event = (
                CROSS(Long, 0.5)
                );
                Event.Name="Event";
                return new  FormulaPackage(new FormulaData[] {__FILLRGN_0, 
__FILLRGN_1, 
Event}, "");
            }
        }

		 /// <summary>
		 /// Named Event, matching the single signal line this formula returns.
		 /// </summary>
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
