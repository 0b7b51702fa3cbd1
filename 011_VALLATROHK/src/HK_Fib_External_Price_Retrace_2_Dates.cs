/*
 * Plots six levels measured from PB through PA, each equal to PB plus a fixed multiple of the move
 * PA − PB. PA and PB are read on DATE1 and DATE2. PORT 1 reads the low and then the high, and any
 * other value reads the high and then the low. PA and PB only feed the six lines and are not drawn
 * themselves.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Fib_External_Price_Retrace_2_Dates : FormulaBase
    {
        public double DATE1;
        public double DATE2;
        public double PORT;

        public HK_Fib_External_Price_Retrace_2_Dates()
        {
            AddParam("Date1", "20180101", "20000101", "20501231", "");
            AddParam("Date2", "20180102", "20000102", "20501231", "");
            AddParam("PorT", "2", "1", "2", "");

        }

        public override FormulaPackage Run( IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData PA = IF(PORT == 1, VALUEWHEN(L, DATE1 == DATEYMD), VALUEWHEN(H, DATE1 == DATEYMD));
            PA.Name = "PA";
            
            FormulaData PB = IF(PORT == 1, VALUEWHEN(H, DATE2 == DATEYMD), VALUEWHEN(L, DATE2 == DATEYMD));
            PB.Name = "PB";
            
            // A factor of 1 puts V1 exactly on PA, and the larger factors below carry on past it
            // in the same direction.
            FormulaData V1 = PB + 1 * (PA - PB);
            V1.Name = "V1";
            V1.SetAttrs("Width2,ColorBlue");

            // With PA 100 and PB 120, V2 is 94.6, V3 is 87.64, V4 is 80, V5 is 67.64 and V6 is
            // 35.2.
            FormulaData V2 = PB + 1.27 * (PA - PB);
            V2.Name = "V2";
            V2.SetAttrs("Width2,ColorBlue");

            FormulaData V3 = PB + 1.618 * (PA - PB);
            V3.Name = "V3";
            V3.SetAttrs("Width2,ColorBlue");

            FormulaData V4 = PB + 2 * (PA - PB);
            V4.Name = "V4";
            V4.SetAttrs("Width2,ColorBlue");

            FormulaData V5 = PB + 2.618 * (PA - PB);
            V5.Name = "V5";
            V5.SetAttrs("Width2,ColorBlue");

            FormulaData V6 = PB + 4.24 * (PA - PB);
            V6.Name = "V6";
            V6.SetAttrs("Width2,ColorBlue");

            return new FormulaPackage
            (
                V1, V2, V3, V4, V5, V6
            );
        }

        public override string LongName
        {
            get { return "Plot on Price"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
