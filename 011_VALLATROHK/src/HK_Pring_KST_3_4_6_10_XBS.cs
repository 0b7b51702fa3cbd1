/*
 * Builds the weighted series K and returns Event as CROSS(S, K), where S is the two-bar MA of K.
 * The operands are the reverse of the LANDANIX formula's CROSS(K, S). The bands, the conditions
 * and the four 0/1 flags are computed along the way, but Event is the only series the package
 * returns.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Pring_KST_3_4_6_10_XBS : FormulaBase
	{
		public HK_Pring_KST_3_4_6_10_XBS()
		{
		}

	    public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }

		public override  FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
            
            FormulaData K = (EMA(ROR(C, 3), 3)*1 + EMA(ROR(C, 4), 4)*2 + EMA(ROR(C, 6), 6)*3 + EMA(ROR(C, 10), 8)*4) / 10; K.Name = "KST";
            FormulaData Uz = MA(K, 34) + 1.3185*STD(K, 34); Uz.Name = "UZ";  Uz.SetAttrs("width2,ColorViolet");
            FormulaData Lz = MA(K, 34) - 1.3185 * STD(K, 34); Lz.Name = "LZ"; Lz.SetAttrs("width2,ColorViolet");

            FormulaData c1 = K >= 0; c1.Name = "Con1";
            FormulaData c2 = K < 0;  c2.Name = "Con2";
            FormulaData c3 = K > REF(K, 1); c3.Name = "Con3";
            FormulaData c4 = K < REF(K, 1); c4.Name = "Con4";
          
            // Zero counts as non-negative, so K = 0 after -0.2 sets c1 and c3, and BullRise reads
            // 1 even though K has only just reached zero.
            FormulaData BullRise = IF((c1 & c3), 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF((c1 & c4), 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF((c2 & c4), 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF((c2 & c3), 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");


            // S depends only on K over two bars, so it follows K closely; it is the first operand
            // of the CROSS below.
            FormulaData S = MA(K, 2); S.Name = "Signal"; S.SetAttrs("ColorBlue");

            FormulaData Event = CROSS(S, K); Event.Name = "Event";
          

			return new FormulaPackage(
                new FormulaData[] { Event}, string.Format("")
				);
		}
	}
}
