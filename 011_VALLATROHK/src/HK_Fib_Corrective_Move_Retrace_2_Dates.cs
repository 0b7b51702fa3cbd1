/*
 * Draws three levels beyond the first of two chosen bars. PA and PB are read on DATE1 and DATE2: a
 * low and then a high when PORT is 1, and a high and then a low otherwise. Each level starts at PB
 * and extends past PA by a fixed multiple of PA − PB.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Fib_Corrective_Move_Retrace_2_Dates : FormulaBase
    {
        public double DATE1;
        public double DATE2;
        public double PORT;

        public HK_Fib_Corrective_Move_Retrace_2_Dates()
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
            
            FormulaData ITC = PB + 1.618 * (PA - PB);
            ITC.Name = "ITC";
            ITC.SetAttrs ("Width2,ColorBlue");

            // Within floating-point rounding, 2.6179240000000004 equals 1.618 squared and
            // 4.235801032000001 equals 1.618 cubed. With PA 100 and PB 120, ITC is 87.64, IFC is
            // about 67.64 and IXC is about 35.28.
            FormulaData IFC = PB + 2.6179240000000004 * (PA - PB);
            IFC.Name = "IFC";
            IFC.SetAttrs ("Width2,ColorBlue");

            FormulaData IXC = PB + 4.235801032000001 * (PA - PB);
            IXC.Name = "IXC";
            IXC.SetAttrs ("Width2,ColorBlue");

            return new FormulaPackage
            (
                ITC, IFC, IXC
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
