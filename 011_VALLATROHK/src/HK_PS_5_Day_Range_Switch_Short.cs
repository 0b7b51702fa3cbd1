/*
 * Emits a one-bar event when the five-bar range switch leaves its long state, built from the same
 * D1, D2 and crossing series as the long variant.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

// ReSharper disable once CheckNamespace
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_5_Day_Range_Switch_Short : FormulaBase
    {
        public HK_PS_5_Day_Range_Switch_Short()
            : base()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

			FormulaData D1 = IF(C > REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),REF(H,4))))),1),MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),REF(L,4))))),MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),REF(H,4))))));
			D1.Name = "D1";
			// Mirror of D1: after the close breaks below the prior bar's five-bar low, D2 switches
			// to the five-bar high, else it stays on that low.
			FormulaData D2 = IF(C < REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),REF(L,4))))),1),MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),REF(H,4))))),MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),REF(L,4))))));
			D2.Name = "D2";
			FormulaData A= CROSS(C,D1);
			A.Name = "a";
			FormulaData B= CROSS(D2,C);
			B.Name = "b";
			// Holds 1 while the upside crossing of D1 is more recent than the downside crossing of
			// D2.
			FormulaData short_output = BARSSINCE(A)< BARSSINCE(B);
			short_output.Name = "Long";
			short_output.SetAttrs("ColorGreen");
			// Crossing 0.5 from above fires only on the bar where that state falls from 1 to 0,
			// that is when a fresh downside crossing becomes the more recent one.
			FormulaData short_length = CROSS(0.5, short_output);
			short_length.Name = "Event";
            return new FormulaPackage( new[]{short_length}, "");
        }

        public override  string LongName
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
