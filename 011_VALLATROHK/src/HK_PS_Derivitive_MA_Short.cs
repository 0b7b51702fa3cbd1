/*
 * Computes the same tai, a, b, Long and Short series as a direction system, but returns only the
 * two shaded regions plus an Event series that marks where Short turns on. Short holds while the
 * last b is more recent than the last a, so Short is the mirror of Long.
 */
using System;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
	public class HK_PS_Derivitive_MA_Short : FormulaBase
	{      
		public double N;
		public double N2;
        public HK_PS_Derivitive_MA_Short()
        {		 			
            AddParam("N", "28", "2", "100","", FormulaParamType.Double); 
            AddParam("N2", "5", "2", "100","", FormulaParamType.Double); 
		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;  

            FormulaData tai = (HHV(MA(C, N), N2) - LLV(MA(C, N), N2)) / C * 100; tai.Name = "tai";
            FormulaData a = REF(MA(C, N), 1) == LLV(MA(C, N), 4); a.Name = "a";
            // b fires only on the first bar below 4 after a bar at or above 4; for example, tai
            // going 4.2 then 3.8 sets b on the 3.8 bar.
            FormulaData b = tai < 4 & REF(tai, 1) >= 4; b.Name = "b";
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b); Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FormulaData rgnLong1 = FILLRGN(Long > 0, 0, Long); rgnLong1.SetAttrs("Brush#50008000");
            FormulaData rgnShort1 = FILLRGN(Short > 0, 0, Short); rgnShort1.SetAttrs("Brush#50800000");

            // If comparison results are 0 or 1, the 0.50 level lies between them, so CROSS marks
            // the bar where Short switches from false to true.
            FormulaData xlvt = CROSS(Short, 0.50); xlvt.Name = "Event"; 

            return new FormulaPackage(new FormulaData[] { rgnLong1, rgnShort1, xlvt},"");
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
