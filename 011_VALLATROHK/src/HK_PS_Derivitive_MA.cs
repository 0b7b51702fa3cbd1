/*
 * Builds two opposing chart states from MA(C, N). The series a marks bars where the previous MA
 * value equals its four-bar LLV, and b marks bars where the percentage band width tai drops below
 * 4. Whichever of a or b happened more recently decides Long or Short. The package shows both
 * lines and both shaded regions.
 */
using System;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
	public class HK_PS_Derivitive_MA : FormulaBase
	{   
		public double N;
		public double N2;
        public HK_PS_Derivitive_MA()
        {		 			
            AddParam("N", "28", "2", "100","", FormulaParamType.Double); 
            AddParam("N2", "5", "2", "100","", FormulaParamType.Double); 
		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;  

            // tai is the N2-bar range of MA(C, N) as a percentage of C; for example, HHV 102, LLV
            // 100 and C 50 give (102 - 100) / 50 * 100 = 4.
            FormulaData tai = (HHV(MA(C, N), N2) - LLV(MA(C, N), N2)) / C * 100; tai.Name = "tai";
            FormulaData a = REF(MA(C, N), 1) == LLV(MA(C, N), 4); a.Name = "a";
            FormulaData b = tai < 4 & REF(tai, 1) >= 4; b.Name = "b";
            // A smaller BARSSINCE count means the more recent trigger, so Long holds while a is
            // newer than b. When both counts are equal, Long and Short are both false.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b); Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FormulaData rgnLong1 = FILLRGN(Long > 0, 0, Long); rgnLong1.SetAttrs("Brush#50008000");
            FormulaData rgnShort1 = FILLRGN(Short > 0, 0, Short); rgnShort1.SetAttrs("Brush#50800000");

            return new FormulaPackage(new FormulaData[] { Long , Short, rgnLong1, rgnShort1},"");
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
