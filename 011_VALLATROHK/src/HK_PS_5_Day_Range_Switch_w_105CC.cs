/*
 * Plots a five-bar range switch gated by a 105-bar moving-average trend filter. TD signals trend
 * only after five straight closes on one side of the average, and the long and short states each
 * need both the switch direction and a matching TD. Three shaded regions then mark long, short and
 * neither.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

// ReSharper disable once CheckNamespace
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_5_Day_Range_Switch_w_105CC : FormulaBase
    {
        public HK_PS_5_Day_Range_Switch_w_105CC()
            : base()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

			// A 5-bar SUM of a 0/1 test above 4 means all five closes qualify; the below-average
			// test runs first, so four closes above and one below leave TD at 0.
			FormulaData TD = IF(SUM(C < MA(C,105),5) > 4,-1,IF(SUM(C > MA(C,105),5) > 4,1,0));
			TD.Name = "TD";
			TD.SetAttrs("colorstick");
			FormulaData D1 = IF(C > REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),REF(H,4))))),1),MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),REF(L,4))))),MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),REF(H,4))))));
			D1.Name = "D1";
			FormulaData D2 = IF(C < REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),REF(L,4))))),1),MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),REF(H,4))))),MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),REF(L,4))))));
			D2.Name = "D2";
			FormulaData A= CROSS(C,D1);
			A.Name = "a";
			FormulaData B= CROSS(D2,C);
			B.Name = "b";
			// C# binds < before &, so this reads as (upside crossing more recent) AND (TD
			// positive).
			FormulaData long_output = BARSSINCE(A)< BARSSINCE(B) & TD > 0;
			long_output.Name = "Long";
			long_output.SetAttrs("ColorGreen");
			// Equal BARSSINCE values satisfy neither this nor the long test.
			FormulaData short_output = BARSSINCE(A)> BARSSINCE(B) & TD < 0;
			short_output.Name = "Short";
			short_output.SetAttrs("ColorRed");
			FormulaData long_length = FILLRGN(long_output > 0,0,long_output);
			long_length.SetAttrs("Brush#50008000");
			FormulaData short_length = FILLRGN(short_output > 0,0,short_output);
			short_length.SetAttrs("Brush#50800000");
			// Shades bars where neither state holds, including every bar with TD at 0.
			FormulaData light_blue = FILLRGN(long_output == 0 & short_output == 0,0,1);
			light_blue.SetAttrs("Brush#501E90FF");
            // D1, D2, A, B and TD feed these series but are not among those returned.
            return new FormulaPackage( new[]{long_output, short_output, long_length, short_length, light_blue}, "");
        }

        public override  string LongName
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
