/*
 * Emits a one-bar long entry event from a five-bar range switch: stop lines from the highest high
 * and lowest low of the current and four previous bars, crossings of the close over them, and the
 * moment the upside crossing becomes the more recent one.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

// ReSharper disable once CheckNamespace
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_5_Day_Range_Switch_Long : FormulaBase
    {
        public HK_PS_5_Day_Range_Switch_Long()
            : base()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

			// D1 switches to the five-bar low once the close beats the prior bar's five-bar high,
			// else it stays on that high; e.g. prior high 12, close 12.5 gives the low.
			FormulaData D1 = IF(C > REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),REF(H,4))))),1),MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),REF(L,4))))),MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),REF(H,4))))));
			D1.Name = "D1";
			FormulaData D2 = IF(C < REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),REF(L,4))))),1),MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),REF(H,4))))),MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),REF(L,4))))));
			D2.Name = "D2";
			FormulaData A= CROSS(C,D1);
			A.Name = "a";
			FormulaData B= CROSS(D2,C);
			B.Name = "b";
			// Holds 1 while the upside crossing is more recent than the downside one; a tie gives
			// 0.
			FormulaData long_output = BARSSINCE(A)< BARSSINCE(B);
			long_output.Name = "Long";
			long_output.SetAttrs("ColorGreen");
			// Fires only on the bar where that state rises from 0 to 1 across 0.5.
			FormulaData long_length = CROSS(long_output, 0.5);
			long_length.Name = "Event";
            return new FormulaPackage( new[]{long_length}, "");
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
