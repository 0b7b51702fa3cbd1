/*
 * Builds a five-term K from ROR lengths 3 to 15, each smoothed by an EMA of the same length, and
 * returns Event as the CROSS of the BearFall flag with 0.5. BearFall is 1 only while K is negative
 * and lower than on the previous bar, so Event follows transitions of that state rather than K
 * itself.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Pring_KST_3_6_9_12_15_BearFall : FormulaBase
	{
		public HK_Pring_KST_3_6_9_12_15_BearFall()
		{
		}

	    public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }

		public override  FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
            
            // Weights 1 through 5 sum to 15, so dividing by 15 keeps K a weighted average; five
            // equal terms of 1.0 give (1+2+3+4+5)/15 = 1.0.
            FormulaData K = (EMA(ROR(C,3),3)*1 + EMA(ROR(C,6),6)*2 + EMA(ROR(C,9),9)*3 + EMA(ROR(C,12),12)*4 + EMA(ROR(C,15),15)*5) / 15; K.Name = "KST";
            FormulaData Uz = MA(K,34)+1.3185*STD(K,34); Uz.Name = "UZ";  Uz.SetAttrs("width2,ColorViolet");
            FormulaData Lz = MA(K,34)-1.3185*STD(K,34); Lz.Name = "LZ"; Lz.SetAttrs("width2,ColorViolet");

            FormulaData c1 = K >= 0; c1.Name = "Con1";
            FormulaData c2 = K < 0;  c2.Name = "Con2";
            FormulaData c3 = K > REF(K, 1); c3.Name = "Con3";
            FormulaData c4 = K < REF(K, 1); c4.Name = "Con4";
          
            FormulaData BullRise = IF((c1 & c3), 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF((c1 & c4), 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF((c2 & c4), 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF((c2 & c3), 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");


            FormulaData S = MA(K, 2); S.Name = "Signal"; S.SetAttrs("ColorBlue");

            // BearFall only takes the values 0 and 1, so the 0.5 level lies strictly between them
            // and is never equal to the flag; Event can change only on a bar where the flag
            // switches, for example from 0 to 1.
            FormulaData Event = CROSS(BearFall, 0.5); Event.Name = "Event";
          

			return new FormulaPackage(
                new FormulaData[] { Event}, string.Format("")
				);
		}
	}
}
