/*
 * Flags long entries. A five-bar test of the close against its 65-bar average sets a trend state,
 * and the most recent direction of an N-bar EMA must agree with it. The event is the bar where
 * that long condition switches on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using System.Drawing;

//Beginning of formula: “HK_PS_EMA_System_w_65%CC_Long”
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_EMA_System_w_65CC_Long : FormulaBase
    {
        /// <summary>
        /// EMA period for a and b, registered in the constructor with default 2 and range 2 to 100.
        /// </summary>
        public Double N;

        public HK_PS_EMA_System_w_65CC_Long()
            : base()
        {
            AddParam("N", "2", "2", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The five-bar sum must exceed 4, so all five closes sit on one side of the average;
            // four of five gives 0.
            FormulaData TD = (IF((SUM((C < MA(C, 65)), 5) > 4), -1, (IF((SUM((C > MA(C, 65)), 5) > 4), 1, 0))));
			TD.Name = "TD";
			TD.SetAttrs("colorstick");

			FormulaData a = (EMA(C, N) > REF(EMA(C, N), 1));
			a.Name = "a";
			FormulaData b = (EMA(C, N) < REF(EMA(C, N), 1));
			b.Name = "b";
			// Long is 1 when the EMA rose more recently than it fell and TD is 1; equal counts
			// give neither state.
			FormulaData Long = (((BARSSINCE(a) < BARSSINCE(b)) & TD > 0));
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short = (((BARSSINCE(a) > BARSSINCE(b)) & TD < 0));
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			FormulaData LgFill = (FILLRGN(Long > 0, 0, Long));
			LgFill.SetAttrs("Brush#50008000");
			FormulaData ShRgFill = (FILLRGN(Short > 0, 0, Short));
			ShRgFill.SetAttrs("Brush#50800000");
			// True only on the bar where Long goes from 0 to 1, not while it stays 1.
			FormulaData Event = (CROSS(Long, 0.5));
			Event.Name = "Event";

			return new FormulaPackage(new FormulaData[] { LgFill, ShRgFill,  Event }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
//End of formula “HK_PS_EMA_System_w_65%CC_Long”
