/*
 * Combines four smoothed ROR series of the close C into a weighted series K. It returns one
 * output, Event, which is the CROSS of K with S, the two-bar MA of K. Run also builds MA±STD bands
 * and four 0/1 state flags from the sign of K and its change since the previous bar, but only
 * Event goes into the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Pring_KST_3_4_6_10_LANDANIX : FormulaBase
	{
		public HK_Pring_KST_3_4_6_10_LANDANIX()
		{
		}

	    public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }

		public override  FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
            
            // Weights 1+2+3+4 total 10, so dividing by 10 makes K a weighted average of the four
            // terms; the last term pairs ROR length 10 with EMA length 8.
            FormulaData K = (EMA(ROR(C, 3), 3)*1 + EMA(ROR(C, 4), 4)*2 + EMA(ROR(C, 6), 6)*3 + EMA(ROR(C, 10), 8)*4) / 10; K.Name = "KST";
            FormulaData S = MA(K, 2); S.Name = "Signal"; S.SetAttrs("ColorBlue");


            FormulaData Uz = MA(K, 34) + 1.3185*STD(K, 34); Uz.Name = "UZ";  Uz.SetAttrs("width2,ColorViolet");
            FormulaData Lz = MA(K, 34) - 1.3185 * STD(K, 34); Lz.Name = "LZ"; Lz.SetAttrs("width2,ColorViolet");

            FormulaData c1 = K >= 0; c1.Name = "Con1";
            FormulaData c2 = K < 0; c2.Name = "Con2";
            // Both tests are strict, so on a bar where K equals REF(K, 1) neither c3 nor c4 is
            // set, and all four flags below read 0.
            FormulaData c3 = K > REF(K, 1); c3.Name = "Con3";
            FormulaData c4 = K < REF(K, 1); c4.Name = "Con4";


            FormulaData BullRise = IF((c1 & c3), 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF((c1 & c4), 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF((c2 & c4), 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF((c2 & c3), 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");


            FormulaData Event = CROSS(K, S); Event.Name = "Event";

          

			return new FormulaPackage(
                new FormulaData[] { Event}, string.Format("")
				);
		}
	}
}
