/*
 * Combines the five-bar TD gate on MA(C, 105) with the tai, a and b triggers to form gated Long
 * and Short states. It returns the shaded regions plus an Event series for the bars where gated
 * Short turns on. An event needs both a more recent b than a and five straight bars with C below
 * MA(C, 105).
 */
using System;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
	public class HK_PS_Derivitive_MA_w_105CC_Short : FormulaBase
	{    
		public double N;
		public double N2;
        public HK_PS_Derivitive_MA_w_105CC_Short()
        {		 			
            AddParam("N", "28", "2", "100","", FormulaParamType.Double); 
            AddParam("N2", "5", "2", "100","", FormulaParamType.Double); 
		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;  

            // TD is -1 only when all five bars are below, 1 only when all five are above, and 0
            // for any mix.
            FormulaData TD = IF((SUM((C < MA(C, 105)), 5) > 4), -1, IF((SUM((C > MA(C, 105)), 5) > 4), 1,0)); TD.Name = "TD";  TD.SetAttrs("colorstick");
            FormulaData tai = (HHV(MA(C, N), N2) - LLV(MA(C, N), N2)) / C * 100; tai.Name = "tai";
            FormulaData a = REF(MA(C, N), 1) == LLV(MA(C, N), 4); a.Name = "a";
            FormulaData b = tai < 4 & REF(tai, 1) >= 4; b.Name = "b";
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD>0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD<0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FormulaData rgnLong1 = FILLRGN(Long > 0, 0, Long); rgnLong1.SetAttrs("Brush#50008000");
            FormulaData rgnShort1 = FILLRGN(Short > 0, 0, Short); rgnShort1.SetAttrs("Brush#50800000");

            // If comparison results are 0 or 1, the 0.50 level lies between them. The event
            // therefore fires when gated Short turns on, either through a new b or through TD
            // turning negative.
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
