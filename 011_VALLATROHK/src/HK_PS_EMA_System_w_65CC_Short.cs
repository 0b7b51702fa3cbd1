/*
 * Flags short entries. A five-bar test of the close against its 65-bar average sets a trend state,
 * and the most recent direction of an N-bar EMA must agree with it. The event is the bar where the
 * short condition switches on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using System.Drawing;

//Beginning of formula: “HK_PS_EMA_System_w_65%CC_Short”
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_EMA_System_w_65CC_Short : FormulaBase
    {
        /// <summary>
        /// EMA period for a and b, registered with default 2 and range 2 to 100.
        /// </summary>
        public Double N;

        public HK_PS_EMA_System_w_65CC_Short()
            : base()
        {
            AddParam("N", "2", "2", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // TD is -1 only when all five latest closes are below the 65-bar average, and 1 when
            // all five are above; four of five gives 0.
            FormulaData TD = (IF((SUM((C < MA(C, 65)), 5) > 4), -1, (IF((SUM((C > MA(C, 65)), 5) > 4), 1, 0))));
			TD.Name = "TD";
			TD.SetAttrs("colorstick");

			FormulaData a = (EMA(C, N) > REF(EMA(C, N), 1));
			a.Name = "a";
			FormulaData b = (EMA(C, N) < REF(EMA(C, N), 1));
			b.Name = "b";
			FormulaData Long = (((BARSSINCE(a) < BARSSINCE(b)) & TD > 0));
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			// Short is 1 when the EMA fell more recently than it rose and TD is -1; equal counts
			// give neither state.
			FormulaData Short = (((BARSSINCE(a) > BARSSINCE(b)) & TD < 0));
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			FormulaData LgFill = (FILLRGN(Long > 0, 0, Long));
			LgFill.SetAttrs("Brush#50008000");
			FormulaData ShRgFill = (FILLRGN(Short > 0, 0, Short));
			ShRgFill.SetAttrs("Brush#50800000");
			// Crosses Short rather than Long, so it is true only on the bar where Short goes from
			// 0 to 1.
			FormulaData Event = (CROSS(Short, 0.5));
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
//End of formula “HK_PS_EMA_System_w_65%CC_Short”
