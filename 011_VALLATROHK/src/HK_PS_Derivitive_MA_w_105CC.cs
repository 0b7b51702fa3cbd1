/*
 * Adds a trend gate TD to the MA(C, N) direction test. TD is -1, 1 or 0, depending on whether C
 * stayed below or above MA(C, 105) over five bars. Long or Short holds only when the recency of a
 * versus b agrees with TD. The package returns both lines and both shaded regions.
 */
using System;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
	public class HK_PS_Derivitive_MA_w_105CC : FormulaBase
	{     
		public double N;
		public double N2;
        public HK_PS_Derivitive_MA_w_105CC()
        {		 			
            AddParam("N", "28", "2", "100","", FormulaParamType.Double); 
            AddParam("N2", "5", "2", "100","", FormulaParamType.Double); 
		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;  

            // A five-bar SUM exceeds 4 only when all five comparisons are true. So four bars above
            // and one below gives TD 0, and the below test is checked first.
            FormulaData TD = IF((SUM((C < MA(C, 105)), 5) > 4), -1, IF((SUM((C > MA(C, 105)), 5) > 4), 1,0)); TD.Name = "TD";  TD.SetAttrs("colorstick");
            FormulaData tai = (HHV(MA(C, N), N2) - LLV(MA(C, N), N2)) / C * 100; tai.Name = "tai";
            FormulaData a = REF(MA(C, N), 1) == LLV(MA(C, N), 4); a.Name = "a";
            FormulaData b = tai < 4 & REF(tai, 1) >= 4; b.Name = "b";
            // The extra TD > 0 term means a newer a alone is not enough: with TD at 0 or -1, Long
            // stays false even after a fresh a.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD>0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD<0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FormulaData rgnLong1 = FILLRGN(Long > 0, 0, Long); rgnLong1.SetAttrs("Brush#50008000");
            FormulaData rgnShort1 = FILLRGN(Short > 0, 0, Short); rgnShort1.SetAttrs("Brush#50800000");

            return new FormulaPackage(new FormulaData[] { Long , Short,  rgnLong1, rgnShort1},"");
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
